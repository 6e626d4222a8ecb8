/*
 * Runs the imgresize program's entry point in process, with console input and output swapped for
 * strings, against a file in a fresh temporary directory that Dispose deletes. Each test writes
 * the input file, runs the program, then checks the output text or the ".new" file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class ProgramTests : IDisposable {
    string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "img.bin");

    public void Dispose() => Directory.Delete(Path.GetDirectoryName(path), true);

    string Run(string input, params string[] args) {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        // The args array is wrapped in object[] so that it reaches Main as its single string[]
        // parameter.
        Assembly.Load("imgresize").EntryPoint.Invoke(null, new object[] { args });
        return output.ToString();
    }

    [Fact]
    public void PadsFromArguments() {
        File.WriteAllBytes(path, Enumerable.Repeat((byte)7, 1000).ToArray());
        Run("", path, "2");
        var bytes = File.ReadAllBytes(path + ".new");
        // The size argument "2" means 2 << 20 = 2,097,152 bytes.
        Assert.Equal(2 << 20, bytes.Length);
        Assert.Equal(File.ReadAllBytes(path), bytes.Take(1000));
        Assert.True(bytes.Skip(1000).All(b => b == 0));
    }

    [Fact]
    public void AsksAgainUntilSizeIsLarger() {
        File.WriteAllBytes(path, new byte[(1 << 20) + 1]);
        // The input is one byte over 1 MiB, so "abc" and "1" each bring the prompt back; three
        // prompts give four pieces after the split.
        Assert.Equal(3, Run(path + "\nabc\n1\n2\n").Split("Size in mb").Length - 1);
        Assert.Equal(2 << 20, new FileInfo(path + ".new").Length);
    }

    [Fact]
    public void RejectsEmptyOrMissingName() {
        Assert.Contains("usage", Run("\n"));
        // No file has been written here, so the path does not exist.
        Assert.Contains("File not found", Run("", path, "2"));
        Assert.False(File.Exists(path + ".new"));
    }
}

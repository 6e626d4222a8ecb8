using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class ProgramTests : IDisposable {
    string dir = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(dir, true);

    string Run(string input, params string[] args) {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Assembly.Load("imgresize").EntryPoint.Invoke(null, new object[] { args });
        return output.ToString();
    }

    string MakeFile(int length) {
        var path = Path.Combine(dir, "img.bin");
        File.WriteAllBytes(path, Enumerable.Repeat((byte)7, length).ToArray());
        return path;
    }

    [Fact]
    public void PadsFromArguments() {
        var path = MakeFile(1000);
        Run("", path, "2");
        var bytes = File.ReadAllBytes(path + ".new");
        Assert.Equal(2 * 1024 * 1024, bytes.Length);
        Assert.Equal(File.ReadAllBytes(path), bytes.Take(1000));
        Assert.True(bytes.Skip(1000).All(b => b == 0));
    }

    [Fact]
    public void AsksAgainUntilSizeIsLarger() {
        var path = MakeFile(1024 * 1024 + 1);
        var output = Run(path + "\nabc\n1\n2\n");
        Assert.StartsWith("File name : ", output);
        Assert.Equal(3, output.Split("Size in mb").Length - 1);
        Assert.Equal(2 * 1024 * 1024, new FileInfo(path + ".new").Length);
    }

    [Fact]
    public void RejectsEmptyOrMissingName() {
        Assert.Contains("usage", Run("\n"));
        Assert.Contains("File not found", Run("", Path.Combine(dir, "none"), "2"));
        Assert.Empty(Directory.GetFiles(dir));
    }
}

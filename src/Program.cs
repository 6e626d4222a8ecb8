using System;
using System.Linq;
using System.IO;

namespace imgresize {
    class Program {
        /// <summary>
        /// Reads the file name from the first argument or a prompt, and the size from the second
        /// argument or a prompt.
        /// </summary>
        static void Main(string[] args) {
            // read in the args
            string filename = "";
            // Starting empty makes TryParse fail, so the prompt runs when no size argument is
            // given.
            string sizeinmb = "";
            int size = 0;

            // if there is no argument, ask for the file name
            if (args.Length < 1) {
                Console.Write("File name : ");
                filename = Console.ReadLine();
            }
            else {
                filename = args[0];
            }

            // if no file name is given, print usage
            if (filename == "") {
                Console.WriteLine("usage : erasembr [filename]");
            }
            // if the file doesn't exist, print error
            else if ( !File.Exists(filename) ) {
                Console.WriteLine("File not found");
            }
            else {
                // get the bytes from the file
                byte[] img = File.ReadAllBytes(filename);

                // the size in MB to resize the img to
                if (args.Length > 1) {
                    sizeinmb = args[1];
                }

                // Keeps prompting until the input parses as an int and its byte count is strictly
                // larger than the file. For example, 3 MB is 3 * 1024 * 1024 = 3,145,728 bytes.
                while ( !int.TryParse(sizeinmb, out size) || ( (long)size * 1024 * 1024 <= img.Length ) ) {
                    
                    Console.WriteLine("Size in mb (must be greater than the actual size): ");
                    sizeinmb = Console.ReadLine();
                    // at the end of input there is no size to read, so stop instead of asking forever
                    if (sizeinmb == null) {
                        return;
                    }
                }

                // A new array is zero-filled, so every byte after the copied original stays zero.
                byte[] bytes = new byte[(long)size * 1024 * 1024];

                // copy original bytes onto the new img
                System.Buffer.BlockCopy(img, 0, bytes, 0, img.Length);

                // write the new image to the file
                File.WriteAllBytes(filename + ".new", bytes);
            }
            



        }
    }
}

using System;
using System.IO;
using System.Linq;
using Xunit;

namespace LibPacker.Tests
{
    public class ProgramTests
    {
        private static string MakeTree()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "a", "b"));
            File.WriteAllText(Path.Combine(root, "top"), "");
            File.WriteAllText(Path.Combine(root, "a", "mid"), "");
            File.WriteAllText(Path.Combine(root, "a", "b", "deep"), "");
            return root;
        }

        [Fact]
        public void MainPrintsNestedFilesBeforeTheFolderOwn()
        {
            string root = MakeTree();
            StringWriter output = new StringWriter();
            TextWriter standardOutput = Console.Out;
            Console.SetOut(output);
            try
            {
                Program.Main(new[] { root });
            }
            finally
            {
                Console.SetOut(standardOutput);
            }

            string[] lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "a/b/deep", "a/mid", "top" }, lines.Select(line => Path.GetRelativePath(root, line).Replace('\\', '/')));
            Directory.Delete(root, true);
        }

        [Fact]
        public void GetAllFilesCanBeEnumeratedTwice()
        {
            string root = MakeTree();
            var files = Program.GetAllFiles(root);

            string[] first = files.ToArray();
            Assert.Equal(3, first.Length);
            Assert.Equal(first, files.ToArray());
            Directory.Delete(root, true);
        }
    }
}

using System.IO;
using NUnit.Framework;

namespace FSManager.Tests
{
    /// <summary>
    /// Gives each test the same folder, emptied first. It is not deleted afterwards: Mono's file
    /// dialog opens in the folder it last used, and when that is gone it refuses every choice.
    /// </summary>
    public abstract class TempFolder
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "FSManager.Tests");

        [SetUp]
        public void EmptyFolder()
        {
            if (Directory.Exists(dir)) { Directory.Delete(dir, true); }
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Writes a file below the folder, creating its subfolder, and returns its path
        /// </summary>
        protected string Make(string name, string content)
        {
            string path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }
    }

    /// <summary>
    /// Gives each test two files in the folder and two in its subfolder "sub"
    /// </summary>
    public abstract class TreeFolder : TempFolder
    {
        protected string a, jpg, c, png, sub;

        [SetUp]
        public void MakeTree()
        {
            a = Make("a.txt", "aa");
            jpg = Make("B.JPG", "bbb");
            c = Make(Path.Combine("sub", "c.txt"), "c");
            png = Make(Path.Combine("sub", "d.png"), "dddd");
            sub = Path.GetDirectoryName(c);
        }
    }
}

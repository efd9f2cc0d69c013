/*
 * Checks the file listing, size, hidden-file and attribute helpers against TreeFolder's tree:
 * a.txt (2 bytes) and B.JPG (3) at the top, c.txt (1) and d.png (4) in sub.
 */
using System.IO;
using NUnit.Framework;

namespace FSManager.Tests
{
    public class FilesTests : TreeFolder
    {
        [Test]
        public void ListFilesWithPath()
        {
            Assert.That(Files.GetFilesWithPathInFolder(dir), Is.EquivalentTo(new[] { a, jpg }));
            // The bool chooses whether subfolders are searched, and leaving it out lists the top
            // level only.
            Assert.That(Files.GetFilesWithPathInFolder(dir, false), Is.EquivalentTo(new[] { a, jpg }));
            Assert.That(Files.GetFilesWithPathInFolder(dir, true), Is.EquivalentTo(new[] { a, jpg, c, png }));
            Assert.That(Files.GetFilesWithPathInFolder(dir, false, "*.txt"), Is.EquivalentTo(new[] { a }));
            Assert.That(Files.GetFilesWithPathInFolder(dir, true, "*.txt"), Is.EquivalentTo(new[] { a, c }));
        }

        [Test]
        public void ExtensionFilterLowercasesTheFilesExtension()
        {
            Make("noext", "e");
            Make("f.jp", "f");
            // B.JPG must match .jpg, while f.jp and noext must not.
            Assert.That(Files.GetFilesWithPathInFolder(dir, ".jpg", false), Is.EquivalentTo(new[] { jpg }));
            // Several extensions can be joined in one string, and with true d.png in sub is found
            // as well.
            Assert.That(Files.GetFilesWithPathInFolder(dir, ".jpg.png", true), Is.EquivalentTo(new[] { jpg, png }));
        }

        [Test]
        public void ListFileNames()
        {
            Assert.That(Files.GetFileNamesInFolder(dir), Is.EquivalentTo(new[] { "a.txt", "B.JPG" }));
            Make("noext", "e");
            Make("f.tx", "f");
            // With an extension, names come from subfolders too, so c.txt appears, and f.tx and
            // noext are left out.
            Assert.That(Files.GetFileNamesInFolder(dir, ".txt"), Is.EquivalentTo(new[] { "a.txt", "c.txt" }));
        }

        [Test]
        public void FileSize()
        {
            Assert.That(Files.GetFileSize(jpg), Is.EqualTo(3));
            // A missing file gives -1.
            Assert.That(Files.GetFileSize(Path.Combine(dir, "missing")), Is.EqualTo(-1));
        }

        [Test]
        public void CreateHiddenFile()
        {
            string secret = Path.Combine(dir, ".secret");
            Files.CreateHiddenFile(secret);
            Assert.That(File.Exists(secret) && Files.Properties.Ishidden(secret));

            // Calling it on an existing file keeps that file's content, still the "aa" written by
            // MakeTree.
            Files.CreateHiddenFile(a);
            Assert.That(File.ReadAllText(a), Is.EqualTo("aa"));
        }

        [Test]
        public void FileAttributes()
        {
            Files.Properties.SetReadOnly(a, true);
            Assert.That(Files.Properties.IsReadOnly(a));
            Files.Properties.SetReadOnly(a, false);
            Assert.That(Files.Properties.IsReadOnly(a), Is.False);

            // A name with a leading dot is expected to count as hidden, though no attribute is
            // set.
            Assert.That(Files.Properties.Ishidden(Make(".secret", "s")));
            Assert.That(Files.Properties.Ishidden(a), Is.False);
            Assert.That(Files.Properties.IsEncrypted(a), Is.False);
        }
    }
}

/*
 * Checks folder sizes, deletion, hidden and read-only folders and shortcut creation against the
 * TreeFolder tree.
 */
using System.IO;
using NUnit.Framework;

namespace FSManager.Tests
{
    public class FoldersTests : TreeFolder
    {
        [Test]
        public void FolderSize()
        {
            // The top level is a.txt 2 + B.JPG 3 = 5, and adding c.txt 1 + d.png 4 from sub gives
            // 10.
            Assert.That(Folders.GetTotalFileSizeInFolder(dir, false), Is.EqualTo(5));
            Assert.That(Folders.GetTotalFileSizeInFolder(dir, true), Is.EqualTo(10));
        }

        [Test]
        public void DeleteTopFilesOnly()
        {
            Folders.DeleteFilesInFolder(dir);
            // Without an extension only top-level files are deleted, so sub's two files remain.
            Assert.That(Directory.GetFiles(dir, "*", SearchOption.AllDirectories), Is.EquivalentTo(new[] { c, png }));
        }

        [Test]
        public void DeleteMatchingFilesInAllSubfolders()
        {
            string noext = Make("noext", "e"), tx = Make("f.tx", "f");
            Folders.DeleteFilesInFolder(dir, ".txt");
            // With an extension, matching files in subfolders go too, removing a.txt and c.txt,
            // while f.tx and the extensionless file stay.
            Assert.That(Directory.GetFiles(dir, "*", SearchOption.AllDirectories), Is.EquivalentTo(new[] { jpg, png, noext, tx }));
        }

        [Test]
        public void CreateHiddenFolder()
        {
            string hidden = Path.Combine(dir, ".hidden");
            Folders.CreateHiddenFolder(hidden);
            Assert.That(Directory.Exists(hidden) && Folders.Properties.IsFolderHidden(hidden));
            Assert.That(Folders.Properties.IsFolderHidden(sub), Is.False);
        }

        [Test]
        public void FolderReadOnly()
        {
            Folders.Properties.SetFileToReadOnly(sub, true);
            Assert.That(Folders.Properties.IsFolderReadOnly(sub));
            Folders.Properties.SetFileToReadOnly(sub, false);
            Assert.That(Folders.Properties.IsFolderReadOnly(sub), Is.False);
        }

        [Test]
        public void CreateShortcut()
        {
            Shortcuts.CreateShortcut(dir, "App", a, "my app");
            // The saved shortcut holds its target and description as two lines, so reading App.lnk
            // back checks both.
            Assert.That(File.ReadAllLines(Path.Combine(dir, "App.lnk")), Is.EqualTo(new[] { a, "my app" }));
        }
    }
}

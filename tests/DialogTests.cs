/*
 * Tests the file and folder pickers end to end. Each test first arms a one-shot timer through
 * Choose or OnDialog, because the library call blocks until its modal dialog closes. The dialog's
 * message loop then runs the tick, which fills in the controls and clicks a button, and the test
 * checks what the call returned.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace FSManager.Tests
{
    /// <summary>
    /// Drives the library's dialogs as a user would: a Windows Forms timer waits for the dialog,
    /// fills in its controls and clicks a button.
    /// </summary>
    public class DialogTests : TempFolder
    {
        /// <summary>
        /// These hold the paths of the two files from MakeFiles, and the file-type box text that
        /// Choose last read.
        /// </summary>
        string a, b, fileType;

        [SetUp]
        public void MakeFiles()
        {
            a = Make("a.txt", "a");
            b = Make("b.txt", "b");
        }

        [Test]
        public void PickSeveralFiles()
        {
            // Several files are chosen by typing each path in quotes, separated by a space.
            Choose("\"" + a + "\" \"" + b + "\"");
            Assert.That(Files.GetSelectedFilesWithPath(), Is.EqualTo(new[] { a, b }));

            Choose("\"" + a + "\" \"" + b + "\"");
            Assert.That(Files.GetSelectedFilesWithPath("Text files", "*.txt"), Is.EqualTo(new[] { a, b }));
            Assert.That(fileType, Is.EqualTo("Text files"));

            Choose("\"a.txt\" \"b.txt\"");
            Assert.That(Files.GetSelectedFileNames(), Is.EqualTo(new[] { "a.txt", "b.txt" }));

            // Cancel yields a single empty string, not an empty array.
            Choose(null, "Cancel");
            Assert.That(Files.GetSelectedFilesWithPath(), Is.EqualTo(new[] { "" }));
        }

        [Test]
        public void PickOneFile()
        {
            Choose(a);
            Assert.That(Files.GetSelectedFileWithPath(), Is.EqualTo(a));

            Choose(b);
            Assert.That(Files.GetSelectedFileWithPath("Text", "*.txt"), Is.EqualTo(b));
            Assert.That(fileType, Is.EqualTo("Text"));

            Choose(a);
            Assert.That(Files.GetSelectedFileName(), Is.EqualTo("a.txt"));

            Choose(null, "Cancel");
            Assert.That(Files.GetSelectedFileWithPath(), Is.EqualTo(""));
        }

        [Test]
        public void PickFolder()
        {
            OnDialog(form =>
            {
                var tree = All(form).OfType<TreeView>().First();
                // This picks the child named Personal under the first root node, which is expected
                // to map to the Personal special folder.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Personal");
                Click(form, "OK");
            });
            Assert.That(Folders.GetSelectedFolderPath(), Is.EqualTo(Environment.GetFolderPath(Environment.SpecialFolder.Personal)));

            OnDialog(form => Click(form, "Cancel"));
            Assert.That(Folders.GetSelectedFolderPath(), Is.Null);
        }

        /// <summary>
        /// Types the text into the file dialog's file-name box, the upper of its two plain
        /// ComboBoxes, notes what the file-type box below it shows and clicks the button.
        /// </summary>
        void Choose(string text, string button = "Open")
        {
            OnDialog(form =>
            {
                // The exact-type match skips ComboBox subclasses, and sorting by Top puts the
                // file-name box first, so boxes[1] is the file-type box.
                var boxes = form.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).ToArray();
                if (text != null) { boxes[0].Text = text; }
                fileType = boxes[1].Text;
                Click(form, button);
            });
        }

        static void OnDialog(Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, so it runs inside the dialog's modal
            // loop, checking every 100 ms for the newest visible form.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form == null) { return; }
                // Disposing before acting makes the action run once, so no later tick runs after
                // the click closes the dialog.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        static void Click(Form form, string text)
        {
            All(form).OfType<Button>().First(button => button.Text == text).PerformClick();
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // This yields each control and then its descendants, depth first, so buttons and the
            // tree view are found even when nested.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}

// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (Windows API Code Pack), which no registry
// serves and which needs Windows COM. It holds only what FSManager calls and hands the folder
// picker on to Windows Forms' FolderBrowserDialog.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { Ok, Cancel }

    public class CommonOpenFileDialog
    {
        public bool IsFolderPicker { get; set; }

        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            // Only folder picking is called, so the picker is always the folder browser. Its OK
            // with no folder chosen gives an empty path, which counts as Cancel.
            using (var browser = new FolderBrowserDialog())
            {
                if (browser.ShowDialog() != DialogResult.OK || browser.SelectedPath == "") { return CommonFileDialogResult.Cancel; }
                FileName = browser.SelectedPath;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}

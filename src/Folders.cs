using System.IO;
using System.Linq;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace FSManager
{
    /// <summary>
    /// Contains useful Methods and Properties for dealing with Folders
    /// </summary>
    public class Folders
    {
        /// <summary>
        /// The folder picker is one shared CommonOpenFileDialog, which needs Windows Vista or
        /// later.
        /// </summary>
        private static CommonOpenFileDialog dialog = new CommonOpenFileDialog();

        #region Selecting stuff
        /// <summary>
        /// Gets the total filesize of a folder and its subfolders
        /// </summary>
        /// <param name="path">The folder path</param>
        /// <param name="subFolders">True if subFolders should be included</param>
        /// <returns>The summed up size of the folder</returns>
        public static long GetTotalFileSizeInFolder(string path, bool subFolders)
        {
            long total = 0;
            // Sizes are summed over the listed files, so the folders themselves add nothing.
            var files = Files.GetFilesWithPathInFolder(path, subFolders);
            for (int i = 0; i < files.Length; i++)
            {
                // Each size is looked up again by path; a file deleted after listing returns -1
                // and lowers the total by one.
                total += Files.GetFileSize(files[i]);
            }
            return total;
        }

        /// <summary>
        /// Opens a folder picker and returns the path of the selected folder
        /// </summary>
        /// <returns>The path of the selected folder, or null if nothing was selected</returns>
        public static string GetSelectedFolderPath()
        {
            dialog.IsFolderPicker = true;
            // Cancel gives null here, unlike the file selectors, which return an empty string.
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok) { return dialog.FileName; }
            else { return null; }
        }
        #endregion

        /// <summary>
        /// Deletes all files in a folder
        /// </summary>
        /// <param name="path">The folder path</param>
        public static void DeleteFilesInFolder(string path)
        {
            var files = Directory.GetFiles(path);
            foreach (var file in files)
            {
                // Only files are deleted; subfolders and their contents stay, and a read-only file
                // makes File.Delete throw and stop the loop.
                File.Delete(file);
            }
        }

        /// <summary>
        /// Deletes all files in a folder
        /// </summary>
        /// <param name="path">The folder path</param>
        /// <param name="filter">The desired filetypes</param>
        public static void DeleteFilesInFolder(string path, string filter)
        {
            // This overload searches all subfolders, not just the top folder, and deletes every
            // file whose extension appears whole in the filter text, matched as in Files.
            var filelist = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories)
                                .Where(s => Files.HasExtensionIn(s, filter));
            foreach (var file in filelist)
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Creates a folder which is hidden as soon as the method is done creating it
        /// </summary>
        /// <param name="path">The folder path</param>
        public static void CreateHiddenFolder(string path)
        {

            DirectoryInfo info = new DirectoryInfo(path);
            // Create does nothing if the folder already exists, so an existing folder is also made
            // hidden.
            info.Create();
            info.Attributes = info.Attributes | FileAttributes.Hidden;
        }

        /// <summary>
        /// Contains useful methods and properties for controlling Filesystem Properties of Folders
        /// </summary>
        public class Properties
        {
            #region Reading Properties
            /// <summary>
            /// Gets a specific Folder and returns the state if it's Read Only
            /// </summary>
            /// <param name="path">Folder path</param>
            /// <returns>True if the Folder is Read Only</returns>
            public static bool IsFolderReadOnly(string path)
            {
                DirectoryInfo info = new DirectoryInfo(path);
                if (info.Attributes.HasFlag(FileAttributes.ReadOnly)) { return true; }
                else { return false; }
            }

            /// <summary>
            /// Gets a specific Folder and returns the state if it's hidden
            /// </summary>
            /// <param name="path">Folder path</param>
            /// <returns>True if the Folder is hidden</returns>
            public static bool IsFolderHidden(string path)
            {
                DirectoryInfo info = new DirectoryInfo(path);
                if (info.Attributes.HasFlag(FileAttributes.Hidden)) { return true; }
                else { return false; }
            }
            #endregion

            #region Writing Properties
            /// <summary>
            /// Sets or unsets the ReadOnly flag of a specific Folder
            /// </summary>
            /// <param name="path">Folder path</param>
            /// <param name="readOnly">Set or unset the ReadOnly flag with this</param>
            public static void SetFileToReadOnly(string path, bool readOnly)
            {
                // File.GetAttributes and SetAttributes work on folder paths as well, so folders
                // use the same read-modify-write as files.
                FileAttributes att = File.GetAttributes(path);
                if (readOnly)
                {
                    att |= FileAttributes.ReadOnly;
                    File.SetAttributes(path, att);
                }
                else
                {
                    att &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(path, att);
                }
            }

            /// <summary>
            /// Sets or unsets the Hidden flag of a specific Folder
            /// </summary>
            /// <param name="path">Folder path</param>
            /// <param name="hidden">Set or unset the Hidden flag with this</param>
            public static void SetHidden(string path, bool hidden)
            {
                FileAttributes att = File.GetAttributes(path);
                if (hidden)
                {
                    att |= FileAttributes.Hidden;
                    File.SetAttributes(path, att);
                }
                else
                {
                    att &= ~FileAttributes.Hidden;
                    File.SetAttributes(path, att);
                }
            }

            /// <summary>
            /// Sets or unsets the Encrypted flag of a specific Folder
            /// </summary>
            /// <param name="path">Folder path</param>
            /// <param name="encrypt">Set or unsheck the encrypted flag with this</param>
            public static void SetEncrypted(string path, bool encrypt)
            {
                FileAttributes att = File.GetAttributes(path);
                if (encrypt) File.Encrypt(path);
                else File.Decrypt(path);
            }
            #endregion
        }
    }
}

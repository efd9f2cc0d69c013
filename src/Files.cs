using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FSManager
{
    /// <summary>
    /// Contains useful Methods and Properties for dealing with Files
    /// </summary>
    public static partial class Files
    {
        /// <summary>
        /// One dialog instance is shared by every selector method, so Multiselect and Filter set by
        /// one call stay in effect for the next; a filter set by an overload with a filter is still
        /// applied when a later call passes none.
        /// </summary>
        private static OpenFileDialog fileDialog = new OpenFileDialog();

        #region Selecting it
        /// <summary>
        /// Opens a fileDialog to select multiple files and returns their paths
        /// </summary>
        /// <returns>The paths of the selected files</returns>
        public static string[] GetSelectedFilesWithPath()
        {
            // Multiselect is set on every call because the shared dialog may still hold the value
            // a single-file method left there.
            fileDialog.Multiselect = true;

            // ShowDialog blocks until the user closes the dialog, so this must run on a Windows
            // Forms UI thread.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // The copy has exactly one slot per selected path, so the result is never shorter
                // than the selection.
                string[] result = new string[fileDialog.FileNames.Length];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = fileDialog.FileNames[i];
                }
                return result;
            }
            else { return new string[] { "" }; }
        }

        /// <summary>
        /// Opens a fileDialog to select multiple files and returns their paths
        /// </summary>
        /// <param name="filterDescription">The Description of filetypes</param>
        /// <param name="extensionFilter">The file extensions</param>
        /// <returns>The paths of the selected files</returns>
        public static string[] GetSelectedFilesWithPath(string filterDescription, string extensionFilter)
        {
            fileDialog.Multiselect = true;
            // The filter string is description, a bar and a space, then the pattern, for example
            // "Text|  *.txt" for ("Text", " *.txt"); a description or pattern containing its own
            // bar changes how Windows Forms pairs them.
            fileDialog.Filter = filterDescription + "| " + extensionFilter;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] result = new string[fileDialog.FileNames.Length];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = fileDialog.FileNames[i];
                }
                return result;
            }
            else { return new string[] { "" }; }
        }

        /// <summary>
        /// Opens a fileDialog to select multiple files and returns their names
        /// </summary>
        /// <returns>The names of the selected files</returns>
        public static string[] GetSelectedFileNames()
        {
            fileDialog.Multiselect = true;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] result = new string[fileDialog.FileNames.Length];
                // The loop runs over SafeFileNames while the array is sized from FileNames, so
                // both lists are expected to have the same length.
                for (int i = 0; i < fileDialog.SafeFileNames.Length; i++)
                {
                    result[i] = fileDialog.SafeFileNames[i];
                }
                return result;
            }
            else { return new string[] { "" }; }
        }

        /// <summary>
        /// Opens a fileDialog to select a single file and returns its name
        /// </summary>
        /// <returns>The name of the selected file</returns>
        public static string GetSelectedFileName()
        {
            fileDialog.Multiselect = false;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                return fileDialog.SafeFileName;
            }
            else { return ""; }
        }

        /// <summary>
        /// Opens a fileDialog to select a single file and returns its path
        /// </summary>
        /// <returns>The path of the selected file</returns>
        public static string GetSelectedFileWithPath()
        {
            fileDialog.Multiselect = false;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                return fileDialog.FileName;
            }
            else { return ""; }
        }

        /// <summary>
        /// Opens a fileDialog to select a single file and returns its path
        /// </summary>
        /// <param name="filterDescription">The Description of filetypes</param>
        /// <param name="extensionFilter">The file extensions</param>
        /// <returns>The path of the selected file</returns>
        public static string GetSelectedFileWithPath(string filterDescription, string extensionFilter)
        {
            fileDialog.Multiselect = false;
            fileDialog.Filter = filterDescription + "| " + extensionFilter;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                return fileDialog.FileName;
            }
            else { return ""; }
        }
        #endregion

        #region Getting Files in Folders

        /// <summary>
        /// Gets the paths of all files in a Folder
        /// </summary>
        /// <param name="path">The path of the Folder</param>
        /// <returns>The paths of all files in the Folder</returns>
        public static string[] GetFilesWithPathInFolder(string path)
        {
            return Directory.GetFiles(path);
        }

        /// <summary>
        /// Gets the paths of all files in a Folder
        /// </summary>
        /// <param name="path">The path of the Folder</param>
        /// <param name="subFolders">True if subFolders should be included</param>
        /// <returns>The paths of all files in the Folder</returns>
        public static string[] GetFilesWithPathInFolder(string path, bool subFolders)
        {
            // Without subfolders only the top folder is listed; with them, "*.*" searches the
            // whole tree.
            if (!subFolders) { return Directory.GetFiles(path); }
            else { return Directory.GetFiles(path, "*.*", SearchOption.AllDirectories); }
        }

        /// <summary>
        /// Gets the paths of all files in a Folder that match a search pattern
        /// </summary>
        /// <param name="path">The path of the Folder</param>
        /// <param name="subFolders">True if subFolders should be included</param>
        /// <param name="search">The search pattern</param>
        /// <returns>The paths of all matching files in the Folder</returns>
        public static string[] GetFilesWithPathInFolder(string path, bool subFolders, string search)
        {
            if (!subFolders) { return Directory.GetFiles(path, search); }
            else { return Directory.GetFiles(path, search, SearchOption.AllDirectories); }
        }

        /// <summary>
        /// Gets the paths of all files in a Folder with the desired filetypes
        /// </summary>
        /// <param name="path">The path of the Folder</param>
        /// <param name="fileFilter">The desired filetypes</param>
        /// <param name="subFolders">True if subFolders should be included</param>
        /// <returns>The paths of all matching files in the Folder</returns>
        public static string[] GetFilesWithPathInFolder(string path, string fileFilter, bool subFolders)
        {
            // An extension matches when it appears whole in the filter text, as in ".jpg.png";
            // files with no extension match no filter.
            var files = new System.Collections.Generic.List<string>();
            var filelist = subFolders
                ? Directory.GetFiles(path, "*.*", SearchOption.AllDirectories)
                : Directory.GetFiles(path);
            // Extensions are lowercased before matching, so the filter must be written in lower
            // case to match files such as "A.JPG".
            foreach (var file in filelist.Where(s => HasExtensionIn(s, fileFilter)))
            {
                files.Add(file);
            }
            return files.ToArray();
        }

        /// <summary>
        /// Gets the names of all files in a Folder
        /// </summary>
        /// <param name="path">The path of the Folder</param>
        /// <returns>The names of all files in a Folder</returns>
        public static string[] GetFileNamesInFolder(string path)
        {
            var files = Directory.GetFiles(path);
            var names = new System.Collections.Generic.List<string>();
            foreach (var file in files)
            {
                names.Add(Path.GetFileName(file));
            }
            return names.ToArray();
        }

        /// <summary>
        /// Gets the names of all files in a Folder including those of their subFolders
        /// </summary>
        /// <param name="path">The path of the Folder</param>
        /// <param name="filter">The desired filetypes</param>
        /// <returns>The names of all files in a Folder including those of their subFolders</returns>
        public static string[] GetFileNamesInFolder(string path, string filter)
        {
            // This overload always searches subfolders, and names from different folders can
            // repeat in the result.
            var filelist = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories)
                                .Where(s => HasExtensionIn(s, filter));

            var names = new System.Collections.Generic.List<string>();
            // Only the file name is kept, so the folder each match came from is lost.
            foreach (var file in filelist)
            {
                names.Add(Path.GetFileName(file));
            }
            return names.ToArray();
        }

        /// <summary>
        /// Tells if a file's lowercased extension appears whole in the filter text, as in ".jpg.png"
        /// </summary>
        /// <param name="file">The file path</param>
        /// <param name="filter">The desired filetypes</param>
        /// <returns>True if the file has an extension and it is in the filter</returns>
        internal static bool HasExtensionIn(string file, string filter)
        {
            string extension = Path.GetExtension(file).ToLower();
            return extension != "" && Regex.IsMatch(filter, Regex.Escape(extension) + @"(?!\w)");
        }
        #endregion

        #region File size
        /// <summary>
        /// Gets the file size of a file
        /// </summary>
        /// <param name="path">A file path</param>
        /// <returns>The filesize in bytes</returns>
        public static long GetFileSize(string path)
        {
            if (File.Exists(path))
            {
                FileInfo info = new FileInfo(path);
                return info.Length;
            }
            else
            {
                // -1 marks a missing path so it cannot be confused with an empty file of length 0.
                return -1;
            }
        }
        #endregion

        /// <summary>
        /// Creates a hidden file
        /// </summary>
        /// <param name="path">The file path</param>
        public static void CreateHiddenFile(string path)
        {
            // An existing file is left alone, so its content and attributes are not changed.
            if (!File.Exists(path))
            {
                FileInfo info = new FileInfo(path);
                // Create returns an open FileStream; it is disposed at once so the handle is
                // released before the attributes are written and the file is not left locked.
                info.Create().Dispose();
                // The Hidden flag is OR-ed onto the current attributes so the flags Windows set on
                // creation are kept.
                info.Attributes = info.Attributes | FileAttributes.Hidden;
            }
        }
    }
}

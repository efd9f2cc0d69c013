using IWshRuntimeLibrary;

namespace FSManager
{
    /// <summary>
    /// Contains useful Methods and Properties for Shortcuts
    /// </summary>
    public class Shortcuts
    {
        /// <summary>
        /// One WshShell COM object is created for the whole class and reused for every shortcut.
        /// </summary>
        private static WshShell shell = new WshShell();
        private static IWshShortcut Shortcut;

        /// <summary>
        /// Creates a Shortcut for a File
        /// </summary>
        /// <param name="shortcutPath">Where to save the shortcut</param>
        /// <param name="shortcutName">Name of the shortcut</param>
        /// <param name="targetPath">Where does the shortcut lead to</param>
        /// <param name="description">Description of the shortcut</param>
        public static void CreateShortcut(string shortcutPath, string shortcutName, string targetPath, string description)
        {
            // The link path is folder, backslash, name and ".lnk", for example "C:\\Links" and
            // "App" give "C:\\Links\\App.lnk"; a folder ending in a backslash gives a doubled
            // separator.
            Shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath + "\\" + shortcutName + ".lnk");
            Shortcut.TargetPath = targetPath;
            Shortcut.Description = description;
            // Nothing is written to disk until Save runs, and an existing link with the same name
            // is overwritten.
            Shortcut.Save();
        }
    }
}

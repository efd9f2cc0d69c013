using System;
using FSManager;

namespace Example
{
    /// <summary>
    /// Lets the user pick a folder, then prints its files with their sizes and the folder's total
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            string folder = Folders.GetSelectedFolderPath();
            if (folder == null) { Console.WriteLine("No folder selected."); return; }

            foreach (var file in Files.GetFilesWithPathInFolder(folder))
            {
                Console.WriteLine("{0,12} {1}", Files.GetFileSize(file), file);
            }
            Console.WriteLine("{0,12} bytes in {1}", Folders.GetTotalFileSizeInFolder(folder, false), folder);
        }
    }
}

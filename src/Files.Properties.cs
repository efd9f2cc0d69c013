using System.IO;

namespace FSManager
{
    partial class Files
    {
        /// <summary>
        /// Contains useful Methods and Properties for controlling Filesystem Properties of Files
        /// </summary>
        public class Properties
        {
            /// <summary>
            /// Gets a specific file and returns the state if it's Read Only
            /// </summary>
            /// <param name="path">File path</param>
            /// <returns>Returns true if the file is Read Only</returns>
            public static bool IsReadOnly(string path)
            {
                FileInfo info = new FileInfo(path);
                // FileInfo.IsReadOnly throws FileNotFoundException for a missing file, while the
                // attribute checks below do not throw until Attributes is read.
                if (info.IsReadOnly) { return true; }
                else { return false; }
            }

            /// <summary>
            /// Gets a specific file and returns the state if it's hidden
            /// </summary>
            /// <param name="path">File path</param>
            /// <returns>True if the file is hidden</returns>
            public static bool Ishidden(string path)
            {
                FileInfo info = new FileInfo(path);
                if (info.Attributes.HasFlag(FileAttributes.Hidden)) { return true; }
                else { return false; }
            }

            /// <summary>
            /// Gets a specific file and returns the state if it's Encrypted
            /// </summary>
            /// <param name="path">File path</param>
            /// <returns>True if the file is encrypted</returns>
            public static bool IsEncrypted(string path)
            {
                FileInfo info = new FileInfo(path);
                if (info.Attributes.HasFlag(FileAttributes.Encrypted)) { return true; }
                else { return false; }
            }

            /// <summary>
            /// Sets or unsets the ReadOnly flag of a specific file
            /// </summary>
            /// <param name="path">File path</param>
            /// <param name="yes">Set or unset the ReadOnly flag with this</param>
            public static void SetReadOnly(string path, bool yes)
            {
                // Reading the attributes first and changing one bit keeps the other flags, such as
                // Hidden or Archive, as they were.
                FileAttributes att = File.GetAttributes(path);
                if (yes)
                {
                    att |= FileAttributes.ReadOnly;
                    File.SetAttributes(path, att);
                }
                else
                {
                    // Clearing uses AND with the complement, so unsetting a flag that is already
                    // clear leaves the attributes unchanged.
                    att &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(path, att);
                }
            }

            /// <summary>
            /// Sets or unsets the Hidden flag of a specific file
            /// </summary>
            /// <param name="path">File path</param>
            /// <param name="yes">Set or unset the Hidden flag with this</param>
            public static void SetHidden(string path, bool yes)
            {
                FileAttributes att = File.GetAttributes(path);
                if (yes)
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
            /// Sets or unsets the Encrypted flag of a specific file
            /// </summary>
            /// <param name="path">File path</param>
            /// <param name="yes">Set or unset the Encrypted flag with this</param>
            public static void SetEncrypted(string path, bool yes)
            {
                FileAttributes att = File.GetAttributes(path);
                // Encryption is not an attribute that can be written; File.Encrypt and
                // File.Decrypt are used and need an NTFS volume with EFS, otherwise they throw.
                if (yes)
                {
                    File.Encrypt(path);
                }
                else
                {
                    File.Decrypt(path);
                }
            }
        }
    }
}

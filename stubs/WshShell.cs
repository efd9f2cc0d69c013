// Stand-in for IWshRuntimeLibrary (Windows Script Host's COM library), which no registry serves
// and which needs Windows COM. It holds only what FSManager calls; Save writes the link file as
// plain lines, the target and then the description, since nothing here opens .lnk files.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string fullName;

        public WshShortcut(string fullName) { this.fullName = fullName; }

        public string TargetPath { get; set; }
        public string Description { get; set; }

        public void Save()
        {
            File.WriteAllLines(fullName, new[] { TargetPath, Description });
        }
    }
}

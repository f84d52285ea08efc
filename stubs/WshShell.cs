// Stand-in for the Windows Script Host object model (IWshRuntimeLibrary) with only the shortcut
// members the installer calls. Save writes the shortcut as a small text file at its path, listing
// the target, working folder and description.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string Description { get; set; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        public WshShortcut(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; private set; }
        public string Description { get; set; }
        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }

        public void Save()
        {
            File.WriteAllText(FullName, "[Shortcut]\nTarget=" + TargetPath + "\nWorkingDirectory=" + WorkingDirectory + "\nDescription=" + Description + "\n");
        }
    }
}

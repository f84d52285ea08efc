// Stand-in for the Windows Shell's scripting objects (Shell32, Shell.Application), with only the
// members the installer calls. A zip file's namespace lists its entries and CopyHere extracts
// them; a folder's namespace lists its files and folders and CopyHere copies them, overwriting.
// The options argument (progress dialogs, "yes to all") has no meaning here and is ignored.
using System.IO;
using System.IO.Compression;

namespace Shell32
{
    public class Shell
    {
        public Shell Application
        {
            get { return this; }
        }

        public Folder NameSpace(object vDir)
        {
            return new Folder(vDir.ToString());
        }
    }

    public class Folder
    {
        private readonly string path;

        public Folder(string path)
        {
            this.path = path;
        }

        public FolderItems Items()
        {
            return new FolderItems(path);
        }

        public void CopyHere(object vItem, object vOptions)
        {
            ((FolderItems)vItem).CopyTo(path);
        }
    }

    public class FolderItems
    {
        private readonly string source;

        public FolderItems(string source)
        {
            this.source = source;
        }

        internal void CopyTo(string target)
        {
            if (File.Exists(source))
            {
                using (ZipArchive zip = ZipFile.OpenRead(source))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        string dest = Path.Combine(target, entry.FullName.Replace('\\', '/'));
                        Directory.CreateDirectory(Path.GetDirectoryName(dest));
                        if (entry.Name != "")
                            entry.ExtractToFile(dest, true);
                    }
                }
            }
            else
            {
                CopyFolder(new DirectoryInfo(source), target);
            }
        }

        private static void CopyFolder(DirectoryInfo from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (FileInfo file in from.GetFiles())
                file.CopyTo(Path.Combine(to, file.Name), true);
            foreach (DirectoryInfo dir in from.GetDirectories())
                CopyFolder(dir, Path.Combine(to, dir.Name));
        }
    }
}

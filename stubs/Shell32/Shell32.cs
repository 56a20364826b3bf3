// Stand-in for the Windows "Shell Controls And Automation" COM types (Shell32) that RecyleBin.cs
// names. Linux has no shell COM server, so this plain managed stand-in lists the desktop's trash
// folder (~/.local/share/Trash, the freedesktop layout) in place of the Windows Recycle Bin.
// Only the members that the program calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Shell32
{
    public interface Shell
    {
        Folder NameSpace(object vDir);
    }

    public class ShellClass : Shell
    {
        /// <summary>10 is ssfBITBUCKET, the recycle bin; no other folder is served.</summary>
        public Folder NameSpace(object vDir)
        {
            if (Convert.ToInt32(vDir) != 10) throw new NotSupportedException("Only the recycle bin (10) is served.");
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            if (string.IsNullOrEmpty(dataHome))
                dataHome = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".local/share");
            return new Folder(Path.Combine(dataHome, "Trash"));
        }
    }

    public class Folder
    {
        private readonly string trashPath;

        public Folder(string trashPath) { this.trashPath = trashPath; }

        public IEnumerable Items()
        {
            List<FolderItem2> items = new List<FolderItem2>();
            string files = Path.Combine(trashPath, "files");
            if (!Directory.Exists(files)) return items;
            foreach (string entry in Directory.GetFileSystemEntries(files))
            {
                string original = "";
                string info = Path.Combine(Path.Combine(trashPath, "info"), Path.GetFileName(entry) + ".trashinfo");
                if (File.Exists(info))
                    foreach (string line in File.ReadAllLines(info))
                        if (line.StartsWith("Path=")) original = Uri.UnescapeDataString(line.Substring(5));
                items.Add(new FolderItem2(Path.GetFileName(entry), Directory.Exists(entry) ? "File folder" : "File", entry, original));
            }
            return items;
        }

        /// <summary>Column 1 is the original location, the folder the item was deleted from.</summary>
        public string GetDetailsOf(object vItem, int iColumn)
        {
            FolderItem2 item = (FolderItem2)vItem;
            return iColumn == 1 ? Path.GetDirectoryName(item.OriginalPath) : item.Name;
        }
    }

    public class FolderItem2
    {
        public FolderItem2(string name, string type, string path, string originalPath)
        {
            Name = name; Type = type; Path = path; OriginalPath = originalPath;
        }

        public string Name { get; private set; }
        public string Type { get; private set; }
        public string Path { get; private set; }
        public string OriginalPath { get; private set; }
    }
}

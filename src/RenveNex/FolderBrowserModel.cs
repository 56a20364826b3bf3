/*
 * Supplies the items of three kinds of folder tree, chosen by the mode given to the constructor.
 * Every item is a BaseItem whose text is its full path, and both GetChildren and IsLeaf branch on
 * the mode. Selective sync reads folder names from the static key list of FrmSelSyncSetBrowser,
 * the system browser reads the drives and the file system, and restore slices the given server
 * file paths. A tree view calls GetChildren with a parent's path when it expands that parent, so
 * new items take their check state from the parent as it is at that moment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Aga.Controls.Tree;

namespace RenveNex
{
    /// <summary>
    /// The items of a folder tree: the server folders for selective sync (from
    /// FrmSelSyncSetBrowser.selSyncFullList, each first state from uncheckedDictionary), the
    /// local computer's drives, folders and files for the Out-of-the-Box browser, or the server's
    /// Out-of-the-Box files for restore (folders end in "/").
    /// </summary>
    public class FolderBrowserModel : ITreeModel
    {
        public enum FolderBrowser { IsForSelectiveSync, IsForSystemBrowser, IsForRestore }

        /// <summary>The top node of the local browser.</summary>
        public const string ComputerNodeName = "Computer";

        private readonly FolderBrowser mode;
        private readonly ICollection<string> serverFiles;

        public FolderBrowserModel(FolderBrowser mode)
        {
            this.mode = mode;
        }

        /// <summary>The restore tree of these server file paths, under their top folder.</summary>
        public FolderBrowserModel(ICollection<string> serverFiles, string topFolder)
        {
            mode = FolderBrowser.IsForRestore;
            this.serverFiles = serverFiles;
            TopFolder = topFolder;
        }

        public string TopFolder { get; private set; }

        public IEnumerable GetChildren(TreePath treePath)
        {
            // An empty path gives a null parent, and each mode answers that with its single top
            // item.
            BaseItem parent = (BaseItem)treePath.LastNode;
            List<BaseItem> children = new List<BaseItem>();
            if (mode == FolderBrowser.IsForSelectiveSync)
            {
                if (parent == null)
                    children.Add(ServerItem(Properties.Resources.ProductName, null, true));
                else
                    foreach (string name in ServerChildNames(RelativePath(parent)))
                        children.Add(ServerItem(parent + "\\" + name, parent, false));
            }
            else if (mode == FolderBrowser.IsForRestore)
            {
                // Restore folder paths end in "/", so a child's path is the folder followed by the
                // child's name: "/X/" and "sub/" give "/X/sub/".
                string folder = parent == null ? TopFolder : parent.ToString();
                // Each child below a folder starts with the folder's check state as both its
                // current and previous state, so an unloaded child of a checked folder appears
                // checked.
                if (parent == null)
                    children.Add(new BaseItem(folder, null, true));
                else
                    foreach (string name in RestoreChildNames(folder))
                        children.Add(new BaseItem(folder + name, parent, false) { IsChecked = parent.IsChecked, PreviousChecked = parent.IsChecked });
            }
            else if (parent == null)
                children.Add(new BaseItem(ComputerNodeName, null, false));
            else if (parent.ToString() == ComputerNodeName)
            {
                // Only fixed, removable and network drives are listed.
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                    if (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable || drive.DriveType == DriveType.Network)
                        children.Add(new BaseItem(drive.Name, parent, false));
            }
            else
            {
                try
                {
                    // Files and folders are listed together, each named by the full path the call
                    // returns.
                    foreach (string entry in Directory.GetFileSystemEntries(parent.ToString()))
                        children.Add(new BaseItem(entry, parent, false));
                }
                catch (Exception ex)
                {
                    // A folder that cannot be listed is logged and shows no children, so the
                    // expand goes ahead instead of failing.
                    TraceWriter.WriteInformativeTrace("Folder browser cannot list " + parent + ": " + ex.Message);
                }
            }
            return children;
        }

        public bool IsLeaf(TreePath treePath)
        {
            BaseItem item = (BaseItem)treePath.LastNode;
            if (mode == FolderBrowser.IsForSelectiveSync)
                return !item.IsRootNode && ServerChildNames(RelativePath(item)).Count == 0;
            // In restore mode, only the trailing "/" tells a folder from a file.
            if (mode == FolderBrowser.IsForRestore)
                return !item.ToString().EndsWith("/");
            // In the system browser, the "Computer" node and every existing directory can expand.
            // Files, and paths that no longer exist, are leaves.
            return item.ToString() != ComputerNodeName && !Directory.Exists(item.ToString());
        }

        /// <summary>A server folder's path below the sync folder, as the config keys hold it.</summary>
        private static string RelativePath(BaseItem item)
        {
            // Strips the product-name segment and its backslash: the product name followed by
            // "\A\B" gives "A\B", and the root gives "".
            return item.IsRootNode ? "" : item.ToString().Substring(Properties.Resources.ProductName.Length + 1);
        }

        private static SortedSet<string> ServerChildNames(string relativePath)
        {
            SortedSet<string> names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
            // Keys are matched against the folder path plus a backslash, so "A" does not take in a
            // sibling "AB".
            string prefix = relativePath == "" ? "" : relativePath + "\\";
            // Only the first segment after the prefix is kept, and the set drops repeats
            // regardless of case: under "A", the keys "A\B", "A\B\C" and "A\D" give B and D.
            foreach (string key in FrmSelSyncSetBrowser.selSyncFullList.Keys)
                if (key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && key.Length > prefix.Length)
                    names.Add(key.Substring(prefix.Length).Split('\\')[0]);
            return names;
        }

        /// <summary>The names right under a restore folder; a folder's name ends in "/".</summary>
        private SortedSet<string> RestoreChildNames(string folder)
        {
            SortedSet<string> names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string file in serverFiles)
            {
                // A file counts only if it begins with the folder path and is longer than it.
                if (!file.StartsWith(folder) || file.Length == folder.Length) continue;
                int slash = file.IndexOf('/', folder.Length);
                // A folder name keeps its slash so its path still ends in "/": under "/X/",
                // "/X/a.txt" gives "a.txt" and "/X/sub/b.txt" gives "sub/".
                names.Add(slash < 0 ? file.Substring(folder.Length) : file.Substring(folder.Length, slash - folder.Length + 1));
            }
            return names;
        }

        /// <summary>
        /// A new server folder takes its parent's state when the parent is checked or unchecked;
        /// otherwise the stored list decides: "0" or "1" unchecks it, an unchecked folder below
        /// makes it indeterminate.
        /// </summary>
        private static BaseItem ServerItem(string path, BaseItem parent, bool isRoot)
        {
            BaseItem item = new BaseItem(path, parent, isRoot);
            CheckState state;
            // A child of a checked or unchecked folder copies that state. The stored list is read
            // only for the root and for children of an indeterminate folder.
            if (parent != null && parent.IsChecked != CheckState.Indeterminate)
                state = parent.IsChecked;
            else
            {
                string relative = RelativePath(item);
                state = CheckState.Checked;
                foreach (KeyValuePair<string, string> entry in FrmSelSyncSetBrowser.uncheckedDictionary)
                {
                    // Entries with any other value are ignored.
                    if (entry.Value != "0" && entry.Value != "1") continue;
                    // This matches when the item is the entry's folder or lies under it: relative
                    // "A\B" against entry "A" gives "A\B\", which starts with "A\", so the item is
                    // Unchecked and the search stops.
                    if (!isRoot && (relative + "\\").StartsWith(entry.Key + "\\", StringComparison.OrdinalIgnoreCase))
                    {
                        state = CheckState.Unchecked;
                        break;
                    }
                    // An entry below the item, or any entry at all for the root, makes the item
                    // Indeterminate. The loop goes on, since a later entry may still uncheck it:
                    // relative "A" with entry "A\B" becomes Indeterminate.
                    if (isRoot || entry.Key.StartsWith(relative + "\\", StringComparison.OrdinalIgnoreCase))
                        state = CheckState.Indeterminate;
                }
            }
            // Both states start equal, so PreviousChecked differs from IsChecked only after the
            // item has been changed.
            item.IsChecked = state;
            item.PreviousChecked = state;
            return item;
        }

        public event EventHandler<TreeModelEventArgs> NodesChanged;
        public event EventHandler<TreeModelEventArgs> NodesInserted;
        public event EventHandler<TreeModelEventArgs> NodesRemoved;
        public event EventHandler<TreePathEventArgs> StructureChanged;
    }
}

/*
 * Builds the Out of the Box window in code and wires up its buttons. The upper part lists the
 * backup set in an OOBViewer grid. Add opens the system browser and reports each chosen path
 * through the pipe handler; Remove and Stop mark rows as removed in the config and drop them from
 * the two static lists. The restore panel shows a TreeViewAdv over a FolderBrowserModel of the
 * files the server lists under the top folder. That list is fetched on Shown and again after each
 * delete, rename or Back, and Download hands the checked items to ClsOOBRemoteTree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

namespace RenveNex
{
    /// <summary>
    /// Out of the Box: the backup set of folders and files outside the sync folder (add, remove,
    /// stop), and the restore of what the server holds under Out of Box (download to a chosen
    /// folder, search, delete, rename).
    /// </summary>
    public class FormOutofBoxMain : Form
    {
        /// <summary>The backup set: path → status ("0" backed up, "2" removed).</summary>
        public static Dictionary<string, string> selectedFolderList = new Dictionary<string, string>();
        /// <summary>
        /// Files of the backup set, keyed by path like the folder list. Both lists are static, are
        /// handed to the system browser, and lose a path when it is removed.
        /// </summary>
        public static Dictionary<string, string> selectedFileList = new Dictionary<string, string>();

        public OOBViewer oobViewer;
        private readonly ClsOOBRemoteTree remoteTree = new ClsOOBRemoteTree();
        /// <summary>
        /// Server file path → the size from its listing entry. Folders are not kept, and the whole
        /// dictionary is replaced on each load.
        /// </summary>
        private Dictionary<string, long> serverFiles = new Dictionary<string, long>();
        private PictureBox pbAddItems, pbRemoveItems, StopOOBSync, pBoxClose, pBoxMin;
        private Label lblResume, lblSyncSetInfo, lblSearchInfo;
        private Panel panelRestore;
        private TreeViewAdv trvOOB;
        private TextBox textBoxLocation, textBoxSearch;
        private PictureBox pBoxDestination, pBoxDownload, downloadCancel, pbSearch, pbGoBack, pbDelete, pbRename, pbSearchDownload, pbSearchDelete;
        private Label lblDestination, labelsubHeader2, labelFilescount, lblInfo;
        private ProgressBarEx progressBarOFTB;
        private DataGridView dgSearch;

        public FormOutofBoxMain()
        {
            Name = "FormOutofBoxMain";
            Text = "Out of the Box";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(620, 640);

            pBoxMin = PictureButton("pBoxMin", "_", new Point(560, 5), new Size(24, 22), (sender, e) => WindowState = FormWindowState.Minimized);
            pBoxClose = PictureButton("pBoxClose", "X", new Point(590, 5), new Size(24, 22), (sender, e) => Close());
            lblSyncSetInfo = new Label { Name = "lblSyncSetInfo", Text = "Folders and files outside the " + Properties.Resources.ProductName + " folder that are backed up:", Location = new Point(10, 10), Size = new Size(540, 20) };
            // Both labels share one spot. The pause state read here picks which one shows, and it
            // is not read again while the form stays open.
            lblResume = new Label { Name = "lblResume", Text = "Sync is paused. Resume it from the tray menu.", Location = new Point(10, 10), Size = new Size(540, 20), ForeColor = Color.Red, Visible = PauseResume.pausedState };
            lblSyncSetInfo.Visible = !PauseResume.pausedState;
            oobViewer = new OOBViewer { Name = "oobViewer", Location = new Point(10, 35), Size = new Size(600, 180) };
            pbAddItems = PictureButton("pbAddItems", "Add...", new Point(10, 222), new Size(90, 26), pbAddItems_Click);
            pbRemoveItems = PictureButton("pbRemoveItems", "Remove", new Point(110, 222), new Size(90, 26), (sender, e) => RemoveFromSet(false));
            StopOOBSync = PictureButton("StopOOBSync", "Stop all", new Point(210, 222), new Size(90, 26), (sender, e) => RemoveFromSet(true));
            lblSearchInfo = new Label { Name = "lblSearchInfo", Location = new Point(320, 258), Size = new Size(290, 20), ForeColor = Color.Red, Visible = false };

            panelRestore = new Panel { Name = "panelRestore", Location = new Point(0, 255), Size = new Size(620, 385) };
            labelsubHeader2 = new Label { Name = "labelsubHeader2", Text = "Check items, choose a folder, Download.", Location = new Point(10, 28), Size = new Size(300, 20) };
            lblInfo = new Label { Name = "lblInfo", Text = Properties.Resources.Message217, Location = new Point(10, 5), Size = new Size(300, 20), Font = new Font(Font, FontStyle.Bold) };
            textBoxSearch = new TextBox { Name = "textBoxSearch", Text = Properties.Resources.Message218, Location = new Point(320, 27), Width = 200 };
            pbSearch = PictureButton("pbSearch", "Search", new Point(525, 25), new Size(85, 24), pbSearch_Click);
            trvOOB = new TreeViewAdv { Name = "trvOOB", Location = new Point(10, 52), Size = new Size(600, 200) };
            // The tree's check boxes read and write each BaseItem's IsChecked property.
            trvOOB.NodeControls.Add(new NodeCheckBox("IsChecked"));
            trvOOB.MouseDown += trvOOB_MouseDown;
            // The search grid sits exactly over the tree, and the two are shown in turn.
            dgSearch = new DataGridView { Name = "dgSearch", Location = new Point(10, 52), Size = new Size(600, 200), AllowUserToAddRows = false, RowHeadersVisible = false, Visible = false };
            dgSearch.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Select", HeaderText = "", Width = 30 });
            foreach (string column in new[] { "File", "Version", "Device", "Size", "Modified" })
                dgSearch.Columns.Add(column, column);
            pbGoBack = PictureButton("pbGoBack", "Back", new Point(525, 258), new Size(85, 24), pbGoBack_Click);
            pbGoBack.Visible = false;
            pbSearchDownload = PictureButton("pbSearchDownload", "Download", new Point(335, 258), new Size(90, 24), pbSearchDownload_Click);
            pbSearchDelete = PictureButton("pbSearchDelete", "Delete", new Point(430, 258), new Size(90, 24), pbSearchDelete_Click);
            pbSearchDownload.Visible = pbSearchDelete.Visible = false;
            pbDelete = PictureButton("pbDelete", "Delete", new Point(10, 258), new Size(80, 24), pbDelete_Click);
            pbRename = PictureButton("pbRename", "Rename", new Point(95, 258), new Size(80, 24), pbRename_Click);
            lblDestination = new Label { Name = "lblDestination", Text = "Download to:", Location = new Point(10, 295), Size = new Size(90, 20) };
            textBoxLocation = new TextBox { Name = "textBoxLocation", Location = new Point(100, 292), Width = 330 };
            string downloadLocation = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetDownloadLocation(Credentials.userID);
            // The saved download folder is filled in only when the config returns something other
            // than its no-file-or-key marker.
            if (downloadLocation != ConfigugrationKeys.NoFileorKey.ToString()) textBoxLocation.Text = downloadLocation;
            pBoxDestination = PictureButton("pBoxDestination", "Browse...", new Point(435, 290), new Size(80, 24), pBoxDestination_Click);
            pBoxDownload = PictureButton("pBoxDownload", "Download", new Point(520, 290), new Size(90, 24), pBoxDownload_Click);
            progressBarOFTB = new ProgressBarEx { Name = "progressBarOFTB", Location = new Point(10, 325), Size = new Size(500, 20), Visible = false };
            // Cancel goes straight to the remote tree, which is given the file-count label.
            downloadCancel = PictureButton("downloadCancel", "Cancel", new Point(520, 323), new Size(90, 24), (sender, e) => remoteTree.CancelProgress(labelFilescount));
            downloadCancel.Visible = false;
            labelFilescount = new Label { Name = "labelFilescount", Location = new Point(10, 350), Size = new Size(600, 20), Visible = false };
            panelRestore.Controls.AddRange(new Control[] { lblInfo, labelsubHeader2, textBoxSearch, pbSearch, trvOOB, dgSearch, pbGoBack, pbSearchDownload, pbSearchDelete,
                pbDelete, pbRename, lblDestination, textBoxLocation, pBoxDestination, pBoxDownload, progressBarOFTB, downloadCancel, labelFilescount });

            Controls.AddRange(new Control[] { pBoxMin, pBoxClose, lblSyncSetInfo, lblResume, oobViewer, pbAddItems, pbRemoveItems, StopOOBSync, lblSearchInfo, panelRestore });
            // lblSearchInfo belongs to the form but lies over panelRestore; bringing it to the
            // front keeps the panel from hiding it.
            lblSearchInfo.BringToFront();
            // The server list is fetched on Shown, once the window has first appeared, rather than
            // in the constructor.
            Shown += (sender, e) =>
            {
                IDSPipeHandler.ResetDataGridAndSendPipe(false);
                LoadServerTree();
            };
        }

        /// <summary>
        /// The folder itself or a path below it, by whole path segments: "C:\Data" covers
        /// "C:\Data\a.txt" but not "C:\Data2". Either slash counts as a separator.
        /// </summary>
        public static bool PathIsSameOrUnder(string path, string folder)
        {
            // Both sides get forward slashes and exactly one trailing slash, so matching is by
            // whole segments. "C:\Data\a.txt" becomes "C:/Data/a.txt/", which starts with
            // "C:/Data/"; "C:\Data2" becomes "C:/Data2/", which does not. The ordinal compare
            // means case must match.
            return (path.Replace('\\', '/').TrimEnd('/') + "/").StartsWith(folder.Replace('\\', '/').TrimEnd('/') + "/", StringComparison.Ordinal);
        }

        /// <summary>UNC paths and paths on network drives.</summary>
        public static bool PathIsNetworkPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            // Two leading slashes of either kind mark a UNC path, with no drive lookup.
            if (path.StartsWith(@"\\") || path.StartsWith("//")) return true;
            try
            {
                // A relative path has no root, so it is not a network path. A root that DriveInfo
                // rejects, or any other exception, also gives false.
                string root = Path.GetPathRoot(path);
                return !string.IsNullOrEmpty(root) && new DriveInfo(root).DriveType == DriveType.Network;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>A picture button with its caption painted on it.</summary>
        private static PictureBox PictureButton(string name, string caption, Point location, Size size, EventHandler click)
        {
            PictureBox button = new PictureBox { Name = name, Location = location, Size = size, BorderStyle = BorderStyle.FixedSingle, Cursor = Cursors.Hand, BackColor = SystemColors.Control };
            // The caption is painted on every repaint, centred in the button's client area.
            button.Paint += (sender, e) => TextRenderer.DrawText(e.Graphics, caption, SystemFonts.DefaultFont, button.ClientRectangle, SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            button.Click += click;
            return button;
        }

        private void pbAddItems_Click(object sender, EventArgs e)
        {
            // The browser gets the current static lists, and only what it reports as added is
            // passed on.
            using (FormSystemBrowser browser = new FormSystemBrowser(selectedFolderList, selectedFileList))
            {
                if (browser.ShowDialog() != DialogResult.OK) return;
                // Each added folder and file path is sent to ParseMessageFromWatcher with code
                // 4100, using the path as both path arguments. A null list is skipped.
                foreach (Dictionary<string, string> added in new[] { browser.BrowserFolderList, browser.BrowserFileList })
                    if (added != null)
                        foreach (string path in added.Keys)
                            IDSPipeHandler.ParseMessageFromWatcher(4100, path, path);
            }
        }

        /// <summary>Takes the checked items (or, for Stop, every item) out of the backup set.</summary>
        private void RemoveFromSet(bool all)
        {
            bool removed = false;
            // EndEdit commits a check box that is still being edited, so a box clicked just before
            // counts.
            oobViewer.DgSelectedItems.EndEdit();
            foreach (DataGridViewRow row in oobViewer.DgSelectedItems.Rows)
            {
                // Column 0 holds the check box and column 1 the path, following OOBViewer's column
                // order.
                if (!all && !Convert.ToBoolean(row.Cells[0].Value)) continue;
                string path = Convert.ToString(row.Cells[1].Value).Trim();
                // Status "2" marks the path as removed in the config. The in-memory lists drop it
                // whether it was a folder or a file.
                ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, path, "2");
                selectedFolderList.Remove(path);
                selectedFileList.Remove(path);
                removed = true;
            }
            // The pipe is reset and signalled only when at least one row was taken out.
            if (removed) IDSPipeHandler.ResetDataGridAndSendPipe(true);
        }

        /// <summary>Lists what the server holds under Out of Box, into the restore tree.</summary>
        private void LoadServerTree()
        {
            // Server paths use forward slashes. The top folder is wrapped in slashes so
            // FolderBrowserModel can append child names to it directly.
            string topFolder = "/" + Properties.Resources.Message217 + "/";
            serverFiles = new Dictionary<string, long>();
            // Runs the external EVS tool with a --search of that folder on the user's server,
            // passing the encrypted values from the config in --password-file and --pvt-key. Its
            // XML output comes back as text.
            string output = EVSAPI.ExecuteEvsExe(Credentials.userID, Credentials.password, " --xml-output --encode --password-file="
                + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID) + " --proxy=" + EVSAPI.MakeProxyString() + " --pvt-key="
                + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(Credentials.userID) + " --search "
                + Credentials.userID.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/\"" + topFolder + "\"");
            // Without the "connection established" text, the list stays empty and the tree shows
            // only the top folder.
            if (output.Contains("connection established"))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external entities in the output are not fetched.
                    doc.XmlResolver = null;
                    // The marker text is removed and the rest wrapped in one element, which gives
                    // LoadXml a single root however many elements the output holds.
                    doc.LoadXml("<TempParentNode>" + output.Replace("connection established", "") + "</TempParentNode>");
                    // Entries whose fname ends in "/" are folders and are left out; folders come
                    // back in the tree from the file paths below them. A repeated fname keeps the
                    // last size.
                    foreach (XmlNode item in doc.SelectNodes("//item[@fname]"))
                        if (!item.Attributes["fname"].Value.EndsWith("/"))
                            serverFiles[item.Attributes["fname"].Value] = Convert.ToInt64(item.Attributes["size"].Value);
                }
                catch (XmlException ex)
                {
                    // Malformed output is logged, and files read before the error stay in the
                    // list.
                    TraceWriter.WriteFailureTrace("Out of Box server list: " + ex.Message);
                }
            }
            // Setting Model rebuilds the tree, so loaded rows, expansion and selection are lost on
            // every reload.
            trvOOB.Model = new FolderBrowserModel(serverFiles.Keys, topFolder);
        }

        /// <summary>A checked or cleared folder passes its state to the rows loaded below it.</summary>
        private void trvOOB_MouseDown(object sender, MouseEventArgs e)
        {
            // SelectedNode is the row the tree has just selected, or the last selected one when
            // Ctrl+click toggled a row off.
            TreeNodeAdv node = trvOOB.SelectedNode;
            if (node == null) return;
            BaseItem item = (BaseItem)node.Tag;
            // The tree has already written the new state to IsChecked, so unequal states mean this
            // click changed the box. A click elsewhere on the row leaves them equal and does
            // nothing.
            if (item.IsChecked == item.PreviousChecked) return;
            Stack<TreeNodeAdv> pending = new Stack<TreeNodeAdv>();
            pending.Push(node);
            while (pending.Count > 0)
            {
                TreeNodeAdv current = pending.Pop();
                ((BaseItem)current.Tag).IsChecked = ((BaseItem)current.Tag).PreviousChecked = item.IsChecked;
                foreach (TreeNodeAdv child in current.Children) pending.Push(child);
            }
        }

        /// <summary>The checked items: a checked folder as a whole (its path ends in "/"), else its checked files with their sizes.</summary>
        private Dictionary<string, double> CheckedServerItems()
        {
            Dictionary<string, double> checkedItems = new Dictionary<string, double>();
            // The walk starts from the hidden root's children, which here is the single top
            // folder.
            Stack<TreeNodeAdv> pending = new Stack<TreeNodeAdv>(trvOOB.Root.Children);
            while (pending.Count > 0)
            {
                TreeNodeAdv node = pending.Pop();
                BaseItem item = (BaseItem)node.Tag;
                // A checked row is taken whole and its rows are not visited; a folder gets size 0,
                // since only files are in serverFiles, so under "/X/" a checked "/X/sub/" is one
                // entry. The top folder, even when checked, and any row with loaded children are
                // opened instead, since a row under an unchecked folder may have been checked on
                // its own.
                if (item.IsChecked == CheckState.Checked && !item.IsRootNode)
                    checkedItems[item.ToString()] = serverFiles.ContainsKey(item.ToString()) ? serverFiles[item.ToString()] : 0;
                else if (item.IsChecked == CheckState.Checked || item.IsChecked == CheckState.Indeterminate || node.Children.Count > 0)
                    foreach (TreeNodeAdv child in node.Children) pending.Push(child);
            }
            return checkedItems;
        }

        private List<object> RestoreControls()
        {
            return new List<object> { pBoxDownload, pBoxClose, pBoxMin, downloadCancel, trvOOB, textBoxLocation, pBoxDestination, lblDestination, labelsubHeader2 };
        }

        private void pBoxDestination_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { Description = Properties.Resources.Message211, ShowNewFolderButton = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                textBoxLocation.Text = dialog.SelectedPath;
                // The chosen folder is saved per user, and the constructor reads it back the next
                // time the form opens.
                ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteDownloadLocation(Credentials.userID, textBoxLocation.Text);
            }
        }

        private void pBoxDownload_Click(object sender, EventArgs e)
        {
            remoteTree.DownLoadButtonClick(RestoreControls(), CheckedServerItems(), progressBarOFTB, labelFilescount);
        }

        private void pbSearch_Click(object sender, EventArgs e)
        {
            // Old results are cleared before the search fills the grid.
            dgSearch.Rows.Clear();
            remoteTree.Search(textBoxSearch.Text, dgSearch, lblInfo, pbGoBack, lblSearchInfo, labelsubHeader2);
            // The grid's visibility after Search decides which buttons show: the search pair goes
            // with the grid, Delete and Rename with the tree.
            pbSearchDownload.Visible = pbSearchDelete.Visible = dgSearch.Visible;
            pbDelete.Visible = pbRename.Visible = !dgSearch.Visible;
        }

        private void pbGoBack_Click(object sender, EventArgs e)
        {
            dgSearch.Visible = pbGoBack.Visible = pbSearchDownload.Visible = pbSearchDelete.Visible = false;
            pbDelete.Visible = pbRename.Visible = true;
            lblInfo.Text = Properties.Resources.Message217;
            labelsubHeader2.Visible = true;
            // Back reloads the server list, so changes made from the search results show up in the
            // tree.
            LoadServerTree();
        }

        private void pbSearchDownload_Click(object sender, EventArgs e)
        {
            // The static count is zeroed before the checked rows are read. Its value after
            // GetSelectedList is what gets passed on.
            ClsOOBRemoteTree.countOfSize = 0;
            dgSearch.EndEdit();
            Dictionary<string, long> checkedItems = remoteTree.GetSelectedList(dgSearch);
            remoteTree.DownLoadFromSearch(RestoreControls(), progressBarOFTB, labelFilescount, checkedItems, ClsOOBRemoteTree.countOfSize);
        }

        private void pbSearchDelete_Click(object sender, EventArgs e)
        {
            // Commits a check box still in edit, so it is included in the selection.
            dgSearch.EndEdit();
            Dictionary<string, long> checkedItems = remoteTree.GetSelectedList(dgSearch);
            // Nothing is asked or deleted when no row is checked.
            if (checkedItems.Count > 0 && FrmMessagebox.Show("Delete the checked files from the server?", Properties.Resources.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                remoteTree.PerformDeleteFromSearchPanel(dgSearch, checkedItems);
        }

        private void pbDelete_Click(object sender, EventArgs e)
        {
            TreeNodeAdv node = trvOOB.SelectedNode;
            // The top folder cannot be deleted.
            if (node == null || ((BaseItem)node.Tag).IsRootNode) return;
            if (FrmMessagebox.Show("Delete " + node + " from the server?", Properties.Resources.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // A folder's trailing "/" is dropped before the path is sent to the server delete.
            remoteTree.PerformDelete(node.ToString().TrimEnd('/'));
            LoadServerTree();
        }

        private void pbRename_Click(object sender, EventArgs e)
        {
            TreeNodeAdv node = trvOOB.SelectedNode;
            // The top folder cannot be renamed.
            if (node == null || ((BaseItem)node.Tag).IsRootNode) return;
            string oldPath = node.ToString().TrimEnd('/');
            string newName = AskName(Path.GetFileName(oldPath));
            // Cancel, an empty name or a name containing "/" leaves the server untouched.
            if (string.IsNullOrEmpty(newName) || newName.Contains("/")) return;
            // The new name stays in the same folder: "/X/sub/b.txt" renamed to "c.txt" gives
            // "/X/sub/c.txt", and folder "/X/sub/" renamed to "docs" gives "/X/docs".
            remoteTree.DoRename(oldPath, oldPath.Substring(0, oldPath.LastIndexOf('/') + 1) + newName);
            LoadServerTree();
        }

        private string AskName(string current)
        {
            using (Form prompt = new Form { Text = "Rename", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(300, 80), MinimizeBox = false, MaximizeBox = false })
            {
                TextBox name = new TextBox { Name = "textBoxNewName", Text = current, Location = new Point(10, 10), Width = 280 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 45) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 45) };
                prompt.Controls.AddRange(new Control[] { name, ok, cancel });
                prompt.AcceptButton = ok;
                prompt.CancelButton = cancel;
                // Enter and Escape act as OK and Cancel. The name is trimmed, and Cancel or
                // closing the prompt returns null.
                return prompt.ShowDialog(this) == DialogResult.OK ? name.Text.Trim() : null;
            }
        }
    }

    /// <summary>The backup-set list of Out of the Box: check box, path, size, modified.</summary>
    public class OOBViewer : UserControl
    {
        /// <summary>
        /// Column 0 holds the check box and column 1 the path; RemoveFromSet reads the cells by
        /// these positions.
        /// </summary>
        public DataGridView DgSelectedItems;

        public OOBViewer()
        {
            DgSelectedItems = new DataGridView { Name = "DgSelectedItems", Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, BackgroundColor = SystemColors.Window };
            DgSelectedItems.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Select", HeaderText = "", Width = 30 });
            DgSelectedItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "Path", HeaderText = "Name", Width = 330, ReadOnly = true });
            DgSelectedItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "Size", HeaderText = "Size", Width = 80, ReadOnly = true });
            DgSelectedItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "Modified", HeaderText = "Modified", Width = 140, ReadOnly = true });
            Controls.Add(DgSelectedItems);
        }
    }
}

/*
 * Drives the out-of-box backup set through watcher messages 4100 and 4200, the backup set window,
 * the system folder browser, restore, and search with delete and rename. Each test first starts
 * the tray with TrayTests.StartTray, then reads item states through OFTBSingleFileStatusRead. In
 * these tests an item added on its own reads "0", and one taken out of the set, or taken over by
 * an added parent folder, reads "2". Files on the server side are placed with ServerFile under
 * "/Out of Box/<machine name>", and then the forms are shown and clicked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using RenveNex;
using RenveNexStubs;
using Xunit;
using static RenveNex.Tests.StandIns;

namespace RenveNex.Tests
{
    [Collection("stand-ins")]
    public class OutOfBoxTests
    {
        private static string OftbStatus(StubStore account, string path)
        {
            return ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusRead(account.User, path);
        }

        private static string LocalFolder()
        {
            // The "N" Guid format gives 32 hex digits with no dashes, so each call makes a fresh
            // folder and no test sees another's files.
            string folder = Path.Combine(Path.GetTempPath(), "renvenex-local-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void AddingAFolderTakesOverItsItemsAndRemoveTakesItOutOfTheSet()
        {
            StubStore account = TrayTests.StartTray();
            string folder = LocalFolder();
            string file = Path.Combine(folder, "x.txt");
            File.WriteAllText(file, "x");
            // Only messages sent after this count are checked later, so those from earlier tests
            // are ignored.
            int sent = ServiceMessages.Count;

            // The sibling's path begins with the folder's path, for example
            // "/tmp/renvenex-local-ab" and "/tmp/renvenex-local-ab-old". Adding the folder must
            // take over its own file but not this folder.
            string sibling = folder + "-old";
            Directory.CreateDirectory(sibling);
            IDSPipeHandler.ParseMessageFromWatcher(4100, sibling, sibling);

            IDSPipeHandler.ParseMessageFromWatcher(4100, file, file);
            Assert.Equal("0", OftbStatus(account, file));
            IDSPipeHandler.ParseMessageFromWatcher(4100, folder, folder);
            Assert.Equal("2", OftbStatus(account, file));
            Assert.Equal("0", OftbStatus(account, folder));
            Assert.Equal("0", OftbStatus(account, sibling));
            Assert.True(FormOutofBoxMain.selectedFolderList.ContainsKey(sibling));
            // The three 4100 messages above must each lead to a "1000" for the service.
            PumpUntil(() => ServiceMessages.Skip(sent).Count(m => m == "1000") >= 3, "1000 for each change");

            using (FormOutofBoxMain window = new FormOutofBoxMain())
            {
                window.Show();
                PumpUntil(() => window.oobViewer.DgSelectedItems.Rows.Count > 0, "the backup set list");
                // Cell 1 holds the item path, and it is trimmed before it is compared; cell 0 is
                // the check box that selects the row for removal.
                DataGridViewRow row = window.oobViewer.DgSelectedItems.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString().Trim() == folder);
                row.Cells[0].Value = true;
                Click(Find<PictureBox>(window, "pbRemoveItems"));
                Assert.Equal("2", OftbStatus(account, folder));
                Assert.False(FormOutofBoxMain.selectedFolderList.ContainsKey(folder));
                Assert.DoesNotContain(window.oobViewer.DgSelectedItems.Rows.Cast<DataGridViewRow>(), r => r.Cells[1].Value.ToString().Trim() == folder);
            }

            string other = LocalFolder();
            IDSPipeHandler.ParseMessageFromWatcher(4100, other, other);
            // 4200 on an item just added with 4100 asks for its removal. The test waits for the
            // status instead of asserting it right after the call.
            IDSPipeHandler.ParseMessageFromWatcher(4200, other, other);
            PumpUntil(() => OftbStatus(account, other) == "2", "the removal asked for by 4200");
            Assert.False(FormOutofBoxMain.selectedFolderList.ContainsKey(other));
        }

        [Fact]
        public void SystemBrowserReturnsANewFolderAsAFolderAndLeavesFoldersWithLongerNamesAlone()
        {
            StubStore account = TrayTests.StartTray();
            string parent = LocalFolder();
            // Data2 lies between a shorter name that is its prefix (Data) and a longer one that
            // starts with it (Data22). Only Data and Data22 are in the set already.
            string data = Path.Combine(parent, "Data"), data2 = Path.Combine(parent, "Data2"), data22 = Path.Combine(parent, "Data22");
            foreach (string folder in new[] { data, data2, data22 }) Directory.CreateDirectory(folder);
            Dictionary<string, string> earlierFolders = new Dictionary<string, string> { { data, "0" }, { data22, "0" } };

            using (FormSystemBrowser browser = new FormSystemBrowser(earlierFolders, new Dictionary<string, string>()))
            {
                browser.Show();
                TreeNodeAdv node = Find<TreeViewAdv>(browser, "_tree").AllNodes.Single(n => n.ToString() == FolderBrowserModel.ComputerNodeName);
                node.IsExpanded = true;
                node = node.Children.Single(n => n.ToString() == "/");
                string step = "";
                // The tree shows each folder by its full path, so "/tmp/x/Data2" is reached
                // through the nodes "/tmp", "/tmp/x" and "/tmp/x/Data2", each expanded in turn.
                foreach (string part in data2.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    node.IsExpanded = true;
                    step += "/" + part;
                    node = node.Children.Single(n => n.ToString() == step);
                }
                node.IsSelected = true;
                Click(Find<PictureBox>(browser, "pbOK"));

                Assert.Equal(DialogResult.OK, browser.DialogResult);
                // Only the picked folder comes back; Data22 is not added or dropped because of the
                // shared prefix.
                Assert.Equal(new[] { data2 }, browser.BrowserFolderList.Keys);
                Assert.Empty(browser.BrowserFileList);
            }
            Assert.Equal("0", OftbStatus(account, data2));
            // The dictionary handed in still has its two earlier keys after the browser closes.
            Assert.Equal(new[] { data, data22 }, earlierFolders.Keys);
        }

        [Fact]
        public void RestoreCopiesTheCheckedServerFolderToTheChosenFolder()
        {
            StubStore account = TrayTests.StartTray();
            string machine = "/Out of Box/" + Environment.MachineName;
            ServerFile(account, machine + "/home/notes/a.txt", "note a");
            ServerFile(account, machine + "/home/notes/deep/b.txt", "note b");
            string destination = LocalFolder();

            using (FormOutofBoxMain window = new FormOutofBoxMain())
            {
                window.Show();
                TreeViewAdv tree = Find<TreeViewAdv>(window, "trvOOB");
                // The machine folder's node text ends in "/", as does that of home below it.
                PumpUntil(() => tree.AllNodes.Any(n => n.ToString() == machine + "/"), "the server tree");
                TreeNodeAdv home = tree.AllNodes.Single(n => n.ToString() == machine + "/");
                home.IsExpanded = true;
                ((BaseItem)tree.AllNodes.Single(n => n.ToString() == machine + "/home/").Tag).IsChecked = CheckState.Checked;
                Find<TextBox>(window, "textBoxLocation").Text = destination;

                Click(Find<PictureBox>(window, "pBoxDownload"));

                Assert.True(tree.Enabled);
                Assert.True(Find<PictureBox>(window, "pBoxDownload").Visible);
            }
            // The copy keeps the path below the machine folder, including the deeper subfolder, so
            // home/notes/deep/b.txt lands under the destination.
            Assert.Equal("note a", File.ReadAllText(Path.Combine(destination, "home/notes/a.txt")));
            Assert.Equal("note b", File.ReadAllText(Path.Combine(destination, "home/notes/deep/b.txt")));
        }

        [Fact]
        public void SearchListsMatchesWithTheirSizesAndDeleteAndRenameChangeTheServer()
        {
            StubStore account = TrayTests.StartTray();
            string machine = "/Out of Box/" + Environment.MachineName;
            ServerFile(account, machine + "/work/budget.xls", "12345");
            ServerFile(account, machine + "/work/memo.txt", "memo");
            ClsOOBRemoteTree remote = new ClsOOBRemoteTree();

            using (Form host = new Form())
            {
                // Search fills a check column and five text columns. Without the add row, Rows
                // holds only the matches.
                DataGridView grid = new DataGridView { AllowUserToAddRows = false };
                grid.Columns.Add(new DataGridViewCheckBoxColumn());
                for (int i = 0; i < 5; i++) grid.Columns.Add("c" + i, "c" + i);
                host.Controls.Add(grid);
                host.Show();
                remote.Search("budget", grid, new Label(), new PictureBox(), new Label(), new Label());

                DataGridViewRow found = grid.Rows.Cast<DataGridViewRow>().Single();
                // The match is shown by its path below the machine folder.
                Assert.Equal("work/budget.xls", found.Cells[1].Value);
                found.Cells[0].Value = true;
                // countOfSize is static and is reset so that earlier totals do not carry into this
                // selection. The size 5 is the length of "12345".
                ClsOOBRemoteTree.countOfSize = 0;
                Assert.Equal(5L, remote.GetSelectedList(grid)[machine + "/work/budget.xls"]);

                // Deleting the checked match removes the server file and its grid row.
                remote.PerformDeleteFromSearchPanel(grid, remote.GetSelectedList(grid));
                Assert.False(File.Exists(account.Local(machine + "/work/budget.xls")));
                Assert.Equal(0, grid.Rows.Count);
            }

            // The renamed file keeps its content under the new name.
            remote.DoRename(machine + "/work/memo.txt", machine + "/work/memo-2024.txt");
            Assert.Equal("memo", File.ReadAllText(account.Local(machine + "/work/memo-2024.txt")));
        }
    }
}

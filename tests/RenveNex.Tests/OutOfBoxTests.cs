using System;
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
            int sent = ServiceMessages.Count;

            IDSPipeHandler.ParseMessageFromWatcher(4100, file, file);
            Assert.Equal("0", OftbStatus(account, file));
            IDSPipeHandler.ParseMessageFromWatcher(4100, folder, folder);
            Assert.Equal("2", OftbStatus(account, file));
            Assert.Equal("0", OftbStatus(account, folder));
            PumpUntil(() => ServiceMessages.Skip(sent).Count(m => m == "1000") >= 2, "1000 for each change");

            using (FormOutofBoxMain window = new FormOutofBoxMain())
            {
                window.Show();
                PumpUntil(() => window.oobViewer.DgSelectedItems.Rows.Count > 0, "the backup set list");
                DataGridViewRow row = window.oobViewer.DgSelectedItems.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString().Trim() == folder);
                row.Cells[0].Value = true;
                Click(Find<PictureBox>(window, "pbRemoveItems"));
                Assert.Equal("2", OftbStatus(account, folder));
                Assert.False(FormOutofBoxMain.selectedFolderList.ContainsKey(folder));
                Assert.DoesNotContain(window.oobViewer.DgSelectedItems.Rows.Cast<DataGridViewRow>(), r => r.Cells[1].Value.ToString().Trim() == folder);
            }

            string other = LocalFolder();
            IDSPipeHandler.ParseMessageFromWatcher(4100, other, other);
            IDSPipeHandler.ParseMessageFromWatcher(4200, other, other);
            PumpUntil(() => OftbStatus(account, other) == "2", "the removal asked for by 4200");
            Assert.False(FormOutofBoxMain.selectedFolderList.ContainsKey(other));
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
                PumpUntil(() => tree.AllNodes.Any(n => n.ToString() == machine + "/"), "the server tree");
                TreeNodeAdv home = tree.AllNodes.Single(n => n.ToString() == machine + "/");
                home.IsExpanded = true;
                ((BaseItem)tree.AllNodes.Single(n => n.ToString() == machine + "/home/").Tag).IsChecked = CheckState.Checked;
                Find<TextBox>(window, "textBoxLocation").Text = destination;

                Click(Find<PictureBox>(window, "pBoxDownload"));

                Assert.True(tree.Enabled);
                Assert.True(Find<PictureBox>(window, "pBoxDownload").Visible);
            }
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
                DataGridView grid = new DataGridView { AllowUserToAddRows = false };
                grid.Columns.Add(new DataGridViewCheckBoxColumn());
                for (int i = 0; i < 5; i++) grid.Columns.Add("c" + i, "c" + i);
                host.Controls.Add(grid);
                host.Show();
                remote.Search("budget", grid, new Label(), new PictureBox(), new Label(), new Label());

                DataGridViewRow found = grid.Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("work/budget.xls", found.Cells[1].Value);
                found.Cells[0].Value = true;
                ClsOOBRemoteTree.countOfSize = 0;
                Assert.Equal(5L, remote.GetSelectedList(grid)[machine + "/work/budget.xls"]);

                remote.PerformDeleteFromSearchPanel(grid, remote.GetSelectedList(grid));
                Assert.False(File.Exists(account.Local(machine + "/work/budget.xls")));
                Assert.Equal(0, grid.Rows.Count);
            }

            remote.DoRename(machine + "/work/memo.txt", machine + "/work/memo-2024.txt");
            Assert.Equal("memo", File.ReadAllText(account.Local(machine + "/work/memo-2024.txt")));
        }
    }
}

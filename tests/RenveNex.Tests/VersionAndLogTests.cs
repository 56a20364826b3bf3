/*
 * Tests two windows that list per-user data. For the version list, stored versions of a server
 * file are shown, and a click on an older version makes it current, closes the list and appends a
 * notification with the file path and version number to pns.log. For the activity log, the log
 * files in the user's Activity Log folder are listed as kind and date, column clicks re-sort them,
 * and only the chosen log is deleted. Grid and column clicks are raised through the controls'
 * protected On… methods by reflection, as Click does for ordinary controls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using RenveNex;
using RenveNexStubs;
using Xunit;
using static RenveNex.Tests.StandIns;

namespace RenveNex.Tests
{
    [Collection("stand-ins")]
    public class VersionAndLogTests
    {
        private static void RaiseCellClick(DataGridView grid, int column, int row)
        {
            // OnCellClick is protected. Calling it raises CellClick for the given column and row,
            // as a mouse click on that cell would.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        [Fact]
        public void VersionListShowsTheStoredVersionsAndMakeCurrentMakesTheChosenOneCurrent()
        {
            StubStore account = TrayTests.StartTray();
            // The store now holds versions 1 and 2 plus the current text. The grid must list three
            // rows, numbered 3, 2, 1 from the top.
            ServerFile(account, "/docs/plan.txt", "third draft", "first draft", "second draft");
            EVSAPI api = new EVSAPI();

            api.DownloadfileVersion(api, Credentials.RenveNexExplorerPath + "\\docs\\plan.txt");

            // Single throws unless exactly one version list is open, so DownloadfileVersion must
            // have opened one.
            frmFileVersionList list = Application.OpenForms.OfType<frmFileVersionList>().Single();
            DataGridView grid = list.DataGridView_FileVersion;
            Assert.Equal(new[] { "3", "2", "1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));
            grid.Sort(grid.Columns[1], System.ComponentModel.ListSortDirection.Ascending);

            // The row is found by its version number, so the sort just before does not change
            // which row is picked.
            DataGridViewRow first = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "1");
            first.Selected = true;
            // A click in column 3 of the selected row for version 1 makes that version current.
            // The file must then read "first draft" and the list must close.
            RaiseCellClick(grid, 3, first.Index);

            Assert.Equal("first draft", File.ReadAllText(account.Local("/docs/plan.txt")));
            Assert.True(list.IsDisposed);
            string push = File.ReadAllLines(Path.Combine(StubStore.Root, "pns.log")).Last();
            // The last line of pns.log carries a JSON object starting at its first '{'. Its PATH
            // is the explorer path of the file followed by ":1", the chosen version.
            Dictionary<string, object> notification = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(push.Substring(push.IndexOf('{')));
            Assert.Equal(Credentials.RenveNexExplorerPath + "\\docs\\plan.txt:1", notification["PATH"]);
        }

        [Fact]
        public void ActivityLogListsTheLogsSortsThemAndDeletesTheChosenOne()
        {
            StubStore account = TrayTests.StartTray();
            // The folder is emptied and made again, so the list shows only the two logs written
            // here.
            string folder = (PathOfConfigFiles.ApplicationdataFolder + account.User + "\\Activity Log").Replace('\\', '/');
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            // Log names are a kind and a date followed by .txt. The list shows the kind as the
            // item text and the date as the first sub-item.
            File.WriteAllText(Path.Combine(folder, "Sync-Up 12-10-2026.txt"), "up");
            File.WriteAllText(Path.Combine(folder, "Out of Box Delete 12-12-2026.txt"), "deleted");
            // Sync-Up is given an older write time than the log just written. The default listing
            // is expected to put Out of Box Delete first.
            File.SetLastWriteTime(Path.Combine(folder, "Sync-Up 12-10-2026.txt"), new DateTime(2026, 12, 10));

            using (FrmActivityLogs logs = new FrmActivityLogs())
            {
                logs.Show();
                ListView list = Find<ListView>(logs, "lstActivity");
                Assert.Equal(new[] { "Out of Box Delete", "Sync-Up" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("12-12-2026", list.Items[0].SubItems[1].Text);

                // Two clicks on the first column are expected to leave Sync-Up at the top.
                typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new ColumnClickEventArgs(0) });
                typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new ColumnClickEventArgs(0) });
                Assert.Equal("Sync-Up", list.Items[0].Text);

                list.Items[0].Selected = true;
                // Deleting must remove only the selected Sync-Up file and keep the other log.
                Click(Find<PictureBox>(logs, "pbDeleteLog"));
                Assert.False(File.Exists(Path.Combine(folder, "Sync-Up 12-10-2026.txt")));
                Assert.True(File.Exists(Path.Combine(folder, "Out of Box Delete 12-12-2026.txt")));
            }
        }
    }
}

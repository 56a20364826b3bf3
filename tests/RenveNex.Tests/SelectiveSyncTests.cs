/*
 * Checks the selective sync folder browser against a server list written as the sync service would
 * write it, plus an optional stored unselected list. Checks in the tree are made with real
 * mouse-down events, so the same code runs as for a user's click. Confirming with OK goes through
 * a message box answered Yes, stores the unselected list, and sends "2000" to the service. The
 * tests also cover the right-click menu and a server list that cannot be read. Folder paths use
 * backslashes, as in the lists, while the file calls here use slashes.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using RenveNex;
using RenveNexStubs;
using Xunit;
using static RenveNex.Tests.StandIns;

namespace RenveNex.Tests
{
    [Collection("stand-ins")]
    public class SelectiveSyncTests
    {
        /// <summary>SelSyncServer.config as the sync service writes it, and the stored unselected list.</summary>
        private static void ServerFolders(StubStore account, string unselected)
        {
            string serverList = PathOfConfigFiles.SelectiveSyncServerListXmlPath(account.User).Replace('\\', '/');
            // Three folders are listed: docs, docs\work below it, and photos. Each has value "0".
            File.WriteAllText(serverList, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n    <add key=\"©\" value=\"©\" />\n"
                + "    <add key=\"docs\" value=\"0\" />\n    <add key=\"docs\\work\" value=\"0\" />\n    <add key=\"photos\" value=\"0\" />\n  </appSettings>\n</configuration>\n");
            string unselectedList = PathOfConfigFiles.SelectiveSyncUnselectedListXmlPath(account.User).Replace('\\', '/');
            // Removing the list and its .bak copy makes every test start with nothing unselected,
            // unless a folder is passed in.
            File.Delete(unselectedList);
            File.Delete(unselectedList + ".bak");
            if (unselected != null)
                new ConfigurationReaderWriter.SelectiveSyncReaderWriter().UnSelectedWrite(account.User, new System.Collections.Generic.SortedDictionary<string, string> { { unselected, "0" } });
        }

        private static TreeNodeAdv Node(TreeViewAdv tree, string path)
        {
            // A node's text is the product name, a backslash, then the folder path, such as the
            // product name plus "\docs\work".
            return tree.AllNodes.Single(n => n.ToString() == Properties.Resources.ProductName + "\\" + path);
        }

        /// <summary>A click on the node's check box, as the mouse gives it.</summary>
        private static void ClickCheckBox(TreeViewAdv tree, TreeNodeAdv node, MouseButtons button = MouseButtons.Left)
        {
            // Control.OnMouseDown is protected, so it is called through reflection. Its position
            // is built from the node: 16 pixels per level plus 22 across, and 5 pixels into its
            // row down. At level 2, row 3 and a row height of 20, that gives (54, 65).
            int row = tree.AllNodes.ToList().IndexOf(node);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new MouseEventArgs(button, 1, node.Level * 16 + 16 + 6, row * tree.RowHeight + 5, 0) });
        }

        private static string Status(StubStore account, string path)
        {
            string status;
            // Null means the folder is not in the stored unselected list.
            return new ConfigurationReaderWriter.SelectiveSyncReaderWriter().GetUncheckedFullList(account.User).TryGetValue(path, out status) ? status : null;
        }

        [Fact]
        public void UncheckingAFolderWritesTheListTellsTheServiceAndShowsAgainOnReopening()
        {
            StubStore account = TrayTests.StartTray();
            ServerFolders(account, null);
            int sent = ServiceMessages.Count;
            using (FrmPref pref = new FrmPref())
            using (FrmSelSyncSetBrowser browser = new FrmSelSyncSetBrowser(pref))
            {
                browser.Show();
                TreeViewAdv tree = browser.syncSetBrowserControl._tree;
                Node(tree, "docs").IsExpanded = true;
                ClickCheckBox(tree, Node(tree, "docs\\work"));
                // With one of its folders unchecked, the parent shows as part checked.
                Assert.Equal(CheckState.Indeterminate, ((BaseItem)Node(tree, "docs").Tag).IsChecked);

                // The handler is set up before the click that brings up the message box, and
                // presses Yes on it.
                WhenShown<FrmMessagebox>(box => Click(Find<Button>(box, "btnYes")));
                Click(Find<PictureBox>(browser, "pbOK"));
            }
            // The unchecked folder is stored with "0", while its parent, still partly synced, is
            // not checked here.
            Assert.Equal("0", Status(account, "docs\\work"));
            PumpUntil(() => ServiceMessages.Skip(sent).Contains("2000"), "2000 at the service");

            using (FrmPref pref = new FrmPref())
            using (FrmSelSyncSetBrowser reopened = new FrmSelSyncSetBrowser(pref))
            {
                reopened.Show();
                TreeViewAdv tree = reopened.syncSetBrowserControl._tree;
                Assert.Equal(CheckState.Indeterminate, ((BaseItem)Node(tree, "docs").Tag).IsChecked);
                Node(tree, "docs").IsExpanded = true;
                Assert.Equal(CheckState.Unchecked, ((BaseItem)Node(tree, "docs\\work").Tag).IsChecked);
                Assert.Equal(CheckState.Checked, ((BaseItem)Node(tree, "photos").Tag).IsChecked);
            }
        }

        [Fact]
        public void RightClickOnADeepFolderOffersItsLocalFolder()
        {
            StubStore account = TrayTests.StartTray();
            ServerFolders(account, null);
            string local = Credentials.RenveNexExplorerPath + "\\docs\\work";
            // The local copy of docs\work has to exist for the menu to offer it.
            Directory.CreateDirectory(local.Replace('\\', '/'));
            using (FrmPref pref = new FrmPref())
            using (FrmSelSyncSetBrowser browser = new FrmSelSyncSetBrowser(pref))
            {
                browser.Show();
                TreeViewAdv tree = browser.syncSetBrowserControl._tree;
                Node(tree, "docs").IsExpanded = true;
                ClickCheckBox(tree, Node(tree, "docs\\work"), MouseButtons.Right);

                // The menu is a private field. Its Tag holds the local folder of the node clicked,
                // with backslashes.
                ContextMenuStrip menu = (ContextMenuStrip)typeof(FrmSelSyncSetBrowser).GetField("contextMenuStripSelSync", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(browser);
                Assert.Equal(local, menu.Tag);
                Assert.True(menu.Items[0].Available);
                menu.Close();
            }
        }

        [Fact]
        public void AServerListThatCannotBeReadClosesTheBrowserInsteadOfShowingIt()
        {
            StubStore account = TrayTests.StartTray();
            string serverList = PathOfConfigFiles.SelectiveSyncServerListXmlPath(account.User).Replace('\\', '/');
            File.Delete(serverList);
            Directory.CreateDirectory(serverList);
            try
            {
                // closedByItself becomes true only when the form closes before the test's own
                // Close. The Shown handler skips its Close if the form has already closed itself.
                bool closedByTest = false, closedByItself = false;
                using (FrmPref pref = new FrmPref())
                using (FrmSelSyncSetBrowser browser = new FrmSelSyncSetBrowser(pref))
                {
                    browser.FormClosed += (sender, e) => closedByItself = !closedByTest;
                    browser.Shown += (sender, e) =>
                    {
                        if (closedByItself) return;
                        closedByTest = true;
                        browser.Close();
                    };
                    // ShowDialog returns only once the form has closed, either by itself or
                    // through the Shown handler.
                    browser.ShowDialog();
                }
                Assert.True(closedByItself);
            }
            finally
            {
                // The folder standing in for the list is removed even when the test fails.
                Directory.Delete(serverList);
            }
        }

        [Fact]
        public void CheckingTheOnlyFolderUnderAnUncheckedOneSelectsTheParentAgain()
        {
            StubStore account = TrayTests.StartTray();
            // docs starts unchecked, so both it and its only folder, docs\work, show unchecked.
            ServerFolders(account, "docs");
            int sent = ServiceMessages.Count;
            using (FrmPref pref = new FrmPref())
            using (FrmSelSyncSetBrowser browser = new FrmSelSyncSetBrowser(pref))
            {
                browser.Show();
                TreeViewAdv tree = browser.syncSetBrowserControl._tree;
                Assert.Equal(CheckState.Unchecked, ((BaseItem)Node(tree, "docs").Tag).IsChecked);
                Node(tree, "docs").IsExpanded = true;
                ClickCheckBox(tree, Node(tree, "docs\\work"));

                WhenShown<FrmMessagebox>(box => Click(Find<Button>(box, "btnYes")));
                Click(Find<PictureBox>(browser, "pbOK"));
            }
            // Once its only folder is checked again, docs is stored with "2" instead of the "0"
            // written by ServerFolders.
            Assert.Equal("2", Status(account, "docs"));
            PumpUntil(() => ServiceMessages.Skip(sent).Contains("2000"), "2000 at the service");
        }
    }
}

/*
 * Tests the tray once it has started: messages from the sync service arriving on the tray's named
 * pipe, the pause menu, popups, the watcher listener and a second launch with a path argument.
 * StartTray signs in and builds ClassEntry only on its first call and keeps the account in a
 * static field. Later calls, including those from other test classes, just sign that account in
 * again, because other tests change the Credentials statics. Each test sends or triggers its input
 * and then pumps this thread with PumpUntil until the tray's menu, tooltip or popup shows the
 * expected result.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Windows.Forms;
using RenveNex;
using RenveNexStubs;
using Xunit;
using static RenveNex.Tests.StandIns;

namespace RenveNex.Tests
{
    [Collection("stand-ins")]
    public class TrayTests
    {
        private static StubStore trayAccount;

        /// <summary>
        /// The program's start: the tray, signed in from the settings of an earlier typed sign-in.
        /// Later calls sign the tray's account in again, as other tests sign in other accounts.
        /// </summary>
        internal static StubStore StartTray()
        {
            // The tray can be built only once per run, so later calls only restore its account as
            // the signed-in user.
            if (trayAccount != null)
            {
                Assert.True(SignIn(trayAccount) > 0);
                return trayAccount;
            }
            trayAccount = Account("traypass", "DEFAULT");
            // A file is placed in the store before the tray starts, so the account has server
            // content when the tray first signs in.
            ServerFile(trayAccount, "/docs/report.txt", "report");
            Assert.True(SignIn(trayAccount) > 0);
            // The tray starts with an empty argument. It must pick up the user from the settings
            // that the typed sign-in just left behind.
            new ClassEntry("");
            Assert.Equal(trayAccount.User, Credentials.userID);
            return trayAccount;
        }

        internal static void SendToTray(string message)
        {
            // The tray listens on a pipe named after the current user. Connect throws if no server
            // answers within 5 seconds. Each message uses its own connection, and closing the pipe
            // ends the message.
            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", "RenveNexReceiver" + Environment.UserName, PipeDirection.Out))
            {
                pipe.Connect(5000);
                byte[] bytes = Encoding.UTF8.GetBytes(message);
                pipe.Write(bytes, 0, bytes.Length);
            }
        }

        private static ToolStripItem MenuItem(string name)
        {
            return ClassEntry.trayIcon.ContextMenuStrip.Items[name];
        }

        [Fact]
        public void StartSignsInFromTheSettingsAndServiceMessagesReachTheTray()
        {
            StartTray();
            // Service messages take the form code||text, with an optional third ||-part.
            SendToTray("1001||Uploading 1 of 2 files (50%) completed");
            // The ?? "" guard lets the check run while the item's text is still null.
            PumpUntil(() => (MenuItem("progress").Text ?? "").StartsWith("Uploading 1 of 2 files"), "the progress item");
            Assert.Contains("Uploading 1 of 2 files", ClassEntry.trayIcon.Text);

            SendToTray("1014||" + Properties.Resources.Message178);
            PumpUntil(() => ClassEntry.trayIcon.Text.Contains(Properties.Resources.Message178), "the in-sync tooltip");
            // After the 1014 message, the progress item's text must be empty.
            Assert.Equal("", MenuItem("progress").Text);
        }

        [Fact]
        public void PauseAndResumeFromTheMenuWriteTheFlagsAndTellTheService()
        {
            StubStore account = StartTray();
            // Per-user settings live in a folder named after the user under the application data
            // folder. ReadText converts its backslashes.
            string userFolder = PathOfConfigFiles.ApplicationdataFolder + account.User;

            ((ToolStripMenuItem)MenuItem("PauseMenu")).PerformClick();
            // The first click pauses. The service must get TBIPC101, the menu item turns to Resume
            // Sync, and -1 is written to both backupBW and Username.ini.
            PumpUntil(() => ServiceMessages.Contains("TBIPC101"), "TBIPC101 at the service");
            Assert.Equal("Resume Sync", MenuItem("PauseMenu").Text);
            Assert.Equal("-1", ReadText(userFolder + "\\backupBW").Trim());
            Assert.Contains("Paused=-1", ReadText(PathOfConfigFiles.ApplicationdataFolder + "Username.ini"));

            ((ToolStripMenuItem)MenuItem("PauseMenu")).PerformClick();
            // The second click resumes: the service must get TBIPC102, Paused=1 is written, and
            // the static paused state clears.
            PumpUntil(() => ServiceMessages.Contains("TBIPC102"), "TBIPC102 at the service");
            Assert.Equal("Pause Sync", MenuItem("PauseMenu").Text);
            Assert.Contains("Paused=1", ReadText(PathOfConfigFiles.ApplicationdataFolder + "Username.ini"));
            Assert.False(PauseResume.pausedState);
        }

        [Fact]
        public void ServicePopupMessagesShowAsClickablePopups()
        {
            StartTray();
            string text = "Shared folder updated (" + Properties.Resources.Message196 + ")";
            // The third part, docs, goes with the popup text. The popup must show exactly that
            // text and be clickable.
            SendToTray("1010||" + text + "||docs");
            PumpUntil(() => IDSTooltipHandler.objNotifier != null && IDSTooltipHandler.objNotifier.Visible && IDSTooltipHandler.objNotifier.ContentText == text, "the popup");
            Assert.True(IDSTooltipHandler.objNotifier.ContentClickable);
            IDSTooltipHandler.objNotifier.Close();
        }

        [Fact]
        public void ListenerShowsAServerPushAndPassesOverOneWithoutAFullPath()
        {
            StartTray();
            using (FrmListener listener = new FrmListener())
            {
                // Both messages use code 3000. The first path has no drive, so it must produce no
                // popup. The second, C:\docs\b.txt, must show its path without the drive,
                // \docs\b.txt, in the popup.
                listener.ParseMessageFromWatcher(3000, "host,user,id:1101,path:/docs/a.txt");
                listener.ParseMessageFromWatcher(3000, "host,user,id:1101,path:C:\\docs\\b.txt");
            }
            PumpUntil(() => IDSTooltipHandler.objNotifier.Visible, "the popup");
            Assert.Equal("File \\docs\\b.txt is going to be synced-up", IDSTooltipHandler.objNotifier.ContentText);
            IDSTooltipHandler.objNotifier.Close();
        }

        [Fact]
        public void ArgumentLaunchAddsThePathToTheBackupSetAndTellsTheService()
        {
            StubStore account = StartTray();
            string folder = Path.Combine(Path.GetTempPath(), "renvenex-outside-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            int sent = ServiceMessages.Count;

            // A second copy of the program runs with the folder as its only argument and must exit
            // within 60 seconds. Afterwards the folder's status must read "0", and the service
            // must receive "1000" as the first message after the launch.
            using (Process launch = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RenveNex.exe") + "\" \"" + folder + "\"") { UseShellExecute = false }))
                Assert.True(launch.WaitForExit(60000), "the argument launch did not end");

            Assert.Equal("0", ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusRead(account.User, folder));
            PumpUntil(() => ServiceMessages.Count > sent && ServiceMessages[sent] == "1000", "1000 at the service");
        }
    }
}

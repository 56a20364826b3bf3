/*
 * Runs the tray side of the program. The string constructor builds the tray menu and makes a
 * hidden listener window. It routes pipe messages onto that window's thread, starts a 500 ms timer
 * that polls the static flags, and then signs in. Other code requests work by setting the static b
 * flags and str fields; ActOnFlags reads and clears them on the UI thread. The parameterless
 * constructor only marks a network retry. The string[] constructor adds one path to the
 * Out-of-the-Box set and ends the program without building the tray. trayIcon must exist before
 * SetNotifyIconText or DoAutoLogin runs, because both dereference it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Windows.Forms;
using RenveNex.Pipes;

namespace RenveNex
{
    /// <summary>
    /// The tray program: the notify icon and its menu, sign-in at start, the pipe from the sync
    /// service, and a UI-thread timer that acts on the flags that the rest of the program sets.
    /// </summary>
    public class ClassEntry
    {
        /// <summary>
        /// The menu text "Pause Sync" is built from these names, because concatenating an enum uses
        /// its ToString. PauseMenu's name is also the Name of that menu item.
        /// </summary>
        public enum CommonVariables { PauseMenu, Pause, Resume, Sync }

        /// <summary>The sync service's own pipe, on which the tray sends it messages.</summary>
        public static string ServicePipeName = "RenveNexService" + Environment.UserName;

        /// <summary>
        /// Null until BuildTray runs, and BuildTray is called only from the string constructor.
        /// </summary>
        public static NotifyIcon trayIcon;
        public static Icon icon = Properties.Resources.tray1;
        /// <summary>
        /// Created when the type is first used. Its MessageReceived is hooked only in the string
        /// constructor.
        /// </summary>
        public static PipeServer pipeServerForReading = new PipeServer();

        public static bool bIsNetworkRetryLogin, bFireWallPrompt, bAbortLogin, bManualLogin, isNewUser, bUpdateAvailable;
        public static bool bShowTrayPopup, bShowClickableTrayPopup, bCopyToClipboard, bShowVersion, bRemoveFromOutofBox;
        /// <summary>
        /// strTrayMsgForPopup goes with bShowTrayPopup and strForClipboard with bCopyToClipboard.
        /// strFilePathForVersion serves both bShowVersion and bRemoveFromOutofBox.
        /// </summary>
        public static string strTrayMsgForPopup = "", strPopupHeader = "", strFullPathToDisplay = "", strAccessCode = "";
        public static string strFilePathForVersion = "", strForClipboard = "", strFoldername = "";

        /// <summary>
        /// A Windows Forms timer, so Tick and therefore ActOnFlags run on the thread that created
        /// it.
        /// </summary>
        private static Timer flagTimer;
        private static FrmListener listener;
        private static IDSTooltipHandler tooltipHandler;

        /// <summary>The retry of sign-in once the network is back (EVSAPI's offline timer).</summary>
        public ClassEntry()
        {
            // Builds no tray and no timer; only the flag is set.
            bIsNetworkRetryLogin = true;
        }

        /// <summary>Start: builds the tray, then signs in.</summary>
        public ClassEntry(string args)
        {
            // BuildTray comes first because DoAutoLogin writes the quota caption through
            // trayIcon's menu.
            BuildTray();
            listener = new FrmListener();
            // The hidden receiver's window is made now: it takes WM_COPYDATA, and the pipe's
            // messages are handed to this thread through it.
            IntPtr listenerHandle = listener.Handle;
            // BeginInvoke throws when the listener has no handle, which is why the handle is made
            // on the line above. It also returns at once, so whatever raises MessageReceived does
            // not wait for the message to be handled.
            pipeServerForReading.MessageReceived += message => listener.BeginInvoke((Action)(() => IDSPipeHandler.TreatThisMessage(message)));
            flagTimer = new Timer { Interval = 500 };
            flagTimer.Tick += (sender, e) => ActOnFlags();
            flagTimer.Start();
            // Sign-in starts only after the flag timer runs, so popups requested during sign-in
            // are shown.
            DoAutoLogin();
        }

        /// <summary>A file or folder given from outside joins the Out-of-the-Box set, as pipe code 4100 does.</summary>
        public ClassEntry(string[] args)
        {
            // userID must be set first, because the Out-of-the-Box list is read for that user.
            Credentials.userID = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID();
            LoadOOBSelectionList();
            // args[0] is passed as both arguments; an empty array throws IndexOutOfRangeException
            // here.
            IDSPipeHandler.ParseMessageFromWatcher(4100, args[0], args[0]);
            // trayIcon is null on this path, so EndProgram's null check matters. The exit happens
            // only once a message loop runs the 1 ms timer.
            EndProgram(null, null);
        }

        public void DoAutoLogin()
        {
            // Three outcomes: success loads the quota, a network failure schedules a retry, and a
            // closed login form ends the program.
            if (EVSAPI.Autologin())
            {
                bIsNetworkRetryLogin = false;
                EVSAPI.GetLatestQuotaFromRest();
                trayIcon.ContextMenuStrip.Items["quota"].Text = new IDSQuotaCalculation().getMenuCaption();
            }
            else if (EVSAPI.previousNetStatus != EVSAPI.PreviousNetStatus.Connected && !Credentials.bLoginFormClose)
            {
                TraceWriter.WriteInformativeTrace("Sign-in failed for want of network; retrying when it returns");
                // The timer is held only by its event wiring. AutoReset is left at true, so
                // Elapsed repeats every 10 s while it runs. SynchronizingObject makes Elapsed run
                // on the listener's thread.
                System.Timers.Timer offlineTimer = new System.Timers.Timer(10000);
                offlineTimer.SynchronizingObject = listener;
                offlineTimer.Elapsed += EVSAPI.offlineTimer_Elapsed;
                offlineTimer.Start();
            }
            else if (Credentials.bLoginFormClose)
            {
                EndProgram(null, null);
            }
        }

        private void BuildTray()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            // Items are looked up later by Name, as the quota caption is in DoAutoLogin.
            menu.Items.Add(new ToolStripMenuItem { Name = "progress", Visible = false, Enabled = false });
            menu.Items.Add(new ToolStripMenuItem("Open " + Properties.Resources.ProductName + " folder", null, OpenFolder_Click) { Name = "OpenFolder" });
            menu.Items.Add(new ToolStripMenuItem(CommonVariables.Pause + " " + CommonVariables.Sync, Properties.Resources.ids_tray_pausesync1,
                (sender, e) => new PauseResume().PauseResumedeterminer()) { Name = CommonVariables.PauseMenu.ToString(), ToolTipText = Properties.Resources.Message132 });
            menu.Items.Add(new ToolStripSeparator());
            // ShowForm matches by Form.Name, so the string must equal the Name that the new form
            // gets.
            menu.Items.Add(new ToolStripMenuItem("Out of the Box", null, (sender, e) => ShowForm("FormOutofBoxMain", () => new FormOutofBoxMain())) { Name = "OutOfTheBox" });
            menu.Items.Add(new ToolStripMenuItem("Preferences", null, (sender, e) => new PreferencesFunctionality().ShowPreferencesForm()) { Name = "Preferences" });
            menu.Items.Add(new ToolStripMenuItem("Activity Log", null, (sender, e) => ShowForm("FrmActivityLogs", () => new FrmActivityLogs())) { Name = "ActivityLog" });
            menu.Items.Add(new ToolStripMenuItem("Tour", null, (sender, e) => ShowForm("FrmTour", () => new FrmTour())) { Name = "Tour" });
            menu.Items.Add(new ToolStripSeparator());
            // Empty until sign-in fills it; a click opens the same page as Upgrade.
            menu.Items.Add(new ToolStripMenuItem("", null, UpGrade_Click) { Name = "quota" });
            menu.Items.Add(new ToolStripMenuItem("Upgrade", null, UpGrade_Click) { Name = "Upgrade" });
            menu.Items.Add(new ToolStripMenuItem("Exit", null, EndProgram) { Name = "Exit" });
            trayIcon = new NotifyIcon { Icon = Properties.Resources.tray1, ContextMenuStrip = menu, Visible = true };
            SetNotifyIconText(Properties.Resources.ProductName + " " + Properties.Resources.Version);
        }

        /// <summary>
        /// The first open form with that Name is restored and raised. Only when none matches is a
        /// new one created.
        /// </summary>
        private static void ShowForm(string name, Func<Form> create)
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open.Name == name)
                {
                    open.WindowState = FormWindowState.Normal;
                    open.BringToFront();
                    return;
                }
            }
            create().Show();
        }

        /// <summary>Acts, on the UI thread, on what the pipe handler and the other parts asked for.</summary>
        private static void ActOnFlags()
        {
            // Any exception is traced and swallowed. A flag cleared before the failing step is not
            // retried.
            try
            {
                if (bShowTrayPopup)
                {
                    string message = strTrayMsgForPopup;
                    // The values are copied and the flags cleared before display, so a throwing
                    // popup is not shown again on every tick.
                    bool clickable = bShowClickableTrayPopup;
                    bShowTrayPopup = false;
                    bShowClickableTrayPopup = false;
                    // Created once and reused for all later popups.
                    if (tooltipHandler == null) tooltipHandler = new IDSTooltipHandler();
                    IDSTooltipHandler tooltip = tooltipHandler;
                    // Message177 gets the upgrade popup. The clickable flag or Message152 gets a
                    // clickable popup, and anything else a balloon.
                    if (message == Properties.Resources.Message177) tooltip.DisplayUpgradePopup(message);
                    else if (clickable || message == Properties.Resources.Message152) tooltip.DisplayClickablePopup(message);
                    else tooltip.DisplayBalloonTooltip(message);
                }
                if (bCopyToClipboard)
                {
                    bCopyToClipboard = false;
                    // Clipboard.SetText throws on a null or empty string; the catch below traces
                    // it.
                    Clipboard.SetText(strForClipboard);
                }
                if (bShowVersion)
                {
                    bShowVersion = false;
                    EVSAPI api = new EVSAPI();
                    api.DownloadfileVersion(api, strFilePathForVersion);
                }
                if (bRemoveFromOutofBox)
                {
                    bRemoveFromOutofBox = false;
                    // strFilePathForVersion is reused here as the path to drop from the set.
                    string path = strFilePathForVersion;
                    // Status "2" is the value that LoadOOBSelectionList skips, so the path stays
                    // out after a restart.
                    ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, path, "2");
                    FormOutofBoxMain.selectedFolderList.Remove(path);
                    FormOutofBoxMain.selectedFileList.Remove(path);
                    IDSPipeHandler.ResetDataGridAndSendPipe(true);
                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("ActOnFlags: " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>The tooltip: product name and version, the update note when there is one, then the text.</summary>
        public static void setStaticTooltip(string strMsg)
        {
            // The update note sits between the version and the line break. The whole text is then
            // cut to 63 characters, so a long strMsg loses its end.
            SetNotifyIconText(Properties.Resources.ProductName + " " + Properties.Resources.Version
                + (bUpdateAvailable ? Properties.Resources.Message242 : "") + Environment.NewLine + strMsg);
        }

        /// <summary>Sets the tooltip as given, cut to the 63 characters that NotifyIcon takes.</summary>
        public static void SetNotifyIconText(string strMsg)
        {
            // NotifyIcon.Text throws for longer text; a 70-character string keeps its first 63.
            trayIcon.Text = strMsg.Length > 63 ? strMsg.Substring(0, 63) : strMsg;
        }

        /// <summary>Writes a message to the sync service's pipe; traces when no service listens.</summary>
        public static void SendNamedPipeMessage(string strMsg)
        {
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", ServicePipeName, PipeDirection.Out))
                {
                    // Throws TimeoutException after 2 seconds when no service listens; the catch
                    // below traces it.
                    pipe.Connect(2000);
                    // Sent as raw UTF-8 bytes, with no length prefix or terminator.
                    byte[] message = Encoding.UTF8.GetBytes(strMsg);
                    pipe.Write(message, 0, message.Length);
                }
                TraceWriter.WriteInformativeTrace("Sent to the sync service: " + strMsg);
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("Sync service pipe, message " + strMsg + ": " + ex.Message);
            }
        }

        /// <summary>Fills the Out-of-the-Box lists from OFTB.config: the folders (a folder's key may end in "\") and files whose status is not "2".</summary>
        public static void LoadOOBSelectionList()
        {
            foreach (string entry in ConfigurationReaderWriter.OFTBReaderWriter.GetOFTBFullList(Credentials.userID))
            {
                string[] parts = entry.Split('|');
                // Entries without a '|' and entries with status "2" are skipped.
                if (parts.Length < 2 || parts[1] == "2") continue;
                // "D:\Photos\|0" goes to folders even if the folder is gone, and "C:\a.txt|0" goes
                // to files. The indexer assignment lets a repeated path keep its last status.
                if (Directory.Exists(parts[0]) || parts[0].EndsWith("\\")) FormOutofBoxMain.selectedFolderList[parts[0]] = parts[1];
                else FormOutofBoxMain.selectedFileList[parts[0]] = parts[1];
            }
        }

        /// <summary>Redraws each backup-set entry ("path|status"), so its overlay icon shows its state.</summary>
        public static void RefreshIndividualFolders(List<string> backUpList)
        {
            // Split with no '|' yields the whole entry as the path.
            foreach (string entry in backUpList)
                ServicesandLogout.RefreshContainerUnlink(entry.Split('|')[0]);
        }

        /// <summary>A shortcut to the sync folder (an Internet shortcut, RenveNex.url) in the user's Links folder.</summary>
        public static void CreateQuickLaunchShortcut()
        {
            try
            {
                // Links is taken as the sibling of the Desktop folder: "C:\Users\x\Desktop" gives
                // "C:\Users\x\Links".
                string links = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) + @"\Links";
                if (!Directory.Exists(links)) return;
                File.WriteAllText(links + @"\" + Properties.Resources.ProductName + ".url",
                    "[InternetShortcut]\r\nURL=file:///" + Credentials.RenveNexExplorerPath.Replace('\\', '/') + "\r\n");
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("CreateQuickLaunchShortcut: " + ex.Message);
            }
        }

        /// <summary>Opens the upgrade page in the browser.</summary>
        public static void UpGrade_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Properties.Resources.HomePage);
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("UpGrade_Click: " + ex.Message);
            }
        }

        private static void OpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // A folder path given to Process.Start is opened by the shell.
                Process.Start(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath() + "\\");
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("Open folder: " + ex.Message);
            }
        }

        /// <summary>Ends the program once its message loop runs (at once when it already does).</summary>
        private static void EndProgram(object sender, EventArgs e)
        {
            // The icon is hidden first so that it does not stay in the tray after exit.
            if (trayIcon != null) trayIcon.Visible = false;
            Timer endTimer = new Timer { Interval = 1 };
            // Stopping the timer first makes it tick once, so Application.Exit is called a single
            // time.
            endTimer.Tick += (tickSender, tickArgs) => { endTimer.Stop(); Application.Exit(); };
            endTimer.Start();
        }
    }
}

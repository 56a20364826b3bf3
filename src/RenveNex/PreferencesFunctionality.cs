/*
 * Drives the preferences dialog of a sync client. It fills the account, advanced and network
 * panels from the configuration readers, checks the proxy fields, and writes the chosen pop-up,
 * bandwidth, proxy and sync-folder values back. The dialog passes its own controls into these
 * methods, which switch panel visibility and read or write settings through
 * ConfigurationReaderWriter, so the class keeps almost no state of its own. Two static fields link
 * the folder-change steps: the stored sync folder path and a copy flag. GetNewRenveNexfolder picks
 * a target; SaveRenveNexExplorerPath then stops the backend, copies the old folder through
 * CopyDirectory on a background worker, rewrites the settings and restarts the backend. Unlinking
 * marks the user logged out, refreshes Explorer views and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using RenveNex.Properties;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;
using System.Security.AccessControl;

namespace RenveNex
{
    /// <summary>
    /// Instance methods receive the dialog's controls as parameters on every call, so one instance
    /// can serve the whole form. The static fields below are shared by every instance and by the
    /// static helpers.
    /// </summary>
    public class PreferencesFunctionality
    {        
        /// <summary>
        /// Set only by GetProgressBarImageName: 2 for a used percentage from 56 to 89, and 3 for 90
        /// or more or below zero. For 0 to 55 it keeps whatever value it already had, starting from
        /// 1.
        /// </summary>
        public static int iBkgroundType = 1; //used for progress bar in preferences
        /// <summary>
        /// The proxy members are stored and compared by name, because their ToString text such as
        /// "NoProxy" is what gets written to and read from the settings. backupBW also names the
        /// bandwidth file in SaveAutoPauseBandwidth. The three trackbar members all equal 100, the
        /// position CheckBoxAutoPause sets.
        /// </summary>
        public enum CommonValues
        {
            trackBarsytemnotinuse = 100,
            trackBarsyteminusecheckedstate = 100,
            trackBarsyteminuseuncheckedstate = 100,
            NoProxy = 101,
            AutoDetect = 102,
            Manual = 103,
            HTTP = 104,
            SOCKS = 105,
            backupBW = 106,
            restoreBW = 107,
        }

        #region "PreferencesChangeRenveNexfolder"
        /// <summary>
        /// Lets the user pick a new sync folder and shows it in the text box
        /// </summary>
        /// <param name="textBoxSyncfolder"></param>
        /// <returns></returns>
        public bool ChangeRenveNexfolder(TextBox textBoxSyncfolder)
        {
            // On cancel the text box gets back the stored folder path, which GetNewRenveNexfolder
            // put into the ref argument before showing the dialog, so the box is reset rather than
            // emptied. The returned flag only tells the caller whether a new folder was accepted.
            string strCurrentSyncFolder = string.Empty;
            bool retVal = GetNewRenveNexfolder(ref strCurrentSyncFolder);
            textBoxSyncfolder.Text = strCurrentSyncFolder;
            // The tooltip is attached again on each change so that hovering shows the latest
            // folder text.
            ToolTipshow(textBoxSyncfolder.Text, textBoxSyncfolder);
            return retVal;
        }

        /// <summary>
        /// Shared between the copy worker and CopyDirectory. A true value makes CopyDirectory stop
        /// at its next check, and once the worker has finished, the field holds the copy result
        /// that SaveRenveNexExplorerPath reads.
        /// </summary>
        public static bool copyFolderbool = false;
        /// <summary>
        /// Stored sync folder path, reloaded from the settings by most of the loaders here. The
        /// folder-change check compares a selection against it, and the copy worker uses it as the
        /// source folder.
        /// </summary>
        private static string currentRenveNexFolder = "";
        /// <summary>
        /// Gets GetNewRenveNexfolder
        /// </summary>
        /// <param name="newRenveNexFolder"></param>
        /// <returns></returns>
        public bool GetNewRenveNexfolder(ref string newRenveNexFolder)
        {
            // The ref argument is primed with the stored path, so every exit without a new choice,
            // cancel included, leaves the caller holding the current folder.
            newRenveNexFolder = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID);
            currentRenveNexFolder = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID);

            TraceWriter.WriteInformativeTrace("User selected change RenveNex folder button");
            FolderBrowserDialog folderBrowse;
            // The dialog is shown again and again until the user cancels or picks a folder that
            // passes both checks below. Each refusal shows a message and loops back to a fresh
            // dialog.
            while (true)
            {
                folderBrowse = new FolderBrowserDialog();
                folderBrowse.Description = Properties.Resources.Message118;
                // The dialog opens at the path held in Credentials, not at the value just read
                // from the personal settings.
                folderBrowse.SelectedPath = Credentials.RenveNexExplorerPath;

                if (folderBrowse.ShowDialog() == DialogResult.Cancel)
                {
                    return false;
                }
                else if ((folderBrowse.SelectedPath + @"\").Contains(currentRenveNexFolder + @"\"))
                {
                    // Reached when the selection, with a backslash appended, contains the current
                    // folder path followed by a backslash. For example, with a current folder
                    // "D:\RenveNex", choosing "D:\RenveNex\Sub" gives "D:\RenveNex\Sub\", which
                    // contains "D:\RenveNex\", so the choice is refused.
                    FrmMessagebox.Show(Properties.Resources.Message188, @"RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Only a path that IsLocalDrive accepts ends the loop with a chosen folder.
                    if (IsLocalDrive(folderBrowse.SelectedPath))
                        break;
                    else
                    {
                        // A network location is refused with a message, and the dialog is shown
                        // again.
                        FrmMessagebox.Show(Properties.Resources.Message193, @"RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            // When the user picks exactly the current folder, newRenveNexFolder keeps the stored
            // path and the method still returns true.
            if (currentRenveNexFolder != folderBrowse.SelectedPath)
            {
                // When the selected path already ends in a backslash, as a drive root such as
                // "D:\" does, every backslash is removed from Credentials.ExplorerfolderName
                // before it is appended. This keeps the two parts from being joined by a doubled
                // separator.
                if (folderBrowse.SelectedPath.Substring(folderBrowse.SelectedPath.Length - 1) != @"\")
                {
                    newRenveNexFolder = folderBrowse.SelectedPath + Credentials.ExplorerfolderName;
                }
                else
                {
                    newRenveNexFolder = folderBrowse.SelectedPath + Credentials.ExplorerfolderName.Replace(@"\", "");
                }

                // With a user count of "1", the user id is added as a suffix. For example,
                // "D:\RenveNex" becomes "D:\RenveNex_" followed by the id.
                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserCount() == "1")
                {
                    newRenveNexFolder = newRenveNexFolder + "_" + Credentials.userID;
                }
                TraceWriter.WriteInformativeTrace("User selected RenveNex folder: " + newRenveNexFolder + " Confirmation of change pending");
            }
            // True here only means a folder was accepted. Nothing has been written to the settings
            // yet; that is left to SaveRenveNexExplorerPath.
            return true;
        }
        #endregion

        /// <summary>
        /// Set only around the modal dialog in ShowPreferencesForm, so it is true exactly while
        /// that form is open.
        /// </summary>
        public static bool preferencesFormvisible = false;
        #region "showPreferencesForm"
        /// <summary>
        /// Show Preferences Form
        /// </summary>
        public void ShowPreferencesForm()
        {
            // The form is treated as single-instance by its caption. An open window titled
            // "Preferences" is focused and brought forward instead of opening a second one, and
            // that path returns before the flag and the trace below.
            FormCollection fc = Application.OpenForms;
            foreach (Form frm in fc)
            {
                if (frm.Text == @"Preferences")
                {
                    frm.Focus();
                    frm.BringToFront();
                    return;
                }
            }
            FrmPref prefForm = new FrmPref();
            // ShowDialog blocks until the form closes, so the flag is set before it and cleared
            // after it, and the trace runs after the form is closed.
            preferencesFormvisible = true;
            prefForm.ShowDialog();
            preferencesFormvisible = false;
            TraceWriter.WriteInformativeTrace("Preferences form displayed");
        }
        #endregion

        #region "DisplayAccountInfo"
        /// <summary>
        /// Load accountinformation done in preferences
        /// </summary>
        /// <param name="labelUserid"></param>
        /// <param name="LabelShowComputerName"></param>
        /// <param name="panelYourAccount"></param>
        /// <param name="panelAdvanceSettings"></param>
        /// <param name="panelNetworkSettings"></param>
        /// <param name="PreferencesForm"></param>
        /// <param name="lblQuotaText"></param>
        /// <param name="prgQuota"></param>
        public void LoadAccountInformation(Label labelUserid, Label LabelShowComputerName, Panel panelYourAccount, Panel panelAdvanceSettings, Panel panelNetworkSettings, FrmPref PreferencesForm, Label lblQuotaText, QuotaControl.QuotaBar prgQuota, JavaProgressPainter javaProgressPainter1)
        {
            TraceWriter.WriteInformativeTrace(@"***Account information Loading started***");
            // Only the account panel is left visible; the advanced and network panels are hidden
            // on every call.
            panelYourAccount.Visible = true;
            panelAdvanceSettings.Visible = false;
            panelNetworkSettings.Visible = false;
            labelUserid.Text = Credentials.userID;
            IDSQuotaCalculation idsQuota = new IDSQuotaCalculation();
            // The percentage drives three values below: the bar position, the text colour (white
            // from 54 upward, black at 53 or less) and the fill colour (green under 90, orange-red
            // at 90 or more). For example, 60 gives white text on green, 40 gives black on green,
            // and 95 gives white on orange-red.
            int percentageUsed = idsQuota.getUsagePercentage();
            prgQuota.Value = percentageUsed;
            prgQuota.QuotaText = percentageUsed + "%";
            if(percentageUsed > 53)
            {
                prgQuota.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                prgQuota.ForeColor = System.Drawing.Color.Black;
            }

            if (percentageUsed < 90)
            {
                Color PaintGreen = Color.FromArgb(201, 255, 48);

                javaProgressPainter1.Color = PaintGreen;
            }
            else
            {
                Color PaintRed = Color.OrangeRed;

                javaProgressPainter1.Color = PaintRed;
             }

            lblQuotaText.Text = idsQuota.getQuotaUsage();
            idsQuota = null;
            // The computer field shows Environment.UserDomainName, which on a machine outside a
            // domain is usually the computer name.
            LabelShowComputerName.Text = System.Environment.UserDomainName;
            // Reloads the shared folder path so that a later folder check compares against the
            // stored setting.
            currentRenveNexFolder = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID);
            TraceWriter.WriteInformativeTrace(@"LoadAccountInformation. UserId: " + Credentials.userID + " ComputerName: " + System.Environment.UserDomainName);
            TraceWriter.WriteInformativeTrace(@"***Account information Loading completed***");
        }

        /// <summary>
        /// Gets the quota progress bar image for the used percentage
        /// </summary>
        /// <param name="ipercentageUsed"></param>
        /// <returns></returns>
        public static Image GetProgressBarImageName(int ipercentageUsed)
        {
            // Each image covers a band around its multiple of ten. For example, 12 selects
            // _10used, 47 selects _50used and 88 selects _90used. The bands leave no gap from 0 to
            // 89, and any value they do not match, meaning 90 and above or a negative value, gets
            // the red image.
            if ((ipercentageUsed >= 0) && (ipercentageUsed <= 5))
                return Resources._0used;
            if ((ipercentageUsed > 5) && (ipercentageUsed <= 15))
                return Resources._10used;
            if ((ipercentageUsed > 15) && (ipercentageUsed <= 25))
                return Resources._20used;
            if ((ipercentageUsed > 25) && (ipercentageUsed <= 35))
                return Resources._30used;
            if ((ipercentageUsed > 35) && (ipercentageUsed <= 45))
                return Resources._40used;
            if ((ipercentageUsed > 45) && (ipercentageUsed <= 55))
                return Resources._50used;
            if ((ipercentageUsed > 55) && (ipercentageUsed <= 65))
            {
                // From 56 to 89 the background type becomes 2. Below 56, iBkgroundType is not
                // touched.
                iBkgroundType = 2;
                return Resources._60used;
            }
            if ((ipercentageUsed > 65) && (ipercentageUsed <= 75))
            {
                iBkgroundType = 2;
                return Resources._70used;
            }
            if ((ipercentageUsed > 75) && (ipercentageUsed <= 85))
            {
                iBkgroundType = 2;
                return Resources._80used;
            }
            // The upper bound here is strictly below 90, so 90 itself falls through to the red
            // image. This matches the 90 threshold that LoadAccountInformation uses for the red
            // fill.
            if ((ipercentageUsed > 85) && (ipercentageUsed < 90))
            {
                iBkgroundType = 2;
                return Resources._90used;
            }
            iBkgroundType = 3;
            return Resources._100__used_red;
        }
        #endregion

        #region "DisplayAdvancesettings"

        /// <summary>
        /// Loads the advance settings (sync folder and sync pop-up) in preferences
        /// </summary>
        /// <param name="textBoxSyncfolder"></param>
        /// <param name="cbShowPopup"></param>
        public void LoadAdvanceSettings(TextBox textBoxSyncfolder, CheckBox cbShowPopup)
        {
            TraceWriter.WriteInformativeTrace(@"***Advance settings Loading started***");
            // The folder shown here comes from the common settings, while the other loaders read
            // the per-user path from the personal settings.
            currentRenveNexFolder = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath();
            textBoxSyncfolder.Text = currentRenveNexFolder;
            TraceWriter.WriteInformativeTrace(@"RenveNexExplorerPath loaded value : " + currentRenveNexFolder);
            

            // Only the exact string "True" ticks the box. A missing key or any other text leaves
            // it unchecked.
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetSyncPopUp(Credentials.userID) == "True")
            {
                cbShowPopup.Checked = true;
                TraceWriter.WriteInformativeTrace(@"SyncPopUp state loaded value : True");
            }
            else
            {
                cbShowPopup.Checked = false;
                TraceWriter.WriteInformativeTrace(@"SyncPopUp state loaded value : False");
            }

          
            TraceWriter.WriteInformativeTrace(@"***Advance settings Loading completed***");
        }

        #endregion

        #region "AdvanceSettingsClick"
        /// <summary>
        /// Called Click event over panel Advance settings button
        /// </summary>
        /// <param name="textBoxSyncfolder"></param>
        /// <param name="panelYourAccount"></param>
        /// <param name="panelAdvanceSettings"></param>
        /// <param name="panelNetworkSettings"></param>
        /// <param name="PreferencesForm"></param>
        public void AdvanceSettingButton(TextBox textBoxSyncfolder, Panel panelYourAccount, Panel panelAdvanceSettings, Panel panelNetworkSettings, FrmPref PreferencesForm)
        {
            TraceWriter.WriteInformativeTrace(@"Advance settings selected");
            panelYourAccount.Visible = false;
            panelAdvanceSettings.Visible = true;
            panelNetworkSettings.Visible = false;
            // The tooltip text comes from Credentials.RenveNexExplorerPath, which
            // SaveRenveNexExplorerPath updates after a successful folder change.
            ToolTipshow(Credentials.RenveNexExplorerPath, textBoxSyncfolder);
        }
        #endregion

        #region "TextBoxSyncfolderKeyPress"
        /// <summary>
        /// Called when keypress event calls on the sync folder textbox
        /// </summary>
        /// <param name="e"></param>
        public void TextBoxSyncfolderKeyPress(KeyPressEventArgs e)
        {
            // Marking every key press as handled blocks typing in the box, so the sync folder text
            // changes only through ChangeRenveNexfolder.
            e.Handled = true;
        }
        #endregion

        #region "ManualNetworkSettingradiobuttonSelection"
        /// <summary>
        /// manual network settings radio button selection
        /// </summary>
        /// <param name="RBManualchecked"></param>
        /// <param name="textBoxserver"></param>
        /// <param name="textBoxPort"></param>
        /// <param name="textBoxusername"></param>
        /// <param name="textBoxpassword"></param>
        /// <param name="checkBoxrequirepassword"></param>
        public void ManualNetworkSettingradiobuttonSelection(bool RBManualchecked, TextBox textBoxserver, TextBox textBoxPort, TextBox textBoxusername, TextBox textBoxpassword, CheckBox checkBoxrequirepassword)
        {
            // The server, port and credential fields can be edited only for a manual proxy.
            // Switching to another option disables them but keeps their text.
            if (RBManualchecked == true)
            {
                textBoxserver.Enabled = true;
                textBoxPort.Enabled = true;
                textBoxusername.Enabled = true;
                textBoxpassword.Enabled = true;
                checkBoxrequirepassword.Enabled = true;
            }
            else
            {
                textBoxserver.Enabled = false;
                textBoxPort.Enabled = false;
                textBoxusername.Enabled = false;
                textBoxpassword.Enabled = false;
                checkBoxrequirepassword.Enabled = false;
            }
        }
        #endregion

        #region "NetworkSettingsClick"
        /// <summary>
        /// Clicked the network setting button in preferences
        /// </summary>
        /// <param name="panelYourAccount"></param>
        /// <param name="panelAdvanceSettings"></param>
        /// <param name="panelNetworkSettings"></param>
        /// <param name="Preferencesform"></param>
        public void NetworkSettingsClick(Panel panelYourAccount, Panel panelAdvanceSettings, Panel panelNetworkSettings, FrmPref Preferencesform)
        {
            TraceWriter.WriteInformativeTrace(@"Network settings selected");
            // Reloads the shared folder path from the personal settings, then shows the network
            // panel alone.
            currentRenveNexFolder = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID);
            panelYourAccount.Visible = false;
            panelAdvanceSettings.Visible = false;
            panelNetworkSettings.Visible = true;
        }
        #endregion

        #region "Unlinkcomputer"
        /// <summary>
        /// Shows the Unlink message box with Yes or No options
        /// </summary>
        public void Unlinkcomputer()
        {
            if (FrmMessagebox.Show(Resources.Message115 + Resources.Message116, @"RenveNex", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                UnlinkThisComputer();
            }
        }

        /// <summary>
        /// Unlinks this computer and exits the application
        /// </summary>
        public void UnlinkThisComputer()
        {
            // Open windows matched by one of these captions are hidden, not closed. Any other
            // window stays as it is until the process exits at the end of this method.
            foreach (Form frmo in Application.OpenForms)
            {
                if (frmo.Text == @"Preferences")
                {
                    frmo.Visible = false;
                }
                else if (frmo.Text == @"RenveNex Tour")
                {
                    frmo.Hide();
                }
                else if (frmo.Text == @"Out of the Box")
                {
                    frmo.Hide();
                }
                else if (frmo.Text == @"Select files/folders")
                {
                    frmo.Hide();
                }
            }

            // The tray icon is switched off, on and off again with 10 ms pauses in between, and it
            // ends hidden.
            ClassEntry.trayIcon.Visible = false;
            System.Threading.Thread.Sleep(10);
            ClassEntry.trayIcon.Visible = true;
            System.Threading.Thread.Sleep(10);
            ClassEntry.trayIcon.Visible = false;
            // The logged-out state is recorded before the pipe message, the post-unlink call and
            // the process exit.
            UnlinkSubFunction();
            ClassEntry.SendNamedPipeMessage("TBIPC103"); //To close restore screen if it's opened
            IDSScriptCallHandler scriptCallHandler = new IDSScriptCallHandler();
            // The post-unlink call receives the user's stored id and password. Its returned status
            // is only traced and does not change what follows.
            string postUnLinking = scriptCallHandler.CallScriptPostUnLink(Credentials.userID, Credentials.password);
            TraceWriter.WriteInformativeTrace("CallScriptPostUnLink status: " + postUnLinking);
            TraceWriter.WriteInformativeTrace("THE END");
            // After a forced collection and a wait for pending finalizers, Environment.Exit ends
            // the process with code -1. No code after a call to UnlinkThisComputer ever runs.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Environment.Exit(-1);
        }
        #endregion

        #region "UnlinkSubFunction"
        /// <summary>
        /// called when computer unlinked
        /// </summary>
        public void UnlinkSubFunction()
        {

            // The logged-out state is written in three places: the logged-in status in the common
            // settings, the common user id, and the logged-in flag in the authorization store for
            // this user.
            ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteLoggedInStatus("False");
            ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteUserId(Credentials.userID);

            TraceWriter.WriteCriticalTrace(@"Computer Unlinked viz: " + System.Environment.UserDomainName);
            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(Credentials.userID, "False");
            TraceWriter.WriteInformativeTrace(@"Logged in status: False");
            ServicesandLogout serviceLogOut = new ServicesandLogout();
            // The web logout runs only when an access code is held; an empty code skips it. The
            // code is appended to the logout address as its access token, and the login form is
            // driven through processUnlink and then hidden.
            if (ClassEntry.strAccessCode != "")
            {
                string LogoutURL = "https://www.facebook.com/logout.php?next=http://www.sync.example/logout.php&access_token=" + ClassEntry.strAccessCode;
                FaceBookLoginForm fbLogOut = new FaceBookLoginForm(LogoutURL);
                //After logput again its going to Login(show facebook login web page we dont need that so close that)
                fbLogOut.processUnlink();
                fbLogOut.Visible = false;
                TraceWriter.WriteInformativeTrace("Unlink time FB Logout link requested");
            }

            // Sets Connected to 0 in Username.ini in the application data folder.
            // SaveRenveNexExplorerPath writes the folder path into the same file.
            IDSIniHandler StatusChange = new IDSIniHandler(PathOfConfigFiles.ApplicationdataFolder + "Username.ini");
            StatusChange.IniWriteValue("RenveNex", "Connected", "0");
            StatusChange = null;

            #region Windows Explorer Refresh Everytime when unlink
            // The sync folder's Explorer container is refreshed first, and each listed backup
            // folder after it.
            ServicesandLogout.RefreshContainer(Credentials.RenveNexExplorerPath);
            TraceWriter.WriteInformativeTrace("Explorer refreshed");

            #region load OFTB list to remove icon
            // Each entry is a pipe-separated string: the first field is a folder path and the
            // second is a code. Entries coded "2" are skipped, the rest are refreshed one by one
            // with messages pumped before each, and the whole list is then passed to
            // RefreshIndividualFolders.
            List<string> backUpList = RenveNex.ConfigurationReaderWriter.OFTBReaderWriter.GetOFTBFullList(Credentials.userID);
            foreach (string backUpStr in backUpList)
            {
                if (backUpStr.Split('|')[1] != "2")
                {
                    Application.DoEvents();
                    ServicesandLogout.RefreshContainerUnlink(backUpStr.Split('|')[0]);
                }
            }
            ClassEntry.RefreshIndividualFolders(backUpList);
            backUpList = null;
            #endregion
            #endregion
            // setResetEvent is called twice in a row, and each call is traced. A one-second pause
            // follows before control returns to UnlinkThisComputer.
            serviceLogOut.setResetEvent();
            TraceWriter.WriteInformativeTrace("setResetEvent called once");
            serviceLogOut.setResetEvent();
            TraceWriter.WriteInformativeTrace("setResetEvent called twice");
            Thread.Sleep(1000);

        }
        #endregion

        #region "DisplayToolTip"
        /// <summary>
        /// Creates a separate Tooltip using a Toolip and a control
        /// </summary>
        /// <param name="toolTiptext"></param>
        /// <param name="control"></param>
        public static void ToolTipshow(string toolTiptext, Control control)
        {
            // Each call creates its own ToolTip and keeps no reference to it.
            ToolTip tt = new ToolTip();
            tt.SetToolTip(control, toolTiptext);
        }
        #endregion

        #region "TrakBar_ValueChanged"
        /// <summary>
        /// Shows the trackbar value in percent and its range as Low, Medium or High
        /// </summary>
        /// <param name="labelForshowingvalue"></param>
        /// <param name="trackBarnotinuse"></param>
        /// <param name="LabelbwRange"></param>
        public static void TrackBarValueChanged(Label labelForshowingvalue, Object trackBarnotinuse, Label LabelbwRange)
        {
            // The sender must be a TrackBar, or the cast throws. The value label shows the number
            // with a percent sign, and both trackbars use the same bands for the range label: 0–35
            // Low, 36–75 Medium, 76–100 High. For example, 50 shows "50%" and Medium. A value
            // outside 0–100 leaves the range label unchanged.
            TrackBar trackbarselectedIndex = (TrackBar)trackBarnotinuse;
            int itrackBarvalue = trackbarselectedIndex.Value;
            labelForshowingvalue.Text = itrackBarvalue.ToString() + "%";
            if (trackbarselectedIndex.Name == "TrackBarSytemNotInUse")
            {
                if ((itrackBarvalue >= 0) && (itrackBarvalue <= 35))
                    LabelbwRange.Text = "Low";
                else if ((itrackBarvalue >= 36) && (itrackBarvalue <= 75))
                    LabelbwRange.Text = "Medium";
                else if ((itrackBarvalue >= 76) && (itrackBarvalue <= 100))
                    LabelbwRange.Text = "High";
            }
            else
            {
                if ((itrackBarvalue >= 0) && (itrackBarvalue <= 35))
                    LabelbwRange.Text = "Low";
                else if ((itrackBarvalue >= 36) && (itrackBarvalue <= 75))
                    LabelbwRange.Text = "Medium";
                else if ((itrackBarvalue >= 76) && (itrackBarvalue <= 100))
                    LabelbwRange.Text = "High";
            }
        }
        #endregion

        #region "LoadNetworkSettings"
        /// <summary>
        /// Loads Network Settings(Bandwidth and Proxy....)
        /// </summary>
        /// <param name="panelYourAccount"></param>
        /// <param name="panelAdvanceSettings"></param>
        /// <param name="panelNetworkSettings"></param>
        /// <param name="TrackBarSytemNotInUse"></param>
        /// <param name="TrackBarSytemInUse"></param>
        /// <param name="RBNoProxy"></param>
        /// <param name="RBAutoDetect"></param>
        /// <param name="RBManual"></param>
        /// <param name="textBoxserver"></param>
        /// <param name="textBoxPort"></param>
        /// <param name="checkBoxrequirepassword"></param>
        /// <param name="textBoxuserid"></param>
        /// <param name="textBoxpassword"></param>
        /// <param name="errorProviderforPreferences"></param>
        public void LoadNetworkSettings(Panel panelYourAccount, Panel panelAdvanceSettings, Panel panelNetworkSettings, TrackBar TrackBarSytemNotInUse, TrackBar TrackBarSytemInUse, RadioButton RBNoProxy, RadioButton RBAutoDetect, RadioButton RBManual, TextBox textBoxserver, TextBox textBoxPort, CheckBox checkBoxrequirepassword, TextBox textBoxuserid, TextBox textBoxpassword, ErrorProvider errorProviderforPreferences)
        {
            TraceWriter.WriteInformativeTrace(@"***Network settings Loading started***");
            // Reloads the shared folder path, then loads the bandwidth and proxy values. Each
            // setting is applied only when its reader returns something other than the NoFileorKey
            // marker.
            currentRenveNexFolder = RenveNex.ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID);

            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemNotInUse(Credentials.userID).CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) != 0)
            {
                // The stored text is parsed as a 16-bit integer. Non-numeric text makes Convert
                // throw, and a number outside the trackbar's range makes the Value setter throw.
                TrackBarSytemNotInUse.Value = Convert.ToInt16(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemNotInUse(Credentials.userID));
                TraceWriter.WriteInformativeTrace(@"Loaded bandwidth for Sytem not in use value: " + TrackBarSytemNotInUse.Value.ToString());
            }

            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemInUse(Credentials.userID).CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) != 0)
            {
                TrackBarSytemInUse.Value = Convert.ToInt16(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemInUse(Credentials.userID));
                TraceWriter.WriteInformativeTrace(@"Loaded bandwidth for Sytem in use value: " + TrackBarSytemInUse.Value.ToString());
            }

            //Load Proxy type
            string loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings(); ;
            // With no stored proxy type, NoProxy is written as the default. On this load, though,
            // no radio button is ticked and no proxy field is filled.
            if (loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0)
            {
                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.Writeproxysettings(CommonValues.NoProxy.ToString());
                TraceWriter.WriteInformativeTrace(@"Wrote Proxy settings:" + CommonValues.NoProxy.ToString());
            }
            else if (loadproxytype.CompareTo(CommonValues.NoProxy.ToString()) == 0)
            {
                RBNoProxy.Checked = true;
                TraceWriter.WriteInformativeTrace(@"No Proxy settings selected");
            }
            else if (loadproxytype.CompareTo(CommonValues.AutoDetect.ToString()) == 0)
            {
                // AutoDetect and Manual load the same five values: server, port, password flag,
                // user id and password. Each missing value clears its box.
                RBAutoDetect.Checked = true;
                TraceWriter.WriteInformativeTrace(@"Auto Detect Proxy settings selected");

                loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer();

                if (loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0)
                {
                    textBoxserver.Text = "";
                    TraceWriter.WriteInformativeTrace(@"No proxy Server data in settings file");
                }
                else
                {
                    textBoxserver.Text = loadproxytype;
                    TraceWriter.WriteInformativeTrace(@"Proxy Server data loaded from settings file: " + loadproxytype);
                }

                loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort();

                if (loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0)
                {
                    textBoxPort.Text = "";
                    TraceWriter.WriteInformativeTrace(@"No proxy Port data in settings file");
                }
                else
                {
                    textBoxPort.Text = loadproxytype;
                    TraceWriter.WriteInformativeTrace(@"Proxy Port data loaded from settings file: " + loadproxytype);
                }

                loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword();

                // The box stays unchecked for a missing value or "False"; any other stored text
                // ticks it. SaveProxySettings writes the flag as "True" or "False".
                if ((loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0) || (loadproxytype.CompareTo(@"False") == 0))
                {
                    checkBoxrequirepassword.CheckState = CheckState.Unchecked;
                    TraceWriter.WriteInformativeTrace(@"ProxyrequiresPassword is either False or is not contained in settings file: False");
                }
                else
                {
                    checkBoxrequirepassword.CheckState = CheckState.Checked;
                    TraceWriter.WriteInformativeTrace(@"ProxyrequiresPassword is loaded from settings file: True");
                }

                loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy();

                if (loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0)
                {
                    textBoxuserid.Text = "";
                    TraceWriter.WriteInformativeTrace(@"No User Id for Proxy data in settings file");
                }
                else
                {
                    textBoxuserid.Text = loadproxytype;
                    TraceWriter.WriteInformativeTrace(@"User Id for Proxy data loaded from settings file: " + loadproxytype);
                }

                // The password is placed in its box without a trace entry, unlike the other loaded
                // values.
                loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy();

                if (loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0)
                {
                    textBoxpassword.Text = "";
                    TraceWriter.WriteInformativeTrace(@"No Password for Proxy data in settings file");
                }
                else
                {
                    textBoxpassword.Text = loadproxytype;
                }
            }
            else if (loadproxytype.CompareTo(CommonValues.Manual.ToString()) == 0)
            {
                // Loads exactly as the AutoDetect branch does; only the ticked radio button
                // differs.
                RBManual.Checked = true;
                TraceWriter.WriteInformativeTrace(@"Manual Proxy settings selected");


                loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer();

                if (loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0)
                {
                    textBoxserver.Text = "";
                    TraceWriter.WriteInformativeTrace(@"No proxy Server data in settings file");
                }
                else
                {
                    textBoxserver.Text = loadproxytype;
                    TraceWriter.WriteInformativeTrace(@"Proxy Server data loaded from settings file: " + loadproxytype);
                }

                loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort();

                if (loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0)
                {
                    textBoxPort.Text = "";
                    TraceWriter.WriteInformativeTrace(@"No proxy Port data in settings file");
                }
                else
                {
                    textBoxPort.Text = loadproxytype;
                    TraceWriter.WriteInformativeTrace(@"Proxy Port data loaded from settings file: " + loadproxytype);
                }

                loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword();

                if ((loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0) || (loadproxytype.CompareTo(@"False") == 0))
                {
                    checkBoxrequirepassword.CheckState = CheckState.Unchecked;
                    TraceWriter.WriteInformativeTrace(@"ProxyrequiresPassword is either False or is not contained in settings file: False");
                }
                else
                {
                    checkBoxrequirepassword.CheckState = CheckState.Checked;
                    TraceWriter.WriteInformativeTrace(@"ProxyrequiresPassword is loaded from settings file: True");
                }

                loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy();

                if (loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0)
                {
                    textBoxuserid.Text = "";
                    TraceWriter.WriteInformativeTrace(@"No User Id for Proxy data in settings file");
                }
                else
                {
                    textBoxuserid.Text = loadproxytype;
                    TraceWriter.WriteInformativeTrace(@"User Id for Proxy data loaded from settings file: " + loadproxytype);
                }

                loadproxytype = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy();

                if (loadproxytype.CompareTo(ConfigugrationKeys.NoFileorKey.ToString()) == 0)
                {
                    textBoxpassword.Text = "";
                    TraceWriter.WriteInformativeTrace(@"No Password for Proxy data in settings file");
                }
                else
                {
                    textBoxpassword.Text = loadproxytype;
                }

            }

            // Clears the error marks on the user id, password and server boxes on every load,
            // whichever proxy type was found.
            errorProviderforPreferences.SetError(textBoxuserid, "");
            errorProviderforPreferences.SetError(textBoxpassword, "");
            errorProviderforPreferences.SetError(textBoxserver, "");
            TraceWriter.WriteInformativeTrace(@"***Network settings Loading completed***");
        }


        #endregion

        #region "TextboxValidating"

        #region "textBoxserverValidating"
        /// <summary>
        /// text box validating for the error provider for server
        /// </summary>
        /// <param name="textBoxserver"></param>
        /// <param name="errorProviderforPreferences"></param>
        /// <param name="RBManual"></param>
        /// <param name="prefForm"></param>
        public void textBoxserverValidating(TextBox textBoxserver, ErrorProvider errorProviderforPreferences, bool RBManual, FrmPref prefForm)
        {
            // Only manual proxy requires a server. The Tag on prefForm is set to true to mark a
            // validation error; a valid field leaves it alone, so an earlier error stands.
            if (RBManual == true)
            {
                if (textBoxserver.Text.Trim().Length == 0)
                {
                    errorProviderforPreferences.SetError(textBoxserver, Properties.Resources.Message104);
                    // Focus goes back to the empty field so the user is taken to the marked error.
                    textBoxserver.Focus();
                    if (prefForm != null)
                        prefForm.Tag = true;
                    return;
                }
                else
                {
                    errorProviderforPreferences.SetError(textBoxserver, "");
                    return;
                }
            }
            else
            {
                errorProviderforPreferences.SetError(textBoxserver, "");
                return;
            }
        }
        #endregion

        #region "textBoxPortValidating"
        /// <summary>
        /// text box validating for the error provider for port
        /// </summary>
        /// <param name="textBoxPort"></param>
        /// <param name="errorProviderforPreferences"></param>
        /// <param name="RBManual"></param>
        /// <param name="prefForm"></param>
        public void textBoxPortValidating(TextBox textBoxPort, ErrorProvider errorProviderforPreferences, bool RBManual, FrmPref prefForm)
        {
            // Same rule as the server check: an empty or blank port is an error only under a
            // manual proxy, and in every other case its mark is cleared.
            if (RBManual == true)
            {
                if (textBoxPort.Text.Trim().Length == 0)
                {
                    errorProviderforPreferences.SetError(textBoxPort, Properties.Resources.Message105);
                    textBoxPort.Focus();
                    if (prefForm != null)
                        prefForm.Tag = true;
                    return;
                }
                else
                {
                    errorProviderforPreferences.SetError(textBoxPort, "");
                    return;
                }
            }
            else
            {
                errorProviderforPreferences.SetError(textBoxPort, "");
                return;
            }
        }
        #endregion

        #region "textBoxusernameValidating"
        /// <summary>
        /// text box validating for the error provider for user name
        /// </summary>
        /// <param name="textBoxusername"></param>
        /// <param name="errorProviderforPreferences"></param>
        /// <param name="RBManual"></param>
        /// <param name="checkBoxrequirepassword"></param>
        /// <param name="prefForm"></param>
        public void textBoxusernameValidating(TextBox textBoxusername, ErrorProvider errorProviderforPreferences, bool RBManual, bool checkBoxrequirepassword, FrmPref prefForm)
        {
            // The user name is required only when the proxy is manual and the password option is
            // ticked; in every other case its error is cleared. Whitespace alone counts as empty
            // because the text is trimmed first.
            if ((RBManual == true) && (checkBoxrequirepassword != false))
            {
                if (textBoxusername.Text.Trim().Length == 0)
                {
                    errorProviderforPreferences.SetError(textBoxusername, Properties.Resources.Message106);
                    textBoxusername.Focus();
                    if (prefForm != null)
                        prefForm.Tag = true;
                    return;
                }
                else
                {
                    errorProviderforPreferences.SetError(textBoxusername, "");
                    return;
                }
            }
            else
            {
                errorProviderforPreferences.SetError(textBoxusername, "");
                return;
            }
        }
        #endregion

        #region "textBoxpasswordValidating"

        /// <summary>
        /// text box validating for the error provider accoding to the proxy settings
        /// </summary>
        /// <param name="textBoxpassword"></param>
        /// <param name="errorProviderforPreferences"></param>
        /// <param name="RBManual"></param>
        /// <param name="checkBoxrequirepassword"></param>
        /// <param name="prefForm"></param>
        public void textBoxpasswordValidating(TextBox textBoxpassword, ErrorProvider errorProviderforPreferences, bool RBManual, bool checkBoxrequirepassword, FrmPref prefForm)
        {
            // Same rule as the user name: a password is required only for a manual proxy with the
            // password option ticked.
            if ((RBManual == true) && (checkBoxrequirepassword != false))
            {
                if (textBoxpassword.Text.Trim().Length == 0)
                {
                    errorProviderforPreferences.SetError(textBoxpassword, Properties.Resources.Message107);
                    textBoxpassword.Focus();
                    if (prefForm != null)
                        prefForm.Tag = true;
                    return;
                }
                else
                {
                    errorProviderforPreferences.SetError(textBoxpassword, "");
                    return;
                }
            }
            else
            {
                errorProviderforPreferences.SetError(textBoxpassword, "");
                return;
            }
        }
        #endregion

        #endregion

        #region "SavePreferencesButtonHandler"
        /// <summary>
        /// It is used to save values in Network setting on savebutton preferences Click
        /// </summary>
        /// <param name="bandwidthForSystemNotinUse"></param>
        /// <param name="bandwidthForSysteminUse"></param>
        /// <param name="rbNoproxy"></param>
        /// <param name="rbAutodetect"></param>
        /// <param name="textBoxserver"></param>
        /// <param name="textBoxPort"></param>
        /// <param name="checkBoxrequirepassword"></param>
        /// <param name="textBoxusername"></param>
        /// <param name="textBoxpassword"></param>
        public void SavePreferences(string bandwidthForSystemNotinUse, string bandwidthForSysteminUse, bool rbNoproxy, bool rbAutodetect, string textBoxserver, string textBoxPort, bool checkBoxrequirepassword, string textBoxusername, string textBoxpassword, CheckBox cbShowPopup)
        {
            TraceWriter.WriteInformativeTrace(@"***Saving Prefences Started***");

            
            

            // The pop-up choice and the bandwidth values are saved whether or not sync has
            // finished. Only the proxy part depends on CheckSyncStatus.
            if (cbShowPopup.CheckState == CheckState.Checked)
            {
                ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteSyncPopUp(Credentials.userID, "True");
                TraceWriter.WriteInformativeTrace(@"SyncPopUp state set to value : True");
            }
            else
            {
                ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteSyncPopUp(Credentials.userID, "False");
                TraceWriter.WriteInformativeTrace(@"SyncPopUp state set to value : False");
            }
            
            SaveAutoPauseBandwidth(bandwidthForSystemNotinUse, bandwidthForSysteminUse);
            // When sync is not reported as complete, the proxy settings are left untouched, and a
            // warning is shown and traced.
            if (CheckSyncStatus())
            {
                // The radio flags are tested in order: NoProxy, then AutoDetect, with Manual as
                // the fallback when neither is set. The user name is encrypted here and the
                // password is passed trimmed as given. The NoProxy branch of SaveProxySettings
                // discards both.
                if (rbNoproxy)
                {
                    SaveProxySettings(CommonValues.NoProxy, textBoxserver.Trim(), textBoxPort.Trim(), checkBoxrequirepassword, EncryptionDecryption.Encrypt(textBoxusername.Trim()), textBoxpassword.Trim());
                }
                else if (rbAutodetect)
                {
                    SaveProxySettings(CommonValues.AutoDetect, textBoxserver.Trim(), textBoxPort.Trim(), checkBoxrequirepassword, EncryptionDecryption.Encrypt(textBoxusername.Trim()), textBoxpassword.Trim());
                }
                else
                {
                    SaveProxySettings(CommonValues.Manual, textBoxserver.Trim(), textBoxPort.Trim(), checkBoxrequirepassword, EncryptionDecryption.Encrypt(textBoxusername.Trim()), textBoxpassword.Trim());
                }
            }
            else
            {
                FrmMessagebox.Show(Resources.Message119, @"RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TraceWriter.WriteFailureTrace(Resources.Message119);
            }
            TraceWriter.WriteInformativeTrace(@"***Saving Prefences Completed***");
        }

        private bool CheckSyncStatus()
        {
            // Returns true only when the resource string Status1 equals "Sync completed." exactly,
            // including letter case and the final period.
            if (Resources.Status1 == "Sync completed.")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Used to save the explorer path
        /// </summary>
        /// <returns></returns>
        public bool SaveRenveNexExplorerPath(string NewRenveNexExplorerPath, bool IsCallFromTour = false)
        {
            // Doubled separators are collapsed to one. For example, "C:\\Data\\RenveNex" becomes
            // "C:\Data\RenveNex". The comparison with the stored path below depends on this.
            if (NewRenveNexExplorerPath.Contains(@"\\"))
            {
                NewRenveNexExplorerPath = NewRenveNexExplorerPath.Replace(@"\\", @"\");
            }
            // The stored per-user path is read again here rather than taken from the shared field,
            // so the result does not depend on which loader ran last.
            currentRenveNexFolder = RenveNex.ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID);
            TraceWriter.WriteInformativeTrace("Old Path is : " + currentRenveNexFolder);
            TraceWriter.WriteInformativeTrace("New Path is : " + NewRenveNexExplorerPath);
            // Nothing changes and true is returned when the new path equals the stored one, or
            // when no stored path exists yet.
            if (currentRenveNexFolder != NewRenveNexExplorerPath && currentRenveNexFolder != ConfigugrationKeys.NoFileorKey.ToString())
            {
                ServicesandLogout serviceLogOut = new ServicesandLogout();
                // The backend is stopped before any file moves. It is started again both on the
                // copy-failure return and at the normal end of the change.
                serviceLogOut.StopService();
                TraceWriter.WriteInformativeTrace(@"Stopped backend while explorer path change");
                if (!Directory.Exists(NewRenveNexExplorerPath))
                {
                    Directory.CreateDirectory(NewRenveNexExplorerPath);
                }

                
                // A call from the tour skips the copy and the deletion of the old folder, but
                // still writes the new path to the settings, refreshes the shortcut and backups,
                // and restarts the backend.
                if (!IsCallFromTour)
                {
                    TraceWriter.WriteInformativeTrace(@"User selected to transfer existing files to NewRenveNexExplorerPath: " + NewRenveNexExplorerPath);
                    FrmWait frmWaitToTransferFiles = new FrmWait();
                    frmWaitToTransferFiles.Show();
                    frmWaitToTransferFiles.BringToFront();

                    using (BackgroundWorker bgWorker = new BackgroundWorker())
                    {
                        bgWorker.DoWork += new DoWorkEventHandler(bgWorkerWaitForm_DoWork);
                        bgWorker.RunWorkerAsync(NewRenveNexExplorerPath);
                        // The copy runs on the worker while this thread pumps messages every 10
                        // ms, keeping the wait form responsive. The loop ends once the worker is
                        // no longer busy.
                        while (bgWorker.IsBusy)
                        {
                            Application.DoEvents();
                            Thread.Sleep(10);
                            Application.DoEvents();
                        }
                    }

                    // copyFolderbool holds the worker's copy result at this point. On failure the
                    // old folder is kept and nothing is written to the settings, so the sync path
                    // stays unchanged, and the backend is started again.
                    if (!copyFolderbool)
                    {
                        TraceWriter.WriteFailureTrace("### Copy files/folder failed to NewRenveNexExplorerPath ### : " + NewRenveNexExplorerPath);
                        
                        // The wait form is closed and disposed on both exits from the copy path,
                        // failure and success.
                        frmWaitToTransferFiles.Close();
                        frmWaitToTransferFiles.Dispose();
                        frmWaitToTransferFiles = null;
                        serviceLogOut.StartService();
                        return false;
                    }

                    TraceWriter.WriteInformativeTrace(@"Files/folders transfered to NewRenveNexExplorerPath: " + NewRenveNexExplorerPath);
                    try
                    {
                        // The old folder and everything in it are removed only after a successful
                        // copy. A failure here is traced, and the change still goes ahead.
                        Directory.Delete(currentRenveNexFolder, true);
                        TraceWriter.WriteInformativeTrace(@"CurrentRenveNexExplorerPath deleted: " + currentRenveNexFolder);
                    }
                    catch (Exception exp)
                    {
                        TraceWriter.WriteFailureTrace(@"### Caught while deleting previous explorer folder ###: " + currentRenveNexFolder + Environment.NewLine + exp.Message + Environment.NewLine + exp.StackTrace);
                        // Need not return false because the explorer path has already been copied.
                    }
                    frmWaitToTransferFiles.Close();
                    frmWaitToTransferFiles.Dispose();
                    frmWaitToTransferFiles = null;
                }                
                
                // The new path is written to both the personal and the common settings and then
                // into Credentials, so later reads from any of the three agree.
                ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(Credentials.userID, NewRenveNexExplorerPath);
                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(NewRenveNexExplorerPath);
                TraceWriter.WriteInformativeTrace("In SaveRenveNexExplorerPath Wrote RenveNexExplorerPath to Personal/Common Settings viz. " + Credentials.RenveNexExplorerPath);
                Credentials.RenveNexExplorerPath = NewRenveNexExplorerPath;
                TraceWriter.WriteInformativeTrace(@"User changed RenveNexExplorerPath: " + NewRenveNexExplorerPath);

             
                IDSIniHandler Statuschange = new IDSIniHandler(PathOfConfigFiles.ApplicationdataFolder + "Username.ini");
                // The ini value always ends with exactly one backslash. "D:\RenveNex_u" becomes
                // "D:\RenveNex_u\", while "D:\X\" first becomes "D:\X\\" and is then collapsed
                // back to "D:\X\".
                string folderpath = Credentials.RenveNexExplorerPath + @"\";
                folderpath = folderpath.Replace(@"\\\", @"\");
                folderpath = folderpath.Replace(@"\\", @"\");
                Statuschange.IniWriteValue("RenveNex", "RenveNexfolder", folderpath);
                Statuschange = null;

                #region post folder change activity
                // The shortcut lives in the Links folder under the parent of the Desktop folder,
                // usually the user profile. It is deleted if present and then recreated; a failure
                // in either step is only traced.
                string ClsFilename = string.Concat(System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)), @"\Links\RenveNex.lnk");
                if (ClsFilename.Contains(@"\\"))
                {
                    ClsFilename = ClsFilename.Replace(@"\\", @"\");
                }
                try
                {
                    if (File.Exists(ClsFilename))
                    {
                        File.Delete(ClsFilename);
                        TraceWriter.WriteInformativeTrace("Deleted the link file");
                    }
                    ClassEntry.CreateQuickLaunchShortcut();
                }
                catch
                {
                    TraceWriter.WriteInformativeTrace("catch while deleting the link file in favourites through preferences");
                }
                // With the settings in place, both configuration files are copied to .bak files,
                // the reset event is set, and the backend is started again.
                XMLConfigFileBackup();
                serviceLogOut.setResetEvent();
                serviceLogOut.StartService();
                #endregion
            }

            return true;
        }

        private void bgWorkerWaitForm_DoWork(object sender, DoWorkEventArgs e)
        {
            copyFolderbool = false;
            // Reset the flag before copying, because CopyDirectory treats a true value as a stop
            // request and returns false at once. The same field then receives the copy result,
            // which SaveRenveNexExplorerPath reads once the worker has finished.
            copyFolderbool = CopyDirectory(currentRenveNexFolder, e.Argument.ToString());
            try
            {
                if (copyFolderbool)
                {
                    // After a successful copy, the .idsync.cache folder in the new location is
                    // marked hidden and system. Assigning Attributes in the initializer applies
                    // them on disk, and a missing folder or refused access is caught and traced.
                    DirectoryInfo d1 = new DirectoryInfo(e.Argument.ToString() + @"\.idsync.cache")
                    {
                        Attributes = FileAttributes.Hidden | FileAttributes.System
                    };
                    d1.Refresh();
                }
            }
            catch(Exception exp)
            {
                TraceWriter.WriteFailureTrace("### Exception while Re-Giving attribute to cache folder: " + exp.Message + Environment.NewLine + exp.StackTrace);
            }
        }

        private void XMLConfigFileBackup()
        {
            // Backs up the common configuration file first and this user's personal file second,
            // each to the same path with .bak appended.
            string configurationFileName = PathOfConfigFiles.CommonConfigurationFilePath();
            string backupFileName = configurationFileName + ".bak";
            ConfigurationBackup(configurationFileName, backupFileName);

            configurationFileName = PathOfConfigFiles.PersonalSettingsConfigurationFilePath(Credentials.userID);
            backupFileName = configurationFileName + ".bak";
            ConfigurationBackup(configurationFileName, backupFileName);
        }

        private void ConfigurationBackup(string configurationfilepath, string backupFile)
        {
            // This loop exits once the backup file no longer exists, or at the 100th failed
            // delete, which is traced; the copy below then overwrites the file if it can.
            int cntr = 0;
            while (true)
            {
                if (File.Exists(backupFile))
                {
                    try
                    {
                        File.Delete(backupFile);
                    }
                    catch (Exception e)
                    {
                        if (++cntr >= 100)
                        {
                            TraceWriter.WriteFailureTrace(@"### Backup file deletion failed for : " + Path.GetFileName(backupFile) + @" Loop: " + cntr + Environment.NewLine + @"Exception: " + e.Message + Environment.NewLine + e.StackTrace);
                            break;
                        }
                    }
                }
                else
                    break;
         
            }
            cntr = 0;
            // Up to 100 copy attempts are made back to back with no pause between them. The copy
            // overwrites any backup that is still present, and only the 100th failure is traced.
            while (true)
            {
            
                try
                {
                    File.Copy(configurationfilepath, backupFile, true);
                }
                catch (Exception e)
                {
                    if (++cntr >= 100)
                    {
                        TraceWriter.WriteFailureTrace(@"###  Backup file write failed for  : " + Path.GetFileName(configurationfilepath) + @" Loop: " + cntr + Environment.NewLine + @"Exception: " + e.Message + Environment.NewLine + e.StackTrace);
                        break;
                    }
                    else
                        continue;
                }
                break;
            }
        }

        /// <summary>
        /// Copies a folder tree recursively, replacing files of the same name in the destination. A
        /// missing source copies nothing and returns true. A failed subfolder sets the result to
        /// false while the remaining folders are still copied, and an exception at this level is
        /// traced and also gives false.
        /// </summary>
        public static bool CopyDirectory(string SourcePath, string DestinationPath)
        {
            bool retValue = true;
            try
            {
                // copyFolderbool is checked again before and after each step and each file or
                // subfolder, so a true value stops the whole recursion at the next check with
                // false.
                if (copyFolderbool)
                {
                    return false;
                }
                // Both paths get a trailing backslash so that names can be appended directly, as
                // in DestinationPath + tempfile.Name.
                SourcePath = SourcePath.EndsWith(@"\") ? SourcePath : SourcePath + @"\";
                DestinationPath = DestinationPath.EndsWith(@"\") ? DestinationPath : DestinationPath + @"\";
                if (copyFolderbool)
                {
                    return false;
                }
                if (Directory.Exists(SourcePath))
                {
                    if (copyFolderbool)
                    {
                        return false;
                    }
                    if (Directory.Exists(DestinationPath) == false)
                    {
                        Directory.CreateDirectory(DestinationPath);
                    }
                    try
                    {
                        DirectoryInfo dInfo = new DirectoryInfo(DestinationPath);

                        DirectorySecurity dSecurity = dInfo.GetAccessControl();
                        dSecurity.AddAccessRule(new FileSystemAccessRule(Environment.MachineName + @"\" + Environment.UserName, FileSystemRights.FullControl, AccessControlType.Allow));
                        dInfo.SetAccessControl(dSecurity);
                        dInfo.Refresh();
                    }
                    catch(Exception exception)
                    {
                        TraceWriter.WriteFailureTrace("Giving permissions to the directory exception in CopyDirectory: " + exception.Message + Environment.NewLine + exception.StackTrace);
                    }
                    if (copyFolderbool)
                    {
                        return false;
                    }
                    string[] files = Directory.GetFiles(SourcePath);
                    foreach (string file in files)
                    {
                        if (copyFolderbool)
                        {
                            return false;
                        }
                        // Each file and each subfolder is preceded by a 10 ms pause and a round of
                        // message pumping.
                        Thread.Sleep(10);
                        Application.DoEvents();
                        if (copyFolderbool)
                        {
                            return false;
                        }
                        FileInfo tempfile = new FileInfo(file);
                        if (copyFolderbool)
                        {
                            return false;
                        }
                        tempfile.CopyTo(DestinationPath + tempfile.Name, true);
                        Application.DoEvents();
                        if (copyFolderbool)
                        {
                            return false;
                        }
                    }
                    string[] directories = Directory.GetDirectories(SourcePath);
                    foreach (string folder in directories)
                    {
                        if (copyFolderbool)
                        {
                            return false;
                        }
                        Thread.Sleep(10);
                        Application.DoEvents();
                        if (copyFolderbool)
                        {
                            return false;
                        }
                        DirectoryInfo tempdir = new DirectoryInfo(folder);
                        if (copyFolderbool)
                        {
                            return false;
                        }
                        // The recursive call receives the subfolder's name placed under the
                        // destination and adds its own trailing backslashes.
                        if (!CopyDirectory(folder, DestinationPath + tempdir.Name))
                            retValue = false;
                        Application.DoEvents();
                        if (copyFolderbool)
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                TraceWriter.WriteFailureTrace(@"### CopyDirectory exception ### : " + exp.Message + Environment.NewLine + exp.StackTrace);
                retValue = false;
            }
            return retValue;
        }
        #endregion

        #region "Autopause"

        /// <summary>
        /// Save Auto pause
        /// </summary>
        /// <param name="bandwidthForSystemNotinUse"></param>
        /// <param name="bandwidthForSysteminUse"></param>
        public void SaveAutoPauseBandwidth(string bandwidthForSystemNotinUse, string bandwidthForSysteminUse)
        {
            // The folder for the bandwidth file uses the user id from the common settings, while
            // the personal settings are written under Credentials.userID.
            string userid = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID();
            string[] lines;

            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WritebandwidthForSysteminUse(Credentials.userID, bandwidthForSysteminUse);
            TraceWriter.WriteInformativeTrace(@"BandwidthForSysteminUse in settings config file: " + bandwidthForSysteminUse);

            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WritebandwidthForSystemNotinUse(Credentials.userID, bandwidthForSystemNotinUse);
            TraceWriter.WriteInformativeTrace(@"BandwidthForSystemNotinUse in settings config file: " + bandwidthForSystemNotinUse);
            // The file holds a single line, the not-in-use value. In the string concatenation
            // CommonValues.backupBW turns into its name, so the file is called backupBW inside the
            // user's folder.
            lines = new[] { bandwidthForSystemNotinUse };

            // The per-user folder is created if missing, even when the file itself is not written
            // because sync is paused.
            if (Directory.Exists(PathOfConfigFiles.ApplicationdataFolder + userid + "\\") == false)
            {
                Directory.CreateDirectory(PathOfConfigFiles.ApplicationdataFolder + userid + "\\");
            }
            // The bandwidth file is written only while sync is not paused. It holds the not-in-use
            // bandwidth value, as Resume writes it.
            if (PauseResume.pausedState == false)
                File.WriteAllLines(PathOfConfigFiles.ApplicationdataFolder + userid + "\\" + CommonValues.backupBW, lines);
            TraceWriter.WriteInformativeTrace(@"Changed Backup bandwidth file For System not in Use: " + bandwidthForSysteminUse);
            lines = null;

            lines = null;
        }

        #endregion

        #region "Saveproxysettings"
        /// <summary>
        /// To save Proxy settings
        /// </summary>
        /// <param name="ValueofProxyType"></param>
        /// <param name="textBoxserver"></param>
        /// <param name="textBoxPort"></param>
        /// <param name="checkBoxrequirepassword"></param>
        /// <param name="textBoxusername"></param>
        /// <param name="textBoxpassword"></param>
        private void SaveProxySettings(CommonValues ValueofProxyType, string textBoxserver, string textBoxPort, bool checkBoxrequirepassword, string textBoxusername, string textBoxpassword)
        {
            // The previous type is read first, so the connection check at the end of each branch
            // runs only when the proxy type changes.
            string previousProxyType = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings();
            if (CommonValues.NoProxy == ValueofProxyType)
            {
                // NoProxy clears the server, port, user id and password. The requires-password
                // flag keeps its stored value.
                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteProxyServer("");
                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WritePort("");
                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteUserIdforProxy("");
                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WritePasswordforProxy("");

                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.Writeproxysettings(CommonValues.NoProxy.ToString());
                TraceWriter.WriteInformativeTrace(@"User selected proxysettings: " + CommonValues.NoProxy.ToString());
                if (previousProxyType != CommonValues.NoProxy.ToString())
                {
                    WriteTraceAndCangeTrayIcon(previousProxyType);
                }
            }
            else if (CommonValues.AutoDetect == ValueofProxyType)
            {
                // AutoDetect and Manual store the same values; they differ only in the order of
                // the writes and the type name. Both arms of the password check write the flag as
                // "True" or "False" along with the credentials, so the user id and password are
                // stored whether or not the option is ticked.
                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteProxyServer(textBoxserver);
                TraceWriter.WriteInformativeTrace(@"User proxy server: " + textBoxserver);

                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WritePort(textBoxPort);
                TraceWriter.WriteInformativeTrace(@"User proxy port: " + textBoxPort);

                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.Writeproxysettings(CommonValues.AutoDetect.ToString());
                TraceWriter.WriteInformativeTrace(@"User selected proxysettings: " + CommonValues.AutoDetect.ToString());

                if (checkBoxrequirepassword)
                {
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteProxyrequiresPassword(checkBoxrequirepassword.ToString());
                    TraceWriter.WriteInformativeTrace(@"User selected proxy id and password required : " + checkBoxrequirepassword.ToString());

                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteUserIdforProxy(textBoxusername);
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WritePasswordforProxy(textBoxpassword);
                }
                else
                {
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteProxyrequiresPassword(checkBoxrequirepassword.ToString());
                    TraceWriter.WriteInformativeTrace(@"User selected proxy  proxy id and password required : " + checkBoxrequirepassword.ToString());

                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteUserIdforProxy(textBoxusername);
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WritePasswordforProxy(textBoxpassword);
                }
                if (previousProxyType != CommonValues.AutoDetect.ToString())
                {
                    WriteTraceAndCangeTrayIcon(previousProxyType);
                }
            }
            else
            {
                // In the manual branch the type is written before the server and port.
                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.Writeproxysettings(CommonValues.Manual.ToString());
                TraceWriter.WriteInformativeTrace(@"User selected proxysettings: " + CommonValues.Manual.ToString());

                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteProxyServer(textBoxserver);
                TraceWriter.WriteInformativeTrace(@"User proxy server: " + textBoxserver);

                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WritePort(textBoxPort);
                TraceWriter.WriteInformativeTrace(@"User proxy port: " + textBoxPort);

                if (checkBoxrequirepassword)
                {
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteProxyrequiresPassword(checkBoxrequirepassword.ToString());
                    TraceWriter.WriteInformativeTrace(@"User selected proxy id and password required : " + checkBoxrequirepassword.ToString());

                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteUserIdforProxy(textBoxusername);
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WritePasswordforProxy(textBoxpassword);
                }
                else
                {
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteProxyrequiresPassword(checkBoxrequirepassword.ToString());
                    TraceWriter.WriteInformativeTrace(@"User selected proxy  proxy id and password required : " + checkBoxrequirepassword.ToString());

                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteUserIdforProxy(textBoxusername);
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WritePasswordforProxy(textBoxpassword);
                }
                if (previousProxyType != CommonValues.Manual.ToString())
                {
                    WriteTraceAndCangeTrayIcon(previousProxyType);
                }
            }
        }

        private static void WriteTraceAndCangeTrayIcon(string previousProxy)
        {
            // The connectivity check runs on a background worker that is started and not awaited,
            // so SaveProxySettings returns without waiting for it.
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(bgstartWrite_DoWork);
            bgWorker.RunWorkerAsync(previousProxy);
        }

        private static void bgstartWrite_DoWork(object sender, DoWorkEventArgs e)
        {
            string prevProxy = e.Argument as string;
            // The tray icon changes only on a transition. The shared previous status is updated
            // first, and the icon call runs only when the new status differs from the recorded
            // one.
            bool retValue = EVSAPI.IsInternetConnected();
            if (retValue)
            {
                TraceWriter.WriteInformativeTrace(@"Net available, during SaveProxySettings in " + prevProxy + " type");
                if (EVSAPI.previousNetStatus != EVSAPI.PreviousNetStatus.Connected)
                {
                    EVSAPI.previousNetStatus = EVSAPI.PreviousNetStatus.Connected;
                    EVSAPI.ChangeTrayIconForNetConnectedState();
                }
            }
            else
            {
                TraceWriter.WriteInformativeTrace(@"Net NOT available, during SaveProxySettings in " + prevProxy + " type");
                if (EVSAPI.previousNetStatus != EVSAPI.PreviousNetStatus.NotConnected)
                {
                    EVSAPI.previousNetStatus = EVSAPI.PreviousNetStatus.NotConnected;
                    EVSAPI.ChangeTrayIconForNetNotConnectedState();
                }
            }
        }
        #endregion
        #region "Functionality for CheckBoxes"

   
        public void CheckBoxAutoPause(Label labelSyetmnotinuse, Label labelSyetminuse, CalteRix.Windows.MACUI.MACTrackBar TrackBarSytemNotInUse, CalteRix.Windows.MACUI.MACTrackBar TrackBarSytemInUse, Label LabelValuefornotinuse, Label LabelValueforinuse)
        {
            // Enables the in-use label, trackbar and value label, then moves both trackbars to
            // 100, the value shared by the trackbar members of CommonValues.
            labelSyetminuse.Enabled = true;
            TrackBarSytemInUse.Enabled = true;
            LabelValueforinuse.Enabled = true;
            TrackBarSytemNotInUse.Value = (Int32)CommonValues.trackBarsytemnotinuse;
            TrackBarSytemInUse.Value = (Int32)CommonValues.trackBarsyteminusecheckedstate;
        }

        #endregion

        #region "IsLocalDrive"
        /// <summary>
        /// To check is path is local or network drive
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsLocalDrive(string path)
        {
            // Returns the inverse of FormOutofBoxMain.PathIsNetworkPath, so any path that check
            // does not report as a network path is treated as local.
            if (FormOutofBoxMain.PathIsNetworkPath(path))
                return false;
            else
                return true;
        }
        #endregion
    }
}

/*
 * Toggles sync between paused and running from a tray menu action, keyed on the shared static
 * pausedState flag. Pause writes -1 into the backup and restore bandwidth files and marks the ini
 * and personal settings as paused. It clears IDSPipeHandler.bAcceptMessages, swaps the tray icon,
 * menu text and tooltip, and sends TBIPC101 over the named pipe. Resume mirrors these steps: it
 * writes back the stored bandwidth (100 when none is stored), sends TBIPC102, and picks a tray
 * icon from quota, connection and update state. Both methods signal the reset event and refresh
 * the container and individual folder views.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Drawing;

using RenveNex.Properties;
using static RenveNex.ConfigurationReaderWriter;
using System.Net.NetworkInformation;

#endregion

namespace RenveNex
{
    /// <summary>
    /// Pause state lives in static fields, so every instance reads and flips the same flags.
    /// </summary>
    public class PauseResume
    {
        // Common flags

        public static bool pausedState = false;
        /// <summary>
        /// When this is true at the end of Resume, it forces the done icon and, if connected, the
        /// Message178 tooltip, and is then cleared.
        /// </summary>
        public static bool AllinSync = false;
        // Temporary DirectorSync function variables

        public static string strLastTooltipMessage = "";

        // End

        /// <summary>
        /// Determines the pause/resume action based on the current state.
        /// </summary>
        public void PauseResumedeterminer()
        {
            // A false pausedState means sync is running, so the call pauses; otherwise it resumes,
            // which makes each call a toggle.
            if (pausedState == false)
            {
               Pause();
            }
            else
            {
                Resume();
            }
        }
        private void Pause() 
        {
            // setPopupTooltip only sets the popup flag and message on ClassEntry; it does not show
            // anything itself.
            setPopupTooltip("Pausing RenveNex");

                        // The tooltip and icon are saved only when the network was connected or
                        // neutral, so Resume can restore them; when disconnected, the earlier
                        // saved values stay as they were.
                        if(EVSAPI.previousNetStatus==EVSAPI.PreviousNetStatus.Connected || EVSAPI.previousNetStatus==EVSAPI.PreviousNetStatus.Neutral )
        {

            IDSPipeHandler.strLastTooltip = ClassEntry.trayIcon.Text;

            // Ex: if strLastState = "RenveNex" then no problem
            // if contains ," Latest version of RenveNex .... " then remove it

            IDSPipeHandler.strLastTooltip = IDSPipeHandler.strLastTooltip.Replace(Resources.Version, "");
            // Stripping the version, product name, line breaks and Message242 leaves only the
            // status part; for example, a tooltip made of the product name, a newline and a status
            // keeps just the status after Trim.
            IDSPipeHandler.strLastTooltip = IDSPipeHandler.strLastTooltip.Replace(Resources.ProductName, "");
                        IDSPipeHandler.strLastTooltip = IDSPipeHandler.strLastTooltip.Replace(System.Environment.NewLine, "");
                        IDSPipeHandler.strLastTooltip = IDSPipeHandler.strLastTooltip.Replace(Resources.Message242, "");
            IDSPipeHandler.strLastTooltip = IDSPipeHandler.strLastTooltip.Trim();

            IDSPipeHandler.prevIcon = ClassEntry.trayIcon.Icon;              
        }
            // -1 in both bandwidth files is the paused value; Resume overwrites both files with a
            // percentage.
            string [] st = new string[1] { "-1" };
            System.IO.File.WriteAllLines(PathOfConfigFiles.BackupBandwidthfilePath(Credentials.userID), st);            
            st = null;
            st = new string[1] { "-1" };
            System.IO.File.WriteAllLines(PathOfConfigFiles.RestoreBandwidthfilePath(Credentials.userID), st);  
            st = null;       



            // Set resume buttons and variables

            pausedState = true;
            IDSPipeHandler.bAcceptMessages = false;
            IDSIniHandler iniHandler = new IDSIniHandler(PathOfConfigFiles.ApplicationdataFolder + "Username.ini");
            // The ini Paused key holds -1 while paused and 1 after Resume.
            iniHandler.IniWriteValue("RenveNex", "Paused", "-1");
            iniHandler = null;

            ClassEntry.trayIcon.ContextMenuStrip.Items[ClassEntry.CommonVariables.PauseMenu.ToString()].Text = ClassEntry.CommonVariables.Resume.ToString() + " " + ClassEntry.CommonVariables.Sync.ToString();
	    try 
	    {
	    	// If creating the Verdana font throws, the menu item falls back to Times New Roman at
	    	// the same size and weight.
	    	ClassEntry.trayIcon.ContextMenuStrip.Items[ClassEntry.CommonVariables.PauseMenu.ToString()].Font = new Font("Verdana", 8, System.Drawing.FontStyle.Bold);
	    }
	    catch
	    {
		    ClassEntry.trayIcon.ContextMenuStrip.Items[ClassEntry.CommonVariables.PauseMenu.ToString()].Font = new Font("Times New Roman", 8, System.Drawing.FontStyle.Bold);
	    }


            TraceWriter.WriteInformativeTrace("Pause sync: True");

            ClassEntry.trayIcon.ContextMenuStrip.Items["PauseMenu"].Image = Resources.ids_tray_pausesync3;
            ClassEntry.trayIcon.ContextMenuStrip.Items["PauseMenu"].ToolTipText = Resources.Message181;

            // This is the same connected-or-neutral test as above: the static Paused tooltip and
            // the pause icon snapshot are taken only then.
            if (EVSAPI.previousNetStatus == EVSAPI.PreviousNetStatus.Connected || EVSAPI.previousNetStatus == EVSAPI.PreviousNetStatus.Neutral )
            {
                ClassEntry.setStaticTooltip("Paused");
                IDSPipeHandler.IconToggleStopForPause();
                // Resume puts prevPauseIcon back on the tray when there is no pending update and
                // no connection in progress.
                IDSPipeHandler.prevPauseIcon = ClassEntry.trayIcon.Icon;
                strLastTooltipMessage = ClassEntry.trayIcon.Text;

            }


            // While bConnecting is true the tray icon is left alone; if the net status is
            // connected, prevIcon is set to the pause icon instead.
            if (IDSPipeHandler.bConnecting == false)
            {
                ClassEntry.trayIcon.Icon = Resources.pause;
            }
            else
            {
                if(EVSAPI.previousNetStatus==EVSAPI.PreviousNetStatus.Connected)
                    IDSPipeHandler.prevIcon = Resources.pause;
            }

            // OFTB functions section

            ClassEntry.SendNamedPipeMessage("TBIPC101");
            // Here the pipe message goes before the reset event; Resume does these two steps in
            // the opposite order.
            ServicesandLogout SL = new ServicesandLogout();
            SL.setResetEvent();
            SL = null;
            TraceWriter.WriteInformativeTrace("Reset Event called during Pause");

            // Container screen / Backup functions column

            ServicesandLogout.RefreshContainer(Credentials.RenveNexExplorerPath);
            List<string> individualFolderList = OFTBReaderWriter.GetOFTBFullList(Credentials.userID);
            ClassEntry.RefreshIndividualFolders(individualFolderList);
            individualFolderList = null;

            // DoEvents lets pending UI messages run before the menu and dashboard updates below.
            Application.DoEvents();
            // Dashboard functions section

            ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible = false;

            // The personal settings pause flag is stored as the string True or False.
            PersonalSettingsConfigurationReaderWriter.WritePauseState(Credentials.userID, "True");

            TraceWriter.WriteInformativeTrace("Paused sync , hide progress menu");

            // Only the first form named FormOutofBoxMain is updated here because the loop breaks;
            // Resume's loop has no break, so it updates every open form with that name.
            foreach (Form IterateFormPause in Application.OpenForms)
            {
                if (IterateFormPause.Name == "FormOutofBoxMain")
                {
                    IterateFormPause.Controls["lblResume"].Visible = true;
                    IterateFormPause.Controls["lblSyncSetInfo"].Visible = false;
                    break;  // FormOutofBoxMain found and enabled, no need to look through the rest of the list
                }
            }
        }
        private void Resume()
        {
            // An empty result or the NoFileorKey marker means no bandwidth is stored, so 100 is
            // written; otherwise the stored value, e.g. 50, goes into both files and the trace
            // reads "Resume sync: 50%".
            string ResumeBandwidth = PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemNotInUse(Credentials.userID);

            if (ResumeBandwidth == "" || ResumeBandwidth == ConfigugrationKeys.NoFileorKey.ToString())
            {
                string[] strResumeBW = new string[1] { "100" };
                System.IO.File.WriteAllLines(PathOfConfigFiles.BackupBandwidthfilePath(Credentials.userID), strResumeBW);
                System.IO.File.WriteAllLines(PathOfConfigFiles.RestoreBandwidthfilePath(Credentials.userID), strResumeBW);  
                
                TraceWriter.WriteInformativeTrace("Resume sync: 100%");

                strResumeBW = null;
            }
            else
            {
                string[] strResumeBW = new string[1] { ResumeBandwidth };
                System.IO.File.WriteAllLines(PathOfConfigFiles.BackupBandwidthfilePath(Credentials.userID), strResumeBW);
                System.IO.File.WriteAllLines(PathOfConfigFiles.RestoreBandwidthfilePath(Credentials.userID), strResumeBW);  

                TraceWriter.WriteInformativeTrace("Resume sync: " + ResumeBandwidth + "%");

                strResumeBW = null;
            }


            setPopupTooltip("Resuming RenveNex");
            // The icon and static tooltip are restored only if a connection is found now, and
            // previousNetStatus is then marked connected.
            if (EVSAPI.IsInternetConnected())
            {
                EVSAPI.previousNetStatus = EVSAPI.PreviousNetStatus.Connected;
                EVSAPI.ChangeTrayIconForNetConnectedState();
                // strLastTooltip is the stripped text that Pause saved, if Pause saved one.
                setStaticTooltip(IDSPipeHandler.strLastTooltip);
            }
            // Set resume state and variables
            IDSPipeHandler.bAcceptMessages = true;
            pausedState = false;


            ClassEntry.trayIcon.ContextMenuStrip.Items[ClassEntry.CommonVariables.PauseMenu.ToString()].Text = ClassEntry.CommonVariables.Pause.ToString() + " " + ClassEntry.CommonVariables.Sync.ToString();
            // The new font keeps the current family and size and only drops bold.
            ClassEntry.trayIcon.ContextMenuStrip.Items[ClassEntry.CommonVariables.PauseMenu.ToString()].Font = new Font(ClassEntry.trayIcon.ContextMenuStrip.Items[ClassEntry.CommonVariables.PauseMenu.ToString()].Font, System.Drawing.FontStyle.Regular);

            IDSIniHandler iniHandler = new IDSIniHandler(PathOfConfigFiles.ApplicationdataFolder + "Username.ini");
            iniHandler.IniWriteValue("RenveNex", "Paused", "1");
            iniHandler = null;

            ClassEntry.trayIcon.ContextMenuStrip.Items[ClassEntry.CommonVariables.PauseMenu.ToString()].Image = Resources.ids_tray_pausesync1;
            ClassEntry.trayIcon.ContextMenuStrip.Items["PauseMenu"].ToolTipText = Resources.Message132;


            // The progress entry is cleared and hidden in case it became visible while paused.
            if (ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible == true)
            {
                ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Text = "";
                ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible = false;
            }

            // OFTB functions section

            ServicesandLogout SL = new ServicesandLogout();
            SL.setResetEvent();
            SL = null;
            TraceWriter.WriteInformativeTrace("Reset Event called during Resume");

            ClassEntry.SendNamedPipeMessage("TBIPC102");

            // Container screen / Backup functions column

            ServicesandLogout.RefreshContainer(Credentials.RenveNexExplorerPath);
            List<string> individualFolderList = OFTBReaderWriter.GetOFTBFullList(Credentials.userID);
            ClassEntry.RefreshIndividualFolders(individualFolderList);
            individualFolderList = null;

            IDSQuotaCalculation quotaCalculator = new IDSQuotaCalculation();
            // The usage percentage is read before the icon checks below, which test it against 90.
            int QuotaPercentage = quotaCalculator.getUsagePercentage();
            quotaCalculator = null;

            // The icon is chosen in this order: quota exceeded starts the upgrade toggle; above
            // 90% shows quota1, but only while the toggle timer is stopped; otherwise, when not
            // connecting, the update icon or the saved pause icon is set; when connecting, only
            // prevIcon is set, to the update or done icon.
            if (IDSPipeHandler.bQuotaExceeded)
            {
                IDSPipeHandler.UpgradeToggleStart();
            }
            else
            {
                if ((QuotaPercentage > 90) && (IDSPipeHandler.bQuotaExceeded == false))
                {
                    if (IDSPipeHandler.timerForIconToggle.Enabled == false)
                    {
                        ClassEntry.trayIcon.Icon = Resources.quota1;
                    }
                }
                else
                {
                    if (IDSPipeHandler.bConnecting == false)
                    {
                        if (ClassEntry.bUpdateAvailable)
                            ClassEntry.trayIcon.Icon = Resources.Update;
                        else if (IDSPipeHandler.prevPauseIcon != null)
                            ClassEntry.trayIcon.Icon = IDSPipeHandler.prevPauseIcon;
                    }
                    else
                    {
                        // if sync task resuming
                        if (ClassEntry.bUpdateAvailable)
                            IDSPipeHandler.prevIcon = Resources.Update;
                        else
                            IDSPipeHandler.prevIcon = Resources.done1;
                    }
                    TraceWriter.WriteInformativeTrace("Setting all sync icon in resume");
                }
            }

            // Dashboard functions section
            PersonalSettingsConfigurationReaderWriter.WritePauseState(Credentials.userID, "False");

            foreach (Form IterateFormResume in Application.OpenForms)
            {
                if (IterateFormResume.Name == "FormOutofBoxMain")
                {
                    IterateFormResume.Controls["lblResume"].Visible = false;
                    IterateFormResume.Controls["lblSyncSetInfo"].Visible = true;
                }
            }


            // This check runs last, so when AllinSync is set the done icon overrides whatever icon
            // was chosen above.
            if (AllinSync == true)
            {
                pausedState = false;
                AllinSync = false;
                ClassEntry.trayIcon.Icon = Resources.done1;

                if (EVSAPI.previousNetStatus == EVSAPI.PreviousNetStatus.Connected)
                {
                    IDSPipeHandler.SetStaticTooltip(Resources.Message178);
                }
            }
        }
   
    /// <summary>
    /// Passes the text straight to ClassEntry.SetNotifyIconText.
    /// </summary>
    void setStaticTooltip(string strMsg)
    {
        ClassEntry.SetNotifyIconText(strMsg);
    }

    void setPopupTooltip(string strMsg)
    {
        ClassEntry.bShowTrayPopup = true;   // show tray popup
        ClassEntry.strTrayMsgForPopup = strMsg; 
    }


    }
}

/*
 * Handles text messages from a separate backend process. TreatThisMessage splits each message into
 * a numeric index, a text and an optional path, and ParseMessageFromWatcher dispatches on the
 * index. The handlers update the tray icon, its tooltip and the tray menu, show popups, maintain
 * the out-of-box selection lists, or open account web pages. Popups and clipboard copies are not
 * shown here; the code sets ClassEntry fields and flags for them instead. Static flags carry state
 * from one message to the next: bAcceptMessages narrows which indices are handled, bQuotaExceeded
 * holds back almost every index until a quota message clears it, and bConnecting suppresses the
 * animation and tooltip writes. Two System.Timers timers share currentIconName, so starting or
 * stopping either one changes where the other resumes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Timers;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Web;
using FacebookAPI;
using static RenveNex.ConfigurationReaderWriter;

namespace RenveNex
{
    /// <summary>
    /// Every member is static, so there is one shared set of flags, texts and timers per process,
    /// and any thread that delivers a message changes that same state.
    /// </summary>
    public class IDSPipeHandler
    {
       
        /// <summary>
        /// Drives the eight-frame progress animation. IconToggleStop and IconToggleStopForPause
        /// dispose this timer and put a new one without a handler in its place, so always reach it
        /// through this field. IconToggleStart attaches the handler again.
        /// </summary>
        public static System.Timers.Timer timerForIconToggle = new System.Timers.Timer();
        /// <summary>
        /// Drives the quota blink. Unlike the animation timer it is only stopped, never replaced.
        /// </summary>
        public static System.Timers.Timer timerForQuotaToggle = new System.Timers.Timer();
        /// <summary>
        /// Frame name shared by both timers. The animation moves it through "RenveNex" and "an1" to
        /// "an7", and the quota blink moves it between "RenveNex" and "quota1". Each handler
        /// ignores names it does not know, so a name left by one timer stalls the other until
        /// something resets it to "RenveNex".
        /// </summary>
        public static string currentIconName = "RenveNex";
        /// <summary>
        /// While false, TreatThisMessage forwards only a fixed list of indices and the all-in-sync
        /// check. ResetEverything and a confirmed logout after message 7000 set it to false.
        /// </summary>
        public static bool bAcceptMessages = true;
        /// <summary>
        /// Set by message 5001 and cleared by 5002 or 5003. While it is true,
        /// ParseMessageFromWatcher drops every other index.
        /// </summary>
        public static bool bQuotaExceeded = false;
        /// <summary>
        /// Becomes true the first time UpgradeToggleStop stops a running blink. Nothing in this
        /// class sets it back to false, so after that UpgradeToggleStart only shows the static
        /// quota icon.
        /// </summary>
        public static bool bQuotaToggleOver = false;
        /// <summary>
        /// When true, IconToggleStart does nothing, SetStaticTooltip only records its text in
        /// strLastTooltip, and message 1014 leaves the icon alone. This class reads the flag but
        /// never assigns it.
        /// </summary>
        public static bool bConnecting = false;
        public static bool bAutoLoginFailed = false;
        /// <summary>
        /// Set to true by ShowVersion for every 4000 and 4001 message; this class never clears it.
        /// </summary>
        public static bool bIsOutOfBox = false;
        public static Icon prevIcon;
        /// <summary>
        /// Set to the animation's first frame (tray1) when an animation is stopped while
        /// PauseResume reports the paused state.
        /// </summary>
        public static Icon prevPauseIcon;
        /// <summary>
        /// Last progress text from 1001 or 1002. FormattingToolTipMessage may shorten it in place,
        /// so it can differ from the text that arrived.
        /// </summary>
        public static string backUpTooltipMessage = "";
        /// <summary>
        /// Last text from 1013, shortened in place by the same rule.
        /// </summary>
        public static string downLoadTooltipMessage = "";
        /// <summary>
        /// Last text from 1008, shortened in place by the same rule.
        /// </summary>
        public static string OOBTooltipMessage="";
        /// <summary>
        /// Tooltip text that SetStaticTooltip stores instead of showing while bConnecting is true.
        /// </summary>
        public static string strLastTooltip;

        /// <summary>
        /// Expects "&lt;index&gt;||&lt;text&gt;" with an optional third "||&lt;path&gt;" field. For
        /// example, "1003||Uploading a.txt" gives index 1003 and the text "Uploading a.txt". The
        /// index is read with Convert.ToInt16, so a non-numeric value or one above 32767 is logged
        /// and becomes 0, which no case handles.
        /// </summary>
        public static void TreatThisMessage(string strMsgReceived)
        {
            if (bAcceptMessages)
            {
                #region "Accepting message"
                try
                {
                    // Only the part before the first NUL is used. A message ending in one NUL
                    // splits into two parts and one with two NULs into three, and both are handled
                    // the same way. Three or more NULs give four or more parts, match neither
                    // branch, and the message is dropped without a trace entry.
                    string[] strCompleteMsgSplit = strMsgReceived.Split(new string[] { "\0" }, StringSplitOptions.None);
                    int intMsgStart;

                    if (strCompleteMsgSplit.Length <= 2)
                    {
                        string[] strMsgSplit = strCompleteMsgSplit[0].Split(new string[] { "||" }, StringSplitOptions.None);

                        try
                        {
                            intMsgStart = Convert.ToInt16(strMsgSplit[0]);
                        }
                        catch (Exception e)
                        {

                            TraceWriter.WriteCriticalTrace(e.Message);
                            intMsgStart = 0;

                        }

                        // A message without "||" throws here and lands in the outer catch, which
                        // logs the whole raw text.
                        string strMsg = strMsgSplit[1].Trim();

                        // When a third field exists, it replaces the shared
                        // ClassEntry.strFullPathToDisplay. Otherwise the value left by an earlier
                        // message is passed on unchanged.
                        if (strMsgSplit.Length > 2)
                        {
                            ClassEntry.strFullPathToDisplay = strMsgSplit[2].Trim();
                            TraceWriter.WriteInformativeTrace("Full Path set to : " + ClassEntry.strFullPathToDisplay);
                        }

                        ParseMessageFromWatcher(intMsgStart, strMsg, ClassEntry.strFullPathToDisplay);


                    }
                    else if (strCompleteMsgSplit.Length == 3)
                    {
                        string[] strMsgSplit = strCompleteMsgSplit[0].Split(new string[] { "||" }, StringSplitOptions.None);

                        try
                        {
                            intMsgStart = Convert.ToInt16(strMsgSplit[0]);
                        }
                        catch (Exception e)
                        {

                            TraceWriter.WriteCriticalTrace(e.Message);
                            intMsgStart = 0;

                        }

                        string strMsg = strMsgSplit[1].Trim();

                        if (strMsgSplit.Length > 2)
                        {
                            ClassEntry.strFullPathToDisplay = strMsgSplit[2].Trim();
                            TraceWriter.WriteInformativeTrace("Full Path set to : " + ClassEntry.strFullPathToDisplay);
                        }

                        ParseMessageFromWatcher(intMsgStart, strMsg, ClassEntry.strFullPathToDisplay);


                    }

                }
                catch
                {
                    // Catches what escapes the parsing above. Most errors inside the dispatch are
                    // logged by ParseMessageFromWatcher's own catch instead.
                    TraceWriter.WriteFailureTrace("Caught in catch: strMsgReceived is =  " + strMsgReceived);
                }
                #endregion "Accepting message"

            }
            else
            {
                #region "Not accepting"
                // This branch does not split on NUL, so a trailing NUL stays in strMsg:
                // String.Trim removes white space but not NUL. The handlers reached from here
                // strip NULs themselves with TrimEnd or Replace.
                string[] strMsgSplit = strMsgReceived.Split(new string[] { "||" }, StringSplitOptions.None);
                int intMsgStart;

                try
                {
                    intMsgStart = Convert.ToInt16(strMsgSplit[0]);
                }
                catch (Exception e)
                {

                    TraceWriter.WriteCriticalTrace(e.Message);
                    intMsgStart = 0;

                }
                string strMsg = strMsgSplit[1].Trim();
                //stopping OOB sync from trayicon menu
                if (intMsgStart == 4000 || intMsgStart == 4001 || intMsgStart == 4100 || intMsgStart == 4200 || intMsgStart == 4300
                    || intMsgStart == 6000 || intMsgStart == 6100 || intMsgStart == 6200 || intMsgStart == 6001 || intMsgStart == 6101 || intMsgStart == 6201
                    || intMsgStart == 4111 || intMsgStart == 4112)
                {
                   
                    // These indices reach ParseMessageFromWatcher even while messages are turned
                    // off, always with a null path. The quota gate there still applies, so while
                    // bQuotaExceeded is true they are dropped as well.
                    ParseMessageFromWatcher(intMsgStart, strMsg, null);
                }
                //Allinsync message
                if (intMsgStart == 1014)
                {
                    // Case-insensitive substring match of the whole raw message against
                    // Message178. A match only sets PauseResume.AllinSync, and only while paused;
                    // 1014 is not dispatched on this path, so the icon and tooltip stay as they
                    // are.
                    if (strMsgReceived.ToLower().Contains(Properties.Resources.Message178.ToLower()))
                    {
                        if (PauseResume.pausedState)
                        {
                            PauseResume.AllinSync = true;
    
                        }
                    }
                    
                   
                }
              
              
                #endregion "Not accepting"
            }
            return;
        }
       
                
        /// <summary>
        /// Dispatches one decoded message by index. Cases run on the calling thread, including the
        /// network requests and Thread.Sleep calls that some of them make.
        /// </summary>
        public static void ParseMessageFromWatcher(int msgIndex, string msgReceived, String strFilePath)
        {
            // Quota gate. While the quota is marked exceeded, 5002 and 5003 clear the mark and
            // then continue into their cases below, 5001 continues with the mark still set, and
            // every other index returns here.
            if (bQuotaExceeded)
            {
                if (msgIndex == 5003 || msgIndex == 5002)
                {
                    if (msgIndex == 5002)
                    {
                        // For 5002 this first shows Message178 and the normal icon; the 5002 case
                        // below then replaces the tooltip with Message176.
                        TraceWriter.WriteInformativeTrace("Received 5002");
                        SetStaticTooltip(Properties.Resources.Message178);
                        if (ClassEntry.bUpdateAvailable)
                        {
                            ClassEntry.trayIcon.Icon = Properties.Resources.Update;
                        }
                        else
                        {
                            ClassEntry.trayIcon.Icon = Properties.Resources.done1;
                        }
                      
                    }
                    bQuotaExceeded = false;
                }
                else if (msgIndex != 5001) return;
            }
            try
            {
                // An index whose case only breaks, or one with no case at all, is accepted and
                // ignored.
                switch (msgIndex)
                {
                   case 888 : 	//Update Selective Sync UI

                        UpdateSelectiveSyncUI();

                        break;

                    case 1000 : //Backup downloaded file: Notification

                        // 1000, 1051, 1052, 1053, 1060 and 1003 show their text unchanged and
                        // start the animation. Their text is not combined with the three stored
                        // progress texts.
                        SetStaticTooltip(msgReceived);
                        IconToggleStart();
                        break;

                     case 1051 : //Backup downloading file: Notification

                        SetStaticTooltip(msgReceived);
                        IconToggleStart();
                        break;

                    case 1052 : //Simple scan upload: Notification

                        SetStaticTooltip(msgReceived);
                        IconToggleStart();
                        break;

                    case 1053 : //Deleted locally file: Notification

                        SetStaticTooltip(msgReceived);
                        IconToggleStart();
                        break;

                    case 1060 : //Move database records : Notification

                        SetStaticTooltip(msgReceived);
                        IconToggleStart();
                        break;

                    case 1001 : //Upload progress bar message (replace the text)

                        string dummy = null;
                        // 1001 and 1002 store the text as the backup part, rebuild the combined
                        // tooltip from all three stored parts and put a caption in the tray menu.
                        // Both pass 1002 to the network check, which uses the number only in its
                        // trace line.
                        backUpTooltipMessage = msgReceived;             
                        FormattingToolTipMessage(ref dummy);
                        SetStaticTooltip(dummy);                     
                        IconToggleStart();
                        // Removing trailing NULs makes a NUL-only payload empty, and an empty text
                        // hides the progress item instead of showing a blank line.
                        TrayMenuProgressUpdate(msgReceived.TrimEnd('\0'));

                        // Runs after IconToggleStart. If the last known network state was not
                        // Connected, the check stops the animation that was just started and waits
                        // a second before setting the connected icon.
                        CheckNetStatusForSyncApiFailures(1002);
                        break;

                    case 1002: //Store Progress bar msg & set icon-toggle

                        string dummy1 = null;
                        backUpTooltipMessage = msgReceived;                  
                        FormattingToolTipMessage(ref dummy1);
                        SetStaticTooltip(dummy1);                       
                        IconToggleStart();
                        TrayMenuProgressUpdate(msgReceived.TrimEnd('\0'));

                        CheckNetStatusForSyncApiFailures(1002);
                        break;

                    case 1003 : //Normal upload message (dont replace the text)

                         SetStaticTooltip(msgReceived);
                         IconToggleStart();
                         break;
                        
                    case 1004: //max id reached --> OOB

                        break;
                    case 1005: //Restore Completed

                        break;
                    case 1006: //Corrupt File

                        break;

                    case 666 : //Reset and restart

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        // Deletes the stored authorization and personal settings for the current
                        // user, unlinks, and stops normal message handling; see ResetEverything.
                        ResetEverything();

                        break;
                        
                    case 1007: //corrupt file deletion

                        break;

                    case 1008 : //out of box progress (1)

                        string dummy2 = null;
                        // 1008 fills the out-of-box part and rebuilds the combined tooltip the
                        // same way, but does no network check.
                        OOBTooltipMessage = msgReceived;
                        FormattingToolTipMessage(ref dummy2);
                        SetStaticTooltip(dummy2);                      
                        IconToggleStart();
                        TrayMenuProgressUpdate(msgReceived.TrimEnd('\0'));
                        break;
                        
                    case 1009: //pauseresume locally paused

                        break;

                    case 1010 : //General Popup

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        // Only 1010 raises bShowClickableTrayPopup. 1011 and the other popup cases
                        // leave it as an earlier message set it.
                        ClassEntry.bShowClickableTrayPopup = true;
                        ShowPopup(msgReceived.Trim());
                        break;

                    case 1011 : //General Popup message without filepath

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                     case 1012 : //Popup message

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                     case 1013 : //Out of box message

                         string dummy3 = null;
                         // 1013 fills the download part. The network check runs only when the text
                         // is still non-empty after trailing NULs are removed.
                         downLoadTooltipMessage = msgReceived;
                         FormattingToolTipMessage(ref dummy3);
                         SetStaticTooltip(dummy3);                      
                         IconToggleStart();
                         TrayMenuProgressUpdate(msgReceived.TrimEnd('\0'));
                        if (!String.IsNullOrEmpty(msgReceived.TrimEnd('\0')))
                            {
                                CheckNetStatusForSyncApiFailures(1013);

                            }
                         break;

                    case 1014: //All in sync

                        // IconToggleStop resets the icon only if the animation was running. The
                        // lines below then choose the final icon either way.
                        IconToggleStop();
                        // Menu items belong to the UI thread, so when this runs on another thread
                        // the change is marshalled there with Invoke.
                        if (ClassEntry.trayIcon.ContextMenuStrip.InvokeRequired)
                        {
                            ClassEntry.trayIcon.ContextMenuStrip.Invoke(new ThreadStart(delegate()
                            {
                                ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Text = "";
                                ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible = false;
                            }));
                        }
                        else
                        {
                            ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Text = "";
                            ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible = false;
                        }

                        // Usage above 90 percent shows the quota icon: 91 gives the quota icon and
                        // 90 does not. The gate above has already returned for 1014 if
                        // bQuotaExceeded was set.
                        IDSQuotaCalculation service = new IDSQuotaCalculation();
                        int intUsagePercentage = service.getUsagePercentage();
                        service = null;
                        if (intUsagePercentage > 90 && bQuotaExceeded == false)
                        {
                            ClassEntry.trayIcon.Icon = Properties.Resources.quota1;
                        }
                        else
                        {
                            TraceWriter.WriteInformativeTrace("Setting all sync icon as 1014 received");

                            //Update tooltip variable for credentials
                            //To eliminate the excess icon change received from backend in case of passing invalid credentials(4000)
                            //this causes disturbance in the existing tooltip on manage devices.
                            if (!bConnecting)
                            {
                                if (ClassEntry.bUpdateAvailable)
                                {
                                    ClassEntry.trayIcon.Icon = Properties.Resources.Update;
                                }
                                else
                                {
                                    ClassEntry.trayIcon.Icon = Properties.Resources.done1;
                                }
                            }
                        }
                        // The tooltip is set in every branch. While connecting, SetStaticTooltip
                        // only stores it.
                        SetStaticTooltip(msgReceived);
                        break;

                    case 1015: //WatcherNotifier as of now

                        break;
                            
                    case 1016:  //Deletion completed, stop OOB

                        break;

                    case 1017: //Restore failed

                        break;

                    case 1018: //Item version not available.

                        break;

                    case 1019: //Item Version Unavailable

                        break;

                    case 1020 : //Popup Message win/unc path

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived.Trim());
                        break;

                    case 1021: //Popup Message without path

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1030 : //Temporary Error from file watcher

                        // 1030 to 1049 and 2000 to 2002 all log their data and show the text as a
                        // plain popup.
                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1031 : //Error Aborting in thread 

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1032: //Dependent Exe update available

                        break;

                    case 1033: //File Download Completed ! All files downloaded successfully.

                        break;

                    case 1034: //File Download Completed ! Some files have not been downloaded yet.

                        break;

                    case 1035: //File Download Not Completed !! Some files have not been downloaded yet.

                        break;

                    case 1036: //File Download Not Completed !! All files downloaded successfully.

                        break;

                    case 1037: //File +Backup Not Completed !! All files downloaded successfully.

                        break;

                    case 1038: //File +Backup Not Completed !! Some files have not been downloaded yet.

                        break;

                    case 1039: //File +Backup Not Completed !! Some files have not been downloaded yet.

                        break;

                    case 1040: //Thread UpdateError 

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1041: //ExceptionThreadProgr 
                        
                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1042: //Error updating Tree node 

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1043: //SubFunTrayItemClick
                        
                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1044: //SHOW MSG tree thread

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1045: //GetTreeView emthod

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1046: //PopulateTreeNode

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1047: //backup

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 1048: //download

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;
                    case 1049: //Simple scan
                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 2000: //ERROR OCCURRED WHILE ADDING in thread

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 2001: //ERROR OCCURRED WHILE DELETING

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 2002://ERROR OCCURRED WHILE CLASSIFYING

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;
                   
                    case 3000 : //PNS Notification
                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        // Surrounding white space is removed before ParsePNSMessage splits the
                        // key/value text.
                        msgReceived = msgReceived.Trim();
                        TraceWriter.WriteInformativeTrace("Calling PNS Handler: " + msgReceived);
                        ParsePNSMessage(msgReceived);
                        TraceWriter.WriteInformativeTrace("called pns handler");
                        break;

                    case 4000: // show version

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowVersion(msgReceived);
                        break;

                    case 4001: //show version OOB out of sync ..

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowVersion(msgReceived);
                        break;

                    case 4100: //Add to OFTB

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        // 4100 adds a file or folder to the out-of-box selection. 4200 only raises
                        // flags so the item can be removed elsewhere.
                        AddRemoveToOFTB(msgReceived, true);
                        break;
                    case 4111:
                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        // 4111 and 4112 both open the workspace page; nothing here tells them
                        // apart.
                        ManageWorkspace(msgReceived);
                        break;
                    case 4112:
                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ManageWorkspace(msgReceived);
                        break;
                    case 4200 : //Remove from OFTB

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        AddRemoveToOFTB(msgReceived, false);
                        break;

                    case 4300 : //show version OOB Refreh OOB list..

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        // Reloads both selection lists from storage and redraws the grid without
                        // notifying the backend.
                        UpdateOOBSelectionList();
                        break;


                    case 5001: //show quota exceeded

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);

                        // When the animation was running, stopping it resets currentIconName to
                        // "RenveNex", the state the quota blink starts from.
                        IconToggleStop();

                        bQuotaExceeded = true;

                        SetStaticTooltip(Properties.Resources.Message175);
                        // The quota menu item turns red here. It turns black again in 5002, in
                        // 5003 when usage is at most 90 percent, and in PNS 1205 and 1206.
                        ClassEntry.trayIcon.ContextMenuStrip.Items["quota"].ForeColor = Color.Red;
                        ShowPopup(Properties.Resources.Message177);

                        TraceWriter.WriteInformativeTrace("Started Quota Exceed toggle");
                        // Blinks only if no earlier blink was stopped; otherwise it shows the
                        // static quota icon.
                        UpgradeToggleStart();

                        break;

                    case 5002: //Toggle stop

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        TraceWriter.WriteInformativeTrace("Stopped Quota Exceed toggle & setting all sync icon");

                        // The gate has already cleared bQuotaExceeded, so UpgradeToggleStop picks
                        // Update or done1, and the lines below repeat that choice.
                        UpgradeToggleStop();

                        if (ClassEntry.bUpdateAvailable)
                        {
                            ClassEntry.trayIcon.Icon = Properties.Resources.Update;
                        }
                        else
                        {
                            ClassEntry.trayIcon.Icon = Properties.Resources.done1;
                        }

                        ClassEntry.trayIcon.ContextMenuStrip.Items["quota"].ForeColor = Color.Black;

                        SetStaticTooltip(Properties.Resources.Message176);
                        ShowPopup(Properties.Resources.Message176);
                        EVSAPI.GetAccountInfoThroughCGI();

                        break;

                    case 5003: //Reset quota exceed

                        bQuotaExceeded = false;

                        if (timerForQuotaToggle.Enabled)
                        {
                            UpgradeToggleStop();
                        }

                        // Same 90-percent rule as 1014. Above it the quota icon is set; otherwise
                        // only the quota menu colour is reset and the icon is left as it is.
                        IDSQuotaCalculation service1 = new IDSQuotaCalculation();
                        int intUsagePercentage1 = service1.getUsagePercentage();
                        service1 = null;
                        if (intUsagePercentage1 > 90 && bQuotaExceeded == false)
                        {
                            ClassEntry.trayIcon.Icon = Properties.Resources.quota1;
                        }
                        else
                        {
                            if (ClassEntry.trayIcon.ContextMenuStrip.InvokeRequired)
                        {
                            ClassEntry.trayIcon.ContextMenuStrip.Invoke(new ThreadStart(delegate()
                            {
                                ClassEntry.trayIcon.ContextMenuStrip.Items["quota"].ForeColor = Color.Black;
                            }));
                        }
                        else
                        {
                            ClassEntry.trayIcon.ContextMenuStrip.Items["quota"].ForeColor = Color.Black;
                        }

                        }

                        break;

                    case 5500 : //Quota adding for OOB

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        // 5500 and 5510 both show their text as a plain popup.
                        ShowPopup(msgReceived);
                        break;
                    case 5510 : //Quota adding for OOB

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 6000 : //Open sharing url

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        // 6000, 6001, 6200 and 6201 map to sharing types 1, 3, 2 and 4. Trailing
                        // NULs are removed first so that InvokeSharingCommand can trim the path's
                        // own trailing slashes and spaces.
                        InvokeSharingCommand(msgReceived.TrimEnd("\0".ToCharArray()), 1);
                        break;

                    case 6001 : //brivedor explorer sharing

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        InvokeSharingCommand(msgReceived.TrimEnd("\0".ToCharArray()), 3);
                        break;

                    case 6100: //public Link

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        // 6100 and 6101 differ only in the isOutOfBox flag, which adds the machine
                        // folder prefix to the path.
                        InvokePublicLinkCommand(msgReceived.TrimEnd("\0".ToCharArray()), false);
                        break;
                    case 6101: //public Link brivedor explorer

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        InvokePublicLinkCommand(msgReceived.TrimEnd("\0".ToCharArray()), true);
                        break;
                    case 6200 : //Manage Device Configuration.

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        InvokeSharingCommand(msgReceived.TrimEnd("\0".ToCharArray()), 2);
                        break;

                    case 6201: //manage device configuration brivedor explorer

                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        InvokeSharingCommand(msgReceived.TrimEnd("\0".ToCharArray()), 4);
                        break;
                       
                    case 7000: //auto logout   
                        TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);

                        TraceWriter.WriteInformativeTrace("Request to logout automatically -- Wrong password msg received" + Environment.NewLine +
                                                            "Verifying if indeed the password is wrong or its a false alarm");

                        // The stored credentials are checked by asking for the user's server
                        // addresses. A null result counts as a rejected password; any non-null
                        // result is treated as a false alarm.
                        Dictionary<string, string> ServerAddressList=new Dictionary<string,string>();
                         EVSAPI apiProcess = new EVSAPI();
                         ServerAddressList = apiProcess.GetServerAddressofUser(Credentials.userID, Credentials.password);
                         apiProcess = null;
                        if (ServerAddressList != null)
                        {  
                            TraceWriter.WriteInformativeTrace("Fetched server address successfully. It was a false alarm");
                        }
                        else
                        {
                            
                            TraceWriter.WriteInformativeTrace("Unable to fetch server address, so display notification for logout n login");
                 
                            // Confirmed logout: animation stopped, progress hidden, close icon,
                            // Message152 as popup and tooltip, unlink steps, and bAcceptMessages
                            // set to false last.
                            IconToggleStop();
                            ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Text = "";
                            ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible = false;
                            ClassEntry.strTrayMsgForPopup = Properties.Resources.Message152;
                            ClassEntry.bShowTrayPopup = true;
                            ClassEntry.trayIcon.Icon = Properties.Resources.close;

                            SetStaticTooltip(Properties.Resources.Message152);
                            PreferencesFunctionality funcObj1 = new PreferencesFunctionality();
                            funcObj1.UnlinkSubFunction();
                            funcObj1 = null;
                            bAcceptMessages = false;
                        }
                            // The service is started in both outcomes, after the check and after
                            // any teardown.
                            ServicesandLogout servObj = new ServicesandLogout();
                            servObj.StartService();
                            servObj = null;
                            TraceWriter.WriteInformativeTrace("Started Backend after pns 7000");


                            break;

                    case 7001:
                         TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex + " Data: " + msgReceived);
                        // 7001 uses its text as both tooltip and popup.
                        SetStaticTooltip(msgReceived);
                        ShowPopup(msgReceived);
                        break;

                    case 8000: //show quota almost warning

                        SetStaticTooltip(msgReceived);

                        ShowPopup(msgReceived);

                        // Unlike 1014 and 5003, 8000 sets the quota icon without checking the
                        // usage percentage.
                        ClassEntry.trayIcon.Icon = Properties.Resources.quota1;

                        break;

                    case 9000: //Deactivate Device

                        // Shows the deactivation text and icon, waits two seconds on this thread,
                        // then unlinks. PNS 1203 runs the same steps when the disk signature
                        // matches.
                        TraceWriter.WriteCriticalTrace("Unlink called via msg 9000");

                        string strActivatedStaticTooltip = Properties.Resources.Message203;

                        IconToggleStop();
                        ClassEntry.trayIcon.Icon = Properties.Resources.close;
                        SetStaticTooltip(strActivatedStaticTooltip);

                        ShowPopup(strActivatedStaticTooltip);
                        strActivatedStaticTooltip = "";

                        System.Threading.Thread.Sleep(2000);
                        PreferencesFunctionality funcObj = new PreferencesFunctionality();
                        funcObj.UnlinkThisComputer();
                        funcObj = null;

                        break;

                    case 9001: //check Net and change icon accordingly

                        // Re-checks the connection only if it was last known as connected; see
                        // CheckNetStatus.
                        CheckNetStatus();

                        break;

                    default:
                        break; 
}
            }
            catch (Exception e)
            {
                // Logs the index, data, message and stack trace. The exception is not rethrown, so
                // TreatThisMessage's catch does not log it a second time.
                TraceWriter.WriteFailureTrace("Caught in catch : " + msgIndex + " Data: " + msgReceived + "\nMessage: " + e.Message + "\nStackTrace: " + e.StackTrace);


            }
        }





        //Method to show if the net is connected or not
        private static void CheckNetStatus()
        {
            // Only a change from Connected to not connected is acted on. If the last known state
            // was already not connected, nothing happens, and if the fresh check succeeds the
            // state stays Connected.
            if (EVSAPI.previousNetStatus == EVSAPI.PreviousNetStatus.Connected)
            {
                TraceWriter.WriteInformativeTrace("Received Msg Index 90001 and net state is connected ");
              
                bool blnConnectionAvailable = EVSAPI.IsInternetConnected();

                if (!blnConnectionAvailable)
                {
                    EVSAPI.previousNetStatus = EVSAPI.PreviousNetStatus.NotConnected;
                    EVSAPI.ChangeTrayIconForNetNotConnectedState();

                }
            }
        }

        //Method to change the icons if the net is not connected and we get 1002 OR 1013
        private static void CheckNetStatusForSyncApiFailures(int msgIndex)
        {
            //Send net state message only if the previous state was disconnected
            if (EVSAPI.previousNetStatus != EVSAPI.PreviousNetStatus.Connected)
            {
                // msgIndex appears only in this trace. Below, the animation timer is only
                // disabled, not disposed or replaced, and currentIconName keeps the frame it
                // reached; the next IconToggleStart resets the name and attaches a single handler.
                TraceWriter.WriteInformativeTrace("Changing net status to connected since msg index received is: " + msgIndex);
                //Change the state and restart the api processor thread for verification 
                EVSAPI.previousNetStatus = EVSAPI.PreviousNetStatus.Connected;
 
                //tray icon was constantly toggling even after net bcame available, 
                //so explicitly stopping th toggle icon here.
                IDSPipeHandler.timerForIconToggle.Enabled = false;
                //In case if net drops and th icons tryto toggle from done1 to cloud1 to cloud2, we wait sometime before we 
                //setthe icon explicitly to done1
                Thread.Sleep(1000);
                EVSAPI.ChangeTrayIconForNetConnectedState();
            }
        }

        /// <summary>
        /// A non-empty text shows the progress item, with a caption cut just after "completed" by
        /// createMenuCaptionForProgress. An empty text hides the item.
        /// </summary>
        private static void TrayMenuProgressUpdate(string msgReceived)
        {
            if (!String.IsNullOrEmpty(msgReceived))
            {
                if (ClassEntry.trayIcon.ContextMenuStrip.InvokeRequired)
                {
                    ClassEntry.trayIcon.ContextMenuStrip.Invoke(new ThreadStart(delegate()
                    {
                        ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible = true;
                        ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Text = createMenuCaptionForProgress(msgReceived);
                    }));
                }
                else
                {
                    ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible = true;
                    ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Text = createMenuCaptionForProgress(msgReceived);
                }
                
            }
            else
            {
                ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible = false;
            }
        }

        /// <summary>
        /// Builds the tooltip from whichever stored texts are non-empty, one per line, in the order
        /// backup, download, out-of-box; when none are set the result is "Processing...". There is
        /// a branch for each of the seven non-empty combinations, so every call assigns
        /// strStaticTooltip1. The length test counts a product name and version header, but the
        /// result leaves that header out.
        /// </summary>
        private static void FormattingToolTipMessage(ref string strStaticTooltip1)
        {
            string TooltipMessage = null;
            if (String.IsNullOrEmpty(backUpTooltipMessage) && String.IsNullOrEmpty(downLoadTooltipMessage) && String.IsNullOrEmpty(OOBTooltipMessage))
            {
                strStaticTooltip1 = "Processing...";
            }
            if (!String.IsNullOrEmpty(backUpTooltipMessage) && !String.IsNullOrEmpty(downLoadTooltipMessage) && !String.IsNullOrEmpty(OOBTooltipMessage))
            {
                TooltipMessage = Properties.Resources.ProductName + " " + Properties.Resources.Version + Environment.NewLine + backUpTooltipMessage + Environment.NewLine + downLoadTooltipMessage + Environment.NewLine + OOBTooltipMessage;
                // Over 127 characters, each included text is cut just past its first "file", given
                // "...", and written back to its static field. For example, "Uploading file 3 of
                // 10: report.docx" has "file" at 10, keeps 10 + 5 = 15 characters and becomes
                // "Uploading file ...", which stays the same on later passes. A text without
                // "file" keeps its first four characters, because IndexOf gives -1.
                if (TooltipMessage.Length > 127)
                {
                    backUpTooltipMessage = backUpTooltipMessage.Substring(0, backUpTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                    downLoadTooltipMessage = downLoadTooltipMessage.Substring(0, downLoadTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                    OOBTooltipMessage = OOBTooltipMessage.Substring(0, OOBTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                }
                strStaticTooltip1 = backUpTooltipMessage + Environment.NewLine + downLoadTooltipMessage + Environment.NewLine + OOBTooltipMessage;
            }
            else if (String.IsNullOrEmpty(backUpTooltipMessage) && !String.IsNullOrEmpty(downLoadTooltipMessage) && !String.IsNullOrEmpty(OOBTooltipMessage))
            {
                TooltipMessage = Properties.Resources.ProductName + " " + Properties.Resources.Version + Environment.NewLine + downLoadTooltipMessage + Environment.NewLine + OOBTooltipMessage;
                if (TooltipMessage.Length > 127)
                {
                    downLoadTooltipMessage = downLoadTooltipMessage.Substring(0, downLoadTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                    OOBTooltipMessage = OOBTooltipMessage.Substring(0, OOBTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                }
                strStaticTooltip1 = downLoadTooltipMessage + Environment.NewLine + OOBTooltipMessage;
            }
            else if (String.IsNullOrEmpty(backUpTooltipMessage) && String.IsNullOrEmpty(downLoadTooltipMessage) && !String.IsNullOrEmpty(OOBTooltipMessage))
            {
                TooltipMessage = Properties.Resources.ProductName + " " + Properties.Resources.Version + Environment.NewLine + OOBTooltipMessage;
                if (TooltipMessage.Length > 127)
                {
                    OOBTooltipMessage = OOBTooltipMessage.Substring(0, OOBTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                }
                strStaticTooltip1 = OOBTooltipMessage;
            }
            else if (!String.IsNullOrEmpty(backUpTooltipMessage) && String.IsNullOrEmpty(downLoadTooltipMessage) && !String.IsNullOrEmpty(OOBTooltipMessage))
            {
                TooltipMessage = Properties.Resources.ProductName + " " + Properties.Resources.Version + Environment.NewLine + backUpTooltipMessage + Environment.NewLine + OOBTooltipMessage;
                if (TooltipMessage.Length > 127)
                {
                    backUpTooltipMessage = backUpTooltipMessage.Substring(0, backUpTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                    OOBTooltipMessage = OOBTooltipMessage.Substring(0, OOBTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                }
                strStaticTooltip1 = backUpTooltipMessage + Environment.NewLine + OOBTooltipMessage;
            }
            else if (!String.IsNullOrEmpty(backUpTooltipMessage) && String.IsNullOrEmpty(downLoadTooltipMessage) && String.IsNullOrEmpty(OOBTooltipMessage))
            {
                TooltipMessage = Properties.Resources.ProductName + " " + Properties.Resources.Version + Environment.NewLine + backUpTooltipMessage;
                if (TooltipMessage.Length > 127)
                {
                    backUpTooltipMessage = backUpTooltipMessage.Substring(0, backUpTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                }
                strStaticTooltip1 = backUpTooltipMessage;
            }
            else if (!String.IsNullOrEmpty(backUpTooltipMessage) && !String.IsNullOrEmpty(downLoadTooltipMessage) && String.IsNullOrEmpty(OOBTooltipMessage))
            {
                TooltipMessage = Properties.Resources.ProductName + " " + Properties.Resources.Version + Environment.NewLine + backUpTooltipMessage + Environment.NewLine + downLoadTooltipMessage;
                if (TooltipMessage.Length > 127)
                {
                    backUpTooltipMessage = backUpTooltipMessage.Substring(0, backUpTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                    downLoadTooltipMessage = downLoadTooltipMessage.Substring(0, downLoadTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                }
                strStaticTooltip1 = backUpTooltipMessage + Environment.NewLine + downLoadTooltipMessage;
            }
            else if (String.IsNullOrEmpty(backUpTooltipMessage) && !String.IsNullOrEmpty(downLoadTooltipMessage) && String.IsNullOrEmpty(OOBTooltipMessage))
            {
                TooltipMessage = Properties.Resources.ProductName + " " + Properties.Resources.Version + Environment.NewLine + downLoadTooltipMessage;
                if (TooltipMessage.Length > 127)
                {
                    downLoadTooltipMessage = downLoadTooltipMessage.Substring(0, downLoadTooltipMessage.IndexOf("file") + 5).TrimEnd('\0') + "...";
                }
                strStaticTooltip1 = downLoadTooltipMessage;
            }
        }

        /// <summary>
        /// Empties both in-memory selection lists before ClassEntry reloads them, so entries no
        /// longer in the stored selection do not stay in memory.
        /// </summary>
        private static void UpdateOOBSelectionList()
        {
             //OOB List View should be cleared & filled again with fresh value from .ib_oob file
             FormOutofBoxMain.selectedFileList.Clear();
             FormOutofBoxMain.selectedFolderList.Clear();
             ClassEntry.LoadOOBSelectionList();
             // false: the grid and the reset event are refreshed, but no "1000" message goes back
             // over the pipe.
             ResetDataGridAndSendPipe(false);
        }
        /// <summary>
        /// Traces the stored user details (password lengths only), deletes two settings files, puts
        /// the tray into the signed-out state and stops normal message handling. The trace lines
        /// run before the deletes, so an exception while reading them leaves both files in place.
        /// The catch logs the line and column of the first stack frame.
        /// </summary>
        private static void ResetEverything()
        {
            try
            {
                string strUserName = CommonSettingsConfigurationReaderWriter.GetUserID();

                TraceWriter.WriteCriticalTrace("BEFORE DELETING CONFIG FILE");
                
                TraceWriter.WriteInformativeTrace("From File ==>> Username: " + strUserName);
                TraceWriter.WriteInformativeTrace("From File ==>> Encoded pwd length : " + AuthorizationConfigurationReaderWriter.GetEncryptedPassword(strUserName).Length.ToString());
                TraceWriter.WriteInformativeTrace("From File ==>> Encoded enc pwd length : " + AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(strUserName).Length.ToString());
                TraceWriter.WriteInformativeTrace("From File ==>> Explorer Path(Personal) : " + PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(strUserName));
                TraceWriter.WriteInformativeTrace("From File ==>> Explorer Path(Common) : " + CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath());

                // Both deletes use Credentials.userID, not the user name read from settings above.
                // File.Delete does not throw when the file no longer exists.
                File.Delete(PathOfConfigFiles.AuthorizationConfigurationFilePath(Credentials.userID));
                File.Delete(PathOfConfigFiles.PersonalSettingsConfigurationFilePath(Credentials.userID));

               
                TraceWriter.WriteCriticalTrace("FILE DELETED");

                IconToggleStop();
                ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Text = "";
                ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible = false;
                ClassEntry.strTrayMsgForPopup = Properties.Resources.Message244;
                ClassEntry.bShowTrayPopup = true;
                ClassEntry.bShowClickableTrayPopup = true;
                ClassEntry.trayIcon.Icon = Properties.Resources.close;

                SetStaticTooltip(Properties.Resources.Message244);
                PreferencesFunctionality funcObj = new PreferencesFunctionality();
                funcObj.UnlinkSubFunction();
                funcObj = null;
                // From here on TreatThisMessage forwards only its short list of indices.
                bAcceptMessages = false;
              


                               
            }
            catch (Exception e)
            {

                TraceWriter.WriteInformativeTrace("Error while resetting everything: " + e.Message + Environment.NewLine + e.StackTrace);

                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(e, true);
                System.Diagnostics.StackFrame stackFrame = stackTrace.GetFrame(0);

                // GetFileLineNumber and GetFileColumnNumber return 0 when no debugging symbols are
                // available, so zeros here mean the position is unknown.
                int intLine = stackFrame.GetFileLineNumber();
                int intCol = stackFrame.GetFileColumnNumber();
                 
                TraceWriter.WriteInformativeTrace("Line number : " + intLine.ToString() + " Column number: " + intCol.ToString());

            }
            

        }

        /// <summary>
        /// Fetches account info for the stored credentials, takes file_browser_url and opens it
        /// with the item path added as query values. iType 1 splits the path into folder (p) and
        /// item (s), and 2 sends the whole path as p with an empty s. 3 and 4 do the same as 1 and
        /// 2 after putting "/" + Message217 + "/" + machine name + "/" in front. Any other iType
        /// opens the bare URL.
        /// </summary>
        public static void InvokeSharingCommand(string msgReceived, int iType)
        {
                string strXMLResponse;
                string localReportURL;

                IDSScriptCallHandler s1 = new IDSScriptCallHandler();
                TraceWriter.WriteInformativeTrace("Sharing Process Begins,calling First URL");
                strXMLResponse = s1.ScriptPostAccInfo(Credentials.userID, Credentials.password, true);
                TraceWriter.WriteInformativeTrace("Called First URL");

                // The Trim is outside the try, so a null response throws into
                // ParseMessageFromWatcher's catch. An empty response, an error flag or an empty
                // URL opens nothing.
                if (strXMLResponse.Trim() != "")
                {
                    try
                    {

                        FacebookAPI.JSONObject accInfo = FacebookAPI.JSONObject.CreateFromString(strXMLResponse);
                        // Only "false", in any letter case, counts as success; any other value is
                        // logged together with the whole response.
                        if ((accInfo.Dictionary["error"].String).ToUpper() == "FALSE")
                        {

                            localReportURL = accInfo.Dictionary["file_browser_url"].String;

                            // An empty URL ends the command without a trace entry.
                            if (localReportURL.Trim() != "")
                            {
                               

                                #region before encoding
                                // Drive letters lose their colon and backslashes become slashes:
                                // "C:\Docs\Plans\" becomes "C/Docs/Plans" once trailing slashes
                                // and spaces are trimmed.
                                msgReceived = msgReceived.Replace("\\", "/");
                                msgReceived = msgReceived.Replace(":", "");

                                msgReceived = msgReceived.TrimEnd('/', ' ');


                                #endregion
                                if (iType == 1)
                                {
                                    #region "Sharing Public Link"

                                    // For "C/Docs/Plans" the last slash is at 6, so p comes from
                                    // "C/Docs/" and s from "Plans", giving
                                    // "&p=C%2FDocs%2F&s=Plans". A path with no slash gives -1, an
                                    // empty p, and the whole path as s.
                                    int intIndexOfLastSlash = msgReceived.LastIndexOf("/");

                                    string strPathEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived.Substring(0, (intIndexOfLastSlash+1))));
                                    string strSelectedItemEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived.Substring(intIndexOfLastSlash + 1, msgReceived.Length - intIndexOfLastSlash - 1)));


                                    localReportURL = localReportURL + "&p=" + strPathEncoded + "&s=" + strSelectedItemEncoded;

                                    #endregion
                                }
                                else if (iType == 2)
                                {
                                    #region "Manage Device Configuration"
                                    // Type 2 sends the whole path, for example
                                    // "&p=C%2FDocs%2FPlans&s=", with s empty.
                                    string strPathToBackupEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived));
                                    localReportURL = localReportURL + "&p=" + strPathToBackupEncoded + "&s=";
                                    #endregion
                                }
                                else if (iType == 3)
                                {
                                    #region "Sharing BriveDor Explorer for BriveDorExplorer"
                                    // "C/Docs" becomes "/" + Message217 + "/" + machine name +
                                    // "/C/Docs" and is then split as in type 1.
                                    msgReceived = "/" + Properties.Resources.Message217+"/"+ System.Environment.MachineName +"/"+ msgReceived;

                                    int intIndexOfLastSlash = msgReceived.LastIndexOf("/");

                                    string strPathEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived.Substring(0, (intIndexOfLastSlash + 1))));
                                    string strSelectedItemEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived.Substring(intIndexOfLastSlash + 1, msgReceived.Length - intIndexOfLastSlash - 1)));


                                    localReportURL = localReportURL + "&p=" + strPathEncoded + "&s=" + strSelectedItemEncoded;




                                    #endregion
                                }
                                else if (iType == 4)
                                {
                                    #region "Manage BriveDor Explorer"
                                    msgReceived = "/" + Properties.Resources.Message217 + "/" + System.Environment.MachineName + "/" + msgReceived;

                                 string strPathToBackupEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived));
                                 localReportURL = localReportURL + "&p=" + strPathToBackupEncoded + "&s=";
                                 #endregion
                                }


                                // Process.Start hands the URL to the shell, which opens the
                                // default handler for its scheme; nothing waits for the page.
                                System.Diagnostics.Process.Start(localReportURL);
                                TraceWriter.WriteInformativeTrace("Completed URL opening");
                                

                            }
                            

                        }
                        else
                        {
                            TraceWriter.WriteCriticalTrace("Some sort of error occurred while parsing Sharing script\n Script response is: " + strXMLResponse);

                        }
                    }
                    catch (Exception e)
                    {
                        TraceWriter.WriteFailureTrace("Caught while parsing the sharing script\n Description: " + e.Message + Environment.NewLine + e.StackTrace);
                    }
                }
        }

        /// <summary>
        /// Makes two requests. The account info gives public_link_url, which is opened with the
        /// encoded path and item type. ScriptPostForPublicLink then asks for the link itself, which
        /// is handed to ClassEntry for the clipboard. The page opens before the second request, and
        /// a failure in that request does not close it.
        /// </summary>
        public static  void InvokePublicLinkCommand(string msgReceived, bool isOutOfBox)
        {
                string strXMLResponse;
                string localReportURL;

                IDSScriptCallHandler s1 = new IDSScriptCallHandler();
                TraceWriter.WriteInformativeTrace("Public link Process Begins,calling First URL");
                strXMLResponse = s1.ScriptPostAccInfo(Credentials.userID, Credentials.password, true);
                TraceWriter.WriteInformativeTrace("Called First URL");

                if (strXMLResponse.Trim() != "")
                {
                    try
                    {

                        FacebookAPI.JSONObject accInfo = FacebookAPI.JSONObject.CreateFromString(strXMLResponse);
                        if ((accInfo.Dictionary["error"].String).ToUpper() == "FALSE")
                        {

                            localReportURL = accInfo.Dictionary["public_link_url"].String;

                            if (localReportURL.Trim() != "")
                            {


                                #region before encoding
                                // Unlike the sharing command, colons stay unless isOutOfBox is
                                // set, and trailing slashes are not trimmed, because the folder
                                // test below depends on a trailing slash.
                                msgReceived = msgReceived.Replace("\\", "/");
                                msgReceived = msgReceived.TrimEnd('\0');
                                string strPathEncoded;
                                string itemType;
                                int intIndexOfLastSlash = msgReceived.LastIndexOf("/");
                                if (isOutOfBox == true)
                                {

                                    msgReceived = msgReceived.Replace(":", "");
                                    // Drops colons and adds the same machine prefix as sharing
                                    // types 3 and 4, then finds the last slash again in the longer
                                    // string.
                                    msgReceived = "/" + Properties.Resources.Message217 + "/" + System.Environment.MachineName + "/" + msgReceived;
                                    intIndexOfLastSlash = msgReceived.LastIndexOf("/");

                                    if (intIndexOfLastSlash == (msgReceived.Length - 1))
                                    {
                                        msgReceived = msgReceived.Substring(0, (msgReceived.Length - 1));
                                        strPathEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived));
                                        itemType = "folder";

                                    }
                                    else
                                    {
                                        strPathEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived));
                                        itemType = "file";

                                    }

                                    
                                }
                                else
                                {
                                    // A trailing slash marks a folder: it is removed and the type
                                    // is "folder"; otherwise the type is "file". For example,
                                    // "Docs/Plans/" is sent as "Docs%2FPlans" with t=folder, and
                                    // "Docs/a.txt" as "Docs%2Fa.txt" with t=file.
                                    if (intIndexOfLastSlash == (msgReceived.Length - 1))
                                    {
                                        msgReceived = msgReceived.Substring(0, (msgReceived.Length - 1));
                                        strPathEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived));
                                        itemType = "folder";

                                    }
                                    else
                                    {
                                        strPathEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived));
                                        itemType = "file";

                                    }

                                  
                                }
                                #endregion

                                
                                // One of the four branches above always assigns strPathEncoded and
                                // itemType.
                                localReportURL = localReportURL + "&p=" + strPathEncoded + "&t=" + itemType;
                                TraceWriter.WriteInformativeTrace("URL for Public link is : " + localReportURL);
                                System.Diagnostics.Process.Start(localReportURL);
                               

                                strXMLResponse = string.Empty;
                                #region Get Public link from Backend (2)


                                // The same encoded path and item type are sent again, this time to
                                // fetch the link text itself.
                                strXMLResponse = s1.ScriptPostForPublicLink(Credentials.userID, Credentials.password, strPathEncoded, itemType);
                                TraceWriter.WriteInformativeTrace("Response from public link(2) is : " + strXMLResponse);

                              
                                if (strXMLResponse.Trim() != "")
                                {
                                    
                                        try
                                        {
                                            FacebookAPI.JSONObject publicInfo = FacebookAPI.JSONObject.CreateFromString(strXMLResponse);
                                            if ((publicInfo.Dictionary["error"].String).ToUpper() == "FALSE")
                                            {

                                                string strPublicLink = publicInfo.Dictionary["public_link"].String;

                                                if (strPublicLink.Trim() != "")
                                                {

                                                    strPublicLink = strPublicLink.TrimEnd('\0');

                                                    #region "Calling main thread by setting these variable , main thread will refer these var and then copy cipboard and show popup"
                                                    ClassEntry.strForClipboard = strPublicLink;
                                                    ClassEntry.bCopyToClipboard = true;
                                                    #endregion
                                                }



                                            }
                                            else
                                            {
                                                string strErrorDescReceived = publicInfo.Dictionary["desc"].String;
                                                // Only this exact text, compared case-sensitively,
                                                // raises a popup (Message243). Other error
                                                // descriptions, and a success with an empty
                                                // public_link, produce no message.
                                                if (strErrorDescReceived == "Encryption Key Not Stored")
                                                {
                                                    ClassEntry.bShowTrayPopup = true;
                                                    ClassEntry.strTrayMsgForPopup = Properties.Resources.Message243;
                                                }
                                            }


                                     }
                                        catch (Exception e)
                                        {

                                            // Logged only; the page opened above stays open.
                                            TraceWriter.WriteCriticalTrace("Caught in catch while getting public link" + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                                        }




                                    

                                }

                                #endregion
                                TraceWriter.WriteInformativeTrace("Completed Public link URL opening");

                             
                            }


                        }
                        else
                        {
                            TraceWriter.WriteCriticalTrace("Some sort of error occurred while parsing Public link script\n Script response is: " + strXMLResponse);

                        }
                    }
                    catch (Exception e)
                    {
                        TraceWriter.WriteFailureTrace("Caught while parsing the Public link script\n Description: " + e.Message + Environment.NewLine + e.StackTrace);
                    }
                }
        }
      
        /// <summary>
        /// Applied after HttpUtility.UrlPathEncode, which leaves these reserved characters (and
        /// '+', which the server would read as a space) as they are. Encoding them here makes a
        /// whole path travel as a single query value, so its slashes cannot be read as URL
        /// structure. '%' is not in the list, so escapes already made
        /// by UrlPathEncode pass through unchanged and are not encoded twice. For example, "/My
        /// Docs/a.txt" becomes "/My%20Docs/a.txt" after UrlPathEncode and "%2FMy%20Docs%2Fa.txt"
        /// after this method.
        /// </summary>
        private static string EncodeJsString(string s)
        {
            StringBuilder sb = new StringBuilder();
            // Each character is handled on its own, and each listed character grows from one to
            // three: "a&b" (3 characters) becomes "a%26b" (5).
            foreach (char c in s)
            {
                switch (c)
                {
                    case '/':
                        sb.Append("%2F");
                        break;
                    case ';':
                        sb.Append("%3B");
                        break;
                    case ':':
                        sb.Append("%3A");
                        break;
                    case '@':
                        sb.Append("%40");
                        break;
                    case '&':
                        sb.Append("%26");
                        break;
                    case '^':
                        sb.Append("%5E");
                        break;
                    case '`':
                        sb.Append("%60");
                        break;
                    case ',':
                        sb.Append("%2C");
                        break;
                    case '$':
                        sb.Append("%24");
                        break;
                    case '#':
                        sb.Append("%23");
                        break;
                    case '?':
                        sb.Append("%3F");
                        break;
                    case '<':
                        sb.Append("%3C");
                        break;
                    case '>':
                        sb.Append("%3E");
                        break;
                    case '|':
                        sb.Append("%7C");
                        break;
                    case '+':
                        sb.Append("%2B");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Finds the first open form whose Name is "FrmSelSyncSetBrowser", reloads its tree and
        /// brings it to the front. If no such form is open, nothing happens.
        /// </summary>
        public static void UpdateSelectiveSyncUI()
        {
            //Update explorer tree
            foreach (Form frmApplicationOpenForm in Application.OpenForms)
            {
                if (frmApplicationOpenForm.Name == "FrmSelSyncSetBrowser")
                {
                    TraceWriter.WriteInformativeTrace("Calling load tree after receiving 888");

                    FrmSelSyncSetBrowser frmSelectOutOfBox = frmApplicationOpenForm as FrmSelSyncSetBrowser;
                    frmSelectOutOfBox.LoadTree();

                    TraceWriter.WriteInformativeTrace("After load tree after receiving 888");
                    frmSelectOutOfBox.BringToFront();
                    frmSelectOutOfBox = null;
                    break;
                }
            }


        }
     
        /// <summary>
        /// Called for every progress message. A running animation is left where it is rather than
        /// restarted.
        /// </summary>
        public static void IconToggleStart()
        {
            if (bConnecting == true)
            {
                return;
            }
             // Starts only when the timer is idle, and restarts the frame sequence from the first
             // frame. The Elapsed handler is detached before it is attached, so a timer that was
             // only disabled keeps one handler.
             if (!IDSPipeHandler.timerForIconToggle.Enabled)
            {
                IDSPipeHandler.currentIconName = "RenveNex";
                IDSPipeHandler.timerForIconToggle.Elapsed -= new ElapsedEventHandler(timerForIconToggle_Elapsed);
                IDSPipeHandler.timerForIconToggle.Elapsed += new ElapsedEventHandler(timerForIconToggle_Elapsed);
                // 300 ms per frame and eight frames give one full cycle every 2.4 seconds.
                IDSPipeHandler.timerForIconToggle.Interval = 300;
                IDSPipeHandler.timerForIconToggle.Enabled = true;

            }
            return;
        }
        /// <summary>
        /// Runs for each tick on a thread-pool thread, since no SynchronizingObject is set. It
        /// shows the frame named by currentIconName and moves the name on: "RenveNex" shows tray1
        /// and "an7" wraps back to "RenveNex". Any other name, such as "quota1" from the quota
        /// blink, matches no case, and the tick changes nothing.
        /// </summary>
        private static void timerForIconToggle_Elapsed(object sender, ElapsedEventArgs e)
        {
             switch (IDSPipeHandler.currentIconName)
            {
                
                case "RenveNex":
                    ClassEntry.trayIcon.Icon = Properties.Resources.tray1;
                    Application.DoEvents();
                    IDSPipeHandler.currentIconName = "an1";
                    break;
                case "an1":
                    ClassEntry.trayIcon.Icon = Properties.Resources.an1;
                    Application.DoEvents();
                    IDSPipeHandler.currentIconName = "an2";
                    break;
                case "an2":
                    ClassEntry.trayIcon.Icon = Properties.Resources.an2;
                    Application.DoEvents();
                    IDSPipeHandler.currentIconName = "an3";
                    break;
                case "an3":
                    ClassEntry.trayIcon.Icon = Properties.Resources.an3;
                    IDSPipeHandler.currentIconName = "an4";
                    break;
                case "an4":
                    ClassEntry.trayIcon.Icon = Properties.Resources.an4;
                    Application.DoEvents();
                    IDSPipeHandler.currentIconName = "an5";
                    break;
                case "an5":
                    ClassEntry.trayIcon.Icon = Properties.Resources.an5;
                    Application.DoEvents();
                    IDSPipeHandler.currentIconName = "an6";
                    break;
                case "an6":
                    ClassEntry.trayIcon.Icon = Properties.Resources.an6;
                    Application.DoEvents();
                    IDSPipeHandler.currentIconName = "an7";
                    break;                
                case "an7":
                    ClassEntry.trayIcon.Icon = Properties.Resources.an7;
                    Application.DoEvents();
                    IDSPipeHandler.currentIconName = "RenveNex";
                    break;

            }
        }
        /// <summary>
        /// Does nothing unless the animation timer is running, so callers that need a particular
        /// icon set it afterwards. When running, the timer is disposed and replaced by a new one
        /// with no handler, the icon becomes Update or done1 according to
        /// ClassEntry.bUpdateAvailable, and the frame name returns to "RenveNex".
        /// </summary>
        public static void IconToggleStop()
        {
            if (IDSPipeHandler.timerForIconToggle.Enabled)
            {
                IDSPipeHandler.timerForIconToggle.Enabled = false;
                IDSPipeHandler.timerForIconToggle.Close();
                IDSPipeHandler.timerForIconToggle.Dispose();
                IDSPipeHandler.timerForIconToggle = new System.Timers.Timer();
                IDSPipeHandler.timerForIconToggle.Interval = 300;
                TraceWriter.WriteInformativeTrace("Stopping toggle & setting all sync icon");

                if (ClassEntry.bUpdateAvailable)
                {
                    ClassEntry.trayIcon.Icon = Properties.Resources.Update;
                }
                else
                {
                    ClassEntry.trayIcon.Icon = Properties.Resources.done1;
                }

                IDSPipeHandler.currentIconName = "RenveNex";
                if (PauseResume.pausedState)
                {
                    prevPauseIcon = Properties.Resources.tray1;
                }
           }
        }

        /// <summary>
        /// Same teardown as IconToggleStop, but the current icon is kept, so the frame showing at
        /// that moment stays visible while paused.
        /// </summary>
        public static void IconToggleStopForPause()
        {
            if (IDSPipeHandler.timerForIconToggle.Enabled)
            {
                IDSPipeHandler.timerForIconToggle.Enabled = false;
                IDSPipeHandler.timerForIconToggle.Close();
                IDSPipeHandler.timerForIconToggle.Dispose();
                IDSPipeHandler.timerForIconToggle = new System.Timers.Timer();
                IDSPipeHandler.timerForIconToggle.Interval = 300;
                TraceWriter.WriteInformativeTrace("Pausing toggle");

                IDSPipeHandler.currentIconName = "RenveNex";
                if (PauseResume.pausedState)
                {
                    prevPauseIcon = Properties.Resources.tray1;
                }
            }
        }
        /// <summary>
        /// Starts the blink only while bQuotaToggleOver is false and the quota timer is idle. The
        /// Elapsed handler is added without being removed first. Nothing else in this class
        /// disables the quota timer, so it starts at most once and gets a single handler.
        /// </summary>
        public static void UpgradeToggleStart()
        {

            if ((IDSPipeHandler.bQuotaToggleOver == false))
            {
                if (!IDSPipeHandler.timerForQuotaToggle.Enabled)
                {
                    IDSPipeHandler.timerForQuotaToggle.Elapsed += new ElapsedEventHandler(timerForQuotaToggle_Elapsed);
                    // Blinks every 400 ms between ClassEntry.icon and the quota icon. The
                    // animation uses the same currentIconName, which is why the blink starts from
                    // "RenveNex".
                    IDSPipeHandler.timerForQuotaToggle.Interval = 400;
                    IDSPipeHandler.timerForQuotaToggle.Enabled = true;
                    IDSPipeHandler.timerForQuotaToggle.Start();
                }
            }
            else
            {
                ClassEntry.trayIcon.Icon = Properties.Resources.quota1;
            }
        }

        /// <summary>
        /// Each tick alternates between ClassEntry.icon and the quota icon, 400 ms each, so one
        /// on/off cycle takes 800 ms. GC.Collect runs after every tick, whatever the frame name.
        /// </summary>
        private static void timerForQuotaToggle_Elapsed(object sender, ElapsedEventArgs e)
        {

            switch (IDSPipeHandler.currentIconName)
            {

                case "RenveNex":
                    ClassEntry.trayIcon.Icon = ClassEntry.icon;
                    IDSPipeHandler.currentIconName = "quota1";
                    break;
                case "quota1":
                    ClassEntry.trayIcon.Icon = Properties.Resources.quota1;
                    IDSPipeHandler.currentIconName = "RenveNex";
                    break;

                // Any animation frame name leaves the blink idle until some other code resets
                // currentIconName to "RenveNex".
                default:
                    break;
            }

            GC.Collect();

        }
        /// <summary>
        /// Stops the blink if it is running and leaves bQuotaToggleOver set. The icon is set
        /// whether or not a blink was running: quota1 while bQuotaExceeded is set, otherwise Update
        /// or done1. The frame name is reset either way, which also frees an animation left stalled
        /// on "quota1".
        /// </summary>
        public static void UpgradeToggleStop()
        {

            if (IDSPipeHandler.timerForQuotaToggle.Enabled)
            {
                IDSPipeHandler.timerForQuotaToggle.Stop();
                IDSPipeHandler.timerForQuotaToggle.Enabled = false;
                TraceWriter.WriteInformativeTrace("setting Toggle bool -- true");
                IDSPipeHandler.bQuotaToggleOver = true;

            }
            if (bQuotaExceeded == true)
            {
                ClassEntry.trayIcon.Icon = Properties.Resources.quota1;
            }
            else if (ClassEntry.bUpdateAvailable)
            {
                ClassEntry.trayIcon.Icon = Properties.Resources.Update;
            }
            else
            {
                ClassEntry.trayIcon.Icon = Properties.Resources.done1;
            }

            IDSPipeHandler.currentIconName = "RenveNex";
        }

        /// <summary>
        /// Every NUL is removed first so the path can be tested on disk. Adding a folder that is
        /// already listed, or a path that is neither an existing folder nor file, changes nothing.
        /// Removal only stores the path in ClassEntry.strFilePathForVersion, the field ShowVersion
        /// also uses, and raises bRemoveFromOutofBox.
        /// </summary>
        private static void AddRemoveToOFTB(string msgReceived, bool add)
        {
            try
            {
                msgReceived = msgReceived.Replace("\0", "");
                if (add)
                {
                    TraceWriter.WriteInformativeTrace("In AddRemoveToOFTB for add");
                    if (Directory.Exists(msgReceived))
                    {
                        if (!FormOutofBoxMain.selectedFolderList.ContainsKey(msgReceived))
                        {

                            // Adding a folder replaces earlier entries that lie under it. Each
                            // such entry is written with status "2" and removed from memory. The
                            // match is by whole path segments, so a sibling whose name only
                            // starts with the new folder's name stays.
                            bool bKeyRemoved = true;

                            // A Dictionary cannot be changed while foreach walks it, so each match
                            // removes one key, breaks out and starts the scan again. The loop ends
                            // after a full pass with no match; with n keys that is up to n + 1
                            // passes.
                            while (bKeyRemoved)
                            {
                                bKeyRemoved = false;
                                foreach (string key in FormOutofBoxMain.selectedFolderList.Keys)
                                {
                                    Application.DoEvents();
                                    if (FormOutofBoxMain.PathIsSameOrUnder(key, msgReceived))
                                    {
                                        //Add single entry
                                        ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, key, "2");

                                        //Removing already backUp entry file From In-Memory item in folder.
                                        FormOutofBoxMain.selectedFolderList.Remove(key);
                                        bKeyRemoved = true;
                                        break;
                                    }
                                }


                            }

                            bKeyRemoved = true;

                            while (bKeyRemoved)
                            {
                                bKeyRemoved = false;
                                foreach (string key in FormOutofBoxMain.selectedFileList.Keys)
                                {
                                    Application.DoEvents();
                                    if (FormOutofBoxMain.PathIsSameOrUnder(key, msgReceived))
                                    {

                                        //Add single entry
                                        ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, key, "2");

                                        //Removing already backUp entry file From In-Memory item in folder.
                                        FormOutofBoxMain.selectedFileList.Remove(key);
                                        bKeyRemoved = true;
                                        break;
                                    }
                                }


                            }


     
                            // Only after the covered entries are gone is the folder stored with
                            // status "0"; then the grid is rebuilt and the backend is sent "1000".
                            FormOutofBoxMain.selectedFolderList.Add(msgReceived, "0");
                            ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, msgReceived, "0");

                            TraceWriter.WriteInformativeTrace("After adding folder in AddRemoveToOFTB");
                            ResetDataGridAndSendPipe(true);

                        }
                    }
                    else if (File.Exists(msgReceived))
                    {
                        // A file gets status "0" written even if it is already listed. Only a new
                        // file is added to memory, written again, and followed by a grid refresh
                        // and a backend notice.
                        ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, msgReceived, "0");
                        if (!FormOutofBoxMain.selectedFileList.ContainsKey(msgReceived))
                        {
                            FormOutofBoxMain.selectedFileList.Add(msgReceived, "0");
                            ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, msgReceived, "0");
                            TraceWriter.WriteInformativeTrace("After adding file in AddRemoveToOFTB");
                            ResetDataGridAndSendPipe(true);
                        }

                    }
                }
                else
                {
                    ClassEntry.strFilePathForVersion = msgReceived;
                    ClassEntry.bRemoveFromOutofBox = true;

                }
            }
            catch (Exception e)
            {
                TraceWriter.WriteCriticalTrace("Caught while OOB add/remove : " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// Optionally sends "1000" over the named pipe, then sets the reset event, then refreshes
        /// the first open FormOutofBoxMain. populateDataGrid uses the blocking Invoke, so the rows
        /// exist before the row count below is read, and the remove and stop buttons show only when
        /// at least one row is listed. Without that form, only the message and the event happen.
        /// </summary>
        public static void ResetDataGridAndSendPipe(bool bInformBackend)
        {
            if (bInformBackend)
            {// Informing backend that file list has changed
                ClassEntry.SendNamedPipeMessage("1000");
            }

            ServicesandLogout servobj = new ServicesandLogout();
            servobj.setResetEvent();
            servobj = null;

            FormCollection fc = Application.OpenForms;
            foreach (Form frm in fc)
            {
                if (frm.Name == "FormOutofBoxMain")
                {
                    //Filling OOB grid with new entry
                    populateDataGrid((DataGridView)frm.Controls["oobViewer"].Controls["DgSelectedItems"]);

                    FormOutofBoxMain oobForm = frm as FormOutofBoxMain;

                    oobForm.Invoke(new ThreadStart(delegate
                    {
                        if (oobForm.oobViewer.DgSelectedItems.Rows.Count > 0)
                        {
                            oobForm.Controls["pbRemoveItems"].Visible = true;
                            oobForm.Controls["StopOOBSync"].Visible = true;
                        }
                        else
                        {
                            oobForm.Controls["pbRemoveItems"].Visible = false;
                            oobForm.Controls["StopOOBSync"].Visible = false;
                        }
                    }));
                    
                    
                    break;
                }

            }
        }

        /// <summary>
        /// Rebuilds the grid on its own UI thread through the blocking Invoke: folders first, then
        /// files, each path in column 1 after seven spaces, skipping entries whose status is "2".
        /// Column 3 gets the last write time and, for files, column 2 the size from
        /// CalculateProperSize. A path missing on disk still gets a row, with those cells empty.
        /// </summary>
        private static void populateDataGrid(DataGridView DgSelectedItems)
        {

            DgSelectedItems.Invoke(new ThreadStart(delegate
            {

                DgSelectedItems.Rows.Clear();
                TraceWriter.WriteInformativeTrace("In Populate Grid");
                DgSelectedItems.SuspendLayout();
                #region Populating folders
                TraceWriter.WriteInformativeTrace("Folder list keys count: " + FormOutofBoxMain.selectedFolderList.Keys.Count);
                foreach (String Folder in FormOutofBoxMain.selectedFolderList.Keys)
                {
                    if (FormOutofBoxMain.selectedFolderList[Folder] != "2")
                    {
                        // Each row sleeps at least 1 ms and pumps pending window messages, so 500
                        // entries add at least half a second.
                        Thread.Sleep(1);
                        Application.DoEvents();
                        DgSelectedItems.Rows.Add();
                        DgSelectedItems.Rows[DgSelectedItems.Rows.Count - 1].Cells[1].Value = "       " + Folder;
                        if (Directory.Exists(Folder))
                        {
                            DirectoryInfo di = new DirectoryInfo(Folder);
                            DgSelectedItems.Rows[DgSelectedItems.Rows.Count - 1].Cells[3].Value = di.LastWriteTime.ToString();
                            di = null;

                        }
                    }
                }
                #endregion
                TraceWriter.WriteInformativeTrace("File list keys count: " + FormOutofBoxMain.selectedFileList.Keys.Count);
                #region Populating files
                foreach (String file in FormOutofBoxMain.selectedFileList.Keys)
                {
                    if (FormOutofBoxMain.selectedFileList[file] != "2")
                    {
                        Thread.Sleep(1);
                        Application.DoEvents();
                        DgSelectedItems.Rows.Add();
                        DgSelectedItems.Rows[DgSelectedItems.Rows.Count - 1].Cells[1].Value = "       " + file;
                        if (File.Exists(file))
                        {
                            FileInfo fi = new FileInfo(file);
                            DgSelectedItems.Rows[DgSelectedItems.Rows.Count - 1].Cells[2].Value = IDSQuotaCalculation.CalculateProperSize(fi.Length, 1);
                            DgSelectedItems.Rows[DgSelectedItems.Rows.Count - 1].Cells[3].Value = fi.LastWriteTime.ToString();
                            fi = null;

                        }

                    }
                }
                #endregion
                DgSelectedItems.ResumeLayout();
            }));
        }
       

       

        /// <summary>
        /// Sets the flags and the NUL-free path for ClassEntry to act on, and marks bIsOutOfBox
        /// true for both 4000 and 4001.
        /// </summary>
        private static void ShowVersion(string msgReceived)
        {
            try
            {
                bIsOutOfBox = true;
                ClassEntry.bShowVersion = true;
                ClassEntry.strFilePathForVersion = msgReceived.Replace("\0", "");
            }
            catch
            {
                TraceWriter.WriteFailureTrace("Catch while showVersion : " + msgReceived);

            }
        }

        /// <summary>
        /// Splits the PNS text into key/value pairs with FrmLogin.ParseFBReturnVal and acts on the
        /// numeric "id", using "path" as extra data. A missing or unreadable id, or one above
        /// 32767, becomes 0 and does nothing. Cases that set strBalloonTip get one popup after the
        /// switch; cases that already showed their popup clear it.
        /// </summary>
        public static void ParsePNSMessage(string msgReceived)
        {
            #region "Variable definition"
            int iPNSId = 0;
            string strFileName = "";
            string strFullFileName = "";
            string strBalloonTip = "";
            #endregion

            #region "Parsing"
            Dictionary<string, string> fbReturnValues = new Dictionary<string, string>();
            fbReturnValues = FrmLogin.ParseFBReturnVal(msgReceived);

            if (fbReturnValues.ContainsKey("id"))
            {
                try
                {
                    iPNSId = Convert.ToInt16(fbReturnValues["id"]);
                }
                catch (Exception e)
                {
                    TraceWriter.WriteCriticalTrace(e.Message);
                    iPNSId = 0;

                }

                TraceWriter.WriteInformativeTrace("ID is : " + iPNSId);
            }

            if (fbReturnValues.ContainsKey("path"))
            {
                strFileName = fbReturnValues["path"];

                // The path is URL-decoded ('+' becomes a space) and turned into a Windows path:
                // "%2FTeam%2FPlans%2F" becomes "\Team\Plans\".
                strFileName = HttpUtility.UrlDecode(strFileName);
                TraceWriter.WriteInformativeTrace("Path is : " + strFileName);
                strFileName = strFileName.Replace("/", "\\");
                TraceWriter.WriteInformativeTrace("New Path is : " + strFileName);
                strFullFileName = strFileName;

                // Paths longer than 50 characters keep 47 characters plus "...", 50 in total. For
                // example, a 60-character path becomes its first 47 characters followed by "...".
                // Cases that compare or reuse strFileName get this shortened form; the workspace
                // cases take the whole path from strFullFileName.
                if (strFileName.Length > 50)
                {
                    strFileName = strFileName.Substring(0, 47);
                    strFileName += "...";
                    TraceWriter.WriteInformativeTrace("New file name is : " + strFileName);
                }
            }

            #endregion
            #region "Checking ids"
            switch (iPNSId)
            {
                // Puts the tray into the closed state: animation stopped, progress hidden, unlink
                // steps run and IdevsutilKill called. The close icon and the same tooltip are then
                // set again after those calls.
                case 1201:
                    TraceWriter.WriteCriticalTrace("PNS received for account cancelled");

                      strBalloonTip = "This RenveNex account has been cancelled";

                      IconToggleStop();
                      SetStaticTooltip(strBalloonTip);
                      ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Text = "";
                      ClassEntry.trayIcon.ContextMenuStrip.Items["progress"].Visible = false;
                      PreferencesFunctionality funcObj = new PreferencesFunctionality();
                      funcObj.UnlinkSubFunction();
                      funcObj = null;
                      ServicesandLogout ServiceObj = new ServicesandLogout();
                      ServiceObj.IdevsutilKill();
                      ServiceObj = null;
                      ClassEntry.trayIcon.Icon = Properties.Resources.close;
                      SetStaticTooltip(strBalloonTip);
                    break;

               
                case 1203:
                    // The remember-me setting is written as "False" before the comparison, so it
                    // changes even when the signature does not match. Only a match runs the
                    // deactivation steps.
                    IDSScriptCallHandler i2 = new IDSScriptCallHandler();
                    string HardDiskSignature = i2.GetHDDSignature();
                    TraceWriter.WriteInformativeTrace("Hard Disk ID is : " + HardDiskSignature);
                    CommonSettingsConfigurationReaderWriter.WriteRememberMe("False");
                    i2 = null;
                    if (HardDiskSignature == strFileName)
                    {
                        strBalloonTip = Properties.Resources.Message203;

                      
                        IconToggleStop();
                        ClassEntry.trayIcon.Icon = Properties.Resources.close;
                        SetStaticTooltip(strBalloonTip);
                        
                        ShowPopup(strBalloonTip);
                        // Cleared so that the popup after the switch is not raised a second time.
                        strBalloonTip = "";

                        System.Threading.Thread.Sleep(2000);
                        PreferencesFunctionality funcObj1 = new PreferencesFunctionality();
                        funcObj1.UnlinkThisComputer();
                        funcObj1 = null;
                    }

                    break;

                case 1204:
                    // Clears the popup header and leaves the text to the popup after the switch.
                    ClassEntry.strPopupHeader = "";
                    strBalloonTip = "This computer is now linked to your RenveNex account";
                    break;

                case 1205:
                    ClassEntry.strPopupHeader = ""; 
                    //renewal tooltip and popup are updated on up/down grade
                    TraceWriter.WriteInformativeTrace("User Upgrade msg received via PNS");
                    // With no path, the upgrade text defaults to Message176.
                    if (String.IsNullOrEmpty(strFileName))
                    {
                        strFileName = Properties.Resources.Message176;
                    }
                    EVSAPI.GetAccountInfoThroughCGI();
                    strBalloonTip = strFileName;
                    // Stopping the blink leaves bQuotaToggleOver set, so later quota messages show
                    // the static quota icon instead of blinking.
                    UpgradeToggleStop();

                    if (ClassEntry.bUpdateAvailable)
                    {
                        ClassEntry.trayIcon.Icon = Properties.Resources.Update;
                    }
                    else
                    {
                        ClassEntry.trayIcon.Icon = Properties.Resources.done1;
                    }

                    ClassEntry.trayIcon.ContextMenuStrip.Items["quota"].ForeColor = Color.Black;

                    SetStaticTooltip(strFileName);


                    break;

                case 1206:
                    ClassEntry.strPopupHeader = Properties.Resources.Message198;
                    TraceWriter.WriteInformativeTrace("User received bonus space via referral program");
                    EVSAPI.GetAccountInfoThroughCGI();
                    strBalloonTip = Properties.Resources.Message199;

                    if (ClassEntry.bUpdateAvailable)
                    {
                        ClassEntry.trayIcon.Icon = Properties.Resources.Update;
                    }
                    else
                    {
                        ClassEntry.trayIcon.Icon = Properties.Resources.done1;
                    }

                    ClassEntry.trayIcon.ContextMenuStrip.Items["quota"].ForeColor = Color.Black;

                break;

                // Uses the full path, trimmed of backslashes at both ends. "\Team\Plans\" gives
                // "Team\Plans", which also becomes ClassEntry.strFullPathToDisplay, and the name
                // "Plans". If that folder exists under the explorer path, the popup is raised here
                // as clickable with Message196 appended, and the popup after the switch sets the
                // same text again.
                case 1300:
                    ClassEntry.strPopupHeader = "";
                    strFileName = strFullFileName.Trim('\\');
                    string fullpath=strFileName;
                    ClassEntry.strFullPathToDisplay=strFileName;
                    int intLastIndx = strFileName.LastIndexOf('\\');
                    strFileName = strFileName.Substring(intLastIndx + 1);

                    if (Directory.Exists(CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath() + @"\" +fullpath))
                    {
                        strBalloonTip = "WorkSpace '" + strFileName + "' created successfully. (" + Properties.Resources.Message196 + ")";
                        ClassEntry.strTrayMsgForPopup = strBalloonTip;
                        ClassEntry.bShowClickableTrayPopup = true;
                        ClassEntry.bShowTrayPopup = true;
                    }
                    else
                    {
                         // When the folder is not present under the explorer path, the text has no
                         // Message196 part and no clickable flag is raised.
                         strBalloonTip = "WorkSpace '" + strFileName + "' created successfully.";
                                    
                    }
                    TraceWriter.WriteInformativeTrace("Setting event for 1300");

                    // 1300, 1301 and 1312 each set the reset event through a new
                    // ServicesandLogout.
                    ServicesandLogout servobj = new ServicesandLogout();
                    servobj.setResetEvent();
                    servobj = null;
                    break;

                case 1301:
                    ClassEntry.strPopupHeader = "";
                    strFileName = strFullFileName.Trim('\\');
                    int intLastIndx1 = strFileName.LastIndexOf('\\');
                    strFileName = strFileName.Substring(intLastIndx1 + 1);
                    strBalloonTip = "WorkSpace '" + strFileName + "' unshared";
                    TraceWriter.WriteInformativeTrace("Setting event for 1301");

                    ServicesandLogout servobjUnShare = new ServicesandLogout();
                    servobjUnShare.setResetEvent();
                    servobjUnShare = null;
                    // Only the last segment is appended to the explorer path, so "Team\Plans"
                    // refreshes "<explorer path>\Plans".
                    ServicesandLogout.RefreshContainer(Credentials.RenveNexExplorerPath + @"\" + strFileName);
                    break;

                case 1312:
                    TraceWriter.WriteInformativeTrace("Setting event for 1312");

                    ServicesandLogout servobj12 = new ServicesandLogout();
                    servobj12.setResetEvent();
                    servobj12 = null;
                    break;

                // 1202, like any id without a case, does nothing.
                case 1202:

                    

                    break;
                
                default:
                    break;
            }
            #endregion
            if (!String.IsNullOrEmpty(strBalloonTip))
            {
                ShowPopup(strBalloonTip);
                strBalloonTip = "";
            }
            
        }

        /// <summary>
        /// Displays nothing itself; it stores the text and raises the flag for ClassEntry. A second
        /// call before the flag is handled overwrites the text, so only the last popup text
        /// remains.
        /// </summary>
        private static void ShowPopup(string strContent)
        {
            ClassEntry.strTrayMsgForPopup = strContent;
            ClassEntry.bShowTrayPopup = true;
        }

        /// <summary>
        /// Text below 128 characters is shown with NULs removed. Longer text is cut just after its
        /// first "completed" and shown under a product name and version line; a 150-character text
        /// with "completed" at 40 keeps 40 + 9 = 49 characters. Longer text without "completed", or
        /// with it at position 0 or 1, leaves the tooltip unchanged.
        /// </summary>
        public static void SetStaticTooltip(string strMsgForTooltip)
        {
            //if avoids the setting of tooltip to 128 chars ant time other than answer queries
            if (bConnecting == true)
            {
                strLastTooltip = strMsgForTooltip;
                return;
            }

            if (strMsgForTooltip.Length < 128)
            {
                ClassEntry.setStaticTooltip(strMsgForTooltip.Replace("\0",string.Empty));
            }
            else
            {
                int intLocationForUTTooltip = strMsgForTooltip.IndexOf("completed");

                if (intLocationForUTTooltip > 1)
                {
                    strMsgForTooltip = strMsgForTooltip.Substring(0, intLocationForUTTooltip + 9);
                    ClassEntry.SetNotifyIconText(Properties.Resources.ProductName + " " + Properties.Resources.Version + Environment.NewLine + strMsgForTooltip);
                }

            }


        }
        /// <summary>
        /// Cuts the text after its first "completed", whatever its length: "5 of 20 files completed
        /// (25%)" gives "5 of 20 files completed". Text without "completed", or with it at position
        /// 0 or 1, is returned unchanged.
        /// </summary>
        private static string createMenuCaptionForProgress(string strMsg)
        {
            int intLocationForUTTooltip = strMsg.IndexOf("completed");

            if (intLocationForUTTooltip > 1)
            {
                strMsg = strMsg.Substring(0, intLocationForUTTooltip + 9);
                return strMsg;
            }

            return strMsg;
        }

           /// <summary>
           /// Same account request and path clean-up as sharing type 1, but the item name goes in a
           /// "ws" value instead of "s". "C:\Work\Team\" becomes "C/Work/Team" and opens the file
           /// browser URL with "&amp;p=C%2FWork%2F&amp;ws=Team".
           /// </summary>
           public static void ManageWorkspace(string msgReceived)
        {
                string strXMLResponse;
                string localReportURL;

                IDSScriptCallHandler s1 = new IDSScriptCallHandler();
                TraceWriter.WriteInformativeTrace("ManageWorkspace Process Begins,calling First URL");
                strXMLResponse = s1.ScriptPostAccInfo(Credentials.userID, Credentials.password, true);
                TraceWriter.WriteInformativeTrace("Called First URL");

                // As in the other commands, nothing opens when the response is empty, reports an
                // error, or has an empty file_browser_url.
                if (strXMLResponse.Trim() != "")
                {
                    try
                    {

                        FacebookAPI.JSONObject accInfo = FacebookAPI.JSONObject.CreateFromString(strXMLResponse);
                        if ((accInfo.Dictionary["error"].String).ToUpper() == "FALSE")
                        {

                            localReportURL = accInfo.Dictionary["file_browser_url"].String;

                            if (localReportURL.Trim() != "")
                            {


                                #region before encoding
                                msgReceived = msgReceived.Replace("\\", "/");
                                msgReceived = msgReceived.Replace(":", "");

                                msgReceived = msgReceived.TrimEnd('/', ' ');

                                #endregion

                                #region "Sharing Public Link"

                                int intIndexOfLastSlash = msgReceived.LastIndexOf("/");
                                string folderPart = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived));
                                string strPathEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived.Substring(0, (intIndexOfLastSlash + 1))));
                                string strSelectedItemEncoded = EncodeJsString(System.Web.HttpUtility.UrlPathEncode(msgReceived.Substring(intIndexOfLastSlash + 1, msgReceived.Length - intIndexOfLastSlash - 1)));                                

                                localReportURL = localReportURL + "&p=" + strPathEncoded + "&ws=" + strSelectedItemEncoded;

                                #endregion


                                System.Diagnostics.Process.Start(localReportURL);
                                TraceWriter.WriteInformativeTrace("Completed URL opening..");


                            }


                        }
                        else
                        {
                            TraceWriter.WriteCriticalTrace("Some sort of error occurred while parsing ManageWorkspace script\n Script response is: " + strXMLResponse);

                        }
                    }
                    catch (Exception e)
                    {
                        TraceWriter.WriteFailureTrace("Caught while parsing the ManageWorkspace script\n Description: " + e.Message + Environment.NewLine + e.StackTrace);
                    }
                }
        }
        
    }
}

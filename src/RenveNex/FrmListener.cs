/*
 * A hidden, fully transparent window receives WM_COPYDATA messages that carry a numeric index and
 * a text payload, and sends each one to a balloon popup, the notify icon's tooltip text, a version
 * download or a parser for comma-separated notification strings. WndProc unmarshals the
 * COPYDATASTRUCT from LParam, cuts the text to cbData characters and hands it to
 * ParseMessageFromWatcher, which picks the handler by index. ParsePNSMessage takes a notification
 * ID and a path from fixed positions in the payload and turns the ID into a sentence for the
 * popup. Every message, handled or not, then goes on to the base Form procedure.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using BriveDorIPC2x;
using RenveNex.Properties;

namespace RenveNex
{
    /// <summary>
    /// Hidden form receiving notification messages from the watcher
    /// </summary>
    public class FrmListener : Form
    {
        #region Declarations
        // Create the container
        IContainer components;
        /// <summary>
        /// Flag value that ChangeWindowMessageFilter takes to add a message to the process's list
        /// of allowed messages.
        /// </summary>
        private const uint MSGFLT_ADD = 1;
        const uint WM_COPYGLOBALDATA = 0x0049;
        /// <summary>
        /// Win32 message by which another process passes a block of data. The system copies the
        /// block into this process for the duration of the call.
        /// </summary>
        const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Mirrors the Win32 layout field for field. dwData carries the index that
        /// ParseMessageFromWatcher switches on, and cbData carries the length used to cut lpData.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            /// <summary>
            /// Marshalled as ANSI text, so lpData ends at the first null byte in the sent block.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        #endregion
        #region Events
        /// <summary>
        /// C'tor.
        /// </summary>
        public FrmListener()
        {
            // Traces on either side of InitializeComponent show in the log whether construction
            // got through control setup.
            TraceWriter.WriteInformativeTrace("Inside listener constructor");
            // Control initialisation
            InitializeComponent();
            // Don't want Listener form to be visible
            this.Hide();
            TraceWriter.WriteInformativeTrace("Inside listener constructor 2");
        }

        /// <summary>
        /// FrmListener Load event
        /// </summary>
        /// <param name="sender">Source control</param>
        /// <param name="e">Event data</param>
        private void FrmListener_Load(object sender, EventArgs e)
        {
            // Don't want Listener form to be visible
            this.Hide();
            // Hide is called again here as well as in the constructor, so the form stays hidden
            // once it is loaded and shown.
            TraceWriter.WriteInformativeTrace("Inside listener load");
        }
        #endregion
        #region Native Functions
        /// <summary>
        /// SetLastError lets a caller read the Win32 failure code through Marshal.GetLastWin32Error
        /// after a call that returns zero.
        /// </summary>
        [DllImport("user32", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);
        #endregion
        #region Overriden Functions
        /// <summary>
        /// WndProc() override to receive notificatiosn
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Only WM_COPYDATA gets extra handling. All other messages fall straight through to
            // the base procedure.
            switch (m.Msg)
            {
                case WM_COPYDATA:
                    {
                        TraceWriter.WriteInformativeTrace("Inside WM_COPYDATA");
                        // This instance only supplies the Type that GetLParam needs. The next line
                        // replaces it.
                        COPYDATASTRUCT mystr = new COPYDATASTRUCT();
                        Type mytype = mystr.GetType();
                        // GetLParam marshals the block that LParam points to into a new struct.
                        // That block is valid only while this message is being handled, so the
                        // text is copied out here.
                        mystr = (COPYDATASTRUCT)m.GetLParam(mytype);
                        // Blocks this window's message thread for 10 ms on each WM_COPYDATA. The
                        // sender waits in SendMessage for that time as well.
                        Thread.Sleep(10);
                        string strMsgReceived = mystr.lpData;
                        // Keeps the first cbData characters. For example, lpData "Sync done" with
                        // cbData 4 gives "Sync". cbData must not exceed the length of the
                        // marshalled text, or Substring throws ArgumentOutOfRangeException.
                        strMsgReceived = strMsgReceived.Substring(0, mystr.cbData);
                        // Casting dwData to int keeps only the index value. The payload goes on
                        // unchanged.
                        ParseMessageFromWatcher((int)mystr.dwData, strMsgReceived);
                    }
                    break;
            }
            // Runs for WM_COPYDATA too, after the parse, so default processing still happens.
            base.WndProc(ref m);
        }
        #endregion
        #region User Defined Functions
        /// <summary>
        /// Indexes not listed below are traced and then ignored.
        /// </summary>
        public void ParseMessageFromWatcher(int msgIndex, string msgReceived)
        {
            TraceWriter.WriteInformativeTrace("Received Msg Index : " + msgIndex);
            TraceWriter.WriteInformativeTrace("Received data : " + msgReceived.ToString());
            switch (msgIndex)
            {
                // Indexes 0 and 1 lead to the same balloon popup as the 1010–2002 group further
                // down.
                case 0:
                case 1:
                    ShowPopup(msgReceived);
                    break;

                // These four indexes change the notify icon's resting tooltip text instead of
                // showing a balloon.
                case 1001:
                case 1002:
                case 1013:
                case 1014:
                    SetStaticTooltip(msgReceived);
                    break;

                case 1010:
                case 1011:
                case 1012:
                case 1020:
                case 1021:
                case 1030:
                case 1031:
                case 1040:
                case 1041:
                case 1042:
                case 1043:
                case 1044:
                case 1045:
                case 1046:
                case 1047:
                case 1048:
                case 1049:
                case 2000:
                case 2001:
                case 2002:
                    ShowPopup(msgReceived);
                    break;

                // Only index 3000 carries a structured payload, which is parsed for a notification
                // ID and a path.
                case 3000:
                    ParsePNSMessage(msgReceived);
                    break;

                // Index 4000 treats the payload as the argument for a version download.
                case 4000:
                    ShowVersion(msgReceived);
                    break;
            }

        }

        /// <summary>
        /// The API object is passed to its own DownloadfileVersion along with the payload. The
        /// local reference is then cleared.
        /// </summary>
        private void ShowVersion(string msgReceived)
        {
            TraceWriter.WriteInformativeTrace("Show version for --> " + msgReceived);
            EVSAPI objAPI = new EVSAPI();
            objAPI.DownloadfileVersion(objAPI, msgReceived);
            objAPI = null;
        }

        /// <summary>
        /// Description: Function to parse PNS message
        /// </summary>
        /// <param name="msgReceived">PNS Message Received</param>
        void ParsePNSMessage(string msgReceived)
        {
            // A popup is shown only if both values below are parsed. Every parse failure traces
            // and returns early.
            int notificationID = 0;
            string filePath = "";
            if (msgReceived != "")
            {
                // At least four comma-separated fields are needed: the ID sits in the third field
                // and the path in the fourth. "a,b,id:5" has only three fields and is rejected.
                string[] dataReceived = msgReceived.Split(',');
                if (dataReceived.Length > 3)
                {
                    //etract msgId
                    string[] checkMsg = dataReceived[2].Split(':');
                    // The ID is the text after the first colon of the third field. Convert.ToInt16
                    // throws on non-numeric text or values above 32767, and nothing here catches
                    // that.
                    if (checkMsg.Length > 1)
                        notificationID = Convert.ToInt16(checkMsg[1]);
                    else
                    {
                        TraceWriter.WriteCriticalTrace("Message ID missing in PNS Msg");
                        return;
                    }
                    checkMsg = null;
                    // Every colon splits here, and the path is the third piece, so at least three
                    // are needed. For example, "a,b,id:5,p:x:y:z" gives notificationID 5 and
                    // filePath "y".
                    checkMsg = dataReceived[3].Split(':');
                    if (checkMsg.Length > 2)
                        filePath = checkMsg[2];
                    else
                    {
                        TraceWriter.WriteCriticalTrace("Path details missing in PNS Msg");
                        return;
                    }


                }
                else
                {
                    TraceWriter.WriteCriticalTrace("Inappropriate PNS Msg: " + msgReceived);
                    return;
                }
                dataReceived = null;
            }
            else
            {
                TraceWriter.WriteCriticalTrace("Inappropriate PNS Msg: " + msgReceived);
                return;
            }

            string msg = "";


            // An ID that matches none of the cases leaves msg empty, so nothing is shown.
            switch (notificationID)
            {
                case (int)MessageParser.PnsNotifications.FileChangeSync:
                    msg = "File " + filePath + " is going to be synced-up";
                    break;
                case (int)MessageParser.PnsNotifications.DirectoryChangeSync:
                    msg = "Folder " + filePath + " is going to be synced-up";
                    break;
                case (int)MessageParser.PnsNotifications.FileDeleted:
                    msg = "File " + filePath + " is going to be deleted";
                    break;
                case (int)MessageParser.PnsNotifications.DirectoryDeleted:
                    msg = "Folder " + filePath + " is going to be deleted";
                    break;
                case (int)MessageParser.PnsNotifications.FileRenamed:
                    msg = "File " + filePath + " is going to be renamed";
                    break;
                case (int)MessageParser.PnsNotifications.DirectoryRenamed:
                    msg = "Folder " + filePath + " is going to be renamed";
                    break;
                case (int)MessageParser.PnsNotifications.FileModified:
                    msg = "File " + filePath + " is going to be edited";
                    break;
                case (int)MessageParser.PnsNotifications.DirectoryAddedWithNoFileChange:
                    msg = "Empty folder " + filePath + " is going to be added";
                    break;
                case (int)MessageParser.PnsNotifications.FilePermanentlyDeleted:
                    msg = "File " + filePath + " is going to be permanently deleted";
                    break;
                case (int)MessageParser.PnsNotifications.DirectoryPermanentlyDeleted:
                    msg = "Folder " + filePath + " is going to be permanently deleted";
                    break;
                case (int)MessageParser.PnsNotifications.FileRestoredFromTrash:
                    msg = "File " + filePath + " is going to be moved from trash to account";
                    break;
                case (int)MessageParser.PnsNotifications.DirectoryRestoredFromTrash:
                    msg = "Folder " + filePath + " is going to be moved from trash to account";
                    break;
                case (int)MessageParser.PnsNotifications.FileShared:
                    msg = "File " + filePath + " has been shared";
                    break;
                case (int)MessageParser.PnsNotifications.DirectoryShared:
                    msg = "Folder " + filePath + " has been shared";
                    break;
                case (int)MessageParser.PnsNotifications.FileUnShared:
                    msg = "File " + filePath + " has been unshared";
                    break;
                case (int)MessageParser.PnsNotifications.DirectoryUnShared:
                    msg = "Folder " + filePath + " has been unshared";
                    break;
                case (int)MessageParser.PnsNotifications.SharedFileAccepted:
                    msg = "Shared file " + filePath + " has been accepted";
                    break;
                case (int)MessageParser.PnsNotifications.SharedDirectoryAccepted:
                    msg = "Shared folder " + filePath + " has been accepted";
                    break;
                case (int)MessageParser.PnsNotifications.FileRejected:
                    msg = "File sharing invitation for " + filePath + " has been rejected";
                    break;
                case (int)MessageParser.PnsNotifications.DirectoryRejected:
                    msg = "Folder sharing invitation for " + filePath + " has been rejected";
                    break;

                // The account and computer cases do not use filePath. They only need a valid ID.
                case (int)MessageParser.PnsNotifications.AccountCancelled:
                    msg = "The logged in RenveNex account has been cancelled";
                    break;
                case (int)MessageParser.PnsNotifications.AccountPwdChanged:
                    msg = "Password has been changed for this RenveNex account";
                    break;
                case (int)MessageParser.PnsNotifications.ComputerUnlinked:
                    msg = "This Computer has been unlinked from RenveNex";
                    break;
                case (int)MessageParser.PnsNotifications.ComputerLinked:
                    msg = "This computer is now linked to your RenveNex account";
                    break;
            }

            // The empty check is what skips the popup for unknown IDs.
            if (msg != "")
            {
                ShowPopup(msg);
            }
        }

        private void ShowPopup(string strContent)
        {
            // A new handler is created for each popup, and its reference is cleared once the
            // balloon has been requested.
            IDSTooltipHandler objIDSTooltipHandler = new IDSTooltipHandler();
            objIDSTooltipHandler.DisplayBalloonTooltip(strContent);
            objIDSTooltipHandler = null;
        }

        private void SetStaticTooltip(string strMsgForTooltip)
        {
            // The product name and version form the first line, and the payload forms the second.
            // Each call replaces the whole text.
            ClassEntry.SetNotifyIconText(Resources.ProductName + " " + Resources.Version + Environment.NewLine + strMsgForTooltip);
        }
        /// <summary>
        /// Clean upc code, gets invoked when the form meets its destruction
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // When called from a finalizer, disposing is false, so only the base class cleanup
            // runs.
            if (disposing)
            {
                // If disposing equals true, dispose all 
                // managed resources.
                if (components != null)
                {
                    // components is not set in InitializeComponent, so the null check guards this
                    // call.
                    components.Dispose();
                }
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control intialization function.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmListener
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(163, 39);
            this.Name = "FrmListener";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RenveNex Receiver";
            this.Load += new System.EventHandler(this.FrmListener_Load);
            this.ResumeLayout(false);

        }
        #endregion

    }
}

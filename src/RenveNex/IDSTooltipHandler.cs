/*
 * Shows tray notification popups and reacts to clicks on them. The constructor builds three
 * notifier windows, each with its own background and layout, and stores them in static fields. The
 * Display methods then pick one of them and show the message. DisplayBalloonTooltip picks by
 * message length and by whether ClassEntry.strPopupHeader is set. All of them change settings on
 * shared notifier objects, so each call resets the flags it needs before showing. ContentClick
 * compares the plain notifier's current text with resource strings to decide whether to start the
 * upgrade, open the login form or open Explorer at a file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using System.Management;
using System.Security.Cryptography;


namespace RenveNex
{
    /// <summary>
    /// Builds the shared notifiers, shows messages on them and handles their click events.
    /// </summary>
    public class IDSTooltipHandler
    {

        #region--- Common Declarations ---

        /// <summary>
        /// Plain popup with no title area, used for short headerless messages and for the clickable
        /// popups.
        /// </summary>
        public static TaskbarNotifier objNotifier;
        /// <summary>
        /// Same background as objNotifier, but with a title rectangle so ClassEntry.strPopupHeader
        /// is drawn.
        /// </summary>
        public static TaskbarNotifier ObjNotifierWithHeader;

        /// <summary>
        /// Uses the larger BigPopup background, for long messages whether or not they have a
        /// header.
        /// </summary>
        public static TaskbarNotifier objBigMessageNotifier;
       public static TaskbarNotifier objNotifierforDownArrow;
        /// <summary>
        /// The fields are static, so creating another handler replaces all three notifiers with new
        /// ones that have fresh event subscriptions.
        /// </summary>
        public IDSTooltipHandler()
        {
            objNotifier = new TaskbarNotifier();
            ObjNotifierWithHeader = new TaskbarNotifier();
            objBigMessageNotifier = new TaskbarNotifier();

            // initialize TaskbarNotifier
            objNotifier.SetBackgroundBitmap(RenveNex.Properties.Resources.Popup, Color.Transparent);
            objNotifier.SetCloseBitmap(RenveNex.Properties.Resources.close1, Color.FromArgb(255, 0, 255), new Point(262, 5));
            // A zero-size title rectangle leaves this popup with no title area, so it shows
            // content only.
            objNotifier.TitleRectangle = new Rectangle(0, 0, 0, 0);

            // set the content area rectangle
            objNotifier.ContentRectangle = new Rectangle(60, 0, 200, 65);
            // add event handlers for the clicks on different objects
            objNotifier.TitleClick += new EventHandler(TitleClick);
            objNotifier.ContentClick += new EventHandler(ContentClick);
            objNotifier.CloseClick += new EventHandler(CloseClick);


            // initialize TaskbarNotifier
            ObjNotifierWithHeader.SetBackgroundBitmap(RenveNex.Properties.Resources.Popup, Color.Transparent);
            ObjNotifierWithHeader.SetCloseBitmap(RenveNex.Properties.Resources.close1, Color.FromArgb(255, 0, 255), new Point(262, 5));
            ObjNotifierWithHeader.TitleRectangle = new Rectangle(60, 0, 150, 30);
            // set the content area rectangle
            ObjNotifierWithHeader.ContentRectangle = new Rectangle(60, 5, 200, 65);
            // add event handlers for the clicks on different objects
            ObjNotifierWithHeader.TitleClick += new EventHandler(TitleClick);
            ObjNotifierWithHeader.ContentClick += new EventHandler(ContentClick);
            ObjNotifierWithHeader.CloseClick += new EventHandler(CloseClick);


            // The close button sits further right here (x = 350 rather than 262) to match the
            // wider BigPopup background.
            objBigMessageNotifier.SetBackgroundBitmap(RenveNex.Properties.Resources.BigPopup, Color.Transparent);
            objBigMessageNotifier.SetCloseBitmap(RenveNex.Properties.Resources.close1, Color.FromArgb(255, 0, 255), new Point(350, 5));
            objBigMessageNotifier.TitleRectangle = new Rectangle(40, 0, 200, 30);
            // set the content area rectangle
            objBigMessageNotifier.ContentRectangle = new Rectangle(50, 4, 320, 90);
            // add event handlers for the clicks on different objects
            objBigMessageNotifier.TitleClick += new EventHandler(TitleClick);
            objBigMessageNotifier.ContentClick += new EventHandler(ContentClick);
            objBigMessageNotifier.CloseClick += new EventHandler(CloseClick);


        }

        /// <summary>
        /// Shows a non-clickable message and chooses the window from the header and the message
        /// length, unless the user has turned sync popups off.
        /// </summary>
        public void DisplayBalloonTooltip(string strMsgToPopup)
        {
            // The setting is compared as a string, so the popup is suppressed only when it reads
            // exactly "False".
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetSyncPopUp(Credentials.userID) == "False")
            {
                return;
            }

            // A header leaves less room in the small window, so the length limit is 59 characters
            // instead of 82.
            if (ClassEntry.strPopupHeader != "")
            {
                // For example, a 70-character message with a header goes to the big window. The
                // same message without a header fits the plain one.
                if (strMsgToPopup.Length > 59)
                {
                    objBigMessageNotifier.CloseClickable = true;
                    objBigMessageNotifier.TitleClickable = false;
                    objBigMessageNotifier.ContentClickable = false;
                    objBigMessageNotifier.EnableSelectionRectangle = false;

                    objBigMessageNotifier.KeepVisibleOnMousOver = true;
                    // Reshow notify window if mouse is over it
                    objBigMessageNotifier.ReShowOnMouseOver = true;
                    objBigMessageNotifier.Show(ClassEntry.strPopupHeader, strMsgToPopup, 300, 259200000, 300);
                    // The header is cleared once it has been shown, so the next popup has no
                    // header unless a caller sets it again.
                    ClassEntry.strPopupHeader = "";
                }
                else
                {
                    ObjNotifierWithHeader.CloseClickable = true;
                    ObjNotifierWithHeader.TitleClickable = false;
                    ObjNotifierWithHeader.ContentClickable = false;
                    ObjNotifierWithHeader.EnableSelectionRectangle = false;

                    ObjNotifierWithHeader.KeepVisibleOnMousOver = true;
                    // Reshow notify window if mouse is over it
                    ObjNotifierWithHeader.ReShowOnMouseOver = true;
                    ObjNotifierWithHeader.Show(ClassEntry.strPopupHeader, strMsgToPopup, 300, 259200000, 300);
                    ClassEntry.strPopupHeader = "";
                }
            }
            else
            {
                // Without a header, the small window holds up to 82 characters; anything longer
                // uses the big window with an empty title.
                if (strMsgToPopup.Length > 82)
                {
                    objBigMessageNotifier.CloseClickable = true;
                    objBigMessageNotifier.TitleClickable = false;
                    objBigMessageNotifier.ContentClickable = false;
                    objBigMessageNotifier.EnableSelectionRectangle = false;

                    objBigMessageNotifier.KeepVisibleOnMousOver = true;
                    // Reshow notify window if mouse is over it
                    objBigMessageNotifier.ReShowOnMouseOver = true;
                    objBigMessageNotifier.Show("", strMsgToPopup, 300, 259200000, 300);
                }
                else
                {
                    objNotifier.CloseClickable = true;
                    objNotifier.TitleClickable = false;
                    objNotifier.ContentClickable = false;
                    // Resets the content colour because DisplayUpgradePopup leaves it red on this
                    // same notifier.
                    objNotifier.NormalContentColor = Color.Black;
                    objNotifier.EnableSelectionRectangle = false;

                    objNotifier.KeepVisibleOnMousOver = true;
                    // Reshow notify window if mouse is over it
                    objNotifier.ReShowOnMouseOver = true;
                    objNotifier.Show("", strMsgToPopup, 300, 259200000, 300);
                }

            }            
            // Reached only when a popup was shown; the early return above leaves the flag
            // unchanged.
            ClassEntry.bShowTrayPopup = false;
        }

        /// <summary>
        /// Shows a clickable message on the plain notifier in red, with no check of the sync popup
        /// setting. ContentClick matches its text against Message177 to start the upgrade.
        /// </summary>
        public void DisplayUpgradePopup(string strMsgToPopup)
        {
            objNotifier.CloseClickable = true;
            objNotifier.TitleClickable = true;
            objNotifier.ContentClickable = true;
           
            // These colours stay on the shared plain notifier until the plain and clickable
            // popups set their own again.
            objNotifier.NormalContentColor = Color.Red;
            objNotifier.HoverContentColor = Color.Green;
            objNotifier.NormalTitleColor = Color.Red;
            objNotifier.HoverTitleColor = Color.Red;
            // If the Verdana font cannot be created, the code falls back to Times New Roman at the
            // same size and style.
            try
            {
                objNotifier.HoverContentFont = new Font("Verdana", 8, FontStyle.Bold);
            }
            catch
            {
                objNotifier.HoverContentFont = new Font("Times New Roman", 8, FontStyle.Bold);
            }
            objNotifier.EnableSelectionRectangle = false;

            objNotifier.KeepVisibleOnMousOver = true;
            // Reshow notify window if mouse is over it
            objNotifier.ReShowOnMouseOver = true;

            objNotifier.Show("", strMsgToPopup, 300, 259200000, 300);
          
            ClassEntry.bShowTrayPopup = false;
        }

        /// <summary>
        /// Shows a clickable message on the plain notifier, such as the Message196 text that
        /// ContentClick turns into an Explorer window.
        /// </summary>
        public void DisplayClickablePopup(string strMsgToPopup)
        {
            // Both conditions must hold, so turning sync popups off hides only messages containing
            // Message196. Other clickable messages still appear.
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetSyncPopUp(Credentials.userID) == "False" && strMsgToPopup.Contains(Properties.Resources.Message196))
            {
                return;
            }

            objNotifier.CloseClickable = true;
            objNotifier.TitleClickable = true;
            objNotifier.ContentClickable = true;
            // Only the content colours are set here; the title colours keep whatever the last
            // popup assigned.
            objNotifier.NormalContentColor = Color.Black;
            objNotifier.HoverContentColor = Color.Blue;

            try
            {
                objNotifier.HoverContentFont = new Font("Verdana", 8, FontStyle.Bold);
            }
            catch
            {
                objNotifier.HoverContentFont = new Font("Times New Roman", 8, FontStyle.Bold);
            }
            objNotifier.EnableSelectionRectangle = false;

            objNotifier.KeepVisibleOnMousOver = true;
            // Reshow notify window if mouse is over it
            objNotifier.ReShowOnMouseOver = true;

            objNotifier.Show("", strMsgToPopup, 300, 259200000, 300);

            ClassEntry.bShowTrayPopup = false;
        }
        /// <summary>
        /// Always uses the big window, with no length or settings check, and shows whatever header
        /// is pending, which may be empty.
        /// </summary>
        public void DisplayBigPopup(string strMsgToPopup)
        {
                    objBigMessageNotifier.CloseClickable = true;
                    objBigMessageNotifier.TitleClickable = false;
                    objBigMessageNotifier.ContentClickable = false;
                    objBigMessageNotifier.EnableSelectionRectangle = false;

                    objBigMessageNotifier.KeepVisibleOnMousOver = true;
                    // Reshow notify window if mouse is over it
                    objBigMessageNotifier.ReShowOnMouseOver = true;
                    objBigMessageNotifier.Show(ClassEntry.strPopupHeader, strMsgToPopup, 300, 259200000, 300);
                    // Clears the header for the same reason as in DisplayBalloonTooltip.
                    ClassEntry.strPopupHeader = "";

            ClassEntry.bShowTrayPopup = false;
        }

        
        private void CloseClick(object obj, EventArgs ea)
        {
           
                objNotifier.Close();
           
        }

        // when someone clicks on the title...
        private void TitleClick(object obj, EventArgs ea)
        {
        }

        // when someone clicks on the content area...
        private void ContentClick(object obj, EventArgs ea)
        {
            // Only DisplayUpgradePopup and DisplayClickablePopup set ContentClickable to true. The
            // branch taken depends on which resource text the plain notifier is showing.
            if (objNotifier.ContentText == Properties.Resources.Message177)
            {
                ClassEntry.UpGrade_Click(null, null);
                objNotifier.Close();
            }
            else if (objNotifier.ContentText == Properties.Resources.Message152)
            {
              
                // ShowDialog blocks until the login form closes, and only then is the popup
                // closed.
                FrmLogin frmLoginnow = new FrmLogin();
                frmLoginnow.ShowDialog();
                frmLoginnow = null;
                objNotifier.Close();

            }
            else if (objNotifier.ContentText.Contains(Properties.Resources.Message196))
            {
                // Builds a full path from the explorer root and the stored relative path, then
                // opens Explorer with that item selected.
                TraceWriter.WriteInformativeTrace("Inside view click event");
                string strFullPath;
                // Inserts a separator only when the stored path lacks one. With root "C:\Root",
                // both "\docs\a.txt" and "docs\a.txt" become "C:\Root\docs\a.txt".
                if (ClassEntry.strFullPathToDisplay.StartsWith("\\"))
                {
                    strFullPath = Credentials.RenveNexExplorerPath + ClassEntry.strFullPathToDisplay;
                    TraceWriter.WriteInformativeTrace("File name is 1 : " + strFullPath);
                }
                else
                {
                    string strremoveChar = objNotifier.ContentText.Trim(new char[] { '/' });
                    strFullPath = Credentials.RenveNexExplorerPath + "\\" + ClassEntry.strFullPathToDisplay;
                    string strNewFilePath = ClassEntry.strFoldername;
                    strNewFilePath = ClassEntry.strFullPathToDisplay;
                    TraceWriter.WriteInformativeTrace("NewFilePath temp : " + strNewFilePath);
                }
                TraceWriter.WriteInformativeTrace("File name is : " + strFullPath);
                strFullPath = strFullPath.Trim();
                // Removes embedded NUL characters and surrounding spaces, because they would keep
                // the path from matching an existing file or folder.
                strFullPath = strFullPath.Replace("\0", "");
                if (System.IO.File.Exists(strFullPath))
                {
                    // Quoting the path keeps names with spaces together. The /select switch opens
                    // the parent folder with this item highlighted.
                    string strPath = "/select, \"" + strFullPath + "\"";
                    System.Diagnostics.Process.Start("explorer.exe", strPath);
                }
                else if (System.IO.Directory.Exists(strFullPath))
                {
                    string strPath = "/select, \"" + strFullPath + "\"";
                    System.Diagnostics.Process.Start("explorer.exe", strPath);
                }
                else
                {
                    // When neither a file nor a folder exists at the path, nothing opens and the
                    // path is only logged.
                    TraceWriter.WriteCriticalTrace("File not found : " + strFullPath);
                }


            }

                    
        }

        #endregion Events

      

    }
}

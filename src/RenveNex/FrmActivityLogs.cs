/*
 * Shows the current user's session log files in a borderless dialog, with an operation label, a
 * detail text, the hidden full path and a hidden timestamp key for each file. The constructor
 * fills the list from disk first and then sorts it, descending, on the hidden timestamp column.
 * View and double-click open the selected files, and Delete removes selected and checked files,
 * clears the list and refills it from disk, so the list always shows what is left on disk. The
 * form has no title bar, so it paints its own border and background and is dragged by sending a
 * caption hit to Windows. On screens above 96 DPI, Load and the button paint handlers switch to
 * smaller fonts.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace RenveNex
{
    public class FrmActivityLogs : Form
    {
        /// <summary>
        /// Installed as the ListView's item sorter in the constructor, so changing its SortColumn
        /// or Order and then calling Sort reorders the rows.
        /// </summary>
        ListViewColumnSorter lvwColumnSorter;
        #region Windows Methods

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// These two are sent together by the drag handlers: a left-button press reported on
        /// HT_CAPTION makes Windows start moving the window as if its title bar had been grabbed.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRectRgn
        (
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect    // y-coordinate of lower-right corner
        );

        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        static extern int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int fnCombineMode);

        [DllImport("user32.dll")]
        static extern ushort SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);

        #endregion
        #region Variables

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lstActivity;
        private System.Windows.Forms.ColumnHeader operation;
        private System.Windows.Forms.ColumnHeader lmd;
        private System.Windows.Forms.ColumnHeader fullPath;
        private System.Windows.Forms.Label lblFormCaption;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblNoLogsFound;
        private System.Windows.Forms.PictureBox pbViewLog;
        private System.Windows.Forms.PictureBox pbDeleteLog;
        private System.Windows.Forms.ColumnHeader systemlmd;

        #endregion
        #region Constructor

           /// <summary>
           /// The steps run in a fixed order: InitializeComponent must create lstActivity before
           /// the sorter is attached and before the list is filled, and Sort is called only after
           /// filling, so rows are ordered once, not as each is added.
           /// </summary>
           public FrmActivityLogs()
        {
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            this.lstActivity.ListViewItemSorter = lvwColumnSorter;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.Controls.Add(new TransparentPanel());
            FillActivityDetails();
            // Column 3 holds the yyyyMMddHHmmss key written by getConstant. Because every part has
            // a fixed width, text order and time order agree, and descending order puts the latest
            // write time first.
            lvwColumnSorter.SortColumn = 3;
            lvwColumnSorter.Order = SortOrder.Descending;
            lstActivity.Sort();
        }
        #endregion
        #region Events
        /// <summary>
        /// To draw Border for the form
        /// </summary>
        /// <param name="sender">
        ///             sender is an object that represents the event sender.</param>
        /// <param name="e">
        ///             e is an object that represents the event arguments.</param>
        private void FrmActivityLog_Paint(object sender, PaintEventArgs e)
        {

            // With FormBorderStyle.None there is no system frame, so this one-pixel rectangle
            // drawn over the client area is the only visible border.
            Rectangle rc = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);

            Color borderColors = System.Drawing.ColorTranslator.FromHtml("#909090");
            ControlPaint.DrawBorder(e.Graphics, rc, borderColors, ButtonBorderStyle.Solid);
        }
        /// <summary>
        /// Paints the whole form with a vertical gradient and then draws a 5-pixel band at y = 60
        /// under the caption area. Any drawing exception is swallowed, so a failed paint leaves the
        /// background undrawn instead of closing the form.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
           try
            {

                //The below code to draw the whole background with gradient color from the Top (white) to the Bottom (blue)

                Rectangle rect = new Rectangle(0, 0, ClientSize.Width, this.Height);
                Color colorWhite = System.Drawing.ColorTranslator.FromHtml("#fbfdfe");
                Color fromcolor = System.Drawing.ColorTranslator.FromHtml("#d2e2ee");

                using (LinearGradientBrush brushbackground = new LinearGradientBrush(rect, colorWhite, fromcolor, LinearGradientMode.Vertical)) // 90 degrees
                    e.Graphics.FillRectangle(brushbackground, rect);

                // The band is drawn after the full gradient so it lies on top of it. Moving it
                // means changing only the 60.
                rect = new Rectangle(0, 60, ClientSize.Width, 5);
               colorWhite = System.Drawing.ColorTranslator.FromHtml("#74b6d8");
                fromcolor = System.Drawing.ColorTranslator.FromHtml("#619dcc");

                using (LinearGradientBrush brushbackground = new LinearGradientBrush(rect, colorWhite, fromcolor, LinearGradientMode.Vertical)) // 90 degrees
                    e.Graphics.FillRectangle(brushbackground, rect);

            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Form Events
        /// <summary>
        /// This event handler helps for moving the form with mouse press and drag
        /// </summary>
        /// <param name="sender">
        ///             sender is an object that represents the event sender.</param>
        /// <param name="e">
        ///             e is an object that represents the event arguments.</param>
        private void FrmActivityLog_MouseDown(object sender, MouseEventArgs e)
        {
            // ReleaseCapture has to come first: while the control holds the mouse capture, the
            // fake caption press would not start the system move loop.
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, FrmActivityLogs.WM_NCLBUTTONDOWN, FrmActivityLogs.HT_CAPTION, 0);
            }
        }
        /// <summary>
        /// We r redrawing the componants to form when the form is resized
        /// </summary>
        /// <param name="sender">
        ///             sender is an object that represents the event sender.</param>
        /// <param name="e">
        ///             e is an object that represents the event arguments.</param>
        private void FrmActivityLog_Resize(object sender, EventArgs e)
        {
            // Invalidate repaints the border and gradient at the new size. Without it, the old
            // edges would stay on screen after a resize.
            this.Invalidate();
        }

        #endregion
        #region Custom help methods

        /// <summary>
        /// Fills the Activity Details in the List View
        /// </summary>
        private void FillActivityDetails()
        {
            // An empty string from the lookup means no folder is known for this user. Nothing is
            // listed, and the no-logs label stays hidden.
            string sessionLogPath = PathOfConfigFiles.SessionLogFolderPath(Credentials.userID);
            if (sessionLogPath == "")
            {
                TraceWriter.WriteCriticalTrace("Session Log folder does not exists..!!");
                return;
            }
            DirectoryInfo logs = new DirectoryInfo(sessionLogPath);
            FileInfo[] FilesInside;

            // A known path that does not exist shows the no-logs label. Unlike the empty-folder
            // case, the View and Delete buttons stay enabled.
            if (Directory.Exists(sessionLogPath))
                FilesInside = logs.GetFiles();

            else
            {
                lblNoLogsFound.Visible = true;
                return;
            }
            // Nothing in this form hides the label or re-enables the buttons again, so once an
            // empty folder is seen they stay that way while the form is open.
            if (FilesInside.Count() == 0)
            {
                lblNoLogsFound.Visible = true;
                pbViewLog.Enabled = false;
                pbDeleteLog.Enabled = false;
                return;
            }
            // BeginUpdate/EndUpdate stop redraws while the loop adds rows, so the list is
            // repainted once at the end.
            lstActivity.BeginUpdate();
            foreach (FileInfo file in FilesInside)
            {
                // Files whose names contain none of the operation markers get "" back and are left
                // out. Every row added has four cells in the order 0 operation, 1 detail, 2 full
                // path, 3 timestamp key, and later code reads cells 2 and 3 by index.
                string filename = GetOperationDetails(file.Name, 0);

                if (filename != "")
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = filename;
                    item.SubItems.Add(GetOperationDetails(file.Name, 1));
                    item.SubItems.Add(file.FullName);

                    DateTime midnight = file.LastWriteTime;
                    string objDate = getConstant(midnight);
                    item.SubItems.Add(objDate);

                    lstActivity.Items.Add(item);
                }
            }
            lstActivity.EndUpdate();
        }
        /// <summary>
        /// Builds a fixed-width text key from the year followed by month, day, hour, minute and
        /// second. Each part that has a single digit gets a leading "0", so month 3 gives "03"
        /// while month 11 stays "11". The year is not padded, so the key has 14 digits only for
        /// four-digit years.
        /// </summary>
        private static string getConstant(DateTime objDT)
        {
            string objFormat;
            objFormat = objDT.Year + "";
            // The test looks at the length of the number as text. Only values 0–9 have length 1,
            // so only they are padded.
            if ((objDT.Month + "").Length == 1)
            objFormat = objFormat+"0" + objDT.Month;
            else
                objFormat = objFormat+ "" + objDT.Month;
            if ((objDT.Day + "").Length == 1)
            objFormat = objFormat + "0" + objDT.Day;
            else
                objFormat = objFormat + "" + objDT.Day;
            if ((objDT.Hour + "").Length == 1)
            objFormat = objFormat + "0" + objDT.Hour;
            else
                objFormat = objFormat + "" + objDT.Hour;
            if ((objDT.Minute + "").Length == 1)
            objFormat = objFormat + "0" + objDT.Minute;
            else
                objFormat = objFormat + "" + objDT.Minute;
            if ((objDT.Second + "").Length == 1)
            objFormat = objFormat + "0" + objDT.Second;
            else
                objFormat = objFormat + "" + objDT.Second;
        
            return objFormat;
        }
        private void button1_Click(object sender, EventArgs e)
        {
            FillActivityDetails();
        }

        /// <summary>
        /// Returns whether the file is Sync-Up, Sync-Down, Delete, Sync-Delete, Rename, Sync-Rename
        /// </summary>
        /// <param name="strFileName">
        /// file name
        /// </param>
        /// <param name="index">
        /// Index to differentiate 
        /// </param>
        /// <returns>
        /// Sync Type
        /// </returns>
        private string GetOperationDetails(string strFileName, int index)
        {
            // Contains Sync info ?
            if (strFileName.Contains("Sync-Up") || strFileName.Contains("Sync-Down") ||
                strFileName.Contains("Delete") || strFileName.Contains("Sync-Delete") ||
                strFileName.Contains("Rename") || strFileName.Contains("Sync-Rename"))
            {
                // Out of Box Sync-Up and Out of Box Delete
                string oobType = strFileName.Contains("Out of Box Sync-Up") ? "Out of Box Sync-Up" : strFileName.Contains("Out of Box Delete") ? "Out of Box Delete" : null;
                // A name containing "Out of Box Sync-Up" or "Out of Box Delete" takes this branch.
                // For index 1, removing the phrase and ".txt" and trimming turns "Out of Box
                // Delete abc.txt" into "abc".
                if (oobType != null)
                {
                    // Return type
                    if (index == 0)
                        return (oobType);
                    else
                    {
                        // The Out of Box types contain spaces, so the type is removed as a whole
                        // phrase instead of being split.
                        string returnType = strFileName.Replace(oobType, "");
                        returnType = returnType.Replace(".txt", "");
                        return returnType.Trim();
                    }
                }
                else
                {
                    // All other matching names are split on single spaces: "Sync-Up 42.txt" gives
                    // "Sync-Up" for index 0 and "42" for index 1. Any tokens after the second are
                    // dropped, and a matching name with no space has no second element, so the
                    // index-1 call throws.
                    string[] typeSplit = strFileName.Split(' ');

                    // Sync Type
                    if (index == 0)
                        return typeSplit[0];
                    else
                        return typeSplit[1].Replace(".txt", "");
                }
            }
            else
                return "";
        }
        #endregion

        #region List View Events
/// <summary>
/// Opens each selected row's file, read from hidden column 2, with Process.Start, which hands the
/// path to the program Windows associates with it. Paths that no longer exist are skipped without a
/// message.
/// </summary>
private void lstActivity_DoubleClick(object sender, EventArgs e)
{
    foreach (ListViewItem item in lstActivity.SelectedItems)
    {
        // Gets the SubItem text to get file path.
        string FilePath = item.SubItems[2].Text;

        // If Condition checks whether the file is available or not.
        if (File.Exists(FilePath))
            Process.Start(FilePath);
    }

}
        #endregion
        #region Button Click

        /// <summary>
        /// To close the form
        /// </summary>
        /// <param name="sender">
        ///             sender is an object that represents the event sender.</param>
        /// <param name="e">
        ///             e is an object that represents the event arguments.</param>
        private void pbClose_Click(object sender, EventArgs e)
        {
            // Close runs first so the closing events fire, and Dispose then releases the form and
            // its controls. The instance must not be shown again after this.
            this.Close();
            this.Dispose();
        }


        private void lblFormCaption_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Cursor = Cursors.SizeAll;
                ReleaseCapture();
                // SendMessage does not return until the drag has ended, so the SizeAll cursor
                // lasts for the whole move and is reset afterwards.
                SendMessage(this.Handle, FrmActivityLogs.WM_NCLBUTTONDOWN, FrmActivityLogs.HT_CAPTION, 0);
                this.Cursor = Cursors.Default;
            }
        }

        // This event helps to view the logs
        private void pbViewLog_Click(object sender, EventArgs e)
        {
            // With nothing selected, a message is shown and BringToFront puts this form back on
            // top after the message box closes.
            if (lstActivity.SelectedItems.Count == 0)
            {
                FrmMessagebox.Show(RenveNex.Properties.Resources.Message167, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.BringToFront();
                return;
            }
            foreach (ListViewItem item in lstActivity.SelectedItems)
            {
                // Gets the SubItem text to get activityFilePath
                string activityFilePath = item.SubItems[2].Text;
                // If Condition to check if activity File Path exists
                if (File.Exists(activityFilePath))
                    Process.Start(activityFilePath);
            }
        }

        // This event helps to delete the logs
        private void pbDeleteLog_Click(object sender, EventArgs e)
        {

            // The prompt appears only when there are neither selected nor checked items. If either
            // collection has entries, deletion goes ahead.
            if (lstActivity.SelectedItems.Count == 0 && lstActivity.CheckedItems.Count==0)
            {
                FrmMessagebox.Show(RenveNex.Properties.Resources.Message180, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.BringToFront();
                return;
            }
            // Each file is deleted in its own try block, so one failure is traced and the loop
            // moves on to the rest. Rows are not removed here, because the whole list is rebuilt
            // afterwards.
            foreach (ListViewItem item in lstActivity.SelectedItems)
            {
                try
                {
                    // Gets the SubItem text to get activityFilePath
                    string activityFilePath = item.SubItems[2].Text;
                    // If Condition to check if activity File Path exists
                    if (File.Exists(activityFilePath))
                        File.Delete(activityFilePath);
                }
                catch (Exception)
                {
                    TraceWriter.WriteCriticalTrace("Caught while deleting activity log file1");
                }
            }
            // An item that is both selected and checked was already deleted by the first loop.
            // File.Exists is then false, and the second pass skips it.
            foreach (ListViewItem item in lstActivity.CheckedItems)
            {
                try
                {
                    // Gets the SubItem text to get activityFilePath
                    string activityFilePath = item.SubItems[2].Text;
                    // If Condition to check if activity File Path exists
                    if (File.Exists(activityFilePath))
                        File.Delete(activityFilePath);
                }
                catch (Exception)
                {
                    TraceWriter.WriteCriticalTrace("Caught while deleting activity log file2");
                }
            }
            // Clearing before refilling avoids duplicate rows. The refill re-reads the folder, so
            // deleted files drop out and files that could not be deleted stay listed.
            lstActivity.Items.Clear();
            FillActivityDetails();
            
        }
        /// <summary>
        /// The three button images are used as states: small1 is normal (set in the designer and on
        /// MouseLeave), small2 is shown while the pointer moves over the button, and small3 is
        /// shown while it is pressed.
        /// </summary>
        private void pbViewLog_MouseMove(object sender, MouseEventArgs e)
        {
            pbViewLog.Image = global::RenveNex.Properties.Resources.ide_btn_small2;
        }
        private void pbDeleteLog_MouseMove(object sender, MouseEventArgs e)
        {
            pbDeleteLog.Image = global::RenveNex.Properties.Resources.ide_btn_small2;

        }
        #endregion

        private void FrmActivityLogs_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #region Sorting Feature
        /// <summary>
        /// Sorting Feature
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstActivity_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the visible "Date" header (column 1) sorts by hidden column 3 instead,
            // because its fixed-width timestamp key orders by time, while column 1 holds file-name
            // detail text.
            int column = e.Column;
            if (column == 1)
                column = 3;
            // Determine if clicked column is already the column that is being sorted.
            if (column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                if (column == 1)
                    lvwColumnSorter.SortColumn = 3;
                else
                    lvwColumnSorter.SortColumn = column;
                // Switching to a different column always starts in ascending order. Only a
                // repeated click on the same (mapped) column flips the direction.
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.lstActivity.Sort();
        }
        #endregion
        #region mouseevent delete event
        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;

        }
        #endregion

        #region Font Size Change

        /// <summary>
        /// Draws the "View" caption over the button image at offset (24, 4). The DPI is read from
        /// the form's own Graphics on every paint, and the font is 7 pt above 96 DPI and 10 pt
        /// otherwise.
        /// </summary>
        private void pbViewLog_Paint(object sender, PaintEventArgs e)
        {
            int PPI = 0;
            using (Graphics graphics = this.CreateGraphics())
            {
                PPI = (int)graphics.DpiX;
            }
            if (PPI > 96)
            {
                try
                {
                    using (Font f1 = new Font("Verdana", 7, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("View", f1, Brushes.White, new Point(24, 4));
                    }
                }
                catch
                {
                    // If creating or drawing with Verdana throws, the same text is drawn again in
                    // Times New Roman at the same size and position.
                    using (Font f1 = new Font("Times New Roman", 7, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("View", f1, Brushes.White, new Point(24, 4));
                    }
                }
            }
            else
            {
                try
                {
                    using (Font f1 = new Font("Verdana", 10, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("View", f1, Brushes.White, new Point(24, 4));
                    }
                }
                catch
                {
                    using (Font f1 = new Font("Times New Roman", 10, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("View", f1, Brushes.White, new Point(24, 4));
                    }
                }
            }
        }

        /// <summary>
        /// Works like the View paint handler, but draws "Delete" at offset (19, 4) so the longer
        /// word fits on the same 87-pixel button.
        /// </summary>
        private void pbDeleteLog_Paint(object sender, PaintEventArgs e)
        {
            int PPI = 0;
            using (Graphics graphics = this.CreateGraphics())
            {
                PPI = (int)graphics.DpiX;
            }
            if (PPI > 96)
            {
                try
                {
                    using (Font f1 = new Font("Verdana", 7, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Delete", f1, Brushes.White, new Point(19, 4));
                    }
                }
                catch
                {
                    using (Font f1 = new Font("Times New Roman", 7, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Delete", f1, Brushes.White, new Point(19, 4));
                    }
                }
            }
            else
            {
                try
                {
                    using (Font f1 = new Font("Verdana", 10, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Delete", f1, Brushes.White, new Point(19, 4));
                    }
                }
                catch
                {
                    using (Font f1 = new Font("Times New Roman", 10, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Delete", f1, Brushes.White, new Point(19, 4));
                    }
                }
            }
        }
   

    

        private void pbViewLog_MouseLeave(object sender, EventArgs e)
        {
            pbViewLog.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
        }



        private void pbDeleteLog_MouseLeave(object sender, EventArgs e)
        {
            pbDeleteLog.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
            
        }
        #endregion

        /// <summary>
        /// AutoScaleMode is None, so Windows Forms does not scale this form. Above 96 DPI, this
        /// handler shrinks the fonts by hand instead, while the layout keeps its design-time pixel
        /// sizes.
        /// </summary>
        private void FrmActivityLogs_Load(object sender, EventArgs e)
        {
            int PPI = 0;
            using (Graphics graphics = this.CreateGraphics())
            {
                PPI = (int)graphics.DpiX;
            }
            if (PPI > 96)
            {
                List<Control> controlList = new List<Control>();
                ChangeFontForAllControls(this, controlList);
            }
        }
        /// <summary>
        /// Walks the control tree depth-first and sets every nested control to 7 pt Verdana
        /// Regular, falling back to Times New Roman if creating the font throws. The caption is set
        /// again at every level, so its final font is 10 pt bold Verdana after the outermost call.
        /// </summary>
        private void ChangeFontForAllControls(Control c, List<Control> list)
        {
            foreach (Control control in c.Controls)
            {
                try
                {
                    control.Font = new Font("Verdana", 7, FontStyle.Regular);
                }
                catch
                {
                    control.Font = new Font("Times New Roman", 7, FontStyle.Regular);
                }
                // Recursion is needed because c.Controls holds only direct children, and controls
                // inside containers would otherwise keep their larger fonts.
                if (control.Controls.Count > 0)
                    ChangeFontForAllControls(control, list);
            }
            try
            {
                lblFormCaption.Font = new Font("Verdana", 10, FontStyle.Bold);
            }
            catch
            {
                lblFormCaption.Font = new Font("Verdana", 10, FontStyle.Bold);
            }
        }
     

        private void pbViewLog_MouseDown(object sender, MouseEventArgs e)
        {
            pbViewLog.Image = global::RenveNex.Properties.Resources.ide_btn_small3;
        }

        private void pbDeleteLog_MouseDown(object sender, MouseEventArgs e)
        {
            pbDeleteLog.Image = global::RenveNex.Properties.Resources.ide_btn_small3;
        }

        /// <summary>
        /// The close icon uses the same three states: close1 normal and on leave, close2 on hover,
        /// and close3 while pressed.
        /// </summary>
        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close3;
        }

        private void pbClose_MouseHover(object sender, EventArgs e)
        {
            pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close2;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds non-visual components, so the check
            // keeps the call from running on null. The base call disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler used above. The width-0 columns
        /// "fullPath" (2) and "systemlmd" (3) hold the path and sort key without showing them, and
        /// the borderless, unscaled form setup here is why the code above paints its own frame and
        /// handles dragging and DPI itself.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmActivityLogs));
            this.lstActivity = new System.Windows.Forms.ListView();
            this.operation = new System.Windows.Forms.ColumnHeader();
            this.lmd = new System.Windows.Forms.ColumnHeader();
            this.fullPath = new System.Windows.Forms.ColumnHeader();
            this.systemlmd = new System.Windows.Forms.ColumnHeader();
            this.lblFormCaption = new System.Windows.Forms.Label();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblNoLogsFound = new System.Windows.Forms.Label();
            this.pbViewLog = new System.Windows.Forms.PictureBox();
            this.pbDeleteLog = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbViewLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDeleteLog)).BeginInit();
            this.SuspendLayout();
            // 
            // lstActivity
            // 
            this.lstActivity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.operation,
            this.lmd,
            this.fullPath,
            this.systemlmd});
            this.lstActivity.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstActivity.FullRowSelect = true;
            this.lstActivity.Location = new System.Drawing.Point(22, 72);
            this.lstActivity.Margin = new System.Windows.Forms.Padding(5);
            this.lstActivity.Name = "lstActivity";
            this.lstActivity.Size = new System.Drawing.Size(511, 280);
            this.lstActivity.TabIndex = 0;
            this.lstActivity.UseCompatibleStateImageBehavior = false;
            this.lstActivity.View = System.Windows.Forms.View.Details;
            this.lstActivity.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstActivity_ColumnClick);
            this.lstActivity.DoubleClick += new System.EventHandler(this.lstActivity_DoubleClick);
            // 
            // operation
            // 
            this.operation.Text = "Logs";
            this.operation.Width = 250;
            // 
            // lmd
            // 
            this.lmd.Text = "Date";
            this.lmd.Width = 255;
            // 
            // fullPath
            // 
            this.fullPath.Text = "Full ";
            this.fullPath.Width = 0;
            // 
            // systemlmd
            // 
            this.systemlmd.Width = 0;
            // 
            // lblFormCaption
            // 
            this.lblFormCaption.AutoSize = true;
            this.lblFormCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblFormCaption.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFormCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblFormCaption.Location = new System.Drawing.Point(17, 20);
            this.lblFormCaption.Name = "lblFormCaption";
            this.lblFormCaption.Size = new System.Drawing.Size(105, 18);
            this.lblFormCaption.TabIndex = 5;
            this.lblFormCaption.Text = "Activity Log";
            this.lblFormCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblFormCaption_MouseDown);
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;
            this.pbClose.Location = new System.Drawing.Point(527, 18);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(9, 10);
            this.pbClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 8;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            this.pbClose.MouseHover += new System.EventHandler(this.pbClose_MouseHover);
            // 
            // lblNoLogsFound
            // 
            this.lblNoLogsFound.AutoSize = true;
            this.lblNoLogsFound.BackColor = System.Drawing.Color.Transparent;
            this.lblNoLogsFound.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoLogsFound.ForeColor = System.Drawing.Color.Red;
            this.lblNoLogsFound.Location = new System.Drawing.Point(12, 358);
            this.lblNoLogsFound.Name = "lblNoLogsFound";
            this.lblNoLogsFound.Size = new System.Drawing.Size(89, 13);
            this.lblNoLogsFound.TabIndex = 9;
            this.lblNoLogsFound.Text = "No logs found!";
            this.lblNoLogsFound.Visible = false;
            // 
            // pbViewLog
            // 
            this.pbViewLog.BackColor = System.Drawing.Color.Transparent;
            this.pbViewLog.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
            this.pbViewLog.Location = new System.Drawing.Point(340, 361);
            this.pbViewLog.Name = "pbViewLog";
            this.pbViewLog.Size = new System.Drawing.Size(87, 27);
            this.pbViewLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbViewLog.TabIndex = 10;
            this.pbViewLog.TabStop = false;
            this.pbViewLog.Click += new System.EventHandler(this.pbViewLog_Click);
            this.pbViewLog.Paint += new System.Windows.Forms.PaintEventHandler(this.pbViewLog_Paint);
            this.pbViewLog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbViewLog_MouseDown);
            this.pbViewLog.MouseLeave += new System.EventHandler(this.pbViewLog_MouseLeave);
            this.pbViewLog.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbViewLog_MouseMove);
            // 
            // pbDeleteLog
            // 
            this.pbDeleteLog.BackColor = System.Drawing.Color.Transparent;
            this.pbDeleteLog.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
            this.pbDeleteLog.Location = new System.Drawing.Point(446, 361);
            this.pbDeleteLog.Name = "pbDeleteLog";
            this.pbDeleteLog.Size = new System.Drawing.Size(87, 27);
            this.pbDeleteLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbDeleteLog.TabIndex = 11;
            this.pbDeleteLog.TabStop = false;
            this.pbDeleteLog.Click += new System.EventHandler(this.pbDeleteLog_Click);
            this.pbDeleteLog.Paint += new System.Windows.Forms.PaintEventHandler(this.pbDeleteLog_Paint);
            this.pbDeleteLog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbDeleteLog_MouseDown);
            this.pbDeleteLog.MouseLeave += new System.EventHandler(this.pbDeleteLog_MouseLeave);
            this.pbDeleteLog.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbDeleteLog_MouseMove);
            // 
            // FrmActivityLogs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(552, 400);
            this.Controls.Add(this.pbDeleteLog);
            this.Controls.Add(this.pbViewLog);
            this.Controls.Add(this.lblNoLogsFound);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.lblFormCaption);
            this.Controls.Add(this.lstActivity);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmActivityLogs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Activity Logs";
            this.Load += new System.EventHandler(this.FrmActivityLogs_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmActivityLog_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmActivityLog_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmActivityLogs_MouseMove);
            this.Resize += new System.EventHandler(this.FrmActivityLog_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbViewLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDeleteLog)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

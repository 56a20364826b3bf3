/*
 * Shows the stored versions of one file in a borderless, draggable window and acts on clicks in
 * the grid. The path given to the constructor is kept in strSelectedFilePath and read by both
 * click actions and by the Load handler. Clicking column 3 builds a remote path and an argument
 * string and runs them through EVSAPI.ExecuteEvsExe. When that output reports a connection, it
 * also sets a tray message and posts a JSON notification. Clicking column 4 passes the path and
 * version to EVSAPI.FileVersionDownload. The remaining handlers paint the background and border,
 * swap the close-button images and shrink fonts above 96 DPI.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Management;
using System.IO;
using System.Collections.Generic;

namespace RenveNex
{
	public partial class frmFileVersionList : Form
	{
        /// <summary>
        /// Set once by the constructor and read afterward by the Load handler and both click
        /// actions.
        /// </summary>
        private string strSelectedFilePath = "";

        public frmFileVersionList(string SelectedFilePath)
		{
            strSelectedFilePath = SelectedFilePath;
			InitializeComponent();
            // ResizeRedraw repaints the whole form on resize, so the gradient and border are
            // redrawn to the new size instead of only in the newly exposed strips.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.Controls.Add(new TransparentPanel());
            // The grid raises SortCompare only for rows it holds itself, not when it is
            // data-bound, so this comparer works only if rows are added directly.
            DataGridView_FileVersion.SortCompare += new DataGridViewSortCompareEventHandler(customSortCompare);
		}
        /// <summary>
        /// The Version column is ordered by the integer value of the cells, so "10" sorts after
        /// "9" rather than before it as text would. Other columns keep the grid's own order.
        /// </summary>
        private void customSortCompare(Object sender, DataGridViewSortCompareEventArgs e)
            {
                if (e.Column.Index != 0)
                    return;
                // int.Parse throws on empty or non-integer text, so every Version cell must hold a
                // whole number. For "9" and "10", 9.CompareTo(10) is negative and 9 sorts first.
                int a = int.Parse(e.CellValue1.ToString());
                int b = int.Parse(e.CellValue2.ToString());
                e.SortResult = a.CompareTo(b);
                e.Handled = true;
            }


        private void DataGridView_FileVersion_MouseMove(object sender, MouseEventArgs e)
        {
            // Columns 3 and 4 are Make current and Download. The else branch resets only a hand
            // cursor and leaves any other cursor in place.
            if (this.DataGridView_FileVersion.HitTest(e.X, e.Y).ColumnIndex == 3 ||
                this.DataGridView_FileVersion.HitTest(e.X, e.Y).ColumnIndex == 4)
                this.DataGridView_FileVersion.Cursor = Cursors.Hand;
            else if (this.DataGridView_FileVersion.Cursor == Cursors.Hand)
                this.DataGridView_FileVersion.Cursor = Cursors.Default;
        }



        private void DataGridView_FileVersion_CellClick(object sender, DataGridViewCellEventArgs e)
        {  
            // A click on the column header gives RowIndex -1 and is ignored, so header clicks only
            // sort.
            if (e.RowIndex < 0)
                return;

            string Current_userID = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID();
            // The user ID comes from common settings, while the password is looked up by
            // Credentials.userID. Both go to ExecuteEvsExe.
            string Current_Password = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetPassword(Credentials.userID);

            if (e.ColumnIndex == 3)
            {
                // Reads the selected row rather than e.RowIndex. With FullRowSelect and
                // MultiSelect off, the clicked row is the single selected row. An empty cell does
                // nothing.
                if (DataGridView_FileVersion.SelectedRows[0].Cells[3].Value.ToString() != "")
                {
                    Cursor = Cursors.WaitCursor;
                    UseWaitCursor = true;

                    string strTempFileName = null;
                    // A file under the explorer path becomes relative to it with forward slashes.
                    // For example, with the explorer path "D:\X", the file "D:\X\a\b.txt" becomes
                    // "a/b.txt".
                    if (strSelectedFilePath.Contains(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID)))
                    {
                        strTempFileName = strSelectedFilePath.Replace(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID) + "\\", "");
                        strTempFileName = strTempFileName.Replace("\\", "/");
                    }
                    else
                    {
                        // Any other file keeps its full path. "C:\a\b.txt" becomes "C/a/b.txt" and
                        // then "<Message217>/<machine name>/C/a/b.txt".
                        strTempFileName = strSelectedFilePath;
                        strTempFileName = strTempFileName.Replace("\\", "/");
                        strTempFileName = strTempFileName.TrimEnd();
                        strTempFileName = strTempFileName.Replace(":", "");
                        strTempFileName = Properties.Resources.Message217 + "/" + Environment.MachineName + "/" + strTempFileName;
                    }



                    string strEncryptionKey = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptionKey(Current_userID);
                    // The key file "enc" is written to the user's app data folder before the call
                    // and removed after ExecuteEvsExe returns.
                    System.IO.File.WriteAllLines(PathOfConfigFiles.ApplicationdataFolder + Current_userID + "\\enc", new string[] { strEncryptionKey }); 

                    // The version in column 0 is the make-current value. The target is
                    // user@server::ibackup/ followed by the path in quotes, which keeps spaces
                    // inside one argument.
                    string arguments = " --xml-output --encode --make-current=" + DataGridView_FileVersion.SelectedRows[0].Cells[0].Value.ToString() + " --password-file=" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID) + " --pvt-key=" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(Credentials.userID) + " --port=" + Credentials.PortNumber + " " + Current_userID + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/\"" + strTempFileName +"\"";
                    
                    string strOutputResult =EVSAPI.ExecuteEvsExe(Current_userID, Current_Password, arguments );
                   
                    File.Delete(PathOfConfigFiles.ApplicationdataFolder + Current_userID + "\\enc");
                    TraceWriter.WriteInformativeTrace("DataGridView_FileVersion_CellClick,strOutputResult: \n" + strOutputResult);
                    // Success is judged only by "CONNECTION ESTABLISHED" appearing anywhere in the
                    // output, compared in upper case. Any other reply skips the tray message and
                    // notification, but the form still closes.
                    if (strOutputResult.ToUpper().Contains("CONNECTION ESTABLISHED"))
                    {
                        Cursor = Cursors.Default;
                        UseWaitCursor = false;
                        // Hiding takes the window off screen while the notification is posted. The
                        // Close below then ends the form.
                        Hide();

                        string strMessage = "Made version " + DataGridView_FileVersion.SelectedRows[0].Cells[0].Value.ToString() + " as current version for the file " + strTempFileName;
                        
                        // These static fields hand the text and a show flag to ClassEntry, outside
                        // this form.
                        ClassEntry.strTrayMsgForPopup = strMessage;
                        ClassEntry.bShowTrayPopup = true;
                        
                        // The notification PATH is the local path, a colon and the version, e.g.
                        // "C:\a.txt:3", escaped for JSON. UID is the host id with "fvc" appended.
                        string strPNSFvc = "{\"UID\":\"" + ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetHostIdForNotification(Credentials.userID) + "fvc" + "\"" + "," + "\"TOPIC\":\"" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID() + "\"" + "," + "\"ID\":\"1013\"" + "," + "\"PATH\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(strSelectedFilePath) + ":" + DataGridView_FileVersion.SelectedRows[0].Cells[0].Value.ToString() + "\"" + "}";
                        IDSScriptCallHandler ScriptCallHandler = new IDSScriptCallHandler();
                        // Posts the JSON built above, which carries the local path and the chosen
                        // version.
                        ScriptCallHandler.ScriptPostForSetVersionPNS(strPNSFvc);
                    }
                    Cursor = Cursors.Default;
                    UseWaitCursor = false;
                    Close();
                }
            }
            else if (e.ColumnIndex == 4)
            {
                    EVSAPI ApiCalls = new EVSAPI();
                    // The form closes only when the download call returns true. On false it stays
                    // open for another try.
                    if (ApiCalls.FileVersionDownload(strSelectedFilePath, DataGridView_FileVersion.SelectedRows[0].Cells[0].Value.ToString(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID(), ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID)))
                    {
                        Close();
                    }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // For a borderless form, Height equals ClientSize.Height, so the gradient fills
                // the whole client area.
                Rectangle window = new Rectangle(0, 0, this.ClientSize.Width, this.Height);
                Color startColor = ColorTranslator.FromHtml("#fbfdfe");
                Color endColor = ColorTranslator.FromHtml("#d2e2ee");
                using (LinearGradientBrush brush = new LinearGradientBrush(window, startColor, endColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, window);
                }

                // Draws a 4-pixel band starting at y 70, above the grid, which starts at y 87.
                window = new Rectangle(0, 70, this.ClientSize.Width, 4);
                startColor = ColorTranslator.FromHtml("#74b6d8");
                endColor = ColorTranslator.FromHtml("#619dcc");
                using (LinearGradientBrush brushtop = new LinearGradientBrush(window, startColor, endColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brushtop, window);
                }
            }
            catch (Exception)
            {
            }
        }

        private void frmFileVersionList_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Rectangle isolationLine = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
                Color isolationBorder = ColorTranslator.FromHtml("#909090");
                // DrawBorder draws a one-pixel solid line along the client edges. The form has no
                // border style, so this line is its only outline.
                ControlPaint.DrawBorder(e.Graphics, isolationLine, isolationBorder, ButtonBorderStyle.Solid);
            }
            catch (Exception)
            {
            }
        }

        // Form drag
        private void frmFileVersionList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                // Releasing capture first frees the mouse. WM_NCLBUTTONDOWN with HT_CAPTION then
                // makes Windows treat the press as a title-bar press and start its own move of the
                // form.
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void frmFileVersionList_Resize(object sender, EventArgs e)
        {
            // Invalidate queues a repaint so the background and border match the new size.
            this.Invalidate();
        }

        // Mouse drag
        private void lblPrefernceHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Cursor = Cursors.SizeAll;
                ReleaseCapture();
                // SendMessage does not return until the drag ends, so the SizeAll cursor shows for
                // the whole move and is reset afterward.
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                this.Cursor = Cursors.Default;
            }
        }

        private void frmFileVersionList_MouseMove(object sender, MouseEventArgs e)
        {
            // Any mouse move over the form's own surface sets the close2 image. Moves over child
            // controls do not raise this event.
            this.pbClose.Image = Properties.Resources.ide_ico_close2;
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmFileVersionList_Load(object sender, EventArgs e)
        {
            // Make current is hidden for files outside Credentials.RenveNexExplorerPath. The click
            // handler checks a different path, from GetBrivedorExplorerPath.
            if(!strSelectedFilePath.Contains(Credentials.RenveNexExplorerPath))
            {
                DataGridView_FileVersion.Columns[3].Visible = false;
            }
            int dpiX = 0;
            using (Graphics g = this.CreateGraphics())
            {
                // 96 DPI is 100% scaling. AutoScaleMode is None, so the form never rescales itself
                // and only the smaller fonts below compensate.
                dpiX = (int)g.DpiX;
            }
            if (dpiX > 96)
            {
                List<Control> list = new List<Control>();
                ChangeFontForAllControls(this, list);
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and sets 7-point Verdana on every control. If
        /// building that font throws, it falls back to Times New Roman.
        /// </summary>
        private void ChangeFontForAllControls(Control c, List<Control> list)
        {
            foreach (Control ctl in c.Controls)
            {
                try
                {
                    ctl.Font = new System.Drawing.Font("Verdana", 7F, FontStyle.Regular);
                }
                catch
                {
                    ctl.Font = new System.Drawing.Font("Times New Roman", 7F, FontStyle.Regular);
                }
                if (ctl.Controls.Count > 0)
                {
                    ChangeFontForAllControls(ctl, list);
                }
            }
            try
            {
                // Runs after the loop, so the header ends at 10-point bold instead of the 7 points
                // the loop gave it. Recursive calls also run this line.
                lblPrefernceHeader.Font = new System.Drawing.Font("Verdana", 10F, FontStyle.Bold);
            }
            catch
            {
                lblPrefernceHeader.Font = new System.Drawing.Font("Times New Roman", 10F, FontStyle.Bold);
            }
        }
        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            // While pressed the close button shows close3. Hover shows close2, and leaving
            // restores close1, the designer's starting image.
            this.pbClose.Image = Properties.Resources.ide_ico_close3;
        }

        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            this.pbClose.Image = Properties.Resources.ide_ico_close1;
        }

        private void pbClose_MouseHover(object sender, EventArgs e)
        {
            this.pbClose.Image = Properties.Resources.ide_ico_close2;
        }

    }
}

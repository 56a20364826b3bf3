/*
 * Shows a borderless dialog in one of two modes: a first-time user chooses a default or a private
 * encryption key, or a returning user enters an existing private key, which is checked against a
 * web API. The constructor picks which of two overlapping panels is shown and shrinks the form for
 * the returning-user mode. buttonOk_Click, reached by clicking OK or by pressing Enter in the last
 * key box, validates the input and either shows an error or closes the form. The caller reads the
 * outcome from strEncType, strEncKey and isEncSet after the form closes. The other handlers paint
 * the custom look, swap button images, shrink fonts on high-DPI screens and let the window be
 * dragged by its body.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using RenveNex.Properties;
#endregion

namespace RenveNex
{
    public partial class frmEncryptionPassword : Form
    {
        #region Declarations
        /// <summary>
        /// Used with ReleaseCapture by the MouseDown handlers to start a window drag, since the
        /// form has no border or title bar.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Sent with HT_CAPTION so that Windows treats a press on the form's body as a press on its
        /// caption and begins the normal move loop.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        #region Region APIs
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );

        [DllImport("gdi32.dll", EntryPoint = "CreateRectRgn")]
        public static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        static extern int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int fnCombineMode);

        [DllImport("user32.dll")]
        static extern ushort SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);
        #endregion

        /// <summary>
        /// These public fields carry the inputs and results of the dialog; the caller reads
        /// strEncType, strEncKey and isEncSet after the form closes.
        /// </summary>
        public string userID = "";
        public string password = "";
        public string strServerAddress = "";
        /// <summary>
        /// Set true only after the server accepts a returning user's key; the first-time paths
        /// leave it false.
        /// </summary>
        public bool isEncSet = false;
        public string strEncKey = "";
        public string strEncType = "";
        public string webApiServer = "";

        int panel = 0;
        #endregion

        #region ConstructDestruct
        /// <summary>
        /// iPanel equal to 1 selects the first-time panel, and any other value selects the
        /// returning-user panel.
        /// </summary>
        public frmEncryptionPassword(string strUserName, string strPassword, int iPanel, string serverAddress, string strWebApiServer)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            userID = strUserName;
            password = strPassword;
            strServerAddress = serverAddress;
            webApiServer = strWebApiServer;
            isEncSet = false;
            strEncKey = "";

            if (iPanel == 1)
            {
                panelFirstTime.Visible = true;
                panelRegular.Visible = false;
                lblFormCaption.Text = Properties.Resources.Message237;
            }
            else
            {
                // The regular panel is shorter than the first-time panel, so the OK button, the
                // form and the error label move up by 80 pixels. The OK button goes from y 222 to
                // 142 and the form height from 260 to 180, still below the regular panel's bottom
                // edge at 32 + 95 = 127.
                int delta = 77 + 3;
                panelFirstTime.Visible = false;
                panelRegular.Visible = true;
                lblFormCaption.Text = Properties.Resources.ProductName;

                this.buttonOk.Top = this.buttonOk.Top - (delta);
                this.Height -= (delta);
                // The error label is aligned with the moved button so that both sit on the same
                // row.
                this.lblErrorMsg.Top = buttonOk.Top;
            }

            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.Controls.Add(new TransparentPanel());
        }
        #endregion
        #region Implementation
        /// <summary>
        /// Reads the horizontal DPI from a temporary Graphics. Above 96 (for example, 120 at 125%
        /// scaling), every font is shrunk, because AutoScaleMode is None and the layout is not
        /// scaled.
        /// </summary>
        private void frmEncryptionPassword_Load(object sender, EventArgs e)
        {
            int dpiValue = 0;
            using (Graphics g = this.CreateGraphics())
            {
                dpiValue = (int)g.DpiX;
            }
            if (dpiValue > 96)
            {
                List<Control> list = new List<Control>();
                ChangeFontForAllControls(this, list);
            }

            // Only the first form in Application.OpenForms is brought to the front. Both branches
            // stop the loop after it, and the call is marshalled with Invoke when that form
            // belongs to another thread.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.InvokeRequired)
                {
                    frm.Invoke((ThreadStart)(() => frm.BringToFront()));
                    break;
                }
                else
                {
                    frm.BringToFront();
                }
                break;
            }
        }
        /// <summary>
        /// Walks the control tree depth first, giving every control a 7-point regular font and
        /// falling back to Times New Roman if creating the Verdana font throws. Each call then sets
        /// the caption to 10-point bold, so the top-level call, which finishes last, leaves the
        /// caption larger than the rest.
        /// </summary>
        private void ChangeFontForAllControls(Control c, List<Control> list)
        {
            foreach (Control ctl in c.Controls)
            {
                #region Change fonts
                try
                {
                    ctl.Font = new Font("Verdana", 7, FontStyle.Regular);
                }
                catch
                {
                    ctl.Font = new Font("Times New Roman", 7, FontStyle.Regular);
                }
                #endregion
                if (ctl.Controls.Count > 0)
                {
                    ChangeFontForAllControls(ctl, list);
                }
            }
            try
            {
                lblFormCaption.Font = new Font("Verdana", 10, FontStyle.Bold);
            }
            catch
            {
                lblFormCaption.Font = new Font("Times New Roman", 10, FontStyle.Bold);
            }
        }
        /// <summary>
        /// Draws a one-pixel grey outline around the client area, which stands in for the border
        /// that FormBorderStyle.None removes.
        /// </summary>
        private void frmEncryptionPassword_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            Color color;
            color = System.Drawing.ColorTranslator.FromHtml("#909090");
            ControlPaint.DrawBorder(e.Graphics, rect, color, ButtonBorderStyle.Solid);
        }
        /// <summary>
        /// Fills the whole form with a light vertical gradient and then paints a 4-pixel blue band
        /// from y 40 to 44 as a divider under the caption.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width, this.Height);
            Color startColor;
            Color endColor;
            startColor = System.Drawing.ColorTranslator.FromHtml("#fbfdfe");
            endColor = System.Drawing.ColorTranslator.FromHtml("#d2e2ee");
            using (LinearGradientBrush brush =
                 new LinearGradientBrush(rect, startColor, endColor,
                 LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, rect);
            }

            rect = new Rectangle(0, 40, this.ClientSize.Width, 4);
            startColor = System.Drawing.ColorTranslator.FromHtml("#74b6d8");
            endColor = System.Drawing.ColorTranslator.FromHtml("#619dcc");
            using (LinearGradientBrush brush =
                 new LinearGradientBrush(rect, startColor, endColor,
                 LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }
        /// <summary>
        /// SendMessage does not return until the drag ends, so the SizeAll cursor shows only while
        /// the window is being moved.
        /// </summary>
        private void frmEncryptionPassword_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Cursor = Cursors.SizeAll;
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                this.Cursor = Cursors.Default;
            }
        }
        #region Ok and Cancel Handlers
        private void pbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void rbUser_Click(object sender, EventArgs e)
        {
            EnableDisableControls(2);
        }
        private void rbDefault_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Index 1 enables the default-key text and disables the private-key labels and boxes, and
        /// index 2 does the reverse. Any other index changes nothing.
        /// </summary>
        private void EnableDisableControls(int index)
        {
            if (index == 1)
            {
                this.lblUserEncInfo.Enabled = false;
                this.lblDefaultInfo.Enabled = true;

                this.lblEnc1.Enabled = false;
                this.lblEnc2.Enabled = false;

                this.tbEnc1.Enabled = false;
                this.tbEnc2.Enabled = false;
            }
            else if (index == 2)
            {
                this.lblDefaultInfo.Enabled = false;
                this.lblUserEncInfo.Enabled = true;

                this.lblEnc1.Enabled = true;
                this.lblEnc2.Enabled = true;

                this.tbEnc1.Enabled = true;
                this.tbEnc2.Enabled = true;
            }
        }

        /// <summary>
        /// The OK image is disabled first so that a second click cannot start another run while
        /// this one is working. Every failure path enables it again and restores the normal image,
        /// which buttonOk_MouseDown had replaced with the pressed image.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            lblErrorMsg.Visible = false;
            buttonOk.Enabled = false;

            if (panelFirstTime.Visible)
            {
                TraceWriter.WriteInformativeTrace("First time user for enc key");
                // When rbDefault is not checked, including when neither radio button has been
                // chosen yet, the private-key path below is taken.
                if (rbDefault.Checked)
                {
                    TraceWriter.WriteInformativeTrace("setting default encryption key for this account");
                    // The default choice stores an empty key and leaves isEncSet false; the caller
                    // registers the chosen type with the server.
                    this.strEncType = "DEFAULT";
                    this.strEncKey = "";

                    this.Close();
                }
                else
                {
                    // The checks run in order on the trimmed text: empty, then mismatch, then
                    // length under 4, then length over 255. For example, "abc" passes the first
                    // two and is rejected as too short, while any length from 4 to 255 is
                    // accepted.
                    if (String.IsNullOrEmpty(tbEnc1.Text.Trim()) || String.IsNullOrEmpty(tbEnc2.Text.Trim()))
                    {
                        this.lblErrorMsg.Text = Properties.Resources.Message239;
                        this.lblErrorMsg.Visible = true;
                        buttonOk.Enabled = true;
                        this.buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
                        return;
                    }
                    if (this.tbEnc1.Text.Trim() != this.tbEnc2.Text.Trim())
                    {
                        this.lblErrorMsg.Text = Properties.Resources.Message238;
                        this.lblErrorMsg.Visible = true;
                        buttonOk.Enabled = true;
                        this.buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
                        // On a mismatch, all three key boxes are cleared so that both entries must
                        // be typed again.
                        tbEnc1.Text = "";
                        tbEnc2.Text = "";
                        tbEnc3.Text = "";
                        return;
                    }
                    if (this.tbEnc1.Text.Trim().Length < 4)
                    {
                        this.lblErrorMsg.Text = Properties.Resources.Message241;
                        this.lblErrorMsg.Visible = true;
                        buttonOk.Enabled = true;
                        this.buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small1;

                        return;
                    }
                    if (this.tbEnc1.Text.Trim().Length > 255)
                    {
                        this.lblErrorMsg.Text = Properties.Resources.Message240;
                        this.lblErrorMsg.Visible = true;
                        buttonOk.Enabled = true;
                        this.buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
                        return;
                    }

                    this.strEncType = "PRIVATE";
                    // The stored key is the trimmed text, as checked above and as a returning user's
                    // key is sent for validation. So " ab cd " is stored as "ab cd".
                    this.strEncKey = this.tbEnc1.Text.Trim();
                    this.Close();
                }
            }
            else
            {
                TraceWriter.WriteInformativeTrace("Not the first time user for enc key");
                // The returning-user key goes through the same empty and length checks as a new
                // key before any call to the server.
                if (String.IsNullOrEmpty(tbEnc3.Text.Trim()))
                {
                    this.lblErrorMsg.Text = Properties.Resources.Message239;
                    this.lblErrorMsg.Visible = true;
                    this.buttonOk.Enabled = true;
                    this.buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
                    return;
                }
                if (tbEnc3.Text.Trim().Length < 4)
                {
                    this.lblErrorMsg.Text = Properties.Resources.Message241;
                    this.lblErrorMsg.Visible = true;
                    buttonOk.Enabled = true;
                    this.buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
                    return;
                }
                if (this.tbEnc3.Text.Trim().Length > 255)
                {
                    this.lblErrorMsg.Text = Properties.Resources.Message240;
                    this.lblErrorMsg.Visible = true;
                    buttonOk.Enabled = true;
                    this.buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
                    return;
                }

                // The server call below runs on the UI thread, so the wait cursor is set first and
                // the form does not respond until the reply arrives.
                UseWaitCursor = true;
                this.Cursor = Cursors.WaitCursor;
                
                TraceWriter.WriteInformativeTrace("Validating private encryption key for this account");

                IDSScriptCallHandler objIDSScriptCallHandler = new IDSScriptCallHandler();

                // The credentials sent are taken from Credentials.userID and Credentials.password,
                // not from this form's userID and password fields, together with the trimmed key
                // and the web API address given to the constructor.
                string strOutput = objIDSScriptCallHandler.ScriptPostValidatePrivateKey(Credentials.userID, Credentials.password, this.tbEnc3.Text.Trim(),webApiServer);

                TraceWriter.WriteInformativeTrace("Output from Encryption validation is : " + strOutput);

                string strStatus = "";
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                // A reply without any "<" cannot be XML, so it is logged and treated as FAIL
                // without trying to parse it.
                if (strOutput.Contains("<"))
                {
                    try
                    {
                        xmlDoc.LoadXml(strOutput);
                        // The status is the first attribute of the first "tree" element. A reply
                        // that is not well-formed XML, a missing element or an element without
                        // attributes throws, and this is logged as FAIL.
                        strStatus = xmlDoc.SelectNodes("//tree")[0].Attributes[0].Value.ToString();
                    }
                    catch (Exception Ex)
                    {
                        TraceWriter.WriteFailureTrace("Exception in Private key result : " + Environment.NewLine + Ex.Message + Environment.NewLine + Ex.StackTrace);
                        strStatus = "FAIL";
                    }
                }
                else
                {
                    TraceWriter.WriteFailureTrace("Private key result dont contain tags: " + strOutput);
                    strStatus = "FAIL";
                }
                // Only the exact status "SUCCESS" accepts the key and closes the form. Any other
                // value, including FAIL, clears the result fields and all key boxes and shows a
                // fixed error message.
                if (strStatus == "SUCCESS")
                {
                    this.isEncSet = true;
                    this.strEncKey = this.tbEnc3.Text.Trim();
                    this.UseWaitCursor = false;
                    Close();
                }
                else
                {

                    this.isEncSet = false;
                    this.strEncKey = "";
                    this.lblErrorMsg.Text = "Incorrect encryption key. Try again.";
                    this.lblErrorMsg.Visible = true;
                    this.buttonOk.Enabled = true;
                    this.buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
                    this.UseWaitCursor = false;
                    this.Cursor = Cursors.Default;
                    this.tbEnc1.Text = "";
                    this.tbEnc2.Text = "";
                    this.tbEnc3.Text = "";
                }
            }
        }
        /// <summary>
        /// Turns any text that begins with "connection established" into "SUCCESS" and returns all
        /// other text unchanged. For example, "connection established to host" gives "SUCCESS",
        /// while "timeout" gives "timeout".
        /// </summary>
        public static string ParseReturnVal(string outPutResult)
        {
            if (outPutResult.StartsWith("connection established"))
            {
                return "SUCCESS";
            }
            else
            {
                return outPutResult;
            }
        }
        #endregion
        #region Mouse Enter and Leave
        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;
        }

        /// <summary>
        /// Sets the hover image on every mouse move over the button. MouseLeave restores the normal
        /// image, and MouseDown sets the pressed image.
        /// </summary>
        private void buttonOk_MouseMove(object sender, MouseEventArgs e)
        {
            buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small2;
        }

        private void buttonOk_MouseLeave(object sender, EventArgs e)
        {
            buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
        }
        #endregion

        #region Drag & Mouse Down
        /// <summary>
        /// The caption label and both panels repeat the form's drag handling because mouse presses
        /// on child controls do not reach the form's own MouseDown handler.
        /// </summary>
        private void lblFormCaption_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Cursor = Cursors.SizeAll;
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                this.Cursor = Cursors.Default;
            }
        }
        private void panelRegular_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Cursor = Cursors.SizeAll;
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                this.Cursor = Cursors.Default;
            }
        }
        private void panelFirstTime_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Cursor = Cursors.SizeAll;
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region TextBox Handling on Enter
        /// <summary>
        /// Enter (character 13) in the confirm box submits the form. buttonOk_Click ignores its
        /// sender and event arguments, so passing null is acceptable. tbEnc1 has no such handler,
        /// so Enter there does nothing.
        /// </summary>
        private void tbEnc2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13) // enter key
            {
                this.buttonOk_Click(null, null);
            }
        }

        /// <summary>
        /// Choosing the default key clears both private-key boxes before disabling them, so text
        /// typed earlier cannot carry over if the user switches back.
        /// </summary>
        private void rbDefault_Click(object sender, EventArgs e)
        {
            tbEnc1.Text = "";
            tbEnc2.Text = "";
            EnableDisableControls(1);
        }
        private void tbEnc3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13) // enter key
            {
                this.buttonOk_Click(null, null);
            }
        }
        #endregion

        #region Other events..
        /// <summary>
        /// The OK image carries no text, so "OK" is drawn in white at offset (32, 4) each time the
        /// button paints. The size is 7 points above 96 DPI and 10 points otherwise, with the same
        /// Verdana-to-Times New Roman fallback used for the form's fonts.
        /// </summary>
        private void buttonOk_Paint(object sender, PaintEventArgs e)
        {
            int dpiValue = 0;
            using (Graphics g = this.CreateGraphics())
            {
                dpiValue = (int)g.DpiX;
            }
            if (dpiValue > 96)
            {
                try
                {
                    using (Font ftFont = new Font("Verdana", 7, System.Drawing.FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", ftFont, System.Drawing.Brushes.White, new Point(32, 4));
                    }
                }
                catch
                {
                    using (Font ftFont = new Font("Times New Roman", 7, System.Drawing.FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", ftFont, System.Drawing.Brushes.White, new Point(32, 4));
                    }
                }

            }
            else
            {
                try
                {
                    using (Font ftFont = new Font("Verdana", 10f, System.Drawing.FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", ftFont, System.Drawing.Brushes.White, new Point(32, 4));
                    }
                }
                catch
                {
                    using (Font ftFont = new Font("Times New Roman", 10f, System.Drawing.FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", ftFont, System.Drawing.Brushes.White, new Point(32, 4));
                    }
                }
            }
        }
        private void buttonOk_MouseDown(object sender, MouseEventArgs e)
        {
            buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small3;
        }
        /// <summary>
        /// The close icon uses three images: ide_ico_close1 when idle, ide_ico_close2 on hover and
        /// ide_ico_close3 while pressed. MouseLeave restores the idle image.
        /// </summary>
        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close3;
        }

        private void pbClose_MouseHover(object sender, EventArgs e)
        {
            pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close2;
        }
        #endregion
        #endregion
    }
}

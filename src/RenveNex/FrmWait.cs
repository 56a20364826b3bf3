/*
 * Shows a borderless wait dialog with a marquee progress bar while files are transferred. The
 * background is painted as a vertical gradient with a thin accent strip under the title, and the
 * Paint handler then draws a gray outline on top. Pressing the left mouse button on the form or
 * its labels hands the press to Windows as a title-bar drag, so the window can be moved without a
 * frame. The close icon swaps images on hover, press and leave, and clicking it sets a shared
 * static flag before closing. On load, screens above 96 DPI get smaller fonts on every control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RenveNex
{
    public partial class FrmWait : Form
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]

        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll")]

        public static extern bool ReleaseCapture();

        /// <summary>
        /// Sent with HT_CAPTION as wParam, this message makes Windows treat a press anywhere as a
        /// press on the title bar and run its normal move loop.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;

        public const int HT_CAPTION = 0x2;

        [System.Runtime.InteropServices.DllImport("Gdi32.dll")]
        private static extern IntPtr
        CreateRoundRectRgn(int nLeftRect, int nTopRect,
           int nRightRect, int nBottomRect, int nWidthEllipse,
           int nHeightEllipse);

        //Used to Create window Rectangle
        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "CreateRectRgn")]
        public static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int CombineRgn(IntPtr hrgnDest,
           IntPtr hrgnSrc1, IntPtr hrgnSrc2, int fnCombineMode);

        //To Set our window region
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern UInt16 SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);

        public FrmWait()
        {
            InitializeComponent();

            // Without ResizeRedraw only the newly exposed area would repaint, leaving the
            // stretched gradient and border drawn at the old size.
            this.SetStyle(ControlStyles.ResizeRedraw, true); // Make sure you redraw when the form resizes
            this.Controls.Add(new TransparentPanel());
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {

            // The form has no border, so Height matches the client height and the gradient covers
            // the whole client area from top to bottom.
            Rectangle topMenuPanelRect = new Rectangle(0, 0, this.ClientSize.Width, this.Height);
            Color topMenuPanelColorOne = System.Drawing.ColorTranslator.FromHtml("#fbfdfe");
            Color topMenuPanelColorTwo = System.Drawing.ColorTranslator.FromHtml("#d2e2ee");
            using (LinearGradientBrush topMenuPanelBrush = new LinearGradientBrush(topMenuPanelRect, topMenuPanelColorOne, topMenuPanelColorTwo, LinearGradientMode.Vertical))
               e.Graphics.FillRectangle(topMenuPanelBrush, topMenuPanelRect);

            // A 4-pixel band at y=36 sits between the title label (y=10, height 18) and the
            // message label at y=44.
            Rectangle lowerMenuPanelRect = new Rectangle(0, 36, this.ClientSize.Width, 4);
            Color lowerPanelColorOne = System.Drawing.ColorTranslator.FromHtml("#74b6d8");
            Color lowerPanelColorTwo = System.Drawing.ColorTranslator.FromHtml("#619dcc");
            using (LinearGradientBrush lowerPanelBrush = new LinearGradientBrush(lowerMenuPanelRect, lowerPanelColorOne, lowerPanelColorTwo, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(lowerPanelBrush, lowerMenuPanelRect);
        }

        private void FrmWait_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);

            Color borderColorOne = System.Drawing.ColorTranslator.FromHtml("#909090");

            // Paint runs after OnPaintBackground, so this one-pixel outline is drawn over the
            // gradient along the client edge.
            ControlPaint.DrawBorder(e.Graphics, rect, borderColorOne, ButtonBorderStyle.Solid);
        }

        private void FrmWait_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        private void FrmWait_MouseDown(object sender, MouseEventArgs e)
        {
            // ReleaseCapture first drops the mouse capture the control took on the press;
            // otherwise the simulated caption press would not start a drag.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }
        private void waitFormClose_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal close image; MouseDown and MouseHover set the pressed and hover
            // images.
            waitFormClose.Image = Properties.Resources.ide_ico_close1;
        }

        private void waitFormClose_Click(object sender, EventArgs e)
        {
            // The flag is set before Close, so it is already true while the form's closing events
            // run.
            PreferencesFunctionality.copyFolderbool = true;
            this.Close();

        }

        private void labelSeveralminutes_Click(object sender, EventArgs e)
        {

        }

        private void FrmWait_Load(object sender, EventArgs e)
        {
            int dpi = 0;
            // The Graphics object is only needed to read DpiX and is disposed at once.
            using (var graphics = this.CreateGraphics())
            {
                dpi = (int)graphics.DpiX;
            }
            // 96 DPI is the 100% scale; at 125% scaling DpiX is 120, so the fonts are shrunk.
            if (dpi > 96)
            {
                List<Control> controlList = new List<Control>();
                ChangeFontForAllControls(this, controlList);
            }
        }
        private void ChangeFontForAllControls(Control c, List<Control> list)
        {
            // Each child gets 7-point Verdana, falling back to Times New Roman if creating the
            // font throws, and children with their own controls are handled by recursion.
            foreach (Control item in c.Controls)
            {
                try
                {
                    item.Font = new System.Drawing.Font("Verdana", 7.0f, System.Drawing.FontStyle.Regular);
                }
                catch
                {
                    item.Font = new System.Drawing.Font("Times New Roman", 7.0f, System.Drawing.FontStyle.Regular);
                }
                if (item.Controls.Count > 0) ChangeFontForAllControls(item, list);
            }
            // Runs after the loop so the title label ends up 10-point bold rather than the 7
            // points it was just given.
            try
            {
                lblWaitform.Font = new System.Drawing.Font("Verdana", 10.0f, System.Drawing.FontStyle.Bold);
            }
            catch
            {
                lblWaitform.Font = new System.Drawing.Font("Times New Roman", 10.0f, System.Drawing.FontStyle.Bold);
            }
        }

        private void waitFormClose_MouseDown(object sender, MouseEventArgs e)
        {
            waitFormClose.Image = Properties.Resources.ide_ico_close3;
        }

        private void waitFormClose_MouseHover(object sender, EventArgs e)
        {
            waitFormClose.Image = Properties.Resources.ide_ico_close2;
        }



    }
}

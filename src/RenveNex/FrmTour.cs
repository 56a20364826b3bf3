using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using Application = System.Windows.Forms.Application;
using System.Security.Policy;



namespace RenveNex
{
    public partial class FrmTour : Form
    {

        /// <summary>
        /// Win32 values: a left-button-down in the non-client area, reported as being on the
        /// caption.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Holds the arrow shown on page 3. Each page change away from page 3, Skip and Close hide
        /// and close it.
        /// </summary>
        FrmDownArrow frmDownArrow;//29-Apr-14 For showing Arrow on the Taskbar Icon  
        BackgroundWorker bgArrow;//29-Apr-14 For showing Arrow on the Taskbar Icon

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd,
                     int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();


        /// <summary>
        /// Current tour page, from 1 to 5. Next and Previous switch on it and always set
        /// lblPagecount to the same number.
        /// </summary>
        int pageCount = 1;
        /// <summary>
        /// Static, so the choices outlive this instance and are shared by every FrmTour in the
        /// process. SaveDefaultFolders reads them.
        /// </summary>
        static bool bDesktopSelected;
        static bool bDocumentsSelected;
        static bool bPicturesSelected;
        static bool bMusicSelected;
        static bool bVideosSelected;
        static bool bMiscSelected;
        /// <summary>
        /// Set only by the bool constructor. It gates SaveInfo.
        /// </summary>
        bool firstTimeLogin = false;
        ToolTip btms;


        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, // x-coordinate of upper-left corner 
        int nTopRect, // y-coordinate of upper-left corner 
        int nRightRect, // x-coordinate of lower-right corner 
        int nBottomRect, // y-coordinate of lower-right corner 
        int nWidthEllipse, // width of ellipse 
        int nHeightEllipse // height of ellipse 
        );



        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRectRgn(
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect    // y-coordinate of lower-right corner
        );

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        
        
        [DllImport("gdi32.dll")]
        private static extern int CombineRgn(IntPtr hrgnDest , 
            IntPtr hrgnSrc1,IntPtr hrgnSrc2,  int fnCombineMode);

        [DllImport("user32.dll")]
        private static extern ushort SetWindowRgn(IntPtr hWnd, IntPtr hRgn,Boolean bRedraw);




        /// <summary>
        /// Plain tour: page 1 shows the designer's labels and the screen1 image. firstTimeLogin
        /// stays false, so SaveInfo writes nothing.
        /// </summary>
        public FrmTour()
        {
            InitializeComponent();
            pbFinish.Visible = false;
            lblInfo4_0.Visible = false;


            // The gradient is sized to the form, so the whole client area must repaint on resize.
            SetStyle(ControlStyles.ResizeRedraw, true);
            this.Controls.Add(new TransparentPanel());

        }
       
        //Aug 30: added parameter to toggle between first time login layout/theme.
        public FrmTour(bool firstTimeLogin)
        {
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw, true);
            this.Controls.Add(new TransparentPanel());
            // Only the first-time-login tour builds the folder-selection page 1 and later saves
            // the choices.
            if (firstTimeLogin)
            {
                this.firstTimeLogin = firstTimeLogin;
                SetFirstpage();
            }
            // These texts are rendered by the owner-draw handlers toolTip1_Draw and toolTip2_Draw.
            toolTip1.SetToolTip(pbSelectMore, "If you sync your folders by adding them to Out of Box, your data is only synced to cloud. Think of it as one-way sync to cloud.");
          
            toolTip2.SetToolTip(pbSyncInfo, "For data you access frequently and make changes to, like documents you use, playlists you listen to, and your photos, we suggest using the RenveNex folder to sync.");


        }


        //Aug 30: sets theme for first time login for OOBT tour.
        private void SetFirstpage()
        {
            // Builds page 1: the Out of Box panel with the folder toggles, the path box and the
            // browse button. It is called from the first-time-login constructor and from
            // pbPrevious_Click on page 2.
            panelOFTB.Visible = true;
            lblCaption.Top = 14;
            pbTourLogo.Left = 723;
            pbSkip.Visible = false;
            lblInfo1_0.Visible = false;
            lblInfo1_1.Visible = false;
            lblInfo1_2.Visible = false;
            // Hidden here, but setpage(true) below shows it again, so the path box ends up
            // visible.
            TbPath.Visible = false;
            pbNext.Visible = true;
            pbFinish.Visible = false;
            // Balloon tooltip that shows the full path, which may not fit in the box. The one
            // made on an earlier visit to page 1 is released first.
            if (btms != null)
                btms.Dispose();
            btms = new ToolTip();

            btms.UseAnimation = true;
            btms.UseFading = true;
            btms.IsBalloon = true;
            btms.AutoPopDelay = 2000;
            btms.ReshowDelay = 1000;
            btms.SetToolTip(TbPath, Credentials.RenveNexExplorerPath);
            setpage(true);



            EVSAPI evsobj = new EVSAPI();
            string userOS = evsobj.GetOSInfo();
            evsobj = null;
            // Only the panel for the detected OS is shown, and panels are never hidden again here.
            // Any other string shows no panel. The folder toggles then flip their flags without
            // changing an icon, and SaveDefaultFolders takes the non-Win7 route for Pictures and
            // Music and writes nothing for Videos.
            if (userOS == "xp")
            {
                panelWinXP.Visible = true;
                TraceWriter.WriteInformativeTrace("panelWinXP visible");
            }
            else if (userOS == "vista")
            {
                panelVista.Visible = true;
                TraceWriter.WriteInformativeTrace("panelVista visible");
            }
            else if (userOS == "win7" || userOS == "win8")
            {
                panelWin7Above.Visible = true;
                	TraceWriter.WriteInformativeTrace("panelWin7Above visible");
            }
            // SaveInfo later compares this text with the stored settings.
            TbPath.Text = Credentials.RenveNexExplorerPath;
           
            btms.SetToolTip(TbPath, Credentials.RenveNexExplorerPath);
            setpage(true);
            pageCount = 1;
            lblPagecount.Text = "1";
        }

        #region methods
        private void FrmTour_Paint(object sender, PaintEventArgs e)
        {

        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {

                // Paints a vertical light gradient over the whole form, then a 6-px blue band at y
                // = 65. Every exception is swallowed, so a failure here does not escape the paint
                // cycle.
                Rectangle rc = new Rectangle(0, 0, this.ClientSize.Width, this.Height);
                System.Drawing.Color ClrFirst, ClrSecond;
                ClrFirst = ColorTranslator.FromHtml("#fbfdfe");
                ClrSecond = ColorTranslator.FromHtml("#d2e2ee");

                using (LinearGradientBrush br = new LinearGradientBrush(rc,
                    ClrFirst, ClrSecond, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(br, rc);
                }
                rc = new Rectangle(0, 65, this.ClientSize.Width, 6);
                ClrFirst = ColorTranslator.FromHtml("#74b6d8");
                ClrSecond = ColorTranslator.FromHtml("#619dcc");

                using (LinearGradientBrush br = new LinearGradientBrush(rc,
                    ClrFirst, ClrSecond, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(br, rc);
                }
                
            }
            catch (Exception ex)
            { 
             
            }

          
            
        
        }
       

        #endregion

       
        //Code for moving the form...
        private void FrmTour_MouseDown(object sender, MouseEventArgs e)
        {

            // Same caption-drag technique as Mouse_Down, without the cursor change.
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void FrmTour_Resize(object sender, EventArgs e)
        {
            // Repaints the whole background after a size change, for the same reason as
            // ResizeRedraw.
            Invalidate();
        }

      


        #region CommonButtonClickEventHandler

        private void pbSkip_MouseMove(object sender, MouseEventArgs e)
        {

            pbSkip.Image = Properties.Resources.ide_btn_small2;


        }
        
        private void pbSkip_MouseLeave(object sender, EventArgs e)
        {
            pbSkip.Image = Properties.Resources.ide_btn_small1;
            
        }
        
        private void pbPrevious_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover images apply only from page 2 on; on page 1 the button is hidden.
            if (pageCount > 1)
            {
                pbPrevious.Image = Properties.Resources.ide_btn_small2;
            }
        }

        private void pbPrevious_MouseLeave(object sender, EventArgs e)
        {
            if (pageCount > 1)
            {
                pbPrevious.Image = Properties.Resources.ide_btn_small1;
            }
        }

        private void pbNext_MouseMove(object sender, MouseEventArgs e)
        {

            pbNext.Image = Properties.Resources.ide_btn_small2;
            

        }

        private void pbNext_MouseLeave(object sender, EventArgs e)
        {
           
            pbNext.Image = Properties.Resources.ide_btn_small1;
        }

        

        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            pbClose.Image = Properties.Resources.ide_ico_close1;
        }
       
        
        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            pbClose.Image = Properties.Resources.ide_ico_close3;
        }

        private void pbSkip_Click(object sender, EventArgs e)
        {
           
            try
            {
                // The arrow form is shown without an owner, so it does not go away with this form.
                // It is hidden and closed first.
                if (frmDownArrow != null)//29-Apr-14 For closing frmDownArrow
                {
                    frmDownArrow.Visible = false;
                    frmDownArrow.Close();
                }
                Close();
            }
            catch (Exception ex)
            {
                TraceWriter.WriteCriticalTrace("Previous_Click" + ex.Message + Environment.NewLine + ex.StackTrace);

            }
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            // Same as Skip: the ownerless arrow form is closed before this form.
            if (frmDownArrow != null)//29-Apr-14 For closing frmDownArrow
            {
                frmDownArrow.Visible = false;
                frmDownArrow.Close();
            }

            Close();
        }
 
        
        private void pbNext_Click(object sender, EventArgs e)
        {
            
            try
            { 
                pbNext.Image = Properties.Resources.ide_btn_small3;
               
                switch (pageCount)
                {
                    // SaveInfo runs first. If it throws, the catch below logs the error and the
                    // tour stays on page 1, because pageCount has not changed yet.
                    case 1: SaveInfo();
                        lblLoginheader2.Visible = true;
                        // Shrinks the window by 180 px for pages 2 to 5. Going back from page 2 in
                        // pbPrevious_Click undoes this with ChangeWidth(2).
                        ChangeWidth(1);
                        panelOFTB.Visible = false;
                        lblInfo1_0.Visible = false;
                        lblInfo1_1.Visible = false;
                        lblInfo1_2.Visible = false;
                        lblInfo2_0.Visible = true;
                        lblInfo2_1.Visible = true;
                        lblInfo4_0.Visible = false;
                        lblCaption.Top = 30;
                        pbPageImage.Image = Properties.Resources.screen2;
                        lblCaption.Text = "RenveNex tour";

                        pbPrevious.Visible = true;
                        pageCount = 2;
                        lblPagecount.Text = "2";
                        pbSkip.Visible = true;


                        break;
                    case 2:
                        panelOFTB.Visible = false;

                        lblLoginheader2.Visible = false;
                        lblInfo2_0.Visible = false;
                        lblInfo2_1.Visible = false;
                        lblInfo3_0.Visible = true;
                        lblInfo3_1.Visible = true;
                        lblInfo3_2.Visible = true;
                        lblLoginheader3.Visible = true;
                        lblInfo4_0.Visible = false;
                        pbSkip.Visible = true;
                        pbPageImage.Image = Properties.Resources.screen3;
                        pageCount = 3;
                        lblPagecount.Text = "3";
                         // Closes any arrow left from an earlier visit to page 3 before ShowArrow
                         // creates a new one, so only one arrow is on screen.
                         if (frmDownArrow != null)//29-Apr-14 For closing frmDownArrow
                         {
                             frmDownArrow.Visible = false;
                             frmDownArrow.Close();

                         }


                        ShowArrow();

                        break;


                    case 3:

                        
                        lblLoginheader3.Visible = false;
                        lblInfo3_0.Visible = false;
                        lblInfo3_1.Visible = false;
                        lblInfo3_2.Visible = false;
                        lblInfo4.Visible = true;
                        lblInfo4_0.Visible = true;
                        lblLoginheader4.Visible = true;
                        pbSkip.Visible = true;
                        pbPageImage.Image = Properties.Resources.screen4;
                        pageCount = 4;
                        lblPagecount.Text = "4";
                       
                        // The arrow belongs to page 3 only.
                        if (frmDownArrow != null)//29-Apr-14 For closing frmDownArrow
                        {
                            frmDownArrow.Visible = false;
                            frmDownArrow.Close();

                        }
                        break;

                    case 4:
                       


                        lblLoginheader4.Visible = false;
                        lblInfo4.Visible = false;
                        lblInfo4_0.Visible = false;
                        lblInfo5.Visible = true;
                        lblLoginheader5.Visible = true;
                        pbPageImage.Image = Properties.Resources.screen5;
                        // On page 5 Finish takes the place of Next. Next is hidden while it still
                        // shows the pressed image set at the top of this handler.
                        pbNext.Visible = false;
                        pbSkip.Visible = false;
                        pbFinish.Visible = true;
                        pageCount = 5;
                        lblPagecount.Text = "5";

                        break;
                   
                    // Not reached through the button, which is hidden on page 5. Finish closes the
                    // form instead.
                    case 5:
                        Close();
                        break;

                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteCriticalTrace("Next_Click" + ex.Message + Environment.NewLine + ex.StackTrace);

            }
           


        }

        

        /// <summary>
        /// p == 1 shrinks the form by 180 px and p == 2 widens it back; any other value does
        /// nothing. At the designer width of 860, the form becomes 680, pbNext moves from 740 to
        /// 560 and pbClose from 832 to 652. pbPrevious is placed 10 px right of pbSkip (365 + 87 +
        /// 10 = 462) rather than shifted, and widening does not move it back. pbTourLogo is not
        /// shifted back here either; SetFirstpage puts it at 723.
        /// </summary>
        private void ChangeWidth(int p)
        {
            const int width = 180;


            if (p == 1)
            {
                this.Width -= width;
                lblCaption.Width -= width;
                pbClose.Left -= width;
                pbNext.Left -= width;
                pbTourLogo.Left -= width;
                pbPrevious.Left = pbSkip.Left + pbSkip.Width+10;
                pbFinish.Left -= width;
            }
            else if (p == 2)
            {
                this.Width += width;
                lblCaption.Width += width;
                pbClose.Left += width;

                pbNext.Left += width;

                pbFinish.Left += width;
                
            }

        }

        
        //29-Apr-14 For showing Arrow on the Taskbar Icon.
        private void ArrowShow(NotifyIconSettings notifyIconSettings, int[] coOrdinates)
        {
            // Creates a new arrow form on every call and places it beside the icon point in
            // coOrdinates (x, y), depending on the taskbar edge. Tag records the edge. For an icon
            // at (1800, 1050): bottom gives (1770, 930), right gives (1665, 1020), top gives
            // (1770, 1080) and left gives (1885, 1010). If no edge matches, the form is created
            // but never shown, and the later close calls still act on that instance.
            frmDownArrow = new FrmDownArrow();
            NotifyIconSettings.TaskBarEdge taskBarEdge;
            notifyIconSettings.GetTaskBarInfo(out taskBarEdge);
            if (taskBarEdge == NotifyIconSettings.TaskBarEdge.Bottom)
            {
                frmDownArrow.Tag = "Bottom";
                frmDownArrow.pictureBoxArrow.Image = Properties.Resources.downArrow;
                frmDownArrow.Location = new Point(coOrdinates[0] - 30, coOrdinates[1] - 120);
                frmDownArrow.Show();
            }
            else if (taskBarEdge == NotifyIconSettings.TaskBarEdge.Right)
			{
                frmDownArrow.Tag = "Right";
                frmDownArrow.pictureBoxArrow.Image = Properties.Resources.rightArrow;
                frmDownArrow.Location = new Point(coOrdinates[0] - 135, coOrdinates[1] - 30);
                frmDownArrow.Show();
            }
            else if (taskBarEdge == NotifyIconSettings.TaskBarEdge.Top)
			{
                frmDownArrow.Tag = "Top";
                frmDownArrow.Location = new Point(coOrdinates[0] - 30, coOrdinates[1] + 30);
                frmDownArrow.pictureBoxArrow.Image = Properties.Resources.upArrow;
                frmDownArrow.Show();
            }
            else if (taskBarEdge == NotifyIconSettings.TaskBarEdge.Left)
			{
                frmDownArrow.Tag = "Left";
                frmDownArrow.Location = new Point(coOrdinates[0] + 85, coOrdinates[1] - 40);
                frmDownArrow.pictureBoxArrow.Image = Properties.Resources.leftArrow;
                frmDownArrow.Show();
            }
        }
        private void ShowArrow()
        {
            // Tries GetNotifyIconScreenRect first and falls back to TrayCoordinates when it
            // returns false. If both return false, no arrow is shown.
            NotifyIconSettings notifyIconSettings = new NotifyIconSettings();
            int[] coOrdinates;
            bool IsMaximized = notifyIconSettings.GetNotifyIconScreenRect(out coOrdinates);
            if (IsMaximized == true)
            {
                ArrowShow(notifyIconSettings, coOrdinates);                
            }
            else
            {
                bool IsVisible = notifyIconSettings.TrayCoordinates(out coOrdinates);
                if (IsVisible == true)
                {
                    ArrowShow(notifyIconSettings, coOrdinates);                    
                }
            }
        }

        //09-20-13 Tour form next previous buttons changed and width of tour form changed.
        private void pbPrevious_Click(object sender, EventArgs e)
        {
            
            try
            {
                // Goes back one page and mirrors pbNext_Click, keeping pageCount and lblPagecount
                // in step.
                switch (pageCount)
                {
                    case 5:
                        // Next was hidden on page 5 while still showing its pressed image. The
                        // image is reset before Next is shown again.
                        pbNext.Image = Properties.Resources.ide_btn_small1;
                        lblLoginheader4.Visible = true;
                        lblInfo4.Visible = true;
                        lblInfo4_0.Visible = true;
                        lblInfo5.Visible = false;

                        lblLoginheader5.Visible = false;
                        pbPageImage.Image = Properties.Resources.screen4;
                        pageCount = 4;
                        lblPagecount.Text = "4";
                        pbSkip.Visible = true;
                        pbNext.Visible = true;
                        pbFinish.Visible = false;

                        break;
                    case 4:
                        pbFinish.Visible = false;
                        pbNext.Visible = true;
                        lblLoginheader3.Visible = true;
                        lblInfo3_0.Visible = true;
                        lblInfo3_1.Visible = true;
                        lblInfo3_2.Visible = true;
                        lblInfo4.Visible = false;
                        lblInfo4_0.Visible = false;
                        lblLoginheader4.Visible = false;
                        pbPageImage.Image = Properties.Resources.screen3;
                        pageCount = 3;
                        lblPagecount.Text = "3";

                        if (frmDownArrow != null)
                        {
                            frmDownArrow.Visible = false;
                            frmDownArrow.Close();
                        }
                        // Back on page 3 the arrow is shown again, after any existing arrow is
                        // closed.
                        ShowArrow();
                        break;
                    case 3:

                        pbFinish.Visible = false;
                        pbNext.Visible = true;

                        lblLoginheader2.Visible = true;
                        lblInfo2_0.Visible = true;
                        lblInfo2_1.Visible = true;
                        lblInfo3_0.Visible = false;
                        lblInfo3_1.Visible = false;
                        lblInfo3_2.Visible = false;
                        lblLoginheader3.Visible = false;
                        pbPageImage.Image = Properties.Resources.screen2;
                        pageCount = 2;
                        lblPagecount.Text = "2";
                        // Leaving page 3 backwards removes the arrow.
                        if (frmDownArrow != null)
                        {
                            frmDownArrow.Visible = false;
                            frmDownArrow.Close();
                        }
                        break;
                    case 2:
                        // The form is widened before page 1 is built again. The first-time-login
                        // tour rebuilds its folder-selection page 1 through SetFirstpage, which
                        // moves the logo back to its absolute position; the plain tour gets back
                        // the designer's page 1.
                        ChangeWidth(2);
                        if (firstTimeLogin)
                            SetFirstpage();
                        else
                        {
                            pbTourLogo.Left = 723;
                            lblCaption.Top = 14;
                            lblLoginheader2.Visible = false;
                            lblInfo2_0.Visible = false;
                            lblInfo2_1.Visible = false;
                            lblInfo1_0.Visible = true;
                            lblInfo1_1.Visible = true;
                            lblInfo1_2.Visible = true;
                            pbPageImage.Image = Properties.Resources.screen1;
                            pageCount = 1;
                            lblPagecount.Text = "1";
                        }

                        pbPrevious.Visible = false;
                       
                        break;
                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteCriticalTrace("Previous_Click" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
       
        #endregion CommonButtonClickEventHandler
       

        //09-20-13 Implemented functionality for moving borderless form.
        private void Mouse_Down(object sender, MouseEventArgs e)
        {
            // Releasing capture and sending WM_NCLBUTTONDOWN with HT_CAPTION hands the drag to the
            // Windows caption-move loop, which a borderless form lacks. SendMessage returns only
            // when the drag ends, so the cursor is reset after the move.
            if (e.Button == MouseButtons.Left)
            {
                this.Cursor = Cursors.SizeAll;
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                this.Cursor = Cursors.Default;
            }
        }
     

        /// <summary>
        /// Toggles the Desktop choice: tick1 marks it selected and tick2 cleared. Only the icon in
        /// the panel shown for the detected OS changes. The handler is wired to both the icon and
        /// the label in every OS panel.
        /// </summary>
        private void pbDesktop_Click(object sender, EventArgs e)
        {
            if (bDesktopSelected)
            {
                if (panelWinXP.Visible)
                {
                    pbDesktop.Image = Properties.Resources.tick2;
                }
                else if (panelVista.Visible)
                {
                    pbDesktopVista.Image = Properties.Resources.tick2;

                }
                else if (panelWin7Above.Visible)
                {
                    pbDesktopWin7.Image = Properties.Resources.tick2;
                }
                bDesktopSelected = false;
            }
            else
            {

                if (panelWinXP.Visible)
                {
                    pbDesktop.Image = Properties.Resources.tick1;
                }
                else if (panelVista.Visible)
                {
                    pbDesktopVista.Image = Properties.Resources.tick1;

                }
                else if (panelWin7Above.Visible)
                {
                    pbDesktopWin7.Image = Properties.Resources.tick1;
                }
                bDesktopSelected = true;
            }
        }
        /// <summary>
        /// Same toggle rule as Desktop, for Documents.
        /// </summary>
        private void pbDocuments_Click(object sender, EventArgs e)
        {
            if (bDocumentsSelected)
            {
                if (panelWinXP.Visible)
                {
                    pbDocuments.Image = Properties.Resources.tick2;
                }
                else if (panelVista.Visible)
                {
                    pbDocsVista.Image = Properties.Resources.tick2;

                }
                else if (panelWin7Above.Visible)
                {
                    pbDocumentsWin7.Image = Properties.Resources.tick2;
                }
                bDocumentsSelected = false;
            }
            else
            {
                if (panelWinXP.Visible)
                {
                    pbDocuments.Image = Properties.Resources.tick1;
                }
                else if (panelVista.Visible)
                {
                    pbDocsVista.Image = Properties.Resources.tick1;

                }
                else if (panelWin7Above.Visible)
                {
                    pbDocumentsWin7.Image = Properties.Resources.tick1;
                }
                bDocumentsSelected = true;
            }
        }
        /// <summary>
        /// Same toggle rule as Desktop, for Pictures.
        /// </summary>
        private void pbPictures_Click(object sender, EventArgs e)
        {
            if (bPicturesSelected)
            {
                if (panelWinXP.Visible)
                {
                    pbPictures.Image = Properties.Resources.tick2;
                }
                else if (panelVista.Visible)
                {
                    pbPicsVista.Image = Properties.Resources.tick2;

                }
                else if (panelWin7Above.Visible)
                {
                    pbPicturesWin7.Image = Properties.Resources.tick2;
                }
                bPicturesSelected = false;
            }
            else
            {
                if (panelWinXP.Visible)
                {
                    pbPictures.Image = Properties.Resources.tick1;
                }
                else if (panelVista.Visible)
                {
                    pbPicsVista.Image = Properties.Resources.tick1;

                }
                else if (panelWin7Above.Visible)
                {
                    pbPicturesWin7.Image = Properties.Resources.tick1;
                }
                bPicturesSelected = true;
            }
        }
        /// <summary>
        /// Same toggle rule as Desktop, for Music.
        /// </summary>
        private void pbMusic_Click(object sender, EventArgs e)
        {
            if (bMusicSelected)
            {
                if (panelWinXP.Visible)
                {
                    pbMusic.Image = Properties.Resources.tick2;
                }
                else if (panelVista.Visible)
                {
                    pbMusicVista.Image = Properties.Resources.tick2;

                }
                else if (panelWin7Above.Visible)
                {
                    pbMusicWin7.Image = Properties.Resources.tick2;
                }
                bMusicSelected = false;
            }
            else
            {
                if (panelWinXP.Visible)
                {
                    pbMusic.Image = Properties.Resources.tick1;
                }
                else if (panelVista.Visible)
                {
                    pbMusicVista.Image = Properties.Resources.tick1;

                }
                else if (panelWin7Above.Visible)
                {
                    pbMusicWin7.Image = Properties.Resources.tick1;
                }
                bMusicSelected = true;
            }
        }
        /// <summary>
        /// No XP branch: only the Vista and Win7 panels have a Videos control.
        /// </summary>
        private void pbVideos_Click(object sender, EventArgs e)
        {
           

            if (bVideosSelected)
            {
                if (panelVista.Visible)
                {
                    pbVidsVista.Image = Properties.Resources.tick2;
                }
                else if (panelWin7Above.Visible)
                {
                    pbVideosWin7.Image = Properties.Resources.tick2;
                }
                bVideosSelected = false;
            }
            else
            {
                if (panelVista.Visible)
                {
                    pbVidsVista.Image = Properties.Resources.tick1;
                }
                else if (panelWin7Above.Visible)
                {
                    pbVideosWin7.Image = Properties.Resources.tick1;
                }
                bVideosSelected = true;
            }
        }
      
        private void FrmTour_FormClosing(object sender, FormClosingEventArgs e)
        {
           

        }

        /// <summary>
        /// Saves the page-1 choices. It runs only for the first-time-login tour, so a tour built
        /// with the parameterless constructor never writes settings or touches the service. It is
        /// called every time Next leaves page 1, so going back and forward again saves again.
        /// </summary>
        private void SaveInfo()
        {
            if (firstTimeLogin == true)
            {
                // The common and personal settings are compared and written separately, and each
                // is written only when it differs from TbPath. Only the personal write also
                // updates Credentials.RenveNexExplorerPath.
                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath() != TbPath.Text)
                {
                    
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(TbPath.Text);
                    
                    TraceWriter.WriteInformativeTrace("Wrote RenveNexExplorerPath to Common Settings during tour form viz. " + TbPath.Text);
                }

                if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID) != TbPath.Text)
                {
                    ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(Credentials.userID, TbPath.Text);
                    TraceWriter.WriteInformativeTrace("Wrote RenveNexExplorerPath to Personal Settings during tour form viz. " + TbPath.Text);
                    Credentials.RenveNexExplorerPath = TbPath.Text;
                }

                // Folder statuses are written before the service restart below, so they already
                // exist when the service is stopped and started.
                SaveDefaultFolders();

                // The stop, the pipe message, the reset event and the list reload run only when at
                // least one folder flag is set. Otherwise only ServiceRunningCheck runs, so the
                // service check happens either way.
                if (bDesktopSelected == true || bDocumentsSelected == true || bPicturesSelected == true ||
                    bMusicSelected == true || bVideosSelected == true || bMiscSelected == true)
                {
                    //Aug 6: Sync configurationManager.
                    ServicesandLogout sl = new ServicesandLogout();
                    // Stopping first and then calling ServiceRunningCheck together restart the
                    // service after the settings above were written.
                    sl.StopService();
                    RenveNex.FrmLogin.ServiceRunningCheck();//25-Jul-14 To start service after login
                    TraceWriter.WriteInformativeTrace("Again seleceted");
                    ClassEntry.SendNamedPipeMessage("1000");
                    TraceWriter.WriteInformativeTrace("before setResetEvent");
                    sl.setResetEvent();
                    sl = null;
                    TraceWriter.WriteInformativeTrace("After setResetEvent");

                    ClassEntry.LoadOOBSelectionList();
                    TraceWriter.WriteInformativeTrace("After LoadOOBSelectionList");
                 
                    
                }
                else
                    RenveNex.FrmLogin.ServiceRunningCheck();//25-Jul-14 To start service after login
  
            }

        }

        //26-Nov-12: adding OFTB list items.
        private void SaveDefaultFolders()
        {
            // Writes one OFTB status per standard folder. A set flag writes "0". A clear flag
            // writes "2" only when the folder is a key in FormOutofBoxMain.selectedFolderList, and
            // then removes that key. A clear flag for a folder not in the list writes nothing.
            // Desktop and Documents carry a trailing backslash, and that same string is used for
            // the write and for the list lookup.
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
            string myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";

            if (bDesktopSelected == true)
            {
                ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, desktopPath, "0");
                TraceWriter.WriteInformativeTrace("Desktop selected in first time login");
            }
            else
            {
                if (FormOutofBoxMain.selectedFolderList.ContainsKey(desktopPath))
                {
                    ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, desktopPath, "2");
                    FormOutofBoxMain.selectedFolderList.Remove(desktopPath);
                }
            }

            if (bDocumentsSelected == true)
            {
                ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, myDocumentsPath, "0");
                TraceWriter.WriteInformativeTrace("My Documents selected in first time login");
            }
            else
            {
                if (FormOutofBoxMain.selectedFolderList.ContainsKey(myDocumentsPath))
                {
                    ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, myDocumentsPath, "2");
                    FormOutofBoxMain.selectedFolderList.Remove(myDocumentsPath);
                }
            }

            if (bPicturesSelected == true)
            {
                // On Windows 7 and later, Pictures, Music and Videos go through the library helper
                // instead of a single path. It is called with false when the folder is selected
                // and true when it is cleared. The cleared call runs whether or not the folder was
                // ever selected.
                if (panelWin7Above.Visible)
                {
                    GetFoldersInLibrariesWin7 objFolderLibs = new GetFoldersInLibrariesWin7();
                    objFolderLibs.FoldersInLibrariesWin7WriteToXML(Credentials.userID, Libraries.Pictures, false);
                    objFolderLibs = null;
                    TraceWriter.WriteInformativeTrace("Pictures selected in first time login for WIN7 or above");
                }
                else
                {
                    string myPicturesPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

                    // GetFolderPath returns an empty string when the folder does not exist, and
                    // then nothing is written.
                    if (!string.IsNullOrEmpty(myPicturesPath))
                    {
                        ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, myPicturesPath + "\\", "0");
                        TraceWriter.WriteInformativeTrace("MyPictures selected in first time login for XP");
                    }
                }
            }
            else if (panelWin7Above.Visible)
            {
                GetFoldersInLibrariesWin7 objFolderLibs = new GetFoldersInLibrariesWin7();
                objFolderLibs.FoldersInLibrariesWin7WriteToXML(Credentials.userID, Libraries.Pictures, true);
                objFolderLibs = null;
            }
            else
            {
                string myPicturesPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\";

                if (FormOutofBoxMain.selectedFolderList.ContainsKey(myPicturesPath))
                {
                    ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, myPicturesPath, "2");
                    FormOutofBoxMain.selectedFolderList.Remove(myPicturesPath);
                }
            }

            if (bMusicSelected == true)
            {
                if (panelWin7Above.Visible)
                {
                    GetFoldersInLibrariesWin7 objFolderLibs = new GetFoldersInLibrariesWin7();
                    objFolderLibs.FoldersInLibrariesWin7WriteToXML(Credentials.userID, Libraries.Music, false);
                    objFolderLibs = null;
                    TraceWriter.WriteInformativeTrace("Music selected in first time login for WIN7 or above");
                }
                else
                {
                    string myMusicPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);

                    if (!string.IsNullOrEmpty(myMusicPath))
                    {
                        ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, myMusicPath + "\\", "0");
                        TraceWriter.WriteInformativeTrace("MyMusic selected in first time login for XP");
                    }
                }
            }
            else if (panelWin7Above.Visible)
            {
                GetFoldersInLibrariesWin7 objFolderLibs = new GetFoldersInLibrariesWin7();
                objFolderLibs.FoldersInLibrariesWin7WriteToXML(Credentials.userID, Libraries.Music, true);
                objFolderLibs = null;
            }
            else
            {
                string myMusicPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic) + "\\";

                if (FormOutofBoxMain.selectedFolderList.ContainsKey(myMusicPath))
                {
                    ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, myMusicPath, "2");
                    FormOutofBoxMain.selectedFolderList.Remove(myMusicPath);
                }
            }

            // The XP panel has no Videos control, and on XP neither branch writes anything for
            // Videos.
            if (bVideosSelected == true)
            {
                if (panelWin7Above.Visible)
                {
                    GetFoldersInLibrariesWin7 objFolderLibs = new GetFoldersInLibrariesWin7();
                    objFolderLibs.FoldersInLibrariesWin7WriteToXML(Credentials.userID, Libraries.Videos, false);
                    objFolderLibs = null;
                    TraceWriter.WriteInformativeTrace("Videos selected in first time login for WIN7 or above");
                }
                else if (panelVista.Visible)
                {
                    // The path is the Desktop folder's parent plus "Videos\". For example,
                    // C:\Users\me\Desktop gives C:\Users\me\Videos\.
                    string myVideosPath = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) + "\\Videos\\";
                    ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, myVideosPath, "0");
                    TraceWriter.WriteInformativeTrace("Videos selected in first time login for Vista");
                }
            }
            else
            {
                if (panelWin7Above.Visible)
                {
                    GetFoldersInLibrariesWin7 objFolderLibs = new GetFoldersInLibrariesWin7();
                    objFolderLibs.FoldersInLibrariesWin7WriteToXML(Credentials.userID, Libraries.Videos, true);
                    objFolderLibs = null;
                }
                else if (panelVista.Visible)
                {
                    string myVideosPath = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) + "\\Videos\\";
                    if (FormOutofBoxMain.selectedFolderList.ContainsKey(myVideosPath))
                    {
                        ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, myVideosPath, "2");
                        FormOutofBoxMain.selectedFolderList.Remove(myVideosPath);
                    }
                }
            }

        }

        /// <summary>
        /// Moves the RenveNex folder under a folder the user picks, keeping the current last path
        /// segment. With a current path of D:\Data\RenveNex, picking E:\Sync gives E:\Sync\RenveNex
        /// and picking E:\ gives E:\RenveNex. If the current path ends in a backslash,
        /// Path.GetFileName returns an empty string and the new path is the picked folder itself.
        /// After Cancel, SelectedPath still equals the current path, so TbPath is left unchanged,
        /// but the steps below still run.
        /// </summary>
        private void BtnChange_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            // Set the help text description for the FolderBrowserDialog.
            folderBrowserDialog.SelectedPath = Credentials.RenveNexExplorerPath;
            folderBrowserDialog.Description = "Select a path for RenveNex Folder";

            // Show the FolderBrowserDialog.
            folderBrowserDialog.ShowNewFolderButton = true;

            folderBrowserDialog.ShowDialog();

            // Network locations are rejected before anything is changed, created or saved.
            if (FormOutofBoxMain.PathIsNetworkPath(folderBrowserDialog.SelectedPath))
            {
                FrmMessagebox.Show(Properties.Resources.Message193, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                folderBrowserDialog.Dispose();
                return;
            }

            if (folderBrowserDialog.SelectedPath != Credentials.RenveNexExplorerPath)
            {
                if (!folderBrowserDialog.SelectedPath.EndsWith(@"\"))
                {
                    TbPath.Text = folderBrowserDialog.SelectedPath + @"\" + Path.GetFileName(Credentials.RenveNexExplorerPath);

                }
                else
                    TbPath.Text = folderBrowserDialog.SelectedPath + Path.GetFileName(Credentials.RenveNexExplorerPath);
                PreferencesFunctionality.ToolTipshow(TbPath.Text, TbPath);

            }

            string previousPath = Credentials.RenveNexExplorerPath;
            Credentials.RenveNexExplorerPath = TbPath.Text;
          
            // The folder is created if it is missing, before the path is saved through
            // PreferencesFunctionality. A folder that can't be made there is refused with the
            // system's reason, and the location chosen before stays.
            if (!Directory.Exists(Credentials.RenveNexExplorerPath))
            {
                try
                {
                    Directory.CreateDirectory(Credentials.RenveNexExplorerPath);
                }
                catch (Exception ex)
                {
                    FrmMessagebox.Show(ex.Message, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TbPath.Text = Credentials.RenveNexExplorerPath = previousPath;
                    folderBrowserDialog.Dispose();
                    return;
                }
            }
            PreferencesFunctionality pf = new PreferencesFunctionality();
            pf.SaveRenveNexExplorerPath(TbPath.Text, true);

            folderBrowserDialog.Dispose();
            folderBrowserDialog = null;
        }
       

        private void TbPath_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows every key, so the path only changes through the browse button.
            e.Handled = true;
        }

        private void pbChange_MouseEnter(object sender, EventArgs e)
        {
            pbChange.Image = Properties.Resources.ide_browse2;
        }

        private void pbChange_MouseLeave(object sender, EventArgs e)
        {
            pbChange.Image = Properties.Resources.ide_browse1;
            
        }
        /// <summary>
        /// Shows or hides the page-1 explanation, image, path box and browse button together.
        /// </summary>
        private void setpage(bool bVal)
        {
            labelOFTBSynSet.Visible = bVal;
            label11.Visible = bVal;
            pbSelectMore.Visible = bVal;
            pbDefaultImage.Visible = bVal;
            labelRenveNexFolder.Visible = bVal; 
            TbPath.Visible = bVal;
            pbChange.Visible = bVal;
          
        }

       

      

        /// <summary>
        /// Draws a raised border (light top and left, dark bottom and right), the image at (10,
        /// 10), and the text in a 250-px-wide box starting at y = 150.
        /// </summary>
        private void toolTip2_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
         
            Graphics g = e.Graphics;
            System.Drawing.Pen p = System.Drawing.SystemPens.ControlLightLight;         
            g.DrawLines(p,new Point[] {
            new Point(0, e.Bounds.Height - 1),
            new Point(0, 0),
            new Point(e.Bounds.Width - 1, 0)
        });

            e.Graphics.DrawLines(System.Drawing.SystemPens.ControlDarkDark, new Point[]{
            new Point(0, e.Bounds.Height - 1),
            new Point(e.Bounds.Width - 1, e.Bounds.Height - 1),
            new Point(e.Bounds.Width - 1, 0),
            });

            System.Drawing.Font f;
            try
            {
                f = new Font("Verdana", 8.0f);
            }
            catch
            {
                f = new System.Drawing.Font("Times New Roman", 8.0f);
            }
            System.Drawing.StringFormat fmt = new StringFormat();


            using (fmt)
            {
                fmt.Alignment = StringAlignment.Near;
                fmt.LineAlignment = StringAlignment.Near;

                System.Drawing.Rectangle rct = new Rectangle(10, 150, 250, e.Bounds.Height);




                e.Graphics.DrawString(e.ToolTipText, f, System.Drawing.Brushes.DimGray,
                     rct, fmt);
            }
            f.Dispose();
            e.Graphics.DrawImage(Properties.Resources.ids_obox_graph1, 10, 10);
        
        }

        private void toolTip2_Popup(object sender, PopupEventArgs e)
        {
            // Fixed size for the owner-drawn tooltip: 265 x 235 at standard DPI and 265 x 310
            // above 100 DPI, to leave room for text that takes more pixels at higher DPI.
            int width, ht;
            float RoundTo;
                Graphics g = this.CreateGraphics();
               
                RoundTo = g.DpiX;
                g.Dispose();

            if (RoundTo > 100)
            {
                width = 265;
                ht = 310;
            }
            else
            {
                width = 265;
                ht = 235;
            }

            e.ToolTipSize = new Size(width, ht);
        }
        /// <summary>
        /// Same drawing as toolTip2_Draw, with its own image and the text starting at y = 160.
        /// </summary>
        private void toolTip1_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            Graphics g = e.Graphics;
            System.Drawing.Pen p = System.Drawing.SystemPens.ControlLightLight;
            g.DrawLines(p, new Point[] {
            new Point(0, e.Bounds.Height - 1),
            new Point(0, 0),
            new Point(e.Bounds.Width - 1, 0)
        });

            e.Graphics.DrawLines(System.Drawing.SystemPens.ControlDarkDark, new Point[]{
            new Point(0, e.Bounds.Height - 1),
            new Point(e.Bounds.Width - 1, e.Bounds.Height - 1),
            new Point(e.Bounds.Width - 1, 0),
            });

            System.Drawing.Font f;
            try
            {
                f = new Font("Verdana", 8.0f);
            }
            catch
            {
                f = new System.Drawing.Font("Times New Roman", 8.0f);
            }
            System.Drawing.StringFormat fmt = new StringFormat();

            using (fmt)
            {
                fmt.Alignment = StringAlignment.Near;
                fmt.LineAlignment = StringAlignment.Near;

                System.Drawing.Rectangle rct = new Rectangle(10, 160, 250, e.Bounds.Height);




                e.Graphics.DrawString(e.ToolTipText, f, System.Drawing.Brushes.DimGray,
                     rct, fmt);
            }
            f.Dispose();
            e.Graphics.DrawImage(Properties.Resources.ids_obox_graph2, 10, 10);
        }
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            
            // 265 x 235 at standard DPI and 265 x 280 above 100 DPI.
            int width, ht;
            float RoundTo;
            Graphics g = this.CreateGraphics();

                RoundTo = g.DpiX;
                g.Dispose();

                if (RoundTo > 100)
                {
                    width = 265;
                    ht = 280;
                }
                else
                {
                    width = 265;
                    ht = 235;
                }

                e.ToolTipSize = new Size(width, ht);

        }
        /// <summary>
        /// Turning Active off and on restarts the tooltip, so it shows again each time the pointer
        /// enters.
        /// </summary>
        private void pbSyncInfo_MouseEnter(object sender, EventArgs e)
        {
            toolTip2.Active = false;
            toolTip2.Active = true;
        }

        /// <summary>
        /// Same restart for the Out of Box info tooltip.
        /// </summary>
        private void pbSelectMore_MouseEnter(object sender, EventArgs e)
        {
            toolTip1.Active = false;
            toolTip1.Active = true;
        }

        private void pbSyncInfo_MouseMove(object sender, MouseEventArgs e)
        {
           
            

        }

        private void pbSyncInfo_MouseHover(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Draws the caption over the button image. AutoScaleMode is None, so the 87 x 27 image
        /// keeps its pixel size. Above 96 DPI a point size renders larger, so 7 pt is used instead
        /// of 10 pt to keep the text inside the image.
        /// </summary>
        private void pbNext_Paint(object sender, PaintEventArgs e)
        {
            int RoundTo=0;
            using(Graphics graphics = this.CreateGraphics())
            {
                RoundTo = (int)graphics.DpiX;
            }
            if (RoundTo > 96)
            {
                try
                {
                    using (Font f = new Font("Verdana", 7.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Next>", f, Brushes.White, new Point(23, 4));
                    }
                }
                catch
                {
                    using (Font f = new Font("Times New Roman", 7.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Next>", f, Brushes.White, new Point(23, 4));
                    }
                }
            }
            else
            {
                  try
                {
                    using (Font f = new Font("Verdana", 10.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Next>", f, Brushes.White, new Point(23, 4));
                    }
                }
                catch
                {
                    using (Font f = new Font("Times New Roman", 10.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Next>", f, Brushes.White, new Point(23, 4));
                    }
                }
            }
           
        }

        private void pbPrevious_MouseDown(object sender, MouseEventArgs e)
        {
            pbPrevious.Image = Properties.Resources.ide_btn_small3;
        }

        /// <summary>
        /// Same DPI rule as pbNext_Paint.
        /// </summary>
        private void pbPrevious_Paint(object sender, PaintEventArgs e)
        {

            int RoundTo=0;
            using(Graphics graphics = this.CreateGraphics())
            {
                RoundTo = (int)graphics.DpiX;
            }
            if (RoundTo > 96)
            {
                try
                {
                    using (Font f = new Font("Verdana", 7.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("<Previous", f, Brushes.White, new Point(4, 4));
                    }
                }

                catch
                {
                    using (Font f = new Font("Times New Roman", 7.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("<Previous", f, Brushes.White, new Point(4, 4));
                    }
                }
            }
            else
            {
                  try
                {
                    using (Font f = new Font("Verdana", 10.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("<Previous", f, Brushes.White, new Point(4, 4));
                    }
                }
                catch
                {
                    using (Font f = new Font("Times New Roman", 10.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("<Previous", f, Brushes.White, new Point(4, 4));
                    }
                }
            }
        }

        /// <summary>
        /// Same DPI rule as pbNext_Paint.
        /// </summary>
        private void pbSkip_Paint(object sender, PaintEventArgs e)
        {
            int RoundTo=0;
            using(Graphics graphics = this.CreateGraphics())
            {
                RoundTo = (int)graphics.DpiX;
            }
            if (RoundTo > 96)
            {
                try
                {
                    using (Font f = new Font("Verdana", 7.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Skip", f, Brushes.White, new Point(24, 4));
                    }
                }
                catch
                {
                    using (Font f = new Font("Times New Roman", 7.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Skip", f, Brushes.White, new Point(24, 4));
                    }
                }
            }
            else
            {
                  try
                {
                    using (Font f = new Font("Verdana", 10.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Skip", f, Brushes.White, new Point(24, 4));
                    }
                }
                catch
                {
                    using (Font f = new Font("Times New Roman", 10.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Skip", f, Brushes.White, new Point(24, 4));
                    }
                }
            }
        }

        private void pbSkip_MouseDown(object sender, MouseEventArgs e)
        {
            pbSkip.Image = Properties.Resources.ide_btn_small3;
        }

        private void pbNext_MouseDown(object sender, MouseEventArgs e)
        {
             pbNext.Image = Properties.Resources.ide_btn_small3;
        }

        private void pbChange_MouseDown(object sender, MouseEventArgs e)
        {
            pbChange.Image = Properties.Resources.ide_browse3;
        }

        private void pbFinish_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pbFinish_MouseDown(object sender, MouseEventArgs e)
        {
            pbFinish.Image = Properties.Resources.ide_btn_small3;
        }

        private void pbFinish_MouseMove(object sender, MouseEventArgs e)
        {
            pbFinish.Image = Properties.Resources.ide_btn_small2;
        }

        private void pbFinish_MouseLeave(object sender, EventArgs e)
        {
            pbFinish.Image = Properties.Resources.ide_btn_small1;
        }

        /// <summary>
        /// Same DPI rule as pbNext_Paint.
        /// </summary>
        private void pbFinish_Paint(object sender, PaintEventArgs e)
        {
            int RoundTo=0;
            using(Graphics graphics = this.CreateGraphics())
            {
                RoundTo = (int)graphics.DpiX;
            }
            if (RoundTo > 96)
            {
                try
                {
                    using (Font f = new Font("Verdana", 7.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Finish", f, Brushes.White, new Point(24, 4));
                    }
                }
                catch
                {
                    using (Font f = new Font("Times New Roman", 7.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Finish", f, Brushes.White, new Point(24, 4));
                    }
                }
            }
            else
            {
                try
                {
                    using (Font f = new Font("Verdana", 10.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Finish", f, Brushes.White, new Point(24, 4));
                    }
                }
                catch
                {
                    using (Font f = new Font("Times New Roman", 10.0f, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("Finish", f, Brushes.White, new Point(24, 4));
                    }
                }
            }
        }

        private void FrmTour_Load(object sender, EventArgs e)
        {
            // Above 96 DPI every control gets 7-pt Verdana and some labels are repositioned from
            // the form width. At Load the width is still the full 860, so lblLoginheader2 goes to
            // 860 / 6 = 143 and lblInfo2_0 to 860 / 9 = 95 (integer division).
            int RoundTo=0;
            using(Graphics graphics = this.CreateGraphics())
            {
                RoundTo = (int)graphics.DpiX;
            }
            if (RoundTo > 96)
            {
                List<Control> listcnt = new List<Control>();
                ChangeFontForAllControls(this, listcnt);
                lblLoginheader2.Left = this.Width / 6;
                lblInfo2_1.Left = lblLoginheader2.Left + 10;    
                lblInfo2_0.Left = this.Width / 9;

                //13-Feb-14 left position set to lblInfo4_0 as it is visible for panel 4
                lblInfo4_0.Left = lblLoginheader4.Left;
                // Keeps each info icon right next to its picture after the font change.
                pbSyncInfo.Left = pbDefaultImage.Left + pbDefaultImage.Width;
                pbSelectMore.Left = pictureBox1.Left + pictureBox1.Width;
            }
        }
        /// <summary>
        /// Recursively gives every child control 7-pt regular. The header labels are set bold
        /// afterwards, so the recursion does not leave them regular. The header block runs once per
        /// recursive call, with the same result each time.
        /// </summary>
        private void ChangeFontForAllControls(Control c,List<Control> list)
        {
            foreach (Control childC in c.Controls)
            {
                try
                {
                    childC.Font = new Font("Verdana", 7F, FontStyle.Regular);
              
                }
                catch
                {
                    childC.Font = new Font("Times New Roman", 7F, FontStyle.Regular);
                }
                if (childC.Controls.Count > 0)
                    ChangeFontForAllControls(childC,list);
            }
            try
            {
                lblCaption.Font = new Font("Verdana", 10F, FontStyle.Bold);
                lblLoginheader5.Font = new Font("Verdana", 8F, FontStyle.Bold);
                lblLoginheader4.Font = new Font("Verdana", 8F, FontStyle.Bold);
                lblLoginheader3.Font = new Font("Verdana", 8F, FontStyle.Bold);
                labelOFTBSynSet.Font = new Font("Verdana", 8F, FontStyle.Bold);
                labelOFTBSynSet.Font = new Font("Verdana", 8F, FontStyle.Bold);
                lblOOBHeader.Font = new Font("Verdana", 8F, FontStyle.Bold);
                lblLoginheader2.Font = new Font("Verdana", 8F, FontStyle.Bold);
            }
            catch
            {
                lblCaption.Font = new Font("Times New Roman", 10F, FontStyle.Bold);
                lblLoginheader5.Font = new Font("Times New Roman", 8F, FontStyle.Bold);
                lblLoginheader4.Font = new Font("Times New Roman", 8F, FontStyle.Bold);
                lblLoginheader3.Font = new Font("Times New Roman", 8F, FontStyle.Bold);
                labelOFTBSynSet.Font = new Font("Times New Roman", 8F, FontStyle.Bold);
                labelOFTBSynSet.Font = new Font("Times New Roman", 8F, FontStyle.Bold);
                lblOOBHeader.Font = new Font("Times New Roman", 8F, FontStyle.Bold);
                lblLoginheader2.Font = new Font("Verdana", 8F, FontStyle.Bold);
            }
        }

        private void pbClose_MouseHover(object sender, EventArgs e)
        {
            pbClose.Image = Properties.Resources.ide_ico_close2;
        }
       
    }
}

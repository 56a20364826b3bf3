/*
 * Shows a borderless popup near the right edge of the primary screen's working area, moved by a 15
 * ms timer through Appearing, Visible and Disappearing. Show sets the texts and durations and
 * starts the timer. Each tick computes the position from the time since the current state began,
 * so late ticks do not slow the slide. The mouse handlers set hover flags that both painting and
 * the timer read. Hovering can keep the popup up or bring it back while it sinks, and clicks on
 * the close image, title or content raise their events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>
    /// A borderless topmost popup that slides in at the corner of the screen above the taskbar,
    /// stays for a while (longer while the mouse is over it) and slides out. Its title, content
    /// and close button raise their click events when they are clickable.
    /// </summary>
    public class TaskbarNotifier : Form
    {
        private enum PopupState { Hidden, Appearing, Visible, Disappearing }

        private Bitmap backgroundBitmap;
        private Bitmap closeBitmap;
        private Point closeLocation;
        private string titleText = "", contentText = "";
        private bool mouseOverContent, mouseOverTitle, mouseOverPopup;
        private PopupState state = PopupState.Hidden;
        private int msShowing, msVisible, msHiding;
        /// <summary>
        /// Marks when the current state began. Ticks measure elapsed time from it, and moving it
        /// forward restarts the wait of the current state.
        /// </summary>
        private DateTime stateStarted;
        /// <summary>
        /// This is the Windows Forms timer, so ticks run on the UI thread and can set Top directly.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 15 };

        public Rectangle TitleRectangle, ContentRectangle;
        public bool CloseClickable = true, TitleClickable, ContentClickable, EnableSelectionRectangle, KeepVisibleOnMousOver = true, ReShowOnMouseOver;
        public Color NormalContentColor = Color.Black, HoverContentColor = Color.Blue, NormalTitleColor = Color.Black, HoverTitleColor = Color.Blue;
        public Font HoverContentFont = new Font("Verdana", 8, FontStyle.Underline);
        public Font NormalContentFont = new Font("Verdana", 8);
        public Font TitleFont = new Font("Verdana", 8, FontStyle.Bold);

        public event EventHandler TitleClick, ContentClick, CloseClick;

        public TaskbarNotifier()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            timer.Tick += timer_Tick;
        }

        /// <summary>
        /// Showing the popup does not take focus from the window the user is working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public string ContentText
        {
            get { return contentText; }
        }

        public void SetBackgroundBitmap(Image image, Color transparencyColor)
        {
            backgroundBitmap = new Bitmap(image);
            backgroundBitmap.MakeTransparent(transparencyColor);
            // The form takes the bitmap's size, so the bitmap should be set before Show, which
            // reads Height.
            Size = backgroundBitmap.Size;
        }

        public void SetCloseBitmap(Image image, Color transparencyColor, Point location)
        {
            closeBitmap = new Bitmap(image);
            closeBitmap.MakeTransparent(transparencyColor);
            closeLocation = location;
        }

        /// <summary>Slides in over msShowing ms, stays msVisible ms and slides out over msHiding ms.</summary>
        public void Show(string title, string content, int msShowing, int msVisible, int msHiding)
        {
            titleText = title ?? "";
            contentText = content ?? "";
            this.msShowing = msShowing;
            this.msVisible = msVisible;
            this.msHiding = msHiding;
            Rectangle workArea = Screen.PrimaryScreen.WorkingArea;
            // The top edge starts at the bottom of the working area, 10 pixels in from its right
            // side, so the slide begins out of view.
            Location = new Point(workArea.Right - Width - 10, workArea.Bottom);
            Height = backgroundBitmap != null ? backgroundBitmap.Height : Height;
            SetState(PopupState.Appearing);
            base.Show();
            Invalidate();
        }

        /// <summary>
        /// This hides the form rather than closing it, so the same popup can be shown again.
        /// Because it is declared with new, a call made through a Form reference runs Form.Close
        /// instead.
        /// </summary>
        public new void Close()
        {
            timer.Stop();
            state = PopupState.Hidden;
            Hide();
        }

        private void SetState(PopupState newState)
        {
            state = newState;
            stateStarted = DateTime.Now;
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            Rectangle workArea = Screen.PrimaryScreen.WorkingArea;
            double elapsed = (DateTime.Now - stateStarted).TotalMilliseconds;
            // The resting position leaves a 10-pixel gap above the bottom of the working area.
            int shownTop = workArea.Bottom - Height - 10;
            switch (state)
            {
                case PopupState.Appearing:
                    // For example, with msShowing 500 and 250 ms elapsed, part is 0.5. With a
                    // working-area bottom of 1040 and Height 100, shownTop is 930, so Top = 1040 -
                    // (int)(110*0.5) = 985. A zero or negative duration jumps straight to the end.
                    double part = msShowing <= 0 ? 1 : Math.Min(1, elapsed / msShowing);
                    Top = workArea.Bottom - (int)((workArea.Bottom - shownTop) * part);
                    if (part >= 1) SetState(PopupState.Visible);
                    break;
                case PopupState.Visible:
                    // While the mouse is over the popup, the start time keeps moving forward, so
                    // the full msVisible wait only begins once the mouse leaves.
                    if (mouseOverPopup && KeepVisibleOnMousOver) stateStarted = DateTime.Now;
                    else if (elapsed >= msVisible) SetState(PopupState.Disappearing);
                    break;
                case PopupState.Disappearing:
                    // The popup snaps straight back to its resting place instead of sliding up.
                    if (mouseOverPopup && ReShowOnMouseOver)
                    {
                        Top = shownTop;
                        SetState(PopupState.Visible);
                        break;
                    }
                    // This mirrors Appearing: gone runs from 0 to 1, moving the popup from
                    // shownTop down to the working-area bottom, and then it hides.
                    double gone = msHiding <= 0 ? 1 : Math.Min(1, elapsed / msHiding);
                    Top = shownTop + (int)((workArea.Bottom - shownTop) * gone);
                    if (gone >= 1) Close();
                    break;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (backgroundBitmap != null) g.DrawImage(backgroundBitmap, 0, 0, Width, Height);
            if (closeBitmap != null) g.DrawImage(closeBitmap, closeLocation);
            // The title is drawn only when a title rectangle has been set. The content is always
            // drawn, even into an empty rectangle.
            if (TitleRectangle.Width > 0)
                TextRenderer.DrawText(g, titleText, TitleFont, TitleRectangle, mouseOverTitle && TitleClickable ? HoverTitleColor : NormalTitleColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
            bool hover = mouseOverContent && ContentClickable;
            TextRenderer.DrawText(g, contentText, hover ? HoverContentFont : NormalContentFont, ContentRectangle, hover ? HoverContentColor : NormalContentColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
            if (EnableSelectionRectangle && hover) ControlPaint.DrawFocusRectangle(g, ContentRectangle);
        }

        private Rectangle CloseRectangle
        {
            // With no close image the rectangle is empty, and an empty rectangle contains no
            // point, so close clicks and the close hover never trigger.
            get { return closeBitmap == null ? Rectangle.Empty : new Rectangle(closeLocation, closeBitmap.Size); }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Any move marks the popup as hovered; only OnMouseLeave clears this.
            mouseOverPopup = true;
            mouseOverContent = ContentRectangle.Contains(e.Location);
            mouseOverTitle = TitleRectangle.Contains(e.Location);
            // The hand cursor appears exactly where a click would raise an event.
            Cursor = (mouseOverContent && ContentClickable) || (mouseOverTitle && TitleClickable) || (CloseRectangle.Contains(e.Location) && CloseClickable) ? Cursors.Hand : Cursors.Default;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseOverPopup = mouseOverContent = mouseOverTitle = false;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // When regions overlap, the close image wins over the title, and the title wins over
            // the content, so each release raises at most one event.
            if (CloseClickable && CloseRectangle.Contains(e.Location))
            {
                if (CloseClick != null) CloseClick(this, EventArgs.Empty);
            }
            else if (TitleClickable && TitleRectangle.Contains(e.Location))
            {
                if (TitleClick != null) TitleClick(this, EventArgs.Empty);
            }
            else if (ContentClickable && ContentRectangle.Contains(e.Location))
            {
                if (ContentClick != null) ContentClick(this, EventArgs.Empty);
            }
        }
    }
}

/*
 * Draws the control in layers on each paint: the optional background painter, the done part
 * through the progress painter, then a border, and Text centred on top. The border comes from the
 * border painter or, when none is set, a plain gray line. Value, Text and ProgressPainter
 * invalidate the control when set, so each change shows on the next paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>
    /// A progress bar painted through the painter interfaces: the background, the filled part
    /// (Value, 0 to 100) and the border, with Text drawn in the middle.
    /// </summary>
    public class ProgressBarEx : Control
    {
        private int value;
        private IProgressPainter progressPainter = new JavaProgressPainter();

        public ProgressBarEx()
        {
            // UserPaint with double buffering sends all drawing through OnPaint off-screen.
            // ResizeRedraw repaints the whole control on a size change, so the filled width
            // follows the new width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Size = new Size(200, 18);
        }

        /// <summary>Percent done, 0 to 100; other values throw, as a progress bar's do.</summary>
        public int Value
        {
            get { return value; }
            set
            {
                // The check comes before the store, so a rejected value leaves the old one in
                // place.
                if (value < 0 || value > 100) throw new ArgumentOutOfRangeException("Value", value, "Value must be between 0 and 100.");
                this.value = value;
                Invalidate();
            }
        }

        public IProgressPainter ProgressPainter
        {
            get { return progressPainter; }
            // Setting null is allowed; OnPaint then skips the done part.
            set { progressPainter = value; Invalidate(); }
        }

        public IProgressBackgroundPainter BackgroundPainter { get; set; }

        public IProgressBorderPainter BorderPainter { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle box = ClientRectangle;
            if (BackgroundPainter != null) BackgroundPainter.PaintBackground(box, e.Graphics);
            // The filled width is the client width scaled by Value percent, using integer
            // division. For example, a 200-pixel bar at 37 gives 200*37/100 = 74 pixels.
            if (progressPainter != null)
                progressPainter.PaintProgress(new Rectangle(box.X, box.Y, box.Width * value / 100, box.Height), e.Graphics);
            if (BorderPainter != null) BorderPainter.PaintBorder(box, e.Graphics);
            else ControlPaint.DrawBorder(e.Graphics, box, Color.Gray, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, Text, Font, box, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}

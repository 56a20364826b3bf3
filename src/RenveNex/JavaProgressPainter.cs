/*
 * Fills the done part of a progress bar with a vertical gradient, from a lighter shade of Color at
 * the top down to Color at the bottom. An optional gloss painter then draws over the same box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>Paints the filled part of a progress box in Color, lighter at the top.</summary>
    public class JavaProgressPainter : IProgressPainter
    {
        private Color color = Color.FromArgb(201, 255, 48);

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                // Listeners are told only after the field has changed, so a handler that reads
                // Color gets the new value.
                if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
            }
        }

        public IGlossPainter GlossPainter { get; set; }

        public IProgressBorderPainter ProgressBorderPainter { get; set; }

        public event EventHandler PropertiesChanged;

        public void PaintProgress(Rectangle box, Graphics gr)
        {
            // At 0 percent the box has zero width, and a gradient brush cannot be built on an
            // empty rectangle, so nothing is painted.
            if (box.Width <= 0 || box.Height <= 0) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(box, ControlPaint.Light(color), color, LinearGradientMode.Vertical))
                gr.FillRectangle(brush, box);
            if (GlossPainter != null) GlossPainter.PaintGloss(box, gr);
        }

        public void Resize(Rectangle box)
        {
        }

        public void Dispose()
        {
        }
    }
}

using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>An overlay that paints nothing and takes no input; it fills no room of its own.</summary>
    public class TransparentPanel : Panel
    {
        public TransparentPanel()
        {
            Size = System.Drawing.Size.Empty;
            Enabled = false;
            TabStop = false;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
    }
}

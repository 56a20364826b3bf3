using System.Drawing;
using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>A small borderless window with an arrow that points at the tray icon.</summary>
    public class FrmDownArrow : Form
    {
        public PictureBox pictureBoxArrow;

        public FrmDownArrow()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(64, 64);
            pictureBoxArrow = new PictureBox { Name = "pictureBoxArrow", Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            Controls.Add(pictureBoxArrow);
        }
    }
}

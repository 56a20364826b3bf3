/*
 * Shows the progress of one version download in a fixed-size dialog centred on screen, with a file
 * name, a status line, a progress bar and a destination label. The caller fills in the public
 * controls and puts the id of the downloading process in Tag. Cancel uses that id to end the
 * process, then closes the form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>
    /// Progress of one file version's download. Tag holds the id of the idevsutil process that
    /// downloads it; Cancel ends that process.
    /// </summary>
    public class frmProgressforVersion : Form
    {
        public ProgressBarEx progressBarExVersion;
        public Label labelconnecting;
        public Label lableFilename;
        private Label labelDestinationpath;
        private Button buttonCancel;

        public frmProgressforVersion()
        {
            Name = "frmProgressforVersion";
            Text = Properties.Resources.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(400, 150);
            lableFilename = new Label { Name = "lableFilename", Text = "", Location = new Point(12, 12), Size = new Size(376, 20) };
            labelconnecting = new Label { Name = "labelconnecting", Text = "Connecting...", Location = new Point(12, 36), Size = new Size(376, 20) };
            progressBarExVersion = new ProgressBarEx { Name = "progressBarExVersion", Location = new Point(12, 60), Size = new Size(376, 20) };
            labelDestinationpath = new Label { Name = "labelDestinationpath", Location = new Point(12, 88), Size = new Size(376, 20) };
            // With the default button width of 75, x 313 ends at 388, the same right edge as the
            // 376-wide controls that start at 12.
            buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", Location = new Point(313, 116) };
            buttonCancel.Click += buttonCancel_Click;
            Controls.AddRange(new Control[] { lableFilename, labelconnecting, progressBarExVersion, labelDestinationpath, buttonCancel });
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // GetProcessById throws when no process has that id, for example one that has
                // already finished. If Tag is not an int, null included, no process is killed.
                if (Tag is int) Process.GetProcessById((int)Tag).Kill();
            }
            catch (Exception ex)
            {
                TraceWriter.WriteInformativeTrace("Version download cancel: " + ex.Message);
            }
            // The form closes even after a failed kill, because the catch only writes a trace.
            Close();
        }
    }
}

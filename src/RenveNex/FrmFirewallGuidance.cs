/*
 * Builds a fixed, always-on-top dialog that shows one block of guidance text under the product
 * name, with a single OK button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>
    /// Shown when the server can't be reached while the network is up: tells how to let the
    /// program through a firewall or proxy.
    /// </summary>
    public class FrmFirewallGuidance : Form
    {
        public FrmFirewallGuidance()
        {
            Name = "FrmFirewallGuidance";
            Text = Properties.Resources.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            ClientSize = new Size(420, 210);
            // The label has a fixed 396 by 150 size and does not auto-size, so its text wraps
            // inside that box and any text beyond it is cut off.
            Label guidance = new Label
            {
                Name = "lblGuidance",
                Location = new Point(12, 12),
                Size = new Size(396, 150),
                Text = Properties.Resources.ProductName + " cannot reach its server, although your computer is connected to the network.\n\n"
                    + "A firewall or a proxy server may be blocking it:\n"
                    + "1. Allow " + Properties.Resources.ProductName + ".exe and idevsutil.exe through your firewall (outgoing port 443).\n"
                    + "2. If you connect through a proxy, enter its address in Preferences > Network.\n"
                    + "3. Then sign in again."
            };
            // Because the button carries DialogResult.OK, a click ends a modal ShowDialog with OK
            // without needing a Click handler.
            Button ok = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(333, 172) };
            Controls.Add(guidance);
            Controls.Add(ok);
            // Enter presses OK. No CancelButton is set, so Escape does not close the form.
            AcceptButton = ok;
        }
    }
}

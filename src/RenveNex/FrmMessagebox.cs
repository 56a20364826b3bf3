/*
 * Stands in for MessageBox. Show builds a new box with an optional system icon beside the wrapped
 * text and a row of buttons matching the MessageBoxButtons value, runs it modally and disposes it.
 * Each button carries the DialogResult it stands for, so pressing one ends ShowDialog with that
 * value, and the first button becomes the Enter default. ShowMessageBoxInThread runs the same Show
 * on a new background thread and gives the caller no result.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>
    /// The program's own message box: the text, the icon and the buttons that were asked for;
    /// the button pressed is the dialog result.
    /// </summary>
    public class FrmMessagebox : Form
    {
        public FrmMessagebox()
        {
            Name = "FrmMessagebox";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // ShowDialog does not dispose the form, so the using block frees it once the result is
            // read.
            using (FrmMessagebox box = new FrmMessagebox())
            {
                box.Build(text, caption, buttons, icon);
                return box.ShowDialog();
            }
        }

        /// <summary>Shows the box on a thread of its own, so the caller goes on at once.</summary>
        public void ShowMessageBoxInThread(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Show is static, so the box shown is a new one it builds, not this instance.
            Thread thread = new Thread(() => Show(text, caption, buttons, icon));
            // WinForms dialogs need a single-threaded apartment. As a background thread, an open
            // box does not keep the process alive and ends with it.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Build(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Text = caption;
            FlowLayoutPanel layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            FlowLayoutPanel message = new FlowLayoutPanel { AutoSize = true };
            Icon systemIcon = IconFor(icon);
            if (systemIcon != null)
                message.Controls.Add(new PictureBox { Image = systemIcon.ToBitmap(), Size = new Size(32, 32) });
            // A maximum width of 360 with height 0 makes the label wrap at 360 pixels and grow
            // downward as far as the text needs.
            message.Controls.Add(new Label { Name = "lblMessage", Text = text, AutoSize = true, MaximumSize = new Size(360, 0) });
            layout.Controls.Add(message);
            FlowLayoutPanel buttonRow = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
            foreach (DialogResult result in ResultsFor(buttons))
            {
                // The caption is the enum name, so DialogResult.Retry shows "Retry".
                Button button = new Button { Text = result.ToString(), DialogResult = result, Name = "btn" + result };
                buttonRow.Controls.Add(button);
                // AcceptButton starts out null, so only the first result gets it: Yes for
                // YesNoCancel, Abort for AbortRetryIgnore.
                if (AcceptButton == null) AcceptButton = button;
            }
            layout.Controls.Add(buttonRow);
            Controls.Add(layout);
        }

        private static DialogResult[] ResultsFor(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                // OK, and any value not listed above, gives a single OK button.
                default: return new[] { DialogResult.OK };
            }
        }

        private static Icon IconFor(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Exclamation: return SystemIcons.Exclamation;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                // MessageBoxIcon.Warning, Hand/Stop and Asterisk share values with Exclamation,
                // Error and Information, so they match above. None gives null, and no picture box
                // is added.
                default: return null;
            }
        }
    }
}

/*
 * Checks that the user id and password are not empty after trimming, then passes them to
 * EVSAPI.LoginFunction. A positive result stores both in Credentials, saves the Remember me choice
 * and closes the form. A failed attempt shows an error and leaves the form open. On Load,
 * Loginformfunctionality fills the form, and FormClosing sets Credentials.bLoginFormClose unless a
 * sign-in succeeded. Static helpers start the sync service and turn a server push message into a
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>
    /// The sign-in dialog: user id, password and Remember me. Login runs the sign-in itself and
    /// closes on success; closing it otherwise tells the caller that the user gave up.
    /// </summary>
    public class FrmLogin : Form
    {
        /// <summary>True for a sign-in typed by the user, after which the first-time tour shows.</summary>
        public static bool bFreshLogin;

        public CheckBox checkboxRememberMe;
        private TextBox TxtUser;
        private TextBox TxtPassword;
        private Button btnLogin;
        private Label lblError;
        /// <summary>
        /// Set only after a successful sign-in, just before Close, so the FormClosing handler can
        /// tell success apart from the user closing the window.
        /// </summary>
        private bool bLoggedIn;

        public FrmLogin()
        {
            Name = "FrmLogin";
            Text = Properties.Resources.ProductName + " - Sign in";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 200);
            Controls.Add(new Label { Text = "User id", Location = new Point(12, 15), AutoSize = true });
            TxtUser = new TextBox { Name = "TxtUser", Location = new Point(100, 12), Width = 205 };
            Controls.Add(new Label { Text = "Password", Location = new Point(12, 48), AutoSize = true });
            TxtPassword = new TextBox { Name = "TxtPassword", Location = new Point(100, 45), Width = 205, UseSystemPasswordChar = true };
            checkboxRememberMe = new CheckBox { Name = "checkboxRememberMe", Text = "Remember me", Location = new Point(100, 75), AutoSize = true, Checked = true };
            lblError = new Label { Name = "lblError", ForeColor = Color.Red, Location = new Point(12, 105), Size = new Size(296, 45) };
            btnLogin = new Button { Name = "btnLogin", Text = "Login", Location = new Point(230, 160) };
            btnLogin.Click += btnLogin_Click;
            Controls.AddRange(new Control[] { TxtUser, TxtPassword, checkboxRememberMe, lblError, btnLogin });
            // Pressing Enter in either text box runs btnLogin_Click.
            AcceptButton = btnLogin;
            Load += (sender, e) => new Loginformfunctionality().RememberMe(this);
            // Closing by any route other than a successful Login sets bLoginFormClose. On success,
            // btnLogin_Click has already set it to false and set bLoggedIn.
            FormClosing += (sender, e) => { if (!bLoggedIn) Credentials.bLoginFormClose = true; };
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Both values are trimmed, so spaces at either end of a password are not sent, and a
            // value made only of spaces counts as empty and stops here.
            string user = TxtUser.Text.Trim();
            string password = TxtPassword.Text.Trim();
            if (user == "")
            {
                lblError.Text = "Enter your user id.";
                return;
            }
            if (password == "")
            {
                lblError.Text = "Enter your password.";
                return;
            }
            lblError.Text = "";
            // Both flags are set before the call. bFreshLogin is cleared again below if the
            // sign-in fails.
            ClassEntry.bManualLogin = true;
            bFreshLogin = true;
            // LoginFunction runs on the UI thread, so the form cannot repaint until it returns;
            // the wait cursor is set for that time.
            UseWaitCursor = true;
            int result = new EVSAPI().LoginFunction(user, password, "");
            UseWaitCursor = false;
            // Only a result above zero counts as success. Zero or a negative value keeps the
            // dialog open for another try.
            if (result > 0)
            {
                Credentials.userID = user;
                Credentials.password = password;
                new Loginformfunctionality().SetRememberMe(this);
                Credentials.bLoginFormClose = false;
                bLoggedIn = true;
                Close();
            }
            else
            {
                bFreshLogin = false;
                // Shows the server's own error text when EVSAPI.getServerErrors is not empty,
                // otherwise a generic message.
                lblError.Text = EVSAPI.getServerErrors != "" ? EVSAPI.getServerErrors : "Sign-in failed. Try again.";
            }
        }

        /// <summary>Starts the sync service when it is not running.</summary>
        public static void ServiceRunningCheck()
        {
            new ServicesandLogout().StartService();
        }

        /// <summary>
        /// The key/value pairs of a server push: "k=v&amp;k=v" or a JSON object; keys in lower case.
        /// </summary>
        public static Dictionary<string, string> ParseFBReturnVal(string message)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            // NUL characters are removed and the text is trimmed before the first character
            // decides between JSON and the k=v form.
            string text = message.Replace("\0", "").Trim();
            if (text.StartsWith("{"))
            {
                try
                {
                    // Each top-level member's key is lower-cased, so a later key that differs only
                    // in case overwrites an earlier one.
                    foreach (KeyValuePair<string, FacebookAPI.JSONObject> member in FacebookAPI.JSONObject.CreateFromString(text).Dictionary)
                        values[member.Key.ToLower()] = member.Value.String;
                }
                catch (ArgumentException ex)
                {
                    // Only ArgumentException is caught. Members collected before it was thrown are
                    // still returned.
                    TraceWriter.WriteCriticalTrace("Push message is not JSON: " + ex.Message);
                }
                return values;
            }
            // Example: "Type=Sync&ID=7" gives type→"Sync" and id→"7". "a=b=c" gives a→"b=c". A
            // pair with no '=', or with '=' first, is skipped.
            foreach (string pair in text.Split('&'))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0) values[pair.Substring(0, equals).Trim().ToLower()] = pair.Substring(equals + 1).Trim();
            }
            return values;
        }
    }
}

using System;
using System.Windows.Forms;
using RenveNex;
using Xunit;
using static RenveNex.Tests.StandIns;

namespace RenveNex.Tests
{
    [Collection("stand-ins")]
    public class SignInTests
    {
        [Fact]
        public void NewAccountChoosingTheDefaultKeyRegistersItAndLinksTheComputer()
        {
            var account = Account("secret1", "NOT SET");
            // An account whose enctype is NOT SET gets the encryption dialog during sign-in.
            // Pressing OK without touching the radio buttons is the default-key choice.
            WhenShown<frmEncryptionPassword>(form => Click(Find<Control>(form, "buttonOk")));

            Assert.True(SignIn(account) > 0);

            Assert.Equal("DEFAULT", account.Get("enctype"));
            // A non-empty computers entry in account.txt shows that this computer was linked to
            // the account.
            Assert.NotEqual("", account.Get("computers"));
            Assert.Equal("True", ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetLoggedIn(account.User));
            Assert.Contains("bonus space", ClassEntry.strTrayMsgForPopup);
            // The sign-in is also expected to start the pipe server that reads messages.
            Assert.True(ClassEntry.pipeServerForReading.Running);
        }

        [Fact]
        public void NewAccountChoosingAPrivateKeyRegistersTheKeyThatTheUserTypesLater()
        {
            var account = Account("secret2", "NOT SET");
            WhenShown<frmEncryptionPassword>(form =>
            {
                // The user-key choice needs the same key in both boxes. The store must later hold
                // exactly the typed text.
                Find<RadioButton>(form, "rbUser").Checked = true;
                Find<TextBox>(form, "tbEnc1").Text = "key 4567";
                Find<TextBox>(form, "tbEnc2").Text = "key 4567";
                Click(Find<Control>(form, "buttonOk"));
            });

            Assert.True(SignIn(account) > 0);

            Assert.Equal("PRIVATE", account.Get("enctype"));
            Assert.Equal("key 4567", account.Get("pvtkey"));
        }

        [Fact]
        public void ReturningPrivateKeyUserIsLetInOnlyWithTheKeyTheWebApiAccepts()
        {
            // The stored key is right-key. Both tries run in one callback: the dialog stays open
            // after a refused key, so its error label can be read before the second try.
            var account = Account("secret3", "PRIVATE", "right-key");
            string refusal = null;
            WhenShown<frmEncryptionPassword>(form =>
            {
                Find<TextBox>(form, "tbEnc3").Text = "wrong-key";
                Click(Find<Control>(form, "buttonOk"));
                refusal = Find<Label>(form, "lblErrorMsg").Text;
                Find<TextBox>(form, "tbEnc3").Text = "right-key";
                Click(Find<Control>(form, "buttonOk"));
            });

            Assert.True(SignIn(account) > 0);

            Assert.Equal("Incorrect encryption key. Try again.", refusal);
            Assert.Equal("right-key", ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptionKey(account.User));
        }

        [Fact]
        public void EmptyFieldsUnknownUsersAndWrongPasswordsAreRefusedWithTheirMessages()
        {
            var account = Account("secret4", "DEFAULT");
            // The login form is shown modelessly, so the click handler runs synchronously and the
            // label can be read right after it.
            using (FrmLogin login = new FrmLogin())
            {
                login.Show();
                Find<TextBox>(login, "TxtUser").Text = account.User;
                Find<TextBox>(login, "TxtPassword").Text = "";
                Click(Find<Button>(login, "btnLogin"));
                Assert.Equal("Enter your password.", Find<Label>(login, "lblError").Text);
            }

            // A random six-character suffix makes a user name that the store cannot hold. A result
            // of zero or less means refusal.
            Assert.True(new EVSAPI().LoginFunction("nobody" + Guid.NewGuid().ToString("N").Substring(0, 6), "secret4", "") <= 0);
            // getServerErrors is static and holds the last call's error, so each check must come
            // right after its own call.
            Assert.Equal(Properties.Resources.Message161, EVSAPI.getServerErrors);

            Assert.True(new EVSAPI().LoginFunction(account.User, "not-the-password", "") <= 0);
            Assert.Equal(Properties.Resources.Message162, EVSAPI.getServerErrors);

            // Status is put back to active after the maintenance check so the later calls test
            // only the password.
            account.Set("status", "maintenance");
            Assert.True(new EVSAPI().LoginFunction(account.User, "secret4", "") <= 0);
            Assert.Equal("ACCOUNT IS UNDER MAINTENANCE", EVSAPI.getServerErrors);
            account.Set("status", "active");

            // The program's own encoder runs on the wrong password. Removing the "Encoded string="
            // prefix leaves the encoded text that GetEncryptionStatus takes, and it must return an
            // empty string for it.
            string wrongEncoded = EVSAPI.ExecuteEvsForEncryptingPassword(account.User, " --string-encode=not-the-password").Replace("Encoded string=", "");
            Assert.Equal("", new EVSAPI().GetEncryptionStatus(account.User, wrongEncoded, null));
            Assert.Equal(Properties.Resources.Message162, EVSAPI.getServerErrors);
        }
    }
}

/*
 * Fills the login form's user and password boxes from stored configuration when remember-me is
 * enabled, and saves the form's remember-me checkbox back to that configuration as "True" or
 * "False". Both methods share the configuration readers/writers, so what SetRememberMe writes is
 * what RememberMe later checks.
 */
namespace RenveNex{
    using static RenveNex.ConfigurationReaderWriter;

    using System.Windows.Forms;
    internal class Loginformfunctionality
    {
        // Login form methods.
        public void RememberMe(FrmLogin loginFormObject)
        {
            string userName = CommonSettingsConfigurationReaderWriter.GetUserID();

            // Nothing is restored when GetFB returns "1" for the stored user.
            if (AuthorizationConfigurationReaderWriter.GetFB(userName) != "1")
            {
                // Prefill happens only if the setting exists (is not the NoFileorKey marker) and
                // is not "False", so any other stored value, such as "True", enables it.
                if (CommonSettingsConfigurationReaderWriter.GetRememberMe() != ConfigugrationKeys.NoFileorKey.ToString()
                    && CommonSettingsConfigurationReaderWriter.GetRememberMe() != "False")
                {
                    if (userName != ConfigugrationKeys.NoFileorKey.ToString())
                    {
                        loginFormObject.Controls["TxtUser"].ForeColor = System.Drawing.Color.Black;
                        loginFormObject.Controls["TxtUser"].Text = userName;
                    }

                    // The stored password is put into TxtPassword as it is read.
                    if (AuthorizationConfigurationReaderWriter.GetPassword(userName) != ConfigugrationKeys.NoFileorKey.ToString())
                    {
                        loginFormObject.Controls["TxtPassword"].Text = AuthorizationConfigurationReaderWriter.GetPassword(userName);
                    }
                }
            }
        }

        public void SetRememberMe(FrmLogin loginFormObject)
        {
            // Only Checked counts as on; Unchecked and Indeterminate both write "False".
            if (loginFormObject.checkboxRememberMe.CheckState == CheckState.Checked)
            {
                CommonSettingsConfigurationReaderWriter.WriteRememberMe("True");
            }
            else
            {
                CommonSettingsConfigurationReaderWriter.WriteRememberMe("False");
            }
        }
    }
}

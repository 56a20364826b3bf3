/*
 * Drives the preferences form of the started tray. A manual proxy with an empty server must not
 * save, leaving the form open and the proxy setting not manual. Valid choices then save and close
 * the form, are stored per user, also go to the backupBW file, and show again in a new form. The
 * finally step sets the sync popup back to "True", since the test turns it off and the tray stays
 * shared by the other tests of the collection.
 */
using System.Windows.Forms;
using RenveNex;
using RenveNexStubs;
using Xunit;
using static RenveNex.Tests.StandIns;

namespace RenveNex.Tests
{
    [Collection("stand-ins")]
    public class PreferencesTests
    {
        [Fact]
        public void SaveRefusesAManualProxyWithoutServerAndKeepsValidSettings()
        {
            StubStore account = TrayTests.StartTray();
            try
            {
                using (FrmPref pref = new FrmPref())
                {
                    pref.Show();
                    Find<RadioButton>(pref, "RBManual").Checked = true;
                    Find<TextBox>(pref, "textBoxserver").Text = "";
                    Find<TextBox>(pref, "textBoxPort").Text = "8080";
                    Click(Find<Button>(pref, "btnSave"));
                    // The form stays open when saving is refused; a save that succeeds disposes
                    // it.
                    Assert.False(pref.IsDisposed);
                    Assert.NotEqual("Manual", ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings());

                    Find<RadioButton>(pref, "RBNoProxy").Checked = true;
                    Find<TrackBar>(pref, "TrackBarSytemNotInUse").Value = 40;
                    Find<TrackBar>(pref, "TrackBarSytemInUse").Value = 70;
                    Find<CheckBox>(pref, "cbShowPopup").Checked = false;
                    Click(Find<Button>(pref, "btnSave"));
                    Assert.True(pref.IsDisposed);
                }

                Assert.Equal("40", ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemNotInUse(account.User));
                Assert.Equal("70", ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemInUse(account.User));
                // The backupBW file holds the bandwidth for a system not in use, 40 here, and not
                // the in-use value of 70.
                Assert.Equal("40", ReadText(PathOfConfigFiles.ApplicationdataFolder + account.User + "\\backupBW").Trim());
                using (FrmPref reopened = new FrmPref())
                {
                    reopened.Show();
                    Assert.Equal(40, Find<TrackBar>(reopened, "TrackBarSytemNotInUse").Value);
                    Assert.False(Find<CheckBox>(reopened, "cbShowPopup").Checked);
                    Assert.Equal(account.User, Find<Label>(reopened, "labelUserid").Text);
                }
            }
            finally
            {
                ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteSyncPopUp(account.User, "True");
            }
        }
    }
}

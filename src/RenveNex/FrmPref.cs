/*
 * Builds a three-page preferences dialog and hands nearly all loading, page switching, checking
 * and saving to one PreferencesFunctionality instance, passing it the controls it reads or fills.
 * Load fills the network and advanced pages, records the sync folder text, then loads the account
 * page. The Validating handlers and Save call the same four proxy checks, which report through the
 * form's Tag. Save resets Tag, runs all four checks and writes settings only if none set Tag to
 * true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalteRix.Windows.MACUI;

namespace RenveNex
{
    /// <summary>
    /// Preferences: the account panel (user, computer, quota, unlink), the advanced panel (sync
    /// folder, pop-ups, selective sync) and the network panel (bandwidth, auto-pause, proxy).
    /// PreferencesFunctionality does the work; Tag is true while a checked field is wrong.
    /// </summary>
    public class FrmPref : Form
    {
        /// <summary>
        /// The same instance serves every handler of this form.
        /// </summary>
        private readonly PreferencesFunctionality functionality = new PreferencesFunctionality();
        /// <summary>
        /// The folder text just after Load; Save compares against it to decide whether to write a
        /// new path.
        /// </summary>
        private string loadedSyncFolder;

        private Panel panelYourAccount, panelAdvanceSettings, panelNetworkSettings;
        private Button btnYourAccount, btnAdvanceSettings, btnNetworkSettings, btnUnlink, btnChange, btnSelectiveSync, btnSave, btnCancel;
        private Label labelUserid, LabelShowComputerName, lblQuotaText;
        private QuotaControl.QuotaBar prgQuota;
        private JavaProgressPainter javaProgressPainter1;
        private TextBox textBoxSyncfolder;
        private CheckBox cbShowPopup, checkBoxAutoPause, checkBoxrequirepassword;
        private MACTrackBar TrackBarSytemNotInUse, TrackBarSytemInUse;
        private Label labelSyetmnotinuse, labelSyetminuse, LabelValuefornotinuse, LabelValueforinuse, LabelbwRangeNotInUse, LabelbwRangeInUse;
        private RadioButton RBNoProxy, RBAutoDetect, RBManual;
        private TextBox textBoxserver, textBoxPort, textBoxusername, textBoxpassword;
        private ErrorProvider errorProviderforPreferences;

        public FrmPref()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cancel and the three page buttons do not cause validation, so they still work while a
        /// proxy field holds a wrong value. Escape triggers Cancel through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "FrmPref";
            Text = "Preferences";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(520, 400);
            errorProviderforPreferences = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

            btnYourAccount = NavButton("btnYourAccount", "Your account", 0);
            btnAdvanceSettings = NavButton("btnAdvanceSettings", "Advanced", 1);
            btnNetworkSettings = NavButton("btnNetworkSettings", "Network", 2);
            btnYourAccount.Click += (sender, e) => LoadAccountPanel();
            btnAdvanceSettings.Click += (sender, e) => functionality.AdvanceSettingButton(textBoxSyncfolder, panelYourAccount, panelAdvanceSettings, panelNetworkSettings, this);
            btnNetworkSettings.Click += (sender, e) => functionality.NetworkSettingsClick(panelYourAccount, panelAdvanceSettings, panelNetworkSettings, this);

            // Your account
            panelYourAccount = PagePanel("panelYourAccount");
            labelUserid = AddLabel(panelYourAccount, "labelUserid", "", 130, 10, 250);
            AddLabel(panelYourAccount, null, "User id:", 10, 10, 110);
            LabelShowComputerName = AddLabel(panelYourAccount, "LabelShowComputerName", "", 130, 40, 250);
            AddLabel(panelYourAccount, null, "Computer:", 10, 40, 110);
            AddLabel(panelYourAccount, null, "Storage used:", 10, 75, 110);
            javaProgressPainter1 = new JavaProgressPainter();
            prgQuota = new QuotaControl.QuotaBar { Name = "prgQuota", Location = new Point(130, 72), Size = new Size(250, 20), ProgressPainter = javaProgressPainter1 };
            panelYourAccount.Controls.Add(prgQuota);
            lblQuotaText = AddLabel(panelYourAccount, "lblQuotaText", "", 130, 100, 330);
            btnUnlink = new Button { Name = "btnUnlink", Text = "Unlink this computer", Location = new Point(130, 140), AutoSize = true };
            btnUnlink.Click += (sender, e) => functionality.Unlinkcomputer();
            panelYourAccount.Controls.Add(btnUnlink);

            // Advanced
            panelAdvanceSettings = PagePanel("panelAdvanceSettings");
            AddLabel(panelAdvanceSettings, null, Properties.Resources.ProductName + " folder:", 10, 12, 120);
            textBoxSyncfolder = new TextBox { Name = "textBoxSyncfolder", Location = new Point(10, 35), Width = 280 };
            textBoxSyncfolder.KeyPress += (sender, e) => functionality.TextBoxSyncfolderKeyPress(e);
            btnChange = new Button { Name = "btnChange", Text = "Change", Location = new Point(300, 33) };
            btnChange.Click += (sender, e) => functionality.ChangeRenveNexfolder(textBoxSyncfolder);
            cbShowPopup = new CheckBox { Name = "cbShowPopup", Text = "Show pop-up notifications", Location = new Point(10, 75), AutoSize = true };
            btnSelectiveSync = new Button { Name = "btnSelectiveSync", Text = "Selective sync...", Location = new Point(10, 110), AutoSize = true };
            btnSelectiveSync.Click += (sender, e) => new FrmSelSyncSetBrowser(this).ShowDialog();
            panelAdvanceSettings.Controls.AddRange(new Control[] { textBoxSyncfolder, btnChange, cbShowPopup, btnSelectiveSync });

            // Network
            panelNetworkSettings = PagePanel("panelNetworkSettings");
            labelSyetmnotinuse = AddLabel(panelNetworkSettings, "labelSyetmnotinuse", "Bandwidth when the computer is not in use:", 10, 5, 260);
            TrackBarSytemNotInUse = BandwidthBar("TrackBarSytemNotInUse", 25);
            LabelValuefornotinuse = AddLabel(panelNetworkSettings, "LabelValuefornotinuse", "", 270, 30, 50);
            LabelbwRangeNotInUse = AddLabel(panelNetworkSettings, "LabelbwRangeNotInUse", "", 320, 30, 70);
            labelSyetminuse = AddLabel(panelNetworkSettings, "labelSyetminuse", "Bandwidth when the computer is in use:", 10, 70, 260);
            TrackBarSytemInUse = BandwidthBar("TrackBarSytemInUse", 90);
            LabelValueforinuse = AddLabel(panelNetworkSettings, "LabelValueforinuse", "", 270, 95, 50);
            LabelbwRangeInUse = AddLabel(panelNetworkSettings, "LabelbwRangeInUse", "", 320, 95, 70);
            TrackBarSytemNotInUse.ValueChanged += (sender, e) => PreferencesFunctionality.TrackBarValueChanged(LabelValuefornotinuse, sender, LabelbwRangeNotInUse);
            TrackBarSytemInUse.ValueChanged += (sender, e) => PreferencesFunctionality.TrackBarValueChanged(LabelValueforinuse, sender, LabelbwRangeInUse);
            checkBoxAutoPause = new CheckBox { Name = "checkBoxAutoPause", Text = "Auto-pause (reset both to full speed)", Location = new Point(10, 135), AutoSize = true };
            checkBoxAutoPause.CheckedChanged += (sender, e) =>
            {
                if (checkBoxAutoPause.Checked)
                    functionality.CheckBoxAutoPause(labelSyetmnotinuse, labelSyetminuse, TrackBarSytemNotInUse, TrackBarSytemInUse, LabelValuefornotinuse, LabelValueforinuse);
            };
            RBNoProxy = new RadioButton { Name = "RBNoProxy", Text = "No proxy", Location = new Point(10, 165), AutoSize = true, Checked = true };
            RBAutoDetect = new RadioButton { Name = "RBAutoDetect", Text = "Auto-detect", Location = new Point(110, 165), AutoSize = true };
            RBManual = new RadioButton { Name = "RBManual", Text = "Manual", Location = new Point(220, 165), AutoSize = true };
            EventHandler proxyChoice = (sender, e) => functionality.ManualNetworkSettingradiobuttonSelection(RBManual.Checked, textBoxserver, textBoxPort, textBoxusername, textBoxpassword, checkBoxrequirepassword);
            RBNoProxy.CheckedChanged += proxyChoice;
            RBAutoDetect.CheckedChanged += proxyChoice;
            RBManual.CheckedChanged += proxyChoice;
            AddLabel(panelNetworkSettings, null, "Server:", 10, 198, 70);
            textBoxserver = new TextBox { Name = "textBoxserver", Location = new Point(80, 195), Width = 160 };
            AddLabel(panelNetworkSettings, null, "Port:", 250, 198, 40);
            textBoxPort = new TextBox { Name = "textBoxPort", Location = new Point(290, 195), Width = 60 };
            checkBoxrequirepassword = new CheckBox { Name = "checkBoxrequirepassword", Text = "Proxy requires a password", Location = new Point(10, 225), AutoSize = true };
            AddLabel(panelNetworkSettings, null, "User name:", 10, 255, 70);
            textBoxusername = new TextBox { Name = "textBoxusername", Location = new Point(80, 252), Width = 120 };
            AddLabel(panelNetworkSettings, null, "Password:", 210, 255, 70);
            textBoxpassword = new TextBox { Name = "textBoxpassword", Location = new Point(280, 252), Width = 100, UseSystemPasswordChar = true };
            textBoxserver.Validating += (sender, e) => functionality.textBoxserverValidating(textBoxserver, errorProviderforPreferences, RBManual.Checked, this);
            textBoxPort.Validating += (sender, e) => functionality.textBoxPortValidating(textBoxPort, errorProviderforPreferences, RBManual.Checked, this);
            textBoxusername.Validating += (sender, e) => functionality.textBoxusernameValidating(textBoxusername, errorProviderforPreferences, RBManual.Checked, checkBoxrequirepassword.Checked, this);
            textBoxpassword.Validating += (sender, e) => functionality.textBoxpasswordValidating(textBoxpassword, errorProviderforPreferences, RBManual.Checked, checkBoxrequirepassword.Checked, this);
            panelNetworkSettings.Controls.AddRange(new Control[] { TrackBarSytemNotInUse, TrackBarSytemInUse, checkBoxAutoPause, RBNoProxy, RBAutoDetect, RBManual,
                textBoxserver, textBoxPort, checkBoxrequirepassword, textBoxusername, textBoxpassword });

            btnSave = new Button { Name = "btnSave", Text = "Save", Location = new Point(340, 365) };
            btnSave.Click += btnSave_Click;
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(430, 365), DialogResult = DialogResult.Cancel, CausesValidation = false };
            Controls.AddRange(new Control[] { btnYourAccount, btnAdvanceSettings, btnNetworkSettings, panelYourAccount, panelAdvanceSettings, panelNetworkSettings, btnSave, btnCancel });
            CancelButton = btnCancel;
            Load += FrmPref_Load;
        }

        private Button NavButton(string name, string text, int index)
        {
            // Buttons sit 125 pixels apart starting at x=10, so index 2 lands at x=260.
            return new Button { Name = name, Text = text, Location = new Point(10 + index * 125, 10), Size = new Size(120, 28), CausesValidation = false };
        }

        private Panel PagePanel(string name)
        {
            // All three panels share one location and size and lie on top of each other; the
            // functionality calls decide which one is visible.
            return new Panel { Name = name, Location = new Point(10, 48), Size = new Size(500, 305), BorderStyle = BorderStyle.FixedSingle };
        }

        private static Label AddLabel(Panel panel, string name, string text, int x, int y, int width)
        {
            // Caption labels are passed a null name and get an empty one.
            Label label = new Label { Name = name ?? "", Text = text, Location = new Point(x, y), Size = new Size(width, 20) };
            panel.Controls.Add(label);
            return label;
        }

        private static MACTrackBar BandwidthBar(string name, int y)
        {
            // Each bar runs from 0 to 100 in steps of ten ticks and starts at 100.
            return new MACTrackBar { Name = name, Minimum = 0, Maximum = 100, TickFrequency = 10, Value = 100, Location = new Point(10, y), Width = 250 };
        }

        private void LoadAccountPanel()
        {
            functionality.LoadAccountInformation(labelUserid, LabelShowComputerName, panelYourAccount, panelAdvanceSettings, panelNetworkSettings, this, lblQuotaText, prgQuota, javaProgressPainter1);
        }

        /// <summary>Every panel is loaded, since Save writes all of them; the account panel shows first.</summary>
        private void FrmPref_Load(object sender, EventArgs e)
        {
            // The two TrackBarValueChanged calls refresh the value labels directly. If a loaded
            // value equals the starting 100, no ValueChanged fires and the labels would otherwise
            // stay empty.
            functionality.LoadNetworkSettings(panelYourAccount, panelAdvanceSettings, panelNetworkSettings, TrackBarSytemNotInUse, TrackBarSytemInUse,
                RBNoProxy, RBAutoDetect, RBManual, textBoxserver, textBoxPort, checkBoxrequirepassword, textBoxusername, textBoxpassword, errorProviderforPreferences);
            PreferencesFunctionality.TrackBarValueChanged(LabelValuefornotinuse, TrackBarSytemNotInUse, LabelbwRangeNotInUse);
            PreferencesFunctionality.TrackBarValueChanged(LabelValueforinuse, TrackBarSytemInUse, LabelbwRangeInUse);
            // Sets the proxy fields for the loaded radio choice, since loading may not raise
            // CheckedChanged.
            functionality.ManualNetworkSettingradiobuttonSelection(RBManual.Checked, textBoxserver, textBoxPort, textBoxusername, textBoxpassword, checkBoxrequirepassword);
            functionality.LoadAdvanceSettings(textBoxSyncfolder, cbShowPopup);
            loadedSyncFolder = textBoxSyncfolder.Text;
            LoadAccountPanel();
        }

        /// <summary>Checks the proxy fields; unless one is wrong, saves every panel and moves the sync folder when it changed.</summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Clears any error flag left by an earlier Validating event, so only the four checks
            // below decide.
            Tag = false;
            functionality.textBoxserverValidating(textBoxserver, errorProviderforPreferences, RBManual.Checked, this);
            functionality.textBoxPortValidating(textBoxPort, errorProviderforPreferences, RBManual.Checked, this);
            functionality.textBoxusernameValidating(textBoxusername, errorProviderforPreferences, RBManual.Checked, checkBoxrequirepassword.Checked, this);
            functionality.textBoxpasswordValidating(textBoxpassword, errorProviderforPreferences, RBManual.Checked, checkBoxrequirepassword.Checked, this);
            // Tag is an object, so its type is checked before it is read as a bool.
            if (Tag is bool && (bool)Tag) return;
            functionality.SavePreferences(TrackBarSytemNotInUse.Value.ToString(), TrackBarSytemInUse.Value.ToString(), RBNoProxy.Checked, RBAutoDetect.Checked,
                textBoxserver.Text, textBoxPort.Text, checkBoxrequirepassword.Checked, textBoxusername.Text, textBoxpassword.Text, cbShowPopup);
            // The folder path is written only when its text differs from the value captured at
            // Load.
            if (textBoxSyncfolder.Text != loadedSyncFolder)
                functionality.SaveRenveNexExplorerPath(textBoxSyncfolder.Text);
            // Setting OK lets the caller of ShowDialog tell a save from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

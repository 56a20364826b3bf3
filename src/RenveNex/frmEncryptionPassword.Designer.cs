namespace RenveNex
{
    partial class frmEncryptionPassword
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFormCaption = new System.Windows.Forms.Label();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.panelFirstTime = new System.Windows.Forms.Panel();
            this.tbEnc2 = new System.Windows.Forms.TextBox();
            this.tbEnc1 = new System.Windows.Forms.TextBox();
            this.lblEnc2 = new System.Windows.Forms.Label();
            this.lblEnc1 = new System.Windows.Forms.Label();
            this.lblUserEncInfo = new System.Windows.Forms.Label();
            this.rbUser = new System.Windows.Forms.RadioButton();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.lblDefaultInfo = new System.Windows.Forms.Label();
            this.lblErrorMsg = new System.Windows.Forms.Label();
            this.panelRegular = new System.Windows.Forms.Panel();
            this.tbEnc3 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.panelFirstTime.SuspendLayout();
            this.panelRegular.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonOk)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFormCaption
            // 
            this.lblFormCaption.AutoSize = true;
            this.lblFormCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblFormCaption.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFormCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblFormCaption.Location = new System.Drawing.Point(10, 7);
            this.lblFormCaption.Name = "lblFormCaption";
            this.lblFormCaption.Size = new System.Drawing.Size(204, 18);
            this.lblFormCaption.TabIndex = 6;
            this.lblFormCaption.Text = "Set your Encryption key";
            this.lblFormCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblFormCaption_MouseDown);
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;
            this.pbClose.Location = new System.Drawing.Point(414, 11);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(9, 10);
            this.pbClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 9;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            this.pbClose.MouseHover += new System.EventHandler(this.pbClose_MouseHover);
            // 
            // panelFirstTime
            // 
            this.panelFirstTime.BackColor = System.Drawing.Color.Transparent;
            this.panelFirstTime.Controls.Add(this.tbEnc2);
            this.panelFirstTime.Controls.Add(this.tbEnc1);
            this.panelFirstTime.Controls.Add(this.lblEnc2);
            this.panelFirstTime.Controls.Add(this.lblEnc1);
            this.panelFirstTime.Controls.Add(this.lblUserEncInfo);
            this.panelFirstTime.Controls.Add(this.rbUser);
            this.panelFirstTime.Controls.Add(this.rbDefault);
            this.panelFirstTime.Controls.Add(this.lblDefaultInfo);
            this.panelFirstTime.Location = new System.Drawing.Point(7, 32);
            this.panelFirstTime.Name = "panelFirstTime";
            this.panelFirstTime.Size = new System.Drawing.Size(418, 182);
            this.panelFirstTime.TabIndex = 10;
            this.panelFirstTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelFirstTime_MouseDown);
            // 
            // tbEnc2
            // 
            this.tbEnc2.Location = new System.Drawing.Point(205, 154);
            this.tbEnc2.Name = "tbEnc2";
            this.tbEnc2.Size = new System.Drawing.Size(213, 20);
            this.tbEnc2.TabIndex = 46;
            this.tbEnc2.UseSystemPasswordChar = true;
            this.tbEnc2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbEnc2_KeyPress);
            // 
            // tbEnc1
            // 
            this.tbEnc1.Location = new System.Drawing.Point(205, 124);
            this.tbEnc1.Name = "tbEnc1";
            this.tbEnc1.Size = new System.Drawing.Size(213, 20);
            this.tbEnc1.TabIndex = 45;
            this.tbEnc1.UseSystemPasswordChar = true;
            // 
            // lblEnc2
            // 
            this.lblEnc2.AutoSize = true;
            this.lblEnc2.Enabled = false;
            this.lblEnc2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnc2.ForeColor = System.Drawing.Color.Gray;
            this.lblEnc2.Location = new System.Drawing.Point(22, 157);
            this.lblEnc2.Name = "lblEnc2";
            this.lblEnc2.Size = new System.Drawing.Size(188, 14);
            this.lblEnc2.TabIndex = 7;
            this.lblEnc2.Text = "Confirm your encryption key:";
            // 
            // lblEnc1
            // 
            this.lblEnc1.AutoSize = true;
            this.lblEnc1.Enabled = false;
            this.lblEnc1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnc1.ForeColor = System.Drawing.Color.Gray;
            this.lblEnc1.Location = new System.Drawing.Point(22, 127);
            this.lblEnc1.Name = "lblEnc1";
            this.lblEnc1.Size = new System.Drawing.Size(161, 14);
            this.lblEnc1.TabIndex = 6;
            this.lblEnc1.Text = "Set your encryption key:";
            // 
            // lblUserEncInfo
            // 
            this.lblUserEncInfo.Enabled = false;
            this.lblUserEncInfo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserEncInfo.ForeColor = System.Drawing.Color.Gray;
            this.lblUserEncInfo.Location = new System.Drawing.Point(19, 83);
            this.lblUserEncInfo.Name = "lblUserEncInfo";
            this.lblUserEncInfo.Size = new System.Drawing.Size(387, 44);
            this.lblUserEncInfo.TabIndex = 5;
            this.lblUserEncInfo.Text = "Note: If you lose your private key, you will not be able to recover your data as " +
    "it is not stored anywhere on our servers.";
            // 
            // rbUser
            // 
            this.rbUser.AutoSize = true;
            this.rbUser.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUser.ForeColor = System.Drawing.Color.Gray;
            this.rbUser.Location = new System.Drawing.Point(5, 63);
            this.rbUser.Name = "rbUser";
            this.rbUser.Size = new System.Drawing.Size(205, 18);
            this.rbUser.TabIndex = 1;
            this.rbUser.TabStop = true;
            this.rbUser.Text = "Set my own encryption key";
            this.rbUser.UseVisualStyleBackColor = true;
            this.rbUser.Click += new System.EventHandler(this.rbUser_Click);
            // 
            // rbDefault
            // 
            this.rbDefault.AutoSize = true;
            this.rbDefault.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDefault.ForeColor = System.Drawing.Color.Gray;
            this.rbDefault.Location = new System.Drawing.Point(5, 10);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.Size = new System.Drawing.Size(176, 18);
            this.rbDefault.TabIndex = 0;
            this.rbDefault.TabStop = true;
            this.rbDefault.Text = "Default Encryption Key";
            this.rbDefault.UseVisualStyleBackColor = true;
            this.rbDefault.CheckedChanged += new System.EventHandler(this.rbDefault_CheckedChanged);
            this.rbDefault.Click += new System.EventHandler(this.rbDefault_Click);
            // 
            // lblDefaultInfo
            // 
            this.lblDefaultInfo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDefaultInfo.ForeColor = System.Drawing.Color.Gray;
            this.lblDefaultInfo.Location = new System.Drawing.Point(22, 29);
            this.lblDefaultInfo.Name = "lblDefaultInfo";
            this.lblDefaultInfo.Size = new System.Drawing.Size(384, 33);
            this.lblDefaultInfo.TabIndex = 4;
            this.lblDefaultInfo.Text = "RenveNex will set the encryption key to encrypt and decrypt your data.";
            // 
            // lblErrorMsg
            // 
            this.lblErrorMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblErrorMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblErrorMsg.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMsg.Location = new System.Drawing.Point(8, 223);
            this.lblErrorMsg.Name = "lblErrorMsg";
            this.lblErrorMsg.Size = new System.Drawing.Size(314, 29);
            this.lblErrorMsg.TabIndex = 40;
            this.lblErrorMsg.Text = "label1";
            this.lblErrorMsg.Visible = false;
            // 
            // panelRegular
            // 
            this.panelRegular.BackColor = System.Drawing.Color.Transparent;
            this.panelRegular.Controls.Add(this.tbEnc3);
            this.panelRegular.Controls.Add(this.label2);
            this.panelRegular.Controls.Add(this.lblInfo);
            this.panelRegular.Location = new System.Drawing.Point(7, 32);
            this.panelRegular.Name = "panelRegular";
            this.panelRegular.Size = new System.Drawing.Size(418, 95);
            this.panelRegular.TabIndex = 41;
            this.panelRegular.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelRegular_MouseDown);
            // 
            // tbEnc3
            // 
            this.tbEnc3.Location = new System.Drawing.Point(137, 67);
            this.tbEnc3.Name = "tbEnc3";
            this.tbEnc3.PasswordChar = '.';
            this.tbEnc3.Size = new System.Drawing.Size(280, 20);
            this.tbEnc3.TabIndex = 9;
            this.tbEnc3.UseSystemPasswordChar = true;
            this.tbEnc3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbEnc3_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(14, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "Encryption key:";
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.Gray;
            this.lblInfo.Location = new System.Drawing.Point(14, 19);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(364, 44);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Enter the private encryption key you provided while setting up your account";
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.Color.Transparent;
            this.buttonOk.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
            this.buttonOk.Location = new System.Drawing.Point(338, 222);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(87, 27);
            this.buttonOk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.buttonOk.TabIndex = 42;
            this.buttonOk.TabStop = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            this.buttonOk.Paint += new System.Windows.Forms.PaintEventHandler(this.buttonOk_Paint);
            this.buttonOk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonOk_MouseDown);
            this.buttonOk.MouseLeave += new System.EventHandler(this.buttonOk_MouseLeave);
            this.buttonOk.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOk_MouseMove);
            // 
            // frmEncryptionPassword
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(437, 260);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.lblFormCaption);
            this.Controls.Add(this.lblErrorMsg);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.panelFirstTime);
            this.Controls.Add(this.panelRegular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmEncryptionPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmEncryptionPassword";
            this.Load += new System.EventHandler(this.frmEncryptionPassword_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmEncryptionPassword_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmEncryptionPassword_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.panelFirstTime.ResumeLayout(false);
            this.panelFirstTime.PerformLayout();
            this.panelRegular.ResumeLayout(false);
            this.panelRegular.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonOk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        
        private System.Windows.Forms.Label lblFormCaption;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Panel panelFirstTime;
        private System.Windows.Forms.Label lblEnc2;
        private System.Windows.Forms.Label lblEnc1;
        private System.Windows.Forms.Label lblUserEncInfo;
        private System.Windows.Forms.Label lblDefaultInfo;
        private System.Windows.Forms.RadioButton rbUser;
        private System.Windows.Forms.RadioButton rbDefault;
        private System.Windows.Forms.Label lblErrorMsg;
        private System.Windows.Forms.Panel panelRegular;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbEnc3;
        private System.Windows.Forms.TextBox tbEnc2;
        private System.Windows.Forms.TextBox tbEnc1;
        private System.Windows.Forms.PictureBox buttonOk;
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Management;


namespace RenveNex
{
    partial class FormSystemBrowser
    {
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
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblFormCaption = new System.Windows.Forms.Label();
            this.pbCancel = new System.Windows.Forms.PictureBox();
            this.pbOK = new System.Windows.Forms.PictureBox();
            this.folderBrowser = new RenveNex.FolderBrowserControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOK)).BeginInit();
            this.SuspendLayout();
            // 
            // pbClose
            // 
            this.pbClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;
            this.pbClose.Location = new System.Drawing.Point(432, 16);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(9, 10);
            this.pbClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 11;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseEnter += new System.EventHandler(this.pbClose_MouseEnter);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            // 
            // lblFormCaption
            // 
            this.lblFormCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblFormCaption.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFormCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblFormCaption.Location = new System.Drawing.Point(15, 17);
            this.lblFormCaption.Name = "lblFormCaption";
            this.lblFormCaption.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFormCaption.Size = new System.Drawing.Size(162, 24);
            this.lblFormCaption.TabIndex = 10;
            this.lblFormCaption.Text = "Select files/folders";
            this.lblFormCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ForForm_Move_MouseDown);
            // 
            // pbCancel
            // 
            this.pbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCancel.BackColor = System.Drawing.Color.Transparent;
            this.pbCancel.Image = global::RenveNex.Properties.Resources.cancel_btn;
            this.pbCancel.Location = new System.Drawing.Point(128, 354);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(97, 29);
            this.pbCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbCancel.TabIndex = 15;
            this.pbCancel.TabStop = false;
            this.pbCancel.Visible = false;
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            this.pbCancel.MouseEnter += new System.EventHandler(this.pbCancel_MouseEnter);
            this.pbCancel.MouseLeave += new System.EventHandler(this.pbCancel_MouseLeave);
            // 
            // pbOK
            // 
            this.pbOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbOK.BackColor = System.Drawing.Color.Transparent;
            this.pbOK.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
            this.pbOK.Location = new System.Drawing.Point(356, 350);
            this.pbOK.Name = "pbOK";
            this.pbOK.Size = new System.Drawing.Size(87, 27);
            this.pbOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbOK.TabIndex = 14;
            this.pbOK.TabStop = false;
            this.pbOK.Click += new System.EventHandler(this.pbOK_Click);
            this.pbOK.Paint += new System.Windows.Forms.PaintEventHandler(this.pbOK_Paint);
            this.pbOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbOK_MouseDown);
            this.pbOK.MouseEnter += new System.EventHandler(this.pbOK_MouseEnter);
            this.pbOK.MouseLeave += new System.EventHandler(this.pbOK_MouseLeave);
            // 
            // folderBrowser
            // 
            this.folderBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.folderBrowser.BackColor = System.Drawing.Color.Transparent;
            this.folderBrowser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderBrowser.Location = new System.Drawing.Point(1, 56);
            this.folderBrowser.Name = "folderBrowser";
            this.folderBrowser.Size = new System.Drawing.Size(457, 280);
            this.folderBrowser.TabIndex = 2;
            // 
            // FormSystemBrowser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(459, 390);
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbOK);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.lblFormCaption);
            this.Controls.Add(this.folderBrowser);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(213, 207);
            this.Name = "FormSystemBrowser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FormSystemBrowser_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmSystemBrowser_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ForForm_Move_MouseDown);
            this.Resize += new System.EventHandler(this.FormSystemBrowser_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}

namespace RenveNex
{
    partial class FrmSelSyncSetBrowser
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblFormCaption = new System.Windows.Forms.Label();
            this.pbCancel = new System.Windows.Forms.PictureBox();
            this.pbOK = new System.Windows.Forms.PictureBox();
            this.labelsubHeader2 = new System.Windows.Forms.Label();
            this.contextMenuStripSelSync = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webAccessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncSetBrowserControl = new RenveNex.Forms.SyncSetBrowser.SyncSetBrowserControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOK)).BeginInit();
            this.contextMenuStripSelSync.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbClose
            // 
            this.pbClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;
            this.pbClose.Location = new System.Drawing.Point(440, 11);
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
            this.lblFormCaption.Location = new System.Drawing.Point(19, 15);
            this.lblFormCaption.Name = "lblFormCaption";
            this.lblFormCaption.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFormCaption.Size = new System.Drawing.Size(155, 22);
            this.lblFormCaption.TabIndex = 10;
            this.lblFormCaption.Text = "Selective Sync";
            this.lblFormCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ForForm_Move_MouseDown);
            // 
            // pbCancel
            // 
            this.pbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCancel.BackColor = System.Drawing.Color.Transparent;
            this.pbCancel.Image = global::RenveNex.Properties.Resources.cancel_btn;
            this.pbCancel.Location = new System.Drawing.Point(162, 368);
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
            this.pbOK.Location = new System.Drawing.Point(351, 355);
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
            // labelsubHeader2
            // 
            this.labelsubHeader2.AutoSize = true;
            this.labelsubHeader2.BackColor = System.Drawing.Color.Transparent;
            this.labelsubHeader2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelsubHeader2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(93)))), ((int)(((byte)(93)))));
            this.labelsubHeader2.Location = new System.Drawing.Point(19, 37);
            this.labelsubHeader2.Name = "labelsubHeader2";
            this.labelsubHeader2.Size = new System.Drawing.Size(283, 13);
            this.labelsubHeader2.TabIndex = 74;
            this.labelsubHeader2.Text = "Select folders you want to sync to this computer";
            // 
            // contextMenuStripSelSync
            // 
            this.contextMenuStripSelSync.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFolderToolStripMenuItem,
            this.webAccessToolStripMenuItem});
            this.contextMenuStripSelSync.Name = "contextMenuStripSelSync";
            this.contextMenuStripSelSync.Size = new System.Drawing.Size(145, 48);
            // 
            // openFolderToolStripMenuItem
            // 
            this.openFolderToolStripMenuItem.Name = "openFolderToolStripMenuItem";
            this.openFolderToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.openFolderToolStripMenuItem.Text = "Open Folder";
            this.openFolderToolStripMenuItem.Click += new System.EventHandler(this.openFolderToolStripMenuItem_Click);
            // 
            // webAccessToolStripMenuItem
            // 
            this.webAccessToolStripMenuItem.Name = "webAccessToolStripMenuItem";
            this.webAccessToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.webAccessToolStripMenuItem.Text = "Web Access";
            this.webAccessToolStripMenuItem.Click += new System.EventHandler(this.webAccessToolStripMenuItem_Click);
            // 
            // syncSetBrowserControl
            // 
            this.syncSetBrowserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.syncSetBrowserControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syncSetBrowserControl.Location = new System.Drawing.Point(1, 65);
            this.syncSetBrowserControl.Name = "syncSetBrowserControl";
            this.syncSetBrowserControl.Size = new System.Drawing.Size(457, 280);
            this.syncSetBrowserControl.TabIndex = 16;
            // 
            // FrmSelSyncSetBrowser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(459, 400);
            this.Controls.Add(this.labelsubHeader2);
            this.Controls.Add(this.syncSetBrowserControl);
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbOK);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.lblFormCaption);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(350, 207);
            this.Name = "FrmSelSyncSetBrowser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmSelSyncSetBrowser_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmSelSyncSetBrowser_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ForForm_Move_MouseDown);
            this.Resize += new System.EventHandler(this.FrmSelSyncSetBrowser_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOK)).EndInit();
            this.contextMenuStripSelSync.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblFormCaption;
        private System.Windows.Forms.PictureBox pbCancel;
        private System.Windows.Forms.PictureBox pbOK;
        public RenveNex.Forms.SyncSetBrowser.SyncSetBrowserControl syncSetBrowserControl;
        private System.Windows.Forms.Label labelsubHeader2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSelSync;
        private System.Windows.Forms.ToolStripMenuItem openFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webAccessToolStripMenuItem;
    }
}

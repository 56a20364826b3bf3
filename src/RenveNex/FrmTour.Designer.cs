namespace RenveNex
{
    partial class FrmTour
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTour));
            this.pbSkip = new System.Windows.Forms.PictureBox();
            this.pbNext = new System.Windows.Forms.PictureBox();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pbPrevious = new System.Windows.Forms.PictureBox();
            this.pbPageImage = new System.Windows.Forms.PictureBox();
            this.lblPagecount = new System.Windows.Forms.Label();
            this.lblcountPage = new System.Windows.Forms.Label();
            this.panelOFTB = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pbLine = new System.Windows.Forms.PictureBox();
            this.pbSyncInfo = new System.Windows.Forms.PictureBox();
            this.pbSelectMore = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblOOBHeader = new System.Windows.Forms.Label();
            this.pbChange = new System.Windows.Forms.PictureBox();
            this.labelRenveNexFolder = new System.Windows.Forms.Label();
            this.TbPath = new System.Windows.Forms.TextBox();
            this.pbDefaultImage = new System.Windows.Forms.PictureBox();
            this.panelWinXP = new System.Windows.Forms.Panel();
            this.pbMusic = new System.Windows.Forms.PictureBox();
            this.pbPictures = new System.Windows.Forms.PictureBox();
            this.pbDocuments = new System.Windows.Forms.PictureBox();
            this.pbDesktop = new System.Windows.Forms.PictureBox();
            this.labelMyMusicXp = new System.Windows.Forms.Label();
            this.labelMyPicsXP = new System.Windows.Forms.Label();
            this.labelMyDocsXp = new System.Windows.Forms.Label();
            this.labelDesktopXp = new System.Windows.Forms.Label();
            this.panelWin7Above = new System.Windows.Forms.Panel();
            this.labelVideosWin7 = new System.Windows.Forms.Label();
            this.pbVideosWin7 = new System.Windows.Forms.PictureBox();
            this.pbMusicWin7 = new System.Windows.Forms.PictureBox();
            this.pbPicturesWin7 = new System.Windows.Forms.PictureBox();
            this.pbDocumentsWin7 = new System.Windows.Forms.PictureBox();
            this.pbDesktopWin7 = new System.Windows.Forms.PictureBox();
            this.labelMusicWin7 = new System.Windows.Forms.Label();
            this.labelPicsWin7 = new System.Windows.Forms.Label();
            this.labelDocsWin7 = new System.Windows.Forms.Label();
            this.labelDesktopWin7 = new System.Windows.Forms.Label();
            this.panelVista = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pbVidsVista = new System.Windows.Forms.PictureBox();
            this.pbMusicVista = new System.Windows.Forms.PictureBox();
            this.pbPicsVista = new System.Windows.Forms.PictureBox();
            this.pbDocsVista = new System.Windows.Forms.PictureBox();
            this.pbDesktopVista = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.labelOFTBSynSet = new System.Windows.Forms.Label();
            this.lblInfo5 = new System.Windows.Forms.Label();
            this.lblInfo4 = new System.Windows.Forms.Label();
            this.lblInfo3_2 = new System.Windows.Forms.Label();
            this.lblInfo3_1 = new System.Windows.Forms.Label();
            this.lblInfo3_0 = new System.Windows.Forms.Label();
            this.lblLoginheader5 = new System.Windows.Forms.Label();
            this.lblLoginheader4 = new System.Windows.Forms.Label();
            this.lblLoginheader2 = new System.Windows.Forms.Label();
            this.lblLoginheader3 = new System.Windows.Forms.Label();
            this.lblInfo2_1 = new System.Windows.Forms.Label();
            this.lblInfo2_0 = new System.Windows.Forms.Label();
            this.lblInfo1_2 = new System.Windows.Forms.Label();
            this.lblInfo1_1 = new System.Windows.Forms.Label();
            this.lblInfo1_0 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.pbTourLogo = new System.Windows.Forms.PictureBox();
            this.pbFinish = new System.Windows.Forms.PictureBox();
            this.lblInfo4_0 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbSkip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrevious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPageImage)).BeginInit();
            this.panelOFTB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSyncInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelectMore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDefaultImage)).BeginInit();
            this.panelWinXP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMusic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPictures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktop)).BeginInit();
            this.panelWin7Above.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVideosWin7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMusicWin7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicturesWin7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDocumentsWin7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktopWin7)).BeginInit();
            this.panelVista.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVidsVista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMusicVista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicsVista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDocsVista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktopVista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTourLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFinish)).BeginInit();
            this.SuspendLayout();
            // 
            // pbSkip
            // 
            this.pbSkip.BackColor = System.Drawing.Color.Transparent;
            this.pbSkip.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
            this.pbSkip.Location = new System.Drawing.Point(365, 488);
            this.pbSkip.Name = "pbSkip";
            this.pbSkip.Size = new System.Drawing.Size(87, 27);
            this.pbSkip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSkip.TabIndex = 21;
            this.pbSkip.TabStop = false;
            this.pbSkip.Click += new System.EventHandler(this.pbSkip_Click);
            this.pbSkip.Paint += new System.Windows.Forms.PaintEventHandler(this.pbSkip_Paint);
            this.pbSkip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbSkip_MouseDown);
            this.pbSkip.MouseLeave += new System.EventHandler(this.pbSkip_MouseLeave);
            this.pbSkip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbSkip_MouseMove);
            // 
            // pbNext
            // 
            this.pbNext.BackColor = System.Drawing.Color.Transparent;
            this.pbNext.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
            this.pbNext.Location = new System.Drawing.Point(740, 488);
            this.pbNext.Name = "pbNext";
            this.pbNext.Size = new System.Drawing.Size(87, 27);
            this.pbNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbNext.TabIndex = 20;
            this.pbNext.TabStop = false;
            this.pbNext.Click += new System.EventHandler(this.pbNext_Click);
            this.pbNext.Paint += new System.Windows.Forms.PaintEventHandler(this.pbNext_Paint);
            this.pbNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbNext_MouseDown);
            this.pbNext.MouseLeave += new System.EventHandler(this.pbNext_MouseLeave);
            this.pbNext.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbNext_MouseMove);
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;
            this.pbClose.Location = new System.Drawing.Point(832, 15);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(9, 10);
            this.pbClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 18;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            this.pbClose.MouseHover += new System.EventHandler(this.pbClose_MouseHover);
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblCaption.Location = new System.Drawing.Point(27, 14);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(752, 26);
            this.lblCaption.TabIndex = 17;
            this.lblCaption.Text = "RenveNex tour";
            this.lblCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Mouse_Down);
            // 
            // pbPrevious
            // 
            this.pbPrevious.BackColor = System.Drawing.Color.Transparent;
            this.pbPrevious.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
            this.pbPrevious.Location = new System.Drawing.Point(455, 488);
            this.pbPrevious.Name = "pbPrevious";
            this.pbPrevious.Size = new System.Drawing.Size(87, 27);
            this.pbPrevious.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbPrevious.TabIndex = 32;
            this.pbPrevious.TabStop = false;
            this.pbPrevious.Visible = false;
            this.pbPrevious.Click += new System.EventHandler(this.pbPrevious_Click);
            this.pbPrevious.Paint += new System.Windows.Forms.PaintEventHandler(this.pbPrevious_Paint);
            this.pbPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbPrevious_MouseDown);
            this.pbPrevious.MouseLeave += new System.EventHandler(this.pbPrevious_MouseLeave);
            this.pbPrevious.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbPrevious_MouseMove);
            // 
            // pbPageImage
            // 
            this.pbPageImage.BackColor = System.Drawing.Color.Transparent;
            this.pbPageImage.Image = global::RenveNex.Properties.Resources.screen1;
            this.pbPageImage.Location = new System.Drawing.Point(66, 163);
            this.pbPageImage.Name = "pbPageImage";
            this.pbPageImage.Size = new System.Drawing.Size(557, 300);
            this.pbPageImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbPageImage.TabIndex = 49;
            this.pbPageImage.TabStop = false;
            this.pbPageImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Mouse_Down);
            // 
            // lblPagecount
            // 
            this.lblPagecount.AutoSize = true;
            this.lblPagecount.BackColor = System.Drawing.Color.Transparent;
            this.lblPagecount.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.lblPagecount.Location = new System.Drawing.Point(24, 502);
            this.lblPagecount.Name = "lblPagecount";
            this.lblPagecount.Size = new System.Drawing.Size(16, 16);
            this.lblPagecount.TabIndex = 50;
            this.lblPagecount.Text = "1";
            // 
            // lblcountPage
            // 
            this.lblcountPage.AutoSize = true;
            this.lblcountPage.BackColor = System.Drawing.Color.Transparent;
            this.lblcountPage.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.lblcountPage.Location = new System.Drawing.Point(35, 502);
            this.lblcountPage.Name = "lblcountPage";
            this.lblcountPage.Size = new System.Drawing.Size(34, 16);
            this.lblcountPage.TabIndex = 51;
            this.lblcountPage.Text = "of 5";
            // 
            // panelOFTB
            // 
            this.panelOFTB.BackColor = System.Drawing.Color.Transparent;
            this.panelOFTB.Controls.Add(this.label11);
            this.panelOFTB.Controls.Add(this.label1);
            this.panelOFTB.Controls.Add(this.pbLine);
            this.panelOFTB.Controls.Add(this.pbSyncInfo);
            this.panelOFTB.Controls.Add(this.pbSelectMore);
            this.panelOFTB.Controls.Add(this.label25);
            this.panelOFTB.Controls.Add(this.label23);
            this.panelOFTB.Controls.Add(this.label22);
            this.panelOFTB.Controls.Add(this.label21);
            this.panelOFTB.Controls.Add(this.label13);
            this.panelOFTB.Controls.Add(this.pictureBox1);
            this.panelOFTB.Controls.Add(this.lblOOBHeader);
            this.panelOFTB.Controls.Add(this.pbChange);
            this.panelOFTB.Controls.Add(this.labelRenveNexFolder);
            this.panelOFTB.Controls.Add(this.TbPath);
            this.panelOFTB.Controls.Add(this.pbDefaultImage);
            this.panelOFTB.Controls.Add(this.panelWinXP);
            this.panelOFTB.Controls.Add(this.panelWin7Above);
            this.panelOFTB.Controls.Add(this.panelVista);
            this.panelOFTB.Controls.Add(this.label12);
            this.panelOFTB.Controls.Add(this.labelOFTBSynSet);
            this.panelOFTB.Location = new System.Drawing.Point(15, 31);
            this.panelOFTB.Name = "panelOFTB";
            this.panelOFTB.Size = new System.Drawing.Size(829, 458);
            this.panelOFTB.TabIndex = 52;
            this.panelOFTB.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.label11.Location = new System.Drawing.Point(8, 88);
            this.label11.Margin = new System.Windows.Forms.Padding(3);
            this.label11.Name = "label11";
            this.label11.Padding = new System.Windows.Forms.Padding(3);
            this.label11.Size = new System.Drawing.Size(396, 19);
            this.label11.TabIndex = 29;
            this.label11.Text = "RenveNex works just like a folder. Simply drag and drop files into";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.label1.Location = new System.Drawing.Point(12, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(325, 14);
            this.label1.TabIndex = 57;
            this.label1.Text = "RenveNex gives you two ways to sync your data! ";
            // 
            // pbLine
            // 
            this.pbLine.Image = global::RenveNex.Properties.Resources.ids_obox_separator;
            this.pbLine.Location = new System.Drawing.Point(418, 40);
            this.pbLine.Name = "pbLine";
            this.pbLine.Size = new System.Drawing.Size(1, 459);
            this.pbLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbLine.TabIndex = 54;
            this.pbLine.TabStop = false;
            // 
            // pbSyncInfo
            // 
            this.pbSyncInfo.BackColor = System.Drawing.Color.Transparent;
            this.pbSyncInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSyncInfo.Image = global::RenveNex.Properties.Resources.ids_ico_info;
            this.pbSyncInfo.Location = new System.Drawing.Point(343, 131);
            this.pbSyncInfo.Name = "pbSyncInfo";
            this.pbSyncInfo.Size = new System.Drawing.Size(14, 14);
            this.pbSyncInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSyncInfo.TabIndex = 56;
            this.pbSyncInfo.TabStop = false;
            this.pbSyncInfo.MouseEnter += new System.EventHandler(this.pbSyncInfo_MouseEnter);
            this.pbSyncInfo.MouseHover += new System.EventHandler(this.pbSyncInfo_MouseHover);
            this.pbSyncInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbSyncInfo_MouseMove);
            // 
            // pbSelectMore
            // 
            this.pbSelectMore.BackColor = System.Drawing.Color.Transparent;
            this.pbSelectMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSelectMore.Image = global::RenveNex.Properties.Resources.ids_ico_info;
            this.pbSelectMore.Location = new System.Drawing.Point(791, 132);
            this.pbSelectMore.Name = "pbSelectMore";
            this.pbSelectMore.Size = new System.Drawing.Size(14, 14);
            this.pbSelectMore.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSelectMore.TabIndex = 45;
            this.pbSelectMore.TabStop = false;
            this.pbSelectMore.MouseEnter += new System.EventHandler(this.pbSelectMore_MouseEnter);
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.label25.Location = new System.Drawing.Point(448, 364);
            this.label25.Margin = new System.Windows.Forms.Padding(3);
            this.label25.Name = "label25";
            this.label25.Padding = new System.Windows.Forms.Padding(3);
            this.label25.Size = new System.Drawing.Size(316, 19);
            this.label25.TabIndex = 55;
            this.label25.Text = "Select folders to add to your Out of Box ";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.label23.Location = new System.Drawing.Point(429, 129);
            this.label23.Margin = new System.Windows.Forms.Padding(3);
            this.label23.Name = "label23";
            this.label23.Padding = new System.Windows.Forms.Padding(3);
            this.label23.Size = new System.Drawing.Size(369, 19);
            this.label23.TabIndex = 52;
            this.label23.Text = "and folders to \'cloud only,\' using our Out of Box sync feature. ";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.label22.Location = new System.Drawing.Point(429, 108);
            this.label22.Margin = new System.Windows.Forms.Padding(3);
            this.label22.Name = "label22";
            this.label22.Padding = new System.Windows.Forms.Padding(3);
            this.label22.Size = new System.Drawing.Size(387, 19);
            this.label22.TabIndex = 51;
            this.label22.Text = "computer! So, depending on your needs, you can sync your files ";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.label21.Location = new System.Drawing.Point(429, 89);
            this.label21.Margin = new System.Windows.Forms.Padding(3);
            this.label21.Name = "label21";
            this.label21.Padding = new System.Windows.Forms.Padding(3);
            this.label21.Size = new System.Drawing.Size(398, 19);
            this.label21.TabIndex = 50;
            this.label21.Text = "With Out of Box sync, you can sync folders from anywhere on your";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.label13.Location = new System.Drawing.Point(8, 128);
            this.label13.Margin = new System.Windows.Forms.Padding(3);
            this.label13.Name = "label13";
            this.label13.Padding = new System.Windows.Forms.Padding(3);
            this.label13.Size = new System.Drawing.Size(331, 19);
            this.label13.TabIndex = 49;
            this.label13.Text = "appear on all your computers, mobile devices and web.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::RenveNex.Properties.Resources.ids_obox_graph2n;
            this.pictureBox1.Location = new System.Drawing.Point(475, 160);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(328, 191);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            // 
            // lblOOBHeader
            // 
            this.lblOOBHeader.AutoSize = true;
            this.lblOOBHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblOOBHeader.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOOBHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblOOBHeader.Location = new System.Drawing.Point(435, 64);
            this.lblOOBHeader.Name = "lblOOBHeader";
            this.lblOOBHeader.Size = new System.Drawing.Size(269, 18);
            this.lblOOBHeader.TabIndex = 46;
            this.lblOOBHeader.Text = "Out of Box sync (Sync to Cloud)";
            // 
            // pbChange
            // 
            this.pbChange.BackColor = System.Drawing.Color.Transparent;
            this.pbChange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbChange.Image = global::RenveNex.Properties.Resources.ide_browse1;
            this.pbChange.Location = new System.Drawing.Point(348, 402);
            this.pbChange.Name = "pbChange";
            this.pbChange.Size = new System.Drawing.Size(34, 22);
            this.pbChange.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbChange.TabIndex = 38;
            this.pbChange.TabStop = false;
            this.pbChange.Click += new System.EventHandler(this.BtnChange_Click);
            this.pbChange.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbChange_MouseDown);
            this.pbChange.MouseEnter += new System.EventHandler(this.pbChange_MouseEnter);
            this.pbChange.MouseLeave += new System.EventHandler(this.pbChange_MouseLeave);
            // 
            // labelRenveNexFolder
            // 
            this.labelRenveNexFolder.AutoSize = true;
            this.labelRenveNexFolder.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRenveNexFolder.ForeColor = System.Drawing.Color.Gray;
            this.labelRenveNexFolder.Location = new System.Drawing.Point(13, 375);
            this.labelRenveNexFolder.Name = "labelRenveNexFolder";
            this.labelRenveNexFolder.Size = new System.Drawing.Size(183, 14);
            this.labelRenveNexFolder.TabIndex = 36;
            this.labelRenveNexFolder.Text = "RenveNex Folder location";
            // 
            // TbPath
            // 
            this.TbPath.Enabled = false;
            this.TbPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TbPath.ForeColor = System.Drawing.Color.Black;
            this.TbPath.Location = new System.Drawing.Point(15, 402);
            this.TbPath.Name = "TbPath";
            this.TbPath.Size = new System.Drawing.Size(333, 22);
            this.TbPath.TabIndex = 32;
            this.TbPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TbPath_KeyPress);
            // 
            // pbDefaultImage
            // 
            this.pbDefaultImage.BackColor = System.Drawing.Color.Transparent;
            this.pbDefaultImage.Image = global::RenveNex.Properties.Resources.ids_obox_graph1n;
            this.pbDefaultImage.Location = new System.Drawing.Point(35, 160);
            this.pbDefaultImage.Name = "pbDefaultImage";
            this.pbDefaultImage.Size = new System.Drawing.Size(328, 180);
            this.pbDefaultImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbDefaultImage.TabIndex = 21;
            this.pbDefaultImage.TabStop = false;
            // 
            // panelWinXP
            // 
            this.panelWinXP.Controls.Add(this.pbMusic);
            this.panelWinXP.Controls.Add(this.pbPictures);
            this.panelWinXP.Controls.Add(this.pbDocuments);
            this.panelWinXP.Controls.Add(this.pbDesktop);
            this.panelWinXP.Controls.Add(this.labelMyMusicXp);
            this.panelWinXP.Controls.Add(this.labelMyPicsXP);
            this.panelWinXP.Controls.Add(this.labelMyDocsXp);
            this.panelWinXP.Controls.Add(this.labelDesktopXp);
            this.panelWinXP.Location = new System.Drawing.Point(448, 390);
            this.panelWinXP.Name = "panelWinXP";
            this.panelWinXP.Size = new System.Drawing.Size(270, 60);
            this.panelWinXP.TabIndex = 40;
            this.panelWinXP.Visible = false;
            // 
            // pbMusic
            // 
            this.pbMusic.BackColor = System.Drawing.Color.Transparent;
            this.pbMusic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbMusic.Image = ((System.Drawing.Image)(resources.GetObject("pbMusic.Image")));
            this.pbMusic.Location = new System.Drawing.Point(137, 39);
            this.pbMusic.Name = "pbMusic";
            this.pbMusic.Size = new System.Drawing.Size(16, 16);
            this.pbMusic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbMusic.TabIndex = 39;
            this.pbMusic.TabStop = false;
            this.pbMusic.Click += new System.EventHandler(this.pbMusic_Click);
            // 
            // pbPictures
            // 
            this.pbPictures.BackColor = System.Drawing.Color.Transparent;
            this.pbPictures.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbPictures.Image = ((System.Drawing.Image)(resources.GetObject("pbPictures.Image")));
            this.pbPictures.Location = new System.Drawing.Point(8, 40);
            this.pbPictures.Name = "pbPictures";
            this.pbPictures.Size = new System.Drawing.Size(16, 16);
            this.pbPictures.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbPictures.TabIndex = 38;
            this.pbPictures.TabStop = false;
            this.pbPictures.Click += new System.EventHandler(this.pbPictures_Click);
            // 
            // pbDocuments
            // 
            this.pbDocuments.BackColor = System.Drawing.Color.Transparent;
            this.pbDocuments.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDocuments.Image = ((System.Drawing.Image)(resources.GetObject("pbDocuments.Image")));
            this.pbDocuments.Location = new System.Drawing.Point(137, 10);
            this.pbDocuments.Name = "pbDocuments";
            this.pbDocuments.Size = new System.Drawing.Size(16, 16);
            this.pbDocuments.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbDocuments.TabIndex = 37;
            this.pbDocuments.TabStop = false;
            this.pbDocuments.Click += new System.EventHandler(this.pbDocuments_Click);
            // 
            // pbDesktop
            // 
            this.pbDesktop.BackColor = System.Drawing.Color.Transparent;
            this.pbDesktop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDesktop.Image = ((System.Drawing.Image)(resources.GetObject("pbDesktop.Image")));
            this.pbDesktop.Location = new System.Drawing.Point(8, 10);
            this.pbDesktop.Name = "pbDesktop";
            this.pbDesktop.Size = new System.Drawing.Size(16, 16);
            this.pbDesktop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbDesktop.TabIndex = 36;
            this.pbDesktop.TabStop = false;
            this.pbDesktop.Click += new System.EventHandler(this.pbDesktop_Click);
            // 
            // labelMyMusicXp
            // 
            this.labelMyMusicXp.AutoSize = true;
            this.labelMyMusicXp.BackColor = System.Drawing.Color.Transparent;
            this.labelMyMusicXp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMyMusicXp.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMyMusicXp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.labelMyMusicXp.Location = new System.Drawing.Point(155, 39);
            this.labelMyMusicXp.Name = "labelMyMusicXp";
            this.labelMyMusicXp.Size = new System.Drawing.Size(69, 16);
            this.labelMyMusicXp.TabIndex = 35;
            this.labelMyMusicXp.Text = "My Music";
            this.labelMyMusicXp.Click += new System.EventHandler(this.pbMusic_Click);
            // 
            // labelMyPicsXP
            // 
            this.labelMyPicsXP.AutoSize = true;
            this.labelMyPicsXP.BackColor = System.Drawing.Color.Transparent;
            this.labelMyPicsXP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMyPicsXP.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMyPicsXP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.labelMyPicsXP.Location = new System.Drawing.Point(26, 40);
            this.labelMyPicsXP.Name = "labelMyPicsXP";
            this.labelMyPicsXP.Size = new System.Drawing.Size(85, 16);
            this.labelMyPicsXP.TabIndex = 34;
            this.labelMyPicsXP.Text = "My Pictures";
            this.labelMyPicsXP.Click += new System.EventHandler(this.pbPictures_Click);
            // 
            // labelMyDocsXp
            // 
            this.labelMyDocsXp.AutoSize = true;
            this.labelMyDocsXp.BackColor = System.Drawing.Color.Transparent;
            this.labelMyDocsXp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMyDocsXp.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMyDocsXp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.labelMyDocsXp.Location = new System.Drawing.Point(155, 10);
            this.labelMyDocsXp.Name = "labelMyDocsXp";
            this.labelMyDocsXp.Size = new System.Drawing.Size(105, 16);
            this.labelMyDocsXp.TabIndex = 33;
            this.labelMyDocsXp.Text = "My Documents";
            this.labelMyDocsXp.Click += new System.EventHandler(this.pbDocuments_Click);
            // 
            // labelDesktopXp
            // 
            this.labelDesktopXp.AutoSize = true;
            this.labelDesktopXp.BackColor = System.Drawing.Color.Transparent;
            this.labelDesktopXp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDesktopXp.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDesktopXp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.labelDesktopXp.Location = new System.Drawing.Point(26, 10);
            this.labelDesktopXp.Name = "labelDesktopXp";
            this.labelDesktopXp.Size = new System.Drawing.Size(61, 16);
            this.labelDesktopXp.TabIndex = 32;
            this.labelDesktopXp.Text = "Desktop";
            this.labelDesktopXp.Click += new System.EventHandler(this.pbDesktop_Click);
            // 
            // panelWin7Above
            // 
            this.panelWin7Above.Controls.Add(this.labelVideosWin7);
            this.panelWin7Above.Controls.Add(this.pbVideosWin7);
            this.panelWin7Above.Controls.Add(this.pbMusicWin7);
            this.panelWin7Above.Controls.Add(this.pbPicturesWin7);
            this.panelWin7Above.Controls.Add(this.pbDocumentsWin7);
            this.panelWin7Above.Controls.Add(this.pbDesktopWin7);
            this.panelWin7Above.Controls.Add(this.labelMusicWin7);
            this.panelWin7Above.Controls.Add(this.labelPicsWin7);
            this.panelWin7Above.Controls.Add(this.labelDocsWin7);
            this.panelWin7Above.Controls.Add(this.labelDesktopWin7);
            this.panelWin7Above.Location = new System.Drawing.Point(448, 390);
            this.panelWin7Above.Name = "panelWin7Above";
            this.panelWin7Above.Size = new System.Drawing.Size(324, 60);
            this.panelWin7Above.TabIndex = 41;
            this.panelWin7Above.Visible = false;
            // 
            // labelVideosWin7
            // 
            this.labelVideosWin7.AutoSize = true;
            this.labelVideosWin7.BackColor = System.Drawing.Color.Transparent;
            this.labelVideosWin7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelVideosWin7.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVideosWin7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.labelVideosWin7.Location = new System.Drawing.Point(270, 10);
            this.labelVideosWin7.Name = "labelVideosWin7";
            this.labelVideosWin7.Size = new System.Drawing.Size(51, 16);
            this.labelVideosWin7.TabIndex = 41;
            this.labelVideosWin7.Text = "Videos";
            this.labelVideosWin7.Click += new System.EventHandler(this.pbVideos_Click);
            // 
            // pbVideosWin7
            // 
            this.pbVideosWin7.BackColor = System.Drawing.Color.Transparent;
            this.pbVideosWin7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbVideosWin7.Image = ((System.Drawing.Image)(resources.GetObject("pbVideosWin7.Image")));
            this.pbVideosWin7.Location = new System.Drawing.Point(247, 10);
            this.pbVideosWin7.Name = "pbVideosWin7";
            this.pbVideosWin7.Size = new System.Drawing.Size(16, 16);
            this.pbVideosWin7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbVideosWin7.TabIndex = 40;
            this.pbVideosWin7.TabStop = false;
            this.pbVideosWin7.Click += new System.EventHandler(this.pbVideos_Click);
            // 
            // pbMusicWin7
            // 
            this.pbMusicWin7.BackColor = System.Drawing.Color.Transparent;
            this.pbMusicWin7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbMusicWin7.Image = ((System.Drawing.Image)(resources.GetObject("pbMusicWin7.Image")));
            this.pbMusicWin7.Location = new System.Drawing.Point(127, 10);
            this.pbMusicWin7.Name = "pbMusicWin7";
            this.pbMusicWin7.Size = new System.Drawing.Size(16, 16);
            this.pbMusicWin7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbMusicWin7.TabIndex = 39;
            this.pbMusicWin7.TabStop = false;
            this.pbMusicWin7.Click += new System.EventHandler(this.pbMusic_Click);
            // 
            // pbPicturesWin7
            // 
            this.pbPicturesWin7.BackColor = System.Drawing.Color.Transparent;
            this.pbPicturesWin7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbPicturesWin7.Image = ((System.Drawing.Image)(resources.GetObject("pbPicturesWin7.Image")));
            this.pbPicturesWin7.Location = new System.Drawing.Point(127, 38);
            this.pbPicturesWin7.Name = "pbPicturesWin7";
            this.pbPicturesWin7.Size = new System.Drawing.Size(16, 16);
            this.pbPicturesWin7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbPicturesWin7.TabIndex = 38;
            this.pbPicturesWin7.TabStop = false;
            this.pbPicturesWin7.Click += new System.EventHandler(this.pbPictures_Click);
            // 
            // pbDocumentsWin7
            // 
            this.pbDocumentsWin7.BackColor = System.Drawing.Color.Transparent;
            this.pbDocumentsWin7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDocumentsWin7.Image = ((System.Drawing.Image)(resources.GetObject("pbDocumentsWin7.Image")));
            this.pbDocumentsWin7.Location = new System.Drawing.Point(7, 38);
            this.pbDocumentsWin7.Name = "pbDocumentsWin7";
            this.pbDocumentsWin7.Size = new System.Drawing.Size(16, 16);
            this.pbDocumentsWin7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbDocumentsWin7.TabIndex = 37;
            this.pbDocumentsWin7.TabStop = false;
            this.pbDocumentsWin7.Click += new System.EventHandler(this.pbDocuments_Click);
            // 
            // pbDesktopWin7
            // 
            this.pbDesktopWin7.BackColor = System.Drawing.Color.Transparent;
            this.pbDesktopWin7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDesktopWin7.Image = ((System.Drawing.Image)(resources.GetObject("pbDesktopWin7.Image")));
            this.pbDesktopWin7.Location = new System.Drawing.Point(7, 10);
            this.pbDesktopWin7.Name = "pbDesktopWin7";
            this.pbDesktopWin7.Size = new System.Drawing.Size(16, 16);
            this.pbDesktopWin7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbDesktopWin7.TabIndex = 36;
            this.pbDesktopWin7.TabStop = false;
            this.pbDesktopWin7.Click += new System.EventHandler(this.pbDesktop_Click);
            // 
            // labelMusicWin7
            // 
            this.labelMusicWin7.AutoSize = true;
            this.labelMusicWin7.BackColor = System.Drawing.Color.Transparent;
            this.labelMusicWin7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMusicWin7.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMusicWin7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.labelMusicWin7.Location = new System.Drawing.Point(146, 10);
            this.labelMusicWin7.Name = "labelMusicWin7";
            this.labelMusicWin7.Size = new System.Drawing.Size(45, 16);
            this.labelMusicWin7.TabIndex = 35;
            this.labelMusicWin7.Text = "Music";
            this.labelMusicWin7.Click += new System.EventHandler(this.pbMusic_Click);
            // 
            // labelPicsWin7
            // 
            this.labelPicsWin7.AutoSize = true;
            this.labelPicsWin7.BackColor = System.Drawing.Color.Transparent;
            this.labelPicsWin7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPicsWin7.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPicsWin7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.labelPicsWin7.Location = new System.Drawing.Point(146, 38);
            this.labelPicsWin7.Name = "labelPicsWin7";
            this.labelPicsWin7.Size = new System.Drawing.Size(61, 16);
            this.labelPicsWin7.TabIndex = 34;
            this.labelPicsWin7.Text = "Pictures";
            this.labelPicsWin7.Click += new System.EventHandler(this.pbPictures_Click);
            // 
            // labelDocsWin7
            // 
            this.labelDocsWin7.AutoSize = true;
            this.labelDocsWin7.BackColor = System.Drawing.Color.Transparent;
            this.labelDocsWin7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDocsWin7.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDocsWin7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.labelDocsWin7.Location = new System.Drawing.Point(25, 38);
            this.labelDocsWin7.Name = "labelDocsWin7";
            this.labelDocsWin7.Size = new System.Drawing.Size(81, 16);
            this.labelDocsWin7.TabIndex = 33;
            this.labelDocsWin7.Text = "Documents";
            this.labelDocsWin7.Click += new System.EventHandler(this.pbDocuments_Click);
            // 
            // labelDesktopWin7
            // 
            this.labelDesktopWin7.AutoSize = true;
            this.labelDesktopWin7.BackColor = System.Drawing.Color.Transparent;
            this.labelDesktopWin7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDesktopWin7.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDesktopWin7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.labelDesktopWin7.Location = new System.Drawing.Point(26, 10);
            this.labelDesktopWin7.Name = "labelDesktopWin7";
            this.labelDesktopWin7.Size = new System.Drawing.Size(61, 16);
            this.labelDesktopWin7.TabIndex = 32;
            this.labelDesktopWin7.Text = "Desktop";
            this.labelDesktopWin7.Click += new System.EventHandler(this.pbDesktop_Click);
            // 
            // panelVista
            // 
            this.panelVista.Controls.Add(this.label3);
            this.panelVista.Controls.Add(this.pbVidsVista);
            this.panelVista.Controls.Add(this.pbMusicVista);
            this.panelVista.Controls.Add(this.pbPicsVista);
            this.panelVista.Controls.Add(this.pbDocsVista);
            this.panelVista.Controls.Add(this.pbDesktopVista);
            this.panelVista.Controls.Add(this.label4);
            this.panelVista.Controls.Add(this.label5);
            this.panelVista.Controls.Add(this.label6);
            this.panelVista.Controls.Add(this.label7);
            this.panelVista.Location = new System.Drawing.Point(448, 390);
            this.panelVista.Name = "panelVista";
            this.panelVista.Size = new System.Drawing.Size(324, 60);
            this.panelVista.TabIndex = 43;
            this.panelVista.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.label3.Location = new System.Drawing.Point(268, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 16);
            this.label3.TabIndex = 41;
            this.label3.Text = "Videos";
            this.label3.Click += new System.EventHandler(this.pbVideos_Click);
            // 
            // pbVidsVista
            // 
            this.pbVidsVista.BackColor = System.Drawing.Color.Transparent;
            this.pbVidsVista.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbVidsVista.Image = ((System.Drawing.Image)(resources.GetObject("pbVidsVista.Image")));
            this.pbVidsVista.Location = new System.Drawing.Point(248, 6);
            this.pbVidsVista.Name = "pbVidsVista";
            this.pbVidsVista.Size = new System.Drawing.Size(20, 20);
            this.pbVidsVista.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbVidsVista.TabIndex = 40;
            this.pbVidsVista.TabStop = false;
            this.pbVidsVista.Click += new System.EventHandler(this.pbVideos_Click);
            // 
            // pbMusicVista
            // 
            this.pbMusicVista.BackColor = System.Drawing.Color.Transparent;
            this.pbMusicVista.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbMusicVista.Image = ((System.Drawing.Image)(resources.GetObject("pbMusicVista.Image")));
            this.pbMusicVista.Location = new System.Drawing.Point(128, 6);
            this.pbMusicVista.Name = "pbMusicVista";
            this.pbMusicVista.Size = new System.Drawing.Size(20, 20);
            this.pbMusicVista.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMusicVista.TabIndex = 39;
            this.pbMusicVista.TabStop = false;
            this.pbMusicVista.Click += new System.EventHandler(this.pbMusic_Click);
            // 
            // pbPicsVista
            // 
            this.pbPicsVista.BackColor = System.Drawing.Color.Transparent;
            this.pbPicsVista.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbPicsVista.Image = ((System.Drawing.Image)(resources.GetObject("pbPicsVista.Image")));
            this.pbPicsVista.Location = new System.Drawing.Point(128, 37);
            this.pbPicsVista.Name = "pbPicsVista";
            this.pbPicsVista.Size = new System.Drawing.Size(20, 20);
            this.pbPicsVista.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPicsVista.TabIndex = 38;
            this.pbPicsVista.TabStop = false;
            this.pbPicsVista.Click += new System.EventHandler(this.pbPictures_Click);
            // 
            // pbDocsVista
            // 
            this.pbDocsVista.BackColor = System.Drawing.Color.Transparent;
            this.pbDocsVista.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDocsVista.Image = ((System.Drawing.Image)(resources.GetObject("pbDocsVista.Image")));
            this.pbDocsVista.Location = new System.Drawing.Point(8, 37);
            this.pbDocsVista.Name = "pbDocsVista";
            this.pbDocsVista.Size = new System.Drawing.Size(20, 20);
            this.pbDocsVista.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbDocsVista.TabIndex = 37;
            this.pbDocsVista.TabStop = false;
            this.pbDocsVista.Click += new System.EventHandler(this.pbDocuments_Click);
            // 
            // pbDesktopVista
            // 
            this.pbDesktopVista.BackColor = System.Drawing.Color.Transparent;
            this.pbDesktopVista.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDesktopVista.Image = ((System.Drawing.Image)(resources.GetObject("pbDesktopVista.Image")));
            this.pbDesktopVista.Location = new System.Drawing.Point(8, 6);
            this.pbDesktopVista.Name = "pbDesktopVista";
            this.pbDesktopVista.Size = new System.Drawing.Size(20, 20);
            this.pbDesktopVista.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbDesktopVista.TabIndex = 36;
            this.pbDesktopVista.TabStop = false;
            this.pbDesktopVista.Click += new System.EventHandler(this.pbDesktop_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.label4.Location = new System.Drawing.Point(147, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 16);
            this.label4.TabIndex = 35;
            this.label4.Text = "Music";
            this.label4.Click += new System.EventHandler(this.pbMusic_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label5.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.label5.Location = new System.Drawing.Point(148, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 16);
            this.label5.TabIndex = 34;
            this.label5.Text = "Pictures";
            this.label5.Click += new System.EventHandler(this.pbPictures_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label6.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.label6.Location = new System.Drawing.Point(27, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 16);
            this.label6.TabIndex = 33;
            this.label6.Text = "Documents";
            this.label6.Click += new System.EventHandler(this.pbDocuments_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label7.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(74)))), ((int)(((byte)(92)))));
            this.label7.Location = new System.Drawing.Point(26, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 16);
            this.label7.TabIndex = 32;
            this.label7.Text = "Desktop";
            this.label7.Click += new System.EventHandler(this.pbDesktop_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.label12.Location = new System.Drawing.Point(8, 108);
            this.label12.Margin = new System.Windows.Forms.Padding(3);
            this.label12.Name = "label12";
            this.label12.Padding = new System.Windows.Forms.Padding(3);
            this.label12.Size = new System.Drawing.Size(380, 19);
            this.label12.TabIndex = 48;
            this.label12.Text = "the RenveNex interface to start syncing. Your files will instantly";
            // 
            // labelOFTBSynSet
            // 
            this.labelOFTBSynSet.AutoSize = true;
            this.labelOFTBSynSet.BackColor = System.Drawing.Color.Transparent;
            this.labelOFTBSynSet.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOFTBSynSet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelOFTBSynSet.Location = new System.Drawing.Point(8, 63);
            this.labelOFTBSynSet.Name = "labelOFTBSynSet";
            this.labelOFTBSynSet.Size = new System.Drawing.Size(338, 18);
            this.labelOFTBSynSet.TabIndex = 39;
            this.labelOFTBSynSet.Text = "Standard way (sync to multiple devices)";
            // 
            // lblInfo5
            // 
            this.lblInfo5.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo5.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo5.Location = new System.Drawing.Point(105, 118);
            this.lblInfo5.Name = "lblInfo5";
            this.lblInfo5.Size = new System.Drawing.Size(540, 41);
            this.lblInfo5.TabIndex = 88;
            this.lblInfo5.Text = " You are now all set and ready to go. We hope you enjoy RenveNex! ";
            this.lblInfo5.Visible = false;
            // 
            // lblInfo4
            // 
            this.lblInfo4.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo4.Location = new System.Drawing.Point(75, 116);
            this.lblInfo4.Name = "lblInfo4";
            this.lblInfo4.Size = new System.Drawing.Size(580, 20);
            this.lblInfo4.TabIndex = 87;
            this.lblInfo4.Text = "Simply share any file or folder from your RenveNex interface with your friends and";
            this.lblInfo4.Visible = false;
            // 
            // lblInfo3_2
            // 
            this.lblInfo3_2.AutoSize = true;
            this.lblInfo3_2.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo3_2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo3_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo3_2.Location = new System.Drawing.Point(219, 138);
            this.lblInfo3_2.Name = "lblInfo3_2";
            this.lblInfo3_2.Size = new System.Drawing.Size(289, 16);
            this.lblInfo3_2.TabIndex = 86;
            this.lblInfo3_2.Text = "change your preferences, and much more.";
            this.lblInfo3_2.Visible = false;
            // 
            // lblInfo3_1
            // 
            this.lblInfo3_1.AutoSize = true;
            this.lblInfo3_1.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo3_1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo3_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo3_1.Location = new System.Drawing.Point(53, 120);
            this.lblInfo3_1.Name = "lblInfo3_1";
            this.lblInfo3_1.Size = new System.Drawing.Size(631, 16);
            this.lblInfo3_1.TabIndex = 85;
            this.lblInfo3_1.Text = "You can click on the icon to open your RenveNex folder, access the website,use online h" +
                "elp,";
            this.lblInfo3_1.Visible = false;
            // 
            // lblInfo3_0
            // 
            this.lblInfo3_0.AutoSize = true;
            this.lblInfo3_0.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo3_0.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo3_0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo3_0.Location = new System.Drawing.Point(131, 102);
            this.lblInfo3_0.Name = "lblInfo3_0";
            this.lblInfo3_0.Size = new System.Drawing.Size(442, 16);
            this.lblInfo3_0.TabIndex = 84;
            this.lblInfo3_0.Text = "The arrow shows the location of the RenveNex notification icon.";
            this.lblInfo3_0.Visible = false;
            // 
            // lblLoginheader5
            // 
            this.lblLoginheader5.AutoSize = true;
            this.lblLoginheader5.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginheader5.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginheader5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLoginheader5.Location = new System.Drawing.Point(279, 90);
            this.lblLoginheader5.Name = "lblLoginheader5";
            this.lblLoginheader5.Size = new System.Drawing.Size(120, 18);
            this.lblLoginheader5.TabIndex = 83;
            this.lblLoginheader5.Text = "Ready to go!";
            this.lblLoginheader5.Visible = false;
            // 
            // lblLoginheader4
            // 
            this.lblLoginheader4.AutoSize = true;
            this.lblLoginheader4.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginheader4.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginheader4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLoginheader4.Location = new System.Drawing.Point(245, 87);
            this.lblLoginheader4.Name = "lblLoginheader4";
            this.lblLoginheader4.Size = new System.Drawing.Size(214, 18);
            this.lblLoginheader4.TabIndex = 82;
            this.lblLoginheader4.Text = "Share with your friends";
            this.lblLoginheader4.Visible = false;
            // 
            // lblLoginheader2
            // 
            this.lblLoginheader2.AutoSize = true;
            this.lblLoginheader2.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginheader2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginheader2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLoginheader2.Location = new System.Drawing.Point(186, 91);
            this.lblLoginheader2.Name = "lblLoginheader2";
            this.lblLoginheader2.Size = new System.Drawing.Size(286, 18);
            this.lblLoginheader2.TabIndex = 80;
            this.lblLoginheader2.Text = "Access files from any computer!";
            this.lblLoginheader2.Visible = false;
            // 
            // lblLoginheader3
            // 
            this.lblLoginheader3.AutoSize = true;
            this.lblLoginheader3.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginheader3.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginheader3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLoginheader3.Location = new System.Drawing.Point(286, 80);
            this.lblLoginheader3.Name = "lblLoginheader3";
            this.lblLoginheader3.Size = new System.Drawing.Size(116, 18);
            this.lblLoginheader3.TabIndex = 81;
            this.lblLoginheader3.Text = "Get notified!";
            this.lblLoginheader3.Visible = false;
            // 
            // lblInfo2_1
            // 
            this.lblInfo2_1.AutoSize = true;
            this.lblInfo2_1.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo2_1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo2_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo2_1.Location = new System.Drawing.Point(155, 133);
            this.lblInfo2_1.Name = "lblInfo2_1";
            this.lblInfo2_1.Size = new System.Drawing.Size(318, 16);
            this.lblInfo2_1.TabIndex = 79;
            this.lblInfo2_1.Text = "You can view,download,upload and share files.";
            this.lblInfo2_1.Visible = false;
            // 
            // lblInfo2_0
            // 
            this.lblInfo2_0.AutoSize = true;
            this.lblInfo2_0.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo2_0.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo2_0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo2_0.Location = new System.Drawing.Point(62, 115);
            this.lblInfo2_0.Name = "lblInfo2_0";
            this.lblInfo2_0.Size = new System.Drawing.Size(527, 16);
            this.lblInfo2_0.TabIndex = 78;
            this.lblInfo2_0.Text = "Just login to www.filesync.example and access your files via the web interface.";
            this.lblInfo2_0.Visible = false;
            // 
            // lblInfo1_2
            // 
            this.lblInfo1_2.AutoSize = true;
            this.lblInfo1_2.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo1_2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo1_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo1_2.Location = new System.Drawing.Point(112, 104);
            this.lblInfo1_2.Name = "lblInfo1_2";
            this.lblInfo1_2.Size = new System.Drawing.Size(420, 16);
            this.lblInfo1_2.TabIndex = 77;
            this.lblInfo1_2.Text = "Your files will instantly appear on all your computers and web.";
            // 
            // lblInfo1_1
            // 
            this.lblInfo1_1.AutoSize = true;
            this.lblInfo1_1.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo1_1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo1_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo1_1.Location = new System.Drawing.Point(70, 90);
            this.lblInfo1_1.Name = "lblInfo1_1";
            this.lblInfo1_1.Size = new System.Drawing.Size(493, 16);
            this.lblInfo1_1.TabIndex = 76;
            this.lblInfo1_1.Text = "Simply drag and drop files into the RenveNex interface to start Syncing.";
            // 
            // lblInfo1_0
            // 
            this.lblInfo1_0.AutoSize = true;
            this.lblInfo1_0.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo1_0.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo1_0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo1_0.Location = new System.Drawing.Point(179, 70);
            this.lblInfo1_0.Name = "lblInfo1_0";
            this.lblInfo1_0.Size = new System.Drawing.Size(273, 16);
            this.lblInfo1_0.TabIndex = 75;
            this.lblInfo1_0.Text = "Your RenveNex works just like a folder!";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 500000;
            this.toolTip1.AutoPopDelay = 999999;
            this.toolTip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(238)))), ((int)(((byte)(247)))));
            this.toolTip1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.toolTip1.InitialDelay = 480;
            this.toolTip1.OwnerDraw = true;
            this.toolTip1.ReshowDelay = 0;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip1_Draw);
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // toolTip2
            // 
            this.toolTip2.AutomaticDelay = 500000;
            this.toolTip2.AutoPopDelay = 999999;
            this.toolTip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(238)))), ((int)(((byte)(247)))));
            this.toolTip2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.toolTip2.InitialDelay = 50;
            this.toolTip2.OwnerDraw = true;
            this.toolTip2.ReshowDelay = 0;
            this.toolTip2.ShowAlways = true;
            this.toolTip2.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip2_Draw);
            this.toolTip2.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip2_Popup);
            // 
            // pbTourLogo
            // 
            this.pbTourLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbTourLogo.Image = global::RenveNex.Properties.Resources.ids_pref_logo;
            this.pbTourLogo.Location = new System.Drawing.Point(723, 11);
            this.pbTourLogo.Name = "pbTourLogo";
            this.pbTourLogo.Size = new System.Drawing.Size(92, 43);
            this.pbTourLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbTourLogo.TabIndex = 89;
            this.pbTourLogo.TabStop = false;
            // 
            // pbFinish
            // 
            this.pbFinish.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
            this.pbFinish.Location = new System.Drawing.Point(739, 487);
            this.pbFinish.Name = "pbFinish";
            this.pbFinish.Size = new System.Drawing.Size(87, 27);
            this.pbFinish.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbFinish.TabIndex = 90;
            this.pbFinish.TabStop = false;
            this.pbFinish.Click += new System.EventHandler(this.pbFinish_Click);
            this.pbFinish.Paint += new System.Windows.Forms.PaintEventHandler(this.pbFinish_Paint);
            this.pbFinish.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbFinish_MouseDown);
            this.pbFinish.MouseLeave += new System.EventHandler(this.pbFinish_MouseLeave);
            this.pbFinish.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbFinish_MouseMove);
            // 
            // lblInfo4_0
            // 
            this.lblInfo4_0.AutoSize = true;
            this.lblInfo4_0.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo4_0.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo4_0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblInfo4_0.Location = new System.Drawing.Point(65, 138);
            this.lblInfo4_0.Name = "lblInfo4_0";
            this.lblInfo4_0.Size = new System.Drawing.Size(585, 16);
            this.lblInfo4_0.TabIndex = 91;
            this.lblInfo4_0.Text = "associates.Or invite friends and coworkers to WorkSpaces for simplified group shari" +
                "ng! ";
            // 
            // FrmTour
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(860, 530);
            this.Controls.Add(this.pbFinish);
            this.Controls.Add(this.pbTourLogo);
            this.Controls.Add(this.lblcountPage);
            this.Controls.Add(this.lblPagecount);
            this.Controls.Add(this.pbPrevious);
            this.Controls.Add(this.pbSkip);
            this.Controls.Add(this.pbNext);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.panelOFTB);
            this.Controls.Add(this.lblInfo5);
            this.Controls.Add(this.lblInfo2_0);
            this.Controls.Add(this.lblInfo2_1);
            this.Controls.Add(this.lblInfo4_0);
            this.Controls.Add(this.lblInfo3_0);
            this.Controls.Add(this.lblLoginheader2);
            this.Controls.Add(this.lblInfo1_1);
            this.Controls.Add(this.lblLoginheader4);
            this.Controls.Add(this.lblLoginheader5);
            this.Controls.Add(this.lblLoginheader3);
            this.Controls.Add(this.lblInfo1_2);
            this.Controls.Add(this.lblInfo1_0);
            this.Controls.Add(this.lblInfo3_1);
            this.Controls.Add(this.lblInfo4);
            this.Controls.Add(this.lblInfo3_2);
            this.Controls.Add(this.pbPageImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmTour";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RenveNex Tour";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTour_FormClosing);
            this.Load += new System.EventHandler(this.FrmTour_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmTour_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Mouse_Down);
            this.Resize += new System.EventHandler(this.FrmTour_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbSkip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrevious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPageImage)).EndInit();
            this.panelOFTB.ResumeLayout(false);
            this.panelOFTB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSyncInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelectMore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDefaultImage)).EndInit();
            this.panelWinXP.ResumeLayout(false);
            this.panelWinXP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMusic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPictures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktop)).EndInit();
            this.panelWin7Above.ResumeLayout(false);
            this.panelWin7Above.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVideosWin7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMusicWin7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicturesWin7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDocumentsWin7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktopWin7)).EndInit();
            this.panelVista.ResumeLayout(false);
            this.panelVista.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVidsVista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMusicVista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicsVista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDocsVista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktopVista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTourLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFinish)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox pbSkip;
        private System.Windows.Forms.PictureBox pbNext;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.PictureBox pbPrevious;
        private System.Windows.Forms.PictureBox pbPageImage;
        private System.Windows.Forms.Label lblPagecount;
        private System.Windows.Forms.Label lblcountPage;
        private System.Windows.Forms.Panel panelOFTB;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox pbDefaultImage;
        private System.Windows.Forms.TextBox TbPath;
        private System.Windows.Forms.Label labelRenveNexFolder;
        private System.Windows.Forms.PictureBox pbChange;
        private System.Windows.Forms.Label labelOFTBSynSet;
        private System.Windows.Forms.Label lblInfo5;
        private System.Windows.Forms.Label lblInfo4;
        private System.Windows.Forms.Label lblInfo3_2;
        private System.Windows.Forms.Label lblInfo3_1;
        private System.Windows.Forms.Label lblInfo3_0;
        private System.Windows.Forms.Label lblLoginheader5;
        private System.Windows.Forms.Label lblLoginheader4;
        private System.Windows.Forms.Label lblLoginheader2;
        private System.Windows.Forms.Label lblLoginheader3;
        private System.Windows.Forms.Label lblInfo2_1;
        private System.Windows.Forms.Label lblInfo2_0;
        private System.Windows.Forms.Label lblInfo1_2;
        private System.Windows.Forms.Label lblInfo1_1;
        private System.Windows.Forms.Label lblInfo1_0;
        private System.Windows.Forms.Panel panelWinXP;
        private System.Windows.Forms.PictureBox pbMusic;
        private System.Windows.Forms.PictureBox pbPictures;
        private System.Windows.Forms.PictureBox pbDocuments;
        private System.Windows.Forms.PictureBox pbDesktop;
        private System.Windows.Forms.Label labelMyMusicXp;
        private System.Windows.Forms.Label labelMyPicsXP;
        private System.Windows.Forms.Label labelMyDocsXp;
        private System.Windows.Forms.Label labelDesktopXp;
        private System.Windows.Forms.Panel panelWin7Above;
        private System.Windows.Forms.PictureBox pbMusicWin7;
        private System.Windows.Forms.PictureBox pbPicturesWin7;
        private System.Windows.Forms.PictureBox pbDocumentsWin7;
        private System.Windows.Forms.PictureBox pbDesktopWin7;
        private System.Windows.Forms.Label labelMusicWin7;
        private System.Windows.Forms.Label labelPicsWin7;
        private System.Windows.Forms.Label labelDocsWin7;
        private System.Windows.Forms.Label labelDesktopWin7;
        private System.Windows.Forms.Label labelVideosWin7;
        private System.Windows.Forms.PictureBox pbVideosWin7;
        private System.Windows.Forms.Panel panelVista;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pbVidsVista;
        private System.Windows.Forms.PictureBox pbMusicVista;
        private System.Windows.Forms.PictureBox pbPicsVista;
        private System.Windows.Forms.PictureBox pbDocsVista;
        private System.Windows.Forms.PictureBox pbDesktopVista;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pbSelectMore;
        private System.Windows.Forms.Label lblOOBHeader;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox pbLine;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.PictureBox pbSyncInfo;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbTourLogo;
        private System.Windows.Forms.PictureBox pbFinish;
        private System.Windows.Forms.Label lblInfo4_0;
    }
}

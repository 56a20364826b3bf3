namespace RenveNex
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class frmFileVersionList : Form
    {

        private IContainer components;

        private DataGridViewTextBoxColumn Version;
        private DataGridViewTextBoxColumn FileSize;
        private DataGridViewTextBoxColumn LastModifiedDate;
        private DataGridViewTextBoxColumn ColumnRestore;
        private DataGridViewImageColumn Download;

        public DataGridView DataGridView_FileVersion;
        private Label LabellVersion;
        private PictureBox pbClose;
        private Label lblPrefernceHeader;

        public const int WM_NCLBUTTONDOWN = 161;

        public const int HT_CAPTION = 2;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]

        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImportAttribute("user32.dll", CharSet = CharSet.Auto)]

        public static extern bool ReleaseCapture();

        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int fnCombineMode);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern UInt16 SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileVersionList));
            this.DataGridView_FileVersion = new System.Windows.Forms.DataGridView();
            this.Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastModifiedDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRestore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Download = new System.Windows.Forms.DataGridViewImageColumn();
            this.LabellVersion = new System.Windows.Forms.Label();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblPrefernceHeader = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_FileVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridView_FileVersion
            // 
            this.DataGridView_FileVersion.AllowUserToAddRows = false;
            this.DataGridView_FileVersion.AllowUserToDeleteRows = false;
            this.DataGridView_FileVersion.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.DataGridView_FileVersion.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView_FileVersion.BackgroundColor = System.Drawing.Color.White;
            this.DataGridView_FileVersion.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DataGridView_FileVersion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_FileVersion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                                                                                               this.Version,
                                                                                               this.FileSize,
                                                                                               this.LastModifiedDate,
                                                                                               this.ColumnRestore,
                                                                                               this.Download});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_FileVersion.DefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridView_FileVersion.GridColor = System.Drawing.Color.Gray;
            this.DataGridView_FileVersion.Location = new System.Drawing.Point(18, 87);
            this.DataGridView_FileVersion.MultiSelect = false;
            this.DataGridView_FileVersion.Name = "DataGridView_FileVersion";
            this.DataGridView_FileVersion.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_FileVersion.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DataGridView_FileVersion.RowHeadersVisible = false;
            this.DataGridView_FileVersion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_FileVersion.Size = new System.Drawing.Size(510, 275);
            this.DataGridView_FileVersion.TabIndex = 3;
            this.DataGridView_FileVersion.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_FileVersion_CellClick);
            this.DataGridView_FileVersion.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DataGridView_FileVersion_MouseMove);
            // 
            // Version
            // 
            this.Version.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Version.DefaultCellStyle = dataGridViewCellStyle4;
            this.Version.FillWeight = 34.58399F;
            this.Version.HeaderText = "Version";
            this.Version.Name = "Version";
            this.Version.ReadOnly = true;
            // 
            // FileSize
            // 
            this.FileSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileSize.FillWeight = 55.6373F;
            this.FileSize.HeaderText = "Size";
            this.FileSize.Name = "FileSize";
            this.FileSize.ReadOnly = true;
            // 
            // LastModifiedDate
            // 
            this.LastModifiedDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LastModifiedDate.FillWeight = 133.4218F;
            this.LastModifiedDate.HeaderText = "Modified Date";
            this.LastModifiedDate.Name = "LastModifiedDate";
            this.LastModifiedDate.ReadOnly = true;
            // 
            // ColumnRestore
            // 
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            this.ColumnRestore.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnRestore.HeaderText = "Make current";
            this.ColumnRestore.Name = "ColumnRestore";
            this.ColumnRestore.ReadOnly = true;
            this.ColumnRestore.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnRestore.ToolTipText = "Make this Current Version";
            this.ColumnRestore.Width = 130;
            // 
            // Download
            // 
            this.Download.HeaderText = "Download";
            this.Download.Name = "Download";
            this.Download.ReadOnly = true;
            this.Download.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Download.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Download.ToolTipText = "Download";
            // 
            // LabellVersion
            // 
            this.LabellVersion.BackColor = System.Drawing.Color.Transparent;
            this.LabellVersion.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabellVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.LabellVersion.Location = new System.Drawing.Point(19, 45);
            this.LabellVersion.Name = "LabellVersion";
            this.LabellVersion.Size = new System.Drawing.Size(486, 32);
            this.LabellVersion.TabIndex = 4;
            this.LabellVersion.Text = "labelversion";
            this.LabellVersion.Visible = false;
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;
            this.pbClose.Location = new System.Drawing.Point(522, 14);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(9, 10);
            this.pbClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 20;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            this.pbClose.MouseHover += new System.EventHandler(this.pbClose_MouseHover);
            // 
            // lblPrefernceHeader
            // 
            this.lblPrefernceHeader.AutoSize = true;
            this.lblPrefernceHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblPrefernceHeader.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrefernceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblPrefernceHeader.Location = new System.Drawing.Point(19, 18);
            this.lblPrefernceHeader.Name = "lblPrefernceHeader";
            this.lblPrefernceHeader.Size = new System.Drawing.Size(78, 18);
            this.lblPrefernceHeader.TabIndex = 21;
            this.lblPrefernceHeader.Text = "Versions";
            this.lblPrefernceHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPrefernceHeader_MouseDown);
            // 
            // frmFileVersionList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(547, 384);
            this.Controls.Add(this.lblPrefernceHeader);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.LabellVersion);
            this.Controls.Add(this.DataGridView_FileVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmFileVersionList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Version History";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmFileVersionList_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmFileVersionList_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmFileVersionList_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmFileVersionList_MouseMove);
            this.Resize += new System.EventHandler(this.frmFileVersionList_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_FileVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

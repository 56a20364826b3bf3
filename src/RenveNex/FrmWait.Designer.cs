namespace RenveNex
{
    partial class FrmWait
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWait));
            this.lblWaitform = new System.Windows.Forms.Label();
            this.labelWait = new System.Windows.Forms.Label();
            this.labelSeveralminutes = new System.Windows.Forms.Label();
            this.waitFormClose = new System.Windows.Forms.PictureBox();
            this.progressBarWait = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.waitFormClose)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWaitform
            // 
            this.lblWaitform.BackColor = System.Drawing.Color.Transparent;
            this.lblWaitform.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWaitform.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblWaitform.Location = new System.Drawing.Point(11, 10);
            this.lblWaitform.Name = "lblWaitform";
            this.lblWaitform.Size = new System.Drawing.Size(228, 18);
            this.lblWaitform.TabIndex = 23;
            this.lblWaitform.Text = "RenveNex";
            this.lblWaitform.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmWait_MouseDown);
            // 
            // labelWait
            // 
            this.labelWait.BackColor = System.Drawing.Color.Transparent;
            this.labelWait.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWait.ForeColor = System.Drawing.Color.Gray;
            this.labelWait.Location = new System.Drawing.Point(12, 44);
            this.labelWait.Name = "labelWait";
            this.labelWait.Size = new System.Drawing.Size(321, 45);
            this.labelWait.TabIndex = 43;
            this.labelWait.Text = "Transfering files...";
            this.labelWait.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmWait_MouseDown);
            // 
            // labelSeveralminutes
            // 
            this.labelSeveralminutes.AutoSize = true;
            this.labelSeveralminutes.BackColor = System.Drawing.Color.Transparent;
            this.labelSeveralminutes.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSeveralminutes.ForeColor = System.Drawing.Color.Gray;
            this.labelSeveralminutes.Location = new System.Drawing.Point(1, 98);
            this.labelSeveralminutes.Name = "labelSeveralminutes";
            this.labelSeveralminutes.Size = new System.Drawing.Size(364, 14);
            this.labelSeveralminutes.TabIndex = 44;
            this.labelSeveralminutes.Text = "*This may take some time based on file(s)/folder(s) size.";
            this.labelSeveralminutes.Click += new System.EventHandler(this.labelSeveralminutes_Click);
            this.labelSeveralminutes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmWait_MouseDown);
            // 
            // waitFormClose
            // 
            this.waitFormClose.BackColor = System.Drawing.Color.Transparent;
            this.waitFormClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;
            this.waitFormClose.Location = new System.Drawing.Point(347, 14);
            this.waitFormClose.Name = "waitFormClose";
            this.waitFormClose.Size = new System.Drawing.Size(9, 10);
            this.waitFormClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.waitFormClose.TabIndex = 45;
            this.waitFormClose.TabStop = false;
            this.waitFormClose.Click += new System.EventHandler(this.waitFormClose_Click);
            this.waitFormClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.waitFormClose_MouseDown);
            this.waitFormClose.MouseLeave += new System.EventHandler(this.waitFormClose_MouseLeave);
            this.waitFormClose.MouseHover += new System.EventHandler(this.waitFormClose_MouseHover);
            // 
            // progressBarWait
            // 
            this.progressBarWait.Location = new System.Drawing.Point(12, 125);
            this.progressBarWait.Name = "progressBarWait";
            this.progressBarWait.Size = new System.Drawing.Size(341, 17);
            this.progressBarWait.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarWait.TabIndex = 46;
            // 
            // FrmWait
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(368, 155);
            this.Controls.Add(this.progressBarWait);
            this.Controls.Add(this.waitFormClose);
            this.Controls.Add(this.labelSeveralminutes);
            this.Controls.Add(this.labelWait);
            this.Controls.Add(this.lblWaitform);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RenveNex";
            this.Load += new System.EventHandler(this.FrmWait_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmWait_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmWait_MouseDown);
            this.Resize += new System.EventHandler(this.FrmWait_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.waitFormClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWaitform;
        private System.Windows.Forms.Label labelWait;
        private System.Windows.Forms.Label labelSeveralminutes;
        private System.Windows.Forms.PictureBox waitFormClose;
        private System.Windows.Forms.ProgressBar progressBarWait;
    }
}

namespace JuLIStage
{
    partial class FormProgress
    {
        private System.ComponentModel.IContainer components = null;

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
            this.picProgerss = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picProgerss)).BeginInit();
            this.SuspendLayout();
            // 
            // picProgerss
            // 
            this.picProgerss.ErrorImage = null;
            this.picProgerss.Image = JuLIStageRecoder.Properties.Resources.loading_wheel;
            this.picProgerss.InitialImage = null;
            this.picProgerss.Location = new System.Drawing.Point(5, 1);
            this.picProgerss.Name = "picProgerss";
            this.picProgerss.Size = new System.Drawing.Size(80, 80);
            this.picProgerss.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picProgerss.TabIndex = 0;
            this.picProgerss.TabStop = false;
            // 
            // FormProgress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(106, 109, 116);
            this.ClientSize = new System.Drawing.Size(85, 81);
            this.ControlBox = false;
            this.Controls.Add(this.picProgerss);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.FromArgb(106, 109, 116);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormProgress";
            this.TransparencyKey = System.Drawing.Color.FromArgb(106, 109, 116);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProgress_FormClosing);
            this.Load += new System.EventHandler(this.FormProgress_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picProgerss)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox picProgerss;
    }
}

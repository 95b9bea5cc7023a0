namespace JuLIStage
{
    partial class ControlPath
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ControlPath
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ControlPath";
            this.Size = new System.Drawing.Size(457, 46);
            this.Load += new System.EventHandler(this.ControlPath_Load);
            this.ResumeLayout(false);
        }
    }
}

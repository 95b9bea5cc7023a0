namespace JuLIStage
{
    partial class FormDataImageSave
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
            this.components = new System.ComponentModel.Container();
            this.picMain = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.ImageLoadTimer = new System.Windows.Forms.Timer(this.components);
            this.controlButton1 = new ControlButton();
            this.btnMergeSave = new ControlButton();
            ((System.ComponentModel.ISupportInitialize)(this.picMain)).BeginInit();
            this.SuspendLayout();
            // 
            // picMain
            // 
            this.picMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.picMain.Location = new System.Drawing.Point(7, 12);
            this.picMain.Name = "picMain";
            this.picMain.Size = new System.Drawing.Size(1025, 610);
            this.picMain.TabIndex = 0;
            this.picMain.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label1.Location = new System.Drawing.Point(9, 638);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Image Path";
            // 
            // txtPath
            // 
            this.txtPath.BackColor = System.Drawing.Color.White;
            this.txtPath.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtPath.Location = new System.Drawing.Point(136, 634);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(619, 26);
            this.txtPath.TabIndex = 2;
            this.txtPath.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtPath_MouseUp);
            // 
            // ImageLoadTimer
            // 
            this.ImageLoadTimer.Tick += new System.EventHandler(this.ImageLoadTimer_Tick);
            // 
            // controlButton1
            // 
            this.controlButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.controlButton1.FlatAppearance.BorderSize = 0;
            this.controlButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.controlButton1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.controlButton1.ForeColor = System.Drawing.Color.White;
            this.controlButton1.Location = new System.Drawing.Point(891, 632);
            this.controlButton1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controlButton1.Name = "controlButton1";
            this.controlButton1.Size = new System.Drawing.Size(142, 31);
            this.controlButton1.SubTag = null;
            this.controlButton1.TabIndex = 154;
            this.controlButton1.TabStop = false;
            this.controlButton1.Text = "Close";
            this.controlButton1.UseVisualStyleBackColor = false;
            this.controlButton1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.controlButton1_MouseUp);
            // 
            // btnMergeSave
            // 
            this.btnMergeSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnMergeSave.FlatAppearance.BorderSize = 0;
            this.btnMergeSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMergeSave.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnMergeSave.ForeColor = System.Drawing.Color.White;
            this.btnMergeSave.Location = new System.Drawing.Point(761, 632);
            this.btnMergeSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMergeSave.Name = "btnMergeSave";
            this.btnMergeSave.Size = new System.Drawing.Size(98, 31);
            this.btnMergeSave.SubTag = null;
            this.btnMergeSave.TabIndex = 153;
            this.btnMergeSave.TabStop = false;
            this.btnMergeSave.Text = "Save";
            this.btnMergeSave.UseVisualStyleBackColor = false;
            this.btnMergeSave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMergeSave_MouseUp);
            // 
            // FormDataImageSave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1039, 672);
            this.Controls.Add(this.controlButton1);
            this.Controls.Add(this.btnMergeSave);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormDataImageSave";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormDataImageSave";
            this.Load += new System.EventHandler(this.FormDataImageSave_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox picMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPath;
        private ControlButton btnMergeSave;
        private ControlButton controlButton1;
        private System.Windows.Forms.Timer ImageLoadTimer;
    }
}

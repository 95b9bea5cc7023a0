namespace JuLIStage
{
    partial class FormAlertMessage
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
            this.CheckTimer = new System.Windows.Forms.Timer(this.components);
            this.txtMessage = new JuLIStage.ControlTextBox();
            this.btnCancel = new JuLIStage.ControlButton();
            this.btnOK = new JuLIStage.ControlButton();
            this.SuspendLayout();
            // 
            // CheckTimer
            // 
            this.CheckTimer.Tick += new System.EventHandler(this.CheckTimer_Tick);
            // 
            // txtMessage
            // 
            this.txtMessage.BackAlpha = 10;
            this.txtMessage.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtMessage.Location = new System.Drawing.Point(27, 32);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(388, 142);
            this.txtMessage.TabIndex = 3;
            this.txtMessage.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(25, 52, 82);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.75F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnCancel.Location = new System.Drawing.Point(193, 229);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(191, 59);
            this.btnCancel.SubTag = null;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(25, 52, 82);
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.75F);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnOK.Location = new System.Drawing.Point(447, 229);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(191, 59);
            this.btnOK.SubTag = null;
            this.btnOK.TabIndex = 1;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormAlertMessage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(681, 321);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormAlertMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JuLIMessage";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JuLIMessage_FormClosed);
            this.Load += new System.EventHandler(this.JuLIMessage_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAlertMessage_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ControlButton btnOK;
        private ControlButton btnCancel;
        private System.Windows.Forms.Timer CheckTimer;
        private ControlTextBox txtMessage;
    }
}

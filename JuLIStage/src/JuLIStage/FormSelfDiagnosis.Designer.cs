namespace JuLIStage
{
    partial class FormSelfDiagnosis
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
            this.btnStart = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.picView = new System.Windows.Forms.PictureBox();
            this.picInitYView = new System.Windows.Forms.PictureBox();
            this.picInitXView = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPointY = new System.Windows.Forms.TextBox();
            this.txtPointX = new System.Windows.Forms.TextBox();
            this.txtPointZ = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.picBAlign = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.picGAlign = new System.Windows.Forms.PictureBox();
            this.picRAlign = new System.Windows.Forms.PictureBox();
            this.picDAlign = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInitYView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInitXView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBAlign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGAlign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRAlign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDAlign)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(12, 12);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(81, 33);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnStart_MouseUp);
            // 
            // txtLog
            // 
            this.txtLog.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(4, 51);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(303, 784);
            this.txtLog.TabIndex = 1;
            // 
            // picView
            // 
            this.picView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picView.Location = new System.Drawing.Point(315, 73);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(430, 323);
            this.picView.TabIndex = 2;
            this.picView.TabStop = false;
            // 
            // picInitYView
            // 
            this.picInitYView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picInitYView.Location = new System.Drawing.Point(761, 455);
            this.picInitYView.Name = "picInitYView";
            this.picInitYView.Size = new System.Drawing.Size(400, 300);
            this.picInitYView.TabIndex = 3;
            this.picInitYView.TabStop = false;
            // 
            // picInitXView
            // 
            this.picInitXView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picInitXView.Location = new System.Drawing.Point(315, 455);
            this.picInitXView.Name = "picInitXView";
            this.picInitXView.Size = new System.Drawing.Size(400, 300);
            this.picInitXView.TabIndex = 4;
            this.picInitXView.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(129, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 18);
            this.label1.TabIndex = 146;
            this.label1.Text = "좌표값";
            // 
            // txtPointY
            // 
            this.txtPointY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPointY.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtPointY.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.txtPointY.Location = new System.Drawing.Point(325, 18);
            this.txtPointY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPointY.Name = "txtPointY";
            this.txtPointY.Size = new System.Drawing.Size(106, 24);
            this.txtPointY.TabIndex = 145;
            this.txtPointY.TabStop = false;
            this.txtPointY.Text = "0";
            this.txtPointY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtPointX
            // 
            this.txtPointX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPointX.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtPointX.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.txtPointX.Location = new System.Drawing.Point(211, 18);
            this.txtPointX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPointX.Name = "txtPointX";
            this.txtPointX.Size = new System.Drawing.Size(106, 24);
            this.txtPointX.TabIndex = 144;
            this.txtPointX.TabStop = false;
            this.txtPointX.Text = "0";
            this.txtPointX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtPointZ
            // 
            this.txtPointZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPointZ.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.txtPointZ.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.txtPointZ.Location = new System.Drawing.Point(437, 18);
            this.txtPointZ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPointZ.Name = "txtPointZ";
            this.txtPointZ.Size = new System.Drawing.Size(106, 24);
            this.txtPointZ.TabIndex = 147;
            this.txtPointZ.TabStop = false;
            this.txtPointZ.Text = "0";
            this.txtPointZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(312, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 18);
            this.label2.TabIndex = 148;
            this.label2.Text = "Preview";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(312, 433);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 18);
            this.label3.TabIndex = 149;
            this.label3.Text = "X initial image";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(758, 433);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 18);
            this.label4.TabIndex = 150;
            this.label4.Text = "Y initial image";
            // 
            // picBAlign
            // 
            this.picBAlign.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBAlign.Location = new System.Drawing.Point(761, 73);
            this.picBAlign.Name = "picBAlign";
            this.picBAlign.Size = new System.Drawing.Size(200, 150);
            this.picBAlign.TabIndex = 151;
            this.picBAlign.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(758, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 18);
            this.label5.TabIndex = 152;
            this.label5.Text = "bright align";
            // 
            // picGAlign
            // 
            this.picGAlign.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picGAlign.Location = new System.Drawing.Point(967, 73);
            this.picGAlign.Name = "picGAlign";
            this.picGAlign.Size = new System.Drawing.Size(200, 150);
            this.picGAlign.TabIndex = 153;
            this.picGAlign.TabStop = false;
            // 
            // picRAlign
            // 
            this.picRAlign.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picRAlign.Location = new System.Drawing.Point(761, 246);
            this.picRAlign.Name = "picRAlign";
            this.picRAlign.Size = new System.Drawing.Size(200, 150);
            this.picRAlign.TabIndex = 154;
            this.picRAlign.TabStop = false;
            // 
            // picDAlign
            // 
            this.picDAlign.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picDAlign.Location = new System.Drawing.Point(967, 246);
            this.picDAlign.Name = "picDAlign";
            this.picDAlign.Size = new System.Drawing.Size(200, 150);
            this.picDAlign.TabIndex = 155;
            this.picDAlign.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(964, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 18);
            this.label6.TabIndex = 156;
            this.label6.Text = "gfp align";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(761, 224);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 18);
            this.label8.TabIndex = 157;
            this.label8.Text = "rfp align";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(967, 225);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 18);
            this.label7.TabIndex = 158;
            this.label7.Text = "dapi align";
            // 
            // FormSelfDiagnosis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1551, 847);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.picDAlign);
            this.Controls.Add(this.picRAlign);
            this.Controls.Add(this.picGAlign);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.picBAlign);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPointZ);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPointY);
            this.Controls.Add(this.txtPointX);
            this.Controls.Add(this.picInitXView);
            this.Controls.Add(this.picInitYView);
            this.Controls.Add(this.picView);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormSelfDiagnosis";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FormSelfDiagnosis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInitYView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInitXView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBAlign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGAlign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRAlign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDAlign)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.PictureBox picView;
        private System.Windows.Forms.PictureBox picInitYView;
        private System.Windows.Forms.PictureBox picInitXView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPointY;
        private System.Windows.Forms.TextBox txtPointX;
        private System.Windows.Forms.TextBox txtPointZ;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox picBAlign;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox picGAlign;
        private System.Windows.Forms.PictureBox picRAlign;
        private System.Windows.Forms.PictureBox picDAlign;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
    }
}

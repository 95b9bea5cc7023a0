namespace JuLIStage
{
    partial class FormOverlapCalibration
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
            this.picView = new System.Windows.Forms.PictureBox();
            this.panel = new System.Windows.Forms.Panel();
            this.txtAngle = new System.Windows.Forms.TextBox();
            this.btnRotateFindAngle = new JuLIStage.ControlButton();
            this.btnRotateRight = new JuLIStage.ControlButton();
            this.btnRotateLeft = new JuLIStage.ControlButton();
            this.btnVerticalAxisMode = new JuLIStage.ControlButton();
            this.btnSave = new JuLIStage.ControlButton();
            this.btnFocusDown1 = new JuLIStage.ControlButton2();
            this.btnFocusUp1 = new JuLIStage.ControlButton2();
            this.btnFocusDown2 = new JuLIStage.ControlButton2();
            this.btnFocusUp2 = new JuLIStage.ControlButton2();
            this.btnFixHorizonDiatance = new JuLIStage.ControlButton();
            this.btnHorizontalAxisMode = new JuLIStage.ControlButton();
            this.btnClose = new JuLIStage.ControlButton2();
            this.btnDown = new JuLIStage.ControlButton2();
            this.btnLeft = new JuLIStage.ControlButton2();
            this.btnRight = new JuLIStage.ControlButton2();
            this.btnUp = new JuLIStage.ControlButton2();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFocusDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFocusUp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFocusDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFocusUp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
            this.SuspendLayout();
            // 
            // picView
            // 
            this.picView.BackColor = System.Drawing.Color.White;
            this.picView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picView.Location = new System.Drawing.Point(0, 0);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(1398, 1052);
            this.picView.TabIndex = 1;
            this.picView.TabStop = false;
            this.picView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picView_MouseDown);
            this.picView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picView_MouseMove);
            this.picView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picView_MouseUp);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.picView);
            this.panel.Location = new System.Drawing.Point(15, 16);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1398, 1052);
            this.panel.TabIndex = 22;
            // 
            // txtAngle
            // 
            this.txtAngle.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            this.txtAngle.Location = new System.Drawing.Point(1587, 402);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Size = new System.Drawing.Size(75, 26);
            this.txtAngle.TabIndex = 27;
            this.txtAngle.Tag = "";
            this.txtAngle.Text = "0";
            this.txtAngle.Visible = false;
            // 
            // btnRotateFindAngle
            // 
            this.btnRotateFindAngle.BackColor = System.Drawing.Color.White;
            this.btnRotateFindAngle.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnRotateFindAngle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRotateFindAngle.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnRotateFindAngle.ForeColor = System.Drawing.Color.Black;
            this.btnRotateFindAngle.Location = new System.Drawing.Point(1713, 402);
            this.btnRotateFindAngle.Name = "btnRotateFindAngle";
            this.btnRotateFindAngle.Size = new System.Drawing.Size(55, 27);
            this.btnRotateFindAngle.SubTag = null;
            this.btnRotateFindAngle.TabIndex = 28;
            this.btnRotateFindAngle.TabStop = false;
            this.btnRotateFindAngle.Text = "find";
            this.btnRotateFindAngle.UseVisualStyleBackColor = false;
            this.btnRotateFindAngle.Visible = false;
            this.btnRotateFindAngle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRotateFindAngle_MouseUp);
            // 
            // btnRotateRight
            // 
            this.btnRotateRight.BackColor = System.Drawing.Color.White;
            this.btnRotateRight.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnRotateRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRotateRight.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnRotateRight.ForeColor = System.Drawing.Color.Black;
            this.btnRotateRight.Location = new System.Drawing.Point(1663, 402);
            this.btnRotateRight.Name = "btnRotateRight";
            this.btnRotateRight.Size = new System.Drawing.Size(44, 27);
            this.btnRotateRight.SubTag = null;
            this.btnRotateRight.TabIndex = 26;
            this.btnRotateRight.TabStop = false;
            this.btnRotateRight.Text = ">";
            this.btnRotateRight.UseVisualStyleBackColor = false;
            this.btnRotateRight.Visible = false;
            this.btnRotateRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRotateRight_MouseUp);
            // 
            // btnRotateLeft
            // 
            this.btnRotateLeft.BackColor = System.Drawing.Color.White;
            this.btnRotateLeft.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnRotateLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRotateLeft.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnRotateLeft.ForeColor = System.Drawing.Color.Black;
            this.btnRotateLeft.Location = new System.Drawing.Point(1541, 402);
            this.btnRotateLeft.Name = "btnRotateLeft";
            this.btnRotateLeft.Size = new System.Drawing.Size(44, 27);
            this.btnRotateLeft.SubTag = null;
            this.btnRotateLeft.TabIndex = 25;
            this.btnRotateLeft.TabStop = false;
            this.btnRotateLeft.Text = "<";
            this.btnRotateLeft.UseVisualStyleBackColor = false;
            this.btnRotateLeft.Visible = false;
            this.btnRotateLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRotateLeft_MouseUp);
            // 
            // btnVerticalAxisMode
            // 
            this.btnVerticalAxisMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnVerticalAxisMode.FlatAppearance.BorderSize = 0;
            this.btnVerticalAxisMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerticalAxisMode.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnVerticalAxisMode.ForeColor = System.Drawing.Color.White;
            this.btnVerticalAxisMode.Location = new System.Drawing.Point(1553, 206);
            this.btnVerticalAxisMode.Name = "btnVerticalAxisMode";
            this.btnVerticalAxisMode.Size = new System.Drawing.Size(207, 38);
            this.btnVerticalAxisMode.SubTag = null;
            this.btnVerticalAxisMode.TabIndex = 24;
            this.btnVerticalAxisMode.TabStop = false;
            this.btnVerticalAxisMode.Text = "Vertical Axis Mode";
            this.btnVerticalAxisMode.UseVisualStyleBackColor = false;
            this.btnVerticalAxisMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnVerticalAxisMode_MouseUp);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(1522, 440);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(272, 42);
            this.btnSave.SubTag = null;
            this.btnSave.TabIndex = 21;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSave_MouseUp);
            // 
            // btnFocusDown1
            // 
            this.btnFocusDown1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFocusDown1.BackgroundImage = global::JuLIStage.Properties.Resources.down_nor;
            this.btnFocusDown1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFocusDown1.Font = new System.Drawing.Font("Segoe UI", 16.25F);
            this.btnFocusDown1.ForeColor = System.Drawing.Color.White;
            this.btnFocusDown1.Location = new System.Drawing.Point(1673, 637);
            this.btnFocusDown1.Name = "btnFocusDown1";
            this.btnFocusDown1.Size = new System.Drawing.Size(65, 85);
            this.btnFocusDown1.SubTag = null;
            this.btnFocusDown1.TabIndex = 20;
            this.btnFocusDown1.TabStop = false;
            this.btnFocusDown1.Text = "▼";
            this.btnFocusDown1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFocusDown1_MouseDown);
            this.btnFocusDown1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFocusDown1_MouseUp);
            // 
            // btnFocusUp1
            // 
            this.btnFocusUp1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFocusUp1.BackgroundImage = global::JuLIStage.Properties.Resources.up_nor;
            this.btnFocusUp1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFocusUp1.Font = new System.Drawing.Font("Segoe UI", 16.25F);
            this.btnFocusUp1.ForeColor = System.Drawing.Color.White;
            this.btnFocusUp1.Location = new System.Drawing.Point(1673, 541);
            this.btnFocusUp1.Name = "btnFocusUp1";
            this.btnFocusUp1.Size = new System.Drawing.Size(65, 85);
            this.btnFocusUp1.SubTag = null;
            this.btnFocusUp1.TabIndex = 19;
            this.btnFocusUp1.TabStop = false;
            this.btnFocusUp1.Text = "▲";
            this.btnFocusUp1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFocusUp1_MouseDown);
            this.btnFocusUp1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFocusUp1_MouseUp);
            // 
            // btnFocusDown2
            // 
            this.btnFocusDown2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFocusDown2.BackgroundImage = global::JuLIStage.Properties.Resources.down2_nor;
            this.btnFocusDown2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFocusDown2.Font = new System.Drawing.Font("Segoe UI", 16.25F);
            this.btnFocusDown2.ForeColor = System.Drawing.Color.White;
            this.btnFocusDown2.Location = new System.Drawing.Point(1577, 637);
            this.btnFocusDown2.Name = "btnFocusDown2";
            this.btnFocusDown2.Size = new System.Drawing.Size(65, 85);
            this.btnFocusDown2.SubTag = null;
            this.btnFocusDown2.TabIndex = 18;
            this.btnFocusDown2.TabStop = false;
            this.btnFocusDown2.Text = "▼▼";
            this.btnFocusDown2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFocusDown2_MouseDown);
            this.btnFocusDown2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFocusDown2_MouseUp);
            // 
            // btnFocusUp2
            // 
            this.btnFocusUp2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFocusUp2.BackgroundImage = global::JuLIStage.Properties.Resources.up2_nor;
            this.btnFocusUp2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFocusUp2.Font = new System.Drawing.Font("Segoe UI", 16.25F);
            this.btnFocusUp2.ForeColor = System.Drawing.Color.White;
            this.btnFocusUp2.Location = new System.Drawing.Point(1577, 541);
            this.btnFocusUp2.Name = "btnFocusUp2";
            this.btnFocusUp2.Size = new System.Drawing.Size(65, 85);
            this.btnFocusUp2.SubTag = null;
            this.btnFocusUp2.TabIndex = 17;
            this.btnFocusUp2.TabStop = false;
            this.btnFocusUp2.Text = "▲▲";
            this.btnFocusUp2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFocusUp2_MouseDown);
            this.btnFocusUp2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFocusUp2_MouseUp);
            // 
            // btnFixHorizonDiatance
            // 
            this.btnFixHorizonDiatance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFixHorizonDiatance.FlatAppearance.BorderSize = 0;
            this.btnFixHorizonDiatance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFixHorizonDiatance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnFixHorizonDiatance.ForeColor = System.Drawing.Color.White;
            this.btnFixHorizonDiatance.Location = new System.Drawing.Point(1553, 342);
            this.btnFixHorizonDiatance.Name = "btnFixHorizonDiatance";
            this.btnFixHorizonDiatance.Size = new System.Drawing.Size(207, 38);
            this.btnFixHorizonDiatance.SubTag = null;
            this.btnFixHorizonDiatance.TabIndex = 16;
            this.btnFixHorizonDiatance.TabStop = false;
            this.btnFixHorizonDiatance.Text = "Calibration Distance";
            this.btnFixHorizonDiatance.UseVisualStyleBackColor = false;
            this.btnFixHorizonDiatance.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFixDiatance_MouseUp);
            // 
            // btnHorizontalAxisMode
            // 
            this.btnHorizontalAxisMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnHorizontalAxisMode.FlatAppearance.BorderSize = 0;
            this.btnHorizontalAxisMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHorizontalAxisMode.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnHorizontalAxisMode.ForeColor = System.Drawing.Color.White;
            this.btnHorizontalAxisMode.Location = new System.Drawing.Point(1553, 151);
            this.btnHorizontalAxisMode.Name = "btnHorizontalAxisMode";
            this.btnHorizontalAxisMode.Size = new System.Drawing.Size(207, 38);
            this.btnHorizontalAxisMode.SubTag = null;
            this.btnHorizontalAxisMode.TabIndex = 15;
            this.btnHorizontalAxisMode.TabStop = false;
            this.btnHorizontalAxisMode.Text = "Horizontal Axis Mode";
            this.btnHorizontalAxisMode.UseVisualStyleBackColor = false;
            this.btnHorizontalAxisMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnHorisontalMode_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(1871, 16);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(34, 34);
            this.btnClose.SubTag = null;
            this.btnClose.TabIndex = 11;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "X";
            this.btnClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseUp);
            // 
            // btnDown
            // 
            this.btnDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDown.BackgroundImage = global::JuLIStage.Properties.Resources.down_nor;
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDown.Font = new System.Drawing.Font("Segoe UI", 24.25F);
            this.btnDown.ForeColor = System.Drawing.Color.White;
            this.btnDown.Location = new System.Drawing.Point(1618, 954);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(85, 85);
            this.btnDown.SubTag = null;
            this.btnDown.TabIndex = 8;
            this.btnDown.TabStop = false;
            this.btnDown.Text = "▼";
            this.btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseDown);
            this.btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseUp);
            // 
            // btnLeft
            // 
            this.btnLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnLeft.BackgroundImage = global::JuLIStage.Properties.Resources.left_nor;
            this.btnLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLeft.Font = new System.Drawing.Font("Segoe UI", 24.25F);
            this.btnLeft.ForeColor = System.Drawing.Color.White;
            this.btnLeft.Location = new System.Drawing.Point(1534, 870);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(85, 85);
            this.btnLeft.SubTag = null;
            this.btnLeft.TabIndex = 7;
            this.btnLeft.TabStop = false;
            this.btnLeft.Text = "◀";
            this.btnLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseDown);
            this.btnLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseUp);
            // 
            // btnRight
            // 
            this.btnRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnRight.BackgroundImage = global::JuLIStage.Properties.Resources.right_nor;
            this.btnRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRight.Font = new System.Drawing.Font("Segoe UI", 24.25F);
            this.btnRight.ForeColor = System.Drawing.Color.White;
            this.btnRight.Location = new System.Drawing.Point(1702, 870);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(85, 85);
            this.btnRight.SubTag = null;
            this.btnRight.TabIndex = 6;
            this.btnRight.TabStop = false;
            this.btnRight.Text = "▶";
            this.btnRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRight_MouseDown);
            this.btnRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRight_MouseUp);
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnUp.BackgroundImage = global::JuLIStage.Properties.Resources.up_nor;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUp.Font = new System.Drawing.Font("Segoe UI", 24.25F);
            this.btnUp.ForeColor = System.Drawing.Color.White;
            this.btnUp.Location = new System.Drawing.Point(1618, 785);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(85, 85);
            this.btnUp.SubTag = null;
            this.btnUp.TabIndex = 5;
            this.btnUp.TabStop = false;
            this.btnUp.Text = "▲";
            this.btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseDown);
            this.btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseUp);
            // 
            // FormOverlapCalibration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::JuLIStage.Properties.Resources.calibration_bg;
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Controls.Add(this.btnRotateFindAngle);
            this.Controls.Add(this.txtAngle);
            this.Controls.Add(this.btnRotateRight);
            this.Controls.Add(this.btnRotateLeft);
            this.Controls.Add(this.btnVerticalAxisMode);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnFocusDown1);
            this.Controls.Add(this.btnFocusUp1);
            this.Controls.Add(this.btnFocusDown2);
            this.Controls.Add(this.btnFocusUp2);
            this.Controls.Add(this.btnFixHorizonDiatance);
            this.Controls.Add(this.btnHorizontalAxisMode);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormOverlapCalibration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Calibration";
            this.Load += new System.EventHandler(this.FormOverlapCalibration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnFocusDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFocusUp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFocusDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFocusUp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picView;
        private ControlButton2 btnUp;
        private ControlButton2 btnRight;
        private ControlButton2 btnLeft;
        private ControlButton2 btnDown;
        private ControlButton2 btnClose;
        private ControlButton btnHorizontalAxisMode;
        private ControlButton btnFixHorizonDiatance;
        private ControlButton2 btnFocusDown2;
        private ControlButton2 btnFocusUp2;
        private ControlButton2 btnFocusDown1;
        private ControlButton2 btnFocusUp1;
        private ControlButton btnSave;
        private System.Windows.Forms.Panel panel;
        private ControlButton btnVerticalAxisMode;
        private ControlButton btnRotateLeft;
        private ControlButton btnRotateRight;
        private System.Windows.Forms.TextBox txtAngle;
        private ControlButton btnRotateFindAngle;
    }
}

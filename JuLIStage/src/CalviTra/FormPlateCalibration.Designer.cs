namespace JuLIStage
{
	partial class FormPlateCalibration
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlateCalibration));
			this.picViewUp = new System.Windows.Forms.PictureBox();
			this.picViewLeft = new System.Windows.Forms.PictureBox();
			this.picViewCenter = new System.Windows.Forms.PictureBox();
			this.picViewRight = new System.Windows.Forms.PictureBox();
			this.picViewDown = new System.Windows.Forms.PictureBox();
			this.btnSave = new ControlButton();
			this.btnFocusDown1 = new ControlButton2();
			this.btnFocusUp1 = new ControlButton2();
			this.btnFocusDown2 = new ControlButton2();
			this.btnFocusUp2 = new ControlButton2();
			this.btnFixA01 = new ControlButton();
			this.btnCheckA01 = new ControlButton();
			this.btnMoveToA02 = new ControlButton();
			this.btnMoveToA01 = new ControlButton();
			this.btnClose = new ControlButton2();
			this.btnFixA02 = new ControlButton();
			this.btnCheckA02 = new ControlButton();
			this.btnDown = new ControlButton2();
			this.btnLeft = new ControlButton2();
			this.btnRight = new ControlButton2();
			this.btnUp = new ControlButton2();
			this.btnDefaultSet = new ControlButton();
			((System.ComponentModel.ISupportInitialize)(this.picViewUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picViewLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picViewCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picViewRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picViewDown)).BeginInit();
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
			// picViewUp
			// 
			this.picViewUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picViewUp.BackgroundImage")));
			this.picViewUp.Location = new System.Drawing.Point(128, 12);
			this.picViewUp.Name = "picViewUp";
			this.picViewUp.Size = new System.Drawing.Size(109, 82);
			this.picViewUp.TabIndex = 0;
			this.picViewUp.TabStop = false;
			this.picViewUp.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picViewUp_MouseDoubleClick);
			// 
			// picViewLeft
			// 
			this.picViewLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picViewLeft.BackgroundImage")));
			this.picViewLeft.Location = new System.Drawing.Point(12, 104);
			this.picViewLeft.Name = "picViewLeft";
			this.picViewLeft.Size = new System.Drawing.Size(109, 82);
			this.picViewLeft.TabIndex = 1;
			this.picViewLeft.TabStop = false;
			this.picViewLeft.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picViewLeft_MouseDoubleClick);
			// 
			// picViewCenter
			// 
			this.picViewCenter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picViewCenter.BackgroundImage")));
			this.picViewCenter.Location = new System.Drawing.Point(127, 104);
			this.picViewCenter.Name = "picViewCenter";
			this.picViewCenter.Size = new System.Drawing.Size(109, 82);
			this.picViewCenter.TabIndex = 2;
			this.picViewCenter.TabStop = false;
			this.picViewCenter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picViewCenter_MouseDown);
			this.picViewCenter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picViewCenter_MouseMove);
			this.picViewCenter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picViewCenter_MouseUp);
			// 
			// picViewRight
			// 
			this.picViewRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picViewRight.BackgroundImage")));
			this.picViewRight.Location = new System.Drawing.Point(242, 104);
			this.picViewRight.Name = "picViewRight";
			this.picViewRight.Size = new System.Drawing.Size(109, 82);
			this.picViewRight.TabIndex = 3;
			this.picViewRight.TabStop = false;
			this.picViewRight.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picViewRight_MouseDoubleClick);
			// 
			// picViewDown
			// 
			this.picViewDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picViewDown.BackgroundImage")));
			this.picViewDown.Location = new System.Drawing.Point(127, 195);
			this.picViewDown.Name = "picViewDown";
			this.picViewDown.Size = new System.Drawing.Size(109, 82);
			this.picViewDown.TabIndex = 4;
			this.picViewDown.TabStop = false;
			this.picViewDown.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picViewDown_MouseDoubleClick);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
			this.btnSave.FlatAppearance.BorderSize = 0;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Font = new System.Drawing.Font("Segoe UI", 14F);
			this.btnSave.ForeColor = System.Drawing.Color.White;
			this.btnSave.Location = new System.Drawing.Point(366, 244);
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
			this.btnFocusDown1.Font = new System.Drawing.Font("Segoe UI", 24.25F);
			this.btnFocusDown1.ForeColor = System.Drawing.Color.White;
			this.btnFocusDown1.Location = new System.Drawing.Point(1669, 640);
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
			this.btnFocusUp1.Font = new System.Drawing.Font("Segoe UI", 24.25F);
			this.btnFocusUp1.ForeColor = System.Drawing.Color.White;
			this.btnFocusUp1.Location = new System.Drawing.Point(1669, 544);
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
			this.btnFocusDown2.Font = new System.Drawing.Font("Segoe UI", 24.25F);
			this.btnFocusDown2.ForeColor = System.Drawing.Color.White;
			this.btnFocusDown2.Location = new System.Drawing.Point(1580, 640);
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
			this.btnFocusUp2.Font = new System.Drawing.Font("Segoe UI", 24.25F);
			this.btnFocusUp2.ForeColor = System.Drawing.Color.White;
			this.btnFocusUp2.Location = new System.Drawing.Point(1580, 544);
			this.btnFocusUp2.Name = "btnFocusUp2";
			this.btnFocusUp2.Size = new System.Drawing.Size(65, 85);
			this.btnFocusUp2.SubTag = null;
			this.btnFocusUp2.TabIndex = 17;
			this.btnFocusUp2.TabStop = false;
			this.btnFocusUp2.Text = "▲▲";
			this.btnFocusUp2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFocusUp2_MouseDown);
			this.btnFocusUp2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFocusUp2_MouseUp);
			// 
			// btnFixA01
			// 
			this.btnFixA01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
			this.btnFixA01.FlatAppearance.BorderSize = 0;
			this.btnFixA01.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFixA01.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btnFixA01.ForeColor = System.Drawing.Color.White;
			this.btnFixA01.Location = new System.Drawing.Point(366, 88);
			this.btnFixA01.Name = "btnFixA01";
			this.btnFixA01.Size = new System.Drawing.Size(207, 38);
			this.btnFixA01.SubTag = null;
			this.btnFixA01.TabIndex = 16;
			this.btnFixA01.TabStop = false;
			this.btnFixA01.Text = "Calibration A01";
			this.btnFixA01.UseVisualStyleBackColor = false;
			this.btnFixA01.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFixA01_MouseUp);
			// 
			// btnCheckA01
			// 
			this.btnCheckA01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
			this.btnCheckA01.FlatAppearance.BorderSize = 0;
			this.btnCheckA01.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCheckA01.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btnCheckA01.ForeColor = System.Drawing.Color.White;
			this.btnCheckA01.Location = new System.Drawing.Point(366, 50);
			this.btnCheckA01.Name = "btnCheckA01";
			this.btnCheckA01.Size = new System.Drawing.Size(207, 38);
			this.btnCheckA01.SubTag = null;
			this.btnCheckA01.TabIndex = 15;
			this.btnCheckA01.TabStop = false;
			this.btnCheckA01.Text = "Check A01";
			this.btnCheckA01.UseVisualStyleBackColor = false;
			this.btnCheckA01.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCheck_MouseUp);
			// 
			// btnMoveToA02
			// 
			this.btnMoveToA02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
			this.btnMoveToA02.FlatAppearance.BorderSize = 0;
			this.btnMoveToA02.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMoveToA02.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btnMoveToA02.ForeColor = System.Drawing.Color.White;
			this.btnMoveToA02.Location = new System.Drawing.Point(366, 126);
			this.btnMoveToA02.Name = "btnMoveToA02";
			this.btnMoveToA02.Size = new System.Drawing.Size(207, 38);
			this.btnMoveToA02.SubTag = null;
			this.btnMoveToA02.TabIndex = 14;
			this.btnMoveToA02.TabStop = false;
			this.btnMoveToA02.Text = "Move To A02";
			this.btnMoveToA02.UseVisualStyleBackColor = false;
			this.btnMoveToA02.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btMoveToA02_MouseUp);
			// 
			// btnMoveToA01
			// 
			this.btnMoveToA01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
			this.btnMoveToA01.FlatAppearance.BorderSize = 0;
			this.btnMoveToA01.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMoveToA01.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btnMoveToA01.ForeColor = System.Drawing.Color.White;
			this.btnMoveToA01.Location = new System.Drawing.Point(366, 12);
			this.btnMoveToA01.Name = "btnMoveToA01";
			this.btnMoveToA01.Size = new System.Drawing.Size(207, 38);
			this.btnMoveToA01.SubTag = null;
			this.btnMoveToA01.TabIndex = 13;
			this.btnMoveToA01.TabStop = false;
			this.btnMoveToA01.Text = "Move To A01";
			this.btnMoveToA01.UseVisualStyleBackColor = false;
			this.btnMoveToA01.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btMoveToA01_MouseUp);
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
			this.btnClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOK_MouseUp);
			// 
			// btnFixA02
			// 
			this.btnFixA02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
			this.btnFixA02.FlatAppearance.BorderSize = 0;
			this.btnFixA02.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFixA02.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btnFixA02.ForeColor = System.Drawing.Color.White;
			this.btnFixA02.Location = new System.Drawing.Point(366, 202);
			this.btnFixA02.Name = "btnFixA02";
			this.btnFixA02.Size = new System.Drawing.Size(207, 38);
			this.btnFixA02.SubTag = null;
			this.btnFixA02.TabIndex = 10;
			this.btnFixA02.TabStop = false;
			this.btnFixA02.Text = "Calibration A02";
			this.btnFixA02.UseVisualStyleBackColor = false;
			this.btnFixA02.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFixA02_MouseUp);
			// 
			// btnCheckA02
			// 
			this.btnCheckA02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
			this.btnCheckA02.FlatAppearance.BorderSize = 0;
			this.btnCheckA02.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCheckA02.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btnCheckA02.ForeColor = System.Drawing.Color.White;
			this.btnCheckA02.Location = new System.Drawing.Point(366, 164);
			this.btnCheckA02.Name = "btnCheckA02";
			this.btnCheckA02.Size = new System.Drawing.Size(207, 38);
			this.btnCheckA02.SubTag = null;
			this.btnCheckA02.TabIndex = 9;
			this.btnCheckA02.TabStop = false;
			this.btnCheckA02.Text = "Check A02";
			this.btnCheckA02.UseVisualStyleBackColor = false;
			this.btnCheckA02.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCheck_MouseUp);
			// 
			// btnDown
			// 
			this.btnDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
			this.btnDown.BackgroundImage = global::JuLIStage.Properties.Resources.down_nor;
			this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnDown.Font = new System.Drawing.Font("Segoe UI", 24.25F);
			this.btnDown.ForeColor = System.Drawing.Color.White;
			this.btnDown.Location = new System.Drawing.Point(1618, 955);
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
			this.btnLeft.Location = new System.Drawing.Point(1533, 870);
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
			this.btnRight.Location = new System.Drawing.Point(1703, 870);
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
			// btnDefaultSet
			// 
			this.btnDefaultSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
			this.btnDefaultSet.FlatAppearance.BorderSize = 0;
			this.btnDefaultSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDefaultSet.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btnDefaultSet.ForeColor = System.Drawing.Color.White;
			this.btnDefaultSet.Location = new System.Drawing.Point(352, 518);
			this.btnDefaultSet.Name = "btnDefaultSet";
			this.btnDefaultSet.Size = new System.Drawing.Size(272, 42);
			this.btnDefaultSet.SubTag = null;
			this.btnDefaultSet.TabIndex = 22;
			this.btnDefaultSet.TabStop = false;
			this.btnDefaultSet.Text = "Set Default Position";
			this.btnDefaultSet.UseVisualStyleBackColor = false;
			this.btnDefaultSet.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDefaultSet_MouseUp);
			// 
			// FormPlateCalibration
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = global::JuLIStage.Properties.Resources.calibration_bg;
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Controls.Add(this.btnDefaultSet);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnFocusDown1);
			this.Controls.Add(this.btnFocusUp1);
			this.Controls.Add(this.btnFocusDown2);
			this.Controls.Add(this.btnFocusUp2);
			this.Controls.Add(this.btnFixA01);
			this.Controls.Add(this.btnCheckA01);
			this.Controls.Add(this.btnMoveToA02);
			this.Controls.Add(this.btnMoveToA01);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnFixA02);
			this.Controls.Add(this.btnCheckA02);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnLeft);
			this.Controls.Add(this.btnRight);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.picViewDown);
			this.Controls.Add(this.picViewRight);
			this.Controls.Add(this.picViewCenter);
			this.Controls.Add(this.picViewLeft);
			this.Controls.Add(this.picViewUp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormPlateCalibration";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Calibration";
			this.Load += new System.EventHandler(this.FormCalibration_Load);
			((System.ComponentModel.ISupportInitialize)(this.picViewUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picViewLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picViewCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picViewRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picViewDown)).EndInit();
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

		}

		#endregion

		private System.Windows.Forms.PictureBox picViewUp;
		private System.Windows.Forms.PictureBox picViewLeft;
		private System.Windows.Forms.PictureBox picViewCenter;
		private System.Windows.Forms.PictureBox picViewRight;
		private System.Windows.Forms.PictureBox picViewDown;
		private ControlButton2 btnUp;
		private ControlButton2 btnRight;
		private ControlButton2 btnLeft;
		private ControlButton2 btnDown;
		private ControlButton btnCheckA02;
		private ControlButton btnFixA02;
		private ControlButton2 btnClose;
		private ControlButton btnMoveToA01;
		private ControlButton btnMoveToA02;
		private ControlButton btnCheckA01;
		private ControlButton btnFixA01;
		private ControlButton2 btnFocusDown2;
		private ControlButton2 btnFocusUp2;
		private ControlButton2 btnFocusDown1;
		private ControlButton2 btnFocusUp1;
		private ControlButton btnSave;
		private ControlButton btnDefaultSet;
	}
}

namespace JuLIStage
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using JuLIStage.Properties;

    public partial class FormMain : Form{
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            btnOverlapCalibration.Name = "btnOverlapCalibration";
            btnOverlapCalibration.Size = new System.Drawing.Size(117, 31);
            btnOverlapCalibration.SubTag = null;
            btnOverlapCalibration.TabIndex = 199;
            btnOverlapCalibration.TabStop = false;
            btnOverlapCalibration.Text = "Calibration";
            btnOverlapCalibration.UseVisualStyleBackColor = false;
            btnOverlapCalibration.MouseUp += new MouseEventHandler(this.btnOverlapCalibration_MouseUp);
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            label33.Font = new Font("Segoe UI", 10F);
            label33.ForeColor = System.Drawing.Color.Black;
            label33.Location = new System.Drawing.Point(19, 126);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(78, 19);
            label33.TabIndex = 194;
            label33.Text = "Auto Focus";
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            label32.Font = new Font("Segoe UI", 10F);
            label32.ForeColor = System.Drawing.Color.Black;
            label32.Location = new System.Drawing.Point(19, 73);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(79, 19);
            label32.TabIndex = 193;
            label32.Text = "Map Range";
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            label31.Font = new System.Drawing.Font("Segoe UI", 10F);
            label31.ForeColor = System.Drawing.Color.Black;
            label31.Location = new System.Drawing.Point(19, 23);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(59, 19);
            label31.TabIndex = 192;
            label31.Text = "Channel";
            // 
            // cmbMapRangeY
            // 
            cmbMapRangeY.BackColor = System.Drawing.Color.White;
            cmbMapRangeY.Cursor = Cursors.Hand;
            cmbMapRangeY.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMapRangeY.FlatStyle = FlatStyle.Flat;
            cmbMapRangeY.Font = new Font("Segoe UI", 10F);
            cmbMapRangeY.ForeColor = System.Drawing.Color.Black;
            cmbMapRangeY.FormattingEnabled = true;
            cmbMapRangeY.IntegralHeight = false;
            cmbMapRangeY.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            cmbMapRangeY.Location = new System.Drawing.Point(301, 69);
            cmbMapRangeY.Name = "cmbMapRangeY";
            cmbMapRangeY.Size = new System.Drawing.Size(41, 25);
            cmbMapRangeY.TabIndex = 186;
            cmbMapRangeY.TabStop = false;
            cmbMapRangeY.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // cmbMapRangeX
            // 
            cmbMapRangeX.BackColor = System.Drawing.Color.White;
            cmbMapRangeX.Cursor = Cursors.Hand;
            cmbMapRangeX.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMapRangeX.FlatStyle = FlatStyle.Flat;
            cmbMapRangeX.Font = new Font("Segoe UI", 10F);
            cmbMapRangeX.ForeColor = System.Drawing.Color.Black;
            cmbMapRangeX.FormattingEnabled = true;
            cmbMapRangeX.IntegralHeight = false;
            cmbMapRangeX.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            cmbMapRangeX.Location = new System.Drawing.Point(187, 69);
            cmbMapRangeX.Name = "cmbMapRangeX";
            cmbMapRangeX.Size = new System.Drawing.Size(41, 25);
            cmbMapRangeX.TabIndex = 185;
            cmbMapRangeX.TabStop = false;
            cmbMapRangeX.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // btnMakeMapAF
            // 
            btnMakeMapAF.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            btnMakeMapAF.BackgroundImage = (Image)resources.GetObject("btnMakeMapAF.BackgroundImage");
            btnMakeMapAF.BackgroundImageLayout = ImageLayout.Stretch;
            btnMakeMapAF.Cursor = Cursors.Hand;
            btnMakeMapAF.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            btnMakeMapAF.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            btnMakeMapAF.Location = new System.Drawing.Point(144, 121);
            btnMakeMapAF.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnMakeMapAF.Name = "btnMakeMapAF";
            btnMakeMapAF.Size = new System.Drawing.Size(50, 27);
            btnMakeMapAF.SubTag = null;
            btnMakeMapAF.TabIndex = 146;
            btnMakeMapAF.TabStop = false;
            btnMakeMapAF.Tag = "B2";
            btnMakeMapAF.MouseUp += new MouseEventHandler(this.btnMakeMapAF_MouseUp);
            // 
            // btnMapModeCancel
            // 
            btnMapModeCancel.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnMapModeCancel.Cursor = Cursors.Hand;
            btnMapModeCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            btnMapModeCancel.FlatAppearance.BorderSize = 0;
            btnMapModeCancel.FlatStyle = FlatStyle.Flat;
            btnMapModeCancel.Font = new Font("Segoe UI", 9.75F);
            btnMapModeCancel.ForeColor = System.Drawing.Color.White;
            btnMapModeCancel.Location = new System.Drawing.Point(383, 221);
            btnMapModeCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnMapModeCancel.Name = "btnMapModeCancel";
            btnMapModeCancel.Size = new System.Drawing.Size(117, 31);
            btnMapModeCancel.SubTag = null;
            btnMapModeCancel.TabIndex = 145;
            btnMapModeCancel.TabStop = false;
            btnMapModeCancel.Text = "Close";
            btnMapModeCancel.UseVisualStyleBackColor = false;
            btnMapModeCancel.MouseUp += new MouseEventHandler(this.btnMapModeCancel_MouseUp);
            // 
            // btnMakeMap
            // 
            btnMakeMap.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnMakeMap.Cursor = Cursors.Hand;
            btnMakeMap.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(187, 187, 187);
            btnMakeMap.FlatAppearance.BorderSize = 0;
            btnMakeMap.FlatStyle = FlatStyle.Flat;
            btnMakeMap.Font = new Font("Segoe UI", 9.75F);
            btnMakeMap.ForeColor = System.Drawing.Color.White;
            btnMakeMap.Location = new System.Drawing.Point(144, 221);
            btnMakeMap.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnMakeMap.Name = "btnMakeMap";
            btnMakeMap.Size = new System.Drawing.Size(117, 31);
            btnMakeMap.SubTag = null;
            btnMakeMap.TabIndex = 144;
            btnMakeMap.TabStop = false;
            btnMakeMap.Text = "Make Map";
            btnMakeMap.UseVisualStyleBackColor = false;
            btnMakeMap.MouseUp += new MouseEventHandler(this.btnMakeMap_MouseUp);
            // 
            // chkDAPIMap
            // 
            chkDAPIMap.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            chkDAPIMap.Cursor = Cursors.Hand;
            chkDAPIMap.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            chkDAPIMap.FlatAppearance.BorderSize = 0;
            chkDAPIMap.FlatStyle = FlatStyle.Flat;
            chkDAPIMap.Font = new Font("Segoe UI", 9.75F);
            chkDAPIMap.ForeColor = System.Drawing.Color.White;
            chkDAPIMap.Location = new System.Drawing.Point(418, 18);
            chkDAPIMap.Name = "chkDAPIMap";
            chkDAPIMap.Size = new System.Drawing.Size(91, 27);
            chkDAPIMap.SubTag = null;
            chkDAPIMap.TabIndex = 51;
            chkDAPIMap.TabStop = false;
            chkDAPIMap.Text = "DAPI";
            chkDAPIMap.UseVisualStyleBackColor = false;
            chkDAPIMap.MouseUp += new MouseEventHandler(this.chkMapChannel_MouseUp);
            // 
            // chkBrightMap
            // 
            chkBrightMap.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            chkBrightMap.Cursor = Cursors.Hand;
            chkBrightMap.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            chkBrightMap.FlatAppearance.BorderSize = 0;
            chkBrightMap.FlatStyle = FlatStyle.Flat;
            chkBrightMap.Font = new Font("Segoe UI", 9.75F);
            chkBrightMap.ForeColor = System.Drawing.Color.White;
            chkBrightMap.Location = new System.Drawing.Point(142, 18);
            chkBrightMap.Name = "chkBrightMap";
            chkBrightMap.Size = new System.Drawing.Size(91, 27);
            chkBrightMap.SubTag = null;
            chkBrightMap.TabIndex = 48;
            chkBrightMap.TabStop = false;
            chkBrightMap.Text = "BRIGHT";
            chkBrightMap.UseVisualStyleBackColor = false;
            chkBrightMap.MouseUp += new MouseEventHandler(this.chkMapChannel_MouseUp);
            // 
            // chkGFPMap
            // 
            chkGFPMap.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            chkGFPMap.Cursor = Cursors.Hand;
            chkGFPMap.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            chkGFPMap.FlatAppearance.BorderSize = 0;
            chkGFPMap.FlatStyle = FlatStyle.Flat;
            chkGFPMap.Font = new Font("Segoe UI", 9.75F);
            chkGFPMap.ForeColor = System.Drawing.Color.White;
            chkGFPMap.Location = new System.Drawing.Point(234, 18);
            chkGFPMap.Name = "chkGFPMap";
            chkGFPMap.Size = new System.Drawing.Size(91, 27);
            chkGFPMap.SubTag = null;
            chkGFPMap.TabIndex = 49;
            chkGFPMap.TabStop = false;
            chkGFPMap.Text = "GFP";
            chkGFPMap.UseVisualStyleBackColor = false;
            chkGFPMap.MouseUp += new MouseEventHandler(this.chkMapChannel_MouseUp);
            // 
            // chkRFPMap
            // 
            chkRFPMap.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            chkRFPMap.Cursor = Cursors.Hand;
            chkRFPMap.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 112, 178);
            chkRFPMap.FlatAppearance.BorderSize = 0;
            chkRFPMap.FlatStyle = FlatStyle.Flat;
            chkRFPMap.Font = new Font("Segoe UI", 9.75F);
            chkRFPMap.ForeColor = System.Drawing.Color.White;
            chkRFPMap.Location = new System.Drawing.Point(326, 18);
            chkRFPMap.Name = "chkRFPMap";
            chkRFPMap.Size = new System.Drawing.Size(91, 27);
            chkRFPMap.SubTag = null;
            chkRFPMap.TabIndex = 50;
            chkRFPMap.TabStop = false;
            chkRFPMap.Text = "RFP";
            chkRFPMap.UseVisualStyleBackColor = false;
            chkRFPMap.MouseUp += new MouseEventHandler(this.chkMapChannel_MouseUp);
            // 
            // txtAE
            // 
            this.txtAE.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.txtAE.BorderStyle = BorderStyle.None;
            this.txtAE.Font = new Font("Segoe UI", 12.75F);
            this.txtAE.Location = new System.Drawing.Point(141, 166);
            this.txtAE.Name = "txtAE";
            this.txtAE.Size = new System.Drawing.Size(43, 23);
            this.txtAE.TabIndex = 202;
            this.txtAE.TabStop = false;
            this.txtAE.Text = "0";
            this.txtAE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAE.Visible = false;
            this.txtAE.WordWrap = false;
            // 
            // btnGetTemple
            // 
            btnGetTemple.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            btnGetTemple.Cursor = Cursors.Hand;
            btnGetTemple.FlatStyle = FlatStyle.Flat;
            btnGetTemple.Font = new Font("Segoe UI", 9.75F);
            btnGetTemple.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            btnGetTemple.Location = new System.Drawing.Point(210, 164);
            btnGetTemple.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnGetTemple.Name = "btnGetTemple";
            btnGetTemple.Size = new System.Drawing.Size(21, 26);
            btnGetTemple.SubTag = null;
            btnGetTemple.TabIndex = 200;
            btnGetTemple.TabStop = false;
            btnGetTemple.Text = "T";
            btnGetTemple.UseVisualStyleBackColor = false;
            btnGetTemple.Visible = false;
            btnGetTemple.MouseUp += new MouseEventHandler(this.btnGetTemple_MouseUp);
            // 
            // btnTempleMatching
            // 
            btnTempleMatching.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            btnTempleMatching.Cursor = Cursors.Hand;
            btnTempleMatching.FlatStyle = FlatStyle.Flat;
            btnTempleMatching.Font = new Font("Segoe UI", 9.75F);
            btnTempleMatching.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            btnTempleMatching.Location = new System.Drawing.Point(247, 164);
            btnTempleMatching.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnTempleMatching.Name = "btnTempleMatching";
            btnTempleMatching.Size = new System.Drawing.Size(21, 26);
            btnTempleMatching.SubTag = null;
            btnTempleMatching.TabIndex = 201;
            btnTempleMatching.TabStop = false;
            btnTempleMatching.Text = "G";
            btnTempleMatching.UseVisualStyleBackColor = false;
            btnTempleMatching.Visible = false;
            btnTempleMatching.MouseUp += new MouseEventHandler(this.btnTempleMatching_MouseUp);
            // 
            // btnAE
            // 
            btnAE.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            btnAE.Cursor = Cursors.Hand;
            btnAE.FlatStyle = FlatStyle.Flat;
            btnAE.Font = new Font("Segoe UI", 9.75F);
            btnAE.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            btnAE.Location = new System.Drawing.Point(186, 164);
            btnAE.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnAE.Name = "btnAE";
            btnAE.Size = new System.Drawing.Size(22, 26);
            btnAE.SubTag = null;
            btnAE.TabIndex = 202;
            btnAE.TabStop = false;
            btnAE.Text = "A";
            btnAE.UseVisualStyleBackColor = false;
            btnAE.Visible = false;
            btnAE.MouseUp += new MouseEventHandler(this.btnAE_MouseUp);
            // 
            // panFulidigm
            // 
            this.panFulidigm.BackColor = Color.FromArgb(234, 234, 234);
            this.panFulidigm.Controls.Add(this.btnFluidigmDown);
            this.panFulidigm.Controls.Add(this.btnFluidigmLeft);
            this.panFulidigm.Controls.Add(this.btnFluidigmRight);
            this.panFulidigm.Controls.Add(this.btnFluidigmUp);
            this.panFulidigm.Controls.Add(this.label46);
            this.panFulidigm.Controls.Add(this.label45);
            this.panFulidigm.Controls.Add(this.label44);
            this.panFulidigm.Controls.Add(this.cmbFluidgmY);
            this.panFulidigm.Controls.Add(this.cmbFluidgmX);
            this.panFulidigm.Controls.Add(this.btnFluidigmMove);
            this.panFulidigm.Controls.Add(this.txtFluidigmIndex);
            this.panFulidigm.Location = new System.Drawing.Point(707, 58);
            this.panFulidigm.Name = "panFulidigm";
            this.panFulidigm.Size = new System.Drawing.Size(303, 173);
            this.panFulidigm.TabIndex = 197;
            this.panFulidigm.Visible = false;
            // 
            // btnFluidigmDown
            // 
            this.btnFluidigmDown.BackColor = Color.FromArgb(0, 161, 222);
            this.btnFluidigmDown.Cursor = Cursors.Hand;
            this.btnFluidigmDown.FlatStyle = FlatStyle.Flat;
            this.btnFluidigmDown.Font = new Font("Segoe UI", 12F);
            this.btnFluidigmDown.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFluidigmDown.Location = new System.Drawing.Point(213, 128);
            this.btnFluidigmDown.Name = "btnFluidigmDown";
            this.btnFluidigmDown.Size = new System.Drawing.Size(40, 40);
            this.btnFluidigmDown.SubTag = null;
            this.btnFluidigmDown.TabIndex = 207;
            this.btnFluidigmDown.TabStop = false;
            this.btnFluidigmDown.Text = "▼";
            this.btnFluidigmDown.UseVisualStyleBackColor = false;
            this.btnFluidigmDown.MouseUp += new MouseEventHandler(this.btnFluidigm_MouseUp);
            // 
            // btnFluidigmLeft
            // 
            this.btnFluidigmLeft.BackColor = Color.FromArgb(0, 161, 222);
            this.btnFluidigmLeft.Cursor = Cursors.Hand;
            this.btnFluidigmLeft.FlatStyle = FlatStyle.Flat;
            this.btnFluidigmLeft.Font = new Font("Segoe UI", 12F);
            this.btnFluidigmLeft.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFluidigmLeft.Location = new System.Drawing.Point(174, 89);
            this.btnFluidigmLeft.Name = "btnFluidigmLeft";
            this.btnFluidigmLeft.Size = new System.Drawing.Size(40, 40);
            this.btnFluidigmLeft.SubTag = null;
            this.btnFluidigmLeft.TabIndex = 206;
            this.btnFluidigmLeft.TabStop = false;
            this.btnFluidigmLeft.Text = "◀";
            this.btnFluidigmLeft.UseVisualStyleBackColor = false;
            this.btnFluidigmLeft.MouseUp += new MouseEventHandler(this.btnFluidigm_MouseUp);
            // 
            // btnFluidigmRight
            // 
            this.btnFluidigmRight.BackColor = Color.FromArgb(0, 161, 222);
            this.btnFluidigmRight.Cursor = Cursors.Hand;
            this.btnFluidigmRight.FlatStyle = FlatStyle.Flat;
            this.btnFluidigmRight.Font = new Font("Segoe UI", 12F);
            this.btnFluidigmRight.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFluidigmRight.Location = new System.Drawing.Point(252, 89);
            this.btnFluidigmRight.Name = "btnFluidigmRight";
            this.btnFluidigmRight.Size = new System.Drawing.Size(40, 40);
            this.btnFluidigmRight.SubTag = null;
            this.btnFluidigmRight.TabIndex = 205;
            this.btnFluidigmRight.TabStop = false;
            this.btnFluidigmRight.Text = "▶";
            this.btnFluidigmRight.UseVisualStyleBackColor = false;
            this.btnFluidigmRight.MouseUp += new MouseEventHandler(this.btnFluidigm_MouseUp);
            // 
            // btnFluidigmUp
            // 
            this.btnFluidigmUp.BackColor = Color.FromArgb(0, 161, 222);
            this.btnFluidigmUp.Cursor = Cursors.Hand;
            this.btnFluidigmUp.FlatStyle = FlatStyle.Flat;
            this.btnFluidigmUp.Font = new Font("Segoe UI", 12F);
            this.btnFluidigmUp.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFluidigmUp.Location = new System.Drawing.Point(213, 50);
            this.btnFluidigmUp.Name = "btnFluidigmUp";
            this.btnFluidigmUp.Size = new System.Drawing.Size(40, 40);
            this.btnFluidigmUp.SubTag = null;
            this.btnFluidigmUp.TabIndex = 204;
            this.btnFluidigmUp.TabStop = false;
            this.btnFluidigmUp.Text = "▲";
            this.btnFluidigmUp.UseVisualStyleBackColor = false;
            this.btnFluidigmUp.MouseUp += new MouseEventHandler(this.btnFluidigm_MouseUp);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.BackColor = Color.FromArgb(234, 234, 234);
            this.label46.Font = new Font("Segoe UI", 9F);
            this.label46.Location = new System.Drawing.Point(1, 6);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(41, 15);
            this.label46.TabIndex = 203;
            this.label46.Text = "Matrix";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.BackColor = Color.FromArgb(234, 234, 234);
            this.label45.Font = new Font("Segoe UI", 9F);
            this.label45.Location = new System.Drawing.Point(0, 73);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(36, 15);
            this.label45.TabIndex = 202;
            this.label45.Text = "Index";
            // 
            // label44
            // 
            this.label44.BackColor = Color.FromArgb(234, 234, 234);
            this.label44.Font = new Font("Segoe UI", 9F);
            this.label44.ForeColor = System.Drawing.Color.White;
            this.label44.ImageAlign = ContentAlignment.MiddleRight;
            this.label44.Location = new System.Drawing.Point(72, 36);
            this.label44.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(18, 16);
            this.label44.TabIndex = 201;
            this.label44.Text = "X";
            // 
            // cmbFluidgmY
            // 
            this.cmbFluidgmY.BackColor = System.Drawing.Color.White;
            this.cmbFluidgmY.Cursor = Cursors.Hand;
            this.cmbFluidgmY.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFluidgmY.FlatStyle = FlatStyle.Flat;
            this.cmbFluidgmY.Font = new Font("Segoe UI", 12.75F);
            this.cmbFluidgmY.FormattingEnabled = true;
            this.cmbFluidgmY.IntegralHeight = false;
            this.cmbFluidgmY.Location = new System.Drawing.Point(102, 28);
            this.cmbFluidgmY.Name = "cmbFluidgmY";
            this.cmbFluidgmY.Size = new System.Drawing.Size(48, 31);
            this.cmbFluidgmY.TabIndex = 186;
            // 
            // cmbFluidgmX
            // 
            this.cmbFluidgmX.BackColor = System.Drawing.Color.White;
            this.cmbFluidgmX.Cursor = Cursors.Hand;
            this.cmbFluidgmX.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFluidgmX.FlatStyle = FlatStyle.Flat;
            this.cmbFluidgmX.Font = new Font("Segoe UI", 12.75F);
            this.cmbFluidgmX.FormattingEnabled = true;
            this.cmbFluidgmX.IntegralHeight = false;
            this.cmbFluidgmX.Location = new System.Drawing.Point(10, 28);
            this.cmbFluidgmX.Name = "cmbFluidgmX";
            this.cmbFluidgmX.Size = new System.Drawing.Size(48, 31);
            this.cmbFluidgmX.TabIndex = 185;
            // 
            // btnFluidigmMove
            // 
            this.btnFluidigmMove.BackColor = Color.FromArgb(0, 161, 222);
            this.btnFluidigmMove.Cursor = Cursors.Hand;
            this.btnFluidigmMove.FlatStyle = FlatStyle.Flat;
            this.btnFluidigmMove.Font = new Font("Segoe UI", 9.25F);
            this.btnFluidigmMove.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFluidigmMove.Location = new System.Drawing.Point(9, 142);
            this.btnFluidigmMove.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFluidigmMove.Name = "btnFluidigmMove";
            this.btnFluidigmMove.Size = new System.Drawing.Size(140, 29);
            this.btnFluidigmMove.SubTag = null;
            this.btnFluidigmMove.TabIndex = 149;
            this.btnFluidigmMove.TabStop = false;
            this.btnFluidigmMove.Text = "go to chamber";
            this.btnFluidigmMove.UseVisualStyleBackColor = false;
            this.btnFluidigmMove.MouseUp += new MouseEventHandler(this.btnFluidigmMove_MouseUp);
            // 
            // txtFluidigmIndex
            // 
            this.txtFluidigmIndex.Font = new Font("Segoe UI", 12.75F);
            this.txtFluidigmIndex.Location = new System.Drawing.Point(9, 93);
            this.txtFluidigmIndex.Name = "txtFluidigmIndex";
            this.txtFluidigmIndex.Size = new System.Drawing.Size(140, 30);
            this.txtFluidigmIndex.TabIndex = 148;
            this.txtFluidigmIndex.Text = "800";
            this.txtFluidigmIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panProtocolOption
            // 
            this.panProtocolOption.BackColor = Color.FromArgb(234, 234, 234);
            this.panProtocolOption.BackgroundImage = Resources.panProtocolOption;
            this.panProtocolOption.Controls.Add(this.chkWoundCalibration);
            this.panProtocolOption.Controls.Add(this.chkSaveProtocol);
            this.panProtocolOption.Controls.Add(this.label63);
            this.panProtocolOption.Controls.Add(this.btnNumPadOpen0);
            this.panProtocolOption.Controls.Add(this.btnOptionTiff2);
            this.panProtocolOption.Controls.Add(this.chkAdjustLabel);
            this.panProtocolOption.Controls.Add(this.label58);
            this.panProtocolOption.Controls.Add(this.label54);
            this.panProtocolOption.Controls.Add(this.label53);
            this.panProtocolOption.Controls.Add(this.label52);
            this.panProtocolOption.Controls.Add(this.label51);
            this.panProtocolOption.Controls.Add(this.label49);
            this.panProtocolOption.Controls.Add(this.label47);
            this.panProtocolOption.Controls.Add(this.label41);
            this.panProtocolOption.Controls.Add(this.label39);
            this.panProtocolOption.Controls.Add(this.lblCorrectImage);
            this.panProtocolOption.Controls.Add(this.panRealMovie);
            this.panProtocolOption.Controls.Add(this.chkImageMatch);
            this.panProtocolOption.Controls.Add(this.panStitchMode);
            this.panProtocolOption.Controls.Add(this.panZStackOption);
            this.panProtocolOption.Controls.Add(this.chkRealMovie);
            this.panProtocolOption.Controls.Add(this.chkZStack);
            this.panProtocolOption.Controls.Add(this.txtnTotal2);
            this.panProtocolOption.Controls.Add(this.cmbAutoFocusInterval);
            this.panProtocolOption.Controls.Add(this.panAFOption);
            this.panProtocolOption.Controls.Add(this.chkManualFocus);
            this.panProtocolOption.Controls.Add(this.label2);
            this.panProtocolOption.Controls.Add(this.chkAutoFocus);
            this.panProtocolOption.Controls.Add(this.btnNumPadOpen2);
            this.panProtocolOption.Controls.Add(this.btnNumPadOpen1);
            this.panProtocolOption.Controls.Add(this.label1);
            this.panProtocolOption.Controls.Add(this.btnTimelapseStart);
            this.panProtocolOption.Controls.Add(this.btnTimelapseCancel);
            this.panProtocolOption.Controls.Add(this.btnOptionPng);
            this.panProtocolOption.Controls.Add(this.btnOptionBmp);
            this.panProtocolOption.Controls.Add(this.lblManualFocus);
            this.panProtocolOption.Controls.Add(this.lblAutoFocus);
            this.panProtocolOption.Controls.Add(this.lblZStack);
            this.panProtocolOption.Controls.Add(this.btnOptionTiff);
            this.panProtocolOption.Controls.Add(this.btnOptionJpeg);
            this.panProtocolOption.Controls.Add(this.txtnCycle);
            this.panProtocolOption.Controls.Add(this.txtMoveTime2);
            this.panProtocolOption.Controls.Add(this.txtName);
            this.panProtocolOption.Controls.Add(this.chkOptionGFP);
            this.panProtocolOption.Controls.Add(this.chkScan);
            this.panProtocolOption.Controls.Add(this.chkOptionRFP);
            this.panProtocolOption.Controls.Add(this.chkOptionDAPI);
            this.panProtocolOption.Controls.Add(this.chkOptionBright);
            this.panProtocolOption.Controls.Add(this.txtnTotal);
            this.panProtocolOption.Controls.Add(this.txtnInterval);
            this.panProtocolOption.Controls.Add(this.lblWoundMode);
            this.panProtocolOption.Location = new System.Drawing.Point(33, 23);
            this.panProtocolOption.Name = "panProtocolOption";
            this.panProtocolOption.Size = new System.Drawing.Size(605, 624);
            this.panProtocolOption.TabIndex = 155;
            this.panProtocolOption.Visible = false;
            // 
            // chkWoundCalibration
            // 
            this.chkWoundCalibration.BackColor = Color.FromArgb(49, 49, 49);
            this.chkWoundCalibration.BackgroundImage = (Image)resources.GetObject("chkWoundCalibration.BackgroundImage");
            this.chkWoundCalibration.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkWoundCalibration.Cursor = Cursors.Hand;
            this.chkWoundCalibration.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkWoundCalibration.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkWoundCalibration.Location = new System.Drawing.Point(131, 127);
            this.chkWoundCalibration.Name = "chkWoundCalibration";
            this.chkWoundCalibration.Size = new System.Drawing.Size(50, 27);
            this.chkWoundCalibration.SubTag = null;
            this.chkWoundCalibration.TabIndex = 240;
            this.chkWoundCalibration.TabStop = false;
            this.chkWoundCalibration.Tag = "B2";
            this.chkWoundCalibration.MouseUp += new MouseEventHandler(this.chkWoundCalibration_MouseUp);
            // 
            // chkSaveProtocol
            // 
            this.chkSaveProtocol.BackColor = Color.FromArgb(49, 49, 49);
            this.chkSaveProtocol.BackgroundImage = (Image)resources.GetObject("chkSaveProtocol.BackgroundImage");
            this.chkSaveProtocol.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkSaveProtocol.Cursor = Cursors.Hand;
            this.chkSaveProtocol.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkSaveProtocol.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkSaveProtocol.Location = new System.Drawing.Point(133, 590);
            this.chkSaveProtocol.Name = "chkSaveProtocol";
            this.chkSaveProtocol.Size = new System.Drawing.Size(50, 27);
            this.chkSaveProtocol.SubTag = null;
            this.chkSaveProtocol.TabIndex = 239;
            this.chkSaveProtocol.TabStop = false;
            this.chkSaveProtocol.Tag = "B2";
            this.chkSaveProtocol.MouseUp += new MouseEventHandler(this.chkSaveProtocol_MouseUp);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.BackColor = Color.FromArgb(234, 234, 234);
            this.label63.Cursor = Cursors.Default;
            this.label63.Font = new Font("Segoe UI", 10F);
            this.label63.ForeColor = System.Drawing.Color.Black;
            this.label63.Location = new System.Drawing.Point(11, 594);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(92, 19);
            this.label63.TabIndex = 238;
            this.label63.Text = "Save Protocol";
            this.label63.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnNumPadOpen0
            // 
            this.btnNumPadOpen0.BackColor = System.Drawing.Color.White;
            this.btnNumPadOpen0.BackgroundImage = (Image)resources.GetObject("btnNumPadOpen0.BackgroundImage");
            this.btnNumPadOpen0.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnNumPadOpen0.Cursor = Cursors.Hand;
            this.btnNumPadOpen0.Font = new Font("Segoe UI", 10.75F);
            this.btnNumPadOpen0.ForeColor = System.Drawing.Color.Black;
            this.btnNumPadOpen0.Location = new System.Drawing.Point(174, 467);
            this.btnNumPadOpen0.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNumPadOpen0.Name = "btnNumPadOpen0";
            this.btnNumPadOpen0.Size = new System.Drawing.Size(31, 31);
            this.btnNumPadOpen0.SubTag = null;
            this.btnNumPadOpen0.TabIndex = 237;
            this.btnNumPadOpen0.TabStop = false;
            this.btnNumPadOpen0.Text = "◀";
            this.btnNumPadOpen0.MouseUp += new MouseEventHandler(this.btnNumPadOpen0_MouseUp);
            // 
            // btnOptionTiff2
            // 
            this.btnOptionTiff2.BackColor = Color.FromArgb(234, 234, 234);
            this.btnOptionTiff2.Cursor = Cursors.Hand;
            this.btnOptionTiff2.FlatStyle = FlatStyle.Flat;
            this.btnOptionTiff2.Font = new Font("Segoe UI", 9F);
            this.btnOptionTiff2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOptionTiff2.Location = new System.Drawing.Point(6, 367);
            this.btnOptionTiff2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOptionTiff2.Name = "btnOptionTiff2";
            this.btnOptionTiff2.Size = new System.Drawing.Size(93, 27);
            this.btnOptionTiff2.SubTag = null;
            this.btnOptionTiff2.TabIndex = 236;
            this.btnOptionTiff2.TabStop = false;
            this.btnOptionTiff2.Text = "TIFF (8bit)";
            this.btnOptionTiff2.UseVisualStyleBackColor = false;
            this.btnOptionTiff2.Visible = false;
            this.btnOptionTiff2.MouseUp += new MouseEventHandler(this.btnOptionFormat_MouseUp);
            // 
            // chkAdjustLabel
            // 
            this.chkAdjustLabel.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkAdjustLabel.Cursor = Cursors.Hand;
            this.chkAdjustLabel.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkAdjustLabel.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkAdjustLabel.Location = new System.Drawing.Point(745, 289);
            this.chkAdjustLabel.Name = "chkAdjustLabel";
            this.chkAdjustLabel.Size = new System.Drawing.Size(50, 27);
            this.chkAdjustLabel.SubTag = null;
            this.chkAdjustLabel.TabIndex = 223;
            this.chkAdjustLabel.TabStop = false;
            this.chkAdjustLabel.MouseUp += new MouseEventHandler(this.chkAdjustLabel_MouseUp);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.BackColor = Color.FromArgb(234, 234, 234);
            this.label58.Cursor = Cursors.Hand;
            this.label58.Font = new Font("Segoe UI", 10.25F);
            this.label58.Location = new System.Drawing.Point(617, 292);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(93, 19);
            this.label58.TabIndex = 224;
            this.label58.Text = "Memory Save";
            this.label58.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.BackColor = Color.FromArgb(234, 234, 234);
            this.label54.Cursor = Cursors.Default;
            this.label54.Font = new Font("Segoe UI", 10F);
            this.label54.ForeColor = System.Drawing.Color.Black;
            this.label54.Location = new System.Drawing.Point(9, 541);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(47, 19);
            this.label54.TabIndex = 222;
            this.label54.Text = "Cycles";
            this.label54.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.BackColor = Color.FromArgb(234, 234, 234);
            this.label53.Cursor = Cursors.Default;
            this.label53.Font = new Font("Segoe UI", 10F);
            this.label53.ForeColor = System.Drawing.Color.Black;
            this.label53.Location = new System.Drawing.Point(9, 507);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(55, 19);
            this.label53.TabIndex = 221;
            this.label53.Text = "Interval";
            this.label53.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.BackColor = Color.FromArgb(234, 234, 234);
            this.label52.Cursor = Cursors.Default;
            this.label52.Font = new Font("Segoe UI", 10F);
            this.label52.ForeColor = System.Drawing.Color.Black;
            this.label52.Location = new System.Drawing.Point(9, 473);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(71, 19);
            this.label52.TabIndex = 220;
            this.label52.Text = "Total Time";
            this.label52.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.BackColor = Color.FromArgb(234, 234, 234);
            this.label51.Cursor = Cursors.Default;
            this.label51.Font = new Font("Segoe UI", 10F);
            this.label51.ForeColor = System.Drawing.Color.Black;
            this.label51.Location = new System.Drawing.Point(9, 414);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(96, 19);
            this.label51.TabIndex = 219;
            this.label51.Text = "Image Output";
            this.label51.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.BackColor = Color.FromArgb(234, 234, 234);
            this.label49.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label49.Location = new System.Drawing.Point(617, 158);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(83, 20);
            this.label49.TabIndex = 218;
            this.label49.Text = "Real Movie";
            this.label49.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.BackColor = Color.FromArgb(234, 234, 234);
            this.label47.Cursor = Cursors.Default;
            this.label47.Font = new Font("Segoe UI", 10F);
            this.label47.ForeColor = System.Drawing.Color.Black;
            this.label47.Location = new System.Drawing.Point(9, 85);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(62, 19);
            this.label47.TabIndex = 215;
            this.label47.Text = "Stitching";
            this.label47.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.BackColor = Color.FromArgb(234, 234, 234);
            this.label41.Cursor = Cursors.Default;
            this.label41.Font = new Font("Segoe UI", 10F);
            this.label41.ForeColor = System.Drawing.Color.Black;
            this.label41.Location = new System.Drawing.Point(9, 42);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(104, 19);
            this.label41.TabIndex = 214;
            this.label41.Text = "Select Channels";
            this.label41.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.BackColor = Color.FromArgb(234, 234, 234);
            this.label39.Cursor = Cursors.Default;
            this.label39.Font = new Font("Segoe UI", 10F);
            this.label39.ForeColor = System.Drawing.Color.Black;
            this.label39.Location = new System.Drawing.Point(9, 9);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(80, 19);
            this.label39.TabIndex = 213;
            this.label39.Text = "Project Title";
            this.label39.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCorrectImage
            // 
            this.lblCorrectImage.AutoSize = true;
            this.lblCorrectImage.BackColor = Color.FromArgb(234, 234, 234);
            this.lblCorrectImage.Cursor = Cursors.Default;
            this.lblCorrectImage.Font = new Font("Segoe UI", 10F);
            this.lblCorrectImage.ForeColor = System.Drawing.Color.Black;
            this.lblCorrectImage.Location = new System.Drawing.Point(20, 335);
            this.lblCorrectImage.Name = "lblCorrectImage";
            this.lblCorrectImage.Size = new System.Drawing.Size(81, 19);
            this.lblCorrectImage.TabIndex = 195;
            this.lblCorrectImage.Text = "Fix Location";
            this.lblCorrectImage.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCorrectImage.Visible = false;
            // 
            // panRealMovie
            // 
            this.panRealMovie.Controls.Add(this.label22);
            this.panRealMovie.Controls.Add(this.label21);
            this.panRealMovie.Controls.Add(this.label20);
            this.panRealMovie.Controls.Add(this.label19);
            this.panRealMovie.Controls.Add(this.label18);
            this.panRealMovie.Controls.Add(this.label17);
            this.panRealMovie.Controls.Add(this.cmbMovieSec);
            this.panRealMovie.Controls.Add(this.chkRealMovieQuality);
            this.panRealMovie.Controls.Add(this.chkRealMovieSpeed);
            this.panRealMovie.Controls.Add(this.cmbMovieMin);
            this.panRealMovie.Controls.Add(this.txtRealMoviePlayTime);
            this.panRealMovie.Controls.Add(this.btnFrameRate4);
            this.panRealMovie.Controls.Add(this.btnFrameRate5);
            this.panRealMovie.Controls.Add(this.btnFrameRate3);
            this.panRealMovie.Controls.Add(this.btnFrameRate1);
            this.panRealMovie.Controls.Add(this.btnFrameRate2);
            this.panRealMovie.Location = new System.Drawing.Point(799, 151);
            this.panRealMovie.Name = "panRealMovie";
            this.panRealMovie.Size = new System.Drawing.Size(387, 113);
            this.panRealMovie.TabIndex = 182;
            this.panRealMovie.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = Color.FromArgb(234, 234, 234);
            this.label22.Font = new Font("Segoe UI", 8.25F);
            this.label22.Location = new System.Drawing.Point(256, 8);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(50, 13);
            this.label22.TabIndex = 196;
            this.label22.Text = "H Speed";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = Color.FromArgb(234, 234, 234);
            this.label21.Font = new Font("Segoe UI", 8F);
            this.label21.Location = new System.Drawing.Point(137, 8);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 13);
            this.label21.TabIndex = 195;
            this.label21.Text = "L Speed";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = Color.FromArgb(234, 234, 234);
            this.label20.Font = new Font("Segoe UI", 9.25F);
            this.label20.Location = new System.Drawing.Point(21, 92);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(87, 17);
            this.label20.TabIndex = 194;
            this.label20.Text = "Running Time";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = Color.FromArgb(234, 234, 234);
            this.label19.Font = new Font("Segoe UI", 9.25F);
            this.label19.Location = new System.Drawing.Point(21, 66);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(86, 17);
            this.label19.TabIndex = 193;
            this.label19.Text = "Encoding FPS";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = Color.FromArgb(234, 234, 234);
            this.label18.Font = new Font("Segoe UI", 9.25F);
            this.label18.Location = new System.Drawing.Point(21, 35);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(82, 17);
            this.label18.TabIndex = 192;
            this.label18.Text = "Record Time";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = Color.FromArgb(234, 234, 234);
            this.label17.Font = new Font("Segoe UI", 9.25F);
            this.label17.Location = new System.Drawing.Point(21, 6);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 17);
            this.label17.TabIndex = 191;
            this.label17.Text = "Record Mode";
            // 
            // cmbMovieSec
            // 
            this.cmbMovieSec.BackColor = System.Drawing.Color.White;
            this.cmbMovieSec.Cursor = Cursors.Hand;
            this.cmbMovieSec.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMovieSec.FlatStyle = FlatStyle.Flat;
            this.cmbMovieSec.Font = new Font("Segoe UI", 10.25F);
            this.cmbMovieSec.FormattingEnabled = true;
            this.cmbMovieSec.IntegralHeight = false;
            this.cmbMovieSec.Items.AddRange(new object[] {
            "0",
            "15",
            "30",
            "45"});
            this.cmbMovieSec.Location = new System.Drawing.Point(257, 31);
            this.cmbMovieSec.Name = "cmbMovieSec";
            this.cmbMovieSec.Size = new System.Drawing.Size(57, 27);
            this.cmbMovieSec.TabIndex = 186;
            this.cmbMovieSec.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // chkRealMovieQuality
            // 
            this.chkRealMovieQuality.BackColor = Color.FromArgb(234, 234, 234);
            this.chkRealMovieQuality.Cursor = Cursors.Hand;
            this.chkRealMovieQuality.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkRealMovieQuality.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkRealMovieQuality.Location = new System.Drawing.Point(194, 4);
            this.chkRealMovieQuality.Name = "chkRealMovieQuality";
            this.chkRealMovieQuality.Size = new System.Drawing.Size(40, 22);
            this.chkRealMovieQuality.SubTag = null;
            this.chkRealMovieQuality.TabIndex = 170;
            this.chkRealMovieQuality.TabStop = false;
            this.chkRealMovieQuality.MouseUp += new MouseEventHandler(this.chkRealMovieQuality_MouseUp);
            // 
            // chkRealMovieSpeed
            // 
            this.chkRealMovieSpeed.BackColor = Color.FromArgb(234, 234, 234);
            this.chkRealMovieSpeed.Cursor = Cursors.Hand;
            this.chkRealMovieSpeed.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkRealMovieSpeed.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkRealMovieSpeed.Location = new System.Drawing.Point(315, 4);
            this.chkRealMovieSpeed.Name = "chkRealMovieSpeed";
            this.chkRealMovieSpeed.Size = new System.Drawing.Size(40, 22);
            this.chkRealMovieSpeed.SubTag = null;
            this.chkRealMovieSpeed.TabIndex = 171;
            this.chkRealMovieSpeed.TabStop = false;
            this.chkRealMovieSpeed.MouseUp += new MouseEventHandler(this.chkRealMovieSpeed_MouseUp);
            // 
            // cmbMovieMin
            // 
            this.cmbMovieMin.BackColor = System.Drawing.Color.White;
            this.cmbMovieMin.Cursor = Cursors.Hand;
            this.cmbMovieMin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMovieMin.FlatStyle = FlatStyle.Flat;
            this.cmbMovieMin.Font = new Font("Segoe UI", 10.25F);
            this.cmbMovieMin.FormattingEnabled = true;
            this.cmbMovieMin.IntegralHeight = false;
            this.cmbMovieMin.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cmbMovieMin.Location = new System.Drawing.Point(139, 31);
            this.cmbMovieMin.Name = "cmbMovieMin";
            this.cmbMovieMin.Size = new System.Drawing.Size(57, 27);
            this.cmbMovieMin.TabIndex = 185;
            this.cmbMovieMin.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // txtRealMoviePlayTime
            // 
            this.txtRealMoviePlayTime.BackColor = Color.FromArgb(234, 234, 234);
            this.txtRealMoviePlayTime.Font = new Font("Segoe UI", 8.25F);
            this.txtRealMoviePlayTime.ForeColor = System.Drawing.Color.White;
            this.txtRealMoviePlayTime.ImageAlign = ContentAlignment.MiddleRight;
            this.txtRealMoviePlayTime.Location = new System.Drawing.Point(137, 94);
            this.txtRealMoviePlayTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRealMoviePlayTime.Name = "txtRealMoviePlayTime";
            this.txtRealMoviePlayTime.Size = new System.Drawing.Size(134, 16);
            this.txtRealMoviePlayTime.TabIndex = 179;
            this.txtRealMoviePlayTime.Text = "000:00:00";
            // 
            // btnFrameRate4
            // 
            this.btnFrameRate4.BackColor = Color.FromArgb(0, 161, 222);
            this.btnFrameRate4.Cursor = Cursors.Hand;
            this.btnFrameRate4.FlatStyle = FlatStyle.Flat;
            this.btnFrameRate4.Font = new Font("Segoe UI", 8.75F);
            this.btnFrameRate4.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFrameRate4.Location = new System.Drawing.Point(279, 63);
            this.btnFrameRate4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFrameRate4.Name = "btnFrameRate4";
            this.btnFrameRate4.Size = new System.Drawing.Size(48, 24);
            this.btnFrameRate4.SubTag = null;
            this.btnFrameRate4.TabIndex = 177;
            this.btnFrameRate4.TabStop = false;
            this.btnFrameRate4.Text = "15";
            this.btnFrameRate4.UseCompatibleTextRendering = true;
            this.btnFrameRate4.UseVisualStyleBackColor = false;
            this.btnFrameRate4.MouseUp += new MouseEventHandler(this.btnFrameRate_MouseUp);
            // 
            // btnFrameRate5
            // 
            this.btnFrameRate5.BackColor = Color.FromArgb(0, 161, 222);
            this.btnFrameRate5.Cursor = Cursors.Hand;
            this.btnFrameRate5.FlatStyle = FlatStyle.Flat;
            this.btnFrameRate5.Font = new Font("Segoe UI", 8.75F);
            this.btnFrameRate5.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFrameRate5.Location = new System.Drawing.Point(326, 63);
            this.btnFrameRate5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFrameRate5.Name = "btnFrameRate5";
            this.btnFrameRate5.Size = new System.Drawing.Size(48, 24);
            this.btnFrameRate5.SubTag = null;
            this.btnFrameRate5.TabIndex = 178;
            this.btnFrameRate5.TabStop = false;
            this.btnFrameRate5.Text = "20";
            this.btnFrameRate5.UseVisualStyleBackColor = false;
            this.btnFrameRate5.MouseUp += new MouseEventHandler(this.btnFrameRate_MouseUp);
            // 
            // btnFrameRate3
            // 
            this.btnFrameRate3.BackColor = Color.FromArgb(0, 161, 222);
            this.btnFrameRate3.Cursor = Cursors.Hand;
            this.btnFrameRate3.FlatStyle = FlatStyle.Flat;
            this.btnFrameRate3.Font = new Font("Segoe UI", 8.75F);
            this.btnFrameRate3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFrameRate3.Location = new System.Drawing.Point(232, 63);
            this.btnFrameRate3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFrameRate3.Name = "btnFrameRate3";
            this.btnFrameRate3.Size = new System.Drawing.Size(48, 24);
            this.btnFrameRate3.SubTag = null;
            this.btnFrameRate3.TabIndex = 176;
            this.btnFrameRate3.TabStop = false;
            this.btnFrameRate3.Text = "10";
            this.btnFrameRate3.UseVisualStyleBackColor = false;
            this.btnFrameRate3.MouseUp += new MouseEventHandler(this.btnFrameRate_MouseUp);
            // 
            // btnFrameRate1
            // 
            this.btnFrameRate1.BackColor = Color.FromArgb(0, 161, 222);
            this.btnFrameRate1.Cursor = Cursors.Hand;
            this.btnFrameRate1.FlatStyle = FlatStyle.Flat;
            this.btnFrameRate1.Font = new Font("Segoe UI", 8.75F);
            this.btnFrameRate1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFrameRate1.Location = new System.Drawing.Point(138, 63);
            this.btnFrameRate1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFrameRate1.Name = "btnFrameRate1";
            this.btnFrameRate1.Size = new System.Drawing.Size(48, 24);
            this.btnFrameRate1.SubTag = null;
            this.btnFrameRate1.TabIndex = 174;
            this.btnFrameRate1.TabStop = false;
            this.btnFrameRate1.Text = "1";
            this.btnFrameRate1.UseVisualStyleBackColor = false;
            this.btnFrameRate1.MouseUp += new MouseEventHandler(this.btnFrameRate_MouseUp);
            // 
            // btnFrameRate2
            // 
            this.btnFrameRate2.BackColor = Color.FromArgb(0, 161, 222);
            this.btnFrameRate2.Cursor = Cursors.Hand;
            this.btnFrameRate2.FlatStyle = FlatStyle.Flat;
            this.btnFrameRate2.Font = new Font("Segoe UI", 8.75F);
            this.btnFrameRate2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFrameRate2.Location = new System.Drawing.Point(185, 63);
            this.btnFrameRate2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFrameRate2.Name = "btnFrameRate2";
            this.btnFrameRate2.Size = new System.Drawing.Size(48, 24);
            this.btnFrameRate2.SubTag = null;
            this.btnFrameRate2.TabIndex = 175;
            this.btnFrameRate2.TabStop = false;
            this.btnFrameRate2.Text = "5";
            this.btnFrameRate2.UseVisualStyleBackColor = false;
            this.btnFrameRate2.MouseUp += new MouseEventHandler(this.btnFrameRate_MouseUp);
            // 
            // chkImageMatch
            // 
            this.chkImageMatch.BackColor = Color.FromArgb(49, 49, 49);
            this.chkImageMatch.BackgroundImage = (Image)resources.GetObject("chkImageMatch.BackgroundImage");
            this.chkImageMatch.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkImageMatch.Cursor = Cursors.Hand;
            this.chkImageMatch.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.chkImageMatch.ForeColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.chkImageMatch.Location = new System.Drawing.Point(112, 331);
            this.chkImageMatch.Name = "chkImageMatch";
            this.chkImageMatch.Size = new System.Drawing.Size(50, 27);
            this.chkImageMatch.SubTag = null;
            this.chkImageMatch.TabIndex = 212;
            this.chkImageMatch.TabStop = false;
            this.chkImageMatch.Tag = "B2";
            this.chkImageMatch.Visible = false;
            this.chkImageMatch.MouseUp += new MouseEventHandler(this.chkImageMatch_MouseUp);
            // 
            // panStitchMode
            // 
            this.panStitchMode.BackColor = Color.FromArgb(234, 234, 234);
            this.panStitchMode.Controls.Add(this.panStitchOption);
            this.panStitchMode.Controls.Add(this.btnWholeWell);
            this.panStitchMode.Controls.Add(this.btnStitchWholeWell);
            this.panStitchMode.Controls.Add(this.label28);
            this.panStitchMode.Controls.Add(this.btnSeperateCh);
            this.panStitchMode.Controls.Add(this.label61);
            this.panStitchMode.Location = new System.Drawing.Point(186, 76);
            this.panStitchMode.Name = "panStitchMode";
            this.panStitchMode.Size = new System.Drawing.Size(408, 78);
            this.panStitchMode.TabIndex = 181;
            this.panStitchMode.Tag = "P1";
            this.panStitchMode.Visible = false;
            // 
            // panStitchOption
            // 
            this.panStitchOption.BackColor = Color.FromArgb(234, 234, 234);
            this.panStitchOption.Controls.Add(this.cmbScanRangeX10);
            this.panStitchOption.Controls.Add(this.cmbScanRangeX);
            this.panStitchOption.Controls.Add(this.cmbScanRangeY);
            this.panStitchOption.Controls.Add(this.cmbScanRangeY10);
            this.panStitchOption.Controls.Add(this.label3);
            this.panStitchOption.Location = new System.Drawing.Point(210, 3);
            this.panStitchOption.Name = "panStitchOption";
            this.panStitchOption.Size = new System.Drawing.Size(193, 30);
            this.panStitchOption.TabIndex = 242;
            // 
            // cmbScanRangeX10
            // 
            this.cmbScanRangeX10.BackColor = System.Drawing.Color.White;
            this.cmbScanRangeX10.Cursor = Cursors.Hand;
            this.cmbScanRangeX10.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbScanRangeX10.FlatStyle = FlatStyle.Flat;
            this.cmbScanRangeX10.Font = new Font("Microsoft Sans Serif", 10F);
            this.cmbScanRangeX10.FormattingEnabled = true;
            this.cmbScanRangeX10.IntegralHeight = false;
            this.cmbScanRangeX10.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbScanRangeX10.Location = new System.Drawing.Point(3, 3);
            this.cmbScanRangeX10.Name = "cmbScanRangeX10";
            this.cmbScanRangeX10.Size = new System.Drawing.Size(41, 24);
            this.cmbScanRangeX10.TabIndex = 185;
            this.cmbScanRangeX10.TabStop = false;
            this.cmbScanRangeX10.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // cmbScanRangeX
            // 
            this.cmbScanRangeX.BackColor = System.Drawing.Color.White;
            this.cmbScanRangeX.Cursor = Cursors.Hand;
            this.cmbScanRangeX.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbScanRangeX.FlatStyle = FlatStyle.Flat;
            this.cmbScanRangeX.Font = new Font("Microsoft Sans Serif", 10F);
            this.cmbScanRangeX.FormattingEnabled = true;
            this.cmbScanRangeX.IntegralHeight = false;
            this.cmbScanRangeX.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbScanRangeX.Location = new System.Drawing.Point(46, 3);
            this.cmbScanRangeX.Name = "cmbScanRangeX";
            this.cmbScanRangeX.Size = new System.Drawing.Size(41, 24);
            this.cmbScanRangeX.TabIndex = 183;
            this.cmbScanRangeX.TabStop = false;
            this.cmbScanRangeX.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // cmbScanRangeY
            // 
            this.cmbScanRangeY.BackColor = System.Drawing.Color.White;
            this.cmbScanRangeY.Cursor = Cursors.Hand;
            this.cmbScanRangeY.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbScanRangeY.FlatStyle = FlatStyle.Flat;
            this.cmbScanRangeY.Font = new Font("Microsoft Sans Serif", 10F);
            this.cmbScanRangeY.FormattingEnabled = true;
            this.cmbScanRangeY.IntegralHeight = false;
            this.cmbScanRangeY.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbScanRangeY.Location = new System.Drawing.Point(147, 3);
            this.cmbScanRangeY.Name = "cmbScanRangeY";
            this.cmbScanRangeY.Size = new System.Drawing.Size(41, 24);
            this.cmbScanRangeY.TabIndex = 184;
            this.cmbScanRangeY.TabStop = false;
            this.cmbScanRangeY.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // cmbScanRangeY10
            // 
            this.cmbScanRangeY10.BackColor = System.Drawing.Color.White;
            this.cmbScanRangeY10.Cursor = Cursors.Hand;
            this.cmbScanRangeY10.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbScanRangeY10.FlatStyle = FlatStyle.Flat;
            this.cmbScanRangeY10.Font = new Font("Microsoft Sans Serif", 10F);
            this.cmbScanRangeY10.FormattingEnabled = true;
            this.cmbScanRangeY10.IntegralHeight = false;
            this.cmbScanRangeY10.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbScanRangeY10.Location = new System.Drawing.Point(104, 3);
            this.cmbScanRangeY10.Name = "cmbScanRangeY10";
            this.cmbScanRangeY10.Size = new System.Drawing.Size(41, 24);
            this.cmbScanRangeY10.TabIndex = 186;
            this.cmbScanRangeY10.TabStop = false;
            this.cmbScanRangeY10.SelectedIndexChanged += new EventHandler(this.ComboBoxSelectIndexChange);
            // 
            // label3
            // 
            this.label3.BackColor = Color.FromArgb(234, 234, 234);
            this.label3.Font = new Font("Segoe UI", 10F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.ImageAlign = ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(88, 8);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 16);
            this.label3.TabIndex = 180;
            this.label3.Text = "X";
            // 
            // btnWholeWell
            // 
            btnWholeWell.BackColor = Color.FromArgb(234, 234, 234);
        }
    }
}

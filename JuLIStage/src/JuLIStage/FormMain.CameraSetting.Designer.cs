namespace JuLIStage
{
    public partial class FormMain
    {
        void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.btnDPhaseUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDPhaseUp.BackgroundImage")));
            this.btnDPhaseUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDPhaseUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDPhaseUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnDPhaseUp.ForeColor = System.Drawing.Color.White;
            this.btnDPhaseUp.Location = new System.Drawing.Point(321, 159);
            this.btnDPhaseUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDPhaseUp.Name = "btnDPhaseUp";
            this.btnDPhaseUp.Size = new System.Drawing.Size(31, 31);
            this.btnDPhaseUp.SubTag = null;
            this.btnDPhaseUp.TabIndex = 161;
            this.btnDPhaseUp.TabStop = false;
            this.btnDPhaseUp.Text = "▶";
            this.btnDPhaseUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseDown);
            this.btnDPhaseUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseUp);
            // 
            // btnDPhaseDown
            // 
            this.btnDPhaseDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDPhaseDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDPhaseDown.BackgroundImage")));
            this.btnDPhaseDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDPhaseDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDPhaseDown.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnDPhaseDown.ForeColor = System.Drawing.Color.White;
            this.btnDPhaseDown.Location = new System.Drawing.Point(100, 159);
            this.btnDPhaseDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDPhaseDown.Name = "btnDPhaseDown";
            this.btnDPhaseDown.Size = new System.Drawing.Size(31, 31);
            this.btnDPhaseDown.SubTag = null;
            this.btnDPhaseDown.TabIndex = 162;
            this.btnDPhaseDown.TabStop = false;
            this.btnDPhaseDown.Text = "◀";
            this.btnDPhaseDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseDown);
            this.btnDPhaseDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseUp);
            // 
            // btnExposureUp
            // 
            this.btnExposureUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnExposureUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExposureUp.BackgroundImage")));
            this.btnExposureUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnExposureUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExposureUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnExposureUp.ForeColor = System.Drawing.Color.White;
            this.btnExposureUp.Location = new System.Drawing.Point(321, 42);
            this.btnExposureUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExposureUp.Name = "btnExposureUp";
            this.btnExposureUp.Size = new System.Drawing.Size(31, 31);
            this.btnExposureUp.SubTag = null;
            this.btnExposureUp.TabIndex = 139;
            this.btnExposureUp.TabStop = false;
            this.btnExposureUp.Text = "▶";
            this.btnExposureUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseDown);
            this.btnExposureUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseUp);
            // 
            // btnGainUp
            // 
            this.btnGainUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnGainUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGainUp.BackgroundImage")));
            this.btnGainUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnGainUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGainUp.Font = new System.Drawing.Font("Segoe UI", 12.75F);
            this.btnGainUp.ForeColor = System.Drawing.Color.White;
            this.btnGainUp.Location = new System.Drawing.Point(321, 81);
            this.btnGainUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGainUp.Name = "btnGainUp";
            this.btnGainUp.Size = new System.Drawing.Size(31, 31);
            this.btnGainUp.SubTag = null;
            this.btnGainUp.TabIndex = 140;
            this.btnGainUp.TabStop = false;
            this.btnGainUp.Text = "▶";
            this.btnGainUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseDown);
            this.btnGainUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCameraSetting_MouseUp);
            // 
            // txtPower
            // 
            this.txtPower.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtPower.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtPower.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtPower.ForeColor = System.Drawing.Color.Black;
            this.txtPower.Location = new System.Drawing.Point(352, 122);
            this.txtPower.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPower.Name = "txtPower";
            this.txtPower.Size = new System.Drawing.Size(57, 26);
            this.txtPower.TabIndex = 14;
            this.txtPower.Text = "0";
            this.txtPower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // trbPower
            // 
            this.trbPower.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbPower.BackgroundImage")));
            this.trbPower.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbPower.Location = new System.Drawing.Point(131, 120);
            this.trbPower.MaxValue = 10;
            this.trbPower.MinValue = 1;
            this.trbPower.Name = "trbPower";
            this.trbPower.Size = new System.Drawing.Size(190, 30);
            this.trbPower.SliderVertical = false;
            this.trbPower.TabIndex = 81;
            this.trbPower.TabStop = false;
            this.trbPower.Value = 1;
            this.trbPower.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbPower_MouseDown);
            // 
            // txtExposure
            // 
            this.txtExposure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtExposure.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtExposure.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtExposure.ForeColor = System.Drawing.Color.Black;
            this.txtExposure.Location = new System.Drawing.Point(352, 44);
            this.txtExposure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtExposure.Name = "txtExposure";
            this.txtExposure.Size = new System.Drawing.Size(57, 26);
            this.txtExposure.TabIndex = 11;
            this.txtExposure.Text = "100 ms";
            this.txtExposure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGain
            // 
            this.txtGain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtGain.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtGain.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtGain.ForeColor = System.Drawing.Color.Black;
            this.txtGain.Location = new System.Drawing.Point(352, 83);
            this.txtGain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtGain.Name = "txtGain";
            this.txtGain.Size = new System.Drawing.Size(57, 26);
            this.txtGain.TabIndex = 12;
            this.txtGain.Text = "0";
            this.txtGain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // trbExposure
            // 
            this.trbExposure.BackgroundImage = global::JuLIStage.Properties.Resources.막대_가로_162x30_;
            this.trbExposure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbExposure.Location = new System.Drawing.Point(131, 42);
            this.trbExposure.MaxValue = 100;
            this.trbExposure.MinValue = 1;
            this.trbExposure.Name = "trbExposure";
            this.trbExposure.Size = new System.Drawing.Size(190, 30);
            this.trbExposure.SliderVertical = false;
            this.trbExposure.TabIndex = 79;
            this.trbExposure.TabStop = false;
            this.trbExposure.Value = 1;
            this.trbExposure.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbExposure_MouseDown);
            // 
            // trbGain
            // 
            this.trbGain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbGain.BackgroundImage")));
            this.trbGain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbGain.Location = new System.Drawing.Point(131, 81);
            this.trbGain.MaxValue = 40;
            this.trbGain.MinValue = 1;
            this.trbGain.Name = "trbGain";
            this.trbGain.Size = new System.Drawing.Size(190, 30);
            this.trbGain.SliderVertical = false;
            this.trbGain.TabIndex = 80;
            this.trbGain.TabStop = false;
            this.trbGain.Value = 1;
            this.trbGain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbGain_MouseDown);
            // 
            // panStageControl
            // 
            this.panStageControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panStageControl.Controls.Add(this.btnZUp2);
            this.panStageControl.Controls.Add(this.btnZDown2);
            this.panStageControl.Controls.Add(this.btnAF);
            this.panStageControl.Controls.Add(this.btnZDown3);
            this.panStageControl.Controls.Add(this.trbFocus1);
            this.panStageControl.Controls.Add(this.btnZUp3);
            this.panStageControl.Controls.Add(this.btnFocusInfo);
            this.panStageControl.Controls.Add(this.txtFocus1);
            this.panStageControl.Controls.Add(this.btnAFManualSet);
            this.panStageControl.Location = new System.Drawing.Point(77, 206);
            this.panStageControl.Name = "panStageControl";
            this.panStageControl.Size = new System.Drawing.Size(334, 162);
            this.panStageControl.TabIndex = 155;
            this.panStageControl.Tag = "P1";

            // 
            // btnZUp2
            //
            this.btnZUp2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnZUp2.BackgroundImage = global::JuLIStage.Properties.Resources.up2_nor;
            this.btnZUp2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnZUp2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZUp2.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.btnZUp2.ForeColor = System.Drawing.Color.White;
            this.btnZUp2.Location = new System.Drawing.Point(51, 19);
            this.btnZUp2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZUp2.Name = "btnZUp2";
            this.btnZUp2.Size = new System.Drawing.Size(46, 48);
            this.btnZUp2.SubTag = null;
            this.btnZUp2.TabIndex = 98;
            this.btnZUp2.TabStop = false;
            this.btnZUp2.Text = "▲\r\n▲";
            this.btnZUp2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZ_MouseDown);
            this.btnZUp2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnZ_MouseUp);
            // 
            // btnZDown2
            //
            this.btnZDown2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnZDown2.BackgroundImage = global::JuLIStage.Properties.Resources.down2_nor;
            this.btnZDown2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnZDown2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZDown2.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.btnZDown2.ForeColor = System.Drawing.Color.White;
            this.btnZDown2.Location = new System.Drawing.Point(51, 105);
            this.btnZDown2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZDown2.Name = "btnZDown2";
            this.btnZDown2.Size = new System.Drawing.Size(46, 48);
            this.btnZDown2.SubTag = null;
            this.btnZDown2.TabIndex = 99;
            this.btnZDown2.TabStop = false;
            this.btnZDown2.Text = "▼\r\n▼";
            this.btnZDown2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZ_MouseDown);
            this.btnZDown2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnZ_MouseUp);
            // 
            // btnAF
            //
            this.btnAF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnAF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAF.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnAF.FlatAppearance.BorderSize = 0;
            this.btnAF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnAF.ForeColor = System.Drawing.Color.White;
            this.btnAF.Location = new System.Drawing.Point(178, 19);
            this.btnAF.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAF.Name = "btnAF";
            this.btnAF.Size = new System.Drawing.Size(145, 31);
            this.btnAF.SubTag = null;
            this.btnAF.TabIndex = 90;
            this.btnAF.TabStop = false;
            this.btnAF.Text = "Auto Focus";
            this.btnAF.UseVisualStyleBackColor = false;
            this.btnAF.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAF4_MouseUp);
            // 
            // btnZDown3
            //
            this.btnZDown3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnZDown3.BackgroundImage = global::JuLIStage.Properties.Resources.down_nor;
            this.btnZDown3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnZDown3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZDown3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnZDown3.ForeColor = System.Drawing.Color.White;
            this.btnZDown3.Location = new System.Drawing.Point(113, 105);
            this.btnZDown3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZDown3.Name = "btnZDown3";
            this.btnZDown3.Size = new System.Drawing.Size(46, 48);
            this.btnZDown3.SubTag = null;
            this.btnZDown3.TabIndex = 102;
            this.btnZDown3.TabStop = false;
            this.btnZDown3.Text = "▼";
            this.btnZDown3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZ_MouseDown);
            this.btnZDown3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnZ_MouseUp);
            // 
            // trbFocus1
            // 
            this.trbFocus1.BackgroundImage = global::JuLIStage.Properties.Resources.막대_세로_29x111_;
            this.trbFocus1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trbFocus1.Location = new System.Drawing.Point(3, 14);
            this.trbFocus1.MaxValue = 12000;
            this.trbFocus1.MinValue = 1000;
            this.trbFocus1.Name = "trbFocus1";
            this.trbFocus1.Size = new System.Drawing.Size(30, 141);
            this.trbFocus1.SliderVertical = true;
            this.trbFocus1.TabIndex = 83;
            this.trbFocus1.TabStop = false;
            this.trbFocus1.Value = 1000;
            // 
            // btnZUp3
            //
            this.btnZUp3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnZUp3.BackgroundImage = global::JuLIStage.Properties.Resources.up_nor;
            this.btnZUp3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnZUp3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZUp3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnZUp3.ForeColor = System.Drawing.Color.White;
            this.btnZUp3.Location = new System.Drawing.Point(113, 19);
            this.btnZUp3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZUp3.Name = "btnZUp3";
            this.btnZUp3.Size = new System.Drawing.Size(46, 48);
            this.btnZUp3.SubTag = null;
            this.btnZUp3.TabIndex = 101;
            this.btnZUp3.TabStop = false;
            this.btnZUp3.Text = "▲";
            this.btnZUp3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZ_MouseDown);
            this.btnZUp3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnZ_MouseUp);
            // 
            // btnFocusInfo
            //
            this.btnFocusInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnFocusInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFocusInfo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnFocusInfo.FlatAppearance.BorderSize = 0;
            this.btnFocusInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFocusInfo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnFocusInfo.ForeColor = System.Drawing.Color.White;
            this.btnFocusInfo.Location = new System.Drawing.Point(178, 123);
            this.btnFocusInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFocusInfo.Name = "btnFocusInfo";
            this.btnFocusInfo.Size = new System.Drawing.Size(145, 31);
            this.btnFocusInfo.SubTag = null;
            this.btnFocusInfo.TabIndex = 153;
            this.btnFocusInfo.TabStop = false;
            this.btnFocusInfo.Text = "Focus Info";
            this.btnFocusInfo.UseVisualStyleBackColor = false;
            this.btnFocusInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFocusInfo_MouseUp);
            // 
            // btnAFManualSet
            //
            this.btnAFManualSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnAFManualSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAFManualSet.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnAFManualSet.FlatAppearance.BorderSize = 0;
            this.btnAFManualSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAFManualSet.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnAFManualSet.ForeColor = System.Drawing.Color.White;
            this.btnAFManualSet.Location = new System.Drawing.Point(178, 83);
            this.btnAFManualSet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAFManualSet.Name = "btnAFManualSet";
            this.btnAFManualSet.Size = new System.Drawing.Size(145, 31);
            this.btnAFManualSet.SubTag = null;
            this.btnAFManualSet.TabIndex = 135;
            this.btnAFManualSet.TabStop = false;
            this.btnAFManualSet.Text = "Set Focus";
            this.btnAFManualSet.UseVisualStyleBackColor = false;
            this.btnAFManualSet.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAFManualSet_MouseUp);
            // 
            // panLabelList
            // 
            this.panLabelList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panLabelList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panLabelList.Controls.Add(this.label59);
            this.panLabelList.Controls.Add(this.btnMultiSelect);
            this.panLabelList.Controls.Add(this.btnSetToAllPosition);
            this.panLabelList.Controls.Add(this.btnSetToPosition);
            this.panLabelList.Controls.Add(this.btnGuideLine);
            this.panLabelList.Controls.Add(this.LabelList);
            this.panLabelList.Controls.Add(this.btnLabelDelete);
            this.panLabelList.Controls.Add(this.btnLabelSave);
            this.panLabelList.Controls.Add(this.btnLabelLoad);
            this.panLabelList.Controls.Add(this.btnLabelAdd);
            this.panLabelList.Controls.Add(this.label57);
            this.panLabelList.Controls.Add(this.btnGotoLabel);
            this.panLabelList.Location = new System.Drawing.Point(1145, 16);
            this.panLabelList.Name = "panLabelList";
            this.panLabelList.Size = new System.Drawing.Size(275, 500);
            this.panLabelList.TabIndex = 198;
            this.panLabelList.Tag = "P1";
            this.panLabelList.Visible = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label59.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label59.ForeColor = System.Drawing.Color.Black;
            this.label59.Location = new System.Drawing.Point(3, 436);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(143, 21);
            this.label59.TabIndex = 207;
            this.label59.Text = "Add to Position List";
            // 
            // btnMultiSelect
            // 
            this.btnMultiSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnMultiSelect.FlatAppearance.BorderSize = 0;
            this.btnMultiSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMultiSelect.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnMultiSelect.ForeColor = System.Drawing.Color.White;
            this.btnMultiSelect.Location = new System.Drawing.Point(180, 5);
            this.btnMultiSelect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMultiSelect.Name = "btnMultiSelect";
            this.btnMultiSelect.Size = new System.Drawing.Size(88, 27);
            this.btnMultiSelect.SubTag = null;
            this.btnMultiSelect.TabIndex = 206;
            this.btnMultiSelect.TabStop = false;
            this.btnMultiSelect.Text = "Multi Select";
            this.btnMultiSelect.UseVisualStyleBackColor = false;
            this.btnMultiSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMultiSelect_MouseUp);
            // 
            // btnSetToAllPosition
            // 
            this.btnSetToAllPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetToAllPosition.FlatAppearance.BorderSize = 0;
            this.btnSetToAllPosition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetToAllPosition.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnSetToAllPosition.ForeColor = System.Drawing.Color.White;
            this.btnSetToAllPosition.Location = new System.Drawing.Point(141, 465);
            this.btnSetToAllPosition.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetToAllPosition.Name = "btnSetToAllPosition";
            this.btnSetToAllPosition.Size = new System.Drawing.Size(128, 27);
            this.btnSetToAllPosition.SubTag = null;
            this.btnSetToAllPosition.TabIndex = 205;
            this.btnSetToAllPosition.TabStop = false;
            this.btnSetToAllPosition.Text = "All Positions";
            this.btnSetToAllPosition.UseVisualStyleBackColor = false;
            this.btnSetToAllPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetToAllPosition_MouseUp);
            // 
            // btnSetToPosition
            // 
            this.btnSetToPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetToPosition.FlatAppearance.BorderSize = 0;
            this.btnSetToPosition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetToPosition.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnSetToPosition.ForeColor = System.Drawing.Color.White;
            this.btnSetToPosition.Location = new System.Drawing.Point(6, 465);
            this.btnSetToPosition.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetToPosition.Name = "btnSetToPosition";
            this.btnSetToPosition.Size = new System.Drawing.Size(128, 27);
            this.btnSetToPosition.SubTag = null;
            this.btnSetToPosition.TabIndex = 204;
            this.btnSetToPosition.TabStop = false;
            this.btnSetToPosition.Text = "Current Position";
            this.btnSetToPosition.UseVisualStyleBackColor = false;
            this.btnSetToPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetToPosition_MouseUp);
            // 
            // btnGuideLine
            // 
            this.btnGuideLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnGuideLine.FlatAppearance.BorderSize = 0;
            this.btnGuideLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuideLine.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnGuideLine.ForeColor = System.Drawing.Color.White;
            this.btnGuideLine.Location = new System.Drawing.Point(141, 354);
            this.btnGuideLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGuideLine.Name = "btnGuideLine";
            this.btnGuideLine.Size = new System.Drawing.Size(128, 27);
            this.btnGuideLine.SubTag = null;
            this.btnGuideLine.TabIndex = 203;
            this.btnGuideLine.TabStop = false;
            this.btnGuideLine.Text = "Guide Line";
            this.btnGuideLine.UseCompatibleTextRendering = true;
            this.btnGuideLine.UseVisualStyleBackColor = false;
            this.btnGuideLine.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnGuideLine_MouseUp);
            // 
            // LabelList
            // 
            this.LabelList.BackColor = System.Drawing.Color.White;
            this.LabelList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.LabelList.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.LabelList.ForeColor = System.Drawing.Color.Black;
            this.LabelList.FormattingEnabled = true;
            this.LabelList.HorizontalScrollbar = true;
            this.LabelList.ItemHeight = 22;
            this.LabelList.Location = new System.Drawing.Point(7, 36);
            this.LabelList.Name = "LabelList";
            this.LabelList.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LabelList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.LabelList.ShowScrollbar = true;
            this.LabelList.Size = new System.Drawing.Size(261, 310);
            this.LabelList.SubTag = null;
            this.LabelList.TabIndex = 202;
            this.LabelList.SelectedIndexChanged += new System.EventHandler(this.LabelList_SelectedIndexChanged);
            this.LabelList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LabelList_MouseDoubleClick);
            // 
            // btnLabelDelete
            // 
            this.btnLabelDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnLabelDelete.FlatAppearance.BorderSize = 0;
            this.btnLabelDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLabelDelete.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnLabelDelete.ForeColor = System.Drawing.Color.White;
            this.btnLabelDelete.Location = new System.Drawing.Point(72, 391);
            this.btnLabelDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLabelDelete.Name = "btnLabelDelete";
            this.btnLabelDelete.Size = new System.Drawing.Size(62, 27);
            this.btnLabelDelete.SubTag = null;
            this.btnLabelDelete.TabIndex = 201;
            this.btnLabelDelete.TabStop = false;
            this.btnLabelDelete.Text = "Delete";
            this.btnLabelDelete.UseCompatibleTextRendering = true;
            this.btnLabelDelete.UseVisualStyleBackColor = false;
            this.btnLabelDelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLabelDelete_MouseUp);
            // 
            // btnLabelSave
            // 
            this.btnLabelSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnLabelSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLabelSave.FlatAppearance.BorderSize = 0;
            this.btnLabelSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLabelSave.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnLabelSave.ForeColor = System.Drawing.Color.White;
            this.btnLabelSave.Location = new System.Drawing.Point(207, 391);
            this.btnLabelSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLabelSave.Name = "btnLabelSave";
            this.btnLabelSave.Size = new System.Drawing.Size(62, 27);
            this.btnLabelSave.SubTag = null;
            this.btnLabelSave.TabIndex = 149;
            this.btnLabelSave.TabStop = false;
            this.btnLabelSave.Text = "Save";
            this.btnLabelSave.UseVisualStyleBackColor = false;
            this.btnLabelSave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLabelSave_MouseUp);
            // 
            // btnLabelLoad
            // 
            this.btnLabelLoad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnLabelLoad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLabelLoad.FlatAppearance.BorderSize = 0;
            this.btnLabelLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLabelLoad.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnLabelLoad.ForeColor = System.Drawing.Color.White;
            this.btnLabelLoad.Location = new System.Drawing.Point(141, 391);
            this.btnLabelLoad.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLabelLoad.Name = "btnLabelLoad";
            this.btnLabelLoad.Size = new System.Drawing.Size(62, 27);
            this.btnLabelLoad.SubTag = null;
            this.btnLabelLoad.TabIndex = 150;
            this.btnLabelLoad.TabStop = false;
            this.btnLabelLoad.Text = "Load";
            this.btnLabelLoad.UseVisualStyleBackColor = false;
            this.btnLabelLoad.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLabelLoad_MouseUp);
            // 
            // btnLabelAdd
            // 
            this.btnLabelAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnLabelAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLabelAdd.FlatAppearance.BorderSize = 0;
            this.btnLabelAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLabelAdd.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnLabelAdd.ForeColor = System.Drawing.Color.White;
            this.btnLabelAdd.Location = new System.Drawing.Point(6, 391);
            this.btnLabelAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLabelAdd.Name = "btnLabelAdd";
            this.btnLabelAdd.Size = new System.Drawing.Size(62, 27);
            this.btnLabelAdd.SubTag = null;
            this.btnLabelAdd.TabIndex = 147;
            this.btnLabelAdd.TabStop = false;
            this.btnLabelAdd.Text = "Set";
            this.btnLabelAdd.UseCompatibleTextRendering = true;
            this.btnLabelAdd.UseVisualStyleBackColor = false;
            this.btnLabelAdd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLabelAdd_MouseUp);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label57.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.label57.ForeColor = System.Drawing.Color.Black;
            this.label57.Location = new System.Drawing.Point(5, 7);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(139, 25);
            this.label57.TabIndex = 175;
            this.label57.Text = "Annotation List";
            // 
            // btnGotoLabel
            // 
            this.btnGotoLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnGotoLabel.FlatAppearance.BorderSize = 0;
            this.btnGotoLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGotoLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnGotoLabel.ForeColor = System.Drawing.Color.White;
            this.btnGotoLabel.Location = new System.Drawing.Point(6, 354);
            this.btnGotoLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGotoLabel.Name = "btnGotoLabel";
            this.btnGotoLabel.Size = new System.Drawing.Size(128, 27);
            this.btnGotoLabel.SubTag = null;
            this.btnGotoLabel.TabIndex = 133;
            this.btnGotoLabel.TabStop = false;
            this.btnGotoLabel.Text = "Go to position";
            this.btnGotoLabel.UseVisualStyleBackColor = false;
            this.btnGotoLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnGotoLabel_MouseUp);
            // 
            // lblDeviceSerial
            // 
            this.lblDeviceSerial.AutoSize = true;
            this.lblDeviceSerial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.lblDeviceSerial.Font = new System.Drawing.Font("Segoe UI", 8.25f);
            this.lblDeviceSerial.ForeColor = System.Drawing.Color.FromArgb(49, 49, 49);
            this.lblDeviceSerial.Location = new System.Drawing.Point(11, 1066);
            this.lblDeviceSerial.Name = "lblDeviceSerial";
            this.lblDeviceSerial.Size = new System.Drawing.Size(145, 13);
            this.lblDeviceSerial.TabIndex = 199;
            this.lblDeviceSerial.Text = "Device Serial: JS000000-000";
            this.lblDeviceSerial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentTime
            // 
            this.lblCurrentTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.lblCurrentTime.Font = new System.Drawing.Font("Segoe UI", 8.25f);
            this.lblCurrentTime.ForeColor = System.Drawing.Color.FromArgb(49, 49, 49);
            this.lblCurrentTime.Location = new System.Drawing.Point(1740, 1066);
            this.lblCurrentTime.Name = "lblCurrentTime";
            this.lblCurrentTime.Size = new System.Drawing.Size(165, 15);
            this.lblCurrentTime.TabIndex = 200;
            this.lblCurrentTime.Text = "00/00/0000 00:00:00 AM";
            this.lblCurrentTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(61, 4);
            // 
            // btnPreviewMode
            // 
            this.btnPreviewMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPreviewMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPreviewMode.Font = new System.Drawing.Font("Segoe UI", 18.75F);
            this.btnPreviewMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnPreviewMode.Location = new System.Drawing.Point(1837, 16);
            this.btnPreviewMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPreviewMode.Name = "btnPreviewMode";
            this.btnPreviewMode.Size = new System.Drawing.Size(68, 253);
            this.btnPreviewMode.SubTag = null;
            this.btnPreviewMode.TabIndex = 75;
            this.btnPreviewMode.TabStop = false;
            this.btnPreviewMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnPreviewMode_MouseUp);
            // 
            // btnSystemMode
            // 
            this.btnSystemMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnSystemMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSystemMode.Font = new System.Drawing.Font("Segoe UI", 18.75F);
            this.btnSystemMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnSystemMode.Location = new System.Drawing.Point(1837, 778);
            this.btnSystemMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSystemMode.Name = "btnSystemMode";
            this.btnSystemMode.Size = new System.Drawing.Size(68, 253);
            this.btnSystemMode.SubTag = null;
            this.btnSystemMode.TabIndex = 77;
            this.btnSystemMode.TabStop = false;
            this.btnSystemMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSystemMode_MouseUp); 
            // 
            // btnDataMode
            // 
            this.btnDataMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnDataMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDataMode.Font = new System.Drawing.Font("Segoe UI", 18.75F);
            this.btnDataMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnDataMode.Location = new System.Drawing.Point(1837, 524);
            this.btnDataMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDataMode.Name = "btnDataMode";
            this.btnDataMode.Size = new System.Drawing.Size(68, 253);
            this.btnDataMode.SubTag = null;
            this.btnDataMode.TabIndex = 76;
            this.btnDataMode.TabStop = false;
            this.btnDataMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDataMode_MouseUp); 
            // 
            // btnOptionMode
            // 
            this.btnOptionMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnOptionMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOptionMode.Font = new System.Drawing.Font("Segoe UI", 18.75F);
            this.btnOptionMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.btnOptionMode.Location = new System.Drawing.Point(1837, 270);
            this.btnOptionMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOptionMode.Name = "btnOptionMode";
            this.btnOptionMode.Size = new System.Drawing.Size(68, 253);
            this.btnOptionMode.SubTag = null;
            this.btnOptionMode.TabIndex = 22;
            this.btnOptionMode.TabStop = false;
            this.btnOptionMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOptionMode_MouseUp);
            // 
            // btnMinimized
            // 
            this.btnMinimized.BackColor = System.Drawing.Color.White;
            this.btnMinimized.BackgroundImage = global::JuLIStage.Properties.Resources.x_누르기전__34x34_;
            this.btnMinimized.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMinimized.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMinimized.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            this.btnMinimized.ForeColor = System.Drawing.Color.Black;
            this.btnMinimized.Location = new System.Drawing.Point(1837, 1032);
            this.btnMinimized.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMinimized.Name = "btnMinimized";
            this.btnMinimized.Size = new System.Drawing.Size(34, 34);
            this.btnMinimized.SubTag = null;
            this.btnMinimized.TabIndex = 158;
            this.btnMinimized.TabStop = false;
            this.btnMinimized.Text = "-";
            this.btnMinimized.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMinimized_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.BackgroundImage = global::JuLIStage.Properties.Resources.__누르기전__34x34_;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9.25f);
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(1871, 1032);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(34, 34);
            this.btnClose.SubTag = null;
            this.btnClose.TabIndex = 83;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "X";
            this.btnClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseUp);
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.BackgroundImage = global::JuLIStage.Properties.Resources.main_bg;
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.ControlBox = false;
            this.Controls.Add(this.panOverRay);
            this.Controls.Add(this.panMapmode);
            this.Controls.Add(this.panVesselType);
            this.Controls.Add(this.panLabelList);
            this.Controls.Add(this.panInit);
            this.Controls.Add(this.panProtocolOption);
            this.Controls.Add(this.btnPreviewMode);
            this.Controls.Add(this.panSubControl);
            this.Controls.Add(this.panRecordMode);
            this.Controls.Add(this.btnSystemMode);
            this.Controls.Add(this.btnDataMode);
            this.Controls.Add(this.btnOptionMode);
            this.Controls.Add(this.btnMinimized);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.picPlateMouse);
            this.Controls.Add(this.txtFPS);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblCurrentTime);
            this.Controls.Add(this.panAFManualSet);
            this.Controls.Add(this.lblDeviceSerial);
            this.Controls.Add(this.panPlate);
            this.Controls.Add(this.picView);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximumSize = new System.Drawing.Size(1920, 1080);
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MuviCyte";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
            this.panOverRay.ResumeLayout(false);
            this.panOverRay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDAPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRFP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGFP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBright)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayDCUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayDCDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayRCUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayRCDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayGCUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayGCDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayBCUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayBCDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayDBDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayDBUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayRBDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayRBUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayGBDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayGBUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayBBDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOverRayBBUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbRFPContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbGFPContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbBrightContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbDAPIContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbRFPBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbGFPBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbBrightBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbDAPIBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverRayRFP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverRayDAPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverRayGFP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverRayBright)).EndInit();
            this.panVesselType.ResumeLayout(false);
            this.panVesselType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlate96WH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSlideC1HTChip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSlideC1Chip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSlideCChip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSlideGlass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFlask75)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFlask25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDish100)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDish60)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDish35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlate384)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlate24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlate96)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlate12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlate48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlate6)).EndInit();
            this.panMapmode.ResumeLayout(false);
            this.panMapmode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMakeMapSeperateCh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMakeMapAF)).EndInit();
            this.panFulidigm.ResumeLayout(false);
            this.panFulidigm.PerformLayout();
            this.panProtocolOption.ResumeLayout(false);
            this.panProtocolOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkWoundCalibration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveProtocol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumPadOpen0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdjustLabel)).EndInit();
            this.panRealMovie.ResumeLayout(false);
            this.panRealMovie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRealMovieQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRealMovieSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImageMatch)).EndInit();
            this.panStitchMode.ResumeLayout(false);
            this.panStitchMode.PerformLayout();
            this.panStitchOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnWholeWell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeperateCh)).EndInit();
            this.panZStackOption.ResumeLayout(false);
            this.panZStackOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnZStackDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZStackUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZStackUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRealMovie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZStack)).EndInit();
            this.panAFOption.ResumeLayout(false);
            this.panAFOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkQuickAF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExtendedAF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllCycleAF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllPositionsAF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAFOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChannelAF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManualFocus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoFocus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumPadOpen2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumPadOpen1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScan)).EndInit();
            this.panAFManualSet.ResumeLayout(false);
            this.panAFManualSet.PerformLayout();
            this.panPlate.ResumeLayout(false);
            this.panSubplate.ResumeLayout(false);
            this.panSubPlate2.ResumeLayout(false);
            this.panSubPlate2.PerformLayout();
            this.panWell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlateMouse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            this.panInit.ResumeLayout(false);
            this.panInit.PerformLayout();
            this.panRecordMode.ResumeLayout(false);
            this.panRecordMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecord)).EndInit();
            this.panSubControl.ResumeLayout(false);
            this.panSubControl.PerformLayout();
            this.panMethod.ResumeLayout(false);
            this.panMethod2.ResumeLayout(false);
            this.panMethod2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPsedoColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScaleBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTimeStamp)).EndInit();
            this.panMethod1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnJoyStickUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoyStickRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoyStickLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoyStickDown)).EndInit();
            this.panMethod3.ResumeLayout(false);
            this.panCameraSetting.ResumeLayout(false);
            this.panCameraSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbDPhase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPowerDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPowerUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExposureDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGainDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDPhaseUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDPhaseDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExposureUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGainUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbExposure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbGain)).EndInit();
            this.panStageControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnZUp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbFocus1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZUp3)).EndInit();
            this.panLabelList.ResumeLayout(false);
            this.panLabelList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPreviewMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSystemMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDataMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOptionMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinimized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

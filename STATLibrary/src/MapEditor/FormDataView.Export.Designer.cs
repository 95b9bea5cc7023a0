#pragma warning disable 1591

namespace MapEditor
{
    partial class FormDataView
    {
        /// <summary>
        /// Designer에서 생성한 코드
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataView));
            this.chkWoundConfluenceUM.UseVisualStyleBackColor = true;
            this.chkWoundConfluenceUM.CheckedChanged += chkResultOption_CheckedChanged;
            this.panCellConfluence.Controls.Add(this.chkCellAreaPercent);
            this.panCellConfluence.Controls.Add(this.chkCellAreaMM);
            this.panCellConfluence.Controls.Add(this.chkCellAreaUM);
            this.panCellConfluence.ForeColor = System.Drawing.Color.White;
            this.panCellConfluence.Location = new System.Drawing.Point(289, 3);
            this.panCellConfluence.Name = "panCellConfluence";
            this.panCellConfluence.Size = new System.Drawing.Size(150, 20);
            this.panCellConfluence.TabIndex = 112;
            // 
            // chkCellAreaPercent
            // 
            this.chkCellAreaPercent.AutoSize = true;
            this.chkCellAreaPercent.Checked = true;
            this.chkCellAreaPercent.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkCellAreaPercent.ForeColor = System.Drawing.Color.Black;
            this.chkCellAreaPercent.Location = new System.Drawing.Point(4, 0);
            this.chkCellAreaPercent.Name = "chkCellAreaPercent";
            this.chkCellAreaPercent.Size = new System.Drawing.Size(37, 21);
            this.chkCellAreaPercent.TabIndex = 116;
            this.chkCellAreaPercent.TabStop = true;
            this.chkCellAreaPercent.Text = "%";
            this.chkCellAreaPercent.UseVisualStyleBackColor = true;
            this.chkCellAreaPercent.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // chkCellAreaMM
            // 
            this.chkCellAreaMM.AutoSize = true;
            this.chkCellAreaMM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkCellAreaMM.ForeColor = System.Drawing.Color.Black;
            this.chkCellAreaMM.Location = new System.Drawing.Point(101, 0);
            this.chkCellAreaMM.Name = "chkCellAreaMM";
            this.chkCellAreaMM.Size = new System.Drawing.Size(48, 21);
            this.chkCellAreaMM.TabIndex = 87;
            this.chkCellAreaMM.Text = "㎜2";
            this.chkCellAreaMM.UseVisualStyleBackColor = true;
            this.chkCellAreaMM.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // chkCellAreaUM
            // 
            this.chkCellAreaUM.AutoSize = true;
            this.chkCellAreaUM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkCellAreaUM.ForeColor = System.Drawing.Color.Black;
            this.chkCellAreaUM.Location = new System.Drawing.Point(49, 0);
            this.chkCellAreaUM.Name = "chkCellAreaUM";
            this.chkCellAreaUM.Size = new System.Drawing.Size(48, 21);
            this.chkCellAreaUM.TabIndex = 85;
            this.chkCellAreaUM.Text = "㎛2";
            this.chkCellAreaUM.UseVisualStyleBackColor = true;
            this.chkCellAreaUM.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // panel44
            // 
            this.panel44.Controls.Add(this.chkWoundRelativeDensityOFF);
            this.panel44.Controls.Add(this.chkWoundRelativeDensityON);
            this.panel44.ForeColor = System.Drawing.Color.White;
            this.panel44.Location = new System.Drawing.Point(176, 116);
            this.panel44.Name = "panel44";
            this.panel44.Size = new System.Drawing.Size(110, 20);
            this.panel44.TabIndex = 90;
            // 
            // chkWoundRelativeDensityOFF
            // 
            this.chkWoundRelativeDensityOFF.AutoSize = true;
            this.chkWoundRelativeDensityOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundRelativeDensityOFF.ForeColor = System.Drawing.Color.Black;
            this.chkWoundRelativeDensityOFF.Location = new System.Drawing.Point(48, 0);
            this.chkWoundRelativeDensityOFF.Name = "chkWoundRelativeDensityOFF";
            this.chkWoundRelativeDensityOFF.Size = new System.Drawing.Size(48, 21);
            this.chkWoundRelativeDensityOFF.TabIndex = 87;
            this.chkWoundRelativeDensityOFF.Text = "OFF";
            this.chkWoundRelativeDensityOFF.UseVisualStyleBackColor = true;
            this.chkWoundRelativeDensityOFF.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // chkWoundRelativeDensityON
            // 
            this.chkWoundRelativeDensityON.AutoSize = true;
            this.chkWoundRelativeDensityON.Checked = true;
            this.chkWoundRelativeDensityON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundRelativeDensityON.ForeColor = System.Drawing.Color.Black;
            this.chkWoundRelativeDensityON.Location = new System.Drawing.Point(3, 0);
            this.chkWoundRelativeDensityON.Name = "chkWoundRelativeDensityON";
            this.chkWoundRelativeDensityON.Size = new System.Drawing.Size(46, 21);
            this.chkWoundRelativeDensityON.TabIndex = 85;
            this.chkWoundRelativeDensityON.TabStop = true;
            this.chkWoundRelativeDensityON.Text = "ON";
            this.chkWoundRelativeDensityON.UseVisualStyleBackColor = true;
            this.chkWoundRelativeDensityON.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // panel45
            // 
            this.panel45.Controls.Add(this.chkWoundWidthOFF);
            this.panel45.Controls.Add(this.chkWoundWidthON);
            this.panel45.ForeColor = System.Drawing.Color.White;
            this.panel45.Location = new System.Drawing.Point(176, 58);
            this.panel45.Name = "panel45";
            this.panel45.Size = new System.Drawing.Size(110, 20);
            this.panel45.TabIndex = 89;
            // 
            // chkWoundWidthOFF
            // 
            this.chkWoundWidthOFF.AutoSize = true;
            this.chkWoundWidthOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundWidthOFF.ForeColor = System.Drawing.Color.Black;
            this.chkWoundWidthOFF.Location = new System.Drawing.Point(48, 0);
            this.chkWoundWidthOFF.Name = "chkWoundWidthOFF";
            this.chkWoundWidthOFF.Size = new System.Drawing.Size(48, 21);
            this.chkWoundWidthOFF.TabIndex = 87;
            this.chkWoundWidthOFF.Text = "OFF";
            this.chkWoundWidthOFF.UseVisualStyleBackColor = true;
            this.chkWoundWidthOFF.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // chkWoundWidthON
            // 
            this.chkWoundWidthON.AutoSize = true;
            this.chkWoundWidthON.Checked = true;
            this.chkWoundWidthON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundWidthON.ForeColor = System.Drawing.Color.Black;
            this.chkWoundWidthON.Location = new System.Drawing.Point(3, 0);
            this.chkWoundWidthON.Name = "chkWoundWidthON";
            this.chkWoundWidthON.Size = new System.Drawing.Size(46, 21);
            this.chkWoundWidthON.TabIndex = 85;
            this.chkWoundWidthON.TabStop = true;
            this.chkWoundWidthON.Text = "ON";
            this.chkWoundWidthON.UseVisualStyleBackColor = true;
            this.chkWoundWidthON.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // panel48
            // 
            this.panel48.Controls.Add(this.chkWoundConfluenceOFF);
            this.panel48.Controls.Add(this.chkWoundConfluenceON);
            this.panel48.ForeColor = System.Drawing.Color.White;
            this.panel48.Location = new System.Drawing.Point(176, 30);
            this.panel48.Name = "panel48";
            this.panel48.Size = new System.Drawing.Size(110, 20);
            this.panel48.TabIndex = 89;
            // 
            // chkWoundConfluenceOFF
            // 
            this.chkWoundConfluenceOFF.AutoSize = true;
            this.chkWoundConfluenceOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundConfluenceOFF.ForeColor = System.Drawing.Color.Black;
            this.chkWoundConfluenceOFF.Location = new System.Drawing.Point(48, 0);
            this.chkWoundConfluenceOFF.Name = "chkWoundConfluenceOFF";
            this.chkWoundConfluenceOFF.Size = new System.Drawing.Size(48, 21);
            this.chkWoundConfluenceOFF.TabIndex = 87;
            this.chkWoundConfluenceOFF.Text = "OFF";
            this.chkWoundConfluenceOFF.UseVisualStyleBackColor = true;
            this.chkWoundConfluenceOFF.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // chkWoundConfluenceON
            // 
            this.chkWoundConfluenceON.AutoSize = true;
            this.chkWoundConfluenceON.Checked = true;
            this.chkWoundConfluenceON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWoundConfluenceON.ForeColor = System.Drawing.Color.Black;
            this.chkWoundConfluenceON.Location = new System.Drawing.Point(3, 0);
            this.chkWoundConfluenceON.Name = "chkWoundConfluenceON";
            this.chkWoundConfluenceON.Size = new System.Drawing.Size(46, 21);
            this.chkWoundConfluenceON.TabIndex = 85;
            this.chkWoundConfluenceON.TabStop = true;
            this.chkWoundConfluenceON.Text = "ON";
            this.chkWoundConfluenceON.UseVisualStyleBackColor = true;
            this.chkWoundConfluenceON.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label48.ForeColor = System.Drawing.Color.Black;
            this.label48.Location = new System.Drawing.Point(9, 118);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(141, 17);
            this.label48.TabIndex = 101;
            this.label48.Text = "Relative wound density";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label49.ForeColor = System.Drawing.Color.Black;
            this.label49.Location = new System.Drawing.Point(9, 60);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(84, 17);
            this.label49.TabIndex = 98;
            this.label49.Text = "Wound width";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label51.ForeColor = System.Drawing.Color.Black;
            this.label51.Location = new System.Drawing.Point(9, 32);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(115, 17);
            this.label51.TabIndex = 92;
            this.label51.Text = "Wound confluence";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label53.ForeColor = System.Drawing.Color.Black;
            this.label53.Location = new System.Drawing.Point(9, 5);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(95, 17);
            this.label53.TabIndex = 86;
            this.label53.Text = "Cell confluence";
            // 
            // panel49
            // 
            this.panel49.Controls.Add(this.chkCellConfluenceOFF);
            this.panel49.Controls.Add(this.chkCellConfluenceON);
            this.panel49.ForeColor = System.Drawing.Color.White;
            this.panel49.Location = new System.Drawing.Point(176, 3);
            this.panel49.Name = "panel49";
            this.panel49.Size = new System.Drawing.Size(110, 20);
            this.panel49.TabIndex = 0;
            // 
            // chkCellConfluenceOFF
            // 
            this.chkCellConfluenceOFF.AutoSize = true;
            this.chkCellConfluenceOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkCellConfluenceOFF.ForeColor = System.Drawing.Color.Black;
            this.chkCellConfluenceOFF.Location = new System.Drawing.Point(48, 0);
            this.chkCellConfluenceOFF.Name = "chkCellConfluenceOFF";
            this.chkCellConfluenceOFF.Size = new System.Drawing.Size(48, 21);
            this.chkCellConfluenceOFF.TabIndex = 87;
            this.chkCellConfluenceOFF.Text = "OFF";
            this.chkCellConfluenceOFF.UseVisualStyleBackColor = true;
            this.chkCellConfluenceOFF.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // chkCellConfluenceON
            // 
            this.chkCellConfluenceON.AutoSize = true;
            this.chkCellConfluenceON.Checked = true;
            this.chkCellConfluenceON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkCellConfluenceON.ForeColor = System.Drawing.Color.Black;
            this.chkCellConfluenceON.Location = new System.Drawing.Point(3, 0);
            this.chkCellConfluenceON.Name = "chkCellConfluenceON";
            this.chkCellConfluenceON.Size = new System.Drawing.Size(46, 21);
            this.chkCellConfluenceON.TabIndex = 85;
            this.chkCellConfluenceON.TabStop = true;
            this.chkCellConfluenceON.Text = "ON";
            this.chkCellConfluenceON.UseVisualStyleBackColor = true;
            this.chkCellConfluenceON.CheckedChanged += chkResultOption_CheckedChanged;
            // 
            // picMarkImage
            // 
            this.picMarkImage.BackColor = System.Drawing.Color.White;
            this.picMarkImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picMarkImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMarkImage.Location = new System.Drawing.Point(47, 0);
            this.picMarkImage.Name = "picMarkImage";
            this.picMarkImage.Size = new System.Drawing.Size(711, 535);
            this.picMarkImage.TabIndex = 0;
            this.picMarkImage.TabStop = false;
            // 
            // panExport
            // 
            this.panExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panExport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panExport.Controls.Add(this.btnApply);
            this.panExport.Controls.Add(this.btnBrightExport);
            this.panExport.Controls.Add(this.btnGFPExport);
            this.panExport.Controls.Add(this.btnRFPExport);
            this.panExport.Controls.Add(this.picExportPlate);
            this.panExport.Controls.Add(this.btnDAPIExport);
            this.panExport.Location = new System.Drawing.Point(304, 421);
            this.panExport.Name = "panExport";
            this.panExport.Size = new System.Drawing.Size(383, 181);
            this.panExport.TabIndex = 35;
            this.panExport.Visible = false;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApply.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.Location = new System.Drawing.Point(269, 145);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(108, 28);
            this.btnApply.SubTag = null;
            this.btnApply.TabIndex = 66;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.MouseUp += btnApply_MouseUp;
            // 
            // btnBrightExport
            // 
            this.btnBrightExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnBrightExport.FlatAppearance.BorderSize = 0;
            this.btnBrightExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrightExport.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnBrightExport.ForeColor = System.Drawing.Color.White;
            this.btnBrightExport.Location = new System.Drawing.Point(269, 6);
            this.btnBrightExport.Name = "btnBrightExport";
            this.btnBrightExport.Size = new System.Drawing.Size(108, 28);
            this.btnBrightExport.SubTag = null;
            this.btnBrightExport.TabIndex = 27;
            this.btnBrightExport.TabStop = false;
            this.btnBrightExport.Text = "BRIGHT";
            this.btnBrightExport.UseVisualStyleBackColor = false;
            this.btnBrightExport.MouseUp += btnMarkImageExport_MouseUp;
            // 
            // btnGFPExport
            // 
            this.btnGFPExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnGFPExport.FlatAppearance.BorderSize = 0;
            this.btnGFPExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGFPExport.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnGFPExport.ForeColor = System.Drawing.Color.White;
            this.btnGFPExport.Location = new System.Drawing.Point(269, 35);
            this.btnGFPExport.Name = "btnGFPExport";
            this.btnGFPExport.Size = new System.Drawing.Size(108, 28);
            this.btnGFPExport.SubTag = null;
            this.btnGFPExport.TabIndex = 28;
            this.btnGFPExport.TabStop = false;
            this.btnGFPExport.Text = "GFP";
            this.btnGFPExport.UseVisualStyleBackColor = false;
            this.btnGFPExport.MouseUp += btnMarkImageExport_MouseUp;
            // 
            // btnRFPExport
            // 
            this.btnRFPExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnRFPExport.FlatAppearance.BorderSize = 0;
            this.btnRFPExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRFPExport.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRFPExport.ForeColor = System.Drawing.Color.White;
            this.btnRFPExport.Location = new System.Drawing.Point(269, 64);
            this.btnRFPExport.Name = "btnRFPExport";
            this.btnRFPExport.Size = new System.Drawing.Size(108, 28);
            this.btnRFPExport.SubTag = null;
            this.btnRFPExport.TabIndex = 29;
            this.btnRFPExport.TabStop = false;
            this.btnRFPExport.Text = "RFP";
            this.btnRFPExport.UseVisualStyleBackColor = false;
            this.btnRFPExport.MouseUp += btnMarkImageExport_MouseUp;
            // 
            // picExportPlate
            // 
            this.picExportPlate.BackColor = System.Drawing.Color.White;
            this.picExportPlate.Location = new System.Drawing.Point(2, 6);
            this.picExportPlate.Name = "picExportPlate";
            this.picExportPlate.Size = new System.Drawing.Size(263, 168);
            this.picExportPlate.TabIndex = 31;
            this.picExportPlate.TabStop = false;
            // 
            // btnDAPIExport
            // 
            this.btnDAPIExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDAPIExport.FlatAppearance.BorderSize = 0;
            this.btnDAPIExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDAPIExport.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnDAPIExport.ForeColor = System.Drawing.Color.White;
            this.btnDAPIExport.Location = new System.Drawing.Point(269, 93);
            this.btnDAPIExport.Name = "btnDAPIExport";
            this.btnDAPIExport.Size = new System.Drawing.Size(108, 28);
            this.btnDAPIExport.SubTag = null;
            this.btnDAPIExport.TabIndex = 30;
            this.btnDAPIExport.TabStop = false;
            this.btnDAPIExport.Text = "DAPI";
            this.btnDAPIExport.UseVisualStyleBackColor = false;
            this.btnDAPIExport.MouseUp += btnMarkImageExport_MouseUp;
            // 
            // FormDataView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.ClientSize = new System.Drawing.Size(1264, 730);
            this.Controls.Add(this.panExport);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDataView";
            this.Text = "MuviCyte™ - View Results";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDataView_FormClosed);
            this.Load += new System.EventHandler(this.FormDataView_Load);
            this.SizeChanged += new System.EventHandler(this.FormDataView_SizeChanged);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.chkRawDataAverage.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panGraphViewType.ResumeLayout(false);
            this.panViewType.ResumeLayout(false);
            this.panViewType.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPlateGraph)).EndInit();
            this.panel14.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.panWellGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picGraphWell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGraphPlate)).EndInit();
            this.controlFlatTab3.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.controlFlatTab2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            this.panel21.ResumeLayout(false);
            this.panel21.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WellChart)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage11.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.panel25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.panUnit.ResumeLayout(false);
            this.panUnit.PerformLayout();
            this.panRawData.ResumeLayout(false);
            this.panRawDataType.ResumeLayout(false);
            this.panRawDataType.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListRawData)).EndInit();
            this.panel18.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutOption.ResumeLayout(false);
            this.panel31.ResumeLayout(false);
            this.panMarkImage.ResumeLayout(false);
            this.panel23.ResumeLayout(false);
            this.panel23.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.panel26.ResumeLayout(false);
            this.panel26.PerformLayout();
            this.tableLayoutPanel15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListResult)).EndInit();
            this.panel29.ResumeLayout(false);
            this.panel29.PerformLayout();
            this.panel30.ResumeLayout(false);
            this.panSpheroidOption.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.panPrintSpheroidResult.ResumeLayout(false);
            this.panPrintSpheroidResult.PerformLayout();
            this.panArea.ResumeLayout(false);
            this.panArea.PerformLayout();
            this.panVolumn.ResumeLayout(false);
            this.panVolumn.PerformLayout();
            this.panPerimeter.ResumeLayout(false);
            this.panPerimeter.PerformLayout();
            this.panDiameter.ResumeLayout(false);
            this.panDiameter.PerformLayout();
            this.panel35.ResumeLayout(false);
            this.panel35.PerformLayout();
            this.panIntensity.ResumeLayout(false);
            this.panIntensity.PerformLayout();
            this.panel33.ResumeLayout(false);
            this.panel33.PerformLayout();
            this.pannel22.ResumeLayout(false);
            this.pannel22.PerformLayout();
            this.panel34.ResumeLayout(false);
            this.panel34.PerformLayout();
            this.panPrintResult.ResumeLayout(false);
            this.panPrintResult.PerformLayout();
            this.panSpheroid.ResumeLayout(false);
            this.panSpheroid.PerformLayout();
            this.panel38.ResumeLayout(false);
            this.panel38.PerformLayout();
            this.panel37.ResumeLayout(false);
            this.panel37.PerformLayout();
            this.panWoundHealingOption.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.panWoundHealing.ResumeLayout(false);
            this.panWoundHealing.PerformLayout();
            this.panel40.ResumeLayout(false);
            this.panel40.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel32.ResumeLayout(false);
            this.panel32.PerformLayout();
            this.panel28.ResumeLayout(false);
            this.panel28.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panPrintWoundHealingResult.ResumeLayout(false);
            this.panPrintWoundHealingResult.PerformLayout();
            this.panWoundArea.ResumeLayout(false);
            this.panWoundArea.PerformLayout();
            this.panel41.ResumeLayout(false);
            this.panel41.PerformLayout();
            this.panel39.ResumeLayout(false);
            this.panel39.PerformLayout();
            this.panWoundConfluence.ResumeLayout(false);
            this.panWoundConfluence.PerformLayout();
            this.panCellConfluence.ResumeLayout(false);
            this.panCellConfluence.PerformLayout();
            this.panel44.ResumeLayout(false);
            this.panel44.PerformLayout();
            this.panel45.ResumeLayout(false);
            this.panel45.PerformLayout();
            this.panel48.ResumeLayout(false);
            this.panel48.PerformLayout();
            this.panel49.ResumeLayout(false);
            this.panel49.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMarkImage)).EndInit();
            this.panExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picExportPlate)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

#pragma warning restore 1591

using System;
using System.Windows.Forms;
using OpenCvSharp;
using System.Drawing;
using System.IO.Ports;
using System.Media;
using System.Management;

namespace MapEditor
{
    partial class FormDataView
    {
        private void InitializeComponentPart2()
        {
            this.btnWellRFP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnWellRFP.ForeColor = System.Drawing.Color.White;
            this.btnWellRFP.Location = new System.Drawing.Point(222, 175);
            this.btnWellRFP.Name = "btnWellRFP";
            this.btnWellRFP.Size = new System.Drawing.Size(108, 28);
            this.btnWellRFP.SubTag = null;
            this.btnWellRFP.TabIndex = 19;
            this.btnWellRFP.TabStop = false;
            this.btnWellRFP.Text = "RFP";
            this.btnWellRFP.UseVisualStyleBackColor = false;
            this.btnWellRFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnWellChannel_MouseUp);

            this.picGraphPlate.BackColor = System.Drawing.Color.White;
            this.picGraphPlate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picGraphPlate.Location = new System.Drawing.Point(4, 3);
            this.picGraphPlate.Name = "picGraphPlate";
            this.picGraphPlate.Size = new System.Drawing.Size(263, 168);
            this.picGraphPlate.TabIndex = 25;
            this.picGraphPlate.TabStop = false;
            this.picGraphPlate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picPlate_MouseUp);

            this.btnWellDAPI.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnWellDAPI.FlatAppearance.BorderSize = 0;
            this.btnWellDAPI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWellDAPI.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnWellDAPI.ForeColor = System.Drawing.Color.White;
            this.btnWellDAPI.Location = new System.Drawing.Point(331, 175);
            this.btnWellDAPI.Name = "btnWellDAPI";
            this.btnWellDAPI.Size = new System.Drawing.Size(108, 28);
            this.btnWellDAPI.SubTag = null;
            this.btnWellDAPI.TabIndex = 19;
            this.btnWellDAPI.TabStop = false;
            this.btnWellDAPI.Text = "DAPI";
            this.btnWellDAPI.UseVisualStyleBackColor = false;
            this.btnWellDAPI.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnWellChannel_MouseUp);

            this.panWellViewType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panWellViewType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panWellViewType.Location = new System.Drawing.Point(3, 3);
            this.panWellViewType.Margin = new System.Windows.Forms.Padding(2);
            this.panWellViewType.Name = "panWellViewType";
            this.panWellViewType.Size = new System.Drawing.Size(442, 46);
            this.panWellViewType.TabIndex = 94;

            this.controlFlatTab3.Controls.Add(this.tabPage1);
            this.controlFlatTab3.Controls.Add(this.tabPage2);
            this.controlFlatTab3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlFlatTab3.Location = new System.Drawing.Point(1, 266);
            this.controlFlatTab3.Margin = new System.Windows.Forms.Padding(0);
            this.controlFlatTab3.Name = "controlFlatTab3";
            this.controlFlatTab3.SelectedIndex = 0;
            this.controlFlatTab3.Size = new System.Drawing.Size(446, 385);
            this.controlFlatTab3.TabIndex = 95;

            //
            // tabPage1
            //
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage1.Controls.Add(this.tableLayoutPanel8);
            this.tabPage1.Location = new System.Drawing.Point(4, 30);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(438, 351);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "  Graph Param  ";

            this.tableLayoutPanel8.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.panel8, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.panel9, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.controlFlatTab2, 0, 2);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 3;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(432, 345);
            this.tableLayoutPanel8.TabIndex = 0;

            //
            // panel8
            //
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel8.Controls.Add(this.btnSetFontChart);
            this.panel8.Controls.Add(this.btnBarWidth);
            this.panel8.Controls.Add(this.btnChartColor);
            this.panel8.Controls.Add(this.btnSetTitleChart);
            this.panel8.Controls.Add(this.txtBarWidth);
            this.panel8.Controls.Add(this.label30);
            this.panel8.Controls.Add(this.ChartColor);
            this.panel8.Controls.Add(this.label32);
            this.panel8.Controls.Add(this.txtTitleChart);
            this.panel8.Controls.Add(this.label5);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(2, 2);
            this.panel8.Margin = new System.Windows.Forms.Padding(1);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(428, 88);
            this.panel8.TabIndex = 97;

            this.btnSetFontChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetFontChart.FlatAppearance.BorderSize = 0;
            this.btnSetFontChart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetFontChart.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetFontChart.ForeColor = System.Drawing.Color.White;
            this.btnSetFontChart.Location = new System.Drawing.Point(377, 3);
            this.btnSetFontChart.Name = "btnSetFontChart";
            this.btnSetFontChart.Size = new System.Drawing.Size(50, 25);
            this.btnSetFontChart.SubTag = null;
            this.btnSetFontChart.TabIndex = 99;
            this.btnSetFontChart.TabStop = false;
            this.btnSetFontChart.Text = "Font";
            this.btnSetFontChart.UseVisualStyleBackColor = false;
            this.btnSetFontChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetFont_MouseUp);

            this.btnBarWidth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnBarWidth.FlatAppearance.BorderSize = 0;
            this.btnBarWidth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBarWidth.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnBarWidth.ForeColor = System.Drawing.Color.White;
            this.btnBarWidth.Location = new System.Drawing.Point(325, 59);
            this.btnBarWidth.Name = "btnBarWidth";
            this.btnBarWidth.Size = new System.Drawing.Size(50, 25);
            this.btnBarWidth.SubTag = null;
            this.btnBarWidth.TabIndex = 98;
            this.btnBarWidth.TabStop = false;
            this.btnBarWidth.Text = "Set";
            this.btnBarWidth.UseVisualStyleBackColor = false;
            this.btnBarWidth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnBarWidth_MouseUp);

            this.btnChartColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnChartColor.FlatAppearance.BorderSize = 0;
            this.btnChartColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChartColor.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnChartColor.ForeColor = System.Drawing.Color.White;
            this.btnChartColor.Location = new System.Drawing.Point(325, 31);
            this.btnChartColor.Name = "btnChartColor";
            this.btnChartColor.Size = new System.Drawing.Size(50, 25);
            this.btnChartColor.SubTag = null;
            this.btnChartColor.TabIndex = 97;
            this.btnChartColor.TabStop = false;
            this.btnChartColor.Text = "Set";
            this.btnChartColor.UseVisualStyleBackColor = false;
            this.btnChartColor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnChartColor_MouseUp);

            this.btnSetTitleChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetTitleChart.FlatAppearance.BorderSize = 0;
            this.btnSetTitleChart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetTitleChart.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetTitleChart.ForeColor = System.Drawing.Color.White;
            this.btnSetTitleChart.Location = new System.Drawing.Point(325, 3);
            this.btnSetTitleChart.Name = "btnSetTitleChart";
            this.btnSetTitleChart.Size = new System.Drawing.Size(50, 25);
            this.btnSetTitleChart.SubTag = null;
            this.btnSetTitleChart.TabIndex = 96;
            this.btnSetTitleChart.TabStop = false;
            this.btnSetTitleChart.Text = "Set";
            this.btnSetTitleChart.UseVisualStyleBackColor = false;
            this.btnSetTitleChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetTitleChart_MouseUp);

            this.txtBarWidth.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.txtBarWidth.Location = new System.Drawing.Point(195, 59);
            this.txtBarWidth.Name = "txtBarWidth";
            this.txtBarWidth.Size = new System.Drawing.Size(127, 24);
            this.txtBarWidth.TabIndex = 95;

            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(85, 63);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(69, 17);
            this.label30.TabIndex = 94;
            this.label30.Text = "Line Width";

            this.ChartColor.BackColor = System.Drawing.Color.Yellow;
            this.ChartColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ChartColor.ForeColor = System.Drawing.Color.Yellow;
            this.ChartColor.Location = new System.Drawing.Point(279, 31);
            this.ChartColor.Name = "ChartColor";
            this.ChartColor.Size = new System.Drawing.Size(42, 25);
            this.ChartColor.TabIndex = 92;
            this.ChartColor.UseVisualStyleBackColor = false;

            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Location = new System.Drawing.Point(85, 35);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(113, 17);
            this.label32.TabIndex = 90;
            this.label32.Text = "Background Color";

            this.txtTitleChart.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.txtTitleChart.Location = new System.Drawing.Point(88, 3);
            this.txtTitleChart.Name = "txtTitleChart";
            this.txtTitleChart.Size = new System.Drawing.Size(234, 24);
            this.txtTitleChart.TabIndex = 51;

            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(4, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 20);
            this.label5.TabIndex = 50;
            this.label5.Text = "Main Title";

            //
            // panel9
            //
            this.panel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel9.Controls.Add(this.label3);
            this.panel9.Controls.Add(this.chkWellAverage);
            this.panel9.Controls.Add(this.chkWellMedian);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(2, 93);
            this.panel9.Margin = new System.Windows.Forms.Padding(1);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(428, 26);
            this.panel9.TabIndex = 98;

            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(7, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 20);
            this.label3.TabIndex = 34;
            this.label3.Text = "Data Type";
            this.label3.Visible = false;

            this.chkWellAverage.AutoSize = true;
            this.chkWellAverage.Checked = true;
            this.chkWellAverage.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWellAverage.ForeColor = System.Drawing.Color.Black;
            this.chkWellAverage.Location = new System.Drawing.Point(97, 3);
            this.chkWellAverage.Name = "chkWellAverage";
            this.chkWellAverage.Size = new System.Drawing.Size(59, 21);
            this.chkWellAverage.TabIndex = 33;
            this.chkWellAverage.TabStop = true;
            this.chkWellAverage.Text = "Mean";
            this.chkWellAverage.UseVisualStyleBackColor = true;
            this.chkWellAverage.Visible = false;
            this.chkWellAverage.CheckedChanged += new System.EventHandler(this.chkWell_CheckedChanged);

            this.chkWellMedian.AutoSize = true;
            this.chkWellMedian.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkWellMedian.ForeColor = System.Drawing.Color.Black;
            this.chkWellMedian.Location = new System.Drawing.Point(162, 3);
            this.chkWellMedian.Name = "chkWellMedian";
            this.chkWellMedian.Size = new System.Drawing.Size(70, 21);
            this.chkWellMedian.TabIndex = 32;
            this.chkWellMedian.Text = "Median";
            this.chkWellMedian.UseVisualStyleBackColor = true;
            this.chkWellMedian.Visible = false;
            this.chkWellMedian.CheckedChanged += new System.EventHandler(this.chkWell_CheckedChanged);
            //
            // controlFlatTab2
            //
            this.controlFlatTab2.Controls.Add(this.tabPage3);
            this.controlFlatTab2.Controls.Add(this.tabPage4);
            this.controlFlatTab2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlFlatTab2.ItemSize = new System.Drawing.Size(69, 23);
            this.controlFlatTab2.Location = new System.Drawing.Point(1, 121);
            this.controlFlatTab2.Margin = new System.Windows.Forms.Padding(0);
            this.controlFlatTab2.Name = "controlFlatTab2";
            this.controlFlatTab2.SelectedIndex = 0;
            this.controlFlatTab2.Size = new System.Drawing.Size(430, 223);
            this.controlFlatTab2.TabIndex = 99;
            //
            // tabPage3
            //
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage3.Controls.Add(this.btnSetMaxXaxisDefault);
            this.tabPage3.Controls.Add(this.btnSetMinXaxisDefault);
            this.tabPage3.Controls.Add(this.btnDefaultIntervalXaxis);
            this.tabPage3.Controls.Add(this.btnDefaultTitleXaxis);
            this.tabPage3.Controls.Add(this.btnSetFontXaxis);
            this.tabPage3.Controls.Add(this.chkXAxisGridColor);
            this.tabPage3.Controls.Add(this.btnSetMaxXaxis);
            this.tabPage3.Controls.Add(this.btnSetMinXaxis);
            this.tabPage3.Controls.Add(this.btnSetIntervalXaxis);
            this.tabPage3.Controls.Add(this.XaxisColor);
            this.tabPage3.Controls.Add(this.btnSetTitleXaxis);
            this.tabPage3.Controls.Add(this.label27);
            this.tabPage3.Controls.Add(this.btnXaxisType);
            this.tabPage3.Controls.Add(this.chkXAxisGridOff);
            this.tabPage3.Controls.Add(this.chkXAxisGridOn);
            this.tabPage3.Controls.Add(this.txtSetIntervalXaxis);
            this.tabPage3.Controls.Add(this.cmbWellGraphXAxis);
            this.tabPage3.Controls.Add(this.txtSetMaxXaxis);
            this.tabPage3.Controls.Add(this.txtSetMinXaxis);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.txtTitleXaxis);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Location = new System.Drawing.Point(4, 27);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(422, 192);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "  X Axis  ";

            this.btnSetMaxXaxisDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetMaxXaxisDefault.FlatAppearance.BorderSize = 0;
            this.btnSetMaxXaxisDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetMaxXaxisDefault.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetMaxXaxisDefault.ForeColor = System.Drawing.Color.White;
            this.btnSetMaxXaxisDefault.Location = new System.Drawing.Point(362, 120);
            this.btnSetMaxXaxisDefault.Name = "btnSetMaxXaxisDefault";
            this.btnSetMaxXaxisDefault.Size = new System.Drawing.Size(57, 25);
            this.btnSetMaxXaxisDefault.SubTag = null;
            this.btnSetMaxXaxisDefault.TabIndex = 124;
            this.btnSetMaxXaxisDefault.TabStop = false;
            this.btnSetMaxXaxisDefault.Text = "Default";
            this.btnSetMaxXaxisDefault.UseVisualStyleBackColor = false;
            this.btnSetMaxXaxisDefault.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetMinMaxAxis_MouseUp);

            this.btnSetMinXaxisDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetMinXaxisDefault.FlatAppearance.BorderSize = 0;
            this.btnSetMinXaxisDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetMinXaxisDefault.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetMinXaxisDefault.ForeColor = System.Drawing.Color.White;
            this.btnSetMinXaxisDefault.Location = new System.Drawing.Point(362, 92);
            this.btnSetMinXaxisDefault.Name = "btnSetMinXaxisDefault";
            this.btnSetMinXaxisDefault.Size = new System.Drawing.Size(57, 25);
            this.btnSetMinXaxisDefault.SubTag = null;
            this.btnSetMinXaxisDefault.TabIndex = 123;
            this.btnSetMinXaxisDefault.TabStop = false;
            this.btnSetMinXaxisDefault.Text = "Default";
            this.btnSetMinXaxisDefault.UseVisualStyleBackColor = false;
            this.btnSetMinXaxisDefault.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetMinMaxAxis_MouseUp);

            this.btnDefaultIntervalXaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDefaultIntervalXaxis.FlatAppearance.BorderSize = 0;
            this.btnDefaultIntervalXaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDefaultIntervalXaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnDefaultIntervalXaxis.ForeColor = System.Drawing.Color.White;
            this.btnDefaultIntervalXaxis.Location = new System.Drawing.Point(362, 64);
            this.btnDefaultIntervalXaxis.Name = "btnDefaultIntervalXaxis";
            this.btnDefaultIntervalXaxis.Size = new System.Drawing.Size(57, 25);
            this.btnDefaultIntervalXaxis.SubTag = null;
            this.btnDefaultIntervalXaxis.TabIndex = 122;
            this.btnDefaultIntervalXaxis.TabStop = false;
            this.btnDefaultIntervalXaxis.Text = "Default";
            this.btnDefaultIntervalXaxis.UseVisualStyleBackColor = false;
            this.btnDefaultIntervalXaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetIntervalAxis_MouseUp);

            this.btnDefaultTitleXaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDefaultTitleXaxis.FlatAppearance.BorderSize = 0;
            this.btnDefaultTitleXaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDefaultTitleXaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnDefaultTitleXaxis.ForeColor = System.Drawing.Color.White;
            this.btnDefaultTitleXaxis.Location = new System.Drawing.Point(362, 36);
            this.btnDefaultTitleXaxis.Name = "btnDefaultTitleXaxis";
            this.btnDefaultTitleXaxis.Size = new System.Drawing.Size(57, 25);
            this.btnDefaultTitleXaxis.SubTag = null;
            this.btnDefaultTitleXaxis.TabIndex = 121;
            this.btnDefaultTitleXaxis.TabStop = false;
            this.btnDefaultTitleXaxis.Text = "Default";
            this.btnDefaultTitleXaxis.UseVisualStyleBackColor = false;
            this.btnDefaultTitleXaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDefaultTitleAxis_MouseUp);

            this.btnSetFontXaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetFontXaxis.FlatAppearance.BorderSize = 0;
            this.btnSetFontXaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetFontXaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetFontXaxis.ForeColor = System.Drawing.Color.White;
            this.btnSetFontXaxis.Location = new System.Drawing.Point(310, 36);
            this.btnSetFontXaxis.Name = "btnSetFontXaxis";
            this.btnSetFontXaxis.Size = new System.Drawing.Size(50, 25);
            this.btnSetFontXaxis.SubTag = null;
            this.btnSetFontXaxis.TabIndex = 120;
            this.btnSetFontXaxis.TabStop = false;
            this.btnSetFontXaxis.Text = "Font";
            this.btnSetFontXaxis.UseVisualStyleBackColor = false;
            this.btnSetFontXaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetFont_MouseUp);

            this.chkXAxisGridColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.chkXAxisGridColor.FlatAppearance.BorderSize = 0;
            this.chkXAxisGridColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkXAxisGridColor.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.chkXAxisGridColor.ForeColor = System.Drawing.Color.White;
            this.chkXAxisGridColor.Location = new System.Drawing.Point(258, 148);
            this.chkXAxisGridColor.Name = "chkXAxisGridColor";
            this.chkXAxisGridColor.Size = new System.Drawing.Size(50, 25);
            this.chkXAxisGridColor.SubTag = null;
            this.chkXAxisGridColor.TabIndex = 119;
            this.chkXAxisGridColor.TabStop = false;
            this.chkXAxisGridColor.Text = "Set";
            this.chkXAxisGridColor.UseVisualStyleBackColor = false;
            this.chkXAxisGridColor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkAxisGridColor_MouseUp);

            this.btnSetMaxXaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetMaxXaxis.FlatAppearance.BorderSize = 0;
            this.btnSetMaxXaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetMaxXaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetMaxXaxis.ForeColor = System.Drawing.Color.White;
            this.btnSetMaxXaxis.Location = new System.Drawing.Point(258, 120);
            this.btnSetMaxXaxis.Name = "btnSetMaxXaxis";
            this.btnSetMaxXaxis.Size = new System.Drawing.Size(50, 25);
            this.btnSetMaxXaxis.SubTag = null;
            this.btnSetMaxXaxis.TabIndex = 118;
            this.btnSetMaxXaxis.TabStop = false;
            this.btnSetMaxXaxis.Text = "Set";
            this.btnSetMaxXaxis.UseVisualStyleBackColor = false;
            this.btnSetMaxXaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetMinMaxAxis_MouseUp);

            this.btnSetMinXaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetMinXaxis.FlatAppearance.BorderSize = 0;
            this.btnSetMinXaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetMinXaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetMinXaxis.ForeColor = System.Drawing.Color.White;
            this.btnSetMinXaxis.Location = new System.Drawing.Point(258, 92);
            this.btnSetMinXaxis.Name = "btnSetMinXaxis";
            this.btnSetMinXaxis.Size = new System.Drawing.Size(50, 25);
            this.btnSetMinXaxis.SubTag = null;
            this.btnSetMinXaxis.TabIndex = 117;
            this.btnSetMinXaxis.TabStop = false;
            this.btnSetMinXaxis.Text = "Set";
            this.btnSetMinXaxis.UseVisualStyleBackColor = false;
            this.btnSetMinXaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetMinMaxAxis_MouseUp);

            this.btnSetIntervalXaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetIntervalXaxis.FlatAppearance.BorderSize = 0;
            this.btnSetIntervalXaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetIntervalXaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetIntervalXaxis.ForeColor = System.Drawing.Color.White;
            this.btnSetIntervalXaxis.Location = new System.Drawing.Point(258, 64);
            this.btnSetIntervalXaxis.Name = "btnSetIntervalXaxis";
            this.btnSetIntervalXaxis.Size = new System.Drawing.Size(50, 25);
            this.btnSetIntervalXaxis.SubTag = null;
            this.btnSetIntervalXaxis.TabIndex = 102;
            this.btnSetIntervalXaxis.TabStop = false;
            this.btnSetIntervalXaxis.Text = "Set";
            this.btnSetIntervalXaxis.UseVisualStyleBackColor = false;
            this.btnSetIntervalXaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetIntervalAxis_MouseUp);

            this.XaxisColor.BackColor = System.Drawing.Color.Yellow;
            this.XaxisColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.XaxisColor.ForeColor = System.Drawing.Color.Yellow;
            this.XaxisColor.Location = new System.Drawing.Point(211, 148);
            this.XaxisColor.Name = "XaxisColor";
            this.XaxisColor.Size = new System.Drawing.Size(42, 25);
            this.XaxisColor.TabIndex = 116;
            this.XaxisColor.UseVisualStyleBackColor = false;

            this.btnSetTitleXaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetTitleXaxis.FlatAppearance.BorderSize = 0;
            this.btnSetTitleXaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetTitleXaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetTitleXaxis.ForeColor = System.Drawing.Color.White;
            this.btnSetTitleXaxis.Location = new System.Drawing.Point(258, 36);
            this.btnSetTitleXaxis.Name = "btnSetTitleXaxis";
            this.btnSetTitleXaxis.Size = new System.Drawing.Size(50, 25);
            this.btnSetTitleXaxis.SubTag = null;
            this.btnSetTitleXaxis.TabIndex = 101;
            this.btnSetTitleXaxis.TabStop = false;
            this.btnSetTitleXaxis.Text = "Set";
            this.btnSetTitleXaxis.UseVisualStyleBackColor = false;
            this.btnSetTitleXaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetTitleChart_MouseUp);

            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(7, 152);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(33, 17);
            this.label27.TabIndex = 115;
            this.label27.Text = "Grid";

            this.btnXaxisType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnXaxisType.FlatAppearance.BorderSize = 0;
            this.btnXaxisType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXaxisType.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnXaxisType.ForeColor = System.Drawing.Color.White;
            this.btnXaxisType.Location = new System.Drawing.Point(258, 8);
            this.btnXaxisType.Name = "btnXaxisType";
            this.btnXaxisType.Size = new System.Drawing.Size(50, 25);
            this.btnXaxisType.SubTag = null;
            this.btnXaxisType.TabIndex = 100;
            this.btnXaxisType.TabStop = false;
            this.btnXaxisType.Text = "Set";
            this.btnXaxisType.UseVisualStyleBackColor = false;
            this.btnXaxisType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnXaxisType_MouseUp);

            this.chkXAxisGridOff.AutoSize = true;
            this.chkXAxisGridOff.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkXAxisGridOff.ForeColor = System.Drawing.Color.Black;
            this.chkXAxisGridOff.Location = new System.Drawing.Point(122, 150);
            this.chkXAxisGridOff.Name = "chkXAxisGridOff";
            this.chkXAxisGridOff.Size = new System.Drawing.Size(48, 21);
            this.chkXAxisGridOff.TabIndex = 114;
            this.chkXAxisGridOff.Text = "OFF";
            this.chkXAxisGridOff.UseMnemonic = false;
            this.chkXAxisGridOff.UseVisualStyleBackColor = true;
            this.chkXAxisGridOff.CheckedChanged += new System.EventHandler(this.chkXAxisGrid_CheckedChanged);

            this.chkXAxisGridOn.AutoSize = true;
            this.chkXAxisGridOn.Checked = true;
            this.chkXAxisGridOn.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkXAxisGridOn.ForeColor = System.Drawing.Color.Black;
            this.chkXAxisGridOn.Location = new System.Drawing.Point(71, 150);
            this.chkXAxisGridOn.Name = "chkXAxisGridOn";
            this.chkXAxisGridOn.Size = new System.Drawing.Size(46, 21);
            this.chkXAxisGridOn.TabIndex = 113;
            this.chkXAxisGridOn.TabStop = true;
            this.chkXAxisGridOn.Text = "ON";
            this.chkXAxisGridOn.UseVisualStyleBackColor = true;
            this.chkXAxisGridOn.CheckedChanged += new System.EventHandler(this.chkXAxisGrid_CheckedChanged);

            this.txtSetIntervalXaxis.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.txtSetIntervalXaxis.Location = new System.Drawing.Point(64, 65);
            this.txtSetIntervalXaxis.Name = "txtSetIntervalXaxis";
            this.txtSetIntervalXaxis.Size = new System.Drawing.Size(189, 24);
            this.txtSetIntervalXaxis.TabIndex = 112;

            this.cmbWellGraphXAxis.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.cmbWellGraphXAxis.FormatString = "N0";
            this.cmbWellGraphXAxis.FormattingEnabled = true;
            this.cmbWellGraphXAxis.Location = new System.Drawing.Point(64, 9);
            this.cmbWellGraphXAxis.Name = "cmbWellGraphXAxis";
            this.cmbWellGraphXAxis.Size = new System.Drawing.Size(189, 23);
            this.cmbWellGraphXAxis.TabIndex = 111;

            this.txtSetMaxXaxis.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.txtSetMaxXaxis.Location = new System.Drawing.Point(64, 121);
            this.txtSetMaxXaxis.Name = "txtSetMaxXaxis";
            this.txtSetMaxXaxis.Size = new System.Drawing.Size(189, 24);
            this.txtSetMaxXaxis.TabIndex = 110;

            this.txtSetMinXaxis.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.txtSetMinXaxis.Location = new System.Drawing.Point(64, 93);
            this.txtSetMinXaxis.Name = "txtSetMinXaxis";
            this.txtSetMinXaxis.Size = new System.Drawing.Size(189, 24);
            this.txtSetMinXaxis.TabIndex = 109;

            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(8, 124);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(33, 17);
            this.label16.TabIndex = 108;
            this.label16.Text = "Max";

            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(8, 96);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(30, 17);
            this.label17.TabIndex = 107;
            this.label17.Text = "Min";

            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(8, 68);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 17);
            this.label8.TabIndex = 106;
            this.label8.Text = "Interval";

            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(8, 12);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 17);
            this.label13.TabIndex = 105;
            this.label13.Text = "Type";

            this.txtTitleXaxis.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.txtTitleXaxis.Location = new System.Drawing.Point(64, 36);
            this.txtTitleXaxis.Name = "txtTitleXaxis";
            this.txtTitleXaxis.Size = new System.Drawing.Size(189, 24);
            this.txtTitleXaxis.TabIndex = 104;

            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(8, 40);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(32, 17);
            this.label18.TabIndex = 103;
            this.label18.Text = "Title";
            //
            // tabPage4
            //
            this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage4.Controls.Add(this.btnSetMaxYaxisDefault);
            this.tabPage4.Controls.Add(this.btnSetMinYaxisDefault);
            this.tabPage4.Controls.Add(this.btnDefaultIntervalYaxis);
            this.tabPage4.Controls.Add(this.btnDefaultTitleYaxis);
            this.tabPage4.Controls.Add(this.btnSetFontYaxis);
            this.tabPage4.Controls.Add(this.chkYAxisGridColor);
            this.tabPage4.Controls.Add(this.btnSetMaxYaxis);
            this.tabPage4.Controls.Add(this.btnSetMinYaxis);
            this.tabPage4.Controls.Add(this.btnSetIntervalYaxis);
            this.tabPage4.Controls.Add(this.btnSetTitleYaxis);
            this.tabPage4.Controls.Add(this.btnYaxisType);
            this.tabPage4.Controls.Add(this.panel24);
            this.tabPage4.Controls.Add(this.label28);
            this.tabPage4.Controls.Add(this.YaxisColor);
            this.tabPage4.Controls.Add(this.label29);
            this.tabPage4.Controls.Add(this.chkYAxisGridOff);
            this.tabPage4.Controls.Add(this.chkYAxisGridOn);
            this.tabPage4.Controls.Add(this.txtSetIntervalYaxis);
            this.tabPage4.Controls.Add(this.cmbWellGraphUnitType);
            this.tabPage4.Controls.Add(this.txtSetMaxYaxis);
            this.tabPage4.Controls.Add(this.txtSetMinYaxis);
            this.tabPage4.Controls.Add(this.label22);
            this.tabPage4.Controls.Add(this.label23);
            this.tabPage4.Controls.Add(this.label25);
            this.tabPage4.Controls.Add(this.label26);
            this.tabPage4.Controls.Add(this.txtTitleYaxis);
            this.tabPage4.Controls.Add(this.label24);
            this.tabPage4.Location = new System.Drawing.Point(4, 27);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(422, 192);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "  Y Axis  ";

            this.btnSetMaxYaxisDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetMaxYaxisDefault.FlatAppearance.BorderSize = 0;
            this.btnSetMaxYaxisDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetMaxYaxisDefault.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetMaxYaxisDefault.ForeColor = System.Drawing.Color.White;
            this.btnSetMaxYaxisDefault.Location = new System.Drawing.Point(365, 108);
            this.btnSetMaxYaxisDefault.Name = "btnSetMaxYaxisDefault";
            this.btnSetMaxYaxisDefault.Size = new System.Drawing.Size(57, 25);
            this.btnSetMaxYaxisDefault.SubTag = null;
            this.btnSetMaxYaxisDefault.TabIndex = 141;
            this.btnSetMaxYaxisDefault.TabStop = false;
            this.btnSetMaxYaxisDefault.Text = "Default";
            this.btnSetMaxYaxisDefault.UseVisualStyleBackColor = false;
            this.btnSetMaxYaxisDefault.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetMinMaxAxis_MouseUp);

            this.btnSetMinYaxisDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetMinYaxisDefault.FlatAppearance.BorderSize = 0;
            this.btnSetMinYaxisDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetMinYaxisDefault.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetMinYaxisDefault.ForeColor = System.Drawing.Color.White;
            this.btnSetMinYaxisDefault.Location = new System.Drawing.Point(365, 82);
            this.btnSetMinYaxisDefault.Name = "btnSetMinYaxisDefault";
            this.btnSetMinYaxisDefault.Size = new System.Drawing.Size(57, 25);
            this.btnSetMinYaxisDefault.SubTag = null;
            this.btnSetMinYaxisDefault.TabIndex = 140;
            this.btnSetMinYaxisDefault.TabStop = false;
            this.btnSetMinYaxisDefault.Text = "Default";
            this.btnSetMinYaxisDefault.UseVisualStyleBackColor = false;
            this.btnSetMinYaxisDefault.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetMinMaxAxis_MouseUp);

            this.btnDefaultIntervalYaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDefaultIntervalYaxis.FlatAppearance.BorderSize = 0;
            this.btnDefaultIntervalYaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDefaultIntervalYaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnDefaultIntervalYaxis.ForeColor = System.Drawing.Color.White;
            this.btnDefaultIntervalYaxis.Location = new System.Drawing.Point(365, 56);
            this.btnDefaultIntervalYaxis.Name = "btnDefaultIntervalYaxis";
            this.btnDefaultIntervalYaxis.Size = new System.Drawing.Size(57, 25);
            this.btnDefaultIntervalYaxis.SubTag = null;
            this.btnDefaultIntervalYaxis.TabIndex = 139;
            this.btnDefaultIntervalYaxis.TabStop = false;
            this.btnDefaultIntervalYaxis.Text = "Default";
            this.btnDefaultIntervalYaxis.UseVisualStyleBackColor = false;
            this.btnDefaultIntervalYaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetIntervalAxis_MouseUp);

            this.btnDefaultTitleYaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDefaultTitleYaxis.FlatAppearance.BorderSize = 0;
            this.btnDefaultTitleYaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDefaultTitleYaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnDefaultTitleYaxis.ForeColor = System.Drawing.Color.White;
            this.btnDefaultTitleYaxis.Location = new System.Drawing.Point(365, 30);
            this.btnDefaultTitleYaxis.Name = "btnDefaultTitleYaxis";
            this.btnDefaultTitleYaxis.Size = new System.Drawing.Size(57, 25);
            this.btnDefaultTitleYaxis.SubTag = null;
            this.btnDefaultTitleYaxis.TabIndex = 138;
            this.btnDefaultTitleYaxis.TabStop = false;
            this.btnDefaultTitleYaxis.Text = "Default";
            this.btnDefaultTitleYaxis.UseVisualStyleBackColor = false;
            this.btnDefaultTitleYaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDefaultTitleAxis_MouseUp);

            this.btnSetFontYaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetFontYaxis.FlatAppearance.BorderSize = 0;
            this.btnSetFontYaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetFontYaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetFontYaxis.ForeColor = System.Drawing.Color.White;
            this.btnSetFontYaxis.Location = new System.Drawing.Point(312, 30);
            this.btnSetFontYaxis.Name = "btnSetFontYaxis";
            this.btnSetFontYaxis.Size = new System.Drawing.Size(50, 25);
            this.btnSetFontYaxis.SubTag = null;
            this.btnSetFontYaxis.TabIndex = 137;
            this.btnSetFontYaxis.TabStop = false;
            this.btnSetFontYaxis.Text = "Font";
            this.btnSetFontYaxis.UseVisualStyleBackColor = false;
            this.btnSetFontYaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetFont_MouseUp);

            this.chkYAxisGridColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.chkYAxisGridColor.FlatAppearance.BorderSize = 0;
            this.chkYAxisGridColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkYAxisGridColor.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.chkYAxisGridColor.ForeColor = System.Drawing.Color.White;
            this.chkYAxisGridColor.Location = new System.Drawing.Point(259, 134);
            this.chkYAxisGridColor.Name = "chkYAxisGridColor";
            this.chkYAxisGridColor.Size = new System.Drawing.Size(50, 25);
            this.chkYAxisGridColor.SubTag = null;
            this.chkYAxisGridColor.TabIndex = 136;
            this.chkYAxisGridColor.TabStop = false;
            this.chkYAxisGridColor.Text = "Set";
            this.chkYAxisGridColor.UseVisualStyleBackColor = false;
            this.chkYAxisGridColor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkAxisGridColor_MouseUp);

            this.btnSetMaxYaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetMaxYaxis.FlatAppearance.BorderSize = 0;
            this.btnSetMaxYaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetMaxYaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetMaxYaxis.ForeColor = System.Drawing.Color.White;
            this.btnSetMaxYaxis.Location = new System.Drawing.Point(259, 108);
            this.btnSetMaxYaxis.Name = "btnSetMaxYaxis";
            this.btnSetMaxYaxis.Size = new System.Drawing.Size(50, 25);
            this.btnSetMaxYaxis.SubTag = null;
            this.btnSetMaxYaxis.TabIndex = 135;
            this.btnSetMaxYaxis.TabStop = false;
            this.btnSetMaxYaxis.Text = "Set";
            this.btnSetMaxYaxis.UseVisualStyleBackColor = false;
            this.btnSetMaxYaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetMinMaxAxis_MouseUp);

            this.btnSetMinYaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetMinYaxis.FlatAppearance.BorderSize = 0;
            this.btnSetMinYaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetMinYaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetMinYaxis.ForeColor = System.Drawing.Color.White;
            this.btnSetMinYaxis.Location = new System.Drawing.Point(259, 82);
            this.btnSetMinYaxis.Name = "btnSetMinYaxis";
            this.btnSetMinYaxis.Size = new System.Drawing.Size(50, 25);
            this.btnSetMinYaxis.SubTag = null;
            this.btnSetMinYaxis.TabIndex = 134;
            this.btnSetMinYaxis.TabStop = false;
            this.btnSetMinYaxis.Text = "Set";
            this.btnSetMinYaxis.UseVisualStyleBackColor = false;
            this.btnSetMinYaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetMinMaxAxis_MouseUp);

            this.btnSetIntervalYaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetIntervalYaxis.FlatAppearance.BorderSize = 0;
            this.btnSetIntervalYaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetIntervalYaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetIntervalYaxis.ForeColor = System.Drawing.Color.White;
            this.btnSetIntervalYaxis.Location = new System.Drawing.Point(259, 56);
            this.btnSetIntervalYaxis.Name = "btnSetIntervalYaxis";
            this.btnSetIntervalYaxis.Size = new System.Drawing.Size(50, 25);
            this.btnSetIntervalYaxis.SubTag = null;
            this.btnSetIntervalYaxis.TabIndex = 133;
            this.btnSetIntervalYaxis.TabStop = false;
            this.btnSetIntervalYaxis.Text = "Set";
            this.btnSetIntervalYaxis.UseVisualStyleBackColor = false;
            this.btnSetIntervalYaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetIntervalAxis_MouseUp);

            this.btnSetTitleYaxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSetTitleYaxis.FlatAppearance.BorderSize = 0;
            this.btnSetTitleYaxis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetTitleYaxis.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnSetTitleYaxis.ForeColor = System.Drawing.Color.White;
            this.btnSetTitleYaxis.Location = new System.Drawing.Point(259, 30);
            this.btnSetTitleYaxis.Name = "btnSetTitleYaxis";
            this.btnSetTitleYaxis.Size = new System.Drawing.Size(50, 25);
            this.btnSetTitleYaxis.SubTag = null;
            this.btnSetTitleYaxis.TabIndex = 132;
            this.btnSetTitleYaxis.TabStop = false;
            this.btnSetTitleYaxis.Text = "Set";
            this.btnSetTitleYaxis.UseVisualStyleBackColor = false;
            this.btnSetTitleYaxis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSetTitleChart_MouseUp);

            this.btnYaxisType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnYaxisType.FlatAppearance.BorderSize = 0;
            this.btnYaxisType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnYaxisType.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.btnYaxisType.ForeColor = System.Drawing.Color.White;
            this.btnYaxisType.Location = new System.Drawing.Point(259, 4);
            this.btnYaxisType.Name = "btnYaxisType";
            this.btnYaxisType.Size = new System.Drawing.Size(50, 25);
            this.btnYaxisType.SubTag = null;
            this.btnYaxisType.TabIndex = 131;
            this.btnYaxisType.TabStop = false;
            this.btnYaxisType.Text = "Set";
            this.btnYaxisType.UseVisualStyleBackColor = false;
            this.btnYaxisType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnYaxisType_MouseUp);

            this.panel24.Controls.Add(this.chkYAxisExponentOn);
            this.panel24.Controls.Add(this.chkYAxisExponentOff);
            this.panel24.ForeColor = System.Drawing.Color.Black;
            this.panel24.Location = new System.Drawing.Point(67, 158);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(107, 23);
            this.panel24.TabIndex = 130;

            this.chkYAxisExponentOn.AutoSize = true;
            this.chkYAxisExponentOn.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkYAxisExponentOn.ForeColor = System.Drawing.Color.Black;
            this.chkYAxisExponentOn.Location = new System.Drawing.Point(3, 3);
            this.chkYAxisExponentOn.Name = "chkYAxisExponentOn";
            this.chkYAxisExponentOn.Size = new System.Drawing.Size(46, 21);
            this.chkYAxisExponentOn.TabIndex = 82;
            this.chkYAxisExponentOn.Text = "ON";
            this.chkYAxisExponentOn.UseVisualStyleBackColor = true;
            this.chkYAxisExponentOn.CheckedChanged += new System.EventHandler(this.chkYAxisExponent_CheckedChanged);

            this.chkYAxisExponentOff.AutoSize = true;
            this.chkYAxisExponentOff.Checked = true;
            this.chkYAxisExponentOff.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkYAxisExponentOff.ForeColor = System.Drawing.Color.Black;
            this.chkYAxisExponentOff.Location = new System.Drawing.Point(57, 3);
            this.chkYAxisExponentOff.Name = "chkYAxisExponentOff";
            this.chkYAxisExponentOff.Size = new System.Drawing.Size(48, 21);
            this.chkYAxisExponentOff.TabIndex = 83;
            this.chkYAxisExponentOff.TabStop = true;
            this.chkYAxisExponentOff.Text = "OFF";
            this.chkYAxisExponentOff.UseMnemonic = false;
            this.chkYAxisExponentOff.UseVisualStyleBackColor = true;
            this.chkYAxisExponentOff.CheckedChanged += new System.EventHandler(this.chkYAxisExponent_CheckedChanged);

            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(5, 162);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(62, 17);
            this.label28.TabIndex = 129;
            this.label28.Text = "Exponent";

            this.YaxisColor.BackColor = System.Drawing.Color.Yellow;
            this.YaxisColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.YaxisColor.ForeColor = System.Drawing.Color.Yellow;
            this.YaxisColor.Location = new System.Drawing.Point(213, 135);
            this.YaxisColor.Name = "YaxisColor";
            this.YaxisColor.Size = new System.Drawing.Size(42, 25);
            this.YaxisColor.TabIndex = 128;
            this.YaxisColor.UseVisualStyleBackColor = false;

            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(5, 138);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(33, 17);
            this.label29.TabIndex = 127;
            this.label29.Text = "Grid";

            this.chkYAxisGridOff.AutoSize = true;
            this.chkYAxisGridOff.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkYAxisGridOff.ForeColor = System.Drawing.Color.Black;
            this.chkYAxisGridOff.Location = new System.Drawing.Point(124, 137);
            this.chkYAxisGridOff.Name = "chkYAxisGridOff";
            this.chkYAxisGridOff.Size = new System.Drawing.Size(48, 21);
            this.chkYAxisGridOff.TabIndex = 126;
            this.chkYAxisGridOff.Text = "OFF";
            this.chkYAxisGridOff.UseMnemonic = false;
            this.chkYAxisGridOff.UseVisualStyleBackColor = true;
            this.chkYAxisGridOff.CheckedChanged += new System.EventHandler(this.chkXAxisGrid_CheckedChanged);

            this.chkYAxisGridOn.AutoSize = true;
            this.chkYAxisGridOn.Checked = true;
            this.chkYAxisGridOn.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkYAxisGridOn.ForeColor = System.Drawing.Color.Black;
            this.chkYAxisGridOn.Location = new System.Drawing.Point(70, 137);
            this.chkYAxisGridOn.Name = "chkYAxisGridOn";
            this.chkYAxisGridOn.Size = new System.Drawing.Size(46, 21);
            this.chkYAxisGridOn.TabIndex = 125;
            this.chkYAxisGridOn.TabStop = true;
            this.chkYAxisGridOn.Text = "ON";
            this.chkYAxisGridOn.UseVisualStyleBackColor = true;
            this.chkYAxisGridOn.CheckedChanged += new System.EventHandler(this.chkXAxisGrid_CheckedChanged);

            this.txtSetIntervalYaxis.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtSetIntervalYaxis.ForeColor = System.Drawing.Color.Black;
            this.txtSetIntervalYaxis.Location = new System.Drawing.Point(66, 57);
            this.txtSetIntervalYaxis.Name = "txtSetIntervalYaxis";
            this.txtSetIntervalYaxis.Size = new System.Drawing.Size(189, 25);
            this.txtSetIntervalYaxis.TabIndex = 124;

            this.cmbWellGraphUnitType.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cmbWellGraphUnitType.ForeColor = System.Drawing.Color.Black;
            this.cmbWellGraphUnitType.FormatString = "N0";
            this.cmbWellGraphUnitType.FormattingEnabled = true;
            this.cmbWellGraphUnitType.Location = new System.Drawing.Point(66, 5);
            this.cmbWellGraphUnitType.Name = "cmbWellGraphUnitType";
            this.cmbWellGraphUnitType.Size = new System.Drawing.Size(189, 25);
            this.cmbWellGraphUnitType.TabIndex = 123;

            this.txtSetMaxYaxis.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtSetMaxYaxis.ForeColor = System.Drawing.Color.Black;
            this.txtSetMaxYaxis.Location = new System.Drawing.Point(66, 109);
            this.txtSetMaxYaxis.Name = "txtSetMaxYaxis";
            this.txtSetMaxYaxis.Size = new System.Drawing.Size(189, 25);
            this.txtSetMaxYaxis.TabIndex = 122;

            this.txtSetMinYaxis.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtSetMinYaxis.ForeColor = System.Drawing.Color.Black;
            this.txtSetMinYaxis.Location = new System.Drawing.Point(66, 83);
            this.txtSetMinYaxis.Name = "txtSetMinYaxis";
            this.txtSetMinYaxis.Size = new System.Drawing.Size(189, 25);
            this.txtSetMinYaxis.TabIndex = 121;

            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(6, 111);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(33, 17);
            this.label22.TabIndex = 120;
            this.label22.Text = "Max";

            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(6, 85);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(30, 17);
            this.label23.TabIndex = 119;
            this.label23.Text = "Min";

            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(6, 59);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(50, 17);
            this.label25.TabIndex = 118;
            this.label25.Text = "Interval";

            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(6, 33);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(32, 17);
            this.label26.TabIndex = 116;
            this.label26.Text = "Title";

            this.txtTitleYaxis.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtTitleYaxis.ForeColor = System.Drawing.Color.Black;
            this.txtTitleYaxis.Location = new System.Drawing.Point(66, 31);
            this.txtTitleYaxis.Name = "txtTitleYaxis";
            this.txtTitleYaxis.Size = new System.Drawing.Size(189, 25);
            this.txtTitleYaxis.TabIndex = 115;

            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(6, 7);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(35, 17);
            this.label24.TabIndex = 117;
            this.label24.Text = "Type";
            //
            // tabPage2
            //
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage2.Controls.Add(this.btnWellGraphApply);
            this.tabPage2.Controls.Add(this.btnChanegeLabel);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.txtLegend);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(438, 359);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "  Edit Positions  ";

            this.btnWellGraphApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnWellGraphApply.FlatAppearance.BorderSize = 0;
            this.btnWellGraphApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWellGraphApply.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnWellGraphApply.ForeColor = System.Drawing.Color.White;
            this.btnWellGraphApply.Location = new System.Drawing.Point(313, 313);
            this.btnWellGraphApply.Name = "btnWellGraphApply";
            this.btnWellGraphApply.Size = new System.Drawing.Size(108, 28);
            this.btnWellGraphApply.SubTag = null;
            this.btnWellGraphApply.TabIndex = 62;
            this.btnWellGraphApply.Text = "Apply";
            this.btnWellGraphApply.UseVisualStyleBackColor = false;
            this.btnWellGraphApply.Visible = false;
            this.btnWellGraphApply.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnWellGraphApply_MouseUp);

            this.btnChanegeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnChanegeLabel.FlatAppearance.BorderSize = 0;
            this.btnChanegeLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChanegeLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnChanegeLabel.ForeColor = System.Drawing.Color.White;
            this.btnChanegeLabel.Location = new System.Drawing.Point(313, 94);
            this.btnChanegeLabel.Name = "btnChanegeLabel";
            this.btnChanegeLabel.Size = new System.Drawing.Size(108, 28);
            this.btnChanegeLabel.SubTag = null;
            this.btnChanegeLabel.TabIndex = 61;
            this.btnChanegeLabel.Text = "Change";
            this.btnChanegeLabel.UseVisualStyleBackColor = false;
            this.btnChanegeLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnChanegeLabel_MouseUp);

            this.label9.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.label9.Location = new System.Drawing.Point(10, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(421, 40);
            this.label9.TabIndex = 29;
            this.label9.Text = "You can change the legend of the current position. Use the controls below to make changes.";

            this.txtLegend.Location = new System.Drawing.Point(12, 53);
            this.txtLegend.Name = "txtLegend";
            this.txtLegend.Size = new System.Drawing.Size(409, 29);
            this.txtLegend.TabIndex = 28;

            this.label10.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.label10.Location = new System.Drawing.Point(10, 276);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(421, 34);
            this.label10.TabIndex = 27;
            this.label10.Text = "Press the button below to apply the changed graph to the result.";
            this.label10.Visible = false;

            this.tableLayoutPanel5.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.tableLayoutPanel5.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.panel19, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.WellChart, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(808, 652);
            this.tableLayoutPanel5.TabIndex = 80;

            this.panel19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel19.Controls.Add(this.panel20);
            this.panel19.Controls.Add(this.panel21);
            this.panel19.Controls.Add(this.btnSelectAll);
            this.panel19.Controls.Add(this.btnDeselectAll);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel19.ForeColor = System.Drawing.Color.Black;
            this.panel19.Location = new System.Drawing.Point(4, 544);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(800, 40);
            this.panel19.TabIndex = 46;

            this.panel20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel20.Controls.Add(this.chkValueLabelOFF);
            this.panel20.Controls.Add(this.label20);
            this.panel20.Controls.Add(this.chkValueLabelON);
            this.panel20.Location = new System.Drawing.Point(285, 4);
            this.panel20.Margin = new System.Windows.Forms.Padding(1);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(238, 31);
            this.panel20.TabIndex = 61;
            this.panel20.Visible = false;

            this.chkValueLabelOFF.AutoSize = true;
            this.chkValueLabelOFF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkValueLabelOFF.Checked = true;
            this.chkValueLabelOFF.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.chkValueLabelOFF.ForeColor = System.Drawing.Color.Black;
            this.chkValueLabelOFF.Location = new System.Drawing.Point(153, 6);
            this.chkValueLabelOFF.Name = "chkValueLabelOFF";
            this.chkValueLabelOFF.Size = new System.Drawing.Size(46, 19);
            this.chkValueLabelOFF.TabIndex = 39;
            this.chkValueLabelOFF.TabStop = true;
        }
    }
}

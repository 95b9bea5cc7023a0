/*
 * Sets layout, colours, fonts and event handlers for the chart, results grid, image-overlay and
 * export controls.
 */
namespace MapEditor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class FormDataView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only assigns properties, so every referenced control field must already be constructed
        /// before this runs.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.chkValueLabelOFF.Text = "OFF";
            this.chkValueLabelOFF.UseMnemonic = false;
            this.chkValueLabelOFF.UseVisualStyleBackColor = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label20.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(4, 5);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(85, 20);
            this.label20.TabIndex = 38;
            this.label20.Text = "Show Value";
            // 
            // chkValueLabelON
            // 
            this.chkValueLabelON.AutoSize = true;
            this.chkValueLabelON.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkValueLabelON.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.chkValueLabelON.ForeColor = System.Drawing.Color.Black;
            this.chkValueLabelON.Location = new System.Drawing.Point(99, 6);
            this.chkValueLabelON.Name = "chkValueLabelON";
            this.chkValueLabelON.Size = new System.Drawing.Size(43, 19);
            this.chkValueLabelON.TabIndex = 37;
            this.chkValueLabelON.Text = "ON";
            this.chkValueLabelON.UseVisualStyleBackColor = false;
            // 
            // panel21
            // 
            this.panel21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel21.Controls.Add(this.label21);
            this.panel21.Controls.Add(this.chkLegendOFF);
            this.panel21.Controls.Add(this.chkLegendON);
            this.panel21.Location = new System.Drawing.Point(555, 5);
            this.panel21.Margin = new System.Windows.Forms.Padding(1);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(238, 31);
            this.panel21.TabIndex = 62;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(3, 5);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(98, 20);
            this.label21.TabIndex = 41;
            this.label21.Text = "Show Legend";
            // 
            // chkLegendOFF
            // 
            this.chkLegendOFF.AutoSize = true;
            this.chkLegendOFF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkLegendOFF.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.chkLegendOFF.ForeColor = System.Drawing.Color.Black;
            this.chkLegendOFF.Location = new System.Drawing.Point(173, 6);
            this.chkLegendOFF.Name = "chkLegendOFF";
            this.chkLegendOFF.Size = new System.Drawing.Size(46, 19);
            this.chkLegendOFF.TabIndex = 42;
            this.chkLegendOFF.Text = "OFF";
            this.chkLegendOFF.UseMnemonic = false;
            this.chkLegendOFF.UseVisualStyleBackColor = false;
            this.chkLegendOFF.CheckedChanged += new System.EventHandler(this.chkLegend_CheckedChanged);
            // 
            // chkLegendON
            // 
            this.chkLegendON.AutoSize = true;
            this.chkLegendON.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.chkLegendON.Checked = true;
            this.chkLegendON.Font = new System.Drawing.Font("Segoe UI", 8.75F);
            this.chkLegendON.ForeColor = System.Drawing.Color.Black;
            this.chkLegendON.Location = new System.Drawing.Point(120, 6);
            this.chkLegendON.Name = "chkLegendON";
            this.chkLegendON.Size = new System.Drawing.Size(43, 19);
            this.chkLegendON.TabIndex = 40;
            this.chkLegendON.TabStop = true;
            this.chkLegendON.Text = "ON";
            this.chkLegendON.UseVisualStyleBackColor = false;
            this.chkLegendON.CheckedChanged += new System.EventHandler(this.chkLegend_CheckedChanged);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSelectAll.FlatAppearance.BorderSize = 0;
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectAll.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnSelectAll.ForeColor = System.Drawing.Color.White;
            this.btnSelectAll.Location = new System.Drawing.Point(6, 5);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(108, 28);
            this.btnSelectAll.SubTag = null;
            this.btnSelectAll.TabIndex = 59;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Visible = false;
            this.btnSelectAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSelectAll_MouseUp);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnDeselectAll.FlatAppearance.BorderSize = 0;
            this.btnDeselectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeselectAll.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnDeselectAll.ForeColor = System.Drawing.Color.White;
            this.btnDeselectAll.Location = new System.Drawing.Point(116, 5);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(108, 28);
            this.btnDeselectAll.SubTag = null;
            this.btnDeselectAll.TabIndex = 60;
            this.btnDeselectAll.Text = "Deselect All";
            this.btnDeselectAll.UseVisualStyleBackColor = false;
            this.btnDeselectAll.Visible = false;
            this.btnDeselectAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDeselectAll_MouseUp_1);
            // 
            // WellChart
            // 
            this.WellChart.AllowDrop = true;
            chartArea1.Name = "ChartArea1";
            this.WellChart.ChartAreas.Add(chartArea1);
            this.WellChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WellChart.Location = new System.Drawing.Point(4, 4);
            this.WellChart.Name = "WellChart";
            this.WellChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Excel;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "Series1";
            this.WellChart.Series.Add(series1);
            this.WellChart.Size = new System.Drawing.Size(800, 533);
            this.WellChart.TabIndex = 45;
            this.WellChart.Text = "chart1";
            this.WellChart.DragEnter += new System.Windows.Forms.DragEventHandler(this.WellChart_DragEnter);
            this.WellChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WellChart_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel1.Controls.Add(this.btnExportRawData);
            this.panel1.Controls.Add(this.lblExportRawData);
            this.panel1.Controls.Add(this.btnExportGraphImage);
            this.panel1.Controls.Add(this.lblExportGraphImage);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 591);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 57);
            this.panel1.TabIndex = 1;
            // 
            // btnExportRawData
            // 
            this.btnExportRawData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportRawData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnExportRawData.FlatAppearance.BorderSize = 0;
            this.btnExportRawData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportRawData.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnExportRawData.ForeColor = System.Drawing.Color.White;
            this.btnExportRawData.Location = new System.Drawing.Point(687, 16);
            this.btnExportRawData.Name = "btnExportRawData";
            this.btnExportRawData.Size = new System.Drawing.Size(108, 28);
            this.btnExportRawData.SubTag = null;
            this.btnExportRawData.TabIndex = 65;
            this.btnExportRawData.Text = "Results";
            this.btnExportRawData.UseVisualStyleBackColor = false;
            this.btnExportRawData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ExportData_MouseDown);
            // 
            // lblExportRawData
            // 
            this.lblExportRawData.AllowDrop = true;
            this.lblExportRawData.AutoSize = true;
            this.lblExportRawData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblExportRawData.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblExportRawData.ForeColor = System.Drawing.Color.Black;
            this.lblExportRawData.Location = new System.Drawing.Point(241, 14);
            this.lblExportRawData.Name = "lblExportRawData";
            this.lblExportRawData.Size = new System.Drawing.Size(91, 20);
            this.lblExportRawData.TabIndex = 63;
            this.lblExportRawData.Text = "View Results";
            this.lblExportRawData.Visible = false;
            this.lblExportRawData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ExportData_MouseDown);
            // 
            // btnExportGraphImage
            // 
            this.btnExportGraphImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportGraphImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnExportGraphImage.FlatAppearance.BorderSize = 0;
            this.btnExportGraphImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportGraphImage.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnExportGraphImage.ForeColor = System.Drawing.Color.White;
            this.btnExportGraphImage.Location = new System.Drawing.Point(577, 16);
            this.btnExportGraphImage.Name = "btnExportGraphImage";
            this.btnExportGraphImage.Size = new System.Drawing.Size(108, 28);
            this.btnExportGraphImage.SubTag = null;
            this.btnExportGraphImage.TabIndex = 64;
            this.btnExportGraphImage.Text = "Graph";
            this.btnExportGraphImage.UseVisualStyleBackColor = false;
            this.btnExportGraphImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ExportData_MouseDown);
            // 
            // lblExportGraphImage
            // 
            this.lblExportGraphImage.AllowDrop = true;
            this.lblExportGraphImage.AutoSize = true;
            this.lblExportGraphImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblExportGraphImage.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblExportGraphImage.ForeColor = System.Drawing.Color.Black;
            this.lblExportGraphImage.Location = new System.Drawing.Point(130, 14);
            this.lblExportGraphImage.Name = "lblExportGraphImage";
            this.lblExportGraphImage.Size = new System.Drawing.Size(95, 20);
            this.lblExportGraphImage.TabIndex = 61;
            this.lblExportGraphImage.Text = "Graph Image";
            this.lblExportGraphImage.Visible = false;
            this.lblExportGraphImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ExportData_MouseDown);
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label19.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(451, 22);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(119, 17);
            this.label19.TabIndex = 62;
            this.label19.Text = "Copy to Clipboard:";
            this.label19.UseMnemonic = false;
            // 
            // tabPage11
            // 
            this.tabPage11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage11.Controls.Add(this.tableLayoutPanel3);
            this.tabPage11.Location = new System.Drawing.Point(4, 34);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(1256, 652);
            this.tabPage11.TabIndex = 2;
            this.tabPage11.Text = "  Results   ";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 448F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel10, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel11, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1250, 646);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.panel25, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.panUnit, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.panRawData, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.panRawViewType, 0, 0);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(802, 0);
            this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 4;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 215F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(448, 646);
            this.tableLayoutPanel10.TabIndex = 1;
            // 
            // panel25
            // 
            this.panel25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel25.Controls.Add(this.btnSaveImage);
            this.panel25.Controls.Add(this.picImage);
            this.panel25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel25.Location = new System.Drawing.Point(3, 314);
            this.panel25.Margin = new System.Windows.Forms.Padding(2);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(442, 329);
            this.panel25.TabIndex = 12;
            // 
            // btnSaveImage
            // 
            this.btnSaveImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSaveImage.FlatAppearance.BorderSize = 0;
            this.btnSaveImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveImage.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.btnSaveImage.ForeColor = System.Drawing.Color.White;
            this.btnSaveImage.Location = new System.Drawing.Point(29, 297);
            this.btnSaveImage.Name = "btnSaveImage";
            this.btnSaveImage.Size = new System.Drawing.Size(108, 28);
            this.btnSaveImage.SubTag = null;
            this.btnSaveImage.TabIndex = 77;
            this.btnSaveImage.Text = "Open Location";
            this.btnSaveImage.UseVisualStyleBackColor = false;
            this.btnSaveImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSaveImage_MouseUp);
            // 
            // picImage
            // 
            this.picImage.BackColor = System.Drawing.Color.White;
            this.picImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImage.Location = new System.Drawing.Point(29, 4);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(386, 291);
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // panUnit
            // 
            this.panUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panUnit.Controls.Add(this.btnRawDataUnitType);
            this.panUnit.Controls.Add(this.label11);
            this.panUnit.Controls.Add(this.cmbRawDataUnitType);
            this.panUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panUnit.Location = new System.Drawing.Point(3, 270);
            this.panUnit.Margin = new System.Windows.Forms.Padding(2);
            this.panUnit.Name = "panUnit";
            this.panUnit.Size = new System.Drawing.Size(442, 39);
            this.panUnit.TabIndex = 10;
            // 
            // btnRawDataUnitType
            // 
            this.btnRawDataUnitType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnRawDataUnitType.FlatAppearance.BorderSize = 0;
            this.btnRawDataUnitType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRawDataUnitType.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRawDataUnitType.ForeColor = System.Drawing.Color.White;
            this.btnRawDataUnitType.Location = new System.Drawing.Point(300, 5);
            this.btnRawDataUnitType.Name = "btnRawDataUnitType";
            this.btnRawDataUnitType.Size = new System.Drawing.Size(108, 28);
            this.btnRawDataUnitType.SubTag = null;
            this.btnRawDataUnitType.TabIndex = 76;
            this.btnRawDataUnitType.Text = "Set";
            this.btnRawDataUnitType.UseVisualStyleBackColor = false;
            this.btnRawDataUnitType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRawDataUnitType_MouseUp);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(9, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 20);
            this.label11.TabIndex = 55;
            this.label11.Text = "Unit Type";
            // 
            // cmbRawDataUnitType
            // 
            this.cmbRawDataUnitType.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.cmbRawDataUnitType.FormatString = "N0";
            this.cmbRawDataUnitType.FormattingEnabled = true;
            this.cmbRawDataUnitType.Location = new System.Drawing.Point(119, 6);
            this.cmbRawDataUnitType.Name = "cmbRawDataUnitType";
            this.cmbRawDataUnitType.Size = new System.Drawing.Size(175, 27);
            this.cmbRawDataUnitType.TabIndex = 75;
            // 
            // panRawData
            // 
            this.panRawData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panRawData.Controls.Add(this.btnRawBright);
            this.panRawData.Controls.Add(this.panRawDataType);
            this.panRawData.Controls.Add(this.btnRawGFP);
            this.panRawData.Controls.Add(this.btnRawRFP);
            this.panRawData.Controls.Add(this.panel15);
            this.panRawData.Controls.Add(this.btnRawDAPI);
            this.panRawData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panRawData.Location = new System.Drawing.Point(3, 54);
            this.panRawData.Margin = new System.Windows.Forms.Padding(2);
            this.panRawData.Name = "panRawData";
            this.panRawData.Size = new System.Drawing.Size(442, 211);
            this.panRawData.TabIndex = 1;
            // 
            // btnRawBright
            // 
            this.btnRawBright.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnRawBright.FlatAppearance.BorderSize = 0;
            this.btnRawBright.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRawBright.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRawBright.ForeColor = System.Drawing.Color.White;
            this.btnRawBright.Location = new System.Drawing.Point(3, 177);
            this.btnRawBright.Name = "btnRawBright";
            this.btnRawBright.Size = new System.Drawing.Size(108, 28);
            this.btnRawBright.SubTag = null;
            this.btnRawBright.TabIndex = 24;
            this.btnRawBright.TabStop = false;
            this.btnRawBright.Text = "BRIGHT";
            this.btnRawBright.UseVisualStyleBackColor = false;
            this.btnRawBright.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRawChannel_MouseUp);
            // 
            // panRawDataType
            // 
            this.panRawDataType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panRawDataType.Controls.Add(this.label15);
            this.panRawDataType.Controls.Add(this.chkRawDataMean);
            this.panRawDataType.Controls.Add(this.chkRawDataDeviation);
            this.panRawDataType.Controls.Add(this.chkRawDataMedian);
            this.panRawDataType.Controls.Add(this.chkRawDataError);
            this.panRawDataType.Location = new System.Drawing.Point(2, 95);
            this.panRawDataType.Margin = new System.Windows.Forms.Padding(1);
            this.panRawDataType.Name = "panRawDataType";
            this.panRawDataType.Size = new System.Drawing.Size(446, 62);
            this.panRawDataType.TabIndex = 11;
            this.panRawDataType.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label15.Location = new System.Drawing.Point(9, 8);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(76, 20);
            this.label15.TabIndex = 79;
            this.label15.Text = "Data Type";
            this.label15.Visible = false;
            // 
            // chkRawDataMean
            // 
            this.chkRawDataMean.AutoSize = true;
            this.chkRawDataMean.Checked = true;
            this.chkRawDataMean.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkRawDataMean.Location = new System.Drawing.Point(119, 7);
            this.chkRawDataMean.Name = "chkRawDataMean";
            this.chkRawDataMean.Size = new System.Drawing.Size(59, 21);
            this.chkRawDataMean.TabIndex = 78;
            this.chkRawDataMean.TabStop = true;
            this.chkRawDataMean.Text = "Mean";
            this.chkRawDataMean.UseVisualStyleBackColor = true;
            this.chkRawDataMean.Visible = false;
            this.chkRawDataMean.CheckedChanged += new System.EventHandler(this.chkRawDataMean_CheckedChanged);
            // 
            // chkRawDataDeviation
            // 
            this.chkRawDataDeviation.AutoSize = true;
            this.chkRawDataDeviation.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkRawDataDeviation.Location = new System.Drawing.Point(224, 33);
            this.chkRawDataDeviation.Name = "chkRawDataDeviation";
            this.chkRawDataDeviation.Size = new System.Drawing.Size(137, 21);
            this.chkRawDataDeviation.TabIndex = 80;
            this.chkRawDataDeviation.Text = "Standard Deviation";
            this.chkRawDataDeviation.UseVisualStyleBackColor = true;
            this.chkRawDataDeviation.Visible = false;
            this.chkRawDataDeviation.CheckedChanged += new System.EventHandler(this.chkRawDataMean_CheckedChanged);
            // 
            // chkRawDataMedian
            // 
            this.chkRawDataMedian.AutoSize = true;
            this.chkRawDataMedian.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkRawDataMedian.Location = new System.Drawing.Point(119, 33);
            this.chkRawDataMedian.Name = "chkRawDataMedian";
            this.chkRawDataMedian.Size = new System.Drawing.Size(70, 21);
            this.chkRawDataMedian.TabIndex = 77;
            this.chkRawDataMedian.Text = "Median";
            this.chkRawDataMedian.UseVisualStyleBackColor = true;
            this.chkRawDataMedian.Visible = false;
            this.chkRawDataMedian.CheckedChanged += new System.EventHandler(this.chkRawDataMean_CheckedChanged);
            // 
            // chkRawDataError
            // 
            this.chkRawDataError.AutoSize = true;
            this.chkRawDataError.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkRawDataError.Location = new System.Drawing.Point(224, 7);
            this.chkRawDataError.Name = "chkRawDataError";
            this.chkRawDataError.Size = new System.Drawing.Size(113, 21);
            this.chkRawDataError.TabIndex = 81;
            this.chkRawDataError.Text = "Standard Error";
            this.chkRawDataError.UseVisualStyleBackColor = true;
            this.chkRawDataError.Visible = false;
            this.chkRawDataError.CheckedChanged += new System.EventHandler(this.chkRawDataMean_CheckedChanged);
            // 
            // btnRawGFP
            // 
            this.btnRawGFP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnRawGFP.FlatAppearance.BorderSize = 0;
            this.btnRawGFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRawGFP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRawGFP.ForeColor = System.Drawing.Color.White;
            this.btnRawGFP.Location = new System.Drawing.Point(112, 177);
            this.btnRawGFP.Name = "btnRawGFP";
            this.btnRawGFP.Size = new System.Drawing.Size(108, 28);
            this.btnRawGFP.SubTag = null;
            this.btnRawGFP.TabIndex = 25;
            this.btnRawGFP.TabStop = false;
            this.btnRawGFP.Text = "GFP";
            this.btnRawGFP.UseVisualStyleBackColor = false;
            this.btnRawGFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRawChannel_MouseUp);
            // 
            // btnRawRFP
            // 
            this.btnRawRFP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnRawRFP.FlatAppearance.BorderSize = 0;
            this.btnRawRFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRawRFP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRawRFP.ForeColor = System.Drawing.Color.White;
            this.btnRawRFP.Location = new System.Drawing.Point(221, 177);
            this.btnRawRFP.Name = "btnRawRFP";
            this.btnRawRFP.Size = new System.Drawing.Size(108, 28);
            this.btnRawRFP.SubTag = null;
            this.btnRawRFP.TabIndex = 26;
            this.btnRawRFP.TabStop = false;
            this.btnRawRFP.Text = "RFP";
            this.btnRawRFP.UseVisualStyleBackColor = false;
            this.btnRawRFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRawChannel_MouseUp);
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel15.Controls.Add(this.label4);
            this.panel15.Controls.Add(this.chkAllWells);
            this.panel15.Controls.Add(this.chkAllPositions);
            this.panel15.Location = new System.Drawing.Point(5, 21);
            this.panel15.Margin = new System.Windows.Forms.Padding(1);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(446, 39);
            this.panel15.TabIndex = 0;
            this.panel15.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            this.label4.Location = new System.Drawing.Point(9, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 20);
            this.label4.TabIndex = 37;
            this.label4.Text = "Sort Type";
            this.label4.Visible = false;
            // 
            // chkAllWells
            // 
            this.chkAllWells.AutoSize = true;
            this.chkAllWells.Checked = true;
            this.chkAllWells.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkAllWells.Location = new System.Drawing.Point(119, 11);
            this.chkAllWells.Name = "chkAllWells";
            this.chkAllWells.Size = new System.Drawing.Size(74, 21);
            this.chkAllWells.TabIndex = 35;
            this.chkAllWells.TabStop = true;
            this.chkAllWells.Text = "All Wells";
            this.chkAllWells.UseVisualStyleBackColor = true;
            this.chkAllWells.Visible = false;
            this.chkAllWells.CheckedChanged += new System.EventHandler(this.chkTableType_CheckedChanged);
            // 
            // chkAllPositions
            // 
            this.chkAllPositions.AutoSize = true;
            this.chkAllPositions.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkAllPositions.Location = new System.Drawing.Point(224, 11);
            this.chkAllPositions.Name = "chkAllPositions";
            this.chkAllPositions.Size = new System.Drawing.Size(96, 21);
            this.chkAllPositions.TabIndex = 36;
            this.chkAllPositions.Text = "All Positions";
            this.chkAllPositions.UseVisualStyleBackColor = true;
            this.chkAllPositions.Visible = false;
            this.chkAllPositions.CheckedChanged += new System.EventHandler(this.chkTableType_CheckedChanged);
            // 
            // btnRawDAPI
            // 
            this.btnRawDAPI.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnRawDAPI.FlatAppearance.BorderSize = 0;
            this.btnRawDAPI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRawDAPI.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnRawDAPI.ForeColor = System.Drawing.Color.White;
            this.btnRawDAPI.Location = new System.Drawing.Point(330, 177);
            this.btnRawDAPI.Name = "btnRawDAPI";
            this.btnRawDAPI.Size = new System.Drawing.Size(108, 28);
            this.btnRawDAPI.SubTag = null;
            this.btnRawDAPI.TabIndex = 27;
            this.btnRawDAPI.TabStop = false;
            this.btnRawDAPI.Text = "DAPI";
            this.btnRawDAPI.UseVisualStyleBackColor = false;
            this.btnRawDAPI.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRawChannel_MouseUp);
            // 
            // panRawViewType
            // 
            this.panRawViewType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panRawViewType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panRawViewType.Location = new System.Drawing.Point(3, 3);
            this.panRawViewType.Margin = new System.Windows.Forms.Padding(2);
            this.panRawViewType.Name = "panRawViewType";
            this.panRawViewType.Size = new System.Drawing.Size(442, 46);
            this.panRawViewType.TabIndex = 13;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.ListRawData, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.panel18, 0, 1);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 2;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(802, 646);
            this.tableLayoutPanel11.TabIndex = 2;
            // 
            // ListRawData
            // 
            this.ListRawData.AllowUserToAddRows = false;
            this.ListRawData.AllowUserToDeleteRows = false;
            this.ListRawData.AllowUserToResizeColumns = false;
            this.ListRawData.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(137)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.ListRawData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.ListRawData.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(180)))), ((int)(((byte)(66)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(137)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ListRawData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ListRawData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(137)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ListRawData.DefaultCellStyle = dataGridViewCellStyle3;
            this.ListRawData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListRawData.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.ListRawData.Location = new System.Drawing.Point(1, 1);
            this.ListRawData.Margin = new System.Windows.Forms.Padding(0);
            this.ListRawData.MultiSelect = false;
            this.ListRawData.Name = "ListRawData";
            this.ListRawData.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(137)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ListRawData.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.ListRawData.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(137)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            this.ListRawData.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.ListRawData.RowTemplate.Height = 23;
            this.ListRawData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ListRawData.Size = new System.Drawing.Size(800, 589);
            this.ListRawData.TabIndex = 111;
            this.ListRawData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListRawData_CellContentClick);
            this.ListRawData.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ListRawData_MouseDown);
            this.ListRawData.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ListRawData_CellMouseUp);
            this.ListRawData.CurrentCellChanged += new System.EventHandler(this.ListRawData_CurrentCellChanged);
            // 
            // panel18
            // 
            this.panel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel18.Controls.Add(this.btnExportRawData2);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel18.Location = new System.Drawing.Point(4, 594);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(794, 48);
            this.panel18.TabIndex = 2;
            // 
            // btnExportRawData2
            // 
            this.btnExportRawData2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportRawData2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnExportRawData2.FlatAppearance.BorderSize = 0;
            this.btnExportRawData2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportRawData2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportRawData2.ForeColor = System.Drawing.Color.White;
            this.btnExportRawData2.Location = new System.Drawing.Point(679, 11);
            this.btnExportRawData2.Name = "btnExportRawData2";
            this.btnExportRawData2.Size = new System.Drawing.Size(108, 28);
            this.btnExportRawData2.SubTag = null;
            this.btnExportRawData2.TabIndex = 65;
            this.btnExportRawData2.Text = "Copy Results";
            this.btnExportRawData2.UseVisualStyleBackColor = false;
            this.btnExportRawData2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnExportRawData2_MouseDown);
            // 
            // tabPage12
            // 
            this.tabPage12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage12.Controls.Add(this.tableLayoutPanel13);
            this.tabPage12.Location = new System.Drawing.Point(4, 34);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(1256, 652);
            this.tabPage12.TabIndex = 3;
            this.tabPage12.Text = " Image Overlay  ";
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tableLayoutPanel13.ColumnCount = 2;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 448F));
            this.tableLayoutPanel13.Controls.Add(this.tableLayoutOption, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.tableLayoutPanel15, 0, 0);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 1;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(1250, 646);
            this.tableLayoutPanel13.TabIndex = 1;
            // 
            // tableLayoutOption
            // 
            this.tableLayoutOption.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutOption.ColumnCount = 1;
            this.tableLayoutOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutOption.Controls.Add(this.panel31, 0, 3);
            this.tableLayoutOption.Controls.Add(this.panMarkImage, 0, 0);
            this.tableLayoutOption.Controls.Add(this.panel23, 0, 1);
            this.tableLayoutOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutOption.ForeColor = System.Drawing.Color.Black;
            this.tableLayoutOption.Location = new System.Drawing.Point(802, 0);
            this.tableLayoutOption.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutOption.Name = "tableLayoutOption";
            this.tableLayoutOption.RowCount = 4;
            this.tableLayoutOption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 215F));
            this.tableLayoutOption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutOption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutOption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutOption.Size = new System.Drawing.Size(448, 646);
            this.tableLayoutOption.TabIndex = 1;
            // 
            // panel31
            // 
            this.panel31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel31.Controls.Add(this.btnSaveAs);
            this.panel31.Controls.Add(this.btnNewImage);
            this.panel31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel31.Location = new System.Drawing.Point(3, 602);
            this.panel31.Margin = new System.Windows.Forms.Padding(2);
            this.panel31.Name = "panel31";
            this.panel31.Size = new System.Drawing.Size(442, 41);
            this.panel31.TabIndex = 14;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnSaveAs.FlatAppearance.BorderSize = 0;
            this.btnSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveAs.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveAs.ForeColor = System.Drawing.Color.White;
            this.btnSaveAs.Location = new System.Drawing.Point(289, 6);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(147, 28);
            this.btnSaveAs.SubTag = null;
            this.btnSaveAs.TabIndex = 34;
            this.btnSaveAs.Text = "Save all";
            this.btnSaveAs.UseVisualStyleBackColor = false;
            this.btnSaveAs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSaveAs_MouseUp);
            // 
            // btnNewImage
            // 
            this.btnNewImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnNewImage.FlatAppearance.BorderSize = 0;
            this.btnNewImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewImage.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNewImage.ForeColor = System.Drawing.Color.White;
            this.btnNewImage.Location = new System.Drawing.Point(6, 6);
            this.btnNewImage.Name = "btnNewImage";
            this.btnNewImage.Size = new System.Drawing.Size(147, 28);
            this.btnNewImage.SubTag = null;
            this.btnNewImage.TabIndex = 33;
            this.btnNewImage.Text = "Save Current Image";
            this.btnNewImage.UseVisualStyleBackColor = false;
            this.btnNewImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNewImage_MouseUp);
            // 
            // panMarkImage
            // 
            this.panMarkImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panMarkImage.Controls.Add(this.btnMarkBright);
            this.panMarkImage.Controls.Add(this.btnMarkGFP);
            this.panMarkImage.Controls.Add(this.btnMarkRFP);
            this.panMarkImage.Controls.Add(this.btnMarkDAPI);
            this.panMarkImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMarkImage.Location = new System.Drawing.Point(3, 3);
            this.panMarkImage.Margin = new System.Windows.Forms.Padding(2);
            this.panMarkImage.Name = "panMarkImage";
            this.panMarkImage.Size = new System.Drawing.Size(442, 211);
            this.panMarkImage.TabIndex = 1;
            // 
            // btnMarkBright
            // 
            this.btnMarkBright.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnMarkBright.FlatAppearance.BorderSize = 0;
            this.btnMarkBright.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarkBright.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnMarkBright.ForeColor = System.Drawing.Color.White;
            this.btnMarkBright.Location = new System.Drawing.Point(4, 178);
            this.btnMarkBright.Name = "btnMarkBright";
            this.btnMarkBright.Size = new System.Drawing.Size(108, 28);
            this.btnMarkBright.SubTag = null;
            this.btnMarkBright.TabIndex = 28;
            this.btnMarkBright.TabStop = false;
            this.btnMarkBright.Text = "BRIGHT";
            this.btnMarkBright.UseVisualStyleBackColor = false;
            this.btnMarkBright.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkChannel_MouseUp);
            // 
            // btnMarkGFP
            // 
            this.btnMarkGFP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnMarkGFP.FlatAppearance.BorderSize = 0;
            this.btnMarkGFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarkGFP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnMarkGFP.ForeColor = System.Drawing.Color.White;
            this.btnMarkGFP.Location = new System.Drawing.Point(113, 178);
            this.btnMarkGFP.Name = "btnMarkGFP";
            this.btnMarkGFP.Size = new System.Drawing.Size(108, 28);
            this.btnMarkGFP.SubTag = null;
            this.btnMarkGFP.TabIndex = 29;
            this.btnMarkGFP.TabStop = false;
            this.btnMarkGFP.Text = "GFP";
            this.btnMarkGFP.UseVisualStyleBackColor = false;
            this.btnMarkGFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkChannel_MouseUp);
            // 
            // btnMarkRFP
            // 
            this.btnMarkRFP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnMarkRFP.FlatAppearance.BorderSize = 0;
            this.btnMarkRFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarkRFP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnMarkRFP.ForeColor = System.Drawing.Color.White;
            this.btnMarkRFP.Location = new System.Drawing.Point(222, 178);
            this.btnMarkRFP.Name = "btnMarkRFP";
            this.btnMarkRFP.Size = new System.Drawing.Size(108, 28);
            this.btnMarkRFP.SubTag = null;
            this.btnMarkRFP.TabIndex = 30;
            this.btnMarkRFP.TabStop = false;
            this.btnMarkRFP.Text = "RFP";
            this.btnMarkRFP.UseVisualStyleBackColor = false;
            this.btnMarkRFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkChannel_MouseUp);
            // 
            // btnMarkDAPI
            // 
            this.btnMarkDAPI.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnMarkDAPI.FlatAppearance.BorderSize = 0;
            this.btnMarkDAPI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarkDAPI.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnMarkDAPI.ForeColor = System.Drawing.Color.White;
            this.btnMarkDAPI.Location = new System.Drawing.Point(331, 178);
            this.btnMarkDAPI.Name = "btnMarkDAPI";
            this.btnMarkDAPI.Size = new System.Drawing.Size(108, 28);
            this.btnMarkDAPI.SubTag = null;
            this.btnMarkDAPI.TabIndex = 31;
            this.btnMarkDAPI.TabStop = false;
            this.btnMarkDAPI.Text = "DAPI";
            this.btnMarkDAPI.UseVisualStyleBackColor = false;
            this.btnMarkDAPI.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkChannel_MouseUp);
            // 
            // panel23
            // 
            this.panel23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel23.Controls.Add(this.panel17);
            this.panel23.Controls.Add(this.panel26);
            this.panel23.Controls.Add(this.label44);
            this.panel23.Controls.Add(this.btnScaleBar);
            this.panel23.Controls.Add(this.label38);
            this.panel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel23.Location = new System.Drawing.Point(3, 219);
            this.panel23.Margin = new System.Windows.Forms.Padding(2);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(442, 51);
            this.panel23.TabIndex = 10;
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.chkPrintResultON);
            this.panel17.Controls.Add(this.chkPrintResultOFF);
            this.panel17.ForeColor = System.Drawing.Color.White;
            this.panel17.Location = new System.Drawing.Point(176, 25);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(110, 20);
            this.panel17.TabIndex = 33;
            // 
            // chkPrintResultON
            // 
            this.chkPrintResultON.AutoSize = true;
            this.chkPrintResultON.Checked = true;
            this.chkPrintResultON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkPrintResultON.ForeColor = System.Drawing.Color.Black;
            this.chkPrintResultON.Location = new System.Drawing.Point(3, 0);
            this.chkPrintResultON.Name = "chkPrintResultON";
            this.chkPrintResultON.Size = new System.Drawing.Size(46, 21);
            this.chkPrintResultON.TabIndex = 93;
            this.chkPrintResultON.TabStop = true;
            this.chkPrintResultON.Text = "ON";
            this.chkPrintResultON.UseVisualStyleBackColor = true;
            this.chkPrintResultON.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // chkPrintResultOFF
            // 
            this.chkPrintResultOFF.AutoSize = true;
            this.chkPrintResultOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkPrintResultOFF.ForeColor = System.Drawing.Color.Black;
            this.chkPrintResultOFF.Location = new System.Drawing.Point(59, 0);
            this.chkPrintResultOFF.Name = "chkPrintResultOFF";
            this.chkPrintResultOFF.Size = new System.Drawing.Size(48, 21);
            this.chkPrintResultOFF.TabIndex = 95;
            this.chkPrintResultOFF.Text = "OFF";
            this.chkPrintResultOFF.UseVisualStyleBackColor = true;
            this.chkPrintResultOFF.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // panel26
            // 
            this.panel26.Controls.Add(this.chkScaleBarON);
            this.panel26.Controls.Add(this.chkScaleBarOFF);
            this.panel26.ForeColor = System.Drawing.Color.White;
            this.panel26.Location = new System.Drawing.Point(176, 3);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(110, 20);
            this.panel26.TabIndex = 33;
            // 
            // chkScaleBarON
            // 
            this.chkScaleBarON.AutoSize = true;
            this.chkScaleBarON.Checked = true;
            this.chkScaleBarON.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkScaleBarON.ForeColor = System.Drawing.Color.Black;
            this.chkScaleBarON.Location = new System.Drawing.Point(3, 0);
            this.chkScaleBarON.Name = "chkScaleBarON";
            this.chkScaleBarON.Size = new System.Drawing.Size(46, 21);
            this.chkScaleBarON.TabIndex = 96;
            this.chkScaleBarON.TabStop = true;
            this.chkScaleBarON.Text = "ON";
            this.chkScaleBarON.UseVisualStyleBackColor = true;
            this.chkScaleBarON.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // chkScaleBarOFF
            // 
            this.chkScaleBarOFF.AutoSize = true;
            this.chkScaleBarOFF.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkScaleBarOFF.ForeColor = System.Drawing.Color.Black;
            this.chkScaleBarOFF.Location = new System.Drawing.Point(59, 0);
            this.chkScaleBarOFF.Name = "chkScaleBarOFF";
            this.chkScaleBarOFF.Size = new System.Drawing.Size(48, 21);
            this.chkScaleBarOFF.TabIndex = 84;
            this.chkScaleBarOFF.Text = "OFF";
            this.chkScaleBarOFF.UseVisualStyleBackColor = true;
            this.chkScaleBarOFF.CheckedChanged += new System.EventHandler(this.chkMarkON_OFF_CheckedChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label44.ForeColor = System.Drawing.Color.Black;
            this.label44.Location = new System.Drawing.Point(9, 26);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(73, 17);
            this.label44.TabIndex = 94;
            this.label44.Text = "Print Result";
            // 
            // btnScaleBar
            // 
            this.btnScaleBar.BackColor = System.Drawing.Color.Yellow;
            this.btnScaleBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScaleBar.ForeColor = System.Drawing.Color.Yellow;
            this.btnScaleBar.Location = new System.Drawing.Point(323, 3);
            this.btnScaleBar.Name = "btnScaleBar";
            this.btnScaleBar.Size = new System.Drawing.Size(42, 18);
            this.btnScaleBar.TabIndex = 92;
            this.btnScaleBar.UseVisualStyleBackColor = false;
            this.btnScaleBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMarkColor_MouseUp);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label38.ForeColor = System.Drawing.Color.Black;
            this.label38.Location = new System.Drawing.Point(9, 4);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(61, 17);
            this.label38.TabIndex = 83;
            this.label38.Text = "Scale Bar";
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.ColumnCount = 1;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.Controls.Add(this.ListResult, 0, 2);
            this.tableLayoutPanel15.Controls.Add(this.panel29, 0, 1);
            this.tableLayoutPanel15.Controls.Add(this.panel30, 0, 0);
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel15.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 3;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(802, 646);
            this.tableLayoutPanel15.TabIndex = 2;
            // 
            // ListResult
            // 
            this.ListResult.AllowUserToAddRows = false;
            this.ListResult.AllowUserToDeleteRows = false;
            this.ListResult.AllowUserToResizeColumns = false;
            this.ListResult.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(137)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.White;
            this.ListResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.ListResult.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(180)))), ((int)(((byte)(66)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(137)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ListResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.ListResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(137)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ListResult.DefaultCellStyle = dataGridViewCellStyle8;
            this.ListResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListResult.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.ListResult.Location = new System.Drawing.Point(0, 564);
            this.ListResult.Margin = new System.Windows.Forms.Padding(0);
            this.ListResult.MultiSelect = false;
            this.ListResult.Name = "ListResult";
            this.ListResult.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(137)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ListResult.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.ListResult.RowHeadersVisible = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(137)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.White;
            this.ListResult.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.ListResult.RowTemplate.Height = 23;
            this.ListResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ListResult.Size = new System.Drawing.Size(802, 82);
            this.ListResult.TabIndex = 72;
            // 
            // panel29
            // 
            this.panel29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel29.Controls.Add(this.SliderCycle);
            this.panel29.Controls.Add(this.label40);
            this.panel29.Controls.Add(this.lblTotalCycle);
            this.panel29.Controls.Add(this.label36);
            this.panel29.Controls.Add(this.lblCurrCycleIndex);
            this.panel29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel29.Location = new System.Drawing.Point(1, 532);
            this.panel29.Margin = new System.Windows.Forms.Padding(1);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(800, 31);
            this.panel29.TabIndex = 2;
            // 
            // SliderCycle
            // 
            this.SliderCycle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SliderCycle.BackColor = System.Drawing.Color.Black;
            this.SliderCycle.bEnable = true;
            this.SliderCycle.bSkip = false;
            this.SliderCycle.Location = new System.Drawing.Point(6, 7);
            this.SliderCycle.Margin = new System.Windows.Forms.Padding(10, 16, 10, 16);
            this.SliderCycle.MaxValue = 0D;
            this.SliderCycle.MinValue = 0D;
            this.SliderCycle.Name = "SliderCycle";
            this.SliderCycle.point = new System.Drawing.Point(0, 0);
            this.SliderCycle.Size = new System.Drawing.Size(1112, 70);
            this.SliderCycle.SliderVertical = true;
            this.SliderCycle.SubTag = null;
            this.SliderCycle.TabIndex = 157;
            this.SliderCycle.Value = 0D;
            // 
            // label40
            // 
            this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.ForeColor = System.Drawing.Color.Black;
            this.label40.Location = new System.Drawing.Point(732, 6);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(13, 17);
            this.label40.TabIndex = 153;
            this.label40.Text = "/";
            // 
            // lblTotalCycle
            // 
            this.lblTotalCycle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalCycle.AutoSize = true;
            this.lblTotalCycle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalCycle.ForeColor = System.Drawing.Color.Black;
            this.lblTotalCycle.Location = new System.Drawing.Point(746, 6);
            this.lblTotalCycle.Name = "lblTotalCycle";
            this.lblTotalCycle.Size = new System.Drawing.Size(43, 17);
            this.lblTotalCycle.TabIndex = 149;
            this.lblTotalCycle.Text = "00000";
            this.lblTotalCycle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label36
            // 
            this.label36.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.ForeColor = System.Drawing.Color.White;
            this.label36.Location = new System.Drawing.Point(732, 6);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(13, 17);
            this.label36.TabIndex = 150;
            this.label36.Text = "/";
            // 
            // lblCurrCycleIndex
            // 
            this.lblCurrCycleIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrCycleIndex.AutoSize = true;
            this.lblCurrCycleIndex.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrCycleIndex.ForeColor = System.Drawing.Color.Black;
            this.lblCurrCycleIndex.Location = new System.Drawing.Point(686, 6);
            this.lblCurrCycleIndex.Name = "lblCurrCycleIndex";
            this.lblCurrCycleIndex.Size = new System.Drawing.Size(43, 17);
            this.lblCurrCycleIndex.TabIndex = 151;
            this.lblCurrCycleIndex.Text = "00000";
            this.lblCurrCycleIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel30
            // 
            this.panel30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panel30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }
}

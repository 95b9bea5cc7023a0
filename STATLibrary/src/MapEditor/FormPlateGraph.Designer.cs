using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Control = STATLibrary.Control;

namespace MapEditor
{
    /// <summary>
    /// The layout of the graph window, written from the controls and handlers its files use: the
    /// chart on the left (drag-and-drop overlay, pan and zoom), two option pages on the right
    /// ("Graph": channel, replicates, error bars, value labels, legend, value type, export, print,
    /// zoom; "Format": titles, fonts, axis types, intervals, limits, colours, grids, widths).
    /// </summary>
    public partial class FormPlateGraph
    {
        private static T Put<T>(System.Windows.Forms.Control parent, T c, int x, int y, int w, string text = null) where T : System.Windows.Forms.Control
        {
            c.Location = new Point(x, y);
            c.Width = w;
            if (text != null) c.Text = text;
            parent.Controls.Add(c);
            return c;
        }

        private static Panel Section(TableLayoutPanel table, Panel p, int height)
        {
            p.Dock = DockStyle.Top;
            p.Height = height;
            p.Margin = new Padding(0, 0, 0, 4);
            table.Controls.Add(p);
            return p;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tableLayoutPanel1 = new TableLayoutPanel(); WellChart = new Chart(); tabControl1 = new TabControl();
            tabPage1 = new TabPage("Graph"); tabPage2 = new TabPage("Format");
            tableLayoutPanel2 = new TableLayoutPanel(); tableLayoutPanel3 = new TableLayoutPanel();
            panel1 = new Panel(); panel3 = new Panel(); panel4 = new Panel(); panel5 = new Panel(); panel6 = new Panel();
            panel7 = new Panel(); panel8 = new Panel(); panel9 = new Panel(); panel10 = new Panel(); panel11 = new Panel();
            panel12 = new Panel(); panel14 = new Panel(); panel16 = new Panel(); panel22 = new Panel();
            ((System.ComponentModel.ISupportInitialize)WellChart).BeginInit();
            SuspendLayout();

            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 420F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            WellChart.Dock = DockStyle.Fill;
            WellChart.AllowDrop = true;
            WellChart.Name = "WellChart";
            tabControl1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Controls.Add(WellChart, 0, 0);
            tableLayoutPanel1.Controls.Add(tabControl1, 1, 0);
            tabControl1.TabPages.Add(tabPage1);
            tabControl1.TabPages.Add(tabPage2);
            foreach (TableLayoutPanel t in new[] { tableLayoutPanel2, tableLayoutPanel3 })
            {
                t.Dock = DockStyle.Fill;
                t.AutoScroll = true;
                t.ColumnCount = 1;
                t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                t.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            }
            tabPage1.Controls.Add(tableLayoutPanel2);
            tabPage2.Controls.Add(tableLayoutPanel3);

            // Page "Graph"
            Section(tableLayoutPanel2, panel1, 36);
            btnGraphBright = Put(panel1, new Control.ControlButton(), 4, 4, 90, "Bright");
            btnGraphGFP = Put(panel1, new Control.ControlButton(), 100, 4, 90, "GFP");
            btnGraphRFP = Put(panel1, new Control.ControlButton(), 196, 4, 90, "RFP");
            btnGraphDAPI = Put(panel1, new Control.ControlButton(), 292, 4, 90, "DAPI");

            Section(tableLayoutPanel2, panel5, 30);
            label2 = Put(panel5, new Label(), 4, 6, 110, "Replicates");
            chkPlateMean = Put(panel5, new RadioButton() { Checked = true }, 120, 4, 90, "Mean");
            chkPlateMedian = Put(panel5, new RadioButton(), 216, 4, 90, "Median");

            Section(tableLayoutPanel2, panel6, 56);
            label1 = Put(panel6, new Label(), 4, 6, 110, "Error bar");
            chkErrorNone = Put(panel6, new RadioButton(), 120, 4, 90, "None");
            chkErrorMinMax = Put(panel6, new RadioButton(), 216, 4, 90, "Min/Max");
            chkErrorStandard = Put(panel6, new RadioButton(), 120, 28, 90, "St. error");
            chkErrorDeviation = Put(panel6, new RadioButton(), 216, 28, 90, "St. dev.");

            Section(tableLayoutPanel2, panel3, 30);
            label5 = Put(panel3, new Label(), 4, 6, 110, "Value label");
            chkValueLabelON = Put(panel3, new RadioButton(), 120, 4, 90, "On");
            chkValueLabelOFF = Put(panel3, new RadioButton() { Checked = true }, 216, 4, 90, "Off");

            Section(tableLayoutPanel2, panel4, 60);
            label6 = Put(panel4, new Label(), 4, 6, 110, "Legend");
            chkLegendON = Put(panel4, new RadioButton() { Checked = true }, 120, 4, 90, "On");
            chkLegendOFF = Put(panel4, new RadioButton(), 216, 4, 90, "Off");
            btnSelectAll = Put(panel4, new Control.ControlButton(), 120, 30, 90, "Select all");
            btnDeselectAll = Put(panel4, new Control.ControlButton(), 216, 30, 90, "Deselect all");

            Section(tableLayoutPanel2, panel14, 32);
            label23 = Put(panel14, new Label(), 4, 6, 110, "Value type");
            cmbValueType = Put(panel14, new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, 120, 4, 186);
            btnSetValueType = Put(panel14, new Control.ControlButton(), 312, 3, 60, "Set");

            Section(tableLayoutPanel2, panel9, 56);
            label18 = Put(panel9, new Label(), 4, 6, 110, "Export (drag)");
            lblExportGraphImage = Put(panel9, new Label(), 120, 6, 120, "Graph image");
            btnExportGraphImage = Put(panel9, new Control.ControlButton(), 246, 3, 60, "Image");
            lblExportRawData = Put(panel9, new Label(), 120, 32, 120, "Raw data");
            btnExportRawData = Put(panel9, new Control.ControlButton(), 246, 29, 60, "Data");

            Section(tableLayoutPanel2, panel10, 32);
            btnPrintGraph = Put(panel10, new Control.ControlButton(), 4, 3, 90, "Print");
            btnPrintPreview = Put(panel10, new Control.ControlButton(), 100, 3, 90, "Preview");
            btnPrintSetup = Put(panel10, new Control.ControlButton(), 196, 3, 90, "Page setup");
            btnResetZoomLevel = Put(panel10, new Control.ControlButton(), 292, 3, 90, "Reset zoom");

            // Page "Format"
            Section(tableLayoutPanel3, panel8, 118);
            label9 = Put(panel8, new Label(), 4, 4, 60, "Title");
            label10 = Put(panel8, new Label(), 306, 4, 60, "Font");
            label8 = Put(panel8, new Label(), 4, 30, 50, "Chart");
            txtTitleChart = Put(panel8, new TextBox(), 56, 27, 180);
            btnSetTitleChart = Put(panel8, new Control.ControlButton(), 240, 26, 60, "Set");
            btnSetFontChart = Put(panel8, new Control.ControlButton(), 306, 26, 60, "Font");
            label11 = Put(panel8, new Label(), 4, 58, 50, "X axis");
            txtTitleXaxis = Put(panel8, new TextBox(), 56, 55, 180);
            btnSetTitleXaxis = Put(panel8, new Control.ControlButton(), 240, 54, 60, "Set");
            btnSetFontXaxis = Put(panel8, new Control.ControlButton(), 306, 54, 60, "Font");
            btnDefaultTitleXaxis = Put(panel8, new Control.ControlButton(), 370, 54, 40, "Def.");
            label12 = Put(panel8, new Label(), 4, 86, 50, "Y axis");
            txtTitleYaxis = Put(panel8, new TextBox(), 56, 83, 180);
            btnSetTitleYaxis = Put(panel8, new Control.ControlButton(), 240, 82, 60, "Set");
            btnSetFontYaxis = Put(panel8, new Control.ControlButton(), 306, 82, 60, "Font");
            btnDefaultTitleYaxis = Put(panel8, new Control.ControlButton(), 370, 82, 40, "Def.");

            Section(tableLayoutPanel3, panel16, 60);
            cmbXaxisType = Put(panel16, new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, 56, 4, 180);
            btnXaxisType = Put(panel16, new Control.ControlButton(), 240, 3, 60, "Set");
            cmbYaxisType = Put(panel16, new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, 56, 32, 180);
            btnYaxisType = Put(panel16, new Control.ControlButton(), 240, 31, 60, "Set");

            Section(tableLayoutPanel3, panel11, 150);
            label7 = Put(panel11, new Label(), 4, 6, 50, "Interval");
            label13 = Put(panel11, new Label(), 56, 6, 20, "X");
            txtSetIntervalXaxis = Put(panel11, new TextBox(), 76, 3, 60);
            btnSetIntervalXaxis = Put(panel11, new Control.ControlButton(), 140, 2, 40, "Set");
            btnDefaultIntervalXaxis = Put(panel11, new Control.ControlButton(), 184, 2, 40, "Def.");
            label14 = Put(panel11, new Label(), 230, 6, 20, "Y");
            txtSetIntervalYaxis = Put(panel11, new TextBox(), 250, 3, 60);
            btnSetIntervalYaxis = Put(panel11, new Control.ControlButton(), 314, 2, 40, "Set");
            btnDefaultIntervalYaxis = Put(panel11, new Control.ControlButton(), 358, 2, 40, "Def.");
            label15 = Put(panel11, new Label(), 4, 36, 100, "Minimum");
            label16 = Put(panel11, new Label(), 210, 36, 100, "Maximum");
            label17 = Put(panel11, new Label(), 4, 62, 20, "X");
            txtSetMinXaxis = Put(panel11, new TextBox(), 24, 59, 70);
            btnSetMinXaxis = Put(panel11, new Control.ControlButton(), 98, 58, 40, "Set");
            btnSetMinXaxisDefault = Put(panel11, new Control.ControlButton(), 142, 58, 40, "Def.");
            txtSetMaxXaxis = Put(panel11, new TextBox(), 210, 59, 70);
            btnSetMaxXaxis = Put(panel11, new Control.ControlButton(), 284, 58, 40, "Set");
            btnSetMaxXaxisDefault = Put(panel11, new Control.ControlButton(), 328, 58, 40, "Def.");
            label19 = Put(panel11, new Label(), 4, 90, 20, "Y");
            txtSetMinYaxis = Put(panel11, new TextBox(), 24, 87, 70);
            btnSetMinYaxis = Put(panel11, new Control.ControlButton(), 98, 86, 40, "Set");
            btnSetMinYaxisDefault = Put(panel11, new Control.ControlButton(), 142, 86, 40, "Def.");
            txtSetMaxYaxis = Put(panel11, new TextBox(), 210, 87, 70);
            btnSetMaxYaxis = Put(panel11, new Control.ControlButton(), 284, 86, 40, "Set");
            btnSetMaxYaxisDefault = Put(panel11, new Control.ControlButton(), 328, 86, 40, "Def.");

            Section(tableLayoutPanel3, panel7, 30);
            label20 = Put(panel7, new Label(), 4, 6, 80, "X grid");
            chkXAxisGridOn = Put(panel7, new RadioButton() { Checked = true }, 90, 4, 60, "On");
            chkXAxisGridOff = Put(panel7, new RadioButton(), 150, 4, 60, "Off");
            XaxisColor = Put(panel7, new Button() { FlatStyle = FlatStyle.Flat }, 216, 3, 40);
            chkXAxisGridColor = Put(panel7, new Control.ControlButton(), 260, 3, 60, "Color");

            Section(tableLayoutPanel3, panel22, 30);
            label21 = Put(panel22, new Label(), 4, 6, 80, "Y grid");
            chkYAxisGridOn = Put(panel22, new RadioButton() { Checked = true }, 90, 4, 60, "On");
            chkYAxisGridOff = Put(panel22, new RadioButton(), 150, 4, 60, "Off");
            YaxisColor = Put(panel22, new Button() { FlatStyle = FlatStyle.Flat }, 216, 3, 40);
            chkYAxisGridColor = Put(panel22, new Control.ControlButton(), 260, 3, 60, "Color");

            Section(tableLayoutPanel3, panel12, 30);
            label22 = Put(panel12, new Label(), 4, 6, 80, "Y exponent");
            chkYAxisExponentOn = Put(panel12, new RadioButton(), 90, 4, 60, "On");
            chkYAxisExponentOff = Put(panel12, new RadioButton() { Checked = true }, 150, 4, 60, "Off");

            Panel panelWidth = Section(tableLayoutPanel3, new Panel(), 90);
            label24 = Put(panelWidth, new Label(), 4, 6, 80, "Chart color");
            ChartColor = Put(panelWidth, new Button() { FlatStyle = FlatStyle.Flat }, 90, 3, 40);
            btnChartColor = Put(panelWidth, new Control.ControlButton(), 134, 3, 60, "Color");
            label25 = Put(panelWidth, new Label(), 4, 34, 80, "Line width");
            txtBarWidth = Put(panelWidth, new TextBox() { Text = "1" }, 90, 31, 40);
            btnBarWidth = Put(panelWidth, new Control.ControlButton(), 134, 30, 60, "Set");
            Label labelError = Put(panelWidth, new Label(), 4, 62, 80, "Error width");
            txtErrorBarWidth = Put(panelWidth, new TextBox() { Text = "1" }, 90, 59, 40);
            btnErrorBarWidth = Put(panelWidth, new Control.ControlButton(), 134, 58, 60, "Set");

            // Handlers
            WellChart.DragDrop += new DragEventHandler(WellChart_DragDrop);
            WellChart.DragEnter += new DragEventHandler(WellChart_DragEnter);
            WellChart.DragLeave += new System.EventHandler(WellChart_DragLeave);
            WellChart.DragOver += new DragEventHandler(WellChart_DragOver);
            WellChart.MouseDown += new MouseEventHandler(WellChart_MouseDown);
            WellChart.MouseMove += new MouseEventHandler(WellChart_MouseMove);
            WellChart.MouseUp += new MouseEventHandler(WellChart_MouseUp);
            WellChart.MouseDoubleClick += new MouseEventHandler(WellChart_MouseDoubleClick);
            WellChart.AxisScrollBarClicked += new System.EventHandler<ScrollBarEventArgs>(WellChart_AxisScrollBarClicked);
            foreach (Control.ControlButton b in new[] { btnGraphBright, btnGraphGFP, btnGraphRFP, btnGraphDAPI })
                b.MouseUp += new MouseEventHandler(btnGraphChannel_MouseUp);
            foreach (RadioButton r in new[] { chkPlateMean, chkPlateMedian })
                r.CheckedChanged += new System.EventHandler(chkGraphValue_CheckedChanged);
            foreach (RadioButton r in new[] { chkErrorNone, chkErrorMinMax, chkErrorStandard, chkErrorDeviation })
                r.CheckedChanged += new System.EventHandler(chkError_CheckedChanged);
            foreach (RadioButton r in new[] { chkValueLabelON, chkValueLabelOFF })
                r.CheckedChanged += new System.EventHandler(chkValueLabel_CheckedChanged);
            foreach (RadioButton r in new[] { chkLegendON, chkLegendOFF })
                r.CheckedChanged += new System.EventHandler(chkLegendOFF_CheckedChanged);
            foreach (RadioButton r in new[] { chkXAxisGridOn, chkXAxisGridOff, chkYAxisGridOn, chkYAxisGridOff })
                r.CheckedChanged += new System.EventHandler(chkXAxisGrid_CheckedChanged);
            foreach (RadioButton r in new[] { chkYAxisExponentOn, chkYAxisExponentOff })
                r.CheckedChanged += new System.EventHandler(chkYAxisExponent_CheckedChanged);
            btnSelectAll.MouseUp += new MouseEventHandler(btnSelectAll_MouseUp);
            btnDeselectAll.MouseUp += new MouseEventHandler(btnDeselectAll_MouseUp);
            btnSetValueType.MouseUp += new MouseEventHandler(btnSetValueType_MouseUp);
            foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { lblExportGraphImage, btnExportGraphImage, lblExportRawData, btnExportRawData })
                c.MouseDown += new MouseEventHandler(ExportData_MouseDown);
            btnPrintGraph.MouseUp += new MouseEventHandler(btnPrintGraph_MouseUp);
            btnPrintPreview.MouseUp += new MouseEventHandler(btnPrintPreview_MouseUp);
            btnPrintSetup.MouseUp += new MouseEventHandler(btnPrintSetup_MouseUp);
            btnResetZoomLevel.MouseUp += new MouseEventHandler(btnResetZoomLevel_MouseUp);
            foreach (Control.ControlButton b in new[] { btnSetTitleChart, btnSetTitleXaxis, btnSetTitleYaxis })
                b.MouseUp += new MouseEventHandler(btnSetTitles_MouseUp);
            foreach (Control.ControlButton b in new[] { btnSetFontChart, btnSetFontXaxis, btnSetFontYaxis })
                b.MouseUp += new MouseEventHandler(btnSetFont_MouseUp);
            foreach (Control.ControlButton b in new[] { btnDefaultTitleXaxis, btnDefaultTitleYaxis })
                b.MouseUp += new MouseEventHandler(btnDefaultTitleAxis_MouseUp);
            btnXaxisType.MouseUp += new MouseEventHandler(btnXaxisType_MouseUp);
            btnYaxisType.MouseUp += new MouseEventHandler(btnYaxisType_MouseUp);
            foreach (Control.ControlButton b in new[] { btnSetIntervalXaxis, btnSetIntervalYaxis, btnDefaultIntervalXaxis, btnDefaultIntervalYaxis })
                b.MouseUp += new MouseEventHandler(btnSetIntervalAxis_MouseUp);
            foreach (Control.ControlButton b in new[] { btnSetMinXaxis, btnSetMaxXaxis, btnSetMinYaxis, btnSetMaxYaxis, btnSetMinXaxisDefault, btnSetMaxXaxisDefault, btnSetMinYaxisDefault, btnSetMaxYaxisDefault })
                b.MouseUp += new MouseEventHandler(btnSetMinMaxAxis_MouseUp);
            foreach (TextBox t in new[] { txtSetMinXaxis, txtSetMaxXaxis, txtSetMinYaxis, txtSetMaxYaxis })
                t.KeyPress += new KeyPressEventHandler(txtSetMinMaxYaxis_KeyPress);
            foreach (Control.ControlButton b in new[] { chkXAxisGridColor, chkYAxisGridColor })
                b.MouseUp += new MouseEventHandler(chkAxisGridColor_MouseUp);
            btnChartColor.MouseUp += new MouseEventHandler(btnChartColor_MouseUp);
            btnBarWidth.MouseUp += new MouseEventHandler(btnLineWidth_MouseUp);
            btnErrorBarWidth.MouseUp += new MouseEventHandler(btnLineWidth_MouseUp);

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1240, 760);
            Controls.Add(tableLayoutPanel1);
            Name = "FormPlateGraph";
            StartPosition = FormStartPosition.CenterScreen;
            Load += new System.EventHandler(FormPlateGraph_Load);
            FormClosed += new FormClosedEventHandler(FormPlateGraph_FormClosed);
            ((System.ComponentModel.ISupportInitialize)WellChart).EndInit();
            ResumeLayout(false);
        }
    }
}

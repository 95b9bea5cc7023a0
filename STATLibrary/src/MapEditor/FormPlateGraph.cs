/*
 * Shows a chart of per-well analysis values for one project, with controls for channel, error
 * bars, labels, axes, export and printing. The caller must set GraphValue before the form loads.
 * The Load handler then reads the project and vessel settings from it, picks the units for the
 * analysis type, fills the axis and value-type combo boxes, gives colors to entries that lack a
 * status, and chooses the starting channel. It then builds the chart, its area and its legend in
 * that order, and draws the data with UpdateWellChart. Chart areas and legends are looked up by
 * the CHART_AREA and CHART_LEGEND names, so drawing works only after setup has added them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Resources;
using Information;
using static MapEditor.PlateMap;
using Method;
using STATLibrary.Control; using Control = STATLibrary.Control;
using System.Collections.Concurrent;
namespace MapEditor
{
    public partial class FormPlateGraph : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Chart WellChart;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel1;
        private Control.ControlButton btnGraphBright;
        private Control.ControlButton btnGraphGFP;
        private Control.ControlButton btnGraphRFP;
        private Control.ControlButton btnGraphDAPI;
        private Panel panel5;
        private Label label2;
        private RadioButton chkPlateMean;
        private RadioButton chkPlateMedian;
        private Panel panel6;
        private RadioButton chkErrorMinMax;
        private Label label1;
        private RadioButton chkErrorDeviation;
        private RadioButton chkErrorStandard;
        private RadioButton chkErrorNone;
        private Panel panel3;
        private RadioButton chkValueLabelOFF;
        private Label label5;
        private RadioButton chkValueLabelON;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel panel4;
        private Control.ControlButton btnDeselectAll;
        private Control.ControlButton btnSelectAll;
        private RadioButton chkLegendOFF;
        private Label label6;
        private RadioButton chkLegendON;
        private Panel panel8;
        private Control.ControlButton btnSetTitleYaxis;
        private Control.ControlButton btnSetTitleXaxis;
        private Control.ControlButton btnSetTitleChart;
        private Label label9;
        private Control.ControlButton btnSetFontXaxis;
        private Control.ControlButton btnSetFontYaxis;
        private Control.ControlButton btnSetFontChart;
        private Label label10;
        private TextBox txtTitleYaxis;
        private TextBox txtTitleXaxis;
        private TextBox txtTitleChart;
        private Label label8;
        private Label label11;
        private Label label12;
        private Control.ControlButton btnSetIntervalXaxis;
        private Label label7;
        private Control.ControlButton btnSetIntervalYaxis;
        private Label label13;
        private Label label15;
        private Label label14;
        private Control.ControlButton btnSetMaxYaxis;
        private Control.ControlButton btnSetMinYaxis;
        private Control.ControlButton btnSetMaxXaxis;
        private Control.ControlButton btnSetMinXaxis;
        private Label label16;
        private Label label17;
        private TextBox txtSetMaxYaxis;
        private TextBox txtSetMinYaxis;
        private TextBox txtSetMaxXaxis;
        private TextBox txtSetMinXaxis;
        private Label lblExportGraphImage;
        private Label lblExportRawData;
        private Panel panel9;
        private Label label18;
        private Control.ControlButton btnExportRawData;
        private Control.ControlButton btnExportGraphImage;
        private ComboBox cmbXaxisType;
        private ComboBox cmbYaxisType;
        private Control.ControlButton btnYaxisType;
        private Control.ControlButton btnXaxisType;
        private Panel panel7;
        private Label label19;
        private Control.ControlButton btnErrorBarWidth;
        private Label label20;
        private RadioButton chkXAxisGridOff;
        private RadioButton chkXAxisGridOn;
        private Control.ControlButton chkXAxisGridColor;
        private Control.ControlButton chkYAxisGridColor;
        private Label label21;
        private RadioButton chkYAxisGridOff;
        private RadioButton chkYAxisGridOn;
        private Control.ControlButton btnPrintGraph;
        private Panel panel10;
        private Control.ControlButton btnPrintSetup;
        private Control.ControlButton btnPrintPreview;
        private TextBox txtSetIntervalXaxis;
        private TextBox txtSetIntervalYaxis;
        private TextBox txtErrorBarWidth;
        private Control.ControlButton btnChartColor;
        private Label label24;
        private Button ChartColor;
        private Button YaxisColor;
        private Button XaxisColor;
        private TextBox txtBarWidth;
        private Label label25;
        private Control.ControlButton btnBarWidth;
        private Control.ControlButton btnSetMaxYaxisDefault;
        private Control.ControlButton btnSetMinYaxisDefault;
        private Control.ControlButton btnSetMaxXaxisDefault;
        private Control.ControlButton btnSetMinXaxisDefault;
        private Control.ControlButton btnDefaultIntervalYaxis;
        private Control.ControlButton btnDefaultIntervalXaxis;
        private Control.ControlButton btnDefaultTitleXaxis;
        private Control.ControlButton btnDefaultTitleYaxis;
        private Panel panel12;
        private RadioButton chkYAxisExponentOn;
        private RadioButton chkYAxisExponentOff;
        private Label label22;
        private Panel panel11;
        private Control.ControlButton btnResetZoomLevel;
        private Panel panel14;
        private Label label23;
        private Panel panel16;
        private Panel panel22;
        private Control.ControlButton btnSetValueType;
        private ComboBox cmbValueType;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;

        /// <summary>
        /// Source of all plotted data, units and project settings. It starts null and the Load
        /// handler dereferences it without a check, so it must be assigned before the form is
        /// shown.
        /// </summary>
        public PlateMap.GraphValues GraphValue = null;
        public Dictionary<string, PlateMap.GraphValues> GraphExtraValue = null;

        /// <summary>
        /// Name of the single chart area. SetupChartArea adds the area under this name and the
        /// later steps fetch it with the same string, so the two must match.
        /// </summary>
        private readonly string CHART_AREA = "area";
        /// <summary>
        /// Name of the single legend, added by SetupChartLegend and read back by name in
        /// UpdateChartTitles.
        /// </summary>
        private readonly string CHART_LEGEND = "legend";

        public Information.DelegateInfo m_Delegate = null;

        int m_BorderWidth = 1;
        int m_ErrorBorderWidth = 1;

        /// <summary>
        /// Index into ProjectInfo.m_bChannelSave, matching the buttons set in Load: 0 Bright, 1
        /// GFP, 2 RFP, 3 DAPI. It stays 0 unless Load moves it to a fluorescence channel.
        /// </summary>
        int m_nSelectGraphChannel = 0;

        private AnalysisType m_analysis;

        Axis m_ClickedAxis = null;
        bool m_bPan = false;
        bool m_bScroll = false;
        bool m_bScrollDown = false;
        Point m_OldPanPoint = Point.Empty;
        PointF m_PanPoint = Point.Empty;

        // Replicate 
        bool m_bMedian = false;

        // ErrorBar
        PlateCellGroup.ERRORBARSTYPE m_ErrorType = PlateCellGroup.ERRORBARSTYPE.NONE;

        // Value Label
        bool m_bShowValueLabel = false;

        // Legend Label
        bool m_bShowLegend = false;

        /// <summary>
        /// Custom chart title. While it is null, UpdateChartTitles uses GraphValue.Legend (the
        /// project name) as the title.
        /// </summary>
        string m_Title = null;

        ColorDialog colordialog = new ColorDialog();

        /// <summary>
        /// Holds -1 until Load sets it to PlateMap.RESULT, or to PlateMap.DIAMETER for spheroids.
        /// SetupChartArea and UpdateChartTitles pass it to the Unit helpers, so both must run after
        /// Load sets it.
        /// </summary>
        int m_ValueType = -1;

        private System.ComponentModel.IContainer components = null;

        public FormPlateGraph(AnalysisType _analysis)
        {
            InitializeComponent();
            Method.CommonFunctions.ChangeButtonStyle(this);
            m_analysis = _analysis;

            m_bMedian = false;
            // The legend flag starts from the designer state of the ON radio button, not from a
            // fixed value.
            m_bShowLegend = chkLegendON.Checked;
        }
        private void FormPlateGraph_Load(object sender, EventArgs e)
        {
            // Setup Value
            GraphValue.Legend = GraphValue.m_DrawComponentInfo.projectManager.getProjectName();

            // Builds the unit converter from the analysis type, the view resolution, the vessel
            // type and the vessel radius.
            GraphValue.m_Unit = new PlateMap.Unit(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, GraphValue.m_DrawComponentInfo.m_VesselInfo.VesselType, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
            // Each analysis type gets its own Y unit: percent confluence for growth, wound and
            // scratch, count per image for cell counting, intensity, and size in µm for spheroids.
            // Other analysis types keep whatever the Unit constructor set.
            if (m_analysis == AnalysisType.Growth_Curve || m_analysis == AnalysisType.Wound_Healing)
                GraphValue.m_Unit.SetUnit(PlateMap.Unit.CONFLUENCE.PERCENT);
            else if (m_analysis == AnalysisType.Scratch)
                GraphValue.m_Unit.SetUnit(PlateMap.Unit.CONFLUENCE.PERCENT);
            else if (m_analysis == AnalysisType.Attached_Cell_Counting)
                GraphValue.m_Unit.SetUnit(PlateMap.Unit.COUNT.PER_IMAGE);
            else if (m_analysis == AnalysisType.Whole_Intensity_Level)
                GraphValue.m_Unit.SetUnit(PlateMap.Unit.WHOLEINTENSITY.INTENSITY);
            else if (m_analysis == AnalysisType.Single_Spheroid)
                GraphValue.m_Unit.SetUnit(PlateMap.Unit.SINGLESPHEROID.SIZE_uM);

            m_ValueType = PlateMap.RESULT;
            if (m_analysis == AnalysisType.Single_Spheroid)
                m_ValueType = PlateMap.DIAMETER;

            // The Y-axis choices depend on m_ValueType, so it is set first. Selecting index 0
            // needs at least one entry in the returned array; an empty list makes the assignment
            // throw.
            String[] strarr = GraphValue.m_Unit.GetYaxisStrings(m_ValueType);
            cmbYaxisType.Items.AddRange(strarr);
            cmbYaxisType.SelectedIndex = 0;

            // Sets the X axis to cycles before reading the X strings, so the first combo entry
            // matches the active X type.
            GraphValue.m_Unit.SetXaxis(PlateMap.Unit.XAXISTYPE.CYCLE);
            strarr = GraphValue.m_Unit.GetXaxisStrings();
            cmbXaxisType.Items.AddRange(strarr);
            cmbXaxisType.SelectedIndex = 0;

            Random rnd = new Random();
            // Only entries whose Status is null get a random color; entries with a status keep
            // their existing color. Next(0, 255) excludes 255, so each channel falls in 0–254, for
            // example (17, 203, 88).
            foreach (KeyValuePair<string, PlateMap.AnalysisValues> pair in GraphValue.m_AnalysisValues)
            {
                PlateMap.AnalysisValues AnalValue = pair.Value;
                if (AnalValue.Status == null)
                    AnalValue.Color = Color.FromArgb(rnd.Next(0, 255), rnd.Next(0, 255), rnd.Next(0, 255));
            }

            // Bright starts as the selected channel. Each channel button is enabled only if the
            // project saved images for it.
            btnGraphBright.SetImageLock(true);
            btnGraphBright.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            btnGraphGFP.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]);
            btnGraphRFP.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]);
            btnGraphDAPI.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]);

            // The default error bars show deviation; the radio button is checked at the end of
            // Load to match.
            m_ErrorType = PlateCellGroup.ERRORBARSTYPE.DEVIATION;
            // Cell counting and whole-intensity results come from fluorescence, so Bright is
            // disabled and the first saved channel is selected, tried in the order GFP, RFP, DAPI.
            // If none of the three was saved, m_nSelectGraphChannel stays 0 while Bright is
            // disabled.
            if (m_analysis == AnalysisType.Attached_Cell_Counting
                || m_analysis == AnalysisType.Whole_Intensity_Level)
            {
                btnGraphBright.SetImageEnable(false);
                if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1])
                {
                    btnGraphGFP.SetImageLock(true);
                    m_nSelectGraphChannel = 1;
                }
                else if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2])
                {
                    btnGraphRFP.SetImageLock(true);
                    m_nSelectGraphChannel = 2;
                }
                else if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3])
                {
                    btnGraphDAPI.SetImageLock(true);
                    m_nSelectGraphChannel = 3;
                }
            }

            // Scratch and the general case fill the value-type combo from the unit helper.
            // Spheroid fills it through ChangeValueTypeItemByChannel, which runs after the channel
            // choice above.
            if (m_analysis == AnalysisType.Scratch)
            {
                cmbValueType.Items.AddRange(GraphValue.m_Unit.GetViewTypeStrings());
                Text = "MuviCyte™ Scratch, Graph for " + GraphValue.Legend;
            }
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                ChangeValueTypeItemByChannel();
                Text = "MuviCyte™ Spheroid, Graph for " + GraphValue.Legend;

            }
            else
            {
                cmbValueType.Items.AddRange(GraphValue.m_Unit.GetViewTypeStrings());

                Text = "MuviCyte™ Analysis, Graph for " + GraphValue.Legend;
            }
            // Setup must come before the update, because the update looks up the area and legend
            // by name and needs them to exist.
            SetupWellChart();

            UpdateWellChart();
            // Checks the deviation radio button so the controls agree with m_ErrorType set earlier
            // in Load.
            chkErrorDeviation.Checked = true;
        }

        /// <summary>
        /// The order matters. SetupChart adds the title that the legend copies, and SetupChartArea
        /// clears every legend, so the legend has to be added last.
        /// </summary>
        private void SetupWellChart()
        {
            SetupChart();
            SetupChartArea();
            SetupChartLegend();
        }

        /// <summary>
        /// Runs once, from Load. Each call adds another MouseWheel subscription, so a second call
        /// would run the wheel handler twice per event.
        /// </summary>
        private void SetupChart()
        {
            WellChart.Titles.Clear();
            WellChart.Titles.Add(GraphValue.Legend);

            WellChart.Titles[0].ForeColor = System.Drawing.Color.Black;
            WellChart.Titles[0].Font = new System.Drawing.Font("Segoe UI", 15);

            WellChart.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            WellChart.BorderSkin.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            WellChart.BorderSkin.BorderWidth = 2;
            WellChart.BorderSkin.BackSecondaryColor = System.Drawing.Color.Blue;

            WellChart.AntiAliasing = AntiAliasingStyles.All;
            WellChart.TextAntiAliasingQuality = TextAntiAliasingQuality.High;

            WellChart.BackColor = SoftwareInfo.DRALAREN_GRAY2;
            WellChart.ForeColor = System.Drawing.Color.Black;
            WellChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.None;

            WellChart.MouseWheel += new MouseEventHandler(WellChart_MouseWheel);
        }

        private void SetupChartArea()
        {
            // Removes all series, legends and areas so the area and legend are built from scratch.
            WellChart.Series.Clear();
            WellChart.Legends.Clear();
            WellChart.ChartAreas.Clear();
            double factor = 1.0;

            WellChart.ChartAreas.Add(CHART_AREA);
            WellChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Excel;

            ChartArea area = WellChart.ChartAreas[CHART_AREA];
            area.BackColor = SoftwareInfo.DRALAREN_GRAY2;

            area.BorderColor = System.Drawing.Color.Black;
            area.BackHatchStyle = System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle.None;
            area.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            // The black border set above is replaced with the background color, so the area border
            // blends into the chart.
            area.BorderColor = SoftwareInfo.DRALAREN_GRAY2;

            area.AxisY.TitleFont = new System.Drawing.Font("Segoe UI", 15);
            area.AxisY.TitleForeColor = Color.Black;

            area.AxisY.MajorGrid.LineColor = Color.Black;
            area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Solid;

            area.AxisY.LineColor = System.Drawing.Color.Black;
            area.AxisY.LabelStyle.ForeColor = System.Drawing.Color.Black;
            area.AxisY.MajorTickMark.LineColor = System.Drawing.Color.Black;
            area.AxisY.MinorTickMark.LineColor = System.Drawing.Color.Black;

            // With Auto, the secondary Y axis appears only when a series is plotted against it.
            // Its labels are white.
            area.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.Auto;
            area.AxisY2.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;

            area.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Black;
            area.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Solid;

            area.AxisY2.LineColor = System.Drawing.Color.Black;
            area.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.White;
            area.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.Black;
            area.AxisY2.MinorTickMark.LineColor = System.Drawing.Color.Black;

            area.AxisX.TitleFont = new System.Drawing.Font("Segoe UI", 15);
            area.AxisX.TitleForeColor = Color.Black;
            area.AxisX.IsLabelAutoFit = true;
            area.AxisX.LabelAutoFitStyle = LabelAutoFitStyles.None;
            // Lets the X labels grow, shrink, stagger, rotate in 90° steps or wrap so that all
            // cycle labels fit. TruncatedLabels is turned off next.
            area.AxisX.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont | LabelAutoFitStyles.StaggeredLabels | LabelAutoFitStyles.LabelsAngleStep90 | LabelAutoFitStyles.WordWrap;
            area.AxisX.LabelStyle.TruncatedLabels = false;
            area.AxisX.MajorGrid.LineColor = Color.Black;
            area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            area.AxisX.LineColor = System.Drawing.Color.Black;
            area.AxisX.LabelStyle.ForeColor = System.Drawing.Color.Black;
            area.AxisX.MajorTickMark.LineColor = System.Drawing.Color.Black;
            area.AxisX.MinorTickMark.LineColor = System.Drawing.Color.Black;
            // Starts with one label per cycle, and VariableCount lets the chart change the
            // interval as the view is zoomed.
            area.AxisX.Interval = 1;
            area.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;

            area.AxisX.LabelStyle.Enabled = true;

            // Lets the user drag a yellow selection on either axis to zoom in. The scroll bars sit
            // inside the plot area so zooming does not shrink it.
            area.CursorX.AutoScroll = true;
            area.CursorY.AutoScroll = true;
            area.CursorX.IsUserEnabled = true;
            area.CursorX.IsUserSelectionEnabled = true;
            area.CursorX.SelectionColor = Color.Yellow;
            area.CursorY.IsUserEnabled = true;
            area.CursorY.IsUserSelectionEnabled = true;
            area.CursorY.SelectionColor = Color.Yellow;

            area.AxisX.ScaleView.Zoomable = true;
            area.AxisY.ScaleView.Zoomable = true;
            area.AxisY2.ScaleView.Zoomable = true;

            area.AxisX.ScrollBar.IsPositionedInside = true;
            area.AxisY.ScrollBar.IsPositionedInside = true;
            area.AxisY2.ScrollBar.IsPositionedInside = true;

            //set axis format
            area.AxisY.LabelStyle.Format = Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, false);
            area.AxisY2.LabelStyle.Format = Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, false);

            factor = Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.RESULT, GraphValue.m_Unit.m_YAxisType, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

            // Sets the grid radio buttons to match the solid black major grid lines configured
            // above.
            chkXAxisGridOn.Checked = true;
            chkYAxisGridOn.Checked = true;

            // A NaN minimum or maximum lets the chart scale Y to the data. X is fixed from cycle 1
            // to the project cycle count; with 24 cycles it shows 1 to 24.
            area.AxisY.Minimum = double.NaN;
            area.AxisY.Maximum = double.NaN;
            area.AxisY2.Minimum = double.NaN;
            area.AxisY2.Maximum = double.NaN;
            area.AxisX.Minimum = 1;
            area.AxisX.Maximum = GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle;

            // The swatch buttons use the same color for back and fore, so each one shows a solid
            // block in the color it edits.
            ChartColor.BackColor = area.BackColor;
            ChartColor.ForeColor = area.BackColor;
            XaxisColor.BackColor = area.AxisX.MajorGrid.LineColor;
            XaxisColor.ForeColor = area.AxisX.MajorGrid.LineColor;
            YaxisColor.BackColor = area.AxisY.MajorGrid.LineColor;
            YaxisColor.ForeColor = area.AxisY.MajorGrid.LineColor;

            area.Position.Auto = true;
        }

        /// <summary>
        /// Builds a table legend docked below the chart with three columns: a centered text column,
        /// the series symbol, and a column whose "#SER" keyword shows the series name. Its title
        /// comes from the chart title, so SetupChart must have run first.
        /// </summary>
        private void SetupChartLegend()
        {
            WellChart.Legends.Add(CHART_LEGEND);
            Legend legend = WellChart.Legends[CHART_LEGEND];
            legend.IsTextAutoFit = true;
            legend.IsEquallySpacedItems = true;
            legend.MaximumAutoSize = 100;
            legend.Title = WellChart.Titles[0].Text;
            legend.TitleForeColor = System.Drawing.Color.Black;
            legend.TitleAlignment = StringAlignment.Center;
            legend.TitleSeparator = LegendSeparatorStyle.ThickGradientLine;
            legend.TitleSeparatorColor = Color.Red;
            legend.LegendStyle = LegendStyle.Table;
            legend.TableStyle = LegendTableStyle.Auto;
            legend.BorderColor = System.Drawing.Color.Black;
            legend.Alignment = StringAlignment.Center;
            legend.Docking = Docking.Bottom;
            legend.HeaderSeparator = LegendSeparatorStyle.ThickGradientLine;
            legend.HeaderSeparatorColor = Color.Red;

            LegendCellColumn legendCellColumn1 = new LegendCellColumn();
            legendCellColumn1.ColumnType = LegendCellColumnType.Text;
            legendCellColumn1.Alignment = ContentAlignment.MiddleCenter;
            legendCellColumn1.Margins = new System.Windows.Forms.DataVisualization.Charting.Margins(0, 0, 0, 0);
            legend.CellColumns.Add(legendCellColumn1);

            LegendCellColumn legendCellColumn4 = new LegendCellColumn();
            legendCellColumn4.ColumnType = LegendCellColumnType.SeriesSymbol;
            legend.CellColumns.Add(legendCellColumn4);

            LegendCellColumn legendCellColumn2 = new LegendCellColumn();
            legendCellColumn2.ColumnType = LegendCellColumnType.Text;
            legendCellColumn2.HeaderBackColor = Color.WhiteSmoke;
            legendCellColumn2.HeaderText = "";
            legendCellColumn2.Text = "#SER";
            legend.CellColumns.Add(legendCellColumn2);
        }


        /// <summary>
        /// SetParamValue runs first so the following steps work from freshly computed values. The
        /// steps then run in a set order: titles, original and extra error bars, original and extra
        /// values, and finally a chart refresh.
        /// </summary>
        private void UpdateWellChart()
        {
            GraphValue.SetParamValue();
            UpdateChartTitles();
            UpdateChartOriginErrorBar();
            UpdateChartExtraErrorBar();
            UpdateChartOriginValue();
            UpdateChartExtraValue();
            WellChart.Update();
        }

        private void UpdateChartTitles()
        {
            // With no custom title, the title follows GraphValue.Legend and is created if the
            // collection is empty. The custom-title branch assumes Titles[0] already exists, which
            // SetupChart ensures.
            if (m_Title == null)
            {
                if (WellChart.Titles.Count == 0)
                    WellChart.Titles.Add(GraphValue.Legend);
                else
                    WellChart.Titles[0].Text = GraphValue.Legend;
            }
            else
                WellChart.Titles[0].Text = m_Title;
            // Copies the titles in use back into the text boxes, so the edit fields always show
            // what is drawn.
            txtTitleChart.Text = WellChart.Titles[0].Text;

            ChartArea area = WellChart.ChartAreas[CHART_AREA];
            area.AxisX.Title = GraphValue.m_Unit.GetXaxisString();
            txtTitleXaxis.Text = area.AxisX.Title;
            area.AxisY.Title = GraphValue.m_Unit.GetYaxisTitleString(m_ValueType);
            txtTitleYaxis.Text = area.AxisY.Title;
            // A title that differs from the legend name means a custom title is in use, so the
            // legend title is cleared. For example, with the title "Run A" and the legend "Proj1",
            // the legend header becomes empty. Nothing here restores the legend title if the chart
            // title later matches the legend again.
            if (!txtTitleChart.Text.Equals(GraphValue.Legend))
            {
                WellChart.Legends[CHART_LEGEND].Title = "";
            }
        }
     }
}

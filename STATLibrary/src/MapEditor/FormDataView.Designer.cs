using Control = STATLibrary.Control;
namespace MapEditor
{
    public partial class FormDataView : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            panel7 = new System.Windows.Forms.Panel();
            lblTitle = new System.Windows.Forms.Label();
            chkRawDataAverage = new System.Windows.Forms.TabControl();
            tabPage9 = new System.Windows.Forms.TabPage();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            panel2 = new System.Windows.Forms.Panel();
            btnPlateMap = new Control.ControlButton();
            label12 = new System.Windows.Forms.Label();
            panel4 = new System.Windows.Forms.Panel();
            btnPlateBright = new Control.ControlButton();
            btnPlateGFP = new Control.ControlButton();
            btnPlateRFP = new Control.ControlButton();
            btnPlateDAPI = new Control.ControlButton();
            panel11 = new System.Windows.Forms.Panel();
            btnCellExclude = new Control.ControlButton();
            btnCellInclude = new Control.ControlButton();
            label7 = new System.Windows.Forms.Label();
            panel12 = new System.Windows.Forms.Panel();
            btnExport = new Control.ControlButton();
            label6 = new System.Windows.Forms.Label();
            panel5 = new System.Windows.Forms.Panel();
            label2 = new System.Windows.Forms.Label();
            chkPlateAverage = new System.Windows.Forms.RadioButton();
            chkPlateMedian = new System.Windows.Forms.RadioButton();
            panel6 = new System.Windows.Forms.Panel();
            chkErrorMinMax = new System.Windows.Forms.RadioButton();
            label1 = new System.Windows.Forms.Label();
            chkErrorDeviation = new System.Windows.Forms.RadioButton();
            chkErrorStandard = new System.Windows.Forms.RadioButton();
            chkErrorNone = new System.Windows.Forms.RadioButton();
            panGraphViewType = new System.Windows.Forms.Panel();
            panViewType = new System.Windows.Forms.Panel();
            lblValueType = new System.Windows.Forms.Label();
            cmbValueType = new System.Windows.Forms.ComboBox();
            tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            panel10 = new System.Windows.Forms.Panel();
            picPlateGraph = new System.Windows.Forms.PictureBox();
            panel14 = new System.Windows.Forms.Panel();
            btnDeselectPlateAll = new Control.ControlButton();
            tabPage10 = new System.Windows.Forms.TabPage();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            panWellGraph = new System.Windows.Forms.Panel();
            btnWellBright = new Control.ControlButton();
            picGraphWell = new Control.ControlWell();
            btnWellGFP = new Control.ControlButton();
            btnWellRFP = new Control.ControlButton();
            picGraphPlate = new Control.ControlPlate();
            btnWellDAPI = new Control.ControlButton();
            panWellViewType = new System.Windows.Forms.Panel();
            controlFlatTab3 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            panel8 = new System.Windows.Forms.Panel();
            btnSetFontChart = new Control.ControlButton();
            btnBarWidth = new Control.ControlButton();
            btnChartColor = new Control.ControlButton();
            btnSetTitleChart = new Control.ControlButton();
            txtBarWidth = new System.Windows.Forms.TextBox();
            label30 = new System.Windows.Forms.Label();
            ChartColor = new System.Windows.Forms.Button();
            label32 = new System.Windows.Forms.Label();
            txtTitleChart = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            panel9 = new System.Windows.Forms.Panel();
            label3 = new System.Windows.Forms.Label();
            chkWellAverage = new System.Windows.Forms.RadioButton();
            chkWellMedian = new System.Windows.Forms.RadioButton();
            controlFlatTab2 = new System.Windows.Forms.TabControl();
            tabPage3 = new System.Windows.Forms.TabPage();
            btnSetMaxXaxisDefault = new Control.ControlButton();
            btnSetMinXaxisDefault = new Control.ControlButton();
            btnDefaultIntervalXaxis = new Control.ControlButton();
            btnDefaultTitleXaxis = new Control.ControlButton();
            btnSetFontXaxis = new Control.ControlButton();
            chkXAxisGridColor = new Control.ControlButton();
            btnSetMaxXaxis = new Control.ControlButton();
            btnSetMinXaxis = new Control.ControlButton();
            btnSetIntervalXaxis = new Control.ControlButton();
            XaxisColor = new System.Windows.Forms.Button();
            btnSetTitleXaxis = new Control.ControlButton();
            label27 = new System.Windows.Forms.Label();
            btnXaxisType = new Control.ControlButton();
            chkXAxisGridOff = new System.Windows.Forms.RadioButton();
            chkXAxisGridOn = new System.Windows.Forms.RadioButton();
            txtSetIntervalXaxis = new System.Windows.Forms.TextBox();
            cmbWellGraphXAxis = new System.Windows.Forms.ComboBox();
            txtSetMaxXaxis = new System.Windows.Forms.TextBox();
            txtSetMinXaxis = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            txtTitleXaxis = new System.Windows.Forms.TextBox();
            label18 = new System.Windows.Forms.Label();
            tabPage4 = new System.Windows.Forms.TabPage();
            btnSetMaxYaxisDefault = new Control.ControlButton();
            btnSetMinYaxisDefault = new Control.ControlButton();
            btnDefaultIntervalYaxis = new Control.ControlButton();
            btnDefaultTitleYaxis = new Control.ControlButton();
            btnSetFontYaxis = new Control.ControlButton();
            chkYAxisGridColor = new Control.ControlButton();
            btnSetMaxYaxis = new Control.ControlButton();
            btnSetMinYaxis = new Control.ControlButton();
            btnSetIntervalYaxis = new Control.ControlButton();
            btnSetTitleYaxis = new Control.ControlButton();
            btnYaxisType = new Control.ControlButton();
            panel24 = new System.Windows.Forms.Panel();
            chkYAxisExponentOn = new System.Windows.Forms.RadioButton();
            chkYAxisExponentOff = new System.Windows.Forms.RadioButton();
            label28 = new System.Windows.Forms.Label();
            YaxisColor = new System.Windows.Forms.Button();
            label29 = new System.Windows.Forms.Label();
            chkYAxisGridOff = new System.Windows.Forms.RadioButton();
            chkYAxisGridOn = new System.Windows.Forms.RadioButton();
            txtSetIntervalYaxis = new System.Windows.Forms.TextBox();
            cmbWellGraphUnitType = new System.Windows.Forms.ComboBox();
            txtSetMaxYaxis = new System.Windows.Forms.TextBox();
            txtSetMinYaxis = new System.Windows.Forms.TextBox();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            txtTitleYaxis = new System.Windows.Forms.TextBox();
            label24 = new System.Windows.Forms.Label();
            tabPage2 = new System.Windows.Forms.TabPage();
            btnWellGraphApply = new Control.ControlButton();
            btnChanegeLabel = new Control.ControlButton();
            label9 = new System.Windows.Forms.Label();
            txtLegend = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            panel19 = new System.Windows.Forms.Panel();
            panel20 = new System.Windows.Forms.Panel();
            chkValueLabelOFF = new System.Windows.Forms.RadioButton();
            label20 = new System.Windows.Forms.Label();
            chkValueLabelON = new System.Windows.Forms.RadioButton();
            panel21 = new System.Windows.Forms.Panel();
            label21 = new System.Windows.Forms.Label();
            chkLegendOFF = new System.Windows.Forms.RadioButton();
            chkLegendON = new System.Windows.Forms.RadioButton();
            btnSelectAll = new Control.ControlButton();
            btnDeselectAll = new Control.ControlButton();
            WellChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            panel1 = new System.Windows.Forms.Panel();
            btnExportRawData = new Control.ControlButton();
            lblExportRawData = new System.Windows.Forms.Label();
            btnExportGraphImage = new Control.ControlButton();
            lblExportGraphImage = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            tabPage11 = new System.Windows.Forms.TabPage();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            panel25 = new System.Windows.Forms.Panel();
            btnSaveImage = new Control.ControlButton();
            picImage = new System.Windows.Forms.PictureBox();
            panUnit = new System.Windows.Forms.Panel();
            btnRawDataUnitType = new Control.ControlButton();
            label11 = new System.Windows.Forms.Label();
            cmbRawDataUnitType = new System.Windows.Forms.ComboBox();
            panRawData = new System.Windows.Forms.Panel();
            btnRawBright = new Control.ControlButton();
            panRawDataType = new System.Windows.Forms.Panel();
            label15 = new System.Windows.Forms.Label();
            chkRawDataMean = new System.Windows.Forms.RadioButton();
            chkRawDataDeviation = new System.Windows.Forms.RadioButton();
            chkRawDataMedian = new System.Windows.Forms.RadioButton();
            chkRawDataError = new System.Windows.Forms.RadioButton();
            btnRawGFP = new Control.ControlButton();
            btnRawRFP = new Control.ControlButton();
            panel15 = new System.Windows.Forms.Panel();
            label4 = new System.Windows.Forms.Label();
            chkAllWells = new System.Windows.Forms.RadioButton();
            chkAllPositions = new System.Windows.Forms.RadioButton();
            btnRawDAPI = new Control.ControlButton();
            panRawViewType = new System.Windows.Forms.Panel();
            tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            ListRawData = new System.Windows.Forms.DataGridView();
            panel18 = new System.Windows.Forms.Panel();
            btnExportRawData2 = new Control.ControlButton();
            tabPage12 = new System.Windows.Forms.TabPage();
            tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutOption = new System.Windows.Forms.TableLayoutPanel();
            panel31 = new System.Windows.Forms.Panel();
            btnSaveAs = new Control.ControlButton();
            btnNewImage = new Control.ControlButton();
            panMarkImage = new System.Windows.Forms.Panel();
            btnMarkBright = new Control.ControlButton();
            btnMarkGFP = new Control.ControlButton();
            btnMarkRFP = new Control.ControlButton();
            btnMarkDAPI = new Control.ControlButton();
            panel23 = new System.Windows.Forms.Panel();
            panel17 = new System.Windows.Forms.Panel();
            chkPrintResultON = new System.Windows.Forms.RadioButton();
            chkPrintResultOFF = new System.Windows.Forms.RadioButton();
            panel26 = new System.Windows.Forms.Panel();
            chkScaleBarON = new System.Windows.Forms.RadioButton();
            chkScaleBarOFF = new System.Windows.Forms.RadioButton();
            label44 = new System.Windows.Forms.Label();
            btnScaleBar = new System.Windows.Forms.Button();
            label38 = new System.Windows.Forms.Label();
            tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            ListResult = new System.Windows.Forms.DataGridView();
            panel29 = new System.Windows.Forms.Panel();
            SliderCycle = new Control.ControlSlider();
            label40 = new System.Windows.Forms.Label();
            lblTotalCycle = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            lblCurrCycleIndex = new System.Windows.Forms.Label();
            panel30 = new System.Windows.Forms.Panel();
            panSpheroidOption = new System.Windows.Forms.Panel();
            tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            panPrintSpheroidResult = new System.Windows.Forms.Panel();
            panArea = new System.Windows.Forms.Panel();
            chkAreaMM = new System.Windows.Forms.RadioButton();
            chkAreaUM = new System.Windows.Forms.RadioButton();
            panVolumn = new System.Windows.Forms.Panel();
            chkVolumnMM = new System.Windows.Forms.RadioButton();
            chkVolumnUM = new System.Windows.Forms.RadioButton();
            panPerimeter = new System.Windows.Forms.Panel();
            chkPerimeterMM = new System.Windows.Forms.RadioButton();
            chkPerimeterUM = new System.Windows.Forms.RadioButton();
            panDiameter = new System.Windows.Forms.Panel();
            chkDiameterMM = new System.Windows.Forms.RadioButton();
            chkDiameterUM = new System.Windows.Forms.RadioButton();
            panel35 = new System.Windows.Forms.Panel();
            chkCircularityOFF = new System.Windows.Forms.RadioButton();
            chkCircularityON = new System.Windows.Forms.RadioButton();
            panIntensity = new System.Windows.Forms.Panel();
            chkIntensityOFF = new System.Windows.Forms.RadioButton();
            chkIntensityON = new System.Windows.Forms.RadioButton();
            panel33 = new System.Windows.Forms.Panel();
            chkVolumnOFF = new System.Windows.Forms.RadioButton();
            chkVolumnON = new System.Windows.Forms.RadioButton();
            pannel22 = new System.Windows.Forms.Panel();
            chkPerimeterOFF = new System.Windows.Forms.RadioButton();
            chkPerimeterON = new System.Windows.Forms.RadioButton();
            panel34 = new System.Windows.Forms.Panel();
            chkAreaOFF = new System.Windows.Forms.RadioButton();
            chkAreaON = new System.Windows.Forms.RadioButton();
            label43 = new System.Windows.Forms.Label();
            label42 = new System.Windows.Forms.Label();
            label41 = new System.Windows.Forms.Label();
            label39 = new System.Windows.Forms.Label();
            label37 = new System.Windows.Forms.Label();
            label33 = new System.Windows.Forms.Label();
            panPrintResult = new System.Windows.Forms.Panel();
            chkDiameterOFF = new System.Windows.Forms.RadioButton();
            chkDiameterON = new System.Windows.Forms.RadioButton();
            panSpheroid = new System.Windows.Forms.Panel();
            btnSpheroidAreaMark = new System.Windows.Forms.Button();
            btnPerimeterLineMark = new System.Windows.Forms.Button();
            label35 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            panel38 = new System.Windows.Forms.Panel();
            chkSpheroidAreaMarkOFF = new System.Windows.Forms.RadioButton();
            chkSpheroidAreaMarkON = new System.Windows.Forms.RadioButton();
            panel37 = new System.Windows.Forms.Panel();
            chkPerimeterLineMarkOFF = new System.Windows.Forms.RadioButton();
            chkPerimeterLineMarkON = new System.Windows.Forms.RadioButton();
            panWoundHealingOption = new System.Windows.Forms.Panel();
            tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            panWoundHealing = new System.Windows.Forms.Panel();
            btnWoundAreaMark = new System.Windows.Forms.Button();
            btnCellConfluenceMark = new System.Windows.Forms.Button();
            label47 = new System.Windows.Forms.Label();
            label55 = new System.Windows.Forms.Label();
            panel40 = new System.Windows.Forms.Panel();
            chkWoundAreaMarkOFF = new System.Windows.Forms.RadioButton();
            chkWoundAreaMarkON = new System.Windows.Forms.RadioButton();
            btnWoundConfluenceMark = new System.Windows.Forms.Button();
            label46 = new System.Windows.Forms.Label();
            btnInitialWoundAreaMark = new System.Windows.Forms.Button();
            label45 = new System.Windows.Forms.Label();
            btnInitialWoundLine = new System.Windows.Forms.Button();
            label31 = new System.Windows.Forms.Label();
            panel13 = new System.Windows.Forms.Panel();
            chkInitialWoundLineOFF = new System.Windows.Forms.RadioButton();
            chkInitialWoundLineON = new System.Windows.Forms.RadioButton();
            panel32 = new System.Windows.Forms.Panel();
            chkCellConfluenceMarkOFF = new System.Windows.Forms.RadioButton();
            chkCellConfluenceMarkON = new System.Windows.Forms.RadioButton();
            panel28 = new System.Windows.Forms.Panel();
            chkWoundConfluenceMarkOFF = new System.Windows.Forms.RadioButton();
            chkWoundConfluenceMarkON = new System.Windows.Forms.RadioButton();
            panel3 = new System.Windows.Forms.Panel();
            chkInitialWoundAreaMarkOFF = new System.Windows.Forms.RadioButton();
            chkInitialWoundAreaMarkON = new System.Windows.Forms.RadioButton();
            panPrintWoundHealingResult = new System.Windows.Forms.Panel();
            panWoundArea = new System.Windows.Forms.Panel();
            chkWoundAreaPercent = new System.Windows.Forms.RadioButton();
            chkWoundAreaMM = new System.Windows.Forms.RadioButton();
            chkWoundAreaUM = new System.Windows.Forms.RadioButton();
            panel41 = new System.Windows.Forms.Panel();
            chkWoundAreaOFF = new System.Windows.Forms.RadioButton();
            chkWoundAreaON = new System.Windows.Forms.RadioButton();
            label50 = new System.Windows.Forms.Label();
            cmbSpeedWoundClosure = new System.Windows.Forms.ComboBox();
            panel39 = new System.Windows.Forms.Panel();
            chkSpeedWoundClosureOFF = new System.Windows.Forms.RadioButton();
            chkSpeedWoundClosureON = new System.Windows.Forms.RadioButton();
            label54 = new System.Windows.Forms.Label();
            panWoundConfluence = new System.Windows.Forms.Panel();
            chkWoundConfluencePercent = new System.Windows.Forms.RadioButton();
            chkWoundConfluenceMM = new System.Windows.Forms.RadioButton();
            chkWoundConfluenceUM = new System.Windows.Forms.RadioButton();
            panCellConfluence = new System.Windows.Forms.Panel();
            chkCellAreaPercent = new System.Windows.Forms.RadioButton();
            chkCellAreaMM = new System.Windows.Forms.RadioButton();
            chkCellAreaUM = new System.Windows.Forms.RadioButton();
            panel44 = new System.Windows.Forms.Panel();
            chkWoundRelativeDensityOFF = new System.Windows.Forms.RadioButton();
            chkWoundRelativeDensityON = new System.Windows.Forms.RadioButton();
            panel45 = new System.Windows.Forms.Panel();
            chkWoundWidthOFF = new System.Windows.Forms.RadioButton();
            chkWoundWidthON = new System.Windows.Forms.RadioButton();
            panel48 = new System.Windows.Forms.Panel();
            chkWoundConfluenceOFF = new System.Windows.Forms.RadioButton();
            chkWoundConfluenceON = new System.Windows.Forms.RadioButton();
            label48 = new System.Windows.Forms.Label();
            label49 = new System.Windows.Forms.Label();
            label51 = new System.Windows.Forms.Label();
            label53 = new System.Windows.Forms.Label();
            panel49 = new System.Windows.Forms.Panel();
            chkCellConfluenceOFF = new System.Windows.Forms.RadioButton();
            chkCellConfluenceON = new System.Windows.Forms.RadioButton();
            picMarkImage = new System.Windows.Forms.PictureBox();
            panExport = new System.Windows.Forms.Panel();
            btnApply = new Control.ControlButton();
            btnBrightExport = new Control.ControlButton();
            btnGFPExport = new Control.ControlButton();
            btnRFPExport = new Control.ControlButton();
            picExportPlate = new Control.ControlExportPlate();
            btnDAPIExport = new Control.ControlButton();
            tableLayoutPanel4.SuspendLayout();
            panel7.SuspendLayout();
            chkRawDataAverage.SuspendLayout();
            tabPage9.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            panel2.SuspendLayout();
            panel4.SuspendLayout();
            panel11.SuspendLayout();
            panel12.SuspendLayout();
            panel5.SuspendLayout();
            panel6.SuspendLayout();
            panGraphViewType.SuspendLayout();
            panViewType.SuspendLayout();
            tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picPlateGraph).BeginInit();
            panel14.SuspendLayout();
            tabPage10.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            panWellGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picGraphWell).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picGraphPlate).BeginInit();
            controlFlatTab3.SuspendLayout();
            tabPage1.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            panel8.SuspendLayout();
            panel9.SuspendLayout();
            controlFlatTab2.SuspendLayout();
            tabPage3.SuspendLayout();
            tabPage4.SuspendLayout();
            panel24.SuspendLayout();
            tabPage2.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            panel19.SuspendLayout();
            panel20.SuspendLayout();
            panel21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)WellChart).BeginInit();
            panel1.SuspendLayout();
            tabPage11.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            panel25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picImage).BeginInit();
            panUnit.SuspendLayout();
            panRawData.SuspendLayout();
            panRawDataType.SuspendLayout();
            panel15.SuspendLayout();
            tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ListRawData).BeginInit();
            panel18.SuspendLayout();
            tabPage12.SuspendLayout();
            tableLayoutPanel13.SuspendLayout();
            tableLayoutOption.SuspendLayout();
            panel31.SuspendLayout();
            panMarkImage.SuspendLayout();
            panel23.SuspendLayout();
            panel17.SuspendLayout();
            panel26.SuspendLayout();
            tableLayoutPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ListResult).BeginInit();
            panel29.SuspendLayout();
            panel30.SuspendLayout();
            panSpheroidOption.SuspendLayout();
            tableLayoutPanel16.SuspendLayout();
            panPrintSpheroidResult.SuspendLayout();
            panArea.SuspendLayout();
            panVolumn.SuspendLayout();
            panPerimeter.SuspendLayout();
            panDiameter.SuspendLayout();
            panel35.SuspendLayout();
            panIntensity.SuspendLayout();
            panel33.SuspendLayout();
            pannel22.SuspendLayout();
            panel34.SuspendLayout();
            panPrintResult.SuspendLayout();
            panSpheroid.SuspendLayout();
            panel38.SuspendLayout();
            panel37.SuspendLayout();
            panWoundHealingOption.SuspendLayout();
            tableLayoutPanel14.SuspendLayout();
            panWoundHealing.SuspendLayout();
            panel40.SuspendLayout();
            panel13.SuspendLayout();
            panel32.SuspendLayout();
            panel28.SuspendLayout();
            panel3.SuspendLayout();
            panPrintWoundHealingResult.SuspendLayout();
            panWoundArea.SuspendLayout();
            panel41.SuspendLayout();
            panel39.SuspendLayout();
            panWoundConfluence.SuspendLayout();
            panCellConfluence.SuspendLayout();
            panel44.SuspendLayout();
            panel45.SuspendLayout();
            panel48.SuspendLayout();
            panel49.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picMarkImage).BeginInit();
            panExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picExportPlate).BeginInit();
            SuspendLayout();
            //
            // tableLayoutPanel4
            //
            tableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            tableLayoutPanel4.ColumnCount = 1;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.Controls.Add(panel7, 0, 0);
            tableLayoutPanel4.Controls.Add(chkRawDataAverage, 0, 1);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 2;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new System.Drawing.Size(1264, 730);
            tableLayoutPanel4.TabIndex = 95;
            //
            // panel7
            //
            panel7.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel7.Controls.Add(lblTitle);
            panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            panel7.Location = new System.Drawing.Point(3, 3);
            panel7.Name = "panel7";
            panel7.Size = new System.Drawing.Size(1258, 34);
            panel7.TabIndex = 95;
            //
            // lblTitle
            //
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.ForeColor = System.Drawing.Color.Black;
            lblTitle.Location = new System.Drawing.Point(6, 3);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(123, 25);
            lblTitle.TabIndex = 20;
            lblTitle.Text = "Project name";
            //
            // chkRawDataAverage
            //
            chkRawDataAverage.Controls.Add(tabPage9);
            chkRawDataAverage.Controls.Add(tabPage10);
            chkRawDataAverage.Controls.Add(tabPage11);
            chkRawDataAverage.Controls.Add(tabPage12);
            chkRawDataAverage.Dock = System.Windows.Forms.DockStyle.Fill;
            chkRawDataAverage.Font = new System.Drawing.Font("Segoe UI", 12.25F);
            chkRawDataAverage.ItemSize = new System.Drawing.Size(101, 30);
            chkRawDataAverage.Location = new System.Drawing.Point(0, 40);
            chkRawDataAverage.Margin = new System.Windows.Forms.Padding(0);
            chkRawDataAverage.Name = "chkRawDataAverage";
            chkRawDataAverage.Padding = new System.Drawing.Point(0, 0);
            chkRawDataAverage.SelectedIndex = 0;
            chkRawDataAverage.Size = new System.Drawing.Size(1264, 690);
            chkRawDataAverage.TabIndex = 21;
            chkRawDataAverage.SelectedIndexChanged += new System.EventHandler(controlFlatTab1_SelectedIndexChanged);
            //
            // tabPage9
            //
            tabPage9.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            tabPage9.Controls.Add(tableLayoutPanel2);
            tabPage9.Location = new System.Drawing.Point(4, 34);
            tabPage9.Name = "tabPage9";
            tabPage9.Padding = new System.Windows.Forms.Padding(3);
            tabPage9.Size = new System.Drawing.Size(1256, 652);
            tabPage9.TabIndex = 0;
            tabPage9.Text = " Plate Graph ";
            //
            // tableLayoutPanel2
            //
            tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 375F));
            tableLayoutPanel2.Controls.Add(tableLayoutPanel7, 1, 0);
            tableLayoutPanel2.Controls.Add(tableLayoutPanel9, 0, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(1250, 646);
            tableLayoutPanel2.TabIndex = 0;
            //
            // tableLayoutPanel7
            //
            tableLayoutPanel7.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            tableLayoutPanel7.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel7.ColumnCount = 1;
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel7.Controls.Add(panel2, 0, 2);
            tableLayoutPanel7.Controls.Add(panel4, 0, 1);
            tableLayoutPanel7.Controls.Add(panel11, 0, 3);
            tableLayoutPanel7.Controls.Add(panel12, 0, 4);
            tableLayoutPanel7.Controls.Add(panel5, 0, 5);
            tableLayoutPanel7.Controls.Add(panel6, 0, 6);
            tableLayoutPanel7.Controls.Add(panGraphViewType, 0, 0);
            tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel7.Location = new System.Drawing.Point(875, 0);
            tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 7;
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            tableLayoutPanel7.Size = new System.Drawing.Size(375, 646);
            tableLayoutPanel7.TabIndex = 34;
            //
            // panel2
            //
            panel2.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panel2.Controls.Add(btnPlateMap);
            panel2.Controls.Add(label12);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(3, 106);
            panel2.Margin = new System.Windows.Forms.Padding(2);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(369, 126);
            panel2.TabIndex = 1;
            //
            // btnPlateMap
            //
            btnPlateMap.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnPlateMap.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnPlateMap.FlatAppearance.BorderSize = 0;
            btnPlateMap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPlateMap.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnPlateMap.ForeColor = System.Drawing.Color.White;
            btnPlateMap.Location = new System.Drawing.Point(230, 52);
            btnPlateMap.Name = "btnPlateMap";
            btnPlateMap.Size = new System.Drawing.Size(129, 28);
            btnPlateMap.SubTag = null;
            btnPlateMap.TabIndex = 67;
            btnPlateMap.Text = "Plate Editor";
            btnPlateMap.UseVisualStyleBackColor = false;
            btnPlateMap.MouseUp += new System.Windows.Forms.MouseEventHandler(btnPlateMap_MouseUp);
            //
            // label12
            //
            label12.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            label12.ForeColor = System.Drawing.Color.Black;
            label12.Location = new System.Drawing.Point(9, 9);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(353, 40);
            label12.TabIndex = 30;
            label12.Text = "Press the button below to use the plate map function.";
            //
            // panel4
            //
            panel4.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panel4.Controls.Add(btnPlateBright);
            panel4.Controls.Add(btnPlateGFP);
            panel4.Controls.Add(btnPlateRFP);
            panel4.Controls.Add(btnPlateDAPI);
            panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(3, 54);
            panel4.Margin = new System.Windows.Forms.Padding(2);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(369, 47);
            panel4.TabIndex = 2;
            //
            // btnPlateBright
            //
            btnPlateBright.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnPlateBright.FlatAppearance.BorderSize = 0;
            btnPlateBright.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPlateBright.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            btnPlateBright.ForeColor = System.Drawing.Color.White;
            btnPlateBright.Location = new System.Drawing.Point(4, 9);
            btnPlateBright.Name = "btnPlateBright";
            btnPlateBright.Size = new System.Drawing.Size(89, 28);
            btnPlateBright.SubTag = null;
            btnPlateBright.TabIndex = 32;
            btnPlateBright.TabStop = false;
            btnPlateBright.Text = "BRIGHT";
            btnPlateBright.UseVisualStyleBackColor = false;
            btnPlateBright.MouseUp += new System.Windows.Forms.MouseEventHandler(btnPlateChannel_MouseUp);
            //
            // btnPlateGFP
            //
            btnPlateGFP.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnPlateGFP.FlatAppearance.BorderSize = 0;
            btnPlateGFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPlateGFP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            btnPlateGFP.ForeColor = System.Drawing.Color.White;
            btnPlateGFP.Location = new System.Drawing.Point(94, 9);
            btnPlateGFP.Name = "btnPlateGFP";
            btnPlateGFP.Size = new System.Drawing.Size(89, 28);
            btnPlateGFP.SubTag = null;
            btnPlateGFP.TabIndex = 33;
            btnPlateGFP.TabStop = false;
            btnPlateGFP.Text = "GFP";
            btnPlateGFP.UseVisualStyleBackColor = false;
            btnPlateGFP.MouseUp += new System.Windows.Forms.MouseEventHandler(btnPlateChannel_MouseUp);
            //
            // btnPlateRFP
            //
            btnPlateRFP.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnPlateRFP.FlatAppearance.BorderSize = 0;
            btnPlateRFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPlateRFP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            btnPlateRFP.ForeColor = System.Drawing.Color.White;
            btnPlateRFP.Location = new System.Drawing.Point(184, 9);
            btnPlateRFP.Name = "btnPlateRFP";
            btnPlateRFP.Size = new System.Drawing.Size(89, 28);
            btnPlateRFP.SubTag = null;
            btnPlateRFP.TabIndex = 34;
            btnPlateRFP.TabStop = false;
            btnPlateRFP.Text = "RFP";
            btnPlateRFP.UseVisualStyleBackColor = false;
            btnPlateRFP.MouseUp += new System.Windows.Forms.MouseEventHandler(btnPlateChannel_MouseUp);
            //
            // btnPlateDAPI
            //
            btnPlateDAPI.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnPlateDAPI.FlatAppearance.BorderSize = 0;
            btnPlateDAPI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPlateDAPI.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            btnPlateDAPI.ForeColor = System.Drawing.Color.White;
            btnPlateDAPI.Location = new System.Drawing.Point(274, 9);
            btnPlateDAPI.Name = "btnPlateDAPI";
            btnPlateDAPI.Size = new System.Drawing.Size(89, 28);
            btnPlateDAPI.SubTag = null;
            btnPlateDAPI.TabIndex = 35;
            btnPlateDAPI.TabStop = false;
            btnPlateDAPI.Text = "DAPI";
            btnPlateDAPI.UseVisualStyleBackColor = false;
            btnPlateDAPI.MouseUp += new System.Windows.Forms.MouseEventHandler(btnPlateChannel_MouseUp);
            //
            // panel11
            //
            panel11.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panel11.Controls.Add(btnCellExclude);
            panel11.Controls.Add(btnCellInclude);
            panel11.Controls.Add(label7);
            panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            panel11.Location = new System.Drawing.Point(3, 237);
            panel11.Margin = new System.Windows.Forms.Padding(2);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(369, 126);
            panel11.TabIndex = 5;
            //
            // btnCellExclude
            //
            btnCellExclude.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnCellExclude.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnCellExclude.FlatAppearance.BorderSize = 0;
            btnCellExclude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCellExclude.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCellExclude.ForeColor = System.Drawing.Color.White;
            btnCellExclude.Location = new System.Drawing.Point(230, 73);
            btnCellExclude.Name = "btnCellExclude";
            btnCellExclude.Size = new System.Drawing.Size(129, 28);
            btnCellExclude.SubTag = null;
            btnCellExclude.TabIndex = 69;
            btnCellExclude.Text = "Exclude";
            btnCellExclude.UseVisualStyleBackColor = false;
            btnCellExclude.MouseUp += new System.Windows.Forms.MouseEventHandler(btnCellExclude_MouseUp);
            //
            // btnCellInclude
            //
            btnCellInclude.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnCellInclude.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnCellInclude.FlatAppearance.BorderSize = 0;
            btnCellInclude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCellInclude.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCellInclude.ForeColor = System.Drawing.Color.White;
            btnCellInclude.Location = new System.Drawing.Point(9, 73);
            btnCellInclude.Name = "btnCellInclude";
            btnCellInclude.Size = new System.Drawing.Size(129, 28);
            btnCellInclude.SubTag = null;
            btnCellInclude.TabIndex = 68;
            btnCellInclude.Text = "Include";
            btnCellInclude.UseVisualStyleBackColor = false;
            btnCellInclude.MouseUp += new System.Windows.Forms.MouseEventHandler(btnCellInclude_MouseUp);
            //
            // label7
            //
            label7.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            label7.ForeColor = System.Drawing.Color.Black;
            label7.Location = new System.Drawing.Point(9, 15);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(353, 40);
            label7.TabIndex = 29;
            label7.Text = "If you want to include or not include the current wells of this graph, press the button below.";
            //
            // panel12
            //
            panel12.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panel12.Controls.Add(btnExport);
            panel12.Controls.Add(label6);
            panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            panel12.Location = new System.Drawing.Point(3, 368);
            panel12.Margin = new System.Windows.Forms.Padding(2);
            panel12.Name = "panel12";
            panel12.Size = new System.Drawing.Size(369, 273);
            panel12.TabIndex = 6;
            //
            // btnExport
            //
            btnExport.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnExport.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnExport.FlatAppearance.BorderSize = 0;
            btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnExport.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnExport.ForeColor = System.Drawing.Color.White;
            btnExport.Location = new System.Drawing.Point(230, 79);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(129, 28);
            btnExport.SubTag = null;
            btnExport.TabIndex = 70;
            btnExport.Text = "Export";
            btnExport.UseVisualStyleBackColor = false;
            btnExport.MouseUp += new System.Windows.Forms.MouseEventHandler(btnExport_MouseUp);
            //
            // label6
            //
            label6.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            label6.ForeColor = System.Drawing.Color.Black;
            label6.Location = new System.Drawing.Point(9, 12);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(353, 40);
            label6.TabIndex = 33;
            label6.Text = "Press the button below to export the result of selected well.";
            //
            // panel5
            //
            panel5.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panel5.Controls.Add(label2);
            panel5.Controls.Add(chkPlateAverage);
            panel5.Controls.Add(chkPlateMedian);
            panel5.Location = new System.Drawing.Point(4, 647);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(367, 1);
            panel5.TabIndex = 3;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            label2.Location = new System.Drawing.Point(9, 13);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(76, 20);
            label2.TabIndex = 31;
            label2.Text = "Data Type";
            //
            // chkPlateAverage
            //
            chkPlateAverage.AutoSize = true;
            chkPlateAverage.Checked = true;
            chkPlateAverage.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            chkPlateAverage.Location = new System.Drawing.Point(116, 12);
            chkPlateAverage.Name = "chkPlateAverage";
            chkPlateAverage.Size = new System.Drawing.Size(59, 21);
            chkPlateAverage.TabIndex = 1;
            chkPlateAverage.TabStop = true;
            chkPlateAverage.Text = "Mean";
            chkPlateAverage.UseVisualStyleBackColor = true;
            chkPlateAverage.CheckedChanged += new System.EventHandler(chkGraphValue_CheckedChanged);
            //
            // chkPlateMedian
            //
            chkPlateMedian.AutoSize = true;
            chkPlateMedian.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            chkPlateMedian.Location = new System.Drawing.Point(219, 12);
            chkPlateMedian.Name = "chkPlateMedian";
            chkPlateMedian.Size = new System.Drawing.Size(70, 21);
            chkPlateMedian.TabIndex = 0;
            chkPlateMedian.Text = "Median";
            chkPlateMedian.UseVisualStyleBackColor = true;
            chkPlateMedian.CheckedChanged += new System.EventHandler(chkGraphValue_CheckedChanged);
            //
            // panel6
            //
            panel6.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panel6.Controls.Add(chkErrorMinMax);
            panel6.Controls.Add(label1);
            panel6.Controls.Add(chkErrorDeviation);
            panel6.Controls.Add(chkErrorStandard);
            panel6.Controls.Add(chkErrorNone);
            panel6.Location = new System.Drawing.Point(4, 648);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(367, 1);
            panel6.TabIndex = 4;
            //
            // chkErrorMinMax
            //
            chkErrorMinMax.AutoSize = true;
            chkErrorMinMax.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            chkErrorMinMax.Location = new System.Drawing.Point(116, 37);
            chkErrorMinMax.Name = "chkErrorMinMax";
            chkErrorMinMax.Size = new System.Drawing.Size(91, 21);
            chkErrorMinMax.TabIndex = 31;
            chkErrorMinMax.Text = "Min & Max";
            chkErrorMinMax.UseMnemonic = false;
            chkErrorMinMax.UseVisualStyleBackColor = true;
            chkErrorMinMax.CheckedChanged += new System.EventHandler(chkError_CheckedChanged);
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            label1.Location = new System.Drawing.Point(9, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(67, 20);
            label1.TabIndex = 30;
            label1.Text = "Error Bar";
            //
            // chkErrorDeviation
            //
            chkErrorDeviation.AutoSize = true;
            chkErrorDeviation.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            chkErrorDeviation.Location = new System.Drawing.Point(219, 37);
            chkErrorDeviation.Name = "chkErrorDeviation";
            chkErrorDeviation.Size = new System.Drawing.Size(137, 21);
            chkErrorDeviation.TabIndex = 4;
            chkErrorDeviation.Text = "Standard Deviation";
            chkErrorDeviation.UseVisualStyleBackColor = true;
            chkErrorDeviation.CheckedChanged += new System.EventHandler(chkError_CheckedChanged);
            //
            // chkErrorStandard
            //
            chkErrorStandard.AutoSize = true;
            chkErrorStandard.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            chkErrorStandard.Location = new System.Drawing.Point(219, 10);
            chkErrorStandard.Name = "chkErrorStandard";
            chkErrorStandard.Size = new System.Drawing.Size(113, 21);
            chkErrorStandard.TabIndex = 3;
            chkErrorStandard.Text = "Standard Error";
            chkErrorStandard.UseVisualStyleBackColor = true;
            chkErrorStandard.CheckedChanged += new System.EventHandler(chkError_CheckedChanged);
            //
            // chkErrorNone
            //
            chkErrorNone.AutoSize = true;
            chkErrorNone.Checked = true;
            chkErrorNone.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            chkErrorNone.Location = new System.Drawing.Point(116, 10);
            chkErrorNone.Name = "chkErrorNone";
            chkErrorNone.Size = new System.Drawing.Size(58, 21);
            chkErrorNone.TabIndex = 2;
            chkErrorNone.TabStop = true;
            chkErrorNone.Text = "None";
            chkErrorNone.UseVisualStyleBackColor = true;
            chkErrorNone.CheckedChanged += new System.EventHandler(chkError_CheckedChanged);
            //
            // panGraphViewType
            //
            panGraphViewType.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panGraphViewType.Controls.Add(panViewType);
            panGraphViewType.Dock = System.Windows.Forms.DockStyle.Fill;
            panGraphViewType.Location = new System.Drawing.Point(3, 3);
            panGraphViewType.Margin = new System.Windows.Forms.Padding(2);
            panGraphViewType.Name = "panGraphViewType";
            panGraphViewType.Size = new System.Drawing.Size(369, 46);
            panGraphViewType.TabIndex = 7;
            //
            // panViewType
            //
            panViewType.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panViewType.Controls.Add(lblValueType);
            panViewType.Controls.Add(cmbValueType);
            panViewType.Dock = System.Windows.Forms.DockStyle.Fill;
            panViewType.ForeColor = System.Drawing.Color.Black;
            panViewType.Location = new System.Drawing.Point(0, 0);
            panViewType.Name = "panViewType";
            panViewType.Size = new System.Drawing.Size(369, 46);
            panViewType.TabIndex = 7;
            //
            // lblValueType
            //
            lblValueType.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            lblValueType.AutoSize = true;
            lblValueType.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            lblValueType.ForeColor = System.Drawing.Color.Black;
            lblValueType.Location = new System.Drawing.Point(9, 11);
            lblValueType.Name = "lblValueType";
            lblValueType.Size = new System.Drawing.Size(76, 20);
            lblValueType.TabIndex = 40;
            lblValueType.Text = "View Type";
            //
            // cmbValueType
            //
            cmbValueType.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            cmbValueType.Font = new System.Drawing.Font("Segoe UI", 10.75F);
            cmbValueType.FormatString = "N0";
            cmbValueType.FormattingEnabled = true;
            cmbValueType.Location = new System.Drawing.Point(115, 10);
            cmbValueType.Name = "cmbValueType";
            cmbValueType.Size = new System.Drawing.Size(245, 27);
            cmbValueType.TabIndex = 76;
            cmbValueType.SelectedIndexChanged += new System.EventHandler(cmbValueType_SelectedIndexChanged);
            //
            // tableLayoutPanel9
            //
            tableLayoutPanel9.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            tableLayoutPanel9.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel9.ColumnCount = 1;
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel9.Controls.Add(panel10, 0, 2);
            tableLayoutPanel9.Controls.Add(picPlateGraph, 0, 1);
            tableLayoutPanel9.Controls.Add(panel14, 0, 0);
            tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.RowCount = 3;
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            tableLayoutPanel9.Size = new System.Drawing.Size(875, 646);
            tableLayoutPanel9.TabIndex = 35;
            //
            // panel10
            //
            panel10.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            panel10.Location = new System.Drawing.Point(3, 595);
            panel10.Margin = new System.Windows.Forms.Padding(2);
            panel10.Name = "panel10";
            panel10.Size = new System.Drawing.Size(869, 48);
            panel10.TabIndex = 2;
            //
            // picPlateGraph
            //
            picPlateGraph.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            picPlateGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            picPlateGraph.Location = new System.Drawing.Point(3, 55);
            picPlateGraph.Margin = new System.Windows.Forms.Padding(2);
            picPlateGraph.Name = "picPlateGraph";
            picPlateGraph.Size = new System.Drawing.Size(869, 535);
            picPlateGraph.TabIndex = 0;
            picPlateGraph.TabStop = false;
            picPlateGraph.SizeChanged += new System.EventHandler(picPlateGraph_SizeChanged);
            picPlateGraph.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(picPlateGraph_MouseDoubleClick);
            //
            // panel14
            //
            panel14.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panel14.Controls.Add(btnDeselectPlateAll);
            panel14.Dock = System.Windows.Forms.DockStyle.Fill;
            panel14.Location = new System.Drawing.Point(3, 3);
            panel14.Margin = new System.Windows.Forms.Padding(2);
            panel14.Name = "panel14";
            panel14.Size = new System.Drawing.Size(869, 47);
            panel14.TabIndex = 1;
            //
            // btnDeselectPlateAll
            //
            btnDeselectPlateAll.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnDeselectPlateAll.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnDeselectPlateAll.FlatAppearance.BorderSize = 0;
            btnDeselectPlateAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDeselectPlateAll.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnDeselectPlateAll.ForeColor = System.Drawing.Color.White;
            btnDeselectPlateAll.Location = new System.Drawing.Point(733, 8);
            btnDeselectPlateAll.Name = "btnDeselectPlateAll";
            btnDeselectPlateAll.Size = new System.Drawing.Size(129, 28);
            btnDeselectPlateAll.SubTag = null;
            btnDeselectPlateAll.TabIndex = 68;
            btnDeselectPlateAll.Text = "Deselect All";
            btnDeselectPlateAll.UseVisualStyleBackColor = false;
            btnDeselectPlateAll.MouseUp += new System.Windows.Forms.MouseEventHandler(btnDeselectAll_MouseUp);
            //
            // tabPage10
            //
            tabPage10.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            tabPage10.Controls.Add(tableLayoutPanel1);
            tabPage10.Location = new System.Drawing.Point(4, 34);
            tabPage10.Margin = new System.Windows.Forms.Padding(0);
            tabPage10.Name = "tabPage10";
            tabPage10.Size = new System.Drawing.Size(1256, 652);
            tabPage10.TabIndex = 1;
            tabPage10.Text = " Well Graph ";
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 448F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel6, 0, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel5, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(1256, 652);
            tableLayoutPanel1.TabIndex = 0;
            //
            // tableLayoutPanel6
            //
            tableLayoutPanel6.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            tableLayoutPanel6.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel6.ColumnCount = 1;
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel6.Controls.Add(panWellGraph, 0, 1);
            tableLayoutPanel6.Controls.Add(panWellViewType, 0, 0);
            tableLayoutPanel6.Controls.Add(controlFlatTab3, 0, 2);
            tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel6.Location = new System.Drawing.Point(808, 0);
            tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 3;
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 213F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel6.Size = new System.Drawing.Size(448, 652);
            tableLayoutPanel6.TabIndex = 81;
            //
            // panWellGraph
            //
            panWellGraph.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            panWellGraph.Controls.Add(btnWellBright);
            panWellGraph.Controls.Add(picGraphWell);
            panWellGraph.Controls.Add(btnWellGFP);
            panWellGraph.Controls.Add(btnWellRFP);
            panWellGraph.Controls.Add(picGraphPlate);
            panWellGraph.Controls.Add(btnWellDAPI);
            panWellGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            panWellGraph.Location = new System.Drawing.Point(3, 54);
            panWellGraph.Margin = new System.Windows.Forms.Padding(2);
            panWellGraph.Name = "panWellGraph";
            panWellGraph.Size = new System.Drawing.Size(442, 209);
            panWellGraph.TabIndex = 26;
            //
            // btnWellBright
            //
            btnWellBright.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnWellBright.FlatAppearance.BorderSize = 0;
            btnWellBright.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnWellBright.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            btnWellBright.ForeColor = System.Drawing.Color.White;
            btnWellBright.Location = new System.Drawing.Point(4, 175);
            btnWellBright.Name = "btnWellBright";
            btnWellBright.Size = new System.Drawing.Size(108, 28);
            btnWellBright.SubTag = null;
            btnWellBright.TabIndex = 19;
            btnWellBright.TabStop = false;
            btnWellBright.Text = "BRIGHT";
            btnWellBright.UseVisualStyleBackColor = false;
            btnWellBright.MouseUp += new System.Windows.Forms.MouseEventHandler(btnWellChannel_MouseUp);
            //
            // picGraphWell
            //
            picGraphWell.BackColor = System.Drawing.Color.White;
            picGraphWell.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            picGraphWell.Location = new System.Drawing.Point(272, 3);
            picGraphWell.Name = "picGraphWell";
            picGraphWell.Size = new System.Drawing.Size(168, 168);
            picGraphWell.TabIndex = 26;
            picGraphWell.TabStop = false;
            picGraphWell.MouseUp += new System.Windows.Forms.MouseEventHandler(picWell_MouseUp);
            //
            // btnWellGFP
            //
            btnWellGFP.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnWellGFP.FlatAppearance.BorderSize = 0;
            btnWellGFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnWellGFP.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            btnWellGFP.ForeColor = System.Drawing.Color.White;
            btnWellGFP.Location = new System.Drawing.Point(113, 175);
            btnWellGFP.Name = "btnWellGFP";
            btnWellGFP.Size = new System.Drawing.Size(108, 28);
            btnWellGFP.SubTag = null;
            btnWellGFP.TabIndex = 19;
            btnWellGFP.TabStop = false;
            btnWellGFP.Text = "GFP";
            btnWellGFP.UseVisualStyleBackColor = false;
            btnWellGFP.MouseUp += new System.Windows.Forms.MouseEventHandler(btnWellChannel_MouseUp);
            //
            // btnWellRFP
            //
            btnWellRFP.BackColor = System.Drawing.Color.FromArgb(0, 161, 222);
            btnWellRFP.FlatAppearance.BorderSize = 0;
            btnWellRFP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}

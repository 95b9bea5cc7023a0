namespace STATLibrary.Common
{
    partial class FormConfluence
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates every control the FormConfluence files use, laid out plainly: plate and well
        /// pickers on the left, the image with its cycle slider (and the export panel over it) in
        /// the middle, the run buttons, channel buttons and the parameter, gating and result tabs
        /// on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picView = new System.Windows.Forms.PictureBox();
            this.picView.Name = "picView";
            this.btnStartAnalysis = new STATLibrary.Control.ControlButton();
            this.btnStartAnalysis.Name = "btnStartAnalysis";
            this.btnDataCountGraph = new STATLibrary.Control.ControlButton();
            this.btnDataCountGraph.Name = "btnDataCountGraph";
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblTitle.Name = "lblTitle";
            this.label3 = new System.Windows.Forms.Label();
            this.label3.Name = "label3";
            this.lblBasicBGLevel = new System.Windows.Forms.Label();
            this.lblBasicBGLevel.Name = "lblBasicBGLevel";
            this.lblBasicSensitivity = new System.Windows.Forms.Label();
            this.lblBasicSensitivity.Name = "lblBasicSensitivity";
            this.label2 = new System.Windows.Forms.Label();
            this.label2.Name = "label2";
            this.btnBasicParamC = new STATLibrary.Control.ControlButton();
            this.btnBasicParamC.Name = "btnBasicParamC";
            this.btnBasicParamB = new STATLibrary.Control.ControlButton();
            this.btnBasicParamB.Name = "btnBasicParamB";
            this.btnBasicParamA = new STATLibrary.Control.ControlButton();
            this.btnBasicParamA.Name = "btnBasicParamA";
            this.btnBright = new STATLibrary.Control.ControlButton();
            this.btnBright.Name = "btnBright";
            this.btnGFP = new STATLibrary.Control.ControlButton();
            this.btnGFP.Name = "btnGFP";
            this.btnRFP = new STATLibrary.Control.ControlButton();
            this.btnRFP.Name = "btnRFP";
            this.btnDAPI = new STATLibrary.Control.ControlButton();
            this.btnDAPI.Name = "btnDAPI";
            this.btnConfluence = new STATLibrary.Control.ControlButton();
            this.btnConfluence.Name = "btnConfluence";
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.Name = "panel1";
            this.picPlate = new STATLibrary.Control.ControlPlate();
            this.picPlate.Name = "picPlate";
            this.label13 = new System.Windows.Forms.Label();
            this.label13.Name = "label13";
            this.label10 = new System.Windows.Forms.Label();
            this.label10.Name = "label10";
            this.label6 = new System.Windows.Forms.Label();
            this.label6.Name = "label6";
            this.txtDAPIContrast = new System.Windows.Forms.Label();
            this.txtDAPIContrast.Name = "txtDAPIContrast";
            this.txtRFPContrast = new System.Windows.Forms.Label();
            this.txtRFPContrast.Name = "txtRFPContrast";
            this.txtGFPContrast = new System.Windows.Forms.Label();
            this.txtGFPContrast.Name = "txtGFPContrast";
            this.txtDAPIBrightness = new System.Windows.Forms.Label();
            this.txtDAPIBrightness.Name = "txtDAPIBrightness";
            this.txtRFPBrightness = new System.Windows.Forms.Label();
            this.txtRFPBrightness.Name = "txtRFPBrightness";
            this.label4 = new System.Windows.Forms.Label();
            this.label4.Name = "label4";
            this.txtGFPBrightness = new System.Windows.Forms.Label();
            this.txtGFPBrightness.Name = "txtGFPBrightness";
            this.label7 = new System.Windows.Forms.Label();
            this.label7.Name = "label7";
            this.label9 = new System.Windows.Forms.Label();
            this.label9.Name = "label9";
            this.txtBrightContrast = new System.Windows.Forms.Label();
            this.txtBrightContrast.Name = "txtBrightContrast";
            this.label1 = new System.Windows.Forms.Label();
            this.label1.Name = "label1";
            this.txtBrightBrightness = new System.Windows.Forms.Label();
            this.txtBrightBrightness.Name = "txtBrightBrightness";
            this.label5 = new System.Windows.Forms.Label();
            this.label5.Name = "label5";
            this.btnBrightExport = new STATLibrary.Control.ControlButton();
            this.btnBrightExport.Name = "btnBrightExport";
            this.btnGFPExport = new STATLibrary.Control.ControlButton();
            this.btnGFPExport.Name = "btnGFPExport";
            this.btnRFPExport = new STATLibrary.Control.ControlButton();
            this.btnRFPExport.Name = "btnRFPExport";
            this.btnDAPIExport = new STATLibrary.Control.ControlButton();
            this.btnDAPIExport.Name = "btnDAPIExport";
            this.btnApply = new STATLibrary.Control.ControlButton();
            this.btnApply.Name = "btnApply";
            this.picExportPlate = new STATLibrary.Control.ControlExportPlate();
            this.picExportPlate.Name = "picExportPlate";
            this.panDataExport = new System.Windows.Forms.Panel();
            this.panDataExport.Name = "panDataExport";
            this.btnHome = new STATLibrary.Control.ControlButton();
            this.btnHome.Name = "btnHome";
            this.controlButton1 = new STATLibrary.Control.ControlButton();
            this.controlButton1.Name = "controlButton1";
            this.picWell = new STATLibrary.Control.ControlWell();
            this.picWell.Name = "picWell";
            this.chkEdge = new System.Windows.Forms.CheckBox();
            this.chkEdge.Name = "chkEdge";
            this.chkEqualize = new System.Windows.Forms.CheckBox();
            this.chkEqualize.Name = "chkEqualize";
            this.chkRemoveBG = new System.Windows.Forms.CheckBox();
            this.chkRemoveBG.Name = "chkRemoveBG";
            this.chkdphase = new System.Windows.Forms.CheckBox();
            this.chkdphase.Name = "chkdphase";
            this.chkInfo = new System.Windows.Forms.CheckBox();
            this.chkInfo.Name = "chkInfo";
            this.chkSegment = new System.Windows.Forms.CheckBox();
            this.chkSegment.Name = "chkSegment";
            this.chkSmooth = new System.Windows.Forms.CheckBox();
            this.chkSmooth.Name = "chkSmooth";
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox2.Name = "groupBox2";
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel6.Name = "panel6";
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel7.Name = "panel7";
            this.label30 = new System.Windows.Forms.Label();
            this.label30.Name = "label30";
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.textBox9.Name = "textBox9";
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.textBox10.Name = "textBox10";
            this.btnTrace = new STATLibrary.Control.ControlButton();
            this.btnTrace.Name = "btnTrace";
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel2.Name = "panel2";
            this.panelTimeSlide = new System.Windows.Forms.Panel();
            this.panelTimeSlide.Name = "panelTimeSlide";
            this.lblTotalCycle = new System.Windows.Forms.Label();
            this.lblTotalCycle.Name = "lblTotalCycle";
            this.label12 = new System.Windows.Forms.Label();
            this.label12.Name = "label12";
            this.lblCurrCycleIndex = new System.Windows.Forms.Label();
            this.lblCurrCycleIndex.Name = "lblCurrCycleIndex";
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkImageCrop = new System.Windows.Forms.CheckBox();
            this.chkImageCrop.Name = "chkImageCrop";
            this.label11 = new System.Windows.Forms.Label();
            this.label11.Name = "label11";
            this.label8 = new System.Windows.Forms.Label();
            this.label8.Name = "label8";
            this.txtMaxSize = new System.Windows.Forms.Label();
            this.txtMaxSize.Name = "txtMaxSize";
            this.btnApplyMaximum = new STATLibrary.Control.ControlButton();
            this.btnApplyMaximum.Name = "btnApplyMaximum";
            this.chkSizeOverZero = new System.Windows.Forms.CheckBox();
            this.chkSizeOverZero.Name = "chkSizeOverZero";
            this.txtSizeGatingLevelMax = new System.Windows.Forms.TextBox();
            this.txtSizeGatingLevelMax.Name = "txtSizeGatingLevelMax";
            this.label29 = new System.Windows.Forms.Label();
            this.label29.Name = "label29";
            this.picSizeGating = new System.Windows.Forms.PictureBox();
            this.picSizeGating.Name = "picSizeGating";
            this.txtSizeGatingLevelMin = new System.Windows.Forms.Label();
            this.txtSizeGatingLevelMin.Name = "txtSizeGatingLevelMin";
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox4.Name = "textBox4";
            this.trbSizeGatingLevel2 = new STATLibrary.Control.ControlMovieSlider2();
            this.trbSizeGatingLevel2.Name = "trbSizeGatingLevel2";
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox5.Name = "textBox5";
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.panBasicParam = new System.Windows.Forms.Panel();
            this.panBasicParam.Name = "panBasicParam";
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel8.Name = "panel8";
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel3.Name = "panel3";
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.SliderCycle = new STATLibrary.Control.ControlSlider();
            this.SliderCycle.Name = "SliderCycle";
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.btnListClear = new STATLibrary.Control.ControlButton();
            this.btnListClear.Name = "btnListClear";
            this.btnApplyReset2 = new STATLibrary.Control.ControlButton();
            this.btnApplyReset2.Name = "btnApplyReset2";
            this.chkIntensityOverZero = new System.Windows.Forms.CheckBox();
            this.chkIntensityOverZero.Name = "chkIntensityOverZero";
            this.txtTolerance = new System.Windows.Forms.TextBox();
            this.txtTolerance.Name = "txtTolerance";
            this.chkUseConfluence = new System.Windows.Forms.CheckBox();
            this.chkUseConfluence.Name = "chkUseConfluence";
            this.label28 = new System.Windows.Forms.Label();
            this.label28.Name = "label28";
            this.chkstrechAuto = new System.Windows.Forms.CheckBox();
            this.chkstrechAuto.Name = "chkstrechAuto";
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel9.Name = "panel9";
            this.picIntensityGating = new System.Windows.Forms.PictureBox();
            this.picIntensityGating.Name = "picIntensityGating";
            this.btnApplyMaximum2 = new STATLibrary.Control.ControlButton();
            this.btnApplyMaximum2.Name = "btnApplyMaximum2";
            this.txtIntensityGatingLevelMax = new System.Windows.Forms.TextBox();
            this.txtIntensityGatingLevelMax.Name = "txtIntensityGatingLevelMax";
            this.trbIntensityGatingLevel2 = new STATLibrary.Control.ControlMovieSlider2();
            this.trbIntensityGatingLevel2.Name = "trbIntensityGatingLevel2";
            this.txtIntensityGatingLevelMin = new System.Windows.Forms.TextBox();
            this.txtIntensityGatingLevelMin.Name = "txtIntensityGatingLevelMin";
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel13.Name = "panel13";
            this.btnScaleBar = new System.Windows.Forms.Button();
            this.btnScaleBar.Name = "btnScaleBar";
            this.label38 = new System.Windows.Forms.Label();
            this.label38.Name = "label38";
            this.chkScaleBarON = new System.Windows.Forms.RadioButton();
            this.chkScaleBarON.Name = "chkScaleBarON";
            this.chkScaleBarOFF = new System.Windows.Forms.RadioButton();
            this.chkScaleBarOFF.Name = "chkScaleBarOFF";
            this.btnSaveToRaw = new STATLibrary.Control.ControlButton();
            this.btnSaveToRaw.Name = "btnSaveToRaw";
            this.chkLoadParameter = new System.Windows.Forms.CheckBox();
            this.chkLoadParameter.Name = "chkLoadParameter";
            this.trbBasicSensitivity = new STATLibrary.Control.ControlSlider();
            this.trbBasicSensitivity.Name = "trbBasicSensitivity";
            this.trbBasicBGLevel = new STATLibrary.Control.ControlSlider();
            this.trbBasicBGLevel.Name = "trbBasicBGLevel";
            this.trbBrightBrightness1 = new STATLibrary.Control.ControlSlider();
            this.trbBrightBrightness1.Name = "trbBrightBrightness1";
            this.trbDAPIContrast1 = new STATLibrary.Control.ControlSlider();
            this.trbDAPIContrast1.Name = "trbDAPIContrast1";
            this.trbDAPIBrightness1 = new STATLibrary.Control.ControlSlider();
            this.trbDAPIBrightness1.Name = "trbDAPIBrightness1";
            this.trbRFPContrast1 = new STATLibrary.Control.ControlSlider();
            this.trbRFPContrast1.Name = "trbRFPContrast1";
            this.trbRFPBrightness1 = new STATLibrary.Control.ControlSlider();
            this.trbRFPBrightness1.Name = "trbRFPBrightness1";
            this.trbGFPContrast1 = new STATLibrary.Control.ControlSlider();
            this.trbGFPContrast1.Name = "trbGFPContrast1";
            this.trbGFPBrightness1 = new STATLibrary.Control.ControlSlider();
            this.trbGFPBrightness1.Name = "trbGFPBrightness1";
            this.trbBrightContrast1 = new STATLibrary.Control.ControlSlider();
            this.trbBrightContrast1.Name = "trbBrightContrast1";
            this.tabChannelParam = new System.Windows.Forms.TabControl();
            this.tabChannelParam.Name = "tabChannelParam";
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage5.Name = "tabPage5";
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage6.Name = "tabPage6";
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel4.Name = "panel4";
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage1.Name = "tabPage1";
            this.ListResult = new System.Windows.Forms.DataGridView();
            this.ListResult.Name = "ListResult";
            this.tableLayoutBrightParam = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutBrightParam.Name = "tableLayoutBrightParam";
            this.panSpheroidParam = new System.Windows.Forms.Panel();
            this.panSpheroidParam.Name = "panSpheroidParam";
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel5.Name = "panel5";
            this.trbSmoothLevel = new STATLibrary.Control.ControlSlider();
            this.trbSmoothLevel.Name = "trbSmoothLevel";
            this.label14 = new System.Windows.Forms.Label();
            this.label14.Name = "label14";
            this.label15 = new System.Windows.Forms.Label();
            this.label15.Name = "label15";
            this.trbContrastLevel = new STATLibrary.Control.ControlSlider();
            this.trbContrastLevel.Name = "trbContrastLevel";
            this.lblContrast = new System.Windows.Forms.Label();
            this.lblContrast.Name = "lblContrast";
            this.label17 = new System.Windows.Forms.Label();
            this.label17.Name = "label17";
            this.trbShrinkLevel = new STATLibrary.Control.ControlSlider();
            this.trbShrinkLevel.Name = "trbShrinkLevel";
            this.lblSpheroidBGLevel = new System.Windows.Forms.Label();
            this.lblSpheroidBGLevel.Name = "lblSpheroidBGLevel";
            this.lblFillholeLevel = new System.Windows.Forms.Label();
            this.lblFillholeLevel.Name = "lblFillholeLevel";
            this.label19 = new System.Windows.Forms.Label();
            this.label19.Name = "label19";
            this.trbFillholeLevel = new STATLibrary.Control.ControlSlider();
            this.trbFillholeLevel.Name = "trbFillholeLevel";
            this.lblShrink = new System.Windows.Forms.Label();
            this.lblShrink.Name = "lblShrink";
            this.label24 = new System.Windows.Forms.Label();
            this.label24.Name = "label24";
            this.lblCircularity = new System.Windows.Forms.Label();
            this.lblCircularity.Name = "lblCircularity";
            this.trbSpheroidBGLevel = new STATLibrary.Control.ControlSlider();
            this.trbSpheroidBGLevel.Name = "trbSpheroidBGLevel";
            this.label23 = new System.Windows.Forms.Label();
            this.label23.Name = "label23";
            this.trbCircularity = new STATLibrary.Control.ControlSlider();
            this.trbCircularity.Name = "trbCircularity";
            this.lblSmooth = new System.Windows.Forms.Label();
            this.lblSmooth.Name = "lblSmooth";
            this.chkQuick = new System.Windows.Forms.CheckBox();
            this.chkQuick.Name = "chkQuick";
            this.SuspendLayout();
            //
            // Left: title, plate and well pickers and the unused tool buttons
            //
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Width = 320;
            this.lblTitle.AutoSize = false;
            this.picPlate.Size = new System.Drawing.Size(302, 194);
            this.picWell.Size = new System.Drawing.Size(168, 168);
            Stack(this.panel1, 8, 8, 302, 24, this.lblTitle, this.picPlate, this.picWell, this.btnHome, this.btnTrace, this.controlButton1, this.chkInfo, this.label3, this.label2);
            //
            // Middle: image view, cycle slider, export panel
            //
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picView.Location = new System.Drawing.Point(0, 0);
            this.picView.Size = new System.Drawing.Size(640, 481);
            this.picView.BackColor = System.Drawing.Color.Black;
            this.picView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picView_MouseDoubleClick);
            this.panelTimeSlide.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTimeSlide.Height = 44;
            this.lblCurrCycleIndex.Text = "00000";
            this.lblTotalCycle.Text = "00000";
            this.label12.Text = "/";
            Row(this.panelTimeSlide, 4, 8, new int[] { 52, 400, 12, 52 }, 28, this.lblCurrCycleIndex, this.SliderCycle, this.label12, this.lblTotalCycle);
            this.panDataExport.Location = new System.Drawing.Point(0, 0);
            this.panDataExport.Size = new System.Drawing.Size(340, 330);
            this.panDataExport.BackColor = System.Drawing.Color.White;
            this.panDataExport.Visible = false;
            this.picExportPlate.Location = new System.Drawing.Point(8, 8);
            this.picExportPlate.Size = new System.Drawing.Size(302, 194);
            this.panDataExport.Controls.Add(this.picExportPlate);
            this.btnBrightExport.Text = "BRIGHT";
            this.btnGFPExport.Text = "GFP";
            this.btnRFPExport.Text = "RFP";
            this.btnDAPIExport.Text = "DAPI";
            this.btnApply.Text = "Apply";
            Row(this.panDataExport, 8, 210, new int[] { 72, 72, 72, 72 }, 28, this.btnBrightExport, this.btnGFPExport, this.btnRFPExport, this.btnDAPIExport);
            Row(this.panDataExport, 8, 246, new int[] { 120 }, 28, this.btnApply);
            this.btnBrightExport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnBrightExport_MouseUp);
            this.btnGFPExport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnGFPExport_MouseUp);
            this.btnRFPExport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRFPExport_MouseUp);
            this.btnDAPIExport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDAPIExport_MouseUp);
            this.btnApply.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnApply_MouseUp);
            this.panel2.Controls.Add(this.panDataExport);
            this.panel2.Controls.Add(this.picView);
            this.panel2.Controls.Add(this.panelTimeSlide);
            //
            // Right: run buttons, channel buttons, tabs
            //
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Width = 440;
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Height = 120;
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.RowCount = 3;
            this.btnStartAnalysis.Text = "Analysis";
            this.btnConfluence.Text = "Run";
            this.btnDataCountGraph.Text = "Graph";
            this.btnSaveToRaw.Text = "Save to Raw";
            this.btnListClear.Text = "Clear";
            this.btnBright.Text = "BRIGHT";
            this.btnGFP.Text = "GFP";
            this.btnRFP.Text = "RFP";
            this.btnDAPI.Text = "DAPI";
            this.chkLoadParameter.Text = "Load Parameter";
            this.chkQuick.Text = "Quick";
            this.chkImageCrop.Text = "Crop";
            foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { this.btnStartAnalysis, this.btnConfluence, this.btnDataCountGraph, this.btnSaveToRaw, this.btnBright, this.btnGFP, this.btnRFP, this.btnDAPI, this.btnListClear, this.chkLoadParameter, this.chkQuick, this.chkImageCrop })
            {
                c.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tableLayoutPanel2.Controls.Add(c);
            }
            this.btnStartAnalysis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnStartAnalysis_MouseUp);
            this.btnConfluence.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnConfluence_MouseUp);
            this.btnDataCountGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDataCountGraph_MouseUp);
            this.btnSaveToRaw.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSaveToRaw_MouseUp);
            this.btnListClear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnListClear_MouseUp);
            this.btnBright.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnChannel_MouseUp);
            this.btnGFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnChannel_MouseUp);
            this.btnRFP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnChannel_MouseUp);
            this.btnDAPI.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnChannel_MouseUp);
            this.chkLoadParameter.CheckedChanged += new System.EventHandler(this.chkLoadParameter_CheckedChanged);
            this.chkImageCrop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkImageCrop_MouseUp);
            this.tabChannelParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPage5.Text = "Parameter";
            this.tabPage6.Text = "Gating";
            this.tabPage1.Text = "Result";
            this.tabChannelParam.Controls.Add(this.tabPage5);
            this.tabChannelParam.Controls.Add(this.tabPage6);
            this.tabChannelParam.Controls.Add(this.tabPage1);
            //
            // Parameter tab: the analysis parameter panel (basic or spheroid) and the brightness
            // and contrast of each channel
            //
            this.tableLayoutBrightParam.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutBrightParam.Height = 190;
            this.tableLayoutBrightParam.ColumnCount = 1;
            this.tableLayoutBrightParam.RowCount = 1;
            this.label5.Text = "Sensitivity";
            this.label6.Text = "Background";
            Grid(this.panBasicParam, 8, 8, 3, new int[] { 90, 220, 40 }, 30, this.label5, this.trbBasicSensitivity, this.lblBasicSensitivity, this.label6, this.trbBasicBGLevel, this.lblBasicBGLevel);
            Row(this.panBasicParam, 8, 72, new int[] { 60, 60, 60 }, 28, this.btnBasicParamA, this.btnBasicParamB, this.btnBasicParamC);
            this.label14.Text = "Circularity";
            this.label15.Text = "Level";
            this.label17.Text = "Fill hole";
            this.label19.Text = "Shrink";
            this.label23.Text = "Contrast";
            this.label24.Text = "Smooth";
            Grid(this.panSpheroidParam, 8, 4, 3, new int[] { 90, 220, 40 }, 30, this.label14, this.trbCircularity, this.lblCircularity, this.label15, this.trbSpheroidBGLevel, this.lblSpheroidBGLevel, this.label17, this.trbFillholeLevel, this.lblFillholeLevel, this.label19, this.trbShrinkLevel, this.lblShrink, this.label23, this.trbContrastLevel, this.lblContrast, this.label24, this.trbSmoothLevel, this.lblSmooth);
            this.panSpheroidParam.Visible = false;
            this.panBasicParam.Visible = false;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Text = "Bright";
            this.label4.Text = "Bright";
            this.label7.Text = "GFP";
            this.label9.Text = "GFP";
            this.label10.Text = "RFP";
            this.label13.Text = "RFP";
            this.label8.Text = "DAPI";
            this.label11.Text = "DAPI";
            Grid(this.tableLayoutPanel1, 8, 8, 3, new int[] { 60, 260, 50 }, 30,
                this.label1, this.trbBrightBrightness1, this.txtBrightBrightness, this.label4, this.trbBrightContrast1, this.txtBrightContrast,
                this.label7, this.trbGFPBrightness1, this.txtGFPBrightness, this.label9, this.trbGFPContrast1, this.txtGFPContrast,
                this.label10, this.trbRFPBrightness1, this.txtRFPBrightness, this.label13, this.trbRFPContrast1, this.txtRFPContrast,
                this.label8, this.trbDAPIBrightness1, this.txtDAPIBrightness, this.label11, this.trbDAPIContrast1, this.txtDAPIContrast);
            this.tabPage5.Controls.Add(this.tableLayoutPanel1);
            this.tabPage5.Controls.Add(this.tableLayoutBrightParam);
            //
            // Gating tab: intensity gate, size gate, image options, scale bar
            //
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Height = 190;
            this.picIntensityGating.Size = new System.Drawing.Size(400, 90);
            this.picIntensityGating.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.trbIntensityGatingLevel2.Size = new System.Drawing.Size(400, 30);
            this.btnApplyMaximum2.Text = "Apply";
            this.btnApplyReset2.Text = "Reset";
            this.chkIntensityOverZero.Text = "Over max to zero";
            this.chkstrechAuto.Text = "Auto";
            this.chkUseConfluence.Text = "Confluence region";
            Stack(this.panel8, 4, 4, 400, 30, this.picIntensityGating, this.trbIntensityGatingLevel2);
            Row(this.panel8, 4, 136, new int[] { 50, 50, 70, 70, 70 }, 24, this.txtIntensityGatingLevelMin, this.txtIntensityGatingLevelMax, this.btnApplyMaximum2, this.btnApplyReset2, this.chkstrechAuto);
            Row(this.panel8, 4, 162, new int[] { 140, 140 }, 24, this.chkIntensityOverZero, this.chkUseConfluence);
            this.btnApplyMaximum2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnApplyMaximum2_MouseUp);
            this.btnApplyReset2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnApplyReset2_MouseUp);
            this.chkIntensityOverZero.CheckedChanged += new System.EventHandler(this.chkIntensityOverZero_CheckedChanged);
            this.chkstrechAuto.CheckedChanged += new System.EventHandler(this.chkstrechAuto_CheckedChanged);
            this.chkUseConfluence.CheckedChanged += new System.EventHandler(this.chkUseConfluence_CheckedChanged);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Height = 170;
            this.picSizeGating.Size = new System.Drawing.Size(400, 60);
            this.trbSizeGatingLevel2.Size = new System.Drawing.Size(400, 30);
            this.btnApplyMaximum.Text = "Apply";
            this.chkSizeOverZero.Text = "Over max to zero";
            this.label29.Text = "Tolerance";
            this.txtTolerance.Text = "10";
            Stack(this.panel9, 4, 4, 400, 30, this.picSizeGating, this.trbSizeGatingLevel2);
            Row(this.panel9, 4, 104, new int[] { 60, 60, 60, 70, 120 }, 24, this.txtSizeGatingLevelMin, this.txtSizeGatingLevelMax, this.txtMaxSize, this.btnApplyMaximum, this.chkSizeOverZero);
            Row(this.panel9, 4, 134, new int[] { 70, 60 }, 24, this.label29, this.txtTolerance);
            this.btnApplyMaximum.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnApplyMaximum_MouseUp);
            this.chkSizeOverZero.CheckedChanged += new System.EventHandler(this.chkSizeOverZero_CheckedChanged);
            this.txtTolerance.TextChanged += new System.EventHandler(this.txtTolerance_TextChanged);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Height = 100;
            this.chkEdge.Text = "Edge";
            this.chkEqualize.Text = "Equalize";
            this.chkRemoveBG.Text = "Remove BG";
            this.chkdphase.Text = "D-Phase";
            this.chkSegment.Text = "Segment";
            this.chkSegment.Checked = true;
            this.chkSmooth.Text = "Smooth";
            this.label38.Text = "Scale bar";
            this.chkScaleBarON.Text = "ON";
            this.chkScaleBarOFF.Text = "OFF";
            this.chkScaleBarOFF.Checked = true;
            this.btnScaleBar.Text = "Color";
            Row(this.panel13, 4, 4, new int[] { 70, 80, 90, 80, 80 }, 24, this.chkEdge, this.chkEqualize, this.chkRemoveBG, this.chkdphase, this.chkSegment);
            Row(this.panel13, 4, 32, new int[] { 70 }, 24, this.chkSmooth);
            Row(this.panel13, 4, 64, new int[] { 70, 50, 50, 70 }, 24, this.label38, this.chkScaleBarON, this.chkScaleBarOFF, this.btnScaleBar);
            this.chkScaleBarON.CheckedChanged += new System.EventHandler(this.chkScaleBarON_CheckedChanged);
            this.chkScaleBarOFF.CheckedChanged += new System.EventHandler(this.chkScaleBarON_CheckedChanged);
            this.btnScaleBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnScaleBar_MouseUp);
            this.tabPage6.AutoScroll = true;
            this.tabPage6.Controls.Add(this.panel13);
            this.tabPage6.Controls.Add(this.panel9);
            this.tabPage6.Controls.Add(this.panel8);
            //
            // Result tab
            //
            this.ListResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListResult.AllowUserToAddRows = false;
            this.ListResult.RowHeadersVisible = false;
            this.tabPage1.Controls.Add(this.ListResult);
            this.panel3.Controls.Add(this.tabChannelParam);
            this.panel3.Controls.Add(this.tableLayoutPanel2);
            //
            // Controls the files declare but no view shows
            //
            foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { this.groupBox2, this.panel4, this.panel5, this.panel6, this.panel7, this.label28, this.label30, this.textBox4, this.textBox5, this.textBox9, this.textBox10, this.tableLayoutPanel4 })
            {
                c.Visible = false;
                this.panel1.Controls.Add(c);
            }
            //
            // FormConfluence
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1400, 820);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FormConfluence";
            this.Text = "Analysis";
            this.Load += new System.EventHandler(this.FormConfluence2_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCounting_FormClosed);
            this.SizeChanged += new System.EventHandler(this.FormCounting_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Places controls one under another, each as wide as width (or its own height when it is
        /// taller than rowHeight).
        /// </summary>
        private static void Stack(System.Windows.Forms.Control parent, int x, int y, int width, int rowHeight, params System.Windows.Forms.Control[] controls)
        {
            foreach (System.Windows.Forms.Control c in controls)
            {
                int height = System.Math.Max(rowHeight, c.Height > rowHeight && !(c is System.Windows.Forms.Label) ? c.Height : rowHeight);
                c.Location = new System.Drawing.Point(x, y);
                c.Size = new System.Drawing.Size(c.Width > width || c is System.Windows.Forms.Label || c is System.Windows.Forms.ButtonBase ? width : System.Math.Max(c.Width, width), height);
                parent.Controls.Add(c);
                y += height + 4;
            }
        }

        /// <summary>
        /// Places controls side by side with the given widths.
        /// </summary>
        private static void Row(System.Windows.Forms.Control parent, int x, int y, int[] widths, int height, params System.Windows.Forms.Control[] controls)
        {
            for (int i = 0; i < controls.Length; i++)
            {
                controls[i].Location = new System.Drawing.Point(x, y);
                controls[i].Size = new System.Drawing.Size(widths[System.Math.Min(i, widths.Length - 1)], height);
                parent.Controls.Add(controls[i]);
                x += controls[i].Width + 4;
            }
        }

        /// <summary>
        /// Places controls in rows of columns controls.
        /// </summary>
        private static void Grid(System.Windows.Forms.Control parent, int x, int y, int columns, int[] widths, int height, params System.Windows.Forms.Control[] controls)
        {
            for (int i = 0; i < controls.Length; i += columns)
            {
                System.Windows.Forms.Control[] row = new System.Windows.Forms.Control[System.Math.Min(columns, controls.Length - i)];
                System.Array.Copy(controls, i, row, 0, row.Length);
                Row(parent, x, y + (i / columns) * (height + 4), widths, height, row);
            }
        }
    }
}

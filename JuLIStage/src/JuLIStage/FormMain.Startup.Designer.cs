namespace JuLIStage
{
    public partial class FormMain
    {
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.txtFPS = new global::System.Windows.Forms.Label();
            this.panOverRay = new global::System.Windows.Forms.Panel();
            this.label30 = new global::System.Windows.Forms.Label();
            this.label34 = new global::System.Windows.Forms.Label();
            this.label29 = new global::System.Windows.Forms.Label();
            this.label27 = new global::System.Windows.Forms.Label();
            this.picDAPI = new global::System.Windows.Forms.PictureBox();
            this.picRFP = new global::System.Windows.Forms.PictureBox();
            this.picGFP = new global::System.Windows.Forms.PictureBox();
            this.picBright = new global::System.Windows.Forms.PictureBox();
            this.label12 = new global::System.Windows.Forms.Label();
            this.label11 = new global::System.Windows.Forms.Label();
            this.label10 = new global::System.Windows.Forms.Label();
            this.label9 = new global::System.Windows.Forms.Label();
            this.label8 = new global::System.Windows.Forms.Label();
            this.label7 = new global::System.Windows.Forms.Label();
            this.label6 = new global::System.Windows.Forms.Label();
            this.label5 = new global::System.Windows.Forms.Label();
            this.label4 = new global::System.Windows.Forms.Label();
            this.btnOverRayDCUp = new global::JuLIStage.ControlButton2();
            this.btnOverRayDCDown = new global::JuLIStage.ControlButton2();
            this.btnOverRayRCUp = new global::JuLIStage.ControlButton2();
            this.btnOverRayRCDown = new global::JuLIStage.ControlButton2();
            this.btnOverRayGCUp = new global::JuLIStage.ControlButton2();
            this.btnOverRayGCDown = new global::JuLIStage.ControlButton2();
            this.btnOverRayBCUp = new global::JuLIStage.ControlButton2();
            this.btnOverRayBCDown = new global::JuLIStage.ControlButton2();
            this.btnOverRayDBDown = new global::JuLIStage.ControlButton2();
            this.btnOverRayDBUp = new global::JuLIStage.ControlButton2();
            this.btnOverRayRBDown = new global::JuLIStage.ControlButton2();
            this.btnOverRayRBUp = new global::JuLIStage.ControlButton2();
            this.btnOverRayGBDown = new global::JuLIStage.ControlButton2();
            this.btnOverRayGBUp = new global::JuLIStage.ControlButton2();
            this.btnOverRayBBDown = new global::JuLIStage.ControlButton2();
            this.btnOverRayBBUp = new global::JuLIStage.ControlButton2();
            this.btnOverRayDefault = new global::JuLIStage.ControlButton();
            this.trbRFPContrast = new global::JuLIStage.ControlSettingSlider();
            this.trbGFPContrast = new global::JuLIStage.ControlSettingSlider();
            this.trbBrightContrast = new global::JuLIStage.ControlSettingSlider();
            this.trbDAPIContrast = new global::JuLIStage.ControlSettingSlider();
            this.trbRFPBrightness = new global::JuLIStage.ControlSettingSlider();
            this.trbGFPBrightness = new global::JuLIStage.ControlSettingSlider();
            this.trbBrightBrightness = new global::JuLIStage.ControlSettingSlider();
            this.trbDAPIBrightness = new global::JuLIStage.ControlSettingSlider();
            this.txtBrightContrast = new global::System.Windows.Forms.Label();
            this.txtGFPContrast = new global::System.Windows.Forms.Label();
            this.txtRFPContrast = new global::System.Windows.Forms.Label();
            this.txtDAPIContrast = new global::System.Windows.Forms.Label();
            this.txtDAPIBrightness = new global::System.Windows.Forms.Label();
            this.txtRFPBrightness = new global::System.Windows.Forms.Label();
            this.txtGFPBrightness = new global::System.Windows.Forms.Label();
            this.txtBrightBrightness = new global::System.Windows.Forms.Label();
            this.chkOverRayRFP = new global::JuLIStage.ControlButton2();
            this.chkOverRayDAPI = new global::JuLIStage.ControlButton2();
            this.chkOverRayGFP = new global::JuLIStage.ControlButton2();
            this.chkOverRayBright = new global::JuLIStage.ControlButton2();
            this.panel1 = new global::System.Windows.Forms.Panel();
            this.InitbackgroundWorker = new global::System.ComponentModel.BackgroundWorker();
            this.panVesselType = new global::System.Windows.Forms.Panel();
            this.btnPlateOk = new global::JuLIStage.ControlButton();
            this.label13 = new global::System.Windows.Forms.Label();
            this.lblPlate96WH = new global::System.Windows.Forms.Label();
            this.btnPlate96WH = new global::JuLIStage.ControlButton2();
            this.label68 = new global::System.Windows.Forms.Label();
            this.label67 = new global::System.Windows.Forms.Label();
            this.label66 = new global::System.Windows.Forms.Label();
            this.label65 = new global::System.Windows.Forms.Label();
            this.lblSlideC1HTChip = new global::System.Windows.Forms.Label();
            this.btnSlideC1HTChip = new global::JuLIStage.ControlButton2();
            this.lblSlideC1Chip = new global::System.Windows.Forms.Label();
            this.lblSlideCChip = new global::System.Windows.Forms.Label();
            this.lblSlideGlass = new global::System.Windows.Forms.Label();
            this.lblFlask75 = new global::System.Windows.Forms.Label();
            this.lblFlask25 = new global::System.Windows.Forms.Label();
            this.lblDish100 = new global::System.Windows.Forms.Label();
            this.lblDish60 = new global::System.Windows.Forms.Label();
            this.lblDish35 = new global::System.Windows.Forms.Label();
            this.lblPlate384 = new global::System.Windows.Forms.Label();
            this.lblPlate96 = new global::System.Windows.Forms.Label();
            this.lblPlate48 = new global::System.Windows.Forms.Label();
            this.lblPlate24 = new global::System.Windows.Forms.Label();
            this.lblPlate12 = new global::System.Windows.Forms.Label();
            this.lblPlate6 = new global::System.Windows.Forms.Label();
            this.btnSlideC1Chip = new global::JuLIStage.ControlButton2();
            this.btnSlideCChip = new global::JuLIStage.ControlButton2();
            this.btnSlideGlass = new global::JuLIStage.ControlButton2();
            this.btnFlask75 = new global::JuLIStage.ControlButton2();
            this.btnFlask25 = new global::JuLIStage.ControlButton2();
            this.btnDish100 = new global::JuLIStage.ControlButton2();
            this.btnDish60 = new global::JuLIStage.ControlButton2();
            this.btnDish35 = new global::JuLIStage.ControlButton2();
            this.btnPlate384 = new global::JuLIStage.ControlButton2();
            this.btnPlate24 = new global::JuLIStage.ControlButton2();
            this.btnPlate96 = new global::JuLIStage.ControlButton2();
            this.btnPlate12 = new global::JuLIStage.ControlButton2();
            this.btnPlate48 = new global::JuLIStage.ControlButton2();
            this.btnPlate6 = new global::JuLIStage.ControlButton2();
            this.btnPlateCalibration = new global::JuLIStage.ControlButton();
            this.panMapmode = new global::System.Windows.Forms.Panel();
            this.btnMapHoleWell = new global::JuLIStage.ControlButton();
            this.btnMakeMapSeperateCh = new global::JuLIStage.ControlButton2();
            this.label62 = new global::System.Windows.Forms.Label();
            this.cmbMapRangeY10 = new global::System.Windows.Forms.ComboBox();
            this.cmbMapRangeX10 = new global::System.Windows.Forms.ComboBox();
            this.label43 = new global::System.Windows.Forms.Label();
            this.btnOverlapCalibration = new global::JuLIStage.ControlButton();
            this.label33 = new global::System.Windows.Forms.Label();
            this.label32 = new global::System.Windows.Forms.Label();
            this.label31 = new global::System.Windows.Forms.Label();
            this.cmbMapRangeY = new global::System.Windows.Forms.ComboBox();
            this.cmbMapRangeX = new global::System.Windows.Forms.ComboBox();
            this.btnMakeMapAF = new global::JuLIStage.ControlButton2();
            this.btnMapModeCancel = new global::JuLIStage.ControlButton();
            this.btnMakeMap = new global::JuLIStage.ControlButton();
            this.chkDAPIMap = new global::JuLIStage.ControlButton();
            this.chkBrightMap = new global::JuLIStage.ControlButton();
            this.chkGFPMap = new global::JuLIStage.ControlButton();
            this.chkRFPMap = new global::JuLIStage.ControlButton();
            this.txtAE = new global::System.Windows.Forms.TextBox();
            this.btnGetTemple = new global::JuLIStage.ControlButton();
            this.btnTempleMatching = new global::JuLIStage.ControlButton();
            this.btnAE = new global::JuLIStage.ControlButton();
            this.panFulidigm = new global::System.Windows.Forms.Panel();
            this.btnFluidigmDown = new global::JuLIStage.ControlButton();
            this.btnFluidigmLeft = new global::JuLIStage.ControlButton();
            this.btnFluidigmRight = new global::JuLIStage.ControlButton();
            this.btnFluidigmUp = new global::JuLIStage.ControlButton();
            this.label46 = new global::System.Windows.Forms.Label();
            this.label45 = new global::System.Windows.Forms.Label();
            this.label44 = new global::System.Windows.Forms.Label();
            this.cmbFluidgmY = new global::System.Windows.Forms.ComboBox();
            this.cmbFluidgmX = new global::System.Windows.Forms.ComboBox();
            this.btnFluidigmMove = new global::JuLIStage.ControlButton();
            this.txtFluidigmIndex = new global::System.Windows.Forms.TextBox();
            this.panProtocolOption = new global::System.Windows.Forms.Panel();
            this.chkWoundCalibration = new global::JuLIStage.ControlButton2();
            this.chkSaveProtocol = new global::JuLIStage.ControlButton2();
            this.label63 = new global::System.Windows.Forms.Label();
            this.btnNumPadOpen0 = new global::JuLIStage.ControlButton2();
            this.btnOptionTiff2 = new global::JuLIStage.ControlButton();
            this.chkAdjustLabel = new global::JuLIStage.ControlButton2();
            this.label58 = new global::System.Windows.Forms.Label();
            this.label54 = new global::System.Windows.Forms.Label();
            this.label53 = new global::System.Windows.Forms.Label();
            this.label52 = new global::System.Windows.Forms.Label();
            this.label51 = new global::System.Windows.Forms.Label();
            this.label49 = new global::System.Windows.Forms.Label();
            this.label47 = new global::System.Windows.Forms.Label();
            this.label41 = new global::System.Windows.Forms.Label();
            this.label39 = new global::System.Windows.Forms.Label();
            this.lblCorrectImage = new global::System.Windows.Forms.Label();
            this.panRealMovie = new global::System.Windows.Forms.Panel();
            this.label22 = new global::System.Windows.Forms.Label();
            this.label21 = new global::System.Windows.Forms.Label();
            this.label20 = new global::System.Windows.Forms.Label();
            this.label19 = new global::System.Windows.Forms.Label();
            this.label18 = new global::System.Windows.Forms.Label();
            this.label17 = new global::System.Windows.Forms.Label();
            this.cmbMovieSec = new global::System.Windows.Forms.ComboBox();
            this.chkRealMovieQuality = new global::JuLIStage.ControlButton2();
            this.chkRealMovieSpeed = new global::JuLIStage.ControlButton2();
            this.cmbMovieMin = new global::System.Windows.Forms.ComboBox();
            this.txtRealMoviePlayTime = new global::System.Windows.Forms.Label();
            this.btnFrameRate4 = new global::JuLIStage.ControlButton();
            this.btnFrameRate5 = new global::JuLIStage.ControlButton();
            this.btnFrameRate3 = new global::JuLIStage.ControlButton();
            this.btnFrameRate1 = new global::JuLIStage.ControlButton();
            this.btnFrameRate2 = new global::JuLIStage.ControlButton();
            this.chkImageMatch = new global::JuLIStage.ControlButton2();
            this.panStitchMode = new global::System.Windows.Forms.Panel();
            this.panStitchOption = new global::System.Windows.Forms.Panel();
            this.cmbScanRangeX10 = new global::System.Windows.Forms.ComboBox();
            this.cmbScanRangeX = new global::System.Windows.Forms.ComboBox();
            this.cmbScanRangeY = new global::System.Windows.Forms.ComboBox();
            this.cmbScanRangeY10 = new global::System.Windows.Forms.ComboBox();
            this.label3 = new global::System.Windows.Forms.Label();
            this.btnWholeWell = new global::JuLIStage.ControlButton2();
            this.btnStitchWholeWell = new global::JuLIStage.ControlButton();
            this.label28 = new global::System.Windows.Forms.Label();
            this.btnSeperateCh = new global::JuLIStage.ControlButton2();
            this.label61 = new global::System.Windows.Forms.Label();
            this.panZStackOption = new global::System.Windows.Forms.Panel();
            this.btnZStackDown = new global::JuLIStage.ControlButton2();
            this.label56 = new global::System.Windows.Forms.Label();
            this.btnZStackUp = new global::JuLIStage.ControlButton2();
            this.cmbZStackRange = new global::System.Windows.Forms.ComboBox();
            this.btnZStackUpDown = new global::JuLIStage.ControlButton2();
            this.lblZStackRange = new global::System.Windows.Forms.Label();
            this.lblZStackDapth = new global::System.Windows.Forms.Label();
            this.cmbZStackDepth = new global::System.Windows.Forms.ComboBox();
            this.chkRealMovie = new global::JuLIStage.ControlButton2();
            this.chkZStack = new global::JuLIStage.ControlButton2();
            this.txtnTotal2 = new global::System.Windows.Forms.Label();
            this.cmbAutoFocusInterval = new global::System.Windows.Forms.ComboBox();
            this.panAFOption = new global::System.Windows.Forms.Panel();
            this.label64 = new global::System.Windows.Forms.Label();
            this.chkQuickAF = new global::JuLIStage.ControlButton2();
            this.label40 = new global::System.Windows.Forms.Label();
            this.chkExtendedAF = new global::JuLIStage.ControlButton2();
            this.label42 = new global::System.Windows.Forms.Label();
            this.chkAllCycleAF = new global::JuLIStage.ControlButton2();
            this.label16 = new global::System.Windows.Forms.Label();
            this.label15 = new global::System.Windows.Forms.Label();
            this.label14 = new global::System.Windows.Forms.Label();
            this.cmbAFAllPositionInterval = new global::System.Windows.Forms.ComboBox();
            this.chkAllPositionsAF = new global::JuLIStage.ControlButton2();
            this.chkAFOffset = new global::JuLIStage.ControlButton2();
            this.btnAFOffset = new global::JuLIStage.ControlButton();
            this.chkChannelAF = new global::JuLIStage.ControlButton2();
            this.chkManualFocus = new global::JuLIStage.ControlButton2();
            this.label2 = new global::System.Windows.Forms.Label();
            this.chkAutoFocus = new global::JuLIStage.ControlButton2();
            this.btnNumPadOpen2 = new global::JuLIStage.ControlButton2();
            this.btnNumPadOpen1 = new global::JuLIStage.ControlButton2();
            this.label1 = new global::System.Windows.Forms.Label();
            this.btnTimelapseStart = new global::JuLIStage.ControlButton();
            this.btnTimelapseCancel = new global::JuLIStage.ControlButton();
            this.btnOptionPng = new global::JuLIStage.ControlButton();
            this.btnOptionBmp = new global::JuLIStage.ControlButton();
            this.lblManualFocus = new global::System.Windows.Forms.Label();
            this.lblAutoFocus = new global::System.Windows.Forms.Label();
            this.lblZStack = new global::System.Windows.Forms.Label();
            this.btnOptionTiff = new global::JuLIStage.ControlButton();
            this.btnOptionJpeg = new global::JuLIStage.ControlButton();
            this.txtnCycle = new global::System.Windows.Forms.Label();
            this.txtMoveTime2 = new global::System.Windows.Forms.Label();
            this.txtName = new global::System.Windows.Forms.Label();
            this.chkOptionGFP = new global::JuLIStage.ControlButton();
            this.chkScan = new global::JuLIStage.ControlButton2();
            this.chkOptionRFP = new global::JuLIStage.ControlButton();
            this.chkOptionDAPI = new global::JuLIStage.ControlButton();
            this.chkOptionBright = new global::JuLIStage.ControlButton();
            this.txtnTotal = new global::System.Windows.Forms.Label();
            this.txtnInterval = new global::System.Windows.Forms.Label();
            this.lblWoundMode = new global::System.Windows.Forms.Label();
            this.panAFManualSet = new global::System.Windows.Forms.Panel();
            this.label26 = new global::System.Windows.Forms.Label();
            this.label25 = new global::System.Windows.Forms.Label();
            this.label24 = new global::System.Windows.Forms.Label();
            this.label23 = new global::System.Windows.Forms.Label();
            this.btnAFMemory = new global::JuLIStage.ControlButton();
            this.txtDAPIAFManual = new global::System.Windows.Forms.Label();
            this.txtRFPAFManual = new global::System.Windows.Forms.Label();
            this.txtGFPAFManual = new global::System.Windows.Forms.Label();
            this.txtBrightAFManual = new global::System.Windows.Forms.Label();
            this.panPlate = new global::System.Windows.Forms.Panel();
            this.panSubplate = new global::System.Windows.Forms.Panel();
            this.btnLoadMap2 = new global::JuLIStage.ControlButton();
            this.btnLabelList = new global::JuLIStage.ControlButton();
            this.btnLoadMap = new global::JuLIStage.ControlButton();
            this.btnMakeMapLoad = new global::JuLIStage.ControlButton();
            this.btnMapMode = new global::JuLIStage.ControlButton();
            this.btnVesselType = new global::JuLIStage.ControlButton();
            this.panSubPlate2 = new global::System.Windows.Forms.Panel();
            this.panWell = new global::System.Windows.Forms.Panel();
            this.picWell = new global::System.Windows.Forms.PictureBox();
            this.lblPicWellZoomLevel = new global::System.Windows.Forms.Label();
            this.picWellZoomOut = new global::JuLIStage.ControlButton();
            this.picWellZoomIn = new global::JuLIStage.ControlButton();
            this.picPlate = new global::System.Windows.Forms.PictureBox();
            this.btnAllWellSelect = new global::JuLIStage.ControlButton();
            this.btnAddPoint = new global::JuLIStage.ControlButton();
            this.btnPointUndo = new global::JuLIStage.ControlButton();
            this.btnDefaultAdd = new global::JuLIStage.ControlButton();
            this.btnPositionEdit = new global::JuLIStage.ControlButton();
            this.btnLoadOptioParameter = new global::JuLIStage.ControlButton();
            this.picPlateMouse = new global::System.Windows.Forms.PictureBox();
            this.label38 = new global::System.Windows.Forms.Label();
            this.label37 = new global::System.Windows.Forms.Label();
            this.label36 = new global::System.Windows.Forms.Label();
            this.label35 = new global::System.Windows.Forms.Label();
            this.lblTimeStamp = new global::System.Windows.Forms.Label();
            this.lblScaleBar = new global::System.Windows.Forms.Label();
            this.txtFocus1 = new global::System.Windows.Forms.Label();
            this.picView = new global::System.Windows.Forms.PictureBox();
            this.CameraSettingTimer = new global::System.Windows.Forms.Timer(this.components);
            this.panInit = new global::System.Windows.Forms.Panel();
            this.lblVersion = new global::System.Windows.Forms.Label();
            this.label50 = new global::System.Windows.Forms.Label();
            this.label48 = new global::System.Windows.Forms.Label();
            this.lblMessage = new global::System.Windows.Forms.Label();
            this.toolTip = new global::System.Windows.Forms.ToolTip(this.components);
            this.panRecordMode = new global::System.Windows.Forms.Panel();
            this.btnRecord = new global::JuLIStage.ControlButton2();
            this.lblRecordTime = new global::System.Windows.Forms.Label();
            this.panSubControl = new global::System.Windows.Forms.Panel();
            this.label55 = new global::System.Windows.Forms.Label();
            this.panMethod = new global::System.Windows.Forms.Panel();
            this.panMethod2 = new global::System.Windows.Forms.Panel();
            this.btnPsedoColor = new global::JuLIStage.ControlButton2();
            this.lblPsedoColor = new global::System.Windows.Forms.Label();
            this.btnScaleBar = new global::JuLIStage.ControlButton2();
            this.btnTimeStamp = new global::JuLIStage.ControlButton2();
            this.panMethod1 = new global::System.Windows.Forms.Panel();
            this.btnJoyStickUp = new global::JuLIStage.ControlButton2();
            this.btnJoyStickRight = new global::JuLIStage.ControlButton2();
            this.btnJoyStickLeft = new global::JuLIStage.ControlButton2();
            this.btnJoyStickDown = new global::JuLIStage.ControlButton2();
            this.panMethod3 = new global::System.Windows.Forms.Panel();
            this.btnWoundCalibration = new global::JuLIStage.ControlButton();
            this.btnCapture = new global::JuLIStage.ControlButton();
            this.btnRecordMode = new global::JuLIStage.ControlButton();
            this.btnOverRay = new global::JuLIStage.ControlButton();
            this.btnMergeSave = new global::JuLIStage.ControlButton();
            this.panCameraSetting = new global::System.Windows.Forms.Panel();
            this.chkBright = new global::JuLIStage.ControlButton();
            this.chkDAPI = new global::JuLIStage.ControlButton();
            this.trbDPhase = new global::JuLIStage.ControlSettingSlider();
            this.chkGFP = new global::JuLIStage.ControlButton();
            this.btnPowerDown = new global::JuLIStage.ControlButton2();
            this.txtDPhase = new global::System.Windows.Forms.Label();
            this.chkRFP = new global::JuLIStage.ControlButton();
            this.btnPowerUp = new global::JuLIStage.ControlButton2();
            this.btnExposureDown = new global::JuLIStage.ControlButton2();
            this.btnGainDown = new global::JuLIStage.ControlButton2();
            this.btnDPhaseUp = new global::JuLIStage.ControlButton2();
            this.btnDPhaseDown = new global::JuLIStage.ControlButton2();
            this.btnExposureUp = new global::JuLIStage.ControlButton2();
            this.btnGainUp = new global::JuLIStage.ControlButton2();
            this.txtPower = new global::System.Windows.Forms.Label();
            this.trbPower = new global::JuLIStage.ControlSettingSlider();
            this.txtExposure = new global::System.Windows.Forms.Label();
            this.txtGain = new global::System.Windows.Forms.Label();
            this.trbExposure = new global::JuLIStage.ControlSettingSlider();
            this.trbGain = new global::JuLIStage.ControlSettingSlider();
            this.panStageControl = new global::System.Windows.Forms.Panel();
            this.btnZUp2 = new global::JuLIStage.ControlButton2();
            this.btnZDown2 = new global::JuLIStage.ControlButton2();
            this.btnAF = new global::JuLIStage.ControlButton();
            this.btnZDown3 = new global::JuLIStage.ControlButton2();
            this.trbFocus1 = new global::JuLIStage.ControlSettingSlider();
            this.btnZUp3 = new global::JuLIStage.ControlButton2();
            this.btnFocusInfo = new global::JuLIStage.ControlButton();
            this.btnAFManualSet = new global::JuLIStage.ControlButton();
            this.panLabelList = new global::System.Windows.Forms.Panel();
            this.label59 = new global::System.Windows.Forms.Label();
            this.btnMultiSelect = new global::JuLIStage.ControlButton();
            this.btnSetToAllPosition = new global::JuLIStage.ControlButton();
            this.btnSetToPosition = new global::JuLIStage.ControlButton();
            this.btnGuideLine = new global::JuLIStage.ControlButton();
            this.LabelList = new global::JuLIStage.ControlList();
            this.btnLabelDelete = new global::JuLIStage.ControlButton();
            this.btnLabelSave = new global::JuLIStage.ControlButton();
            this.btnLabelLoad = new global::JuLIStage.ControlButton();
            this.btnLabelAdd = new global::JuLIStage.ControlButton();
            this.label57 = new global::System.Windows.Forms.Label();
            this.btnGotoLabel = new global::JuLIStage.ControlButton();
            this.lblDeviceSerial = new global::System.Windows.Forms.Label();
            this.lblCurrentTime = new global::System.Windows.Forms.Label();
            this.contextMenuStrip2 = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnPreviewMode = new global::JuLIStage.ControlButton2();
            this.btnSystemMode = new global::JuLIStage.ControlButton2();
            this.btnDataMode = new global::JuLIStage.ControlButton2();
            this.btnOptionMode = new global::JuLIStage.ControlButton2();
            this.btnMinimized = new global::JuLIStage.ControlButton2();
            this.btnClose = new global::JuLIStage.ControlButton2();
            this.panOverRay.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.picDAPI)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.picRFP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.picGFP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.picBright)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayDCUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayDCDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayRCUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayRCDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayGCUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayGCDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayBCUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayBCDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayDBDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayDBUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayRBDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayRBUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayGBDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayGBUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayBBDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOverRayBBUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbRFPContrast)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbGFPContrast)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbBrightContrast)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbDAPIContrast)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbRFPBrightness)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbGFPBrightness)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbBrightBrightness)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbDAPIBrightness)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkOverRayRFP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkOverRayDAPI)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkOverRayGFP)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkOverRayBright)).BeginInit();
            this.panVesselType.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPlate96WH)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnSlideC1HTChip)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnSlideC1Chip)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnSlideCChip)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnSlideGlass)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnFlask75)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnFlask25)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnDish100)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnDish60)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnDish35)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPlate384)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPlate24)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPlate96)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPlate12)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPlate48)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPlate6)).BeginInit();
            this.panMapmode.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnMakeMapSeperateCh)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnMakeMapAF)).BeginInit();
            this.panFulidigm.SuspendLayout();
            this.panProtocolOption.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkWoundCalibration)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkSaveProtocol)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnNumPadOpen0)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkAdjustLabel)).BeginInit();
            this.panRealMovie.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkRealMovieQuality)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkRealMovieSpeed)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkImageMatch)).BeginInit();
            this.panStitchMode.SuspendLayout();
            this.panStitchOption.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnWholeWell)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnSeperateCh)).BeginInit();
            this.panZStackOption.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnZStackDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnZStackUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnZStackUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkRealMovie)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkZStack)).BeginInit();
            this.panAFOption.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkQuickAF)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkExtendedAF)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkAllCycleAF)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkAllPositionsAF)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkAFOffset)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkChannelAF)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkManualFocus)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkAutoFocus)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnNumPadOpen2)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnNumPadOpen1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkScan)).BeginInit();
            this.panAFManualSet.SuspendLayout();
            this.panPlate.SuspendLayout();
            this.panSubplate.SuspendLayout();
            this.panSubPlate2.SuspendLayout();
            this.panWell.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.picWell)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.picPlate)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.picPlateMouse)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            this.panInit.SuspendLayout();
            this.panRecordMode.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnRecord)).BeginInit();
            this.panSubControl.SuspendLayout();
            this.panMethod.SuspendLayout();
            this.panMethod2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPsedoColor)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnScaleBar)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnTimeStamp)).BeginInit();
            this.panMethod1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnJoyStickUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnJoyStickRight)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnJoyStickLeft)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnJoyStickDown)).BeginInit();
            this.panMethod3.SuspendLayout();
            this.panCameraSetting.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbDPhase)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPowerDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPowerUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnExposureDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnGainDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnDPhaseUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnDPhaseDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnExposureUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnGainUp)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbPower)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbExposure)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbGain)).BeginInit();
            this.panStageControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnZUp2)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnZDown2)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnZDown3)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.trbFocus1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnZUp3)).BeginInit();
            this.panLabelList.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnPreviewMode)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnSystemMode)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnDataMode)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnOptionMode)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnMinimized)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFPS
            // 
            this.txtFPS.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFPS.Font = new global::System.Drawing.Font("Segoe UI", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.txtFPS.ForeColor = global::System.Drawing.Color.DarkSlateBlue;
            this.txtFPS.Location = new global::System.Drawing.Point(402, -2);
            this.txtFPS.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFPS.Name = "txtFPS";
            this.txtFPS.Size = new global::System.Drawing.Size(49, 22);
            this.txtFPS.TabIndex = 42;
            this.txtFPS.Visible = false;
            // 
            // panOverRay
            // 
            this.panOverRay.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.panOverRay.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.panOverRay.Controls.Add(this.label30);
            this.panOverRay.Controls.Add(this.label34);
            this.panOverRay.Controls.Add(this.label29);
            this.panOverRay.Controls.Add(this.label27);
            this.panOverRay.Controls.Add(this.picDAPI);
            this.panOverRay.Controls.Add(this.picRFP);
            this.panOverRay.Controls.Add(this.picGFP);
            this.panOverRay.Controls.Add(this.picBright);
            this.panOverRay.Controls.Add(this.label12);
            this.panOverRay.Controls.Add(this.label11);
            this.panOverRay.Controls.Add(this.label10);
            this.panOverRay.Controls.Add(this.label9);
            this.panOverRay.Controls.Add(this.label8);
            this.panOverRay.Controls.Add(this.label7);
            this.panOverRay.Controls.Add(this.label6);
            this.panOverRay.Controls.Add(this.label5);
            this.panOverRay.Controls.Add(this.label4);
            this.panOverRay.Controls.Add(this.btnOverRayDCUp);
            this.panOverRay.Controls.Add(this.btnOverRayDCDown);
            this.panOverRay.Controls.Add(this.btnOverRayRCUp);
            this.panOverRay.Controls.Add(this.btnOverRayRCDown);
            this.panOverRay.Controls.Add(this.btnOverRayGCUp);
            this.panOverRay.Controls.Add(this.btnOverRayGCDown);
            this.panOverRay.Controls.Add(this.btnOverRayBCUp);
            this.panOverRay.Controls.Add(this.btnOverRayBCDown);
            this.panOverRay.Controls.Add(this.btnOverRayDBDown);
            this.panOverRay.Controls.Add(this.btnOverRayDBUp);
            this.panOverRay.Controls.Add(this.btnOverRayRBDown);
            this.panOverRay.Controls.Add(this.btnOverRayRBUp);
            this.panOverRay.Controls.Add(this.btnOverRayGBDown);
            this.panOverRay.Controls.Add(this.btnOverRayGBUp);
            this.panOverRay.Controls.Add(this.btnOverRayBBDown);
            this.panOverRay.Controls.Add(this.btnOverRayBBUp);
            this.panOverRay.Controls.Add(this.btnOverRayDefault);
            this.panOverRay.Controls.Add(this.trbRFPContrast);
            this.panOverRay.Controls.Add(this.trbGFPContrast);
            this.panOverRay.Controls.Add(this.trbBrightContrast);
            this.panOverRay.Controls.Add(this.trbDAPIContrast);
            this.panOverRay.Controls.Add(this.trbRFPBrightness);
            this.panOverRay.Controls.Add(this.trbGFPBrightness);
            this.panOverRay.Controls.Add(this.trbBrightBrightness);
            this.panOverRay.Controls.Add(this.trbDAPIBrightness);
            this.panOverRay.Controls.Add(this.txtBrightContrast);
            this.panOverRay.Controls.Add(this.txtGFPContrast);
            this.panOverRay.Controls.Add(this.txtRFPContrast);
            this.panOverRay.Controls.Add(this.txtDAPIContrast);
            this.panOverRay.Controls.Add(this.txtDAPIBrightness);
            this.panOverRay.Controls.Add(this.txtRFPBrightness);
            this.panOverRay.Controls.Add(this.txtGFPBrightness);
            this.panOverRay.Controls.Add(this.txtBrightBrightness);
            this.panOverRay.Controls.Add(this.chkOverRayRFP);
            this.panOverRay.Controls.Add(this.chkOverRayDAPI);
            this.panOverRay.Controls.Add(this.chkOverRayGFP);
            this.panOverRay.Controls.Add(this.chkOverRayBright);
            this.panOverRay.Location = new global::System.Drawing.Point(963, 472);
            this.panOverRay.Name = "panOverRay";
            this.panOverRay.Size = new global::System.Drawing.Size(455, 594);
            this.panOverRay.TabIndex = 69;
            this.panOverRay.Tag = "P1";
            this.panOverRay.Visible = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label30.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.label30.ForeColor = global::System.Drawing.Color.Black;
            this.label30.Location = new global::System.Drawing.Point(18, 412);
            this.label30.Name = "label30";
            this.label30.Size = new global::System.Drawing.Size(40, 19);
            this.label30.TabIndex = 183;
            this.label30.Text = "DAPI";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label34.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.label34.ForeColor = global::System.Drawing.Color.Black;
            this.label34.Location = new global::System.Drawing.Point(18, 294);
            this.label34.Name = "label34";
            this.label34.Size = new global::System.Drawing.Size(32, 19);
            this.label34.TabIndex = 182;
            this.label34.Text = "RFP";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label29.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.label29.ForeColor = global::System.Drawing.Color.Black;
            this.label29.Location = new global::System.Drawing.Point(18, 177);
            this.label29.Name = "label29";
            this.label29.Size = new global::System.Drawing.Size(34, 19);
            this.label29.TabIndex = 181;
            this.label29.Text = "GFP";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label27.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.label27.ForeColor = global::System.Drawing.Color.Black;
            this.label27.Location = new global::System.Drawing.Point(18, 58);
            this.label27.Name = "label27";
            this.label27.Size = new global::System.Drawing.Size(56, 19);
            this.label27.TabIndex = 180;
            this.label27.Text = "BRIGHT";
            // 
            // picDAPI
            // 
            this.picDAPI.BackColor = global::System.Drawing.Color.White;
            this.picDAPI.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.picDAPI.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.picDAPI.Location = new global::System.Drawing.Point(47, 433);
            this.picDAPI.Name = "picDAPI";
            this.picDAPI.Size = new global::System.Drawing.Size(100, 75);
            this.picDAPI.TabIndex = 179;
            this.picDAPI.TabStop = false;
            // 
            // picRFP
            // 
            this.picRFP.BackColor = global::System.Drawing.Color.White;
            this.picRFP.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.picRFP.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.picRFP.Location = new global::System.Drawing.Point(47, 315);
            this.picRFP.Name = "picRFP";
            this.picRFP.Size = new global::System.Drawing.Size(100, 75);
            this.picRFP.TabIndex = 178;
            this.picRFP.TabStop = false;
            // 
            // picGFP
            // 
            this.picGFP.BackColor = global::System.Drawing.Color.White;
            this.picGFP.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.picGFP.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.picGFP.Location = new global::System.Drawing.Point(47, 197);
            this.picGFP.Name = "picGFP";
            this.picGFP.Size = new global::System.Drawing.Size(100, 75);
            this.picGFP.TabIndex = 177;
            this.picGFP.TabStop = false;
            // 
            // picBright
            // 
            this.picBright.BackColor = global::System.Drawing.Color.White;
            this.picBright.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.picBright.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBright.Location = new global::System.Drawing.Point(47, 79);
            this.picBright.Name = "picBright";
            this.picBright.Size = new global::System.Drawing.Size(100, 75);
            this.picBright.TabIndex = 176;
            this.picBright.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label12.Font = new global::System.Drawing.Font("Segoe UI", 14F);
            this.label12.ForeColor = global::System.Drawing.Color.Black;
            this.label12.Location = new global::System.Drawing.Point(18, 17);
            this.label12.Name = "label12";
            this.label12.Size = new global::System.Drawing.Size(76, 25);
            this.label12.TabIndex = 175;
            this.label12.Text = "Overlay";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label11.Font = new global::System.Drawing.Font("Segoe UI", 9.75F);
            this.label11.ForeColor = global::System.Drawing.Color.Black;
            this.label11.Location = new global::System.Drawing.Point(149, 464);
            this.label11.Name = "label11";
            this.label11.Size = new global::System.Drawing.Size(57, 17);
            this.label11.TabIndex = 174;
            this.label11.Text = "Contrast";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label10.Font = new global::System.Drawing.Font("Segoe UI", 9.75F);
            this.label10.ForeColor = global::System.Drawing.Color.Black;
            this.label10.Location = new global::System.Drawing.Point(149, 345);
            this.label10.Name = "label10";
            this.label10.Size = new global::System.Drawing.Size(57, 17);
            this.label10.TabIndex = 173;
            this.label10.Text = "Contrast";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label9.Font = new global::System.Drawing.Font("Segoe UI", 9.75F);
            this.label9.ForeColor = global::System.Drawing.Color.Black;
            this.label9.Location = new global::System.Drawing.Point(149, 228);
            this.label9.Name = "label9";
            this.label9.Size = new global::System.Drawing.Size(57, 17);
            this.label9.TabIndex = 172;
            this.label9.Text = "Contrast";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label8.Font = new global::System.Drawing.Font("Segoe UI", 9.75F);
            this.label8.ForeColor = global::System.Drawing.Color.Black;
            this.label8.Location = new global::System.Drawing.Point(149, 109);
            this.label8.Name = "label8";
            this.label8.Size = new global::System.Drawing.Size(57, 17);
            this.label8.TabIndex = 171;
            this.label8.Text = "Contrast";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label7.Font = new global::System.Drawing.Font("Segoe UI", 9.75F);
            this.label7.ForeColor = global::System.Drawing.Color.Black;
            this.label7.Location = new global::System.Drawing.Point(149, 412);
            this.label7.Name = "label7";
            this.label7.Size = new global::System.Drawing.Size(68, 17);
            this.label7.TabIndex = 170;
            this.label7.Text = "Brightness";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label6.Font = new global::System.Drawing.Font("Segoe UI", 9.75F);
            this.label6.ForeColor = global::System.Drawing.Color.Black;
            this.label6.Location = new global::System.Drawing.Point(149, 294);
            this.label6.Name = "label6";
            this.label6.Size = new global::System.Drawing.Size(68, 17);
            this.label6.TabIndex = 169;
            this.label6.Text = "Brightness";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label5.Font = new global::System.Drawing.Font("Segoe UI", 9.75F);
            this.label5.ForeColor = global::System.Drawing.Color.Black;
            this.label5.Location = new global::System.Drawing.Point(149, 177);
            this.label5.Name = "label5";
            this.label5.Size = new global::System.Drawing.Size(68, 17);
            this.label5.TabIndex = 168;
            this.label5.Text = "Brightness";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.label4.Font = new global::System.Drawing.Font("Segoe UI", 9.75F);
            this.label4.ForeColor = global::System.Drawing.Color.Black;
            this.label4.Location = new global::System.Drawing.Point(149, 58);
            this.label4.Name = "label4";
            this.label4.Size = new global::System.Drawing.Size(68, 17);
            this.label4.TabIndex = 167;
            this.label4.Text = "Brightness";
            // 
            // btnOverRayDCUp
            // 
            this.btnOverRayDCUp.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayDCUp.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayDCUp.BackgroundImage")));
            this.btnOverRayDCUp.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayDCUp.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayDCUp.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayDCUp.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayDCUp.Location = new global::System.Drawing.Point(373, 482);
            this.btnOverRayDCUp.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayDCUp.Name = "btnOverRayDCUp";
            this.btnOverRayDCUp.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayDCUp.SubTag = null;
            this.btnOverRayDCUp.TabIndex = 166;
            this.btnOverRayDCUp.TabStop = false;
            this.btnOverRayDCUp.Text = "▶";
            this.btnOverRayDCUp.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayDCDown
            // 
            this.btnOverRayDCDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayDCDown.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayDCDown.BackgroundImage")));
            this.btnOverRayDCDown.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayDCDown.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayDCDown.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayDCDown.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayDCDown.Location = new global::System.Drawing.Point(152, 482);
            this.btnOverRayDCDown.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayDCDown.Name = "btnOverRayDCDown";
            this.btnOverRayDCDown.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayDCDown.SubTag = null;
            this.btnOverRayDCDown.TabIndex = 165;
            this.btnOverRayDCDown.TabStop = false;
            this.btnOverRayDCDown.Text = "◀";
            this.btnOverRayDCDown.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayRCUp
            // 
            this.btnOverRayRCUp.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayRCUp.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayRCUp.BackgroundImage")));
            this.btnOverRayRCUp.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayRCUp.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayRCUp.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayRCUp.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayRCUp.Location = new global::System.Drawing.Point(373, 364);
            this.btnOverRayRCUp.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayRCUp.Name = "btnOverRayRCUp";
            this.btnOverRayRCUp.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayRCUp.SubTag = null;
            this.btnOverRayRCUp.TabIndex = 164;
            this.btnOverRayRCUp.TabStop = false;
            this.btnOverRayRCUp.Text = "▶";
            this.btnOverRayRCUp.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayRCDown
            // 
            this.btnOverRayRCDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayRCDown.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayRCDown.BackgroundImage")));
            this.btnOverRayRCDown.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayRCDown.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayRCDown.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayRCDown.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayRCDown.Location = new global::System.Drawing.Point(152, 364);
            this.btnOverRayRCDown.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayRCDown.Name = "btnOverRayRCDown";
            this.btnOverRayRCDown.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayRCDown.SubTag = null;
            this.btnOverRayRCDown.TabIndex = 163;
            this.btnOverRayRCDown.TabStop = false;
            this.btnOverRayRCDown.Text = "◀";
            this.btnOverRayRCDown.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayGCUp
            // 
            this.btnOverRayGCUp.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayGCUp.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayGCUp.BackgroundImage")));
            this.btnOverRayGCUp.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayGCUp.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayGCUp.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayGCUp.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayGCUp.Location = new global::System.Drawing.Point(373, 246);
            this.btnOverRayGCUp.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayGCUp.Name = "btnOverRayGCUp";
            this.btnOverRayGCUp.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayGCUp.SubTag = null;
            this.btnOverRayGCUp.TabIndex = 162;
            this.btnOverRayGCUp.TabStop = false;
            this.btnOverRayGCUp.Text = "▶";
            this.btnOverRayGCUp.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayGCDown
            // 
            this.btnOverRayGCDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayGCDown.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayGCDown.BackgroundImage")));
            this.btnOverRayGCDown.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayGCDown.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayGCDown.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayGCDown.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayGCDown.Location = new global::System.Drawing.Point(152, 246);
            this.btnOverRayGCDown.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayGCDown.Name = "btnOverRayGCDown";
            this.btnOverRayGCDown.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayGCDown.SubTag = null;
            this.btnOverRayGCDown.TabIndex = 161;
            this.btnOverRayGCDown.TabStop = false;
            this.btnOverRayGCDown.Text = "◀";
            this.btnOverRayGCDown.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayBCUp
            // 
            this.btnOverRayBCUp.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayBCUp.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayBCUp.BackgroundImage")));
            this.btnOverRayBCUp.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayBCUp.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayBCUp.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayBCUp.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayBCUp.Location = new global::System.Drawing.Point(373, 127);
            this.btnOverRayBCUp.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayBCUp.Name = "btnOverRayBCUp";
            this.btnOverRayBCUp.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayBCUp.SubTag = null;
            this.btnOverRayBCUp.TabIndex = 160;
            this.btnOverRayBCUp.TabStop = false;
            this.btnOverRayBCUp.Text = "▶";
            this.btnOverRayBCUp.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayBCDown
            // 
            this.btnOverRayBCDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayBCDown.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayBCDown.BackgroundImage")));
            this.btnOverRayBCDown.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayBCDown.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayBCDown.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayBCDown.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayBCDown.Location = new global::System.Drawing.Point(152, 127);
            this.btnOverRayBCDown.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayBCDown.Name = "btnOverRayBCDown";
            this.btnOverRayBCDown.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayBCDown.SubTag = null;
            this.btnOverRayBCDown.TabIndex = 159;
            this.btnOverRayBCDown.TabStop = false;
            this.btnOverRayBCDown.Text = "◀";
            this.btnOverRayBCDown.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayDBDown
            // 
            this.btnOverRayDBDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayDBDown.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayDBDown.BackgroundImage")));
            this.btnOverRayDBDown.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayDBDown.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayDBDown.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayDBDown.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayDBDown.Location = new global::System.Drawing.Point(152, 431);
            this.btnOverRayDBDown.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayDBDown.Name = "btnOverRayDBDown";
            this.btnOverRayDBDown.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayDBDown.SubTag = null;
            this.btnOverRayDBDown.TabIndex = 158;
            this.btnOverRayDBDown.TabStop = false;
            this.btnOverRayDBDown.Text = "◀";
            this.btnOverRayDBDown.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayDBUp
            // 
            this.btnOverRayDBUp.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayDBUp.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayDBUp.BackgroundImage")));
            this.btnOverRayDBUp.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayDBUp.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayDBUp.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayDBUp.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayDBUp.Location = new global::System.Drawing.Point(373, 431);
            this.btnOverRayDBUp.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayDBUp.Name = "btnOverRayDBUp";
            this.btnOverRayDBUp.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayDBUp.SubTag = null;
            this.btnOverRayDBUp.TabIndex = 157;
            this.btnOverRayDBUp.TabStop = false;
            this.btnOverRayDBUp.Text = "▶";
            this.btnOverRayDBUp.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayRBDown
            // 
            this.btnOverRayRBDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayRBDown.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayRBDown.BackgroundImage")));
            this.btnOverRayRBDown.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayRBDown.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayRBDown.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayRBDown.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayRBDown.Location = new global::System.Drawing.Point(152, 313);
            this.btnOverRayRBDown.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayRBDown.Name = "btnOverRayRBDown";
            this.btnOverRayRBDown.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayRBDown.SubTag = null;
            this.btnOverRayRBDown.TabIndex = 156;
            this.btnOverRayRBDown.TabStop = false;
            this.btnOverRayRBDown.Text = "◀";
            this.btnOverRayRBDown.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayRBUp
            // 
            this.btnOverRayRBUp.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayRBUp.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayRBUp.BackgroundImage")));
            this.btnOverRayRBUp.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayRBUp.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayRBUp.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayRBUp.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayRBUp.Location = new global::System.Drawing.Point(373, 313);
            this.btnOverRayRBUp.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayRBUp.Name = "btnOverRayRBUp";
            this.btnOverRayRBUp.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayRBUp.SubTag = null;
            this.btnOverRayRBUp.TabIndex = 155;
            this.btnOverRayRBUp.TabStop = false;
            this.btnOverRayRBUp.Text = "▶";
            this.btnOverRayRBUp.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayGBDown
            // 
            this.btnOverRayGBDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayGBDown.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayGBDown.BackgroundImage")));
            this.btnOverRayGBDown.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayGBDown.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayGBDown.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayGBDown.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayGBDown.Location = new global::System.Drawing.Point(152, 195);
            this.btnOverRayGBDown.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayGBDown.Name = "btnOverRayGBDown";
            this.btnOverRayGBDown.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayGBDown.SubTag = null;
            this.btnOverRayGBDown.TabIndex = 154;
            this.btnOverRayGBDown.TabStop = false;
            this.btnOverRayGBDown.Text = "◀";
            this.btnOverRayGBDown.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayGBUp
            // 
            this.btnOverRayGBUp.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayGBUp.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayGBUp.BackgroundImage")));
            this.btnOverRayGBUp.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayGBUp.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayGBUp.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayGBUp.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayGBUp.Location = new global::System.Drawing.Point(373, 195);
            this.btnOverRayGBUp.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayGBUp.Name = "btnOverRayGBUp";
            this.btnOverRayGBUp.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayGBUp.SubTag = null;
            this.btnOverRayGBUp.TabIndex = 153;
            this.btnOverRayGBUp.TabStop = false;
            this.btnOverRayGBUp.Text = "▶";
            this.btnOverRayGBUp.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayBBDown
            // 
            this.btnOverRayBBDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayBBDown.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayBBDown.BackgroundImage")));
            this.btnOverRayBBDown.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayBBDown.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayBBDown.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayBBDown.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayBBDown.Location = new global::System.Drawing.Point(152, 77);
            this.btnOverRayBBDown.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayBBDown.Name = "btnOverRayBBDown";
            this.btnOverRayBBDown.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayBBDown.SubTag = null;
            this.btnOverRayBBDown.TabIndex = 152;
            this.btnOverRayBBDown.TabStop = false;
            this.btnOverRayBBDown.Text = "◀";
            this.btnOverRayBBDown.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayBBUp
            // 
            this.btnOverRayBBUp.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayBBUp.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("btnOverRayBBUp.BackgroundImage")));
            this.btnOverRayBBUp.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.btnOverRayBBUp.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.btnOverRayBBUp.Font = new global::System.Drawing.Font("Segoe UI", 12.75F);
            this.btnOverRayBBUp.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayBBUp.Location = new global::System.Drawing.Point(373, 77);
            this.btnOverRayBBUp.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayBBUp.Name = "btnOverRayBBUp";
            this.btnOverRayBBUp.Size = new global::System.Drawing.Size(31, 31);
            this.btnOverRayBBUp.SubTag = null;
            this.btnOverRayBBUp.TabIndex = 151;
            this.btnOverRayBBUp.TabStop = false;
            this.btnOverRayBBUp.Text = "▶";
            this.btnOverRayBBUp.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayEdit_MouseUp);
            // 
            // btnOverRayDefault
            // 
            this.btnOverRayDefault.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOverRayDefault.FlatAppearance.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.btnOverRayDefault.FlatAppearance.BorderSize = 0;
            this.btnOverRayDefault.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnOverRayDefault.Font = new global::System.Drawing.Font("Segoe UI", 9.75F);
            this.btnOverRayDefault.ForeColor = global::System.Drawing.Color.White;
            this.btnOverRayDefault.Location = new global::System.Drawing.Point(316, 555);
            this.btnOverRayDefault.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverRayDefault.Name = "btnOverRayDefault";
            this.btnOverRayDefault.Size = new global::System.Drawing.Size(117, 31);
            this.btnOverRayDefault.SubTag = null;
            this.btnOverRayDefault.TabIndex = 133;
            this.btnOverRayDefault.TabStop = false;
            this.btnOverRayDefault.Text = "Default";
            this.btnOverRayDefault.UseVisualStyleBackColor = false;
            this.btnOverRayDefault.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.btnOverRayDefault_MouseUp);
            // 
            // trbRFPContrast
            // 
            this.trbRFPContrast.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.trbRFPContrast.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("trbRFPContrast.BackgroundImage")));

            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
    }
}

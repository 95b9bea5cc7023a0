/*
 * Builds and prepares the main window of a stage-and-camera imaging program. The constructor lays
 * out the form, wires the image buttons, vessel selectors, channel toggles and sliders, loads the
 * language pack, and then starts the activation check. The fields declared first hold state the
 * rest of the form shares: stage and motion defaults, serial port settings, plate point lists,
 * per-channel snapshot buffers and timelapse status. Field initializers run before the constructor
 * body, so every list, dictionary and info object already exists when setup starts. Order inside
 * the constructor matters: designer controls must exist before they are grouped into arrays, and
 * the view size must be set before the navigation area is derived from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Data.SqlClient;

using System.Security.Authentication;
using System.Security.AccessControl;
using System.Security.Principal;
using STATLibrary;

using Microsoft.Win32;


namespace JuLIStage
{
    public partial class FormMain : Form
    {
        public string FirmwareVersion = "";
        private int m_MoveFixRange = 5;
        /// <summary>
        /// The stitch-move and stitch-overlap values are separate public fields, one per suffix, so
        /// code that picks one must use the field with the matching suffix. The overlap defaults
        /// are all 30, while the move defaults differ (85, 30, 20).
        /// </summary>
        public int m_StitchMove0x04 = 85;
        public int m_StitchMove0x10 = 30;
        public int m_StitchMove0x20 = 20;
        public int m_StitchOverLap0x04 = 30;
        public int m_StitchOverLap0x10 = 30;
        public int m_StitchOverLap0x20 = 30;
        public int PZ3 = 20;
        public int PZZ3 = 1;
        public int WZ3 = 20;
        public int WZZ3 = 5;
        /// <summary>
        /// Every handle field starts at IntPtr.Zero, the null handle value, so comparing with
        /// IntPtr.Zero shows whether one has been assigned since construction.
        /// </summary>
        public IntPtr m_ProgressTimelapseHandle = IntPtr.Zero;
        public IntPtr m_DataHandle = IntPtr.Zero;
        public IntPtr m_SystemHandle = IntPtr.Zero;
        public IntPtr m_AdminSystemHandle = IntPtr.Zero;
        public IntPtr m_PlateCalibrationHandle = IntPtr.Zero;
        public IntPtr m_PlateAutoCalibrationHandle = IntPtr.Zero;
        public IntPtr m_OverlapCalibrationHandle = IntPtr.Zero;
        public IntPtr m_KeyBoardHandle = IntPtr.Zero;
        public IntPtr m_MapNaviHandle = IntPtr.Zero;
        public IntPtr m_MapPositionHandle = IntPtr.Zero;
        /// <summary>
        /// Preview and snapshot info are two separate instances of the same type, so preview
        /// settings and snapshot settings can hold different values.
        /// </summary>
        private PREVIEWINFO m_PreviewInfo = new PREVIEWINFO();
        private PREVIEWINFO m_SnapImageInfo = new PREVIEWINFO();
        /// <summary>
        /// These lists start empty rather than null, so callers can add to them or enumerate them
        /// without a null check.
        /// </summary>
        public List<TIMELAPSEIMAGEINFO> m_TimelapseImageInfo = new List<TIMELAPSEIMAGEINFO>();
        public List<PLATEPOINT> m_PlateMovePoint = new List<PLATEPOINT>();
        public List<PLATEPOINT> m_PlateDefaultPoint = new List<PLATEPOINT>();
        public List<PLATEPOINT> m_PlateOptionPoint = new List<PLATEPOINT>();
        public List<PLATEPOINT> m_PlateUserSelectPoint = new List<PLATEPOINT>();
        public List<PLATEPOINT> m_PlateLastOptionPoint = new List<PLATEPOINT>();
        /// <summary>
        /// Both the current and the last motor direction start at None.
        /// </summary>
        public Global.MOTORDIRECTION m_MotorDirection = Global.MOTORDIRECTION.None;
        public Global.MOTORDIRECTION m_LastMotorDirection = Global.MOTORDIRECTION.None;
        public PREVIEWMODEINFO m_CameraSetInfo = new PREVIEWMODEINFO();
        public PLATEPOINT m_ScanPoint = new PLATEPOINT();
        public List<PLATEPOINT> m_PlateCompletePoint = new List<PLATEPOINT>();
        public PROJECTINFO m_TimelapseInfo = new PROJECTINFO();
        public TIMELAPSESTATUSINFO m_TimelapseStatusInfo = new TIMELAPSESTATUSINFO();
        /// <summary>
        /// Capture values are keyed by string, and the dictionary is empty until something fills
        /// it.
        /// </summary>
        public Dictionary<string, double> m_TimelapseCaptureInfo = new Dictionary<string, double>();
        /// <summary>
        /// Size.Empty is 0 by 0, so the snap size has no area until it is assigned.
        /// </summary>
        private Size m_CameraSnapSize = Size.Empty;
        public PROJECTINFO m_NaviInfo = new PROJECTINFO();
        /// <summary>
        /// Only the outer arrays of four slots are allocated here. Each inner byte[] stays null
        /// until an image is stored in it, so code reading a slot must allow for null.
        /// </summary>
        private byte[][] m_SnapImages = new byte[4][];
        private byte[][] m_SnapImages16Bit = new byte[4][];
        /// <summary>
        /// Brightness and contrast arrays have four elements, starting at byte 0 and double 0.0
        /// respectively.
        /// </summary>
        public byte[] m_SnapImageBrightness = new byte[4];
        public double[] m_SnapImageContrast = new double[4];
        /// <summary>
        /// The preview well size and the constant well size start equal, but Size is a value type,
        /// so changing one leaves the other at 148 by 148.
        /// </summary>
        public Size m_PreviewPlateSize = new Size(400, 259);
        public Size m_PreviewWellSize = new Size(148, 148);
        public Size m_ConstWellSize = new Size(148, 148);
        /// <summary>
        /// m_StageInitZ (500) can be reassigned at any time. INITZ (2000) is readonly, so only an
        /// initializer or a constructor can set it.
        /// </summary>
        public int m_StageInitZ = 500;
        public readonly int INITZ = 2000;
        public Point m_StageInitPoint = new Point(0, 0);
        /// <summary>
        /// COM3 at 9600 baud are the serial defaults until something overwrites these public
        /// fields.
        /// </summary>
        public string m_ComName = "COM3";
        public int m_BaudRate = 9600;
        public List<PLATEINFO> m_PlateInfo = new List<PLATEINFO>();
        public Global.CAMERATYPEMODE m_cameraType = Global.CAMERATYPEMODE.LT365;
        public MOTORPROFILE m_MotionValue = new MOTORPROFILE();
        public Point m_CurrentPoint = Point.Empty;
        private Point toolTipPlateInfoPoint = Point.Empty;
        private Point toolTipSliderIndexPoint = Point.Empty;
        private Point toolTipImageIntensity = Point.Empty;
        public IMAGEMATCHPARAM m_ImageMatchParam = new IMAGEMATCHPARAM();
        public Point m_ImageCheckPoint = new Point(0, 0);
        private SCANIMAGE[] m_ScanImage = new SCANIMAGE[4];
        private Point m_MainMouseDownNewPoint = new Point(0, 0);
        public Dictionary<string, CONFLUENCEVALUE> m_ConFluenceValue = new Dictionary<string, CONFLUENCEVALUE>();
        /// <summary>
        /// Four focus offsets, all 0.0 at start.
        /// </summary>
        public double[] m_nFocusOffset = new double[4];
        public STAGEINITIALSTATUS m_StageInitialStatus = new STAGEINITIALSTATUS();
        public bool m_bVersionCheck = true;
        /// <summary>
        /// The exposure sleep bounds are readonly floats, with the minimum (150) below the maximum
        /// (250).
        /// </summary>
        private readonly float m_MinExposureSleep = 150f;
        private readonly float m_MaxExposureSleep = 250f;
        public double m_nAFManualSet = -1d;
        /// <summary>
        /// -1 lies outside any zero-based index, so no plate counts as selected at start.
        /// m_nLastMapLoadIndex below starts the same way.
        /// </summary>
        private int m_nSelectedPlateIndex = -1;
        private Size m_PlateImageSize = Size.Empty;
        private Point m_OldPicWellDown = Point.Empty;
        private Point m_NewPicWellDown = Point.Empty;
        private Rectangle m_AFROI = Rectangle.Empty;
        private Point m_AFPoint = Point.Empty;
        public MAPINFO m_MapInfo = new MAPINFO();
        private int m_nLastMapLoadIndex = -1;
        private Rectangle m_TempleMatchRect = Rectangle.Empty;
        private double m_nPicWellZoomLevel = 1d;
        public Size m_FluidigmShiftSize = new Size(-377, 102);
        public ClassLanguagePack LanguagePack = new ClassLanguagePack();
        public ClassLog m_Log = new ClassLog();
        /// <summary>
        /// Both running time and sterilization time start at -1 rather than 0.
        /// </summary>
        public double m_RunningTime = -1d;
        public double m_UVSterilizationTime = -1d;
        public int m_CameraErrorAlarm = 50;
        public int m_CameraErrorSystemAlarm = 200;
        public int m_CameraResetSleep = 3000;
        public bool m_bDisplayTime = true;
        public ACTIVATIONKEY m_ActivationKey = new ACTIVATIONKEY();
        public int m_HeatingWatingTime = 20;
        public int m_HeatingWatingTime2 = 60;
        public int m_UVAlertTime = 5;
        public int m_UVRunningTime = 5;
        public bool m_bMoveStopShow = true;
        /// <summary>
        /// The serial read-fail count is readonly and fixed at 5.
        /// </summary>
        private readonly int m_SerialReadFailOccur = 5;
        /// <summary>
        /// Per-key flags start empty; a key has no entry until one is added.
        /// </summary>
        private Dictionary<string, bool> m_bTimelapseScanImageSaveThread = new Dictionary<string, bool>();
        private Point m_LastMapNaviLocation = Point.Empty;
        public List<PLATEPOINT> m_MemoryPoint = new List<PLATEPOINT>();

        /// <summary>
        /// Takes the software folder, database folder and key path and keeps them in
        /// m_softwarepath, m_databasepath and m_keypath. The software folder is the base for the
        /// resource files written below, the log database and LANGUAGEINFO.XML.
        /// </summary>
        public FormMain(string softwarepath, string databasepath, string keypath)
        {
            // Must come first: every control used below is created by InitializeComponent, and
            // touching one earlier would throw a NullReferenceException.
            InitializeComponent();
            // These three styles make the form do all its own painting in WM_PAINT through a back
            // buffer, which limits flicker when the large background image repaints.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            m_Delegate = new Global.DELEGATE();
            // Defers layout until ResumeLayout(true) further down, so the many size and location
            // changes in between cause one layout pass instead of one per change.
            this.SuspendLayout();
            // 506 by 356 is also the size given to panInit, which is placed at 0,0 below, so the
            // boot panel covers the whole form at start.
            Size = new Size(506, 356);
            m_softwarepath = softwarepath;
            m_databasepath = databasepath;
            m_keypath = keypath;
            // Four embedded resources are written out as files into the software folder, each call
            // passing false as the last argument.
            ClassFunctions.WriteDllFile(m_softwarepath, "Microsoft.DirectX.dll", JuLIStage.Properties.Resources.Microsoft_DirectX, false);
            ClassFunctions.WriteDllFile(m_softwarepath, "Microsoft.DirectX.AudioVideoPlayback.dll", JuLIStage.Properties.Resources.Microsoft_DirectX_AudioVideoPlayback, false);
            ClassFunctions.WriteDllFile(m_softwarepath, "dxwebsetup.exe", JuLIStage.Properties.Resources.dxwebsetup, false);
            ClassFunctions.WriteDllFile(m_softwarepath, "STATLibrary.dll", JuLIStage.Properties.Resources.STATLibrary, false);
            // Logging starts before the rest of setup, with its database kept under a LOG
            // subfolder of the software folder.
            m_Log.StartLogThread(m_softwarepath, m_softwarepath + "\\LOG\\\\Log.db", false);
            // The window has no standard frame and is centred on the screen when shown.
            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Normal;
            StartPosition = FormStartPosition.CenterScreen;
            // The general button style is applied to the whole form before the individual image
            // buttons receive their bitmaps.
            ClassFunctions.ChangeButtonStyle(this);
            // InitImageButton takes three bitmaps. For most buttons here the first and third are
            // the same image, while the mode buttons and overlay toggles use three different ones.
            btnMinimized.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.__누르기전__34x34_, JuLIStage.Properties.Resources.__누른후__34x34_, JuLIStage.Properties.Resources.__누르기전__34x34_ });
            btnClose.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.x_누르기전__34x34_, JuLIStage.Properties.Resources.x_누른후__34x34_, JuLIStage.Properties.Resources.x_누르기전__34x34_ });
            btnPreviewMode.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.preview_act, JuLIStage.Properties.Resources.preview_nor, JuLIStage.Properties.Resources.preview_inact });
            btnOptionMode.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.option_act, JuLIStage.Properties.Resources.option_nor, JuLIStage.Properties.Resources.option_inact });
            btnDataMode.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.data_act, JuLIStage.Properties.Resources.data_nor, JuLIStage.Properties.Resources.data_inact });
            btnSystemMode.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.setting_act, JuLIStage.Properties.Resources.setting_nor, JuLIStage.Properties.Resources.setting_inact });
            // Footer labels get colour, position and size first. The same Location values are
            // assigned again below together with text and fonts, and whichever assignment runs
            // last decides.
            label48.BackColor = Color.White;
            label48.ForeColor = Color.FromArgb(60, 60, 60);
            label48.Location = new Point(12, 265);
            label48.Size = new Size(155, 22);
            lblVersion.BackColor = Color.White;
            lblVersion.ForeColor = Color.FromArgb(60, 60, 60);
            lblVersion.Location = new Point(161, 265);
            lblVersion.Size = new Size(30, 22);
            label50.BackColor = Color.White;
            label50.ForeColor = Color.FromArgb(60, 60, 60);
            label50.Location = new Point(13, 286);
            label50.Size = new Size(133, 17);
            lblMessage.BackColor = Color.White;
            lblMessage.ForeColor = Color.FromArgb(60, 60, 60);
            lblMessage.Location = new Point(15, 307);
            lblMessage.Size = new Size(85, 12);
            // label48 gets fixed text here, while lblVersion is filled from the resources at the
            // end of the constructor.
            label48.Text = "MuviCyte™ - Version";
            label48.Location = new Point(12, 265);
            label48.Font = new Font("Arial Narrow", 12.25f, FontStyle.Bold);
            lblVersion.Location = new Point(161, 265);
            lblVersion.Font = new Font("Arial Narrow", 12.25f, FontStyle.Bold);
            label50.Location = new Point(13, 286);
            label50.Font = new Font("Arial Narrow", 10.5f);
            lblMessage.Location = new Point(15, 307);
            lblMessage.Font = new Font("Arial Narrow", 6.75f);
            panProtocolOption.BackgroundImage = JuLIStage.Properties.Resources.panProtocolOption;
            panVesselType.BackgroundImage = JuLIStage.Properties.Resources.vessel_type_배경;
            this.BackgroundImage = JuLIStage.Properties.Resources.main_bg;
            // Of the four mode buttons, only btnOptionMode starts disabled.
            btnOptionMode.SetImageEnable(false);
            // Arrow buttons share bitmaps: the Up or increase buttons use the right-arrow set and
            // the Down or decrease buttons use the left-arrow set.
            btnOverRayBBUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnOverRayBBDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnOverRayBCUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnOverRayBCDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnOverRayGBUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnOverRayGBDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnOverRayGCUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnOverRayGCDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnOverRayRBUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnOverRayRBDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnOverRayRCUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnOverRayRCDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnOverRayDBUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnOverRayDBDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnOverRayDCUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnOverRayDCDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            // The three num-pad openers reuse the left-arrow bitmaps.
            btnNumPadOpen0.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnNumPadOpen1.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnNumPadOpen2.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnPowerUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnPowerDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnExposureUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnExposureDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnGainUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnGainDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnDPhaseUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnDPhaseDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            // The joystick and Z buttons use up, down, left and right sets, and the Z2 pair uses a
            // separate up2/down2 set.
            btnJoyStickUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.up_nor, JuLIStage.Properties.Resources.up_ina, JuLIStage.Properties.Resources.up_ina });
            btnJoyStickRight.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.right_nor, JuLIStage.Properties.Resources.right_ina, JuLIStage.Properties.Resources.right_ina });
            btnJoyStickLeft.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.left_nor, JuLIStage.Properties.Resources.left_ina, JuLIStage.Properties.Resources.left_ina });
            btnJoyStickDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.down_nor, JuLIStage.Properties.Resources.down_ina, JuLIStage.Properties.Resources.down_ina });
            btnZUp2.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.up2_nor, JuLIStage.Properties.Resources.up2_ina, JuLIStage.Properties.Resources.up2_ina });
            btnZDown2.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.down2_nor, JuLIStage.Properties.Resources.down2_ina, JuLIStage.Properties.Resources.down2_ina });
            btnZUp3.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.up_nor, JuLIStage.Properties.Resources.up_ina, JuLIStage.Properties.Resources.up_ina });
            btnZDown3.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.down_nor, JuLIStage.Properties.Resources.down_ina, JuLIStage.Properties.Resources.down_ina });

            // Both vessel arrays have 14 slots, exactly the number of entries filled below. Adding
            // a vessel type means enlarging both arrays, or the extra assignment throws an
            // IndexOutOfRangeException.
            m_PlateType = new ControlButton2[14];
            m_PlateTypeLabel = new Label[14];
            // nIndex advances after each pair, so array order follows these blocks: 6, 12, 24, 48,
            // 96, 384 and 96WH wells, then 35, 60 and 100 dishes, 25 and 75 flasks, glass, and
            // CChip. After the last block it equals 14.
            int nIndex = 0;
            m_PlateType[nIndex] = btnPlate6;
            // The button and the label in each slot carry the same VESSELTYPE in Tag, so code
            // holding either control can read the vessel type from Tag without knowing the index.
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.WELL6;
            m_PlateTypeLabel[nIndex] = lblPlate6;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.WELL6;
            nIndex++;
            m_PlateType[nIndex] = btnPlate12;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.WELL12;
            m_PlateTypeLabel[nIndex] = lblPlate12;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.WELL12;
            nIndex++;
            m_PlateType[nIndex] = btnPlate24;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.WELL24;
            m_PlateTypeLabel[nIndex] = lblPlate24;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.WELL24;
            nIndex++;
            m_PlateType[nIndex] = btnPlate48;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.WELL48;
            m_PlateTypeLabel[nIndex] = lblPlate48;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.WELL48;
            nIndex++;
            m_PlateType[nIndex] = btnPlate96;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.WELL96;
            m_PlateTypeLabel[nIndex] = lblPlate96;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.WELL96;
            nIndex++;
            m_PlateType[nIndex] = btnPlate384;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.WELL384;
            m_PlateTypeLabel[nIndex] = lblPlate384;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.WELL384;
            nIndex++;
            m_PlateType[nIndex] = btnPlate96WH;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.WELL96WH;
            m_PlateTypeLabel[nIndex] = lblPlate96WH;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.WELL96WH;
            nIndex++;
            m_PlateType[nIndex] = btnDish35;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.DISH35;
            m_PlateTypeLabel[nIndex] = lblDish35;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.DISH35;
            nIndex++;
            m_PlateType[nIndex] = btnDish60;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.DISH60;
            m_PlateTypeLabel[nIndex] = lblDish60;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.DISH60;
            nIndex++;
            m_PlateType[nIndex] = btnDish100;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.DISH100;
            m_PlateTypeLabel[nIndex] = lblDish100;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.DISH100;
            nIndex++;
            m_PlateType[nIndex] = btnFlask25;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.FLASK25;
            m_PlateTypeLabel[nIndex] = lblFlask25;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.FLASK25;
            nIndex++;
            m_PlateType[nIndex] = btnFlask75;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.FLASK75;
            m_PlateTypeLabel[nIndex] = lblFlask75;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.FLASK75;
            nIndex++;
            m_PlateType[nIndex] = btnSlideGlass;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.GLASS;
            m_PlateTypeLabel[nIndex] = lblSlideGlass;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.GLASS;
            nIndex++;
            m_PlateType[nIndex] = btnSlideCChip;
            m_PlateType[nIndex].Tag = Global.VESSELTYPE.CCHIP;
            m_PlateTypeLabel[nIndex] = lblSlideCChip;
            m_PlateTypeLabel[nIndex].Tag = Global.VESSELTYPE.CCHIP;
            nIndex++;

            // The record button gets its three-bitmap set, and the record-mode button is enabled.
            btnRecord.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.data_player_재생_누르기전, JuLIStage.Properties.Resources.data_player_정지_누르기전, JuLIStage.Properties.Resources.data_player_재생_누르기전 });
            btnRecordMode.SetImageEnable(true);

            // Map toggles are stored in Bright, GFP, RFP, DAPI order. m_OptionButton,
            // m_ChannelButton and m_OverrayButton below use the same order, so index k means the
            // same channel in all four arrays.
            m_MapButton = new ControlButton[4];
            m_MapButton[0] = chkBrightMap;
            m_MapButton[1] = chkGFPMap;
            m_MapButton[2] = chkRFPMap;
            m_MapButton[3] = chkDAPIMap;
            // Only index 0 (Bright) gets SetImageLock(true), both here and again for
            // m_ChannelButton.
            m_MapButton[0].SetImageLock(true);
            // Each combo box is identified by a COMBOBOXTAG value in Tag. The X and Y ranges each
            // have a plain tag and a 10 tag.
            cmbMapRangeX.Tag = Global.COMBOBOXTAG.OPTIONAMAPCOMBOX;
            cmbMapRangeX10.Tag = Global.COMBOBOXTAG.OPTIONAMAPCOMBOX10;
            cmbMapRangeY.Tag = Global.COMBOBOXTAG.OPTIONAMAPCOMBOY;
            cmbMapRangeY10.Tag = Global.COMBOBOXTAG.OPTIONAMAPCOMBOY10;
            btnPointUndo.SetImageEnable(false);
            // The panel is moved to a fixed point, and the zoom-out control starts disabled.
            panFulidigm.Location = new Point(113, 220);
            picWellZoomOut.SetImageEnable(false);
            // The protocol option panel is hidden and placed over panCameraSetting. A fixed
            // Location assigned later replaces this one, and that later value is the one that
            // takes effect.
            panProtocolOption.Visible = false;
            panProtocolOption.Location = panCameraSetting.Location;

            m_OptionButton = new ControlButton[4];
            m_OptionButton[0] = chkOptionBright;
            m_OptionButton[1] = chkOptionGFP;
            m_OptionButton[2] = chkOptionRFP;
            m_OptionButton[3] = chkOptionDAPI;
            cmbScanRangeX10.Tag = Global.COMBOBOXTAG.OPTIONSCANCOMBOX10;
            cmbScanRangeX.Tag = Global.COMBOBOXTAG.OPTIONSCANCOMBOX;
            cmbScanRangeY10.Tag = Global.COMBOBOXTAG.OPTIONSCANCOMBOY10;
            cmbScanRangeY.Tag = Global.COMBOBOXTAG.OPTIONSCANCOMBOY;
            // The real-movie minute and second combo boxes get their own tags, and btnFrameRate3
            // is the frame-rate button locked at start.
            cmbMovieMin.Tag = Global.COMBOBOXTAG.OPTIONREALMOVIEMINCOMBOX;
            cmbMovieSec.Tag = Global.COMBOBOXTAG.OPTIONREALMOVIESECCOMBOX;
            btnFrameRate3.SetImageLock(true);

            m_ChannelButton = new ControlButton[4];
            m_ChannelButton[0] = chkBright;
            m_ChannelButton[1] = chkGFP;
            m_ChannelButton[2] = chkRFP;
            m_ChannelButton[3] = chkDAPI;
            m_ChannelButton[0].SetImageLock(true);

            // Camera sliders and their value labels share indexes: 0 exposure, 1 gain, 2 power, 3
            // DPhase.
            m_CameraSettingSlider = new ControlSettingSlider[4];
            m_CameraSettingLabel = new Label[4];
            m_CameraSettingSlider[0] = trbExposure;
            m_CameraSettingLabel[0] = txtExposure;
            m_CameraSettingSlider[1] = trbGain;
            m_CameraSettingLabel[1] = txtGain;
            m_CameraSettingSlider[2] = trbPower;
            m_CameraSettingLabel[2] = txtPower;
            m_CameraSettingSlider[3] = trbDPhase;
            m_CameraSettingLabel[3] = txtDPhase;
            m_CameraSettingSlider[0].Tag = Global.SLIDERTAG.MAINEXPOSURE;
            // calcLocation receives four integers per slider: exposure 1,1,100,1; gain 1,1,40,1;
            // power 1,1,10,1; DPhase 0,0,10,1. In each call the first argument equals the second.
            m_CameraSettingSlider[0].calcLocation(1, 1, 100, 1);
            m_CameraSettingSlider[1].Tag = Global.SLIDERTAG.MAINGAIN;
            m_CameraSettingSlider[1].calcLocation(1, 1, 40, 1);
            m_CameraSettingSlider[2].Tag = Global.SLIDERTAG.MAINPOWER;
            m_CameraSettingSlider[2].calcLocation(1, 1, 10, 1);
            m_CameraSettingSlider[3].Tag = Global.SLIDERTAG.MAINDPHASE;
            m_CameraSettingSlider[3].calcLocation(0, 0, 10, 1);
            // All four sliders get the same four callbacks. Release and click both go to
            // SliderPositionMoveUP, so the end of a drag and a click reach the same handler, and
            // Tag is the only thing that tells the sliders apart.
            foreach (ControlSettingSlider slider in m_CameraSettingSlider)
            {
                slider.m_SliderPositionMoveUP = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMoveUP);
                slider.m_SliderIndexInfoVisible = new ControlSettingSlider.DelegtaeSliderIndexInfoVisible(SliderIndexInfoVisible);
                slider.m_SliderPositionClick = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMoveUP);
                slider.m_SliderPositionMove = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMouseMove);
            }
            cmbAutoFocusInterval.Tag = Global.COMBOBOXTAG.OPTIONAFINTERVAL;
            cmbAFAllPositionInterval.Tag = Global.COMBOBOXTAG.OPTIONAFALLINTERVAL;
            // The focus slider is vertical and takes 5000, 10, 12000, 1. It is wired to the same
            // four callbacks as the camera sliders.
            trbFocus1.Visible = true;
            btnOptionJpeg.SetImageLock(true);
            trbFocus1.SliderVertical = true;
            trbFocus1.Tag = Global.SLIDERTAG.MAINFOCUS;
            trbFocus1.calcLocation(5000, 10, 12000, 1);
            trbFocus1.m_SliderPositionMoveUP = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMoveUP);
            trbFocus1.m_SliderIndexInfoVisible = new ControlSettingSlider.DelegtaeSliderIndexInfoVisible(SliderIndexInfoVisible);
            trbFocus1.m_SliderPositionClick = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMoveUP);
            trbFocus1.m_SliderPositionMove = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMouseMove);

            // The overlay panel starts hidden at 963,472, and all four of its channel toggles
            // start disabled.
            panOverRay.Visible = false;
            panOverRay.Location = new Point(963, 472);
            m_OverrayButton = new ControlButton2[4];
            m_OverrayButton[0] = chkOverRayBright;
            m_OverrayButton[1] = chkOverRayGFP;
            m_OverrayButton[2] = chkOverRayRFP;
            m_OverrayButton[3] = chkOverRayDAPI;
            m_OverrayButton[0].InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.data_overray_꺼짐, JuLIStage.Properties.Resources.data_overray_켜짐, JuLIStage.Properties.Resources.data_overray__비활성 });
            m_OverrayButton[1].InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.data_overray_꺼짐, JuLIStage.Properties.Resources.data_overray_켜짐, JuLIStage.Properties.Resources.data_overray__비활성 });
            m_OverrayButton[2].InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.data_overray_꺼짐, JuLIStage.Properties.Resources.data_overray_켜짐, JuLIStage.Properties.Resources.data_overray__비활성 });
            m_OverrayButton[3].InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.data_overray_꺼짐, JuLIStage.Properties.Resources.data_overray_켜짐, JuLIStage.Properties.Resources.data_overray__비활성 });
            m_OverrayButton[0].SetImageEnable(false);
            m_OverrayButton[1].SetImageEnable(false);
            m_OverrayButton[2].SetImageEnable(false);
            m_OverrayButton[3].SetImageEnable(false);

            // Eight overlay sliders, two per channel in Bright, GFP, RFP, DAPI order. Even indexes
            // are brightness, odd indexes are contrast, and label k belongs to slider k.
            m_OverraySettingSlider = new ControlSettingSlider[8];
            m_OverraySettingLabel = new Label[8];
            m_OverraySettingSlider[0] = trbBrightBrightness;
            m_OverraySettingLabel[0] = txtBrightBrightness;
            m_OverraySettingSlider[1] = trbBrightContrast;
            m_OverraySettingLabel[1] = txtBrightContrast;
            m_OverraySettingSlider[2] = trbGFPBrightness;
            m_OverraySettingLabel[2] = txtGFPBrightness;
            m_OverraySettingSlider[3] = trbGFPContrast;
            m_OverraySettingLabel[3] = txtGFPContrast;
            m_OverraySettingSlider[4] = trbRFPBrightness;
            m_OverraySettingLabel[4] = txtRFPBrightness;
            m_OverraySettingSlider[5] = trbRFPContrast;
            m_OverraySettingLabel[5] = txtRFPContrast;
            m_OverraySettingSlider[6] = trbDAPIBrightness;
            m_OverraySettingLabel[6] = txtDAPIBrightness;
            m_OverraySettingSlider[7] = trbDAPIContrast;
            m_OverraySettingLabel[7] = txtDAPIContrast;
            m_OverraySettingSlider[0].Tag = Global.SLIDERTAG.MAINBRIGHTBIRGHTNESS;
            // Brightness sliders all take 100,1,200,1 and contrast sliders all take 0,-100,100,1,
            // so each pair differs only in Tag.
            m_OverraySettingSlider[0].calcLocation(100, 1, 200, 1);
            m_OverraySettingSlider[1].Tag = Global.SLIDERTAG.MAINBRIGHTCONTRAST;
            m_OverraySettingSlider[1].calcLocation(0, -100, 100, 1);
            m_OverraySettingSlider[2].Tag = Global.SLIDERTAG.MAINGFPBIRGHTNESS;
            m_OverraySettingSlider[2].calcLocation(100, 1, 200, 1);
            m_OverraySettingSlider[3].Tag = Global.SLIDERTAG.MAINGFPCONTRAST;
            m_OverraySettingSlider[3].calcLocation(0, -100, 100, 1);
            m_OverraySettingSlider[4].Tag = Global.SLIDERTAG.MAINRFPBIRGHTNESS;
            m_OverraySettingSlider[4].calcLocation(100, 1, 200, 1);
            m_OverraySettingSlider[5].Tag = Global.SLIDERTAG.MAINRFPCONTRAST;
            m_OverraySettingSlider[5].calcLocation(0, -100, 100, 1);
            m_OverraySettingSlider[6].Tag = Global.SLIDERTAG.MAINDAPIBIRGHTNESS;
            m_OverraySettingSlider[6].calcLocation(100, 1, 200, 1);
            m_OverraySettingSlider[7].Tag = Global.SLIDERTAG.MAINDAPICONTRAST;
            m_OverraySettingSlider[7].calcLocation(0, -100, 100, 1);
            // Overlay sliders share the same callbacks as the camera sliders, so
            // SliderPositionMoveUP and SliderPositionMouseMove serve all thirteen sliders.
            foreach (ControlSettingSlider slider in m_OverraySettingSlider)
            {
                slider.m_SliderPositionMoveUP = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMoveUP);
                slider.m_SliderIndexInfoVisible = new ControlSettingSlider.DelegtaeSliderIndexInfoVisible(SliderIndexInfoVisible);
                slider.m_SliderPositionClick = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMoveUP);
                slider.m_SliderPositionMove = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMouseMove);
            }

            // All three Z-stack buttons are enabled, but only btnZStackUpDown starts locked.
            btnZStackUpDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.updown2, JuLIStage.Properties.Resources.updown, JuLIStage.Properties.Resources.updown });
            btnZStackUp.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.up2, JuLIStage.Properties.Resources.up, JuLIStage.Properties.Resources.up });
            btnZStackDown.InitImageButton(new Bitmap[] { JuLIStage.Properties.Resources.down2, JuLIStage.Properties.Resources.down, JuLIStage.Properties.Resources.down });
            btnZStackUpDown.SetImageEnable(true);
            btnZStackUpDown.SetImageLock(true);
            btnZStackUp.SetImageEnable(true);
            btnZStackUp.SetImageLock(false);
            btnZStackDown.SetImageEnable(true);
            btnZStackDown.SetImageLock(false);

            // Mouse wheel events on the form are sent to Main_MouseWheel.
            this.MouseWheel += new MouseEventHandler(Main_MouseWheel);
            // Three fixed sizes are stored, one per suffix: 4370x3250, 1718x1297 and 870x660.
            m_ScaleX04 = new Size(4370, 3250);
            m_ScaleX10 = new Size(1718, 1297);
            m_ScaleX20 = new Size(870, 660);
            // The boot panel matches the form size set earlier and shows the boot image over
            // everything at 0,0.
            panInit.Size = new Size(506, 356);
            panInit.BackgroundImage = JuLIStage.Properties.Resources.bootimg;
            panInit.Location = new Point(0, 0);
            // With KeyPreview set, the form's key events fire before those of whichever control
            // has focus.
            KeyPreview = true;
            // Both helper objects receive this form, after its controls have been arranged.
            m_MessageClass = new MESSAGECLASS(this);
            m_ClassRemoteControl = new ClassRemoteControl(this);

            // The chained assignment gives picView and m_ViewPictureSize the same 1396x1050.
            // m_NaviArea below is derived from that field, so this line must come first.
            picView.Size = m_ViewPictureSize = new Size(1396, 1050);
            // This fixed point replaces the location copied from panCameraSetting earlier.
            panProtocolOption.Location = new Point(1231, 439);
            panAFManualSet.Location = new Point(874, 685);
            LabelList.Tag = Global.VIEWMODE.PREVIEWLABEL;
            LabelList.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 129);
            // Applies all layout deferred since SuspendLayout in a single pass.
            this.ResumeLayout(true);
            // Derived from the view size: 1396/1.34 gives x 1041, 1050/70.5 gives y 14,
            // 1396/4.3174 gives width 323, and 1050/4.3174 gives height 243. The int casts
            // truncate, and the shared divisor keeps the area at the view's aspect ratio.
            m_NaviArea = new Rectangle(new Point((int)(m_ViewPictureSize.Width / 1.34f), (int)(m_ViewPictureSize.Height / 70.5f)), new Size((int)(m_ViewPictureSize.Width / 4.3174f), (int)(m_ViewPictureSize.Height / 4.3174f)));
            m_bChannelColor = true;

            // The language file sits in the software folder. When it is missing, a new pack is
            // created with the default language and added to it.
            m_LanguageXml = new ClassXml(m_softwarepath + "\\LANGUAGEINFO.XML");
            if (!File.Exists(m_LanguageXml.XmlPath))
            {
                m_LanguageXml.LanguagePackCreate();
                LanguagePack.GetDefaultLanguage();
                m_LanguageXml.LanguagePackAdd(LanguagePack.SelectedLanguage);
                // The pack just written is listed as a later start lists it (the settings tab offers the packs read).
                m_LanguageXml.LanguagePackAllLanguageRead(LanguagePack);
            }
            else
            {
                // Version and language are read before anything is deleted. The language is held
                // in a local string, so it survives the delete below and is still applied by
                // SetLanguage.
                string version = m_LanguageXml.LanguagePackVersionRead();
                string language = m_LanguageXml.LanguagePackLanguageRead();
                // InvariantCulture makes both strings parse with a dot as the decimal mark on any
                // system locale. Stored "1.012" is below 1.013, so the file is rebuilt; "1.013" or
                // "1.100" keep it. A null version takes the else branch, and non-numeric text
                // makes float.Parse throw out of the constructor.
                if (version != null && float.Parse("1.013", CultureInfo.InvariantCulture) > float.Parse(version, CultureInfo.InvariantCulture))
                {
                    // An outdated file is deleted and recreated holding only the default language
                    // pack.
                    File.Delete(m_LanguageXml.XmlPath);
                    m_LanguageXml.LanguagePackCreate();
                    LanguagePack.GetDefaultLanguage();
                    m_LanguageXml.LanguagePackAdd(LanguagePack.SelectedLanguage);
                }
                else
                {
                    // A current file has all its language packs read into LanguagePack.
                    m_LanguageXml.LanguagePackAllLanguageRead(LanguagePack);
                }
                // Runs on both existing-file paths, including after a rebuild, so the language
                // saved earlier is selected again. On the missing-file path it is not called, and
                // the language stays as GetDefaultLanguage left it.
                LanguagePack.SetLanguage(language);
            }
            // Runs after every language path, so the form's texts match whichever language is
            // selected at this point.
            ApplyLanguagePack();
            lblVersion.Text = JuLIStage.Properties.Resources.SoftwareVersion;

            // The completion callback is assigned before CheckDevice is called, so a completion
            // raised by that call already has CheckActivation to go to.
            m_Dongle = new STATLibrary.Activation.ClassActivation.DongleInfo();
            m_Dongle.CheckDeviceComplete = new STATLibrary.Activation.ClassActivation.DongleInfo.CHECK_DEVICE_COMPLETE(CheckActivation);
            m_Dongle.CheckDevice();
        }
    }
}

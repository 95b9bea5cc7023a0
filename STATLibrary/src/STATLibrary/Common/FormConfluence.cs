/*
 * Drives an analysis window that configures its layout, parameter panel, result grid and output
 * file name from one of four analysis types, then collects measured values per channel. The
 * constructor sets up a popup helper and drawing state from the delegate. It runs
 * FormDefaultSetting before Initialize, because the grid columns chosen in Initialize depend on
 * the analysis type stored there. Image buffers and the maxima finder are sized for four channel
 * slots and one fixed image size. AddListResult stores scaled values in m_Results, keyed by
 * channel, then by a "position_cycle" text key, then by a metric key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using STATLibrary.Draw;
using Draw;
using MapEditor;
using Information;

using Algorithm.Count;
using Algorithm.Confluence;
using Method;
using System.Windows.Forms.DataVisualization.Charting;

namespace STATLibrary.Common
{
    public partial class FormConfluence : Form
    {
        /// <summary>
        /// Set once in FormDefaultSetting. It decides the window title, which parameter panel is
        /// shown, the file name, the grid columns and which metric keys AddListResult records.
        /// </summary>
        private Information.AnalysisType m_analysis;
        public Information.DelegateInfo m_Delegate = null;

        /// <summary>
        /// Three view modes numbered 0 to 2. The field below starts on the count graph.
        /// </summary>
        enum VIEWMODE { VALUELIST = 0, COUNTGRAPH, IMAGE };
        private VIEWMODE m_ViewMode = VIEWMODE.COUNTGRAPH;
        public Message.MessageInfo m_MessageClass = null;              // 팝업 정보
        private Information.WELLSTATUS[] m_bWellStatus = null;          // Plate Well 상태

        private List<Vessel.PlateInfo.Point> m_ExportPointInfo = null;
        private PreviewImage m_Preview;

        /// <summary>
        /// Minimum, maximum and default values for the contrast base, contrast range, background
        /// level and shrink settings. Each spans 1 to 10, and contrast base and range each have a
        /// second default.
        /// </summary>
        private const int MinimumContrastBase = 1;
        private const int MaximumconstrstBase = 10;
        private const int DefaultContrastBase = 2;
        private const int DefaultContrastBase2 = 3;

        private const int MinimumContrastRange = 1;
        private const int MaximumConstrstRange = 10;
        private const int DefaultContrastRange = 9;
        private const int DefaultContrastRange2 = 5;

        private const int MinimumBG2Level        = 1;
        private const int MaximumBG2Level        = 10;
        private const int DefaultBG2Level        = 1;

        private const int MinimumContrastShrink = 1;
        private const int MaximumConstrstShrink = 10;
        private const int DefaultContrastShrink = 1;

        /// <summary>
        /// Intensity gating spans 0 to 255, the range of one byte pixel in the byte image buffers.
        /// Its default of 80 is also used as the width of the Cycle grid column.
        /// </summary>
        private const int MinimumIntensityGationLevel = 0;
        private const int MaximumIntensityGationLevel = 255;
        private const int DefaultIntensityGationLevel = 80;



        private bool m_bPreviewShowThread = false;
        // 컨플루언시
        public bool m_bConfluence = false;
        // 컨플루언시 영역추가
        private bool m_bConfluenceAdd = false;
        // 컨플루언시 레벨
        public int m_BG2Level = 1;
        /// <summary>
        /// Shrink, contrast and smooth levels start at 1, like the background level above.
        /// </summary>
        public int m_ShrinkLevel = 1;
        public int m_ContrastLevel = 1;
        public int m_SmoothLevel = 1;

        /// <summary>
        /// Confluence settings object. It starts null and is not created anywhere in the code shown
        /// here.
        /// </summary>
        private Algorithm.Confluence.ConfluenceInfo m_ConfluenceInfo = null;

        /// <summary>
        /// Mouse button, drag rectangle and start position for moving or setting an area on the
        /// view.
        /// </summary>
        private MouseButtons m_MouseType;
        private System.Drawing.Point m_MoveCircleForCell_Position;
        private DragMoveRect m_MoveRect;
        private bool m_bConfluenceAreaSetting = false;
        // Confluence or Motion
        private bool m_bWoundHeling = false;

        // Bright, GFP, RFP, DAPI : SnapImage Brightness
        private byte[] m_SnapImageBrightness = new byte[4];
        // Bright, GFP, RFP, DAPI : SnapImage Contrast
        private double[] m_SnapImageContrast = new double[4];


        /// <summary>
        /// Flags for wheel use and for a button held down on the view.
        /// </summary>
        private bool m_bWheel = false;
        private bool m_bViewDown = false;

        /// <summary>
        /// Cell diameter, starting at 50.
        /// </summary>
        private int m_cellDiameter = 50;

        // 이미지 Load 완료 여부(채널 개수만큼)
        private bool m_bAllImageLoad = true;          // true : 버튼 누를수 있음, false : 버튼 누를 수 없음

        // Find Maxima Class
        private ClassFindMaxima m_FindMaxima = null;
        // 이미지 배열(채널 개수만큼)
        private byte[][] m_Images = null;

        // 이진화 완료된 이미지 배열(채널 개수만큼)
        private byte[][] m_SegmentedImages = null;    // 이진화된 이미지

        /// <summary>
        /// Fixed source image size of 1936 by 1456. It is passed to ClassFindMaxima together with
        /// DIVIDE when FormDefaultSetting builds the finder.
        /// </summary>
        private readonly Size m_ImageSize = new Size(1936, 1456);


        /// <summary>
        /// One maximum per channel slot, four in all, in the same slot order as the brightness and
        /// contrast arrays.
        /// </summary>
        private double[] m_SizeGatingMaxValue = new double[4];

        //SizeGating
        int DIVIDE = 2;
        /// <summary>
        /// Axis captions for the intensity gating chart: count on X and fluorescence intensity on
        /// Y.
        /// </summary>
        private string IntensityGatingX = "Count(n)";
        private string IntensityGatingY = "Fluorescence Intensity";


        // Draw component Information
        private ComponentInfo m_DrawComponentInfo = null;

        /// <summary>
        /// Output file name chosen per analysis type in FormDefaultSetting. It stays null for any
        /// other type.
        /// </summary>
        private string FileName = null;

        /// <summary>
        /// Four slots, indexed by the CHANNEL value cast to int. Each slot maps a "position_cycle"
        /// key to a dictionary from metric key to value. AddListResult creates the array and its
        /// inner dictionaries on first use.
        /// </summary>
        public Dictionary<string, Dictionary<int, double>>[] m_Results = null;
        // direction //
        private bool m_bMouseMove = false;
        /// <summary>
        /// Last mouse position during a move and the last cell that was selected, both empty at
        /// first.
        /// </summary>
        private System.Drawing.Point m_bMouseMovePoint = System.Drawing.Point.Empty;
        private System.Drawing.Point m_oldSelectedCell = System.Drawing.Point.Empty;
        /// <summary>
        /// Offset of 15 by 25 pixels between the cursor and a tooltip.
        /// </summary>
        private Point _toopTipPosMargin = new Point(15, 25);
        /// <summary>
        /// Previous value and last drawn rectangle, kept between mouse events.
        /// </summary>
        private string m_oldValue = null;
        /// <summary>
        /// Index used to step through the images in turn. It starts at 0.
        /// </summary>
        private int m_nImageSelectedIndex = 0; // ition counting 이미지를 순환하는 변수
        private Rectangle m_lastLocation = Rectangle.Empty;

        /// <summary>
        /// Scale Bar
        /// </summary>
        private bool m_bScaleBar = false;
        /// <summary>
        /// One color dialog, created with the form and reused each time it is shown.
        /// </summary>
        private ColorDialog colordialog = new ColorDialog();
        /// <summary>
        /// Load-parameter flag, false at start.
        /// </summary>
        private bool m_bLoadParameter = false;

        /// <summary>
        /// Container for designer components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Child controls of the window. The constructor reads them only after InitializeComponent
        /// has run, for example the plate and well sizes and the checkbox and button states.
        /// </summary>
        private PictureBox picView;
        private Control.ControlButton btnStartAnalysis;
        private Control.ControlButton btnDataCountGraph;
        private Label lblTitle;
        private Label label3;
        private Label lblBasicBGLevel;
        private Label lblBasicSensitivity;
        private Label label2;
        private Control.ControlButton btnBasicParamC;
        private Control.ControlButton btnBasicParamB;
        private Control.ControlButton btnBasicParamA;
        private Control.ControlButton btnBright;
        private Control.ControlButton btnGFP;
        private Control.ControlButton btnRFP;
        private Control.ControlButton btnDAPI;
        private Control.ControlButton btnConfluence;
        private Panel panel1;
        private Control.ControlPlate picPlate;
        private Label label13;
        private Label label10;
        private Label label6;
        private Label txtDAPIContrast;
        private Label txtRFPContrast;
        private Label txtGFPContrast;
        private Label txtDAPIBrightness;
        private Label txtRFPBrightness;
        private Label label4;
        private Label txtGFPBrightness;
        private Label label7;
        private Label label9;
        private Label txtBrightContrast;
        private Label label1;
        private Label txtBrightBrightness;
        private Label label5;
        private Control.ControlButton btnBrightExport;
        private Control.ControlButton btnGFPExport;
        private Control.ControlButton btnRFPExport;
        private Control.ControlButton btnDAPIExport;
        private Control.ControlButton btnApply;
        private Control.ControlExportPlate picExportPlate;
        private Panel panDataExport;
        private Control.ControlButton btnHome;
        private Control.ControlButton controlButton1;
        private Control.ControlWell picWell;
        private CheckBox chkEdge;
        private CheckBox chkEqualize;
        private CheckBox chkRemoveBG;
        private CheckBox chkdphase;
        private CheckBox chkInfo;
        private CheckBox chkSegment;
        private CheckBox chkSmooth;
        private GroupBox groupBox2;
        private Panel panel6;
        private Panel panel7;
        private Label label30;
        private TextBox textBox9;
        private TextBox textBox10;
        private Control.ControlButton btnTrace;
        private Panel panel2;
        private Panel panelTimeSlide;
        private Label lblTotalCycle;
        private Label label12;
        private Label lblCurrCycleIndex;
        private ToolTip toolTip1;
        private CheckBox chkImageCrop;
        private Label label11;
        private Label label8;
        private Label txtMaxSize;
        private Control.ControlButton btnApplyMaximum;
        private CheckBox chkSizeOverZero;
        private TextBox txtSizeGatingLevelMax;
        private Label label29;
        private PictureBox picSizeGating;
        private Label txtSizeGatingLevelMin;
        private TextBox textBox4;
        private Control.ControlMovieSlider2 trbSizeGatingLevel2;
        private TextBox textBox5;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panBasicParam;
        private Panel panel8;
        private Panel panel3;
        private TableLayoutPanel tableLayoutPanel2;
        private Control.ControlSlider SliderCycle;
        private TableLayoutPanel tableLayoutPanel4;
        private Control.ControlButton btnListClear;
        private Control.ControlButton btnApplyReset2;
        private CheckBox chkIntensityOverZero;
        private TextBox txtTolerance;
        private CheckBox chkUseConfluence;
        private Label label28;
        private CheckBox chkstrechAuto;
        private Panel panel9;
        private PictureBox picIntensityGating;
        private Control.ControlButton btnApplyMaximum2;
        private TextBox txtIntensityGatingLevelMax;
        private Control.ControlMovieSlider2 trbIntensityGatingLevel2;
        private TextBox txtIntensityGatingLevelMin;
        private Panel panel13;
        private Button btnScaleBar;
        private Label label38;
        private RadioButton chkScaleBarON;
        private RadioButton chkScaleBarOFF;
        private Control.ControlButton btnSaveToRaw;
        private CheckBox chkLoadParameter;
        private Control.ControlSlider trbBasicSensitivity;
        private Control.ControlSlider trbBasicBGLevel;
        private Control.ControlSlider trbBrightBrightness1;
        private Control.ControlSlider trbDAPIContrast1;
        private Control.ControlSlider trbDAPIBrightness1;
        private Control.ControlSlider trbRFPContrast1;
        private Control.ControlSlider trbRFPBrightness1;
        private Control.ControlSlider trbGFPContrast1;
        private Control.ControlSlider trbGFPBrightness1;
        private Control.ControlSlider trbBrightContrast1;
        private TabControl tabChannelParam;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private Panel panel4;
        private TabPage tabPage1;
        private DataGridView ListResult;
        private TableLayoutPanel tableLayoutBrightParam;
        private Panel panSpheroidParam;
        private Panel panel5;
        private Control.ControlSlider trbSmoothLevel;
        private Label label14;
        private Label label15;
        private Control.ControlSlider trbContrastLevel;
        private Label lblContrast;
        private Label label17;
        private Control.ControlSlider trbShrinkLevel;
        private Label lblSpheroidBGLevel;
        private Label lblFillholeLevel;
        private Label label19;
        private Control.ControlSlider trbFillholeLevel;
        private Label lblShrink;
        private Label label24;
        private Label lblCircularity;
        private Control.ControlSlider trbSpheroidBGLevel;
        private Label label23;
        private Control.ControlSlider trbCircularity;
        private Label lblSmooth;
        private CheckBox chkQuick;
        
        /// <summary>
        /// The analysis type picks the layout, the delegate supplies the shared drawing state, and
        /// the parent form is handed to the popup helper. The delegate must not be null, because
        /// DrawComponentInfoGet is called on it right away.
        /// </summary>
        public FormConfluence(Information.AnalysisType analysis, Information.DelegateInfo _delegate, Form _parent)
        {
            // Must run first: every later step reads or changes controls.
            InitializeComponent();
            // Applies the shared button style to this form's controls after they exist.
            Method.CommonFunctions.ChangeButtonStyle(this);

            // Pop-UP 설정
            m_MessageClass = new Message.MessageInfo(_parent);

            // Delegate
            m_Delegate = _delegate;
            // Drawing state comes from the delegate. Every later step that reads the project,
            // magnification or vessel goes through this object.
            m_DrawComponentInfo = m_Delegate.DrawComponentInfoGet();
            // Drawing state is sized to the current plate and well controls, so this must follow
            // InitializeComponent.
            m_DrawComponentInfo.InitDrawComponentInfo(this.picPlate.Size, this.picWell.Size);
            // Starts with well index 1 selected.
            m_DrawComponentInfo.m_nSelectWellIndex = 1;
            // Form Default Setting
            FormDefaultSetting(analysis);

            // Runs after FormDefaultSetting, so m_analysis is already set when Initialize builds
            // the result columns. Reversing the order would leave the grid with no columns,
            // because SetupListResultColumn matches no branch until m_analysis is set.
            Initialize();
            initRelatedItemOfPreviewImage();

            // The crop option is shown only when the project's scan flag is set.
            chkImageCrop.Visible = m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan;
            // Reset and apply-maximum buttons for intensity gating start disabled.
            btnApplyReset2.SetImageEnable(false);
            btnApplyMaximum2.SetImageEnable(false);
            // Image options run here a second time, after the crop checkbox visibility has been
            // set.
            InitImageOption();
        }

        /// <summary>
        /// Per analysis type, sets the title, the wound flag, which parameter panel goes into cell
        /// (0,0) of tableLayoutBrightParam, the visibility of the quick, save-to-raw and
        /// load-parameter controls, and the file name. It then allocates the four channel image
        /// slots, sets DIVIDE from magnification, builds the maxima finder and applies default
        /// parameters.
        /// </summary>
        private void FormDefaultSetting(Information.AnalysisType analysis)
        {
            m_analysis = analysis;

            // Read before the branches and shown in lblTitle afterwards.
            string projectName = m_DrawComponentInfo.projectManager.getProjectName();

            // Both panels are hidden and the wound flag is cleared first, so an analysis type
            // matching no branch leaves no parameter panel visible.
            m_bWoundHeling = false;
            panBasicParam.Visible = false;
            panSpheroidParam.Visible = false;

            // Growth curve uses the basic panel with the quick option and without raw save or
            // parameter loading.
            if (analysis == Information.AnalysisType.Growth_Curve)
            {
                this.Text = "MuviCyte™ Analysis - Growth Curve";
                m_bWoundHeling = false;

                // The panel is put in cell column 0, row 0 and filled to the cell before it is
                // made visible.
                tableLayoutBrightParam.Controls.Add(panBasicParam, 0, 0);
                panBasicParam.Dock = DockStyle.Fill;
                panBasicParam.Visible = true;
                chkQuick.Visible = true;
                btnSaveToRaw.Visible = false;
                chkLoadParameter.Visible = false;
                
                FileName = "ConfluenceValueList.osl";
            }
            else if(analysis == Information.AnalysisType.Wound_Healing)
            {
                this.Text = "MuviCyte™ Analysis - Scratch Basic";
                // Wound healing uses the same layout and file name as growth curve but sets the
                // wound flag.
                m_bWoundHeling = true;
                tableLayoutBrightParam.Controls.Add(panBasicParam, 0, 0);
                panBasicParam.Dock = DockStyle.Fill;
                panBasicParam.Visible = true;
                chkQuick.Visible = true;
                btnSaveToRaw.Visible = false;
                chkLoadParameter.Visible = false;
                FileName = "ConfluenceValueList.osl";
            }
            else if (analysis == Information.AnalysisType.Scratch)
            {
                this.Text = "MuviCyte™ Scratch";
                // Scratch also sets the wound flag. It hides the quick option, shows raw save and
                // parameter loading, and uses its own file name.
                m_bWoundHeling = true;
                tableLayoutBrightParam.Controls.Add(panBasicParam, 0, 0);
                panBasicParam.Dock = DockStyle.Fill;
                panBasicParam.Visible = true;
                chkQuick.Visible = false;
                btnSaveToRaw.Visible = true;
                chkLoadParameter.Visible = true;
                FileName = "Wound_Analysis.osl";
            }
            else if (analysis == Information.AnalysisType.Single_Spheroid)
            {
                this.Text = "MuviCyte™ Spheroid";
                m_bWoundHeling = false;
                // Spheroid places the spheroid panel in the cell instead of the basic panel. It
                // clears the wound flag and shows raw save and parameter loading.
                tableLayoutBrightParam.Controls.Add(panSpheroidParam, 0, 0);
                panBasicParam.Dock = DockStyle.Fill;
                panSpheroidParam.Visible = true;
                chkQuick.Visible = false;
                btnSaveToRaw.Visible = true;
                chkLoadParameter.Visible = true;
                FileName = "Single_Spheroid.osl";
            }

            // Runs after the branch, so it sees the analysis type and the visible panel.
            InitCellCounting();

            // Project name read at the start of this method.
            lblTitle.Text = projectName;

            // 컨트롤의 크기변경을 막음
            this.MinimumSize = this.Size;
            // Default Setting
            m_Images = new byte[4][];
            // Four slots each for the raw and segmented images. Every slot is null until an image
            // is stored in it.
            m_SegmentedImages = new byte[4][];

            // Image Resoultion
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == Information.MAGNIFICATION.X10)
                DIVIDE = 2;
            else if (m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == Information.MAGNIFICATION.X20)
                DIVIDE = 4;

            // DIVIDE is 2 for X10 and 4 for X20, and any other magnification keeps the field's
            // initial 2. The finder is always built with the growth-curve type, whatever
            // m_analysis is. Example: an X20 project gives ClassFindMaxima(1936x1456, 4,
            // Growth_Curve).
            m_FindMaxima = new ClassFindMaxima(this.m_ImageSize, this.DIVIDE, Information.AnalysisType.Growth_Curve);
            // New-analysis flag set on the finder's parameters.
            this.m_FindMaxima.m_AnalysisParam.m_bNew = true;
            // One result flag per channel slot. They are all false, the default for a new bool
            // array.
            this.m_FindMaxima.m_AnalysisParam.m_bResult = new bool[4];

            // Defaults are applied here and again at the end of Initialize, which the constructor
            // calls next.
            SetDefaultParameter();
            // Save-to-raw starts disabled even for the types that make it visible.
            btnSaveToRaw.SetImageEnable(false);
            }

        /// <summary>
        /// Builds the plate views, image options, channel buttons, parameter controls, export
        /// choices, button images and slider before applying default values. It then styles the
        /// result grid and adds its columns. SetupListResult must run before SetupListResultColumn,
        /// because it clears the columns and sets the styles that the columns inherit.
        /// </summary>
        private void Initialize()
        {
            InitPlate();
            InitExportPlate();
            InitImageOption();
            InitChannelButton();
            InitOptionParameterControls();     // Parameter Control (TrackBar와 TextBox)
            InitOptionParameterControls2();     // Parameter Control (TrackBar와 TextBox)
            InitDataExportChannel();            // Data Export 선택

            InitButtonsImageSetting();          // Button Image & Tooltip Setting
            InitControlSliderMovie();

            SetDefaultParameter();              // Default Option Parameter Value

            SetupListResult();                  // ListResult
            SetupListResultColumn();            // Connfluence Column

            // The Bright channel button starts locked.
            btnBright.SetImageLock(true);

        }
        

        // Result의 ValueList Setup
        private void SetupListResult()
        {
            // Clears all columns. SetupListResultColumn clears them again before adding the ones
            // for the current analysis type.
            ListResult.Columns.Clear();
            ListResult.BackgroundColor = System.Drawing.Color.White;
            // Headers, rows, alternating rows and default cells all use Segoe UI 8.25 with black
            // text on white.
            ListResult.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25f);   //Plate List
            ListResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ListResult.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            ListResult.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.White;

            ListResult.RowsDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25f);
            ListResult.RowsDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            ListResult.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
            // Selected cells show white text on the brand green.
            ListResult.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            ListResult.RowsDefaultCellStyle.SelectionBackColor = SoftwareInfo.DRALAREN_GREEN1;
            ListResult.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25f);
            ListResult.AlternatingRowsDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            // Alternating rows use the same white background as normal rows, so rows are not
            // banded.
            ListResult.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
            ListResult.AlternatingRowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            ListResult.AlternatingRowsDefaultCellStyle.SelectionBackColor = SoftwareInfo.DRALAREN_GREEN1;

            ListResult.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25f);
            ListResult.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            ListResult.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            ListResult.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            ListResult.DefaultCellStyle.SelectionBackColor = SoftwareInfo.DRALAREN_GREEN1;


            // Automatic sizing is off, so the fixed widths set by the column methods stay as they
            // are. Columns are added by hand rather than generated.
            ListResult.AutoGenerateColumns = true;
            ListResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ListResult.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            ListResult.AutoSize = false;
        }

        /// <summary>
        /// Growth curve and wound healing share the basic columns, while scratch and spheroid each
        /// have their own. For any other type the grid is left with no columns.
        /// </summary>
        private void SetupListResultColumn()
        {
            ListResult.Columns.Clear();

            if (m_analysis == Information.AnalysisType.Growth_Curve)
            {
                this.SetupListResultColumnBasic();
            }
            else if (m_analysis == Information.AnalysisType.Wound_Healing)
            {
                this.SetupListResultColumnBasic();
            }
            else if (m_analysis == Information.AnalysisType.Scratch)
            {
                this.SetupListResultColumnScratch();
            }
            else if (m_analysis == Information.AnalysisType.Single_Spheroid)
            {
                this.SetupListResultColumnSpheroid();
            }
        }

        /// <summary>
        /// Adds ten columns in order: Position, Cycle, four per-channel percentages, then four
        /// per-channel areas with the "_s" suffix. Each column is looked up again by its Name to
        /// set its width and alignment, so the Name given in Insert and the lookup key must match.
        /// </summary>
        private void SetupListResultColumnBasic()
        {
            // Post-incremented, so the columns land at indexes 0 through 9 in the order written.
            int column = 0;
            //Info
            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Position", HeaderText = "Position" });
            // Position is 82 pixels wide, the percentage columns 85 and the area columns 90.
            ListResult.Columns["Position"].Width = 82;
            ListResult.Columns["Position"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Cycle", HeaderText = "Cycle" });
            // The Cycle column is 80 pixels wide, taken from DefaultIntensityGationLevel.
            ListResult.Columns["Cycle"].Width = DefaultIntensityGationLevel;
            ListResult.Columns["Cycle"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            //Image Intensity
            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Bright", HeaderText = "Bright(%)" });
            ListResult.Columns["Bright"].Width = 85;
            ListResult.Columns["Bright"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "GFP", HeaderText = "GFP(%)" });
            ListResult.Columns["GFP"].Width = 85;
            ListResult.Columns["GFP"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "RFP", HeaderText = "RFP(%)" });
            ListResult.Columns["RFP"].Width = 85;
            ListResult.Columns["RFP"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "DAPI", HeaderText = "DAPI(%)" });
            ListResult.Columns["DAPI"].Width = 85;
            ListResult.Columns["DAPI"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The "_s" columns show areas in square micrometres, beside the percentage columns of
            // the same channel.
            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Bright_s", HeaderText = "Bright(㎛2)" });
            ListResult.Columns["Bright_s"].Width = 90;
            ListResult.Columns["Bright_s"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "GFP_s", HeaderText = "GFP(㎛2)" });
            ListResult.Columns["GFP_s"].Width = 90;
            ListResult.Columns["GFP_s"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "RFP_s", HeaderText = "RFP(㎛2)" });
            ListResult.Columns["RFP_s"].Width = 90;
            ListResult.Columns["RFP_s"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "DAPI_s", HeaderText = "DAPI(㎛2)" });
            ListResult.Columns["DAPI_s"].Width = 90;
            ListResult.Columns["DAPI_s"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

        }

        /// <summary>
        /// Three columns. Position_Cycle holds the combined key in the same "position_cycle" form
        /// that AddListResult builds. Wound width is in micrometres and cell confluence in percent.
        /// </summary>
        private void SetupListResultColumnScratch()
        {
            int column = 0;
            //Info
            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Position_Cycle", HeaderText = "Position_Cycle" });
            // The combined key column is 162 pixels wide, and each value column is 142.
            ListResult.Columns["Position_Cycle"].Width = 162;
            ListResult.Columns["Position_Cycle"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Wound Width", HeaderText = "Wound Width(㎛)" });
            ListResult.Columns["Wound Width"].Width = 142;
            ListResult.Columns["Wound Width"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Cell Confluence", HeaderText = "Cell Confluence(%)" });
            ListResult.Columns["Cell Confluence"].Width = 142;
            ListResult.Columns["Cell Confluence"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Seven columns: the combined key, then diameter, perimeter, area, volume, intensity and
        /// circularity with their units in the headers. Index names such as "Intensity" must match
        /// the names given in Insert.
        /// </summary>
        private void SetupListResultColumnSpheroid()
        {
            int column = 0;
            //Info
            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Position_Cycle", HeaderText = "Position_Cycle" });
            // The key column is 162 pixels wide, the size columns 100 each, and intensity and
            // circularity 75 each.
            ListResult.Columns["Position_Cycle"].Width = 162;
            ListResult.Columns["Position_Cycle"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Diameter", HeaderText = "Diameter(㎛)" });
            ListResult.Columns["Diameter"].Width = 100;
            ListResult.Columns["Diameter"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Perimeter", HeaderText = "Perimeter(㎛)" });
            ListResult.Columns["Perimeter"].Width = 100;
            ListResult.Columns["Perimeter"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Area", HeaderText = "Area(㎛2)" });
            ListResult.Columns["Area"].Width = 100;
            ListResult.Columns["Area"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Volume", HeaderText = "Volume(㎛3)" });
            ListResult.Columns["Volume"].Width = 100;
            ListResult.Columns["Volume"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Intensity", HeaderText = "Intensity" });
            ListResult.Columns["Intensity"].Width = 75;
            ListResult.Columns["Intensity"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ListResult.Columns.Insert(column++, new DataGridViewTextBoxColumn() { Name = "Circularity", HeaderText = "Circularity" });
            ListResult.Columns["Circularity"].Width = 75;
            ListResult.Columns["Circularity"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


        }

        /// <summary>
        /// Records one set of metric values for a channel at a position and cycle. It builds the
        /// key position + "_" + cycle, creates missing containers, and for each metric key of the
        /// current analysis type multiplies the stored value by a unit factor. Growth curve and
        /// wound healing add no keys, so for them only the empty containers are created.
        /// </summary>
        private void AddListResult(string position, string cycle, ClassFindMaxima.ClassAnalysisParam values, CHANNEL channel)
        {
            // Example: position "B2" and cycle "5" give the key "B2_5".
            string card = position + "_" + cycle;
            // The outer array has four slots, so a channel whose int value lies outside 0 to 3
            // throws IndexOutOfRangeException.
            if (m_Results == null) m_Results = new Dictionary<string, Dictionary<int, double>>[4];

            if (m_Results[(int)channel] == null) m_Results[(int)channel] = new Dictionary<string, Dictionary<int, double>>();
            Dictionary<string, Dictionary<int, double>> cardlist = m_Results[(int)channel];

            Dictionary<int, double> wellList = null;

            // The first call for a key creates its metric dictionary. Later calls reuse it.
            if (!cardlist.ContainsKey(card)) cardlist.Add(card, new Dictionary<int, double>());
            wellList = cardlist[card];

            List<int> list = new List<int>();

            if (m_analysis == Information.AnalysisType.Growth_Curve)
            {
            }
            else if (m_analysis == Information.AnalysisType.Wound_Healing)
            {
            }
            else if (m_analysis == Information.AnalysisType.Scratch)
            {
                // Scratch records cell confluence and wound width.
                list.Add(PlateMap.CELL_CONFLUENCE);
                list.Add(PlateMap.WOUND_WIDTH);
            }
            else if (m_analysis == Information.AnalysisType.Single_Spheroid)
            {
                // Spheroid records diameter, intensity, area, volume, circularity and perimeter.
                list.Add(PlateMap.DIAMETER);
                list.Add(PlateMap.INTENSITY);
                list.Add(PlateMap.AREA);
                list.Add(PlateMap.VOLUME);
                list.Add(PlateMap.CIRCULARITY);
                list.Add(PlateMap.PERIMETER);
            }

            foreach (int key in list)
            {
                // TYPE Z는 사용하지 않는다
                int typeZ = 0;

                // The factor depends on the analysis type, the project's image resolution, the
                // view resolution at the current magnification, the metric key, the Z entry and
                // the vessel's UpRadiusX.
                double factor = PlateMap.Unit.GetFactor(m_analysis, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, key, typeZ, m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

                // Each metric holds, per Z entry, an array indexed by channel.
                Dictionary<int, double[]> rs = values.m_Values[key];
                double value = 0;
                // If entry 0 is missing, 0 is stored. Example: a raw value of 120 at this channel
                // with a factor of 0.5 stores 60.
                if (rs.ContainsKey(typeZ)) value = rs[typeZ][(int)channel] * factor;

                // A repeat call for the same channel, key and metric replaces the earlier value.
                if (!wellList.ContainsKey(key)) wellList.Add(key, value);
                wellList[key] = value;
            }
        }
    }
}

/*
 * Builds a window that shows a multi-plate well map, a well chart, raw-data and result grids, and
 * a zoomable marked image. The constructor wires everything once. A PlateCellGroup sized to
 * picPlateGraph takes that picture box's mouse events and calls back into the form through three
 * delegates. The cycle slider reports through its own DelegateInfo, and a Draw.PreviewImage drives
 * picMarkImage. The analysis type decides which marker color arrays are filled, which option panel
 * is placed in tableLayoutOption, and whether tabPage12 is kept. Every zoom and drag handler on
 * the marked image returns early while m_bWheel or the preview's m_bPreviewRefresh is set, and
 * each action sets m_bPreviewRefresh, so no new action starts until that flag is cleared again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenCvSharp;
using System.Drawing;
using System.Xml.Serialization;
using Information;
using STATLibrary.Message; using Message = STATLibrary.Message;
using static MapEditor.PlateMap;
using Method;
using STATLibrary.Control; using Control = STATLibrary.Control;
using System.Windows.Forms.DataVisualization.Charting;

namespace MapEditor
{
    public partial class FormDataView : Form
    {
        /// <summary>
        /// Created in the constructor and kept for the form's lifetime; it owns the plate heat-map
        /// state and draws through the RefreshPlateCellImage and RefreshPlateImage callbacks.
        /// </summary>
        public PlateMap.PlateCellGroup m_PlateCellGroup = null;
        /// <summary>
        /// Caller-supplied well mask, passed as is into the PlateCellGroup constructor, so both
        /// share the same array instance.
        /// </summary>
        public bool[,] m_bUsed = null;
        public DelegateInfo m_Delegate = null;
        public MessageInfo m_MessageClass = null;

        private readonly string CHART_AREA = "area";
        private readonly string CHART_LEGEND = "legend";


        /// <summary>
        /// Marker colors with four entries each, all set to one color; they are filled only when
        /// the analysis is Single_Spheroid and stay null otherwise.
        /// </summary>
        private System.Drawing.Color[] plmColor = null;
        private System.Drawing.Color[] samColor = null;
        private System.Drawing.Color[] scaleColor = null;
        private System.Drawing.Color[] ccmColor = null;
        /// <summary>
        /// These four arrays, plus iwlColor below, get four identical entries each only for Scratch
        /// analysis; for any other analysis they stay null.
        /// </summary>
        private System.Drawing.Color[] iwmColor = null;
        private System.Drawing.Color[] wamColor = null;
        private System.Drawing.Color[] wcmColor = null;
        private System.Drawing.Color[] iwlColor = null;

        private List<Vessel.PlateInfo.Point> m_ExportPointInfo = null;
        /// <summary>
        /// Guard against re-entering picView_Zoom; while it is true, the mouse-down and mouse-move
        /// handlers of picMarkImage also return early.
        /// </summary>
        private bool m_bWheel = false;
        /// <summary>
        /// Set by picMarkImage_MouseDown; picMarkImage_MouseMove pans only while it is true and
        /// otherwise just takes focus.
        /// </summary>
        private bool m_bViewDown = false;
        private int m_nSelectWellChannel = 0;
        
        private MapEditorParam m_Param = null;
        private GraphValues GraphValue = null;

        private bool m_bShowMedian = false;

        /// <summary>
        /// The field initializer of -1 never takes effect, because the constructor sets this to 0;
        /// the same holds for m_nSelectMarkChannel.
        /// </summary>
        private int m_nSelectRawChannel = -1;

        private bool m_bWellTable = false;

        /// <summary>
        /// Starts as Mean, which matches the Mean radio button; for Whole_Intensity_Level the panel
        /// holding those buttons is disabled.
        /// </summary>
        private RawDataType m_RawDataType = RawDataType.Mean;

        private ColorDialog colordialog = new ColorDialog();

        private string m_Title = null;
        private bool m_bShowLegend = false;

        private int m_BorderWidth = 1;
        private int m_ErrorBorderWidth = 1;

        private int m_nImageSelectedIndex = 0;
        private int m_ValueType = -1;

        private bool m_bPreviewShowThread = false;

        private int m_nSelectMarkChannel = -1;

        /// <summary>
        /// Four instances are created in the constructor, so indices 0 to 3 are never null after
        /// construction.
        /// </summary>
        private ResultOption[] m_ResultOption = null;

        /// <summary>
        /// Fixed at construction; it picks the marker color arrays, the option panel placement and
        /// whether tabPage12 remains.
        /// </summary>
        private Information.AnalysisType m_analysis;
        private bool m_bChangeOptionStatus = false;

        public FormDataView(bool[,] bUsed, Information.VESSELTYPE _vessel, Information.AnalysisType _analysis)
        {
            // Must come before everything below, which reads and wires the designer controls, such
            // as picPlateGraph.Size.
            InitializeComponent();
            CommonFunctions.ChangeButtonStyle(this);

            this.m_analysis = _analysis;
            m_bUsed = bUsed;
            // The group is laid out to the current size of picPlateGraph and treats the data as
            // MULTIPLATE.
            m_PlateCellGroup = new PlateCellGroup(picPlateGraph.Size, _vessel, m_bUsed, PlateCellGroup.DATATYPE.MULTIPLATE);
            // The heat-map draws the value type its radio buttons show (Mean), not the group's own start (median).
            m_PlateCellGroup.SetValueType(chkPlateMedian.Checked);
            m_PlateCellGroup.InitialControlSize(picPlateGraph.Size);
            // These delegates let the group ask the form to repaint the plate background, repaint
            // the plate, and show cell options without holding a reference to the form.
            m_PlateCellGroup.DelegateRefreshPlateBackImage = new PlateCellGroup.RefreshPlateImage(RefreshPlateCellImage);
            m_PlateCellGroup.DelegateRefreshPlateImage = new PlateCellGroup.RefreshPlateImage(RefreshPlateImage);
            m_PlateCellGroup.DelegateShowCellOptions = new PlateCellGroup.ShowCellOptions(ShowCellOptions);
            // Mouse input on the plate picture goes straight to the group's own handlers, so cell
            // selection logic stays inside PlateCellGroup.
            picPlateGraph.MouseDown += new MouseEventHandler(m_PlateCellGroup.Control_MouseDown);
            picPlateGraph.MouseUp += new MouseEventHandler(m_PlateCellGroup.Control_MouseUp);
            picPlateGraph.MouseMove += new MouseEventHandler(m_PlateCellGroup.Control_MouseMove);

            // The Bright button of each of the four channel button rows (plate, well, raw, mark)
            // gets SetImageLock(true).
            btnPlateBright.SetImageLock(true);
            btnWellBright.SetImageLock(true);
            btnRawBright.SetImageLock(true);
            btnMarkBright.SetImageLock(true);

            // All three selected channels start at index 0, the same index the Bright buttons
            // occupy.
            m_nSelectWellChannel = 0;
            m_nSelectRawChannel = 0;
            m_nSelectMarkChannel = 0;

            // ListRawData is given its own wheel handler, separate from the mark image zoom.
            ListRawData.MouseWheel += new MouseEventHandler(ListRawData_MouseWheel);

            m_bWellTable = chkAllWells.Checked;
            m_bShowLegend = chkLegendON.Checked;

            // For whole-intensity analysis the user cannot switch the raw data type.
            if (m_analysis == Information.AnalysisType.Whole_Intensity_Level) panRawDataType.Enabled = false;
            
            // The slider's Tag and SubTag both start at 0.
            SliderCycle.Tag = 0;
            SliderCycle.SubTag = 0;
            SliderCycle.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            SliderCycle.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            SliderCycle.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            // Read as a .NET custom numeric format, "00000" pads to five digits, so a value of 7
            // would read 00007.
            SliderCycle.m_tooltipFormat = "00000";
            SliderCycle.m_bTooltipFileindex = true;
            // The slider reports a committed selection and an in-progress move through two
            // separate callbacks, so the form can tell a drag from a final choice.
            SliderCycle.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = new DelegateInfo.SLIDER_INDEX_CHANGED(CycleSliderSelectIndexChanged),
                SliderMoveIndexChanged = new DelegateInfo.SLIDER_INDEX_CHANGED(CycleSliderMoveIndexChanged),
            };


            //** 23.03.2020 Wound Heaaling추가
            if (_analysis == Information.AnalysisType.Scratch)
            {
                // Scratch analysis: five marker color arrays of four entries each, and every entry
                // in an array holds the same color.
                ccmColor = new Color[4];
                iwmColor = new Color[4];
                wamColor = new Color[4];
                wcmColor = new Color[4];
                iwlColor = new Color[4];
                ccmColor[0] = Color.FromArgb(255, 255, 0);
                ccmColor[1] = Color.FromArgb(255, 255, 0);
                ccmColor[2] = Color.FromArgb(255, 255, 0);
                ccmColor[3] = Color.FromArgb(255, 255, 0);
                iwmColor[0] = Color.FromArgb(255, 187, 187);
                iwmColor[1] = Color.FromArgb(255, 187, 187);
                iwmColor[2] = Color.FromArgb(255, 187, 187);
                iwmColor[3] = Color.FromArgb(255, 187, 187);
                wamColor[0] = Color.FromArgb(255, 128, 0);
                wamColor[1] = Color.FromArgb(255, 128, 0);
                wamColor[2] = Color.FromArgb(255, 128, 0);
                wamColor[3] = Color.FromArgb(255, 128, 0);
                wcmColor[0] = Color.FromArgb(29, 219, 22);
                wcmColor[1] = Color.FromArgb(29, 219, 22);
                wcmColor[2] = Color.FromArgb(29, 219, 22);
                wcmColor[3] = Color.FromArgb(29, 219, 22);
                iwlColor[0] = Color.FromArgb(1, 0, 255);
                iwlColor[1] = Color.FromArgb(1, 0, 255);
                iwlColor[2] = Color.FromArgb(1, 0, 255);
                iwlColor[3] = Color.FromArgb(1, 0, 255);

            }
            //23.03.2020 Spheroid추가
            else if (_analysis == Information.AnalysisType.Single_Spheroid)
            {
                // Single_Spheroid analysis: two marker color arrays, each with four identical
                // entries.
                plmColor = new Color[4];
                samColor = new Color[4];
                plmColor[0] = Color.FromArgb(0, 0, 255);
                plmColor[1] = Color.FromArgb(0, 0, 255);
                plmColor[2] = Color.FromArgb(0, 0, 255);
                plmColor[3] = Color.FromArgb(0, 0, 255);
                samColor[0] = Color.FromArgb(255, 255, 0);
                samColor[1] = Color.FromArgb(255, 255, 0);
                samColor[2] = Color.FromArgb(255, 255, 0);
                samColor[3] = Color.FromArgb(255, 255, 0);
            }
            else
            {
                // For every other analysis, tabPage12 is taken out of the chkRawDataAverage tab
                // control; the Contains check keeps Remove from acting on a page that is not
                // there.
                if (chkRawDataAverage.TabPages.Contains(tabPage12))
                {
                    chkRawDataAverage.TabPages.Remove(tabPage12);
                }
            }

            // Unlike the other marker arrays, scaleColor is filled for every analysis type, with
            // four white entries.
            scaleColor = new Color[4];
            scaleColor[0] = Color.FromArgb(255, 255, 255);
            scaleColor[1] = Color.FromArgb(255, 255, 255);
            scaleColor[2] = Color.FromArgb(255, 255, 255);
            scaleColor[3] = Color.FromArgb(255, 255, 255);

            // m_Preview renders into picMarkImage, and all zoom and pan on that picture go through
            // it.
            m_Preview = new Draw.PreviewImage(picMarkImage);
            m_Preview.SetSnapInfo(1);

            picMarkImage.MouseDown += new MouseEventHandler(picMarkImage_MouseDown);
            picMarkImage.MouseMove += new MouseEventHandler(picMarkImage_MouseMove);
            picMarkImage.MouseUp += new MouseEventHandler(picMarkImage_MouseUp);
            // Wheel zoom only reaches picMarkImage while it has focus, which is why the mouse-move
            // handler focuses it on hover.
            picMarkImage.MouseWheel += new MouseEventHandler(picMarkImage_MouseWheel);

            // The export panel starts hidden at a fixed position in its parent's client
            // coordinates, and a handler reacts when it loses focus.
            panExport.Visible = false;
            panExport.Location = new System.Drawing.Point(863, 428);
            panExport.LostFocus += new EventHandler(panExport_LostFocus);

            m_MessageClass = new MessageInfo(this);

            // One ResultOption per index 0 to 3, all created up front.
            m_ResultOption = new ResultOption[4];
            m_ResultOption[0] = new ResultOption();
            m_ResultOption[1] = new ResultOption();
            m_ResultOption[2] = new ResultOption();
            m_ResultOption[3] = new ResultOption();

            // Only one option panel fills cell (0, 2) of tableLayoutOption: wound healing for
            // Scratch, spheroid for Single_Spheroid, with the other panel hidden. For other
            // analyses neither panel is moved or hidden here.
            if (m_analysis == Information.AnalysisType.Scratch)
            {
                this.panSpheroidOption.Visible = false;

                tableLayoutOption.Controls.Add(this.panWoundHealingOption, 0, 2);
                panWoundHealingOption.Dock = DockStyle.Fill;
            }
            else if (m_analysis == Information.AnalysisType.Single_Spheroid)
            {
                this.panWoundHealingOption.Visible = false;

                tableLayoutOption.Controls.Add(this.panSpheroidOption, 0, 2);
                panSpheroidOption.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Shared by every picMarkImage handler; its m_bPreviewRefresh flag serves as the busy gate
        /// for zoom and pan.
        /// </summary>
        private Draw.PreviewImage m_Preview;

        /// <summary>
        /// Wheel zoom clears display-size mode, which only a middle-button press turns on.
        /// </summary>
        private void picMarkImage_MouseWheel(object sender, MouseEventArgs e)
        {
            m_Preview.m_bDisplaySize = false;
            picView_Zoom(e);
        }
        /// <summary>
        /// Zooms one step per wheel notch. For example, Delta 120 zooms in at the cursor, -120
        /// zooms out, and 240 is ignored.
        /// </summary>
        private void picView_Zoom(MouseEventArgs e)
        {
            // A pending preview refresh or a zoom already running drops this event rather than
            // queuing it.
            if (m_Preview.m_bPreviewRefresh) return;
            if (m_bWheel) return;

            m_bWheel = true;
            // Deltas larger than one standard notch (120) are skipped. m_bWheel must be cleared
            // before returning, or every later wheel, down and move event would be ignored.
            if (System.Math.Abs(e.Delta) > 120)
            {
                m_bWheel = false;
                return;
            }

            if (e.Delta > 0)
            {
                // Zooms in around the mouse position, and the cursor changes to show that the view
                // can now be panned.
                ZoomInMoveCenter(e.Location);

                if (picMarkImage.Cursor != System.Windows.Forms.Cursors.NoMove2D)
                    picMarkImage.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            }
            else ZoomOut();
          
            // Cleared last, so the gate stays closed for the whole zoom step.
            m_bWheel = false;
        }

        //zoom in logic
        private void ZoomInMoveCenter(System.Drawing.Point point)
        {
            // Setting the refresh flag after the zoom blocks further input until the flag is
            // cleared again.
            m_Preview.ZoomIn(point);
            m_Preview.m_bPreviewRefresh = true;
        }
        //zoom out logic
        private void ZoomOut()
        {            
            // Zooms out one step and likewise blocks input until the refresh flag is cleared.
            m_Preview.ZoomOut();
            m_Preview.m_bPreviewRefresh = true;

            // Once the zoom is back to exactly 1.0, the cursor returns to the arrow.
            if (m_Preview.m_PreviewInfo.ZoomLevel == 1.0 && picMarkImage.Cursor != System.Windows.Forms.Cursors.Arrow)
                picMarkImage.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        /// <summary>
        /// Starts a pan. A middle-button press also turns on display-size mode; any other button
        /// turns it off.
        /// </summary>
        private void picMarkImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_Preview.m_bPreviewRefresh) return;
            if (m_bWheel) return;

            if (e.Button == MouseButtons.Middle)
                m_Preview.m_bDisplaySize = true;
            else
                m_Preview.m_bDisplaySize = false;

            // The drag flag is set before the preview takes the press point, so the following
            // moves are treated as panning.
            m_bViewDown = true;
            m_Preview.MouseDown(e.Location);
            m_Preview.m_bPreviewRefresh = true;
        }

        //picture view mouse move event
        private void picMarkImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_Preview.m_bPreviewRefresh) return;
            if (m_bWheel) return;

            // Without a drag, hovering only gives the picture focus so that it can receive wheel
            // events.
            if (!m_bViewDown)
            {
                if (!picMarkImage.Focused) picMarkImage.Focus();
            }
            else picViewMouseMove(m_Preview.m_PreviewInfo, m_Preview.m_PreImageSize, e.Location);
        }
        //picture view logic mouse move
        private void picViewMouseMove(Draw.PreviewInfo PreviewInfo, System.Drawing.Size ControlSize, System.Drawing.Point mouseDown)
        {
            // Checks again, because the refresh flag may have been set since the caller tested it.
            if (!m_bViewDown || m_Preview.m_bPreviewRefresh) return;

            m_Preview.MouseMove(PreviewInfo, ControlSize, mouseDown);
            m_Preview.m_bPreviewRefresh = true;
        }

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Its size at construction sets the PlateCellGroup layout, and its mouse events are
        /// forwarded to that group.
        /// </summary>
        private System.Windows.Forms.PictureBox picPlateGraph;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Panel panWellGraph;
        /// <summary>
        /// Bright buttons of the well, raw, mark and plate rows start with their image locked in
        /// the constructor.
        /// </summary>
        private Control.ControlButton btnWellBright;
        private Control.ControlWell picGraphWell;
        private Control.ControlButton btnWellGFP;
        private Control.ControlButton btnWellRFP;
        private Control.ControlPlate picGraphPlate;
        private Control.ControlButton btnWellDAPI;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton chkPlateAverage;
        /// <summary>
        /// Its Checked state is passed to SetValueType in the constructor to choose the plate value
        /// type.
        /// </summary>
        private System.Windows.Forms.RadioButton chkPlateMedian;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton chkErrorDeviation;
        private System.Windows.Forms.RadioButton chkErrorStandard;
        private System.Windows.Forms.RadioButton chkErrorNone;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton chkErrorMinMax;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.DataVisualization.Charting.Chart WellChart;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton chkAllPositions;
        /// <summary>
        /// Its Checked state seeds m_bWellTable when the form opens.
        /// </summary>
        private System.Windows.Forms.RadioButton chkAllWells;
        private System.Windows.Forms.Panel panRawData;
        private Control.ControlButton btnRawBright;
        private Control.ControlButton btnRawGFP;
        private Control.ControlButton btnRawRFP;
        private Control.ControlButton btnRawDAPI;
        private System.Windows.Forms.Label lblExportRawData;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblExportGraphImage;
        private Control.ControlButton btnDeselectAll;
        private Control.ControlButton btnSelectAll;
        private Control.ControlButton btnExportRawData;
        private Control.ControlButton btnExportGraphImage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Panel panel18;
        private Control.ControlButton btnExportRawData2;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panUnit;
        private Control.ControlButton btnRawDataUnitType;
        private System.Windows.Forms.ComboBox cmbRawDataUnitType;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.RadioButton chkValueLabelOFF;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.RadioButton chkValueLabelON;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.RadioButton chkLegendOFF;
        /// <summary>
        /// Its Checked state seeds m_bShowLegend when the form opens.
        /// </summary>
        private System.Windows.Forms.RadioButton chkLegendON;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton chkRawDataMean;
        private System.Windows.Forms.RadioButton chkRawDataMedian;
        /// <summary>
        /// Disabled in the constructor for Whole_Intensity_Level analysis.
        /// </summary>
        private System.Windows.Forms.Panel panRawDataType;
        private System.Windows.Forms.RadioButton chkRawDataDeviation;
        private System.Windows.Forms.RadioButton chkRawDataError;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Panel panRawViewType;
        private System.Windows.Forms.Label lblValueType;
        private Control.ControlButton btnSaveImage;
        private System.Windows.Forms.ComboBox cmbValueType;
        /// <summary>
        /// Hidden and placed at a fixed point in the constructor.
        /// </summary>
        private System.Windows.Forms.Panel panExport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        /// <summary>
        /// Cell (0, 2) receives the wound-healing or spheroid option panel, depending on the
        /// analysis type.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutOption;
        private System.Windows.Forms.Panel panel31;
        private System.Windows.Forms.Panel panPrintSpheroidResult;
        private System.Windows.Forms.Button btnScaleBar;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.RadioButton chkScaleBarOFF;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.Button btnSpheroidAreaMark;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.RadioButton chkSpheroidAreaMarkON;
        private System.Windows.Forms.RadioButton chkSpheroidAreaMarkOFF;
        private System.Windows.Forms.Panel panMarkImage;
        private System.Windows.Forms.Button btnPerimeterLineMark;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.RadioButton chkPerimeterLineMarkON;
        private System.Windows.Forms.RadioButton chkPerimeterLineMarkOFF;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.Panel panel29;
        private System.Windows.Forms.Label lblTotalCycle;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lblCurrCycleIndex;
        private System.Windows.Forms.Panel panel30;
        /// <summary>
        /// Host control for m_Preview; its mouse handlers are wired in the constructor.
        /// </summary>
        private System.Windows.Forms.PictureBox picMarkImage;
        private Control.ControlButton btnMarkBright;
        private Control.ControlButton btnMarkGFP;
        private Control.ControlButton btnMarkRFP;
        private Control.ControlButton btnMarkDAPI;
        private System.Windows.Forms.Label label40;
        /// <summary>
        /// Cycle slider configured in the constructor with zero tags, fixed colors and a five-digit
        /// tooltip format.
        /// </summary>
        private Control.ControlSlider SliderCycle;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.RadioButton chkDiameterOFF;
        private System.Windows.Forms.RadioButton chkDiameterON;
        private System.Windows.Forms.Panel panel35;
        private System.Windows.Forms.RadioButton chkCircularityOFF;
        private System.Windows.Forms.RadioButton chkCircularityON;
        private System.Windows.Forms.Panel panIntensity;
        private System.Windows.Forms.RadioButton chkIntensityOFF;
        private System.Windows.Forms.RadioButton chkIntensityON;
        private System.Windows.Forms.Panel panel33;
        private System.Windows.Forms.RadioButton chkVolumnOFF;
        private System.Windows.Forms.RadioButton chkVolumnON;
        private System.Windows.Forms.Panel pannel22;
        private System.Windows.Forms.RadioButton chkPerimeterOFF;
        private System.Windows.Forms.RadioButton chkPerimeterON;
        private System.Windows.Forms.Panel panel34;
        private System.Windows.Forms.RadioButton chkAreaOFF;
        private System.Windows.Forms.RadioButton chkAreaON;
        private System.Windows.Forms.Panel panPrintResult;
        private System.Windows.Forms.Panel panDiameter;
        private System.Windows.Forms.RadioButton chkDiameterMM;
        private System.Windows.Forms.RadioButton chkDiameterUM;
        private System.Windows.Forms.Panel panArea;
        private System.Windows.Forms.RadioButton chkAreaMM;
        private System.Windows.Forms.RadioButton chkAreaUM;
        private System.Windows.Forms.Panel panVolumn;
        private System.Windows.Forms.RadioButton chkVolumnMM;
        private System.Windows.Forms.RadioButton chkVolumnUM;
        private System.Windows.Forms.Panel panPerimeter;
        private System.Windows.Forms.RadioButton chkPerimeterMM;
        private System.Windows.Forms.RadioButton chkPerimeterUM;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.RadioButton chkPrintResultON;
        private System.Windows.Forms.RadioButton chkPrintResultOFF;
        private Control.ControlButton btnSaveAs;
        private Control.ControlButton btnNewImage;
        private Control.ControlButton btnApply;
        private Control.ControlButton btnBrightExport;
        private Control.ControlButton btnGFPExport;
        private Control.ControlButton btnRFPExport;
        private Control.ControlExportPlate picExportPlate;
        private Control.ControlButton btnDAPIExport;
        private System.Windows.Forms.Panel panViewType;
        private System.Windows.Forms.Panel panGraphViewType;
        private System.Windows.Forms.Panel panWellViewType;
        private System.Windows.Forms.Panel panSpheroid;
        private System.Windows.Forms.Panel panWoundHealing;
        private System.Windows.Forms.Button btnInitialWoundLine;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.RadioButton chkInitialWoundLineON;
        private System.Windows.Forms.RadioButton chkInitialWoundLineOFF;
        private System.Windows.Forms.Button btnCellConfluenceMark;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.RadioButton chkCellConfluenceMarkON;
        private System.Windows.Forms.RadioButton chkCellConfluenceMarkOFF;
        private System.Windows.Forms.Button btnWoundConfluenceMark;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.RadioButton chkWoundConfluenceMarkON;
        private System.Windows.Forms.Button btnInitialWoundAreaMark;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.RadioButton chkInitialWoundAreaMarkON;
        private System.Windows.Forms.RadioButton chkScaleBarON;
        private System.Windows.Forms.RadioButton chkWoundConfluenceMarkOFF;
        private System.Windows.Forms.RadioButton chkInitialWoundAreaMarkOFF;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel32;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.Panel panel38;
        private System.Windows.Forms.Panel panel37;
        private System.Windows.Forms.Panel panPrintWoundHealingResult;
        private System.Windows.Forms.Panel panel49;
        private System.Windows.Forms.RadioButton chkCellConfluenceOFF;
        private System.Windows.Forms.RadioButton chkCellConfluenceON;
        private System.Windows.Forms.Button btnWoundAreaMark;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Panel panel40;
        private System.Windows.Forms.RadioButton chkWoundAreaMarkOFF;
        private System.Windows.Forms.RadioButton chkWoundAreaMarkON;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox cmbSpeedWoundClosure;
        private System.Windows.Forms.Panel panel39;
        private System.Windows.Forms.RadioButton chkSpeedWoundClosureOFF;
        private System.Windows.Forms.RadioButton chkSpeedWoundClosureON;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Panel panWoundConfluence;
        private System.Windows.Forms.RadioButton chkWoundConfluencePercent;
        private System.Windows.Forms.RadioButton chkWoundConfluenceMM;
        private System.Windows.Forms.RadioButton chkWoundConfluenceUM;
        private System.Windows.Forms.Panel panCellConfluence;
        private System.Windows.Forms.RadioButton chkCellAreaPercent;
        private System.Windows.Forms.RadioButton chkCellAreaMM;
        private System.Windows.Forms.RadioButton chkCellAreaUM;
        private System.Windows.Forms.Panel panel44;
        private System.Windows.Forms.RadioButton chkWoundRelativeDensityOFF;
        private System.Windows.Forms.RadioButton chkWoundRelativeDensityON;
        private System.Windows.Forms.Panel panel45;
        private System.Windows.Forms.RadioButton chkWoundWidthOFF;
        private System.Windows.Forms.RadioButton chkWoundWidthON;
        private System.Windows.Forms.Panel panel48;
        private System.Windows.Forms.RadioButton chkWoundConfluenceOFF;
        private System.Windows.Forms.RadioButton chkWoundConfluenceON;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Panel panWoundArea;
        private System.Windows.Forms.RadioButton chkWoundAreaPercent;
        private System.Windows.Forms.RadioButton chkWoundAreaMM;
        private System.Windows.Forms.RadioButton chkWoundAreaUM;
        private System.Windows.Forms.Panel panel41;
        private System.Windows.Forms.RadioButton chkWoundAreaOFF;
        private System.Windows.Forms.RadioButton chkWoundAreaON;
        private System.Windows.Forms.Label label50;
        /// <summary>
        /// Shown and docked into tableLayoutOption only for Scratch analysis; hidden for
        /// Single_Spheroid.
        /// </summary>
        private System.Windows.Forms.Panel panWoundHealingOption;
        /// <summary>
        /// Shown and docked into tableLayoutOption only for Single_Spheroid analysis; hidden for
        /// Scratch.
        /// </summary>
        private System.Windows.Forms.Panel panSpheroidOption;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        /// <summary>
        /// Tab control from which the constructor removes tabPage12 unless the analysis is Scratch
        /// or Single_Spheroid.
        /// </summary>
        private System.Windows.Forms.TabControl chkRawDataAverage;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.TabPage tabPage12;
        private System.Windows.Forms.DataGridView ListResult;
        /// <summary>
        /// Has its own mouse wheel handler, wired in the constructor.
        /// </summary>
        private System.Windows.Forms.DataGridView ListRawData;
        /// <summary>
        /// Plate-row Bright button, locked at construction like the other three Bright buttons.
        /// </summary>
        private Control.ControlButton btnPlateBright;
        private Control.ControlButton btnPlateGFP;
        private Control.ControlButton btnPlateRFP;
        private Control.ControlButton btnPlateDAPI;
        private Control.ControlButton btnPlateMap;
        private Control.ControlButton btnCellExclude;
        private Control.ControlButton btnCellInclude;
        private Control.ControlButton btnExport;
        private Control.ControlButton btnDeselectPlateAll;
        private System.Windows.Forms.TabControl controlFlatTab3;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Panel panel8;
        private Control.ControlButton btnBarWidth;
        private Control.ControlButton btnChartColor;
        private Control.ControlButton btnSetTitleChart;
        private System.Windows.Forms.TextBox txtBarWidth;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button ChartColor;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtTitleChart;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton chkWellAverage;
        private System.Windows.Forms.RadioButton chkWellMedian;
        private Control.ControlButton btnSetFontChart;
        private System.Windows.Forms.TabControl controlFlatTab2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button XaxisColor;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.RadioButton chkXAxisGridOff;
        private System.Windows.Forms.RadioButton chkXAxisGridOn;
        private System.Windows.Forms.TextBox txtSetIntervalXaxis;
        private System.Windows.Forms.ComboBox cmbWellGraphXAxis;
        private System.Windows.Forms.TextBox txtSetMaxXaxis;
        private System.Windows.Forms.TextBox txtSetMinXaxis;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtTitleXaxis;
        private System.Windows.Forms.Label label18;
        private Control.ControlButton chkXAxisGridColor;
        private Control.ControlButton btnSetMaxXaxis;
        private Control.ControlButton btnSetMinXaxis;
        private Control.ControlButton btnSetIntervalXaxis;
        private Control.ControlButton btnSetTitleXaxis;
        private Control.ControlButton btnXaxisType;
        private Control.ControlButton btnDefaultTitleXaxis;
        private Control.ControlButton btnSetFontXaxis;
        private Control.ControlButton btnSetMaxXaxisDefault;
        private Control.ControlButton btnSetMinXaxisDefault;
        private Control.ControlButton btnDefaultIntervalXaxis;
        private Control.ControlButton btnWellGraphApply;
        private Control.ControlButton btnChanegeLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtLegend;
        private System.Windows.Forms.Label label10;
        private Control.ControlButton btnSetMaxYaxisDefault;
        private Control.ControlButton btnSetMinYaxisDefault;
        private Control.ControlButton btnDefaultIntervalYaxis;
        private Control.ControlButton btnDefaultTitleYaxis;
        private Control.ControlButton btnSetFontYaxis;
        private Control.ControlButton chkYAxisGridColor;
        private Control.ControlButton btnSetMaxYaxis;
        private Control.ControlButton btnSetMinYaxis;
        private Control.ControlButton btnSetIntervalYaxis;
        private Control.ControlButton btnSetTitleYaxis;
        private Control.ControlButton btnYaxisType;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.RadioButton chkYAxisExponentOn;
        private System.Windows.Forms.RadioButton chkYAxisExponentOff;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Button YaxisColor;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.RadioButton chkYAxisGridOff;
        private System.Windows.Forms.RadioButton chkYAxisGridOn;
        private System.Windows.Forms.TextBox txtSetIntervalYaxis;
        private System.Windows.Forms.ComboBox cmbWellGraphUnitType;
        private System.Windows.Forms.TextBox txtSetMaxYaxis;
        private System.Windows.Forms.TextBox txtSetMinYaxis;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtTitleYaxis;
        private System.Windows.Forms.Label label24;
    }
}

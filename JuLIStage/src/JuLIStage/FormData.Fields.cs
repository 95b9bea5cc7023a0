/*
 * Holds the data viewer's state and sets it up in the constructor. The constructor clones the
 * owner's plate definitions and records the designer picture-box sizes as baseline sizes. It
 * gathers the per-channel designer controls into four-slot arrays, so handlers can reach a channel
 * by index instead of by control name. All eight brightness and contrast sliders get their
 * SLIDERTAG in Tag, a range and the same set of shared delegates, so the handlers receive the
 * slider that raised the event. InitializeComponent must run before any of this, because every
 * later step reads designer controls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;

namespace JuLIStage
{
    // The data viewer's constructor, its state and its designer control fields.
    public partial class FormData : Form
    {
        /// <summary>
        /// The callback set passed in by the owner. It is stored once by the constructor and never
        /// replaced in this file.
        /// </summary>
        private Global.DELEGATE m_Delegate;
        /// <summary>
        /// The viewer starts in IMAGE mode.
        /// </summary>
        private VIEWMODE m_ViewMode = VIEWMODE.IMAGE;
        // The project type whose folders the list shows; a delete goes back to time-lapse.
        private Global.PROJECTMODE m_ProjectMode = Global.PROJECTMODE.TIMELAPSE;
        /// <summary>
        /// Project, camera and confluence info start as null here. The constructor does not fill
        /// them.
        /// </summary>
        private PROJECTINFO m_ProjecteInfo;
        private PREVIEWMODEINFO m_CameraSetInfo;
        private CONFLUENCEINFO m_ConfluenceInfo;
        /// <summary>
        /// Confluence values keyed by string. The dictionary is not created in this file, so it is
        /// null until assigned.
        /// </summary>
        private Dictionary<string, CONFLUENCEVALUE> m_ConfluenceValues;
        /// <summary>
        /// Filled only by the constructor's clone of the owner's list, so editing these entries
        /// never touches FormMain's plates.
        /// </summary>
        private List<PLATEINFO> m_PlateInfo;
        /// <summary>
        /// The three point lists start as null. Only m_MemoryPoint is created empty up front.
        /// </summary>
        private List<PLATEPOINT> m_PointInfo;
        private List<PLATEPOINT> m_DefaultPointInfo;
        private List<PLATEPOINT> m_ExportPointInfo;
        /// <summary>
        /// Created empty at construction, so code can add to it without a null check.
        /// </summary>
        private List<PLATEPOINT> m_MemoryPoint = new List<PLATEPOINT>();
        /// <summary>
        /// Two separate vessel records, one for viewing and one for export, matching the separate
        /// export plate picture box.
        /// </summary>
        private VESSELINFO m_VesselInfo;
        private VESSELINFO m_ExportVesselInfo;
        /// <summary>
        /// Four FOLDERLISTINFO objects are created up front, so every slot of the array is non-null
        /// from the start.
        /// </summary>
        private FOLDERLISTINFO[] m_ImageList = { new FOLDERLISTINFO(), new FOLDERLISTINFO(), new FOLDERLISTINFO(), new FOLDERLISTINFO() };

        /// <summary>
        /// The viewer, plate and export plate sizes are copies of designer control sizes taken in
        /// the constructor. Size is a struct, so a later resize of a control does not change them.
        /// </summary>
        private Size m_ViewerSize;
        /// <summary>
        /// Not set by the constructor, so it stays Size.Empty until assigned.
        /// </summary>
        private Size m_PreImageSize;
        private Size m_ConstWellSize;
        private Size m_PreviewWellSize;
        private Size m_PreviewPlateSize;
        private Size m_ExportPlateSize;
        /// <summary>
        /// The navigator rectangle inside the viewer, computed once from m_ViewerSize in the
        /// constructor.
        /// </summary>
        private Rectangle m_NaviArea;
        /// <summary>
        /// Created up front so preview code can use it before any preview has run.
        /// </summary>
        private PREVIEWINFO m_PreviewInfo = new PREVIEWINFO();
        private byte[] m_PreviewImage;
        /// <summary>
        /// The snapshot buffers, preview flags, brightness and contrast are four-slot arrays that
        /// go with the four-slot control arrays below. The snapshot buffers stay null until filled.
        /// </summary>
        private byte[][] m_SnapImages = new byte[4][];
        private bool[] m_PreviewMode = new bool[4];
        /// <summary>
        /// Every brightness starts at 100, which is the centre the constructor gives each
        /// brightness slider, so stored values and sliders agree at start.
        /// </summary>
        private byte[] m_SnapImageBrightness = new byte[4] { 100, 100, 100, 100 };
        /// <summary>
        /// Contrast defaults to 0.0 per channel, which is the centre of the -100..100 contrast
        /// sliders.
        /// </summary>
        private double[] m_SnapImageContrast = new double[4];
        private Bitmap PlateImage;

        // Per channel, in CHANNEL order (bright, GFP, RFP, DAPI).
        private ControlButton[] m_btnMerge;
        /// <summary>
        /// Two-state edit buttons in the same channel order as m_btnMerge. The constructor gives
        /// each the overlay picture set.
        /// </summary>
        private ControlButton2[] m_btnEdit;
        private ControlButton[] m_btnExport;
        /// <summary>
        /// The slider and label arrays follow the same channel order. Index i in any of them refers
        /// to the same channel.
        /// </summary>
        private ControlSettingSlider[] m_SliderBrightness;
        private ControlSettingSlider[] m_SliderContrast;
        private Label[] m_LabelBrightness;
        private Label[] m_LabelContrast;

        /// <summary>
        /// Video playback state: the DirectX Video object and a saved playback position.
        /// </summary>
        private Video m_Video;
        private double m_AviPosition;

        /// <summary>
        /// The current and previous mouse positions and the pressed button, kept between mouse
        /// events for dragging.
        /// </summary>
        private Point m_MouseNewPoint;
        private Point m_MouseOldPoint;
        private MouseButtons m_MouseType;
        /// <summary>
        /// Separate press positions for the well and plate boxes, so a drag in one does not disturb
        /// the other.
        /// </summary>
        private Point m_OldPicWellDown;
        private Point m_NewPicWellDown;
        private Point m_OldPlateDown;
        private Point m_NewPlateDown;
        private Point m_toolTipPlateInfoPoint;
        /// <summary>
        /// Where the slider index tooltip is shown.
        /// </summary>
        private Point toolTipSliderIndexPoint;

        /// <summary>
        /// -1 is not a valid row index, so the first folder selection always differs from the
        /// "last" one.
        /// </summary>
        private int m_LastFolderSelectedIndex = -1;
        private int m_nImageSelectedIndex;
        private int m_nForceImageSeltctIndex;
        /// <summary>
        /// -1 marks that no well and no point are selected.
        /// </summary>
        private int m_nSelectWellIndex = -1;
        private int m_nSelectPointIndex = -1;
        /// <summary>
        /// The playback step and delay start at 0 and 200. Both are read by the time-lapse playback
        /// state.
        /// </summary>
        private int m_nShowTimelapseImagesThreadJump;
        private int m_nShowTimelapseImagesThreadSleep = 200;
        /// <summary>
        /// The well zoom starts at 1, with no zoom.
        /// </summary>
        private double m_nPicWellZoomLevel = 1;

        /// <summary>
        /// The only public flag of the form, so code outside the form can read or set whether
        /// time-lapse playback is running.
        /// </summary>
        public bool m_bShowTimelapseImagesThread;
        private bool m_bShowTimelapseImagesThreadPause;
        private bool m_bShowTimelapseImagesThreadForceStop;
        private bool m_bLoadDirectory;
        private bool m_bFolderSelect;
        private bool m_bEditMode;
        private bool m_bAllImageLoad;
        private bool m_bDisplaySize;
        private bool m_bScalebar;
        private bool m_bTimeStamp;
        /// <summary>
        /// The only flag that starts true. It marks that playback has not yet run once.
        /// </summary>
        private bool m_bFirstPlay = true;
        private bool m_bVideo;
        private bool m_bVideoPause;
        private bool m_bReadThread;
        private bool m_bImageRendering;
        /// <summary>
        /// Request flags, paired with the matching "running" flags above, for stopping a render
        /// that is in progress.
        /// </summary>
        private bool m_bStopImageRendering;
        private bool bStitchImageSubRendering;
        private bool m_bPreviewCopy;
        private bool m_bPreviewImage;
        private bool m_bPreviewShowThread;
        private bool m_bForceImageSeltctIndex;
        /// <summary>
        /// Mouse drag state for the viewer, navigator, well and plate. Each area has its own down
        /// and move flags.
        /// </summary>
        private bool m_bViewDown;
        private bool m_bNaviDown;
        private bool m_bMouseMove;
        private bool m_bWheel;
        private bool m_bPicWellDown;
        private bool m_bPicWellMove;
        private bool m_bPlateDown;
        private bool m_bPlateMove;

        /// <summary>
        /// Builds the viewer for an owner that must be a FormMain, because the plate list is read
        /// through a cast to FormMain.
        /// </summary>
        public FormData(Form owner, Global.DELEGATE _delegate)
        {
            // Must come first: every line below reads designer controls that exist only after this
            // call.
            InitializeComponent();

            this.Owner = owner;
            m_Delegate = _delegate;
            // Plate definitions are copied from the owner, so a project's PLATEINFO.XML never
            // changes FormMain's.
            m_PlateInfo = (from i in ((FormMain)owner).m_PlateInfo select i.Clone() as PLATEINFO).ToList<PLATEINFO>();
            // Records the baseline sizes of the three picture boxes.
            m_ViewerSize = picView.Size;
            m_PreviewPlateSize = picPlate.Size;
            m_ExportPlateSize = picExportPlate.Size;
            // Both well sizes start as the designer size of picWell. Being struct copies, they can
            // change independently later.
            m_ConstWellSize = m_PreviewWellSize = picWell.Size;
            // The navigator box sits at the top right of the viewer, about a quarter of its size.
            m_NaviArea = new Rectangle(new Point((int)(m_ViewerSize.Width / 1.34f), (int)(m_ViewerSize.Height / 70.5f)),
                new Size((int)(m_ViewerSize.Width / 4.3174f), (int)(m_ViewerSize.Height / 4.3174f)));

            // These arrays must all list the channels in the same order. The slider setup loop and
            // the per-channel handlers pair entry i of one array with entry i of another.
            m_btnMerge = new ControlButton[] { chkBrightMerge, chkGFPMerge, chkRFPMerge, chkDAPIMerge };
            m_btnEdit = new ControlButton2[] { btnEditBright, btnEditGFP, btnEditRFP, btnEditDAPI };
            m_btnExport = new ControlButton[] { btnBrightExport, btnGFPExport, btnRFPExport, btnDAPIExport };
            m_SliderBrightness = new ControlSettingSlider[] { trbBrightBrightness, trbGFPBrightness, trbRFPBrightness, trbDAPIBrightness };
            m_SliderContrast = new ControlSettingSlider[] { trbBrightContrast, trbGFPContrast, trbRFPContrast, trbDAPIContrast };
            m_LabelBrightness = new Label[] { txtBrightBrightness, txtGFPBrightness, txtRFPBrightness, txtDAPIBrightness };
            m_LabelContrast = new Label[] { txtBrightContrast, txtGFPContrast, txtRFPContrast, txtDAPIContrast };
            // A ControlButton2 without images ignores SetImageLock, so the two-state buttons whose
            // m_bLock the code reads get theirs: the channel buttons the overlay off/on/inactive
            // pictures, the others their designer picture in both states.
            foreach (ControlButton2 button in m_btnEdit)
                button.InitImageButton(new Bitmap[] { Properties.Resources.data_overray_꺼짐, Properties.Resources.data_overray_켜짐, Properties.Resources.data_overray__비활성 });
            // Only these five buttons get images. The null test skips any button whose designer
            // set no BackgroundImage, and such a button stays without images.
            foreach (ControlButton2 button in new[] { btnApplyAllWell, btnApplyAllCycle, btnFastPlay, btnSlowPlay, chkAllImage })
                if (button.BackgroundImage != null)
                    button.InitImageButton(new Bitmap[] { (Bitmap)button.BackgroundImage, (Bitmap)button.BackgroundImage, (Bitmap)button.BackgroundImage });
            // The tag arrays follow the same channel order, so brightnessTags[i] labels
            // m_SliderBrightness[i].
            Global.SLIDERTAG[] brightnessTags = { Global.SLIDERTAG.DATABRIGHTBIRGHTNESS, Global.SLIDERTAG.DATAGFPBIRGHTNESS, Global.SLIDERTAG.DATARFPBIRGHTNESS, Global.SLIDERTAG.DATADAPIBIRGHTNESS };
            Global.SLIDERTAG[] contrastTags = { Global.SLIDERTAG.DATABRIGHTCONTRAST, Global.SLIDERTAG.DATAGFPCONTRAST, Global.SLIDERTAG.DATARFPCONTRAST, Global.SLIDERTAG.DATADAPICONTRAST };
            // Four is the channel count shared by all the arrays above.
            for (int i = 0; i < 4; i++)
            {
                // Brightness 1..200 around 100 and contrast -100..100 around 0, as on the main
                // window's overlay panel.
                m_SliderBrightness[i].Tag = brightnessTags[i];
                m_SliderBrightness[i].calcLocation(100, 1, 200, 1);
                m_SliderContrast[i].Tag = contrastTags[i];
                m_SliderContrast[i].calcLocation(0, -100, 100, 1);
            }
            // Concat visits all eight sliders, four brightness and four contrast, so every slider
            // gets the same delegates.
            foreach (ControlSettingSlider slider in m_SliderBrightness.Concat(m_SliderContrast))
            {
                // Releasing the thumb and clicking the track both call SliderPositionMoveUP. Only
                // dragging goes to SliderPositionMove.
                slider.m_SliderPositionMoveUP = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMoveUP);
                // The same method serves all sliders for showing or hiding the index info.
                slider.m_SliderIndexInfoVisible = new ControlSettingSlider.DelegtaeSliderIndexInfoVisible(SliderIndexInfoVisible);
                slider.m_SliderPositionClick = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMoveUP);
                slider.m_SliderPositionMove = new ControlSettingSlider.DelegtaeSliderPositionMove(SliderPositionMove);
            }
        }

        /// <summary>
        /// Designer controls. InitializeComponent creates them, so they are null until it has run.
        /// </summary>
        private System.Windows.Forms.PictureBox picView;
        private System.Windows.Forms.PictureBox picWell;
        private System.Windows.Forms.PictureBox picPlate;
        private System.Windows.Forms.Panel panPlate;
        private JuLIStage.ControlButton btnZStack;
        private JuLIStage.ControlButton btnLabelList;
        private System.Windows.Forms.Panel panFulidigm;
        private JuLIStage.ControlButton btnFluidigmDown;
        private JuLIStage.ControlButton btnFluidigmLeft;
        private JuLIStage.ControlButton btnFluidigmRight;
        private JuLIStage.ControlButton btnFluidigmUp;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtFluidigmIndex;
        private System.Windows.Forms.Panel panWell;
        private JuLIStage.ControlButton picWellZoomOut;
        private JuLIStage.ControlButton chkBrightMerge;
        private JuLIStage.ControlButton chkGFPMerge;
        private JuLIStage.ControlButton picWellZoomIn;
        private JuLIStage.ControlButton chkDAPIMerge;
        private System.Windows.Forms.Label lblPicWellZoomLevel;
        private JuLIStage.ControlButton chkRFPMerge;
        private System.Windows.Forms.Panel panDataInfomation;
        private System.Windows.Forms.DataGridView drvInfo;
        private JuLIStage.ControlButton2 chkAllImage;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblTimeStamp2;
        private System.Windows.Forms.Label lblScaleBar2;
        private JuLIStage.ControlButton2 btnScaleBar2;
        private JuLIStage.ControlButton2 btnTimeStamp2;
        private System.Windows.Forms.Panel panOveray;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private JuLIStage.ControlButton btnOverrayDefault;
        private JuLIStage.ControlButton2 btnEditDAPI;
        private JuLIStage.ControlButton2 btnEditRFP;
        private JuLIStage.ControlButton2 btnEditGFP;
        private JuLIStage.ControlButton2 btnEditBright;
        private JuLIStage.ControlButton2 btnEditDCUp;
        private JuLIStage.ControlButton2 btnEditDCDown;
        private JuLIStage.ControlButton2 btnEditDBUp;
        private JuLIStage.ControlButton2 btnEditDBDown;
        private JuLIStage.ControlButton2 btnEditRCUp;
        private JuLIStage.ControlButton2 btnEditRCDown;
        private JuLIStage.ControlButton btnMergeSave;
        private JuLIStage.ControlButton2 btnEditRBUp;
        private JuLIStage.ControlButton2 btnEditRBDown;
        private JuLIStage.ControlButton2 btnEditGCUp;
        private JuLIStage.ControlButton2 btnEditGCDown;
        private JuLIStage.ControlButton2 btnEditGBUp;
        private JuLIStage.ControlButton2 btnEditGBDown;
        private JuLIStage.ControlButton2 btnEditBCUp;
        private JuLIStage.ControlButton2 btnEditBCDown;
        private JuLIStage.ControlButton2 btnEditBBUp;
        private JuLIStage.ControlButton2 btnEditBBDown;
        private JuLIStage.ControlSettingSlider trbDAPIContrast;
        private JuLIStage.ControlSettingSlider trbRFPContrast;
        private JuLIStage.ControlSettingSlider trbGFPContrast;
        private JuLIStage.ControlSettingSlider trbBrightContrast;
        private JuLIStage.ControlSettingSlider trbDAPIBrightness;
        private JuLIStage.ControlSettingSlider trbRFPBrightness;
        private JuLIStage.ControlSettingSlider trbGFPBrightness;
        private JuLIStage.ControlSettingSlider trbBrightBrightness;
        private System.Windows.Forms.Label txtBrightContrast;
        private System.Windows.Forms.Label txtGFPContrast;
        private System.Windows.Forms.Label txtRFPContrast;
        private System.Windows.Forms.Label txtDAPIContrast;
        private System.Windows.Forms.Label txtBrightBrightness;
        private System.Windows.Forms.Label txtGFPBrightness;
        private System.Windows.Forms.Label txtRFPBrightness;
        private System.Windows.Forms.Label txtDAPIBrightness;
        private System.Windows.Forms.Panel panDataExport;
        private JuLIStage.ControlButton btnApply;
        private JuLIStage.ControlButton btnDAPIExport;
        private JuLIStage.ControlButton btnRFPExport;
        private JuLIStage.ControlButton btnGFPExport;
        private JuLIStage.ControlButton btnBrightExport;
        private System.Windows.Forms.PictureBox picExportPlate;
        private System.Windows.Forms.Label txtTitle;
        /// <summary>
        /// Three BackgroundWorkers handle preview, slideshow and z-stack image loading off the UI
        /// thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker PreviewBackgroundWorker;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer VideoDurationTimer;
        private System.ComponentModel.BackgroundWorker SlideShowBackgroundWorker;
        private System.Windows.Forms.Panel panZStack;
        private System.Windows.Forms.DataGridView ZStackList;
        private JuLIStage.ControlButton btnFineFocus;
        private JuLIStage.ControlButton2 btnApplyAllCycle;
        private JuLIStage.ControlButton btnZStackUp;
        private System.Windows.Forms.Label lblApplyAllCycle;
        private JuLIStage.ControlButton2 btnApplyAllWell;
        private JuLIStage.ControlButton btnZStackDown;
        private JuLIStage.ControlButton btnStackRollBack;
        private System.Windows.Forms.Label lblApplyAllWell;
        private System.Windows.Forms.Label label34;
        private JuLIStage.ControlButton btnApplyStack;
        private System.ComponentModel.BackgroundWorker ZStackImageLoadBackgroundWorker;
        private System.Windows.Forms.Panel panLabelList;
        private JuLIStage.ControlList LabelList;
        private System.Windows.Forms.Label label57;
        private JuLIStage.ControlButton btnGotoLabel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView FolderList;
        private JuLIStage.ControlButton btnDataEdit;
        private JuLIStage.ControlButton2 btnPlay;
        private JuLIStage.ControlButton2 btnRewind;
        private JuLIStage.ControlButton2 btnForward;
        private JuLIStage.ControlButton2 btnSlowPlay;
        private JuLIStage.ControlButton2 btnFastPlay;
        private JuLIStage.ControlButton2 btnStop;
        /// <summary>
        /// The movie position slider for time-lapse playback, next to the play, rewind, forward and
        /// speed buttons.
        /// </summary>
        private JuLIStage.ControlMovieSlider SliderMovie;
        private JuLIStage.ControlButton btnDataExport;
    }
}

/*
 * Declares further FormMain state: the shared device objects, the arrays that group camera and
 * overlay controls, two guard flags and extra designer control fields. The serial link, camera and
 * preview vessel objects are public and start null, so other forms can reach them and must not use
 * them before they are assigned. The control arrays and designer fields are only declared here and
 * stay null until they are set up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Drawing2D;
using OpenCvSharp.Blob;
using OpenCvSharp;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// The serial link and camera start null. Any use before assignment throws.
        /// </summary>
        public SERIAL m_Serial = null;
        public CAMERA m_Camera = null;
        public PREVIEWVESSELINFO m_PreviewVesselInfo = null;
        /// <summary>
        /// NONE marks that no preview channel has been shown yet.
        /// </summary>
        public Global.CHANNEL m_LastPreviewMode = Global.CHANNEL.NONE;

        /// <summary>
        /// NONE marks that no camera setting slider has been used yet.
        /// </summary>
        private Global.CAMERASETTINGTAG m_LastCameraSettingTag = Global.CAMERASETTINGTAG.NONE;

        /// <summary>
        /// Control groups that start null, for the overlay buttons, camera setting sliders and
        /// their labels.
        /// </summary>
        private ControlButton2[] m_OverrayButton = null;
        private ControlSettingSlider[] m_CameraSettingSlider = null;
        private Label[] m_CameraSettingLabel = null;
        private Label[] m_OverraySettingLabel = null;

        /// <summary>
        /// This guard lets code set combo selections without triggering ComboBoxSelectIndexChange.
        /// </summary>
        private bool m_bComboBoxSelectIndexChange = false;

        /// <summary>
        /// This decides whether a cycle change recomputes the interval (TotalTime) or the total
        /// (Cycle).
        /// </summary>
        private TimeLapseTimeType m_LastTimeType = TimeLapseTimeType.Cycle;

        /// <summary>
        /// Designer controls declared without being created in this file. They are null until they
        /// are assigned.
        /// </summary>
        private Label txtFocus1;
        private Label txtnTotal;
        private Label txtnInterval;
        private ControlButton2 btnPowerDown;
        private ControlButton2 btnPowerUp;
        private ControlButton2 btnExposureDown;
        private ControlButton2 btnGainDown;
        private ControlButton2 btnExposureUp;
        private ControlButton2 btnGainUp;
        private System.Windows.Forms.Timer CameraSettingTimer;
        private Label txtnCycle;
        private Label txtnTotal2;
        private Label txtRealMoviePlayTime;
        private ControlButton2 btnDPhaseDown;
        private ControlButton2 btnDPhaseUp;
        private ControlSettingSlider trbDPhase;
        private ComboBox cmbScanRangeX;
        private ComboBox cmbScanRangeY;
        private ComboBox cmbMovieSec;
        private ComboBox cmbMovieMin;
        private ComboBox cmbAutoFocusInterval;
        private ComboBox cmbAFAllPositionInterval;
        private PictureBox picBright;
        private PictureBox picDAPI;
        private PictureBox picRFP;
        private PictureBox picGFP;
        private ComboBox cmbScanRangeY10;
        private ComboBox cmbScanRangeX10;
        private ComboBox cmbZStackRange;
        private ComboBox cmbZStackDepth;
        private ControlButton2 btnSeperateCh;

        /// <summary>
        /// The handle of the open numpad form, or zero when none is open.
        /// </summary>
        public IntPtr m_NumPadHandle = IntPtr.Zero;




        
    }
}

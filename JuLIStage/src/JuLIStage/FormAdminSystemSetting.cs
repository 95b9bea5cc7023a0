/*
 * Serves as an administrator settings form for a motorised stage, filter wheel, heater and camera,
 * all of which belong to the owning FormMain. The constructor takes the owner's SERIAL object.
 * OnLoad copies the owner's stored values into the text boxes, sends initial stage read requests
 * and attaches this form's handler methods to the serial delegate events. Each time the form
 * becomes visible with the port open, it sends a further batch of read requests, and the replies
 * arrive through those subscribed handlers. Camera frames passed to CameraPreview go to an open
 * self-diagnosis form if one is registered, and otherwise to the owner's preview routine on the
 * owner's thread.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using System.Threading;
using System.Collections.Generic;

using static Lumenera.USB.dll;
using Lumenera.USB;


namespace JuLIStage
{
    public partial class FormAdminSystemSetting : Form
    {
        /// <summary>
        /// Set to true at the start of OnLoad; it stays false between construction and loading.
        /// </summary>
        bool m_bInit;
        PREVIEWINFO m_PreviewInfo = new PREVIEWINFO();
        /// <summary>
        /// Assigned from the owner's m_Serial in the constructor. Every serial request and event
        /// subscription in this form goes through this field.
        /// </summary>
        public SERIAL m_Serial;
        /// <summary>
        /// Delegate container passed to the constructor. This is separate from m_Serial.m_Delegate,
        /// which is where OnLoad attaches its handlers.
        /// </summary>
        Global.DELEGATE m_Delegate;
        PLATEPOINT m_MeroryPoint = new PLATEPOINT();
        /// <summary>
        /// The three scale sizes are copied from the owner's magnification info in OnLoad only when
        /// that info is non-null. Otherwise they keep the default Size of 0 by 0, and the scale
        /// text boxes keep their designer text.
        /// </summary>
        Size m_ScaleX04;
        Size m_ScaleX10;
        Size m_ScaleX20;
        Rectangle m_NaviArea;

        bool m_bViewDown;
        bool m_bNaviDown;

        Point m_MouseOldPoint;
        Point m_MouseNewPoint;
        MouseButtons m_MouseType;

        ClassConnectSocket m_Sock;
        bool m_bInitialTestThread;

        string m_SoftewarePath;
        string m_FirmwarePath;
        string m_CamPath;
        public bool m_bFirmwareDownload;

        /// <summary>
        /// Window handle of an open self-diagnosis form. While it is not IntPtr.Zero, CameraPreview
        /// sends frames to that form instead of to the owner.
        /// </summary>
        public IntPtr m_SelfDiagnosisHandle = IntPtr.Zero;

        bool m_bRunZipThread;


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnLog;
        private System.Windows.Forms.Button btnPointRead;
        private System.Windows.Forms.Button btnPointInit;
        private System.Windows.Forms.TextBox txtInitPointY;
        private System.Windows.Forms.TextBox txtInitPointX;
        private System.Windows.Forms.Button btnPositionRead;
        private System.Windows.Forms.Button btnScale04W;
        private System.Windows.Forms.TextBox txtScaleX04H;
        private System.Windows.Forms.TextBox txtScaleX04W;
        private System.Windows.Forms.Button btnScale10W;
        private System.Windows.Forms.TextBox txtScaleX10H;
        private System.Windows.Forms.TextBox txtScaleX10W;
        private System.Windows.Forms.Button btnScale20W;
        private System.Windows.Forms.TextBox txtScaleX20H;
        private System.Windows.Forms.TextBox txtScaleX20W;
        private System.Windows.Forms.Button btnScale20H;
        private System.Windows.Forms.Button btnScale10H;
        private System.Windows.Forms.Button btnScale04H;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtYMultiReduction;
        private System.Windows.Forms.TextBox txtXMultiSpeed;
        private System.Windows.Forms.TextBox txtXMultiReduction;
        private System.Windows.Forms.Button btnSetMultiMotionX;
        private System.Windows.Forms.TextBox txtYMultiAccelate;
        private System.Windows.Forms.TextBox txtXMultiAccelate;
        private System.Windows.Forms.TextBox txtYMultiSpeed;
        private System.Windows.Forms.Button btnSetMultiMotionY;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtZMultiReduction;
        private System.Windows.Forms.TextBox txtZMultiAccelate;
        private System.Windows.Forms.Button btnSetMultiMotionZ;
        private System.Windows.Forms.TextBox txtZMultiSpeed;
        private System.Windows.Forms.TextBox txtPointY;
        private System.Windows.Forms.TextBox txtPointX;
        private System.Windows.Forms.PictureBox picView;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnConnectServer;
        private System.Windows.Forms.TextBox txt_log;
        private System.Windows.Forms.TextBox txtSendMsg;
        private System.Windows.Forms.Button btnSendMsg;
        private System.Windows.Forms.TextBox txtServerIP;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAxisInit;
        private System.Windows.Forms.CheckBox chkInitZ;
        private System.Windows.Forms.CheckBox chkInitY;
        private System.Windows.Forms.CheckBox chkInitX;
        private System.Windows.Forms.Button btnCalclotate;
        private System.Windows.Forms.Button btnSetSerialNo;
        private System.Windows.Forms.TextBox txtSetSerialNo;
        private System.Windows.Forms.Label lblSetSerialNo;
        private System.Windows.Forms.CheckBox chkFancontrol;
        private System.Windows.Forms.Button btnSelfDiagnosis;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnFilterInit;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtFilterCValue;
        private System.Windows.Forms.TextBox txtFilterDValue;
        private System.Windows.Forms.TextBox txtFilterBValue;
        private System.Windows.Forms.TextBox txtFilterAValue;
        private System.Windows.Forms.Button btnFilterDSet;
        private System.Windows.Forms.Button btnFilterDRead;
        private System.Windows.Forms.Button btnFilterCSet;
        private System.Windows.Forms.Button btnFilterCRead;
        private System.Windows.Forms.Button btnFilterBSet;
        private System.Windows.Forms.Button btnFilterBRead;
        private System.Windows.Forms.Button btnFilterASet;
        private System.Windows.Forms.Button btnFilterARead;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnComportOpen;
        private System.Windows.Forms.ComboBox cmbComportName;
        private System.Windows.Forms.Label lblComport;
        private System.Windows.Forms.Button btnCameraConnect;
        private System.Windows.Forms.Button txtFilterSpeedGet;
        private System.Windows.Forms.Button txtFilterSpeedSet;
        private System.Windows.Forms.TextBox txtFilterDecel;
        private System.Windows.Forms.TextBox txtFilterAccel;
        private System.Windows.Forms.TextBox txtFilterSpeed;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnGetMultiMotionX;
        private System.Windows.Forms.Button btnGetMultiMotionZ;
        private System.Windows.Forms.Button btnGetMultiMotionY;
        private System.Windows.Forms.Button btnSystemClear;
        private System.Windows.Forms.Button btnCameraReset;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnInitTest;
        private System.Windows.Forms.Button btnFWupdate;
        private System.Windows.Forms.Button btnSWupdate;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Timer TempTimer;
        private System.Windows.Forms.Label lblHum;
        private System.Windows.Forms.Label label24;
        private GroupBox groupBox7;
        private Label label31;
        private Label label32;
        private TextBox txtExposureBN;
        private Label label36;
        private Label label37;
        private TextBox txtExposureDSS;
        private Label label38;
        private Button btnExposureD;
        private TextBox txtExposureGN;
        private TextBox txtExposureDN;
        private Button btnExposureG;
        private TextBox txtExposureRSS;
        private TextBox txtExposureGSS;
        private TextBox txtExposureRN;
        private Button btnExposureR;
        private Label label29;
        private Button btnExposureB;
        private TextBox txtExposureBSS;
        private TextBox txtExposureBS;
        private Label label30;
        private TextBox txtExposureDS;
        private TextBox txtExposureRS;
        private TextBox txtExposureGS;
        private CheckBox checkBox1;
        private Label label33;
        private TextBox txtCameraErrorAlert;
        private Button btnSetCameraAlert;
        private Label label34;
        private Button button6;
        private TextBox txtCameraResetSleep;
        private Button btnCameraResetSleep;
        private TextBox txtPointZ;
        private TextBox txtInitPointZ;
        private GroupBox groupBox5;
        private Label label40;
        private Label label39;
        private Label label35;
        private TextBox txtCameraSWReset;
        private TextBox txtCameraHWReset;
        private TextBox txtDeviceRunningTime;
        private Button btnDeviceRunningTimeReset;
        private Button btnCameraSWReset;
        private Button btnCameraHWReset;
        private GroupBox groupBox8;
        private Button btnRunZip;
        private TextBox textBox1;
        private CheckBox checkBox2;
        private Label label20;
        private Label lblCameraSerial;
        private Label label21;
        private Label label23;
        private TextBox lblSOSKey;
        private TextBox lblCHRKey;
        private Button btnCHRActivation;
        private Button btnSOSActivation;
        private Button btnCHRClear;
        private Button btnSOSClear;
        private Button button2;
        private TextBox txtZZ3;
        private TextBox txtZZ2;
        private TextBox txtZZ1;
        private Label label25;
        private Label label26;
        private Label label27;
        private TextBox txtZ1;
        private TextBox txtZ3;
        private TextBox txtZ2;
        private Button button4;
        private Label label42;
        private Label label41;
        private Button button3;
        private Label label43;
        private TextBox txtCameraErrorSystemAlert;
        private Label label44;
        private Label label45;
        private TextBox txtZZ3W;
        private TextBox txtZZ2W;
        private TextBox txtZZ1W;
        private TextBox txtZ1W;
        private TextBox txtZ3W;
        private TextBox txtZ2W;
        private Label label47;
        private Label label46;
        private GroupBox groupBox6;
        private Button btnSerialSWReset;
        private Button btnSerialHWReset;
        private TextBox txtSerialSWReset;
        private TextBox txtSerialHWReset;
        private Label label50;
        private Label label51;
        private Button btnMCSClear;
        private Button btnMCSActivation;
        private TextBox lblMCSKey;
        private Label label48;
        private Button btnScratchFunctionClear;
        private Button btnScratchFunctionActivation;
        private TextBox lblScratchFunctionKey;
        private Label label49;
        private GroupBox groupBox9;
        private Button btnUV_ON;
        private Button btnUV_OFF;
        private Label label54;
        private Label lblZAxisTemp;
        private Label lblYAxisTemp;
        private Label lblXAxisTemp;
        private TextBox txtZAxisTemp;
        private TextBox txtYAxisTemp;
        private TextBox txtXAxisTemp;
        private Label label58;
        private Label label59;
        private Label label60;
        private Button btnSetHControl;
        private Button btnReadHControl;
        private TextBox txtZAxisPercent;
        private TextBox txtYAxisPercent;
        private TextBox txtXAxisPercent;
        private Label label57;
        private Label label62;
        private Label label63;
        private Label label61;
        private Label label56;
        private Label label55;
        private Button btnReadHTemp;
        private Button btnHeatingTest;
        private Label label66;
        private Label label65;
        private Label label64;
        private Label label67;
        private Label lblHeatingReady;
        private Button btnHeatingReady;
        private Label label68;
        private Button btnSetUVAlert;
        private TextBox txtUVAlert;
        private ComboBox cmbComportBaudrate;
        private Button txtFilterLongGet;
        private Button txtFilterLongSet;
        private Label label70;
        private TextBox txtFilterLong;
        private Button txtFilterShortGet;
        private Button txtFilterShortSet;
        private Label label69;
        private TextBox txtFilterShort;
        private GroupBox groupBox10;
        private GroupBox groupBox11;
        private Label label28;
        private Button btnSetUVTime;
        private TextBox txtUVTime;
        private Button btnHeatingWatingTime;
        private TextBox txtHeatingWatingTime;
        private Label label52;
        private Button btnLockingSet;
        private TextBox txtHeatingWatingTime2;
        string m_FTPIP = "ftp://203.0.113.60/";

        /// <summary>
        /// Owner must be a FormMain. The cast on the next lines throws InvalidCastException for any
        /// other form, and a null owner fails when its m_Serial or Height is read.
        /// </summary>
        public FormAdminSystemSetting(Form owner, Global.DELEGATE _delegate)
        {
            InitializeComponent();

            // Owner has to be assigned before the cast below, because that cast reads this.Owner.
            Owner = owner;

            m_Delegate = _delegate;
            m_Serial = ((JuLIStage.FormMain)(this.Owner)).m_Serial;

            // The width is fixed at 1417 pixels, while the height follows the owner, so the panel
            // spans the owner's full height.
            this.Size = new Size(1417, this.Owner.Height);

            // Calling ResumeLayout(true) right after SuspendLayout forces an immediate layout pass
            // over the child controls.
            SuspendLayout();
            ResumeLayout(true);            
        }

        /// <summary>
        /// Fills every control from state held on the owner, then sends read requests and
        /// subscribes handlers whose replies come back asynchronously. Values that come back from
        /// the device later may replace what is filled in here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            m_bInit = true;
            
            // The X and Y values come from the owner's m_StageInitPoint, and the Z value comes
            // from a separate field, m_StageInitZ.
            txtInitPointX.Text = ((JuLIStage.FormMain)(this.Owner)).m_StageInitPoint.X.ToString();
            txtInitPointY.Text = ((JuLIStage.FormMain)(this.Owner)).m_StageInitPoint.Y.ToString();
            txtInitPointZ.Text = ((JuLIStage.FormMain)(this.Owner)).m_StageInitZ.ToString();

            // Each axis shows three motion parameters (speed, acceleration and reduction) taken
            // from the owner's m_MotionValue, filled in X, Y, Z order.
            txtXMultiSpeed.Text = ((FormMain)this.Owner).m_MotionValue.XAxisMultiParam.Speed.ToString();
            txtXMultiAccelate.Text = ((FormMain)this.Owner).m_MotionValue.XAxisMultiParam.Accelate.ToString();
            txtXMultiReduction.Text = ((FormMain)this.Owner).m_MotionValue.XAxisMultiParam.Reduction.ToString();

            txtYMultiSpeed.Text = ((FormMain)this.Owner).m_MotionValue.YAxisMultiParam.Speed.ToString();
            txtYMultiAccelate.Text = ((FormMain)this.Owner).m_MotionValue.YAxisMultiParam.Accelate.ToString();
            txtYMultiReduction.Text = ((FormMain)this.Owner).m_MotionValue.YAxisMultiParam.Reduction.ToString();

            txtZMultiSpeed.Text = ((FormMain)this.Owner).m_MotionValue.ZAxisMultiParam.Speed.ToString();
            txtZMultiAccelate.Text = ((FormMain)this.Owner).m_MotionValue.ZAxisMultiParam.Accelate.ToString();
            txtZMultiReduction.Text = ((FormMain)this.Owner).m_MotionValue.ZAxisMultiParam.Reduction.ToString();

            // These requests only go out over the serial link. Nothing here waits for the device;
            // any reply is delivered later through the m_Serial.m_Delegate events.
            m_Serial.StageMotionReadRequest(SERIAL.STAGE.X_DETAIL);
            m_Serial.StageMotionReadRequest(SERIAL.STAGE.Y_DETAIL);
            m_Serial.StageMotionReadRequest(SERIAL.STAGE.ZERO);
            
            // The scale fields and their six text boxes are filled only when the owner has
            // magnification info, so a missing object leaves them untouched instead of throwing.
            if (((JuLIStage.FormMain)(this.Owner)).m_MagnificationInfo != null)
            {
                m_ScaleX04 = ((JuLIStage.FormMain)(this.Owner)).m_MagnificationInfo.ScaleX04;
                m_ScaleX10 = ((JuLIStage.FormMain)(this.Owner)).m_MagnificationInfo.ScaleX10;
                m_ScaleX20 = ((JuLIStage.FormMain)(this.Owner)).m_MagnificationInfo.ScaleX20;

                txtScaleX04W.Text = m_ScaleX04.Width.ToString();
                txtScaleX04H.Text = m_ScaleX04.Height.ToString();
                txtScaleX10W.Text = m_ScaleX10.Width.ToString();
                txtScaleX10H.Text = m_ScaleX10.Height.ToString();
                txtScaleX20W.Text = m_ScaleX20.Width.ToString();
                txtScaleX20H.Text = m_ScaleX20.Height.ToString();
            }

            // The P-prefixed and W-prefixed owner values go into two parallel sets of six text
            // boxes. Each set alternates a Z box and a ZZ box for indexes 1 to 3.
            txtZ1.Text = ((FormMain)this.Owner).PZ1.ToString();
            txtZZ1.Text = ((FormMain)this.Owner).PZZ1.ToString();
            txtZ2.Text = ((FormMain)this.Owner).PZ2.ToString();
            txtZZ2.Text = ((FormMain)this.Owner).PZZ2.ToString();
            txtZ3.Text = ((FormMain)this.Owner).PZ3.ToString();
            txtZZ3.Text = ((FormMain)this.Owner).PZZ3.ToString();

            txtZ1W.Text = ((FormMain)this.Owner).WZ1.ToString();
            txtZZ1W.Text = ((FormMain)this.Owner).WZZ1.ToString();
            txtZ2W.Text = ((FormMain)this.Owner).WZ2.ToString();
            txtZZ2W.Text = ((FormMain)this.Owner).WZZ2.ToString();
            txtZ3W.Text = ((FormMain)this.Owner).WZ3.ToString();
            txtZZ3W.Text = ((FormMain)this.Owner).WZZ3.ToString();

            // The port list is rebuilt from the ports the operating system currently reports, so a
            // device unplugged since the last load no longer appears.
            cmbComportName.Items.Clear();
            cmbComportName.Items.AddRange(SerialPort.GetPortNames());
            // The button caption reflects the live serial state: "disconnect" when GetSerialStatus
            // is true, otherwise "connect".
            btnComportOpen.Text = m_Serial.GetSerialStatus() ? "disconnect" : "connect";
            lblComport.Text = ((JuLIStage.FormMain)(this.Owner)).m_ComName;
            // The camera counts as connected only when the owner's m_Camera exists and its m_bInit
            // flag is set; a null camera shows "connect".
            btnCameraConnect.Text = ((FormMain)Owner).m_Camera != null && ((FormMain)Owner).m_Camera.m_bInit ? "disconnect" : "connect";

            // The saved port name is selected only if it is among the enumerated ports. For
            // example, if the saved name is "COM3" and the list is {COM1, COM3}, IndexOf returns 1
            // and that entry is selected. If the saved port is absent, nothing is selected.
            if (cmbComportName.Items.Count > 0 && cmbComportName.Items.IndexOf(lblComport.Text) >= 0)
            {
                cmbComportName.SelectedIndex = cmbComportName.Items.IndexOf(lblComport.Text);
            }

            // The form is first placed at the owner-relative origin, then animated into view with
            // the slide flags. 350 is the duration argument, which the Win32 AnimateWindow call
            // takes in milliseconds.
            Location = new Point(0, 0);
            Global.Win32.AnimateWindow(Handle, 350, Global.Win32.AW_SLIDE | Global.Win32.AW_HOR_NEGATIVE);


            // The timer is set to 500 ms but left disabled, so no Tick fires until something else
            // enables it.
            TempTimer.Interval = 500;
            TempTimer.Enabled = false;

            //camera exposure

            txtExposureBN.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE_N.ToString();
            // Each channel (bright, GFP, RFP and DAPI) fills three exposure boxes from the owner's
            // camera settings, with the N, S and SS values in that order.
            txtExposureBS.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE_S.ToString();
            txtExposureBSS.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE_SS.ToString();

            txtExposureGN.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.GFP).EXPOSURE_N.ToString();
            txtExposureGS.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.GFP).EXPOSURE_S.ToString();
            txtExposureGSS.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.GFP).EXPOSURE_SS.ToString();

            txtExposureRN.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.RFP).EXPOSURE_N.ToString();
            txtExposureRS.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.RFP).EXPOSURE_S.ToString();
            txtExposureRSS.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.RFP).EXPOSURE_SS.ToString();

            txtExposureDN.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.DAPI).EXPOSURE_N.ToString();
            txtExposureDS.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.DAPI).EXPOSURE_S.ToString();
            txtExposureDSS.Text = ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.DAPI).EXPOSURE_SS.ToString();

            // checkBox1 mirrors the owner's m_bInitPositionUse flag.
            checkBox1.Checked = ((FormMain)Owner).m_bInitPositionUse;
            // The alarm thresholds, running time and the camera and serial reset counters are all
            // shown as plain text from the owner's fields.
            txtCameraErrorAlert.Text = ((FormMain)Owner).m_CameraErrorAlarm.ToString();
            txtCameraErrorSystemAlert.Text = ((FormMain)Owner).m_CameraErrorSystemAlarm.ToString();
            txtDeviceRunningTime.Text = ((FormMain)Owner).m_RunningTime.ToString();
            txtCameraHWReset.Text = ((FormMain)Owner).m_TotalHWReset.ToString();
            txtCameraSWReset.Text = ((FormMain)Owner).m_TotalSWReset.ToString();
            txtSerialHWReset.Text = ((FormMain)Owner).m_SerialHWReset.ToString();
            txtSerialSWReset.Text = ((FormMain)Owner).m_SerialSWReset.ToString();

            // The two heating wait times are held separately on the owner, and each gets its own
            // text box.
            txtHeatingWatingTime.Text = ((FormMain)Owner).m_HeatingWatingTime.ToString();
            txtHeatingWatingTime2.Text = ((FormMain)Owner).m_HeatingWatingTime2.ToString();

            LucamVersion[] versions = new LucamVersion[1];
            versions = api.EnumCameras();

            // Only the first enumerated camera's serial number is shown. When no camera is found,
            // the label keeps its designer text.
            if (versions.Length != 0)
            {
                lblCameraSerial.Text = versions[0].SerialNumber.ToString();
            }

            // This tests the owner's m_Serial, which is the same field this form copied in the
            // constructor. A null serial object therefore skips every subscription, and no read
            // replies reach this form.
            if (((JuLIStage.FormMain)(this.Owner)).m_Serial != null)
            {
                // Each line attaches one of this form's methods to a serial reply event, covering
                // heater status, temperature and readiness, filter distances, stage zero point,
                // serial number, motion profile, filter profile and filter stroke. These handlers
                // are how the requests sent in OnLoad and in the visibility handler get their
                // answers back into this form.
                m_Serial.m_Delegate.HeatingReadStatus += new Global.DELEGATE.DelegateHeatingReadStatus(HeatingReadStatus);
                m_Serial.m_Delegate.HeatingReadTemp += new Global.DELEGATE.DelegateHeatingReadTemp(HeatingReadTemp);
                m_Serial.m_Delegate.HeatingReadyStatus += new Global.DELEGATE.DelegateHeatingReadyStatus(HeatingReadyStatus);
                m_Serial.m_Delegate.ReadLongDistance += new Global.DELEGATE.DelegateReadDistance(ReadLongDistance);
                m_Serial.m_Delegate.ReadShortDistance += new Global.DELEGATE.DelegateReadDistance(ReadShortDistance);
                m_Serial.m_Delegate.ReadStageZeroPoint += new Global.DELEGATE.DelegateReadStageZeroPoint(ReadStageZeroPoint);
                // Serial-number replies are routed to SetSerialNo. The handler name differs from
                // the event name.
                m_Serial.m_Delegate.ReadSerialNo += new Global.DELEGATE.DelegateReadSerialNo(SetSerialNo);
                m_Serial.m_Delegate.ReadMotionProfile += new Global.DELEGATE.DelegateReadMotionProfile(ReadMotionProfile);
                m_Serial.m_Delegate.FilterProfileRead += new Global.DELEGATE.DelegateFilterProfileRead(FilterProfileRead);
                m_Serial.m_Delegate.FilterStrokeRead += new Global.DELEGATE.DelegateFilterStrokeRead(FilterStrokeRead);
            }

            // The UV alert time and the accumulated UV running time come from two separate owner
            // fields.
            txtUVAlert.Text = ((FormMain)Owner).m_UVAlertTime.ToString();
            txtUVTime.Text = ((FormMain)Owner).m_UVRunningTime.ToString();
        }

        /// <summary>
        /// Runs on both show and hide. Requests are sent only when the form has become visible, the
        /// owner's serial object exists and the port is open. A closed port sends nothing, so the
        /// boxes keep the values from OnLoad.
        /// </summary>
        private void FormThreadOption_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && ((JuLIStage.FormMain)(this.Owner)).m_Serial != null && m_Serial.GetSerialStatus())
            {
                // The stage serial number and firmware version are requested first. Their replies
                // arrive through the delegates subscribed in OnLoad.
                m_Serial.StageSerialCheckRequest();
                m_Serial.FirmwareVerCheckRequest();

                // Stroke data is read for four direction pairs one at a time, followed by one
                // request for the filter motion profile.
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.GFP_RFP);
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.GFP_DAPI);
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.DAPI_GFP);
                m_Serial.FilterStrokeRead(Global.FILTERSTOKE_DIRECTION.RFP_GFP);
                m_Serial.FilterMotionReadRequest();

                // The heater setting, current temperature and ready status are each requested
                // separately, so their replies may arrive in any order the device sends them.
                m_Serial.HeatingReadSettingRequest();
                m_Serial.HeatingReadTempRequest();
                m_Serial.HeatingReadyStatusRequest();

                // The short and long filter distances come back through the ReadShortDistance and
                // ReadLongDistance handlers subscribed in OnLoad.
                m_Serial.FilterShortDistanceReadRequest();
                m_Serial.FilterLongDistanceReadRequest();
            }
        }

        /// <summary>
        /// Returns whether the frame was drawn, and false whenever no drawing path ran or the owner
        /// call threw. A nonzero self-diagnosis handle takes priority: if Control.FromHandle finds
        /// no control for it, the owner path is not tried and the result is false.
        /// </summary>
        public bool CameraPreview(Bitmap bitmap)
        {
            bool bLiveCamDraw = false;
            if (m_SelfDiagnosisHandle != IntPtr.Zero)
            {
                // Control.FromHandle returns null when the handle does not belong to a control in
                // this process, which is why the result is checked before use.
                FormSelfDiagnosis formSelfDiagnosis = (FormSelfDiagnosis)Control.FromHandle(m_SelfDiagnosisHandle);
                if (formSelfDiagnosis != null)
                {
                    bLiveCamDraw = formSelfDiagnosis.CameraPreview(bitmap);
                }
            }
            else
            {
                try
                {
                    // Control.Invoke runs CameraPreviewFunc on the owner's UI thread and blocks
                    // the calling thread until it returns. The boxed result is then unboxed to
                    // bool.
                    bLiveCamDraw = (bool)((FormMain)this.Owner).Invoke(new DelegatePreview(CameraPreviewFunc), bitmap);
                }
                catch
                {
                }
            }
            // Any exception from the owner path, such as an owner that has already been disposed,
            // is swallowed above, so the caller receives false instead of an exception.
            return bLiveCamDraw;
        }    
    }
}

/*
 * Connects, resets and watches the camera, and carries each camera frame through processing to the
 * preview panel on the main form. CameraConnect tears down any current camera and retries
 * CameraReset up to five times. CameraReset does the software or power-cycle reset and calls
 * CameraInit, which builds the camera object on the UI thread and registers CameraPreview as its
 * frame callback. CameraPreview(byte[]) copies each accepted frame and queues CameraPreviewThread,
 * which handles one frame at a time and then draws it. CameraFrameRateCheckThread watches m_nFPS
 * once a second and resets or relaunches the program when frames stop; m_bCameraReset,
 * m_bWndProcStart and m_bCameraPreview are the shared flags that pause these paths while a reset
 * runs.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Security.Principal;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text.RegularExpressions;
using System.Reflection;

using OpenCvSharp;

using Lumenera.USB;


namespace JuLIStage
{
    public partial class FormMain : Form
    {
        #region 생성자 소멸자 , Static
        /// <summary>
        /// When true and the preview channel is not BRIGHT, CameraPreviewThread recolours each
        /// frame for that channel with SetChannelImage.
        /// </summary>
        public bool m_bChannelColor = false;
        /// <summary>
        /// On by default; each preview bitmap is then mapped through lutData into a pseudo-colour
        /// image before it is drawn.
        /// </summary>
        public bool m_bPseudoColor = true;

        // Serial

        //Camera
        public Global.VIEWMODE m_ViewMode;

        #region Software path

        /// <summary>
        /// Base folder that the watchdog joins with a resource path to start a new instance of the
        /// program before it exits.
        /// </summary>
        public string m_softwarepath;

        #endregion

        #region CameraSnap
        /// <summary>
        /// Raw pixel bytes of the last bitmap passed to SnapCopy; m_CameraSnapSize holds the
        /// matching size.
        /// </summary>
        private byte[] m_CameraSnap = null;

        #endregion

        #region Xml config

        /// <summary>
        /// Device settings file; the watchdog adds one running-time minute to it and CameraReset
        /// records reset totals, both keyed by the device serial.
        /// </summary>
        public ClassXml m_DeviceXml;

        #endregion

        /// <summary>
        /// While true, the watchdog skips its checks and CameraPreviewThread drops every frame.
        /// </summary>
        private bool m_bAutoComportConnect = false;

        #region WindowProc start check

        /// <summary>
        /// WndProc selected start/end value
        /// </summary>
        private bool m_bWndProcStart = false;

        #endregion

        #region align mode

        /// <summary>
        /// When true, every preview frame is thresholded to black and white and the centre of its
        /// white pixels is stored in m_ImageCheckPoint.
        /// </summary>
        public bool m_bAlignMode = false;

        #endregion

        #region Camera Preview Thread
        // Camera Callback Thread
        private bool m_bCameraFrameRateCheckThread = false;
        /// <summary>
        /// Frame count for the current second; the watchdog sets it back to 0 at each second change
        /// and counts how many seconds in a row it stayed 0.
        /// </summary>
        public int m_nFPS = 0;

        /// <summary>
        /// True while a frame is being processed; CameraPreview(byte[]) queues no new work then, so
        /// extra frames are dropped rather than queued.
        /// </summary>
        public bool m_bCameraPreviewThread = false;
        #endregion

        #region lutData
        /// <summary>
        /// Look up Table 데이타
        /// </summary>
        private CvColor[] lutData = null;
        #endregion
        
        #region Map Mode Capture

        /// <summary>
        /// Map Mode Image Capture
        /// </summary>
        private bool m_bMapModeCapture = false;

        /// <summary>
        /// Loaded map entries; SetCameraPlay looks for the one whose WellIndex matches m_MapInfo to
        /// decide whether Load Map can be used.
        /// </summary>
        private MAPINFO[] m_LoadMapInfo;

        /// <summary>
        /// Selects the map-mode branch in SetCameraPlay.
        /// </summary>
        private bool m_bMapMode;

        #endregion

        #region firmware update thread

        /// <summary>
        /// In MAIN or RECORDMODE view the watchdog pauses while this is true.
        /// </summary>
        private bool m_bFirmwareUpdateThread = false;
        public bool m_bFirmwareDownload = false;

        #endregion

        #region CameraReset

        /// <summary>
        /// Running reset totals written to the device file; a negative value stops that kind from
        /// being incremented or written.
        /// </summary>
        public int m_TotalHWReset = 0;
        public int m_TotalSWReset = 0;

        /// <summary>
        /// Reset attempts in this session, one counter per kind; CameraReset compares them with 1
        /// to decide when to log and record.
        /// </summary>
        private int m_nCameraSWReset = 0;
        private int m_nCameraHWReset = 0;
        /// <summary>
        /// Counts resets that happen while a timelapse runs; it only feeds the log.
        /// </summary>
        private int m_nCameraTimeLapseReset = 0;
        /// <summary>
        /// Re-entry guard for CameraReset: while it is true, another call returns PROCESSED at once
        /// without touching the camera.
        /// </summary>
        private bool m_bCameraReset = false;

        #endregion

        #region 카메라설정값------------------------------------


        /// <summary>
        /// While true, the watchdog skips its checks.
        /// </summary>
        private bool m_bCameraDeviceChangeApply = false;

        #endregion

        private Panel panOverRay;       //플레이트 오버레이 패널
        /// <summary>
        /// GetCameraPannelHandle hands this panel's window handle to the camera object when
        /// CameraInit creates it.
        /// </summary>
        private Panel panel1;           //카메라화면
        #region OverRay / VesselType
        /// <summary>
        /// SetCameraPlay unlocks this button and hides the overlay panel each time the preview
        /// restarts.
        /// </summary>
        private ControlButton btnOverRay;           //Plate overRay관련 Control
        private ControlButton btnCapture;
        private ControlButton btnLoadMap;
        /// <summary>
        /// SetCameraPlay unlocks this button and hides panVesselType each time the preview
        /// restarts.
        /// </summary>
        private ControlButton btnVesselType;        //Plate Vessel Type Control
        private Panel panVesselType;    //Plate overRay관련 panel
        #endregion


        //Calibration Handle





        //Platemode info

        #endregion


        public void CameraConnect(bool bChangeMode, bool bCameraReset = true)
        {
            // Callable from any thread: the call is re-run on the UI thread and the caller waits,
            // because the method updates sliders and labels.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    CameraConnect(bChangeMode, bCameraReset);
                }));
                return;
            }

            PrintLog("enter CameraConnect function");

            // Release the current camera first; the argument tells CameraUnInit whether any camera
            // is still listed by the driver.
            if (m_Camera != null)
            {
                PrintLog("CameraConnect / stop");
                int nCameraCount = dll.LucamNumCameras();
                m_Camera.CameraUnInit(nCameraCount > 0 ? true : false);
            }

            PrintLog("Camera Connect and play");

            //--------------------------------------------
            int maxCount = 5;
            // Up to five attempts, one second apart; attempts 0 to 2 ask for a software reset, and
            // attempts 3 and 4 ask for a power-cycle only when bCameraReset is true. CameraReset
            // also switches to a power-cycle by itself when no camera is listed.
            int ResetCount = 0;
            bool cameraInitResult = false;
            do
            {
                // 카메라 초기화
                if (CameraReset(ResetCount > 2 && bCameraReset, false, false) == CameraResetResult.OK)
                {
                    cameraInitResult = true;
                    break;
                }
                Thread.Sleep(1000);
                ++ResetCount;
            } while (ResetCount < maxCount);

            // Channels 0 to 3 get contrast 10 and gamma 100 whether or not any attempt succeeded.
            for (int i = 0; i <= 3; ++i)
            {
                m_CameraSetInfo.CameraValue((Global.CHANNEL)i).CONTRAST = 10;
                m_CameraSetInfo.CameraValue((Global.CHANNEL)i).GAMMA = 100;
            }

            // Preview and snapshot areas start as the full sensor frame, which also means zoom
            // starts from the full frame.
            m_PreviewInfo.Width = CAMERA.CameraResolution.Width;
            m_PreviewInfo.Height = CAMERA.CameraResolution.Height;

            m_SnapImageInfo.Width = CAMERA.CameraResolution.Width;
            m_SnapImageInfo.Height = CAMERA.CameraResolution.Height;

            // Settings are pushed only after a successful reset, and only once Play is running.
            // They come from the channel that was active before m_PreviewMode is set to BRIGHT
            // below.
            if (cameraInitResult)
            {
                // 초기화 했는데 Init이 안된 경우 => 카메라 play 명령
                if (!m_Camera.m_bPlay)
                    m_Camera.CameraPlay();

                // 초기화, Play이 됬으면 현재 설정된 파라미터값으로 갱신
                if (m_Camera.m_bPlay)
                {
                    m_Camera.SetExposureTime((ushort)m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE);
                    m_Camera.SetAnalogGain((ushort)m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN);
                    m_Camera.SetContrast(m_CameraSetInfo.CameraValue(m_PreviewMode).CONTRAST);
                    m_Camera.SetGamma(m_CameraSetInfo.CameraValue(m_PreviewMode).GAMMA);
                }
            }

            // The watchdog thread sets this flag only once it runs, so an already running watchdog
            // is not started a second time.
            if (!m_bCameraFrameRateCheckThread)
                ThreadPool.QueueUserWorkItem(new WaitCallback(CameraFrameRateCheckThread), null);

            // Preview always comes back on the bright channel, so the sliders and labels below
            // show the BRIGHT values.
            m_PreviewMode = Global.CHANNEL.BRIGHT;

            // Speed Control
            if (m_Serial != null && m_Serial.GetSerialStatus())
                CameraValueSetting(m_PreviewMode, false, false, true);

            // Exposure control
            m_CameraSettingSlider[0].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE);
            // Exposure label in milliseconds, converted from the stored raw exposure by the camera
            // object.
            if (m_Camera != null)
                m_CameraSettingLabel[0].Text = (1.0 * m_Camera.ExposureTimeValue((ulong)m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE)).ToString("### ms");

            // Gain Control
            m_CameraSettingSlider[1].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN);
            m_CameraSettingLabel[1].Text = (m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN).ToString();

            // LED Power Control
            m_CameraSettingSlider[2].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER);
            m_CameraSettingLabel[2].Text = (m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER).ToString();

            bool bAutoExposure;
            StagePositionRead(true, false, out bAutoExposure);

            // Reopen the gate that CameraPreview(byte[]) checks before it accepts frames.
            m_bCameraPreview = true;

            if (bChangeMode)
                ChangeMainMode(Global.VIEWMODE.PREVIEW);
        }

        /// <summary>
        /// Onsite에 필요한 SystemHandle 리턴
        /// Camera, Preview Panel Hanle
        /// </summary>
        /// <returns></returns>
        public IntPtr GetCameraPannelHandle()
        {
            // A window handle is read on the panel's own thread; when called elsewhere the call is
            // repeated there and its result is passed back through the captured local.
            if (panel1.InvokeRequired)
            {
                IntPtr Handle = IntPtr.Zero;
                panel1.Invoke(new MethodInvoker(delegate { Handle = GetCameraPannelHandle(); }));
                return Handle;
            }
            else
                return panel1.Handle;
        }

        /// <summary>
        /// 카메라 화면을 중지 시킨다.
        /// </summary>
        public void SetCameraPause(bool bLedOff)
        {
            // Only closes the preview gate: frames still arrive, but CameraPreview(byte[]) returns
            // false for them.
            PrintLog("SetCameraPause");
            m_bCameraPreview = false;
            // With bLedOff the light is turned off as well, and in MAIN or RECORDMODE view every
            // channel button is unlocked, so none of them shows as active.
            if (bLedOff)
            {
                CameraLedOff(false);
                if (m_ViewMode == Global.VIEWMODE.MAIN || m_ViewMode == Global.VIEWMODE.RECORDMODE)
                    SetCameraChannelControlLock(Global.CHANNEL.ALL, false);
            }
        }

        /// <summary>
        /// 카메라 화면을 시작 시킨다.
        /// </summary>
        public void SetCameraPlay(bool bLedOn)
        {
            // Marshals onto the UI thread for the same reason as CameraConnect.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    SetCameraPlay(bLedOn);
                }));
                return;
            }

            if (bLedOn)
            {
                // A NONE channel is replaced by the last channel used, so the LED is driven at
                // that channel's stored power.
                if (m_PreviewMode == Global.CHANNEL.NONE)
                    m_PreviewMode = m_LastPreviewMode;
                LedChange(new LEDCHANGEPARAM(m_PreviewMode, (byte)m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER, 0x03, false, false));
            }

            // Re-enable drawing and end any map-mode capture before the controls are updated.
            m_bCameraPreview = true;
            m_bMapModeCapture = false;

            if (m_bMapMode)
            {
                m_bMapModeCapture = false;
                // Find the loaded map entry for the current well; it stays null if either list is
                // missing or no WellIndex matches.
                MAPINFO MapInfo = null;

                if (m_MapInfo != null && m_LoadMapInfo != null)
                {
                    foreach (MAPINFO item in m_LoadMapInfo)
                    {
                        if (item != null && item.WellIndex.Equals(m_MapInfo.WellIndex))
                        {
                            MapInfo = item;
                            break;
                        }
                    }
                }

                // Load Map is usable only when a plate is selected (index above -1) and the
                // matching entry has bMakeMap set.
                btnLoadMap.SetImageEnable(m_nSelectedPlateIndex > -1 && (MapInfo != null && MapInfo.bMakeMap));
                btnLoadMap.SetImageLock(false);

                MapNaviClose();

                if (m_ViewMode == Global.VIEWMODE.MAIN || m_ViewMode == Global.VIEWMODE.RECORDMODE)
                {
                    SetOverRayChannelControlLock(Global.CHANNEL.ALL, false);
                    SetCameraChannelControlLock(m_PreviewMode, true);

                    if (btnCapture.m_bLock)
                        btnCapture.SetImageLock(false);
                }
                else if (m_ViewMode == Global.VIEWMODE.OPTION)
                {
                    // In OPTION view all channels are unlocked and enabled first, and then only
                    // the active channel is locked, so only that one shows as selected.
                    SetCameraChannelControlLock(Global.CHANNEL.ALL, false);
                    SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
                    SetCameraChannelControlLock(m_PreviewMode, true);
                }
            }
            else
            {
                // Outside map mode, MAIN, RECORDMODE and OPTION all get the same reset: overlay
                // channels unlocked, active camera channel locked, Capture unlocked.
                if (m_ViewMode == Global.VIEWMODE.MAIN || m_ViewMode == Global.VIEWMODE.RECORDMODE)
                {
                    SetOverRayChannelControlLock(Global.CHANNEL.ALL, false);
                    SetCameraChannelControlLock(m_PreviewMode, true);

                    if (btnCapture.m_bLock)
                        btnCapture.SetImageLock(false);
                }
                else if (m_ViewMode == Global.VIEWMODE.OPTION)
                {
                    SetOverRayChannelControlLock(Global.CHANNEL.ALL, false);
                    SetCameraChannelControlLock(m_PreviewMode, true);

                    if (btnCapture.m_bLock)
                        btnCapture.SetImageLock(false);
                }
            }

            //-----카메라 Preview 시 함께 설정되는 설정값
            if (panOverRay.Visible)
                panOverRay.Visible = false;

            if (panVesselType.Visible)
                panVesselType.Visible = false;

            if (btnVesselType.m_bLock)
                btnVesselType.SetImageLock(false);

            if (btnOverRay.m_bLock)
                btnOverRay.SetImageLock(false);
            //-----카메라 Preview 시 함께 설정되는 설정값
        }

        private void SnapCopy(Bitmap bitmap)
        {
            // Keeps the size and a byte copy of the frame, so the bitmap itself can be disposed
            // afterwards.
            m_CameraSnapSize = bitmap.Size;
            ClassFunctions.GetBitmapBuffer(bitmap, out m_CameraSnap);
        }

        /// <summary>
        /// 카메라 Preview Rendering Thread를 체크하며 Rendering 이 실패하였을 경우 카메라 Reset을 수행한다.
        /// </summary>
        /// <param name="param"></param>
        private void CameraFrameRateCheckThread(object param)
        {
            // Watchdog loop on a pool thread. It runs until m_bCameraFrameRateCheckThread is
            // cleared elsewhere or a reset failure ends it.
            DateTime tPreviewFrameChecker = DateTime.Now;
            DateTime tRunningTimeChecker = DateTime.Now;

            m_bCameraFrameRateCheckThread = true;
            m_nFPS = 0;
            int cameraResetCount = 0;
            int cameraSWResetCount = 0;

            // Polls about once per millisecond. The minute and second checks compare only the
            // clock field, so each one fires once per field change.
            while (m_bCameraFrameRateCheckThread)
            {
                Thread.Sleep(1);

                //Running Time 계산
                if (tRunningTimeChecker.Minute != DateTime.Now.Minute)
                {
                    tRunningTimeChecker = DateTime.Now;
                    if (m_DeviceXml != null && File.Exists(m_DeviceXml.XmlPath) && m_Serial != null && m_Serial.GetSerialStatus() && m_RunningTime >= 0.0)
                        m_DeviceXml.SetDeviceRunningTime(m_Serial.m_DeviceSerial, ++m_RunningTime);
                }

                // Each skip below jumps back before the per-second check. Neither m_nFPS nor
                // tPreviewFrameChecker is touched then, and cameraResetCount keeps its value
                // through the pause.
                if ((m_ViewMode == Global.VIEWMODE.MAIN || m_ViewMode == Global.VIEWMODE.RECORDMODE) && m_bFirmwareUpdateThread)
                {
                    continue;
                }

                if (!m_bWndProcStart || m_bAutoComportConnect || m_bCameraDeviceChangeApply)
                {
                    continue;
                }

                if (m_ViewMode == Global.VIEWMODE.SYSTEM && m_SystemHandle != IntPtr.Zero)
                {
                    FormSystemSetting SystemForm = (FormSystemSetting)Control.FromHandle(m_SystemHandle);

                    if (SystemForm != null && SystemForm.m_bFirmwareDownload)
                        continue;
                }

                if (m_ViewMode == Global.VIEWMODE.DATA || m_ViewMode == Global.VIEWMODE.TIMELAPSE)
                {
                    continue;
                }

                if (m_ViewMode == Global.VIEWMODE.MAIN && (m_PlateCalibrationHandle != IntPtr.Zero || m_PlateAutoCalibrationHandle != IntPtr.Zero))
                {
                    continue;
                }

                // During a timelapse the frame check is skipped entirely, so a stalled camera is
                // not reset from here.
                if (m_bTimelapseThread) continue;
                else
                {
                    //Camera Reset
                    if (tPreviewFrameChecker.Second != DateTime.Now.Second)
                    {
                        #region check camera callback
                        // One second with no frame adds one to the count; any frame in the second
                        // clears it, so only consecutive silent seconds count.
                        if (m_nFPS == 0)
                        {
                            ++cameraResetCount;
                        }
                        else
                        {
                            cameraResetCount = 0;
                        }

                        // After 10 silent seconds in a row a software reset is tried, with
                        // ModeChange true so the preview channel is applied again.
                        if (cameraResetCount >= 10)
                        {
                            try
                            {
                                PrintCameraLog(string.Format("@@@@@@@@@@@ Main CameraPreview Error: camera callbak awake run[{0}] @@@@@@@@@@@", cameraSWResetCount));
                                PrintLog(string.Format("@@@@@@@@@@@ Main CameraPreview Error: camera callbak awake run[{0}] @@@@@@@@@@@", cameraSWResetCount));

                                if (CameraReset(false, false, true) == CameraResetResult.OK)
                                {
                                    cameraSWResetCount = 0;
                                }
                                else
                                {
                                    ++cameraSWResetCount;
                                }

                                // 10 failed resets in a row end the loop with cameraResetCount
                                // still at 10 or more, which triggers the relaunch below.
                                if (cameraSWResetCount >= 10)
                                {
                                    break;
                                }

                                // After each reset attempt the silent-second count starts again at
                                // 0.
                                cameraResetCount = 0;

                                PrintCameraLog(string.Format("@@@@@@@@@@@ Main CameraPreview Error: camera callbak awake ok!!![{0}] @@@@@@@@@@@", cameraSWResetCount));
                                PrintLog(string.Format("@@@@@@@@@@@ Main CameraPreview Error: camera callbak awake ok!!![{0}] @@@@@@@@@@@", cameraSWResetCount));
                            }
                            catch
                            {
                                PrintCameraLog(string.Format("@@@@@@@@@@@ Main CameraPreview Error: camera callbak awake fail!!![{0}] @@@@@@@@@@@", cameraSWResetCount));
                                PrintLog(string.Format("@@@@@@@@@@@ Main CameraPreview Error: camera callbak awake fail!!![{0}] @@@@@@@@@@@", cameraSWResetCount));
                                // An exception during recovery also ends the loop with the count
                                // still at 10 or more.
                                break;
                            }
                        }

                        // Start a new one-second window.
                        m_nFPS = 0;
                        tPreviewFrameChecker = DateTime.Now;
                        #endregion
                    }
                }
            }

            // Reached with cameraResetCount at 10 or more only through the two break paths.
            // Outside ADMINSYSTEM view the user is alerted, a new instance is started and this one
            // exits.
            if (cameraResetCount >= 10 &&
                m_ViewMode != Global.VIEWMODE.ADMINSYSTEM)
            {
                PrintLog("Main CameraPreview Error: camera callbak error");

                //카메라가 측정되지 않는다면 리부팅을 하자!!!
                ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAMERA_FAIL01), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");

                Thread.Sleep(1000);

                ProcessStart(m_softwarepath + @"\" + Properties.Resources.software_path);

                Application.Exit();
            }

            // Cleared on every exit path, so the next CameraConnect starts a new watchdog.
            m_bCameraFrameRateCheckThread = false;
        }

        /// <summary>
        /// Camera 를 Reset 한다.
        /// </summary>
        /// <param name="bHardwareReset">
        /// <para>하드웨어적으로 Reset 을 할 것인가</para>
        /// <para>(true : 하드웨어적, false : 소프트적)</para>
        /// </param>
        public CameraResetResult CameraReset(bool bHardwareReset, bool bHandleControl, bool ModeChange)
        {
            // A call made while a reset runs, such as from the watchdog during CameraConnect's
            // retries, returns PROCESSED and does not wait.
            if (m_bCameraReset)
                return CameraResetResult.PROCESSED;

            CameraResetResult result = CameraResetResult.FAILED;
            try
            {
                m_bCameraReset = true;
                // Clearing m_bWndProcStart makes the watchdog and CameraPreviewThread skip their
                // work until the finally block sets it back.
                m_bWndProcStart = false;
                m_bCameraPreview = false; //카메라 Reset에 들어가기에 카메라 화면을 더이상 갱신하지 않는다

                PrintCameraLog("@@@@@@@@@@@@@@@@@@@@@@@ CameraReset Enter @@@@@@@@@@@@@@@@@@@@@@@");

                // With no camera listed, a software reset has nothing to reopen, so a power-cycle
                // is forced.
                int nCameraCount = dll.LucamNumCameras();
                if (nCameraCount == 0)
                {
                    PrintCameraLog("@@@@@@@@@@@@@@@@@@@@@@@ Camera Count is 0, S/W -> H/W. @@@@@@@@@@@@@@@@@@@@@@@");
                    bHardwareReset = true;
                }

                if (bHardwareReset)
                {
                    m_nCameraHWReset++;
                }
                else
                {
                    m_nCameraSWReset++;
                }

                // These counters only grow, so the first reset of each kind is just counted and
                // logged, and from the second one on each reset is also recorded in the device
                // XML, creating that file first if it is missing; a count the start could not read
                // (-3) is not counted on from.
                if (m_nCameraSWReset > 1 || m_nCameraHWReset > 1)
                {
                    PrintCameraLog(string.Format("@@@@@@@@@@@@@@@@@@@@@@@ Camera Current Count {0} @@@@@@@@@@@@@@@@@@@@@@@", nCameraCount));
                    PrintCameraLog(string.Format("@@@@@@@@@@@@@@@@@@@@@@@ Camera Reset {0} --> S/W {1} / H/W {2} @@@@@@@@@@@@@@@@@@@@@@@", (bHardwareReset ? "H/W" : "S/W"), m_nCameraSWReset, m_nCameraHWReset));

                    try
                    {
                        if (m_DeviceXml != null && m_Serial != null)
                        {
                            if (!File.Exists(m_DeviceXml.XmlPath))
                                CreateDeviceInfo();
                            if ((bHardwareReset ? m_TotalHWReset : m_TotalSWReset) >= 0)
                                m_DeviceXml.SetDeviceCameraError(m_Serial.m_DeviceSerial, !bHardwareReset ? ++m_TotalSWReset : ++m_TotalHWReset, bHardwareReset);
                        }
                    }
                    catch { }

                    if (m_bTimelapseThread)
                    {
                        PrintCameraLog(string.Format("@@@@@@@@@@@@@@@@@@@@@@@ Camera Reset {0} / On TimeLapse @@@@@@@@@@@@@@@@@@@@@@@", ++m_nCameraTimeLapseReset));
                    }
                }

                // Passes true for a software reset and false before a power-cycle.
                if (m_Camera != null)
                {
                    m_Camera.CameraUnInit(!bHardwareReset);
                }

                if (bHardwareReset) //소프트적 Reset 문제 하드웨어적으로 처리 Camera Power ON/OFF Module
                {
                    // The wait loop runs only if ClassFunctions.CameraReset returned true; on
                    // false bReset starts true and only the settle sleep below is done.
                    bool bReset = !(ClassFunctions.CameraReset(m_Serial, 10));
                    DateTime tStart = DateTime.Now;
                    // Poll once a second until the driver lists a camera again, giving up after
                    // 120 seconds; on timeout nCameraCount is still 0, so the result is FAILED.
                    while (!bReset)
                    {
                        System.Threading.Thread.Sleep(1000);

                        nCameraCount = dll.LucamNumCameras();
                        if (nCameraCount > 0)
                            break;

                        if (Math.Abs(DateTime.Now.Subtract(tStart).TotalSeconds) >= 120)//Camera 리셋 타임 오버
                        {
                            bReset = true;
                            PrintCameraLog(string.Format("@@@@@@@@@@@@@@@@@@@@@@@ Camera Reset Time Over @@@@@@@@@@@@@@@@@@@@@@@", m_nCameraTimeLapseReset));
                            break;
                        }
                    }
                    //xml에서 설정시간 읽어서 동작하도록 변경
                    if (m_CameraResetSleep <= 0)
                        m_CameraResetSleep = 1000;

                    Thread.Sleep(m_CameraResetSleep);
                }

                result = CameraResetResult.FAILED;
                // For a software reset this is the count read on entry; for a power-cycle it is
                // the last count polled.
                if (nCameraCount > 0)
                {
                    PrintCameraLog(string.Format("@@@@@@@@@@@@@@@@@@@@@@@ Camera Reset Init @@@@@@@@@@@@@@@@@@@@@@@"));

                    CameraInit(0);
                    // OK only when the camera reports both initialised and playing.
                    result = (m_Camera.m_bInit && m_Camera.m_bPlay) ? CameraResetResult.OK : CameraResetResult.FAILED;

                    if (result == CameraResetResult.OK)
                    {
                        PrintCameraLog(string.Format("@@@@@@@@@@@@@@@@@@@@@@@ Camera Reset Init OK @@@@@@@@@@@@@@@@@@@@@@@"));

                        if (ModeChange)
                            ChangePreviewMode(m_PreviewMode, true);

                        // The preview gate is reopened only on success; on failure it stays closed
                        // until another reset or a call such as SetCameraPlay opens it.
                        m_bCameraPreview = true;
                    }
                    else
                    {
                        PrintCameraLog(string.Format("@@@@@@@@@@@@@@@@@@@@@@@ Camera Reset Init Fail @@@@@@@@@@@@@@@@@@@@@@@"));
                    }
                }
                else
                {
                    PrintCameraLog(string.Format("@@@@@@@@@@@@@@@@@@@@@@@ Camera Reset Count Fail @@@@@@@@@@@@@@@@@@@@@@@"));
                }
            }
            catch
            {
                result = CameraResetResult.FAILED;
            }
            finally
            {
                // Runs whether the reset succeeded, failed or threw, so a failed reset never
                // leaves the guard or the frame paths blocked.
                m_bCameraReset = false;
                m_bWndProcStart = true;
                PrintCameraLog("@@@@@@@@@@@@@@@@@@@@@@@ CameraReset Out @@@@@@@@@@@@@@@@@@@@@@@");
            }

            return result;
        }

        /// <summary>
        /// 카메라 Init
        /// </summary>
        /// <param name="nCameraIndex"></param>
        public void CameraInit(int nCameraIndex)
        {
            // Creating and starting the camera happens on the UI thread, which owns the preview
            // panel.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    CameraInit(nCameraIndex);
                }));
                return;
            }

            // The camera object is built once and kept across resets. It gets the preview panel
            // handle plus logging and status callbacks.
            if (m_Camera == null)
                m_Camera = new CAMERA(this, GetCameraPannelHandle(), new Global.DELEGATE { PrintLog = PrintLog, CameraStatusCheck = CameraStatusCheck });

            // Re-register CameraPreview as the frame callback each time, replacing any earlier
            // delegate.
            m_Camera.m_CameraPreview = null;
            m_Camera.m_CameraPreview = new CAMERA.DelegateCameraPreview(CameraPreview);
            // Init

            m_Camera.CameraInit(1);
            // Play
            m_Camera.CameraPlay();
        }

        /// <summary>
        /// Show the Camera Frame
        /// </summary>
        private void CameraPreviewThread(object objects)
        {
            // Frames are dropped while the camera status check fails, while a reset runs
            // (m_bWndProcStart false) or during automatic port connection.
            if (!CameraStatusCheck() || !m_bWndProcStart || m_bAutoComportConnect)
                return;

            // Only one frame is processed at a time; a frame arriving while another is in work is
            // discarded.
            if (m_bCameraPreviewThread)
                return;

            try
            {
                m_bCameraPreviewThread = true;

                // This is the private copy made by CameraPreview(byte[]), so the steps below
                // change it in place.
                byte[] buffer = (byte[])objects;

                {
                    //NEW
                    double lLeftAvg = 0;
                    double lTopAvg = 0;

                    // Threshold mode runs when align mode is on or when Ctrl, Shift and Alt are
                    // all held.
                    if (m_bAlignMode || ModifierKeys == (Keys.Shift | Keys.Control | Keys.Alt))
                    {
                        double[] lpHistoGram = null;
                        byte[] bGrayImage = null;

                        {
                            //----- 그레이 이미지 변환 -----------------------------
                            dll.LucamImageFormat BitmapFormat = api.GetImageFormat(m_Camera.m_hLT365);
                            // The rectangle covers the whole sensor frame.
                            Lumenera.Geometry.Rectangle rt = new Lumenera.Geometry.Rectangle(0, 0, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height);

                            //Bitmap Buffer 반전제거하여 GrayImage로 변환
                            api.GetImageIntensity(m_Camera.m_hLT365, buffer, BitmapFormat, rt);
                            // Builds a one-byte-per-pixel gray image (width × height bytes) and
                            // its histogram from the intensity data.
                            ClassFunctions.GetGrayImageWithHisto(buffer, out bGrayImage, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, out lpHistoGram);
                        }

                        byte[] m_btThresHoldImage = null;
                        {
                            // The threshold is taken from the histogram, giving a black-and-white
                            // image of the same packed size.
                            ClassFunctions.ApplyThreshold(bGrayImage, out m_btThresHoldImage, lpHistoGram, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height);
                        }

                        double nCount = 0;

                        int idx = 0;

                        for (int i = 0; i < CAMERA.CameraResolution.Height; ++i)
                        {
                            for (int j = 0; j < CAMERA.CameraResolution.Width; ++j)
                            {
                                // The source is 24-bit with 3 bytes per pixel and rows
                                // CameraStride bytes apart, while the threshold image is packed at
                                // Width bytes per row. For example, row 2 column 5 is byte 2 ×
                                // CameraStride + 15 in the frame and byte 2 × Width + 5 in the
                                // threshold image.
                                idx = i * CAMERA.CameraStride + j * 3;   //24비트 이미지에서 포인터를 사용하여 값 보정

                                // Writing the same value to all three colour bytes makes the
                                // preview show the black-and-white image.
                                buffer[idx] = buffer[idx + 1] = buffer[idx + 2] = m_btThresHoldImage[i * CAMERA.CameraResolution.Width + j];

                                if (m_btThresHoldImage[i * CAMERA.CameraResolution.Width + j] == 255)
                                {
                                    lLeftAvg += j;
                                    lTopAvg += i;

                                    nCount += 1;
                                }
                            }
                        }

                        // Centre of the white pixels: for white pixels at (column, row) (10,4),
                        // (20,4) and (30,7), the sums 60 and 15 divided by 3 give (20,5).
                        lLeftAvg = lLeftAvg / nCount;
                        lTopAvg = lTopAvg / nCount;

                        m_ImageCheckPoint = new Point((int)lLeftAvg, (int)lTopAvg);
                    }
                    else
                    {
                        // Outside align mode the frame is optionally recoloured for its channel
                        // and then redrawn for the dPhase setting.
                        if (m_PreviewMode != Global.CHANNEL.BRIGHT && m_bChannelColor)
                        {
                            ClassFunctions.SetChannelImage(ref buffer, new Size(CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height), m_PreviewMode, true);
                        }
                        if (m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE != (int)OPTIONACTION.OPTION_OFF) //dPhase mode확인해서 다른 화면 띄우기
                        {
                            ClassFunctions.GetDPhaseImageDraw(ref buffer, CAMERA.CameraResolution, m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE, m_PreviewMode);
                        }
                    }

                    // While the plate calibration window is open, it receives the processed frame
                    // and the main preview is skipped for that frame.
                    if (m_PlateCalibrationHandle != IntPtr.Zero)
                    {
                        FormPlateCalibration callibration = (FormPlateCalibration)Control.FromHandle(m_PlateCalibrationHandle);
                        if (callibration != null)
                        {
                            callibration.CameraPreview(buffer);
                        }
                        buffer = null;

                        m_bCameraPreviewThread = false;
                        return;
                    }

                    // The same applies to the overlap calibration window, checked after plate
                    // calibration.
                    if (m_OverlapCalibrationHandle != IntPtr.Zero)
                    {
                        FormOverlapCalibration callibration = (FormOverlapCalibration)Control.FromHandle(m_OverlapCalibrationHandle);
                        if (callibration != null)
                        {
                            callibration.CameraPreview(buffer);
                        }
                        buffer = null;

                        m_bCameraPreviewThread = false;
                        return;
                    }

                    Bitmap bitmap = null;
                    Size szResolution = Size.Empty;

                    //Zoom
                    if (m_PreviewInfo.ZoomLevel != 1.0)
                    {
                        byte[] DivImage = new byte[buffer.Length];

                        int CutWidth = m_PreviewInfo.Width;
                        int CutHeight = m_PreviewInfo.Height;

                        Point Org = new Point(m_PreviewInfo.X, m_PreviewInfo.Y);

                        ClassFunctions.GetSubBitmap(buffer, Org.X, Org.Y,
                                                        CAMERA.CameraStride,
                                                        ref CutWidth, ref CutHeight, out DivImage);

                        szResolution = new Size(CutWidth, CutHeight);
                        ClassFunctions.BytesToBitmapFor24bppRgb(DivImage, szResolution, out bitmap);
                    }
                    else
                    {
                        // Without zoom the whole frame becomes the bitmap at full sensor
                        // resolution.
                        szResolution = CAMERA.CameraResolution;
                        ClassFunctions.BytesToBitmapFor24bppRgb(buffer, szResolution, out bitmap);
                    }

                    buffer = null;

                    if (bitmap != null)
                    {
                        // The colour lookup table is built on the first frame and reused after
                        // that.
                        if (lutData == null)
                        {
                            lutData = ClassFunctions.CreateLutData();
                        }

                        if (m_bPseudoColor)
                        {
                            // The pseudo-colour output replaces bitmap; the earlier bitmap
                            // is disposed here.
                            using (Bitmap original = bitmap)
                            using (Bitmap clone = (Bitmap)original.Clone())
                            using (IplImage ipl = BitmapConverter.ToIplImage(clone))
                            using (IplImage ipl_pseuCol = new IplImage(ipl.Size, BitDepth.U8, 3))
                            {
                                ClassFunctions.ConvertToPseudoColor(ipl, ipl_pseuCol, lutData, m_PreviewMode);
                                // The pseudo-colour pixels are copied out of native memory into a
                                // managed array and turned into a new bitmap of the same size.
                                byte[] pixels = new byte[ipl_pseuCol.ImageSize];
                                System.Runtime.InteropServices.Marshal.Copy(ipl_pseuCol.ImageData, pixels, 0, ipl_pseuCol.ImageSize);
                                ClassFunctions.BytesToBitmapFor24bppRgb(pixels, szResolution, out bitmap);
                            }
                        }

                        //JuLIStage 에서 Camera화면을 바로 띄워줌.
                        if (m_ViewMode != Global.VIEWMODE.SYSTEM) //SYSTEM 상황에선 Camera Preview를 그리지 않는다.
                            CameraPreview(bitmap);

                        // The bitmap is disposed after drawing, so CameraPreview(Bitmap) must copy
                        // anything it needs to keep.
                        if (bitmap != null)
                        {
                            bitmap.Dispose();
                            bitmap = null;
                        }
                    }
                }

                m_bCameraPreviewThread = false;
            }
            catch { }
            finally
            {
                // Cleared in finally too, so an exception swallowed above cannot leave later
                // frames blocked.
                m_bCameraPreviewThread = false;
            }
        }

        /// <summary>
        /// Returns false when the gate is closed, in TIMELAPSE, DATA or SYSTEM view, or for a null
        /// buffer. Otherwise it returns true, even when the frame is dropped because a worker is
        /// busy.
        /// </summary>
        public bool CameraPreview(byte[] buffer)
        {
            if (!m_bCameraPreview)
                return false;

            if (m_ViewMode == Global.VIEWMODE.TIMELAPSE || m_ViewMode == Global.VIEWMODE.DATA || m_ViewMode == Global.VIEWMODE.SYSTEM)
                return false;

            if (buffer == null)
                return false;

            try
            {
                if (!m_bCameraPreviewThread)
                {
                    // The worker edits its array in place, so it gets its own copy and never the
                    // caller's buffer.
                    byte[] copy_buffer = new byte[buffer.Length];
                    Array.Copy(buffer, copy_buffer, buffer.Length);

                    ThreadPool.QueueUserWorkItem(new WaitCallback(CameraPreviewThread), copy_buffer);
                }
            }
            catch (Exception) { }

            return true;
        }
    }
}

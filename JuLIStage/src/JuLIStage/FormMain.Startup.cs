/*
 * Keeps the main form in step with its hardware and its settings. A per-device ScratchMode value
 * in the current user's registry is read into m_bScratchModeEnable, written by activation and
 * shown through the wound-mode controls. Captions are loaded from the language pack. On USB
 * device-change messages the form counts cameras and looks for its serial port, then reconnects on
 * thread-pool workers. The UI-thread handler and the workers share m_bCameraDeviceChangeApply and
 * m_bAutoComportConnect, so one reconnect is not started while another runs. Activation must write
 * the registry first, then AutoRegCheck reloads the flag, then CheckActivation applies it to the
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using STATLibrary;
using Lumenera.USB;
using Microsoft.Win32;
using OpenCvSharp;

using Microsoft.DirectX.AudioVideoPlayback;
using System.Collections.Generic;

namespace JuLIStage
{
	public partial class FormMain : Form
	{
        /// <summary>
        /// Loads m_bScratchModeEnable from the registry subkey for the connected device. It creates
        /// the root key and the per-device key when they are missing. A missing value is seeded as
        /// 0 and gives false. A stored 1 gives true, and any other integer gives false. If there is
        /// no device serial, the flag is left as it was.
        /// </summary>
        public void AutoRegCheck()
        {
            // Any exception is swallowed, for example the (int) cast failing on a non-integer
            // value. The flag then keeps its previous value, and keys opened before the failure
            // are not closed.
            try
            {
                RegistryKey reg = Registry.CurrentUser.OpenSubKey("Software\\MuviCyte", true);
                if (reg == null) reg = Registry.CurrentUser.CreateSubKey("Software\\MuviCyte");
                if (m_Serial != null && m_Serial.m_DeviceSerial != null)
                {
                    // Trim('\0') removes NUL padding from the serial so the subkey name matches
                    // the device. The same trimmed name is used by ActivationProcess, so both
                    // methods read and write the same key.
                    RegistryKey regPath = Registry.CurrentUser.OpenSubKey("Software\\MuviCyte\\" + m_Serial.m_DeviceSerial.Trim('\0'), true);
                    if (regPath == null) regPath = Registry.CurrentUser.CreateSubKey("Software\\MuviCyte\\" + m_Serial.m_DeviceSerial.Trim('\0'));
                    object objValue = regPath.GetValue("ScratchMode");
                    if (objValue == null)
                    {
                        m_bScratchModeEnable = false;
                        regPath.SetValue("ScratchMode", 0);
                    }
                    else
                    {
                        // The value is unboxed as int, so it has to be stored as a DWORD. SetValue
                        // with an int argument stores one, as both writers here do.
                        if ((int)objValue == 1) m_bScratchModeEnable = true;
                        else m_bScratchModeEnable = false;
                    }
                    regPath.Close();
                }
                reg.Close();
            }
            catch { }
        }

        /// <summary>
        /// Switches the scratch-mode feature on or off for the connected device and then refreshes
        /// the UI. When activating, the dongle must report exactly one matching master entry. With
        /// none or with more than one, the method returns before the registry is touched. When
        /// deactivating, the dongle steps are skipped and ScratchMode is simply written as 0.
        /// </summary>
        private void ActivationProcess(int nSeries, string key, bool bActivate = true)
        {
            RegistryKey reg;
            ////////////////////////////////////////////////////////////////////////
            // Add by FormMain (activation file write).
            // =========================================================
            if (bActivate)
            {
                // The master list is refreshed here, so the Count check below reflects the dongles
                // present right now.
                m_Dongle.CheckDevice();
                if (m_Dongle.MasterList.Count == 0)
                {
                   return;
                }
                // This checks each master for series nSeries. Only a list with exactly one code
                // lets activation go ahead, so it is never ambiguous which code to use.
                List<string> masterlist = m_Dongle.CheckAllMasterStatus(nSeries, bActivate);
                if (masterlist.Count == 0)
                {
                    return;
                }
                if (masterlist.Count > 1)
                {
                    return;
                }
                string code = masterlist[0];
                // The third argument is !bActivate, which is always false in this branch because
                // the branch runs only when bActivate is true.
                m_Dongle.Activation(code, nSeries, !bActivate);
            }
            reg = Registry.CurrentUser.OpenSubKey("Software\\MuviCyte", true);
            if (reg == null) reg = Registry.CurrentUser.CreateSubKey("Software\\MuviCyte");
            if (m_Serial != null && m_Serial.m_DeviceSerial != null)
            {
                RegistryKey regPath = Registry.CurrentUser.OpenSubKey("Software\\MuviCyte\\" + m_Serial.m_DeviceSerial.Trim('\0'), true);
                if (regPath == null) regPath = Registry.CurrentUser.CreateSubKey("Software\\MuviCyte\\" + m_Serial.m_DeviceSerial.Trim('\0'));
                object data = regPath.GetValue("ScratchMode");
                // Writes 1 or 0 as a DWORD, which is the form AutoRegCheck's (int) cast expects.
                regPath.SetValue("ScratchMode", bActivate ? 1 : 0);
                regPath.Close();
            }
            reg.Close();

            // The order matters. AutoRegCheck reloads the flag that was just written,
            // CheckActivation then shows or hides the wound controls from that flag, and finally
            // any subscriber is told that the status changed.
            AutoRegCheck();
            CheckActivation(true);
            m_Delegate.AlertActivationStatus?.Invoke();
            // =========================================================
            // End
            ////////////////////////////////////////////////////////////////////////
        }
        /// <summary>
        /// Applies the activation flag and the camera state to the mode buttons and the wound
        /// controls. Calls from other threads are re-sent to the UI thread. Nothing happens until
        /// m_bWndProcStart is set. The mode-button logic runs only when the view is not DEFAULT,
        /// OPTION or TIMELAPSE.
        /// </summary>
        private void CheckActivation(bool bSubControl)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { CheckActivation(bSubControl); }));
                return;
            }
            if (m_bWndProcStart)
            {
                ////////////////////////////////////////////////////////////////////////
                // Add by FormMain (activation apply).
                // =========================================================
                ////////////////////////////////////////////////////////////////////////
                // Add by FormMain (activation apply).
                // =========================================================
                if (m_ViewMode != Global.VIEWMODE.DEFAULT && m_ViewMode != Global.VIEWMODE.OPTION && m_ViewMode != Global.VIEWMODE.TIMELAPSE)
                {
                    // bCameraOn is true when there is no camera object or the camera is not
                    // initialised. The branches below use that to force DATA mode and to disable
                    // the Preview and Option buttons.
                    bool bCameraOn = ((m_Camera == null) || (m_Camera.m_bInit == false)) ? true : false;
                    if (bCameraOn && m_ViewMode != Global.VIEWMODE.DATA)
                    {
                        // The old mode is saved before ChangeMainMode runs, so the data tab is
                        // opened only when the view was not already DATA.
                        Global.VIEWMODE oldMode = m_ViewMode;
                        this.ChangeMainMode(Global.VIEWMODE.DATA, false);
                        if (oldMode != Global.VIEWMODE.DATA)
                        {
                            this.ShowDataTab();
                        }
                    }
                    // A locked button is unlocked only when an initialised camera exists. Without
                    // one it stays locked and is also disabled by the next lines.
                    if (btnPreviewMode.m_bLock && bCameraOn == false)
                    {
                        this.btnPreviewMode.SetImageLock(false);
                    }
                    if (btnOptionMode.m_bLock && bCameraOn == false)
                    {
                        this.btnOptionMode.SetImageLock(false);
                    }
                    // Preview and Option are enabled exactly when an initialised camera exists.
                    btnPreviewMode.SetImageEnable(bCameraOn == false ? true : false);
                    btnOptionMode.SetImageEnable(bCameraOn == false ? true : false);

                    m_Delegate.AlertActivationStatus?.Invoke();
                }
                // =========================================================
                // End
                ////////////////////////////////////////////////////////////////////////
                lblWoundMode.Visible = m_bScratchModeEnable;
                // The wound-mode label and the calibration checkbox follow the flag in every view
                // mode, as long as startup has finished.
                chkWoundCalibration.Visible = m_bScratchModeEnable;
                // =========================================================
                // End
                ////////////////////////////////////////////////////////////////////////
            }
        }

        /// <summary>
        /// Returns the flag last loaded by AutoRegCheck. The result is the same for any series
        /// number passed in.
        /// </summary>
        public bool ActivationStatus(int nSeries)
        {
            return m_bScratchModeEnable;
        }

        /// <summary>
        /// Replaces each control's text with the caption for its language-pack key. Several
        /// controls share one key, such as the four contrast labels and the four brightness labels.
        /// btnLoadMap2 always gets the fixed text "N" and so does not change with the language.
        /// </summary>
        private void ApplyLanguagePack()
        {
            label12.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_OVERLAY); // overay

            label8.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_CONTRAST);
            label9.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_CONTRAST);
            label10.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_CONTRAST);
            label11.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_CONTRAST);
            label4.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_BRIGHTNESS);
            label5.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_BRIGHTNESS);
            label6.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_BRIGHTNESS);
            label7.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_BRIGHTNESS);

            label13.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_TYPE);
            lblSlideCChip.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_CCHIP);
            lblSlideGlass.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_SLIDEGLASS);
            lblFlask75.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_FLASK075);
            lblFlask25.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_FLASK025);
            lblDish100.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_DISH100);
            lblDish60.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_DISH060);
            lblDish35.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_DISH035);
            lblPlate384.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_WELL384);
            lblPlate96.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_WELL096);
            lblPlate48.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_WELL048);
            lblPlate24.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_WELL024);
            lblPlate12.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_WELL012);
            lblPlate6.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL_WELL006);

            label33.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_AF);
            label32.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MAP_RANGE);
            label31.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL);
            label46.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_STITCHI_MATRIX);
            label45.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_INDEX);
            label54.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CYCLE);
            label53.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_INTERVAL);
            label52.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_TOTALTIME);
            label51.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_IMAGEFORMAT);
            label49.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MODE_REALMOVIE);
            label47.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MODE_STITCHMODE);
            label41.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_SELECT);
            label39.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_PROJECT_TITLE);
            label22.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_RECORD_SPEEDH);
            label21.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_RECORD_SPEEDL);
            label20.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_RECORD_RUNNINGTIME);
            label19.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_ENCODINGFPS);
            label18.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_RECORD_TIME);
            label17.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_RECORD_MODE);
            label62.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_STITCHI_SEPERATECHANNEL);
            btnStitchWholeWell.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_STITCH_HOLEWELL);
            label56.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER);
            lblZStackRange.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_NOFIMAGE);
            lblZStackDapth.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_ZSTACK_DEPTH);
            label40.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_AF_EXTENDEDRANGE);
            label42.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_ALLCYCLE);
            label16.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_AF_CUSTOMSET);
            label15.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_ALLCHANNEL);
            label14.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_ALLPOSITION);
            lblManualFocus.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MANUALFOCUS);
            lblAutoFocus.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_AF);
            lblZStack.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_ZSTACK);
            label26.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_DAPI);
            label25.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_RFP);
            label24.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_GFP);
            label23.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_BRIGHT);
            label38.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_DPHASE);
            label37.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_LED);
            label36.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_BRIGHTNESS);
            label35.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAMERA_EXPOSURE);

            lblTimeStamp.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_TIMESTAMP);
            lblScaleBar.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_SCALEBAR);
            label55.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_STAGE);
            lblPsedoColor.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_PSEUDOCOLOR);
            label57.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_POSITION_LIST);

            btnPlateCalibration.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CALIBRATION);
            btnOverlapCalibration.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CALIBRATION);
            btnMapModeCancel.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLOSE);
            btnMakeMap.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MAP_MAKE);
            chkDAPIMap.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_DAPI);
            chkBrightMap.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_BRIGHT);
            chkGFPMap.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_GFP);
            chkRFPMap.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_RFP);
            btnSetToAllPosition.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_SETALLPOSITION);
            btnSetToPosition.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_SETPOSITION);
            btnLabelList.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_ANNOTATION_LIST);
            btnGuideLine.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_GUIDELINE);
            btnLabelDelete.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_DELETE);
            btnLabelSave.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_SAVE);
            btnLabelLoad.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LOAD);
            btnLabelAdd.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_ADD);
            btnGotoLabel.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_GOTO);
            btnAFOffset.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_SET);
            btnTimelapseStart.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_PROJECT_START);
            btnTimelapseCancel.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CANCEL);
            btnOptionPng.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_IMAGEFORMAT_PNG);
            btnOptionBmp.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_IMAGEFORMAT_BMP);
            btnOptionTiff2.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_IMAGEFORMAT_TIFF_8BIT);
            btnOptionTiff.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_IMAGEFORMAT_TIFF_16BIT);
            btnOptionJpeg.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_IMAGEFORMAT_JPEG);
            btnLoadOptioParameter.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_PROJECT_PROTOCOL);

            chkOptionGFP.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_GFP);
            chkOptionRFP.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_RFP);
            chkOptionDAPI.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_DAPI);
            chkOptionBright.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_BRIGHT);

            btnCapture.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CAPTURE);
            btnRecordMode.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_RECORD);
            btnOverRay.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_OVERLAY);
            btnWoundCalibration.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_WOUND_CALIBRATION);
            btnMergeSave.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_SAVE);
            chkBright.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_BRIGHT);
            chkDAPI.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_DAPI);
            chkGFP.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_GFP);
            chkRFP.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CHANNEL_RFP);
            btnAF.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_AF);
            btnFocusInfo.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_FOCUS_INFO);
            btnAFManualSet.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_FOCUS_SET);
            btnAFMemory.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_AF_SET);

            btnLoadMap2.Text = "N";
            btnLoadMap.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MAP_LOAD);
            btnMapHoleWell.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MAP_HOLEWELL);
            btnMakeMapLoad.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MAP_MAKE);
            btnMapMode.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MAP_MODE);
            btnVesselType.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_VESSEL);
            btnAllWellSelect.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_POSITION_ALLSELECT);
            btnAddPoint.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_POSITION_ADD);
            btnPointUndo.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_POSITION_UNDO);
            btnDefaultAdd.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_DEFAULT);
            btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);

            btnOverRayDefault.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_DEFAULT);

            btnMultiSelect.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_MULTISELECT);

            label63.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_SAVE_PROTOCOL);

            ////////////////////////////////////////////////////////////////////////
            // Add by FormMain (2019/10/07).
            // =========================================================
            btnPlateOk.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLOSE);
            // =========================================================
            // End
            ////////////////////////////////////////////////////////////////////////
        }
        /// <summary>
        /// The base handler runs first, so normal message processing is kept. Device-change
        /// messages are handled only after startup has set m_bWndProcStart and only while no admin
        /// window handle is open.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == Global.Win32.WM_DEVICECHANGE && m_bWndProcStart && m_AdminSystemHandle == IntPtr.Zero)
            {
                OnDeviceChange(ref m);
            }
        }
        /// <summary>
        /// Reacts to a device-tree change. It does nothing while m_bDeviceChangeContinue is set,
        /// while a firmware download is running in the system settings form, or while a reconnect
        /// is already in progress. With a working camera and serial port it checks whether both are
        /// still attached. If either is missing, a full reconnect is started on a worker. Without a
        /// working camera or port it runs AutoComportConnect directly on a worker.
        /// </summary>
        private void OnDeviceChange(ref Message msg)
        {
            if (m_bDeviceChangeContinue) return;
            // The message is copied so its WParam can be cast and compared. Only
            // DBT_DEVNODES_CHANGED is acted on, and other device-change events fall through to
            // KeyPreview.
            Message msgTemp = msg;
            if ((int)msgTemp.WParam == Global.Win32.DBT_DEVNODES_CHANGED)
            {
                // The counter tags each event so related log lines can be matched, for example
                // "[3] ...".
                m_nOnDeviceChange++;
                if (m_SystemHandle != IntPtr.Zero)
                {
                    // Control.FromHandle can return null when the window has closed, so the
                    // firmware check runs only while the form still exists.
                    FormSystemSetting frmSystem = (FormSystemSetting)Control.FromHandle(m_SystemHandle);
                    if (frmSystem != null)
                    {
                        if (frmSystem.m_bFirmwareDownload) return;
                    }
                }
                // Either flag means a reconnect worker is already running, so this event is only
                // logged and a second reconnect is not queued.
                if (m_bAutoComportConnect || m_bCameraDeviceChangeApply)
                {
                    m_Log.PrintDeviceChangeLog(this, m_softwarepath, string.Format("@@@@@@ OnDeviceChange already running" , m_nOnDeviceChange));
                }
                else if ((m_Camera != null && m_Camera.m_bInit == true) && m_Serial!=null && m_Serial.m_SerialPort != null)
                {
                    // This counts the cameras currently attached through the camera SDK and
                    // compares the saved port name with the ports that exist now.
                    int nCameraCount = Lumenera.USB.dll.LucamNumCameras();
                    List<string> portlist = System.IO.Ports.SerialPort.GetPortNames().ToList();

                    bool bComportExist = portlist.Contains(m_Serial.PortName);

                    if (nCameraCount == 0)
                    {
                        PrintCameraLog(string.Format("[{0}] connecting the camera is not ready.", m_nOnDeviceChange));
                    }
                    if(bComportExist == false)
                    {
                        PrintCameraLog(string.Format("[{0}] connecting the serial is not ready.", m_nOnDeviceChange));
                    }
                    // If both the camera and the port are still present, the change came from some
                    // other device and nothing is reset.
                    if (bComportExist == true && nCameraCount > 0)
                    {
                        PrintCameraLog(string.Format("[{0}] the device is already ok", m_nOnDeviceChange));
                        KeyPreview = true;
                        return;
                    }
                    // The reconnect runs on a thread-pool thread so the message loop stays free to
                    // show progress. In timelapse mode the timelapse progress dialog is used;
                    // otherwise the standard progress message is shown.
                    System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(CameraDeviceChangeApply), null);
                    if (m_ProgressTimelapseHandle != IntPtr.Zero)
                    {
                        ShowDialogProgress();
                    }
                    else
                    {
                        ShowProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS10), false, false, false, false, false, 0, 0, false);
                    }
                }
                else
                {
                    m_Log.PrintDeviceChangeLog(this, m_softwarepath, string.Format("@@@@@@ OnDeviceChange do not find camera {0}", m_nOnDeviceChange));
                    if (m_ProgressTimelapseHandle != IntPtr.Zero)
                    {
                        m_Log.PrintDeviceChangeLog(this, m_softwarepath, string.Format("@@@@@@ OnDeviceChange TIMELAPSEMODE {0}", m_nOnDeviceChange));
                        // The boolean state passed to AutoComportConnect is false in timelapse
                        // mode and true otherwise. Only the non-timelapse path first changes the
                        // view to PREVIEW, unless it is DEFAULT, and shows the init panel.
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(AutoComportConnect), false);
                    }
                    else
                    {
                        if (m_ViewMode != Global.VIEWMODE.DEFAULT) this.ChangeMainMode(Global.VIEWMODE.PREVIEW, false);
                        this.InitPanControl(true);
                        m_Log.PrintDeviceChangeLog(this, m_softwarepath, string.Format("@@@@@@ OnDeviceChange PREVIEWMODE {0}", m_nOnDeviceChange));
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(AutoComportConnect), true);
                    }
                }
            }
            // KeyPreview is set on every path through the method except the early returns for the
            // continue flag and the firmware download.
            KeyPreview = true;
        }
        /// <summary>
        /// Worker that re-establishes the camera and serial connection after a device change.
        /// m_bCameraDeviceChangeApply is set for the whole run and cleared on both exit paths,
        /// which keeps OnDeviceChange from queueing a duplicate. If the serial port is gone, the
        /// worker stops the timelapse or falls back to the data view and raises an alert. Otherwise
        /// it waits for the stage to report Z initialised, then reconnects through
        /// AutoComportConnect.
        /// </summary>
        private void CameraDeviceChangeApply(object param)
        {
            m_bCameraDeviceChangeApply = true;
            PrintCameraLog(string.Format("[{0}] camera is connected.", m_nOnDeviceChange));
            // Waits one second before querying, and in timelapse mode another second. A running
            // timelapse is paused through the delegate unless the user has chosen to continue.
            System.Threading.Thread.Sleep(1000);
            if (m_bTimelapseThread == true)
            {
                System.Threading.Thread.Sleep(1000);
                if (m_bTimelapseThreadUserContinue == false)
                {
                    PrintLog(string.Format("CameraDeviceChangeApply TIMELAPSE MODE --> Set Pause"));
                    m_Delegate.ChangeTimelapseThreadStatus?.Invoke(true);
                }
            }
            int nCameraCount = Lumenera.USB.dll.LucamNumCameras();
            if (m_Camera != null)
            {
                // The camera is released in every case. The argument tells CameraUnInit whether
                // any camera is attached right now.
                m_Camera.CameraUnInit(((nCameraCount > 0) ? true : false));
            }

            List<string> portlist = System.IO.Ports.SerialPort.GetPortNames().ToList();
            bool bComportExist = portlist.Contains(m_Serial.PortName);
            // Without the serial port nothing can be reconnected. The progress message is hidden,
            // and the run either stops the timelapse (only if its progress form still exists) or
            // switches to the data view.
            if (bComportExist == false)
            {
                HideProgressMessage(false, DialogResult.OK);
                PrintLog(string.Format("@@@@@@ COMPORT CHECK FAIL."));
                m_Log.PrintDeviceChangeLog(this, m_softwarepath, string.Format("@@@@@@ COMPORT CHECK FAIL. {0}", m_nOnDeviceChange));
                if (m_ProgressTimelapseHandle != IntPtr.Zero)
                {
                    FormProgressForTimelapse frm = (FormProgressForTimelapse)Control.FromHandle(m_ProgressTimelapseHandle);
                    if (frm != null)
                    {
                        HideProgress(false);
                        PrintLog(string.Format("CameraDeviceChangeApply TIMELAPSE MODE --> Set Stop"));
                        this.StopTimeLapse(false, true);
                    }
                }
                else
                {
                    Global.VIEWMODE oldMode = m_ViewMode;
                    this.ChangeMainMode(Global.VIEWMODE.DATA, false);
                    if (oldMode != Global.VIEWMODE.DATA)
                    {
                        this.ShowDataTab();
                    }
                }

                // Waits for the data window handle to become non-zero, polling every 100 ms for up
                // to 120 s, so the alert is shown after the data view has opened.
                DateTime dtWaitTime = System.DateTime.Now;
                while (m_DataHandle == IntPtr.Zero)
                {
                    System.Threading.Thread.Sleep(100);
                    if (Math.Abs(System.DateTime.Now.Subtract(dtWaitTime).TotalSeconds) > 120)
                    {
                        break;
                    }
                }
                ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAMERA_CONNECT_ALERT1), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                m_bCameraDeviceChangeApply = false;
                return;
            }
            PrintLog(string.Format("@@@@@@ COMPORT CHECK OK."));
            m_Log.PrintDeviceChangeLog(this, m_softwarepath, string.Format("@@@@@@ COMPORT CHECK OK. {0}", m_nOnDeviceChange));

			////////////////////////////////////////////////////////////////////////
			// Add by FormMain (device state check).
			// =========================================================
			m_Serial.InitializeCheckRequest();
			// Asks the stage for its initialisation state and polls once a second for up to 30 s.
			// When a response has arrived but Z is not yet initialised, the worker waits a further
			// 5 s and asks again. The time limit is checked only after each one-second sleep, so a
			// 5 s back-off can carry the total a few seconds past 30.
			DateTime startTime = System.DateTime.Now;
			while (true)
			{
				System.Threading.Thread.Sleep(1000);

				if (Math.Abs(System.DateTime.Now.Subtract(startTime).TotalSeconds) >= 30) {
					break;
				}

				if (m_Serial.m_ResponseStatus.m_bInitializeCheckResponse == true) {
					if (m_StageInitialStatus.bInitZ == true) {
						break;
					}
					System.Threading.Thread.Sleep(5000);
					m_Serial.InitializeCheckRequest();
				}
			}
			// If no stage-move response has been recorded, a stop is sent and given 500 ms before
			// reconnecting.
			if (!m_Serial.m_ResponseStatus.m_bStageMoveReponse)
			{
				m_Serial.StageMoveStopRequest();
				System.Threading.Thread.Sleep(500);
			}
			// =========================================================
			// End
			////////////////////////////////////////////////////////////////////////

            if (m_bTimelapseThread == false)
            {
                HideProgressMessage(false, DialogResult.OK);
                InitPanControl(true);
            }

            AutoComportConnect(false);
            if (m_bTimelapseThread == false)
            {
                InitPanControl(false);
            }
            // Cleared last, so a device change during the reconnect is treated as already running.
            m_bCameraDeviceChangeApply = false;
        }

        /// <summary>
        /// Checks stage initialisation and returns -1, 1 or 2. It returns -1 when no response
        /// arrives within 3 s, polled every 100 ms. It returns 1 when the first response already
        /// reports everything initialised. Otherwise it asks again every 10 s for up to 120 s,
        /// which is about twelve polls. It returns 2 if everything becomes initialised in that time
        /// and -1 if not.
        /// </summary>
        private int CheckStageInitialization()
        {
            int nWaitForSeconds = 3;
            m_Serial.InitializeCheckRequest();
            DateTime dt = System.DateTime.Now;
            do
            {
                System.Threading.Thread.Sleep(100);
                TimeSpan ts = System.DateTime.Now.Subtract(dt);
                if (Math.Abs(ts.TotalSeconds) >= nWaitForSeconds)
                {
                    m_Log.PrintDeviceChangeLog(this, m_softwarepath, string.Format("@@@@@@ Device Initialize Check Fail."));
                    PrintLog(string.Format("@@@@@@ Device Initialize Check Fail."));
                    return -1;
                }
            } while (m_Serial.m_ResponseStatus.m_bInitializeCheckResponse == false);
            // m_StageInitialStatus is replaced by StageInitialStatus whenever a response byte
            // arrives, so this reads the state from the latest response.
            if (m_StageInitialStatus.bInitAll == false)
            {
                nWaitForSeconds = 120;
                m_Serial.InitializeCheckRequest();
                dt = System.DateTime.Now;
                do
                {
                    System.Threading.Thread.Sleep(10000);
                    if (m_Serial.m_ResponseStatus.m_bInitializeCheckResponse == true)
					{
						if (m_StageInitialStatus.bInitAll == true)
						{
							break;
						}
						// The request is sent again only after a response has come in without
						// everything initialised. If no response arrives, the loop just keeps
						// waiting until the time limit.
						m_Serial.InitializeCheckRequest();
                    }
                    TimeSpan ts = System.DateTime.Now.Subtract(dt);
                    if (Math.Abs(ts.TotalSeconds) >= nWaitForSeconds)
                    {
                        break;
                    }
                } while (true);
                if (m_StageInitialStatus.bInitAll == false)
                {
                    m_Log.PrintDeviceChangeLog(this, m_softwarepath, string.Format("@@@@@@ Device Initialize Check Fail."));
                    PrintLog(string.Format("@@@@@@ Device Initialize Check Fail."));
                    return -1;
                }
            }
            else
            {
                return 1;
            }
            return 2;
        }
        /// <summary>
        /// Called when the serial connection fails. It moves to the UI thread and then, under the
        /// same conditions as OnDeviceChange, queues CameraDeviceChangeApply and shows progress. It
        /// goes on only when m_bDeviceChangeContinue is clear and both m_bAutoComportConnect and
        /// m_bCameraDeviceChangeApply are set; in every other case it logs and returns.
        /// </summary>
        private void SerialConnectionFail()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { SerialConnectionFail(); }));
                return;
            }
            ////////////////////////////////////////////////////////////////////////
            // Add by FormMain (apply connection fail in camera device change).
            // =========================================================
            PrintLog(string.Format("@@@@@@ called SerialConnectionFail."));
            if (m_bDeviceChangeContinue)
            {
                PrintLog(string.Format("@@@@@@ called SerialConnectionFail: already device change enter"));
                return;
            }
            if (m_bAutoComportConnect == false || m_bCameraDeviceChangeApply == false)
            {
                PrintLog(string.Format("@@@@@@ called SerialConnectionFail: already device change enter"));
                return;
            }
            // The same presence test as OnDeviceChange. If the port exists, the serial object and
            // its port are set and at least one camera is attached, nothing is reset.
            int nCameraCount = Lumenera.USB.dll.LucamNumCameras();
            List<string> portlist = System.IO.Ports.SerialPort.GetPortNames().ToList();
            bool bComportExist = portlist.Contains(m_Serial.PortName);
            if (bComportExist == false)
            {
                PrintCameraLog(string.Format("SerialConnectionFail: connecting the serial is failed."));
            }
            else
            {
                PrintCameraLog(string.Format("SerialConnectionFail: connecting the serial is successed."));
            }
            if(bComportExist == true && m_Serial != null && m_Serial.m_SerialPort != null && nCameraCount > 0)
            {
                PrintCameraLog(string.Format("SerialConnectionFail: the camera is already ok."));
                return;
            }
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(CameraDeviceChangeApply), null);
            if (m_ProgressTimelapseHandle != IntPtr.Zero)
            {
                ShowDialogProgress();
            }
            else
            {
                ShowProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS10), false, false, false, false, false, 0, 0, false);
            }
        }

        /// <summary>
        /// Stores the decoded status byte that the polling loops read for bInitZ and bInitAll. The
        /// byte is logged as two hex digits; a byte of 5 prints as "05".
        /// </summary>
        private void StageInitialStatus(byte status)
        {
            m_StageInitialStatus = new STAGEINITIALSTATUS(status);
            PrintLog(string.Format("@@@@@@ Device Initialize Response(AVR CPU Reset) {0:X2}", status));
        }

        private void SetFirmwareVersion(string no)
        {
            FirmwareVersion = no;
        }

        private void SetSerialNo(string no)
        {
        }
        /// <summary>
        /// Switches the form between the small centred init panel and the full 1920x1080 layout,
        /// moving to the UI thread first. For the panel, the form becomes 506x356 at ((1920-506)/2,
        /// (1080-356)/2), which is (707, 362), and the panel fills it. Hiding the panel resizes the
        /// form to 1920x1080 at the origin.
        /// </summary>
        public void InitPanControl(bool bVisible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { InitPanControl(bVisible); }));
                return;
            }
            if (bVisible == false)
            {
                panInit.Visible = bVisible;
                // The form is refreshed after the panel is hidden and before it is enlarged.
                this.Refresh();
                Size = new System.Drawing.Size(1920, 1080);
                Location = new Point(0, 0);
                return;
            }
            Size = new System.Drawing.Size(506, 356);
            panInit.Size = new System.Drawing.Size(506, 356);
            Location = new Point((1920 - panInit.Size.Width) / 2, (1080 - panInit.Size.Height) / 2);
            panInit.Location = new Point(0, 0);
            panInit.BringToFront();
            panInit.Visible = bVisible;
        }
        /// <summary>
        /// Heavy initialisation runs on the background worker so the form stays responsive.
        /// RunWorkerAsync throws if the worker is already busy, so it must be started only once
        /// here.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            InitbackgroundWorker.RunWorkerAsync();
            PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS04));
        }
        /// <summary>
        /// Shows or hides the mouse cursor on the UI thread. Cursor.Show and Cursor.Hide change a
        /// display counter, so calls must be balanced. Two hides need two shows before the cursor
        /// appears again.
        /// </summary>
        private void MouseCursorVisible(bool bVisible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { MouseCursorVisible(bVisible); }));
                return;
            }
            if (bVisible)
            {
                Cursor.Show();
            }
            else
            {
                Cursor.Hide();
            }
        }
    }
}

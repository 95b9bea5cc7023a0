/*
 * Runs the program's start-up sequence on a BackgroundWorker: InitbackgroundWorker_DoWork calls
 * InitializeThread, which prepares working folders, prunes old logs, checks the runtime config
 * file and DirectX, wires serial callbacks into a new SERIAL object, loads or rebuilds the plate
 * and system XML settings, connects the serial port and reads per-device counters.
 * InitbackgroundWorker_RunWorkerCompleted then shows the cursor, raises the camera-reset alarm if
 * needed and starts the clock thread. Form fields such as m_SystemXml, m_Serial, m_PlateInfo, the
 * reset counters and m_CameraErrorSystemAlarm carry state from the worker into the completion
 * handler, which only runs after DoWork has returned. CreateDeviceInfo, CreateDeviceUVInfo and
 * LoadDeviceUVInfo read or write device records keyed by m_Serial.m_DeviceSerial, so they need the
 * serial connection made first.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace JuLIStage
{
    public partial class FormMain : Form
    {
        /// /////////////////////////////////////////////////////////////////////
        /// InitializeHardware()

        private void InitbackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The whole start-up runs on the worker thread; InitializeThread does not use its
            // argument, so null is passed.
            InitializeThread(null);
        }

        /// <summary>
        /// Raised after DoWork ends, so every field InitializeThread set, including the reset
        /// totals read from DEVICEINFO.XML, is in place when the checks below run.
        /// </summary>
        private void InitbackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Raises the cursor's display count so the pointer can be seen once start-up work is
            // over.
            Cursor.Show();

            // Total camera resets for this device against the system alarm threshold; with a
            // threshold of 200, 150 hardware plus 60 software resets gives 210 and shows the
            // alert, while exactly 200 does not.
            if(m_TotalHWReset + m_TotalSWReset > m_CameraErrorSystemAlarm)
            {
                // Cancel ends the application; any other answer, OK or Abort, keeps it running and
                // raises the threshold.
                if(ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_CAMERA_CONNECT_ALERT2), false, true, true, false, false, false, false, "OK", "Cancel", "Abort") == DialogResult.Cancel)
                {
                    Application.Exit();
                }
                else
                {
                    // Raising the limit by 200 means the alert comes back only after another 200
                    // resets; e.g. 200 becomes 400, so a total of 210 no longer triggers it on the
                    // next start.
                    m_CameraErrorSystemAlarm += 200;    // Setting file alert integer number.

                    // Written to the system file so the raised limit survives a restart.
                    m_SystemXml.SetSystemCameraErrorSystemAlert(m_CameraErrorSystemAlarm);
                }
            }

            // Skipped when m_bDisplayCurrentTimeThread is already true, so a second clock thread
            // is not queued.
            if(!m_bDisplayCurrentTimeThread)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(DisplayCurrentTimeThread), null);
            }
        }

        /// <summary>
        /// Runs every start-up step in a fixed order: folders and log pruning first, then the
        /// config and DirectX checks that may end the program, then serial delegate wiring,
        /// settings files, folder creation, the serial connection, and finally the device files
        /// that need the connected device's serial number.
        /// </summary>
        private void InitializeThread(Object objects)
        {
            PrintLog("InitializeThread In");
            Thread.Sleep(1000);

            //폴더가 없으면 생성
            ClassFunctions.CreateDirectory(m_softwarepath + "\\SYSTEM");

            ClassFunctions.CreateDirectory(m_softwarepath + "\\CAMERALOG");

            ClassFunctions.CreateDirectory(m_softwarepath + "\\LOG");

            ClassFunctions.CreateDirectory(m_softwarepath + "\\OPTIONPARAM");

            ClassFunctions.CreateDirectory(m_softwarepath + "\\RECORD");

            // MAP is deleted with all its contents on every start and then made again empty, so
            // nothing under it survives a restart; the vessel-specific subfolder is added near the
            // end of this method.
            if (Directory.Exists(m_softwarepath + "\\MAP"))
                Directory.Delete(m_softwarepath + "\\MAP", true);

            ClassFunctions.CreateDirectory(m_softwarepath + "\\MAP");

            //Stage 프로그램이 중복 실행 되었을 경우 메시지 처리
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName ).Length  > 1)
            {
                // Reached when more than one process shares this executable's name; the cursor is
                // made visible so the user can answer, and only an OK answer ends the application,
                // otherwise start-up goes on.
                MouseCursorVisible(true);
                if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_STAGE_ALREADYRUNNING)) == DialogResult.OK)
                    Application.Exit();
            }

            PrintLog("InitializeThread step1");
            
            //Initializing software version check
            string appconfigpath = m_softwarepath + "\\" + Properties.Resources.app_config;
            // When the runtime config file beside the program is missing, it is written with a
            // startup section enabling the legacy activation policy for the v4.0 runtime, and the
            // program restarts itself, because a .NET config file is only read when the process
            // starts.
            if (!File.Exists(appconfigpath))
            {
                if (!File.Exists(appconfigpath))
                {
                    string strtext = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + Environment.NewLine + "<configuration><startup useLegacyV2RuntimeActivationPolicy=\"true\"><supportedRuntime version=\"v4.0\"/></startup></configuration>";

                    // FileMode.CreateNew throws if the file already exists at the moment of
                    // creation rather than overwriting it.
                    using (FileStream filestream = new FileStream(appconfigpath, FileMode.CreateNew))
                    {
                        // Encoding.UTF8.GetBytes emits no byte-order mark, and the bytes match the
                        // utf-8 encoding named in the XML header.
                        Byte[] text = Encoding.UTF8.GetBytes(strtext);
                        filestream.Write(text, 0, text.Length);
                        filestream.Close();
                    }
                }

                MouseCursorVisible(true);
                // Tells the user this run cannot continue before the new process is launched.
                ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL01));
                Thread.Sleep(1000);

                // Starts the program named by the software_path resource and exits; the return
                // stops the rest of the start-up in this process.
                Process.Start(m_softwarepath + "\\" + Properties.Resources.software_path);
                Application.Exit();
                return;
            }

            //Stage LOG : 3 months ago LOG delete
            DirectoryInfo info = new DirectoryInfo(m_softwarepath + "\\CAMERALOG");
            PrintLog("InitializeThread step2");
            // One timestamp is taken before the loops so every file and folder is measured against
            // the same moment.
            DateTime dt = DateTime.Now;
            foreach (FileInfo fileInfo in info.GetFiles())
            {
                // TimeSpan.Days counts whole days only, so an item 90 days and 23 hours old is
                // kept and deletion starts at 91 full days.
                TimeSpan timespan = dt.Subtract(fileInfo.CreationTime);
                if (timespan.Days > 90)            //3개월 LOG삭제
                    fileInfo.Delete();
            }

            // Subfolders go by the same rule, judged on the folder's own creation time, and are
            // removed recursively with everything inside.
            foreach (DirectoryInfo directoryInfo in info.GetDirectories())
            {
                TimeSpan timespan = dt.Subtract(directoryInfo.CreationTime);
                if (timespan.Days > 90)            //3개월 LOG삭제
                    directoryInfo.Delete(true);
            }


            // The LOG folder is pruned with the same 90-day rule and a fresh timestamp.
            info = new DirectoryInfo(m_softwarepath + "\\LOG");
            PrintLog("InitializeThread step2_1");
            dt = DateTime.Now;
            foreach (FileInfo fileInfo in info.GetFiles())
            {
                TimeSpan timespan = dt.Subtract(fileInfo.CreationTime);
                if (timespan.Days > 90)            //3개월 LOG삭제
                    fileInfo.Delete();
            }

            foreach (DirectoryInfo directoryInfo in info.GetDirectories())
            {
                TimeSpan timespan = dt.Subtract(directoryInfo.CreationTime);
                if (timespan.Days > 90)            //3개월 LOG삭제
                    directoryInfo.Delete(true);
            }


            //Initializing Message Server
            PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS10));
            // Marks the start of a run in the log with the current date and time.
            PrintLog("########################################################");
            PrintLog("MuviCyte Initialize : " + DateTime.Now.ToString());
            
            //Direct X Setup
            if (!ClassFunctions.CheckDirectxFileExist())
            {
                // Internet connect.
                bool bInternetConnect = ClassFunctions.CheckForInternetConnection();

                // Reached when CheckDirectxFileExist reports false; with an internet connection
                // the user may run dxwebsetup.exe from the software folder and close the form,
                // while without a connection or without the installer an INIT_FAIL02 alert is
                // shown and start-up goes on.
                MouseCursorVisible(true);
                if (bInternetConnect)
                {
                    if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INSTALL_DIRECTX), false, true, true, false, false, false, false, "OK", "Cancel", "Abort") == DialogResult.OK)
                    {
                        string strdxinstallpath = m_softwarepath + "\\dxwebsetup.exe";
                        if (File.Exists(strdxinstallpath))
                        {
                            // The installer is a separate process, so it keeps running after this
                            // form closes.
                            Process.Start(strdxinstallpath);

                            // Software exit.
                            if(InvokeRequired)
                            {
                                // Close has to run on the form's UI thread; from the worker it is
                                // marshalled with Invoke, which waits until the form has handled
                                // it.
                                Invoke(new MethodInvoker(() => 
                                {
                                    Close();
                                }));
                            }
                            else
                            {
                                Close();
                            }
                        }
                        else
                        {
                            ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL02));
                        }
                    }
                }
                else
                {
                    //direct x file is not exist and connect to internet is fail.
                    //message to manager.
                    ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL02));
                }
            }

            PrintLog("InitializeThread step3");

            // A new SERIAL object gets its delegate table wired to this form's handlers before
            // AutoComportConnect opens any port further down, so stage, temperature, error,
            // firmware and serial-number callbacks have a target as soon as data arrives.
            m_Serial = new SERIAL();
            m_Serial.m_Delegate = new Global.DELEGATE();
            m_Serial.m_Delegate.ReadStageZeroPoint = new Global.DELEGATE.DelegateReadStageZeroPoint(ReadStageZeroPoint);
            m_Serial.m_Delegate.CheckStagePosition = new Global.DELEGATE.DelegateCheckStagePosition(CheckStagePosition);
            m_Serial.m_Delegate.StagePulseComplete = new Global.DELEGATE.DelegateStagePulseComplete(StagePulseComplete);
            m_Serial.m_Delegate.StageMoveError = new Global.DELEGATE.DelegateStageMoveError(StageMoveError);
            m_Serial.m_Delegate.DeviceReadTemp = new Global.DELEGATE.DelegateDeviceReadTemp(DeviceReadTemp);
            m_Serial.m_Delegate.HeatingReadTemp = new Global.DELEGATE.DelegateHeatingReadTemp(HeatingReadTemp);
            m_Serial.m_Delegate.HeatingReadyStatus = new Global.DELEGATE.DelegateHeatingReadyStatus(HeatingReadyStatus);
            m_Serial.m_Delegate.HeatingReadVersion = new Global.DELEGATE.DelegateHeatingReadVersion(HeatingReadVersion);
            // The error, log and camera-test callbacks all share the DelegateSerialLog type but go
            // to three different handlers.
            m_Serial.m_Delegate.SerialError = new Global.DELEGATE.DelegateSerialLog(OccurSerialError);
            m_Serial.m_Delegate.SerialLog = new Global.DELEGATE.DelegateSerialLog(OccurSerialLog);
            m_Serial.m_Delegate.CameraTestLog = new Global.DELEGATE.DelegateSerialLog(PrintCameraTestLog);
            m_Serial.m_Delegate.ConnectionFail = new Global.DELEGATE.DelegateConnectionFail(SerialConnectionFail);
            m_Serial.m_Delegate.StageInitialStatus = new Global.DELEGATE.DelegateStageInitialStatus(StageInitialStatus);
            m_Serial.m_Delegate.SetFirmwareVersion = new Global.DELEGATE.DelegateSetFirmwareVersion(SetFirmwareVersion);
            m_Serial.m_Delegate.ReadSerialNo = new Global.DELEGATE.DelegateReadSerialNo(SetSerialNo);
            m_Serial.m_Delegate.OccurFilterError = new Global.DELEGATE.DelegateOccurFilterError(OccurFilterError);
            m_Serial.m_Delegate.OccurLimitSensorError = new Global.DELEGATE.DelegateOccurLimitSensorError(OccurLimitSensorError);
            m_Serial.m_Delegate.TimelapsePauseCheck = new Global.DELEGATE.DelegateTimelapsePauseCheck(TimelapsePauseCheck);
            m_Serial.m_Delegate.GetMotorProfile = new Global.DELEGATE.DelegateGetMotorProfile(GetMotorProfile);

            //Setting resolution
            m_MagnificationInfo = new VIEWRESOLUTIONBYMAGNIFICATION(m_cameraType, m_ScaleX04, m_ScaleX10, m_ScaleX20);

            //Open Setting file
            m_SystemXml = new ClassXml(m_softwarepath + "\\SYSTEMINFO.XML");
            // Only the ClassXml wrappers are made here; each file's existence is checked below
            // before it is read.
            m_PlateXml = new ClassXml(m_softwarepath + "\\PLATEINFO.XML");
            m_DeviceXml = new ClassXml(m_softwarepath + "\\DEVICEINFO.XML");
            m_DeviceUVXml = new ClassXml(m_softwarepath + "\\DEVICEUVINFO.XML");

            //Basis definition
            m_StageInitPoint = new Point(3404, -148943);
            // These defaults apply when no system file is read; LoadSystemInfo below overwrites
            // them through its out parameters.
            m_bZAxisMerory = true;
            m_bVersionCheck = true;
            // WELL6 is the vessel type unless the system file supplies another.
            Global.VESSELTYPE vesselType = Global.VESSELTYPE.WELL6;

            PrintLog("InitializeThread step6");

            //스캔정보
            if ((byte)m_MagnificationInfo.Magnification == 0)
                m_ScanInfo = new SCANINFO(m_StitchMove0x04, m_StitchOverLap0x04, CAMERA.CameraResolution, m_MagnificationInfo.ScaleX04);
            else if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X10)
                m_ScanInfo = new SCANINFO(m_StitchMove0x10, m_StitchOverLap0x10, CAMERA.CameraResolution, m_MagnificationInfo.ScaleX10);
            else if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
                m_ScanInfo = new SCANINFO(m_StitchMove0x20, m_StitchOverLap0x20, CAMERA.CameraResolution, m_MagnificationInfo.ScaleX20);

            //플레이트 정보
            if (!File.Exists(m_PlateXml.XmlPath))
            {
                // With no plate file, one default PLATEINFO is added to m_PlateInfo and written to
                // a newly created file.
                PrintLog("InitializeThread step6_1");
                m_PlateXml.PlateFileCreate();
                m_PlateInfo.Add(new PLATEINFO());
                m_PlateXml.AddPlateInfo(m_PlateInfo);
                PrintLog("InitializeThread step6_2");
            }
            else
            {
                PrintLog("InitializeThread step6_3");
                //open plate info file version
                string fileversion =  m_PlateXml.PlateFileVersionRead();
                // A file with no version, or a version below 1.05, is deleted and rebuilt with one
                // default plate; e.g. "1.04" is rebuilt and "1.05" is kept.
                if (fileversion == null || float.Parse("1.05") > float.Parse(fileversion))
                {
                    PrintLog("InitializeThread step6_4");
                    File.Delete(m_PlateXml.XmlPath);
                    Thread.Sleep(100);
                    m_PlateXml.PlateFileCreate();
                    m_PlateInfo.Add(new PLATEINFO());
                    m_PlateXml.AddPlateInfo(m_PlateInfo);
                    PrintLog("InitializeThread step6_5");
                }

                // Runs for a kept file and a rebuilt one alike, so m_PlateInfo reflects the file;
                // m_PlateInfo[0] is read further down, so the list needs at least one entry by
                // then.
                m_PlateXml.LoadPlateInfo(ref m_PlateInfo);
            }

            //Preview Panel Size Set
            int previewPanelW = 1190;
            // This panel size is passed to every PREVIEWVESSELINFO built below.
            int previewPanelH = 952;

            // Set before the system file is read, so these values are what a new or rebuilt file
            // stores; a successful load replaces them.
            m_CameraErrorAlarm = 50;
            m_CameraErrorSystemAlarm = 200;
            m_CameraResetSleep = 3000;
            m_bInitPositionUse = true;
            m_bDisplayTime = true;

            //Mannual Setting
            PrintLog("InitializeThread step4");
            
            // The system file is handled three ways: missing, it is created from defaults; version
            // below 1.09, old values are loaded, the file is recreated and they are written back;
            // otherwise it is loaded, and on a failed load it is deleted and rebuilt with built-in
            // scales and zero point.
            if (!File.Exists(m_SystemXml.XmlPath))
            {
                // This PREVIEWVESSELINFO is built only to supply the vessel type stored in the new
                // file; the final one is built after all settings are resolved.
                m_PreviewVesselInfo = new PREVIEWVESSELINFO(m_PlateInfo[0], m_StageInitPoint, CAMERA.CameraResolution, new Size(previewPanelW, previewPanelH),
                                                            m_PreviewWellSize, m_PreviewPlateSize, vesselType);
                PrintLog("InitializeThread step4_1");
                m_SystemXml.SystemFileCreate();
                m_SystemXml.SetSystemSetting(m_MagnificationInfo.Magnification, m_PreviewVesselInfo.m_VesselInfo.VesselType);
                m_SystemXml.SetSystemZeroPoint(m_StageInitPoint);
                // COM3 is the port name stored in a newly created file.
                m_ComName = "COM3";
                m_SystemXml.SetSystemVersionCheck(m_bVersionCheck);
                m_SystemXml.SetSystemMouseType(m_bMouseControlInverse);
                m_SystemXml.SetSystemComName(m_ComName);
                m_SystemXml.SetSystemScale(m_ScaleX04, m_ScaleX10, m_ScaleX20);
                m_SystemXml.AddCameraValue(m_CameraSetInfo);
                m_SystemXml.SetSystemMotorProfile(m_MotionValue);
                m_SystemXml.SetSystemMatchingParam(m_ImageMatchParam);
                m_SystemXml.SetSystemDatapath(m_databasepath);
                m_SystemXml.SetSystemCameraErrorAlert(m_CameraErrorAlarm);
                m_SystemXml.SetSystemCameraErrorSystemAlert(m_CameraErrorSystemAlarm);
                m_SystemXml.SetSystemCameraResetSleep(m_CameraResetSleep);
                m_SystemXml.SetSystemDisplayTime(m_bDisplayTime);
                m_SystemXml.SetSystemZaxisMemory(m_bZAxisMerory);
                PrintLog("InitializeThread step4_2");
            }
            else
            {
                PrintLog("InitializeThread step4_3");
                //open system info file version
                string fileversion = m_SystemXml.SystemFileVersionRead();
                // A null version skips this branch and goes to the normal load; e.g. "1.08" is
                // migrated while "1.09" is loaded as it is.
                if (fileversion != null && float.Parse("1.09") > float.Parse(fileversion))
                {
                    PrintLog("InitializeThread step4_4");
                    Global.MAGNIFICATION mag = Global.MAGNIFICATION.X4;
                    string tempcomname = "COM3";

                    if (fileversion != null)
                    {
                        string[] strnones;
                        m_SystemXml.LoadSystemInfo(out m_CameraSetInfo, out m_databasepath, out m_StageInitPoint, out m_ScaleX04, out m_ScaleX10, out m_ScaleX20
                            , out m_MotionValue, out m_ImageMatchParam, out mag, out vesselType, out tempcomname, out m_bZAxisMerory
                            , out m_bMouseControlInverse, out m_bVersionCheck, out m_bInitPositionUse, out m_CameraErrorAlarm, out m_CameraErrorSystemAlarm
                            , out m_UVAlertTime, out m_UVRunningTime, out m_CameraResetSleep, out m_HeatingWatingTime, out m_HeatingWatingTime2, out m_bDisplayTime, out strnones
                            );
                    }

                    // The old file's values now sit in fields and locals, so the file can be
                    // deleted and rewritten in the current layout by the setters below.
                    m_MagnificationInfo.Magnification = mag;
                    File.Delete(m_SystemXml.XmlPath);
                    Thread.Sleep(100);
                    m_SystemXml.SystemFileCreate();
                    m_PreviewVesselInfo = new PREVIEWVESSELINFO(m_PlateInfo[0], m_StageInitPoint, CAMERA.CameraResolution, new Size(previewPanelW, previewPanelH),
                                                                m_PreviewWellSize, m_PreviewPlateSize, vesselType);
                    m_SystemXml.SetSystemSetting(m_MagnificationInfo.Magnification, m_PreviewVesselInfo.m_VesselInfo.VesselType);
                    m_SystemXml.SetSystemZeroPoint(m_StageInitPoint);
                    m_ComName = tempcomname;
                    // An old file without a port name falls back to COM3.
                    if (tempcomname == null)
                    {
                        m_ComName = "COM3";
                    }
                    m_SystemXml.SetSystemVersionCheck(m_bVersionCheck);
                    m_SystemXml.SetSystemMouseType(m_bMouseControlInverse);
                    m_SystemXml.SetSystemComName(m_ComName);
                    m_SystemXml.SetSystemScale(m_ScaleX04, m_ScaleX10, m_ScaleX20);
                    m_SystemXml.AddCameraValue(m_CameraSetInfo);
                    m_SystemXml.SetSystemMotorProfile(m_MotionValue);
                    m_SystemXml.SetSystemMatchingParam(m_ImageMatchParam);
                    m_SystemXml.SetSystemDatapath(m_databasepath);
                    m_SystemXml.SetSystemCameraErrorAlert(m_CameraErrorAlarm);
                    m_SystemXml.SetSystemCameraErrorSystemAlert(m_CameraErrorSystemAlarm);
                    m_SystemXml.SetSystemCameraResetSleep(m_CameraResetSleep);
                    m_SystemXml.SetSystemDisplayTime(m_bDisplayTime);
                    m_SystemXml.SetSystemZaxisMemory(m_bZAxisMerory);
                    PrintLog("InitializeThread step4_5");
                }
                else
                {
                    PrintLog("InitializeThread step4_6");
                    // X4 is the starting value handed to LoadSystemInfo's magnification out
                    // parameter.
                    Global.MAGNIFICATION mag = Global.MAGNIFICATION.X4;
                    string[] strnones; 
                    if (m_SystemXml.LoadSystemInfo(out m_CameraSetInfo, out m_databasepath, out m_StageInitPoint, out m_ScaleX04, out m_ScaleX10, out m_ScaleX20
                        , out m_MotionValue, out m_ImageMatchParam, out mag, out vesselType, out m_ComName, out m_bZAxisMerory
                        , out m_bMouseControlInverse, out m_bVersionCheck, out m_bInitPositionUse, out m_CameraErrorAlarm, out m_CameraErrorSystemAlarm
                        , out m_UVAlertTime, out m_UVRunningTime, out m_CameraResetSleep, out m_HeatingWatingTime, out m_HeatingWatingTime2, out m_bDisplayTime, out strnones
                        ))
                    {
                        // After a successful load the magnification info is rebuilt from the
                        // loaded scales, so each magnification's resolution matches the file, and
                        // then the loaded magnification is applied.
                        m_MagnificationInfo = new VIEWRESOLUTIONBYMAGNIFICATION(m_cameraType, m_ScaleX04, m_ScaleX10, m_ScaleX20);
                        m_MagnificationInfo.Magnification = mag;
                    }
                    else
                    {
                        // On a failed load the file is removed and rebuilt with fixed scale sizes
                        // and the same stage zero point used as the default above.
                        if (File.Exists(m_SystemXml.XmlPath))
                            File.Delete(m_SystemXml.XmlPath);

                        Thread.Sleep(100);

                        m_ScaleX04 = new Size(4370, 3250);
                        m_ScaleX10 = new Size(1718, 1297);
                        m_ScaleX20 = new Size(870, 660);

                        m_StageInitPoint = new Point(3404, -148943);

                        m_PreviewVesselInfo = new PREVIEWVESSELINFO(m_PlateInfo[0], m_StageInitPoint, CAMERA.CameraResolution, new Size(previewPanelW, previewPanelH),
                                                                    m_PreviewWellSize, m_PreviewPlateSize, vesselType);
                        PrintLog("InitializeThread step4_7");
                        m_SystemXml.SystemFileCreate();
                        m_SystemXml.SetSystemSetting(m_MagnificationInfo.Magnification, m_PreviewVesselInfo.m_VesselInfo.VesselType);
                        m_SystemXml.SetSystemZeroPoint(m_StageInitPoint);
                        m_ComName = "COM3";
                        m_SystemXml.SetSystemVersionCheck(m_bVersionCheck);
                        m_SystemXml.SetSystemMouseType(m_bMouseControlInverse);
                        m_SystemXml.SetSystemComName(m_ComName);
                        m_SystemXml.SetSystemScale(m_ScaleX04, m_ScaleX10, m_ScaleX20);
                        m_SystemXml.AddCameraValue(m_CameraSetInfo);
                        m_SystemXml.SetSystemMotorProfile(m_MotionValue);
                        m_SystemXml.SetSystemMatchingParam(m_ImageMatchParam);
                        m_SystemXml.SetSystemDatapath(m_databasepath);
                        m_SystemXml.SetSystemCameraErrorAlert(m_CameraErrorAlarm);
                        m_SystemXml.SetSystemCameraErrorSystemAlert(m_CameraErrorSystemAlarm);
                        m_SystemXml.SetSystemCameraResetSleep(m_CameraResetSleep);
                        m_SystemXml.SetSystemDisplayTime(m_bDisplayTime);
                        m_SystemXml.SetSystemZaxisMemory(m_bZAxisMerory);
                    }
                    PrintLog("InitializeThread step4_7");
                }
            }

            // Applies the display-time flag, which may have come from the file.
            DisplayCurrentTimeVisibleChange(m_bDisplayTime);

            //Create Folder
            PrintLog("InitializeThread step5");
            // A configured data path that does not exist falls back to the software folder; it is
            // not created.
            if (!Directory.Exists(m_databasepath))
                m_databasepath = m_softwarepath;
            
            ClassFunctions.CreateDirectory(m_softwarepath + "\\IMAGE");
            ClassFunctions.CreateDirectory(m_softwarepath + "\\SCAN");
            ClassFunctions.CreateDirectory(m_softwarepath + "\\TIMELAPSE");
            ClassFunctions.CreateDirectory(m_softwarepath + "\\LABEL");

            // The final preview vessel info below uses the resolved plate, zero point and vessel
            // type; the earlier instances only served to write settings.
            PrintLog("InitializeThread step6");
            //Setting default value
            m_PreviewVesselInfo = new PREVIEWVESSELINFO(m_PlateInfo[0], m_StageInitPoint, CAMERA.CameraResolution, new Size(previewPanelW, previewPanelH),
                                                        m_PreviewWellSize, m_PreviewPlateSize, vesselType);

            //Set point by vessel
            SetPointByVesselType(m_PreviewVesselInfo.m_VesselInfo.VesselType);
            // Both the preview and full-view vessel info start at point index 1 once points are
            // set for the vessel type.
            m_PreviewVesselInfo.m_VesselInfo.PointIndex = 1;
            m_PreviewVesselInfo.m_FullViewVesselInfo.PointIndex = 1;

            //Setting Snap image brightness default value
            m_SnapImageBrightness = new byte[] { 100, 100, 100, 100 };
            // Four contrast values, all zero, one for each entry of the brightness array above.
            m_SnapImageContrast = new double[4];

            //Autoconnecting
            m_bAutoComportConnect = true;
            PrintLog("InitializeThread step7");
            // Has to come after the delegate wiring; the device block below reads
            // m_Serial.m_DeviceSerial, and when it is still null the running time is set to -1 and
            // no device file is touched.
            AutoComportConnect(true);


            //Check Device Information file
            try
            {
                if(m_Serial.m_DeviceSerial != null)
                {
                    PrintLog("device running time set.");
                    if (!File.Exists(m_DeviceXml.XmlPath))
                    {
                        CreateDeviceInfo();
                    }
                    else
                    {
                        // GetDeviceRunningTime returns -1 when this device has no entry, which
                        // adds it with zero hours, and -2 when the file has to be rebuilt through
                        // CreateDeviceInfo; any other value is taken as the running time.
                        m_RunningTime = -1;
                        m_RunningTime = m_DeviceXml.GetDeviceRunningTime(m_Serial.m_DeviceSerial);

                        if (m_RunningTime == -1) //new
                        {
                            PrintLog("device running time read fail.");
                            m_DeviceXml.AddDevice(m_Serial.m_DeviceSerial);
                            m_RunningTime = 0;
                            m_DeviceXml.SetDeviceRunningTime(m_Serial.m_DeviceSerial, m_RunningTime);
                            PrintLog("device running time new set2.");
                        }
                        else if (m_RunningTime == -2)   //delete.
                        {
                            PrintLog("device running time read fail2.");
                            CreateDeviceInfo();
                        }
                        else
                        {
                            PrintLog("device running time read ok.");
                        }

                        // A non-zero return means the counters could not be read, so both are
                        // reset to zero and written back, with true selecting the hardware count
                        // and false the software count.
                        if( m_DeviceXml.GetDeviceCameraError(m_Serial.m_DeviceSerial, out m_TotalSWReset, out m_TotalHWReset) != 0)
                        {
                            PrintLog("device camera error load fail.");
                            m_TotalHWReset = 0;
                            m_TotalSWReset = 0;
                            m_DeviceXml.SetDeviceCameraError(m_Serial.m_DeviceSerial, m_TotalHWReset, true);
                            m_DeviceXml.SetDeviceCameraError(m_Serial.m_DeviceSerial, m_TotalSWReset, false);
                        }

                        // Serial reset counters follow the same rule as the camera counters above.
                        if( m_DeviceXml.GetDeviceSerialError(m_Serial.m_DeviceSerial, out m_SerialSWReset, out m_SerialHWReset) != 0)
                        {
                            PrintLog("device serial error load fail.");
                            m_SerialHWReset = 0;
                            m_SerialSWReset = 0;
                            m_DeviceXml.SetDeviceSerialError(m_Serial.m_DeviceSerial, m_SerialHWReset, true);
                            m_DeviceXml.SetDeviceSerialError(m_Serial.m_DeviceSerial, m_SerialSWReset, false);
                        }
                    }

                    PrintLog("device uv time load.");
                    // UV data is loaded only when a device serial number is known, since its
                    // records are keyed by it.
                    LoadDeviceUVInfo();
                }
                else
                {
                    PrintLog("device running time set fail / serial fail.");
                    m_RunningTime = -1;
                }
            }
            catch(Exception ex)
            {
                // Any exception in the device block is logged with its stack trace and start-up
                // goes on with the counters as they stood.
                PrintLog(string.Format("device serial load error: {0}", ex.StackTrace));
            }

            //Map load
            m_MapXml = new ClassXml(m_softwarepath + "\\MAP\\" + ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType) + "\\MAPINFO.XML");

            //폴더가 없으면 생성
            ClassFunctions.CreateDirectory(m_softwarepath + "\\MAP\\" + ClassXml.GetVesselStringByType(m_PreviewVesselInfo.m_VesselInfo.VesselType));

            // Auto reg check.
            AutoRegCheck();

            // Reached even when device data failed to load, because exceptions in that block are
            // caught above.
            PrintLog("stage initialize ok.");
        }

        //after initializing, because of checking serial no.
        public void CreateDeviceInfo()
        {
            // Resets the running time and all four reset counters to zero and writes them as a new
            // device file for the current serial number; InitializeThread uses it when
            // DEVICEINFO.XML is missing or reports -2.
            PrintLog("device info new set.");
            m_RunningTime = 0;
            m_TotalHWReset = 0;
            m_TotalSWReset = 0;
            m_SerialHWReset = 0;
            m_SerialSWReset = 0;

            // The file is created first so the counter setters below have a device entry to write
            // into.
            m_DeviceXml.DeviceFileCreate(m_Serial.m_DeviceSerial, m_RunningTime);
            m_DeviceXml.SetDeviceCameraError(m_Serial.m_DeviceSerial, m_TotalHWReset, true);
            m_DeviceXml.SetDeviceCameraError(m_Serial.m_DeviceSerial, m_TotalSWReset, false);

            m_DeviceXml.SetDeviceSerialError(m_Serial.m_DeviceSerial, m_SerialHWReset, true);
            m_DeviceXml.SetDeviceSerialError(m_Serial.m_DeviceSerial, m_SerialSWReset, false);
            PrintLog("device info new set ok.");
        }

        public void CreateDeviceUVInfo()
        {
            PrintLog("device uv info new set.");
            // The current time is stored as an OLE Automation date, a double counting days, and
            // the alarm starts switched on.
            m_UVSterilizationTime = DateTime.Now.ToOADate();
            m_bUVSterilizationAlarm = true;
            m_DeviceUVXml.DeviceUVFileCreate(m_Serial.m_DeviceSerial, m_UVSterilizationTime, m_bUVSterilizationAlarm);
            PrintLog("device uv info new set ok.");
        }

        /// <summary>
        /// This device's last UV sterilisation time and alarm choice, read from DEVICEUVINFO.XML; the
        /// file is made anew when it is missing or has no device section.
        /// </summary>
        public void LoadDeviceUVInfo()
        {
            // Because of the short-circuit ||, the read inside the condition runs only when the
            // file exists; when it returns anything but -2, m_UVSterilizationTime keeps the value
            // read and only the alarm flag is fetched.
            if (!File.Exists(m_DeviceUVXml.XmlPath) || (m_UVSterilizationTime = m_DeviceUVXml.GetUVSterilizationTime(m_Serial.m_DeviceSerial)) == -2)
                CreateDeviceUVInfo();
            else
                m_DeviceUVXml.GetUVSterilizationAlarm(m_Serial.m_DeviceSerial, out m_bUVSterilizationAlarm);
        }
    }
}

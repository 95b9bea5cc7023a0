/*
 * Runs the startup sequence that finds the stage controller on a serial port, checks its serial
 * number and firmware, waits for heating, homes the Z, X/Y and filter axes and then connects the
 * camera. Each hardware step sends a request through m_Serial and then polls a flag in
 * m_Serial.m_ResponseStatus in a sleep loop with its own timeout. The flags bPortConnect,
 * bStageZInitialize and bStageYInitialize record which stage failed and decide the closing branch.
 * That branch either shows the live view or falls back to the data view, or restarts the program.
 * UI updates go through helpers that marshal onto the form's thread with Invoke, and
 * m_bWndProcStart and m_bAutoComportConnect mark the whole run as in progress.
 */
using OpenCvSharp;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using JuLIStage.Properties;
using System.IO.Ports;
using System.Drawing;
using Lumenera.USB;
using System.Windows.Forms;
using System.Diagnostics;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        #region Function Area

        /// <summary>
        /// Connects and initializes the device. On success it leaves the stage homed, the camera
        /// connected and the main view set. On failure it shows an alert and either switches to the
        /// data view or restarts the software. The object argument must be a boxed bool that
        /// controls whether the heating alert dialog is shown; any other value throws on the cast.
        /// </summary>
        public void AutoComportConnect(object objects)
        {
            // Both flags are set for the length of the run, and each exit path puts them back to
            // true and false before returning.
            m_bWndProcStart = false;
            m_bAutoComportConnect = true;
            bool thumbnail = (bool)objects;
            PrintLog("AutoComportConnect In");

            // The Shift check below reads the key state after this 2 second pause, so Shift must
            // still be held at that moment to take the skip path.
            Thread.Sleep(2000);

            // Holding Shift skips heating, the thumbnail dialog, the stored Z point handling and
            // axis homing, the X/Y initial point reads and the plate move. The message label turns
            // red as a visible sign of this mode.
            bool bSkip = Control.ModifierKeys == System.Windows.Forms.Keys.Shift ? true : false;
            if (bSkip == true)
                lblMessage.ForeColor = Color.Red;


            PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS02));


            PrintLog("AutoComportConnect enter");

            // The running serial thread is stopped first so that StartSerialThread below can
            // reopen the port, whether it is the saved port or another one.
            if (m_Serial != null)
            {
                PrintLog("AutoComportConnect step1_1");
                m_Serial.StopSerialThread();
                PrintLog("AutoComportConnect step1_2");
            }

            // The camera count decides the argument to CameraUnInit. A connected camera is
            // released with true, and false is passed when none is found.
            int CamNum = dll.LucamNumCameras();
            if (m_Camera != null)
            {
                m_Camera.CameraUnInit(CamNum > 0 ? true : false);
            }


            PrintLog("serial port check, try to find stage");

            // bPortConnect is true while no stage has been identified, and false once
            // DeviceinformationCheck has returned OK on some port and baud rate.
            bool bPortConnect = true;


            string[] ports = SerialPort.GetPortNames();
            // Baud rates are tried in this order: 57600 first, then 9600.
            int[] Baud = { 57600, 9600 };

            PrintLog("AutoComportConnect step2_1");

            bPortConnect = true;

            // The saved port m_ComName is tried first, and only if the system currently lists it.
            // If it is missing, the full scan below runs.
            if (ports.Contains(m_ComName) == true)
            {

                foreach (int baudrate in Baud)
                {
                    PrintLog($"AutoComportConnect name {m_ComName} / baudrate {baudrate}");
                    {
                        // A port that fails to open leaves bPortConnect true, so the loop moves on
                        // to the next baud rate.
                        if (m_Serial.StartSerialThread(m_ComName, baudrate, false) == true)
                        {
                            // The port only counts as the stage if DeviceinformationCheck returns
                            // OK. CANCEL, NG or any other result keeps the search going.
                            bPortConnect = DeviceinformationCheck() == (int)Global.RETURN.OK ? false : true;

                            m_bSerialReadFail = false;
                            m_bSerialConnectFail = false;
                        }
                        if (bPortConnect == false)
                        {
                            // The working baud rate is recorded so later code knows how the stage
                            // was reached. m_ComName already holds the right port name.
                            m_BaudRate = baudrate;
                            PrintLog($"AutoComportConnect name {m_ComName} / baudrate {baudrate} connect ok!!!");
                            break;
                        }
                    }
                }
            }
            PrintLog("AutoComportConnect step3");
            // This fallback scan runs every listed port against both baud rates, in list order,
            // and stops at the first pair that identifies the stage.
            if (bPortConnect == true)
            {
                PrintLog("enter try routine.");

                if (m_Serial != null)
                    m_Serial.StopSerialThread();
                PrintLog("AutoComportConnect step3_2");
                foreach (string name in ports)
                {
                    // The inner break below only leaves the baud loop, so this check is what ends
                    // the port loop after a match.
                    if (bPortConnect == false)
                        break;
                    if (m_Serial != null)
                        m_Serial.StopSerialThread();

                    foreach (int baudrate in Baud)
                    {
                        if (m_Serial.StartSerialThread(name, baudrate, false) == true)
                        {

                            PrintLog($"[{name} / {baudrate}] connect success.");
                            // Each pair that opens is probed. A non-OK result logs that this port
                            // is not the stage and waits 150 ms before the next try.
                            bPortConnect = DeviceinformationCheck() == (int)Global.RETURN.OK ? false : true;
                            if (bPortConnect == true)
                            {
                                PrintLog($"This comport is not SelvaTo. [{name} / {baudrate}]");
                            }
                            else
                            {

                                PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS02));
                                m_ComName = name;
                                m_BaudRate = baudrate;
                                break;
                            }
                            Thread.Sleep(150);
                        }
                    }
                    Thread.Sleep(150);
                }
                PrintLog("AutoComportConnect step3_3");
                // After a match the identification runs once more on the chosen port, which
                // refreshes the serial number, firmware version and m_bAckProcess.
                if (bPortConnect == false)
                {
                    DeviceinformationCheck();
                }

                PrintLog("AutoComportConnect step3_4");
            }
            if (bPortConnect == false)
            {
                // m_Serial.Connected is set only once a stage has been identified. The failure
                // flags are cleared so that earlier read or connect errors do not carry over.
                m_Serial.Connected = true;

                m_bSerialReadFail = false;
                m_bSerialConnectFail = false;
            }

            PrintLog(m_bScratchModeEnable == true ? $"Scratch Mode key OK!!!" : $"Scratch Mode activation key Fail!!!");

            PrintLog("device find clear");

            PrintLog("AutoComportConnect step5");

            if (bPortConnect == false)
            {
                // The port name is taken from m_Serial.PortName, the port actually open, and saved
                // to the system settings for the next start.
                m_SystemXml.SetSystemComName(m_Serial.PortName);
            }


            PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS07));

            // bStageZInitialize becomes true when Z, X/Y or filter homing times out.
            // bStageYInitialize becomes true when the camera reset fails or no camera appears in
            // time.
            bool bStageYInitialize = false;
            bool bStageZInitialize = false;

            PrintLog("AutoComportConnect step7");
            if (bPortConnect == true)
            {
                PrintLog("serial connect fail");
            }
            else
            { // COMPORT 찾은경우
                PrintLog("try device initialize");

                CameraLedOff(false);

                DateTime dtStart = DateTime.Now;
                // The first initialize check asks the stage for its status and waits up to 20
                // seconds for m_bInitializeCheckResponse.
                m_Serial.InitializeCheckRequest();
                dtStart = DateTime.Now;
                do // wait 20sec
                {
                    Thread.Sleep(100);
                    DateTime dtNow = DateTime.Now;
                    TimeSpan tsLap = dtNow.Subtract(dtStart);
                    if (Math.Abs(tsLap.TotalSeconds) >= 20)
                        break;
                    if (m_Serial.m_ResponseStatus.m_bInitializeCheckResponse == true)
                    {
                        break;
                    }
                } while (true);

                // On timeout the hardware is treated as the old type, so every heating step below
                // is skipped.
                if (m_Serial.m_ResponseStatus.m_bInitializeCheckResponse == false)
                {
                    m_Serial.m_ResponseStatus.m_bNewHardware = false;
                    PrintLog($"InitializeCheckResponse Fail!!!!");

                }
                else
                {
                    // The hardware type comes from m_StageInitialStatus.bUseHeating. When it is
                    // true, the heating readiness steps run.
                    m_Serial.m_ResponseStatus.m_bNewHardware = m_StageInitialStatus.bUseHeating;
                    if (m_Serial.m_ResponseStatus.m_bNewHardware == true)
                    {
                        PrintLog($"InitializeCheckResponse new Hardware!!!!");

                    }
                    else
                    {
                        PrintLog($"InitializeCheckResponse old Hardware!!!!");
                    }
                }

                if (bSkip == true)
                {
                    PrintLog($"AutoComportConnect Skip1!!!!");
                }
                else
                {
                    if (m_Serial.m_ResponseStatus.m_bNewHardware == true)
                    {
                        PrintMessage("Check the state of each axis of equipment.");

                        // The ready flag is cleared before the request so that only a fresh reply
                        // can set it. The wait for m_bHeatingReadyResponse lasts up to 5 seconds.
                        m_Serial.m_ResponseStatus.m_bHeatingReady = false;


                        m_Serial.HeatingReadyStatusRequest();
                        dtStart = DateTime.Now;
                        do // wait 5sec
                        {
                            Thread.Sleep(10);
                            DateTime dtNow = DateTime.Now;
                            TimeSpan tsLap = dtNow.Subtract(dtStart);
                            if (Math.Abs(tsLap.TotalSeconds) >= 5)
                            {
                                break;
                            }
                            if (m_Serial.m_ResponseStatus.m_bHeatingReadyResponse == true)
                            {
                                break;
                            }
                        } while (true);
                        PrintMessage("Check the specific state of equipment : " + (m_Serial.m_ResponseStatus.m_bHeatingReady == true ? "ready!!!" : "Not ready!!!"));
                        // If heating is not ready, this loop waits up to m_HeatingWatingTime
                        // minutes for m_bHeatingReady. It shows a countdown and asks for status
                        // and temperature every 10 seconds.
                        if (m_Serial.m_ResponseStatus.m_bHeatingReady == false)
                        {
                            dtStart = DateTime.Now;
                            int nLastRequestSec = -1;
                            do
                            {
                                Thread.Sleep(10);
                                DateTime dtNow = DateTime.Now;
                                TimeSpan tsLap = dtNow.Subtract(dtStart);
                                if (Math.Abs(tsLap.TotalMinutes) >= m_HeatingWatingTime)
                                {
                                    break;
                                }

                                tsLap = dtNow.Subtract(dtStart);
                                int nLapSec = (int)Math.Abs(tsLap.TotalSeconds);
                                // The loop runs every 10 ms, so one second repeats many times.
                                // nLastRequestSec stops duplicate requests. For example, at
                                // elapsed seconds 0, 10, 20 and so on, one status request and one
                                // temperature request go out each time.
                                if (nLapSec % 10 == 0 && nLapSec != nLastRequestSec)
                                {
                                    nLastRequestSec = nLapSec;
                                    m_Serial.m_ResponseStatus.m_bHeatingReady = false;
                                    m_Serial.HeatingReadyStatusRequest();
                                    m_Serial.HeatingReadTempRequest();
                                }


                                tsLap = dtNow.Subtract(dtStart);
                                if ((int)Math.Abs(tsLap.TotalSeconds) > 0)
                                {
                                    // With m_HeatingWatingTime = 10 and 2 min 15 s elapsed, the
                                    // message reads 10 - 2 - 1 = 7 min and 60 - 15 = 45 sec
                                    // remaining.
                                    PrintMessage($"{m_HeatingWatingTime} Min" + GetCaption(ClassLanguagePack.KEY.DETAIL_HEATING_ALERT3)
                                        + string.Format(" (remaining time: {0} min {1} sec)", m_HeatingWatingTime - Math.Abs(dtNow.Subtract(dtStart).Minutes) - 1, 60 - Math.Abs(dtNow.Subtract(dtStart).Seconds)));
                                }

                                // Holding Ctrl and Shift together ends the wait at once. After the
                                // loop, the heating result is still judged from m_bHeatingReady.
                                if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
                                {
                                    m_Log.PrintLog(this, m_softwarepath, $"@@@@@@@@@@@@@@@ escape key break!!!");
                                    break;
                                }
                            } while (m_Serial.m_ResponseStatus.m_bHeatingReady == false);
                            if (m_Serial.m_ResponseStatus.m_bHeatingReady == false)
                            {
                                PrintLog("#### heating function failed. ####");
                            }
                            else
                            {
                                PrintLog("#### heating function success. ####");
                                // The heating version is requested only after heating has reported
                                // ready.
                                m_Serial.HeatingReadVersionRequest();
                            }
                        }
                    }

                    if (thumbnail == true)
                    {
                        // The dialog offers three results. OK goes straight on, Cancel shows a
                        // second alert and quits, and Abort waits m_HeatingWatingTime2 minutes
                        // before going on.
                        DialogResult ret = ShowAlertMessage(string.Format(GetCaption(ClassLanguagePack.KEY.DETAIL_HEATING_ALERT1), m_HeatingWatingTime2 / 60), false, true, true, true, true, true, true,
                            GetCaption(ClassLanguagePack.KEY.CAPTION_HEATING_ALERT3),//"Attention"
                            null,
                            string.Format(GetCaption(ClassLanguagePack.KEY.CAPTION_HEATING_ALERT1), m_HeatingWatingTime2 / 60)); //"Offwhile"

                        if (ret != DialogResult.OK)
                        {
                            if (ret == DialogResult.Cancel)
                            {
                                ShowAlertMessage(string.Format(GetCaption(ClassLanguagePack.KEY.DETAIL_HEATING_ALERT2), m_HeatingWatingTime2 / 60), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                                // Application.Exit does not stop this worker thread, so this
                                // method returns here.
                                Application.Exit();
                                // The flags are restored before returning, as on every exit path.
                                m_bWndProcStart = true;
                                m_bAutoComportConnect = false;
                                return;
                            }
                            else if (ret == DialogResult.Abort)
                            {
                                dtStart = DateTime.Now;
                                do
                                {
                                    Thread.Sleep(10);
                                    DateTime dtNow = DateTime.Now;
                                    TimeSpan tsLap = dtNow.Subtract(dtStart);
                                    // m_HeatingWatingTime2 is counted in minutes here, while the
                                    // messages divide it by 60 and show it as hours.
                                    if (Math.Abs(tsLap.TotalMinutes) >= m_HeatingWatingTime2)
                                    {
                                        break;
                                    }
                                    tsLap = dtNow.Subtract(dtStart);
                                    if ((int)Math.Abs(tsLap.TotalSeconds) >= 1)
                                    {
                                        // With m_HeatingWatingTime2 = 120 and 30 min 20 s elapsed,
                                        // the message reads 2 Hour, then 120 - 30 - 1 = 89 min and
                                        // 60 - 20 = 40 sec remaining. Ctrl+Shift ends this wait as
                                        // well.
                                        PrintMessage($"{m_HeatingWatingTime2 / 60} Hour" + GetCaption(ClassLanguagePack.KEY.DETAIL_HEATING_ALERT3)
                                            + string.Format(" (remaining time: {0} min {1} sec)", m_HeatingWatingTime2 - (int)(Math.Abs(dtNow.Subtract(dtStart).TotalMinutes)) - 1, 60 - Math.Abs(dtNow.Subtract(dtStart).Seconds)));
                                    }

                                    if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
                                    {
                                        m_Log.PrintLog(this, m_softwarepath, $"@@@@@@@@@@@@@@@ escape key break2!!!");
                                        break;
                                    }
                                } while (true);
                            }
                        }
                    }


                    PrintLog("try device initialize1 z axis!!!");
                    // Reads the Z initial point stored on the stage and waits up to 5 seconds for
                    // m_bResponseInitialPointZ.
                    m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.ZERO);

                    dtStart = DateTime.Now;
                    do
                    {
                        Thread.Sleep(10);
                        DateTime dtNow = DateTime.Now;
                        TimeSpan tsLap = dtNow.Subtract(dtStart);
                        if (Math.Abs(tsLap.TotalSeconds) >= 5)
                        {
                            break;
                        }
                        if (m_Serial.m_ResponseStatus.m_bResponseInitialPointZ == true)
                        {
                            break;
                        }
                    } while (true);

                    int nZ = -1;
                    // If there is no reply, or m_StageInitZ differs from INITZ, INITZ is written
                    // to the stage as the Z initial point and nZ stays -1. Otherwise the current Z
                    // is read so focus can be restored after homing.
                    if (m_Serial.m_ResponseStatus.m_bResponseInitialPointZ == false ||
                           m_StageInitZ != INITZ)
                    {
                        m_Serial.StageInitialPointRequest(SERIAL.STAGE.ZERO, INITZ);
                    }
                    else
                    {
                        bool bCheck = false;
                        // nZ is kept only when the position read succeeds. A failed read leaves it
                        // at -1, which turns off the later refocus.
                        PLATEPOINT ret = StagePositionRead(true, true, out bCheck);
                        if (bCheck == true)
                        {
                            nZ = ret.Z;
                        }
                    }
                    PrintLog("AutoComportConnect step7_0");

                    // A second initialize check runs before homing, again with a 20 second wait
                    // for the response.
                    m_Serial.InitializeCheckRequest();
                    dtStart = DateTime.Now;
                    do // wait 20sec
                    {
                        Thread.Sleep(100);
                        DateTime dtNow = DateTime.Now;
                        TimeSpan tsLap = dtNow.Subtract(dtStart);
                        if (Math.Abs(tsLap.TotalSeconds) >= 20)
                            break;
                        if (m_Serial.m_ResponseStatus.m_bInitializeCheckResponse == true)
                        {
                            break;
                        }
                    } while (true);

                    PrintLog("try device initialize2 z axis!!!");
                    PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS09));
                    PrintLog("AutoComportConnect step7_1");
                    // The arguments (false, false, true) home only the Z axis. Completion is
                    // m_bStageMoveReponse within 20 seconds, and a timeout sets bStageZInitialize.
                    m_Serial.AxisInitialize(false, false, true);

                    dtStart = DateTime.Now;
                    do // wait 20sec
                    {
                        Thread.Sleep(100);
                        DateTime dtNow = DateTime.Now;
                        TimeSpan tsLap = dtNow.Subtract(dtStart);
                        if (Math.Abs(tsLap.TotalSeconds) >= 20)
                        {
                            bStageZInitialize = true;
                            PrintLog("try device initialize z axis timeover");

                            break;
                        }

                        if (m_Serial.m_ResponseStatus.m_bStageMoveReponse == true)
                        {
                            break;
                        }
                    } while (true);

                    PrintLog("AutoComportConnect step7_2");
                    if (bStageZInitialize)
                    {
                        PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL12));
                    }
                    else
                    {
                        // The Z focus is restored only when m_bTimelapseThread is set, the stored
                        // Z point was read, and nZ was captured.
                        if (m_bTimelapseThread &&
                            m_Serial.m_ResponseStatus.m_bResponseInitialPointZ == true
                            && nZ > -1)
                        {
                            bool bCheck = false;
                            PLATEPOINT ret = StagePositionRead(true, true, out bCheck);
                            if (bCheck == true)
                            {
                                // The relative move is the saved Z minus the homed Z. For example,
                                // nZ = 5000 and ret.Z = 1200 give addZ = 3800 and a move of 3800
                                // in the P direction. A negative result moves in M by its absolute
                                // value.
                                int addZ = nZ - ret.Z;
                                StageSingleMove(Global.STAGE_AXIS.Z,
                                    addZ > 0 ? Global.STAGE_DIRECTION.P : Global.STAGE_DIRECTION.M,
                                    Math.Abs(addZ), true, true, false, false);

                                PrintLog("AutoComportConnect initialize z focus changed.");
                            }
                        }
                        PrintLog("AutoComportConnect step7_3");
                        PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS08));
                        // The arguments (true, true, false) home X and Y and can take up to 120
                        // seconds. A timeout also sets bStageZInitialize, which skips the filter
                        // step.
                        m_Serial.AxisInitialize(true, true, false);
                        PrintLog("AutoComportConnect step7_4");
                        PrintLog("try device initialize x y axis!!!");
                        dtStart = DateTime.Now;
                        do // wait 120sec
                        {
                            Thread.Sleep(100);
                            DateTime dtNow = DateTime.Now;
                            TimeSpan tsLap = dtNow.Subtract(dtStart);
                            if (Math.Abs(tsLap.TotalSeconds) >= 120)
                            {
                                bStageZInitialize = true;
                                PrintLog("try device initialize x y axis timeover");

                                break;
                            }

                            if (m_Serial.m_ResponseStatus.m_bStageMoveReponse == true)
                            {
                                break;
                            }
                        } while (true);
                        PrintLog("AutoComportConnect step7_5");
                        if (bStageZInitialize)
                        {
                            PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL11));
                        }
                        else
                        {
                            PrintLog("AutoComportConnect step7_6");
                            PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS06));
                            // Filter homing counts as done when either m_bFilterMove or
                            // m_bFilterRead is reported within 60 seconds.
                            m_Serial.FilterInitialize();
                            PrintLog("try device initialize filter!!!");
                            PrintLog("AutoComportConnect step7_7");
                            dtStart = DateTime.Now;
                            do
                            {
                                Thread.Sleep(100);
                                DateTime dtNow = DateTime.Now;
                                TimeSpan tsLap = dtNow.Subtract(dtStart);
                                if (Math.Abs(tsLap.TotalSeconds) >= 60)
                                {
                                    bStageZInitialize = true;
                                    PrintLog("try device initialize filter timeover");

                                    break;
                                }
                                if (m_Serial.m_ResponseStatus.m_bFilterMove == true ||
                                    m_Serial.m_ResponseStatus.m_bFilterRead == true)
                                {
                                    break;
                                }
                            } while (true);
                            PrintLog("AutoComportConnect step7_8");
                            if (bStageZInitialize)
                            {
                                PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL10));
                            }
                            else
                            {
                                PrintLog("AutoComportConnect step8_2");
                                PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS05));
                                // This loop repeats initialize checks, each after a 1 second pause
                                // and with up to 60 seconds of waiting, until bInitFinal or
                                // bInitAxis is set. It has no overall time limit.
                                do
                                {
                                    Thread.Sleep(1000);

                                    m_Serial.InitializeCheckRequest();
                                    dtStart = DateTime.Now;
                                    do
                                    {
                                        Thread.Sleep(10);
                                        DateTime dtNow = DateTime.Now;
                                        TimeSpan tsLap = dtNow.Subtract(dtStart);
                                        if (Math.Abs(tsLap.TotalSeconds) >= 60)
                                            break;
                                        if (m_Serial.m_ResponseStatus.m_bInitializeCheckResponse == true)
                                        {
                                            break;
                                        }
                                    } while (true);

                                    if (m_StageInitialStatus.bInitFinal == true || m_StageInitialStatus.bInitAxis == true)
                                    {
                                        break;
                                    }
                                } while (true);
                            }
                        }
                    }
                }

                // CamNum is zeroed so that a count taken before initialization cannot count as a
                // connected camera. It is only recounted when no axis step timed out.
                CamNum = 0;
                if (bStageZInitialize == false)
                {
                    PrintLog("try connect camera");
                    Thread.Sleep(3000);
                    try
                    {
                        // Any exception from the camera count is treated as zero cameras.
                        CamNum = dll.LucamNumCameras();
                    }
                    catch
                    {
                        CamNum = 0;
                    }

                    if (CamNum <= 0)
                    {
                        // With no camera found, ClassFunctions.CameraReset is called through the
                        // serial link. A false result sets bStageYInitialize and skips the polling
                        // loop.
                        bStageYInitialize = (ClassFunctions.CameraReset(m_Serial, 10) == false ? true : false);
                        PrintLog("AutoComportConnect step7_11");
                        dtStart = DateTime.Now;
                        // After a successful reset the camera count is polled once a second for up
                        // to 20 seconds. A timeout sets bStageYInitialize.
                        while (bStageYInitialize == false)
                        {
                            Thread.Sleep(1000);
                            try
                            {
                                CamNum = dll.LucamNumCameras();
                            }
                            catch
                            {
                                CamNum = 0;
                            }
                            if (CamNum > 0)
                            {
                                break;
                            }
                            DateTime dtNow = DateTime.Now;
                            TimeSpan tsLap = dtNow.Subtract(dtStart);
                            if (Math.Abs(tsLap.TotalSeconds) >= 20)
                            {
                                bStageYInitialize = true;
                                PrintLog("try device initialize camera timeover");
                                break;
                            }
                        }
                        // A wait of zero or less is replaced by 1000 ms, and the value is stored
                        // back, before the pause that follows the reset.
                        if (m_CameraResetSleep <= 0)
                            m_CameraResetSleep = 1000;
                        Thread.Sleep(m_CameraResetSleep);
                    }
                    PrintLog("AutoComportConnect step7_12");
                }
                m_PreviewMode = Global.CHANNEL.BRIGHT;
                PrintLog("AutoComportConnect step8");
                if (CamNum > 0)
                {
                    PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_COMPLETE));
                    PrintLog("camera status ok");
                    try
                    {
                        PrintLog("camera connect");
                        // If the connect throws, the stack trace is logged and the camera is
                        // uninitialized. m_bInit then stays false, which sends control into the
                        // failure path below.
                        CameraConnect(false, true);
                        PrintLog("AutoComportConnect step8_1");
                    }
                    catch (Exception e)
                    {
                        PrintLog("AutoComportConnect exception: " + e.StackTrace);
                        if (m_Camera != null)
                            m_Camera.CameraUnInit(true);
                    }

                    PrintLog("AutoComportConnect step8_2");
                    // A camera that did not initialize ends the run here. Progress UI and the
                    // cursor are restored and the flags are reset before the modal alert. OK on
                    // that alert restarts the software and exits.
                    if (m_Camera.m_bInit == false)
                    {
                        PrintLog("camera connect fail");
                        HideProgress();
                        HideProgressMessage(false, DialogResult.OK);
                        MouseCursorVisible(true);
                        InitPanControl(false);
                        m_bWndProcStart = true;
                        m_bAutoComportConnect = false;
                        PrintLog("auto camera connect exit2 : camera");
                        if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL05), false, true, false, false, false, false, false, "OK", "Cancel", "Abort") == DialogResult.OK)
                        {
                            ProcessStart(m_softwarepath + "\\" + Resources.software_path);
                            Application.Exit();
                        }
                        return;
                    }

                    PrintLog("AutoComportConnect step8_3");
                    if (bPortConnect == false)
                    {
                        if (bSkip == true)
                        {
                            PrintLog("AutoComportConnect skip3 !!!");
                        }
                        else
                        {
                            PrintLog("AutoComportConnect step8_4");
                            // The X and Y initial points are requested 100 ms apart. The wait
                            // lasts up to 5 seconds for both replies.
                            m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.X_DETAIL);
                            Thread.Sleep(100);
                            m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.Y_DETAIL);
                            dtStart = DateTime.Now;
                            do
                            {
                                Thread.Sleep(10);
                                DateTime dtNow = DateTime.Now;
                                TimeSpan tsLap = dtNow.Subtract(dtStart);
                                if (Math.Abs(tsLap.TotalSeconds) >= 5)
                                {
                                    break;
                                }
                                if (m_Serial.m_ResponseStatus.m_bResponseInitialPointX == true &&
                                    m_Serial.m_ResponseStatus.m_bResponseInitialPointY == true)
                                {
                                    break;
                                }
                            } while (true);
                            PrintLog("AutoComportConnect step8_5");
                        }


                        HideProgress();
                        // When a timelapse progress handle exists, the timelapse thread status is
                        // turned back on through the delegate instead of changing the main mode.
                        if (m_ProgressTimelapseHandle != IntPtr.Zero)
                        {
                            PrintLog("auto camera connect result type1");
                            m_Delegate.ChangeTimelapseThreadStatus?.Invoke(true);
                        }
                        else
                        {
                            PrintLog("auto camera connect result type2");
                            // The current mode is saved and m_ViewMode is set to AWS first, so
                            // ChangeMainMode starts from AWS and switches back to the saved mode.
                            Global.VIEWMODE viewMode = m_ViewMode;
                            m_ViewMode = Global.VIEWMODE.AWS;

                            ChangeMainMode(viewMode);
                        }
                    
                    }
                    else
                    {
                        PrintLog("auto camera connect result type3");
                    }
                }
                else
                {
                    PrintLog("AutoComportConnect step9");
                    // FAIL09 is the default message. A camera failure (bStageYInitialize) takes
                    // precedence, then an axis timeout, then a zero camera count.
                    string strMsg = GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL09);
                    if (bStageYInitialize == true)
                    {
                        PrintLog("AutoComportConnect step9_1");
                        PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL07));
                        PrintLog("camera status fail:connect fail");
                        strMsg = GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL07);
                    }
                    else
                        if (bStageZInitialize == true)
                    {
                        // Up to six more initialize checks run, each waiting up to 10 seconds.
                        // nTry goes from 1 to 6, and the loop also stops once bInitFinal or
                        // bInitAxis is set.
                        int nTry = 0;
                        do
                        {
                            Thread.Sleep(1000);
                            m_Serial.InitializeCheckRequest();
                            dtStart = DateTime.Now;
                            do // wait 10sec
                            {
                                Thread.Sleep(10);
                                DateTime dtNow = DateTime.Now;
                                TimeSpan tsLap = dtNow.Subtract(dtStart);
                                if (Math.Abs(tsLap.TotalSeconds) >= 10)
                                    break;
                                if (m_Serial.m_ResponseStatus.m_bInitializeCheckResponse == true)
                                {
                                    break;
                                }
                            } while (true);

                            nTry++;
                        } while (nTry <= 5 && (m_StageInitialStatus.bInitFinal == false && m_StageInitialStatus.bInitAxis == false));

                        // The message names the first axis group, in order X/Y, then Z, then
                        // filter, whose bInit flag is still false. If all three are true, the
                        // FAIL09 default stays.
                        if (m_StageInitialStatus.bInitXY == false)
                        {
                            strMsg = GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL11);
                        }
                        else
                        if (m_StageInitialStatus.bInitZ == false)
                        {
                            strMsg = GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL12);
                        }
                        else
                        if (m_StageInitialStatus.bInitFilter == false)
                        {
                            strMsg = GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL10);
                        }


                        PrintLog("AutoComportConnect step9_2");
                        PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL06));
                        PrintLog("Axis status fail");
                    }
                    else
                    if (CamNum <= 0)
                    {
                        PrintLog("AutoComportConnect step9_3");
                        PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL08));
                        PrintLog("camera status fail:connect reset fail");
                        strMsg = GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_FAIL08);
                    }
                    HideProgress();
                    HideProgressMessage(false, DialogResult.OK);
                    MouseCursorVisible(true);
                    // After the alert the software starts a new instance of itself and requests
                    // exit. The method still runs on to its common ending, which resets the flags.
                    ShowAlertMessage(strMsg, false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                    Thread.Sleep(1000);
                    ProcessStart(m_softwarepath + "\\" + Resources.software_path);
                    System.Windows.Forms.Application.Exit();
                }
            }

            PrintLog("AutoComportConnect step10");
            // The plate start move runs only when the port, axes and camera reset all succeeded
            // and no timelapse progress is shown. Shift (bSkip) also prevents it.
            if (bPortConnect == false &&

                bStageYInitialize == false &&
                bStageZInitialize == false &&
                m_ProgressTimelapseHandle == IntPtr.Zero)
            {
                PrintLog("AutoComportConnect step10_1");
                PrintMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS05));
                PrintLog("AutoComportConnect step10_2");
                if (bSkip == false)
                {
                    // Each vessel type maps to a fixed plate point index: every well plate type
                    // uses 0, and each dish, glass or chip type has its own index. Any other type
                    // leaves the stage where it is.
                    if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL6 ||
                       m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL12 ||
                       m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL24 ||
                       m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL48 ||
                       m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL96 ||
                       m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL384 ||
                       m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL96WH)
                        MovePlatePoint(0, true, true);
                    else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
                        MovePlatePoint(108, true, true);
                    else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
                        MovePlatePoint(186, true, true);
                    else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH100)
                        MovePlatePoint(189, true, true);
                    else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS)
                        MovePlatePoint(98, true, true);
                    else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP)
                        MovePlatePoint(96, true, true);
                }
                PrintLog("AutoComportConnect step10_3");
            }

            PrintLog("device initialize ok");
            // Any failure, including a zero camera count, switches to the data view. The data tab
            // is shown only if the view was something else, and the serial label reads Unknown.
            if (bPortConnect == true || bStageYInitialize == true || bStageZInitialize == true || CamNum == 0)
            {
                Global.VIEWMODE viewMode = m_ViewMode;
                ChangeMainMode(Global.VIEWMODE.DATA);
                if (viewMode != Global.VIEWMODE.DATA)
                    ShowDataTab();
                WriteDeviceSerial("Unknown");
            }
            else
            {
                WriteDeviceSerial(m_Serial.m_DeviceSerial);
                // On success the label shows the real device serial, and the wound controls appear
                // only when scratch mode is enabled.
                WoundControlVisible(m_bScratchModeEnable);
            }

            PrintLog("AutoComportConnect step11");
            InitPanControl(false);

            // These calls close any progress or alert window still open, whatever path led here,
            // before the flags return to their idle values.
            HideProgress(); // if 100% remain 
            HideProgressMessage(false, DialogResult.OK); // if OK remain 
            HideAlertMessage(false, DialogResult.OK);
            m_bWndProcStart = true;
            m_bAutoComportConnect = false;
            PrintLog("auto camera connect exit");
        }

        /// <summary>
        /// The call is re-entered on the form's thread with a blocking Invoke when made from
        /// another thread, so the label and checkbox always change on the UI thread.
        /// </summary>
        private void WoundControlVisible(bool bVisible)
        {
            if (InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() => WoundControlVisible(bVisible)));
                return;
            }

            lblWoundMode.Visible = bVisible;
            chkWoundCalibration.Visible = bVisible;
        }

        /// <summary>
        /// The call is marshalled to the UI thread the same way. The label combines the software
        /// version from resources with the given serial.
        /// </summary>
        private void WriteDeviceSerial(string deviceSerial)
        {
            if (InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() => WriteDeviceSerial(deviceSerial)));
                return;
            }

            lblDeviceSerial.Text = $"# Software Version: {Resources.SoftwareVersion} # Device Serial: {deviceSerial}";
        }

        /// <summary>
        /// Identifies the device on the open port by its serial number and firmware version. It
        /// returns OK when both check out, CANCEL when no serial reply arrives, and NG when the
        /// firmware reply is missing. With bResponseCheck false, any serial reply returns OK at
        /// once, and the serial format and firmware are not checked.
        /// </summary>
        public int DeviceinformationCheck(bool bResponseCheck = true)
        {
            int nRet = 0;

            PrintLog("Device Serial No Check");
            Thread.Sleep(1000);
            // The stored serial is cleared before the request so that a serial read on a previous
            // port cannot be taken for this one.
            m_Serial.m_DeviceSerial = null;
            m_Serial.StageSerialCheckRequest();

            DateTime dtBefore = DateTime.Now;
            // The wait for m_bDeviceSerialResponse lasts up to 3 seconds, checked every 10 ms.
            do
            {
                Thread.Sleep(10);
                DateTime currentTime = DateTime.Now;
                if (m_Serial.m_ResponseStatus.m_bDeviceSerialResponse == true)
                {
                    break;
                }
                if (Math.Abs(currentTime.Subtract(dtBefore).TotalSeconds) >= 3)
                {
                    break;
                }
            } while (true);
            if (m_Serial.m_ResponseStatus.m_bDeviceSerialResponse == true)
            {
                if (bResponseCheck == false)
                {
                    nRet = (int)Global.RETURN.OK;
                    return nRet;
                }
                // A valid serial has more than 4 characters and starts with "4000" or "JS". For
                // example, "JS1234" passes, while "JS12" fails because it has only 4 characters.
                if (m_Serial.m_DeviceSerial != null &&
                    m_Serial.m_DeviceSerial.Length > 4 &&
                        ((m_Serial.m_DeviceSerial[0] == '4' && m_Serial.m_DeviceSerial[1] == '0' && m_Serial.m_DeviceSerial[2] == '0' && m_Serial.m_DeviceSerial[3] == '0') ||
                         (m_Serial.m_DeviceSerial[0] == 'J' && m_Serial.m_DeviceSerial[1] == 'S')))
                {
                    PrintLog($"Device Serial No:{m_Serial.m_DeviceSerial} ");

                }
                else
                {
                    m_Log.PrintFunctionTraceLog(this, m_softwarepath, "Device license fail!!");
                    PrintLog("Device license fail(Serial No)!!");
                    MouseCursorVisible(true);
                    // Any other serial brings up a license error and asks the application to exit.
                    ShowAlertMessage($"License Error: You cannot use the device using this software. (invalid device serial)", false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                    Application.Exit();
                }
            }
            else
            {
                PrintLog($"Device serial check fail!! [{m_Serial.m_DeviceSerial}], cannot find device.");
                MouseCursorVisible(true);
                // With no serial reply, the callers treat CANCEL as "not the stage" and try the
                // next baud rate or port.
                nRet = (int)Global.RETURN.CANCEL;
                return nRet;
            }

            // The firmware version is requested with the same 3 second wait. A missing reply
            // returns NG.
            m_Serial.FirmwareVerCheckRequest();
            PrintLog("Firmware Version Check");
            dtBefore = DateTime.Now;
            do
            {
                Thread.Sleep(10);
                DateTime currentTime = DateTime.Now;
                if (m_Serial.m_ResponseStatus.m_bFirmwareVersionResponse == true)
                {
                    break;
                }
                if (Math.Abs(currentTime.Subtract(dtBefore).TotalSeconds) >= 3)
                {
                    break;
                }
            } while (true);
            if (m_Serial.m_ResponseStatus.m_bFirmwareVersionResponse == false)
            {
                PrintLog("Firmware Version Check Fail");
                nRet = (int)Global.RETURN.NG;
            }
            else
            {
                // All non-digits are removed and an empty result parses as 0. For example, "1.0.4"
                // becomes "104".
                string currfirmverStr = Regex.Replace(FirmwareVersion, @"\D", "");
                string lastfirmverStr = "100035";

                int currFirmver = int.Parse(currfirmverStr == "" ? "0" : currfirmverStr);
                int lastfirmver = int.Parse(lastfirmverStr == "" ? "0" : lastfirmverStr);
                PrintLog($"Firmware Version:{currfirmverStr} ");

                // The shorter digit string is scaled by powers of ten to match lengths. "104"
                // against the 6-digit reference becomes 104 × 1000 = 104000.
                if (lastfirmverStr.Length != currfirmverStr.Length)
                {
                    if (lastfirmverStr.Length > currfirmverStr.Length)
                        currFirmver *= (int)Math.Pow(10, lastfirmverStr.Length - currfirmverStr.Length);
                    else
                        lastfirmver *= (int)Math.Pow(10, currfirmverStr.Length - lastfirmverStr.Length);
                }

                // The stored firmware number is the scaled current value. m_bAckProcess is set
                // only on this OK path.
                m_nFirmwareVersion = currFirmver;

                PrintLog($"find SelvaTo comport: [{m_Serial.PortName}].");
                PrintMessage($"{GetCaption(ClassLanguagePack.KEY.DETAIL_INIT_PROGRESS02)}");
                nRet = (int)Global.RETURN.OK;

                PrintLog("Firmware Version Check Ok");
                m_bAckProcess = true;
            }
            return nRet;
        }
        /// <summary>
        /// The call is marshalled to the UI thread and then sets the message label text. The
        /// Graphics object used to measure the string is disposed by the using block.
        /// </summary>
        public void PrintMessage(string log)
        {
            if (InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() => PrintMessage(log)));
                return;
            }

            SizeF SizeStr = new SizeF();
            using (Graphics gfx = lblMessage.CreateGraphics())
            {
                SizeStr = gfx.MeasureString(log, lblMessage.Font);
            }
            lblMessage.Text = log;
        }


        #endregion
    }
}

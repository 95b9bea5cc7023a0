using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public partial class FormMain
    {
        #region Log, language and message pass-throughs (ClassLog, ClassLanguagePack, MESSAGECLASS)

        public void PrintLog(string log)
        {
            m_Log.PrintLog(this, m_softwarepath, log);
        }

        public void PrintCameraLog(string log)
        {
            m_Log.PrintCameraLog(this, m_softwarepath, log);
        }

        public void PrintCameraTestLog(string log)
        {
            m_Log.PrintCameraTestLog(this, m_softwarepath, log);
        }

        public string GetCaption(ClassLanguagePack.KEY key)
        {
            return LanguagePack.GetCaption(key);
        }

        public ClassLanguagePack GetLanguagePack()
        {
            return LanguagePack;
        }

        /// <summary>
        /// The alert form has no top-most choice of its own, so bTopMost is not passed on.
        /// </summary>
        public DialogResult ShowAlertMessage(string strAlert, bool bStep = false, bool bOK = true, bool bCancel = false, bool bAbort = false, bool bResizeMessageFont = false, bool bResizeButtonFont = false, bool bTopMost = false, string strOK = "OK", string strCancel = "Cancel", string strAbort = "Abort")
        {
            return m_MessageClass.ShowAlertMessage(strAlert, bStep, bOK, bCancel, bAbort, bResizeMessageFont, bResizeButtonFont, strOK, strCancel, strAbort);
        }

        /// <summary>
        /// Every caller passes false as the first argument; the message class closes the form the
        /// same way whatever it is.
        /// </summary>
        public void HideAlertMessage(bool bWait, DialogResult result = DialogResult.OK)
        {
            m_MessageClass.HideAlertMessage(result);
        }

        /// <summary>
        /// The progress form has no abort button, so bAbort is not passed on.
        /// </summary>
        public DialogResult ShowProgressMessage(string strAlert, bool bStep, bool bSubStep, bool bOK, bool bCancel, bool bAbort = false, long ProgessMessageSubStep = 0, long ProgessMessageMainStep = 0, bool bProcessKeyEventCheck = false)
        {
            return m_MessageClass.ShowProgressMessage(strAlert, bStep, bSubStep, bOK, bCancel, ProgessMessageSubStep, ProgessMessageMainStep, bProcessKeyEventCheck);
        }

        public void HideProgressMessage(bool bWait, DialogResult result = DialogResult.OK)
        {
            m_MessageClass.HideProgressMessage(result);
        }

        public void ChangeProgressMessage(string message)
        {
            m_MessageClass.ChangeProgressMessage(message);
        }

        /// <summary>
        /// Sets the counters the open progress form polls: main step, sub step and the number of
        /// sub steps in the current main step.
        /// </summary>
        public void ChangeProgressMessageStep(int nMainIndex, int nSubIndex, int nSubStep)
        {
            FormProgressMessage progress = m_MessageClass.m_ProgressMessage;
            if (progress == null) return;
            progress.m_ProgessMessageMainIndex = nMainIndex;
            progress.m_ProgessMessageSubIndex = nSubIndex;
            progress.m_ProgessMessageSubStep = nSubStep;
        }

        public bool ProgessMessageCancel()
        {
            return m_MessageClass.ProgessMessageCancel();
        }

        public IntPtr ProgessMessageHandle()
        {
            return m_MessageClass.m_ProgressHandle2;
        }

        public DialogResult ShowDialogProgress()
        {
            return m_MessageClass.ShowDialogProgress();
        }

        public void HideProgress(bool bProgressStop = false)
        {
            m_MessageClass.HideProgress();
        }

        #endregion

        #region Status checks

        /// <summary>
        /// True while the camera is open (a live LuCam handle).
        /// </summary>
        public bool CameraStatusCheck()
        {
            return m_Camera != null && m_Camera.m_hLT365 != IntPtr.Zero;
        }

        /// <summary>
        /// True while a time-lapse runs and the user has not stopped it.
        /// </summary>
        public bool TimelapseStatusCheck()
        {
            return m_bTimelapseThread && !m_bTimelapseThreadUserStop;
        }

        /// <summary>
        /// True while a running time-lapse is paused (m_bTimelapseThreadUserContinue is the pause
        /// toggle of the progress window).
        /// </summary>
        public bool TimelapsePauseCheck()
        {
            return m_bTimelapseThread && m_bTimelapseThreadUserContinue;
        }

        #endregion

        #region Serial device callbacks

        private void StageMoveError(byte axis, byte error)
        {
            PrintLog(string.Format("## StageMoveError ## axis {0} error {1}", (char)axis, error));
        }

        private void OccurLimitSensorError(byte axis, byte sensor, bool bWarning)
        {
            m_bOccurLimitSensorError = true;
            PrintLog(string.Format("## OccurLimitSensorError ## axis {0} sensor {1} warning {2}", (char)axis, sensor, bWarning));
        }

        private void OccurFilterError()
        {
            PrintLog("## OccurFilterError ##");
        }

        private void DeviceReadTemp(short temp, short hum)
        {
            PrintLog(string.Format("device temperature {0} humidity {1}", temp, hum));
        }

        private void HeatingReadTemp(short x_temp, short y_temp, short z_temp)
        {
            PrintLog(string.Format("heating temperature x {0} y {1} z {2}", x_temp, y_temp, z_temp));
        }

        private void HeatingReadyStatus(bool bReady)
        {
            PrintLog(string.Format("heating ready {0}", bReady));
        }

        private void HeatingReadVersion(string ver)
        {
            PrintLog(string.Format("heating version {0}", ver));
        }

        private void GetMotorProfile()
        {
            PrintLog("motor profile read");
        }

        #endregion

        /// <summary>
        /// Starts another program (the software itself after its config file was written). The
        /// callers join paths with '\'; it goes on with the system's separator, else under Mono the
        /// new process takes the folder above for its own and finds none of its assemblies.
        /// </summary>
        public static void ProcessStart(string path)
        {
            Process.Start(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// The protocol option "wound calibration" on or off; the time-lapse start reads the lock.
        /// </summary>
        private void chkWoundCalibration_MouseUp(object sender, MouseEventArgs e)
        {
            chkWoundCalibration.SetImageLock(!chkWoundCalibration.m_bLock);
            m_TimelapseInfo.m_bWoundCalibration = chkWoundCalibration.m_bLock;
        }

        /// <summary>
        /// Wound (scratch) calibration: snaps a bright-field image here, takes the band of rows
        /// with the least texture (a tenth of the height) as the scratch, and moves the stage in Y
        /// so that band is in the middle of the view. The argument is true when the caller opened
        /// the progress dialog, which is closed at the end.
        /// </summary>
        private void WoundCalibrationThread(object objects)
        {
            bool bShow = (bool)objects;
            try
            {
                byte[] buffer;
                Global.CHANNEL mode = Global.CHANNEL.BRIGHT;
                if (CameraStatusCheck() && SnapCameraBuffer(mode, m_CameraSetInfo.CameraValue(mode), false, out buffer, true, true, false))
                {
                    Size resolution = CAMERA.CameraResolution;
                    int stride = CAMERA.CameraStride;
                    // Texture of a row: the summed difference of neighbouring pixels (green byte).
                    double[] texture = new double[resolution.Height];
                    for (int y = 0; y < resolution.Height; y++)
                    {
                        int offset = y * stride + 1;
                        for (int x = 3; x < resolution.Width * 3; x += 3)
                            texture[y] += Math.Abs(buffer[offset + x] - buffer[offset + x - 3]);
                    }
                    int window = Math.Max(1, resolution.Height / 10);
                    double sum = 0, best = double.MaxValue;
                    int bestStart = 0;
                    for (int y = 0; y < resolution.Height; y++)
                    {
                        sum += texture[y];
                        if (y >= window) sum -= texture[y - window];
                        if (y >= window - 1 && sum < best)
                        {
                            best = sum;
                            bestStart = y - window + 1;
                        }
                    }
                    // Rows below the middle are reached by moving in +Y (the joystick's Down).
                    int rows = bestStart + window / 2 - resolution.Height / 2;
                    int pulses = (int)((long)rows * m_MagnificationInfo.ViewResolution.Height / resolution.Height);
                    PrintLog(string.Format("wound calibration: scratch rows {0}-{1}, Y move {2}", bestStart, bestStart + window, pulses));
                    if (pulses != 0)
                        StageSingleMove(Global.STAGE_AXIS.STAGE_Y, pulses > 0 ? Global.STAGE_DIRECTION.P : Global.STAGE_DIRECTION.M, Math.Abs(pulses), true, true, true, false);
                }
            }
            catch (Exception ex)
            {
                PrintLog("wound calibration: " + ex.Message);
            }
            if (bShow)
                HideProgress(false);
        }
    }
}

/*
 * Runs the stage and timelapse work of the main form: an XY axis initialize with a live position
 * estimate, the timelapse driver thread, and a single grid scan. DeviceAxisInit starts an axis
 * initialize on the serial device and, while it waits for the move response, feeds a time-based
 * position estimate to CheckStagePosition. TimelapseProtocolThread resets shared status and starts
 * two save workers on the thread pool. It then ticks once per second and queues
 * ProtocolCaptureThread at each interval until the cycle count is reached or a stop or error flag
 * is seen. Afterwards it waits for the save queues to drain, writes m_TimelapseCaptureInfo to the
 * project folder and restores the UI. ScanProtocolFunction1 builds a serpentine grid around a
 * default point and, at each grid point, autofocuses and snaps each saved channel, alternating the
 * channel order from point to point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenCvSharp;

namespace JuLIStage
{
    public partial class FormMain : Form
    {

        #region - Declare Function -

        #region -> Device Function -

        /// <summary>
        /// Starts an X/Y axis initialize and blocks until m_bStageMoveReponse is set or 120 seconds
        /// pass. Meanwhile it estimates where the stage is from elapsed time and passes that to
        /// CheckStagePosition. The estimate runs in two phases: first from the current position
        /// toward 0, then from 0 toward m_StageInitPoint.
        /// </summary>
        private void DeviceAxisInit()
        {
            // now carries the estimate handed to CheckStagePosition; old is the reference point
            // the estimate is measured from.
            PLATEPOINT now = m_Serial.m_StagePosition.Clone() as PLATEPOINT;
            PLATEPOINT old = m_Serial.m_StagePosition.Clone() as PLATEPOINT;
            // Only the sign of the current X/Y matters here: a positive coordinate gives direction
            // M, zero or negative gives P, so the estimate heads toward 0.
            PLATEPOINT temp = new PLATEPOINT(old.X, old.Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo);

            Global.STAGE_DIRECTION directionx = (temp.X > 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P;
            Global.STAGE_DIRECTION directiony = (temp.Y > 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P;
            // maxx/maxy cap how far the estimate may run from old in the chosen direction, as
            // computed by StageMoveDistance for a request of |X| or |Y|.
            int maxx = StageMoveDistance(old, Global.STAGE_AXIS.X, directionx, temp.AbsX, false, false);
            int maxy = StageMoveDistance(old, Global.STAGE_AXIS.Y, directiony, temp.AbsY, false, false);

            double count = 0;
            double oldcount = 0;

            DateTime time = DateTime.Now;

            bool first = false;
            // The initialize is issued before the loop; the loop condition is the only normal
            // exit, which comes when the device reports the move response.
            m_Serial.AxisInitialize(true, true, false);
            do
            {
                System.Threading.Thread.Sleep(50);
                // After 120 seconds the method logs and returns without waiting further for the
                // response.
                if (Math.Abs(DateTime.Now.Subtract(time).TotalSeconds) >= 120)
                {
                    PrintLog(string.Format("try device initialize x y axis timeover"));
                    return;
                }
                // count is elapsed seconds since the current phase began; the oldcount test skips
                // a pass when the clock has not moved.
                count = Math.Abs(DateTime.Now.Subtract(time).TotalSeconds);

                if (oldcount != count)
                {
                    oldcount = count;

                    // Linear estimate old ± count / constant. For example, after 0.05 s the offset
                    // is 0.05 / 0.00017644863692112267 ≈ 283 units.
                    double nx = (directionx == Global.STAGE_DIRECTION.P) ? old.X + (count / 0.00017644863692112267) : old.X - (count / 0.00017644863692112267);
                    double ny = (directiony == Global.STAGE_DIRECTION.P) ? old.Y + (count / 0.00017644863692112267) : old.Y - (count / 0.00017644863692112267);
                    
                    // Clamp so the estimate never passes old ± max in the direction of travel;
                    // this is what lets it land exactly on 0 in the first phase.
                    if (directionx == Global.STAGE_DIRECTION.P && nx > old.X + maxx)
                    {
                        nx = old.X + maxx;
                    }
                    else if (directionx == Global.STAGE_DIRECTION.M && nx < old.X - maxx)
                    {
                        nx = old.X - maxx;
                    }
                    if (directiony == Global.STAGE_DIRECTION.P && ny > old.Y + maxy)
                    {
                        ny = old.Y + maxy;
                    }
                    else if (directiony == Global.STAGE_DIRECTION.M && ny < old.Y - maxy)
                    {
                        ny = old.Y - maxy;
                    }

                    // The first time both clamped estimates are exactly 0, phase two begins. The
                    // timer restarts, old becomes the origin, and direction and limits are
                    // recomputed toward m_StageInitPoint. first keeps this from running again, and
                    // no position is reported on this tick.
                    if (!first && nx == 0 && ny == 0)
                    {
                        time = DateTime.Now;
                        count = 0;
                        oldcount = 0;

                        old.X = 0;
                        old.Y = 0;
                        temp = new PLATEPOINT(old.X - m_StageInitPoint.X, old.Y - m_StageInitPoint.Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo);
                        directionx = (temp.X > 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P;
                        directiony = (temp.Y > 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P;
                        maxx = StageMoveDistance(old, Global.STAGE_AXIS.X, directionx, temp.AbsX, false, false);
                        maxy = StageMoveDistance(old, Global.STAGE_AXIS.Y, directiony, temp.AbsY, false, false);

                        first = true;
                    }
                    else
                    {
                        // The estimate is truncated to int before it is reported.
                        now.X = (int)nx;
                        now.Y = (int)ny;

                        CheckStagePosition(now);
                    }
                }
            } while (!m_Serial.m_ResponseStatus.m_bStageMoveReponse);
        }

        #endregion

        #region -> Timelapse Function -

        /// <summary>
        /// Drives one timelapse run on a worker thread. It queues one ProtocolCaptureThread per
        /// cycle, paced by m_Interval and by m_bProgress, and stops on cycle count, user stop or
        /// device errors. It then waits for queued saves, confluence results or scan saves before
        /// it writes capture info and tidies the UI.
        /// </summary>
        private void TimelapseProtocolThread()
        {
            System.Threading.Thread.Sleep(150);

            // m_bTimelapseThread is the loop's run flag; clearing it elsewhere, or setting
            // m_bTimelapseThreadUserStop, ends the main loop.
            m_bTimelapseThread = true;

            m_bTimelapseThreadUserStop = false;
            m_bTimelapseThreadUserContinue = false;

            bool bFirst = true; // 처음은 무시

            STAGEMOVETHREADINFO StageMoveInfo = new STAGEMOVETHREADINFO();
            StageMoveInfo.SetMoveInfo(0, true, true, true, false, false, true, 3);

            PLATEPOINT EnterPoint = new PLATEPOINT(m_StageInitPoint.X, m_StageInitPoint.Y, m_Serial.m_StagePosition.Z, 0, m_PreviewVesselInfo.m_VesselInfo);

            // Any progress window from a previous run is closed before this run starts.
            if (m_ProgressTimelapseHandle != IntPtr.Zero)
            {
                HideProgress(false);
                HideProgressMessage(false, DialogResult.OK);
            }

            // Confluence values collected during the run are written to the project XML at the end
            // when m_bConfluence is set.
            m_ConFluenceValue.Clear();

            DateTime timelapse_time = DateTime.Now;
            m_TimelapseStatusInfo.m_EnterTime = timelapse_time;

            m_TimelapseStatusInfo.m_ElapseTime = 0;

            // When autofocus is on, m_bProgress starts false. The first capture is still launched
            // because bFirst overrides it.
            m_TimelapseStatusInfo.m_bProgress = !m_TimelapseInfo.m_bAutoFocus;
            m_TimelapseStatusInfo.m_CaptureThreadEnterTime.Clear();
            m_TimelapseStatusInfo.m_CaptureThreadEndTime.Clear();

            // Index starts at -1 so that the first launch increments it to cycle 0.
            m_TimelapseStatusInfo.m_Index = -1;

            if (m_ImageAfterProcessValueParamInfo == null) m_ImageAfterProcessValueParamInfo = new IMAGEAFTERPROCESSVALUEPARAMINFO();
            // Both save queues are emptied before their workers are queued, because the end-of-run
            // wait below polls these same queues.
            m_ImageAfterProcessValueParamInfo.Clear();

            if (m_AllImageSaveProcessParamInfo == null) m_AllImageSaveProcessParamInfo = new ALLIMAGESAVEPROCESSPARAM();
            m_AllImageSaveProcessParamInfo.Clear();

            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(TimelapseImageAfterProcessSaveThread), false);
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(TimelapseAllProcessSaveThread), false);

            this.m_bTimelapseImageAfterProcessSave = false;
            this.m_bTimelapseAllProcessSave = false;

            m_TimelapseStatusInfo.m_nDuration = 0;
            m_TimelapseStatusInfo.m_nCaptureError = 0;

            // Counts camera resets during the run; once it exceeds a positive m_CameraErrorAlarm,
            // the run stops. An alarm value of 0 disables this check.
            this.m_nCameraTimeLapseReset = 0;

            bool bCameraError = false;
            bool bSerialReadError = false;
            bool bSerialWriteError = false;

            this.m_TimelapseCaptureInfo.Clear();

            // The scan wait at the end of the run keeps waiting while any value in this dictionary
            // is true.
            this.m_bTimelapseScanImageSaveThread.Clear();

            // The loop polls every 10 ms but does its work only on one-second ticks. While
            // m_bTimelapseThreadUserContinue is true it spins without advancing m_nDuration or
            // m_ElapseTime, which pauses the schedule.
            while (m_bTimelapseThread && !m_bTimelapseThreadUserStop)
            {
                System.Threading.Thread.Sleep(10);

                if (m_bTimelapseThreadUserContinue) continue;

                if (Math.Abs(DateTime.Now.Subtract(timelapse_time).TotalSeconds) >= 1)
                {
                    timelapse_time = DateTime.Now;

                    // The three error checks run before scheduling on each tick. Each one records
                    // its cause and breaks out, and the cause is handled after the loop.
                    if (m_CameraErrorAlarm > 0 && this.m_nCameraTimeLapseReset > this.m_CameraErrorAlarm)
                    {
                        this.PrintLog(string.Format("timelapse stop cause camera error!!!"));
                        bCameraError = true;
                        break;
                    }
                    if (this.m_bSerialReadFail)
                    {
                        this.PrintLog(string.Format("timelapse stop cause serial error!!!"));
                        bSerialReadError = true;
                        break;
                    }
                    if (this.m_bSerialConnectFail)
                    {
                        this.PrintLog(string.Format("timelapse stop cause serial connect error!!!"));
                        bSerialWriteError = true;
                        break;
                    }

                    // m_Interval must be nonzero for the modulo. Duration starts at 0, so the
                    // first tick qualifies. Once duration reaches the interval while a capture is
                    // still running, the >= test stays true each tick, so the next capture starts
                    // on the first tick after m_bProgress turns true. For example, with interval
                    // 60 and a capture that takes 75 s, the next launch happens at duration 75.
                    if (m_TimelapseStatusInfo.m_nDuration % m_TimelapseInfo.m_Interval == 0 || m_TimelapseStatusInfo.m_nDuration >= m_TimelapseInfo.m_Interval)
                    {
                        if (m_bTimelapseThreadUserStop) break;

                        if (m_TimelapseStatusInfo.m_bProgress || bFirst == true)
                        {
                            if (bFirst == false)
                            {
                                System.Threading.Thread.Sleep(100);

                                // Each cycle is counted as at least max(m_Interval, m_MoveTime)
                                // seconds.
                                int interval = m_TimelapseInfo.m_Interval > m_TimelapseInfo.m_MoveTime ? m_TimelapseInfo.m_Interval : (int)m_TimelapseInfo.m_MoveTime;

                                double total_time = 0;
                                int total_count = 0;
                                // Estimated total run time is the sum, over cycles with both enter
                                // and end times recorded, of max(actual duration, interval), plus
                                // interval for each remaining cycle. For example, with Cycle 10,
                                // interval 60 and two finished cycles of 50 s and 80 s, the total
                                // is 60 + 80 + 8·60 = 620.
                                for (int i = 0; i <= m_TimelapseStatusInfo.m_Index; i++)
                                {
                                    if (m_TimelapseStatusInfo.m_CaptureThreadEndTime.Count > i && m_TimelapseStatusInfo.m_CaptureThreadEnterTime.Count > i)
                                    {
                                        TimeSpan span = m_TimelapseStatusInfo.m_CaptureThreadEndTime[i].Subtract(m_TimelapseStatusInfo.m_CaptureThreadEnterTime[i]);

                                        if (Math.Abs(span.TotalSeconds) < interval) total_time += interval;
                                        else total_time += Math.Abs(span.TotalSeconds);

                                        total_count++;
                                    }
                                }

                                m_TimelapseInfo.m_TotalTime = (int)(total_time + ((m_TimelapseInfo.m_Cycle - total_count) * interval));
                            }

                            // After the increment, reaching m_Cycle ends the loop, so cycles 0
                            // through m_Cycle-1 are launched and m_Cycle captures run in total.
                            m_TimelapseStatusInfo.m_Index++;
                            if (m_TimelapseInfo.m_Cycle == m_TimelapseStatusInfo.m_Index) break;

                            m_TimelapseStatusInfo.m_ProgressIndex = 0;
                            m_TimelapseStatusInfo.m_PauseIndex = -1;
                            // The enter time is added here, one per launched cycle; the estimate
                            // above pairs it with m_CaptureThreadEndTime by index.
                            m_TimelapseStatusInfo.m_CaptureThreadEnterTime.Add(DateTime.Now);

                            // m_bProgress is cleared before queueing, so later ticks launch
                            // nothing until it becomes true again.
                            m_TimelapseStatusInfo.m_bProgress = false;
                            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ProtocolCaptureThread), false);

                            m_TimelapseStatusInfo.m_nDuration = 0;
                        }

                        bFirst = false;
                    }

                    m_TimelapseStatusInfo.m_nDuration++;
                    m_TimelapseStatusInfo.m_ElapseTime++;

                    // Ends early once the last cycle is running, the last plate point is in
                    // progress and m_PauseIndex has moved one past m_ProgressIndex.
                    if (m_TimelapseInfo.m_Cycle == m_TimelapseStatusInfo.m_Index + 1 &&
                        m_PlateMovePoint.Count == m_TimelapseStatusInfo.m_ProgressIndex + 1 &&
                        m_TimelapseStatusInfo.m_PauseIndex == m_TimelapseStatusInfo.m_ProgressIndex + 1)
                    {
                        PrintLog(string.Format("Timelapse all task finish. so it will stop."));

                        break;
                    }
                    if (m_TimelapseInfo.m_Cycle == m_TimelapseStatusInfo.m_Index)
                    {
                        PrintLog(string.Format("finish timelapse index"));

                        break;
                    }
                }
            }

            // Each error is turned into a user stop, so the post-loop wait takes the stop branch,
            // which does not wait for pause or scan progress.
            if (bCameraError)
            {
                PrintLog(string.Format("camera error alert. change a status of timelapse from play to stop"));

                this.m_bTimelapseThreadUserStop = true;
            }
            if (bSerialReadError)
            {
                PrintLog(string.Format("serial error alert. change a status of timelapse from play to stop"));

                this.m_bTimelapseThreadUserStop = true;
            }
            if (bSerialWriteError)
            {
                PrintLog(string.Format("serial connect error alert. change a status of timelapse from play to stop"));

                this.m_bTimelapseThreadUserStop = true;
            }

            System.Threading.Thread.Sleep(2500);

            // Stop branch: waits until both save queues are empty and shows the remaining count in
            // the progress message. A limit sensor error ends the wait at once, and a pending
            // Z-axis initialize holds it.
            if (m_bTimelapseThreadUserStop)
            {
                System.Threading.Thread.Sleep(2500);

                PrintLog(string.Format("enter TimelapseThreadUserStop thread"));

                while (true)
                {
                    System.Threading.Thread.Sleep(1);
                    if (m_bOccurLimitSensorError) break;
                    if (m_TimelapseInfo.m_bZAxisInitialize) continue;

                    if (m_ImageAfterProcessValueParamInfo.m_ProcessValue.Count > 0)
                    {
                        if (m_ProgressTimelapseHandle != IntPtr.Zero)
                        {
                            this.ChangeProgressMessage(this.GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_FINISHPROGRESS) + string.Format(" ({0})", m_ImageAfterProcessValueParamInfo.m_ProcessValue.Count));
                        }

                        continue;
                    }
                    // The all-image queue keeps its items and advances m_nIndex, so the pending
                    // count is Count - m_nIndex. For example, Count 40 with m_nIndex 35 shows (5).
                    if (m_AllImageSaveProcessParamInfo.m_ProcessValue.Count > 0 && m_AllImageSaveProcessParamInfo.m_ProcessValue.Count > m_AllImageSaveProcessParamInfo.m_nIndex)
                    {
                        if (m_ProgressTimelapseHandle != IntPtr.Zero)
                        {
                            this.ChangeProgressMessage(this.GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_FINISHPROGRESS) + string.Format(" ({0})", m_AllImageSaveProcessParamInfo.m_ProcessValue.Count - m_AllImageSaveProcessParamInfo.m_nIndex));
                        }

                        continue;
                    }

                    break;
                }

                this.PrintLog(string.Format("enter TimelapseThreadUserStop thread: break ok"));
            }
            else
            {
                // Normal-finish branch: it also waits until m_PauseIndex passes m_ProgressIndex,
                // then for the save queues, any scan saves and confluence, in that order.
                DateTime waitingTime = DateTime.Now;

                while (true)
                {
                    System.Threading.Thread.Sleep(1);
                    if (m_bOccurLimitSensorError) break;
                    if (m_TimelapseInfo.m_bZAxisInitialize) continue;

                    if (m_TimelapseStatusInfo.m_ProgressIndex > m_TimelapseStatusInfo.m_PauseIndex - 1) continue;

                    if (m_ImageAfterProcessValueParamInfo.m_ProcessValue.Count > 0)
                    {
                        if (m_ProgressTimelapseHandle != IntPtr.Zero)
                        {
                            // If no message window is open yet, the finishing-progress display is
                            // started on a pool thread and the loop pauses 1 s before checking
                            // again; otherwise only the count text is updated.
                            FormProgressForTimelapse form = (FormProgressForTimelapse)FormProgressForTimelapse.FromHandle(m_ProgressTimelapseHandle);

                            if (form != null)
                            {
                                if (this.ProgessMessageHandle() == IntPtr.Zero)
                                {
                                    System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(form.ShowProgressFinishingProjectThread), null);
                                    System.Threading.Thread.Sleep(1000);
                                }
                                else
                                {
                                    this.ChangeProgressMessage(this.GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_FINISHPROGRESS) + string.Format(" ({0})", m_ImageAfterProcessValueParamInfo.m_ProcessValue.Count));
                                }
                            }
                        }

                        continue;
                    }

                    if (m_TimelapseInfo.m_bScan)
                    {
                        try
                        {
                            // The dictionary is copied before iterating. Any exception while
                            // copying or iterating just retries on the next pass.
                            Dictionary<string, bool> holder = new Dictionary<string, bool>(this.m_bTimelapseScanImageSaveThread);

                            // Scan saves are waited for at most 300 seconds from the start of this
                            // branch; after that, true entries no longer hold the wait.
                            if (Math.Abs(waitingTime.Subtract(DateTime.Now).TotalSeconds) < 300)
                            {
                                bool bcontinue = false;

                                foreach (var v in holder)
                                {
                                    if (v.Value)
                                    {
                                        bcontinue = true;
                                        break;
                                    }
                                }

                                if (bcontinue) continue;
                            }
                        }
                        catch { continue; }
                    }

                    if (m_AllImageSaveProcessParamInfo.m_ProcessValue.Count > 0 && m_AllImageSaveProcessParamInfo.m_ProcessValue.Count > m_AllImageSaveProcessParamInfo.m_nIndex)
                    {
                        if (m_ProgressTimelapseHandle != IntPtr.Zero)
                        {
                            FormProgressForTimelapse form = (FormProgressForTimelapse)FormProgressForTimelapse.FromHandle(m_ProgressTimelapseHandle);

                            if (form != null)
                            {
                                if (this.ProgessMessageHandle() == IntPtr.Zero)
                                {
                                    System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(form.ShowProgressFinishingProjectThread), null);
                                    System.Threading.Thread.Sleep(1000);
                                }
                                else
                                {
                                    this.ChangeProgressMessage(this.GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_FINISHPROGRESS) + string.Format(" ({0})", m_AllImageSaveProcessParamInfo.m_ProcessValue.Count - m_AllImageSaveProcessParamInfo.m_nIndex));
                                }
                            }
                        }

                        continue;
                    }

                    // With confluence enabled, the run ends only once the plate point at
                    // m_ProgressIndex reports bComfluenceComplete; until then the loop keeps
                    // polling.
                    if (m_TimelapseInfo.m_bConfluence)
                    {
                        if (m_TimelapseStatusInfo.m_ProgressIndex >= 0 && m_PlateMovePoint.Count > m_TimelapseStatusInfo.m_ProgressIndex && m_PlateMovePoint[m_TimelapseStatusInfo.m_ProgressIndex].bComfluenceComplete)
                        {
                            PrintLog(string.Format("enter TimelapseThreadUserStop thread: confluence break"));

                            break;
                        }

                        continue;
                    }

                    break;
                }
            }

            if (m_TimelapseInfo.m_bConfluence && m_TimelapseInfo.m_ProjectXml != null) m_TimelapseInfo.m_ProjectXml.SetConfluenceValue(m_TimelapseInfo, m_PreviewVesselInfo.m_VesselInfo, this.m_ConFluenceValue);

            m_PlateOptionPoint.Clear();

            // FileMode.Create replaces any existing CaptureTimeInfo.osl. The Simple assembly style
            // writes type names with the assembly name only, without version details.
            using (Stream stream = File.Open(m_TimelapseInfo.m_ProjectPath + "\\CaptureTimeInfo.osl", FileMode.Create))
            {
                BinaryFormatter bin = new BinaryFormatter();
                bin.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                bin.Serialize(stream, m_TimelapseCaptureInfo);
                stream.Close();
            }
            this.m_TimelapseCaptureInfo.Clear();

            // The run flag is cleared only after the capture info has been written.
            this.m_bTimelapseThread = false;
            this.CameraLedOff(false);

            if (m_ProgressTimelapseHandle != IntPtr.Zero)
            {
                HideProgress(false);
                HideProgressMessage(false, DialogResult.OK);
            }

            // After a limit sensor error, alerts and the switch to data mode are skipped.
            // Otherwise the saved error cause picks the alert, and the serial connect flag is
            // reset so the next run does not stop at once.
            if (!m_bOccurLimitSensorError)
            {
                if (bCameraError) this.ShowAlertMessage(this.GetCaption(ClassLanguagePack.KEY.DETAIL_CONNECTION_ALERT1), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                if (bSerialReadError) this.ShowAlertMessage(this.GetCaption(ClassLanguagePack.KEY.DETAIL_CONNECTION_ALERT2), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                if (bSerialWriteError)
                {
                    this.ShowAlertMessage(this.GetCaption(ClassLanguagePack.KEY.DETAIL_CONNECTION_ALERT3), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                    this.m_bSerialConnectFail = false;
                }

                btnDataMode_MouseUp(null, null);

                HideProgressTimelapse(false);
            }

            // The queues are emptied again so the next run starts with nothing pending.
            if (m_ImageAfterProcessValueParamInfo == null) m_ImageAfterProcessValueParamInfo = new IMAGEAFTERPROCESSVALUEPARAMINFO();
            m_ImageAfterProcessValueParamInfo.Clear();

            if (m_AllImageSaveProcessParamInfo == null) m_AllImageSaveProcessParamInfo = new ALLIMAGESAVEPROCESSPARAM();
            m_AllImageSaveProcessParamInfo.Clear();
        }

        #endregion

        #region -> Scan Function -

        /// <summary>
        /// Scans an m_nScanX by m_nScanY grid of view-sized tiles centered on
        /// ScanInfo.m_DefaultPoint, with an optional final move back to the center. At each grid
        /// point it autofocuses, reads the filter, logs the coordinate and snaps every saved
        /// channel. The only return statement returns true, including when a status check ends the
        /// scan early.
        /// </summary>
        private bool ScanProtocolFunction1(object objects)
        {
            DateTime start_time = DateTime.Now;

            SCANTHREADINFO ScanInfo = (SCANTHREADINFO)objects;

            m_PlateCompletePoint.Clear();

            this.m_ScanPoint = ScanInfo.m_DefaultPoint.Clone() as PLATEPOINT;
            m_bScanThread = true;

            // One grid step moves the stage by the current view resolution: width in X, height in
            // Y.
            int nDistanceX = m_MagnificationInfo.ViewResolution.Width;
            int nDistanceY = m_MagnificationInfo.ViewResolution.Height;

            List<PointF> PointList = new List<PointF>();

            // Start offset in tiles, chosen so the grid is centered. For even N it is -(N/2 -
            // 0.5), e.g. N=4 gives -1.5; for odd N it is integer -N/2, e.g. N=3 gives -1.
            float m_nXInitPos = (ScanInfo.m_nScanX % 2 == 0) ? (float)-((double)ScanInfo.m_nScanX / 2 - 0.5) : -ScanInfo.m_nScanX / 2;
            float m_nYInitPos = (ScanInfo.m_nScanY % 2 == 0) ? (float)-((double)ScanInfo.m_nScanY / 2 - 0.5) : -ScanInfo.m_nScanY / 2;

            // The first entry is an absolute offset; every later entry is a one-tile step relative
            // to the previous point.
            PointList.Add(new PointF(m_nXInitPos, m_nYInitPos));

            // Even rows step +X and odd rows step -X, and the last column of each row steps +Y.
            // The final cell adds no step, so PointList holds exactly m_nScanX·m_nScanY entries.
            // For example, 3×2 visits (-1,-0.5),(0,-0.5),(1,-0.5),(1,0.5),(0,0.5),(-1,0.5).
            for (int nY = 0; nY < ScanInfo.m_nScanY; nY++)
            {
                for (int nX = 0; nX < ScanInfo.m_nScanX; nX++)
                {
                    if (nY == ScanInfo.m_nScanY - 1 && nX == ScanInfo.m_nScanX - 1) break;

                    if (nY % 2 == 0) // ->, ->, ^, <-, <-, ^
                    {
                        if (nX == ScanInfo.m_nScanX - 1) PointList.Add(new PointF(0, 1));
                        else PointList.Add(new PointF(1, 0));
                    }
                    else
                    {
                        if (nX == ScanInfo.m_nScanX - 1) PointList.Add(new PointF(0, 1));
                        else PointList.Add(new PointF(-1, 0));
                    }
                }
            }

            string[] Path = new string[4];
            // Channel values BRIGHT through CH3 index the four-element arrays. Each saved channel
            // gets a fresh SCANIMAGE and its own directory named after the scan.
            for (Global.CHANNEL i = Global.CHANNEL.BRIGHT; i <= Global.CHANNEL.CH3; i++)
            {
                Path[(int)i] = ScanInfo.m_Path + ClassFunctions.GetChannelDirectory(i);
                if (ScanInfo.m_bChannelSave[(int)i])
                {
                    m_ScanImage[(int)i] = new SCANIMAGE();

                    ClassFunctions.CreateDirectory(Path[(int)i] + string.Format("{0}", ScanInfo.m_Name), false);
                }
            }

            Global.CHANNEL[] prefix = new Global.CHANNEL[] { Global.CHANNEL.NONE, Global.CHANNEL.NONE, Global.CHANNEL.NONE, Global.CHANNEL.NONE};
            Global.CHANNEL[] suffix = new Global.CHANNEL[] { Global.CHANNEL.NONE, Global.CHANNEL.NONE, Global.CHANNEL.NONE, Global.CHANNEL.NONE};
            // prefix[ch] is the next saved channel after ch, or NONE. It lets the LED and camera be
            // set up for the following channel while moving in forward order.
            for (int val = 0; val < 3; val++)
            {
                // prefix[3] is never assigned in this loop, so it stays NONE. For example, with
                // channels 0, 2 and 3 saved, prefix[0]=2 and prefix[2]=3.
                prefix[val] = Global.CHANNEL.NONE;
                if (ScanInfo.m_bChannelSave[val])
                {
                    for (int val2 = val + 1; val2 <= 3; val2++)
                    {
                        if (ScanInfo.m_bChannelSave[val2])
                        {
                            prefix[val] = (Global.CHANNEL)val2;
                            break;
                        }
                    }
                }
            }
            // suffix[ch] is the previous saved channel before ch, or NONE. It plays the same role
            // when the channel order runs in reverse.
            for (int val = 1; val <= 3; val++)
            {
                // suffix[0] stays NONE. With the same channels, suffix[3]=2 and suffix[2]=0.
                suffix[val] = Global.CHANNEL.NONE;
                if (ScanInfo.m_bChannelSave[val])
                {
                    for (int val2 = val - 1; val2 >= 0; val2--)
                    {
                        if (ScanInfo.m_bChannelSave[val2])
                        {
                            suffix[val] = (Global.CHANNEL)val2;
                            break;
                        }
                    }
                }
            }

            // An extra slot is reserved for the return to the center when m_bRestorePosition is
            // set.
            PLATEPOINT[] MovePoint = new PLATEPOINT[PointList.Count + (ScanInfo.m_bRestorePosition ? 1 : 0)];

            // X - (d·-p) equals X + d·p. For example, width 1000 and offset -1.5 give a start 1500
            // units left of the center. Each point is truncated to int and built from the previous
            // one.
            MovePoint[0] = new PLATEPOINT((int)(m_ScanPoint.X - (nDistanceX * -PointList[0].X)), (int)(m_ScanPoint.Y - (nDistanceY * -PointList[0].Y)), 0, 0, m_PreviewVesselInfo.m_VesselInfo);

            for (int i = 1; i < PointList.Count; i++)
            {
                MovePoint[i] = new PLATEPOINT((int)(MovePoint[i - 1].X - (nDistanceX * -PointList[i].X)), (int)(MovePoint[i - 1].Y - (nDistanceY * -PointList[i].Y)), 0, 0, m_PreviewVesselInfo.m_VesselInfo);
            }
            if (ScanInfo.m_bRestorePosition) MovePoint[PointList.Count] = new PLATEPOINT(m_ScanPoint.X, m_ScanPoint.Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo);
            string[] ScanImageSavePath = new string[4];

            m_Camera.SetCamera(m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT));

            bool bStagePositionRead;

            // If this position read fails, the point loop exits before its first move.
            StagePositionRead(true, true, out bStagePositionRead);

            bool bDirection = false; // 정방향

            PROGRESSINFO prog_info = new PROGRESSINFO();
            bool bAFSkip = false;

            m_PlateCompletePoint.Clear();

            // Each point is a forced dual-axis move, with TimelapseStatusCheck guarding every
            // stage so a stop ends the scan between steps.
            for (int i = 0; i < MovePoint.Length; i++)
            {
                if (!TimelapseStatusCheck()) break;
                if (!bStagePositionRead || i >= MovePoint.Length) break;

                STAGEMOVETHREADINFO StageMoveInfo = new STAGEMOVETHREADINFO();
                StageMoveInfo.SetMoveInfo(0, true, true, true, false, false, true, 3); // 강제로 움직인다.
                StageMoveInfo.m_bForceCheck = true;

                StagePositionDualMove(StageMoveInfo, MovePoint[i], true, false);

                if (!TimelapseStatusCheck()) break;

                PLATEPOINT prev_checkpoint = m_Serial.m_StagePosition.Clone() as PLATEPOINT;

                if (!TimelapseStatusCheck()) break;

                // The restore point, at index PointList.Count, is moved to but never imaged.
                if (i < PointList.Count) // restore position is check
                {
                    m_PlateCompletePoint.Add(m_Serial.m_StagePosition.Clone() as PLATEPOINT);

                    WellViewDraw(m_PreviewVesselInfo.m_VesselInfo, true, true);

                    // A pause request during a timelapse ends the scan at this point.
                    if (m_bTimelapseThread && m_bTimelapseThreadUserContinue) break;

                    for (Global.CHANNEL ch = Global.CHANNEL.BRIGHT; ch <= Global.CHANNEL.CH3; ch++) // run channel
                    {
                        if (!TimelapseStatusCheck()) break;
                        // In reverse order the channels run 3, 2, 1, 0.
                        Global.CHANNEL channel = (bDirection == false) ? ch : (Global.CHANNEL)(4 - (int)ch - 1);

                        if (ScanInfo.m_bChannelSave[(int)channel])
                        {
                            AUTOFOCUSPROTOCOLPARAM param = new AUTOFOCUSPROTOCOLPARAM();
                            {
                                param.m_nPointIndex = ScanInfo.m_nIndex;
                                param.m_MovePoint = ScanInfo.m_DefaultPoint;
                                // From the second imaged point on, bAFSkip passes true, so only
                                // the first point is sent with the scan's own skip setting.
                                param.m_bAFSkip = ScanInfo.m_bAFSkip || bAFSkip;
                                param.m_nCycle = ScanInfo.m_nCycle;

                                param.m_Channel = channel;
                            };
                            AutoFocusProtocolFunction(param); // autofocus

                            // Waits for the filter response, giving up when the serial link is
                            // lost, a status check fails, or the elapsed-time test passes 5.
                            m_Serial.FilterRead();
                            DateTime filter_check_time = DateTime.Now;
                            while (!m_Serial.m_ResponseStatus.m_bFilterRead)
                            {
                                if (m_Serial == null || !m_Serial.GetSerialStatus() || !TimelapseStatusCheck()) break;
                                if (Math.Abs(DateTime.Now.Subtract(filter_check_time).Seconds) > 5) break;
                                Thread.Sleep(10);
                            }

                            bool re;
                            PLATEPOINT CurrentPoint = this.StagePositionRead(true, true, out re);
                            m_Log.PrintCoordinateLog(this, m_TimelapseInfo, m_TimelapseStatusInfo, CurrentPoint, m_Serial.m_ResponseStatus.m_FilterStatus, ScanInfo.m_DefaultPoint.WellString, ScanInfo.m_DefaultPoint.MoveIndex.ToString("00000"), channel);

                            if (!TimelapseStatusCheck()) break;

                            // The flag passed here is true only for the last grid point when the
                            // default point's MoveIndex is 1.
                            ScanSnapCameraBuffer(ScanInfo, m_ScanInfo, i, channel, ScanInfo.m_DefaultPoint.MoveIndex, ScanInfo.m_DefaultPoint.MoveIndex == 1 && i == PointList.Count - 1, ScanInfo.m_DefaultPoint.Row, ScanInfo.m_DefaultPoint.Column);

                            if (!TimelapseStatusCheck()) break;

                            // After any non-BRIGHT channel the LED is switched off.
                            if (channel != 0) CameraLedOff(false);

                            // The LED and camera for the next saved channel in the current order
                            // are set before the loop reaches it.
                            Global.CHANNEL channelchange = (bDirection == false) ? prefix[(int)channel] : suffix[(int)channel];

                            if (channelchange != Global.CHANNEL.NONE && ScanInfo.m_bChannelSave[(int)channelchange])
                            {
                                this.LedChange(new LEDCHANGEPARAM(channelchange, (byte)m_CameraSetInfo.CameraValue(channelchange).LEDPOWER, 3, false, false));
                                m_Camera.SetCamera(m_CameraSetInfo.CameraValue(channelchange));
                            }
                        }
                    }

                    CameraLedOff(false);

                    // The channel order alternates after each imaged point: forward, then reverse.
                    bDirection = !bDirection; // 방향 변경

                    if (!TimelapseStatusCheck()) break;

                    // When brightfield is saved, the camera is set back to BRIGHT values after
                    // each point.
                    if (ScanInfo.m_bChannelSave[(int)Global.CHANNEL.BRIGHT])
                    {
                        m_Camera.SetCamera(m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT));
                    }

                    bAFSkip = true;
                }
            }

            // The scan flag and completed-point list are cleared on every exit from the point
            // loop.
            m_bScanThread = false;

            m_PlateCompletePoint.Clear();

            return true;
        }

        #endregion

        #endregion
    }
}

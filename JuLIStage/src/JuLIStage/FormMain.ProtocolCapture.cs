/*
 * Runs one capture pass of a plate protocol: for each entry of m_PlateMovePoint it moves the
 * stage, decides whether to autofocus or reuse a Z height, and then hands the point to scan, video
 * or image capture. Autofocus work is paced by per-well and per-point interval counters kept in
 * m_TimelapseInfo, and by nIndexCheck, which tracks the last well that went through the focus
 * decision. Pause, resume and stop come from shared flags; m_PauseIndex and m_ProgressIndex in
 * m_TimelapseStatusInfo record where a pass stopped so a resumed pass can jump back in. When a
 * serial acknowledgement is missing, or the read-failure counter reaches its limit, the port is
 * reopened and the loop rewinds to the point that failed. After the loop the light path is reset,
 * and in timelapse mode with cycles left the Z axis is re-initialised and the stage parked over
 * the first point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Microsoft.Win32;
using System.Runtime.InteropServices;

using System.IO;



using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using Timer = System.Windows.Forms.Timer;
using Rectangle = System.Drawing.Rectangle;
using Image = System.Drawing.Image;
using Color = System.Drawing.Color;
using Brushes = System.Drawing.Brushes;
using Pen = System.Drawing.Pen;
using System.Management;
using System.Linq;
using System.Runtime;
using Microsoft.DirectX.AudioVideoPlayback;

namespace JuLIStage
{
    public partial class FormMain : System.Windows.Forms.Form
    {

        #region ProtocolCapture function field

        // Capture Protocol Form run(1)
        private void ProtocolCaptureThread(object objects)
        {
            // Each pass starts with m_PlateCompletePoint empty.
            m_PlateCompletePoint.Clear();

            // Single passes outside timelapse mode clear the protocol here. The same mode test at
            // the end of the method restores the preview, so both ends of the pass depend on
            // m_ProjectMode.
            if (m_TimelapseInfo.m_ProjectMode != Global.PROJECTMODE.TIMELAPSE)
            {
                SetProtocol(null);
            }

            // Start stamp for the elapsed-time log at the end of the pass.
            DateTime dt = DateTime.Now;

            // Reused after the loop as the start of each 10 s wait while the Z axis initialises.
            DateTime endTime = DateTime.Now;

            PrintLog(string.Format("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@"));

            PrintLog(string.Format("ProtocolCaptureThread in {0:00}.{1:00}.{2:00}", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));

            // The cycle index is padded to five digits, so cycle 3 logs as "00003".
            PrintLog(string.Format("capture index {0} start", m_TimelapseStatusInfo.m_Index.ToString("00000")));

            // Clears any stop request left over from an earlier pass. Without this, the stop
            // checks inside the loop would end the new pass at its first point.
            m_bTimelapseThreadUserStop = false;

            STAGEMOVETHREADINFO xyMove = new STAGEMOVETHREADINFO();
            // The same move descriptor serves every point. It gets reset before each point's move,
            // because the quick-mode pre-focus rewrites its Z flag from the default point's Z.
            xyMove.SetMoveInfo(0, true, true, true, m_TimelapseInfo.m_bZaxisCheck, false, false, 2);

            // Used for the quick pre-focus on a well's default point and for regular first-point
            // focus when neither quick mode nor all-cycle focus is on. Its positions come from a
            // magnification test: X20 gets one set and every other magnification gets the other.
            AUTOFOCUS.OPTION autoOptionAll = new AUTOFOCUS.OPTION(Global.CHANNEL.BRIGHT, Global.FILTERTYPE.FFT, m_TimelapseInfo.m_MagnificationInfo.Magnification);

            if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
            {
                autoOptionAll.SetPosition(0, 0, 0, 14, 30, 4, 4);
            }
            else
            {
                autoOptionAll.SetPosition(0, 50, 8, 20, 3, 4, 6);
            }

            if (m_TimelapseInfo.m_bQuickModeAF)
            {
                // Quick mode overrides the magnification-based set with the WZ fields, so the
                // earlier SetPosition only matters when quick mode is off.
                autoOptionAll.SetPosition(0, WZ1, WZZ1, WZ2, WZZ2, WZ3, WZZ3);
            }

            autoOptionAll.SetImageTouch(false, true, false, 4);

            // Used only for the later points of a well under all-position AF, when neither quick
            // mode nor all-cycle focus is on. Only the fifth argument differs between the cases:
            // 22 instead of 5 at X20, and 15 instead of 3 otherwise, when both all-position and
            // extended-range AF are on.
            AUTOFOCUS.OPTION autoOptionAll2 = new AUTOFOCUS.OPTION(Global.CHANNEL.BRIGHT, Global.FILTERTYPE.FFT, m_TimelapseInfo.m_MagnificationInfo.Magnification);

            AUTOFOCUS.OPTION autoOptionAll3 = new AUTOFOCUS.OPTION(Global.CHANNEL.BRIGHT, Global.FILTERTYPE.FFT, m_TimelapseInfo.m_MagnificationInfo.Magnification);
            // Used whenever quick mode focuses a point after the stage Z has been brought near the
            // well's QuickPosition. Its positions come from the PZ fields.
            autoOptionAll3.SetPosition(0, PZ1, PZZ1, PZ2, PZZ2, PZ3, PZZ3);

            if (m_TimelapseInfo.m_bAllPositionAF && m_TimelapseInfo.m_bExtendedRangeAF)
            {
                if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
                {
                    autoOptionAll2.SetPosition(0, 0, 0, 14, 22, 4, 4);
                }
                else
                {
                    autoOptionAll2.SetPosition(0, 0, 0, 20, 15, 4, 6);
                }
            }
            else
            {
                if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
                {
                    autoOptionAll2.SetPosition(0, 0, 0, 14, 5, 4, 4);
                }
                else
                {
                    autoOptionAll2.SetPosition(0, 0, 0, 20, 3, 4, 6);
                }
            }

            autoOptionAll2.SetImageTouch(false, true, false, 4);

            // Used for all-cycle focus on cycles after the first when quick mode is off.
            AUTOFOCUS.OPTION autoOptionAll_Sync = new AUTOFOCUS.OPTION(Global.CHANNEL.BRIGHT, Global.FILTERTYPE.FFT, m_TimelapseInfo.m_MagnificationInfo.Magnification);
            autoOptionAll_Sync.SetPosition(0, 0, 0, 0, 0, 2, 7);
            autoOptionAll_Sync.SetImageTouch(false, true, false, 4);

            // Clears per-point flags from the previous pass. bSelected is set again only when a
            // point's capture completes normally.
            foreach (PLATEPOINT item in m_PlateMovePoint)
            {
                item.bSelected = false;
                item.bComfluenceComplete = false;
            }

            // Well index of the last point that went through the focus decision. Starting at -1
            // makes the first point count as a new well.
            int nIndexCheck = -1;

            // Counts wells since the last focused well. It is checked against m_nAFInterval and
            // restarts with every pass.
            m_TimelapseInfo.m_nAFIntervalCount = 0;

            // Marks whether the current well's first point was focused (1) or skipped (-1), and
            // then counts points within the well against m_nAPInterval.
            m_TimelapseInfo.m_nAPIntervalCount = 0;

            // In the first cycle only, manual focus is enabled for every point whose stored Z is 0
            // or more. A point at -1 stays on the regular path. The flag lives on the point, so
            // later cycles keep it.
            if (m_TimelapseInfo.m_bManualFocus && m_TimelapseStatusInfo.m_Index == 0)
            {
                foreach (PLATEPOINT item in m_PlateMovePoint)
                {
                    item.bManualFocus = (item.Z >= 0) ? true : false;
                }
            }

            // True only for a point reached by resuming from the wait loop. It turns on the
            // numbered trace logs "1" to "7", which show how far that point got.
            bool bSkip = false;

            // [220126c]
            bool bSerialConnectFail = false;
            // Index of the point whose move lost its serial acknowledgement; -1 means none is
            // pending.
            int nConnFailPoint = -1;   // [220214a]

            // j advances only while m_bTimelapseThreadUserContinue is false, so while that flag is
            // set the same point is entered again and held in the wait loop. Each failure path
            // does j-- so that the increment brings j back to the failed point.
            for (int j = 0; j < m_PlateMovePoint.Count; j = (m_bTimelapseThreadUserContinue) ? j : j + 1)
            {
                // [220126c]
                if (bSerialConnectFail || (m_SerialReadFail >= m_SerialReadFailOccur))
                {
                    // ================================= [COM 기기 인식 초기화 업데이트] =================================
                    PrintLog(string.Format("#################### serial receive fail1 {0} / {1}", m_SerialReadFail, m_SerialReadFailOccur));

                    // Reopens the port. On success, j is rewound to the failed point so that it is
                    // captured again. On failure, bSerialConnectFail stays set, the point body is
                    // skipped, j keeps advancing, and each later iteration retries the reconnect.
                    // A later success still rewinds j to nConnFailPoint.
                    if (m_Serial.StartSerialThread(m_ComName, m_BaudRate, true))
                    {
                        PrintLog(string.Format("#################### serial reconnection success1 : {0}", m_Serial.PortName));

                        bSerialConnectFail = false;

                        // The rewind happens only for an index that is still inside the point
                        // list. It is consumed once by being reset to -1.
                        if (nConnFailPoint >= 0 && nConnFailPoint < m_PlateMovePoint.Count)
                        {
                            j = nConnFailPoint;
                            nConnFailPoint = -1;
                        }
                        //
                        m_bSerialReadFail = false;
                        m_bSerialConnectFail = false;
                        m_Serial.Connected = true;
                    }
                    else
                    {
                        PrintLog(string.Format("#################### serial reconnection fail1 : {0}", m_Serial.PortName));
                        // Only the shared read-fail flag is raised here. bSerialConnectFail is
                        // left set, so the next iteration tries again.
                        m_bSerialReadFail = true;
                    }

                    if (m_DeviceXml != null && m_Serial != null)
                    {
                        // Recreates the device record file if it is gone, so that the reset count
                        // below has somewhere to be written.
                        if (!File.Exists(m_DeviceXml.XmlPath))
                        {
                            CreateDeviceInfo();
                        }

                        // The reset counter is raised on every attempt, failed ones included, so
                        // the device record counts tries rather than successes; a count the start
                        // could not read (-3) is left as it is stored.
                        if (m_SerialSWReset >= 0)
                            m_DeviceXml.SetDeviceSerialError(m_Serial.m_DeviceSerial, ++m_SerialSWReset, false);
                    }

                    // The failure counter is zeroed whether or not the reconnect worked, so the
                    // threshold test fires again only after new read failures. A set
                    // bSerialConnectFail still triggers a retry on its own.
                    m_SerialReadFail = 0;
                    // ================================= [COM 기기 인식 초기화 업데이트] =================================
                }

                // Points are processed only while the link is believed good.
                if (!bSerialConnectFail)
                {
                    // Folders are made only in the first cycle. For well "A1" and MoveIndex 7 the
                    // point folder is ProjectPath\A1\POINT 00007, with one subfolder for each
                    // channel index 0 to 3 whose m_bChannelSave entry is set.
                    if (m_TimelapseStatusInfo.m_Index == 0)
                    {
                        // Directory & Channel create
                        string sDirectory = m_TimelapseInfo.m_ProjectPath + "\\" + m_PlateMovePoint[j].WellString;
                        ClassFunctions.CreateDirectory(sDirectory, false);
                        sDirectory += "\\" + "POINT " + m_PlateMovePoint[j].MoveIndex.ToString("00000");
                        ClassFunctions.CreateDirectory(sDirectory, false);

                        for (int l = 0; l <= 3; l++)
                        {
                            if (m_TimelapseInfo.m_bChannelSave[l])
                            {
                                ClassFunctions.CreateChannelDirectory(sDirectory, (Global.CHANNEL)l);
                            }
                        }
                    }

                    // Cleared for every point, so the trace logs follow only the point entered
                    // straight after a resume.
                    bSkip = false;
                    // While the continue flag is set, this spins in 1 ms steps. It leaves the loop
                    // in one of two ways: by jumping to m_PauseIndex when the flag clears or a
                    // stop arrives, or by simply breaking when TimelapseStatusCheck fails.
                    while (m_bTimelapseThreadUserContinue)
                    {
                        System.Threading.Thread.Sleep(1);

                        if (((m_bTimelapseThread && m_bTimelapseThreadUserStop) || !m_bTimelapseThreadUserContinue))
                        {
                            // Resumes at the stored pause index. That index is the same point if
                            // it was interrupted mid-way, or the next point if the previous one
                            // finished.
                            j = m_TimelapseStatusInfo.m_PauseIndex;
                            if (j < m_PlateMovePoint.Count)
                            {
                                PrintLog(string.Format("pause --> play : capture index [{0} - {1}] / cycle {2:00000} / Point Index {3:00000}", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex.ToString("00000"), m_TimelapseStatusInfo.m_Index, j + 1));
                            }
                            bSkip = true;
                            break;
                        }

                        if (!TimelapseStatusCheck())
                        {
                            break;
                        }
                    }

                    // A resume index past the last point means the pass was already complete, so
                    // the loop ends.
                    if (bSkip && m_PlateMovePoint.Count <= j)
                    {
                        break;
                    }

                    // Published as the point now in progress.
                    m_TimelapseStatusInfo.m_ProgressIndex = j;
                    // Stop or thread-off before any stage work: the next index is saved as the
                    // resume point and the pass ends.
                    if (!m_bTimelapseThread || (m_bTimelapseThread && m_bTimelapseThreadUserStop))
                    {
                        m_TimelapseStatusInfo.m_PauseIndex = j + 1;
                        break;
                    }

                    // While TimelapsePauseCheck reports true, the point is skipped without moving
                    // or capturing.
                    if (!TimelapsePauseCheck())
                    {
                        if (bSkip)
                        {
                            PrintLog(string.Format("1"));
                        }

                        // This is the list entry itself, because PLATEPOINT is a reference type.
                        // Every Z and offset written to it below persists into later cycles.
                        PLATEPOINT plateMoveEndPoint = m_PlateMovePoint[j];
                        bool sChk;

                        // Test Time
                        PLATEPOINT plateCurrPoint_0 = StagePositionRead(true, true, out sChk);
                        // Passes the current-minus-target X and Y distances; the return value is
                        // not used here.
                        GetMoveTime(plateCurrPoint_0.X - plateMoveEndPoint.X, plateCurrPoint_0.Y - plateMoveEndPoint.Y);

                        PLATEPOINT defaultPoint = null;
                        bool bDefault = false;
                        // Takes the first default point that shares this point's well, if there is
                        // one.
                        foreach (PLATEPOINT item in m_PlateDefaultPoint)
                        {
                            // Well (set) 별 결과로 팝업 수정
                            if (item.WellIndex == plateMoveEndPoint.WellIndex)
                            {
                                defaultPoint = item;
                                bDefault = true;
                                break;
                            }
                        }

                        // Quick-mode pre-focus runs only in the first cycle and only at the first
                        // point of each new well, with autofocus, all-position AF and quick mode
                        // all on.
                        if (m_TimelapseInfo.m_bAutoFocus && m_TimelapseInfo.m_bAllPositionAF && m_TimelapseInfo.m_bQuickModeAF &&
                            m_TimelapseStatusInfo.m_Index == 0 && plateMoveEndPoint.WellIndex != nIndexCheck)
                        {
                            // An interval below 2 focuses every new well. Otherwise a well is
                            // focused only when the well counter is a multiple of the interval:
                            // with interval 3, counter values 0 and 3 qualify and 1 and 2 do not.
                            if (m_TimelapseInfo.m_nAFInterval < 2 || (m_TimelapseInfo.m_nAFInterval > 1 && m_TimelapseInfo.m_nAFIntervalCount % m_TimelapseInfo.m_nAFInterval == 0))
                            {
                                if (bDefault)
                                {
                                    //[kmj6]
                                    xyMove.SetMoveInfo(0, true, true, true, (defaultPoint.Z > 0) ? true : false, false, false, 2);
                                    // Moves to the well's default point. Z is included only when
                                    // that point's stored Z is above 0.
                                    StagePositionDualMove(xyMove, defaultPoint, true, false);

                                    // [220126c]

                                    if (m_bAckProcess && !m_Serial.m_ResponseStatus.m_bAckResponse)
                                    {
                                        // No acknowledgement after the move: the point is
                                        // remembered, j-- plus continue lands the for step back on
                                        // it, and the top of the loop reconnects before it is
                                        // retried.
                                        bSerialConnectFail = true;
                                        PrintLog(string.Format("# occur serial connection Error (0): capture index [{0} - {1}] / cycle {2:00000} / Point Index {3:00000}", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex.ToString("00000"), m_TimelapseStatusInfo.m_Index, j + 1));
                                        nConnFailPoint = j;
                                        j--;
                                        continue;
                                    }

                                    // The code reads defaultPoint.Z after the focus call as the
                                    // result. That value is kept as QuickPosition and the stored Z
                                    // is put back. For example, a stored Z of 1000 and a found
                                    // focus of 1040 leave Z at 1000 and QuickPosition at 1040.
                                    int nprevz = defaultPoint.Z;

                                    ProtocolAutoFocusFunction(0, ref autoOptionAll, ref defaultPoint, false);
                                    defaultPoint.QuickPosition = defaultPoint.Z;
                                    defaultPoint.Z = nprevz;

                                    bool sChk2;
                                    // Refreshes the position after focusing; the value read here
                                    // is not used later in the method.
                                    plateCurrPoint_0 = StagePositionRead(true, true, out sChk2);
                                }
                            }
                        }

                        if (bSkip)
                        {
                            PrintLog(string.Format("2"));
                        }

                        // Restores the Z flag from the Z-axis setting after the pre-focus may have
                        // changed it.
                        xyMove.SetMoveInfo(0, true, true, true, m_TimelapseInfo.m_bZaxisCheck, false, false, 2);
                        PLATEPOINT plateCurrPoint = StagePositionRead(true, true, out sChk);

                        // With the Z-axis check off and a good position read, the target takes the
                        // stage's current Z, so the move leaves the height alone. The exception is
                        // manual-focus points, which switch Z movement on and go to their stored
                        // Z. If the read fails, the stored Z stays.
                        if (sChk && !m_TimelapseInfo.m_bZaxisCheck)
                        {
                            if (m_TimelapseInfo.m_bManualFocus)
                            {
                                if (plateMoveEndPoint.bManualFocus)
                                {
                                    xyMove.SetMoveInfo(0, true, true, true, true, false, false, 2);
                                }
                                else
                                {
                                    plateMoveEndPoint.Z = plateCurrPoint.Z;
                                }
                            }
                            else
                            {
                                plateMoveEndPoint.Z = plateCurrPoint.Z;
                            }
                        }

                        if (bSkip)
                        {
                            PrintLog(string.Format("3"));
                        }

                        // [0714a]
                        xyMove.SetMoveInfo(j, true, 3);

                        // [0714a]
                        if (!m_bTimelapseThread || (m_bTimelapseThread && m_bTimelapseThreadUserStop))
                        {
                            // A second stop check, just before the stage moves, so that a stop
                            // arriving during the pre-focus still saves the next index and ends
                            // the pass.
                            m_TimelapseStatusInfo.m_PauseIndex = j + 1;
                            break;
                        }

                        // The main move for this point. Its flags were set per point just before.
                        StagePositionDualMove(xyMove, plateMoveEndPoint, true, false);

                        // [220126c]
                        if (m_bAckProcess && !m_Serial.m_ResponseStatus.m_bAckResponse)
                        {
                            // Same recovery as before, but with no continue: the capture work is
                            // all in the else branch, so decrementing j is enough to retry this
                            // point.
                            bSerialConnectFail = true;
                            PrintLog(string.Format("# occur serial connection Error (1): capture index [{0} - {1}] / cycle {2:00000} / Point Index {3:00000}", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex.ToString("00000"), m_TimelapseStatusInfo.m_Index, j + 1));
                            nConnFailPoint = j;
                            j--;
                        }
                        else
                        {

                            //[kmj3][iresou7]
                            // ========================== [값 확인] ==========================
                            if (bSkip)
                            {
                                PrintLog(string.Format("4"));
                            }

                            // If the continue flag was set during the move, nothing is captured
                            // and this index is stored so the wait loop resumes at this same
                            // point.
                            if (m_bTimelapseThreadUserContinue)
                            {
                                m_TimelapseStatusInfo.m_PauseIndex = j;
                            }
                            else
                            {
                                if (!m_bTimelapseThread || (m_bTimelapseThread && m_bTimelapseThreadUserStop))
                                {
                                    m_TimelapseStatusInfo.m_PauseIndex = j + 1;
                                    break;
                                }

                                if (bSkip)
                                {
                                    PrintLog(string.Format("5"));
                                }

                                // Becomes true when this point reuses a Z instead of running
                                // autofocus. It is passed to scan and image capture and blocks
                                // focus propagation after imaging.
                                bool bNextPointCopy = false;
                                // Autofocus is considered only for non-manual points, and only in
                                // the first cycle unless all-cycle focus is on.
                                if (!plateMoveEndPoint.bManualFocus && m_TimelapseInfo.m_bAutoFocus)
                                {
                                    if (m_TimelapseInfo.m_bAllCycleFocus || m_TimelapseStatusInfo.m_Index == 0)
                                    {
                                        // The first point of each well goes through the
                                        // well-interval decision; later points of the same well
                                        // fall to the all-position branch.
                                        if (plateMoveEndPoint.WellIndex != nIndexCheck)
                                        {
                                            // [0211a] AuotoFocus Option
                                            if (m_TimelapseInfo.m_nAFInterval < 2 || (m_TimelapseInfo.m_nAFInterval > 1 && m_TimelapseInfo.m_nAFIntervalCount % m_TimelapseInfo.m_nAFInterval == 0))
                                            {
                                                // All-cycle focus on later cycles refocuses from the
                                                // stored Z and records how far focus drifted.
                                                if (m_TimelapseInfo.m_bAllCycleFocus && m_TimelapseStatusInfo.m_Index != 0)
                                                {
                                                    //[kmj1]
                                                    int nprevz = plateMoveEndPoint.Z;
                                                    if (m_TimelapseInfo.m_bQuickModeAF)
                                                    {
                                                        if (bDefault)
                                                        {
                                                            bool sChk2 = false;
                                                            // In quick mode the stage is first brought near the
                                                            // focus found in the first cycle. A gap of more than
                                                            // 5 triggers the move: QuickPosition 1040 against a
                                                            // current Z of 1030 moves, while 1043 does not.
                                                            plateCurrPoint = StagePositionRead(true, true, out sChk2);
                                                            if (sChk2 && ((int)(Math.Abs(defaultPoint.QuickPosition - plateCurrPoint.Z)) > 5))
                                                            {
                                                                // The target keeps the current X and Y and takes
                                                                // only QuickPosition as its Z.
                                                                PLATEPOINT plateMove = new PLATEPOINT(plateCurrPoint.X, plateCurrPoint.Y, defaultPoint.QuickPosition, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                                                                STAGEMOVETHREADINFO xyzMove = new STAGEMOVETHREADINFO();
                                                                // This move descriptor differs from the per-point
                                                                // one: only the Z axis flag is on among the axes.
                                                                xyzMove.SetMoveInfo(0, true, false, false, true, true, false, 2);
                                                                StagePositionDualMove(xyzMove, plateMove, false, false);

                                                                // [220126c]
                                                                if (m_bAckProcess && !m_Serial.m_ResponseStatus.m_bAckResponse)
                                                                {
                                                                    bSerialConnectFail = true;
                                                                    PrintLog(string.Format("# occur serial connection Error (2): capture index [{0} - {1}] / cycle {2:00000} / Point Index {3:00000}", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex.ToString("00000"), m_TimelapseStatusInfo.m_Index, j + 1));
                                                                    nConnFailPoint = j;
                                                                    j--;
                                                                    continue;
                                                                }
                                                            }

                                                            // When quick mode finds no default point for the
                                                            // well, no focus runs, Z is unchanged and the logged
                                                            // offset is 0.
                                                            ProtocolAutoFocusFunction(j, ref autoOptionAll3, ref plateMoveEndPoint, false);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The final argument is always false here, because
                                                        // this branch requires m_bAllCycleFocus to be true.
                                                        ProtocolAutoFocusFunction(j, ref autoOptionAll_Sync, ref plateMoveEndPoint, (!m_TimelapseInfo.m_bAllCycleFocus && m_TimelapseInfo.m_Cycle > 1) ? true : false);
                                                    }
                                                    // Drift of the new focus from the stored Z: a stored
                                                    // Z of 1200 focused at 1215 gives an offset of 15.
                                                    plateMoveEndPoint.m_nAFoffset = plateMoveEndPoint.Z - nprevz;
                                                    PrintLog(string.Format("AllCycleFocus index [{0} - {1}] / cycle {2:00000} / Point Index {3:00000} change offset [{4}]", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex.ToString("00000"), m_TimelapseStatusInfo.m_Index, j + 1, plateMoveEndPoint.m_nAFoffset));
                                                }
                                                else if (m_TimelapseInfo.m_bQuickModeAF)
                                                {
                                                    // First-cycle quick mode uses the same approach step
                                                    // before focusing with the PZ-based option.
                                                    if (bDefault)
                                                    {
                                                        bool sChk2 = false;
                                                        plateCurrPoint = StagePositionRead(true, true, out sChk2);
                                                        if (sChk2 && ((int)(Math.Abs(defaultPoint.QuickPosition - plateCurrPoint.Z)) > 5))
                                                        {
                                                            PLATEPOINT plateMove = new PLATEPOINT(plateCurrPoint.X, plateCurrPoint.Y, defaultPoint.QuickPosition, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                                                            STAGEMOVETHREADINFO xyzMove = new STAGEMOVETHREADINFO();
                                                            xyzMove.SetMoveInfo(0, true, false, false, true, true, false, 2);
                                                            StagePositionDualMove(xyzMove, plateMove, false, false);

                                                            // [220126c]
                                                            if (m_bAckProcess && !m_Serial.m_ResponseStatus.m_bAckResponse)
                                                            {
                                                                bSerialConnectFail = true;
                                                                PrintLog(string.Format("# occur serial connection Error (3): capture index [{0} - {1}] / cycle {2:00000} / Point Index {3:00000}", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex.ToString("00000"), m_TimelapseStatusInfo.m_Index, j + 1));
                                                                nConnFailPoint = j;
                                                                j--;
                                                                continue;
                                                            }
                                                        }

                                                        ProtocolAutoFocusFunction(j, ref autoOptionAll3, ref plateMoveEndPoint, false);
                                                    }
                                                }
                                                else
                                                {
                                                    // The final argument is true when all-cycle focus is
                                                    // off and the protocol has more than one cycle, for
                                                    // example 5 cycles; it is false for a single-cycle
                                                    // run.
                                                    ProtocolAutoFocusFunction(j, ref autoOptionAll, ref plateMoveEndPoint, (!m_TimelapseInfo.m_bAllCycleFocus && m_TimelapseInfo.m_Cycle > 1) ? true : false);
                                                }

                                                // Marks the well's first point as focused, so its
                                                // later points count from 1 in the all-position
                                                // branch.
                                                m_TimelapseInfo.m_nAPIntervalCount = 1;
                                                bNextPointCopy = false;
                                            }
                                            else
                                            {
                                                // A well that misses its focus turn is marked -1, so
                                                // all its later points copy the current Z instead of
                                                // focusing.
                                                m_TimelapseInfo.m_nAPIntervalCount = -1;
                                                bNextPointCopy = true;
                                            }

                                            // Counted once per new well, not per point. With
                                            // interval 2, wells reached at counter values 0, 1 and
                                            // 2 focus at 0 and 2.
                                            m_TimelapseInfo.m_nAFIntervalCount++;
                                        }
                                        else if (m_TimelapseInfo.m_bAllPositionAF)
                                        {
                                            // [0211a] AuotoFocus Option
                                            if (m_TimelapseInfo.m_nAPIntervalCount > 0)
                                            {
                                                // Within a well, interval 3 focuses point 1 (counter
                                                // set to 1), skips points 2 and 3 (counters 1 and
                                                // 2), focuses point 4 (counter 3), and so on. An
                                                // interval below 2 focuses every point.
                                                if (m_TimelapseInfo.m_nAPInterval < 2 || (m_TimelapseInfo.m_nAPInterval > 1 && m_TimelapseInfo.m_nAPIntervalCount % m_TimelapseInfo.m_nAPInterval == 0))
                                                {
                                                    if (m_TimelapseInfo.m_bAllPositionAF)
                                                    {
                                                        if (m_TimelapseInfo.m_bAllCycleFocus && m_TimelapseStatusInfo.m_Index != 0)
                                                        {
                                                            //[kmj1]
                                                            int nprevz = plateMoveEndPoint.Z;
                                                            if (m_TimelapseInfo.m_bQuickModeAF)
                                                            {
                                                                if (bDefault)
                                                                {
                                                                    bool sChk2 = false;
                                                                    plateCurrPoint = StagePositionRead(true, true, out sChk2);
                                                                    if (sChk2 && ((int)(Math.Abs(defaultPoint.QuickPosition - plateCurrPoint.Z)) > 5))
                                                                    {
                                                                        PLATEPOINT plateMove = new PLATEPOINT(plateCurrPoint.X, plateCurrPoint.Y, defaultPoint.QuickPosition, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                                                                        STAGEMOVETHREADINFO xyzMove = new STAGEMOVETHREADINFO();
                                                                        xyzMove.SetMoveInfo(0, true, false, false, true, true, false, 2);
                                                                        StagePositionDualMove(xyzMove, plateMove, false, false);

                                                                        // [220126c]
                                                                        if (m_bAckProcess && !m_Serial.m_ResponseStatus.m_bAckResponse)
                                                                        {
                                                                            bSerialConnectFail = true;
                                                                            PrintLog(string.Format("# occur serial connection Error (4): capture index [{0} - {1}] / cycle {2:00000} / Point Index {3:00000}", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex.ToString("00000"), m_TimelapseStatusInfo.m_Index, j + 1));
                                                                            nConnFailPoint = j;
                                                                            j--;
                                                                            continue;
                                                                        }
                                                                    }

                                                                    ProtocolAutoFocusFunction(j, ref autoOptionAll3, ref plateMoveEndPoint, false);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The final argument is always false here, because
                                                                // this branch requires m_bAllCycleFocus.
                                                                ProtocolAutoFocusFunction(j, ref autoOptionAll_Sync, ref plateMoveEndPoint, (!m_TimelapseInfo.m_bAllCycleFocus && m_TimelapseInfo.m_Cycle > 1) ? true : false);
                                                            }
                                                            // Same drift record as for the first point of a
                                                            // well, so every point focused in a later cycle logs
                                                            // its offset.
                                                            plateMoveEndPoint.m_nAFoffset = plateMoveEndPoint.Z - nprevz;
                                                            PrintLog(string.Format("AllCycleFocus index [{0} - {1}] / cycle {2:00000} / Point Index {3:00000} change offset [{4}]", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex.ToString("00000"), m_TimelapseStatusInfo.m_Index, j + 1, plateMoveEndPoint.m_nAFoffset));

                                                        }
                                                        else if (m_TimelapseInfo.m_bQuickModeAF)
                                                        {
                                                            if (bDefault)
                                                            {
                                                                bool sChk2 = false;
                                                                plateCurrPoint = StagePositionRead(true, true, out sChk2);
                                                                if (sChk2 && ((int)(Math.Abs(defaultPoint.QuickPosition - plateCurrPoint.Z)) > 5))
                                                                {
                                                                    PLATEPOINT plateMove = new PLATEPOINT(plateCurrPoint.X, plateCurrPoint.Y, defaultPoint.QuickPosition, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                                                                    STAGEMOVETHREADINFO xyzMove = new STAGEMOVETHREADINFO();
                                                                    xyzMove.SetMoveInfo(0, true, false, false, true, true, false, 2);
                                                                    StagePositionDualMove(xyzMove, plateMove, false, false);

                                                                    // [220126c]
                                                                    if (m_bAckProcess && !m_Serial.m_ResponseStatus.m_bAckResponse)
                                                                    {
                                                                        bSerialConnectFail = true;
                                                                        PrintLog(string.Format("# occur serial connection Error (5): capture index [{0} - {1}] / cycle {2:00000} / Point Index {3:00000}", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex.ToString("00000"), m_TimelapseStatusInfo.m_Index, j + 1));
                                                                        nConnFailPoint = j;
                                                                        j--;
                                                                        continue;
                                                                    }
                                                                }

                                                                ProtocolAutoFocusFunction(j, ref autoOptionAll3, ref plateMoveEndPoint, false);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The only use of the extended-range option set.
                                                            ProtocolAutoFocusFunction(j, ref autoOptionAll2, ref plateMoveEndPoint, (!m_TimelapseInfo.m_bAllCycleFocus && m_TimelapseInfo.m_Cycle > 1) ? true : false);
                                                        }
                                                    }

                                                    // Moves the per-well point counter toward the next
                                                    // multiple of the interval.
                                                    m_TimelapseInfo.m_nAPIntervalCount++;
                                                    bNextPointCopy = false;
                                                }
                                                else
                                                {
                                                    // Skipped points still advance the counter so that
                                                    // the spacing holds; this else is only reachable
                                                    // when the interval is above 1.
                                                    if (m_TimelapseInfo.m_nAPInterval > 1) m_TimelapseInfo.m_nAPIntervalCount++;
                                                    bNextPointCopy = true;
                                                }
                                            }
                                            else
                                            {
                                                // The first point of this well was not focused, so
                                                // every later point in it keeps the current Z.
                                                plateMoveEndPoint.Z = plateCurrPoint.Z;
                                                bNextPointCopy = true;
                                            }
                                        }
                                        else
                                        {
                                            // Without all-position AF, only a well's first point
                                            // can focus; the rest take the current Z.
                                            plateMoveEndPoint.Z = plateCurrPoint.Z;
                                            bNextPointCopy = true;
                                        }

                                        // Recorded after the decision, so the next point of the
                                        // same well does not count as a new well.
                                        nIndexCheck = plateMoveEndPoint.WellIndex;
                                    }
                                }

                                if (bSkip)
                                {
                                    PrintLog(string.Format("6"));
                                }

                                // Test Time
                                PrintLog(string.Format("capture index [{0} - {1}] / cycle {2:00000} / Point Index {3:00000}", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex.ToString("00000"), m_TimelapseStatusInfo.m_Index, j + 1));

                                // Key is well, move index and cycle, for example "A1_7_0". A
                                // repeated key overwrites the stored duration instead of adding a
                                // second entry.
                                string sKey = string.Format("{0}_{1}_{2}", m_PlateMovePoint[j].WellString, m_PlateMovePoint[j].MoveIndex, m_TimelapseStatusInfo.m_Index);
                                if (m_TimelapseCaptureInfo.ContainsKey(sKey)) { m_TimelapseCaptureInfo[sKey] = m_TimelapseStatusInfo.m_nDuration; }
                                else { m_TimelapseCaptureInfo.Add(sKey, m_TimelapseStatusInfo.m_nDuration); }

                                if (bSkip)
                                {
                                    PrintLog(string.Format("7"));
                                }

                                // Exactly one capture path runs per point: scan takes precedence,
                                // then video recording, then still images.
                                if (m_TimelapseInfo.m_bScan)
                                {
                                    ScanProtocolFunction(plateMoveEndPoint, j, bNextPointCopy);
                                }
                                else if (m_TimelapseInfo.m_bRealAVIRecord)
                                {
                                    // The point index and target travel boxed in an object array.
                                    RecordProtocolFunction(new object[] { j, plateMoveEndPoint });
                                }
                                else
                                {
                                    IMAGEPROTOCOLPARAM imageparam = new IMAGEPROTOCOLPARAM(m_TimelapseStatusInfo.m_Index, j, plateMoveEndPoint, bNextPointCopy, m_TimelapseInfo.m_bChannelSave);

                                    // The focus follow-up below runs only after a successful image
                                    // capture.
                                    if (ImageProtocolFunction(imageparam))
                                    {
                                        if (m_TimelapseInfo.m_bAutoFocus)
                                        {
                                            // Skipped when all-position AF has interval 1, since
                                            // every point then focuses for itself.
                                            if (!m_TimelapseInfo.m_bAllPositionAF || (m_TimelapseInfo.m_bAllPositionAF && m_TimelapseInfo.m_nAPInterval != 1))
                                            {
                                                if (m_TimelapseInfo.m_bChannelFocus || m_TimelapseInfo.m_bFocusOffset)
                                                {
                                                    // w0417
                                                    if (m_TimelapseInfo.m_bChannelFocus && !bNextPointCopy)
                                                    {
                                                        foreach (PLATEPOINT point in m_PlateMovePoint)
                                                        {
                                                            if (plateMoveEndPoint.WellIndex == point.WellIndex)
                                                            {
                                                                if (plateMoveEndPoint.MoveIndex < point.MoveIndex)
                                                                {
                                                                    point.Z = plateMoveEndPoint.Z;
                                                                    point.m_ChannelFocus[0] = plateMoveEndPoint.Z;
                                                                    point.m_ChannelFocus = plateMoveEndPoint.m_ChannelFocus;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    bool bEnd;
                                                    // After channel imaging, the stage is returned to
                                                    // the point's focus Z. With a current Z of 1300 and
                                                    // a target of 1250, dMove is 50 and the stage steps
                                                    // 50 in direction M; a negative dMove uses direction
                                                    // P.
                                                    plateCurrPoint = StagePositionRead(true, true, out bEnd);
                                                    if (bEnd)
                                                    {
                                                        double dMove = plateCurrPoint.Z - plateMoveEndPoint.Z;
                                                        if (Math.Abs(dMove) > 0d)
                                                        {
                                                            StageSingleMove(Global.STAGE_AXIS.Z, (dMove < 0) ? Global.STAGE_DIRECTION.P : Global.STAGE_DIRECTION.M, (int)Math.Abs(dMove), true, true, true, false);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // [220126c]
                                // Point간 MoveTime 길어지는 현상 해결을 위한 조치 (일정 Count 되면 PortOpen Refresh, 작업 문서 이력 참조)
                                if (m_SerialReadFail >= m_SerialReadFailOccur)
                                {
                                    // ================================= [COM 기기 인식 초기화 업데이트] =================================
                                    PrintLog(string.Format("#################### serial receive fail2 {0} / {1}", m_SerialReadFail, m_SerialReadFailOccur));

                                    // A second reconnect check after capture. It leaves j and
                                    // bSerialConnectFail untouched, since this point finished.
                                    if (m_Serial.StartSerialThread(m_ComName, m_BaudRate, true))
                                    {
                                        PrintLog(string.Format("#################### serial reconnection success2 : {0}", m_Serial.PortName));
                                        //
                                        m_bSerialReadFail = false;
                                        m_bSerialConnectFail = false;
                                        m_Serial.Connected = true;
                                    }
                                    else
                                    {
                                        PrintLog(string.Format("#################### serial reconnection fail2 : {0}", m_Serial.PortName));
                                        m_bSerialReadFail = true;
                                    }

                                    if (m_DeviceXml != null && m_Serial != null)
                                    {
                                        if (!File.Exists(m_DeviceXml.XmlPath))
                                        {
                                            CreateDeviceInfo();
                                        }

                                        if (m_SerialSWReset >= 0)
                                            m_DeviceXml.SetDeviceSerialError(m_Serial.m_DeviceSerial, ++m_SerialSWReset, false);
                                    }

                                    // Zeroed here as well, so the next point starts with a fresh
                                    // failure count.
                                    m_SerialReadFail = 0;
                                    // ================================= [COM 기기 인식 초기화 업데이트] =================================
                                }

                                if (m_bTimelapseThreadUserContinue)
                                {
                                    // The continue flag was set during capture, so the point is
                                    // not marked complete and the wait loop resumes at this same
                                    // index.
                                    m_TimelapseStatusInfo.m_PauseIndex = j;
                                }
                                else
                                {
                                    // Normal completion: the time is appended to the point's
                                    // history, the point is marked selected, the elapsed time is
                                    // written to the project file, and the next index becomes the
                                    // resume point.
                                    m_PlateMovePoint[j].ImageCaputeCompleteTime.Add(DateTime.Now);
                                    plateMoveEndPoint.bSelected = true;

                                    m_TimelapseInfo.m_ProjectXml.SetProjectElapseTime(m_TimelapseStatusInfo.m_ElapseTime);
                                    m_TimelapseStatusInfo.m_PauseIndex = j + 1;
                                }
                            }
                        }

                    }
                }
            }

            // [kmj2][iresou7]
            if (bSerialConnectFail || (m_SerialReadFail >= m_SerialReadFailOccur))
            {
                // ================================= [COM 기기 인식 초기화 업데이트] =================================
                PrintLog(string.Format("#################### serial receive fail3 {0} / {1}", m_SerialReadFail, m_SerialReadFailOccur));

                // Final reconnect attempt so that the next pass or cycle does not start on a
                // failed port.
                if (m_Serial.StartSerialThread(m_ComName, m_BaudRate, true))
                {
                    PrintLog(string.Format("#################### serial reconnection success3 : {0}", m_Serial.PortName));
                    //
                    m_bSerialReadFail = false;
                    m_bSerialConnectFail = false;
                    m_Serial.Connected = true;
                }
                else
                {
                    PrintLog(string.Format("#################### serial reconnection fail3 : {0}", m_Serial.PortName));
                    m_bSerialReadFail = true;
                }

                if (m_DeviceXml != null && m_Serial != null)
                {
                    if (!File.Exists(m_DeviceXml.XmlPath))
                    {
                        CreateDeviceInfo();
                    }

                    if (m_SerialSWReset >= 0)
                        m_DeviceXml.SetDeviceSerialError(m_Serial.m_DeviceSerial, ++m_SerialSWReset, false);
                }

                m_SerialReadFail = 0;
                // ================================= [COM 기기 인식 초기화 업데이트] =================================
            }


            // [220309]
            FilterChange(new FILTERCHANGEPARAM(Global.CHANNEL.BRIGHT, true, false));
            // After the pass, the filter goes back to the bright channel and the camera LED is
            // switched off before any further stage work.
            CameraLedOff(false);


            // [0707a]
            if (m_TimelapseInfo.m_bAutoFocus || m_TimelapseInfo.m_bManualFocus)
            {
                // This is written to the shared settings, so from the next pass on every point
                // move includes Z and the current-Z substitution for the target no longer applies.
                m_TimelapseInfo.m_bZaxisCheck = true;
            }

            if (m_TimelapseInfo.m_ProjectMode == Global.PROJECTMODE.TIMELAPSE)
            {
                // Reset to the short form used by the per-point moves before parking.
                xyMove.SetMoveInfo(0, true, 3);
                // Parking happens only if not stopped and another cycle remains. At index 3 of 5
                // cycles, 4 < 5 parks; at index 4, 5 < 5 does not.
                if (!m_bTimelapseThreadUserStop && m_TimelapseStatusInfo.m_Index + 1 < m_TimelapseInfo.m_Cycle)
                {
                    // The cached serial Z is the fallback if the fresh position read fails.
                    int nzp = m_Serial.m_StagePosition.Z;
                    //w0714
                    bool sChk;
                    PLATEPOINT plateCurrPoint = StagePositionRead(true, true, out sChk);
                    if (sChk)
                    {
                        nzp = plateCurrPoint.Z;
                    }

                    endTime = DateTime.Now;
                    if (m_TimelapseInfo.m_bAutoFocus && !m_TimelapseInfo.m_bAllCycleFocus)    // Z축 Initialize Continuous Timelapse
                    {
                        // The flag is held only while the Z axis initialises, and cleared again
                        // right after.
                        m_TimelapseInfo.m_bZAxisInitialize = true;
                        // The loop runs at most three attempts: the post-increment test passes
                        // after attempts with counter 0 and 1 and fails after 2.
                        int nInitTry = 0;
                        TimeSpan waitTime;
                        do
                        {
                            m_Serial.AxisInitialize(false, false, true);
                            endTime = DateTime.Now;

                            do
                            {
                                Thread.Sleep(10);
                                // Polls every 10 ms and stops waiting as soon as the move response
                                // arrives, or after 10 s, whichever comes first.
                                if (m_Serial.m_ResponseStatus.m_bStageMoveReponse)
                                {
                                    break;
                                }
                                waitTime = DateTime.Now.Subtract(endTime);
                            } while (Math.Abs(waitTime.TotalSeconds) < 10);    // 10s 이상 응답이 없을 경우 다음 step 으로 이

                            // An attempt is accepted if Z lands strictly within 20 of INITZ: a
                            // reading 19 away passes, 20 away does not.
                            if (m_Serial.m_StagePosition.Z > INITZ - 20 && m_Serial.m_StagePosition.Z < INITZ + 20)
                            {
                                break;
                            }
                        } while (nInitTry++ < 2);
                        m_TimelapseInfo.m_bZAxisInitialize = false;
                    }


                    // Parking over the first point is done only when the protocol has more than
                    // one point.
                    if (m_PlateMovePoint.Count > 1)
                    {
                        PrintLog("try device initialize x y axis.");

                        DeviceAxisInit();
                        // The X and Y move is made only if the axis initialisation reported a move
                        // response. It targets the first point's X and Y at the Z saved before
                        // initialising.
                        if (m_Serial.m_ResponseStatus.m_bStageMoveReponse)
                        {
                            STAGEMOVETHREADINFO nextMove = new STAGEMOVETHREADINFO();
                            PLATEPOINT nextPoint = new PLATEPOINT(m_PlateMovePoint[0].X, m_PlateMovePoint[0].Y, nzp, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                            nextMove.SetMoveInfo(0, true, true, true, false, false, true, 3);
                            StagePositionDualMove(nextMove, nextPoint, true, false);
                        }
                    }
                }

            }


            PrintLog(string.Format("TimelapseCapture out {0:00}.{1:00}.{2:00}", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));

            // Logs the hours, minutes and seconds components of the time since the pass started.
            PrintLog(string.Format("TimelapseCapture elapse {0:00}.{1:00}.{2:00}", (DateTime.Now - dt).Hours, (DateTime.Now - dt).Minutes, (DateTime.Now - dt).Seconds));

            if (m_TimelapseInfo.m_ProjectMode != Global.PROJECTMODE.TIMELAPSE)
            {
                // Single passes restore the preview state and refresh the stage position;
                // timelapse runs leave those for the next cycle.
                m_PlateOptionPoint.Clear();
                ChangePreviewMode(m_PreviewMode, true, false);
                SetCameraPlay(false);
                bool sChk;
                StagePositionRead(true, false, out sChk);
            }

            PrintLog(string.Format("capture index {0:00000} finish", m_TimelapseStatusInfo.m_Index));
            m_TimelapseStatusInfo.m_CaptureThreadEndTime.Add(DateTime.Now);
            // Set last, after the end time is appended, so a reader of m_bProgress sees the
            // completed record.
            m_TimelapseStatusInfo.m_bProgress = true;
        }
        #endregion
    }
}

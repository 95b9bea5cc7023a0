/*
 * Runs a tiled, multichannel image scan around one plate point and hands the captured images to a
 * background saver. ScanProtocolFunction fills a SCANTHREADINFO from the timelapse settings and
 * calls ScanProtocolFunction2 synchronously. That method turns the grid size into a serpentine
 * list of stage positions. Then, for each enabled channel from 0 to 3, it autofocuses, visits
 * every position and snaps images, and finally readies the LED, filter and camera for the next
 * enabled channel. Scan state is shared through m_ScanPoint, m_PlateCompletePoint and
 * m_bScanThread, and the scan stops early when TimelapseStatusCheck fails or the stage position
 * cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Media;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Expects a SCANTHREADINFO boxed as object. Returns the save parameters of every image
        /// captured, across all channels, in capture order.
        /// </summary>
        private List<TIMELAPSESCANIMAGESAVEPARAM> ScanProtocolFunction2(object objects)
        {
            List<TIMELAPSESCANIMAGESAVEPARAM> Infos = new List<TIMELAPSESCANIMAGESAVEPARAM>();

            SCANTHREADINFO ScanInfo = (SCANTHREADINFO)objects;

            // Resets the per-scan state that WellViewDraw and the capture loop rely on.
            // m_ScanPoint is cloned so the grid centre stays fixed while the stage moves.
            m_PlateCompletePoint.Clear();
            m_ScanPoint = ScanInfo.m_DefaultPoint.Clone() as PLATEPOINT;
            m_bScanThread = true;

            int nViewWidth = m_MagnificationInfo.ViewResolution.Width;
            int nViewHeight = m_MagnificationInfo.ViewResolution.Height;
            // MovePoint holds steps in field-of-view units. Its first entry is the offset from the
            // centre to the first tile: 3 tiles give -1 (integer division), and 4 tiles give -(2 -
            // 0.5) = -1.5, so an even grid stays centred on the point.
            List<PointF> MovePoint = new List<PointF>();

            //XY 배열정보 저장
            float fMoveX = ScanInfo.m_nScanX % 2 == 0 ? -((float)ScanInfo.m_nScanX / 2 - 0.5f) : -(ScanInfo.m_nScanX / 2);
            float fMoveY = ScanInfo.m_nScanY % 2 == 0 ? -((float)ScanInfo.m_nScanY / 2 - 0.5f) : -(ScanInfo.m_nScanY / 2);
            MovePoint.Add(new PointF(fMoveX, fMoveY));

            // Builds a serpentine path. Even rows step +1 in X and odd rows step -1, with a +1 Y
            // step at each row end. For 3x2 the steps are (1,0),(1,0),(0,1),(-1,0),(-1,0), so
            // MovePoint.Count always equals X*Y.
            for (int j = 0; j < ScanInfo.m_nScanY; j++)
            {
                for (int i = 0; i < ScanInfo.m_nScanX; i++)
                {
                    // The last tile gets no step, because the offset entry already accounts for
                    // one position.
                    if (j == ScanInfo.m_nScanY - 1 && i == ScanInfo.m_nScanX - 1)
                    {
                    }
                    else
                    {
                        if (j % 2 == 0)
                        {
                            if (i == ScanInfo.m_nScanX - 1)
                                MovePoint.Add(new PointF(0, 1));
                            else
                                MovePoint.Add(new PointF(1, 0));
                        }
                        else
                        {
                            if (i == ScanInfo.m_nScanX - 1)
                                MovePoint.Add(new PointF(0, 1));
                            else
                                MovePoint.Add(new PointF(-1, 0));
                        }
                    }
                }
            }

            // Directories and SCANIMAGE buffers are made only for channels whose save flag is set,
            // but all four path strings are built.
            string[] path = new string[4];
            for (int i = 0; i <= 3; i++)
            {
                path[i] = ScanInfo.m_Path + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i);
                if (ScanInfo.m_bChannelSave[i])
                {
                    m_ScanImage[i] = new SCANIMAGE();
                    ClassFunctions.CreateDirectory(path[i] + String.Format("{0}", ScanInfo.m_Name), false);
                }
            }

            // One extra slot is reserved when m_bRestorePosition is set, so the stage can return
            // to the grid centre after the last tile.
            PLATEPOINT[] movepoint = new PLATEPOINT[MovePoint.Count + (ScanInfo.m_bRestorePosition ? 1 : 0)];
            // Turns the relative steps into absolute stage coordinates by accumulating view width
            // and height times each step. Example: centre X 5000, width 1000, offset -1 gives
            // 4000, then 5000, then 6000. Results are truncated by the int cast.
            movepoint[0] = new PLATEPOINT((int)(m_ScanPoint.X - nViewWidth * -(MovePoint[0].X)),
                (int)(m_ScanPoint.Y - nViewHeight * -(MovePoint[0].Y)),
                0, 0,
                m_PreviewVesselInfo.m_VesselInfo);
            for (int i = 1; i < MovePoint.Count; i++)
            {
                movepoint[i] = new PLATEPOINT((int)(movepoint[i - 1].X - nViewWidth * -(MovePoint[i].X)),
                    (int)(movepoint[i - 1].Y - nViewHeight * -(MovePoint[i].Y)),
                    0, 0,
                    m_PreviewVesselInfo.m_VesselInfo);
            }
            if (ScanInfo.m_bRestorePosition) movepoint[MovePoint.Count] = new PLATEPOINT(m_ScanPoint.X, m_ScanPoint.Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo);

            m_Camera.SetCamera(m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT));

            Global.CHANNEL[] TurnBackChannel = new Global.CHANNEL[] {
                Global.CHANNEL.NONE,
                Global.CHANNEL.NONE,
                Global.CHANNEL.NONE,
                Global.CHANNEL.NONE
            };

            // For each enabled channel 0 to 2, records the next enabled channel after it, so the
            // hardware can be switched to it once the current channel is done. Channel 3 never has
            // a successor.
            for (Int32 nChannel = 0; nChannel < 3; nChannel++)
            {
                TurnBackChannel[nChannel] = Global.CHANNEL.NONE;
                if (ScanInfo.m_bChannelSave[nChannel])
                {
                    for (Int32 j = nChannel + 1; j <= 3; j++)
                    {
                        if (ScanInfo.m_bChannelSave[j])
                        {
                            TurnBackChannel[nChannel] = (Global.CHANNEL)j;
                            break;
                        }
                    }
                }
            }

            bool ReadingOK;
            // A failed read here stops the channel loop before any capture.
            PLATEPOINT Returnpos = StagePositionRead(true, true, out ReadingOK);
            STAGEMOVETHREADINFO OldInfo = new STAGEMOVETHREADINFO();

            // Channels are scanned one after another over the whole grid, so the stage covers
            // every tile once per enabled channel.
            for (int SnapMode = 0; SnapMode <= 3; SnapMode++)
            {
                if (!TimelapseStatusCheck() || !ReadingOK)
                {
                    break;
                }
                else if (ScanInfo.m_bChannelSave[SnapMode])
                {
                    int i = 0;

                    // With timelapse autofocus on, the stage first returns to the grid centre so
                    // focus is found there and not at the last tile of the previous channel.
                    if (m_TimelapseInfo.m_bAutoFocus)
                    {
                        OldInfo.SetMoveInfo(ScanInfo.m_nIndex, true, true, true, false, false, true, 3);
                        OldInfo.m_bForceCheck = true;
                        StagePositionDualMove(OldInfo, m_ScanPoint, true);
                    }
                    AUTOFOCUSPROTOCOLPARAM threadparam = new AUTOFOCUSPROTOCOLPARAM()
                    {
                        m_nPointIndex = ScanInfo.m_nIndex,
                        m_MovePoint = ScanInfo.m_DefaultPoint,
                        m_bAFSkip = ScanInfo.m_bAFSkip,
                        m_nCycle = ScanInfo.m_nCycle,
                        m_Channel = (Global.CHANNEL)SnapMode
                    };
                    AutoFocusProtocolFunction(threadparam);

                    // Each channel starts with an empty list of completed points, so the well view
                    // only shows tiles done for the current channel.
                    m_PlateCompletePoint.Clear();
                    for (i = 0; i < movepoint.Length; i++)
                    {
                        // The bound test repeats the loop condition. The status test lets a stop
                        // request interrupt the scan between tiles.
                        if (!TimelapseStatusCheck() || i >= movepoint.Length)
                        {
                            break;
                        }
                        //1. 이동
                        OldInfo.SetMoveInfo(ScanInfo.m_nIndex, true, true, true, false, false, true, 3);
                        OldInfo.m_bForceCheck = true;

                        // Each move re-reads the stage position. If that read fails, the remaining
                        // tiles and channels are abandoned.
                        StagePositionDualMove(OldInfo, movepoint[i], true);
                        PrintLog(string.Format("# point start: [{0}] - [{1}]", OldInfo.m_nPointIndex, i));
                        Returnpos = StagePositionRead(true, true, out ReadingOK);


                        if (!ReadingOK || !TimelapseStatusCheck())
                            break;

                        // Every field is captured. With restore-position on, the last entry is the
                        // move back to the scan point and is skipped.
                        if (i < MovePoint.Count) //원상복귀 옵션을 실행했을 경우에는 제일 마지막에 아래쪽으로 이동하지 않도록 함.
                        {
                            //2. 이동된 좌표 저장 - 촬상된 좌표로 저장
                            m_PlateCompletePoint.Add(m_Serial.m_StagePosition.Clone() as PLATEPOINT);

                            //촬상된 우물만 흰색으로 변경, particle 정보는 영향이 없음
                            WellViewDraw(m_PreviewVesselInfo.m_VesselInfo, true, true);

                            if (!TimelapseStatusCheck())
                                break;

                            //3. 현재 좌표에항 이미지 촬영하여 저장
                            List<TIMELAPSESCANIMAGESAVEPARAM> ResultOne = ScanSnapCameraBuffer(ScanInfo, m_ScanInfo, i, (Global.CHANNEL)SnapMode, ScanInfo.m_DefaultPoint.MoveIndex, ScanInfo.m_DefaultPoint.MoveIndex == 1 && i == MovePoint.Count - 1, ScanInfo.m_DefaultPoint.Row, ScanInfo.m_DefaultPoint.Column);
                            // The coordinate log is written once per channel, at the first tile
                            // only.
                            if(i == 0)
                                m_Log.PrintCoordinateLog(this, m_TimelapseInfo, m_TimelapseStatusInfo, Returnpos, m_Serial.m_ResponseStatus.m_FilterStatus, ScanInfo.m_DefaultPoint.WellString, ScanInfo.m_DefaultPoint.MoveIndex.ToString("00000"), (Global.CHANNEL)SnapMode);
                            if (ResultOne.Count > 0)
                                Infos.AddRange(ResultOne);

                            // A stop request after a capture returns the images gathered so far,
                            // including ones from earlier channels.
                            if (!TimelapseStatusCheck())
                                return Infos;

                            // Non-bright channels turn the LED off after each tile. Channel 0
                            // leaves its lighting as is.
                            if (SnapMode != 0)
                                CameraLedOff(false);
                        }
                    }
                    //체널별로 이미지 촬영 및 stop 여부 체크 촬영 이후에 채널별 필터 및 카메라 셋팅, 조명 off
                    if (TimelapseStatusCheck())
                    {
                        // When another enabled channel follows, its LED power, filter and camera
                        // settings are applied now. Otherwise the camera goes back to the
                        // bright-field settings.
                        if (SnapMode != 3 && TurnBackChannel[SnapMode] != Global.CHANNEL.NONE && ScanInfo.m_bChannelSave[(Int32)TurnBackChannel[SnapMode]])
                        {
                            LedChange(new LEDCHANGEPARAM(TurnBackChannel[SnapMode], (Byte)m_CameraSetInfo.CameraValue(TurnBackChannel[SnapMode]).LEDPOWER, 3, false));
                            FilterChange(new FILTERCHANGEPARAM(TurnBackChannel[SnapMode], true));
                            m_Camera.SetCamera(m_CameraSetInfo.CameraValue(TurnBackChannel[SnapMode]));
                            // The 500 ms pause gives the LED and filter change time before the
                            // next channel's autofocus.
                            System.Threading.Thread.Sleep(500);
                        }
                        else
                            m_Camera.SetCamera(m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT));
                    }
                }
            }

            #region 원상복귀 -> 옵션시 가장 마지막점에서만 진행하고 AF포인트얻는동작수행(현재 좌표를 가능여부 상관없이얻기 때문에 이동과정중에 동작을 저장할 경우에는 사용불가)
  
            // Clears the scan flag and completed points once every channel has been scanned.
            m_bScanThread = false;
            m_PlateCompletePoint.Clear();
            #endregion

            return Infos;
        }

        /// <summary>
        /// Always returns true. Success is reflected only in whether images were queued and counts
        /// updated.
        /// </summary>
        private bool ScanProtocolFunction(PLATEPOINT movepoint, int nIndex, bool bAFskip)
        {
            // m_Path becomes project\well\POINT nnnnn\, and m_Name is SCAN followed by the 1-based
            // cycle number in five digits. Restore position is off so the stage stays at the last
            // tile.
            SCANTHREADINFO threadinfo = new SCANTHREADINFO(
                Global.CAMERATYPEMODE.LT365,
                m_MagnificationInfo.ScaleX04,
                m_MagnificationInfo.ScaleX10,
                m_MagnificationInfo.ScaleX20)
            {
                m_Path = m_TimelapseInfo.m_ProjectPath + "\\" + m_PlateMovePoint[nIndex].WellString + "\\POINT " +
                         m_PlateMovePoint[nIndex].MoveIndex.ToString("00000") + "\\",
                m_Name = "\\SCAN " + (m_TimelapseStatusInfo.m_Index + 1).ToString("00000"),
                m_nScanX = m_TimelapseInfo.m_nScanX,
                m_nScanY = m_TimelapseInfo.m_nScanY,
                m_bCropImage = m_TimelapseInfo.m_bCropImage,
                m_bBitmapSave = m_TimelapseInfo.m_bBitmapSave,
                m_bRegulate = false,
                m_bChannelSave = m_TimelapseInfo.m_bChannelSave,
                m_bHideProgress = false,
                m_bRestorePosition = false, //원상복귀 옵션 true 시 위쪽우물 제외하고 스캔할 수 있기 때문에, 스캔속도 최소화를 위해 원상복구 false !
                m_MagnificationInfo = m_MagnificationInfo,
                m_DefaultPoint = movepoint,
                m_nIndex = nIndex,
                m_bAFSkip = bAFskip,
                m_nCycle = m_TimelapseStatusInfo.m_Index
            };

            // Runs the whole scan on the calling thread. Saving happens afterwards, separately.
            List<TIMELAPSESCANIMAGESAVEPARAM> ResultList = ScanProtocolFunction2(threadinfo);

            if(ResultList.Count > 0)
            {
                // The key is the scan's folder path. Setting it true, or adding it if absent,
                // marks that folder as having a pending save before the worker starts.
                string save_key = threadinfo.m_Path + threadinfo.m_Name;
                if (m_bTimelapseScanImageSaveThread.ContainsKey(save_key))
                    m_bTimelapseScanImageSaveThread[save_key] = true;
                else
                    m_bTimelapseScanImageSaveThread.Add(save_key, true);
                // The worker receives the key and the image list as a two-element object array.
                ThreadPool.QueueUserWorkItem(new WaitCallback(TimelapseScanImageSaveThread), new object[] { save_key, ResultList });

                // Each saved channel records the 1-based cycle number as its latest image index,
                // both in the project XML and in the point's ImageCount.
                for (int j = 0; j <= 3; j++)
                {
                    if (threadinfo.m_bChannelSave[j])
                    {
                        m_TimelapseInfo.m_ProjectXml.SetProjectElapseImageIndex(m_PlateMovePoint[nIndex].WellString, m_PlateMovePoint[nIndex].MoveIndex, ClassFunctions.GetChannelXmlString((Global.CHANNEL)j), m_TimelapseStatusInfo.m_Index + 1);
                        m_PlateMovePoint[nIndex].ImageCount[j] = m_TimelapseStatusInfo.m_Index + 1;////>> 다른 timelapse 건 2번시 +2+2로 4가 되어버림 이거때문에 4개 입력
                    }
                }
            }
            return true;
        }
    }
}

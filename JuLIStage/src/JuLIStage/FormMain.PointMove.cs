/*
 * Handles mouse and button events on the main form. Clicks on the well and plate views become
 * stage moves or new and moved user points, several option panels are toggled, and the current
 * stage Z is stored as a saved focus. A click position is turned from picture-box pixels into
 * stage coordinates using the vessel's load point, draw spacing and scale, plus a row/column
 * offset from the 1-based PointIndex. The motion itself runs as thread-pool work in
 * WellMoveThread, PlateMoveThread, StageAllMove or StagePositionDualMoveThread. GetMoveTime turns
 * the straight-line distance into an estimate that decides whether a progress dialog or an alert
 * is shown. Focus values sit on PLATEPOINT objects as Z for all channels and m_ChannelFocus per
 * channel, with -1 treated as unset.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Microsoft.DirectX.AudioVideoPlayback;
using OpenCvSharp;
namespace JuLIStage
{
    public partial class FormMain : Form
    {
        void picWell_MouseLeave(object sender, EventArgs e)
        {
            // picture box 에서 벗어나면 tooltip을 숨긴다
            if (this.toolTip.Active)
                this.toolTip.SetToolTip((Control)this.picWell, null);
        }

        /// <summary>
        /// Finishes a click on the well picture. The order of checks matters: an ended drag, then a
        /// pending point relocation, then a busy time-lapse, and only after that the view-mode
        /// specific stage move or point add.
        /// </summary>
        private void picWell_MouseUp(object sender, MouseEventArgs e)
        {
            // A drag ended here, so both mouse flags are cleared and the release must not also be
            // treated as a click that moves the stage.
            if (m_bPicWellMove)
            {
                m_bPicWellDown = false;
                m_bPicWellMove = false;
                return;
            }
            // The flags are cleared before any branch below, so an early return further down never
            // leaves the picture in a pressed state.
            m_bPicWellDown = false;
            m_bPicWellMove = false;
            // A marked point was picked for relocation. The first point flagged bMove is removed
            // and a new one is added at the release position, converted with the current view
            // resolution.
            if (m_bSelectedWellMousePoint)
            {
                Point nPoint = e.Location;
                foreach (var cmp in m_WellPointInfo.m_WellMousePoint)
                {
                    if (cmp.bMove)
                    {
                        m_WellPointInfo.DeletePoint(cmp);
                        m_WellPointInfo.AddPoint(m_MagnificationInfo.ViewResolution, m_PreviewVesselInfo.m_VesselInfo, nPoint);

                        // The loop stops right after the point set has been changed, so
                        // enumeration never resumes over the altered collection.
                        break;
                    }
                }
                // The selection flag is reset and the well view is redrawn, and the release does
                // not move the stage.
                m_bSelectedWellMousePoint = false;

                // refresh image
                WellViewDraw(m_PreviewVesselInfo.m_VesselInfo);
                return;
            }
            // Stage moves and point edits are ignored while a time-lapse thread runs or a
            // time-lapse progress window handle is held.
            if (m_bTimelapseThread || m_ProgressTimelapseHandle != IntPtr.Zero) return;
            bool bRedraw = false;
            // Auto, admin system and record modes only move the stage. The click point is made
            // relative to the drawn well area before MoveWellPoint converts it to stage units.
            if (m_ViewMode == Global.VIEWMODE.AUTO || m_ViewMode == Global.VIEWMODE.ADMINSYSTEM || m_ViewMode == Global.VIEWMODE.RECORDMODE)
            {
                if (m_bMapMode)
                {
                    // m_bMouseControlInverse swaps the buttons: normally Left is the primary
                    // button and Right the secondary, and when it is set the roles are reversed.
                    if (e.Button == (m_bMouseControlInverse == false ? MouseButtons.Left : MouseButtons.Right))
                    {
                        // In map mode only the primary button moves the stage, and it also unlocks
                        // the load-map button and restarts the camera preview.
                        SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
                        SetCameraChannelControlLock(m_PreviewMode, true);
                        btnLoadMap.SetImageLock(false);
                        SetCameraPlay(true);
                        MoveWellPoint(m_PreviewVesselInfo.m_VesselInfo, new PointF(e.Location.X - m_PreviewVesselInfo.m_VesselInfo.DrawWellArea.X, e.Location.Y - m_PreviewVesselInfo.m_VesselInfo.DrawWellArea.Y), m_PreviewWellSize);
                    }
                }
                else
                {
                    // Outside map mode any button moves the stage after the channel controls are
                    // re-enabled and the camera is restarted.
                    SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
                    SetCameraChannelControlLock(m_PreviewMode, true);
                    SetCameraPlay(true);
                    MoveWellPoint(m_PreviewVesselInfo.m_VesselInfo, new PointF(e.Location.X - m_PreviewVesselInfo.m_VesselInfo.DrawWellArea.X, e.Location.Y - m_PreviewVesselInfo.m_VesselInfo.DrawWellArea.Y), m_PreviewWellSize);
                }
            }
            else if (m_ViewMode == Global.VIEWMODE.OPTION)
            {
                // In option mode with map mode off, the primary button moves the stage and the
                // secondary button adds a marked point at the click position.
                if (m_bMapMode == false)
                {
                    if (e.Button == (m_bMouseControlInverse == false ? MouseButtons.Left : MouseButtons.Right))
                    {
                        SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
                        SetCameraChannelControlLock(m_PreviewMode, true);
                        SetCameraPlay(true);
                        MoveWellPoint(m_PreviewVesselInfo.m_VesselInfo, new PointF(e.Location.X - m_PreviewVesselInfo.m_VesselInfo.DrawWellArea.X, e.Location.Y - m_PreviewVesselInfo.m_VesselInfo.DrawWellArea.Y), m_PreviewWellSize);
                    }
                    else if (e.Button == (m_bMouseControlInverse == false ? MouseButtons.Right : MouseButtons.Left))
                    {
                        // While a scan is set to cover the whole well, user points are refused and
                        // an alert is shown instead.
                        if (m_TimelapseInfo.m_bScan && m_bWholeWell)
                        {
                            ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_WHOLEWELL_ALERT1), false, true);
                            return;
                        }
                        m_WellPointInfo.AddPoint(m_MagnificationInfo.ViewResolution, m_PreviewVesselInfo.m_VesselInfo, e.Location);
                        // Once at least one point exists, the position edit button is relabelled
                        // with the clear caption.
                        btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);
                        bRedraw = true;
                    }
                    // The undo button is enabled exactly when at least one user point remains.
                    btnPointUndo.SetImageEnable(m_WellPointInfo.m_WellMousePoint.Count > 0);
                }
                else
                {
                    // In option mode with map mode on, a click only restarts the camera preview.
                    SetCameraPlay(true);
                }
            }
            // The well view is redrawn only when a point was added, because stage moves are
            // redrawn by their own threads.
            if (bRedraw == true)
                WellViewDraw(m_PreviewVesselInfo.m_VesselInfo);
        }

        /// <summary>
        /// Moves the stage to a stored plate point by index. The target list is chosen by
        /// param.m_bUseMovePoint of a newly built STAGEMOVETHREADINFO: m_PlateMovePoint or
        /// m_PlateDefaultPoint. An index beyond the chosen list returns with no move.
        /// </summary>
        public void MovePlatePoint(int nPointIndex, bool bThread = false, bool bDialog = true)
        {

            STAGEMOVETHREADINFO param = new STAGEMOVETHREADINFO();


            if (param.m_bUseMovePoint == true && m_PlateMovePoint.Count <= nPointIndex) return;
            else if (param.m_bUseMovePoint == false && m_PlateDefaultPoint.Count <= nPointIndex) return;

            PLATEPOINT p;
            if (param.m_bUseMovePoint == true) p = m_PlateMovePoint[nPointIndex];
            else p = m_PlateDefaultPoint[nPointIndex];

            // The current stage position is cloned so that later direction and distance math works
            // from one consistent snapshot.
            PLATEPOINT stageMove = m_Serial.m_StagePosition.Clone() as PLATEPOINT;

            // Default points whose bContain flag is false are skipped with no move.
            if (param.m_bUseMovePoint == false && p.bContain == false) return;
            PLATEPOINT movePoint = new PLATEPOINT(p.X, p.Y, p.Z, 0, m_PreviewVesselInfo.m_VesselInfo);

            // The focus stays -1 unless a saved focus is found below. In that case the move keeps
            // the current stage Z.
            int focus = -1;

            //region input the movepoint.
            if (m_ViewMode == Global.VIEWMODE.AUTO || m_ViewMode == Global.VIEWMODE.RECORDMODE)
            {
                // In auto and record modes, the all-channel preview uses the point's Z and a
                // single-channel preview uses that channel's stored focus.
                if (m_PreviewMode == Global.CHANNEL.ALL)
                {
                    focus = p.Z;
                }
                else if (m_PreviewMode != Global.CHANNEL.NONE)
                {
                    focus = p.m_ChannelFocus[(int)m_PreviewMode];
                }

            }
            else if (m_ViewMode == Global.VIEWMODE.OPTION && m_bReadyForProtocolSetting == false)
            {
                // In option mode with manual focus, before protocol setting is ready, a focus
                // saved on an overlapping option point takes priority over the default point.
                if (m_TimelapseInfo.m_bManualFocus == true)
                {
                    List<PLATEPOINT> pplist = CheckOverlapAreaOptionPoint(m_MagnificationInfo, m_PlateOptionPoint, movePoint, false);
                    if (pplist.Count > 0)
                    {
                        if (m_PreviewMode == Global.CHANNEL.ALL)
                        {
                            focus = pplist[0].Z;
                        }
                        else if (m_PreviewMode != Global.CHANNEL.NONE)
                        {
                            focus = pplist[0].m_ChannelFocus[(int)m_PreviewMode];

                            // Searches from the preview channel's index up to ALL, skips NONE, and
                            // keeps the first value that is not -1. Reaching ALL uses the point's
                            // Z. If every value is -1, focus stays -1.
                            for (int i = (int)m_PreviewMode; i <= (int)Global.CHANNEL.ALL; i++)
                            {
                                if (i == (int)Global.CHANNEL.NONE) continue;
                                if (i == (int)Global.CHANNEL.ALL)
                                {
                                    focus = pplist[0].Z;
                                }
                                else
                                {
                                    focus = pplist[0].m_ChannelFocus[i];
                                }
                                if (focus != -1)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // No option point overlaps, so the default point's Z is used.
                        focus = p.Z;
                    }
                }
                
            }
            //end focus input
            if (focus != -1)
            {
                // A known focus moves all three axes at once. StageAllMove receives, for X, Y and
                // Z, a direction (M when the target is below the current value, otherwise P) and
                // an absolute distance.
                param.SetMoveInfo(nPointIndex, true, false, false, true, true, false);
                movePoint.Z = focus;
                // Example: target X 1000 with stage X 1500 gives M and 500, and target Y 2000 with
                // stage Y 1200 gives P and 800.
                object[] pList = new object[9] { ((p.X - stageMove.X) < 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P                                    // M or P direction X
                                                , Math.Abs(p.X - stageMove.X)                                                                                   // move length X
                                                , ((p.Y - stageMove.Y) < 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P                               // M or P direction Y
                                                , Math.Abs(p.Y - stageMove.Y)                                                                                   // move length Y   
                                                , ((focus - stageMove.Z) < 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P                   // M or P direction Z
                                                , Math.Abs(focus - stageMove.Z)                                                                                   // move length Z
                                                , true
                                                , true
                                                , false};
                // With bThread the move is queued to the thread pool and this method goes on to
                // the dialog logic. Otherwise the move runs synchronously on this thread.
                if (bThread) ThreadPool.QueueUserWorkItem(StageAllMove, pList);
                else StageAllMove(pList);
            }
            else
            {
                // With no focus known, only X and Y change: movePoint keeps the current stage Z
                // and goes to StagePositionDualMoveThread.
                param.SetMoveInfo(nPointIndex, true, false, false, false, bDialog, false);
                movePoint.Z = stageMove.Z;
                object[] pList = new object[4] { param, movePoint, true, false };

                if (bThread) ThreadPool.QueueUserWorkItem(StagePositionDualMoveThread, pList);
                else StagePositionDualMoveThread(pList);
            }

            // The estimate uses only the X and Y distance. Z travel is not included.
            int movetime = GetMoveTime(p.X - stageMove.X, p.Y - stageMove.Y);

            // A dialog is shown only for threaded moves that may show one and whose estimate
            // exceeds 3. The int overload of GetMoveTime returns 1 for distances under about 2834
            // units and at least 11 for longer ones, so in practice this separates short moves
            // from long ones.
            if (bDialog && movetime > 3 && bThread)
            {
                // Without automatic COM port connection, these view modes show a move alert
                // instead of the progress dialog. With m_bMoveStopShow, choosing Cancel sends a
                // stop request to the stage.
                if (m_bAutoComportConnect == false)
                {
                    if (m_ViewMode == Global.VIEWMODE.AUTO || m_ViewMode == Global.VIEWMODE.OPTION || m_ViewMode == Global.VIEWMODE.RECORDMODE)
                    {
                        if (m_bMoveStopShow == true)
                        {
                            if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_MOVE_ALERT1), false, false, true) == DialogResult.Cancel)
                            {
                                m_Serial.StageMoveStopRequest();
                            }
                        }
                        else
                        {
                            ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_MOVE_ALERT1));
                        }
                        // After the alert the method returns, so the progress dialog is not shown
                        // as well.
                        return;
                    }
                }
                ShowDialogProgress();
            }
        }

        /// <summary>
        /// 마우스로 plate point 를 클릭했을 때 사용하는 함수이다.
        /// </summary>
        /// <param name="vesselinfo"></param>
        /// <param name="point"></param>
        /// <param name="ViewSize"></param>
        private void MovePlatePoint(VESSELINFO vesselinfo, PointF point, SizeF ViewSize)
        {
            // The current stage position is snapshotted only to estimate travel time. The move
            // itself is computed again inside PlateMoveThread from the same three arguments.
            PLATEPOINT stageMove = m_Serial.m_StagePosition.Clone() as PLATEPOINT;

            // Column and row of the 1-based PointIndex in a grid nX wide, by integer division (nX
            // must be nonzero). Example: nX 12, PointIndex 14 gives (13/12)=1 row and 14-12-1=1
            // column, so the offsets are one DistanceX and one DistanceY.
            float offsetX = (float)((vesselinfo.DistanceX) * ((vesselinfo.PointIndex) - ((vesselinfo.PointIndex - 1) / vesselinfo.nX) * vesselinfo.nX - 1));
            float offsetY = (float)((vesselinfo.DistanceY) * ((vesselinfo.PointIndex - 1) / vesselinfo.nX));

            //calculate.
            double stageMoveX = vesselinfo.LoadPoint.X + ((point.X - (vesselinfo.DrawPlateHorizonSpace)) / vesselinfo.DrawWellHorizonScale) + (int)offsetX;
            // Stage target = load point + (pixel minus plate draw margin) / well draw scale + the
            // grid offset truncated to int. The plate margins are used here, while MoveWellPoint
            // uses the well margins.
            double stageMoveY = vesselinfo.LoadPoint.Y + ((point.Y - (vesselinfo.DrawPlateVerticalSpace)) / vesselinfo.DrawWellVerticalScale) + (int)offsetY;
            // dishMove holds the distance from the target to the current position. Its sign does
            // not matter because only its length feeds the time estimate.
            PLATEPOINT dishMove = new PLATEPOINT((int)(stageMove.X - stageMoveX), (int)(stageMove.Y - stageMoveY), 0, 0, m_PreviewVesselInfo.m_VesselInfo);

            int movetime = GetMoveTime(dishMove.X, dishMove.Y);

            // The move is queued before any dialog is shown, so the stage is already moving while
            // a modal alert or progress dialog is open.
            ThreadPool.QueueUserWorkItem(PlateMoveThread, new object[3] { vesselinfo, point, ViewSize });

            // The same rules as in the index-based MovePlatePoint apply, using the
            // position-move-progress caption.
            if (movetime > 3)
            {
                if (m_bAutoComportConnect == false)
                {
                    if (m_ViewMode == Global.VIEWMODE.AUTO || m_ViewMode == Global.VIEWMODE.OPTION || m_ViewMode == Global.VIEWMODE.RECORDMODE)
                    {
                        if (m_bMoveStopShow == true)
                        {
                            if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_MOVEPROGRESS), false, false, true) == DialogResult.Cancel)
                            {
                                m_Serial.StageMoveStopRequest();
                            }
                        }
                        else
                        {
                            ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_MOVEPROGRESS));
                        }
                        return;
                    }
                }
                ShowDialogProgress();
            }
        }

        /// <summary>
        /// Estimates move time from a point's X and Y distance. Example: X 30000, Y 40000 gives
        /// length 50000, times the factor is 8.82, plus 0.5 truncates to 9, plus 10 gives 19. This
        /// overload always adds 10, so a zero distance yields 10.
        /// </summary>
        int GetMoveTime(PLATEPOINT dishpoint)
        {
            int movetime = (int)(Math.Pow(Math.Pow(Math.Abs(dishpoint.X), 2) + Math.Pow(Math.Abs(dishpoint.Y), 2), 0.5) * 0.00017644863692112267 + 0.5) + 10;
            return movetime;
        }
        /// <summary>
        /// Same estimate as the PLATEPOINT overload, but a result that rounds to 0 (a length under
        /// about 2834) returns 1 instead of 10. Any longer length returns the rounded value plus
        /// 10, so the lowest result above 1 is 11.
        /// </summary>
        int GetMoveTime(int distanceX, int distanceY)
        {
            int movetime = (int)(Math.Pow(Math.Pow(Math.Abs(distanceX), 2) + Math.Pow(Math.Abs(distanceY), 2), 0.5) * 0.00017644863692112267 + 0.5);

            if (movetime <= 0) return 1;
            return movetime + 10;
        }

        /// <summary>
        /// Converts a click inside the drawn well into a stage target, in the same way as the
        /// pixel-based MovePlatePoint but with the well draw margins. No dialog is shown, and
        /// WellMoveThread performs the move from the same three arguments.
        /// </summary>
        private void MoveWellPoint(VESSELINFO dishinfo, PointF point, SizeF ViewSize)
        {
            PLATEPOINT stageMove = m_Serial.m_StagePosition.Clone() as PLATEPOINT;
            //left, top
            float offsetX = (float)((dishinfo.DistanceX) * ((dishinfo.PointIndex) - (((dishinfo.PointIndex - 1) / dishinfo.nX) * dishinfo.nX) - 1));
            float offsetY = (float)((dishinfo.DistanceY) * ((dishinfo.PointIndex - 1) / dishinfo.nX));

            //calculate.
            double stageMoveX = dishinfo.LoadPoint.X + ((point.X - (dishinfo.DrawWellHorizonSpace)) / dishinfo.DrawWellHorizonScale) + (int)offsetX;
            double stageMoveY = dishinfo.LoadPoint.Y + ((point.Y - (dishinfo.DrawWellVerticalSpace)) / dishinfo.DrawWellVerticalScale) + (int)offsetY;
            PLATEPOINT dishMove = new PLATEPOINT((int)(stageMove.X - stageMoveX), (int)(stageMove.Y - stageMoveY), 0, 0, m_PreviewVesselInfo.m_VesselInfo);

            int movetime = GetMoveTime(dishMove.X, dishMove.Y);

            ThreadPool.QueueUserWorkItem(WellMoveThread, new object[3] { dishinfo, point, ViewSize });
        }

        /// <summary>
        /// Toggles the vessel-type panel. When it opens, the current type's button is highlighted
        /// and the label list and map mode are closed. When it closes, the stage is sent to a
        /// starting point chosen by the vessel type.
        /// </summary>
        private void btnVesselType_MouseUp(object sender, MouseEventArgs e)
        {
            if (panVesselType.Visible == false)
            {
                btnPlateCalibration.SetImageEnable(false);
                btnVesselType.SetImageLock(true);

                // Type buttons without a Tag are skipped. The others are locked only when their
                // Tag equals the current vessel type.
                for (int i = 0; i < m_PlateType.Length; i++)
                {
                    if (m_PlateType[i].Tag == null) continue;
                    m_PlateType[i].SetImageLock(m_PreviewVesselInfo.m_VesselInfo.VesselType == ((Global.VESSELTYPE)m_PlateType[i].Tag));
                }
                // Plate calibration is enabled only for the multi-well plate types, not for
                // dishes, glass or the chip.
                btnPlateCalibration.SetImageEnable(m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL6 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL12 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL24 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL48 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL96 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL384 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL96WH);
                // The label list and map mode handlers are called with null arguments to close
                // them, so those handlers must accept null sender and event args.
                if (btnLabelList.m_bLock)
                    btnLabelList_MouseUp(null, null);
                if (btnMapMode.m_bLock)
                    btnMapMode_MouseUp(null, null);
            }

            // Every other panel is hidden and this panel's visibility flips, so at most this panel
            // stays open after the click.
            panRealMovie.Visible = false;
            panMapmode.Visible = false;
            panRealMovie.Visible = false;
            panAFManualSet.Visible = false;
            panOverRay.Visible = false;
            panVesselType.Visible = !panVesselType.Visible;
            // panMapmode was just hidden, so the flag is always false here.
            m_bShowMakePannel = panMapmode.Visible;

            // Each toggle button's lock state is changed only where it differs from its panel's
            // visibility.
            if (btnVesselType.m_bLock != panVesselType.Visible) btnVesselType.SetImageLock(panVesselType.Visible);
            if (btnMakeMapLoad.m_bLock != panMapmode.Visible) btnMakeMapLoad.SetImageLock(panMapmode.Visible);
            if (btnAFManualSet.m_bLock != panAFManualSet.Visible) btnAFManualSet.SetImageLock(panAFManualSet.Visible);
            if (btnOverRay.m_bLock != panOverRay.Visible) btnOverRay.SetImageLock(panOverRay.Visible);
            btnMapMode.SetImageLock(false);

            // All four map images are cleared and map mode is left, so a vessel change never keeps
            // a map built for the old vessel.
            for (int i = 0; i < 4; i++)
            {
                m_MapInfo.MapImage[i] = null;
            }
            btnMakeMapLoad.Visible = false;
            btnLoadMap.Visible = false;
            btnLoadMap2.Visible = false;
            m_bMapMode = false;
            MapNaviClose();

            // 최초 스테이지 위치 변경
            if (panVesselType.Visible == false)
            {
                if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL6 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL12 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL24 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL48 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL96 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL384 || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL96WH)
                    MovePlatePoint(0, true);
                else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35) MovePlatePoint(108, true);
                else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60) MovePlatePoint(186, true);
                else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH100) MovePlatePoint(189, true);
                else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS) MovePlatePoint(98, true);
                else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP) MovePlatePoint(96, true);
            }
        }

        /// <summary>
        /// 맵만들기 컨트롤을 표시한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnMakeMapLoad_MouseUp(object sender, MouseEventArgs e)
        {
            // Closing the map panel clears every user selection and redraws the plate with the
            // default points.
            if (panMapmode.Visible)
            {
               foreach(PLATEPOINT ppitm in m_PlateUserSelectPoint)
               {
                   ppitm.bSelected = false;
               }
               PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition);
            }
            else
            {
                // On opening, the load-map buttons are disabled until a map exists, the range
                // combo boxes are reset to fixed indices, and no plate is selected.
                btnLoadMap.SetImageEnable(false);
                btnLoadMap2.SetImageEnable(false);
                foreach(PLATEPOINT ppitm in m_PlateUserSelectPoint)
                {
                    ppitm.bSelected = false;
                }    

                cmbMapRangeX.SelectedIndex = 3;
                cmbMapRangeX10.SelectedIndex = 0;
                cmbMapRangeY.SelectedIndex = 3;
                cmbMapRangeY10.SelectedIndex = 0;
                m_nSelectedPlateIndex = -1;

                // Which of the four channels the map uses is taken from the lock state of the four
                // map channel buttons.
                for (int i = 0; i < 4; i++)
                {
                    m_MapInfo.Channel[i] = m_MapButton[i].m_bLock;
                }

                SetCameraPlay(true);
                SetCameraChannelControlLock(m_PreviewMode, true);

                m_nSelectedPlateIndex = -1;
                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition);
            }
            panVesselType.Visible = false;
            panAFManualSet.Visible = false;
            panOverRay.Visible = false;
            // Auto and option modes each place the panel at a fixed location. Any other mode keeps
            // its last position.
            if (m_ViewMode == Global.VIEWMODE.AUTO)
            {
                panMapmode.Location = new Point(900, 383);
            }    
            else if(m_ViewMode == Global.VIEWMODE.OPTION)
            {
                panMapmode.Location = new Point(713, 338);
            }
            panMapmode.Visible = !panMapmode.Visible;
            // The flag follows the map panel, which is the only panel this handler leaves visible.
            m_bShowMakePannel = panMapmode.Visible;

            if (btnVesselType.m_bLock != panVesselType.Visible) btnVesselType.SetImageLock(panVesselType.Visible);
            if (btnMakeMapLoad.m_bLock != panMapmode.Visible) btnMakeMapLoad.SetImageLock(panMapmode.Visible);
            if (btnAFManualSet.m_bLock != panAFManualSet.Visible) btnAFManualSet.SetImageLock(panAFManualSet.Visible);
            if (btnOverRay.m_bLock != panOverRay.Visible) btnOverRay.SetImageLock(panOverRay.Visible);
        }

        /// <summary>
        /// Toggles the focus-offset panel. Opening it clears all four channel offsets and, when
        /// autofocus is enabled, starts an autofocus pass in the background with a progress dialog.
        /// </summary>
        private void btnAFOffset_MouseUp(object sender, MouseEventArgs e)
        {
            if (panAFManualSet.Visible == false)
            {
                // Offsets 0 to 3 feed the bright, GFP, RFP and DAPI text boxes in that order, so
                // the array must hold at least four entries.
                m_TimelapseInfo.m_nFocusOffset[0] = 0;
                m_TimelapseInfo.m_nFocusOffset[1] = 0;
                m_TimelapseInfo.m_nFocusOffset[2] = 0;
                m_TimelapseInfo.m_nFocusOffset[3] = 0;

                txtBrightAFManual.Text = m_TimelapseInfo.m_nFocusOffset[0].ToString();
                txtGFPAFManual.Text = m_TimelapseInfo.m_nFocusOffset[1].ToString();
                txtRFPAFManual.Text = m_TimelapseInfo.m_nFocusOffset[2].ToString();
                txtDAPIAFManual.Text = m_TimelapseInfo.m_nFocusOffset[3].ToString();

                // AFOffSet runs on the thread pool while the progress dialog blocks input, and the
                // AF button stays disabled until the panel is closed.
                if (m_TimelapseInfo.m_bAutoFocus)
                {
                    ThreadPool.QueueUserWorkItem(AFOffSet);
                    ShowDialogProgress();
                    btnAF.SetImageEnable(false);
                }
            }
            panVesselType.Visible = false;
            panRealMovie.Visible = false;
            panMapmode.Visible = false;
            panOverRay.Visible = false;
            // The panel is about to close, so the AF button is enabled again.
            if(panAFManualSet.Visible)
            {
                btnAF.SetImageEnable(true);
            }
            panAFManualSet.Visible = !panAFManualSet.Visible;
            m_bShowMakePannel = panMapmode.Visible;

            if (btnVesselType.m_bLock != panVesselType.Visible) btnVesselType.SetImageLock(panVesselType.Visible);
            if (btnMakeMapLoad.m_bLock != panMapmode.Visible) btnMakeMapLoad.SetImageLock(panMapmode.Visible);
            // Unlike the other panel handlers, this one syncs btnAFOffset, not btnAFManualSet, to
            // the panel's visibility.
            if (btnAFOffset.m_bLock != panAFManualSet.Visible) btnAFOffset.SetImageLock(panAFManualSet.Visible);
            if (btnOverRay.m_bLock != panOverRay.Visible) btnOverRay.SetImageLock(panOverRay.Visible);
        }

        /// <summary>
        /// Runs a single autofocus pass from the current stage Z with the bright channel as
        /// preview, then hides the progress dialog opened by btnAFOffset_MouseUp. AUTOFOCUS drives
        /// the stage and checks the camera through the delegates given here.
        /// </summary>
        void AFOffSet(object param)
        {
            bool b;
            PLATEPOINT point = StagePositionRead(true, true, out b);
            ChangePreviewMode(Global.CHANNEL.BRIGHT, true);
            AUTOFOCUS.OPTION op = new AUTOFOCUS.OPTION(m_PreviewMode,Global.FILTERTYPE.FFT, m_MagnificationInfo.Magnification);
            // X20 uses a different set of search position parameters than the other
            // magnifications.
            if(m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
                op.SetPosition(0, 0, 0, 14, 16, 4, 4);
            else
                op.SetPosition(0, 60, 6, 14, 5, 4, 4);
            op.SetOffset(false, point.Z, false);
            op.SetImageTouch(false, true, false, 2);
            // The camera value is 100 when the preview mode is bright and 50 otherwise, and the
            // flag that follows is true only for a non-bright preview.
            op.SetCameraSetting(true, (int)(m_PreviewMode == Global.CHANNEL.BRIGHT ? 100 : 50), m_PreviewMode == Global.CHANNEL.BRIGHT ? false : true, 40);
            op.bHideProgress = true;

            AUTOFOCUS af = new AUTOFOCUS(this, new Global.DELEGATE()
            {
                StageSingleMove = StageSingleMove,
                CameraStatusCheck = CameraStatusCheck,
            });

            af.StartAF(op);
            HideProgress(false);
        }

        /// <summary>
        /// Context menu handler used when the stage lies inside several option points. The item's
        /// Tag carries the chosen point, and its stored focus is replaced by the current stage Z
        /// after confirmation.
        /// </summary>
        private void ContextFocus(object sender,EventArgs e)
        {
            PLATEPOINT select = (PLATEPOINT)((ToolStripMenuItem)sender).Tag;
            bool b;
            PLATEPOINT point = StagePositionRead(true, true, out b);
            if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_FOCUS_CHANGED), false, true, true) == DialogResult.OK)
            {
                PLATEPOINT target = null;
                // Matching is by WellIndex and MoveIndex, so the live entry in m_PlateOptionPoint
                // is updated even when the tagged object is a different instance.
                foreach (PLATEPOINT pp in m_PlateOptionPoint)
                {
                    if (select.WellIndex == pp.WellIndex && select.MoveIndex == pp.MoveIndex)
                    {
                        target = pp;
                        break;
                    }
                }

                if(target != null)
                {
                    // In the all-channel preview only Z is set. For a single channel, that
                    // channel's focus is set, and Z is also filled when it is still -1, so the
                    // point then has a general focus too.
                    if (m_PreviewMode == Global.CHANNEL.ALL)
                    {
                        target.Z = point.Z;
                    }
                    if (m_PreviewMode != Global.CHANNEL.NONE)
                    {
                        if (m_PreviewMode != Global.CHANNEL.ALL && target.Z == -1) target.Z = point.Z;
                        target.m_ChannelFocus[(int)m_PreviewMode] = point.Z;
                    }    
                }    
            }
        }

        /// <summary>
        /// Saves the current stage Z as a focus. In option mode with manual focus, before protocol
        /// setting is ready, the target is an option point containing the stage position, or the
        /// current well's default point when none contains it. In the other cases it is the default
        /// point directly.
        /// </summary>
        private void btnAFManualSet_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ViewMode == Global.VIEWMODE.AUTO
                || m_ViewMode == Global.VIEWMODE.ADMINSYSTEM || m_ViewMode == Global.VIEWMODE.RECORDMODE
                || m_ViewMode == Global.VIEWMODE.OPTION)
            {
                if (m_ViewMode == Global.VIEWMODE.OPTION && m_bReadyForProtocolSetting == false && m_TimelapseInfo.m_bManualFocus == true)
                {
                    bool bRv;
                    PLATEPOINT pointA = StagePositionRead(true, false, out bRv);
                    // The current well's row and column offset comes from its 1-based PointIndex,
                    // in the same way as in MoveWellPoint.
                    double offsetX = ((m_PreviewVesselInfo.m_VesselInfo.DistanceX) * ((m_PreviewVesselInfo.m_VesselInfo.PointIndex) - (((m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) / m_PreviewVesselInfo.m_VesselInfo.nX) * m_PreviewVesselInfo.m_VesselInfo.nX) - 1));
                    double offsetY = ((m_PreviewVesselInfo.m_VesselInfo.DistanceY) * ((m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1) / m_PreviewVesselInfo.m_VesselInfo.nX));
                    // additionX/Y is how far the stage sits from the well's reference corner: load
                    // point, plus the difference between the up radius and the radius, plus the
                    // grid offset.
                    float additionX = (float)(pointA.X - (m_PreviewVesselInfo.m_VesselInfo.LoadPoint.X + (m_PreviewVesselInfo.m_VesselInfo.UpRadiusX - m_PreviewVesselInfo.m_VesselInfo.RadiusX) + (offsetX)));
                    float additionY = (float)(pointA.Y - (m_PreviewVesselInfo.m_VesselInfo.LoadPoint.Y + (m_PreviewVesselInfo.m_VesselInfo.UpRadiusY - m_PreviewVesselInfo.m_VesselInfo.RadiusY) + (offsetY)));
                    // PointIndex must lie between 1 and the number of default points, or the
                    // method returns before touching any point, which also skips the redraw below.
                    if (m_PreviewVesselInfo.m_VesselInfo.PointIndex <= 0 || m_PreviewVesselInfo.m_VesselInfo.PointIndex > m_PlateDefaultPoint.Count) return;
                    // A copy of the well's default point, shifted back by the radius and forward
                    // by the stage's offset, gives the stage position in plate coordinates for the
                    // containment test.
                    PLATEPOINT temp = m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].Clone() as PLATEPOINT;
                    temp.X = (int)(temp.X - m_PreviewVesselInfo.m_VesselInfo.RadiusX + additionX);
                    temp.Y = (int)(temp.Y - m_PreviewVesselInfo.m_VesselInfo.RadiusY + additionY);

                    // find out the region if the coordinate has matched the optionpoint.
                    List<PLATEPOINT> pplist = CheckContainOptionPoint(m_MagnificationInfo, m_PlateOptionPoint, temp);

                    // No option point contains the position, so after confirmation the focus goes
                    // to the well's default point, with the same Z and channel rules as
                    // ContextFocus.
                    if(pplist.Count == 0)
                    {
                        if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_FOCUS_CHANGED), false, true, true) == DialogResult.OK)
                        {
                            if (m_PreviewMode == Global.CHANNEL.ALL)
                            {
                                m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].Z = pointA.Z;
                            }
                            if (m_PreviewMode != Global.CHANNEL.NONE)
                            {
                                m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].m_ChannelFocus[(int)m_PreviewMode] = pointA.Z;
                            }
                        }
                    }
                    else if(pplist.Count > 1)
                    {
                        contextMenuStrip2.Items.Clear();
                        foreach(PLATEPOINT pp in pplist)
                        {
                            ToolStripMenuItem tsmitem = new ToolStripMenuItem("Position " + (pp.MoveIndex).ToString("00000"));
                            tsmitem.Tag = pp;
                            tsmitem.Click += new EventHandler(ContextFocus);
                            contextMenuStrip2.Items.Add(tsmitem);
                        }
                        // The menu opens at the click position relative to this button.
                        contextMenuStrip2.Show(btnAFManualSet, new Point(e.X, e.Y));
                    }
                    else
                    {
                        if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_FOCUS_CHANGED), false, true, true) == DialogResult.OK)
                        {
                            PLATEPOINT target = null;
                            foreach (PLATEPOINT pp in m_PlateOptionPoint)
                            {
                                if (pplist[0].WellIndex == pp.WellIndex && pplist[0].MoveIndex == pp.MoveIndex)
                                {
                                    target = pp;
                                    break;
                                }
                            }

                            if (target != null)
                            {
                                if (m_PreviewMode == Global.CHANNEL.ALL)
                                {
                                    target.Z = pointA.Z;
                                }
                                if (m_PreviewMode != Global.CHANNEL.NONE)
                                {
                                    if (m_PreviewMode != Global.CHANNEL.ALL && target.Z == -1) target.Z = pointA.Z;
                                    target.m_ChannelFocus[(int)m_PreviewMode] = pointA.Z;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Outside manual option focus, the confirmed Z goes straight to the current
                    // well's default point, selected by PointIndex - 1.
                    bool bRv;
                    PLATEPOINT pointA = StagePositionRead(true, false, out bRv);
                    if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_FOCUS_CHANGED), false, true, true) == DialogResult.OK)
                    {
                        if (m_PreviewMode == Global.CHANNEL.ALL)
                        {
                            m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].Z = pointA.Z;
                        }
                        if (m_PreviewMode != Global.CHANNEL.NONE)
                        {
                            m_PlateDefaultPoint[m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1].m_ChannelFocus[(int)m_PreviewMode] = pointA.Z;
                        }
                    }
                }

                // The plate view is redrawn whether or not a focus was saved, and the other panels
                // are hidden, so only the focus panel keeps its current state.
                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition);

                panVesselType.Visible = false;
                panRealMovie.Visible = false;
                panMapmode.Visible = false;
                panOverRay.Visible = false;
                if (panAFManualSet.Visible)
                {
                    btnAF.SetImageEnable(true);
                }
                m_bShowMakePannel = panMapmode.Visible;

                if (btnVesselType.m_bLock != panVesselType.Visible) btnVesselType.SetImageLock(panVesselType.Visible);
                if (btnMakeMapLoad.m_bLock != panMapmode.Visible) btnMakeMapLoad.SetImageLock(panMapmode.Visible);
                if (btnAFManualSet.m_bLock != panAFManualSet.Visible) btnAFManualSet.SetImageLock(panAFManualSet.Visible);
                if (btnOverRay.m_bLock != panOverRay.Visible) btnOverRay.SetImageLock(panOverRay.Visible);
            }
        }
    }
}

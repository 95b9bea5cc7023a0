/*
 * Turns direction states and clicks on the plate and well previews into stage moves, and prepares,
 * starts, pauses and stops timelapse runs. PlateMoveThread and WellMoveThread each take an object
 * array with vessel info and the clicked preview point, and convert the click into an absolute
 * stage coordinate. In option view they first offer to jump to a saved option point that the click
 * hits, restoring its stored focus under manual focus; WellMoveThread may instead offer a context
 * menu whose items run ContextMove. Click moves are expressed as the current position minus the
 * target. ReadyTimelapseThread writes the project files and clears m_bTimelapseThread, SetProtocol
 * moves to a first point and sets that flag, and PlayTimelapse then either starts
 * TimelapseProtocolThread or, once the flag is set, toggles pause.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Timers;
using System.Reflection;

using System.Diagnostics;
using System.Collections.Generic;
using System.Resources;
using System.IO;
using System.Management;
using System.Linq;
using System.Text;
using static STATLibrary.Activation.ClassActivation;

namespace JuLIStage
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region Change Form Event

        /// <summary>
        /// Stage주변 Pulse 전송완료시 이벤트 
        /// </summary>
        private void StagePulseComplete()
        {
            // Nothing happens unless the serial layer reports a stage move response. Each branch
            // maps m_MotorDirection to one axis and sign: Up and Left use the M direction on Y and
            // X, while Down and Right use P.
            if (this.m_Serial.m_ResponseStatus.m_bStageMoveReponse)
            {
                // Step count for the four main directions only; the Sub directions below use a
                // fixed 10 steps instead.
                int _nStep = JOYSTIC_STEP;
                if (m_MotorDirection == Global.MOTORDIRECTION.Up)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Y, Global.STAGE_DIRECTION.M, _nStep, true, false, false, false);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.Down)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Y, Global.STAGE_DIRECTION.P, _nStep, true, false, false, false);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.Right)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_X, Global.STAGE_DIRECTION.P, _nStep, true, false, false, false);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.Left)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_X, Global.STAGE_DIRECTION.M, _nStep, true, false, false, false);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.SubUp)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Y, Global.STAGE_DIRECTION.M, 10, true, false, false, false);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.SubDown)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Y, Global.STAGE_DIRECTION.P, 10, true, false, false, false);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.SubRight)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_X, Global.STAGE_DIRECTION.P, 10, true, false, false, false);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.SubLeft)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_X, Global.STAGE_DIRECTION.M, 10, true, false, false, false);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.SubFocusUp1)
                {
                    // Focus moves on Z are the only calls whose last argument is true; Up variants
                    // use P and Down variants use M. If Shift is held at the moment this runs, the
                    // step is halved, so a MinStep of 20 would become 10.
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Z, Global.STAGE_DIRECTION.P, ModifierKeys == Keys.Shift ? MinStep / 2 : MinStep, true, false, false, true);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.SubFocusDown1)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Z, Global.STAGE_DIRECTION.M, ModifierKeys == Keys.Shift ? MinStep / 2 : MinStep, true, false, false, true);
                }

                else if (m_MotorDirection == Global.MOTORDIRECTION.FocusUp1)
                {
                    // FocusUp1/Down1 use MaxStep, FocusUp2/Down2 use MidStep, and FocusUp3/Down3
                    // use the same MinStep as the SubFocus pair.
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Z, Global.STAGE_DIRECTION.P, ModifierKeys == Keys.Shift ? MaxStep / 2 : MaxStep, true, false, false, true);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.FocusDown1)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Z, Global.STAGE_DIRECTION.M, ModifierKeys == Keys.Shift ? MaxStep / 2 : MaxStep, true, false, false, true);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.FocusUp2)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Z, Global.STAGE_DIRECTION.P, ModifierKeys == Keys.Shift ? MidStep / 2 : MidStep, true, false, false, true);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.FocusDown2)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Z, Global.STAGE_DIRECTION.M, ModifierKeys == Keys.Shift ? MidStep / 2 : MidStep, true, false, false, true);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.FocusUp3)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Z, Global.STAGE_DIRECTION.P, ModifierKeys == Keys.Shift ? MinStep / 2 : MinStep, true, false, false, true);
                }
                else if (m_MotorDirection == Global.MOTORDIRECTION.FocusDown3)
                {
                    StageSingleMove(Global.STAGE_AXIS.STAGE_Z, Global.STAGE_DIRECTION.M, ModifierKeys == Keys.Shift ? MinStep / 2 : MinStep, true, false, false, true);
                }
            }
        }
        /// <summary>
        /// Moves the stage from a click on the plate preview. objects must be an object array
        /// holding a VESSELINFO at index 0, the clicked preview PointF at index 1 and a SizeF at
        /// index 2. Every return path ends by hiding the progress display and the alert.
        /// </summary>
        private void PlateMoveThread(object objects)
        {
            VESSELINFO _VesselInfo = (VESSELINFO)((object[])objects)[0];
            PointF _MovePoint = (PointF)((object[])objects)[1];
            SizeF _Distance = (SizeF)((object[])objects)[2];

            // Cached stage position, used as the start of the plain click move; the saved-point
            // branch replaces it with a fresh StagePositionRead.
            PLATEPOINT _StartPoint = m_Serial.m_StagePosition.Clone() as PLATEPOINT;

            // PointIndex is 1-based and laid out in rows of nX. With nX 12 and PointIndex 14, the
            // row is (14-1)/12 = 1 and the column is 14 - 12 - 1 = 1, so the vessel is shifted by
            // one DistanceX here and by one DistanceY below.
            float _xDistance = (float)(_VesselInfo.DistanceX * ((_VesselInfo.PointIndex) - (((int)((_VesselInfo.PointIndex - 1) / _VesselInfo.nX)) * _VesselInfo.nX) - 1));
            float _yDistance = (float)(_VesselInfo.DistanceY * (((int)((_VesselInfo.PointIndex - 1) / _VesselInfo.nX))));
            // The click is converted from preview pixels to stage units by removing the drawing
            // margin and dividing by the scale. For example, X 60 with a margin of 10 and a scale
            // of 0.5 gives 100; the radius difference and the whole part of the column shift are
            // then added.
            double _DrawPlateOffsetX = (_VesselInfo.UpRadiusX - _VesselInfo.RadiusX) + ((_MovePoint.X - _VesselInfo.DrawPlateHorizonSpace) / _VesselInfo.DrawPlateScaleX) + (int)_xDistance;
            double _DrawPlateOffsetY = (_VesselInfo.UpRadiusY - _VesselInfo.RadiusY) + ((_MovePoint.Y - _VesselInfo.DrawPlateVerticalSpace) / _VesselInfo.DrawPlateScaleY) + (int)_yDistance;
            double _X = _VesselInfo.LoadPoint.X + _DrawPlateOffsetX; //로드 위치 + 스케일 Offset + 미리보기 좌표 변경.
            double _Y = _VesselInfo.LoadPoint.Y + _DrawPlateOffsetY; //로드 위치 + 스케일 Offset + 미리보기 좌표 변경.

            PLATEPOINT _EndPoint = null;

            // A click checks for saved option points only in option view and only while protocol
            // setting is not ready; otherwise the stage goes straight to the clicked location.
            if (m_ViewMode == Global.VIEWMODE.OPTION && !m_bReadyForProtocolSetting)
            {
                PLATEPOINT _clickedPoint = new PLATEPOINT((int)_X, (int)_Y, 0, 0, this.m_PreviewVesselInfo.m_VesselInfo, -1, null);

                // The clicked point carries only X and Y. Matching option points are looked up
                // against the current magnification, and only the first match is used below.
                List<PLATEPOINT> overlapPoints = CheckOverlapAreaOptionPoint(this.m_MagnificationInfo, this.m_PlateOptionPoint, _clickedPoint);
                if (overlapPoints.Count > 0)
                {
                    // If the user does not confirm, the code falls through to the ordinary move to
                    // the clicked location.
                    if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_MOVETO), false, true, true, false, false) == System.Windows.Forms.DialogResult.OK)
                    {
                        bool _bStagePositionSuccess = false;
                        // A fresh position read replaces the cached start. If the read fails, no
                        // move is made, but progress and alert are still hidden before returning.
                        _StartPoint = StagePositionRead(true, true, out _bStagePositionSuccess);
                        if (_bStagePositionSuccess)
                        {
                            if (m_TimelapseInfo.m_bManualFocus)
                            {
                                // The offset is start minus the saved point; Z stays 0 unless a
                                // stored focus is found below.
                                _EndPoint = new PLATEPOINT(_StartPoint.X - overlapPoints[0].X, _StartPoint.Y - overlapPoints[0].Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);

                                double _Offset = -1.0d;
                                double _FocusTemp = -1.0d;
                                // The stored focus is taken from Z when no preview channel is
                                // active, and otherwise from the focus entry for the preview
                                // channel. Only values above zero count, and -1 marks that none
                                // was found.
                                if (m_PreviewMode == Global.CHANNEL.NONE && overlapPoints[0].Z > 0)
                                {
                                    _FocusTemp = overlapPoints[0].Z;
                                }
                                else if (m_PreviewMode != Global.CHANNEL.NONE && overlapPoints[0].m_ChannelFocus[(int)m_PreviewMode] > 0)
                                {
                                    _FocusTemp = overlapPoints[0].m_ChannelFocus[(int)m_PreviewMode];
                                }
                                if (_FocusTemp != -1)
                                {
                                    // The Z offset follows the same start-minus-target rule: a
                                    // current Z of 5000 and a stored focus of 4800 give 200, moved
                                    // in the M direction. The cast to int drops any fraction.
                                    _Offset = _StartPoint.Z - _FocusTemp;
                                    _EndPoint.Z = (int)_Offset;
                                    // X, Y and Z go in one combined move. A positive offset
                                    // selects M and its absolute value is the step count, so an X
                                    // offset of 600 becomes M by 600 and -250 becomes P by 250.
                                    StageAllMove(_EndPoint.X > 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, Math.Abs(_EndPoint.X),
                                  _EndPoint.Y > 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, Math.Abs(_EndPoint.Y),
                                  _EndPoint.Z > 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, Math.Abs(_EndPoint.Z),
                                  true, true, false);
                                }
                                else
                                {
                                    // Without a stored focus, only X and Y get a distance, with Z
                                    // offset 0, and the user is told that no focus was set for
                                    // that point.
                                    StageMove(_EndPoint, true, false, false);
                                    ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_DONOTSEPECIFICFOCUS), false, true, true, false, false);
                                }
                            }
                            else
                            {
                                // Outside manual focus, the saved point's Z is ignored and only X
                                // and Y are given distances.
                                _EndPoint = new PLATEPOINT(_StartPoint.X - overlapPoints[0].X, _StartPoint.Y - overlapPoints[0].Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                                StageMove(_EndPoint, true, false, false);
                            }
                        }
                        // Returning here keeps the plain click move below from also running after
                        // the saved-point move.
                        HideProgress(false);
                        HideAlertMessage(false, DialogResult.OK);
                        return;
                    }
                }

            }

            // Plain move: the offset from the cached start to the clicked stage coordinate,
            // truncated to whole steps.
            _EndPoint = new PLATEPOINT((int)(_StartPoint.X - _X), (int)(_StartPoint.Y - _Y), 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
            //프로그래스를 보이게 만들어야하고. 프로그래스에 대한 보임 숨기기는 각각의 스레드에서 처리 해주어야 함.
            StageMove(_EndPoint, true, false, false);
            HideProgress(false);
            HideAlertMessage(false, System.Windows.Forms.DialogResult.OK);
        }
        /// <summary>
        /// Click handler for the menu items built by WellMoveThread; the item's Tag must hold the
        /// PLATEPOINT to go to. The move runs on the thread pool through UserMoveThread, while this
        /// handler shows the progress dialog.
        /// </summary>
        private void ContextMove(object sender, EventArgs e)
        {
            PLATEPOINT _StartPoint = m_Serial.m_StagePosition.Clone() as PLATEPOINT;
            PLATEPOINT _EndPoint = null;
            PLATEPOINT _clickedPoint = (PLATEPOINT)((ToolStripMenuItem)sender).Tag;
            bool _bStagePositionSuccess = false;
            // The cached position read just above is discarded in favour of a fresh read; on
            // failure nothing moves.
            _StartPoint = StagePositionRead(true, true, out _bStagePositionSuccess);
            if (_bStagePositionSuccess == false)
            {
                return;
            }

            // Under manual focus, Z comes from the point when there is no preview channel and from
            // that channel's focus otherwise, with only positive values accepted.
            if (m_TimelapseInfo.m_bManualFocus)
            {
                _EndPoint = new PLATEPOINT(_StartPoint.X - _clickedPoint.X, _StartPoint.Y - _clickedPoint.Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);

                double _Offset = -1.0d;
                double _FocusTemp = -1.0d;
                if (m_PreviewMode == Global.CHANNEL.NONE && _clickedPoint.Z > 0)
                {
                    _FocusTemp = _clickedPoint.Z;
                }
                else if (m_PreviewMode != Global.CHANNEL.NONE && _clickedPoint.m_ChannelFocus[(int)m_PreviewMode] > 0)
                {
                    _FocusTemp = _clickedPoint.m_ChannelFocus[(int)m_PreviewMode];
                }

                // With a stored focus, the Z offset is added and the whole XYZ move is queued; the
                // two true values are passed through to UserMoveThread.
                if (_FocusTemp != -1)
                {
                    _Offset = _StartPoint.Z - _FocusTemp;
                    _EndPoint.Z = (int)_Offset;

                    //본격적 스테이지 이동
                    ThreadPool.QueueUserWorkItem(new WaitCallback(UserMoveThread), new object[] { _EndPoint, true, true });
                    // The dialog is shown after queuing, so the worker may already be moving when
                    // it appears.
                    ShowDialogProgress();
                    return;
                }
            }
            else
            {
                // Outside manual focus, only X and Y are given distances and Z is left at 0.
                _EndPoint = new PLATEPOINT(_StartPoint.X - _clickedPoint.X, _StartPoint.Y - _clickedPoint.Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);

                //본격적 스테이지 이동
                ThreadPool.QueueUserWorkItem(new WaitCallback(UserMoveThread), new object[] { _EndPoint, true, true });
                ShowDialogProgress();
            }

        }
        /// <summary>
        /// Uses the same click-to-stage conversion as PlateMoveThread, but for the well preview and
        /// with the well drawing margins and scales. When several saved option points contain the
        /// click, it offers a menu instead of moving.
        /// </summary>
        private void WellMoveThread(object objects)
        {
            VESSELINFO _VesselInfo = (VESSELINFO)((object[])objects)[0];
            PointF _MovePoint = (PointF)((object[])objects)[1];
            SizeF _Distance = (SizeF)((object[])objects)[2];

            PLATEPOINT _StartPoint = m_Serial.m_StagePosition.Clone() as PLATEPOINT;

            // Same row and column split of the 1-based PointIndex as in the plate move.
            float _xDistance = (float)(_VesselInfo.DistanceX * ((_VesselInfo.PointIndex) - (((int)((_VesselInfo.PointIndex - 1) / _VesselInfo.nX)) * _VesselInfo.nX) - 1));
            float _yDistance = (float)(_VesselInfo.DistanceY * (((int)((_VesselInfo.PointIndex - 1) / _VesselInfo.nX))));
            // Here the preview pixels are divided by DrawWellHorizonScale and
            // DrawWellVerticalScale after removing the well drawing margins.
            double _DrawWellOffsetX = (_VesselInfo.UpRadiusX - _VesselInfo.RadiusX) + ((_MovePoint.X - _VesselInfo.DrawWellHorizonSpace) / _VesselInfo.DrawWellHorizonScale) + (int)_xDistance;
            double _DrawWellOffsetY = (_VesselInfo.UpRadiusY - _VesselInfo.RadiusY) + ((_MovePoint.Y - _VesselInfo.DrawWellVerticalSpace) / _VesselInfo.DrawWellVerticalScale) + (int)_yDistance;

            double _X = _VesselInfo.LoadPoint.X + _DrawWellOffsetX; //로드 위치 + 스케일 Offset + 미리보기 좌표 변경.
            double _Y = _VesselInfo.LoadPoint.Y + _DrawWellOffsetY; //로드 위치 + 스케일 Offset + 미리보기 좌표 변경.

            PLATEPOINT _EndPoint = null;
            if (m_ViewMode == Global.VIEWMODE.OPTION && !m_bReadyForProtocolSetting)
            {
                PLATEPOINT _clickedPoint = new PLATEPOINT((int)_X, (int)_Y, 0, 0, this.m_PreviewVesselInfo.m_VesselInfo, -1, null);

                // Saved points are matched with CheckContainOptionPoint, not the overlap check
                // used for the plate preview.
                List<PLATEPOINT> overlapPoints = CheckContainOptionPoint(this.m_MagnificationInfo, this.m_PlateOptionPoint, _clickedPoint);
                if (overlapPoints.Count > 0)
                {
                    if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_MOVETO), false, true, true, false, false) == System.Windows.Forms.DialogResult.OK)
                    {
                        PLATEPOINT _movedPoint = null;
                        // Several matches are left for the user to choose through
                        // contextMenuStrip2.
                        if (overlapPoints.Count > 1)
                        {
                            // Progress is hidden before the menu is built; ContextMove shows its
                            // own progress dialog when an item is picked.
                            HideProgress(false);

                            // The menu controls are created and shown on the UI thread through
                            // Invoke, which blocks this worker until the delegate has run.
                            if (this.InvokeRequired)
                            { 
                                this.Invoke((MethodInvoker)(() =>
                                    {
                                        // Any tooltip on picWell is cleared and the old items are
                                        // removed, so each menu lists only the current matches.
                                        if (toolTip.Active == true)
                                        {
                                            toolTip.SetToolTip(picWell, null);
                                        }
                                        contextMenuStrip2.Items.Clear();
                                        foreach (PLATEPOINT _plateTemp in overlapPoints)
                                        {
                                            // Each item is labelled with the point's MoveIndex
                                            // padded to five digits, so 7 becomes "Position
                                            // 00007", and keeps the point in Tag for ContextMove.
                                            ToolStripMenuItem _toolStripMenuItem = new ToolStripMenuItem() { Text = "Position " + _plateTemp.MoveIndex.ToString("00000"), Tag = _plateTemp };
                                            _toolStripMenuItem.Click += ContextMove;
                                            contextMenuStrip2.Items.Add(_toolStripMenuItem);
                                        }
                                        // The menu opens at the clicked preview coordinate,
                                        // truncated to whole pixels, relative to picWell.
                                        Point _point = new Point((int)_MovePoint.X, (int)_MovePoint.Y);
                                        contextMenuStrip2.Show(picWell, _point);
                                    }));
                                return;
                            }
                        }
                        else
                        {
                            // With exactly one match, the stage goes there directly after a fresh
                            // position read.
                            _movedPoint = overlapPoints[0];
                            bool _bStagePositionSuccess = false;
                            _StartPoint = StagePositionRead(true, true, out _bStagePositionSuccess);
                            if (_bStagePositionSuccess)
                            {
                                if (m_TimelapseInfo.m_bManualFocus)
                                {
                                    _EndPoint = new PLATEPOINT(_StartPoint.X - _movedPoint.X, _StartPoint.Y - _movedPoint.Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);

                                    double _Offset = -1.0d;
                                    double _FocusTemp = -1.0d;
                                    if (m_PreviewMode == Global.CHANNEL.NONE && _movedPoint.Z > 0)
                                    {
                                        _FocusTemp = _movedPoint.Z;
                                    }
                                    else if (m_PreviewMode != Global.CHANNEL.NONE && _movedPoint.m_ChannelFocus[(int)m_PreviewMode] > 0)
                                    {
                                        _FocusTemp = _movedPoint.m_ChannelFocus[(int)m_PreviewMode];
                                    }

                                    // X and Y are moved first on their own; Z follows as a
                                    // separate move.
                                    StageMove(_EndPoint, true, false, false);

                                    if (_FocusTemp != -1)
                                    {
                                        // The second move gives a distance only to Z: X and Y are
                                        // zeroed, and Z uses the start-minus-focus offset, e.g.
                                        // 5000 - 4800 = 200.
                                        _EndPoint.X = 0;
                                        _EndPoint.Y = 0;
                                        _Offset = _StartPoint.Z - _FocusTemp;
                                        _EndPoint.Z = (int)_Offset;
                                        StageMove(_EndPoint, true, false, false);
                                    }
                                    else
                                    {
                                        // Without a stored focus, X and Y have already moved and
                                        // only the warning is shown.
                                        ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_POSITION_DONOTSEPECIFICFOCUS), false, true, true, false, false);
                                    }
                                }
                                else
                                {
                                    // Outside manual focus, only X and Y are given distances.
                                    _EndPoint = new PLATEPOINT(_StartPoint.X - _movedPoint.X, _StartPoint.Y - _movedPoint.Y, 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                                    StageMove(_EndPoint, true, false, false);
                                }
                            }
                            // Progress is hidden whether or not the position read succeeded.
                            HideProgress(false);
                        }
                        return;
                    }
                }

            }

            // Plain move to the clicked well location. It is reached outside option view, when no
            // saved point matches, or when the user does not confirm the jump.
            _EndPoint = new PLATEPOINT((int)(_StartPoint.X - _X), (int)(_StartPoint.Y - _Y), 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
            //본격적 스테이지 이동

            StageMove(_EndPoint, true, false, false);
            HideProgress(false);

        }
        /// <summary>
        /// Returns the stage to a fixed system position. The fixed target is compared with the
        /// cached stage position, and the differences are queued as one StageAllMove on the thread
        /// pool while the progress dialog shows.
        /// </summary>
        public void MoveSystemInitPosition()//init
        {
            //원점 복귀.
            PLATEPOINT _InitPoint = new PLATEPOINT(151909, -122590, 500, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);

            // This is the cached position, not a fresh read, so the distances depend on
            // m_Serial.m_StagePosition being current.
            PLATEPOINT _StartPoint = m_Serial.m_StagePosition.Clone() as PLATEPOINT;
            PLATEPOINT _EndPoint = new PLATEPOINT(_InitPoint.X, _InitPoint.Y, _InitPoint.Z, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);


            // The RFP filter is selected before the move is queued.
            FilterChange(new FILTERCHANGEPARAM(Global.CHANNEL.RFP, true, false));
           
             
            // Here the difference is target minus start, so a negative value selects M: a start X
            // that is 8000 steps above the target gives -8000, which becomes M by 8000. The array
            // gives direction and distance for X, Y and Z, followed by three flags.
            ThreadPool.QueueUserWorkItem(new WaitCallback(StageAllMove), new object[] { 
                (_EndPoint.X - _StartPoint.X) < 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, 
                Math.Abs(_EndPoint.X - _StartPoint.X),
                (_EndPoint.Y - _StartPoint.Y) < 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, 
                Math.Abs(_EndPoint.Y - _StartPoint.Y),
                (_EndPoint.Z - _StartPoint.Z) < 0 ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, 
                Math.Abs(_EndPoint.Z - _StartPoint.Z),
                true,true,false
           });
            ShowDialogProgress();
        }


        #region Timelapse Process Thread
        /// <summary>
        /// 타임랩스 진행전 데이터 및 UI 처리
        /// </summary>
        private void ReadyTimelapseThread(object objects)
        {
            Thread.Sleep(1000);

            // Records the stage zero point and magnification with the run and makes sure the
            // project directory exists before any file is written into it.
            m_TimelapseInfo.m_ZeroPoint = m_StageInitPoint;
            m_TimelapseInfo.m_MagnificationInfo = this.m_MagnificationInfo;
            ClassFunctions.CreateDirectory(m_TimelapseInfo.m_ProjectPath, false);

            // Per-point completion flags are cleared so a new run starts with no point marked
            // done.
            foreach (PLATEPOINT _point in m_PlateMovePoint)
            {
                _point.bSelected = false;//파일 완료 유무
                _point.bComfluenceComplete = false;
            }
            m_TimelapseInfo.m_ImageResolution = CAMERA.CameraResolution;
            m_TimelapseInfo.m_nOverlap = m_ScanInfo.m_OverlapDistance;
            if (m_bScratchModeEnable == false)
            {
                m_TimelapseInfo.m_bWoundCalibration = false;
            }
            // PROJECTINFO.XML in the project directory is created and filled from the timelapse,
            // camera and vessel settings and the move points.
            m_TimelapseInfo.m_ProjectXml = new ClassXml(m_TimelapseInfo.m_ProjectPath + "\\PROJECTINFO.XML");
            m_TimelapseInfo.m_ProjectXml.ProjectFileCreate();
            m_TimelapseInfo.m_ProjectXml.SetProjectInfo(m_TimelapseInfo, this.m_CameraSetInfo, this.m_PreviewVesselInfo.m_VesselInfo, m_PlateMovePoint);
            // The plate description is copied into the project, overwriting any existing copy; if
            // it is absent, preparation continues without it.
            if (File.Exists(m_softwarepath + "\\PLATEINFO.XML"))
            {
                File.Copy(m_softwarepath + "\\PLATEINFO.XML", m_TimelapseInfo.m_ProjectPath + "\\PLATEINFO.XML", true);
            }

            // Labels are adjusted only if memory points exist and at least one of them falls
            // inside a well's view area; otherwise the flag is set back to false.
            m_TimelapseInfo.m_bAdjustLabels = false;

            if (m_MemoryPoint.Count > 0)
            {
                m_TimelapseInfo.m_bAdjustLabels = true;

                List<PLATEPOINT> _labelPoints = new List<PLATEPOINT>();

                foreach (PLATEPOINT _wellPoint in m_PlateMovePoint)
                {
                    // The view area is centred on the well point and has the size of the view
                    // resolution. A well at (1000, 2000) with a 400 by 300 view gives a rectangle
                    // from (800, 1850) to (1200, 2150), with the right and bottom edges excluded.
                    Rectangle _wellArea = new Rectangle((int)(_wellPoint.X - m_MagnificationInfo.ViewResolution.Width / 2f), (int)(_wellPoint.Y - m_MagnificationInfo.ViewResolution.Height / 2f), m_MagnificationInfo.ViewResolution.Width, m_MagnificationInfo.ViewResolution.Height);
                    foreach (PLATEPOINT _memoryPoint in m_MemoryPoint)
                    {
                        // Each memory point is cloned and tagged with the well's MoveIndex and
                        // WellString, so one memory point can yield a label for every well that
                        // contains it.
                        PLATEPOINT _labelPointTemp = _memoryPoint.Clone() as PLATEPOINT;
                        _labelPointTemp.MoveIndex = _wellPoint.MoveIndex;
                        _labelPointTemp.WellString = _wellPoint.WellString;

                        // The list's Contains check skips labels already collected, and a further
                        // clone is stored rather than the temporary.
                        if (_labelPoints.Contains(_labelPointTemp) == false &&
                            _wellArea.Contains(new Point(_labelPointTemp.X, _labelPointTemp.Y)))
                        {
                            _labelPoints.Add(_labelPointTemp.Clone() as PLATEPOINT);
                        }
                    }
                }

                if (_labelPoints.Count > 0)
                {
                    // The labels are serialized to a string, passed through Crypt.DESEncrypt and
                    // written to LABELINFO.osl in the default encoding, replacing any existing
                    // file.
                    string _protocolSettingsBufferString = SerializeObject.SerializeToString(_labelPoints);
                    _protocolSettingsBufferString = Crypt.DESEncrypt(_protocolSettingsBufferString);
                    using (Stream _stream = new FileStream(m_TimelapseInfo.m_ProjectPath + "\\LABELINFO.osl", FileMode.Create))
                    {
                        byte[] _buffer = Encoding.Default.GetBytes(_protocolSettingsBufferString);
                        _stream.Write(_buffer, 0, _buffer.Length);
                        _stream.Close();
                    }
                }
                else
                {
                    // No memory point fell inside any well, so no label file is written.
                    m_TimelapseInfo.m_bAdjustLabels = false;
                }
            }

            // When the save-protocol checkbox is locked, the protocol is also stored under
            // OPTIONPARAM using the project name.
            if (chkSaveProtocol.m_bLock)
            {
                string _PROTOCOLINFO = m_softwarepath + "\\OPTIONPARAM\\" + m_TimelapseInfo.m_ProjectName;
                if (File.Exists(_PROTOCOLINFO + ".XML"))
                {
                    // Finds the first unused numbered name: if Name.XML exists, Name1.XML,
                    // Name2.XML and so on are tried. If every suffix up to 9999 is taken, the base
                    // name is kept.
                    for (int i = 1; i < 10000; ++i)
                    {
                        string _Temp = _PROTOCOLINFO + string.Format("{0}", i);

                        if (File.Exists(_Temp + ".XML") == false)
                        {
                            _PROTOCOLINFO = _Temp;
                            Thread.Sleep(1);
                            break;
                        }
                    }
                }
                ClassXml _Xml = new ClassXml(_PROTOCOLINFO + ".XML");
                _Xml.ProjectFileCreate();
                _Xml.SetProjectInfo(m_TimelapseInfo, this.m_CameraSetInfo, this.m_PreviewVesselInfo.m_VesselInfo, m_PlateMovePoint);
                // The .osl file beside the XML is deleted and then rewritten with the move points,
                // serialized and passed through DESEncrypt, in the default encoding.
                string _BIN = _PROTOCOLINFO + ".osl";
                if (File.Exists(_BIN))
                {
                    File.Delete(_BIN);
                }

                string _protocolSettingsBufferString = Crypt.DESEncrypt(SerializeObject.SerializeToString(m_PlateMovePoint));
                using (Stream stream = new FileStream(_BIN, FileMode.Create))
                {
                    byte[] buffer = Encoding.Default.GetBytes(_protocolSettingsBufferString);
                    stream.Write(buffer, 0, buffer.Length);
                    stream.Close();
                }
            }

            m_TimelapseStatusInfo = null;

            // A fresh status starts at index 0, and m_bTimelapseThread is cleared so the next
            // PlayTimelapse starts a protocol thread instead of toggling pause.
            m_TimelapseStatusInfo = new TIMELAPSESTATUSINFO();
            m_TimelapseStatusInfo.m_Index = 0;
            m_bTimelapseThread = false;

            // The general progress display is swapped for the timelapse progress before switching
            // to the timelapse view.
            HideProgress(false);
            ShowProgressTimelapse();
            ChangeMainMode(Global.VIEWMODE.TIMELAPSE, false);
        }
        /// <summary>
        /// Works as both start and pause toggle. While m_bTimelapseThread is set, each call flips
        /// the continue flag and copies it to the autofocus flag; otherwise it resets per-run state
        /// and starts TimelapseProtocolThread.
        /// </summary>
        public void PlayTimelapse()
        {
            if (m_bTimelapseThread)
            {
                PrintLog("PlayTimelapse step 1");
                // Because the flag is flipped, two calls bring it back to its previous value; the
                // camera pause is lifted in either case.
                m_bTimelapseThreadUserContinue = !m_bTimelapseThreadUserContinue;
                m_bAutoFocusThreadUserContinue = m_bTimelapseThreadUserContinue;
                SetCameraPause(false);
            }
            else
            {

                PrintLog("PlayTimelapse step 2");

                // Any stop request left from an earlier run is cleared before the new thread
                // starts.
                m_bTimelapseThreadUserStop = false;

                SetCameraPause(true);
                //Affirmation정보 초기화.
                m_TimelapseStatusInfo.m_PreviewMode = m_TimelapseInfo.m_bChannelSave.Clone() as bool[];
                // The channel save flags are copied into the status, and the image info is rebuilt
                // with one fresh entry per move point.
                m_TimelapseImageInfo.Clear();
                foreach (PLATEPOINT _point in m_PlateMovePoint)
                {
                    m_TimelapseImageInfo.Add(new TIMELAPSEIMAGEINFO());
                }

                // The index starts at -1 and the completed-point list is emptied before the thread
                // starts.
                m_TimelapseStatusInfo.m_Index = -1;
                m_PlateCompletePoint.Clear();
                m_TimelapseThread = null;
                // The protocol thread is a background thread, so it does not keep the process
                // alive on exit.
                m_TimelapseThread = new Thread(TimelapseProtocolThread);
                m_TimelapseThread.IsBackground = true;
                m_TimelapseThread.Start();

                // The progress dialog is shown only when a timelapse progress handle exists.
                if (m_ProgressTimelapseHandle != IntPtr.Zero)
                {
                    ShowDialogProgress();
                }

                // Deep copies of the move points and the vessel type are kept as the last used
                // option, so later edits to m_PlateMovePoint do not change them.
                m_PlateLastOptionPoint = m_PlateMovePoint.Select(i => i.Clone() as PLATEPOINT).ToList();
                m_PlateLastOptionVessel = m_TimelapseInfo.m_VesselType;

                ChangeMainMode(Global.VIEWMODE.TIMELAPSE, false);
            }
        }
        /// <summary>
        /// With bMessage1, confirmation is asked only while a run is active, and Cancel leaves
        /// everything unchanged. bMessage2 controls whether the finishing progress message appears.
        /// </summary>
        public void StopTimeLapse(bool bMessage1, bool bMessage2 = true)
        {
            if (bMessage1 == true)
            {
                if (m_bTimelapseThread == true)
                {
                    if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_FINISH), false, true, true, false, false) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }

                }
            }
            // The stop flags for timelapse and autofocus are set even when no run is active.
            m_bTimelapseThreadUserStop = true;
            m_bAutoFocusThreadUserStop = true;
            // If the run was continuing, the ChangeTimelapseThreadStatus delegate, when assigned,
            // is called with false before the continue flag is cleared.
            if (m_bTimelapseThreadUserContinue)
            {
                m_Delegate.ChangeTimelapseThreadStatus?.Invoke(false);
            }
            m_bTimelapseThreadUserContinue = false;

            // While a run is active, m_bOverWrittenCheckPass is cleared; with no run, the
            // timelapse progress is hidden and the flag is set instead.
            if (m_bTimelapseThread)
            {
                this.PrintLog(string.Format("enter stop TimelapseThread"));
                if (bMessage2)
                {
                    ShowProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_FINISHPROGRESS), false, false, false, false, false);
                }
                if (this != null)
                {
                    m_bOverWrittenCheckPass = false;
                }
            }
            else
            {
                PrintLog("TIMELAPSE_picStop_MouseUp step2_2");
                HideProgressTimelapse2();
                m_bOverWrittenCheckPass = true;
            }
        }
        #endregion

        /// <summary>
        /// Moves to the first protocol point, taken from m_PlateMovePoint or m_PlateDefaultPoint
        /// according to m_bUseMovePoint, then marks the timelapse as running.
        /// </summary>
        private void SetProtocol(object objects)
        {

            //스테이지 이동 : 단순이동 또는 각각 먼저 이동.
            if (this.m_PlateMovePoint.Count > 0)
            {
                // Move settings for this first move; the Z-axis flag comes from
                // m_TimelapseInfo.m_bZaxisCheck.
                STAGEMOVETHREADINFO _MoveInfo = new STAGEMOVETHREADINFO();
                _MoveInfo.SetMoveInfo(0
                    , true
                    , true
                    , true
                    , m_TimelapseInfo.m_bZaxisCheck
                    , false
                    , true
                    , 3);

                PLATEPOINT _point = _MoveInfo.m_bUseMovePoint == true ? m_PlateMovePoint[0] : m_PlateDefaultPoint[0];
                // m_bEachMove selects StagePositionEachMoveThread, called directly here with its
                // object-array argument, over StagePositionDualMove.
                if (m_TimelapseInfo.m_bEachMove == true)
                {
                    //해당우물로 이동.//
                    StagePositionEachMoveThread(new object[] { _MoveInfo, _point });
                }
                else
                {

                    StagePositionDualMove(_MoveInfo, _point, true, false);
                }
            }
            (m_bTimelapseThreadUserContinue) = false;
            // These lines run even when there are no move points, so m_bTimelapseThread is set and
            // PlayTimelapse will toggle pause instead of starting a thread.
            m_bTimelapseThread = true;
            m_PlateCompletePoint.Clear();
        }
        #endregion
    }
}

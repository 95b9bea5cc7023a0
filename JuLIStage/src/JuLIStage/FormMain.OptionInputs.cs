/*
 * Handles the main form's option screen. It turns a click on the scan map into a relative stage
 * move, opens modal helper dialogs (calibration, on-screen keyboard, time and number pads, focus
 * info, saved parameters) and writes their results into m_TimelapseInfo. Most dialogs receive a
 * Global.DELEGATE bundle that points back at this form's progress, alert, caption and log methods.
 * Some dialogs' window handles are kept in fields while they are open and cleared afterwards, and
 * other handlers here find an open dialog again through FromHandle. The interval, total-time and
 * cycle handlers keep those three values consistent through m_LastTimeType, which records the
 * value set last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Drawing.Drawing2D;
using static STATLibrary.Activation.ClassActivation;

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        #region MoveMap
        /// <summary>
        /// Map에서 이동 가능 viewer에서 좌표를 클릭및 이동
        /// </summary>
        /// <param name="param">viewer에서 편차 이동후(Stage 명령 성공지만 이동은 다안된 상황) Stage 초기화(폐이지)를 위해 wait 항목을 넘긴다.</param>
        private void MoveMapToPoint(object param)
        {

            //화면 기준으로 X축 이동
            PointF fptMapPoint = new PointF(m_MapInfo.SelectedArea.X + (m_MapInfo.SelectedArea.Width / 2f), m_MapInfo.SelectedArea.Y + (m_MapInfo.SelectedArea.Height / 2f));

            //측정된 원본 해상도를 화면 해상도로 나눈다.
            float widthRatio = ((float)this.m_MapInfo.MapResolution.Width / (float)m_ViewPictureSize.Width);
            // Each ratio is map pixels per picture pixel. For example, a 4000-wide map shown in an
            // 800-wide picture gives a widthRatio of 5.
            float heightRatio = ((float)this.m_MapInfo.MapResolution.Height / (float)m_ViewPictureSize.Height);

            // The DumpSize margin is removed before scaling. With ratio 5 and a margin of 50, a
            // selection centred at 1150 becomes (1150 - 50) / 5 = 220.
            fptMapPoint.X = (fptMapPoint.X - m_MapInfo.DumpSize.Width) / widthRatio;
            fptMapPoint.Y = (fptMapPoint.Y - m_MapInfo.DumpSize.Height) / heightRatio;

            //SubMap 의 해상도를 화면 해상도로 조정한다.
            // 소수점 Map에서 이동 정확성을 위해 소수점으로 계산
            SizeF fsubMapResolution = new SizeF(m_MapInfo.SubMapResolution.Width / widthRatio, m_MapInfo.SubMapResolution.Height / heightRatio);

            // Truncation picks the tile that holds the point. With a scaled sub-map width of 200,
            // X 220 gives column 1.
            int nXIndex = (int)(fptMapPoint.X / fsubMapResolution.Width);
            int nYIndex = (int)(fptMapPoint.Y / fsubMapResolution.Height);

            // fptComplete is the tile's top-left corner, so ptOffset is the click position inside
            // the tile. In the example it is 220 - 200 = 20, cut to whole pixels.
            PointF fptComplete = new PointF((nXIndex * fsubMapResolution.Width), (nYIndex * fsubMapResolution.Height));
            Point ptOffset = new Point((int)(fptMapPoint.X - fptComplete.X), (int)(fptMapPoint.Y - fptComplete.Y));

            //Step 2 : Complete Image code 로 얻어진 coordinate을 Tile Image간 이동량으로 변경
            double dReduceScaleX = (double)m_MapInfo.ViewResolution.Width / (double)fsubMapResolution.Width;
            double dReduceScaleY = (double)m_MapInfo.ViewResolution.Height / (double)fsubMapResolution.Height;

            // The in-tile offset is scaled from picture pixels to view pixels. With a
            // ViewResolution width of 2000 and a tile width of 200 the scale is 10, so an offset
            // of 20 becomes 200.
            Point ptMoveOffsetPx = new Point((int)(ptOffset.X * dReduceScaleX), (int)(ptOffset.Y * dReduceScaleY));

            // Subtracting half the view size makes the offset relative to the tile centre rather
            // than its corner. In the example, 200 - 1000 gives -800.
            ptMoveOffsetPx.X -= (m_MapInfo.ViewResolution.Width / 2);
            ptMoveOffsetPx.Y -= (m_MapInfo.ViewResolution.Height / 2);

            // Odd rows were scanned in the reverse direction, so the column is mirrored before
            // indexing. With ScanRangeX 5, column 1 becomes 3. The pixel offset is not mirrored.
            if (nYIndex % 2 != 0)
            {
                nXIndex = (m_MapInfo.ScanRangeX - nXIndex) - 1;
            }

            //Step 3 : Index 를 이용하여 실제 이동을 위한 CompletePoint를 계산한다.
            int selectIndex = (nYIndex * m_MapInfo.ScanRangeX) + nXIndex;
            // A click outside the scanned tiles yields an index past CompletePoint. In that case
            // nothing moves, and a progress wait shown for the move is hidden.
            if (m_MapInfo.CompletePoint.Count <= selectIndex)
            {
                if ((bool)((object[])param)[1])
                {
                    HideProgress(false);
                }
                return;
            }
            // The stored point is cloned so that adding the offset does not change the entry kept
            // in CompletePoint.
            PLATEPOINT ptTargetPosition = m_MapInfo.CompletePoint[selectIndex].Clone() as PLATEPOINT;

            ptTargetPosition.X += ptMoveOffsetPx.X;
            ptTargetPosition.Y += ptMoveOffsetPx.Y;

            //Step 4 : Stage가 이동 Index 와 정체한 Index 가 다르기 때문에 현재 값에서 이동할 값만큼 적용을 한다.
            bool bFail;
            // The current command position is the base. The target below is expressed as a
            // displacement from it rather than as an absolute position.
            PLATEPOINT currentCmdPoint = StagePositionRead(false, false, out bFail);

            // The move value is the current position minus the tile point with its offset. Both
            // axes are reversed relative to the map's pixel directions.
            ptTargetPosition.X = currentCmdPoint.X - ptTargetPosition.X;
            ptTargetPosition.Y = currentCmdPoint.Y - ptTargetPosition.Y;

            // Z is zeroed so that the move only changes X and Y.
            ptTargetPosition.Z = 0;
            // param is an object array of two bools. Element 0 is passed on to StageMove. Element
            // 1 says whether a progress wait is open and must be hidden once the move has been
            // issued.
            StageMove(ptTargetPosition, (bool)((object[])param)[0], false, false);

            //StageMove에 Wait가 지정되어 보조화면에서 마우스 이벤트를 준것이라면 Wait를 종료시킨다.
            if ((bool)((object[])param)[1])
            {
                HideProgress(false);
            }
        }
        #endregion
        #region calibration
        /// <summary>
        /// Opens the plate calibration dialog modally and hands it this form's message, progress,
        /// caption, log and single-axis stage-move methods, so that the dialog works through the
        /// main form's windows and stage.
        /// </summary>
        private void btnCalibration_MouseUp(object sender, MouseEventArgs e)
        {
            FormPlateCalibration calibration = new FormPlateCalibration(this, new Global.DELEGATE()
            {
                // ProgressBar  메세지 창 
                ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(this.ShowProgressMessage),
                ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(this.ProgessMessageCancel),
                ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(this.ProgessMessageHandle),
                ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(this.ChangeProgressMessage),
                ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(this.ChangeProgressMessageStep),
                HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(this.HideProgressMessage),

                // Alert 메세지 창
                ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(this.ShowAlertMessage),
                HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(this.HideAlertMessage),

                // Progress 창
                ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(this.ShowDialogProgress),
                HideProgress = new Global.DELEGATE.DelegateHideProgress(this.HideProgress),

                GetCaption = new Global.DELEGATE.DelegateGetCaption(this.GetCaption),
                PrintLog = new Global.DELEGATE.DelegatePrintLog(this.PrintLog),

                // Stage single Move
                StageSingleMove = new Global.DELEGATE.DelegateStageSingleMove(this.StageSingleMove)
            });


            // Manual start position with this form's location puts the dialog's top-left corner on
            // the main form's.
            calibration.StartPosition = FormStartPosition.Manual;
            calibration.Location = this.Location;
            // Reading Handle creates the window before ShowDialog, so other code can reach the
            // open dialog through m_PlateCalibrationHandle while it is shown.
            m_PlateCalibrationHandle = calibration.Handle;
            calibration.ShowDialog();
            // Reached only after the modal dialog closes, so the field is nonzero exactly while
            // calibration is open.
            m_PlateCalibrationHandle = IntPtr.Zero;
        }
        #endregion
        #region PlateFind
        /// <summary>
        /// Confirms the vessel choice. It closes the vessel panel, unlocks its button and moves the
        /// stage to a start point chosen by the previewed vessel type.
        /// </summary>
        private void btnPlateOk_MouseUp(object sender, MouseEventArgs e)
        {
            btnVesselType.SetImageLock(false);
            if (panVesselType.Visible == true)
            {
                panVesselType.Visible = false;
            }
            // Every multi-well plate type passes 0 to MovePlatePoint. Each dish, glass or chip
            // type passes its own fixed value. A type not listed here moves nothing.
            if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL6 
                || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL12
                || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL24
                || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL48
                || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL96
                || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL384
                || m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.WELL96WH)
            {
                MovePlatePoint(0, true, true);
            }
            else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
            {
                MovePlatePoint(108, true, true);
            }
            else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
            {
                MovePlatePoint(186, true, true);
            }
            else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH100)
            {
                MovePlatePoint(189, true, true);
            }
            else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS)
            {
                MovePlatePoint(98, true, true);
            }
            else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP)
            {
                MovePlatePoint(96, true, true);
            }
        }
        #endregion
        #region Preview Camera Set event
        /// <summary>
        /// Touching any camera slider starts live play, enables the controls of all channels and
        /// then locks the control of the current preview mode. The enable step comes first so that
        /// the lock is applied last.
        /// </summary>
        private void trbExposure_MouseDown(object sender, MouseEventArgs e)
        {
            SetCameraPlay(true);
            SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
            SetCameraChannelControlLock(m_PreviewMode, true);
        }
        /// <summary>
        /// Same sequence as trbExposure_MouseDown, run for the gain slider.
        /// </summary>
        private void trbGain_MouseDown(object sender, MouseEventArgs e)
        {
            SetCameraPlay(true);
            SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
            SetCameraChannelControlLock(m_PreviewMode, true);
        }
        private void trbPower_MouseDown(object sender, MouseEventArgs e)
        {
            SetCameraPlay(true);
            SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
            SetCameraChannelControlLock(m_PreviewMode, true);
        }
        private void trbContrast_MouseDown(object sender, MouseEventArgs e)
        {
            SetCameraPlay(true);
            SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
            SetCameraChannelControlLock(m_PreviewMode, true);
        }
        private void trbGamma_MouseDown(object sender, MouseEventArgs e)
        {
            SetCameraPlay(true);
            SetCameraChannelControlEnable(Global.CHANNEL.ALL, true);
            SetCameraChannelControlLock(m_PreviewMode, true);
        }
        #endregion
        #region Option
        #region 저장 포멧
        /// <summary>
        /// Makes the five format buttons behave as a radio group. Only the clicked button ends up
        /// locked, and SetImageLock is called only on buttons whose state actually changes.
        /// </summary>
        private void btnOptionFormat_MouseUp(object sender, MouseEventArgs e)
        {

            if (btnOptionJpeg.m_bLock != (sender == btnOptionJpeg))
            {
                btnOptionJpeg.SetImageLock(sender == btnOptionJpeg);
            }
            if (btnOptionTiff.m_bLock != (sender == btnOptionTiff))
            {
                btnOptionTiff.SetImageLock(sender == btnOptionTiff);
            }
            if (btnOptionTiff2.m_bLock != (sender == btnOptionTiff2))
            {
                btnOptionTiff2.SetImageLock(sender == btnOptionTiff2);
            }
            if (btnOptionBmp.m_bLock != (sender == btnOptionBmp))
            {
                btnOptionBmp.SetImageLock(sender == btnOptionBmp);
            }
            if (btnOptionPng.m_bLock != (sender == btnOptionPng))
            {
                btnOptionPng.SetImageLock(sender == btnOptionPng);
            }

            // The first locked button in this order decides the format. If the sender is none of
            // the five buttons, all of them unlock and m_ImageFormat stays as it was.
            if (btnOptionJpeg.m_bLock == true)
            {
                m_TimelapseInfo.m_ImageFormat = Global.IMAGEFORMAT.JPEG;
            }
            else if (btnOptionTiff.m_bLock == true)
            {
                m_TimelapseInfo.m_ImageFormat = Global.IMAGEFORMAT.TIFF;
            }
            else if (btnOptionTiff2.m_bLock == true)
            {
                m_TimelapseInfo.m_ImageFormat = Global.IMAGEFORMAT.SEMITIFF;
            }
            else if (btnOptionBmp.m_bLock == true)
            {
                m_TimelapseInfo.m_ImageFormat = Global.IMAGEFORMAT.BMP;
            }
            else if (btnOptionPng.m_bLock == true)
            {
                m_TimelapseInfo.m_ImageFormat = Global.IMAGEFORMAT.PNG;
            }
            // The move time is recalculated after every click, including a click on the format
            // that was already selected.
            CalculateMoveTime();
        }
        #endregion
        #region ProjectName
        /// <summary>
        /// Edits the project name with the on-screen keyboard, which starts from the current text
        /// box contents.
        /// </summary>
        private void txtName_MouseUp(object sender, MouseEventArgs e)
        {
            using (FormKeyboard keyboard = new FormKeyboard(new Point(42, 227), true))
            {
                keyboard.m_string = txtName.Text;

                // The handle is stored while the keyboard is open and reset after the using block,
                // also when the dialog is cancelled.
                m_KeyBoardHandle = keyboard.Handle;
                if (keyboard.ShowDialog() == DialogResult.OK)
                {
                    // The text box keeps exactly what was typed. Only m_ProjectName is trimmed
                    // below, and only of the ' ' character; tabs and other white space stay.
                    txtName.Text = keyboard.m_string;
                    m_TimelapseInfo.m_ProjectName = txtName.Text;
                    string tmpProjectName = m_TimelapseInfo.m_ProjectName;
                    // Leading and trailing spaces are counted separately. Trailing ones are cut
                    // first so that firstSpace still applies to the shortened string. The trailing
                    // count stops at the leading spaces, so an all-space name is counted once and
                    // ends up empty.
                    int firstSpace = 0;
                    int lastSpace = 0;
                    // firstSpace counts the leading spaces. For "  ab " it is 2.
                    for (int i = 0; i < tmpProjectName.Length; i++)
                    {
                        if (tmpProjectName[i] != ' ')
                        {
                            break;
                        }
                        firstSpace++;
                    }
                    // For "  ab " this loop counts 1 trailing space, and the loop bound stops it
                    // before the leading spaces.
                    for (int i = (tmpProjectName.Length - 1); i > firstSpace - 1; i--)
                    {
                        if (tmpProjectName[i] != ' ')
                        {
                            break;
                        }
                        lastSpace++;
                    }
                    if (lastSpace > 0)
                    {
                        tmpProjectName = tmpProjectName.Substring(0, tmpProjectName.Length - lastSpace);
                    }
                    if (firstSpace > 0)
                    {
                        // In the example, cutting 1 trailing space gives "  ab", and cutting 2
                        // leading spaces then gives "ab".
                        tmpProjectName = tmpProjectName.Substring(firstSpace, tmpProjectName.Length - firstSpace);
                    }
                    m_TimelapseInfo.m_ProjectName = tmpProjectName;
                }
            }
            m_KeyBoardHandle = IntPtr.Zero;
        }
        #endregion
        #region 타임레프스 시간 조정 (Total  time)
        /// <summary>
        /// Sets the total time by asking for an end time. The interval or the cycle count is then
        /// derived from the span between now and that end.
        /// </summary>
        private void btnNumPadOpen0_MouseUp(object sender, MouseEventArgs e)
        {

            // A zero interval is rejected with an alert, since no cycle count can be derived from
            // it.
            if (m_TimelapseInfo.m_Interval == 0)
            {
                ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_OPTION_INTERVALERROR), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                return;
            }

            int nLastHour = 0;
            int nLastMin = 0;

            // The current interval seeds the dialog. For example, 5400 s opens it at 1 h 30 min.
            if (m_TimelapseInfo.m_Interval > 0)
            {
                nLastHour = m_TimelapseInfo.m_Interval / 3600;
                nLastMin = (m_TimelapseInfo.m_Interval - (nLastHour * 3600)) / 60;
            }

            btnNumPadOpen0.SetImageLock(true);

            // Live preview is turned off while the dialog is open and restored afterwards,
            // whatever the dialog returns.
            bool tmpLivePreview = m_bCameraPreview;
            m_bCameraPreview = false;
            using (FormSetTime timeDialog = new FormSetTime(this, FormSetTime.TIMESETMODE.ENDTIME, nLastHour, nLastMin, new Global.DELEGATE()
            {
                // ProgressBar  메세지 창 
                ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(this.ShowProgressMessage),
                ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(this.ProgessMessageCancel),
                ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(this.ProgessMessageHandle),
                ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(this.ChangeProgressMessage),
                ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(this.ChangeProgressMessageStep),
                HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(this.HideProgressMessage),

                // Alert 메세지 창
                ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(this.ShowAlertMessage),
                HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(this.HideAlertMessage),

                // Progress 창
                ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(this.ShowDialogProgress),
                HideProgress = new Global.DELEGATE.DelegateHideProgress(this.HideProgress),

                GetCaption = new Global.DELEGATE.DelegateGetCaption(this.GetCaption),
                PrintLog = new Global.DELEGATE.DelegatePrintLog(this.PrintLog),

            }))
            {
                timeDialog.Size = this.Size;
                timeDialog.StartPosition = FormStartPosition.Manual;
                timeDialog.Location = this.Location;

                // The reference time is taken before the dialog opens, so the span also includes
                // the time the user spent in the dialog.
                DateTime nowTime = DateTime.Now;

                if (timeDialog.ShowDialog() == DialogResult.OK)
                {

                    // Seconds are dropped, so the end time falls on a whole minute.
                    DateTime setTime = new DateTime(timeDialog.m_SetTime.Year, timeDialog.m_SetTime.Month,
                        timeDialog.m_SetTime.Day, timeDialog.m_SetTime.Hour, timeDialog.m_SetTime.Min, 0);

                    TimeSpan setSpan = setTime.Subtract(nowTime);

                    if (m_LastTimeType == FormMain.TimeLapseTimeType.Cycle)
                    {
                        // When the cycle count was the last value set, it is kept and the interval
                        // is derived from it. For a span of 7260 s and 4 cycles, the result is
                        // 1815 s.
                        m_TimelapseInfo.m_Interval = ((int)(setSpan.TotalSeconds / m_TimelapseInfo.m_Cycle));

                        // The interval has a floor of 60 s. An end time in the past gives a
                        // negative span, which is also raised to 60.
                        if (m_TimelapseInfo.m_Interval < 60)
                        {
                            m_TimelapseInfo.m_Interval = 60;
                        }
                        // The interval is rounded down to a whole minute, so 1815 becomes 1800 and
                        // the total becomes 1800 × 4 = 7200.
                        m_TimelapseInfo.m_Interval = m_TimelapseInfo.m_Interval - (m_TimelapseInfo.m_Interval % 60);
                        m_TimelapseInfo.m_TotalTime = m_TimelapseInfo.m_Interval * m_TimelapseInfo.m_Cycle;
                        m_LastTimeType = TimeLapseTimeType.None;
                    }
                    else
                    {
                        // Otherwise the interval is kept and the cycle count is derived in whole
                        // minutes. The guard skips intervals shorter than a minute, where the
                        // divisor would be 0.
                        if ((m_TimelapseInfo.m_Interval / 60) != 0)
                        {
                            // For example, a 125-minute span with a 30-minute interval gives 4
                            // cycles and a total of 7200 s.
                            int cycle = ((int)(setSpan.TotalMinutes / (m_TimelapseInfo.m_Interval / 60)));
                            // A span shorter than one interval, or an end time in the past, gives
                            // 0 or less and leaves the cycle count and total unchanged.
                            if (cycle > 0)
                            {
                                m_TimelapseInfo.m_Cycle = cycle;
                                m_TimelapseInfo.m_TotalTime = m_TimelapseInfo.m_Interval * m_TimelapseInfo.m_Cycle;
                            }
                        }
                        // The order of set values is tracked. A first edit records TotalTime, and
                        // TotalTime following Interval clears the record. A TotalTime record stays
                        // as it is.
                        if (m_LastTimeType == TimeLapseTimeType.None)
                        {
                            m_LastTimeType = TimeLapseTimeType.TotalTime;
                        }
                        else if (m_LastTimeType == TimeLapseTimeType.Interval)
                        {
                            m_LastTimeType = TimeLapseTimeType.None;
                        }
                    }

                }
            }

            // All three text boxes are refreshed even when the dialog is cancelled, so they always
            // show the current m_TimelapseInfo.
            m_bCameraPreview = tmpLivePreview;
            txtnInterval.Text = ClassFunctions.TimeToString(m_TimelapseInfo.m_Interval);
            txtnTotal.Text = ClassFunctions.TimeToString(m_TimelapseInfo.m_TotalTime);
            txtnCycle.Text = m_TimelapseInfo.m_Cycle.ToString();

            // The end label is now plus the total time, formatted as month/day hour:minute. A
            // total of 7200 s set at 10:15 shows 12:15.
            TimeSpan ts = TimeSpan.FromSeconds(m_TimelapseInfo.m_TotalTime);
            DateTime endTime = DateTime.Now.Add(ts);
            txtnTotal2.Text = string.Format("{0:00}/{1:00} {2:00}:{3:00}", endTime.Month, endTime.Day, endTime.Hour, endTime.Minute);

            btnNumPadOpen0.SetImageLock(false);

        }
        #endregion
        #region Interval(회수)
        /// <summary>
        /// Sets the interval through the time dialog in hour and minute mode. The current interval
        /// is split into hours and minutes the same way as in btnNumPadOpen0_MouseUp.
        /// </summary>
        private void txtnInterval_MouseUp(object sender, MouseEventArgs e)
        {
            btnNumPadOpen1.SetImageLock(true);
            int nLastHour = 0;
            int nLastMin = 0;

            if (m_TimelapseInfo.m_Interval > 0)
            {
                nLastHour = m_TimelapseInfo.m_Interval / 3600;
                nLastMin = (m_TimelapseInfo.m_Interval - (nLastHour * 3600)) / 60;
            }

            bool tmpLivePreview = m_bCameraPreview;
            m_bCameraPreview = false;
            using (FormSetTime timeDialog = new FormSetTime(this, FormSetTime.TIMESETMODE.INTERVAL, nLastHour, nLastMin, new Global.DELEGATE()
            {
                // ProgressBar  메세지 창 
                ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(this.ShowProgressMessage),
                ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(this.ProgessMessageCancel),
                ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(this.ProgessMessageHandle),
                ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(this.ChangeProgressMessage),
                ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(this.ChangeProgressMessageStep),
                HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(this.HideProgressMessage),

                // Alert 메세지 창
                ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(this.ShowAlertMessage),
                HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(this.HideAlertMessage),

                // Progress 창
                ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(this.ShowDialogProgress),
                HideProgress = new Global.DELEGATE.DelegateHideProgress(this.HideProgress),

                GetCaption = new Global.DELEGATE.DelegateGetCaption(this.GetCaption),
                PrintLog = new Global.DELEGATE.DelegatePrintLog(this.PrintLog),
            }))
            {
                timeDialog.Size = this.Size;
                timeDialog.StartPosition = FormStartPosition.Manual;
                timeDialog.Location = this.Location;

                if (timeDialog.ShowDialog() == DialogResult.OK)
                {
                    // The interval is stored in seconds. For example, 1 h 15 min gives 900 + 3600
                    // = 4500.
                    m_TimelapseInfo.m_Interval = timeDialog.m_SetTime.Min * 60;
                    m_TimelapseInfo.m_Interval += timeDialog.m_SetTime.Hour * 3600;


                    // If the total time was the last value fixed, the cycle count is recomputed so
                    // that total stays. A zero interval leaves the cycle count and that record as
                    // they are, so the next interval still keeps the total.
                    if (m_LastTimeType == FormMain.TimeLapseTimeType.Cycle || m_LastTimeType == FormMain.TimeLapseTimeType.None)
                    {
                        // If no value, or the cycle count, was set last, the cycle count stays and
                        // the total follows. For 4 cycles of 1800 s, the total is 7200.
                        m_TimelapseInfo.m_TotalTime = m_TimelapseInfo.m_Interval * m_TimelapseInfo.m_Cycle;
                        m_LastTimeType = TimeLapseTimeType.None;
                    }
                    else if (m_LastTimeType == FormMain.TimeLapseTimeType.TotalTime && m_TimelapseInfo.m_Interval != 0)
                    {
                        // Integer division truncates. A total of 7200 with an interval of 2700
                        // gives 2 cycles, while m_TotalTime remains 7200.
                        m_TimelapseInfo.m_Cycle = (int)(m_TimelapseInfo.m_TotalTime / m_TimelapseInfo.m_Interval);
                        m_LastTimeType = TimeLapseTimeType.None;
                    }
                }
            }
            // As in the total-time handler, preview is restored and all displays are refreshed
            // whether or not the dialog returned OK.
            m_bCameraPreview = tmpLivePreview;
            txtnInterval.Text = ClassFunctions.TimeToString(m_TimelapseInfo.m_Interval);
            txtnTotal.Text = ClassFunctions.TimeToString(m_TimelapseInfo.m_TotalTime);
            txtnCycle.Text = m_TimelapseInfo.m_Cycle.ToString();

            TimeSpan ts = TimeSpan.FromSeconds(m_TimelapseInfo.m_TotalTime);
            DateTime endTime = DateTime.Now.Add(ts);
            txtnTotal2.Text = string.Format("{0:00}/{1:00} {2:00}:{3:00}", endTime.Month, endTime.Day, endTime.Hour, endTime.Minute);

            btnNumPadOpen1.SetImageLock(false);

        }
        #endregion
        #region 회수(Cycle)
        /// <summary>
        /// Opens the number pad for the cycle count. The typed value reaches the form through the
        /// NumPadTextChange handler, which uses the pad's Tag to know which field it fills.
        /// </summary>
        private void txtnCycle_MouseUp(object sender, MouseEventArgs e)
        {
            // If a number pad is already open, it is retargeted to the cycle field and no second
            // pad is opened.
            if (m_NumPadHandle != IntPtr.Zero)
            {
                FormNumPad numpad = (FormNumPad)FormNumPad.FromHandle(m_NumPadHandle);

                if (numpad != null)
                {
                    numpad.Tag = Global.NUMPADTAG.OPTIONCYCLE;
                }
                return;
            }
            btnNumPadOpen2.SetImageLock(true);

            bool tmpLivePreview = m_bCameraPreview;
            m_bCameraPreview = false;

            // A new pad is shown modally. Its window handle is stored before ShowDialog, so later
            // clicks can find it through the check above.
            using (FormNumPad numpad = new FormNumPad(this))
            {
                // CloseNumPad resets m_NumPadHandle when the pad closes, so the next click opens a
                // new pad.
                numpad.NumPadTextChange += new FormNumPad.DelegateNumPadTextChange(this.NumPadTextChange);
                numpad.CloseNumPad += new FormNumPad.DelegateCloseNumPad(CloseNumPad);
                numpad.Size = this.Size;
                numpad.StartPosition = FormStartPosition.Manual;
                numpad.Location = this.Location;

                // The field is cleared so that the digits typed on the pad start from empty.
                txtnCycle.Text = "";
                numpad.Tag = Global.NUMPADTAG.OPTIONCYCLE;
                m_NumPadHandle = numpad.Handle;
                numpad.ShowDialog();

                // m_LastTimeType is updated after the pad closes, whether or not a value was
                // entered. After TotalTime or Interval it becomes None, and otherwise Cycle is
                // recorded.
                if (m_LastTimeType == FormMain.TimeLapseTimeType.TotalTime)
                {
                    m_LastTimeType = TimeLapseTimeType.None;
                }
                else if (m_LastTimeType == FormMain.TimeLapseTimeType.Interval)
                {
                    m_LastTimeType = TimeLapseTimeType.None;
                }
                else
                {
                    m_LastTimeType = TimeLapseTimeType.Cycle;
                }
            }

            m_bCameraPreview = tmpLivePreview;
            btnNumPadOpen2.SetImageLock(false);
        }
        /// <summary>
        /// Called when the number pad closes, possibly from another thread. It always clears the
        /// stored pad handle on the UI thread.
        /// </summary>
        public void CloseNumPad()
        {
            // Invoke runs the same method synchronously on the UI thread and then returns, so the
            // field is written only from that thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    CloseNumPad();
                }));
                return;
            }
            m_NumPadHandle = IntPtr.Zero;
        }
        #endregion
        #region 포커스 정보
        /// <summary>
        /// Shows the focus information dialog. In option mode an explanatory alert comes first, and
        /// its result is not used.
        /// </summary>
        private void btnFocusInfo_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ViewMode == Global.VIEWMODE.OPTION)
            {
                ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_FOCUSINFO_DETAIL), false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
            }
            using (FormFocusInfo focusInfo = new FormFocusInfo(this, new Global.DELEGATE()
            {
                // ProgressBar  메세지 창 
                ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(this.ShowProgressMessage),
                ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(this.ProgessMessageCancel),
                ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(this.ProgessMessageHandle),
                ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(this.ChangeProgressMessage),
                ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(this.ChangeProgressMessageStep),
                HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(this.HideProgressMessage),


                // Alert 메세지 창
                ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(this.ShowAlertMessage),
                HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(this.HideAlertMessage),


                // Progress 창
                ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(this.ShowDialogProgress),
                HideProgress = new Global.DELEGATE.DelegateHideProgress(this.HideProgress),

                GetCaption = new Global.DELEGATE.DelegateGetCaption(this.GetCaption),
                PrintLog = new Global.DELEGATE.DelegatePrintLog(this.PrintLog),

            }))
            {
                // The dialog's check starts set only in option mode with manual focus on. In any
                // other view mode it starts cleared.
                focusInfo.m_bCheck = (m_ViewMode == Global.VIEWMODE.OPTION && m_TimelapseInfo.m_bManualFocus);
                focusInfo.ShowDialog();
                // The plate view is redrawn with the current vessel, default points and stage
                // position after the dialog closes, so changes made in it are shown.
                PlateViewDraw(this.m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, this.m_Serial.m_StagePosition, true, true);
            }
        }
        #endregion 
        #region LoadParameter
        /// <summary>
        /// Forwards socket log lines to the admin system settings form, but only while its handle
        /// is set and resolves to a form. Otherwise the line is dropped.
        /// </summary>
        public void PrintSocketLog(string strLog)
        {
            if (m_AdminSystemHandle != IntPtr.Zero)
            {
                FormAdminSystemSetting setting = (FormAdminSystemSetting)FormAdminSystemSetting.FromHandle(m_AdminSystemHandle);

                if (setting != null)
                {
                    setting.PrintSocketLog(strLog);
                }
            }
        }
        /// <summary>
        /// Asks the user whether to accept remote control. Only an OK result returns true; any
        /// other dialog result refuses.
        /// </summary>
        public bool AcceptRemoteControl()
        {
            if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_SERVER_ACCEPT), false, true, true, false, false, false, false, "OK", "Cancel", "Abort") == DialogResult.OK)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Loads a saved option parameter set. The XML file gives the project settings and stage
        /// points. A matching .osl file, if present, gives points with focus data in place of those
        /// points.
        /// </summary>
        private void btnLoadOptioParameter_MouseUp(object sender, MouseEventArgs e)
        {
            //Vessel 선택이 열려있을때 
            if (btnVesselType.m_bLock == true)
            {
                // An open vessel selector is closed first by calling its click handler with null
                // arguments.
                btnVesselType_MouseUp(null, null);
            }

            string configPath = null;
            string compressPath = null;
            bool loadDefault = true;

            using (FormOptionParameter dialog = new FormOptionParameter(this, m_softwarepath + "\\OPTIONPARAM", new Global.DELEGATE()
            {

                // ProgressBar  메세지 창 
                ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(this.ShowProgressMessage),
                ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(this.ProgessMessageCancel),
                ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(this.ProgessMessageHandle),
                ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(this.ChangeProgressMessage),
                ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(this.ChangeProgressMessageStep),
                HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(this.HideProgressMessage),

                // Alert 메세지 창
                ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(this.ShowAlertMessage),
                HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(this.HideAlertMessage),

                // Progress 창
                ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(this.ShowDialogProgress),
                HideProgress = new Global.DELEGATE.DelegateHideProgress(this.HideProgress),

                GetCaption = new Global.DELEGATE.DelegateGetCaption(this.GetCaption),
                PrintLog = new Global.DELEGATE.DelegatePrintLog(this.PrintLog),
            }))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    configPath = dialog.m_selectPath;
                    if (configPath != null)
                    {
                        FileInfo file = new FileInfo(configPath);
                        // The .osl path is the chosen file's full path with its extension
                        // replaced. For example, p1.xml becomes p1.osl.
                        compressPath = file.FullName.Replace(file.Extension, "") + ".osl";
                    }
                }
            }

            // loadDefault true means the XML points are used. It turns false only when the .osl
            // file exists, and it is set back to true if reading that file fails.
            loadDefault = true;
            if (configPath != null)
            {
                string strQuestion = "Import saved the X, Y coordinate values. Do you want to use this option?";
                if (compressPath != null && File.Exists(compressPath))
                {
                    strQuestion = "Import saved the X, Y coordinate values and the focus information of Z stage. Do you want to use this option?";
                    loadDefault = false;
                }

                if (ShowAlertMessage(strQuestion, false, true, true, false, false, false, false, "OK", "Cancel", "Abort") == DialogResult.OK)
                {
                    // Nothing is changed unless the user confirms and LoadProjectInfo succeeds.
                    // The loaded values are applied only inside that block.
                    ClassXml config = new ClassXml(configPath);
                    PROJECTINFO projectInfo = null;
                    List<PLATEPOINT> platePoints = null;
                    PREVIEWMODEINFO previewInfo = null;

                    if (config.LoadProjectInfo(out projectInfo, out previewInfo, out platePoints, m_PlateInfo[0]))
                    {
                        //Vessel 전환 작업 
                        if (projectInfo.m_VesselType != this.m_PreviewVesselInfo.m_VesselInfo.VesselType)
                        {

                            // When the saved vessel type differs, the form switches vessel, stores
                            // the new system setting, hides the Fluidigm panel, resets the well
                            // zoom to 1 and rereads the stage position before any points are
                            // applied.
                            SetPointByVesselType(projectInfo.m_VesselType);
                            m_SystemXml.SetSystemSetting(m_MagnificationInfo.Magnification, m_PreviewVesselInfo.m_VesselInfo.VesselType);

                            panFulidigm.Visible = false;
                            m_nPicWellZoomLevel = 1.0f;
                            ChangePicWellControl();
                            StagePositionRead(true, false, out bool bREsult);
                        }

                        if (!loadDefault)
                        {
                            if (File.Exists(compressPath))
                            {
                                string plateData = null;

                                // Encoding.Default reads the file with the system's ANSI code
                                // page, which is how it must be decoded before DES decryption.
                                using (StreamReader reader = new StreamReader(compressPath, Encoding.Default))
                                {
                                    plateData = reader.ReadToEnd();
                                }

                                if (plateData != null)
                                {
                                    try
                                    {
                                        // The text is DES-decrypted and then deserialized into the
                                        // point list. Points from the .osl are used without the
                                        // zero-point shift applied below.
                                        plateData = Crypt.DESDecrypt(plateData);
                                        m_PlateOptionPoint = SerializeObject.DeSerializeFromString<List<PLATEPOINT>>(plateData);
                                    }
                                    catch
                                    {
                                        // Any decryption or deserialization exception falls back
                                        // to the XML points instead of aborting the load.
                                        loadDefault = true;
                                    }
                                }
                                else
                                {
                                    loadDefault = true;
                                }

                            }
                            else
                            {
                                loadDefault = true;
                            }

                        }

                        if (loadDefault == true)
                        {
                            // The XML points are cloned so the loaded list is not shared. Every
                            // point is selected, and Z is set to -1.
                            m_PlateOptionPoint = platePoints.Select(i => i.Clone() as PLATEPOINT).ToList();
                            foreach (PLATEPOINT i in m_PlateOptionPoint)
                            {
                                i.bSelected = true;
                                i.Z = -1;
                                // Points are shifted by the difference between the saved zero
                                // point and this stage's init point. With a saved zero X of 1000
                                // and an init X of 1200, each X grows by 200.
                                i.X -= projectInfo.m_ZeroPoint.X - m_StageInitPoint.X;
                                i.Y -= projectInfo.m_ZeroPoint.Y - m_StageInitPoint.Y;
                            }
                        }

                        // The loaded project replaces the current timelapse settings wholesale.
                        m_TimelapseInfo = projectInfo;
                        // The project name is replaced by day, hour, minute and second, two digits
                        // each. The 7th at 09:05:03 gives "07090503".
                        m_TimelapseInfo.m_ProjectName = string.Format("{0:00}{1:00}{2:00}{3:00}", DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                        // Separate channel saving is always switched on for a loaded parameter
                        // set.
                        m_TimelapseInfo.m_bSeperateCh = true;

                        // The overwrite check is passed before switching to option mode with the
                        // loaded settings.
                        m_bOverWrittenCheckPass = true;
                        ChangeMainMode(Global.VIEWMODE.OPTION, true);
                    }
                }
            }
        }
        #endregion
        #region Option - Scalebar
        /// <summary>
        /// Toggles the scale bar overlay. The button's lock state mirrors the flag.
        /// </summary>
        private void btnScaleBar_MouseUp(object sender, MouseEventArgs e)
        {
            m_bScalebar = !m_bScalebar;
            // Without live preview nothing redraws by itself, so a single frame is snapped to show
            // the change. Live preview picks up the flag on its next frame.
            if (!m_bCameraPreview)
            {
                CameraSnapPreview();
            }
            btnScaleBar.SetImageLock(m_bScalebar);
        }
        #endregion
        #region Option ㅁTimeStemap
        private void btnTimeStamp_MouseUp(object sender, MouseEventArgs e)
        {
            m_bTimeStamp = !m_bTimeStamp;
            if (!m_bCameraPreview)
            {
                CameraSnapPreview();
            }
            btnTimeStamp.SetImageLock(m_bTimeStamp);
        }
        #endregion
        #region Option - PsedoColor
        /// <summary>
        /// Toggles pseudo color. The overlay button is disabled while pseudo color is on and
        /// enabled again when it is turned off.
        /// </summary>
        private void btnPsedoColor_MouseUp(object sender, MouseEventArgs e)
        {
            m_bPseudoColor = !m_bPseudoColor;
            btnPsedoColor.SetImageLock(m_bPseudoColor);
            btnOverRay.SetImageEnable(!m_bPseudoColor);
        }
        #endregion
        #region 단위 변경
        /// <summary>
        /// Lets only control keys such as Backspace, digits and '.' into the coordinate box.
        /// Setting Handled drops every other key.
        /// </summary>
        private void txtcoordinateX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Same key filter as txtcoordinateX_KeyPress, applied to the Y coordinate box.
        /// </summary>
        private void txtcoordinateY_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }
        #endregion
        #endregion
    }
}

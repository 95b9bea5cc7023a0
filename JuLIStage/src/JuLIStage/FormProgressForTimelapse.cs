/*
 * Drives the timelapse progress window. It paints a status for each well on the plate thumbnail
 * and a mark for each imaging point inside the selected well. A thread-pool loop keeps the time
 * and cycle boxes current. Play, stop and channel toggles are passed on to the owning FormMain and
 * its delegate, and hover tooltips show per-channel image counts. Almost all the data it reads
 * belongs to Owner cast to FormMain: plate points, project info and status info. The form keeps
 * its own m_bWellStatus array, the selected well and point indices, and one tooltip anchor shared
 * by both pictures. Work from background threads reaches the UI through Invoke, and
 * DrawAllImageLoad turns one cycle's saved images into a plate overview for the camera preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Management;

namespace JuLIStage
{
    public partial class FormProgressForTimelapse : Form
    {
        /// <summary>
        /// Rebuilds m_bWellStatus from the owner's move points, then fills each well's cell on the
        /// plate thumbnail; wells left at NONE get no fill. A point that is not selected gives
        /// USED. A selected point gives PROGRESS when confluence is on and it is not yet
        /// confluence-complete, and COMPLETE otherwise. Points in the same well all write one slot,
        /// so the last such point in m_PlateMovePoint decides that well.
        /// </summary>
        private void PlateCompleteDraw(Graphics g, VESSELINFO dishinfo)
        {
            FormMain aa = (FormMain)Owner;
            foreach (var gg in aa.m_PlateMovePoint)
            {
                // WellIndex is 1-based; the range check drops points whose well lies outside the
                // status array.
                int well_index = gg.WellIndex - 1;
                if (m_bWellStatus.Length > well_index && well_index >= 0)
                {
                    if (gg.bSelected == false)
                        m_bWellStatus[well_index] = Global.WELLSTATUS.USED;
                    else if (aa.m_TimelapseInfo.m_bConfluence && gg.bComfluenceComplete == false)
                        m_bWellStatus[well_index] = Global.WELLSTATUS.PROGRESS;
                    else
                        m_bWellStatus[well_index] = Global.WELLSTATUS.COMPLETE;
                }
            }
            // While the run is active, the well the stage is on is shown as in progress. Worked:
            // nX 12, m_positionY 2, m_positionX 3 gives (2-1)*12+3 = 15, so slot 14 becomes
            // PROGRESS.
            if (aa.m_bTimelapseThread)
            {
                int nNumber = (aa.m_TimelapseStatusInfo.m_positionY - 1) * dishinfo.nX + aa.m_TimelapseStatusInfo.m_positionX;
                // The bound rejects numbers outside 1..Length, so the next line stays inside the
                // array.
                if (nNumber < 1 || m_bWellStatus.Length < nNumber)
                    return;
                // A NONE well stays NONE, so a well that is not used is never coloured as running.
                if (m_bWellStatus[nNumber - 1] != Global.WELLSTATUS.NONE)
                    m_bWellStatus[nNumber - 1] = Global.WELLSTATUS.PROGRESS;
            }

            // The fills use alpha 200 so the vessel outline drawn by PlateFillDrawByVessel stays
            // visible. All four brushes are disposed when the using block ends.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(200, Global.SoftwareInfo.PKI_GREEN1)))
            using (SolidBrush brushused = new SolidBrush(Color.FromArgb(210, 213, 216)))
            using (SolidBrush brushcomplete = new SolidBrush(Color.FromArgb(200, Global.SoftwareInfo.PKI_GREEN2)))
            using (SolidBrush brushprogress = new SolidBrush(Color.FromArgb(200, Global.SoftwareInfo.PKI_GREEN3)))
            {
                // Reads m_PlateDefaultPoint[i] for each slot, so that list must hold at least as
                // many entries as m_bWellStatus. A cell's origin is the plate area plus the
                // spacing times the point's Row (horizontal) and Column (vertical), and its size
                // is twice the radius.
                for (int i = 0; i < m_bWellStatus.Length; i++)
                {
                    PLATEPOINT tt = aa.m_PlateDefaultPoint[i];
                    if (m_bWellStatus[i] == Global.WELLSTATUS.USED)
                        ClassFunctions.PlateFillDrawByVessel(g, aa.m_PreviewVesselInfo.m_VesselInfo, brushused,
                            new RectangleF((float)(dishinfo.DrawPlateArea.X + dishinfo.DrawHorizonDistance * tt.Row), 
                                          (float)(dishinfo.DrawPlateArea.Y + dishinfo.DrawVerticalDistance * tt.Column),
                                          (float)(dishinfo.DrawPlateRadiusX * 2), (float)(dishinfo.DrawPlateRadiusY * 2)));

                    else if (m_bWellStatus[i] == Global.WELLSTATUS.COMPLETE)
                        ClassFunctions.PlateFillDrawByVessel(g, aa.m_PreviewVesselInfo.m_VesselInfo, brushcomplete,
                            new RectangleF((float)(dishinfo.DrawPlateArea.X + dishinfo.DrawHorizonDistance * tt.Row), 
                                           (float)(dishinfo.DrawPlateArea.Y + dishinfo.DrawVerticalDistance * tt.Column),
                                          (float)(dishinfo.DrawPlateRadiusX * 2), (float)(dishinfo.DrawPlateRadiusY * 2)));

                    else if (m_bWellStatus[i] == Global.WELLSTATUS.PROGRESS)
                        ClassFunctions.PlateFillDrawByVessel(g, aa.m_PreviewVesselInfo.m_VesselInfo, brushprogress,
                            new RectangleF((float)(dishinfo.DrawPlateArea.X + dishinfo.DrawHorizonDistance * tt.Row), 
                                          (float)(dishinfo.DrawPlateArea.Y + dishinfo.DrawVerticalDistance * tt.Column),
                                          (float)(dishinfo.DrawPlateRadiusX * 2), (float)(dishinfo.DrawPlateRadiusY * 2)));

                    // The selected well gets a second, inner fill, inset by one fifth of the
                    // radius on each side and 1.6 radii across. Worked with radius 10: diameter
                    // 20, inset 2, inner size 16, and 2+16+2 = 20 keeps it centred.
                    if (m_nSelectWellIndex == i)
                        ClassFunctions.PlateFillDrawByVessel(g, aa.m_PreviewVesselInfo.m_VesselInfo, brush,
                            new RectangleF((float)(dishinfo.DrawPlateArea.X + dishinfo.DrawHorizonDistance * tt.Row + dishinfo.DrawPlateRadiusX * 2 / 5 * 1 / 2),
                                          (float)(dishinfo.DrawPlateArea.Y + dishinfo.DrawVerticalDistance * tt.Column + dishinfo.DrawPlateRadiusY * 2 / 5 * 1 / 2),
                                          (float)(dishinfo.DrawPlateRadiusX * 2 / 5 * 4), (float)(dishinfo.DrawPlateRadiusY * 2 / 5 * 4)));
                }
            }
        }

        /// <summary>Preview image of the Well area</summary>
        public void WellViewDraw(VESSELINFO dishinfo, bool bDrawPoint, bool bScanning, bool bMainPreview = false)
        {
            // The bitmap goes to picWell through ChangePictureBoxImage, so it is not disposed
            // here.
            Bitmap bitmap = new Bitmap(m_PreviewWellSize.Width, m_PreviewWellSize.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Both the width and the height of this rectangle come from DrawWellRadiusX,
                // giving a square two pixels narrower than the diameter, offset by the well
                // spacing.
                ClassFunctions.PlateImageDrawByVessel(graphics, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo, 
                                       new Rectangle((int)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace), (int)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace),
                                       (int)(dishinfo.DrawWellRadiusX * 2 - 2), (int)(dishinfo.DrawWellRadiusX * 2 - 2)));
                // Point marks are drawn after the well image so that they sit on top of it.
                WellSelectPointDraw(dishinfo, graphics);
            }
            ClassFunctions.ChangePictureBoxImage(picWell, bitmap, this);
        }

        /// <summary> Point selection mark display </summary>
        private void WellSelectPointDraw(VESSELINFO dishinfo, Graphics g)
        {
            // Draws one rectangle for each imaging point of the selected well, converting stage
            // units to preview pixels. m_nSelectWellIndex is 0-based while WellIndex is 1-based,
            // hence the +1 in the match.
            FormMain aa = (FormMain)Owner;
            PROJECTINFO projectinfo = aa.m_TimelapseInfo;
            VIEWRESOLUTIONBYMAGNIFICATION magnificationinfo = aa.m_MagnificationInfo;
            SCANINFO scaninfo = aa.m_ScanInfo;

            using (Brush brush = new SolidBrush(Global.SoftwareInfo.PKI_GREEN1))
            using (Brush brushused = new SolidBrush(Color.FromArgb(255, Global.SoftwareInfo.PKI_BLUE2)))
            using (Brush brushcomplete = new SolidBrush(Global.SoftwareInfo.PKI_GREEN2))
            using (Brush brushprogress = new SolidBrush(Color.FromArgb(255, 154, 190, 225)))
            {
                foreach (var gg in aa.m_PlateMovePoint)
                {
                    int nWellIndex = gg.WellIndex;
                    string sWellString = gg.WellString;
                    if (nWellIndex == this.m_nSelectWellIndex + 1)
                    {
                        int nIndex = gg.MoveIndex;
                        Global.WELLSTATUS wellstatus = Global.WELLSTATUS.USED;
                        bool[] bProgress = new bool[4] { false, false, false, false };
                        for (int i = 0; i < 4; i++)
                        {
                            // Only saved channels take part. A saved channel whose image count
                            // equals the current cycle number m_Index + 1 marks the point
                            // COMPLETE; a saved channel that does not match sets its bProgress
                            // flag instead.
                            if (projectinfo.m_bChannelSave[i] == true)
                            {
                                if (aa.m_TimelapseStatusInfo.m_Index + 1 == gg.ImageCount[i])
                                    wellstatus = Global.WELLSTATUS.COMPLETE;
                                else
                                    bProgress[i] = true;
                            }
                        }
                        if (wellstatus != Global.WELLSTATUS.COMPLETE)
                        {
                            if (projectinfo.m_bChannelSave[0] == bProgress[0] &&
                                projectinfo.m_bChannelSave[1] == bProgress[1] &&
                                projectinfo.m_bChannelSave[2] == bProgress[2] &&
                                projectinfo.m_bChannelSave[3] == bProgress[3])
                                wellstatus = Global.WELLSTATUS.USED;   //USED Status
                            else
                                wellstatus = Global.WELLSTATUS.PROGRESS;   //Progress status
                        }
                        // Takes the point's distance from the well origin in stage units (load
                        // point, the upper-radius margin and the point's own well offset), as an
                        // absolute value, then scales it to pixels and adds the drawing origin. fY
                        // uses the same formula on the vertical axis.
                        float fX = (float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(gg.X - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX) + gg.DistanceX)) * dishinfo.DrawWellHorizonScale);
                        float fY = (float)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace + Math.Abs(gg.Y - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY) + gg.DistanceY)) * dishinfo.DrawWellVerticalScale);
                        // The default mark covers one field of view.
                        float fW = (float)(magnificationinfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale);
                        float fH = (float)(magnificationinfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale);

                        // For a scan the mark covers the whole tile grid, each step being the
                        // field minus the overlap. Worked: width 1000, overlap 100 and m_nScanX 3
                        // give 900*3 = 2700 stage units before scaling.
                        if (projectinfo.m_bScan)
                        {
                            int nInterval_X = magnificationinfo.ViewResolution.Width - scaninfo.m_OverlapDistance;
                            int nInterval_Y = magnificationinfo.ViewResolution.Height - scaninfo.m_OverlapDistance;
                            fW = (float)(nInterval_X * projectinfo.m_nScanX * dishinfo.DrawWellHorizonScale);
                            fH = (float)(nInterval_Y * projectinfo.m_nScanY * dishinfo.DrawWellVerticalScale);
                        }

                        // Centres the mark on (fX, fY). Adding 0.5 and then casting to int rounds
                        // the corner to the nearest pixel for positive values.
                        RectangleF rect3 = new RectangleF((float)(int)(fX - fW / 2.0f + 0.5f), (float)(int)(fY - fH / 2.0f + 0.5f), (float)fW, (float)fH);
                        // The highlight for the selected point takes priority over any status
                        // colour.
                        if (gg.MoveIndex == this.m_nSelectPointIndex + 1)
                            g.FillRectangle(brush, rect3);   //Select
                        else if (wellstatus == Global.WELLSTATUS.COMPLETE)
                            g.FillRectangle(brushcomplete, rect3);
                        else if (wellstatus == Global.WELLSTATUS.PROGRESS)
                            g.FillRectangle(brushprogress, rect3);   //Progress
                        else if (wellstatus == Global.WELLSTATUS.USED)
                            g.FillRectangle(brushused, rect3);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the time, interval and cycle boxes. It is called from
        /// TimelapseProgressTimeThread on a pool thread, so it calls itself again through Invoke,
        /// which blocks that thread until the UI thread has run the update.
        /// </summary>
        public void TimelapseProgressTime()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => {
                    this.TimelapseProgressTime();
                }));
            }
            else
            {
                FormMain aa = (FormMain)Owner;
                // Skips the refresh while a confluence add or a preview copy is running, and while
                // the owner's user-continue flag is set.
                if (m_bConfluenceAdd || m_bPreviewCopy || aa.m_bTimelapseThreadUserContinue)
                    return;

                PROJECTINFO projectinfo = aa.m_TimelapseInfo;
                TIMELAPSESTATUSINFO timelapsestatusinfo = aa.m_TimelapseStatusInfo;
                // Each box shows "configured | current"; here that is total time beside elapsed
                // time, and on the next line the interval beside m_nDuration.
                txtTotalTime.Text = string.Format("{0} | {1}", ClassFunctions.TimeToString(projectinfo.m_TotalTime), ClassFunctions.TimeToString(timelapsestatusinfo.m_ElapseTime));
                txtInterval.Text = string.Format("{0} | {1}", ClassFunctions.TimeToString(projectinfo.m_Interval), ClassFunctions.TimeToString(timelapsestatusinfo.m_nDuration));
                // The cycle box is written only while m_NumPadHandle is IntPtr.Zero. Both numbers
                // are padded to five digits, and the current cycle is shown 1-based.
                if (m_NumPadHandle == IntPtr.Zero)
                {
                    txtCycle.Text = string.Format("{0} | {1}", projectinfo.m_Cycle.ToString("00000"), (timelapsestatusinfo.m_Index + 1).ToString("00000"));
                }

                // Keeps a local copy of the owner's flag so that picPlay's text is rewritten only
                // when the flag changes.
                if (m_bTimelapseThreadUserContinue != aa.m_bTimelapseThreadUserContinue)
                {
                    m_bTimelapseThreadUserContinue = aa.m_bTimelapseThreadUserContinue;
                    picPlay.Text = aa.m_bTimelapseThreadUserContinue == true ? "| |" : "▶";
                }
            }           
        }

        /// <summary> Task completed when closing process screen </summary>
        private void FormProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing this flag ends the ticker loop at its next check. The owner flags set below
            // mark the run as stopped by the user and not continuing.
            m_bTimelapseProgressTimeThread = false;
            m_CameraSnap = null;
            m_Delegate.HideProgress(false);
            ((FormMain)Owner).m_bTimelapseThreadUserContinue = false;
            ((FormMain)Owner).m_bTimelapseThreadUserStop = true;
        }

        private void picPlay_MouseUp(object sender, MouseEventArgs e)
        {
            m_Delegate.PrintLog("TIMELAPSE_picPlay_MouseUp In");
            // The play state is toggled first, and the owner's m_bOverWrittenCheckPass is reset
            // afterwards.
            ChangeTimelapseThreadStatus();
            ((FormMain)Owner).m_bOverWrittenCheckPass = false;
            m_Delegate.PrintLog("TIMELAPSE_picPlay_MouseUp out");
        }

        /// <summary>
        /// Moves to the UI thread, starts the ticker when the owner's timelapse thread is not
        /// running, asks the delegate to play, then updates picPlay from the owner's continue flag:
        /// the text becomes "▶" when the flag is set, otherwise the button image is disabled.
        /// </summary>
        public void ChangeTimelapseThreadStatus(bool bMainPreview = false)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => {
                    this.ChangeTimelapseThreadStatus(bMainPreview);
                }));
            }
            else
            {
                FormMain aa = (FormMain)Owner;
                m_Delegate.PrintLog("TIMELAPSE_ChangeTimelapseThreadStatus In");
                if (aa.m_bTimelapseThread == false)
                {
                    // The owner's thread flag is read before PlayTimeLapse is called, so this
                    // branch depends on the state before play is requested.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(TimelapseProgressTimeThread), null);
                }
                m_Delegate.PlayTimeLapse();
                m_Delegate.PrintLog("TIMELAPSE_ChangeTimelapseThreadStatus step1");
                if (aa.m_bTimelapseThreadUserContinue)
                {
                    m_Delegate.PrintLog("TIMELAPSE_ChangeTimelapseThreadStatus step1_1");
                    picPlay.Text = "▶";
                }
                else
                {
                    picPlay.SetImageEnable(false);
                    m_Delegate.PrintLog("TIMELAPSE_ChangeTimelapseThreadStatus step1_3");
                }
            }
        }

        /// <summary>
        /// Polls every 500 ms and calls TimelapseProgressTime once at least one second has passed
        /// since the last call, so the boxes refresh about once a second. Because of Math.Abs, a
        /// clock that jumps back by a second or more also triggers a refresh rather than stalling
        /// the loop.
        /// </summary>
        private void TimelapseProgressTimeThread(object objects)
        {
            m_bTimelapseProgressTimeThread = true;
            DateTime now = DateTime.Now;
            while (m_bTimelapseProgressTimeThread)
            {
                Thread.Sleep(500);
                if (Math.Abs(DateTime.Now.Subtract(now).TotalSeconds) >= 1.0)
                {
                    now = DateTime.Now;
                    // Checks the flag again after the sleep, so a form closed during the wait gets
                    // no further refresh.
                    if (m_bTimelapseProgressTimeThread == false)
                        break;
                    TimelapseProgressTime();
                }
            }
            // Leaves the flag false on exit, whichever way the loop ended.
            m_bTimelapseProgressTimeThread = false;
        }

        /// <summary>
        /// Has the WaitCallback shape so it can be queued on the thread pool; its only work is
        /// asking the delegate to show the project-finishing message.
        /// </summary>
        public void ShowProgressFinishingProjectThread(object objects)
        {
            m_Delegate.ShowProgressMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_FINISHPROGRESS), false, false, false, false, false, 0L, 0L, false);
        }

        private void picStop_MouseUp(object sender, MouseEventArgs e)
        {
            m_Delegate.PrintLog("User Stop Down!!!!!!!!!!!!!!");
            m_Delegate.StopTimeLapse(true, true);
        }

        /// <summary>
        /// Flips the preview flag of the clicked channel button. Disabled buttons and senders that
        /// are not one of the four channel buttons are ignored.
        /// </summary>
        private void chkMode_MouseUp(object sender, MouseEventArgs e)
        {
            Global.CHANNEL nMode = Global.CHANNEL.NONE;
            if (((ControlButton)sender).Enabled != true)
                return;

            if (sender == chkTimelapseBright) nMode = Global.CHANNEL.BRIGHT;
            else if (sender == chkTimelapseGFP) nMode = Global.CHANNEL.GFP;
            else if (sender == chkTimelapseRFP) nMode = Global.CHANNEL.RFP;
            else if (sender == chkTimelapseDAPI) nMode = Global.CHANNEL.DAPI;
            else return;
            FormMain aa = (FormMain)Owner;
            // The new flag is the inverse of the button's current lock, and the lock is then set
            // to match, so each click flips both together.
            aa.m_TimelapseStatusInfo.m_PreviewMode[(int)nMode] = !((ControlButton)sender).m_bLock;
            ((ControlButton)sender).SetImageLock(aa.m_TimelapseStatusInfo.m_PreviewMode[(int)nMode]);

            if (m_ViewMode == VIEWMODE.IMAGE || m_ViewMode == VIEWMODE.GRAPH)
            {
                // Redraws only in IMAGE or GRAPH view, and only while the image playback thread is
                // stopped or paused.
                if (m_bShowTimelapseImagesThread == false || m_bShowTimelapseImagesThreadPause == true)
                    PreviewByMode(true);
            }
        }

        #region TOOLTIP
        private void picPlate_MouseLeave(object sender, EventArgs e)
        {
            if (toolTip.Active)
            {
                toolTip.SetToolTip(picPlate, null);
            }
        }

        /// <summary>
        /// Maps the cursor to a well on the plate thumbnail and shows the well's name, followed by
        /// the saved image counts of the currently selected point in that well.
        /// </summary>
        private void picPlate_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_VesselInfo == null)
                return;

            if (m_VesselInfo.DrawPlateArea.Contains(e.Location))
            {
                FormMain aa = (FormMain)Owner;
                // Works out the column and row by integer division of the pixel offset by the
                // spacing. Worked: area X 10, spacing 30 and cursor x 75 give (75-10)/30 = 2; with
                // row 1 and nX 12, nNumber = 1*12+2 = 14, a 0-based index.
                int X = (int)((e.Location.X - m_VesselInfo.DrawPlateArea.X) / (m_VesselInfo.DrawHorizonDistance));
                int Y = (int)((e.Location.Y - m_VesselInfo.DrawPlateArea.Y) / (m_VesselInfo.DrawVerticalDistance));
                int nNumber = Y * m_VesselInfo.nX + X;

                if (aa.m_PlateDefaultPoint.Count <= nNumber || 0 > nNumber)
                    return;
                string sWellString = aa.m_PlateDefaultPoint[nNumber].WellString;

                // A well with an empty name clears the tooltip.
                if (sWellString == "")
                {
                    if (toolTip.Active)
                    {
                        toolTip.SetToolTip(picPlate, null);
                    }
                    return;
                }

                if (nNumber < 0 || nNumber >= m_bWellStatus.Length)
                    return;

                // For a NONE well the method returns and leaves any tooltip already shown as it
                // is.
                if (m_bWellStatus[nNumber] == Global.WELLSTATUS.NONE)
                    return;

                PLATEPOINT platepoint = null;
                string sString = aa.m_TimelapseInfo.m_ProjectPath + "\\" + sWellString + "\\POINT " + (m_nSelectPointIndex + 1).ToString("00000");

                // Looks for the point in this well (WellIndex is 1-based) whose MoveIndex matches
                // the selected point.
                foreach (var gg in aa.m_PlateMovePoint)
                {
                    if (gg.WellIndex == nNumber + 1 && gg.MoveIndex == m_nSelectPointIndex + 1)
                    {
                        platepoint = gg;
                        break;
                    }
                }

                Point pt = new Point(e.X + 15, e.Y - 15);
                string strContents = null;
                if (platepoint != null)
                {
                    // Channels 0 to 3 are labelled B, G, R and D. A channel is listed only when it
                    // is saved and has at least one image, and each entry starts with a newline.
                    // Together with the newline added below, this leaves a blank line between the
                    // well name and the counts.
                    for (int n = 0; n < 4; n++)
                    {
                        if (aa.m_TimelapseInfo.m_bChannelSave[n] && platepoint.ImageCount[n] > 0)
                        {
                            if (n == 0)
                            {
                                strContents += Environment.NewLine + string.Format("B: {0}", platepoint.ImageCount[n].ToString("00000"));
                            }
                            else if (n == 1)
                            {
                                strContents += Environment.NewLine + string.Format("G: {0}", platepoint.ImageCount[n].ToString("00000"));
                            }
                            else if (n == 2)
                            {
                                strContents += Environment.NewLine + string.Format("R: {0}", platepoint.ImageCount[n].ToString("00000"));
                            }
                            else if (n == 3)
                            {
                                strContents += Environment.NewLine + string.Format("D: {0}", platepoint.ImageCount[n].ToString("00000"));
                            }
                        }
                    }
                }
                if (strContents != null)
                {
                    sWellString += Environment.NewLine + strContents;
                }

                // Shows the tooltip again only when it is inactive, its text has changed or its
                // anchor has moved, so it does not flicker on every mouse move. The Int32.MaxValue
                // duration keeps it up until it is cleared, and toolTipPlateInfoPoint is also used
                // by picWell's tooltip.
                if (!toolTip.Active || sWellString != toolTip.GetToolTip(picPlate) || !pt.Equals(toolTipPlateInfoPoint))
                {
                    toolTipPlateInfoPoint = pt;
                    toolTip.Show(sWellString, picPlate, toolTipPlateInfoPoint, Int32.MaxValue);
                }
            }
            else
            {
                if (toolTip.Active)
                {
                    toolTip.SetToolTip(picPlate, null);
                }
            }
        }

        #endregion
        /// <summary>
        /// Acts only while the timelapse thread runs. X and Y here are a 1-based column and row,
        /// unlike the 0-based values in picPlate_MouseMove; they go to TimelapsePreview, and then
        /// the plate status is refreshed against the stage position.
        /// </summary>
        private void picPlate_MouseUp(object sender, MouseEventArgs e)
        {
            FormMain aa = (FormMain)Owner;
            if (aa.m_bTimelapseThread == false)
                    return;
            int width = m_PreviewPlateSize.Width;
            int height = m_PreviewPlateSize.Height;
            int X = (int)((e.Location.X - m_VesselInfo.DrawPlateArea.X) / (m_VesselInfo.DrawHorizonDistance)) + 1;
            int Y = (int)((e.Location.Y - m_VesselInfo.DrawPlateArea.Y) / (m_VesselInfo.DrawVerticalDistance)) + 1;
            TimelapsePreview(X, Y);
            ChangePlateStatus(aa.m_PlateMovePoint, aa.m_Serial.m_StagePosition, true, true, true);
        }

        /// <summary>
        /// Takes an object[] holding an int cycle index followed by two bools. It loads the
        /// selected point's saved images for that cycle, merges them into a plate overview, shows
        /// the result in the camera preview and hides the progress display.
        /// </summary>
        private void DrawAllImageLoad(object objects)
        {
            Size snapsize = FormMain.AllImageResolution;
            m_SnapImageInfo.Width = snapsize.Width;
            m_SnapImageInfo.Height = snapsize.Height;

            object[] paramObjects = (object[])objects;
            int nIndex = (int)paramObjects[0];
            bool bPass = (bool)paramObjects[1];
            bool bColoImage = (bool)paramObjects[2];
            // With bPass the load waits for a running preview copy to finish; without it the load
            // is dropped while a copy is running.
            if (bPass)
            {
                while (m_bPreviewCopy)
                {
                    Thread.Sleep(1);
                }
            }
            else
            {
                if (m_bPreviewCopy)
                    return;
            }
            try
            {
                FormMain aa = (FormMain)Owner;
                PROJECTINFO projectinfo = aa.m_TimelapseInfo;
                TIMELAPSESTATUSINFO timelapsestatusinfo = aa.m_TimelapseStatusInfo;
                byte[][] imagedatas = new byte[4][];
                int nWorkChannel = 0;
                Global.CHANNEL selectChannel = Global.CHANNEL.NONE;
                // A negative index loads nothing, so nWorkChannel stays 0 and no preview is drawn.
                if (nIndex >= 0)
                {
                    string path = projectinfo.m_ProjectPath + "\\TIMELINEIMAGES";
                    string strPath = null;
                    for (int n = 0; n < 4; n++)
                    {
                        if (projectinfo.m_bChannelSave[n] && timelapsestatusinfo.m_PreviewMode[n])
                        {
                            // Builds the path from TIMELINEIMAGES, the channel folder and
                            // TIMELINE_POSITION, then the 1-based point number and nIndex - 1,
                            // each as five digits. Worked: selected point 0 and nIndex 3 give
                            // "TIMELINE_POSITION00001_00002".
                            strPath = path + ClassFunctions.GetChannelDirectory((Global.CHANNEL)n) + "\\TIMELINE_POSITION" + (m_nSelectPointIndex + 1).ToString("00000") + "_" + (nIndex - 1).ToString("00000");
                            // A missing file is replaced by the preview_bg2 resource scaled to the
                            // snapshot size, and that channel still counts toward nWorkChannel.
                            if (File.Exists(strPath + Global.IMAGEFORMATSTRING.GetImageFormatString(projectinfo.m_ImageFormat)) == false)
                            {
                                using (Bitmap bmp = new Bitmap(Properties.Resources.preview_bg2, snapsize.Width, snapsize.Height))
                                    ClassFunctions.GetBitmapBuffer(bmp, out imagedatas[n]);
                            }
                            else
                            {
                                // Waits while the owner's all-image add thread runs, unless the
                                // image playback thread is running.
                                while (aa.m_bTimelapseAllImageAddThread && !m_bShowTimelapseImagesThread)
                                {
                                    Thread.Sleep(1);
                                }
                                try
                                {
                                    ClassFunctions.GetBitmapBuffer(strPath + Global.IMAGEFORMATSTRING.GetImageFormatString(projectinfo.m_ImageFormat), out imagedatas[n]);
                                }
                                catch (Exception e)
                                {
                                    // A read failure ends the whole load, after hiding the
                                    // progress display.
                                    m_Delegate.PrintLog("FormProgressTimelapse DrawAllImageLoad File Read exception: " + e.StackTrace);
                                    m_Delegate.HideProgress(false);
                                    return;
                                }
                            }
                            nWorkChannel++;
                            // selectChannel ends up as the last channel loaded, which is the only
                            // one when nWorkChannel is 1.
                            selectChannel = (Global.CHANNEL)n;
                        }
                    }
                }
                
                if (nWorkChannel > 0)
                {
                    // A single channel is colourised in place and copied out. Several channels are
                    // merged, with m_PreviewMode choosing which of them appear.
                    if (nWorkChannel == 1 && selectChannel != Global.CHANNEL.NONE)
                    {
                        //only on image for an channel
                        ClassFunctions.SetChannelImage(ref imagedatas[(int)selectChannel], projectinfo.m_ImageResolution, selectChannel, false);
                        m_CameraSnap = (byte[])imagedatas[(int)selectChannel].Clone();
                    }
                    else
                    {
                        m_CameraSnap = ClassFunctions.ImageMerge(snapsize, 1, imagedatas, new byte[4] { 100, 100, 100, 100 }, new double[4] { 0, 0, 0, 0 }, timelapsestatusinfo.m_PreviewMode);
                    }
                    // The channel image is placed on a drawn plate background together with the
                    // point positions. If that step returns null, the unplaced channel image stays
                    // in m_CameraSnap.
                    byte[] background = ClassFunctions.DrawAllImageBackground(m_VesselInfo, projectinfo, snapsize, aa.m_PlateDefaultPoint);
                    byte[] outputJpg = ClassFunctions.DrawAllImageMerge(m_VesselInfo, projectinfo, snapsize, background, m_CameraSnap, aa.m_PlateDefaultPoint, aa.m_PlateMovePoint, false, m_nSelectPointIndex + 1, timelapsestatusinfo.m_PreviewMode, nIndex - 1);
                    if (outputJpg != null)
                        m_CameraSnap = (byte[])outputJpg.Clone();
                    outputJpg = null;
                    background = null;
                    if (m_CameraSnap != null)
                    {
                        // Each new image resets the zoom to 1 and the pan to the origin before it
                        // is shown.
                        m_SnapImageInfo.ZoomLevel = 1;
                        m_SnapImageInfo.X = m_SnapImageInfo.Y = 0;
                        m_CameraSnapSize = new Size(snapsize.Width, snapsize.Height);
                        CameraPreviewByBuffer(m_CameraSnap);
                    }
                }
                for (int i = 0; i < 4; i++)
                {
                    imagedatas[i] = null;
                }
                imagedatas = null;
            }
            catch (Exception e)
            {
                m_Delegate.PrintLog("FormProgressTimelapse DrawAllImageLoad exception: " + e.StackTrace);
                m_Delegate.HideProgress(false);
                return;
            }
            // The progress display is also hidden when the load completes normally.
            m_Delegate.HideProgress(false);
            return;
        }

        /// <summary>
        /// Records the grab point; picWell_MouseMove pans the picture while m_bPicWellDown is set.
        /// </summary>
        private void picWell_MouseDown(object sender, MouseEventArgs e)
        {
            m_OldPicWellDown = e.Location;
            m_NewPicWellDown = e.Location;
            m_bPicWellDown = true;
            m_bPicWellMove = false;
        }

        private void picWell_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bPicWellDown)
            {
                m_bPicWellMove = true;
                m_NewPicWellDown = e.Location;
                Point old_location = picWell.Location;
                // e.Location is relative to picWell, which moves along with the drag, so shifting
                // the picture by (current - grab) keeps the grabbed pixel under the cursor.
                Point new_location = new Point(old_location.X - (m_OldPicWellDown.X - m_NewPicWellDown.X),
                                               old_location.Y - (m_OldPicWellDown.Y - m_NewPicWellDown.Y));
                // Limits the pan so X stays between panel width - image width and 0. Worked: panel
                // 400 and image 1000 give X in -600..0; Y is limited the same way.
                if (new_location.X > 0)
                    new_location.X = 0;
                if (new_location.Y > 0)
                    new_location.Y = 0;
                if (m_PreviewWellSize.Width + new_location.X < panWell.Size.Width)
                    new_location.X = panWell.Size.Width - m_PreviewWellSize.Width;
                if (m_PreviewWellSize.Height + new_location.Y < panWell.Size.Height)
                    new_location.Y = panWell.Size.Height - m_PreviewWellSize.Height;

                picWell.Location = new_location;
            }
            else
            {
                FormMain aa = (FormMain)Owner;
                PointF pt = new PointF(e.Location.X - m_VesselInfo.DrawWellArea.X
                                   , e.Location.Y - m_VesselInfo.DrawWellArea.Y);
                // With no drag, the cursor is converted to stage coordinates by reversing
                // WellSelectPointDraw's mapping. The column is index - (index/nX)*nX, that is
                // index % nX, and the row is index / nX. Worked: nX 12 and index 14 give column 2,
                // row 1, so the offsets are 2*DistanceX and 1*DistanceY.
                float fX = (float)m_VesselInfo.DistanceX * (m_nSelectWellIndex - (m_nSelectWellIndex / (m_VesselInfo.nX)) * m_VesselInfo.nX);
                float fY = (float)m_VesselInfo.DistanceY * ((m_nSelectWellIndex / (m_VesselInfo.nX)));
                double X = m_VesselInfo.LoadPoint.X + (m_VesselInfo.UpRadiusX - m_VesselInfo.RadiusX) + ((pt.X - m_VesselInfo.DrawWellHorizonSpace) / m_VesselInfo.DrawWellHorizonScale + (int)fX);
                double Y = m_VesselInfo.LoadPoint.Y + (m_VesselInfo.UpRadiusY - m_VesselInfo.RadiusY) + ((pt.Y - m_VesselInfo.DrawWellVerticalSpace) / m_VesselInfo.DrawWellVerticalScale + (int)fY);

                // The probe point carries the selected well's 1-based index, so the owner's
                // CheckContainOptionPoint can match it against m_PlateMovePoint.
                PLATEPOINT moveData = new PLATEPOINT((int)X, (int)Y, 0, 0, aa.m_PreviewVesselInfo.m_VesselInfo);
                moveData.WellIndex = m_nSelectWellIndex + 1;
                List<PLATEPOINT> optionPoints = aa.CheckContainOptionPoint(aa.m_MagnificationInfo, aa.m_PlateMovePoint, moveData);
                if (optionPoints.Count > 0)
                {
                    string strContents = null;
                    // Each matched point adds "Position" with its five-digit MoveIndex and its
                    // B/G/R/D counts. Entries after the first start with two newlines, leaving a
                    // blank line between entries.
                    foreach (var v in optionPoints)
                    {
                        if (strContents != null)
                        {
                            strContents += Environment.NewLine;
                            strContents += Environment.NewLine;
                        }
                        strContents += "Position " + v.MoveIndex.ToString("00000");
                        string strCount = null;
                        if (v != null)
                        {
                            for (int n = 0; n < 4; n++)
                            {
                                if (aa.m_TimelapseInfo.m_bChannelSave[n] && v.ImageCount[n] > 0)
                                {
                                    if (n == 0)
                                    {
                                        strCount += Environment.NewLine + string.Format("B: {0}", v.ImageCount[n].ToString("00000"));
                                    }
                                    else if (n == 1)
                                    {
                                        strCount += Environment.NewLine + string.Format("G: {0}", v.ImageCount[n].ToString("00000"));
                                    }
                                    else if (n == 2)
                                    {
                                        strCount += Environment.NewLine + string.Format("R: {0}", v.ImageCount[n].ToString("00000"));
                                    }
                                    else if (n == 3)
                                    {
                                        strCount += Environment.NewLine + string.Format("D: {0}", v.ImageCount[n].ToString("00000"));
                                    }
                                }
                            }
                        }
                        if (strCount != null)
                        {
                            strContents += strCount;
                        }
                    }

                    Point pt1 = new Point(e.X + 15, e.Y - 15);

                    // Uses the same check as the plate tooltip, so it redraws only when the text
                    // or the anchor changes.
                    if (!toolTip.Active || strContents != toolTip.GetToolTip(picWell) || !pt1.Equals(toolTipPlateInfoPoint))
                    {
                        toolTipPlateInfoPoint = pt1;
                        toolTip.Show(strContents, picWell, toolTipPlateInfoPoint, Int32.MaxValue);
                    }
                }
                else
                {
                    if (toolTip.Active)
                    {
                        toolTip.SetToolTip(picWell, null);
                    }
                }
            }
        }
    }
}

/*
 * Drives the image playback side of the timelapse progress form: editing the cycle count, slider
 * tooltips, a slideshow, redraw toggles, well navigation, zoom, and the label and Z-stack panels.
 * The slideshow runs SlideShowImageThread on the thread pool, and the button handlers steer it
 * only through shared fields: the running, pause and force-stop flags, a one-shot frame jump and a
 * per-frame sleep. Most view toggles end in PreviewByMode, which picks the frame and sends drawing
 * to one of four routines for thumbnail or graph mode. PreviewByMode draws inline while playback
 * runs and on the thread pool otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public partial class FormProgressForTimelapse
    {
        #region member

        #region method
        /// <summary>
        /// Applies the cycle count typed in txtCycle, after checking it is ahead of the current
        /// cycle and that the database drive has room for the remaining images.
        /// </summary>
        public void CloseNumPad()
        {
            // Can be called from a worker thread, so the call is re-posted to the UI thread and
            // the original call returns.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { this.CloseNumPad(); });
                return;
            }

            PROJECTINFO projectInfo = ((FormMain)Owner).m_TimelapseInfo;
            TIMELAPSESTATUSINFO sTimelapseStatusInfo = ((FormMain)Owner).m_TimelapseStatusInfo;

            m_NumPadHandle = IntPtr.Zero;
            int cycleVal = 0;
            // If the text is not a number, cycleVal stays 0, so it is rejected by the next check
            // whenever the current index is 0 or more.
            int.TryParse(txtCycle.Text, out cycleVal);
            // The new total must be greater than the cycles already done (m_Index); otherwise an
            // alert is shown and nothing changes.
            if (cycleVal <= sTimelapseStatusInfo.m_Index)
            {

                m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_CYCLE_ERROR01), false, true, false, false, false, false, false,
                    "OK", "Cancel", "Abort");
                return;
            }

            // Estimates the remaining image count: points × remaining cycles × saved channels ×
            // scan tiles × Z slices. For example, 10 points, cycle 50 at index 20, 2 channels, a
            // 3×3 scan and Z range 2 give 10×30×2×9×6 = 32,400 files.
            int nFileCount = ((FormMain)Owner).m_PlateOptionPoint.Count * (cycleVal - sTimelapseStatusInfo.m_Index);
            // Channel 0 is always counted; channels 1 to 3 add one each only when their save flag
            // is set.
            int nChannelCount = 1;
            if (projectInfo.m_bChannelSave[1])
            {
                nChannelCount++;
            };
            if (projectInfo.m_bChannelSave[2])
            {
                nChannelCount++;
            };
            if (projectInfo.m_bChannelSave[3])
            {
                nChannelCount++;
            };
            nFileCount *= nChannelCount;

            if (projectInfo.m_bScan)
            {
                nFileCount *= projectInfo.m_nScanX * projectInfo.m_nScanY;
            }
            if (projectInfo.m_bZStack)
            {
                // Each unit of Z-stack range counts as three images.
                nFileCount *= projectInfo.m_nZStackRange * 3;
            }

            // Per-image size estimates. They are compared with free space divided by 1024 below,
            // so they act as kilobyte figures. Formats not listed use 1500.
            double dImageSize = 1500;
            if (projectInfo.m_ImageFormat == Global.IMAGEFORMAT.BMP)
                dImageSize = 11100;
            else if (projectInfo.m_ImageFormat == Global.IMAGEFORMAT.PNG)
                dImageSize = 3000;
            else if (projectInfo.m_ImageFormat == Global.IMAGEFORMAT.TIFF)
                dImageSize = 5600;
            else if (projectInfo.m_ImageFormat == Global.IMAGEFORMAT.SEMITIFF)
                dImageSize = 11100;
            // Continuing the example above, 32,400 PNG files need 32,400 × 3000 = 97,200,000 KB.
            double dNeedSize = nFileCount * dImageSize;

            // 필요 사이즈 계산.
            DirectoryInfo nInfo = new DirectoryInfo(((FormMain)Owner).m_databasepath);
            // Finds the ready drive whose root matches the database path; if none matches or it is
            // not ready, i ends equal to the array length and the space check is skipped.
            DriveInfo[] allDrives = System.IO.DriveInfo.GetDrives();
            int i;
            for (i = 0; i < allDrives.Length; i++)
            {
                if (allDrives[i].Name == nInfo.Root.Name && allDrives[i].IsReady)
                    break;
            }

            if (i < allDrives.Length && allDrives[i].TotalFreeSpace / 1024.0f < dNeedSize)
            {
                m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_DISKERROR01), false, true, false, false, false, false, false,
                "OK", "Cancel", "Abort");
                return;
            }

            // The confirmation alert is shown before the values below are written.
            m_Delegate.ShowAlertMessage("The cycle you entered will be applied.", false, true, false, false, false, false, false,
                "OK", "Cancel", "Abort");
            projectInfo.m_Cycle = cycleVal;
            // The total time is recomputed from the interval, and the project XML is updated with
            // SetProjectCycle so it matches the new cycle.
            projectInfo.m_TotalTime = projectInfo.m_Interval * projectInfo.m_Cycle;
            projectInfo.m_ProjectXml.SetProjectCycle(projectInfo);
        }
        #endregion

        #region Method ( Slider )
        /// <summary>
        /// Shows or clears the slider tooltip. For the movie slider it shows frame and maximum,
        /// plus elapsed time when that frame's capture time is known; other sliders show only the
        /// value.
        /// </summary>
        public void SliderIndexInfoVisible(Control control, object tag, object subtag, Point point, int value, bool bVisible)
        {
            if (bVisible == true)
            {
                // The tooltip sits 15 pixels right of and 15 pixels above the pointer.
                Point ToolTipPoint = new Point(point.X + 15, point.Y - 15);

                if (toolTip.Active == false || ToolTipPoint.Equals(toolTipSliderIndexPoint) == false || value.Equals(toolTip.GetToolTip(control)) == false)
                {
                    toolTipSliderIndexPoint = ToolTipPoint;
                    if ((Global.DATATAG)subtag == Global.DATATAG.MOVIESLIDER)
                    {
                        PLATEPOINT platePoint = null;
                        // Looks up the move point for the selected well and point; the stored
                        // indices are 0-based while WellIndex and MoveIndex are 1-based.
                        foreach (PLATEPOINT wellPoint in ((FormMain)Owner).m_PlateMovePoint)
                        {
                            if (wellPoint.WellIndex == (m_nSelectWellIndex + 1) && wellPoint.MoveIndex == (m_nSelectPointIndex + 1))
                            {
                                platePoint = wellPoint;
                                break;
                            }
                        }
                        string displaystring = string.Format("{0} | {1}", value.ToString("00000"), ((ControlMovieSlider)control).MaxValue.ToString("00000"));
                        // Slider values are 1-based, so frame value uses capture entry value - 1,
                        // and value 0 or a frame not yet captured gets no time prefix.
                        if (platePoint != null && platePoint.ImageCaputeCompleteTime.Count > (value - 1) && value > 0)
                        {
                            TimeSpan span = platePoint.ImageCaputeCompleteTime[value - 1].Subtract(((FormMain)Owner).m_TimelapseStatusInfo.m_EnterTime);
                            // Hours use TotalHours so spans over a day keep counting: 1 day 2 h 3
                            // min 4 s at frame 5 of 120 gives "26:03:04 00005 | 00120".
                            displaystring = string.Format("{0:00}:{1:00}:{2:00} ", (int)span.TotalHours, span.Minutes, span.Seconds) + displaystring;
                        }

                        if (toolTip.Active == false)
                        {
                            // Int32.MaxValue as the duration keeps the tooltip up until it is
                            // cleared in the hide branch.
                            toolTip.Show(displaystring, control, toolTipSliderIndexPoint, Int32.MaxValue);
                        }
                        else if (ToolTipPoint.Equals(toolTipSliderIndexPoint) == false || displaystring.Equals(toolTip.GetToolTip(control)) == false)
                        {
                            toolTip.Show(displaystring, control, toolTipSliderIndexPoint, Int32.MaxValue);
                        }
                    }
                    else
                    { 
                        toolTip.Show(value.ToString(), control, toolTipSliderIndexPoint, Int32.MaxValue);
                    }
                }
            }
            else
            {
                if (toolTip.Active == true)
                {
                    toolTip.SetToolTip(control, null);
                }
            }
        }
        #endregion

        #region Method ( SlideShow )
        private void btnRewind_MouseUp(object sender, MouseEventArgs e)
        {
            // Sets a one-shot jump that the slideshow loop adds to its next frame and then resets
            // to 0, so it only acts while playback runs.
            m_nShowTimelapseImagesThreadJump = -5;
        }

        private void btnForward_MouseUp(object sender, MouseEventArgs e)
        {
            m_nShowTimelapseImagesThreadJump = 5;
        }

        /// <summary>
        /// During playback, toggles between fast (1 ms per frame) and normal (200 ms) and updates
        /// the lock images. When stopped, it steps one frame forward, up to MaxValue.
        /// </summary>
        private void btnFastPlay_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bShowTimelapseImagesThread == true)
            {
                if (m_nShowTimelapseImagesThreadSleep == 1)
                {
                    m_nShowTimelapseImagesThreadSleep = 200;
                    if (btnFastPlay.m_bLock == true) btnFastPlay.SetImageLock(false);
                }
                else
                {
                    m_nShowTimelapseImagesThreadSleep = 1;
                    if (btnFastPlay.m_bLock == false) btnFastPlay.SetImageLock(true);
                }

                // Fast and slow are exclusive, so the slow button's lock is released whichever way
                // fast was toggled.
                if (btnSlowPlay.m_bLock == true) btnSlowPlay.SetImageLock(false);
            }
            else
            {
                if (SliderMovie.Value + 1 > SliderMovie.MaxValue)
                    return;
                if (!m_bShowTimelapseImagesThread)
                {
                    // The playback flag is set only for the duration of the single-frame selection
                    // and cleared right after.
                    m_bShowTimelapseImagesThread = true;
                    ImageListSelectIndex((int)SliderMovie.Value + 1);
                    m_bShowTimelapseImagesThread = false;
                }
                else
                    ImageListSelectIndex((int)SliderMovie.Value + 1);
            }
        }

        /// <summary>
        /// Mirror of btnFastPlay_MouseUp: during playback, toggles between slow (400 ms) and normal
        /// (200 ms); when stopped, steps one frame back, down to MinValue.
        /// </summary>
        private void btnSlowPlay_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bShowTimelapseImagesThread == true)
            {
                if (m_nShowTimelapseImagesThreadSleep == 400)
                {
                    m_nShowTimelapseImagesThreadSleep = 200;
                    if (btnSlowPlay.m_bLock == true) btnSlowPlay.SetImageLock(false);
                }
                else
                {
                    m_nShowTimelapseImagesThreadSleep = 400;
                    if (btnSlowPlay.m_bLock == false) btnSlowPlay.SetImageLock(true);
                }

                if (btnFastPlay.m_bLock == true) btnFastPlay.SetImageLock(false);
            }
            else
            {
                if (SliderMovie.Value - 1 < SliderMovie.MinValue)
                    return;
                if (!m_bShowTimelapseImagesThread)
                {
                    m_bShowTimelapseImagesThread = true;
                    ImageListSelectIndex((int)SliderMovie.Value - 1);
                    m_bShowTimelapseImagesThread = false;
                }
                else
                    ImageListSelectIndex((int)SliderMovie.Value - 1);
            }
        }

        /// <summary>
        /// When idle, resets jump, pause and stop flags and starts the slideshow on the thread
        /// pool; while running, each press toggles pause. In both cases btnPlay switches to the
        /// other image set.
        /// </summary>
        private void btnPlay_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bShowTimelapseImagesThread == false)
            {
                m_bShowTimelapseImagesThread = false;
                m_nShowTimelapseImagesThreadJump = 0;
                m_bShowTimelapseImagesThreadPause = false;
                m_bShowTimelapseImagesThreadForceStop = false;

                m_bPreviewCopy = false;
                // The worker sets the running flag itself, so a second click before it starts
                // could queue another worker.
                ThreadPool.QueueUserWorkItem(SlideShowImageThread);

                btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_일시정지_누르기전, Properties.Resources.data_player_일시정지_누른후, Properties.Resources.data_player_일시정지_누른후 });
            }
            else
            {
                if (m_bShowTimelapseImagesThread == true && m_bShowTimelapseImagesThreadPause == false)
                {
                    m_bShowTimelapseImagesThreadPause = true;
                    btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_재생_누르기전, Properties.Resources.data_player_재생_누른후, Properties.Resources.data_player_재생_누른후 });
                }
                else if (m_bShowTimelapseImagesThread == true && m_bShowTimelapseImagesThreadPause == true)
                {
                    m_bShowTimelapseImagesThreadPause = false;
                    btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_일시정지_누르기전, Properties.Resources.data_player_일시정지_누른후, Properties.Resources.data_player_일시정지_누른후 });
                }
            }
        }

        /// <summary>
        /// Requests a stop. If playback is running, SlideStopThread waits for the worker to exit
        /// while a progress dialog is shown; SlideStopThread hides it.
        /// </summary>
        private void btnStop_MouseUp(object sender, MouseEventArgs e)
        {
            m_bShowTimelapseImagesThreadForceStop = true;

            if (m_bShowTimelapseImagesThread == true)
            {
                ThreadPool.QueueUserWorkItem(SlideStopThread);
                m_Delegate.ShowDialogProgress();
            }

            btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_재생_누르기전, Properties.Resources.data_player_재생_누른후, Properties.Resources.data_player_재생_누른후 });
        }

        /// <summary>
        /// Slideshow worker. Each pass takes the current frame (the forced index or the slider
        /// value), adds 1 plus any pending jump, and selects that frame unless paused, then sleeps
        /// m_nShowTimelapseImagesThreadSleep ms.
        /// </summary>
        private void SlideShowImageThread(object objects)
        {
            try 
            {
                m_bShowTimelapseImagesThread = true;
                m_bForceImageSeltctIndex = false;

                int sliderIndex = 1;
                // In thumbnail mode playback restarts from frame 1, whatever frame the slider
                // showed.
                if (m_ViewMode == VIEWMODE.THUMBNAIL)
                {
                    ImageListSelectIndex(sliderIndex);
                    PreviewByMode(false);
                }
                //continue until stop thread
                while (m_bShowTimelapseImagesThread == true && m_bShowTimelapseImagesThreadForceStop == false)
                {
                    Thread.Sleep(1);
                    // The force flag is read before the index so that a forced index counts for
                    // exactly one step and is cleared below.
                    bool bSelectForce = m_bForceImageSeltctIndex;
                    sliderIndex = (GetImageListSelectIndex()) + 1;
                    if (m_nShowTimelapseImagesThreadJump != 0)
                    {
                        sliderIndex += m_nShowTimelapseImagesThreadJump;
                        m_nShowTimelapseImagesThreadJump = 0;
                    }

                    // Passing the last frame ends playback. A jump also counts: at frame 10 of 12
                    // with jump +5, 16 > 12 and the loop stops.
                    if (sliderIndex > SliderMovie.MaxValue) break;

                    // While paused the loop keeps running but changes no frame, so resuming
                    // continues from the same frame.
                    if (m_bShowTimelapseImagesThreadPause == false && m_ViewMode == VIEWMODE.THUMBNAIL)
                    {
                        ImageListSelectIndex(sliderIndex);
                    }
                    if (bSelectForce == true)
                    {
                        m_bForceImageSeltctIndex = false;
                    }

                    Thread.Sleep(m_nShowTimelapseImagesThreadSleep);
                }

                // Button images are restored on the UI thread, and only when the form is visible
                // and the call is off that thread.
                if (Visible == true && btnPlay.InvokeRequired == true)
                    btnPlay.Invoke(((MethodInvoker)delegate
                    {
                        btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_재생_누르기전, Properties.Resources.data_player_재생_누른후, Properties.Resources.data_player_재생_누른후 });
                        if (btnFastPlay.m_bLock == true)
                            btnFastPlay.SetImageLock(false);
                        if (btnSlowPlay.m_bLock == true)
                            btnSlowPlay.SetImageLock(false);
                    }));

                // The speed goes back to normal, so the next play starts at 200 ms per frame.
                m_nShowTimelapseImagesThreadSleep = 200;

            }
            catch (Exception e)
            {
                m_Delegate.PrintLog("SlideShowImageThread exception: " + e.StackTrace);
            }
            finally
            {
                // Clearing the flags in finally lets SlideStopThread's wait end and lets Play
                // start a new worker even after an exception.
                m_bShowTimelapseImagesThread = false;
                m_bShowTimelapseImagesThreadPause = false;
            }
        }

        /// <summary>
        /// Waits 250 ms, repeats the stop request, then polls every 1 ms until the slideshow worker
        /// clears its running flag, and finally hides the progress dialog opened by
        /// btnStop_MouseUp.
        /// </summary>
        public void SlideStopThread(object objecs)
        {
            Thread.Sleep(250);
            m_bShowTimelapseImagesThreadForceStop = true;
            while (m_bShowTimelapseImagesThread == true)
                Thread.Sleep(1);

            m_Delegate.HideProgress(false);
        }

        /// <summary>
        /// A pending forced index takes priority over the slider value.
        /// </summary>
        private int GetImageListSelectIndex()
        {
            if (m_bForceImageSeltctIndex == true) return m_nForceImageSelectIndex;

            return (int)SliderMovie.Value;
        }
        #endregion

        #region Method ( image draw )
        private void FormProgressForTimelapse_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the all-images view. If a stitch render (scan projects) or all-image render is
        /// running, the first click asks it to stop and goes on, and later clicks are ignored until
        /// that request is handled.
        /// </summary>
        private void chkAllImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (((FormMain)Owner).m_TimelapseInfo.m_bScan == true)
            {
                if (m_bStitchImageRendering == true)
                {
                    if (m_bStopStitchImageRendering == true)
                        return;
                    else
                        m_bStopStitchImageRendering = true;
                }
            }
            else
            {
                if (m_bAllImageLoad == true && m_bAllImageRendering == true)
                {
                    if (m_bStopAllImageRendering == true)
                        return;
                    else
                        m_bStopAllImageRendering = true;
                }
            }

            m_bAllImageLoad = !m_bAllImageLoad;
            if (m_ViewMode == VIEWMODE.GRAPH)
            {
                // In graph mode the snapshot view is reset to zoom 1 at the origin, sized to
                // AllGraphResolution in all-images mode or to the viewer size otherwise.
                if (m_bAllImageLoad == true)
                {
                    m_SnapImageInfo.ZoomLevel = 1;
                    m_SnapImageInfo.Y = m_SnapImageInfo.X = 0;
                    m_SnapImageInfo.Width = FormMain.AllGraphResolution.Width;
                    m_SnapImageInfo.Height = FormMain.AllGraphResolution.Height;
                }
                else
                {
                    m_SnapImageInfo.ZoomLevel = 1;
                    m_SnapImageInfo.Y = m_SnapImageInfo.X = 0;
                    m_SnapImageInfo.Width = m_ViewerSize.Width;
                    m_SnapImageInfo.Height = m_ViewerSize.Height;
                }
            }

            // No redraw is started while playback runs unpaused.
            if (m_bShowTimelapseImagesThread == true && m_bShowTimelapseImagesThreadPause == false)
                return;
            else
                PreviewByMode(true);
        }

        private void btnScaleBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Toggles the scale bar flag and lock image; only thumbnail mode is redrawn, and not
            // during unpaused playback.
            m_bScalebar = !m_bScalebar;
            btnScaleBar.SetImageLock(m_bScalebar);

            if (m_ViewMode == VIEWMODE.THUMBNAIL)
            {
                if (m_bShowTimelapseImagesThread == true && m_bShowTimelapseImagesThreadPause == false)
                    return;
                else
                    PreviewByMode(true);
            }
        }

        private void btnTimeStamp_MouseUp(object sender, MouseEventArgs e)
        {
            // Same pattern as the scale bar, for the timestamp flag.
            m_bTimeStamp = !m_bTimeStamp;
            btnTimeStamp.SetImageLock(m_bTimeStamp);

            if (m_ViewMode == VIEWMODE.THUMBNAIL)
            {
                if (m_bShowTimelapseImagesThread == true && m_bShowTimelapseImagesThreadPause == false)
                    return;
                else
                    PreviewByMode(true);
            }
        }

        /// <summary>
        /// Picks the frame to show and starts the drawing routine for the current view mode and
        /// all-images setting. bThread chooses thread-pool drawing over drawing inline.
        /// </summary>
        private void PreviewByMode(bool bThread)
        {
            // Same stop-request guard as chkAllImage_MouseUp: returns if a stop of the running
            // render is already pending, otherwise requests one.
            if (((FormMain)Owner).m_TimelapseInfo.m_bScan == true)
            {
                if (m_bStitchImageRendering == true)
                {
                    if (m_bStopStitchImageRendering == true)
                        return;
                    else
                        m_bStopStitchImageRendering = true;
                }
            }
            else
            {
                if (m_bAllImageLoad == true && m_bAllImageRendering == true)
                {
                    if (m_bStopAllImageRendering == true)
                        return;
                    else
                        m_bStopAllImageRendering = true;
                }
            }

            if (m_bShowTimelapseImagesThread == false && m_bShowTimelapseImagesThreadPause == false)
            {
                // When idle, frame 1 is chosen if no cycle has been captured yet (m_Index ≤ 0);
                // otherwise the slider value is used, with 1 if the slider is 0 or less.
                m_nImageSelectedIndex = ((FormMain)Owner).m_TimelapseStatusInfo.m_Index <= 0 ? 1 : SliderMovie.Value > 0 ? (int)SliderMovie.Value : 1;
            }

            // Control updates are marshalled to the UI thread because this method is also reached
            // from the slideshow worker.
            if (InvokeRequired == true) Invoke((MethodInvoker)delegate
            {
                if (chkAllImage.m_bLock != m_bAllImageLoad)
                    chkAllImage.SetImageLock(m_bAllImageLoad);
                if (SliderMovie.Visible == true)
                    SliderMovie.MoveToValue(m_nImageSelectedIndex);
                SliderMovie.Refresh();
            });
            else
            {
                if (chkAllImage.m_bLock != m_bAllImageLoad)
                    chkAllImage.SetImageLock(m_bAllImageLoad);
                if (SliderMovie.Visible == true)
                    SliderMovie.MoveToValue(m_nImageSelectedIndex);
                SliderMovie.Refresh();
            }

            // During playback, drawing runs inline on the caller's thread instead of being queued.
            if (m_bShowTimelapseImagesThread == true)
                bThread = false;

            if (m_ViewMode == VIEWMODE.THUMBNAIL)
            {
                ShowMovieControl(((FormMain)Owner).m_TimelapseInfo.m_ProjectMode == Global.PROJECTMODE.TIMELAPSE);
                if (m_bAllImageLoad == true)
                {
                    // Drawing routines take an object array: frame index and thread flag, plus a
                    // third value true for DrawAllImageLoad.
                    if (bThread == true)
                        ThreadPool.QueueUserWorkItem(DrawAllImageLoad, new object[] { m_nImageSelectedIndex, bThread, true });
                    else
                        DrawAllImageLoad(new object[] { m_nImageSelectedIndex, bThread, true });
                }
                else
                {
                    if (bThread == true)
                    {
                        ThreadPool.QueueUserWorkItem(TimelapsePreview, new object[] { m_nImageSelectedIndex, bThread });
                    }
                    else
                    {
                        TimelapsePreview(new object[] { m_nImageSelectedIndex, bThread });
                    }
                }
            }
            else if (m_ViewMode == VIEWMODE.GRAPH)
            {
                if (m_bAllImageLoad == true)
                {
                    if (bThread == true)
                        ThreadPool.QueueUserWorkItem(DrawAllGraphThread, new object[] { m_nImageSelectedIndex, bThread });
                    else
                        DrawAllGraphThread(new object[] { m_nImageSelectedIndex, bThread });
                }
                else
                {
                    if (bThread == true)
                    {
                        ThreadPool.QueueUserWorkItem(GraphDrawThread, new object[] { m_nImageSelectedIndex, bThread });
                    }
                    else
                    {
                        GraphDrawThread(new object[] { m_nImageSelectedIndex, bThread });
                    }
                }
            }
        }

        /// <summary>
        /// Returns the 0-based position of the first move point marked selected, or -1 when the
        /// list is null or none is selected.
        /// </summary>
        private int GetSelectWellPointIndex()
        {
            if (((FormMain)Owner).m_PlateMovePoint == null) return -1;
            for (int i = 0; i < ((FormMain)Owner).m_PlateMovePoint.Count; i++)
            {
                if (((FormMain)Owner).m_PlateMovePoint[i].bSelected == true)
                {
                    return i;
                }
            }

            return -1;
        }
        #endregion

        #region Method ( for Fluidigm )
        /// <summary>
        /// Moves the preview to another well. Wells are numbered 1-based down each column, index =
        /// x × nY + y + 1. If the X/Y combos differ from the current well they are used; otherwise
        /// the typed number in txtFluidigmIndex is used.
        /// </summary>
        private void btnFluidigmMove_MouseUp(object sender, MouseEventArgs e)
        {
            int nMoveIndex = 0;
            int nMoveXIndex = m_nSelectWellIndex / m_VesselInfo.nY;
            int nMoveYIndex = m_nSelectWellIndex % m_VesselInfo.nY;
            if (cmbFluidgmX.SelectedIndex != nMoveXIndex || cmbFluidgmY.SelectedIndex != nMoveYIndex)
                nMoveIndex = (cmbFluidgmX.SelectedIndex * m_VesselInfo.nY) + (cmbFluidgmY.SelectedIndex + 1);
            else
            {
                if (int.TryParse(txtFluidigmIndex.Text, out nMoveIndex) == false)
                    nMoveIndex = 0;
            }

            // Zero, a failed parse or the current well causes no move.
            if (nMoveIndex > 0 && nMoveIndex - 1 != m_nSelectWellIndex)
            {
                int MoveX = (nMoveIndex - 1) / m_VesselInfo.nY;
                int MoveY = (nMoveIndex - 1) % m_VesselInfo.nY;
                TimelapsePreview(MoveX + 1, MoveY + 1);
            }
        }

        /// <summary>
        /// Steps one well in the direction of the button pressed, using the same column-major
        /// layout. The loop keeps stepping the same way until m_nSelectWellIndex equals the well
        /// just previewed or the index leaves the range 0 to nX × nY - 1.
        /// </summary>
        private void btnFluidigm_MouseUp(object sender, MouseEventArgs e)
        {
            int nMoveXIndex = m_nSelectWellIndex / m_VesselInfo.nY;
            int nMoveYIndex = m_nSelectWellIndex % m_VesselInfo.nY;
            int nMoveIndex = m_nSelectWellIndex;

            int nMoveX = nMoveXIndex;
            int nMoveY = nMoveYIndex;
            while (nMoveIndex >= 0 && nMoveIndex < (m_VesselInfo.nX * m_VesselInfo.nY))
            {
                if (sender.Equals(btnFluidigmUp))
                    nMoveY = nMoveYIndex - 1;
                else if (sender.Equals(btnFluidigmDown))
                    nMoveY = nMoveYIndex + 1;
                else if (sender.Equals(btnFluidigmLeft))
                    nMoveX = nMoveXIndex - 1;
                else if (sender.Equals(btnFluidigmRight))
                    nMoveX = nMoveXIndex + 1;

                // The index is 1-based, so only results above 0 are previewed.
                nMoveIndex = (nMoveX * m_VesselInfo.nY) + (nMoveY + 1);
                if (nMoveIndex > 0)
                {
                    TimelapsePreview(nMoveX + 1, nMoveY + 1);
                    if (m_nSelectWellIndex == (nMoveIndex - 1)) break;
                }
                nMoveXIndex = nMoveX;
                nMoveYIndex = nMoveY;
            }
        }

        #endregion

        #region Method ( Zommable Pictire )
        /// <summary>
        /// Zoom doubles through 1, 2, 4 and 8; the zoom-in button is disabled once another doubling
        /// would exceed 8, and zoom-out is re-enabled.
        /// </summary>
        private void picWellZoomIn_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_nPicWellZoomLevel * 2 > 8)
            {
                picWellZoomIn.SetImageEnable(false);
                return;
            }
            m_nPicWellZoomLevel *= 2;
            if (m_nPicWellZoomLevel * 2 > 8)
            {
                picWellZoomIn.SetImageEnable(false);
            }
            picWellZoomOut.SetImageEnable(true);

            ChangePicWellControl();
     }

        /// <summary>
        /// Zoom halves down to 1; the zoom-out button is disabled once another halving would go
        /// below 1, and zoom-in is re-enabled.
        /// </summary>
        private void picWellZoomOut_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_nPicWellZoomLevel / 2 < 1)
            {
                picWellZoomOut.SetImageEnable(false);
                return;
            }

            m_nPicWellZoomLevel /= 2;
            if (m_nPicWellZoomLevel / 2 < 1)
            {
                picWellZoomOut.SetImageEnable(false);
            }
            picWellZoomIn.SetImageEnable(true);

            ChangePicWellControl();
        }

        /// <summary>
        /// Resizes picWell for the zoom level while keeping the point at the centre of panWell
        /// fixed, then rebuilds the vessel layout for the new well size and redraws.
        /// </summary>
        private void ChangePicWellControl()
        {
            lblPicWellZoomLevel.Text = "x" + (int)(m_nPicWellZoomLevel);

            Size prePlateSize = new Size(m_PreviewWellSize.Width, m_PreviewWellSize.Height);
            // Panel centre in image coordinates. For example, a 400-wide panel with picWell at X =
            // -100 gives 300.
            PointF nPoint = new PointF(Math.Abs(picWell.Location.X) + panWell.Width / 2f, Math.Abs(picWell.Location.Y) + panWell.Height / 2f);

            m_PreviewWellSize = new Size((int)(m_ConstWellSize.Width * m_nPicWellZoomLevel), (int)(m_ConstWellSize.Height * m_nPicWellZoomLevel));
            picWell.Size = m_PreviewWellSize;

            // Scales that point to the new size: from 800 to 1600 wide, 300 becomes 600, and the
            // new X offset is -(600 - 200) = -400.
            nPoint.X *= (float)m_PreviewWellSize.Width / (float)prePlateSize.Width;
            nPoint.Y *= (float)m_PreviewWellSize.Height / (float)prePlateSize.Height;

            nPoint.X = -(nPoint.X - panWell.Width / 2f);
            nPoint.Y = -(nPoint.Y - panWell.Height / 2f);

            // Clamps the offset so the image never starts right of the panel edge and, when large
            // enough, never ends before the panel's far edge.
            if (nPoint.X > 0) nPoint.X = 0;
            if (nPoint.Y > 0) nPoint.Y = 0;

            if (m_PreviewWellSize.Width + nPoint.X < panWell.Size.Width)
                nPoint.X = panWell.Size.Width - m_PreviewWellSize.Width;
            if (m_PreviewWellSize.Height + nPoint.Y < panWell.Size.Height)
                nPoint.Y = panWell.Size.Height - m_PreviewWellSize.Height;

            picWell.Location = new Point((int)nPoint.X, (int)nPoint.Y);

            // Clears drag state so a press made before the resize does not pan the resized image.
            m_bPicWellDown = false;
            m_bPicWellMove = false;

            // 뷰어 인터페이스 갱신시 이미지 간에 간섭 이슈 차단.
            m_VesselInfo = ClassFunctions.GetVesselPreviewInfo(((FormMain)Owner).m_PlateInfo[0],((FormMain)Owner).m_StageInitPoint, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo.VesselType,new Point(0, 0), m_PreviewPlateSize,new Point(0, 0), m_PreviewWellSize);
            WellViewDraw(m_VesselInfo, false, false, false);
            picView.Focus();      
        }

        #endregion

        #region Method(Label List)
        private void btnLabelList_MouseUp(object sender, MouseEventArgs e)
        {
            // The label list and Z-stack panels are shown one at a time; opening this one closes
            // the Z-stack panel through its own handler.
            panLabelList.Visible = !panLabelList.Visible;
            btnLabelList.SetImageLock(panLabelList.Visible);
            if (((panLabelList.Visible == true) && (panZStack.Visible == true)))
            {
                btnZStack_MouseUp(null, null);
            }
        }

        /// <summary>
        /// Goes to the move point of the selected label. Each stored label's display text, "well -
        /// 00000_name", is rebuilt and matched against the selection.
        /// </summary>
        private void btnGotoLabel_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_MemoryPoint.Count < 0)
                return;

            if (LabelList.SelectedIndex < 0)
                return;
            if (LabelList.Items.Count <= 0)
                return;
            string strsel = ((FOLDERLISTINFO.PATH)LabelList.Items[LabelList.SelectedIndex]).m_Name;
            foreach (PLATEPOINT plateLabel in m_MemoryPoint)
            {
                // A temporary PLATEPOINT is built only to get the well name for the label's
                // coordinates.
                PLATEPOINT plate = new PLATEPOINT(plateLabel.X, plateLabel.Y, 0, 0, m_VesselInfo, -1, null);
                if (( plate.WellString + " - " + plateLabel.MoveIndex.ToString("00000") + "_" + plateLabel.m_Name).Equals(strsel))
                {
                    foreach (PLATEPOINT platepoint in ((FormMain)this.Owner).m_PlateMovePoint)
                    {
                        // A move point matches when a view-sized rectangle centred on it contains
                        // the label position and its MoveIndex is the same.
                        Rectangle rt = new Rectangle(platepoint.X - (int)(((FormMain)this.Owner).m_MagnificationInfo.ViewResolution.Width / 2), platepoint.Y - (int)(((FormMain)this.Owner).m_MagnificationInfo.ViewResolution.Height / 2), ((FormMain)this.Owner).m_MagnificationInfo.ViewResolution.Width, ((FormMain)this.Owner).m_MagnificationInfo.ViewResolution.Height);
                        Point ptsel = new Point(plateLabel.X, plateLabel.Y);

                        if (rt.Contains(ptsel) && platepoint.MoveIndex == plateLabel.MoveIndex)
                        {
                            // Nothing changes outside thumbnail and graph modes or when that point
                            // is already selected.
                            if ((m_ViewMode != VIEWMODE.THUMBNAIL && m_ViewMode != VIEWMODE.GRAPH) || (m_nSelectWellIndex == (platepoint.WellIndex - 1) && (m_nSelectPointIndex == platepoint.MoveIndex - 1)))
                                break;
                            m_nSelectWellIndex = platepoint.WellIndex - 1;
                            m_nSelectPointIndex = platepoint.MoveIndex - 1;
                            // Redraws only when playback is idle or paused, then refreshes the
                            // plate status for the new selection.
                            if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
                            {
                                PreviewByMode(true);
                            }
                            ChangePlateStatus(((FormMain)Owner).m_PlateMovePoint, ((FormMain)Owner).m_Serial.m_StagePosition, true, true, true, false);
                            break;
                        }
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Double-clicking a label acts like the go-to button.
        /// </summary>
        private void LabelList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnGotoLabel_MouseUp(null, null);
        }
        /// <summary>
        /// Selects a label by index when called with the timelapse label tag; out-of-range or
        /// negative values are ignored.
        /// </summary>
        public void SetAdjustValue(object Tag, object SubTag, int value, bool bAdjust)
        {
            if ((Global.VIEWMODE)Tag == Global.VIEWMODE.TIMELAPSELABEL)
            {
                if (LabelList.Items.Count <= value||value < 0||LabelList.Items.Count==0) 
                    return;
                LabelList.SelectedIndex = value;
                LabelList.Refresh();
            }
        }
        #endregion

        #region Method(Z-Stack)

        private void btnZStack_MouseUp(object sender, MouseEventArgs e)
        {
            // Computes a focus index from the selected well. With no well selected (index -1) and
            // nX = 12: -1 % 12 = -1 gives X 0, and -1 / 12 = 0 gives 0 + (0 - 1) = -1, which
            // triggers the alert.
            int focusWellX = ((m_nSelectWellIndex % m_VesselInfo.nX) + 1);
            int focusWellY = ((m_nSelectWellIndex / m_VesselInfo.nX) * m_VesselInfo.nX) + (focusWellX - 1);
            // The check only blocks opening; closing the panel is always allowed.
            if (-1 >= focusWellY && !panZStack.Visible)  //-1 :초기화상태
            {
                m_Delegate.ShowAlertMessage("You should first select a well to check.", false, true, false, false, false, false, false,
                 "OK", "Cancel", "Abort");
                return;
            }
            panZStack.Visible = !panZStack.Visible;
            btnZStack.SetImageLock(panZStack.Visible);

            if (panZStack.Visible == false)
            {
                // Closing resets the Z-stack selection to 0 and redraws unless playback runs
                // unpaused.
                SelectZStackList(0);
                if (m_bShowTimelapseImagesThread == false || m_bShowTimelapseImagesThreadPause == true)
                {
                    PreviewByMode(true);
                }
            }
            else
            {
                if (m_ViewMode == VIEWMODE.THUMBNAIL)
                {
                    // Opening loads Z-stack images on the thread pool in thumbnail mode, and
                    // closes the label list if it is open.
                    ThreadPool.QueueUserWorkItem(ZStackImageLoadThread, false);
                }

                if ((panLabelList.Visible == true))
                {
                    btnLabelList_MouseUp(null, null);
                }
            }
        }
        #endregion

        #endregion
    }
}

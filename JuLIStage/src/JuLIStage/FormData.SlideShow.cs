/*
 * Drives the data viewer's playback and display controls: the project-mode buttons, slider
 * tooltips, per-channel brightness and contrast, channel merge toggles and the player buttons.
 * Projects with m_bRealAVIRecord set play as video through PlayVideo, PauseVideo, ResumeVideo and
 * StopVideo. All other projects play as a slideshow run by SlideShowBackgroundWorker. The
 * slideshow is coordinated through shared fields: m_bShowTimelapseImagesThread marks it running,
 * the Pause and ForceStop flags steer the loop, Jump carries a pending skip, and Sleep sets the
 * delay between frames. The buttons write these fields on the UI thread, and the worker reads them
 * on each pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public partial class FormData : Form
    {
        /// <summary>
        /// Setting DialogResult after the slide animation closes the form when it is shown modally.
        /// </summary>
        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            Global.Win32.Animate(this, Global.Win32.Effect.Slide, 600, 180);
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The three mode buttons follow one pattern: set m_ProjectMode, reload the folder listing
        /// on a pool thread, then show the progress dialog.
        /// </summary>
        private void btnImage_MouseUp(object sender, MouseEventArgs e)
        {
            m_ProjectMode = Global.PROJECTMODE.IMAGE;
            ThreadPool.QueueUserWorkItem(LoadDirectoryThread);
            m_Delegate.ShowDialogProgress();
        }

        private void btnScan_MouseUp(object sender, MouseEventArgs e)
        {
            m_ProjectMode = Global.PROJECTMODE.SCAN;
            ThreadPool.QueueUserWorkItem(LoadDirectoryThread);
            m_Delegate.ShowDialogProgress();
        }

        private void btnTimelapse_MouseUp(object sender, MouseEventArgs e)
        {
            m_ProjectMode = Global.PROJECTMODE.TIMELAPSE;
            ThreadPool.QueueUserWorkItem(LoadDirectoryThread);
            m_Delegate.ShowDialogProgress();
        }

        public void SliderIndexInfoVisible(Control control, object tag, object subtag, Point point, string value, bool bVisible)
        {
            if (bVisible)
            {
                // The tooltip is placed 15 px right of and 15 px above point, and its int.MaxValue
                // duration keeps it open until it is cleared.
                Point point2 = new Point(point.X + 15, point.Y - 15);
                // Show is repeated only when the tooltip is inactive, the position has moved or
                // the text has changed, so repeated calls with the same state do nothing.
                if (!toolTip.Active || !point2.Equals(toolTipSliderIndexPoint) || value != toolTip.GetToolTip(control))
                {
                    toolTipSliderIndexPoint = point2;
                    toolTip.Show(value, control, toolTipSliderIndexPoint, int.MaxValue);
                }
            }
            else if (toolTip.Active)
            {
                // Hiding is done by clearing the control's tooltip text.
                toolTip.SetToolTip(control, null);
            }
        }

        public void SliderDataTipVisible(Control control, object tag, object subtag, Point point, int value, bool bVisible)
        {
            if (bVisible)
            {
                Point point2 = new Point(point.X + 15, point.Y - 15);
                // Only the movie slider gets a data tip, and it is shown again only when the
                // tooltip is inactive or the position has moved.
                if ((Global.DATATAG)subtag == Global.DATATAG.MOVIESLIDER && (!toolTip.Active || !point2.Equals(toolTipSliderIndexPoint)))
                {
                    toolTipSliderIndexPoint = point2;
                    // Both numbers are padded to five digits, so value 12 with a maximum of 340
                    // reads "00012 | 00340".
                    toolTip.Show(string.Format("{0:00000} | {1:00000}", value, SliderMovie.MaxValue), control, toolTipSliderIndexPoint, int.MaxValue);
                }
            }
            else if (toolTip.Active)
            {
                toolTip.SetToolTip(control, null);
            }
        }

        /// <summary>
        /// Applies a brightness or contrast slider release: the tag selects the setting (0 for
        /// brightness, 1 for contrast) and one of the four channels.
        /// </summary>
        public void SliderPositionMoveUP(object tag, object subtag, double value)
        {
            int nSetting = -1;
            int nChannel = -1;
            if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.DATABRIGHTBIRGHTNESS)
            {
                nSetting = 0;
                nChannel = (int)Global.CHANNEL.BRIGHT;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.DATAGFPBIRGHTNESS)
            {
                nSetting = 0;
                nChannel = (int)Global.CHANNEL.GFP;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.DATARFPBIRGHTNESS)
            {
                nSetting = 0;
                nChannel = (int)Global.CHANNEL.RFP;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.DATADAPIBIRGHTNESS)
            {
                nSetting = 0;
                nChannel = (int)Global.CHANNEL.DAPI;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.DATABRIGHTCONTRAST)
            {
                nSetting = 1;
                nChannel = (int)Global.CHANNEL.BRIGHT;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.DATAGFPCONTRAST)
            {
                nSetting = 1;
                nChannel = (int)Global.CHANNEL.GFP;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.DATARFPCONTRAST)
            {
                nSetting = 1;
                nChannel = (int)Global.CHANNEL.RFP;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.DATADAPICONTRAST)
            {
                nSetting = 1;
                nChannel = (int)Global.CHANNEL.DAPI;
            }
            // A tag not listed above leaves nChannel at -1 and is ignored.
            if (nChannel < 0)
            {
                return;
            }
            if (nSetting == 0 && nChannel >= 0)
            {
                // The label shows the full value, while the byte cast truncates the stored value
                // toward zero, so 120.7 shows "120.7" and stores 120.
                m_LabelBrightness[nChannel].Text = value.ToString();
                m_SnapImageBrightness[nChannel] = (byte)value;
                // Images are re-read only for channels whose merge button is locked; for other
                // channels the value is only stored.
                if (!m_btnMerge[nChannel].m_bLock)
                {
                    return;
                }
                // The re-read is skipped while a slideshow plays unpaused.
                if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
                {
                    ReadImageThread();
                }
            }
            else if (nSetting == 1)
            {
                m_LabelContrast[nChannel].Text = value.ToString();
                m_SnapImageContrast[nChannel] = (byte)value;
                if (!m_btnMerge[nChannel].m_bLock)
                {
                    return;
                }
                if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
                {
                    ReadImageThread();
                }
            }
        }

        public void SliderPositionMove(object tag, object subtag, double value)
        {
        }

        /// <summary>
        /// Finds the channel whose merge or edit button was clicked, then flips both buttons' locks
        /// and that channel's m_PreviewMode together.
        /// </summary>
        private void chkMergeChannel_MouseUp(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < 4; i++)
            {
                if (sender.Equals(m_btnMerge[i]) || sender.Equals(m_btnEdit[i]))
                {
                    m_btnMerge[i].SetImageLock(!m_btnMerge[i].m_bLock);
                    m_btnEdit[i].SetImageLock(!m_btnEdit[i].m_bLock);
                    m_PreviewMode[i] = !m_PreviewMode[i];
                    break;
                }
            }
            // The preview is refreshed at once, unless a slideshow is playing unpaused.
            if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
            {
                PreviewByMode(false, true);
            }
        }

        private void btnOverrayDefault_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Resets all four channels to brightness 100 and contrast 0 and moves each slider and
        /// label to match, so the display agrees with the stored values.
        /// </summary>
        private void SetOverrayDefaultValue()
        {
            for (int i = 0; i < 4; i++)
            {
                m_SnapImageBrightness[i] = 100;
                m_SnapImageContrast[i] = 0;
                m_SliderBrightness[i].moveToValue(m_SnapImageBrightness[i]);
                m_LabelBrightness[i].Text = m_SnapImageBrightness[i].ToString();
                m_SliderContrast[i].moveToValue(m_SnapImageContrast[i]);
                m_LabelContrast[i].Text = m_SnapImageContrast[i].ToString();
            }
        }

        private void btnTimelapseList_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Play has two paths. For video projects it pauses or resumes, or on the first press
        /// rewinds to 0 and starts playback. For slideshows it acts as a three-state toggle: start,
        /// pause, resume.
        /// </summary>
        private void btnPlay_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ProjecteInfo != null)
            {
                if (m_ProjecteInfo.m_bRealAVIRecord)
                {
                    if (m_bVideo)
                    {
                        if (m_bVideoPause)
                        {
                            ResumeVideo();
                        }
                        else
                        {
                            PauseVideo();
                        }
                    }
                    else
                    {
                        m_bFirstPlay = true;
                        m_AviPosition = 0.0;
                        if (m_Video != null)
                        {
                            m_Video.CurrentPosition = 0.0;
                        }
                        PlayVideo();
                        m_bVideo = true;
                    }
                }
                else if (!m_bShowTimelapseImagesThread)
                {
                    // On a fresh start the pending jump and the pause and force-stop flags are
                    // cleared before the worker runs; m_bShowTimelapseImagesThread itself is set
                    // true inside DoWork.
                    m_bShowTimelapseImagesThread = false;
                    m_nShowTimelapseImagesThreadJump = 0;
                    m_bShowTimelapseImagesThreadPause = false;
                    m_bShowTimelapseImagesThreadForceStop = false;
                    SlideShowBackgroundWorker.RunWorkerAsync();
                    // While the slideshow plays, the button shows the pause images; when it is
                    // paused or stopped it shows the play images.
                    btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_일시정지_누르기전, Properties.Resources.data_player_일시정지_누른후, Properties.Resources.data_player_일시정지_누른후 });
                }
                else if (m_bShowTimelapseImagesThread && !m_bShowTimelapseImagesThreadPause)
                {
                    // Pausing keeps the worker alive: its loop keeps polling but stops changing
                    // the selection.
                    m_bShowTimelapseImagesThreadPause = true;
                    btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_재생_누르기전, Properties.Resources.data_player_재생_누른후, Properties.Resources.data_player_재생_누른후 });
                }
                else if (m_bShowTimelapseImagesThread && m_bShowTimelapseImagesThreadPause)
                {
                    btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_일시정지_누르기전, Properties.Resources.data_player_일시정지_누른후, Properties.Resources.data_player_일시정지_누른후 });
                    m_bShowTimelapseImagesThreadPause = false;
                }
            }
        }

        /// <summary>
        /// For video this stops playback at once. For slideshows it sets force-stop and, if the
        /// worker is running, waits for it on a pool thread behind the progress dialog. The play
        /// images are restored in both cases.
        /// </summary>
        private void btnStop_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ProjecteInfo != null)
            {
                if (m_ProjecteInfo.m_bRealAVIRecord)
                {
                    StopVideo();
                    btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_재생_누르기전, Properties.Resources.data_player_재생_누른후, Properties.Resources.data_player_재생_누른후 });
                    return;
                }
                m_bShowTimelapseImagesThreadForceStop = true;
                if (m_bShowTimelapseImagesThread)
                {
                    ThreadPool.QueueUserWorkItem(SlideStopThread);
                    m_Delegate.ShowDialogProgress();
                }
                btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_재생_누르기전, Properties.Resources.data_player_재생_누른후, Properties.Resources.data_player_재생_누른후 });
            }
        }

        /// <summary>
        /// Waits until the worker has ended. m_bShowTimelapseImagesThread is cleared only in
        /// RunWorkerCompleted, so the progress dialog stays up until the worker has fully finished.
        /// </summary>
        public void SlideStopThread(object objecs)
        {
            Thread.Sleep(250);
            m_bShowTimelapseImagesThreadForceStop = true;
            while (m_bShowTimelapseImagesThread)
            {
                Thread.Sleep(1);
            }
            m_Delegate.HideProgress(false);
        }

        /// <summary>
        /// During a slideshow, this toggles fast mode between a 1 ms and the normal 200 ms delay
        /// between frames and releases slow mode. When nothing is playing, it steps one image
        /// forward.
        /// </summary>
        private void btnFastPlay_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bShowTimelapseImagesThread)
            {
                if (m_nShowTimelapseImagesThreadSleep != 1)
                {
                    m_nShowTimelapseImagesThreadSleep = 1;
                    if (!btnFastPlay.m_bLock)
                    {
                        btnFastPlay.SetImageLock(true);
                    }
                }
                else
                {
                    m_nShowTimelapseImagesThreadSleep = 200;
                    if (btnFastPlay.m_bLock)
                    {
                        btnFastPlay.SetImageLock(false);
                    }
                }
                if (btnSlowPlay.m_bLock)
                {
                    btnSlowPlay.SetImageLock(false);
                }
            }
            else if (!m_bVideo)
            {
                // The slider position is one more than the image index, so passing the slider
                // value selects the next image: position 5 (index 4) selects index 5. Stepping
                // stops at MaxValue.
                if (SliderMovie.Value + 1.0 <= SliderMovie.MaxValue)
                {
                    ImageListSelectIndex((int)SliderMovie.Value);
                }
            }
        }

        /// <summary>
        /// Mirrors fast play: toggles between 400 ms and 200 ms and releases fast mode, or steps
        /// one image back when nothing is playing.
        /// </summary>
        private void btnSlowPlay_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bShowTimelapseImagesThread)
            {
                if (m_nShowTimelapseImagesThreadSleep != 400)
                {
                    m_nShowTimelapseImagesThreadSleep = 400;
                    if (!btnSlowPlay.m_bLock)
                    {
                        btnSlowPlay.SetImageLock(true);
                    }
                }
                else
                {
                    m_nShowTimelapseImagesThreadSleep = 200;
                    if (btnSlowPlay.m_bLock)
                    {
                        btnSlowPlay.SetImageLock(false);
                    }
                }
                if (btnFastPlay.m_bLock)
                {
                    btnFastPlay.SetImageLock(false);
                }
            }
            else if (!m_bVideo && SliderMovie.Value - 1.0 >= SliderMovie.MinValue)
            {
                // Position 5 is index 4, so value minus 2 selects index 3; stepping stops at
                // MinValue.
                ImageListSelectIndex((int)SliderMovie.Value - 2);
            }
        }

        /// <summary>
        /// Rewind and forward only set a pending jump of -5 or +5 images, which the slideshow loop
        /// consumes once; video projects ignore them. A jump left over while nothing plays is
        /// cleared by btnPlay on the next start.
        /// </summary>
        private void btnRewind_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ProjecteInfo != null && !m_ProjecteInfo.m_bRealAVIRecord)
            {
                m_nShowTimelapseImagesThreadJump = -5;
            }
        }

        private void btnForward_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ProjecteInfo != null && !m_ProjecteInfo.m_bRealAVIRecord)
            {
                m_nShowTimelapseImagesThreadJump = 5;
            }
        }

        /// <summary>
        /// Runs the slideshow on a background thread. It starts at image 0, then on each pass reads
        /// the current index, applies any pending jump, selects and previews the image unless
        /// paused, and sleeps for the current frame delay.
        /// </summary>
        private void SlideShowBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            m_bShowTimelapseImagesThread = true;
            try
            {
                int num = 0;
                ImageListSelectIndex(num);
                PreviewByMode(false, false);
                while (m_bShowTimelapseImagesThread && !m_bShowTimelapseImagesThreadForceStop)
                {
                    Thread.Sleep(1);
                    // While an image is still being read the pass is skipped, so images are not
                    // selected faster than they load.
                    if (m_bReadThread)
                    {
                        continue;
                    }
                    // The force flag is sampled before this pass and cleared after it only if it
                    // was set then, so a request raised during the pass survives to the next one.
                    bool bForceImageSeltctIndex = m_bForceImageSeltctIndex;
                    num = GetImageListSelectIndex();
                    if (m_nShowTimelapseImagesThreadJump != 0)
                    {
                        num += m_nShowTimelapseImagesThreadJump;
                        m_nShowTimelapseImagesThreadJump = 0;
                    }
                    // Going past the end of channel 0's list selects the last image and ends the
                    // loop: at index 27 of 30 images, a +5 jump gives 32, which stops playback.
                    if (m_ImageList[0].m_List.Count <= num)
                    {
                        ImageListSelectIndex(GetImageListCount() - 1);
                        break;
                    }
                    if (!m_bShowTimelapseImagesThreadPause)
                    {
                        ImageListSelectIndex(num);
                        PreviewImage();
                    }
                    if (bForceImageSeltctIndex)
                    {
                        m_bForceImageSeltctIndex = false;
                    }
                    // The delay is 200 ms by default, 1 ms in fast mode and 400 ms in slow mode.
                    Thread.Sleep(m_nShowTimelapseImagesThreadSleep);
                }
                // On exit the speed returns to normal. If the form is still visible, the UI thread
                // restores the play images and releases both speed buttons.
                m_nShowTimelapseImagesThreadSleep = 200;
                if (base.Visible)
                {
                    Invoke((MethodInvoker)delegate
                    {
                        btnPlay.InitImageButton(new Bitmap[] { Properties.Resources.data_player_재생_누르기전, Properties.Resources.data_player_재생_누른후, Properties.Resources.data_player_재생_누른후 });
                        if (btnSlowPlay.m_bLock)
                        {
                            btnSlowPlay.SetImageLock(false);
                        }

                        if (btnFastPlay.m_bLock)
                        {
                            btnFastPlay.SetImageLock(false);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their stack trace, and RunWorkerCompleted still
                // resets the flags afterwards.
                m_Delegate.PrintLog("SlideShowImageThread exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Clears the running and pause flags after DoWork ends. SlideStopThread waits for this,
        /// and afterwards btnPlay treats the slideshow as stopped.
        /// </summary>
        private void SlideShowBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_bShowTimelapseImagesThread = false;
            m_bShowTimelapseImagesThreadPause = false;
        }
    }
}

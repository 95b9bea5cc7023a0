/*
 * Handles the main form's camera-setting and overlay controls. It enables, clears and locks the
 * four channel overlay previews, and applies press-and-hold stepping of exposure, gain, LED power
 * and DPHASE. It also takes time-lapse interval and cycle input from the number pad, turns combo
 * box choices into time-lapse settings, and copies slider moves into the camera values and the
 * snapshot brightness and contrast arrays. m_PreviewMode chooses which per-channel value set
 * CameraValue edits, and m_LastCameraSettingTag carries the pressed button from MouseDown to
 * CameraSettingTimer_Tick. MouseDown makes the first step and arms the timer, Tick repeats the
 * step, and MouseUp stops the timer and hands the final value to SliderPositionMoveUP.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenCvSharp.Blob;

namespace JuLIStage
{
    public partial class FormMain 
    {
        /// <summary>
        /// Shows or clears one channel's overlay preview and sets its overlay button's enabled
        /// look. ALL only changes the buttons, and clears every preview when disabling. The
        /// channel's integer value is used directly as an index into m_SnapImages and
        /// m_OverrayButton.
        /// </summary>
        private void SetOverRayChannelControlEnable(Global.CHANNEL channel, bool bEnable)
        {
            // Control changes must run on the UI thread, so a call from another thread re-enters
            // through the synchronous Invoke and then returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { SetOverRayChannelControlEnable(channel, bEnable); }));
                return;
            }

            if (channel == Global.CHANNEL.BF || channel == Global.CHANNEL.GFP || channel == Global.CHANNEL.RFP || channel == Global.CHANNEL.DAPI)
            {
                PictureBox pictureBox = null;
                // The last snapshot and the camera resolution are the default source. In map
                // capture mode both are replaced by the map image and map resolution for the same
                // channel.
                byte[] image = m_SnapImages[(int)channel];
                Size imageSize = CAMERA.CameraResolution;

                if (m_bMapModeCapture)
                {
                    image = m_MapInfo.MapImage[(int)channel];
                    imageSize = m_MapInfo.MapResolution;
                }

                if (channel == Global.CHANNEL.BF)
                {
                    pictureBox = picBright;
                }
                else if (channel == Global.CHANNEL.GFP)
                {
                    pictureBox = picGFP;
                }
                else if (channel == Global.CHANNEL.RFP)
                {
                    pictureBox = picRFP;
                }
                else if (channel == Global.CHANNEL.DAPI)
                {
                    pictureBox = picDAPI;
                }

                // Fluorescence channels go through SetChannelImage, which takes the image by ref
                // and so may replace the array that is drawn below. Bright field is drawn as it
                // is.
                if (channel != Global.CHANNEL.BF)
                {
                    ClassFunctions.SetChannelImage(ref image, imageSize, channel, false);
                }

                // SetImageEnable is called only when the state actually changes.
                if (m_OverrayButton[(int)channel].Enabled != bEnable)
                {
                    m_OverrayButton[(int)channel].SetImageEnable(bEnable);
                }

                // The image is scaled to the picture box size before display. With no image, or
                // when disabling, the else branch runs instead.
                if (bEnable && image != null)
                {
                    Bitmap overray = null;
                    ClassFunctions.GetResizeImage(image, imageSize, out overray, pictureBox.Size, false);
                    ClassFunctions.ChangePictureBoxImage(pictureBox, overray, this, false);
                    
                }
                else
                {
                    // The old bitmap is disposed before the reference is dropped. The snap slot is
                    // cleared in both capture modes, even when the shown image came from the map.
                    if (pictureBox.Image != null)
                    {
                        pictureBox.Image.Dispose();
                    }
                    pictureBox.Image = null;
                    m_SnapImages[(int)channel] = null;
                }
            }
            else if (channel == Global.CHANNEL.ALL)
            {
                // Buttons 0 to 3 are the four channel buttons. Enabling ALL draws no images, and
                // only disabling clears the previews and the stored snapshots.
                for (int i = 0; i < 4; i++)
                {
                    if (m_OverrayButton[i].Enabled != bEnable)
                    {
                        m_OverrayButton[i].SetImageEnable(bEnable);
                    }
                }

                if (!bEnable)
                {
                    if (picBright.Image != null)
                    {
                        picBright.Image.Dispose();
                    }
                    picBright.Image = null;

                    if (picGFP.Image != null)
                    {
                        picGFP.Image.Dispose();
                    }
                    picGFP.Image = null;

                    if (picRFP.Image != null)
                    {
                        picRFP.Image.Dispose();
                    }
                    picRFP.Image = null;

                    if (picDAPI.Image != null)
                    {
                        picDAPI.Image.Dispose();
                    }
                    picDAPI.Image = null;

                    m_SnapImages[0] = null;
                    m_SnapImages[1] = null;
                    m_SnapImages[2] = null;
                    m_SnapImages[3] = null;
                }
            }
        }

        /// <summary>
        /// Sets the lock look of one overlay button, or of all four for ALL. NONE does nothing.
        /// </summary>
        private void SetOverRayChannelControlLock(Global.CHANNEL channel, bool bLock)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { SetOverRayChannelControlLock(channel, bLock); }));
                return;
            }

            if (channel == Global.CHANNEL.ALL)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (m_OverrayButton[i].m_bLock != bLock)
                    {
                        m_OverrayButton[i].SetImageLock(bLock);
                    }
                }
                return;
            }

            if (channel == Global.CHANNEL.NONE)
            {
                return;
            }

            // Only a channel whose integer value is 0 to 3 matches a button. Any other value falls
            // through the loop without effect.
            for (int i = 0; i < 4; i++)
            {
                if ((int)channel == i)
                {
                    if (m_OverrayButton[i].m_bLock != bLock)
                    {
                        m_OverrayButton[i].SetImageLock(bLock);
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the step chosen by the last held button while the timer keeps firing. The timer
        /// is switched off first so a slow step cannot be re-entered, and each path that does not
        /// return switches it back on at the end.
        /// </summary>
        private void CameraSettingTimer_Tick(object sender, EventArgs e)
        {
            CameraSettingTimer.Enabled = false;

            if (m_LastCameraSettingTag == Global.CAMERASETTINGTAG.EXPOSUREDOWN)
            {
                // When a step would leave the slider range, the branch is empty and control
                // reaches the re-arm below. The timer therefore keeps ticking with no change until
                // the button is released.
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE - 1) < m_CameraSettingSlider[0].MinValue)
                {
                }
                else
                {
                    // The value is read again after SliderPositionMove, so the slider is moved to
                    // whatever value that call leaves. Reaching the limit exactly returns with the
                    // timer left off, which ends the repeat. For example, exposure 2 with a
                    // minimum of 1 steps to 1 and then stops.
                    SliderPositionMove(Global.SLIDERTAG.MAINEXPOSURE, null, m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE - 1);
                    m_CameraSettingSlider[0].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE);
                    if (m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE == m_CameraSettingSlider[0].MinValue)
                    {
                        return;
                    }
                }
            }
            else if (m_LastCameraSettingTag == Global.CAMERASETTINGTAG.EXPOSUREUP)
            {
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE + 1) > m_CameraSettingSlider[0].MaxValue)
                {
                }
                else
                {
                    SliderPositionMove(Global.SLIDERTAG.MAINEXPOSURE, null, m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE + 1);
                    m_CameraSettingSlider[0].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE);
                    if (m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE == m_CameraSettingSlider[0].MaxValue)
                    {
                        return;
                    }
                }
            }
            else if (m_LastCameraSettingTag == Global.CAMERASETTINGTAG.GAINDOWN)
            {
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN - 1) < m_CameraSettingSlider[1].MinValue)
                {
                }
                else
                {
                    SliderPositionMove(Global.SLIDERTAG.MAINGAIN, null, m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN - 1);
                    m_CameraSettingSlider[1].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN);
                    if (m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN == m_CameraSettingSlider[1].MinValue)
                    {
                        return;
                    }
                }
            }
            else if (m_LastCameraSettingTag == Global.CAMERASETTINGTAG.GAINUP)
            {
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN + 1) > m_CameraSettingSlider[1].MaxValue)
                {
                }
                else
                {
                    SliderPositionMove(Global.SLIDERTAG.MAINGAIN, null, m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN + 1);
                    m_CameraSettingSlider[1].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN);
                    if (m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN == m_CameraSettingSlider[1].MaxValue)
                    {
                        return;
                    }
                }
            }
            else if (m_LastCameraSettingTag == Global.CAMERASETTINGTAG.POWERDOWN)
            {
                // LED power and DPHASE steps also call SetCameraPlay(true) after the value moves,
                // which exposure and gain steps do not.
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER - 1) < m_CameraSettingSlider[2].MinValue)
                {
                }
                else
                {
                    SliderPositionMove(Global.SLIDERTAG.MAINPOWER, null, m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER - 1);
                    SetCameraPlay(true);
                    m_CameraSettingSlider[2].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER);
                    if (m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER == m_CameraSettingSlider[2].MinValue)
                    {
                        return;
                    }
                }
            }
            else if (m_LastCameraSettingTag == Global.CAMERASETTINGTAG.POWERUP)
            {
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER + 1) > m_CameraSettingSlider[2].MaxValue)
                {
                }
                else
                {
                    SliderPositionMove(Global.SLIDERTAG.MAINPOWER, null, m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER + 1);
                    SetCameraPlay(true);
                    m_CameraSettingSlider[2].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER);
                    if (m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER == m_CameraSettingSlider[2].MaxValue)
                    {
                        return;
                    }
                }
            }
            else if (m_LastCameraSettingTag == Global.CAMERASETTINGTAG.DPHASEDOWN)
            {
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE - 1) < m_CameraSettingSlider[3].MinValue)
                {
                }
                else
                {
                    SliderPositionMove(Global.SLIDERTAG.MAINDPHASE, null, m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE - 1);
                    SetCameraPlay(true);
                    m_CameraSettingSlider[3].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE);
                    if (m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE == m_CameraSettingSlider[3].MinValue)
                    {
                        return;
                    }
                }
            }
            else if (m_LastCameraSettingTag == Global.CAMERASETTINGTAG.DPHASEUP)
            {
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE + 1) > m_CameraSettingSlider[3].MaxValue)
                {
                }
                else
                {
                    SliderPositionMove(Global.SLIDERTAG.MAINDPHASE, null, m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE + 1);
                    SetCameraPlay(true);
                    m_CameraSettingSlider[3].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE);
                    if (m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE == m_CameraSettingSlider[3].MaxValue)
                    {
                        return;
                    }
                }
            }

            // Exposure and gain repeat every 10 ms. LED power and DPHASE repeat every 250 ms.
            CameraSettingTimer.Interval = 10;
            if (m_LastCameraSettingTag == Global.CAMERASETTINGTAG.POWERDOWN || m_LastCameraSettingTag == Global.CAMERASETTINGTAG.POWERUP
                || m_LastCameraSettingTag == Global.CAMERASETTINGTAG.DPHASEDOWN || m_LastCameraSettingTag == Global.CAMERASETTINGTAG.DPHASEUP)
            {
                CameraSettingTimer.Interval = 250;
            }
            CameraSettingTimer.Enabled = true;
        }

        /// <summary>
        /// Makes the first step as soon as a setting button is pressed and arms the repeat timer.
        /// The 250 ms interval set here is the delay before Tick starts repeating.
        /// </summary>
        private void btnCameraSetting_MouseDown(object sender, MouseEventArgs e)
        {
            CameraSettingTimer.Enabled = false;

            if (sender.Equals(btnExposureDown))
            {
                // With no active preview, the last preview mode is restored so the step edits a
                // real channel's values instead of the NONE set.
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE)
                {
                    m_PreviewMode = m_LastPreviewMode;
                }

                // At the limit the method returns before the timer is re-enabled, so holding the
                // button has no effect. m_LastCameraSettingTag also keeps its previous value.
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE - 1) < m_CameraSettingSlider[0].MinValue)
                {
                    return;
                }
                
                SliderPositionMove(Global.SLIDERTAG.MAINEXPOSURE, null, m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE - 1);
                m_CameraSettingSlider[0].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE);
                // Tick reads this tag to know which value to keep stepping.
                m_LastCameraSettingTag = Global.CAMERASETTINGTAG.EXPOSUREDOWN;
                CameraSettingTimer.Interval = 250;
            }
            else if (sender.Equals(btnExposureUp))
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE)
                {
                    m_PreviewMode = m_LastPreviewMode;
                }

                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE + 1) > m_CameraSettingSlider[0].MaxValue)
                {
                    return;
                }
                
                SliderPositionMove(Global.SLIDERTAG.MAINEXPOSURE, null, m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE + 1);
                m_CameraSettingSlider[0].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE);
                m_LastCameraSettingTag = Global.CAMERASETTINGTAG.EXPOSUREUP;
                CameraSettingTimer.Interval = 250;
            }
            else if (sender.Equals(btnGainDown))
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE)
                {
                    m_PreviewMode = m_LastPreviewMode;
                }

                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN - 1) < m_CameraSettingSlider[1].MinValue)
                {
                    return;
                }
                
                SliderPositionMove(Global.SLIDERTAG.MAINGAIN, null, m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN - 1);
                m_CameraSettingSlider[1].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN);
                m_LastCameraSettingTag = Global.CAMERASETTINGTAG.GAINDOWN;
                CameraSettingTimer.Interval = 250;
            }
            else if (sender.Equals(btnGainUp))
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE)
                {
                    m_PreviewMode = m_LastPreviewMode;
                }

                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN + 1) > m_CameraSettingSlider[1].MaxValue)
                {
                    return;
                }
                
                SliderPositionMove(Global.SLIDERTAG.MAINGAIN, null, m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN + 1);
                m_CameraSettingSlider[1].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN);
                m_LastCameraSettingTag = Global.CAMERASETTINGTAG.GAINUP;
                CameraSettingTimer.Interval = 250;
            }
            else if (sender.Equals(btnPowerDown))
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE)
                {
                    m_PreviewMode = m_LastPreviewMode;
                }

                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER - 1) < m_CameraSettingSlider[2].MinValue)
                {
                    return;
                }
                
                SliderPositionMove(Global.SLIDERTAG.MAINPOWER, null, m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER - 1);
                m_CameraSettingSlider[2].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER);
                m_LastCameraSettingTag = Global.CAMERASETTINGTAG.POWERDOWN;
                CameraSettingTimer.Interval = 250;
            }
            else if (sender.Equals(btnPowerUp))
            {
                if (m_PreviewMode == Global.CHANNEL.NONE && m_LastPreviewMode != Global.CHANNEL.NONE)
                {
                    m_PreviewMode = m_LastPreviewMode;
                }

                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER + 1) > m_CameraSettingSlider[2].MaxValue)
                {
                    return;
                }
                
                SliderPositionMove(Global.SLIDERTAG.MAINPOWER, null, m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER + 1);
                m_CameraSettingSlider[2].moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER);
                m_LastCameraSettingTag = Global.CAMERASETTINGTAG.POWERUP;
                CameraSettingTimer.Interval = 250;
            }
            else if (sender.Equals(btnDPhaseDown))
            {
                return;
            }
            else if (sender.Equals(btnDPhaseUp))
            {
                return;
            }
            
            CameraSettingTimer.Enabled = true;
        }

        /// <summary>
        /// Stops the repeat and hands the final value to SliderPositionMoveUP. For exposure, gain
        /// and power, the value passed is the one already reached by MouseDown and Tick, so no
        /// extra step is made on release.
        /// </summary>
        private void btnCameraSetting_MouseUp(object sender, MouseEventArgs e)
        {
            CameraSettingTimer.Enabled = false;

            if (sender.Equals(btnExposureDown))
            {
                SliderPositionMoveUP(Global.SLIDERTAG.MAINEXPOSURE, null, m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE);
            }
            else if (sender.Equals(btnExposureUp))
            {
                SliderPositionMoveUP(Global.SLIDERTAG.MAINEXPOSURE, null, m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE);
            }
            else if (sender.Equals(btnGainDown))
            {
                SliderPositionMoveUP(Global.SLIDERTAG.MAINGAIN, null, m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN);
            }
            else if (sender.Equals(btnGainUp))
            {
                SliderPositionMoveUP(Global.SLIDERTAG.MAINGAIN, null, m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN);
            }
            else if (sender.Equals(btnPowerDown))
            {
                SliderPositionMoveUP(Global.SLIDERTAG.MAINPOWER, null, m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER);
            }
            else if (sender.Equals(btnPowerUp))
            {
                SliderPositionMoveUP(Global.SLIDERTAG.MAINPOWER, null, m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER);
            }
            else if (sender.Equals(btnDPhaseDown))
            {
                // DPHASE steps once per click here, checked against trbDPhase's range, while Tick
                // checks m_CameraSettingSlider[3]. The timer stays off after release, so the tag
                // set here is only read if the timer is started elsewhere.
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE - 1) < trbDPhase.MinValue)
                {
                    return;
                }
                SliderPositionMoveUP(Global.SLIDERTAG.MAINDPHASE, null, m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE - 1);
                trbDPhase.moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE);
                m_LastCameraSettingTag = Global.CAMERASETTINGTAG.DPHASEDOWN;
            }
            else if (sender.Equals(btnDPhaseUp))
            {
                if ((m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE + 1) > trbDPhase.MaxValue)
                {
                    return;
                }
                SliderPositionMoveUP(Global.SLIDERTAG.MAINDPHASE, null, m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE + 1);
                trbDPhase.moveToValue(m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE);
                m_LastCameraSettingTag = Global.CAMERASETTINGTAG.DPHASEUP;
            }
        }

        /// <summary>
        /// Applies number pad input to the time-lapse interval or cycle and returns whether a new
        /// cycle was accepted. From another thread, the call is re-run through the synchronous
        /// Invoke, and the lambda writes the result back into bAppended before it is returned.
        /// </summary>
        public bool NumPadTextChange(Global.NUMPADTAG tag, string value, bool bAppend)
        {
            bool bAppended = false;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { bAppended = NumPadTextChange(tag, value, bAppend); }));
            }
            else
            {
                int cycle = 0;

                if (tag == Global.NUMPADTAG.OPTIONTIMEINTERVAL)
                {
                    if (bAppend)
                    {
                        // The interval is kept in seconds but typed in whole minutes, so the digit
                        // is appended to the minute count. For example, 300 s is 5 min, appending
                        // "2" gives "52", and the result is stored as 3120 s. int.Parse throws on
                        // input that is not numeric.
                        m_TimelapseInfo.m_Interval = int.Parse((m_TimelapseInfo.m_Interval / 60).ToString() + value) * 60;
                        txtnInterval.Text = ClassFunctions.TimeToString(m_TimelapseInfo.m_Interval);
                    }
                    else
                    {
                        // A cleared entry sets the interval to zero. On this tag bAppended is
                        // never set, so the method returns false.
                        if (value == "")
                            m_TimelapseInfo.m_Interval = 0;
                        else
                            m_TimelapseInfo.m_Interval = int.Parse(value) * 60;
                        txtnInterval.Text = ClassFunctions.TimeToString(m_TimelapseInfo.m_Interval);
                    }
                }
                else if (tag == Global.NUMPADTAG.OPTIONCYCLE)
                {
                    // The cycle text box is the working buffer. The typed digits are appended or
                    // replaced there first and then parsed.
                    if (bAppend)
                    {
                        txtnCycle.Text += value;
                    }
                    else
                    {
                        txtnCycle.Text = value;
                    }

                    if (int.TryParse(txtnCycle.Text, out cycle))
                    {
                        int prevInterval = m_TimelapseInfo.m_Interval;
                        long prevTotal = m_TimelapseInfo.m_TotalTime;
                        // In total-time mode the total stays fixed and the interval is derived
                        // from it. The interval is at least 60 s and is rounded down to whole
                        // minutes, and the total is then recomputed from it. For example, total
                        // 3600 with cycle 7 gives 514, rounded to 480, and a new total of 3360.
                        if (m_LastTimeType == TimeLapseTimeType.TotalTime)
                        {
                            m_TimelapseInfo.m_Interval = (int)(m_TimelapseInfo.m_TotalTime / cycle);
                            if (m_TimelapseInfo.m_Interval < 60)
                            {
                                m_TimelapseInfo.m_Interval = 60;
                            }
                            m_TimelapseInfo.m_Interval = m_TimelapseInfo.m_Interval - (m_TimelapseInfo.m_Interval % 60);
                            m_TimelapseInfo.m_TotalTime = m_TimelapseInfo.m_Interval * cycle;
                            bAppended = true;
                        }
                        else
                        {
                            // Otherwise the interval stays fixed and the total follows. This is an
                            // int multiplication, done before the result is widened to long.
                            m_TimelapseInfo.m_TotalTime = m_TimelapseInfo.m_Interval * cycle;
                            bAppended = true;
                        }

                        // A negative total means the product overflowed or a negative value came
                        // in. The cycle, interval and total are then restored to their previous
                        // values, and false is reported.
                        if (m_TimelapseInfo.m_TotalTime < 0)
                        {
                            cycle = m_TimelapseInfo.m_Cycle;
                            m_TimelapseInfo.m_Interval = prevInterval;
                            m_TimelapseInfo.m_TotalTime = prevTotal;
                            bAppended = false;
                        }

                        // The text boxes are rewritten from the stored values, which also
                        // normalizes the cycle text, so "007" becomes "7".
                        m_TimelapseInfo.m_Cycle = cycle;

                        txtnInterval.Text = ClassFunctions.TimeToString(m_TimelapseInfo.m_Interval);
                        txtnTotal.Text = ClassFunctions.TimeToString(m_TimelapseInfo.m_TotalTime);
                        txtnCycle.Text = m_TimelapseInfo.m_Cycle.ToString();

                        // Shows the expected finish as month/day hour:minute, which is the current
                        // local time plus the total run time.
                        TimeSpan ts = TimeSpan.FromSeconds(m_TimelapseInfo.m_TotalTime);
                        DateTime datetime = DateTime.Now.Add(ts);

                        txtnTotal2.Text = string.Format("{0:00}/{1:00} {2:00}:{3:00}", datetime.Month, datetime.Day, datetime.Hour, datetime.Minute); ;

                        // The open number pad form, found from its stored handle, refreshes its
                        // background after a change.
                        if (m_NumPadHandle != IntPtr.Zero)
                        {
                            FormNumPad frm = (FormNumPad)Control.FromHandle(m_NumPadHandle);
                            if (frm != null)
                            {
                                frm.SetBackgrounImage();
                            }
                        }
                    }
                    else
                    {
                        // Text that cannot be parsed as an int is left in the box, and no stored
                        // value changes.
                        bAppended = false;
                    }
                }
            }

            return bAppended;
        }

        /// <summary>
        /// Each release toggles the button's lock state, and that state becomes the
        /// separate-channel flag. The move time is then recalculated.
        /// </summary>
        private void btnSeperateCh_MouseUp(object sender, MouseEventArgs e)
        {
            btnSeperateCh.SetImageLock(!btnSeperateCh.m_bLock);
            m_TimelapseInfo.m_bSeperateCh = btnSeperateCh.m_bLock;
            CalculateMoveTime();
        }

        /// <summary>
        /// Copies a changed combo box selection into the time-lapse settings and recalculates the
        /// move time. m_bComboBoxSelectIndexChange suppresses this handler while the flag is set.
        /// </summary>
        private void ComboBoxSelectIndexChange(object sender, EventArgs e)
        {
            if (m_bComboBoxSelectIndexChange)
            {
                return;
            }

            if (sender == cmbScanRangeX10)
            {
                // A scan range is built from two boxes, a units box plus a tens box. For example,
                // a units index of 3 and a tens index of 2 give 23. The same sum is used whichever
                // of the pair changed, and the stage position is then refreshed for the new range.
                m_TimelapseInfo.m_nScanX = cmbScanRangeX.SelectedIndex;
                m_TimelapseInfo.m_nScanX += cmbScanRangeX10.SelectedIndex * 10;

                PositionbyStagePoint(m_PreviewVesselInfo.m_VesselInfo.VesselType, m_Serial.m_StagePosition, m_PlateDefaultPoint);
            }
            else if (sender == cmbScanRangeY10)
            {
                m_TimelapseInfo.m_nScanY = cmbScanRangeY.SelectedIndex;
                m_TimelapseInfo.m_nScanY += cmbScanRangeY10.SelectedIndex * 10;

                PositionbyStagePoint(m_PreviewVesselInfo.m_VesselInfo.VesselType, m_Serial.m_StagePosition, m_PlateDefaultPoint);
            }
            else if (sender == cmbScanRangeX)
            {
                m_TimelapseInfo.m_nScanX = cmbScanRangeX.SelectedIndex;
                m_TimelapseInfo.m_nScanX += cmbScanRangeX10.SelectedIndex * 10;

                PositionbyStagePoint(m_PreviewVesselInfo.m_VesselInfo.VesselType, m_Serial.m_StagePosition, m_PlateDefaultPoint);
            }
            else if (sender == cmbScanRangeY)
            {
                m_TimelapseInfo.m_nScanY = cmbScanRangeY.SelectedIndex;
                m_TimelapseInfo.m_nScanY += cmbScanRangeY10.SelectedIndex * 10;

                PositionbyStagePoint(m_PreviewVesselInfo.m_VesselInfo.VesselType, m_Serial.m_StagePosition, m_PlateDefaultPoint);
            }
            else if (sender == cmbMovieMin || sender == cmbMovieSec)
            {
                // Record length in seconds is the minute index times 60 plus the seconds index
                // times 15. For example, minute index 1 and seconds index 2 give 90.
                if (cmbMovieMin.SelectedIndex > -1)
                {
                    m_TimelapseInfo.m_nRealAVIRecord = cmbMovieMin.SelectedIndex * 60;
                }
                else
                {
                    m_TimelapseInfo.m_nRealAVIRecord = 0;
                }

                if (cmbMovieSec.SelectedIndex > -1)
                {
                    m_TimelapseInfo.m_nRealAVIRecord += cmbMovieSec.SelectedIndex * 15;
                }

                // Play time is the frame count divided by the encoding rate. For example, 90 s
                // recorded at 5 fps is 450 frames, which plays for 15 s at 30 fps.
                int nTime = (int)((float)(m_TimelapseInfo.m_nRealAVIRecord * m_TimelapseInfo.m_nRealAVIFPS) / (float)m_TimelapseInfo.m_nEncodingFPS);
                txtRealMoviePlayTime.Text = ClassFunctions.TimeToString(nTime);
            }
            else if (sender == cmbAutoFocusInterval)
            {
                // These lists start at 1, so index 0 stores 1.
                m_TimelapseInfo.m_nAFInterval = cmbAutoFocusInterval.SelectedIndex + 1;
            }
            else if (sender == cmbAFAllPositionInterval)
            {
                m_TimelapseInfo.m_nAPInterval = cmbAFAllPositionInterval.SelectedIndex + 1;
            }
            else if (sender == cmbZStackRange)
            {
                m_TimelapseInfo.m_nZStackRange = cmbZStackRange.SelectedIndex + 1;
            }
            else if (sender == cmbZStackDepth)
            {
                m_TimelapseInfo.m_nZStackDepth = cmbZStackDepth.SelectedIndex + 1;
            }

            // Reached for every sender, including ones no branch matched.
            CalculateMoveTime();
        }

        /// <summary>
        /// Applies a live slider value. Camera settings go into the current preview mode's value
        /// set and their labels. Overlay brightness and contrast go into the per-channel snapshot
        /// arrays, and focus only goes into its text box.
        /// </summary>
        public void SliderPositionMouseMove(object tag, object subtag, double value)
        {
            // Without an open serial link and a camera object nothing is applied, even for the
            // overlay and focus sliders, which do not use them.
            if (m_Serial == null || !m_Serial.GetSerialStatus())
            {
                return;
            }
            if (m_Camera == null)
            {
                return;
            }

            if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINEXPOSURE)
            {
                m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE = (int)(value);
                // The exposure label shows the camera's ExposureTimeValue for the stored setting
                // rather than the raw slider value.
                m_CameraSettingLabel[0].Text = m_Camera.ExposureTimeValue((ulong)m_CameraSetInfo.CameraValue(m_PreviewMode).EXPOSURE).ToString("### ms");
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINGAIN)
            {
                m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN = (int)(value);
                m_CameraSettingLabel[1].Text = m_CameraSetInfo.CameraValue(m_PreviewMode).GAIN.ToString();
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINPOWER)
            {
                m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER = (int)(value);
                m_CameraSettingLabel[2].Text = m_CameraSetInfo.CameraValue(m_PreviewMode).LEDPOWER.ToString();
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINDPHASE)
            {
                m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE = (int)(value);
                m_CameraSettingLabel[3].Text = m_CameraSetInfo.CameraValue(m_PreviewMode).DPHASE.ToString();
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINBRIGHTBIRGHTNESS)
            {
                // The overlay labels are paired per channel: the even index holds brightness and
                // the next odd index holds contrast. Pairs 0/1, 2/3, 4/5 and 6/7 are bright field,
                // GFP, RFP and DAPI, matching array slots 0 to 3.
                m_OverraySettingLabel[0].Text = value.ToString();
              
                // Brightness is stored as a byte, while contrast keeps the full double.
                m_SnapImageBrightness[0] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINGFPBIRGHTNESS)
            {
                m_OverraySettingLabel[2].Text = value.ToString();
                
                m_SnapImageBrightness[1] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINRFPBIRGHTNESS)
            {
                m_OverraySettingLabel[4].Text = value.ToString();
               
                m_SnapImageBrightness[2] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINDAPIBIRGHTNESS)
            {
                m_OverraySettingLabel[6].Text = value.ToString();
               
                m_SnapImageBrightness[3] = (byte)value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINBRIGHTCONTRAST)
            {
                m_OverraySettingLabel[1].Text = value.ToString();
               
                m_SnapImageContrast[0] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINGFPCONTRAST)
            {
                m_OverraySettingLabel[3].Text = value.ToString();
                
                m_SnapImageContrast[1] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINRFPCONTRAST)
            {
                m_OverraySettingLabel[5].Text = value.ToString();
                
                m_SnapImageContrast[2] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINDAPICONTRAST)
            {
                m_OverraySettingLabel[7].Text = value.ToString();
                
                m_SnapImageContrast[3] = value;
            }
            else if ((Global.SLIDERTAG)tag == Global.SLIDERTAG.MAINFOCUS)
            {
                // Only the focus text box is updated. No stored value or stage position changes
                // here.
                txtFocus1.Text = value.ToString();
            }
        }

    }
}

/*
 * Handles mouse-up events on the option page of the main form and keeps the shared m_TimelapseInfo
 * settings in step with the option controls. Most toggles flip their own lock state, copy that
 * state into a flag, refresh the controls that depend on it, and then call CalculateMoveTime.
 * Scan, z-stack and real-time movie exclude each other: turning one on calls the others' handlers
 * with null arguments while their flags are set, which flips them off. This only works if each
 * checkbox's lock matches its flag, and it cannot loop because a handler calls the others only
 * when it turns its own option on. The ReadyFor... helpers do the reverse, copying stored settings
 * back into the controls when a page is prepared.
 */
using System;
using System.Windows.Forms;


namespace JuLIStage
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region ===== Mode UI Events =====

        /// <summary>
        /// Locks the option-mode button and unlocks the other three mode buttons. It then switches
        /// the main view to OPTION before reapplying the current preview channel.
        /// </summary>
        private void btnOptionMode_MouseUp(object sender, MouseEventArgs e)
        {
            btnPreviewMode.SetImageLock(false);
            btnOptionMode.SetImageLock(true);
            btnDataMode.SetImageLock(false);
            btnSystemMode.SetImageLock(false);

            // Entering this mode always clears the wound calibration flag.
            m_TimelapseInfo.m_bWoundCalibration = false;

            ChangeMainMode(Global.VIEWMODE.OPTION, false);
            ChangePreviewMode(m_PreviewMode);
        }

        #endregion

        #region ===== Option Buttons =====

        /// <summary>
        /// Stores a per-channel focus offset as the manual AF setting minus the stage Z just read
        /// from the stage. For example, a manual setting of 1200 and a stage Z of 1000 store 200.
        /// The array is indexed by the preview channel's enum value.
        /// </summary>
        private void btnAFMemory_MouseUp(object sender, MouseEventArgs e)
        {
            PLATEPOINT ActualStage;
            bool bStatus;
            ActualStage = StagePositionRead(false, false, out bStatus);

            // Only the four channels below have a text box. Any other preview channel still stores
            // its offset but shows nothing.
            m_TimelapseInfo.m_nFocusOffset[(int)m_PreviewMode] = m_nAFManualSet - ActualStage.Z;

            if (m_PreviewMode == Global.CHANNEL.BRIGHT)
            {
                txtBrightAFManual.Text = m_TimelapseInfo.m_nFocusOffset[(int)m_PreviewMode].ToString();
            }
            else if (m_PreviewMode == Global.CHANNEL.GFP)
            {
                txtGFPAFManual.Text = m_TimelapseInfo.m_nFocusOffset[(int)m_PreviewMode].ToString();
            }
            else if (m_PreviewMode == Global.CHANNEL.RFP)
            {
                txtRFPAFManual.Text = m_TimelapseInfo.m_nFocusOffset[(int)m_PreviewMode].ToString();
            }
            else if (m_PreviewMode == Global.CHANNEL.DAPI)
            {
                txtDAPIAFManual.Text = m_TimelapseInfo.m_nFocusOffset[(int)m_PreviewMode].ToString();
            }

            // This is the only place in this file where the focus offset flag is set to true.
            // chkAFOffset_MouseUp only clears it.
            m_TimelapseInfo.m_bFocusOffset = true;
        }

        /// <summary>
        /// Toggles a channel save button. The button at index 0 is never toggled here, so that
        /// channel stays as last set. While real-time movie recording is on, the other channels are
        /// refused with an alert instead of being toggled.
        /// </summary>
        private void chkOptionChannel_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender is ControlButton)
            {
                ControlButton btnTmp = (ControlButton)sender;

                if (!sender.Equals(m_OptionButton[0]))
                {
                    if (m_TimelapseInfo.m_bRealAVIRecord) 
                    {
                        ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_RECORD_CHANNELERROR01)
                        , false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                    }
                    else
                    {
                        btnTmp.SetImageLock(!btnTmp.m_bLock);
                    }
                }
            }
           
            // Copies all four button states rather than just the clicked one. The saved flags
            // therefore match the buttons even when sender is not a ControlButton. m_OptionButton
            // must hold at least four entries.
            for (int ind = 0; ind < 4; ind++)
            {
                m_TimelapseInfo.m_bChannelSave[ind] = m_OptionButton[ind].m_bLock;
            }

            CalculateMoveTime();
        }

        private void chkImageMatch_MouseUp(object sender, MouseEventArgs e)
        {
            chkImageMatch.SetImageLock(!chkImageMatch.m_bLock);
            m_TimelapseInfo.m_bImageMatch = chkImageMatch.m_bLock;
        }

        /// <summary>
        /// Turning z-stack on fills its combos from the stored range, depth and method. It then
        /// turns scan and real-time movie off through their own handlers, because those options
        /// exclude z-stack.
        /// </summary>
        private void chkZStack_MouseUp(object sender, MouseEventArgs e)
        {
            chkZStack.SetImageLock(!chkZStack.m_bLock);
            m_TimelapseInfo.m_bZStack = chkZStack.m_bLock;

            if (m_TimelapseInfo.m_bZStack)
            {
                ReadyForZStackSetting();

                if (m_TimelapseInfo.m_bScan)
                {
                    chkScan_MouseUp(null, null);
                }

                if (m_TimelapseInfo.m_bRealAVIRecord)
                {
                    chkRealMovie_MouseUp(null, null);
                }
            }

            panZStackOption.Visible = m_TimelapseInfo.m_bZStack;

            CalculateMoveTime();
        }

        /// <summary>
        /// Only flips the checkbox. No setting is stored here.
        /// </summary>
        private void chkAdjustLabel_MouseUp(object sender, MouseEventArgs e)
        {
            chkAdjustLabel.SetImageLock(!chkAdjustLabel.m_bLock);
        }

        /// <summary>
        /// The focus info and manual-set buttons are enabled only while manual focus is on. Manual
        /// focus is not cleared when auto focus is turned on in this file.
        /// </summary>
        private void chkManualFocus_MouseUp(object sender, MouseEventArgs e)
        {
            chkManualFocus.SetImageLock(!chkManualFocus.m_bLock);
            m_TimelapseInfo.m_bManualFocus = chkManualFocus.m_bLock;

            btnFocusInfo.SetImageEnable(m_TimelapseInfo.m_bManualFocus);
            btnAFManualSet.SetImageEnable(m_TimelapseInfo.m_bManualFocus);
        }

        /// <summary>
        /// Toggles auto focus and rebuilds every dependent AF control. Unlike
        /// ReadyForCameraSetting, it resets the sub-options instead of restoring them.
        /// </summary>
        private void chkAutoFocus_MouseUp(object sender, MouseEventArgs e)
        {
            chkAutoFocus.SetImageLock(!chkAutoFocus.m_bLock);
            m_TimelapseInfo.m_bAutoFocus = chkAutoFocus.m_bLock;

            // These three flags are reset on every toggle, in either direction. Earlier choices
            // for all-position AF, channel focus and focus offset are therefore lost.
            m_TimelapseInfo.m_bAllPositionAF = true;
            m_TimelapseInfo.m_bChannelFocus = true;
            m_TimelapseInfo.m_bFocusOffset = false;

            panAFOption.Visible = m_TimelapseInfo.m_bAutoFocus;
            cmbAutoFocusInterval.Visible = m_TimelapseInfo.m_bAutoFocus;

            if (m_TimelapseInfo.m_bAutoFocus)
            {
                m_TimelapseInfo.m_bAllPositionAF = true;
            }
            chkAllPositionsAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus);
            if (m_TimelapseInfo.m_bAutoFocus)
            {
                chkAllPositionsAF.SetImageLock(m_TimelapseInfo.m_bAllPositionAF);
            }

            // Extended-range and quick AF are offered only while both auto focus and all-position
            // AF are on.
            chkExtendedAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus && m_TimelapseInfo.m_bAllPositionAF);
            chkQuickAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus && m_TimelapseInfo.m_bAllPositionAF);
            if (m_TimelapseInfo.m_bAutoFocus && m_TimelapseInfo.m_bAllPositionAF)
            {
                chkExtendedAF.SetImageLock(m_TimelapseInfo.m_bExtendedRangeAF);
                chkQuickAF.SetImageLock(m_TimelapseInfo.m_bQuickModeAF);
            }

            if (m_TimelapseInfo.m_bAutoFocus)
            { 
                m_TimelapseInfo.m_bChannelFocus = true; 
            }
            chkChannelAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus);
            if( m_TimelapseInfo.m_bAutoFocus)
            {
                chkChannelAF.SetImageLock(m_TimelapseInfo.m_bChannelFocus);
            }

            chkAFOffset.SetImageEnable(m_TimelapseInfo.m_bAutoFocus);
            if (m_TimelapseInfo.m_bAutoFocus)
            {
                // The offset checkbox is unlocked and its button disabled. A new offset has to be
                // chosen again after auto focus is toggled.
                chkAFOffset.SetImageLock(false);
            }
            btnAFOffset.SetImageEnable(false);

            if (m_TimelapseInfo.m_bAutoFocus)
            {
                m_TimelapseInfo.m_bAllCycleFocus = false;
            }
            chkAllCycleAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus);
            if (m_TimelapseInfo.m_bAutoFocus)
            {
                chkAllCycleAF.SetImageLock(m_TimelapseInfo.m_bAllCycleFocus);
            }

            cmbAutoFocusInterval.Enabled = m_TimelapseInfo.m_bAutoFocus;
            if (m_TimelapseInfo.m_bAutoFocus)
            {
                // The stored interval is 1-based, so an interval of 3 selects the item at index 2.
                // The same mapping applies to the all-position interval below.
                cmbAutoFocusInterval.SelectedIndex = m_TimelapseInfo.m_nAFInterval - 1;
            }

            cmbAFAllPositionInterval.Enabled = m_TimelapseInfo.m_bAllPositionAF;
            if (m_TimelapseInfo.m_bAllPositionAF)
            { 
                cmbAFAllPositionInterval.SelectedIndex = m_TimelapseInfo.m_nAPInterval - 1; 
            }

            panAFManualSet.Visible = false;

            CalculateMoveTime();
        }

        /// <summary>
        /// Toggles all-position AF. It also enables or disables the all-position interval combo and
        /// the extended-range and quick AF checkboxes, which need both auto focus and all-position
        /// AF on.
        /// </summary>
        private void chkWellAF_MouseUp(object sender, MouseEventArgs e)
        {
            chkAllPositionsAF.SetImageLock(!chkAllPositionsAF.m_bLock);
            m_TimelapseInfo.m_bAllPositionAF = chkAllPositionsAF.m_bLock;
            cmbAFAllPositionInterval.Enabled = m_TimelapseInfo.m_bAllPositionAF;

            chkExtendedAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus && m_TimelapseInfo.m_bAllPositionAF);
            chkQuickAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus && m_TimelapseInfo.m_bAllPositionAF);

            if (m_TimelapseInfo.m_bAllPositionAF)
            { 
                cmbAFAllPositionInterval.SelectedIndex = m_TimelapseInfo.m_nAPInterval - 1; 
            }

            CalculateMoveTime();
        }

        /// <summary>
        /// Extended-range and quick AF exclude each other. Turning one on clears the other's flag
        /// and checkbox, while turning one off leaves the other as it is.
        /// </summary>
        private void chkExtendedAF_MouseUp(object sender, MouseEventArgs e)
        {
            chkExtendedAF.SetImageLock(!chkExtendedAF.m_bLock);
            m_TimelapseInfo.m_bExtendedRangeAF = chkExtendedAF.m_bLock;

            if (m_TimelapseInfo.m_bExtendedRangeAF)
            {
                if (m_TimelapseInfo.m_bQuickModeAF)
                {
                    m_TimelapseInfo.m_bQuickModeAF = false;
                    chkQuickAF.SetImageLock(m_TimelapseInfo.m_bQuickModeAF);
                }
            }

            CalculateMoveTime();
        }

        private void chkQuickAF_MouseUp(object sender, MouseEventArgs e)
        {
            chkQuickAF.SetImageLock(!chkQuickAF.m_bLock);
            m_TimelapseInfo.m_bQuickModeAF = chkQuickAF.m_bLock;

            if (m_TimelapseInfo.m_bQuickModeAF)
            {
                if (m_TimelapseInfo.m_bExtendedRangeAF)
                {
                    m_TimelapseInfo.m_bExtendedRangeAF = false;
                    chkExtendedAF.SetImageLock(m_TimelapseInfo.m_bExtendedRangeAF);
                }
            }

            CalculateMoveTime();
        }

        /// <summary>
        /// Channel focus and focus offset exclude each other. Turning channel focus on clears the
        /// offset flag and checkbox, and the offset button is then disabled because the offset
        /// checkbox is now unlocked. Turning it off changes nothing else, and this handler does not
        /// recalculate move time.
        /// </summary>
        private void chkChannelAF_MouseUp(object sender, MouseEventArgs e)
        {
            chkChannelAF.SetImageLock(!chkChannelAF.m_bLock);
            m_TimelapseInfo.m_bChannelFocus = chkChannelAF.m_bLock;

            if( chkChannelAF.m_bLock)
            {
                m_TimelapseInfo.m_bFocusOffset = false;
                chkAFOffset.SetImageLock(false);
                btnAFOffset.SetImageEnable(chkAFOffset.m_bLock);
            }
        }

        /// <summary>
        /// Mirrors chkChannelAF_MouseUp. Turning the offset option on clears channel focus, but it
        /// does not set the offset flag; only btnAFMemory_MouseUp sets that flag once an offset is
        /// stored.
        /// </summary>
        private void chkAFOffset_MouseUp(object sender, MouseEventArgs e)
        {
            chkAFOffset.SetImageLock(!chkAFOffset.m_bLock);

            if (chkAFOffset.m_bLock)
            {
                m_TimelapseInfo.m_bChannelFocus = false;
                chkChannelAF.SetImageLock(m_TimelapseInfo.m_bChannelFocus);
            }
            else
            {
                m_TimelapseInfo.m_bFocusOffset = false;
            }

            // When the offset option is off, the manual-set panel is hidden, AF is allowed again
            // and the offset button is unlocked. The offset button ends up enabled only while this
            // checkbox is locked.
            if (!chkAFOffset.m_bLock)
            {
                panAFManualSet.Visible = false;
                btnAF.SetImageEnable(true);

                btnAFOffset.SetImageLock(false);
            }
            btnAFOffset.SetImageEnable(chkAFOffset.m_bLock);
        }

        private void chkAllCycleAF_MouseUp(object sender, MouseEventArgs e)
        {
            chkAllCycleAF.SetImageLock(!chkAllCycleAF.m_bLock);
            m_TimelapseInfo.m_bAllCycleFocus = chkAllCycleAF.m_bLock;

            CalculateMoveTime();
        }

        /// <summary>
        /// Switches the project mode between SCAN and IMAGE according to the new scan state.
        /// </summary>
        private void chkScan_MouseUp(object sender, MouseEventArgs e)
        {
            chkScan.SetImageLock(!chkScan.m_bLock);
            m_TimelapseInfo.m_bScan = chkScan.m_bLock;

            panStitchMode.Visible = m_TimelapseInfo.m_bScan;

            if (m_TimelapseInfo.m_bScan)
            {
                m_TimelapseInfo.m_ProjectMode = Global.PROJECTMODE.SCAN;
            }
            else
            {
                m_TimelapseInfo.m_ProjectMode = Global.PROJECTMODE.IMAGE;
            }

            // Only turning scan on clears whole-well mode and enables the stitch options. It also
            // calls the z-stack, real-movie and wound calibration handlers while their flags are
            // set, then fills the scan size combos.
            if (m_TimelapseInfo.m_bScan)
            {
                btnWholeWell.SetImageLock(false);
                m_bWholeWell = false;
                panStitchOption.Enabled = true;

                if (m_TimelapseInfo.m_bZStack)
                {
                    chkZStack_MouseUp(null, null);
                }
                if (m_TimelapseInfo.m_bRealAVIRecord)
                {
                    chkRealMovie_MouseUp(null, null);
                }
                if (m_TimelapseInfo.m_bWoundCalibration)
                {
                    chkWoundCalibration_MouseUp(null, null);
                }
                ReadyForSacnSetting();
            }
            
            // Positions are recomputed from the current stage point whether scan was turned on or
            // off.
            PositionbyStagePoint(m_PreviewVesselInfo.m_VesselInfo.VesselType, m_Serial.m_StagePosition, m_PlateDefaultPoint);
            CalculateMoveTime();
        }

        /// <summary>
        /// Toggles real-time movie recording and enables its time combos and quality and speed
        /// checkboxes to match.
        /// </summary>
        private void chkRealMovie_MouseUp(object sender, MouseEventArgs e)
        {
            chkRealMovie.SetImageLock(!chkRealMovie.m_bLock);
            m_TimelapseInfo.m_bRealAVIRecord = chkRealMovie.m_bLock;

            cmbMovieMin.Enabled = m_TimelapseInfo.m_bRealAVIRecord;
            cmbMovieSec.Enabled = m_TimelapseInfo.m_bRealAVIRecord;
            chkRealMovieQuality.SetImageEnable(m_TimelapseInfo.m_bRealAVIRecord);
            chkRealMovieSpeed.SetImageEnable(m_TimelapseInfo.m_bRealAVIRecord);

            panRealMovie.Visible = m_TimelapseInfo.m_bRealAVIRecord;

            // Real-time recording keeps only the index 0 channel. An alert is shown once if any
            // fluorescence channel was selected, and then those channels are unselected and the
            // saved channel flags are copied again. Scan and z-stack are then turned off through
            // their own handlers.
            if( m_TimelapseInfo.m_bRealAVIRecord)
            {
                if (chkOptionGFP.m_bLock || chkOptionRFP.m_bLock || chkOptionDAPI.m_bLock)
                {
                    ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_RECORD_CHANNELERROR01)
                        , false, true, false, false, false, false, false, "OK", "Cancel", "Abort");
                }
                if (chkOptionGFP.m_bLock) { chkOptionGFP.SetImageLock(false); }
                if (chkOptionRFP.m_bLock) { chkOptionRFP.SetImageLock(false); }
                if (chkOptionDAPI.m_bLock) { chkOptionDAPI.SetImageLock(false); }
                for (int ind = 0; ind < 4; ind++) { m_TimelapseInfo.m_bChannelSave[ind] = m_OptionButton[ind].m_bLock; }

                if (m_TimelapseInfo.m_bScan)
                {
                    chkScan_MouseUp(null, null);
                }
                if (m_TimelapseInfo.m_bZStack)
                {
                    chkZStack_MouseUp(null, null);
                }

                // The stored record time in seconds is split into a minute index and a
                // 15-second-step index. For example, 135 s gives minute index 2 and second index
                // 15 / 15 = 1. 140 s gives the same indexes, because the remainder is truncated.
                int nRecTime = (int)m_TimelapseInfo.m_nRealAVIRecord;
                cmbMovieMin.SelectedIndex = nRecTime / 60;
                cmbMovieSec.SelectedIndex = (nRecTime % 60) / 15;

                // The capture rate is reset to the speed rate every time recording is turned on.
                // The quality and speed checkboxes are then set opposite to each other from that
                // rate.
                m_TimelapseInfo.m_nRealAVIFPS = RealMovieSpeedFPS;                      
                chkRealMovieQuality.SetImageLock(m_TimelapseInfo.m_nRealAVIFPS == RealMovieQualityFPS);
                chkRealMovieSpeed.SetImageLock(!(m_TimelapseInfo.m_nRealAVIFPS == RealMovieQualityFPS));

                m_TimelapseInfo.m_nRealResizeImage = (m_TimelapseInfo.m_nRealAVIFPS == 1) ? 1 : 2;

                // Only the button matching the stored encoding rate is locked and disabled, so it
                // cannot be clicked again. A rate other than 1, 5, 10, 15 or 20 leaves all five
                // buttons unlocked.
                btnFrameRate1.SetImageLock(m_TimelapseInfo.m_nEncodingFPS == 1);
                btnFrameRate1.Enabled = !(m_TimelapseInfo.m_nEncodingFPS == 1); 
                btnFrameRate2.SetImageLock(m_TimelapseInfo.m_nEncodingFPS == 5);
                btnFrameRate2.Enabled = !(m_TimelapseInfo.m_nEncodingFPS == 5); 
                btnFrameRate3.SetImageLock(m_TimelapseInfo.m_nEncodingFPS == 10);
                btnFrameRate3.Enabled = !(m_TimelapseInfo.m_nEncodingFPS == 10); 
                btnFrameRate4.SetImageLock(m_TimelapseInfo.m_nEncodingFPS == 15);
                btnFrameRate4.Enabled = !(m_TimelapseInfo.m_nEncodingFPS == 15); 
                btnFrameRate5.SetImageLock(m_TimelapseInfo.m_nEncodingFPS == 20);
                btnFrameRate5.Enabled = !(m_TimelapseInfo.m_nEncodingFPS == 20); 

                // Play time is record seconds times capture rate divided by encoding rate. For
                // example, 120 s captured at 2 fps and encoded at 10 fps plays for 24 s.
                int nPlayTime = (int)((float)(m_TimelapseInfo.m_nRealAVIRecord * m_TimelapseInfo.m_nRealAVIFPS) / (float)m_TimelapseInfo.m_nEncodingFPS);
                txtRealMoviePlayTime.Text = ClassFunctions.TimeToString(nPlayTime);
            }
            CalculateMoveTime(); 
        }

        /// <summary>
        /// Quality and speed act as a pair: the speed checkbox is always set to the opposite of
        /// quality. The capture rate and resize factor then follow the quality lock, and play time
        /// is recomputed as in chkRealMovie_MouseUp.
        /// </summary>
        private void chkRealMovieQuality_MouseUp(object sender, MouseEventArgs e)
        {
            chkRealMovieQuality.SetImageLock(!chkRealMovieQuality.m_bLock);
            chkRealMovieSpeed.SetImageLock(!chkRealMovieQuality.m_bLock);

            m_TimelapseInfo.m_nRealAVIFPS = (chkRealMovieQuality.m_bLock) ? RealMovieQualityFPS : RealMovieSpeedFPS;
            
            m_TimelapseInfo.m_nRealResizeImage = (chkRealMovieQuality.m_bLock) ? 1 : 2;

            int nPlayTime = (int)((float)(m_TimelapseInfo.m_nRealAVIRecord * m_TimelapseInfo.m_nRealAVIFPS) / (float)m_TimelapseInfo.m_nEncodingFPS);
            txtRealMoviePlayTime.Text = ClassFunctions.TimeToString(nPlayTime);
        }

        /// <summary>
        /// Same as the quality handler but driven from the speed checkbox. The rate and resize
        /// factor are still read from the quality lock, which was just set to the opposite of
        /// speed.
        /// </summary>
        private void chkRealMovieSpeed_MouseUp(object sender, MouseEventArgs e)
        {
            chkRealMovieSpeed.SetImageLock(!chkRealMovieSpeed.m_bLock);
            chkRealMovieQuality.SetImageLock(!chkRealMovieSpeed.m_bLock);
            m_TimelapseInfo.m_nRealAVIFPS = (chkRealMovieQuality.m_bLock) ? RealMovieQualityFPS : RealMovieSpeedFPS;

            m_TimelapseInfo.m_nRealResizeImage = (chkRealMovieQuality.m_bLock) ? 1 : 2;

            int nPlayTime = (int)((float)(m_TimelapseInfo.m_nRealAVIRecord * m_TimelapseInfo.m_nRealAVIFPS) / (float)m_TimelapseInfo.m_nEncodingFPS);
            txtRealMoviePlayTime.Text = ClassFunctions.TimeToString(nPlayTime);
        }

        /// <summary>
        /// The five rate buttons behave as a radio group. Only the sender is locked and disabled,
        /// and the others are unlocked and re-enabled.
        /// </summary>
        private void btnFrameRate_MouseUp(object sender, MouseEventArgs e)
        {
            btnFrameRate1.SetImageLock(sender == btnFrameRate1);
            btnFrameRate1.Enabled = !(sender == btnFrameRate1); 
            btnFrameRate2.SetImageLock(sender == btnFrameRate2);
            btnFrameRate2.Enabled = !(sender == btnFrameRate2); 
            btnFrameRate3.SetImageLock(sender == btnFrameRate3);
            btnFrameRate3.Enabled = !(sender == btnFrameRate3); 
            btnFrameRate4.SetImageLock(sender == btnFrameRate4);
            btnFrameRate4.Enabled = !(sender == btnFrameRate4); 
            btnFrameRate5.SetImageLock(sender == btnFrameRate5);
            btnFrameRate5.Enabled = !(sender == btnFrameRate5); 

            // 10 is the fallback when none of the five buttons ended up locked, for example when
            // sender is none of them.
            m_TimelapseInfo.m_nEncodingFPS = 10;
            if( btnFrameRate1.m_bLock) 
            { 
                m_TimelapseInfo.m_nEncodingFPS = 1; 
            }
            else if (btnFrameRate2.m_bLock) 
            {
                m_TimelapseInfo.m_nEncodingFPS = 5; 
            }
            else if (btnFrameRate3.m_bLock) 
            { 
                m_TimelapseInfo.m_nEncodingFPS = 10; 
            }
            else if (btnFrameRate4.m_bLock) 
            { 
                m_TimelapseInfo.m_nEncodingFPS = 15; 
            }
            else if (btnFrameRate5.m_bLock) 
            { 
                m_TimelapseInfo.m_nEncodingFPS = 20; 
            }

            int nPlayTime = (int)((float)(m_TimelapseInfo.m_nRealAVIRecord * m_TimelapseInfo.m_nRealAVIFPS) / (float)m_TimelapseInfo.m_nEncodingFPS);
            txtRealMoviePlayTime.Text = ClassFunctions.TimeToString(nPlayTime);
        }

        /// <summary>
        /// Prepares the protocol page. It clears every user point selection, resets the well
        /// points, disables undo, and restores the scan and real-movie controls from the stored
        /// flags.
        /// </summary>
        private void ReadyForProtocolSetting()
        {
            foreach (PLATEPOINT pt in m_PlateUserSelectPoint)
            {
                pt.bSelected = false;
            }
            m_WellPointInfo.InitializePoint();
            btnPointUndo.SetImageEnable(false);
            
            panAFManualSet.Visible = false;

            chkScan.SetImageLock(m_TimelapseInfo.m_bScan);
            panStitchMode.Visible = m_TimelapseInfo.m_bScan;
            ReadyForSacnSetting();

            chkRealMovie.SetImageLock(m_TimelapseInfo.m_bRealAVIRecord);
            cmbMovieMin.Enabled = m_TimelapseInfo.m_bRealAVIRecord;
            cmbMovieSec.Enabled = m_TimelapseInfo.m_bRealAVIRecord;
            chkRealMovieQuality.SetImageEnable(m_TimelapseInfo.m_bRealAVIRecord);
            chkRealMovieSpeed.SetImageEnable(m_TimelapseInfo.m_bRealAVIRecord);

            // Total time is interval times cycle count, in seconds, as FromSeconds below uses it.
            // For example, 600 s over 12 cycles gives 7200 s.
            m_TimelapseInfo.m_TotalTime = m_TimelapseInfo.m_Interval * m_TimelapseInfo.m_Cycle;
            txtnTotal.Text = ClassFunctions.TimeToString(m_TimelapseInfo.m_TotalTime);

            // The expected finish time is the current local time plus the total time, shown as
            // month/day hour:minute.
            DateTime date = System.DateTime.Now.Add(TimeSpan.FromSeconds(m_TimelapseInfo.m_TotalTime));
            txtnTotal2.Text = string.Format("{0:00}/{1:00} {2:00}:{3:00}", date.Month, date.Day, date.Hour, date.Minute);

            txtnInterval.Text = ClassFunctions.TimeToString(m_TimelapseInfo.m_Interval);
            txtnCycle.Text = m_TimelapseInfo.m_Cycle.ToString();

            if (!panProtocolOption.Visible)
                panProtocolOption.Visible = true;
        }

        /// <summary>
        /// Raises range and depth to at least 1 so the 1-based values map to combo indexes 0 or
        /// above. A stored range of 0 becomes 1 and selects index 0. Only the button for the stored
        /// method is locked.
        /// </summary>
        private void ReadyForZStackSetting()
        {
            if (m_TimelapseInfo.m_bZStack)
            {
                if (m_TimelapseInfo.m_nZStackRange < 1) { m_TimelapseInfo.m_nZStackRange = 1; }
                if (m_TimelapseInfo.m_nZStackDepth < 1) { m_TimelapseInfo.m_nZStackDepth = 1; }
                cmbZStackRange.SelectedIndex = m_TimelapseInfo.m_nZStackRange - 1;
                cmbZStackDepth.SelectedIndex = m_TimelapseInfo.m_nZStackDepth - 1;

                btnZStackUpDown.SetImageLock(m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.UPDOWN);
                btnZStackUp.SetImageLock(m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.UP);
                btnZStackDown.SetImageLock(m_TimelapseInfo.m_nZStackMethod == Global.ZSTACK_METHOD.DOWN);
            }
        }

        /// <summary>
        /// Scan size falls back to 3 when below 1 and is capped at 99. Each size is then split into
        /// a tens combo and a ones combo, so 27 selects tens index 2 and ones index 7.
        /// </summary>
        private void ReadyForSacnSetting()
        {
            if (m_TimelapseInfo.m_bScan)
            {
                if (m_TimelapseInfo.m_nScanX < 1) { m_TimelapseInfo.m_nScanX = 3; }
                if (m_TimelapseInfo.m_nScanY < 1) { m_TimelapseInfo.m_nScanY = 3; }
                if (m_TimelapseInfo.m_nScanX > 99) { m_TimelapseInfo.m_nScanX = 99; }
                if (m_TimelapseInfo.m_nScanY > 99) { m_TimelapseInfo.m_nScanY = 99; }

                // The flag is raised only while these four combos are set from code and is cleared
                // right after.
                m_bComboBoxSelectIndexChange = true;
                cmbScanRangeX10.SelectedIndex = m_TimelapseInfo.m_nScanX / 10;
                cmbScanRangeX.SelectedIndex = m_TimelapseInfo.m_nScanX % 10;
                cmbScanRangeY10.SelectedIndex = m_TimelapseInfo.m_nScanY / 10;
                cmbScanRangeY.SelectedIndex = m_TimelapseInfo.m_nScanY % 10;
                m_bComboBoxSelectIndexChange = false;

                btnSeperateCh.SetImageLock(m_TimelapseInfo.m_bSeperateCh);
            }
        }

        /// <summary>
        /// Prepares the camera page. It clears the protocol-ready flag and user point selections,
        /// then restores channel, image format, z-stack and focus controls from the stored settings
        /// without resetting any AF sub-option.
        /// </summary>
        private void ReadyForCameraSetting()
        {
            m_bReadyForProtocolSetting = false;

            foreach (PLATEPOINT pt in m_PlateUserSelectPoint)
            {
                pt.bSelected = false;
            }
            m_WellPointInfo.InitializePoint();

            panAFManualSet.Visible = false;

            // The index 0 channel is always saved as selected. Buttons are relocked only where
            // their state differs from the saved flag.
            m_TimelapseInfo.m_bChannelSave[0] = true;
            for (int i = 0; i < 4; i++)
            {
                if (m_TimelapseInfo.m_bChannelSave[i] != m_OptionButton[i].m_bLock)
                {
                    m_OptionButton[i].SetImageLock(m_TimelapseInfo.m_bChannelSave[i]);
                }
            }
           
            // Each format button is relocked only when its lock disagrees with whether it is the
            // stored format. This leaves the stored format's button locked and the other four
            // unlocked.
            if (btnOptionJpeg.m_bLock == (m_TimelapseInfo.m_ImageFormat != Global.IMAGEFORMAT.JPEG)) 
            {
                btnOptionJpeg.SetImageLock(m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.JPEG); 
            }
            if (btnOptionTiff.m_bLock == !(m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.TIFF)) 
            {
                btnOptionTiff.SetImageLock(m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.TIFF); 
            }
            if (btnOptionTiff2.m_bLock == !(m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.SEMITIFF)) 
            {
                btnOptionTiff2.SetImageLock(m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.SEMITIFF); 
            }
            if (btnOptionBmp.m_bLock == !(m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.BMP))     
            {
                btnOptionBmp.SetImageLock(m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.BMP); 
            }
            if (btnOptionPng.m_bLock == !(m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.PNG)) 
            {
                btnOptionPng.SetImageLock(m_TimelapseInfo.m_ImageFormat == Global.IMAGEFORMAT.PNG); 
            }

            btnAF.SetImageEnable(true);
            btnAFManualSet.SetImageLock(false);

            chkZStack.SetImageLock(m_TimelapseInfo.m_bZStack);
            panZStackOption.Visible = m_TimelapseInfo.m_bZStack;
            ReadyForZStackSetting();
            
            chkManualFocus.SetImageLock(m_TimelapseInfo.m_bManualFocus);
            chkAutoFocus.SetImageLock(m_TimelapseInfo.m_bAutoFocus);
            btnAFManualSet.Visible = true;
            btnFocusInfo.Visible = true;

            btnFocusInfo.SetImageEnable(m_TimelapseInfo.m_bManualFocus);
            btnAFManualSet.SetImageEnable(m_TimelapseInfo.m_bManualFocus);

            panAFOption.Visible = m_TimelapseInfo.m_bAutoFocus;
            cmbAutoFocusInterval.Visible = m_TimelapseInfo.m_bAutoFocus;
            chkAllPositionsAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus);
            cmbAutoFocusInterval.Enabled = m_TimelapseInfo.m_bAutoFocus;
            chkExtendedAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus && m_TimelapseInfo.m_bAllPositionAF);
            chkQuickAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus && m_TimelapseInfo.m_bAllPositionAF);

            // The AF sub-controls are given the stored flags only while auto focus is on.
            // Otherwise they are just disabled and keep their previous look.
            if (m_TimelapseInfo.m_bAutoFocus)
            {
                cmbAFAllPositionInterval.Enabled = m_TimelapseInfo.m_bAllPositionAF;
                chkAllPositionsAF.SetImageLock(m_TimelapseInfo.m_bAllPositionAF);
                if (m_TimelapseInfo.m_bAllPositionAF)
                {
                    chkExtendedAF.SetImageLock(m_TimelapseInfo.m_bExtendedRangeAF);
                    chkQuickAF.SetImageLock(m_TimelapseInfo.m_bQuickModeAF);
                }
                cmbAutoFocusInterval.SelectedIndex = m_TimelapseInfo.m_nAFInterval - 1;
                if (m_TimelapseInfo.m_bAllPositionAF)
                {
                    cmbAFAllPositionInterval.SelectedIndex = m_TimelapseInfo.m_nAPInterval - 1;
                }

            }
            chkChannelAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus);
            if (m_TimelapseInfo.m_bAutoFocus) 
            { 
                chkChannelAF.SetImageLock(m_TimelapseInfo.m_bChannelFocus); 
            }
            chkAllCycleAF.SetImageEnable(m_TimelapseInfo.m_bAutoFocus);
            if (m_TimelapseInfo.m_bAutoFocus) 
            { 
                chkAllCycleAF.SetImageLock(m_TimelapseInfo.m_bAllCycleFocus); 
            }
            chkAFOffset.SetImageEnable(m_TimelapseInfo.m_bAutoFocus);
            if (m_TimelapseInfo.m_bAutoFocus) 
            { 
                chkAFOffset.SetImageLock(m_TimelapseInfo.m_bFocusOffset); 
            }

            if (m_TimelapseInfo.m_bAutoFocus) 
            { 
                btnAFOffset.SetImageEnable(m_TimelapseInfo.m_bFocusOffset); 
            }
        }

        /// <summary>
        /// Shift held alone, compared exactly against Keys.Shift, deselects every point inside the
        /// vessel, clears the selected index to -1 and shows the list caption. Any other click
        /// selects all such points and shows the clear caption. Points outside the vessel are never
        /// changed. The plate view is redrawn in both cases.
        /// </summary>
        private void btnAllWellSelect_MouseUp(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Shift)
            {
                foreach (PLATEPOINT pt in m_PlateUserSelectPoint)
                {
                    if (pt.bContain == true)
                    {
                        pt.bSelected = false;
                    }
                }
                m_bProcessKeyDown = false;
                m_nSelectedPlateIndex = -1;
                btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_LABEL_LIST);
            }
            else
            {
                foreach (PLATEPOINT pt in m_PlateUserSelectPoint)
                {
                    if (pt.bContain == true)
                    {
                        pt.bSelected = true;
                    }
                }
                btnPositionEdit.Text = GetCaption(ClassLanguagePack.KEY.CAPTION_CLEAR);
            }
            PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, m_PlateDefaultPoint, m_Serial.m_StagePosition, true, true);
        }
        #endregion
    }
}

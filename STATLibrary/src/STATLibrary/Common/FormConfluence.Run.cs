/*
 * Handles the confluence form's sliders and runs its analyses. Slider releases are routed by tag:
 * per-channel brightness and contrast changes redraw the image, while analysis parameter changes
 * mark the shown result as stale. The intensity gating slider sets the channel's stretch range,
 * redraws its graph and pushes a thresholded preview of the selected channel. The confluence
 * button picks the channel and the analysis type, then queues a ThreadPool worker. A callback
 * passed to RunAfterAnalysis sets the channel's result flag and enables saving once stored results
 * exist for the current frame. Channel slots 0 to 3 are bright, GFP, RFP and DAPI throughout.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Algorithm;
using Algorithm.Count;
using Algorithm.Confluence;
using BitmapHandler;
using STATLibrary.Control;
using Draw;
using STATLibrary.Draw;
using Information;
using MapEditor;
using STATLibrary.Message;

namespace STATLibrary.Common
{
    public partial class FormConfluence : Form
    {

        /// <summary>
        /// Sets up the cycle slider so each selection or move is routed to the cycle handlers. It
        /// is sized from the project's cycle count.
        /// </summary>
        private void InitControlSliderMovie()
        {
            SliderCycle.Tag = 0;
            SliderCycle.SubTag = 0;

            SliderCycle.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            SliderCycle.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            SliderCycle.moverColor = SoftwareInfo.DRALAREN_BLUE1;

            SliderCycle.m_tooltipFormat = "00000";

            SliderCycle.m_Delegate = new DelegateInfo
            {
                SliderSelectIndexChanged = CycleSliderSelectIndexChanged,
                SliderMoveIndexChanged = CycleSliderMoveIndexChanged
            };
            SliderCycle.m_bTooltipFileindex = true;
            // The project's cycle count goes into the slider geometry, so the slider follows
            // whatever cycle count the loaded project reports.
            SliderCycle.CalcLocation(1, 1, m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle, 1, false);

            // The selected index is zero-based and is shown one-based, so frame 0 appears as
            // "00001". The "00000" format pads to five digits but does not cut off longer numbers.
            lblCurrCycleIndex.Text = (m_nImageSelectedIndex + 1).ToString("00000");
            lblTotalCycle.Text = m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle.ToString("00000");
        }

        /// <summary>
        /// Called when a slider is released, with the tag naming which slider it was. Only cases 28
        /// and 29 use the passed value. The other cases read their own trackbar's Value, and subtag
        /// is not read. A tag that matches no case does nothing.
        /// </summary>
        public void SliderPositionMoveUP(int tag, int subtag, int value)
        {
            switch (tag)
            {
                case 28: // analysis sensitivity
                    {
                        m_ConfluenceInfo.m_Range = value;
                        lblBasicSensitivity.Text = value.ToString();
                        // The confluence handler is called only while its button is locked. In
                        // that state its locked branch disables saving and reloads the image with
                        // the new setting. Null sender and event args are fine because the handler
                        // reads neither.
                        if (btnConfluence.m_bLock) btnConfluence_MouseUp(null, null);
                        break;
                    }

                case 29:// background level
                    {
                        m_ConfluenceInfo.m_Base = value;
                        lblBasicBGLevel.Text = value.ToString();
                        if (btnConfluence.m_bLock) btnConfluence_MouseUp(null, null);
                        break;
                    }

                case 7:
                    {
                        txtBrightBrightness.Text = trbBrightBrightness1.Value.ToString();
                        // Brightness slot 0 belongs to the bright channel. The byte cast keeps
                        // only the low 8 bits, so a trackbar value of 256 would be stored as 0.
                        // Contrast is stored as a full int.
                        m_SnapImageBrightness[0] = (byte)trbBrightBrightness1.Value;
                        // LoadImage(false) redraws with the new brightness or contrast. The same
                        // pattern repeats for GFP (slot 1), RFP (slot 2) and DAPI (slot 3).
                        LoadImage(false);
                        break;
                    }

                case 11:
                    {
                        txtBrightContrast.Text = trbBrightContrast1.Value.ToString();
                        m_SnapImageContrast[0] = trbBrightContrast1.Value;
                        LoadImage(false);
                        break;
                    }

                case 8:
                    {
                        txtGFPBrightness.Text = trbGFPBrightness1.Value.ToString();
                        m_SnapImageBrightness[1] = (byte)trbGFPBrightness1.Value;
                        LoadImage(false);
                        break;
                    }

                case 12:
                    {
                        txtGFPContrast.Text = trbGFPContrast1.Value.ToString();
                        m_SnapImageContrast[1] = trbGFPContrast1.Value;
                        LoadImage(false);
                        break;
                    }

                case 9:
                    {
                        txtRFPBrightness.Text = trbRFPBrightness1.Value.ToString();
                        m_SnapImageBrightness[2] = (byte)trbRFPBrightness1.Value;
                        LoadImage(false);
                        break;
                    }

                case 13:
                    {
                        txtRFPContrast.Text = trbRFPContrast1.Value.ToString();
                        m_SnapImageContrast[2] = trbRFPContrast1.Value;
                        LoadImage(false);
                        break;
                    }

                case 10:
                    {
                        txtDAPIBrightness.Text = trbDAPIBrightness1.Value.ToString();
                        m_SnapImageBrightness[3] = (byte)trbDAPIBrightness1.Value;
                        LoadImage(false);
                        break;
                    }

                case 14:
                    {
                        txtDAPIContrast.Text = trbDAPIContrast1.Value.ToString();
                        m_SnapImageContrast[3] = trbDAPIContrast1.Value;
                        LoadImage(false);
                        break;
                    }

                case 36: // analysis sensitivity
                    {
                        // Cases 36 and 37 write the same two m_ConfluenceInfo fields as cases 28
                        // and 29, but read from the spheroid trackbars.
                        m_ConfluenceInfo.m_Range = (int)trbCircularity.Value;
                        lblCircularity.Text = trbCircularity.Value.ToString();

                        // Disabling save and unlocking the confluence button invalidates the shown
                        // result. The next button press then takes the unlocked branch and runs
                        // the analysis again, instead of only reloading.
                        btnSaveToRaw.SetImageEnable(false);
                        btnConfluence.SetImageLock(false);
                        LoadImage(false);
                        break;
                    }

                case 37:// background level
                    {
                        m_ConfluenceInfo.m_Base = (int)trbSpheroidBGLevel.Value;
                        lblSpheroidBGLevel.Text = trbSpheroidBGLevel.Value.ToString();

                        btnSaveToRaw.SetImageEnable(false);
                        btnConfluence.SetImageLock(false);
                        LoadImage(false);
                        break;
                    }

                case 38:// background level
                    {
                        // Cases 38 to 41 only store a level and invalidate the result. They do not
                        // reload the image, so the change shows only after the analysis runs
                        // again.
                        m_BG2Level = (int)trbFillholeLevel.Value;
                        lblFillholeLevel.Text = trbFillholeLevel.Value.ToString();

                        btnSaveToRaw.SetImageEnable(false);
                        btnConfluence.SetImageLock(false);
                        break;
                    }

                case 39://shirink
                    {
                        m_ShrinkLevel = (int)trbShrinkLevel.Value;
                        lblShrink.Text = trbShrinkLevel.Value.ToString();

                        btnSaveToRaw.SetImageEnable(false);
                        btnConfluence.SetImageLock(false);
                        break;
                    }

                case 40://contrast
                    {
                        m_ContrastLevel = (int)trbContrastLevel.Value;
                        lblContrast.Text = trbContrastLevel.Value.ToString();

                        btnSaveToRaw.SetImageEnable(false);
                        btnConfluence.SetImageLock(false);
                        break;
                    }

                case 41:// smooth
                    {
                        m_SmoothLevel = (int)trbSmoothLevel.Value;
                        lblSmooth.Text = trbSmoothLevel.Value.ToString();

                        btnSaveToRaw.SetImageEnable(false);
                        btnConfluence.SetImageLock(false);
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles the gating slider while it moves. The channel is chosen by lock priority: GFP
        /// first, then RFP, then DAPI, and bright if none of these is locked. MoveStart runs first,
        /// so the stretch limits read below already hold the new slider values.
        /// </summary>
        public void MovePosition(double value, int tag)
        {
            var selChannel = Information.CHANNEL.BRIGHT;
            if (btnGFP.m_bLock)
                selChannel = Information.CHANNEL.GFP;
            else if (btnRFP.m_bLock)
                selChannel = Information.CHANNEL.RFP;
            else if (btnDAPI.m_bLock)
                selChannel = Information.CHANNEL.DAPI;

            MoveStart(value, tag);
            // If another view is showing, the form switches to the image view and reloads before
            // the preview is built.
            if (m_ViewMode != VIEWMODE.IMAGE)
            {
                m_ViewMode = VIEWMODE.IMAGE;
                LoadImage(true);
            }

            if (tag == 20)
            {
                // The buffer holds 3 bytes per pixel, so a 100×50 image needs 15000 bytes. Working
                // on a copy leaves the stored channel image in m_Images untouched.
                var image = new byte[m_ImageSize.Width * 3 * m_ImageSize.Height];
                Array.Copy(m_Images[(int)selChannel], image, m_ImageSize.Width * 3 * m_ImageSize.Height);
                BitmapHandler.Handler.GetChannelSplit(ref image, m_ImageSize, selChannel, false);

                // The loop visits one offset per pixel, Width*Height in all, in the buffer as
                // GetChannelSplit left it.
                for (var j = 0; j < m_ImageSize.Height; j++)
                {
                    for (var i = 0; i < m_ImageSize.Width; i++)
                    {
                        var offset = ClassFindMaxima.CoordsToIndex(i, j, m_ImageSize.Width);

                        // Values below the minimum become 0. Values above the maximum become 0
                        // when m_bStrechMaxZero is set, or are clamped to the maximum otherwise.
                        // Values at or between the limits are kept. With limits 20 and 200: 10
                        // becomes 0, 100 stays 100, and 230 becomes 200, or 0 with max-zero set.
                        if (image[offset] < m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)selChannel])
                            image[offset] = 0;
                        else if (image[offset] > m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)selChannel])
                        {
                            if (m_FindMaxima.m_AnalysisParam.m_bStrechMaxZero[(int)selChannel])
                                image[offset] = 0;
                            else
                                image[offset] = (byte)(m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)selChannel]);
                        }
                    }
                }
                BitmapHandler.Handler.SetChannelSplit(ref image, m_ImageSize, selChannel);

                // The preview is handed over with a refresh flag set; the preview object draws it.
                m_Preview.m_PreImageSize = m_ImageSize;
                m_Preview.m_PreviewImage = image;
                m_Preview.m_bPreviewRefresh = true;
            }
            else if (tag == 21)
            {
                // Recounting needs a finished result for the channel. Without one, tag 21 changes
                // nothing.
                if (selChannel != CHANNEL.NONE && m_FindMaxima.m_AnalysisParam.m_bResult[(int)selChannel])
                {
                    CountResult(selChannel);
                    CheckInformation(selChannel, true);

                    ListResult.Update();
                }
            }
        }

        /// <summary>
        /// Applies the gating slider's range to the channel chosen by the same lock priority as
        /// MovePosition.
        /// </summary>
        public void MoveStart(double value, int tag)
        {
            var selChannel = Information.CHANNEL.BRIGHT;
            if (btnGFP.m_bLock)
                selChannel = Information.CHANNEL.GFP;
            else if (btnRFP.m_bLock)
                selChannel = Information.CHANNEL.RFP;
            else if (btnDAPI.m_bLock)
                selChannel = Information.CHANNEL.DAPI;

            if (tag == 20)
            {
                // The old graph bitmap is disposed before it is replaced, so repeated drags do not
                // pile up undisposed images.
                if (picIntensityGating.Image != null) picIntensityGating.Image.Dispose();
                // The graph gets positions measured from the slider minimum. With Min 10, VALUE1
                // 50, VALUE2 200 and Max 255, it receives 40, 190 and 245. The line is green for
                // RFP and red for the other channels.
                picIntensityGating.Image =
                    Graph.DrawGatingLineGraph(
                        (int)trbIntensityGatingLevel2.VALUE1 - (int)trbIntensityGatingLevel2.MinValue,
                        (int)trbIntensityGatingLevel2.VALUE2 - (int)trbIntensityGatingLevel2.MinValue,
                        (int)trbIntensityGatingLevel2.MaxValue - (int)trbIntensityGatingLevel2.MinValue ,
                        picIntensityGating.Size,
                        selChannel == CHANNEL.RFP ? Color.Green : Color.Red);

                // Unlike the graph, the stretch limits store the absolute slider values. These are
                // the values MovePosition thresholds against.
                m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)selChannel] = (int)trbIntensityGatingLevel2.VALUE1;
                m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)selChannel] = (int)trbIntensityGatingLevel2.VALUE2;

                txtIntensityGatingLevelMin.Text = trbIntensityGatingLevel2.VALUE1.ToString();
                txtIntensityGatingLevelMax.Text = trbIntensityGatingLevel2.VALUE2.ToString();
            }
        }

        /// <summary>
        /// Each release flips the button's lock state. The four export buttons work this way
        /// independently of each other.
        /// </summary>
        private void btnBrightExport_MouseUp(object sender, MouseEventArgs e)
        {
            btnBrightExport.SetImageLock(!btnBrightExport.m_bLock);
        }

        private void btnGFPExport_MouseUp(object sender, MouseEventArgs e)
        {
            btnGFPExport.SetImageLock(!btnGFPExport.m_bLock);
        }

        private void btnRFPExport_MouseUp(object sender, MouseEventArgs e)
        {
            btnRFPExport.SetImageLock(!btnRFPExport.m_bLock);
        }

        private void btnDAPIExport_MouseUp(object sender, MouseEventArgs e)
        {
            btnDAPIExport.SetImageLock(!btnDAPIExport.m_bLock);
        }

        /// <summary>
        /// Resets the analysis parameters of all four channel slots to the same values. Fixed
        /// defaults are mixed with the current checkbox states.
        /// </summary>
        private void SetDefaultParameter()
        {
            for (int i = 0; i <= 3; i++)
            {
                m_FindMaxima.m_AnalysisParam.m_nGatinglevel[i] = 0;
                m_FindMaxima.m_AnalysisParam.m_nMin[i] = 0;
                // The size gate opens to the size slider's full range, and the intensity stretch
                // opens to MaximumIntensityGationLevel, so nothing is gated out by default.
                m_FindMaxima.m_AnalysisParam.m_nMax[i] = (int)trbSizeGatingLevel2.MaxValue;
                // int.Parse throws on empty or non-numeric tolerance text. In that case the slots
                // before the current index have already been reset and the rest have not.
                m_FindMaxima.m_AnalysisParam.m_nTolerance[i] = int.Parse(txtTolerance.Text);
                m_FindMaxima.m_AnalysisParam.m_bInfo[i] = false;

                m_FindMaxima.m_AnalysisParam.m_bDPhase[i] = chkdphase.Checked;
                m_FindMaxima.m_AnalysisParam.m_bSegmentProcess[i] = chkSegment.Checked;
                m_FindMaxima.m_AnalysisParam.m_bUseConfluence[i] = chkUseConfluence.Checked;
                m_FindMaxima.m_AnalysisParam.m_bEqualize[i] = chkEqualize.Checked;

                m_FindMaxima.m_AnalysisParam.m_bStrechHisto[i] = true;
                m_FindMaxima.m_AnalysisParam.m_bStrechHistoAuto[i] = false;
                m_FindMaxima.m_AnalysisParam.m_bStrechMaxZero[i] = chkIntensityOverZero.Checked;
                m_FindMaxima.m_AnalysisParam.m_bConfluenceAnalysis[i] = chkstrechAuto.Checked;
                m_FindMaxima.m_AnalysisParam.m_bSizeMaxZero[i] = chkSizeOverZero.Checked;

                m_FindMaxima.m_AnalysisParam.m_bRemoveBG[i] = chkRemoveBG.Checked;
                m_FindMaxima.m_AnalysisParam.m_bEdge[i] = chkEdge.Checked;
                m_FindMaxima.m_AnalysisParam.m_bSmooth[i] = chkSmooth.Checked;

                m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[i] = 0;
                m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[i] = MaximumIntensityGationLevel;
            }
        }

        private void SetParameter()
        {
        }

        /// <summary>
        /// Enables only the brightness and contrast pair of the selected channel. If
        /// SelectedChannel returns none of the four channels, all eight trackbars are disabled.
        /// </summary>
        private void SetChannelEdit()
        {
            var mode = SelectedChannel();

            trbBrightBrightness1.bEnable = mode == CHANNEL.BRIGHT;
            trbBrightContrast1.bEnable = mode == CHANNEL.BRIGHT;
            
            trbGFPBrightness1.bEnable = mode == CHANNEL.GFP;
            trbGFPContrast1.bEnable = mode == CHANNEL.GFP;
            
            trbRFPBrightness1.bEnable = mode == CHANNEL.RFP;
            trbRFPContrast1.bEnable = mode == CHANNEL.RFP;
            
            trbDAPIBrightness1.bEnable = mode == CHANNEL.DAPI;
            trbDAPIContrast1.bEnable = mode == CHANNEL.DAPI;
        }

        /// <summary>
        /// Works as a toggle-like button. When already locked, it only reloads the image. Otherwise
        /// it locks itself and starts the analysis that matches m_analysis. Both paths then hide
        /// the export panel and unlock the start button.
        /// </summary>
        private void btnConfluence_MouseUp(object sender, MouseEventArgs e)
        {
            btnSaveToRaw.SetImageEnable(false);

            // The lock is not cleared in this branch, so the button stays locked. Slider cases 36
            // to 41 clear it to force a rerun.
            if (btnConfluence.m_bLock)
            {
                LoadImage(false);
            }
            else
            {
                if (m_ViewMode != VIEWMODE.IMAGE)
                {
                    m_ViewMode = VIEWMODE.IMAGE;
                    // The time slider panel is shown again together with the image view.
                    panelTimeSlide.Visible = true;
                    LoadImage(true);
                }

                btnConfluence.SetImageLock(true);

                // The quick checkbox and the current divide setting are compared. When they
                // disagree, the divide is reset and all four results are marked stale. For
                // example, checking Quick while the divide is 1 sets it to DIVIDE and forces a new
                // analysis.
                if (chkQuick.Checked != (m_FindMaxima.m_AnalysisParam.m_nDivide == DIVIDE))
                {
                    m_FindMaxima.SetImageDivide(chkQuick.Checked ? DIVIDE : 1);
                    m_FindMaxima.m_AnalysisParam.m_bNew = true;
                    m_FindMaxima.m_AnalysisParam.m_bResult = new bool[] { false, false, false, false };
                }

                // Channel flags follow the lock state of the four channel buttons, in slot order.
                // The selection below uses the same GFP, RFP, DAPI priority as the slider
                // handlers.
                m_FindMaxima.m_AnalysisParam.m_bChannel = new[] { btnBright.m_bLock, btnGFP.m_bLock, btnRFP.m_bLock, btnDAPI.m_bLock };
                var selChannel = Information.CHANNEL.BRIGHT;
                if (m_FindMaxima.m_AnalysisParam.m_bChannel[(int)CHANNEL.GFP])
                    selChannel = Information.CHANNEL.GFP;
                else if (m_FindMaxima.m_AnalysisParam.m_bChannel[(int)CHANNEL.RFP])
                    selChannel = Information.CHANNEL.RFP;
                else if (m_FindMaxima.m_AnalysisParam.m_bChannel[(int)CHANNEL.DAPI])
                    selChannel = Information.CHANNEL.DAPI;

                // A locked bright channel always forces m_bNew, even when the divide did not
                // change.
                if (m_FindMaxima.m_AnalysisParam.m_bChannel[(int)CHANNEL.BRIGHT])
                    m_FindMaxima.m_AnalysisParam.m_bNew = true;
                m_FindMaxima.m_AnalysisParam.m_bIndex = false;

                SetParameter();

                // Growth curve and wound healing share the basic run. An analysis type not listed
                // here queues no work, but the button still locks and the shared tail below still
                // runs.
                if (m_analysis == AnalysisType.Growth_Curve)
                {
                    RunAnalysisBasic(selChannel);
                }
                else if (m_analysis == AnalysisType.Wound_Healing)
                {
                    RunAnalysisBasic(selChannel);
                }
                else if (m_analysis == AnalysisType.Scratch)
                {
                    RunAnalysisScratch(selChannel);
                }
                else if (m_analysis == AnalysisType.Single_Spheroid)
                {
                    RunAnalysisSpheroid(selChannel);
                }
            }

            panDataExport.Visible = false;

            btnStartAnalysis.SetImageLock(false);
            m_bConfluenceAreaSetting = false;
        }

        /// <summary>
        /// Queues the confluence worker. Scanned projects get the selected channel; other projects
        /// get the image resolution and three flags. The progress message and crop reset follow at
        /// once on the UI thread.
        /// </summary>
        private void RunAnalysisBasic(CHANNEL selChannel)
        {
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                ThreadPool.QueueUserWorkItem(ScanImageProcessingForConfluence, new object[] { selChannel, true });
            else
                ThreadPool.QueueUserWorkItem(ImageProcessingForConfluence, new object[] { m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, true, false, false });

            // The progress message is shown after queueing, so the worker may already be running
            // when it appears.
            m_MessageClass.ShowProgressMessage("Calculating...", false, false, false, true, 1, 1);

            chkImageCrop.Checked = false;
            m_bConfluenceAreaSetting = false;
            DisableCropAreaControl();
            // The result flag is set once the worker has finished.
            RunAfterAnalysis(() => m_FindMaxima.m_AnalysisParam.m_bResult[(int)selChannel] = true);
        }

        /// <summary>
        /// Queues the scratch worker. Scanned projects pass only the channel. Other projects get a
        /// ConfluenceParam that names, for each channel, the current frame, the first frame and the
        /// mask folder.
        /// </summary>
        private void RunAnalysisScratch(CHANNEL selChannel)
        {
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                ThreadPool.QueueUserWorkItem(ScanImageProcessingForScratch, new object[] { selChannel, true });
            else
            {
                var param = new ConfluenceParam();
                param.imgSize = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution;
                param.bSaveFile = false;
                param.bShowResult = true;
                param.bHideProgress = true;
                // Elapsed time is the interval multiplied by the selected frame index, so frame
                // 0 gives 0.
                param.elapsedTime = m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * m_nImageSelectedIndex;
                param.bScan = false;
                param.bChannel = m_FindMaxima.m_AnalysisParam.m_bChannel;
                // Mask cycle and first-frame mode are on only when frame 0 is selected, since
                // frame 0 is itself the initial image.
                param.mskCycle = (m_nImageSelectedIndex == 0);
                param.bFirst = (m_nImageSelectedIndex == 0);

                // The base path is the project folder, then the selected well, then "POINT" with
                // the point's move index padded to five digits.
                string selPath = m_DrawComponentInfo.projectManager.getProjectPath() + "\\" + string.Format("{0}", m_DrawComponentInfo.GetCurrentSeletedWellString()) + "\\POINT " + this.m_DrawComponentInfo.projectManager.PlatePointList[m_DrawComponentInfo.SelectedPointIndex()].MoveIndex.ToString("00000");

                for (int j = 0; j < 4; j++)
                {
                    // Slot 0, bright, is always filled. The other channels get paths only when
                    // their flag is set. The path names assume the slot numbers match the CHANNEL
                    // values.
                    if (j != 0 && m_FindMaxima.m_AnalysisParam.m_bChannel[j] == false) continue;

                    var chPath = selPath + "\\BRIGHT";
                    if (j == (int)CHANNEL.GFP)
                        chPath = selPath + "\\GFP";
                    else if (j == (int)CHANNEL.RFP)
                        chPath = selPath + "\\RFP";
                    else if (j == (int)CHANNEL.DAPI)
                        chPath = selPath + "\\DAPI";

                    // current image
                    param.imgPath[j] = chPath + "\\" + m_nImageSelectedIndex.ToString("00000");

                    // Initial image
                    param.woundPath[j] = chPath + "\\" + 0.ToString("00000");

                    // Mask path
                    param.mskPath[j] = chPath + "\\";
                }
                param.bCalibration = true;
                // The whole ConfluenceParam is passed as the work item state.
                ThreadPool.QueueUserWorkItem(WoundAnalysisProcess, param);
            }

            // This tail runs for both scanned and unscanned projects.
            m_MessageClass.ShowProgressMessage("Calculating...", false, false, false, true, 1, 1);

            chkImageCrop.Checked = false;
            m_bConfluenceAreaSetting = false;
            DisableCropAreaControl();
            // After the result flag is set, the callback checks the stored scratch results for
            // this well and point.
            RunAfterAnalysis(() => { m_FindMaxima.m_AnalysisParam.m_bResult[(int)selChannel] = true;

            // The stored results are read once the worker has finished.
            var map3 = LoadAnalysisScratch();
            if (map3 != null)
            {
                // The lookup key is the well string followed directly by the five-digit move
                // index, the same pair used to build the image path.
                var key2 = m_DrawComponentInfo.GetCurrentSeletedWellString() + m_DrawComponentInfo.projectManager.PlatePointList[m_DrawComponentInfo.SelectedPointIndex()].MoveIndex.ToString("00000");
                if (map3.ContainsKey(key2))
                {
                    var result3 = map3[key2];
                    if ((result3.m_DataValues != null) && result3.m_DataValues.ContainsKey(PlateMap.WOUND_CONFLUENCE))
                    {
                        var dictionary3 = result3.m_DataValues[PlateMap.WOUND_CONFLUENCE];
                        // Saving is enabled only when wound-confluence series 0 has an entry for
                        // the selected frame. Frame 3, for example, needs a Count of at least 4.
                        if ((dictionary3 != null) && dictionary3.ContainsKey(0) && (dictionary3[0].Count > m_nImageSelectedIndex))
                            btnSaveToRaw.SetImageEnable(true);
                    }
                }
            } });
        }

        /// <summary>
        /// Queues the spheroid worker with the image resolution whether or not the project is
        /// scanned.
        /// </summary>
        private void RunAnalysisSpheroid(CHANNEL selChannel)
        {
            ThreadPool.QueueUserWorkItem(SpheroidAnalysisProcess, new object[] { m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, true, false, false });
            m_MessageClass.ShowProgressMessage("Calculating...", false, false, false, true, 1, 1);

            chkImageCrop.Checked = false;
            m_bConfluenceAreaSetting = false;
            DisableCropAreaControl();
            RunAfterAnalysis(() => { m_FindMaxima.m_AnalysisParam.m_bResult[(int)selChannel] = true;

            var map3 = LoadAnalysisSpheroid();
            if (map3 != null)
            {
                var key2 = m_DrawComponentInfo.GetCurrentSeletedWellString() + m_DrawComponentInfo.projectManager.PlatePointList[m_DrawComponentInfo.SelectedPointIndex()].MoveIndex.ToString("00000");

                if (map3.ContainsKey(key2))
                {
                    var result3 = map3[key2];
                    // Every key in m_Values is checked. Saving is enabled if any one of them has
                    // series 0 reaching the selected frame. Several matches simply enable it
                    // again.
                    foreach (var pair in m_FindMaxima.m_AnalysisParam.m_Values)
                        if (result3.m_DataValues.ContainsKey(pair.Key))
                        {
                            var dictionary3 = result3.m_DataValues[pair.Key];
                            if ((dictionary3 != null) && (dictionary3.ContainsKey(0) == true) && (dictionary3[0].Count > m_nImageSelectedIndex))
                                btnSaveToRaw.SetImageEnable(true);
                        }
                }
            } });
        }

        /// <summary>
        /// Sends result data to the handler for the active analysis type. Growth curve and wound
        /// healing share the basic handler, and other types do nothing. The single object parameter
        /// matches the WaitCallback signature used for ThreadPool work items.
        /// </summary>
        private void AnalysisDataProcess(object objects)
        {
            if (m_analysis == AnalysisType.Growth_Curve)
            {
                AnalysisDataProcessBasic(objects);
            }
            else if (m_analysis == AnalysisType.Wound_Healing)
            {
                AnalysisDataProcessBasic(objects);
            }
            else if (m_analysis == AnalysisType.Scratch)
            {
                AnalysisDataProcessScratch(objects);
            }
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                AnalysisDataProcessSpheroid(objects);
            }
        }
    }
}

/*
 * Handles the option panel of the confluence form: per-channel intensity gating, the crop
 * rectangle, the scale bar, clearing the result list, and writing current results back into stored
 * raw data for scratch and single-spheroid analyses. Most handlers first find the active channel
 * from whichever channel button is locked. They then read or write the per-channel arrays in
 * m_FindMaxima.m_AnalysisParam, indexed by (int)CHANNEL. The preview is not drawn here: handlers
 * set m_Preview fields and raise m_bPreviewRefresh so it redraws. Save-to-raw loads the stored
 * result dictionary, merges current values for the selected image index, writes a binary mask per
 * enabled channel, saves the dictionary and raises a reload delegate.
 */
using Control = STATLibrary.Control;

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using Information;
using STATLibrary.Message;
namespace STATLibrary.Common
{
    public partial class FormConfluence : Form
    {
        /// <summary>
        /// Applies the typed min/max to the selected channel's histogram stretch range, then
        /// redraws the histogram and the gating lines. Max is clamped to
        /// 0..MaximumIntensityGationLevel. When min is not below max, min becomes max - 5, and min
        /// is then raised to 0 if negative. For example, min 200 and max 150 give 145..150, and min
        /// 10 with max 3 gives 0..3.
        /// </summary>
        void btnApplyMaximum2_MouseUp(object sender, MouseEventArgs e)
        {
            // The histogram is built from m_Images, so the view is moved to image mode and
            // reloaded first; the export panel is hidden and the time slider shown.
            if (m_ViewMode != VIEWMODE.IMAGE)
            {
                m_ViewMode = VIEWMODE.IMAGE;
                LoadImage(true);
                panDataExport.Visible = false;
                panelTimeSlide.Visible = (m_ViewMode == VIEWMODE.IMAGE);
            }

            // The channel sets the histogram fill color; CHANNEL.NONE returns before any text or
            // parameter is touched.
            Color color = Color.Black;
            CHANNEL ch = SelectedChannel();
            if (ch == CHANNEL.BRIGHT)
                color = Color.Black;
            else if (ch == CHANNEL.GFP) 
                color = Color.Green;
            else if (ch == CHANNEL.RFP) 
                color = Color.Red;
            else if (ch == CHANNEL.DAPI) 
                color = Color.Blue;

            else
                return;

            // These starting values matter only on the failure branch below, since TryParse
            // overwrites its out argument with 0 when it fails.
            int nMin = (int)this.trbIntensityGatingLevel2.MinValue;
            int nMax = (int)this.trbIntensityGatingLevel2.MaxValue;

            if (int.TryParse(this.txtIntensityGatingLevelMin.Text, out nMin) && int.TryParse(this.txtIntensityGatingLevelMax.Text, out nMax))
            {
                // Clamping runs in this order so the min adjustment always sees a valid max.
                if (nMax > MaximumIntensityGationLevel)
                    nMax = MaximumIntensityGationLevel;

                if (nMax < 0)
                    nMax = 0;

                if (nMin >= nMax)
                    nMin = nMax - 5;

                if (nMin < 0)
                    nMin = 0;

                // The stretch range is stored before the image check, so it is kept even when the
                // channel has no image and nothing is redrawn.
                this.m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch] = nMin;
                this.m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch] = nMax;

                if (this.m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch] > MaximumIntensityGationLevel)
                    this.m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch] = MaximumIntensityGationLevel;

                byte[] buffer = m_Images[(int)ch];

                if (buffer == null)
                    return;

                double[] dHistoValue = null;
                // One graph entry per level of the inclusive range: min 10 and max 200 give 191
                // entries.
                Draw.Graph.GatingGraphValue[] values = new Draw.Graph.GatingGraphValue[m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch] - m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch] + 1];


                int nWidth = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width;
                int nHeight = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height;
                // The width and height come from the project's image resolution, and
                // GetChannelSplit receives the buffer by reference before the histogram is taken.
                BitmapHandler.Handler.GetChannelSplit(ref buffer, new Size(nWidth, nHeight), ch, false);
                BitmapHandler.Handler.GetHisto(buffer, nWidth, nHeight, out dHistoValue);


                for (int i = 0; i < values.Length; i++)
                {
                    // Entries are offset by the stretch min, so values[0] is the histogram count
                    // at the min level; with min 10, values[0] takes dHistoValue[10].
                    values[i].dValue = dHistoValue[i + m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch]];
                    values[i].bPositive = true;
                }


                // Both trackbar handles are placed at the ends of the new range, so VALUE1 and
                // VALUE2 below equal min and max.
                this.trbIntensityGatingLevel2.CalcLocation(m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch], m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch],
                    m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch], m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch], 1, this.trbIntensityGatingLevel2.TAG);
                this.picIntensityGating.BackgroundImage = (Image)Draw.Graph.DrawGatingGraph(values, m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch], this.picIntensityGating.Size, Color.White, color, IntensityGatingX, IntensityGatingY);

                // The previous overlay bitmap is disposed before a new one is assigned, so each
                // redraw does not leave an image undisposed.
                if (this.picIntensityGating.Image != null)
                    this.picIntensityGating.Image.Dispose();
                this.picIntensityGating.Image = null;
                // Line positions are relative to the range start, and the upper one gets +1 to
                // cover the inclusive end. The line is green for RFP and red otherwise, so it
                // stands out from the red RFP fill.
                this.picIntensityGating.Image = (Image)Draw.Graph.DrawGatingLineGraph((int)trbIntensityGatingLevel2.VALUE1 - m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch],
                    (int)trbIntensityGatingLevel2.VALUE2 - m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch] + 1,
                    values.Length, this.picIntensityGating.Size, ch == CHANNEL.RFP ? Color.Green : Color.Red);
            }
            else
            {
                // Reached when a text fails to parse. Because && skips the second parse, a bad min
                // text shows the trackbar MaxValue here, while a bad max text alone shows 0.
                txtIntensityGatingLevelMax.Text = nMax.ToString();
            }

            this.panel8.Refresh();
        }

        /// <summary>
        /// Resets gating for the selected channel to 0..255 through the apply handler, which then
        /// clamps 255 to MaximumIntensityGationLevel. It then builds a clipped preview of that
        /// channel from the stored image.
        /// </summary>
        void btnApplyReset2_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ViewMode != VIEWMODE.IMAGE)
            {
                m_ViewMode = VIEWMODE.IMAGE;
                LoadImage(true);
                panDataExport.Visible = false;
                panelTimeSlide.Visible = (m_ViewMode == VIEWMODE.IMAGE);
            }

            CHANNEL ch = SelectedChannel();

            // With no locked channel button, the texts are left unchanged.
            if (ch == CHANNEL.NONE)
                return;

            this.txtIntensityGatingLevelMin.Text = "0";
            this.txtIntensityGatingLevelMax.Text = "255";

            // The apply handler does not read its sender or event arguments, so nulls are passed.
            // It stores the stretch range that the clipping loop below reads.
            this.btnApplyMaximum2_MouseUp(null, null);

            if (m_Images[(int)ch] == null)
                return;

            // A fresh copy at 3 bytes per pixel keeps the stored channel image from being changed
            // by the split and the clipping.
            byte[] buffer = new byte[m_ImageSize.Width * 3 * m_ImageSize.Height];

            Array.Copy(m_Images[(int)ch], buffer, m_ImageSize.Width * 3 * m_ImageSize.Height);
            BitmapHandler.Handler.GetChannelSplit(ref buffer, m_ImageSize, ch, false);

            // Pixels below the stretch min become 0. Pixels above the max become 0 when
            // m_bStrechMaxZero is set for the channel, and otherwise become the max. With range
            // 20..200: 10 becomes 0, 120 stays 120, and 230 becomes 200 (or 0).
            for (int height = 0; height < m_ImageSize.Height; height++)
            {
                for (int width = 0; width < m_ImageSize.Width; width++)
                {
                    int offset = Algorithm.Count.ClassFindMaxima.CoordsToIndex(width, height, m_ImageSize.Width);
                    if (buffer[offset] < m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch])
                        buffer[offset] = 0;
                    else if (buffer[offset] > m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch])
                    {
                        if (this.m_FindMaxima.m_AnalysisParam.m_bStrechMaxZero[(int)ch])
                            buffer[offset] = 0;
                        else
                            buffer[offset] = (byte)m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch];
                    }
                }
            }

            // The clipped channel is written back into the buffer layout before the buffer is
            // handed to the preview.
            BitmapHandler.Handler.SetChannelSplit(ref buffer, m_ImageSize, ch);

            // The size and image are set before the refresh flag, so the preview reads the new
            // data when it redraws.
            m_Preview.m_PreImageSize = m_ImageSize;
            m_Preview.m_PreviewImage = buffer;
            m_Preview.m_bPreviewRefresh = true;

        }


        /// <summary>
        /// Checks the buttons in the order Bright, GFP, RFP, DAPI and returns the first one that is
        /// locked. If several are locked the earliest wins, and if none is locked the result is
        /// NONE.
        /// </summary>
        private CHANNEL SelectedChannel()
        {
            CHANNEL ch = CHANNEL.BRIGHT;

            if ((btnBright as Control.ControlButton).m_bLock)
                ch = CHANNEL.BRIGHT;
            else if ((btnGFP as Control.ControlButton).m_bLock)
                ch = CHANNEL.GFP;
            else if ((btnRFP as Control.ControlButton).m_bLock)
                ch = CHANNEL.RFP;
            else if ((btnDAPI as Control.ControlButton).m_bLock)
                ch = CHANNEL.DAPI;
            else
                ch = CHANNEL.NONE;

            return ch;
        }

        /// <summary>
        /// Turning crop on moves the view to image mode and reloads. If the view is already in
        /// image mode and the confluence button is locked, that button's handler runs instead.
        /// Either way, snap info is set and the draggable crop rectangle is shown. Turning crop off
        /// removes the rectangle.
        /// </summary>
        void chkImageCrop_MouseUp(object sender, MouseEventArgs e)
        {
            m_bConfluenceAreaSetting = chkImageCrop.Checked;

            if (m_bConfluenceAreaSetting)
            {
                if (m_ViewMode != VIEWMODE.IMAGE)
                {
                    m_ViewMode = VIEWMODE.IMAGE;
                    LoadImage(true);
                }
                else
                {
                    if (btnConfluence.m_bLock)
                        this.btnConfluence_MouseUp(null, null);
                }

                m_bConfluenceAreaSetting = true;
                this.m_Preview.SetSnapInfo(1);
                m_Preview.m_bPreviewRefresh = true;

                VisibleCropAreaControl();
            }
            else
            {
                DisableCropAreaControl();
            }

            // Writes the flag back so the checkbox and m_bConfluenceAreaSetting agree after the
            // handler.
            chkImageCrop.Checked = m_bConfluenceAreaSetting;
        }

        /// <summary>
        /// Switches between automatic and manual stretching for the selected channel. In auto mode,
        /// or always for Bright, the gating controls are disabled and an all-zero histogram is
        /// drawn on gray. In manual mode they are enabled, and the histogram and gating lines are
        /// drawn for the stored stretch range.
        /// </summary>
        private void chkstrechAuto_CheckedChanged(object sender, EventArgs e)
        {
            Color color = Color.Black;
            CHANNEL ch = SelectedChannel();
            if (ch == CHANNEL.BRIGHT)
                color = Color.Black;
            else if (ch == CHANNEL.GFP) 
                color = Color.Green;
            else if (ch == CHANNEL.RFP)
                color = Color.Red;
            else if (ch == CHANNEL.DAPI)
                color = Color.Blue;
            else
                return;

            // If the confluence button is locked, its handler runs before the controls change.
            if (this.btnConfluence.m_bLock)
                btnConfluence_MouseUp(null, null);

            if (chkstrechAuto.Checked || ch == CHANNEL.BRIGHT)
            {
                this.btnApplyReset2.SetImageEnable(false);
                this.btnApplyMaximum2.SetImageEnable(false);
                this.panel9.Enabled = false;

                this.chkIntensityOverZero.Enabled = false;
                this.btnApplyReset2.SetImageEnable(false);
                // A default-initialized array draws an empty graph with one entry per level up to
                // MaximumIntensityGationLevel.
                Draw.Graph.GatingGraphValue[] values = new Draw.Graph.GatingGraphValue[MaximumIntensityGationLevel];
                this.picIntensityGating.BackgroundImage = (Image)Draw.Graph.DrawGatingGraph(values, 0, this.picIntensityGating.Size,
                    SoftwareInfo.DRALAREN_GRAY2, color, IntensityGatingX, IntensityGatingY);
            }
            else
            {
                this.btnApplyReset2.SetImageEnable(true);
                this.btnApplyMaximum2.SetImageEnable(true);
                this.panel9.Enabled = true;

                this.chkIntensityOverZero.Enabled = true;
                this.btnApplyReset2.SetImageEnable(true);

                byte[] buffer = m_Images[(int)ch];

                // With no image for the channel, this returns before the checkbox state is stored
                // at the end of the handler.
                if (buffer == null)
                    return;

                int nWidth = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width;
                int nHeight = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height;
                // This array is replaced by GetHisto's out argument.
                double[] dHistoValue = new double[MaximumIntensityGationLevel];

                BitmapHandler.Handler.GetChannelSplit(ref buffer, new Size(nWidth, nHeight), ch, false);
                BitmapHandler.Handler.GetHisto(buffer, nWidth, nHeight, out dHistoValue);

                Draw.Graph.GatingGraphValue[] values = new Draw.Graph.GatingGraphValue[m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch] - m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch] + 1];

                this.trbIntensityGatingLevel2.CalcLocation(m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch], m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch],
                                                           m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch], m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)ch], 1, this.trbIntensityGatingLevel2.TAG);

                // The texts show the trackbar values just set by CalcLocation, which are the
                // stored stretch min and max.
                txtIntensityGatingLevelMin.Text = this.trbIntensityGatingLevel2.VALUE1.ToString();
                txtIntensityGatingLevelMax.Text = this.trbIntensityGatingLevel2.VALUE2.ToString();


                for (int i = 0; i < values.Length; i++)
                {
                    values[i].dValue = dHistoValue[i + m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch]];
                    values[i].bPositive = true;
                }
                this.picIntensityGating.BackgroundImage = (Image)Draw.Graph.DrawGatingGraph(values, m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch], this.picIntensityGating.Size, Color.White, color, IntensityGatingX, IntensityGatingY);
                if (this.picIntensityGating.Image != null)
                    this.picIntensityGating.Image.Dispose();
                this.picIntensityGating.Image = null;
                this.picIntensityGating.Image = (Image)Draw.Graph.DrawGatingLineGraph((int)trbIntensityGatingLevel2.VALUE1 - m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch],
                    (int)trbIntensityGatingLevel2.VALUE2 - m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)ch] + 1,
                    values.Length, this.picIntensityGating.Size, ch == CHANNEL.RFP ? Color.Green : Color.Red);
                this.picIntensityGating.Update();
            }
            // Stored for Bright as well, even though Bright always takes the disabled-controls
            // branch.
            m_FindMaxima.m_AnalysisParam.m_bConfluenceAnalysis[(int)ch] = chkstrechAuto.Checked;
        }

        /// <summary>
        /// Stores whether confluence is used for the selected channel. If the confluence button is
        /// locked, its handler runs again so the change takes effect at once.
        /// </summary>
        private void chkUseConfluence_CheckedChanged(object sender, EventArgs e)
        {
            CHANNEL ch = SelectedChannel();

            if (ch == CHANNEL.NONE)
                return;

            m_FindMaxima.m_AnalysisParam.m_bUseConfluence[(int)ch] = chkUseConfluence.Checked;
            if (this.btnConfluence.m_bLock)
                this.btnConfluence_MouseUp(null, null);
        }

        /// <summary>
        /// On first use, the crop rectangle is 340x340 and centered in the preview view; a 1000x800
        /// view gives (330, 230, 340, 340). Afterwards, the last saved rectangle is reused.
        /// </summary>
        void VisibleCropAreaControl()
        {
            if (m_lastLocation == Rectangle.Empty)
            {
                m_lastLocation = new Rectangle(
                    this.m_Preview.m_ViewSize.Width / 2 - 170,
                    this.m_Preview.m_ViewSize.Height / 2 - 170,
                    340, 340);
            }
            this.m_MoveRect = new Draw.DragMoveRect(m_lastLocation, false);
            this.m_MoveRect.SetPictureBox(this.picView);
        }

        /// <summary>
        /// Saves the rectangle position so the next VisibleCropAreaControl restores it, detaches it
        /// from the picture box and asks for a redraw. If no rectangle exists, it does nothing.
        /// </summary>
        void DisableCropAreaControl()
        {
            if (this.m_MoveRect != null)
            {
                m_lastLocation = this.m_MoveRect.m_AreaRectangle;
                this.m_MoveRect.DisablePictureBox();
                this.m_MoveRect = null;

                this.m_Preview.m_bPreviewRefresh = true;
            }
        }

        private void FormConfluence2_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stored results are cleared only for a selected channel that has a result list, but the
        /// grid rows are always cleared.
        /// </summary>
        private void btnListClear_MouseUp(object sender, MouseEventArgs e)
        {
            CHANNEL ch = SelectedChannel();

            if(ch != CHANNEL.NONE && this.m_Results != null && this.m_Results[(int)ch] != null)
                this.m_Results[(int)ch].Clear();

            this.ListResult.Rows.Clear();
            this.ListResult.Refresh();
        }

        /// <summary>
        /// One handler serves both scale-bar checkboxes. It acts only for the box that raised the
        /// event and only when that box is checked, so an unchecking event does nothing.
        /// </summary>
        private void chkScaleBarON_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.Equals(chkScaleBarON) && chkScaleBarON.Checked)
            {
                // on
                m_bScaleBar = true;
                m_Preview.m_bPreviewRefresh = true;
            }
            else if (sender.Equals(chkScaleBarOFF) && chkScaleBarOFF.Checked)
            {
                m_bScaleBar = false;
                m_Preview.m_bPreviewRefresh = true;
            }
        }

        /// <summary>
        /// Both the back and fore colors are set to the chosen color, so the button shows as a
        /// plain swatch. Cancelling the dialog leaves the color unchanged.
        /// </summary>
        private void btnScaleBar_MouseUp(object sender, MouseEventArgs e)
        {
            colordialog.AllowFullOpen = true;
            colordialog.AnyColor = true;
            colordialog.FullOpen = true;
            if (colordialog.ShowDialog(this) == DialogResult.OK)
            {
                ((Button)sender).BackColor = this.colordialog.Color;
                ((Button)sender).ForeColor = this.colordialog.Color;

                this.m_Preview.m_ScaleColor = this.colordialog.Color;
                m_Preview.m_bPreviewRefresh = true;
            }
        }

        /// <summary>
        /// Only scratch and single-spheroid analyses save anything; Growth_Curve, Wound_Healing and
        /// other types do nothing.
        /// </summary>
        private void btnSaveToRaw_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_analysis == AnalysisType.Growth_Curve)
            {

            }
            else if (m_analysis == AnalysisType.Wound_Healing)
            {

            }
            else if (m_analysis == AnalysisType.Scratch)
            {
                SaveToRawScratch();
            }
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                SaveToRawSpheroid();
            }
        }

        /// <summary>
        /// Updates the stored scratch result for the selected well and point. The key is the well
        /// string followed by the five-digit move index, so a well string W and move index 7 give
        /// W00007. The folder is &lt;project&gt;\W\POINT 00007. Nothing is saved unless the key
        /// already exists and the user confirms.
        /// </summary>
        private void SaveToRawScratch()
        {
            Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2> dics = LoadAnalysisScratch();
            if (dics != null)
            {
                string strKey = 
                    m_DrawComponentInfo.GetCurrentSeletedWellString() +
                    m_DrawComponentInfo.projectManager.PlatePointList[m_DrawComponentInfo.SelectedPointIndex()].MoveIndex.ToString("00000");

                string path = m_DrawComponentInfo.projectManager.getProjectPath() +
                    string.Format("\\{0}", m_DrawComponentInfo.GetCurrentSeletedWellString())
                    + "\\POINT " + m_DrawComponentInfo.projectManager.PlatePointList[m_DrawComponentInfo.SelectedPointIndex()].MoveIndex.ToString("00000");

                if (dics.ContainsKey(strKey))
                {
                    DialogResult res =
                        m_MessageClass.ShowAlertMessage("The raw data already exists. Do you want to change to the current result?", false, true, true);
                    if (res == DialogResult.OK)
                    {
                        Algorithm.Count.ClassFindMaxima.ClassWoundResult2 tempResult = dics[strKey];
                        // The range, base and analysis parameters are copied into the stored
                        // result even when the value merge below is skipped.
                        tempResult.m_Range = this.m_ConfluenceInfo.m_Range;
                        tempResult.m_Base = this.m_ConfluenceInfo.m_Base;
                        tempResult.m_Params = m_FindMaxima.m_AnalysisParam;


                        // If m_bExeption is set, the values and mask images are not written, but
                        // the dictionary is still saved and the reload delegate raised.
                        if (!m_FindMaxima.m_bExeption)
                        {
                            // Channel slots 0..3 match the CHANNEL values used in the casts below;
                            // slots not enabled in m_bChannel are skipped.
                            for (int ch = 0; ch < 4; ch++)
                            {
                                if (!m_FindMaxima.m_AnalysisParam.m_bChannel[ch])
                                    continue;

                                // update confluence.
                                foreach (KeyValuePair<int, Dictionary<int, double[]>> exp in this.m_FindMaxima.m_AnalysisParam.m_Values)
                                {
                                    // Only keys that already exist are updated, and only at
                                    // m_nImageSelectedIndex; new keys in the current values are
                                    // ignored.
                                    int exposeKey = exp.Key;
                                    if (tempResult.m_DataValues.ContainsKey(exposeKey))
                                    {
                                        foreach (KeyValuePair<int, double[]> value in exp.Value)
                                        {
                                            int confluenceKey = value.Key;
                                            if (tempResult.m_DataValues[exposeKey].ContainsKey(confluenceKey))
                                            {
                                                if (tempResult.m_DataValues[exposeKey][confluenceKey].ContainsKey(m_nImageSelectedIndex))
                                                    tempResult.m_DataValues[exposeKey][confluenceKey][m_nImageSelectedIndex][ch] = value.Value[ch];
                                            }
                                        }
                                    }
                                }

                                // cal wound closure speed
                                if (m_nImageSelectedIndex > 0)
                                {
                                    double closedWidth = tempResult.m_DataValues[MapEditor.PlateMap.WOUND_CONFLUENCE][0][m_nImageSelectedIndex][ch] -
                                        tempResult.m_DataValues[MapEditor.PlateMap.WOUND_CONFLUENCE][0][m_nImageSelectedIndex - 1][ch];

                                    closedWidth = tempResult.m_DataValues[MapEditor.PlateMap.WOUND_CONFLUENCE][0][m_nImageSelectedIndex][ch];
                                    // Wound closure speed is (confluence / 100) * 3600 / (interval
                                    // * image index), stored as is. For example, 500, an
                                    // interval of 600 and index 3 give 5 * 3600 / 1800 = 10. Index
                                    // 0 never reaches this, because of the check above.
                                    double closedSpeed = ((closedWidth / 100) * 3600 /
                                        (m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * m_nImageSelectedIndex));

                                    // The same speed goes into SPEED_CLOSURE sub-keys 0 through 5.
                                    // These keys and the previous index under WOUND_CONFLUENCE 0
                                    // must exist, since the indexers above do not check for them.
                                    tempResult.m_DataValues[MapEditor.PlateMap.SPEED_CLOSURE][0][m_nImageSelectedIndex][ch] =
                                    tempResult.m_DataValues[MapEditor.PlateMap.SPEED_CLOSURE][1][m_nImageSelectedIndex][ch] =
                                    tempResult.m_DataValues[MapEditor.PlateMap.SPEED_CLOSURE][2][m_nImageSelectedIndex][ch] =
                                    tempResult.m_DataValues[MapEditor.PlateMap.SPEED_CLOSURE][3][m_nImageSelectedIndex][ch] =
                                    tempResult.m_DataValues[MapEditor.PlateMap.SPEED_CLOSURE][4][m_nImageSelectedIndex][ch] =
                                    tempResult.m_DataValues[MapEditor.PlateMap.SPEED_CLOSURE][5][m_nImageSelectedIndex][ch] = closedSpeed;
                                }
                            }

                            for (int ch = 0; ch < 4; ch++)
                            {
                                if (!m_FindMaxima.m_AnalysisParam.m_bChannel[ch])
                                    continue;
                                // Builds a one-byte-per-pixel mask: every nonzero segmented pixel
                                // becomes MaximumIntensityGationLevel and zero stays zero, so 37
                                // becomes the maximum. m_SegmentedImages[ch] must hold at least
                                // width*height bytes, or Array.Copy throws.
                                byte[] bBuffer =
                                    new byte[this.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width *
                                        this.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height];

                                Array.Copy(m_SegmentedImages[ch], bBuffer, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width * this.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height);
                                for (int i = 0; i < m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width * this.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height; i++)
                                    if (bBuffer[i] != 0)
                                        bBuffer[i] = MaximumIntensityGationLevel;

                                // Slot 0 falls through to BRIGHT. Image index 3 on GFP gives
                                // ...\POINT 00007\GFP\00003.
                                string savepath =
                                    path + "\\BRIGHT";
                                if (ch == (int)CHANNEL.GFP)
                                    savepath = path + "\\GFP";
                                else if (ch == (int)CHANNEL.RFP)
                                    savepath = path + "\\RFP";
                                else if (ch == (int)CHANNEL.DAPI)
                                    savepath = path + "\\DAPI";

                                savepath = savepath + "\\" + this.m_nImageSelectedIndex.ToString("00000");
                                // The scratch saver takes the mask as its second data argument,
                                // while the spheroid saver takes it as the next one.
                                SaveOutlineImageScratch((CHANNEL)ch, bBuffer, null, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                                    savepath, m_analysis, Rectangle.Empty,
                                    m_DrawComponentInfo.projectManager.getProjectPath(), false, null, false);
                            }
                        }
                        // Saves the whole dictionary, so every entry, not only the updated one, is
                        // written.
                        SaveConfluenceDataScratch(dics);

                        // The reload is raised only if a handler is attached, and it receives the
                        // view resolution.
                        this.m_Delegate.WoundHealingDataReload?.Invoke(dics, m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as SaveToRawScratch, but the stored range, base and parameters are not
        /// overwritten and no closure speed is computed.
        /// </summary>
        private void SaveToRawSpheroid()
        {
            Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2> dics = LoadAnalysisSpheroid();
            if (dics != null)
            {
                string strKey =
                    m_DrawComponentInfo.GetCurrentSeletedWellString() +
                    m_DrawComponentInfo.projectManager.PlatePointList[m_DrawComponentInfo.SelectedPointIndex()].MoveIndex.ToString("00000");

                string path = m_DrawComponentInfo.projectManager.getProjectPath() +
                    string.Format("\\{0}", m_DrawComponentInfo.GetCurrentSeletedWellString())
                    + "\\POINT " + m_DrawComponentInfo.projectManager.PlatePointList[m_DrawComponentInfo.SelectedPointIndex()].MoveIndex.ToString("00000");

                if (dics.ContainsKey(strKey))
                {
                    DialogResult res =
                        m_MessageClass.ShowAlertMessage("The raw data already exists. Do you want to change to the current result?", false, true, true);
                    if (res == DialogResult.OK)
                    {
                        Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2 tempResult = dics[strKey];

                        if (!m_FindMaxima.m_bExeption)
                        {
                            for (int ch = 0; ch < 4; ch++)
                            {
                                if (!m_FindMaxima.m_AnalysisParam.m_bChannel[ch])
                                    continue;

                                // update confluence.
                                foreach (KeyValuePair<int, Dictionary<int, double[]>> exp in this.m_FindMaxima.m_AnalysisParam.m_Values)
                                {
                                    int exposeKey = exp.Key;
                                    if (tempResult.m_DataValues.ContainsKey(exposeKey))
                                    {
                                        foreach (KeyValuePair<int, double[]> value in exp.Value)
                                        {
                                            int confluenceKey = value.Key;
                                            if (tempResult.m_DataValues[exposeKey].ContainsKey(confluenceKey))
                                            {
                                                if (tempResult.m_DataValues[exposeKey][confluenceKey].ContainsKey(m_nImageSelectedIndex))
                                                    tempResult.m_DataValues[exposeKey][confluenceKey][m_nImageSelectedIndex][ch] = value.Value[ch];
                                            }
                                        }
                                    }
                                }
                            }

                            for (int ch = 0; ch < 4; ch++)
                            {
                                if (!m_FindMaxima.m_AnalysisParam.m_bChannel[ch])
                                    continue;
                                byte[] bBuffer =
                                    new byte[this.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width *
                                        this.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height];

                                Array.Copy(m_SegmentedImages[ch], bBuffer, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width * this.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height);
                                for (int i = 0; i < m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width * this.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height; i++)
                                    if (bBuffer[i] != 0)
                                        bBuffer[i] = MaximumIntensityGationLevel;

                                string savepath =
                                    path + "\\BRIGHT";
                                if (ch == (int)CHANNEL.GFP)
                                    savepath = path + "\\GFP";
                                else if (ch == (int)CHANNEL.RFP)
                                    savepath = path + "\\RFP";
                                else if (ch == (int)CHANNEL.DAPI)
                                    savepath = path + "\\DAPI";

                                savepath = savepath + "\\" + this.m_nImageSelectedIndex.ToString("00000");
                                SaveOutlineImageSpheroid((CHANNEL)ch, null, bBuffer, m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                                    savepath, m_analysis, Rectangle.Empty,
                                    m_DrawComponentInfo.projectManager.getProjectPath(), false, null, false);
                            }
                        }
                        SaveConfluenceDataSpheroid(dics);

                        this.m_Delegate.SpheroidDataReload?.Invoke(dics, m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a folder path one segment at a time. Separators are turned into '/', the path is
        /// split at ':', and it continues only if the drive root exists. For example, D:\data\A1
        /// gives drive D: and segments data and A1, which creates D:/data and then D:/data/A1. It
        /// returns false when the drive is missing, and any exception (such as no ':' on a
        /// drive-letter system, which leaves str[1] out of range) also gives false.
        /// </summary>
        private static bool ParseFolderCreate(string path)
        {
            try
            {
                // A system without drive letters (Mono on Unix) has no ":" to split at: the
                // folder is made as it is.
                if (Path.VolumeSeparatorChar == Path.DirectorySeparatorChar) { Directory.CreateDirectory(path); return true; }
                string[] str = path.Replace("//", "/").Replace("\\\\", "/").Replace("\\", "/").Split(':');// 문자로 구분자를 할 수 없으므로 우선 " /, \"를 " / "로 통일한다.
                string drivePath = str[0] + ":";

                if (Directory.Exists(drivePath))
                {
                    // 드라이브 뒤 경로 나누기
                    string[] dest = str[1].Substring(1).Split('/');

                    // Empty segments from leading or trailing separators add only a '/' and create
                    // nothing.
                    for (int i = 0; i < dest.Length; i++)
                    {
                        drivePath += "/";
                        if (!string.IsNullOrEmpty(dest[i]))
                        {
                            drivePath += dest[i];
                            if (!Directory.Exists(drivePath))
                                Directory.CreateDirectory(drivePath);
                        }
                    }
                    return true;
                }
                return false;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// The load runs only when the box is checked; unchecking just clears the flag.
        /// </summary>
        private void chkLoadParameter_CheckedChanged(object sender, EventArgs e)
        {
            this.m_bLoadParameter = chkLoadParameter.Checked;
            if (m_bLoadParameter)
                LoadParameter();
        }

        /// <summary>
        /// Only scratch and single-spheroid have stored parameters to load; other analysis types
        /// load nothing.
        /// </summary>
        private void LoadParameter()
        {
            if (m_analysis == AnalysisType.Scratch)
            {
                this.LoadScratchParameter();
            }
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                this.LoadSpheroidParameter();
            }
        }

        /// <summary>
        /// Restores range and base from the stored scratch result for the current well and move
        /// index. Values outside the sensitivity or background trackbar ranges fall back to 9 and
        /// 2, and then the option controls are updated. If there is no stored entry, nothing
        /// changes.
        /// </summary>
        private void LoadScratchParameter()
        {
            Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2> dics = LoadAnalysisScratch();
            if (dics == null)
                return;
            string resultKey = m_DrawComponentInfo.GetCurrentSeletedWellString() + m_DrawComponentInfo.GetSelectedMoveIndex().ToString("00000");
            if (dics.ContainsKey(resultKey))
            {
                Algorithm.Count.ClassFindMaxima.ClassWoundResult2 tempResult = dics[resultKey];

                this.m_ConfluenceInfo.m_Range = tempResult.m_Range;
                this.m_ConfluenceInfo.m_Base = tempResult.m_Base;

                if (this.trbBasicSensitivity.MinValue > this.m_ConfluenceInfo.m_Range || this.trbBasicSensitivity.MaxValue < this.m_ConfluenceInfo.m_Range)
                    this.m_ConfluenceInfo.m_Range = 9;
                if (trbBasicBGLevel.MinValue > this.m_ConfluenceInfo.m_Base || this.trbBasicBGLevel.MaxValue < this.m_ConfluenceInfo.m_Base)
                    this.m_ConfluenceInfo.m_Base = 2;

                UpdateOptionParameter();
            }
        }

        private void LoadSpheroidParameter()
        {
            Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2> dics = LoadAnalysisSpheroid();
            if (dics == null)
                return;
            string resultKey = m_DrawComponentInfo.GetCurrentSeletedWellString() + m_DrawComponentInfo.GetSelectedMoveIndex().ToString("00000");
            if (dics.ContainsKey(resultKey))
            {
                Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2 tempResult = dics[resultKey];

                // Stored values are cast to int, which truncates toward zero, so 3.7 becomes 3.
                this.m_ConfluenceInfo.m_Range = (int)tempResult.user_circularity;
                this.m_ConfluenceInfo.m_Base = (int)tempResult.user_level;
                this.m_BG2Level = (int)tempResult.user_erosonlevel;
                this.m_ShrinkLevel = (int)tempResult.user_shrinklevel;
                this.m_ContrastLevel = (int)tempResult.user_contrastlevel;
                this.m_SmoothLevel = (int)tempResult.user_smoothlevel;

                if (this.trbCircularity.MinValue > this.m_ConfluenceInfo.m_Range || this.trbCircularity.MaxValue < this.m_ConfluenceInfo.m_Range)
                    this.m_ConfluenceInfo.m_Range = 9;
                if (trbSpheroidBGLevel.MinValue > this.m_ConfluenceInfo.m_Base || this.trbSpheroidBGLevel.MaxValue < this.m_ConfluenceInfo.m_Base)
                    this.m_ConfluenceInfo.m_Base = 2;

                if (this.trbFillholeLevel.MinValue > m_BG2Level || this.trbFillholeLevel.MaxValue < m_BG2Level)
                    this.m_BG2Level = 1;
                if (this.trbShrinkLevel.MinValue > m_ShrinkLevel || this.trbShrinkLevel.MaxValue < m_ShrinkLevel)
                    this.m_ShrinkLevel = 1;
                // Contrast and smoothing use >= on the minimum, so a value equal to the trackbar
                // minimum is also reset. A contrast at the minimum becomes 5, and a smoothing at
                // the minimum becomes 3.
                if (this.trbContrastLevel.MinValue >= m_ContrastLevel || this.trbContrastLevel.MaxValue < m_ContrastLevel)
                    this.m_ContrastLevel = 5;
                if (this.trbSmoothLevel.MinValue >= m_SmoothLevel || this.trbSmoothLevel.MaxValue < m_SmoothLevel)
                    this.m_SmoothLevel = 3;

                this.UpdateOptionParameter();

            }
        }

        /// <summary>
        /// Stores the tolerance for the selected channel each time the text parses as an integer;
        /// non-numeric text leaves the previous value in place.
        /// </summary>
        private void txtTolerance_TextChanged(object sender, EventArgs e)
        {
            CHANNEL ch = SelectedChannel();

            if (ch == CHANNEL.NONE)
                return;

            int tolerance;
            if (int.TryParse(txtTolerance.Text, out tolerance))
                m_FindMaxima.m_AnalysisParam.m_nTolerance[(int)ch] = tolerance;
        }

        /// <summary>
        /// Disposes the designer's component container only when called from Dispose(), not from
        /// the finalizer, and then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

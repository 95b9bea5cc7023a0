/*
 * Handles the chart-formatting controls and plate-cell editing of the data view form, and loads
 * well images as byte buffers with analysis overlays. Each chart handler returns early when
 * WellChart has no chart areas, then looks up the area named CHART_AREA and changes the interval,
 * grid, color, label format or title of the axis tied to the sender. ShowCellOptions edits the
 * conditions of the selected plate cell in a dialog, writes the choices back, then rebuilds and
 * redraws the plate. The LoadImage overloads turn a well, point, channel and frame index into a
 * path under the project folder. One passes Scratch and Single_Spheroid work to other loaders; the
 * other blends Single Spheroid mask and outline images into the pixels itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using OpenCvSharp;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml.Linq;
using Information;
using STATLibrary.Control; using Control = STATLibrary.Control;
using BitmapHandler;
using static MapEditor.PlateMap;

namespace MapEditor
{
    public partial class FormDataView : Form
    {
        /// <summary>
        /// Shared MouseUp handler for the four interval buttons; the sender decides which axis is
        /// changed and whether a typed value or NaN is written.
        /// </summary>
        private void btnSetIntervalAxis_MouseUp(object sender, MouseEventArgs e)
        {
            if (WellChart.ChartAreas.Count == 0) return;
            ChartArea _chartArea = WellChart.ChartAreas[CHART_AREA];

            if (sender.Equals(btnSetIntervalXaxis))
            {
                double setInterval = 0;
                if (double.TryParse(txtSetIntervalXaxis.Text, out setInterval))
                {
                    // A typed interval above the axis maximum is cut to the integer part of that
                    // maximum; for example, a maximum of 10.7 and an entry of 25 give an interval
                    // of 10. Text that does not parse leaves the interval unchanged.
                    if (setInterval > _chartArea.AxisX.Maximum)
                        setInterval = (int)_chartArea.AxisX.Maximum;
                    _chartArea.AxisX.Interval = setInterval;
                }
            }
            else if (sender.Equals(btnDefaultIntervalXaxis))
            {
                // Writes NaN in place of any interval typed earlier for this axis.
                _chartArea.AxisX.Interval = double.NaN;
            }
            else if (sender.Equals(btnSetIntervalYaxis))
            {
                double setInterval = 0;
                if (double.TryParse(txtSetIntervalYaxis.Text, out setInterval))
                {
                    if (setInterval > _chartArea.AxisY.Maximum)
                        setInterval = (int)_chartArea.AxisY.Maximum;
                    _chartArea.AxisY.Interval = setInterval;
                }
            }
            else if (sender.Equals(btnDefaultIntervalYaxis))
            {
                _chartArea.AxisY.Interval = double.NaN;
            }
        }
        /// <summary>
        /// Opens the condition editor for the first cell, in dictionary order, that is both used
        /// and selected, and does nothing when no such cell exists or the cell has no conditions
        /// entry.
        /// </summary>
        public void ShowCellOptions()
        {
            PlateCellGroup.Cell selCell = null;
            foreach (KeyValuePair<string, PlateCellGroup.Cell> c in this.m_PlateCellGroup.m_Cells)
            {
                PlateCellGroup.Cell cell = c.Value;

                if (cell.bUsed == true && cell.bSelected == true)
                {
                    selCell = cell;
                    break;
                }
            }
            if (selCell == null) return;

            Point position = new Point(selCell.X, selCell.Y);

            // Builds the key into m_Conditions from a row letter and a two-digit, one-based
            // column: Y = 1 and X = 4 give "B05".
            string strPosition = string.Format("{0}{1:00}", (char)(0x41 + selCell.Y), selCell.X + 1);

            // Compounds, Cells and Condition are merged into one list in that order, so the dialog
            // shows them together; null or empty groups are skipped.
            List<PlateCellGroup.CellCondition> condition = new List<PlateCellGroup.CellCondition>();
            PlateCellGroup.CellConditions cci = null;
            if (this.m_PlateCellGroup.m_Conditions.ContainsKey(strPosition))
            {
                cci = this.m_PlateCellGroup.m_Conditions[strPosition];

                if (cci.Compounds != null && cci.Compounds.Count > 0)
                {
                    foreach (PlateCellGroup.CellCondition data in cci.Compounds)
                        condition.Add(data);
                }

                if (cci.Cells != null && cci.Cells.Count > 0)
                {
                    foreach (PlateCellGroup.CellCondition data in cci.Cells)
                        condition.Add(data);
                }

                if (cci.Condition != null && cci.Condition.Count > 0)
                {
                    foreach (PlateCellGroup.CellCondition data in cci.Condition)
                        condition.Add(data);
                }
            }
            else
                return;

            // When the cell has an entry but all three groups are empty, no dialog is shown.
            if (condition.Count > 0)
            {
                using (FormPlateMapCellEdit cellEditForm = new FormPlateMapCellEdit())
                {
                    cellEditForm.Text = this.Text;
                    // The dialog gets clones, so changes are only copied back to the stored
                    // conditions when the user presses OK; Cancel leaves them untouched.
                    cellEditForm.m_StatusList = condition.Select(i => i.Clone() as PlateCellGroup.CellCondition).ToList();
                    cellEditForm.StartPosition = FormStartPosition.CenterParent;

                    if (cci != null)
                        cellEditForm.m_CustomColor = cci.GetCellColor();

                    if (cellEditForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // The custom color is only stored when the dialog reports that one was
                        // chosen; otherwise the cell keeps its current color setting.
                        if (cellEditForm.m_bCustomColor)
                        {
                            cci.bCustomColor = true;
                            cci.CustomColor = cellEditForm.m_CustomColor;
                        }

                        // Each edited condition is matched back to a stored one by equal
                        // Description and Name. Compounds are searched first, then Cells, then
                        // Condition, and only the first match gets the new bUsed value; bContinue
                        // skips the later groups once a match is found.
                        foreach (PlateCellGroup.CellCondition i in cellEditForm.m_StatusList)
                        {
                            bool bContinue = false;

                            if (cci.Compounds != null && cci.Compounds.Count > 0)
                            {
                                foreach (PlateCellGroup.CellCondition j in cci.Compounds)
                                {
                                    if (i.Description.Equals(j.Description) && i.Name.Equals(j.Name))
                                    {
                                        j.bUsed = i.bUsed;
                                        bContinue = true;
                                        break;
                                    }
                                }
                            }

                            if (bContinue)
                            {
                                continue;
                            }

                            if (cci.Cells != null && cci.Cells.Count > 0)
                            {
                                foreach (PlateCellGroup.CellCondition j in cci.Cells)
                                {
                                    if (i.Description.Equals(j.Description) && i.Name.Equals(j.Name))
                                    {
                                        j.bUsed = i.bUsed;
                                        bContinue = true;
                                        break;
                                    }
                                }
                            }

                            if (bContinue)
                            {
                                continue;
                            }

                            if (cci.Condition != null && cci.Condition.Count > 0)
                            {
                                foreach (PlateCellGroup.CellCondition j in cci.Condition)
                                {
                                    if (i.Description.Equals(j.Description) && i.Name.Equals(j.Name))
                                    {
                                        j.bUsed = i.bUsed;
                                        bContinue = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // After the bUsed flags change, the cell group is rebuilt before the plate
                        // image is redrawn, so the picture reflects the new selection.
                        this.m_PlateCellGroup.InitCellGroup();

                        RefreshPlateCellImage();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the shared color dialog and applies the chosen color to the major grid of the axis
        /// tied to the sender; the swatch control shows the color in both back and fore color.
        /// </summary>
        private void chkAxisGridColor_MouseUp(object sender, MouseEventArgs e)
        {
            if (WellChart.ChartAreas.Count == 0) return;
            ChartArea _chartArea = WellChart.ChartAreas[CHART_AREA];
            colordialog.AllowFullOpen = true;
            colordialog.AnyColor = true;
            colordialog.FullOpen = true;
            if (colordialog.ShowDialog(this) == DialogResult.OK)
            {
                if (sender.Equals(chkXAxisGridColor))
                {
                    _chartArea.AxisX.MajorGrid.LineColor = colordialog.Color;
                    XaxisColor.BackColor = colordialog.Color;
                    XaxisColor.ForeColor = colordialog.Color;
                }
                else if (sender.Equals(chkYAxisGridColor))
                {
                    // The Y color is written to both the primary and the secondary Y axis, so both
                    // grids look the same.
                    _chartArea.AxisY.MajorGrid.LineColor = colordialog.Color;
                    _chartArea.AxisY2.MajorGrid.LineColor = colordialog.Color;
                    YaxisColor.BackColor = colordialog.Color;
                    YaxisColor.ForeColor = colordialog.Color;
                }
            }
        }
        /// <summary>
        /// Sets the chart area background from the color dialog and shows the same color in the
        /// ChartColor swatch.
        /// </summary>
        private void btnChartColor_MouseUp(object sender, MouseEventArgs e)
        {
            if (WellChart.ChartAreas.Count == 0) return;
            ChartArea _chartArea = WellChart.ChartAreas[CHART_AREA];
            colordialog.AllowFullOpen = true;
            colordialog.AnyColor = true;
            colordialog.FullOpen = true;
            if (colordialog.ShowDialog(this) == DialogResult.OK)
            {
                _chartArea.BackColor = colordialog.Color;
                ChartColor.BackColor = colordialog.Color;
                ChartColor.ForeColor = colordialog.Color;
            }
        }
        #region 지표 이미지 그리기 옵션 설정
        /// <summary>
        /// Accepts only a whole number above zero; it is stored in m_BorderWidth and the chart is
        /// rebuilt through UpdateWellChart so the new width is drawn.
        /// </summary>
        private void btnBarWidth_MouseUp(object sender, MouseEventArgs e)
        {
            int barwidth = 0;
            if (sender.Equals(btnBarWidth))
                if (int.TryParse(txtBarWidth.Text, out barwidth))
                    if (barwidth > 0)
                    {
                        m_BorderWidth = barwidth;
                        UpdateWellChart();
                    }
        }
        #endregion

        /// <summary>
        /// Removes any custom axis title from the unit settings first, so the title read back right
        /// after is the default one; the Y title depends on m_ValueType.
        /// </summary>
        private void btnDefaultTitleAxis_MouseUp(object sender, MouseEventArgs e)
        {
            if (WellChart.ChartAreas.Count == 0) return;
            ChartArea _chartArea = WellChart.ChartAreas[CHART_AREA];
            if (sender.Equals(btnDefaultTitleXaxis))
            {
                GraphValue.m_Unit.DeleteCustomXaxis();
                _chartArea.AxisX.Title = GraphValue.m_Unit.GetXaxisString();
            }
            else if (sender.Equals(btnDefaultTitleYaxis))
            {
                GraphValue.m_Unit.DeleteCustomYaxis(m_ValueType);
                _chartArea.AxisY.Title = GraphValue.m_Unit.GetYaxisTitleString(m_ValueType);
            }
        }
        /// <summary>
        /// Each axis has an On and an Off control sharing this handler; a change is applied only
        /// for the control that has just become checked, so the event raised when its partner is
        /// cleared does nothing.
        /// </summary>
        private void chkXAxisGrid_CheckedChanged(object sender, EventArgs e)
        {
            if (WellChart.ChartAreas.Count == 0) return;
            ChartArea _chartArea = WellChart.ChartAreas[CHART_AREA];
            if (sender.Equals(chkXAxisGridOn) && chkXAxisGridOn.Checked)
                _chartArea.AxisX.MajorGrid.Enabled = true;
            else if (sender.Equals(chkXAxisGridOff) && chkXAxisGridOff.Checked)
                _chartArea.AxisX.MajorGrid.Enabled = false;
            else if (sender.Equals(chkYAxisGridOn) && chkYAxisGridOn.Checked)
                _chartArea.AxisY.MajorGrid.Enabled = true;
            else if (sender.Equals(chkYAxisGridOff) && chkYAxisGridOff.Checked)
                _chartArea.AxisY.MajorGrid.Enabled = false;

        }
        /// <summary>
        /// "E2" shows Y labels in exponent form with two decimals; turning it off asks
        /// Unit.GetStringFormat for the format that fits the analysis, value type and Y axis type.
        /// Both Y axes are set so their labels match.
        /// </summary>
        private void chkYAxisExponent_CheckedChanged(object sender, EventArgs e)
        {
            if (WellChart.ChartAreas.Count == 0) return;
            ChartArea _chartArea = WellChart.ChartAreas[CHART_AREA];
            if (sender.Equals(chkYAxisExponentOn) && chkYAxisExponentOn.Checked)
            {
                _chartArea.AxisY.LabelStyle.Format = "E2";
                _chartArea.AxisY2.LabelStyle.Format = "E2";
            }
            else if (sender.Equals(chkYAxisExponentOff) && chkYAxisExponentOff.Checked)
            {
                _chartArea.AxisY.LabelStyle.Format = Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, false);
                _chartArea.AxisY2.LabelStyle.Format = Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, false);
            }
        }
        /// <summary>
        /// Filters keys typed into the min/max boxes so only digits, control keys, one decimal
        /// point and a leading minus sign can be entered.
        /// </summary>
        private void txtSetMinMaxYaxis_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool isInt = true;
            bool isFloat = true;
            bool bPermit = false;

            // Any key that is neither a control key nor a digit is blocked unless it is '.' or
            // '-'; those two are then checked against the current text below.
            if (!char.IsControl(e.KeyChar)
             && !char.IsDigit(e.KeyChar))
            {
                if (isFloat)
                {
                    if (e.KeyChar == '.') bPermit = true;
                }

                if (isInt)
                {
                    if (e.KeyChar == '-') bPermit = true;
                }

                if (!bPermit)
                    e.Handled = true;
            }

            if (isFloat)
            {
                // A decimal point is refused when the box is empty or blank, or already holds a
                // point, so "." cannot be the first character and at most one is typed.
                if ((e.KeyChar == '.')
                && ((string.IsNullOrEmpty((sender as TextBox).Text.Trim()))
                 || (((sender as TextBox).Text.IndexOf('.') > -1))))
                    e.Handled = true;
            }

            if (isInt)
            {
                // A minus sign is refused whenever the box already has any text, so it can only be
                // typed into an empty box; the check looks at the whole text, not at the caret.
                if ((e.KeyChar == '-')
                && ((!string.IsNullOrEmpty((sender as TextBox).Text.Trim()))
                 || (((sender as TextBox).Text.IndexOf('-') > -1))))
                    e.Handled = true;
            }
        }
        /// <summary>
        /// Fills ReadImage and ImageSize for one frame; when nSelectChannel is -1, or when no file
        /// is found in the generic branch, the outputs stay null and Size.Empty.
        /// </summary>
        private void LoadImage(out byte[] ReadImage, out Size ImageSize, string wellString, int pointIndex, int nSelectChannel, int nImageSelectedIndex, bool bApplyOption = false)
        {
            ReadImage = null;
            ImageSize = Size.Empty;

            string pointString;
            // Relative path from the well folder: well "A01" and point 3 give "A01\POINT 00003".
            pointString = wellString + "\\POINT " + pointIndex.ToString("00000");

            if (nSelectChannel == -1)
                return;

            // Channel 0 and any value other than 1, 2 or 3 fall back to the BRIGHT folder.
            string cannelString = pointString + "\\BRIGHT";
            if (nSelectChannel == 1)
                cannelString = pointString + "\\GFP";
            else if (nSelectChannel == 2)
                cannelString = pointString + "\\RFP";
            else if (nSelectChannel == 3)
                cannelString = pointString + "\\DAPI";

            int index = nImageSelectedIndex;

            // bAreaMarking turns true only when stored analysis values exist for this well, point
            // and value type, and the list for the selected channel has an entry at the frame
            // index; the loaders use it to tell analysed frames from others.
            bool bAreaMarking = false;
            // for highlight
            if (wellString != null && GraphValue.m_AnalysisValues.ContainsKey(wellString))
            {
                AnalysisValues analysisValue = GraphValue.m_AnalysisValues[wellString];
                string key = wellString + pointIndex.ToString("00000");
                if (analysisValue.PositionValues.ContainsKey(key))
                {
                    PositionValue1 p1 = analysisValue.PositionValues[key];
                    int valuetype = -1;
                    // Only Scratch and Single_Spheroid have a value type here; for other analyses
                    // valuetype stays -1 and bAreaMarking stays false.
                    if (m_analysis == AnalysisType.Scratch)
                        valuetype = PlateMap.CELL_CONFLUENCE;
                    else if (m_analysis == AnalysisType.Single_Spheroid)
                        valuetype = PlateMap.DIAMETER;
                    if (valuetype != -1 && p1.Value.ContainsKey(valuetype))
                    {
                        PositionValue2 p2 = p1.Value[valuetype];
                        if (p2.Value[nSelectChannel] != null && p2.Value[nSelectChannel].Count > index)
                        {
                            Dictionary<int, double> subList = p2.Value[nSelectChannel][index];
                            bAreaMarking = true;
                        }
                    }
                }
            }
            string baseImagePath = null;
            // In scan projects each frame is a "SCAN nnnnn" folder, numbered from 1, holding a
            // STITCH image; otherwise the frame is a file named by its zero-based index. For
            // example, index 0 gives "SCAN 00001\STITCH" or "00000".
            if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
            {
                if (m_analysis == AnalysisType.Scratch )
                    baseImagePath = cannelString + "\\SCAN " + (index+1).ToString("00000");
                cannelString = cannelString + "\\SCAN " + (index+1).ToString("00000") + "\\STITCH";
            }
            else
            {
                // For Scratch, baseImagePath keeps the folder that holds the frames, without the
                // frame part, so the wound loader can reach other frames of the same series.
                if (m_analysis == AnalysisType.Scratch )
                    baseImagePath = cannelString;
                cannelString = cannelString + "\\" + index.ToString("00000");
            }

            string imageFilePath = GraphValue.m_DrawComponentInfo.projectManager.getProjectPath() + "\\" + cannelString;
            
            string baseImageName = null;
            if (m_analysis == AnalysisType.Scratch )
                    baseImageName = GraphValue.m_DrawComponentInfo.projectManager.getProjectPath() + "\\" + baseImagePath + "\\";

            // Scratch and Single_Spheroid have their own loaders, which receive the full path
            // without extension together with bAreaMarking and bApplyOption.
            if (m_analysis == AnalysisType.Scratch )
            {
                LoadImageForWound( imageFilePath, baseImageName, out ReadImage, out ImageSize, wellString, pointIndex, nSelectChannel, nImageSelectedIndex, bAreaMarking, bApplyOption);
            }
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                LoadImageForSpheroid( imageFilePath, out ReadImage, out ImageSize, wellString, pointIndex, nSelectChannel, nImageSelectedIndex, bAreaMarking, bApplyOption );
            }
            else
            {
                // Other analyses look for a JPG with an analysis-specific suffix next to the raw
                // image and use it when it exists; otherwise the raw image in the project image
                // format is loaded.
                string imagename = imageFilePath + IMAGEFORMATSTRING.GetImageFormatString(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);
                string jpgname = imageFilePath + ".JPG";
                if (m_analysis == AnalysisType.Growth_Curve )
                    jpgname = imageFilePath + "_GCL.JPG";
                else if (m_analysis == AnalysisType.Wound_Healing )
                    jpgname = imageFilePath + "_WHL.JPG";
                else if (m_analysis == AnalysisType.Attached_Cell_Counting )
                    jpgname = imageFilePath + "_ACC.JPG";
                else if (m_analysis == AnalysisType.Whole_Intensity_Level )
                    jpgname = imageFilePath + "_WIL.JPG";
                string filename = imagename;
                if (System.IO.File.Exists(jpgname))
                    filename = jpgname;

                if (System.IO.File.Exists(filename))
                {
                    // The buffer size reported by GetBitmapBuffer becomes ImageSize, which the
                    // callers use to read ReadImage.
                    ImageSize = BitmapHandler.Handler.GetBitmapBuffer(filename, out ReadImage);
                }
            }
        }

        /// <summary>
        /// Loads a frame and paints Single Spheroid area and outline marks into the returned
        /// buffer, reading the mark images from the project's "Project Analysis\Single Spheroid"
        /// folder.
        /// </summary>
        private void LoadImage(Information.AnalysisType analysisType, out byte[] ReadImage, out Size ImageSize, string wellString, int pointIndex, int nSelectChannel, int nImageSelectedIndex, bool bApplyOption = false)
        {
            ReadImage = null;
            ImageSize = Size.Empty;

            string pointString;
            pointString = wellString + "\\POINT " + pointIndex.ToString("00000");

            if (nSelectChannel == -1)
                return;

            string cannelString = pointString + "\\BRIGHT";
            if (nSelectChannel == 1)
                cannelString = pointString + "\\GFP";
            else if (nSelectChannel == 2)
                cannelString = pointString + "\\RFP";
            else if (nSelectChannel == 3)
                cannelString = pointString + "\\DAPI";

            int index = nImageSelectedIndex;

            bool bAreaMarking = false;
            // for highlight
            if (wellString != null && GraphValue.m_AnalysisValues.ContainsKey(wellString))
            {
                AnalysisValues analysisValue = GraphValue.m_AnalysisValues[wellString];
                string key = wellString + pointIndex.ToString("00000");
                if (analysisValue.PositionValues.ContainsKey(key))
                {
                    PositionValue1 p1 = analysisValue.PositionValues[key];
                    int valuetype = -1;
                    if (m_analysis == AnalysisType.Scratch)
                        valuetype = PlateMap.CELL_CONFLUENCE;
                    else if (m_analysis == AnalysisType.Single_Spheroid)
                        valuetype = PlateMap.DIAMETER;
                    if (valuetype != -1 && p1.Value.ContainsKey(valuetype))
                    {
                        PositionValue2 p2 = p1.Value[valuetype];
                        if (p2.Value[nSelectChannel] != null && p2.Value[nSelectChannel].Count > index)
                        {
                            Dictionary<int, double> subList = p2.Value[nSelectChannel][index];
                            bAreaMarking = true;
                        }
                    }
                }
            }

            // Builds the frame path in the same way as the other overload: a one-based SCAN folder
            // with STITCH in scan projects, otherwise a zero-based frame file name.
            if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
            {
                cannelString = cannelString + "\\SCAN " + (index + 1).ToString("00000") + "\\STITCH";
            }
            else
            {
                cannelString = cannelString + "\\" + index.ToString("00000");
            }

            string imageFilePath = GraphValue.m_DrawComponentInfo.projectManager.getProjectPath();

            imageFilePath = imageFilePath + "\\" + cannelString;

            string filename = imageFilePath + IMAGEFORMATSTRING.GetImageFormatString(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);

            // channel is the byte offset inside a pixel, stored as blue, green, red: GFP reads
            // green (1), RFP reads red (2), and DAPI and BRIGHT read blue (0). The value at that
            // offset drives the tint below.
            int channel = 0;
            if( nSelectChannel == 1)
                channel= 1;
            else if( nSelectChannel == 2)
                channel = 2;
            else if( nSelectChannel == 3 )
                channel = 0;

            // Display options come from the mark channel chosen on the form, m_nSelectMarkChannel,
            // which may differ from the channel being loaded.
            ResultOption tmp = this.m_ResultOption[this.m_nSelectMarkChannel];

            if (System.IO.File.Exists(filename))
            {
                byte[] areaMarkOri = null;
                byte[] areaLineOri = null;
                string fullImageDirectory = GraphValue.m_DrawComponentInfo.projectManager.getProjectPath();
                // The mark images mirror the frame path inside the analysis folder: the project
                // path is replaced by itself plus "\Project Analysis\Single Spheroid", then
                // _SSM.JPG names the area mask and _SSL.JPG the outline.
                string projImageDirectory = imageFilePath.Replace(fullImageDirectory, fullImageDirectory + "\\Project Analysis\\Single Spheroid");

                String AreaMarkName = projImageDirectory + "_SSM.JPG";
                String AreaLineSName = projImageDirectory + "_SSL.JPG";

                ImageSize = BitmapHandler.Handler.GetBitmapBuffer(filename, out ReadImage);

                // When bApplyOption is false the area mask is loaded whenever its file exists;
                // when true the area-mark option must also be on.
                if (System.IO.File.Exists(AreaMarkName) && (bApplyOption ? tmp.m_bAreaMark : true))
                {
                    BitmapHandler.Handler.GetBitmapBuffer(AreaMarkName, out areaMarkOri);
                    // The mask is cut down to one byte per pixel, then Otsu thresholding turns it
                    // into pure 0 or 255, so JPEG noise is not read as marked area.
                    BitmapHandler.Handler.GetChannelSplit(ref areaMarkOri, ImageSize, Information.CHANNEL.BRIGHT, false);
                    using (IplImage tempColor = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 1))
                    {
                        Marshal.Copy(areaMarkOri, 0, tempColor.ImageData, tempColor.ImageSize);
                        CvInvoke.cvThreshold(tempColor.CvPtr, tempColor.CvPtr, 0, 255, ThresholdType.Otsu);
                        Marshal.Copy(tempColor.ImageData, areaMarkOri, 0, tempColor.ImageSize);
                    }
                }

                // The outline follows the same rules as the area mask, with the perimeter option
                // in place of the area option.
                if (System.IO.File.Exists(AreaLineSName) && (bApplyOption ? tmp.m_bPerimeterMark : true))
                {
                    BitmapHandler.Handler.GetBitmapBuffer(AreaLineSName, out areaLineOri);
                    BitmapHandler.Handler.GetChannelSplit(ref areaLineOri, ImageSize, Information.CHANNEL.BRIGHT, false);
                    //Set outline
                    using (IplImage tempColor = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 1))
                    {
                        Marshal.Copy(areaLineOri, 0, tempColor.ImageData, tempColor.ImageSize);
                        CvInvoke.cvThreshold(tempColor.CvPtr, tempColor.CvPtr, 0, 255, ThresholdType.Otsu);
                        // Dilating with a 7 by 7 ellipse anchored at its center widens the thin
                        // outline so it stays visible on the image.
                        Cv.Dilate(tempColor, tempColor, Cv.CreateStructuringElementEx(7, 7, 3, 3, ElementShape.Ellipse));
                        Marshal.Copy(tempColor.ImageData, areaLineOri, 0, tempColor.ImageSize);
                    }
                }

                // Rows and columns run to one less than the size, so the last row and the last
                // column keep their loaded pixels.
                for (int j = 0; j < ImageSize.Height - 1; ++j)
                    if (j < ImageSize.Height)
                        for (int i = 0; i < ImageSize.Width - 1; ++i)
                            if (i < ImageSize.Width)
                            {
                                // pos indexes the three-byte colour pixel and pos1 the one-byte
                                // mask pixel; at width 100, pixel (i = 2, j = 1) gives pos = 306
                                // and pos1 = 102.
                                int pos = j * ImageSize.Width * 3 + i * 3;
                                int pos1 = j * ImageSize.Width + i;
                                byte ucAreaMark = 0;
                                byte ucPerimeterMark = 0;
                                if (areaMarkOri != null) ucAreaMark = (byte)((areaMarkOri[pos1] > 0) ? 255 : 0);
                                if (areaLineOri != null) ucPerimeterMark = (byte)((areaLineOri[pos1] > 0) ? 255 : 0);
                                // All source bytes are read before any write, so the tint below
                                // uses the original intensity of the selected channel.
                                byte c = ReadImage[pos + channel];
                                byte b = ReadImage[pos];
                                byte g = ReadImage[pos + 1];
                                byte r = ReadImage[pos + 2];

                                // Area pixels of an analysed frame are tinted with the channel's
                                // wamColor scaled by channel intensity: R = 200 and c = 128 give
                                // 200 * 128 / 255 = 100.
                                if ((bApplyOption ? tmp.m_bAreaMark : true) && ucAreaMark == 255)
                                {
                                    if (bAreaMarking == true)
                                    {
                                        ReadImage[pos + 2] = (byte)(wamColor[nSelectChannel].R * c / 255);
                                        ReadImage[pos + 1] = (byte)(wamColor[nSelectChannel].G * c / 255);
                                        ReadImage[pos] = (byte)(wamColor[nSelectChannel].B * c / 255);
                                    }
                                    else
                                    {
                                        // for the case of no analysed data, the area is simply marked with color.
                                        if (nSelectChannel == 2)
                                        {
                                            // RFP frames get a yellow fill (red and green full,
                                            // blue zero) and all other channels a red fill.
                                            ReadImage[pos + 2] = 255;
                                            ReadImage[pos + 1] = 255;
                                            ReadImage[pos] = 0;
                                        }
                                        else {
                                            ReadImage[pos + 2] = 255;
                                            ReadImage[pos + 1] = 0;
                                            ReadImage[pos] = 0;
                                        }
                                    }
                                }

                                // The outline is painted after the area, so where both masks are
                                // set the outline colour wins.
                                if ((bApplyOption ? tmp.m_bPerimeterMark : true) && ucPerimeterMark == 255)
                                {
                                    if (bAreaMarking == true)
                                    {
                                        // Analysed frames use the channel's plmColor as a flat
                                        // colour, with no scaling by intensity.
                                        ReadImage[pos + 2] = plmColor[nSelectChannel].R;
                                        ReadImage[pos + 1] = plmColor[nSelectChannel].G;
                                        ReadImage[pos] = plmColor[nSelectChannel].B;
                                    }
                                    else
                                    {
                                        // for the case of no analysed data, the area is simply marked with color.
                                        if (nSelectChannel == 2)
                                        {
                                            // RFP frames get an orange outline (red 255, green
                                            // 170); all other channels get red.
                                            ReadImage[pos + 2] = 255;
                                            ReadImage[pos + 1] = 170;
                                            ReadImage[pos] = 0;
                                        }
                                        else {
                                            ReadImage[pos + 2] = 255;
                                            ReadImage[pos + 1] = 0;
                                            ReadImage[pos] = 0;
                                        }
                                    }
                                }
                            }
            }
        }
    }
}

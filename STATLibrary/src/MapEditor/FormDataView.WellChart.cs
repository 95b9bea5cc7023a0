/*
 * Builds and refreshes the per-well line chart in the data view form, and handles the mouse and
 * check events that change which well, position or legend it shows. SetupWellChart clears
 * WellChart and rebuilds its chart area, axes and legend layout. UpdateWellChart then adds or
 * reuses one spline series per position of the selected well and fills its points for the selected
 * channel and value type. Both read the selection from GraphValue.m_DrawComponentInfo and stop
 * early when m_nSelectWellChannel is -1 or the selected well has no entry in
 * GraphValue.m_AnalysisValues. The button handlers change position state (Legend, bUsed) in that
 * shared dictionary and then call UpdateWellChart; picPlate_MouseUp runs Setup before Update, so
 * the legend exists before Update adds custom items to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using STATLibrary.Control; using Control = STATLibrary.Control;
using Draw;
using Information;
using static MapEditor.PlateMap;
using STATLibrary.Properties;

namespace MapEditor
{
    public partial class FormDataView : Form
    {
        /// <summary>
        /// Resets the chart to an empty area with the axis titles, axis limits, grid colours and
        /// legend table layout for the current well and value type; no points are added here.
        /// </summary>
        private void SetupWellChart()
        {
            // A channel of -1 leaves the chart exactly as it was, without clearing it.
            if (m_nSelectWellChannel == -1) return;

            int nSelectWellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nSelectMoveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();
            string strSelectWell = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();

            GraphValue.SetParamValue();

            // Series, legends and areas are all removed so CHART_AREA and CHART_LEGEND can be
            // added again by the same fixed names further down.
            if (WellChart.Series != null && WellChart.Series.Count > 0)
                WellChart.Series.Clear();
            if (WellChart.Legends != null && WellChart.Legends.Count > 0)
                WellChart.Legends.Clear();
            if (WellChart.ChartAreas != null && WellChart.ChartAreas.Count > 0)
                WellChart.ChartAreas.Clear();

            // This return comes after the clearing, so selecting a well with no analysis entry
            // leaves a blank chart.
            if (strSelectWell == null || !GraphValue.m_AnalysisValues.ContainsKey(strSelectWell)) return;
            AnalysisValues analysis = GraphValue.m_AnalysisValues[strSelectWell];

            // The custom axis settings are reset before GetXaxisString and GetYaxisTitleString are
            // read for the titles below.
            GraphValue.m_Unit.ResetCustomXaxis();
            GraphValue.m_Unit.ResetCustomYaxis(m_ValueType);;

            WellChart.BackColor = Color.White;
            WellChart.Palette = ChartColorPalette.Excel;
            WellChart.ChartAreas.Add(CHART_AREA);
            ChartArea CChartArea = WellChart.ChartAreas[CHART_AREA];
            CChartArea.BackColor = Color.White;
          
            CChartArea.AxisY.TitleFont = new Font("Segoe UI", 15F);
            CChartArea.AxisX.TitleFont = new Font("Segoe UI", 15F);

            CChartArea.AxisX.LabelAutoFitStyle = LabelAutoFitStyles.None;
            // This second assignment is the one that takes effect: X labels may grow, shrink or
            // turn in 90-degree steps to fit.
            CChartArea.AxisX.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont |
                                                 LabelAutoFitStyles.DecreaseFont | LabelAutoFitStyles.LabelsAngleStep90;

            CChartArea.AxisY.Title = GraphValue.m_Unit.GetYaxisTitleString(m_ValueType);
            double dFactor = Unit.GetFactor(m_analysis,
                                            GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.
                                                m_ImageResolution,
                                            GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.
                                                m_MagnificationInfo.ViewResolution, m_ValueType,
                                            GraphValue.m_Unit.m_YAxisType,
                                            GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

            CChartArea.AxisY.MajorGrid.LineColor = Color.FromArgb(149, 149, 149);
            CChartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Solid;

            CChartArea.AxisX.Title = GraphValue.m_Unit.GetXaxisString();
            // The X axis runs from 1 to the cycle count stored for this channel and value type, or
            // from 1 to 1 when there is none; for example, a count of 48 gives an axis from 1 to
            // 48, which matches the 1-based cycle labels UpdateWellChart adds.
            CChartArea.AxisX.Minimum = 1;
            CChartArea.AxisX.Maximum = 1;

            if (analysis.Cycles[m_nSelectWellChannel] != null && analysis.Cycles[m_nSelectWellChannel].ContainsKey(m_ValueType))
                CChartArea.AxisX.Maximum = analysis.Cycles[m_nSelectWellChannel][m_ValueType];
 
            CChartArea.AxisX.MajorGrid.LineColor = Color.FromArgb(149, 149, 149);
            CChartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Solid;

            // With no positions the method returns before any legend is added, and UpdateWellChart
            // then skips adding legend items because FindByName finds nothing.
            if (analysis.PositionValues.Count == 0) return;
            WellChart.Legends.Add(CHART_LEGEND);
            Legend CLegend = WellChart.Legends[CHART_LEGEND];
            CLegend.Enabled = m_bShowLegend;
            CLegend.IsTextAutoFit = true;
            CLegend.LegendStyle = LegendStyle.Table;
            CLegend.TableStyle = LegendTableStyle.Tall;
            CLegend.BorderColor = Color.Black;
            CLegend.Docking = Docking.Bottom;
            CLegend.HeaderSeparator = LegendSeparatorStyle.ThickGradientLine;
            CLegend.HeaderSeparatorColor = Color.Black;

            // The legend table has three columns: plain text, the series symbol, and the series
            // name through the chart keyword "#SER"; the custom items built in UpdateWellChart
            // fill these columns with their own image, symbol and name cells.
            LegendCellColumn lc1 = new LegendCellColumn();
            lc1.ColumnType = LegendCellColumnType.Text;
            lc1.Alignment = ContentAlignment.MiddleCenter;
            lc1.Margins = new Margins(0, 0, 0, 0);
            CLegend.CellColumns.Add(lc1);
            LegendCellColumn lc4 = new LegendCellColumn();
            lc4.ColumnType = LegendCellColumnType.SeriesSymbol;
            CLegend.CellColumns.Add(lc4);
            LegendCellColumn lc2 = new LegendCellColumn();
            lc2.ColumnType = LegendCellColumnType.Text;
            lc2.HeaderBackColor = Color.WhiteSmoke;
            lc2.HeaderText = "";
            lc2.Text = "#SER";
            CLegend.CellColumns.Add(lc2);

            // Both grid check boxes are set to match the major grids that are drawn above.
            chkXAxisGridOn.Checked = true;
            chkYAxisGridOn.Checked = true;
            
            // NaN limits let the chart work out the Y ranges from the plotted data.
            CChartArea.AxisY.Minimum = double.NaN;
            CChartArea.AxisY.Maximum = double.NaN;
            CChartArea.AxisY2.Minimum = double.NaN;
            CChartArea.AxisY2.Maximum = double.NaN;

            // The colour swatches are set to show the colours just applied to the area background
            // and the two major grids.
            ChartColor.BackColor = CChartArea.BackColor;
            ChartColor.ForeColor = CChartArea.BackColor;
            XaxisColor.BackColor = CChartArea.AxisX.MajorGrid.LineColor;
            XaxisColor.ForeColor = CChartArea.AxisX.MajorGrid.LineColor;
            YaxisColor.BackColor = CChartArea.AxisY.MajorGrid.LineColor;
            YaxisColor.ForeColor = CChartArea.AxisY.MajorGrid.LineColor;

            CChartArea.Position.Auto = true;
        }
        /// <summary>
        /// Adds or refreshes one series per position of the selected well, using each position's
        /// values for the selected channel, value type and Y axis type. Series are looked up by
        /// name, so repeat calls update existing series in place rather than adding copies. Each
        /// series carries its custom LegendItem in Tag. At the end the well's bUsed flag records
        /// whether any position was included.
        /// </summary>
        private void UpdateWellChart()
        {
            if (m_nSelectWellChannel == -1) return;

            int nSelectWellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nSelectMoveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();
            string strSelectWell = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();

            GraphValue.SetParamValue();

            if (strSelectWell == null || !GraphValue.m_AnalysisValues.ContainsKey(strSelectWell)) return;
            AnalysisValues analysis = GraphValue.m_AnalysisValues[strSelectWell];

            double[] xAxisBuff = null;
            // Every plotted value is multiplied by this factor, which depends on the analysis
            // type, the image and view resolutions, the value type, the Y axis type and the vessel
            // radius.
            double dFactor = Unit.GetFactor(m_analysis,
                                            GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.
                                                m_ImageResolution,
                                            GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.
                                                m_MagnificationInfo.ViewResolution, m_ValueType,
                                            GraphValue.m_Unit.m_YAxisType,
                                            GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

            string strFormat = Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, false);
            Series ser = null;
            LegendItem itm = null;

            DateTime StartDateTime;
            // If the creation time does not parse, StartDateTime keeps the default DateTime value,
            // and DATETIME labels then count from that value.
            DateTime.TryParse(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_CreateTime, out StartDateTime);

            if (!analysis.Values.ContainsKey(m_ValueType)) return;
            WellValues wellvalues = analysis.Values[m_ValueType];

            // Becomes true once any position that has data for the value type is marked used; it
            // is written to analysis.bUsed after the loop.
            bool bUsed = false;
            string strPostionName;
            string strSearchPostionName = null;

            foreach (KeyValuePair<string, PositionValue1> kv in analysis.PositionValues)
            {
                string strKey = kv.Key;
                PositionValue1 value = kv.Value;

                // Scratch names are the well plus "_" and a five-digit point index, for example
                // "A01" and index 3 give "A01_00003". The search form has no "_" ("A0100003"). Any
                // set Legend replaces the name.
                if (m_analysis == AnalysisType.Scratch)
                {
                    strPostionName = strSelectWell + "_" + value.PointIndex.ToString("00000");
                    strSearchPostionName = strSelectWell + value.PointIndex.ToString("00000");

                    if (value.Legend != null)
                        strPostionName = value.Legend;
                }
                else if (m_analysis == AnalysisType.Single_Spheroid)
                {
                    // Single_Spheroid series take the well's own name, and a Legend replaces it
                    // only when it differs from the search form; for example, a Legend of
                    // "B0200001" on well "B02" point 1 keeps the name "B02". Positions without
                    // such a Legend share that name, so they fall into the same series, and each
                    // one's points replace the last.
                    strPostionName = strSelectWell;
                    strSearchPostionName = strSelectWell + value.PointIndex.ToString("00000");
                    if (value.Legend != null && !value.Legend.Equals(strSearchPostionName))
                        strPostionName = value.Legend;
                }
                else
                {
                    strPostionName = strSelectWell + "_" + value.PointIndex.ToString("00000");
                    if (value.Legend != null)
                        strPostionName = value.Legend;
                }

                // Positions with no data for the value type get no series and do not count towards
                // bUsed.
                if (!value.Value.ContainsKey(m_ValueType)) continue;
                PositionValue2 positions = value.Value[m_ValueType];

                // First time this name is seen: the series is hidden from the automatic legend and
                // paired with a custom LegendItem. That item is stored in Tag, so later calls and
                // btnChanegeLabel_MouseUp can find it from the series.
                if (WellChart.Series.IndexOf(strPostionName) == -1)
                {
                    WellChart.Series.Add(strPostionName);
                    ser = WellChart.Series[strPostionName];
                    ser.IsVisibleInLegend = false;
                    ser.Legend = CHART_LEGEND;

                    itm = new LegendItem();
                    LegendCell cell1 = new LegendCell();
                    LegendCell cell2 = new LegendCell();
                    LegendCell cell3 = new LegendCell();
                    LegendCell cell4 = new LegendCell();
                    LegendCell cell5 = new LegendCell();
                    LegendCell cell6 = new LegendCell();

                    itm.BorderColor = Color.White;
                    itm.BorderWidth = 2;

                    cell2.CellType = LegendCellType.Image;
                    // Red pixels in the check-box image are drawn transparent.
                    cell2.ImageTransparentColor = Color.Red;
                    cell2.Name = "Cell1";
                    cell2.Alignment = ContentAlignment.MiddleCenter;
                    cell2.ImageSize = new Size(150, 150);

                    cell4.CellType = LegendCellType.SeriesSymbol;
                    cell4.Name = "Cell2";
                    cell4.Alignment = ContentAlignment.MiddleCenter; //시리즈 심볼 패널 정렬
                    cell4.ImageSize = new Size(150, 150);

                    cell5.Name = "Cell3";
                    cell5.Text = strPostionName;
                    cell5.Alignment = ContentAlignment.MiddleCenter; //시리즈 명 정렬

                    // Only three of the cells are added: image, symbol and name, in that order, so
                    // Cells[0] is the image cell used for the check box below.
                    itm.Cells.Add(cell2);
                    itm.Cells.Add(cell4);
                    itm.Cells.Add(cell5);
                    itm.Color = Color.FromArgb(252, 180, 65);
                    itm.Name = strPostionName;
                    itm.SeriesName = ser.Name;

                    ser.Tag = itm;

                    // Outside Single_Spheroid, the check-box images are written once into the
                    // working directory from resources. The image cell then shows the position's
                    // bUsed state, and an excluded position's series is disabled so its line is
                    // hidden.
                    if (m_analysis != AnalysisType.Single_Spheroid)
                    {
                        string chk_checked = Environment.CurrentDirectory + "\\chk_checked.png";
                        string chk_unchecked = Environment.CurrentDirectory + "\\chk_unchecked.png";

                        if (!File.Exists(chk_checked))
                            Resources.chk_checked.Save(chk_checked);
                        if (!File.Exists(chk_unchecked))
                            Resources.chk_unchecked.Save(chk_unchecked);

                        if (value.bUsed)
                        {
                            ser.Enabled = true;
                            itm.Cells[0].Image = chk_checked;
                        }
                        else
                        {
                            ser.Enabled = false;
                            itm.Cells[0].Image = chk_unchecked;
                        }
                    }
                  
                    // The custom item is added only when SetupWellChart has created the legend.
                    if (WellChart.Legends.FindByName(CHART_LEGEND) != null)
                        WellChart.Legends[CHART_LEGEND].CustomItems.Add(itm);
                }

                else
                {
                    // An existing series gets its LegendItem back from Tag. The check images
                    // already exist on disk because they were written when this series was first
                    // added, under the same analysis-type condition.
                    ser = WellChart.Series[strPostionName];
                    itm = (LegendItem)ser.Tag;
                    if (m_analysis != AnalysisType.Single_Spheroid)
                    {
                        ser.Enabled = value.bUsed;
                        itm.Cells[0].Image = Environment.CurrentDirectory + (value.bUsed ? "\\chk_checked.png" : "\\chk_unchecked.png");
                    }
                }

                // The tooltip prefixes the series name and shows the X label and the Y value with
                // two decimals; only the word Cycle or Time differs by X axis type.
                if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.CYCLE)
                    ser.ToolTip = string.Format("[{0}]", strPostionName) + " Cycle [#VALX], Value [#VALY{F2}]";
                else
                    ser.ToolTip = string.Format("[{0}]", strPostionName) + " Time [#VALX], Value [#VALY{F2}]";

                ser.LabelForeColor = Color.Black;
                ser.Label = "";
                ser.ChartType = SeriesChartType.Spline;
                ser.IsXValueIndexed = false;
                ser.BorderWidth = m_BorderWidth;

                // Included positions are drawn solid and excluded ones dash-dot-dot; the flag also
                // feeds the well's bUsed.
                if (value.bUsed)
                {
                    bUsed = true;
                    ser.BorderDashStyle = ChartDashStyle.Solid;
                }
                else
                {
                    // This dash style is set only for excluded positions. Included positions are
                    // drawn solid.
                    ser.BorderDashStyle = ChartDashStyle.DashDotDot;
                }

                // With a status, the selected position uses the status colour at full opacity and
                // every other position uses it at alpha 150 of 255.
                if (analysis.Status != null)
                {
                    if (value.PointIndex == nSelectMoveIndex)
                        ser.Color = analysis.Status.Color;
                    else
                        ser.Color = Color.FromArgb(150, analysis.Status.Color);
                }
                else
                {
                    // Without a status, channels 0 to 3 map to black, green, red and blue, with
                    // alpha 150 for positions that are not selected; any other channel index
                    // leaves ser.Color as it was.
                    if (value.PointIndex == nSelectMoveIndex)
                    {
                        if (m_nSelectWellChannel == 0) ser.Color = Color.FromArgb(0, 0, 0);
                        else if (m_nSelectWellChannel == 1) ser.Color = Color.FromArgb(0, 255, 0);
                        else if (m_nSelectWellChannel == 2) ser.Color = Color.FromArgb(255, 0, 0);
                        else if (m_nSelectWellChannel == 3) ser.Color = Color.FromArgb(0, 0, 255);
                    }
                    else
                    {
                        if (m_nSelectWellChannel == 0) ser.Color = Color.FromArgb(150, 0, 0, 0);
                        else if (m_nSelectWellChannel == 1) ser.Color = Color.FromArgb(150, 0, 255, 0);
                        else if (m_nSelectWellChannel == 2) ser.Color = Color.FromArgb(150, 255, 0, 0);
                        else if (m_nSelectWellChannel == 3) ser.Color = Color.FromArgb(150, 0, 0, 255);
                    }
                }

                // PointIndex % 9 + 1 gives 1 to 9, so the marker cycles through nine styles and
                // never gets the value 0; for example, index 10 gives 2, the same as index 1.
                ser.MarkerStyle = (MarkerStyle)(value.PointIndex % 9 + 1);
                ser.MarkerSize = 15;
                ser.MarkerBorderColor = Color.Black;
                ser.MarkerBorderWidth = 1;

                itm.ImageStyle = LegendImageStyle.Marker;
                itm.MarkerStyle = ser.MarkerStyle;
                itm.MarkerSize = ser.MarkerSize;
                // This overrides the size copied on the line above, so legend markers are always
                // 30 while series markers are 15; the legend marker also copies the series colour.
                itm.MarkerSize = 30;
                itm.MarkerColor = ser.Color;

                if (!value.Value.ContainsKey(m_ValueType)) continue;

                // Each entry in the channel's dictionary is a dictionary keyed by Y axis type.
                // Values are taken in the order the outer dictionary enumerates them, and entries
                // without the current Y axis type are skipped, so later values move up one slot.
                if (positions.Value[m_nSelectWellChannel] != null && positions.Value[m_nSelectWellChannel].Count > 0)
                {
                    List<double> lstTemp = new List<double>();

                    foreach (Dictionary<int, double> InnerValue in positions.Value[m_nSelectWellChannel].Values)
                    {
                        if (InnerValue.ContainsKey(GraphValue.m_Unit.m_YAxisType))
                            lstTemp.Add(InnerValue[GraphValue.m_Unit.m_YAxisType]);
                    }

                    // Despite its name, this buffer holds the values plotted on Y; an empty result
                    // leaves the series as it was.
                    xAxisBuff = lstTemp.ToArray();
                    if (xAxisBuff == null || xAxisBuff.Length == 0) continue;

                    // For example, with a factor of 0.5 a raw value of 7 becomes 3.5, and for
                    // Attached_Cell_Counting or Whole_Intensity_Level it is rounded up to 4.
                    for (int i = 0; i < xAxisBuff.Length; ++i)
                    {
                        xAxisBuff[i] = dFactor * xAxisBuff[i];
                        if (m_analysis == AnalysisType.Attached_Cell_Counting)
                            xAxisBuff[i] = Math.Ceiling(xAxisBuff[i]);
                        else if (m_analysis == AnalysisType.Whole_Intensity_Level)
                            xAxisBuff[i] = Math.Ceiling(xAxisBuff[i]);
                    }

                    // The old points are cleared so a refresh replaces the data instead of
                    // appending to it.
                    ser.Points.Clear();

                    // The X label for the i-th value is the 1-based cycle number, the elapsed time
                    // m_Interval*i formatted by TimeToString, or the start time plus m_Interval*i
                    // seconds. For example, an interval of 600 at i = 3 is 1800 seconds after the
                    // start. The escaped slashes in the format stay literal slashes whatever the
                    // culture.
                    for (int i = 0; i < xAxisBuff.Length; ++i)
                    {
                        if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.CYCLE)
                            ser.Points.AddXY((i + 1).ToString(), xAxisBuff[i]);
                        else if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.ELAPSED)
                            ser.Points.AddXY(
                                SoftwareInfo.TimeToString(
                                    GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * i),
                                xAxisBuff[i]);
                        else if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.DATETIME)
                            ser.Points.AddXY(
                                StartDateTime.AddSeconds(
                                    GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * i).ToString(
                                        "MM\\/dd\\/yyyy HH:mm"), xAxisBuff[i]);
                    }
                }
            }

            analysis.bUsed = bUsed;
        }

        /// <summary>
        /// Sets both axis titles from the current unit settings and copies them into the title text
        /// boxes; it does nothing when there is no chart area.
        /// </summary>
        private void UpdateChartTitles()
        {
            if (WellChart.ChartAreas.Count == 0) return;
            ChartArea chartArea = WellChart.ChartAreas[CHART_AREA];

            chartArea.AxisX.Title = GraphValue.m_Unit.GetXaxisString();
            txtTitleXaxis.Text = chartArea.AxisX.Title;
            chartArea.AxisY.Title = GraphValue.m_Unit.GetYaxisTitleString(m_ValueType);
            txtTitleYaxis.Text = chartArea.AxisY.Title;

        }

        /// <summary>
        /// Redraws both plate pictures and then acts on the display mode chosen in
        /// chkRawDataAverage: 1 rebuilds the chart, 2 selects the well's column in the raw-data
        /// grid and previews that row's cycle, and 3 previews the mark image for Scratch and
        /// Single_Spheroid. Index 0 only redraws.
        /// </summary>
        private void picPlate_MouseUp(object sender, MouseEventArgs e)
        {
            picGraphPlate.Draw(GraphValue.m_DrawComponentInfo);
            picGraphWell.Draw(GraphValue.m_DrawComponentInfo);

            if (chkRawDataAverage.SelectedIndex == 1)
            {
                // The previous well's series and custom legend items are dropped first; Setup then
                // rebuilds the area and legend, and Update fills in the new well's series.
                WellChart.Series.Clear();

                if (WellChart.Legends.FindByName(CHART_LEGEND) != null)
                {
                    Legend legend = WellChart.Legends[CHART_LEGEND];
                    WellChart.Legends[CHART_LEGEND].CustomItems.Clear();
                }
                SetupWellChart();
                UpdateWellChart();
            }
            else if (chkRawDataAverage.SelectedIndex == 2)
            {
                SelectRawDataForCurrentWell();

                if (ListRawData.SelectedCells.Count > 0)
                {
                    // The cycle comes from the "Cycle" column of the first selected cell's row;
                    // text that does not parse gives cycle 0.
                    int nIndex = ListRawData.SelectedCells[0].RowIndex;
                    DataGridViewRow row = ListRawData.Rows[nIndex];

                    int nCycleIndex;
                    int.TryParse(row.Cells["Cycle"].Value.ToString(), out nCycleIndex);

                    PreviewImage(m_analysis, nCycleIndex);
                }
            }
            else if (chkRawDataAverage.SelectedIndex == 3)
            {
                // Turns off the size display on the preview before the mark image is shown.
                m_Preview.m_bDisplaySize = false;
                
                if (m_analysis == AnalysisType.Scratch)
                {
                    PreviewMarkImage();
                }
                else if (m_analysis == AnalysisType.Single_Spheroid)
                {
                    PreviewMarkImage();
                }
            }
        }

        /// <summary>
        /// Moves the raw-data grid selection to row 0 and to the column for the current well (in
        /// well-table mode) or the current position, found by counting wells in key order from
        /// m_PlateCellGroup's copy of the values. It then enables the save-image button only when
        /// the selected well has values for the raw channel and Y axis type.
        /// </summary>
        private void SelectRawDataForCurrentWell()
        {
            int nSelectWellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nSelectMoveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();

            if (nSelectWellIndex < 0 || nSelectMoveIndex < 0) return;

            // Counting starts at 2. In well-table mode the count goes up before the check, so the
            // first well with data maps to column 3; in position mode the count goes up after the
            // check, so the first position maps to column 2.
            int x = 2; //Y plate 1 plate 2 plate 3
            bool bFind = false;
            // The columns are counted over the analysis values sorted by well key, using
            // m_PlateCellGroup.GraphValue rather than the form's own GraphValue.
            var sortedDictionary = m_PlateCellGroup.GraphValue.m_AnalysisValues.OrderBy(kv => kv.Key).ToList();

            foreach (KeyValuePair<string, AnalysisValues> kv in sortedDictionary) //이전값
            {
                AnalysisValues analysis = kv.Value;

                // Well-table mode: each well with data adds one column. The loop stops at the
                // selected well; if that well has no data, x is set to -1 so the fallback selects
                // column 0. For example, if A01 and A02 both have data and A02 is selected, x ends
                // at 4.
                if (m_bWellTable)
                {
                    if (analysis.Values.ContainsKey(m_ValueType))
                    {
                        WellValue wellAnalysis = analysis.Values[m_ValueType].WellValue;

                        if (wellAnalysis.Count[m_nSelectRawChannel] != null
                            && wellAnalysis.Count[m_nSelectRawChannel].Count > 0
                            && wellAnalysis.Count[m_nSelectRawChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType)
                            && wellAnalysis.Count[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType].Count > 0)
                            ++x;

                        if (analysis.WellIndex == nSelectWellIndex)
                        {
                            if (wellAnalysis.Count[m_nSelectRawChannel].Count == 0 ||
                                !wellAnalysis.Count[m_nSelectRawChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType) ||
                                wellAnalysis.Count[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType].Count == 0)
                                x = -1;
                            break;
                        }
                    }
                }

                else
                {
                    // Position mode: each position of a well with data adds one column until the
                    // selected well and point index are found. For example, if A01 has two
                    // positions and the first position of A02 is selected, x ends at 4. bFind is
                    // reset for each well, so the outer loop stops only on a match.
                    if (analysis.Values.ContainsKey(m_ValueType))
                    {
                        WellValue wellAnalysis = analysis.Values[m_ValueType].WellValue;
                        bFind = false;
                        
                        if (wellAnalysis.Count[m_nSelectRawChannel] != null
                            && wellAnalysis.Count[m_nSelectRawChannel].Count > 0
                            && wellAnalysis.Count[m_nSelectRawChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType)
                            && wellAnalysis.Count[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType].Count > 0)
                        {
                            foreach (KeyValuePair<string, PositionValue1> kv2 in analysis.PositionValues)
                            {
                                PositionValue1 pv = kv2.Value;

                                if (analysis.WellIndex == nSelectWellIndex && pv.PointIndex == nSelectMoveIndex)
                                {
                                    bFind = true;
                                    break;
                                }
                                ++x;
                            }
                        }

                        if (bFind)
                        {
                            break;
                        }
                    }
                }
            }

            ListRawData.ClearSelection();

            // The selection always goes to the first row; only the column varies.
            int y = 0;
            // When x is -1 or runs past the row's cells, the first cell of the row is selected
            // instead.
            if (y >= 0 && ListRawData.Rows.Count > y && x >= 0 && ListRawData.Rows[y].Cells.Count > x)
            {
                ListRawData.FirstDisplayedScrollingRowIndex = y;
                ListRawData.CurrentCell = ListRawData.Rows[y].Cells[x];
                ListRawData.CurrentCell.Selected = true;
                ListRawData.BeginEdit(true);
            }
            else if (y >= 0 && ListRawData.Rows.Count > y)
            {
                ListRawData.FirstDisplayedScrollingRowIndex = y;
                ListRawData.CurrentCell = ListRawData.Rows[y].Cells[0];
                ListRawData.CurrentCell.Selected = true;
                ListRawData.BeginEdit(true);
            }

            // Save image 

            string strSelectWell = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();

            bFind = false;

            // The button is enabled only when the selected well has a non-empty value list for the
            // raw channel and the current Y axis type.
            if (strSelectWell != null && GraphValue.m_AnalysisValues.ContainsKey(strSelectWell))
                if (GraphValue.m_AnalysisValues[strSelectWell].Values.ContainsKey(m_ValueType))
                    if (GraphValue.m_AnalysisValues[strSelectWell].Values.ContainsKey(m_ValueType))
                        if (GraphValue.m_AnalysisValues[strSelectWell].Values[m_ValueType].WellValue.Count[
                            m_nSelectRawChannel] != null
                            && GraphValue.m_AnalysisValues[strSelectWell].Values[m_ValueType].WellValue.Count[
                                m_nSelectRawChannel].Count > 0
                            && GraphValue.m_AnalysisValues[strSelectWell].Values[m_ValueType].WellValue.Count[
                                m_nSelectRawChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType)
                            && GraphValue.m_AnalysisValues[strSelectWell].Values[m_ValueType].WellValue.Count[
                                m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType].Count > 0)
                        {
                            bFind = true;
                        }

            btnSaveImage.SetImageEnable(bFind);
        }

        /// <summary>
        /// Handles a click on the well picture with the same display modes as the plate click, but
        /// without redrawing or rebuilding the chart. Mode 1 only refreshes the series, mode 2
        /// previews the selected row's cycle without moving the grid selection, and mode 3 previews
        /// the mark image for any analysis type.
        /// </summary>
        private void picWell_MouseUp(object sender, MouseEventArgs e)
        {
            if (chkRawDataAverage.SelectedIndex == 1)
            {
                UpdateWellChart();
            }
            else if (chkRawDataAverage.SelectedIndex == 2)
            {
                if (ListRawData.SelectedCells.Count > 0)
                {
                    int nIndex = ListRawData.SelectedCells[0].RowIndex;
                    DataGridViewRow row = ListRawData.Rows[nIndex];

                    int nCycleIndex;
                    int.TryParse(row.Cells["Cycle"].Value.ToString(), out nCycleIndex);

                    PreviewImage(m_analysis, nCycleIndex);
                }
            }
            else if (chkRawDataAverage.SelectedIndex == 3)
            {
                m_Preview.m_bDisplaySize = false;
                PreviewMarkImage();
            }
        }

        /// <summary>
        /// Switches m_bShowMedian only when the checked box disagrees with it, so a pair of check
        /// changes triggers at most one refresh for each actual switch.
        /// </summary>
        private void chkWell_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWellAverage.Checked && m_bShowMedian)
            {
                m_bShowMedian = false;
                UpdateWellChart();
            }
            else if (chkWellMedian.Checked && !m_bShowMedian)
            {
                m_bShowMedian = true;
                UpdateWellChart();
            }
        }

        /// <summary>
        /// Renames the legend of the selected position. Empty text, or a name already used as a key
        /// or legend by any position of the well, makes it return with nothing changed. Otherwise
        /// it rebuilds the position's current series name, removes that series and its custom
        /// legend item, stores the new Legend, and lets UpdateWellChart add the series again under
        /// the new name. For example, renaming "A01_00002" to "Ctrl" removes the old series and
        /// adds one named "Ctrl".
        /// </summary>
        private void btnChanegeLabel_MouseUp(object sender, MouseEventArgs e)
        {
            if (txtLegend.Text == null || txtLegend.Text == "") return;
            if (m_nSelectWellChannel == -1) return;

            int nSelectWellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nSelectMoveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();
            string strSelectWell = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();

            Dictionary<string, AnalysisValues> dicAnalysisValues = GraphValue.m_AnalysisValues;
            if (strSelectWell == null || !dicAnalysisValues.ContainsKey(strSelectWell)) return;
            AnalysisValues analysisValue = dicAnalysisValues[strSelectWell];

            foreach (KeyValuePair<string, PositionValue1> kv in analysisValue.PositionValues)
            {
                string strKey = kv.Key;
                PositionValue1 posValue = kv.Value;

                if (strKey.Equals(txtLegend.Text) || (posValue.Legend != null && posValue.Legend.Equals(txtLegend.Text)))
                    return;
            }

            string strPostionName = null;
            string strSearchPostionName = null;

            foreach (KeyValuePair<string, PositionValue1> kv in analysisValue.PositionValues)
            {
                string strKey = kv.Key;
                PositionValue1 posValue = kv.Value;

                if (posValue.PointIndex == nSelectMoveIndex)
                {
                    if (m_analysis == AnalysisType.Scratch)
                    {
                        // This Scratch name has the "_", like the name built in UpdateWellChart,
                        // so an unrenamed Scratch series is matched by IndexOf here.
                        strPostionName = strSelectWell + "_" + posValue.PointIndex.ToString("00000");
                        strSearchPostionName = strSelectWell + posValue.PointIndex.ToString("00000");

                        if (posValue.Legend != null && !posValue.Legend.Equals(strSearchPostionName))
                            strPostionName = posValue.Legend;
                    }
                    else if (m_analysis == AnalysisType.Single_Spheroid)
                    {
                        // Rebuilds the name exactly as UpdateWellChart does for Single_Spheroid,
                        // so the existing series can be found and removed.
                        strPostionName = strSelectWell;
                        strSearchPostionName = strSelectWell + posValue.PointIndex.ToString("00000");
                        if (posValue.Legend != null && !posValue.Legend.Equals(strSearchPostionName))
                            strPostionName = posValue.Legend;
                    }
                    else
                    {
                        strPostionName = strSelectWell + "_" + posValue.PointIndex.ToString("00000");
                        if (posValue.Legend != null)
                            strPostionName = posValue.Legend;
                    }

                    // The series and its legend item must both go: UpdateWellChart looks series up
                    // by name, so leaving the old series would keep it on the chart beside the
                    // renamed one.
                    if (WellChart.Series.IndexOf(strPostionName) > -1)
                    {
                        Series series = WellChart.Series[strPostionName];
                        LegendItem itm = (LegendItem)series.Tag;
                        WellChart.Series.Remove(series);

                        if (WellChart.Legends.FindByName(CHART_LEGEND) != null)
                            WellChart.Legends[CHART_LEGEND].CustomItems.Remove(itm);
                    }
                    posValue.Legend = txtLegend.Text;
                    break;
                }
            }

            // The text box is cleared before the refresh so the same name is not submitted again
            // by accident.
            txtLegend.Text = null;
            UpdateWellChart();
        }

        /// <summary>
        /// Marks the first position with the selected point index as included. The refresh then
        /// draws it solid, enables its series, shows the checked image and updates the well's
        /// bUsed.
        /// </summary>
        private void btnIncludePosition_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_nSelectWellChannel == -1) return;

            int nSelectWellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nSelectMoveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();
            string strSelectWell = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();

            GraphValue.SetParamValue();

            Dictionary<string, AnalysisValues> dicAnalysisValues = GraphValue.m_AnalysisValues;
            if (strSelectWell == null || !dicAnalysisValues.ContainsKey(strSelectWell)) return;
            AnalysisValues analysisValue = dicAnalysisValues[strSelectWell];

            foreach (KeyValuePair<string, PositionValue1> kv in analysisValue.PositionValues)
            {
                PositionValue1 posValue = kv.Value;
                if (posValue.PointIndex == nSelectMoveIndex)
                {
                    posValue.bUsed = true;
                    break;
                }
            }
            UpdateWellChart();
        }

        /// <summary>
        /// Marks the first position with the selected point index as excluded. The refresh then
        /// draws it dash-dot-dot, hides its series outside Single_Spheroid, and recomputes the
        /// well's bUsed from the remaining positions.
        /// </summary>
        private void btnExcludePosition_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_nSelectWellChannel == -1) return;

            int nSelectWellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nSelectMoveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();
            string strSelectWell = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();

            GraphValue.SetParamValue();

            Dictionary<string, AnalysisValues> dicAnalysisValues = GraphValue.m_AnalysisValues;
            if (strSelectWell == null || !dicAnalysisValues.ContainsKey(strSelectWell)) return;
            AnalysisValues analysisValue = dicAnalysisValues[strSelectWell];

            foreach (KeyValuePair<string, PositionValue1> kv in analysisValue.PositionValues)
            {
                PositionValue1 posValue = kv.Value;
                if (posValue.PointIndex == nSelectMoveIndex)
                {
                    posValue.bUsed = false;
                    break;
                }
            }
            UpdateWellChart();
        }


        /// <summary>
        /// Rebuilds the series styles and points through the same refresh used everywhere else.
        /// </summary>
        private void chkMarker_CheckedChanged(object sender, EventArgs e)
        {
            UpdateWellChart();
        }

        /// <summary>
        /// Stores a clone of the form's GraphValue in m_PlateCellGroup; SelectRawDataForCurrentWell
        /// counts grid columns from this stored copy.
        /// </summary>
        private void btnWellGraphApply_MouseUp(object sender, MouseEventArgs e)
        {
            m_PlateCellGroup.GraphValue = GraphValue.Clone() as GraphValues;            
        }
    }
}

/*
 * Builds tab-separated text of chart and raw-data values for the clipboard, and handles the chart
 * setting controls: titles, fonts, axis types, axis ranges, the legend and the raw-data statistic.
 * The export methods read the project settings through
 * GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo. They scale each value by the factor
 * from PlateMap.Unit.GetFactor and format it with PlateMap.Unit.GetStringFormat. The handlers
 * share form state: m_ValueType, m_analysis, the selected channels, m_RawDataType and the unit
 * held in GraphValue.m_Unit. Unit and axis handlers update GraphValue.m_Unit first, then rebuild
 * the chart or raw-data list so the redraw uses the new setting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Information;

namespace MapEditor
{
    public partial class FormDataView : Form
    {
        #region Export Chart
        /// <summary>
        /// Builds the export text for the currently selected well and places it on the clipboard.
        /// The true argument to Clipboard.SetDataObject keeps the data on the clipboard after the
        /// application exits.
        /// </summary>
        private void SetupWellDragRawDataToExcel()
        {
            DataObject dataObj = new DataObject();
            string result = SetupWellDragExcelData(GraphValue, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectName);
            dataObj.SetData(DataFormats.Text, result);
            dataObj.SetData(DataFormats.UnicodeText, result);
            Clipboard.SetDataObject(result, true);
        }

        /// <summary>
        /// Returns a header block, then a column header row, then one row per cycle that lies
        /// inside the chart's current X-axis range. Each row holds a date, an elapsed time and one
        /// cell per used position of the selected well. Unless the analysis is Single_Spheroid, the
        /// row then adds the median or mean, the standard error and the standard deviation. Only
        /// the entry of graphValues.m_AnalysisValues whose key equals the selected well string is
        /// exported.
        /// </summary>
        private string SetupWellDragExcelData(PlateMap.GraphValues graphValues, string projectName)
        {
            // This factor converts each stored value into the selected unit. It depends on the
            // analysis type, the image and view resolutions, the value type, the Y-axis unit type
            // and the vessel radius. Every exported number, including the summary statistics, is
            // multiplied by it.
            double result = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, m_ValueType, GraphValue.m_Unit.m_YAxisType,
                GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Project name" + "\t" + graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectName);
            // Only X4, X10 and X20 write an objective lens line. Any other magnification leaves
            // that line out of the header.
            if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X4) sb.AppendLine("Objective lens\tx4");
            else if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X10) sb.AppendLine("Objective lens\tx10");
            else if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X20) sb.AppendLine("Objective lens\tx20");
            sb.AppendLine("TotalTime" + "\t" + SoftwareInfo.TimeToString(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_ElapseTime));
            sb.AppendLine("Interval" + "\t" + SoftwareInfo.TimeToString(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval));
            sb.AppendLine("Cycle" + "\t" + graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle.ToString());
            sb.AppendLine("Manual Focus" + "\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bManualFocus ? "ON" : "OFF"));
            sb.AppendLine("Auto Focus" + "\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAutoFocus ? "ON" : "OFF"));
            sb.AppendLine("AF - All Cycle" + "\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAllCycleFocus ? "ON" : "OFF"));
            sb.AppendLine("AF - All Channel" + "\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelFocus ? "ON" : "OFF"));
            sb.AppendLine("AF - All Position" + "\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAllPositionAF ? "ON" : "OFF"));
            sb.AppendLine("");

            // Channel indices 0 to 3 map to Bright, GFP, RFP and DAPI. Any other index writes no
            // channel line, but the blank line after it is still written.
            if (m_nSelectWellChannel == 0) sb.AppendLine(string.Format("Channel:\tBright"));
            else if (m_nSelectWellChannel == 1) sb.AppendLine(string.Format("Channel:\tGFP"));
            else if (m_nSelectWellChannel == 2) sb.AppendLine(string.Format("Channel:\tRFP"));
            else if (m_nSelectWellChannel == 3) sb.AppendLine(string.Format("Channel:\tDAPI"));
            
            sb.AppendLine("");
            // The view type name is looked up by using m_ValueType as the key or index into the
            // unit's view type strings.
            sb.AppendLine(string.Format("View Type:\t{0}", GraphValue.m_Unit.GetViewTypeStrings()[m_ValueType]));
            sb.AppendLine(string.Format("Unit Type:\t{0}", GraphValue.m_Unit.GetYaxisString(m_ValueType)));
            sb.AppendLine("");

            DateTime projectTime;
            projectTime = new DateTime();
            // If the stored creation time does not parse, TryParse sets projectTime to
            // DateTime.MinValue. The exported dates then count from that value instead of from the
            // project start.
            DateTime.TryParse(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_CreateTime, out projectTime);

            sb.Append("Date Time");
            sb.Append("\t");
            sb.Append("Elapsed Time");
            sb.Append("\t");

            int wellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int moveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();
            // The data rows below are built only from the analysis entry whose key equals this
            // string.
            string wellString = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();

            // Writes one header cell for each position of the selected well that has bUsed set.
            // The data loop below walks the same dictionary with the same filter, so each value
            // lands under its own position header.
            foreach (KeyValuePair<string, PlateMap.AnalysisValues> anaKV in graphValues.m_AnalysisValues)
            {
                string wildString1 = anaKV.Key;
                PlateMap.AnalysisValues analysisValue = anaKV.Value;

                if (wildString1.Equals(wellString) == false) continue;

                foreach (KeyValuePair<string, PlateMap.PositionValue1> posKV1 in analysisValue.PositionValues)
                {
                    if (posKV1.Value.bUsed == false) continue;
                    sb.Append(posKV1.Key + "\t");
                }
            }

            // Single_Spheroid exports positions only. The summary columns are added to both the
            // header row and the data rows only for other analysis types.
            if (m_analysis != AnalysisType.Single_Spheroid)
            {
                if (m_bShowMedian) sb.Append("Median" + "\t");
                else sb.Append("Mean" + "\t");
                sb.Append("Standard Error" + "\t");
                sb.Append("Standard Deviation" + "\t");
            }
            sb.AppendLine("");

            // Without a chart area there is no X range to filter by, so only the header block and
            // the column row are returned.
            if (WellChart.ChartAreas.Count == 0) return sb.ToString();
            ChartArea ca = WellChart.ChartAreas[CHART_AREA];

            if (graphValues.m_GraphValue.ContainsKey(m_ValueType) == true)
            {
                PlateMap.GraphValue grahpValue = graphValues.m_GraphValue[m_ValueType];
                // cy is zero-based, but the X axis counts cycles from 1, so cy + 1 is compared
                // with the axis limits. For example, with Minimum 3 and Maximum 5, only cy 2, 3
                // and 4 are written. The loop bound is the number of cycles stored for the
                // selected channel.
                for (int cy = 0; cy < grahpValue.Count[m_nSelectWellChannel]; cy++)
                {
                    if (ca.AxisX.Minimum > cy + 1) continue;
                    if (ca.AxisX.Maximum < cy + 1) continue;

                    // The row time is the creation time plus Interval * cy seconds. With an
                    // interval of 600 and cy 3, this adds 1800 seconds. The escaped slashes keep a
                    // literal '/' in the date regardless of the culture's date separator.
                    sb.Append(projectTime.AddSeconds((double)(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * cy)).ToString("MM\\/dd\\/yyyy HH:mm"));
                    sb.Append("\t");
                    sb.Append(SoftwareInfo.TimeToString(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * cy));
                    sb.Append("\t");

                    foreach (KeyValuePair<string, PlateMap.AnalysisValues> anaKV in graphValues.m_AnalysisValues)
                    {
                        string wildString1 = anaKV.Key;
                        PlateMap.AnalysisValues analysisValue = anaKV.Value;

                        if (wildString1.Equals(wellString) == false) continue;
                        
                        foreach (KeyValuePair<string, PlateMap.PositionValue1> posKV1 in analysisValue.PositionValues)
                        {
                            if (posKV1.Value.bUsed == false) continue;
                            
                            // A position with no data for this view type adds an empty cell to the row.
                            if (posKV1.Value.Value.ContainsKey(m_ValueType) == false) { sb.Append("\t"); continue; }
                            PlateMap.PositionValue2 posValue2 = (posKV1.Value.Value[m_ValueType]);
                            
                            // A missing channel dictionary or a missing cycle gives an empty cell,
                            // not a zero.
                            if (posValue2.Value[m_nSelectWellChannel] == null || posValue2.Value[m_nSelectWellChannel].ContainsKey(cy) == false) { sb.Append("\t"); continue; }
                            // The value must also exist for the selected Y-axis unit type.
                            // Otherwise the cell stays empty.
                            if (posValue2.Value[m_nSelectWellChannel][cy].ContainsKey(GraphValue.m_Unit.m_YAxisType) == false) { sb.Append("\t"); continue; }
                            
                            // The stored value is scaled into the selected unit and formatted
                            // using the analysis, value type and Y-axis type.
                            double p1value = posValue2.Value[m_nSelectWellChannel][cy][GraphValue.m_Unit.m_YAxisType] * result;
                            sb.Append(p1value.ToString(PlateMap.Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, true)));
                            sb.Append("\t");
                        }

                        if (m_analysis != AnalysisType.Single_Spheroid)
                        {

                            // If the well has no summary values for this view type, the three
                            // summary cells are not written, and the row ends after the position
                            // cells.
                            if (analysisValue.Values.ContainsKey(m_ValueType) == false) continue;
                            PlateMap.WellValues wellValues = analysisValue.Values[m_ValueType];
                            // Unlike a position cell, a missing summary statistic is written as a
                            // formatted 0, because wValue starts at 0 and is only replaced when
                            // the channel, unit type and cycle are all present.
                            double wValue = 0;

                            // m_bShowMedian picks the same statistic as the header written above,
                            // so the first summary column matches its heading.
                            if (m_bShowMedian)
                            {
                                if (wellValues.WellValue.Median[m_nSelectWellChannel] != null && wellValues.WellValue.Median[m_nSelectWellChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType) && wellValues.WellValue.Median[m_nSelectWellChannel][GraphValue.m_Unit.m_YAxisType].ContainsKey(cy))
                                    wValue = wellValues.WellValue.Median[m_nSelectWellChannel][GraphValue.m_Unit.m_YAxisType][cy];
                            }
                            else
                            {
                                if (wellValues.WellValue.Mean[m_nSelectWellChannel] != null && wellValues.WellValue.Mean[m_nSelectWellChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType) && wellValues.WellValue.Mean[m_nSelectWellChannel][GraphValue.m_Unit.m_YAxisType].ContainsKey(cy))
                                    wValue = wellValues.WellValue.Mean[m_nSelectWellChannel][GraphValue.m_Unit.m_YAxisType][cy];
                            }
                            wValue *= result;

                            sb.Append(wValue.ToString(PlateMap.Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, true)));
                            sb.Append("\t");

                            // wValue is reset before each statistic, so a missing standard error
                            // or deviation is written as 0 and does not repeat the previous
                            // column's value.
                            wValue = 0;
                            if (wellValues.WellValue.StErr[m_nSelectWellChannel] != null && wellValues.WellValue.StErr[m_nSelectWellChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType) && wellValues.WellValue.StErr[m_nSelectWellChannel][GraphValue.m_Unit.m_YAxisType].ContainsKey(cy))
                                wValue = wellValues.WellValue.StErr[m_nSelectWellChannel][GraphValue.m_Unit.m_YAxisType][cy] * result;

                            sb.Append(wValue.ToString(PlateMap.Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, true)));
                            sb.Append("\t");

                            wValue = 0;
                            if (wellValues.WellValue.StDev[m_nSelectWellChannel] != null && wellValues.WellValue.StDev[m_nSelectWellChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType) && wellValues.WellValue.StDev[m_nSelectWellChannel][GraphValue.m_Unit.m_YAxisType].ContainsKey(cy))
                                wValue = wellValues.WellValue.StDev[m_nSelectWellChannel][GraphValue.m_Unit.m_YAxisType][cy] * result;

                            sb.Append(wValue.ToString(PlateMap.Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, true)));
                            sb.Append("\t");
                            
                        }
                    }

                    // Ends the cycle's row. This line is written after every cycle inside the X
                    // range, even when all of its cells are empty.
                    sb.AppendLine("");
                }

            }

            return sb.ToString();

        }

        /// <summary>
        /// Copies the raw-data table to the clipboard as tab-separated text. The column headers are
        /// taken from the ListRawData grid. The method writes exactly one line per project cycle,
        /// from 0 to m_Cycle - 1. Each line holds the selected statistic (mean, median, standard
        /// error or deviation) for each well, in key order, in the selected unit.
        /// </summary>
        private void btnExportRawData2_MouseDown(object sender, MouseEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Project name" + "\t" + GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectName);
            if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X4) sb.AppendLine("Objective lens\tx4");
            else if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X10) sb.AppendLine("Objective lens\tx10");
            else if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X20) sb.AppendLine("Objective lens\tx20");
            sb.AppendLine("TotalTime" + "\t" + SoftwareInfo.TimeToString(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ElapseTime));
            sb.AppendLine("Interval" + "\t" + SoftwareInfo.TimeToString(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval));
            sb.AppendLine("Cycle" + "\t" + GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle.ToString());
            sb.AppendLine("Manual Focus" + "\t" + (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bManualFocus ? "ON" : "OFF"));
            sb.AppendLine("Auto Focus" + "\t" + (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAutoFocus ? "ON" : "OFF"));
            sb.AppendLine("AF - All Cycle" + "\t" + (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAllCycleFocus ? "ON" : "OFF"));
            sb.AppendLine("AF - All Channel" + "\t" + (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelFocus ? "ON" : "OFF"));
            sb.AppendLine("AF - All Position" + "\t" + (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAllPositionAF ? "ON" : "OFF"));
            sb.AppendLine("");

            // The channel label here uses m_nSelectRawChannel, the raw-data table's channel, not
            // the well chart's channel.
            if (m_nSelectRawChannel == 0) sb.AppendLine(string.Format("Channel:\tBright"));
            else if (m_nSelectRawChannel == 1) sb.AppendLine(string.Format("Channel:\tGFP"));
            else if (m_nSelectRawChannel == 2) sb.AppendLine(string.Format("Channel:\tRFP"));
            else if (m_nSelectRawChannel == 3) sb.AppendLine(string.Format("Channel:\tDAPI"));
                        
            sb.AppendLine("");
            sb.AppendLine(string.Format("View Type:\t{0}", GraphValue.m_Unit.GetViewTypeStrings()[m_ValueType]));
            // For the intensity value type outside a Scratch analysis, a second View Type line
            // saying Intensity is written in place of the Data Type and Unit Type lines.
            if (m_analysis != AnalysisType.Scratch && m_ValueType == PlateMap.INTENSITY)
            {
                sb.AppendLine(string.Format("View Type:\t{0}", "Intensity"));
            }
            else
            {
                // Only these four RawDataType values write a Data Type line. The unit line is
                // written in this branch either way.
                if (m_RawDataType == RawDataType.Mean) sb.AppendLine(string.Format("Data Type:\t{0}", "Mean"));
                else if (m_RawDataType == RawDataType.Median) sb.AppendLine(string.Format("Data Type:\t{0}", "Median"));
                else if (m_RawDataType == RawDataType.Error) sb.AppendLine(string.Format("Data Type:\t{0}", "Standard Error"));
                else if (m_RawDataType == RawDataType.Deviation) sb.AppendLine(string.Format("Data Type:\t{0}", "Standard Deviation"));
                sb.AppendLine(string.Format("Unit Type:\t{0}", GraphValue.m_Unit.GetYaxisString(m_ValueType)));
            }
            sb.AppendLine("");

            // The header row copies the grid's column headers in order. No tab follows the last
            // one, so the row has no trailing empty cell.
            var col = ListRawData.Columns.Count;
            for (int idx = 0; idx < col; idx++)
            {
                sb.Append(ListRawData.Columns[idx].HeaderText);
                if (idx + 1 < col) sb.Append("\t");
            }

            sb.Append(Environment.NewLine);

            // For each cycle, wellAverage collects one value per exported well, whichever
            // statistic m_RawDataType selects. NaN marks a missing value, so positions stay
            // aligned with the header columns.
            List<double> wellAverage = new List<double>();
            List<double> wellDeviation = new List<double>();
            List<double> wellStdErrors = new List<double>();
            List<double> wellMedian = new List<double>();

            bool[] m_bChannelSave = GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave;

            for (int ci = 0; ci < GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; ci++)
            {
                // Both lists are reset at the start of every cycle, so each line only holds that
                // cycle's values.
                wellAverage.Clear();
                wellDeviation.Clear();

                // The wells are sorted by key on every cycle, so each line lists them in the same
                // order.
                var well_plateCellGroup = m_PlateCellGroup.GraphValue.m_AnalysisValues.
                    OrderBy(kv => kv.Key).ToList();
                foreach (KeyValuePair<string, PlateMap.AnalysisValues> anaKV in well_plateCellGroup)
                {
                    PlateMap.AnalysisValues analysisValue = anaKV.Value;

                    if (analysisValue.Values.ContainsKey(m_ValueType) == false) continue;
                    PlateMap.WellValue wellValue = analysisValue.Values[m_ValueType].WellValue;

                    // Wells without a column in the table are skipped, as the column setup does. A
                    // well with no value for this cycle leaves its cell empty.
                    if (!HasWellColumn(wellValue)) continue;
                    // A well with no count for this cycle, channel and unit type gets NaN, which
                    // becomes an empty cell.
                    if (wellValue.Count[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType].ContainsKey(ci) == false) { wellAverage.Add(double.NaN); continue; }
                    // The list size is recorded before the statistic is looked up, so the check at
                    // the end can tell whether a value was added.
                    int nCount = wellAverage.Count;

                    if (m_RawDataType == RawDataType.Mean)
                    {
                        if (wellValue.Mean[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType].ContainsKey(ci))
                            wellAverage.Add(wellValue.Mean[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType][ci]);
                    }
                    else if (m_RawDataType == RawDataType.Median)
                    {
                        if (wellValue.Median[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType].ContainsKey(ci))
                            wellAverage.Add(wellValue.Median[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType][ci]);
                    }
                    else if (m_RawDataType == RawDataType.Error)
                    {
                        if (wellValue.StErr[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType].ContainsKey(ci))
                            wellAverage.Add(wellValue.StErr[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType][ci]);
                    }
                    else if (m_RawDataType == RawDataType.Deviation)
                    {
                        if (wellValue.StDev[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType].ContainsKey(ci))
                            wellAverage.Add(wellValue.StDev[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType][ci]);
                    }
                    // If the selected statistic had no entry for this cycle, or m_RawDataType
                    // matched none of the four branches, NaN is added. Every counted well then
                    // still has exactly one entry. For example, with Median selected and no median
                    // stored for cycle 4, the list grows by a NaN instead of staying one short.
                    if (wellAverage.Count == nCount) wellAverage.Add(double.NaN);
                }


                // When every well is NaN, or there are no wells, the cycle gets only the line
                // break below. The output then holds an empty line instead of a date with blank
                // cells.
                if (wellAverage.Any(v => !double.IsNaN(v)))
                {
                    // Same scaling factor as in the chart export. It is computed only for cycles
                    // that have at least one value.
                    double result = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                        GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, m_ValueType, GraphValue.m_Unit.m_YAxisType,
                        GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

                    DateTime projectTime;
                    projectTime = new DateTime();
                    DateTime.TryParse(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_CreateTime, out projectTime);

                    // The time stamp is followed by the zero-based cycle index padded to five
                    // digits. Cycle 7 gives " (00007)".
                    sb.Append(projectTime.AddSeconds((double)(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * ci)).ToString("MM\\/dd\\/yyyy HH:mm") + string.Format(" ({0:00000})", ci));
                    sb.Append("\t");
                    sb.Append(SoftwareInfo.TimeToString(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * ci));
                    sb.Append("\t");

                    double[] wa = wellAverage.ToArray();
                    for (int wai = 0; wai < wa.Length; wai++)
                    {
                        // Each value is scaled into the selected unit, and a NaN leaves its cell
                        // empty. No tab follows the last value, so the line has no trailing empty
                        // cell.
                        if (!double.IsNaN(wa[wai])) sb.Append((result * wa[wai]).ToString(PlateMap.Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, true)));
                        if (wai + 1 < wa.Length) sb.Append("\t");
                    }
                }

                // Written for every cycle, so the text always has m_Cycle data lines after the
                // header row.
                sb.Append(Environment.NewLine);
            }

            DataObject dataObj = new DataObject();
            dataObj.SetData(DataFormats.Text, sb.ToString());
            dataObj.SetData(DataFormats.UnicodeText, sb.ToString());
            Clipboard.SetDataObject(sb.ToString(), true);
        }
        #endregion

        #region Select Legend ##
        /// <summary>
        /// Marks every custom legend item as selected through SelectedLegendItem. The FindByName
        /// check comes first because the legend may not exist, and then nothing happens.
        /// </summary>
        private void btnSelectAll_MouseUp(object sender, MouseEventArgs e)
        {
            
            if (WellChart.Legends.FindByName(CHART_LEGEND) != null)
            {
                foreach (LegendItem item in WellChart.Legends[CHART_LEGEND].CustomItems)
                {
                    SelectedLegendItem(item, true);
                }
            }
        }

        /// <summary>
        /// The reverse of Select All: each custom legend item is passed to SelectedLegendItem with
        /// false.
        /// </summary>
        private void btnDeselectAll_MouseUp_1(object sender, MouseEventArgs e)
        {
            if (WellChart.Legends.FindByName(CHART_LEGEND) != null)
            {
                foreach (LegendItem item in WellChart.Legends[CHART_LEGEND].CustomItems)
                {
                    SelectedLegendItem(item, false);
                }
            }
        }
        #endregion

        #region Unit
        /// <summary>
        /// Sets the unit from the combo index and rebuilds the raw-data list, so the grid values
        /// are shown in the new unit. An index below 0 means nothing is selected, and the handler
        /// returns without changes.
        /// </summary>
        private void btnRawDataUnitType_MouseUp(object sender, MouseEventArgs e)
        {
            if (cmbRawDataUnitType.SelectedIndex < 0) return;

            GraphValue.m_Unit.SetUnit(cmbRawDataUnitType.SelectedIndex);
            ReadRawDataList();
        }
        #endregion

        #region RawData Menu
        /// <summary>
        /// One handler is shared by the four statistic check boxes. It acts only for the box that
        /// became checked, so unchecking the previous box does not reload the list a second time.
        /// </summary>
        private void chkRawDataMean_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.Equals(chkRawDataMean) == true && chkRawDataMean.Checked == true)
            {
                m_RawDataType = RawDataType.Mean;
                ReadRawDataList();
            }
            else if (sender.Equals(chkRawDataMedian) == true && chkRawDataMedian.Checked == true)
            {
                m_RawDataType = RawDataType.Median;
                ReadRawDataList();
            }
            else if (sender.Equals(chkRawDataError) == true && chkRawDataError.Checked == true)
            {
                m_RawDataType = RawDataType.Error;
                ReadRawDataList();
            }
            else if (sender.Equals(chkRawDataDeviation) == true && chkRawDataDeviation.Checked == true)
            {
                m_RawDataType = RawDataType.Deviation;
                ReadRawDataList();
            }
        }
        #endregion

        #region Common Menu, Slot Menu ************************************
        /// <summary>
        /// One handler serves the three title buttons. Empty text is ignored, so an empty box never
        /// clears an existing title.
        /// </summary>
        private void btnSetTitleChart_MouseUp(object sender, MouseEventArgs e)
        {
            if (WellChart.ChartAreas.Count == 0) return;
            ChartArea ca = WellChart.ChartAreas[CHART_AREA];

            if (sender.Equals(btnSetTitleChart) == true)
            {
                if (txtTitleChart.Text == null || txtTitleChart.Text == "") return;
                m_Title = txtTitleChart.Text;

                // These defaults apply only when the chart has no title yet. Otherwise the first
                // title's color and font are carried over to the new title.
                Color oldForgroundColor = Color.Black;
                Font oldFont = new Font("Segoe UI", 15);
                if (WellChart.Titles.Count > 0)
                {
                    oldForgroundColor = WellChart.Titles[0].ForeColor;
                    oldFont = WellChart.Titles[0].Font;
                }

                // Clearing and then adding leaves exactly one title. Index 0 is then always the
                // title being styled.
                WellChart.Titles.Clear();
                WellChart.Titles.Add(m_Title);
                WellChart.Titles[0].ForeColor = oldForgroundColor;
                WellChart.Titles[0].Font = oldFont;
            }
            else if (sender.Equals(btnSetTitleXaxis) == true)
            {
                if (txtTitleXaxis.Text == null || txtTitleXaxis.Text == "") return;

                // The custom X title is stored in the unit object, so GetXaxisString returns it
                // here and in later redraws.
                GraphValue.m_Unit.SetCustomXaxis(txtTitleXaxis.Text);
                ca.AxisX.Title = GraphValue.m_Unit.GetXaxisString();
            }
            else if (sender.Equals(btnSetTitleYaxis) == true)
            {
                if (txtTitleYaxis.Text == null || txtTitleYaxis.Text == "") return;

                // The custom Y title is stored per value type, so another view type keeps its own
                // title.
                GraphValue.m_Unit.SetCustomYaxis(txtTitleYaxis.Text, m_ValueType);
                ca.AxisY.Title = GraphValue.m_Unit.GetYaxisString(m_ValueType);
            }
        }

        /// <summary>
        /// Opens a font dialog filled with the font and color of the title picked by the sender,
        /// and applies the choice only when the user confirms. For the chart title with no title
        /// present, the dialog still opens, but the choice is discarded.
        /// </summary>
        private void btnSetFont_MouseUp(object sender, MouseEventArgs e)
        {
            if (WellChart.ChartAreas.Count == 0) return;
            ChartArea ca = WellChart.ChartAreas[CHART_AREA];

            using (FontDialog fd = new FontDialog())
            {
                fd.ShowColor = true;
                if (sender.Equals(btnSetFontChart) == true)
                {
                    if (WellChart.Titles.Count > 0)
                    {
                        fd.Font = WellChart.Titles[0].Font;
                        fd.Color = WellChart.Titles[0].ForeColor;
                    }
                }
                else if (sender.Equals(btnSetFontXaxis) == true)
                {
                    fd.Font = ca.AxisX.TitleFont;
                    fd.Color = ca.AxisX.TitleForeColor;
                }
                else if (sender.Equals(btnSetFontYaxis) == true)
                {
                    fd.Font = ca.AxisY.TitleFont;
                    fd.Color = ca.AxisY.TitleForeColor;
                }

                if (fd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    if (sender.Equals(btnSetFontChart) == true)
                    {
                        if (WellChart.Titles.Count > 0)
                        {
                            WellChart.Titles[0].Font = fd.Font;
                            WellChart.Titles[0].ForeColor = fd.Color;
                        }
                    }
                    else if (sender.Equals(btnSetFontXaxis) == true)
                    {
                        ca.AxisX.TitleFont = fd.Font;
                        ca.AxisX.TitleForeColor = fd.Color;
                    }
                    else if (sender.Equals(btnSetFontYaxis) == true)
                    {
                        ca.AxisY.TitleFont = fd.Font;
                        ca.AxisY.TitleForeColor = fd.Color;
                    }
                }
            }
        }

        /// <summary>
        /// Changes the X-axis type and redraws the chart from scratch. The unit is updated before
        /// the chart area check, so the new type is kept even when no chart area exists.
        /// </summary>
        private void btnXaxisType_MouseUp(object sender, MouseEventArgs e)
        {
            if (cmbWellGraphXAxis.SelectedIndex < 0) return;

            int selectIndex = cmbWellGraphXAxis.SelectedIndex;

            GraphValue.m_Unit.SetXaxis((PlateMap.Unit.XAXISTYPE)selectIndex);

            if (WellChart.ChartAreas.Count == 0) return;
            // Setting Interval to NaN returns the X-axis label spacing to automatic, as the new
            // axis type can have a different scale.
            WellChart.ChartAreas[CHART_AREA].AxisX.Interval = Double.NaN;

            // Series and custom legend items are cleared before UpdateWellChart, so the redraw
            // does not add duplicates next to the old entries.
            WellChart.Series.Clear();
            if (WellChart.Legends.FindByName(CHART_LEGEND) != null)
            {
                Legend legend = WellChart.Legends[CHART_LEGEND];
                WellChart.Legends[CHART_LEGEND].CustomItems.Clear();
            }

            UpdateWellChart();
            UpdateChartTitles();
        }

        /// <summary>
        /// Changes the Y-axis unit and redraws. The Y interval is reset to automatic, as with the X
        /// axis, and the old series are not cleared here.
        /// </summary>
        private void btnYaxisType_MouseUp(object sender, MouseEventArgs e)
        {
            if (cmbWellGraphUnitType.SelectedIndex < 0) return;
            int selectIndex = cmbWellGraphUnitType.SelectedIndex;
            GraphValue.m_Unit.SetUnit(selectIndex);
            if (WellChart.ChartAreas.Count == 0) return;
            WellChart.ChartAreas[CHART_AREA].AxisY.Interval = Double.NaN;
            UpdateWellChart();
            UpdateChartTitles();
        }

        /// <summary>
        /// Shared by the On and Off legend radio boxes. m_bShowLegend is stored even when the
        /// legend does not exist yet.
        /// </summary>
        private void chkLegend_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.Equals(chkLegendON) == true && chkLegendON.Checked == true)
            {
                m_bShowLegend = true;
                if (WellChart.Legends.FindByName(CHART_LEGEND) != null)
                    WellChart.Legends[CHART_LEGEND].Enabled = m_bShowLegend;
            }
            else if (sender.Equals(chkLegendOFF) == true && chkLegendOFF.Checked == true)
            {
                m_bShowLegend = false;
                if (WellChart.Legends.FindByName(CHART_LEGEND) != null)
                    WellChart.Legends[CHART_LEGEND].Enabled = m_bShowLegend;
            }
        }

        /// <summary>
        /// Applies a typed axis limit or restores a default limit. A typed minimum is kept below
        /// the current maximum, and a typed maximum above the current minimum. For example, with X
        /// Maximum 10, typing 12 as the minimum gives 9, and the text box is rewritten to show 9.
        /// Text that does not parse leaves the axis unchanged.
        /// </summary>
        private void btnSetMinMaxAxis_MouseUp(object sender, MouseEventArgs e)
        {
            if (WellChart.ChartAreas.Count == 0) return;
            ChartArea ca = WellChart.ChartAreas[CHART_AREA];
            bool isSet = false;

            if (sender.Equals(btnSetMinXaxis) == true || sender.Equals(btnSetMaxXaxis) == true)
            {
                // When a limit is automatic (NaN), the comparisons below are false, so the typed
                // value is taken as is.
                double setMinValue = ca.AxisX.Minimum;
                double setMaxValue = ca.AxisX.Maximum;

                if (sender.Equals(btnSetMinXaxis) == true && double.TryParse(txtSetMinXaxis.Text, out setMinValue) == true)
                {
                    if (setMinValue >= setMaxValue) setMinValue = setMaxValue - 1;
                    txtSetMinXaxis.Text = setMinValue.ToString();
                    isSet = true;
                }
                else if (sender.Equals(btnSetMaxXaxis) == true && double.TryParse(txtSetMaxXaxis.Text, out setMaxValue) == true)
                {
                    if (setMaxValue <= setMinValue) setMaxValue = setMinValue + 1;
                    txtSetMaxXaxis.Text = setMaxValue.ToString();
                    isSet = true;
                }

                if (isSet == true)
                {
                    // A final guard so Maximum is never set below Minimum.
                    if (setMaxValue < setMinValue) setMaxValue = setMinValue;

                    ca.AxisX.Minimum = setMinValue;
                    ca.AxisX.Maximum = setMaxValue;
                }
            }
            else if (sender.Equals(btnSetMinYaxis) == true || sender.Equals(btnSetMaxYaxis) == true)
            {
                double setMinValue = ca.AxisY.Minimum;
                double setMaxValue = ca.AxisY.Maximum;

                if (sender.Equals(btnSetMinYaxis) == true && double.TryParse(txtSetMinYaxis.Text, out setMinValue) == true)
                {
                    if (setMinValue >= setMaxValue) setMinValue = setMaxValue - 1;
                    txtSetMinYaxis.Text = setMinValue.ToString();
                    isSet = true;
                }
                else if (sender.Equals(btnSetMaxYaxis) == true && double.TryParse(txtSetMaxYaxis.Text, out setMaxValue) == true)
                {
                    if (setMaxValue <= setMinValue) setMaxValue = setMinValue + 1;
                    txtSetMaxYaxis.Text = setMaxValue.ToString();
                    isSet = true;
                }

                if (isSet == true)
                {
                    if (setMaxValue < setMinValue) setMaxValue = setMinValue;

                    ca.AxisY.Minimum = setMinValue;
                    ca.AxisY.Maximum = setMaxValue;
                    // The secondary Y axis gets the same range, so values drawn against it share
                    // the primary axis's scale.
                    ca.AxisY2.Minimum = setMinValue;
                    ca.AxisY2.Maximum = setMaxValue;
                }
            }
            else if (sender.Equals(btnSetMinXaxisDefault) == true)
            {
                // The X default runs from cycle 1 to the project's cycle count, matching the
                // 1-based cycle numbers on the axis.
                ca.AxisX.Minimum = 1;
            }
            else if (sender.Equals(btnSetMaxXaxisDefault) == true)
            {
                ca.AxisX.Maximum = GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle;
            }
            else if (sender.Equals(btnSetMinYaxisDefault) == true)
            {
                // Setting NaN returns the Y limit to automatic scaling.
                ca.AxisY.Minimum = Double.NaN;
            }
            else if (sender.Equals(btnSetMaxYaxisDefault) == true)
            {
                ca.AxisY.Maximum = Double.NaN;
            }
        }
        #endregion
    }
}

/*
 * Draws the per-well line chart and handles mouse input on it. UpdateChartValue turns each used
 * analysis's per-channel median or mean into a scaled line series with its own checkbox legend
 * entry. UpdateChartErrorBar adds a matching "<name>_error" series of bars. The Origin and Extra
 * wrappers run both for GraphValue and for each GraphExtraValue entry, whose key prefixes the
 * series names. The mouse handlers share m_bScroll, m_bScrollDown, m_bPan and m_ClickedAxis:
 * MouseDown and AxisScrollBarClicked set them, MouseMove acts on them, and MouseUp clears the
 * flags and finishes syncing Y with Y2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using static MapEditor.PlateMap;
using Project;
using System.IO;
using System.Linq;

namespace MapEditor
{
    public partial class FormPlateGraph : Form
    {
        /// <summary>
        /// 圖表中的值
        /// </summary>
        /// <param name="graphValue"></param>
        /// <param name="extraName"></param>
        private void UpdateChartValue(GraphValues graphValue, string extraName = null)
        {
            // Rebuilds the x-axis custom labels, then creates or reuses one line series per used
            // analysis. Each series is named after the analysis key, or its Legend, with extraName
            // prefixed when given. Its points are cleared and refilled from the selected channel's
            // median or mean, so calling this again replaces the data rather than appending.
            double[] wellMedianX = null;
            
            // Metric (Default)
            ProjectInfo projInfo = graphValue.m_DrawComponentInfo.projectManager.ProjectInfo;
            // Scale applied to every stored value before plotting. It depends on the analysis
            // type, the image and view resolutions, the value type, the y-axis type and the
            // vessel's UpRadiusX.
            double factor =
                Unit.GetFactor(
                    m_analysis,
                    projInfo.m_ImageResolution,
                    projInfo.m_MagnificationInfo.ViewResolution,
                    m_ValueType,
                    graphValue.m_Unit.m_YAxisType,
                    graphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
            // Stays the default DateTime when the axis is not DATETIME; DateTime.TryParse leaves
            // it at DateTime.MinValue when m_CreateTime cannot be parsed.
            DateTime startTime = new DateTime();
            if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.DATETIME)
            {
                DateTime.TryParse(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_CreateTime, out startTime);
            }

            // Custom labels
            ChartArea area = WellChart.ChartAreas[CHART_AREA];
            // Custom labels replace the chart's automatic x labels, so old ones are cleared before
            // the visible range is relabelled.
            area.AxisX.CustomLabels.Clear();
            double chartXmin = 0;
            // When the axis minimum or maximum is NaN (automatic), the label range falls back to 0
            // and m_Interval.
            double chartXmax = projInfo.m_Interval;
            if (!double.IsNaN(WellChart.ChartAreas[CHART_AREA].AxisX.Minimum))
                chartXmin = WellChart.ChartAreas[CHART_AREA].AxisX.Minimum;
            if (!double.IsNaN(WellChart.ChartAreas[CHART_AREA].AxisX.Maximum))
                chartXmax = WellChart.ChartAreas[CHART_AREA].AxisX.Maximum;

            // Walks every integer position from the minimum to the maximum inclusive; the +1 keeps
            // the last position, for example min 1, max 5 gives 1 to 5.
            for (double i = chartXmin; i < chartXmax + 1; i++)
            {
                // Position 1 is the first time point, so ELAPSED and DATETIME use i - 1. With a
                // 600 s interval, position 3 shows 1200 s after the start.
                string label = null;
                if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.CYCLE)
                    label = i.ToString();
                else if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.ELAPSED)
                    label = Information.SoftwareInfo.TimeToString(projInfo.m_Interval * (i - 1));
                else if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.DATETIME)
                    label = startTime.AddSeconds(projInfo.m_Interval * (i - 1)).ToString("yy-MM-dd HH:mm:ss");
                // Position 1 is always labelled when the axis starts at 1; every other position is
                // kept only when it is a multiple of a set interval. For example, with interval 2
                // on 1 to 5, the labels are 1, 2 and 4.
                if (i == 1 && area.AxisX.Minimum == 1)
                { }
                else if (area.AxisX.Interval != 0 && !double.IsNaN(area.AxisX.Interval) && i % area.AxisX.Interval != 0)
                { continue; }

                // Each label spans i ± 0.5, so it sits centred on the integer position i.
                CustomLabel newLabel = new CustomLabel();
                newLabel.FromPosition = i - 0.5;
                newLabel.ToPosition = i + 0.5;
                newLabel.RowIndex = 0;
                newLabel.Text = label;
                newLabel.LabelMark = LabelMarkStyle.None;
                area.AxisX.CustomLabels.Add(newLabel);
            }

            // Each used entry of m_AnalysisValues becomes one line; entries with bUsed false are
            // skipped and keep whatever series they already had.
            foreach (KeyValuePair<string, AnalysisValues> analysisValues in graphValue.m_AnalysisValues)
            {
                string analysisKey = analysisValues.Key;
                AnalysisValues analysis = analysisValues.Value;

                if (!analysis.bUsed)
                    continue;

                string name = analysisKey;
                if (analysis.Legend != null)
                    name = analysis.Legend;

                // extraName keeps series from an extra graph apart from the main graph's series of
                // the same analysis.
                if (extraName != null)
                    name = extraName + "_" + name;

                Series series = null;
                LegendItem item = null;
                // A new series gets a custom LegendItem instead of the automatic legend entry. The
                // item is stored in series.Tag, and the else branch relies on that Tag, so a
                // series of this name must have been created by this branch.
                if (WellChart.Series.IndexOf(name) == -1)
                {
                    WellChart.Series.Add(name);
                    series = WellChart.Series[name];
                    series.IsVisibleInLegend = false;
                    series.Legend = CHART_LEGEND;

                    // The legend item has three cells in a fixed order: checkbox image, series
                    // symbol and text. Cells[0] is set to the image path below, and the name given
                    // to each cell lets it be found later.
                    item = new LegendItem();
                    LegendCell cellImage = new LegendCell();
                    LegendCell cellMarker = new LegendCell();
                    LegendCell cellText = new LegendCell();

                    item.BorderColor = Color.White;
                    item.BorderWidth = 2;

                    cellImage.CellType = LegendCellType.Image;
                    cellImage.ImageTransparentColor = Color.Red;
                    cellImage.Name = "Cell1";
                    cellImage.Alignment = ContentAlignment.MiddleCenter;
                    cellImage.ImageSize = new Size(150, 150);

                    cellMarker.CellType = LegendCellType.SeriesSymbol;
                    cellMarker.Name = "Cell2";
                    cellMarker.Alignment = ContentAlignment.MiddleCenter;
                    cellMarker.ImageSize = new Size(150, 150);

                    cellText.Name = "Cell3";
                    cellText.Text = name;
                    cellText.Alignment = ContentAlignment.MiddleCenter;

                    item.Cells.Add(cellImage);
                    item.Cells.Add(cellMarker);
                    item.Cells.Add(cellText);

                    item.Color = Color.FromArgb(252, 180, 65);
                    item.Name = name;
                    item.SeriesName = series.Name;
                    series.Tag = item;

                    // The checkbox images are written from embedded resources to the working
                    // directory only when the file is missing. The legend image cell refers to
                    // them by path, not by bitmap.
                    string filePath_checked = Environment.CurrentDirectory + "\\chk_checked.png";
                    string filePath_unchecked = Environment.CurrentDirectory + "\\chk_unchecked.png";

                    if (!File.Exists(filePath_checked))
                    {
                        global::STATLibrary.Properties.Resources.chk_checked.Save(filePath_checked);
                    }
                    if (!File.Exists(filePath_unchecked))
                    {
                        global::STATLibrary.Properties.Resources.chk_unchecked.Save(filePath_unchecked);
                    }

                    item.Cells[0].Image = filePath_checked;

                    // The item is only added when the named legend exists; the series still draws
                    // without it.
                    if (WellChart.Legends.FindByName(CHART_LEGEND) != null)
                        WellChart.Legends[CHART_LEGEND].CustomItems.Add(item);
                }
                else
                {
                    series = WellChart.Series[name];
                    item = (LegendItem)series.Tag;
                }

                // Value tool tip
                series.SmartLabelStyle.Enabled = m_bShowValueLabel;
                if (m_bShowValueLabel)
                {
                    series.SmartLabelStyle.AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.No;
                    series.SmartLabelStyle.CalloutLineAnchorCapStyle = LineAnchorCapStyle.Square;
                    series.SmartLabelStyle.CalloutLineColor = Color.Black;
                    series.SmartLabelStyle.CalloutLineWidth = 1;
                    series.SmartLabelStyle.CalloutStyle = LabelCalloutStyle.Box;
                }

                // The tooltip wording depends on the axis type: "Cycle" for CYCLE and "Time" for
                // the elapsed and date axes.
                string ttHeader = " [#VALX{00000} | ";
                if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.CYCLE)
                    series.ToolTip = string.Format("[{0}]", name) + " Cycle [#VALX], Value [#VALY{F2}]";
                else
                    series.ToolTip = string.Format("[{0}]", name) + " Time [#VALX], Value [#VALY{F2}]";

                series.LabelForeColor = Color.Black;
                series.Label = "";
                series.LabelForeColor = Color.Black;
                if (m_bShowValueLabel)
                {
                    series.Label = "#VALY{F2} ";
                }
                else
                {
                    series.Label = "";
                }
                series.ChartType = SeriesChartType.Line;
                // IsXValueIndexed false makes points use their own x values rather than their
                // order in the series.
                series.IsXValueIndexed = false;
                series.BorderWidth = m_BorderWidth;

                // A Status colour takes precedence over the analysis's own colour.
                if (analysis.Status != null)
                    series.Color = analysis.Status.Color;
                else
                    series.Color = analysis.Color;

                // WellIndex % 9 + 1 gives 1 to 9, which cycles through the nine MarkerStyle values
                // other than None. For example, WellIndex 10 gives 2 (Circle).
                series.MarkerStyle = (MarkerStyle)((analysis.WellIndex % 9) + 1);
                series.MarkerSize = 15;
                series.MarkerBorderColor = Color.Black;
                series.MarkerBorderWidth = 1;

                // The legend marker copies the series style and colour but is drawn at size 30
                // rather than the series' 15.
                item.ImageStyle = LegendImageStyle.Marker;
                item.MarkerStyle = series.MarkerStyle;
                item.MarkerSize = series.MarkerSize;
                item.MarkerSize = 30;
                item.MarkerColor = series.Color;

                WellValue wellValue = analysis.Values[m_ValueType].WellValue;
                ErrorValue totalValue = analysis.Values[m_ValueType].TotalValue;

                // Cleared before the early exit below, so a well whose channel has no data shows
                // an empty line.
                series.Points.Clear();

                // No counted objects in the selected channel means nothing to draw; the legend
                // item is disabled and the next analysis is processed.
                if (wellValue.Count[m_nSelectGraphChannel].Count == 0)
                {
                    item.Enabled = false;
                    continue;
                }

                // unitY is the y-unit format string for the current analysis and value type.
                string unitY = Unit.GetStringFormat(
                    m_analysis, m_ValueType,
                    GraphValue.m_Unit.m_YAxisType, false);

                // Reset for each analysis so a previous analysis's array is never reused.
                // m_bMedian picks median or mean, and only the current y-axis type's entry is
                // read; array position i is treated as time point i.
                wellMedianX = null;
                if (m_bMedian)
                {
                    if (wellValue.Median[m_nSelectGraphChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType))
                        wellMedianX = wellValue.Median[m_nSelectGraphChannel][GraphValue.m_Unit.m_YAxisType].Values.ToArray();
                }
                else
                {
                    if (wellValue.Mean[m_nSelectGraphChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType))
                        wellMedianX = wellValue.Mean[m_nSelectGraphChannel][GraphValue.m_Unit.m_YAxisType].Values.ToArray();
                }

                // A missing or empty median/mean entry leaves the series empty and disables its
                // legend item below.
                bool bDraw = wellMedianX != null && wellMedianX.Length > 0;
                if (bDraw)
                {
                    // The values are scaled in place. Cell counting and whole-intensity results
                    // are rounded up to whole numbers, for example 12.3 becomes 13.
                    for (int i = 0; i < wellMedianX.Length; i++)
                    {
                        wellMedianX[i] = (factor * wellMedianX[i]);
                        if (m_analysis == Information.AnalysisType.Attached_Cell_Counting)
                            wellMedianX[i] = Math.Ceiling(wellMedianX[i]);
                        else if (m_analysis == Information.AnalysisType.Whole_Intensity_Level)
                            wellMedianX[i] = Math.Ceiling(wellMedianX[i]);
                    }
                    series.Points.Clear();
                    for (int i = 0; i < wellMedianX.Length; i++)
                    {
                        // CYCLE points start at "1" to match the custom labels. ELAPSED and
                        // DATETIME points start at time zero (m_Interval * 0), with dates
                        // formatted as month/day/year.
                        if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.CYCLE)
                            series.Points.AddXY((i + 1).ToString(), wellMedianX[i]);
                        else if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.ELAPSED)
                            series.Points.AddXY(Information.SoftwareInfo.TimeToString(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * i), wellMedianX[i]);
                        else if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.DATETIME)
                            series.Points.AddXY(startTime.AddSeconds(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * i).ToString("MM\\/dd\\/yyyy HH:mm"), wellMedianX[i]);
                    }
                }

                // The legend entry is enabled only when the analysis produced points.
                item.Enabled = bDraw;
            }
        }

        /// <summary>
        /// Draws error bars as a separate "&lt;name&gt;_error" series per used analysis, using the
        /// same naming as UpdateChartValue so each bar series pairs with its line. When m_ErrorType
        /// is NONE, existing bar series are only disabled, not removed or cleared.
        /// </summary>
        private void UpdateChartErrorBar(GraphValues graphValue, string extraName = null)
        {
            double[] wellMedianX = null;

            double factor = 1;
            if (m_ErrorType != PlateCellGroup.ERRORBARSTYPE.NONE)
            {
                double dAll_minX = double.MaxValue;
                double dAll_maxX = double.MinValue;

                // Metric (Default)
                factor =
                    Unit.GetFactor(
                        m_analysis,
                        graphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                        graphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution,
                        m_ValueType,
                        graphValue.m_Unit.m_YAxisType,
                        graphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

                // Parsed unconditionally here; startTime is not used further in this method.
                DateTime startTime = new DateTime();
                DateTime.TryParse(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_CreateTime, out startTime);

                foreach (KeyValuePair<string, AnalysisValues> analysisValues in graphValue.m_AnalysisValues)
                {
                    string analysisKey = analysisValues.Key;
                    AnalysisValues analysis = analysisValues.Value;

                    if (!analysis.bUsed)
                        continue;

                    string name = analysisKey;
                    string name_errorbar = null;
                    if (analysis.Legend != null)
                        name = analysis.Legend;

                    if (extraName != null)
                        name = extraName + "_" + name;

                    name_errorbar = name + "_error";

                    // The bar series is created on first use and then reused by name on later
                    // redraws.
                    if (WellChart.Series.IndexOf(name_errorbar) == -1)
                        WellChart.Series.Add(name_errorbar);

                    Series series_errbars = WellChart.Series[name_errorbar];

                    string ttHeader = " [#VALX{00000} | ";
                    if (GraphValue.m_Unit.m_XAxisType == Unit.XAXISTYPE.CYCLE)
                        series_errbars.ToolTip = string.Format("[{0}]", name) + " Cycle [#VALX], Value [#VALY{F2}]";
                    else
                        series_errbars.ToolTip = string.Format("[{0}]", name) + " Time [#VALX], Value [#VALY{F2}]";

                    // ErrorBar points carry three Y values: centre, lower and upper. "Both" draws
                    // both ends, and PointWidth sets the cap width relative to one x unit.
                    series_errbars.ChartType = SeriesChartType.ErrorBar;
                    series_errbars.IsXValueIndexed = false;
                    series_errbars.IsVisibleInLegend = false;
                    series_errbars.BorderWidth = m_ErrorBorderWidth;
                    series_errbars.ShadowOffset = 1;
                    series_errbars["ErrorBarStyle"] = "Both";
                    series_errbars["PointWidth"] = "0.25";

                    if (analysis.Status != null) series_errbars.Color = analysis.Status.Color;
                    else series_errbars.Color = analysis.Color;

                    // An analysis without the current value type is skipped before its points are
                    // cleared.
                    if (!analysis.Values.ContainsKey(m_ValueType)) continue;

                    WellValues wellValues = analysis.Values[m_ValueType];
                    WellValue wellValue = wellValues.WellValue;

                    series_errbars.Points.Clear();

                    // Skipped when the selected channel has no counted objects, leaving the series
                    // empty after the clear above.
                    if (wellValue.Count[m_nSelectGraphChannel].Count == 0)
                    {
                        continue;
                    }

                    // Picks the same median or mean values that UpdateChartValue plots, so each
                    // bar centre matches the line point at the same index.
                    wellMedianX = null;
                    if (m_bMedian)
                    {
                        if (wellValue.Median[m_nSelectGraphChannel].ContainsKey(graphValue.m_Unit.m_YAxisType))
                            wellMedianX = wellValue.Median[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType].Values.ToArray();
                    }
                    else
                    {
                        if (wellValue.Mean[m_nSelectGraphChannel].ContainsKey(graphValue.m_Unit.m_YAxisType))
                            wellMedianX = wellValue.Mean[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType].Values.ToArray();
                    }

                    if (wellMedianX != null)
                    {
                        for (int i = 0; i < wellMedianX.Length; i++)
                        {
                            // Both bounds stay 0 when the statistic for index i is missing. The
                            // comparison with dMedian below then decides whether anything is
                            // drawn.
                            double dErrorBarSmall = 0.0;
                            double dErrorBarBig = 0.0;

                            double dMedian = 0;
                            dMedian = wellMedianX[i];

                            // MINMAX uses the stored min and max directly as the bounds. The
                            // sentinels double.MaxValue and double.MinValue, meaning no value was
                            // recorded, become 0.
                            if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.MINMAX)
                            {
                                if (wellValue.Min[m_nSelectGraphChannel].ContainsKey(graphValue.m_Unit.m_YAxisType) &&
                                    wellValue.Min[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType].ContainsKey(i))
                                    dErrorBarSmall = wellValue.Min[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType][i];

                                if (wellValue.Max[m_nSelectGraphChannel].ContainsKey(graphValue.m_Unit.m_YAxisType) &&
                                    wellValue.Max[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType].ContainsKey(i))
                                    dErrorBarBig = wellValue.Max[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType][i];

                                if (dErrorBarSmall == double.MaxValue)
                                    dErrorBarSmall = 0;

                                if (dErrorBarBig == double.MinValue)
                                    dErrorBarBig = 0;
                            }
                            else if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.DEVIATION)
                            {
                                if (wellValue.StDev[m_nSelectGraphChannel].ContainsKey(graphValue.m_Unit.m_YAxisType) &&
                                    wellValue.StDev[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType].ContainsKey(i))
                                {
                                    dErrorBarSmall = dMedian - wellValue.StDev[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType][i];
                                    dErrorBarBig = dMedian + wellValue.StDev[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType][i];
                                }
                            }
                            else if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.STANDARD)
                            {
                                if (wellValue.StErr[m_nSelectGraphChannel].ContainsKey(graphValue.m_Unit.m_YAxisType) &&
                                    wellValue.StErr[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType].ContainsKey(i))
                                {
                                    dErrorBarSmall = dMedian - wellValue.StErr[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType][i];
                                    dErrorBarBig = dMedian + wellValue.StErr[m_nSelectGraphChannel][graphValue.m_Unit.m_YAxisType][i];
                                }
                            }
                            // Centre and bounds are scaled together after the bounds are computed.
                            // With factor 0.5, the values 10, 8 and 12 become 5, 4 and 6.
                            dMedian = factor * dMedian;
                            dErrorBarSmall = factor * dErrorBarSmall;
                            dErrorBarBig = factor * dErrorBarBig;

                            // A lower bound below zero is clamped to 0; for example, median 1 and
                            // StDev 3 give -2, which becomes 0.
                            if (dErrorBarSmall < 0) dErrorBarSmall = 0;

                            if (dAll_minX > dErrorBarSmall) dAll_minX = dErrorBarSmall;
                            if (dAll_maxX < dErrorBarBig) dAll_maxX = dErrorBarBig;

                            // A point is added only when at least one bound differs from the
                            // centre, so bars of zero height are not drawn.
                            if (dErrorBarSmall != dMedian || dErrorBarBig != dMedian)
                            {
                                // Ratio of the main graph's interval to this graph's interval,
                                // used to place an extra graph's samples on the main graph's x
                                // positions. For example, intervals 600 and 300 give scale 2, so
                                // index 4 goes to x = 4 / 2 + 1 = 3; for the main graph the scale
                                // is 1 and index i goes to i + 1.
                                double scale = (double)GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval / (double)graphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval;
                                series_errbars.Points.AddXY((i / scale) + 1, dMedian, dErrorBarSmall, dErrorBarBig);
                                // The bar series follows the Enabled state of the line series with
                                // the same name, so hiding a line also hides its bars.
                                if (WellChart.Series.IndexOf(name) != -1)
                                    series_errbars.Enabled = WellChart.Series[name].Enabled;
                            }
                        }
                    }
                }
            }
            else
            {
                // Only bar series that already exist are disabled; none are created when error
                // bars are off.
                foreach (KeyValuePair<string, AnalysisValues> analysisValues in graphValue.m_AnalysisValues)
                {
                    string analysisKey = analysisValues.Key;
                    AnalysisValues analysis = analysisValues.Value;

                    if (!analysis.bUsed)
                        continue;

                    string name = analysisKey;
                    string name_errorbar = null;
                    if (analysis.Legend != null)
                        name = analysis.Legend;

                    if (extraName != null)
                        name = extraName + "_" + name;

                    name_errorbar = name + "_error";

                    if (WellChart.Series.IndexOf(name_errorbar) != -1)
                        WellChart.Series[name_errorbar].Enabled = false;
                }
            }
        }
        /// <summary>
        /// Draws error bars for the main GraphValue without a name prefix.
        /// </summary>
        private void UpdateChartOriginErrorBar()
        {
            UpdateChartErrorBar(GraphValue);
        }
        /// <summary>
        /// Draws the main GraphValue's lines without a name prefix.
        /// </summary>
        private void UpdateChartOriginValue()
        {
            UpdateChartValue(GraphValue);
        }
        /// <summary>
        /// Each extra graph is prepared with SetParamValue before drawing. Its dictionary key
        /// becomes the series prefix, so its bars pair with the lines drawn by
        /// UpdateChartExtraValue under the same key.
        /// </summary>
        private void UpdateChartExtraErrorBar()
        {
            if (GraphExtraValue != null && GraphExtraValue.Count > 0)
            {
                foreach (KeyValuePair<string, GraphValues> graph in GraphExtraValue)
                {
                    // 設定繪圖數值
                    graph.Value.SetParamValue();
                    UpdateChartErrorBar(graph.Value, graph.Key);
                }
            }
        }
        /// <summary>
        /// Each extra graph is prepared with SetParamValue and drawn with its key as the series
        /// name prefix.
        /// </summary>
        private void UpdateChartExtraValue()
        {
            if (GraphExtraValue != null && GraphExtraValue.Count > 0)
            {
                foreach (KeyValuePair<string, GraphValues> graph in GraphExtraValue)
                {
                    // 設定繪圖數值
                    graph.Value.SetParamValue();
                    UpdateChartValue(graph.Value, graph.Key);
                }
            }
        }
        /// <summary>
        /// 更新螢光圖
        /// </summary>
        #region 螢光圖相關設定

        private void btnGraphChannel_MouseUp(object sender, MouseEventArgs e)
        {
            // The order Bright, GFP, RFP, DAPI maps to channel indices 0 to 3, which index the
            // per-channel collections read by the chart updates. Any other sender leaves -1.
            int idx = -1;
            if (sender.Equals(btnGraphBright)) idx = 0;
            else if (sender.Equals(btnGraphGFP)) idx = 1;
            else if (sender.Equals(btnGraphRFP)) idx = 2;
            else if (sender.Equals(btnGraphDAPI)) idx = 3;

            // Only enabled buttons are updated: the pressed button is locked and the others are
            // unlocked.
            if (btnGraphBright.Enabled) btnGraphBright.SetImageLock(idx == 0);
            if (btnGraphGFP.Enabled) btnGraphGFP.SetImageLock(idx == 1);
            if (btnGraphRFP.Enabled) btnGraphRFP.SetImageLock(idx == 2);
            if (btnGraphDAPI.Enabled) btnGraphDAPI.SetImageLock(idx == 3);

            m_nSelectGraphChannel = idx;

            // Single_Spheroid refreshes the value type list for the new channel before the chart
            // is redrawn.
            if (m_analysis == Information.AnalysisType.Single_Spheroid)
            {
                ChangeValueTypeItemByChannel();
            }

            UpdateWellChart();
        }

        /// <summary>
        /// Remembers which axis's scrollbar was used: ZoomReset sets m_bScroll and every other
        /// button type sets m_bScrollDown. MouseMove applies the follow-up work, and MouseUp clears
        /// the flags.
        /// </summary>
        void WellChart_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            if (e.ButtonType == ScrollBarButtonType.ZoomReset)
            {
                m_bScroll = true;
                m_ClickedAxis = e.Axis;
            }
            else if (e.ButtonType == ScrollBarButtonType.ThumbTracker)
            {
                m_bScrollDown = true;
                m_ClickedAxis = e.Axis;
            }
            else if (e.ButtonType == ScrollBarButtonType.LargeIncrement)
            {
                m_bScrollDown = true;
                m_ClickedAxis = e.Axis;
            }
            else if (e.ButtonType == ScrollBarButtonType.LargeDecrement)
            {
                m_bScrollDown = true;
                m_ClickedAxis = e.Axis;
            }
            else if (e.ButtonType == ScrollBarButtonType.SmallIncrement)
            {
                m_bScrollDown = true;
                m_ClickedAxis = e.Axis;
            }
            else if (e.ButtonType == ScrollBarButtonType.SmallDecrement)
            {
                m_bScrollDown = true;
                m_ClickedAxis = e.Axis;
            }
        }

        /// <summary>
        /// Scrolling down (negative Delta) resets zoom on X, Y and Y2. Scrolling up halves the view
        /// around the cursor. Any exception is swallowed, leaving the view as it was.
        /// </summary>
        void WellChart_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                ChartArea area = WellChart.ChartAreas[CHART_AREA];

                if (e.Delta < 0)
                {
                    if (area.AxisX.ScaleView.IsZoomed) area.AxisX.ScaleView.ZoomReset();
                    if (area.AxisY.ScaleView.IsZoomed) area.AxisY.ScaleView.ZoomReset();
                    if (area.AxisY2.ScaleView.IsZoomed) area.AxisY2.ScaleView.ZoomReset();

                    SetXInterval();
                }
                else if (e.Delta > 0)
                {
                    double oldXMin = area.AxisX.ScaleView.ViewMinimum;
                    double oldXMax = area.AxisX.ScaleView.ViewMaximum;
                    // The new range is the cursor value ± a quarter of the old width. For example,
                    // view 0 to 40 with the cursor at 20 gives 10 to 30.
                    double newXMin = area.AxisX.PixelPositionToValue(e.Location.X) - (oldXMax - oldXMin) / 4;
                    double newXMax = area.AxisX.PixelPositionToValue(e.Location.X) + (oldXMax - oldXMin) / 4;
                    // The zoom is applied only when the new range lies strictly inside the old one
                    // and still spans at least one whole unit after rounding up. X is zoomed to
                    // truncated integer bounds.
                    if (oldXMin < newXMin && oldXMax > newXMax && Math.Ceiling(newXMin) < Math.Ceiling(newXMax))
                        area.AxisX.ScaleView.Zoom((int)newXMin, (int)newXMax);

                    try {
                        double oldYMin = area.AxisY.ScaleView.ViewMinimum;
                        double oldYMax = area.AxisY.ScaleView.ViewMaximum;
                        double newYMin = area.AxisY.PixelPositionToValue(e.Location.Y) - (oldYMax - oldYMin) / 4;
                        double newYMax = area.AxisY.PixelPositionToValue(e.Location.Y) + (oldYMax - oldYMin) / 4;
                        if (oldYMin < newYMin && oldYMax > newYMax && Math.Ceiling(newYMin) < Math.Ceiling(newYMax))
                        {
                            // Y and Y2 get the same range and position so the two y axes stay
                            // aligned.
                            area.AxisY.ScaleView.Zoom(newYMin, newYMax);
                            area.AxisY2.ScaleView.Zoom(newYMin, newYMax);
                            area.AxisY.ScaleView.Position = area.AxisY2.ScaleView.Position;
                        }
                    } catch { }

                    SetXInterval();
                }
            }
            catch { }
        }
        void WellChart_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Acts on the mode that MouseDown or AxisScrollBarClicked set. m_bScroll copies the
        /// clicked y axis's view onto the other y axis, m_bScrollDown also realigns interval
        /// offsets, and m_bPan drags the zoomed view.
        /// </summary>
        void WellChart_MouseMove(object sender, MouseEventArgs e)
        {
            ChartArea area = WellChart.ChartAreas[CHART_AREA];

            if (m_bScroll)
            {
                if (m_ClickedAxis == area.AxisY)
                {
                    //Y1
                    double yMin = area.AxisY.ScaleView.ViewMinimum;
                    double yMax = area.AxisY.ScaleView.ViewMaximum;

                    //Y2
                    area.AxisY2.ScaleView.Zoom(yMin, yMax);
                    area.AxisY2.ScaleView.Position = area.AxisY.ScaleView.Position;
                }
                else if (m_ClickedAxis == area.AxisY2)
                {
                    //Y2
                    double yMin = area.AxisY2.ScaleView.ViewMinimum;
                    double yMax = area.AxisY2.ScaleView.ViewMaximum;

                    //Y1
                    area.AxisY.ScaleView.Zoom(yMin, yMax);
                    area.AxisY.ScaleView.Position = area.AxisY2.ScaleView.Position;
                }
            }
            else if (m_bScrollDown)
            {
                if (m_ClickedAxis == area.AxisX)
                {
                    // d is the distance from the axis minimum to its next interval multiple.
                    // Subtracting ViewMinimum shifts labels and gridlines to match the scrolled
                    // view. For example, Interval 5, Minimum 2 and ViewMinimum 10 give d = 3 and
                    // an offset of -7.
                    double d = area.AxisX.Interval - (area.AxisX.Minimum % area.AxisX.Interval);
                    area.AxisX.IntervalOffset = d - area.AxisX.ScaleView.ViewMinimum;
                    area.AxisX.MajorGrid.IntervalOffset = d - area.AxisX.ScaleView.ViewMinimum;
                }
                else
                {
                    double d = area.AxisY.Interval - (area.AxisY.Minimum % area.AxisY.Interval);
                    area.AxisY.IntervalOffset = d - area.AxisY.ScaleView.ViewMinimum;
                    area.AxisY.MajorGrid.IntervalOffset = d - area.AxisY.ScaleView.ViewMinimum;
                    // Y2 receives the offset computed from Y so the gridlines of both y axes
                    // coincide.
                    area.AxisY2.IntervalOffset = d - area.AxisY.ScaleView.ViewMinimum;
                    area.AxisY2.MajorGrid.IntervalOffset = d - area.AxisY.ScaleView.ViewMinimum;
                    if (m_ClickedAxis == area.AxisY)
                    {
                        //Y1
                        double yMin = area.AxisY.ScaleView.ViewMinimum;
                        double yMax = area.AxisY.ScaleView.ViewMaximum;

                        //Y2
                        area.AxisY2.ScaleView.Zoom(yMin, yMax);
                        area.AxisY2.ScaleView.Position = area.AxisY.ScaleView.Position;
                    }
                    else if (m_ClickedAxis == area.AxisY2)
                    {
                        //Y2
                        double yMin = area.AxisY2.ScaleView.ViewMinimum;
                        double yMax = area.AxisY2.ScaleView.ViewMaximum;

                        //Y1
                        area.AxisY.ScaleView.Zoom(yMin, yMax);
                        area.AxisY.ScaleView.Position = area.AxisY2.ScaleView.Position;
                    }
                }
            }
            else if (m_bPan)
            {
                // Converts the previous and current mouse pixels to axis values and adds the
                // difference to m_PanPoint. Dragging right therefore moves the view toward smaller
                // values.
                if (!m_OldPanPoint.Equals(e.Location))
                {
                    try {
                        double newX = area.AxisX.PixelPositionToValue(e.X);
                        double newY = area.AxisY.PixelPositionToValue(e.Y);

                        double oldX = area.AxisX.PixelPositionToValue(m_OldPanPoint.X);
                        double oldY = area.AxisY.PixelPositionToValue(m_OldPanPoint.Y);

                        double diffX = oldX - newX;
                        double diffY = oldY - newY;

                        m_PanPoint.X += (float)diffX;
                        m_PanPoint.Y += (float)diffY;

                        // The position is applied, truncated to an integer, only while it is at or
                        // above the axis minimum and the view end does not pass the axis maximum.
                        // Otherwise a view that runs past the maximum is re-zoomed to end there.
                        if ((int)m_PanPoint.X >= area.AxisX.Minimum && area.AxisX.ScaleView.ViewMaximum <= area.AxisX.Maximum)
                            area.AxisX.ScaleView.Position = (int)m_PanPoint.X;
                        else
                        {
                            if (area.AxisX.ScaleView.ViewMaximum > area.AxisX.Maximum)
                                area.AxisX.ScaleView.Zoom(area.AxisX.ScaleView.ViewMinimum, area.AxisX.Maximum);
                        }

                        if ((int)m_PanPoint.Y >= area.AxisY.Minimum && area.AxisY.ScaleView.ViewMaximum <= area.AxisY.Maximum)
                        {
                            area.AxisY.ScaleView.Position = (int)m_PanPoint.Y;

                            // Y2 follows Y's position to keep both y axes aligned while panning.
                            area.AxisY2.ScaleView.Position = area.AxisY.ScaleView.Position;
                        }
                        else
                        {
                            if (area.AxisY.ScaleView.ViewMaximum > area.AxisY.Maximum)
                                area.AxisY.ScaleView.Zoom(area.AxisY.ScaleView.ViewMinimum, area.AxisY.Maximum);
                        }
                        // Updated only after a successful step, so a failed conversion leaves the
                        // previous anchor in place.
                        m_OldPanPoint = e.Location;
                    } catch { }
                }
            }
        }
        /// <summary>
        /// Ends every drag mode. m_ClickedAxis is kept, and the last clicked y axis's view is
        /// copied onto the other y axis one final time.
        /// </summary>
        void WellChart_MouseUp(object sender, MouseEventArgs e)
        {
            m_bPan = false;
            m_bScroll = false;
            m_bScrollDown = false;
            ChartArea area = WellChart.ChartAreas[CHART_AREA];

            if (m_ClickedAxis == area.AxisY)
            {
                double yMin = area.AxisY.ScaleView.ViewMinimum;
                double yMax = area.AxisY.ScaleView.ViewMaximum;

                area.AxisY2.ScaleView.Zoom(yMin, yMax);
                area.AxisY2.ScaleView.Position = area.AxisY.ScaleView.Position;
            }
            else if (m_ClickedAxis == area.AxisY2)
            {
                double yMin = area.AxisY2.ScaleView.ViewMinimum;
                double yMax = area.AxisY2.ScaleView.ViewMaximum;

                area.AxisY.ScaleView.Zoom(yMin, yMax);
                area.AxisY.ScaleView.Position = area.AxisY2.ScaleView.Position;
            }
        }
        /// <summary>
        /// Without Shift alone held, a hit test decides the action. With only Shift held, a right
        /// click starts dragging well data between graphs; Shift combined with another modifier
        /// takes the first branch.
        /// </summary>
        void WellChart_MouseDown(object sender, MouseEventArgs e)
        {
            ChartArea area = WellChart.ChartAreas[CHART_AREA];
            if (System.Windows.Forms.Control.ModifierKeys != Keys.Shift)
            {
                HitTestResult result = WellChart.HitTest(e.X, e.Y);

                if (result != null && result.Object != null)
                {

                    if (result.Object is LegendItem)
                    {
                        // Clicking a custom legend item toggles its series by passing the negated
                        // Enabled state to SelectedLegendItem. Items whose series no longer exists
                        // are ignored.
                        LegendItem item = (LegendItem)result.Object;
                        if (item != null)
                        {
                            String name = item.SeriesName;

                            if (WellChart.Series.IndexOf(name) == -1)
                                return;

                            Series s = WellChart.Series[name];
                            SelectedLegendItem(item, !s.Enabled);
                        }
                    }
                    else if (result.Object is ChartArea)
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            // Panning starts only when both X and Y are zoomed. The current view
                            // positions seed m_PanPoint, and the press location becomes the pixel
                            // anchor for MouseMove.
                            if (area.AxisX.ScaleView.IsZoomed && area.AxisY.ScaleView.IsZoomed)
                            {
                                m_bPan = true;
                                m_OldPanPoint = e.Location;
                                m_PanPoint.X = (float)area.AxisX.ScaleView.Position;
                                m_PanPoint.Y = (float)area.AxisY.ScaleView.Position;
                            }
                        }
                    }
                    else if (result.Object is Axis)
                    {

                    }
                    else if (result.Object is CustomLabel)
                    {
                        // Clicking an axis label clears m_ClickedAxis so that MouseUp does not
                        // sync the y axes.
                        m_ClickedAxis = null;
                    }
                }
            }
            else
            {
                if (e.Button != MouseButtons.Right) return;
                SetupWellDragDataBetweenGraph();
            }
        }
        #endregion
    }
}

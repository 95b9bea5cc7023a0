/*
 * Manages the plate graph's chart settings, drag-and-drop of graph series between graph windows,
 * and clipboard export. The primary series lives in GraphValue, and the series dropped in from
 * other graphs live in GraphExtraValue, keyed by legend text. Most handlers first change shared
 * state: axis units on every series, m_bMedian, m_ErrorType, m_bShowValueLabel or m_Title. They
 * then call UpdateWellChart to redraw, so any change meant to appear in the redraw must be made
 * before that call. Axis handlers work on the ChartArea named CHART_AREA, and visibility handlers
 * work on the custom items of the legend named CHART_LEGEND.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Data;
using System.IO;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Information;
using static MapEditor.PlateMap;
using STATLibrary.Control; using Control = STATLibrary.Control;

namespace MapEditor
{
    public partial class FormPlateGraph : Form
    {
        #region Chart Events
        /// <summary>
        /// Drag를 하는 영역에서 Drop하면서
        /// 일어나는 이벤트로서 Drop된 Graph 정보(GraphValues)
        /// 를 Clone하고 현재 Graph의 축 단위를 적용한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WellChart_DragDrop(object sender, DragEventArgs e)
        {
            // The drop is handled only when the data object carries this custom format string.
            // SetupWellDragDataBetweenGraph sets the same literal, so the two places must stay
            // identical or drops are silently ignored.
            if (e.Data.GetDataPresent("Dictionary<string, ClassPlateMap.GraphValues>"))
            {
                System.Collections.Generic.Dictionary<string, PlateMap.GraphValues> dTemp
                    = (System.Collections.Generic.Dictionary<string, PlateMap.GraphValues>)e.Data.GetData("Dictionary<string, ClassPlateMap.GraphValues>");

                // Created on first use so a graph with no extra series can still take a drop.
                if (GraphExtraValue == null)
                    GraphExtraValue = new System.Collections.Generic.Dictionary<string, GraphValues>();
                if (dTemp != null &&
                    dTemp.Count > 0)
                {
                    // Three filters decide what is added. Entries of another analysis are skipped.
                    // An entry whose key equals this graph's own legend is skipped, so the primary
                    // is never duplicated. Keys already present are skipped, so the first drop of
                    // a legend wins. Example: dropping {A, B} onto a graph with legend A and
                    // extras {B} adds nothing.
                    foreach (System.Collections.Generic.KeyValuePair<string, PlateMap.GraphValues> kvTemp in dTemp)
                    {
                        if (GraphValue.m_analysis != kvTemp.Value.m_analysis)
                            continue;
                        if (GraphValue.Legend.Equals(kvTemp.Key))
                            continue;
                        if (GraphExtraValue.ContainsKey(kvTemp.Key))
                            continue;
                        // The entry is cloned so it gets its own unit object, which is then set to
                        // this graph's X axis type and Y unit. Without this, the dropped series
                        // would be drawn on the source graph's scale.
                        GraphExtraValue.Add(kvTemp.Key, kvTemp.Value.Clone() as GraphValues);
                        GraphExtraValue[kvTemp.Key].m_Unit.SetXaxis(GraphValue.m_Unit.m_XAxisType);
                        GraphExtraValue[kvTemp.Key].m_Unit.SetUnit(GraphValue.m_Unit.m_YAxisType);

                    }
                    // The index is read before RemoveAt because removing the selected combo item
                    // can change SelectedIndex. Once extra series exist, the third X axis option
                    // is removed even if every dropped entry was filtered out.
                    int iSelectIndex = cmbXaxisType.SelectedIndex;
                    if (cmbXaxisType.Items.Count > 2)
                        cmbXaxisType.Items.RemoveAt(2);
                    if (iSelectIndex == 2)
                    {
                        // If the removed option was active, the selection falls back to index 0
                        // and the primary and every extra are switched to that axis type. This
                        // keeps all series on one X axis.
                        iSelectIndex = cmbXaxisType.SelectedIndex = 0;
                        GraphValue.m_Unit.SetXaxis((Unit.XAXISTYPE)iSelectIndex);
                        if (GraphExtraValue != null && GraphExtraValue.Count > 0)
                        {
                            foreach (System.Collections.Generic.KeyValuePair<string, PlateMap.GraphValues> kvTemp2 in GraphExtraValue)
                                kvTemp2.Value.m_Unit.SetXaxis((Unit.XAXISTYPE)iSelectIndex);
                        }
                    }
                }

                // Redraws even when nothing was added, for example when the dropped dictionary was
                // empty.
                UpdateWellChart();
            }
        }
        /// <summary>
        /// DragDrop 이벤트가 일어나는 조건을 확인한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WellChart_DragEnter(object sender, DragEventArgs e)
        {
            // Copy is offered only for the graph-series format. Any other data shows the no-drop
            // cursor, and WellChart_DragDrop is not raised for it.
            if (e.Data.GetDataPresent("Dictionary<string, ClassPlateMap.GraphValues>"))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        /// <summary>
        /// 드래그가 WellChart 영역에서 해제될 경우
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WellChart_DragLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// DragDrop 영역안에서의 이벤트
        /// WellChart DragOver Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WellChart_DragOver(object sender, DragEventArgs e)
        {
        }
        #endregion
        #region Button & CheckBox Event

        /// <summary>
        /// PlateMean or PlateMedian Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkGraphValue_CheckedChanged(object sender, EventArgs e)
        {
            // Comparing with m_bMedian means a redraw happens only when the flag actually flips. A
            // CheckedChanged event that leaves the mode unchanged does nothing.
            if (chkPlateMean.Checked && m_bMedian == true)
            {
                this.m_bMedian = false;
                UpdateWellChart();
            }
            else if (chkPlateMedian.Checked && m_bMedian == false)
            {
                this.m_bMedian = true;
                UpdateWellChart();
            }
        }
        /// <summary>
        /// Graph Error bars Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkError_CheckedChanged(object sender, EventArgs e)
        {
            // Each branch requires both the sender and its Checked state, so only the control that
            // became checked acts. The event from a control being unchecked falls through every
            // branch. m_ErrorType is later read by SelectedLegendItem and by the raw-data export
            // as well as by the redraw.
            if (sender.Equals(chkErrorNone) &&
                chkErrorNone.Checked)
            {
                this.m_ErrorType = PlateCellGroup.ERRORBARSTYPE.NONE;
                UpdateWellChart();
            }
            else if (sender.Equals(chkErrorMinMax) &&
                    chkErrorMinMax.Checked)
            {
                this.m_ErrorType = PlateCellGroup.ERRORBARSTYPE.MINMAX;
                UpdateWellChart();
            }
            else if (sender.Equals(chkErrorStandard) &&
                    chkErrorStandard.Checked)
            {
                this.m_ErrorType = PlateCellGroup.ERRORBARSTYPE.STANDARD;
                UpdateWellChart();
            }
            else if (sender.Equals(chkErrorDeviation) &&
                    chkErrorDeviation.Checked)
            {
                this.m_ErrorType = PlateCellGroup.ERRORBARSTYPE.DEVIATION;
                UpdateWellChart();
            }
        }
        /// <summary>
        /// X Axis Mode Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkXAxisMode_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Y Axis Mode Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkYAxisMode_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Changes the X axis type of every series and redraws, while keeping each series'
        /// visibility. The series are copied out before the chart is cleared. After
        /// UpdateWellChart, each copy is matched to a legend item by series name and its Enabled
        /// state is passed to SelectedLegendItem, which reapplies it to the rebuilt series.
        /// </summary>
        private void btnXaxisType_MouseUp(object sender, MouseEventArgs e)
        {

            // -1 means nothing is selected. The index is cast straight to XAXISTYPE, so the combo
            // items must be in the same order as the enum values.
            if (cmbXaxisType.SelectedIndex < 0)
                return;
            int iXaxisType = cmbXaxisType.SelectedIndex;
            // The extras get the same type as the primary so every series shares one X axis.
            GraphValue.m_Unit.SetXaxis((Unit.XAXISTYPE)iXaxisType);
            if (GraphExtraValue != null && GraphExtraValue.Count > 0)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, PlateMap.GraphValues> kvTemp in GraphExtraValue)
                    kvTemp.Value.m_Unit.SetXaxis((Unit.XAXISTYPE)iXaxisType);
            }
            // The snapshot must be taken before Clear, because after Clear the old Series objects
            // and their Enabled flags are no longer in the chart.
            System.Windows.Forms.DataVisualization.Charting.Series[] arrSeries = new System.Windows.Forms.DataVisualization.Charting.Series[WellChart.Series.Count];
            WellChart.Series.CopyTo(arrSeries, 0);
            WellChart.Series.Clear();
            if (WellChart.Legends.FindByName(this.CHART_LEGEND) != null)
            {
                System.Windows.Forms.DataVisualization.Charting.Legend chartLegend =
                    WellChart.Legends[this.CHART_LEGEND];
                // Legend custom items are cleared along with the series so the redraw starts from
                // an empty legend.
                WellChart.Legends[this.CHART_LEGEND].CustomItems.Clear();
            }

            UpdateWellChart();
            foreach (System.Windows.Forms.DataVisualization.Charting.Series arrSeriesTemp in arrSeries)
            {
                // The first legend item whose SeriesName matches is used, and the inner loop stops
                // there. Series with no matching item after the redraw keep their default
                // visibility.
                foreach (System.Windows.Forms.DataVisualization.Charting.LegendItem legendItemTemp in WellChart.Legends[this.CHART_LEGEND].CustomItems)
                    if (legendItemTemp.SeriesName.Equals(arrSeriesTemp.Name))
                    {
                        SelectedLegendItem(legendItemTemp, arrSeriesTemp.Enabled);
                        break;
                    }
            }

        }
        /// <summary>
        /// Applies the selected Y unit index to the primary and every extra series. It then resets
        /// the Y interval and chooses the label format before redrawing.
        /// </summary>
        private void btnYaxisType_MouseUp(object sender, MouseEventArgs e)
        {
            if (cmbYaxisType.SelectedIndex < 0)
                return;
            System.Windows.Forms.DataVisualization.Charting.ChartArea CA = WellChart.ChartAreas[CHART_AREA];
            int iYaxisType = cmbYaxisType.SelectedIndex;
            GraphValue.m_Unit.SetUnit(iYaxisType);
            if (GraphExtraValue != null && GraphExtraValue.Count > 0)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, PlateMap.GraphValues> kvTemp in GraphExtraValue)
                    kvTemp.Value.m_Unit.SetUnit(iYaxisType);
            }
            // NaN restores automatic intervals on both Y axes, so a fixed interval chosen for the
            // old unit does not carry over to the new scale.
            CA.AxisY.Interval = double.NaN;
            CA.AxisY2.Interval = double.NaN;
            if (chkYAxisExponentOn.Checked)
            {
                // "E2" is .NET scientific notation with two decimals, so 12345 shows as 1.23E+004.
                // If neither exponent box is checked, the existing format is left unchanged.
                CA.AxisY.LabelStyle.Format = "E2";
                CA.AxisY2.LabelStyle.Format = "E2";
            }
            else if (chkYAxisExponentOff.Checked)
            {
                // The format comes from Unit.GetStringFormat, based on the analysis, the value
                // type and the new Y unit. Y2 always gets the same format as Y.
                CA.AxisY.LabelStyle.Format = PlateMap.Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, false);
                CA.AxisY2.LabelStyle.Format = PlateMap.Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, false);
            }
            UpdateWellChart();
        }
        /// <summary>
        /// Value Label Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkValueLabel_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same sender-and-Checked pattern as the error-bar handler, so the unchecking
            // event from the other control does nothing.
            if (sender.Equals(chkValueLabelON) &&
               chkValueLabelON.Checked)
            {
                m_bShowValueLabel = true;
                UpdateWellChart();
            }
            else if (sender.Equals(chkValueLabelOFF) &&
                   chkValueLabelOFF.Checked)
            {
                m_bShowValueLabel = false;
                UpdateWellChart();
            }
        }
        /// <summary>
        /// Selected All Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_MouseUp(object sender, MouseEventArgs e)
        {
            // Enables every series that has a legend item. SelectedLegendItem skips items whose
            // series is already enabled.
            if (WellChart.Legends.FindByName(this.CHART_LEGEND) != null)
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.LegendItem legendItemTemp in WellChart.Legends[this.CHART_LEGEND].CustomItems)
                    SelectedLegendItem(legendItemTemp, true);
            }
        }
        /// <summary>
        /// Desected All Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeselectAll_MouseUp(object sender, MouseEventArgs e)
        {
            // Hides every listed series and, when error bars are shown, its error series too.
            if (WellChart.Legends.FindByName(this.CHART_LEGEND) != null)
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.LegendItem legendItemTemp in WellChart.Legends[this.CHART_LEGEND].CustomItems)
                    SelectedLegendItem(legendItemTemp, false);
            }
        }

        /// <summary>
        /// Shows or hides the series behind a legend item. The series is found by the item's
        /// SeriesName, and the call returns if no such series exists. Nothing changes when the
        /// series already has the requested state. The checkbox image in cell 0 is swapped, and the
        /// error series, named after the legend item's Name plus "_error", is kept in step.
        /// </summary>
        private void SelectedLegendItem(System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem, bool bSelected)
        {
            string strSeriesName = legendItem.SeriesName;
            if (WellChart.Series.IndexOf(strSeriesName) == -1)
                return;
            System.Windows.Forms.DataVisualization.Charting.Series series = WellChart.Series[strSeriesName];
            if (series.Enabled != bSelected)
            {
                // The checkbox images are resolved from the process's current directory, so these
                // files must be there when the legend is drawn.
                string strCHKImg = System.Environment.CurrentDirectory + "\\chk_checked.png";
                string strUNCHKImg = System.Environment.CurrentDirectory + "\\chk_unchecked.png";

                series.Enabled = bSelected;
                if (series.Enabled)
                    legendItem.Cells[0].Image = strCHKImg;
                else
                    legendItem.Cells[0].Image = strUNCHKImg;
                // When error bars are off, no error series is looked up.
                if (this.m_ErrorType != PlateCellGroup.ERRORBARSTYPE.NONE)
                {
                    string strErrorSeries = legendItem.Name + "_error";
                    if (WellChart.Series.IndexOf(strErrorSeries) == -1)
                        return; // 아직 legendItem이 charts.Series 기준으로 생성 안되었을시를 대비해서
                    System.Windows.Forms.DataVisualization.Charting.Series errorSeries = WellChart.Series[strErrorSeries];
                    // The error series copies the main series' new Enabled value, so the two are
                    // always shown or hidden together.
                    errorSeries.Enabled = series.Enabled;
                }
            }
        }
        private void FormPlateGraph_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The owner is told the form closed only if it registered a callback in m_Delegate.
            if (this.m_Delegate.FormClosed != null)
                m_Delegate.FormClosed(this);
        }
        /// <summary>
        /// Legend On-Off Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkLegendOFF_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is stored and applied directly to the legend without a redraw. If the
            // legend is missing, only the flag changes.
            if (sender.Equals(chkLegendON) &&
                chkLegendON.Checked)
            {
                m_bShowLegend = true;
                if (WellChart.Legends.FindByName(this.CHART_LEGEND) != null)
                    WellChart.Legends[this.CHART_LEGEND].Enabled = m_bShowLegend;
            }
            else if (sender.Equals(chkLegendOFF) &&
                   chkLegendOFF.Checked)
            {
                m_bShowLegend = false;
                if (WellChart.Legends.FindByName(this.CHART_LEGEND) != null)
                    WellChart.Legends[this.CHART_LEGEND].Enabled = m_bShowLegend;
            }
        }
      
        /// <summary>
        /// Stores the typed title and applies it through UpdateChartTitles. An empty box is
        /// ignored, so a title cannot be cleared here. The chart title goes into m_Title, while the
        /// axis titles are stored in the primary series' unit as custom titles. The Y title also
        /// receives m_ValueType.
        /// </summary>
        private void btnSetTitles_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender.Equals(btnSetTitleChart))
            {
                if (this.txtTitleChart.Text == null
                    || this.txtTitleChart.Text == "")
                    return;
                m_Title = this.txtTitleChart.Text;
                UpdateChartTitles();
            }
            else if (sender.Equals(btnSetTitleXaxis))
            {
                if (this.txtTitleXaxis.Text == null
                    || this.txtTitleXaxis.Text == "")
                    return;
                GraphValue.m_Unit.SetCustomXaxis(this.txtTitleXaxis.Text);
                UpdateChartTitles();
            }
            else if (sender.Equals(btnSetTitleYaxis))
            {
                if (this.txtTitleYaxis.Text == null
                    || this.txtTitleYaxis.Text == "")
                    return;
                GraphValue.m_Unit.SetCustomYaxis(this.txtTitleYaxis.Text, m_ValueType);
                UpdateChartTitles();
            }
        }

        /// <summary>
        /// The font dialog is prefilled with the current font and colour of the chosen target:
        /// chart title 0, the X axis title or the Y axis title. Changes are applied only on OK. The
        /// Y2 title is not touched, and the chart must already have at least one title.
        /// </summary>
        private void btnSetFont_MouseUp(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea CA =
                  WellChart.ChartAreas[CHART_AREA];
            using (FontDialog FontDlg = new FontDialog())
            {
                FontDlg.ShowColor = true;
               
                if (sender.Equals(btnSetFontChart))
                {
                    FontDlg.Font = WellChart.Titles[0].Font;
                    FontDlg.Color = WellChart.Titles[0].ForeColor;
                }
                else if (sender.Equals(btnSetFontXaxis))
                {
                    FontDlg.Font = CA.AxisX.TitleFont;
                    FontDlg.Color = CA.AxisX.TitleForeColor;
                }
                else if (sender.Equals(btnSetFontYaxis))
                {
                    FontDlg.Font = CA.AxisY.TitleFont;
                    FontDlg.Color = CA.AxisY.TitleForeColor;
                }
              
                if (FontDlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (sender.Equals(btnSetFontChart))
                    {
                        WellChart.Titles[0].Font = FontDlg.Font;
                        WellChart.Titles[0].ForeColor = FontDlg.Color;
                    }
                    else if (sender.Equals(btnSetFontXaxis))
                    {
                        CA.AxisX.TitleFont = FontDlg.Font;
                        CA.AxisX.TitleForeColor = FontDlg.Color;
                    }
                    else if (sender.Equals(btnSetFontYaxis))
                    {
                        CA.AxisY.TitleFont = FontDlg.Font;
                        CA.AxisY.TitleForeColor = FontDlg.Color;
                    }
                }
            }
           
        }
       
        /// <summary>
        /// Parses the typed interval and ignores it if parsing fails. A value above the axis
        /// maximum is clamped to that maximum truncated to an integer, so a maximum of 40.5 and
        /// input 100 give 40. Setting the X interval realigns the grid and redraws. The Y interval
        /// is written to Y and Y2 without a redraw. The default buttons set X back to 1 and Y back
        /// to automatic (NaN).
        /// </summary>
        private void btnSetIntervalAxis_MouseUp(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea CA =
           WellChart.ChartAreas[CHART_AREA];
            if (sender.Equals(btnSetIntervalXaxis))
            {
                double dTextBox = 0;
                if (double.TryParse(this.txtSetIntervalXaxis.Text, out dTextBox))
                {
                    if(dTextBox > CA.AxisX.Maximum)
                        dTextBox = (int)CA.AxisX.Maximum;
                    CA.AxisX.Interval = dTextBox;
                    SetXInterval();
                    UpdateWellChart();
                }

            }
            else if (sender.Equals(btnSetIntervalYaxis))
            {
                double dTextBox = 0;
                if (double.TryParse(this.txtSetIntervalYaxis.Text, out dTextBox))
                {
                    if (dTextBox > CA.AxisY.Maximum)
                        dTextBox = (int)CA.AxisY.Maximum;
                    CA.AxisY.Interval = dTextBox;
                    CA.AxisY2.Interval = dTextBox;
                }
            }
            else if (sender.Equals(btnDefaultIntervalXaxis))
            {
                CA.AxisX.Interval = 1;
                SetXInterval();
                UpdateWellChart();
            }
            else if (sender.Equals(btnDefaultIntervalYaxis))
            {
                CA.AxisY.Interval = double.NaN;
                CA.AxisY2.Interval = double.NaN;
            }
        }
        /// <summary>
        /// Keeps the X grid lines and labels aligned with the axis interval and picks a label size.
        /// Any exception, for example from a missing chart area, is swallowed and the axis keeps
        /// its previous settings.
        /// </summary>
        private void SetXInterval()
        {
            try
            {
                System.Windows.Forms.DataVisualization.Charting.ChartArea CA =
                    WellChart.ChartAreas[CHART_AREA];
                //Setting interval bar
                CA.AxisX.MajorGrid.Interval = CA.AxisX.Interval;
                CA.AxisX.MajorGrid.IntervalType = CA.AxisX.IntervalType;
                // The offset lines up marks with multiples of the interval. With Minimum 3 and
                // Interval 5, 3 % 5 is 3, so the offset is 2 and the first mark falls at 5.
                double dint = CA.AxisX.Interval - CA.AxisX.Minimum % CA.AxisX.Interval;
                CA.AxisX.IntervalOffset = dint;
                CA.AxisX.MajorGrid.IntervalOffset = CA.AxisX.IntervalOffset;
                CA.AxisX.MajorGrid.IntervalOffsetType = CA.AxisX.IntervalOffsetType;
                // Compares the number of labels with half the maximum. With Minimum 1 and Maximum
                // 40, an interval of 5 gives 8 labels, which is below 20, so labels are 10 pt. An
                // interval of 1 gives 40 labels, so labels are 6 pt.
                if ((CA.AxisX.Maximum - CA.AxisX.Minimum + 1) / CA.AxisX.Interval < (CA.AxisX.Maximum / 2))
                {
                    CA.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 10);
                }
                else
                {
                    CA.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 6);
                }
                // The auto-fit flags let the chart resize, stagger or wrap labels within this
                // size. Labels are rotated to vertical.
                CA.AxisX.IsLabelAutoFit = true;
                CA.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont
                                             | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.DecreaseFont
                                             | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.StaggeredLabels
                                             | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
                CA.AxisX.LabelStyle.TruncatedLabels = false;
                CA.AxisX.LabelStyle.Angle = -90;
            }
            catch { }
        }
        /// <summary>
        /// Sets or resets the X and Y axis ranges. A typed bound is corrected against the other
        /// current bound: a minimum at or above the maximum becomes maximum - 1, and a maximum at
        /// or below the minimum becomes minimum + 1. The corrected value is written back into the
        /// text box. Nothing is applied when parsing fails.
        /// </summary>
        private void btnSetMinMaxAxis_MouseUp(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea CA =
                WellChart.ChartAreas[CHART_AREA];
            bool bUpdate = false;
            if (sender.Equals(btnSetMinXaxis) ||
                sender.Equals(btnSetMaxXaxis))
            {
                double dMin = CA.AxisX.Minimum;
                double dMax = CA.AxisX.Maximum;
                // Only the first minus sign is removed, and only when it is not the leading
                // character. For example, "1-2" becomes "12" before parsing.
                if (this.txtSetMinXaxis.Text.IndexOf('-') != -1
                    && this.txtSetMinXaxis.Text.IndexOf('-') > 0)
                    this.txtSetMinXaxis.Text = this.txtSetMinXaxis.Text.Remove(this.txtSetMinXaxis.Text.IndexOf('-'), 1);

                if (sender.Equals(btnSetMinXaxis) &&
                    double.TryParse(this.txtSetMinXaxis.Text, out dMin))
                {
                    // Example: if the current maximum is 40 and 50 is typed as the minimum, the
                    // minimum becomes 39.
                    if (dMin >= dMax)
                        dMin = dMax - 1;
                    this.txtSetMinXaxis.Text = dMin.ToString();
                    bUpdate = true;
                }
                else if (sender.Equals(btnSetMaxXaxis) &&
                        double.TryParse(this.txtSetMaxXaxis.Text, out dMax))
                {
                    if (dMax <= dMin)
                        dMax = dMin + 1;
                    this.txtSetMaxXaxis.Text = dMax.ToString();
                    bUpdate = true;
                }
                if (bUpdate)
                {
                    // A final check so the minimum never exceeds the maximum when both are
                    // written.
                    if (dMax < dMin)
                        dMax = dMin;

                    // The new minimum feeds SetXInterval's offset, so the bounds must be set
                    // before it runs. The zoom is reset afterwards so the full new range is shown.
                    CA.AxisX.Minimum = dMin;
                    CA.AxisX.Maximum = dMax;
                    SetXInterval();
                    UpdateWellChart();
                    if (CA.AxisX.ScaleView.IsZoomed)
                        CA.AxisX.ScaleView.ZoomReset(0);
                }
            }
            else if (sender.Equals(btnSetMinYaxis) ||
                    sender.Equals(btnSetMaxYaxis))
            {
                
                // The Y path has no minus stripping. It writes the same range to Y and Y2 so both
                // axes stay on one scale, and it does not redraw.
                double dMin = CA.AxisY.Minimum;
                double dMax = CA.AxisY.Maximum;
             
                if (sender.Equals(btnSetMinYaxis) &&
                    double.TryParse(this.txtSetMinYaxis.Text, out dMin))
                {
                    if (dMin >= dMax)
                        dMin = dMax - 1;
                    this.txtSetMinYaxis.Text = dMin.ToString();
                    bUpdate = true;
                }
                else if (sender.Equals(btnSetMaxYaxis) &&
                    double.TryParse(this.txtSetMaxYaxis.Text, out dMax))
                {
                    if (dMax <= dMin)
                        dMax = dMin + 1;
                    this.txtSetMaxYaxis.Text = dMax.ToString();
                    bUpdate = true;
                }
                if (bUpdate)
                {
                    if (dMax < dMin)
                        dMax = dMin;

                    CA.AxisY.Minimum = dMin;
                    CA.AxisY.Maximum = dMax;

                    CA.AxisY2.Minimum = dMin;
                    CA.AxisY2.Maximum = dMax;
                    if (CA.AxisY.ScaleView.IsZoomed)
                    {
                        CA.AxisY.ScaleView.ZoomReset(0);
                        CA.AxisY2.ScaleView.ZoomReset(0);
                    }
                }
            }
            else if (sender.Equals(btnSetMinXaxisDefault))
            {
                // The default X range runs from 1 to the project's m_Cycle value.
                CA.AxisX.Minimum = 1;
                SetXInterval();
                UpdateWellChart();
                if (CA.AxisX.ScaleView.IsZoomed)
                    CA.AxisX.ScaleView.ZoomReset(0);

            }
            else if (sender.Equals(btnSetMaxXaxisDefault))
            {
                CA.AxisX.Maximum = GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle;
                SetXInterval();
                UpdateWellChart();
                if (CA.AxisX.ScaleView.IsZoomed)
                    CA.AxisX.ScaleView.ZoomReset(0);
            }
            else if (sender.Equals(btnSetMinYaxisDefault))
            {
                // NaN lets the chart choose the Y bounds automatically again, on both Y axes.
                CA.AxisY.Minimum = double.NaN;
                CA.AxisY2.Minimum = double.NaN;
                if (CA.AxisY.ScaleView.IsZoomed)
                {
                    CA.AxisY.ScaleView.ZoomReset(0);
                    CA.AxisY2.ScaleView.ZoomReset(0);
                }
            }
            else if (sender.Equals(btnSetMaxYaxisDefault))
            {
                CA.AxisY.Maximum = double.NaN;
                CA.AxisY2.Maximum = double.NaN;
                if (CA.AxisY.ScaleView.IsZoomed)
                {
                    CA.AxisY.ScaleView.ZoomReset(0);
                    CA.AxisY2.ScaleView.ZoomReset(0);
                }
            }
        }
        
        /// <summary>
        /// Filters key presses in the axis text boxes. Control keys and digits are always allowed.
        /// A period is allowed only if the box is not empty and has no period yet. A minus sign is
        /// allowed only while the trimmed box is empty, so it can appear only first. Example:
        /// "-1.5" can be typed key by key, but '.' first is rejected. The checks read the whole
        /// text, not the caret position.
        /// </summary>
        private void txtSetMinMaxYaxis_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both switches are fixed at true, so periods and minus signs are always considered by
            // the checks below.
            bool bAccpetBM = true;
            bool bMinusBM = true;
            bool bControl = false;
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                if (bAccpetBM)
                {
                    if ((e.KeyChar == '.'))
                        bControl = true;
                }
                if (bMinusBM)
                {
                    if ((e.KeyChar == '-'))
                        bControl = true;
                }
                if (!bControl)
                    e.Handled = true;
            }
            if (bAccpetBM)
            {
                if ((e.KeyChar == '.' && ((sender as TextBox).Text.Trim() == string.Empty || (sender as TextBox).Text.IndexOf('.') > -1)))
                    e.Handled = true;
            }
            if (bMinusBM)
            {
                if ((e.KeyChar == '-' && (((sender as TextBox).Text.Trim() != string.Empty || (sender as TextBox).Text.IndexOf('-') > -1))))
                    e.Handled = true;
            }
        }
        #endregion
        /// <summary>
        /// A mouse down on the image label or button copies the chart image to the clipboard. The
        /// raw-data label or button copies tab data text. Both routines finish with
        /// Clipboard.SetDataObject.
        /// </summary>
        private void ExportData_MouseDown(object sender, MouseEventArgs e)
        {
            if(sender.Equals(lblExportGraphImage) ||
               sender.Equals(btnExportGraphImage))
                SetupWellDragImageToExcel();
            else if (sender.Equals(lblExportRawData) ||
                     sender.Equals(btnExportRawData))
                SetupWellDragRawDataToExcel();
        }
        private void ExportData_DragEnter(object sender, DragEventArgs e)
        {
            
        }
        #region Move Data (In Drag W. Graph)
        /// <summary>
        /// Drag and Drop Event 를 시작하는 메소드로
        /// 현재 Graph 의 GraphValues 정보와 추가된
        /// GraphValues 정보를 Clone 하여 Drop 대상에 전달한다.
        /// </summary>
        private void SetupWellDragDataBetweenGraph()
        {
            
            // Packs the primary series under its legend plus a clone of each extra series,
            // skipping any extra whose key equals the primary's legend. It then starts a copy
            // drag, and WellChart_DragDrop in another graph window filters and clones the entries
            // again.
            DataObject stream = new DataObject();
            System.Collections.Generic.Dictionary<string, PlateMap.GraphValues> dtemp = new System.Collections.Generic.Dictionary<string, GraphValues>();
            dtemp.Add(GraphValue.Legend, GraphValue);
            if (GraphExtraValue != null && GraphExtraValue.Count > 0)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, PlateMap.GraphValues> kvTemp in GraphExtraValue)
                {
                    if (dtemp.ContainsKey(kvTemp.Key))
                        continue;
                    dtemp.Add(kvTemp.Key, kvTemp.Value.Clone() as GraphValues);
                }
            }
            // This format string must match the literal checked in WellChart_DragEnter and
            // WellChart_DragDrop.
            stream.SetData("Dictionary<string, ClassPlateMap.GraphValues>", dtemp);
            // DoDragDrop returns only after the drop ends or is cancelled.
            WellChart.DoDragDrop(stream, DragDropEffects.Copy);

           
        }
        private void SetupWellDragImageToExcel()
        {
            DataObject stream = new DataObject();

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // The chart is rendered as BMP into memory and loaded into a Bitmap.
                WellChart.SaveImage(ms,
                    System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Bmp);
                Bitmap image = new Bitmap(ms);
                stream.SetData(DataFormats.Bitmap, image);

                // Passing true keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(image, true);

                image.Dispose();
                image = null;
                ms.Dispose();
            }
        }
        private void SetupWellDragRawDataToExcel()
        {
            DataObject stream = new DataObject();
            // Builds one text block for the primary series, headed with the project name and
            // m_Title. Error data is appended according to m_ErrorType: STANDARD and DEVIATION add
            // one block with the flag true, while MINMAX adds a true block and a false block
            // separated by a newline. NONE adds no error data.
            string strReturn = SetupWellDragExcelData(GraphValue, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectName, m_Title);
            if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.STANDARD)
                strReturn += SetupWellDragExcelErrorData(GraphValue, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectName, true);
            else if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.DEVIATION)
                strReturn += SetupWellDragExcelErrorData(GraphValue, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectName, true);
            else if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.MINMAX)
            {
                strReturn += SetupWellDragExcelErrorData(GraphValue, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectName, true);
                strReturn += Environment.NewLine;
                strReturn += SetupWellDragExcelErrorData(GraphValue, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectName, false);
            }
            // Each extra series follows on a new line, labelled with its dictionary key, with no
            // title, and with the same error blocks as the primary.
            if (GraphExtraValue != null && GraphExtraValue.Count > 0)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, PlateMap.GraphValues> kvTemp in GraphExtraValue)
                {
                    strReturn += Environment.NewLine;
                    strReturn += SetupWellDragExcelData(kvTemp.Value, kvTemp.Key, null);
                    if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.STANDARD)
                        strReturn += SetupWellDragExcelErrorData(kvTemp.Value, kvTemp.Key, true);
                    else if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.DEVIATION)
                        strReturn += SetupWellDragExcelErrorData(kvTemp.Value, kvTemp.Key, true);
                    else if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.MINMAX)
                    {
                        strReturn += SetupWellDragExcelErrorData(kvTemp.Value, kvTemp.Key, true);
                        strReturn += Environment.NewLine;
                        strReturn += SetupWellDragExcelErrorData(kvTemp.Value, kvTemp.Key, false);
                    }
                }
            }
            stream.SetData(DataFormats.Text, strReturn);
            stream.SetData(DataFormats.UnicodeText, strReturn);

            // The string itself is placed on the clipboard, and true keeps it there after the
            // application exits.
            Clipboard.SetDataObject(strReturn, true);
            
        }
        #endregion
    }
}

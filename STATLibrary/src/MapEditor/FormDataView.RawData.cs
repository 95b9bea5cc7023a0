/*
 * Fills and drives the form's raw-data grid: one row per imaging cycle and one column per well or
 * per imaging position. The handlers around it cover channel choice, table type, cell selection,
 * chart legend toggling, export and copying the chart image to the clipboard. ReadRawDataList
 * rebuilds the columns first and then the rows. Both passes walk the analysis values in the same
 * key-sorted order and apply the same skip tests, HasWellColumn or HasPositionColumns, so the Nth
 * value of a row lands in the Nth data column after the three fixed leading columns. The
 * table-type and channel handlers here change shared state such as m_bWellTable and
 * m_nSelectRawChannel and then call ReadRawDataList.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;

namespace MapEditor
{
    public partial class FormDataView : Form
    {
        /// <summary>
        /// Sets fonts, colours and sizing for the grid. The default, row and alternating-row styles
        /// all use white text on the software's green for selected cells, so a selection looks the
        /// same on every row. Column and row auto-sizing are off, and the column setup methods give
        /// each column a fixed width.
        /// </summary>
        private void SetupListRawData()
        {
            this.ListRawData.BackgroundColor = Color.White;

            this.ListRawData.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9.75f);
            this.ListRawData.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ListRawData.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            this.ListRawData.ColumnHeadersDefaultCellStyle.BackColor = Color.White;

            this.ListRawData.RowsDefaultCellStyle.Font = new Font("Segoe UI", 9.75f);
            this.ListRawData.RowsDefaultCellStyle.ForeColor = Color.Black;
            this.ListRawData.RowsDefaultCellStyle.BackColor = Color.White;
            this.ListRawData.RowsDefaultCellStyle.SelectionForeColor = Color.White;
            this.ListRawData.RowsDefaultCellStyle.SelectionBackColor = Information.SoftwareInfo.DRALAREN_GREEN1;

            this.ListRawData.AlternatingRowsDefaultCellStyle.Font = new Font("Segoe UI", 9.75f);
            this.ListRawData.AlternatingRowsDefaultCellStyle.ForeColor = Color.Black;
            this.ListRawData.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            this.ListRawData.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.White;
            this.ListRawData.AlternatingRowsDefaultCellStyle.SelectionBackColor = Information.SoftwareInfo.DRALAREN_GREEN1;

            this.ListRawData.DefaultCellStyle.Font = new Font("Segoe UI", 9.75f);
            this.ListRawData.DefaultCellStyle.ForeColor = Color.Black;
            this.ListRawData.DefaultCellStyle.BackColor = Color.White;
            this.ListRawData.DefaultCellStyle.SelectionForeColor = Color.White;
            this.ListRawData.DefaultCellStyle.SelectionBackColor = Information.SoftwareInfo.DRALAREN_GREEN1;

            this.ListRawData.AutoGenerateColumns = true;
            this.ListRawData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.ListRawData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            this.ListRawData.AutoSize = false;
        }

        /// <summary>
        /// Rebuilds the whole table for the current table type. The columns must be set up before
        /// the rows are read. AddConfluenceWellsAvg finds the "Date Time", "Cycle" and "Elapsed
        /// Time" columns by name and writes data at fixed offsets after them.
        /// </summary>
        private void ReadRawDataList()
        {
            if (this.m_bWellTable) this.SetupConfluenceWellsRawDataColumn();
            else this.SetupConfluencePositionsRawDataColumn();

            this.ReadConfluenceRawData();
            this.ListRawData.Refresh();

            return;
        }

        /// <summary>
        /// Adds rows for cycles 0 up to the project's cycle count minus one. For each cycle it
        /// gathers one value per data column, using NaN where there is nothing to show, and passes
        /// the list to AddConfluenceWellsAvg. A cycle whose values are all NaN adds no row, so the
        /// grid can have fewer rows than cycles. Existing rows are cleared first, and the columns
        /// from the setup step are kept.
        /// </summary>
        private void ReadConfluenceRawData()
        {
            this.ListRawData.Rows.Clear();

            List<double> value = new List<double>();
            List<double> stdev = new List<double>();
            List<double> stderr = new List<double>();
            List<double> median = new List<double>();

            bool[] Channel_Info = this.GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave;

            if (this.m_bWellTable)
            {
                for (int nIndex = 0; nIndex < this.GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; nIndex++)
                {
                    value.Clear();
                    stdev.Clear();

                    // This sort by key must match the sort in SetupConfluenceWellsRawDataColumn.
                    // Example: wells "A01", "A02" and "B01", where "A02" fails HasWellColumn, give
                    // columns A01 and B01 at grid indices 3 and 4. The cycle's list is then [A01,
                    // B01], and values[0] goes to cell 3.
                    var myList = this.m_PlateCellGroup.GraphValue.m_AnalysisValues.OrderBy(kv => kv.Key).ToList();
                    foreach (KeyValuePair<string, PlateMap.AnalysisValues> data in myList)
                    {
                        PlateMap.AnalysisValues analysisValue = data.Value;
                        // A well without the selected value type gets no column in the setup, so
                        // it adds no entry here either.
                        if (!analysisValue.Values.ContainsKey(this.m_ValueType)) continue;

                        PlateMap.WellValue wellValue = analysisValue.Values[this.m_ValueType].WellValue;

                        // Skips a well that has no counts for this channel and Y-axis unit, as the
                        // column setup does. A well with no entry for this cycle keeps its cell
                        // empty. The Mean, Median, StErr and StDev lookups below are indexed the
                        // same way, so they rely on this guard.
                        if (!HasWellColumn(wellValue))
                            continue;
                        if (!wellValue.Count[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType].ContainsKey(nIndex))
                        {
                            value.Add(double.NaN);
                            continue;
                        }

                        Dictionary<int, double> dValue = null;
                        // Only one statistic is taken, chosen by m_RawDataType. If the chosen one
                        // has no entry for this cycle, dValue stays null and the well's cell
                        // stays empty.
                        if (this.m_RawDataType == RawDataType.Mean && wellValue.Mean[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType].ContainsKey(nIndex)) dValue = wellValue.Mean[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType];
                        else if (this.m_RawDataType == RawDataType.Median && wellValue.Median[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType].ContainsKey(nIndex)) dValue = wellValue.Median[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType];
                        else if (this.m_RawDataType == RawDataType.Error && wellValue.StErr[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType].ContainsKey(nIndex)) dValue = wellValue.StErr[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType];
                        else if (this.m_RawDataType == RawDataType.Deviation && wellValue.StDev[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType].ContainsKey(nIndex)) dValue = wellValue.StDev[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType];

                        if (dValue != null)
                            value.Add(dValue[nIndex]);
                        else
                            value.Add(double.NaN);
                    }

                    // A cycle where every well is NaN is left out. The null and false arguments
                    // make the row show the date and elapsed time computed from the cycle index.
                    if (value.Any(v => !double.IsNaN(v))) this.AddConfluenceWellsAvg(nIndex, value.ToArray(), null, null, false);
                }
            }
            else
            {
                for (int nIndex = 0; nIndex < this.GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; nIndex++)
                {
                    value.Clear();

                    // The same sorted order as SetupConfluencePositionsRawDataColumn is used.
                    // Within a well, positions are taken in PositionValues enumeration order,
                    // which is also the order the column setup uses, so one entry is added per
                    // position column.
                    var myList = this.m_PlateCellGroup.GraphValue.m_AnalysisValues.OrderBy(kv => kv.Key).ToList();
                    foreach (KeyValuePair<string, PlateMap.AnalysisValues> data in myList)
                    {
                        PlateMap.AnalysisValues analysisValue = data.Value;
                        if (!analysisValue.Values.ContainsKey(this.m_ValueType)) continue;

                        // A well that got no position columns in the setup adds no values.
                        PlateMap.WellValue wellValue = analysisValue.Values[this.m_ValueType].WellValue;
                        if (!HasPositionColumns(wellValue))
                            continue;

                        foreach (KeyValuePair<string, PlateMap.PositionValue1> pair in analysisValue.PositionValues)
                        {
                            PlateMap.PositionValue1 poistionValue = pair.Value;

                            // A position that lacks the value type, or has no value array long
                            // enough for the selected channel, still adds a NaN because it still
                            // owns a column. Skipping it would shift later values into the wrong
                            // columns.
                            if (!poistionValue.Value.ContainsKey(this.m_ValueType)) { value.Add(double.NaN); continue; }

                            if (poistionValue.Value[this.m_ValueType].Value == null || poistionValue.Value[this.m_ValueType].Value.Length <= this.m_nSelectRawChannel)
                            {
                                value.Add(double.NaN);
                                continue;
                            }

                            Dictionary<int, Dictionary<int, double>> dValue = poistionValue.Value[this.m_ValueType].Value[this.m_nSelectRawChannel];
                            // dValue is keyed by cycle, so the cycle key is checked directly. The
                            // inner Values.Count check bounds the Y-axis unit by the number of
                            // entries.
                            if (dValue != null
                                && dValue.ContainsKey(nIndex)
                                && dValue[nIndex].Values.Count > this.GraphValue.m_Unit.m_YAxisType
                                )
                            {
                                // Only the per-position value is read. m_RawDataType plays no part
                                // on this path, and the table-type handler disables the data-type
                                // panel for this table.
                                value.Add(dValue[nIndex][this.GraphValue.m_Unit.m_YAxisType]);
                            }
                            else
                                value.Add(double.NaN);
                        }
                    }
                    if (value.Any(v => !double.IsNaN(v))) this.AddConfluenceWellsAvg(nIndex, value.ToArray(), null, null, false);
                }
            }
            this.ListRawData.Refresh();
        }

        /// <summary>
        /// Builds the well-table columns. Three frozen leading columns for date/time, cycle and
        /// elapsed time stay visible while scrolling. After them comes one column per well that has
        /// the selected value type and passes HasWellColumn, named by the well key in sorted order.
        /// </summary>
        private void SetupConfluenceWellsRawDataColumn()
        {
            this.ListRawData.Columns.Clear();

            int nIndex = 0;
            // The "file index" in the header is the zero-based cycle index that
            // AddConfluenceWellsAvg appends in parentheses to each date cell.
            this.ListRawData.Columns.Insert(nIndex++, new DataGridViewTextBoxColumn() { Name = "Date Time", HeaderText = "Date Time (File Index)" });
            this.ListRawData.Columns["Date Time"].Width = 210;
            this.ListRawData.Columns["Date Time"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ListRawData.Columns["Date Time"].Frozen = true;

            this.ListRawData.Columns.Insert(nIndex++, new DataGridViewTextBoxColumn() { Name = "Cycle", HeaderText = "Cycle" });
            this.ListRawData.Columns["Cycle"].Width = 100;
            this.ListRawData.Columns["Cycle"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ListRawData.Columns["Cycle"].Frozen = true;

            this.ListRawData.Columns.Insert(nIndex++, new DataGridViewTextBoxColumn() { Name = "Elapsed Time", HeaderText = "Elapsed Time" });
            this.ListRawData.Columns["Elapsed Time"].Width = 120;
            this.ListRawData.Columns["Elapsed Time"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ListRawData.Columns["Elapsed Time"].Frozen = true;

            var myList = this.m_PlateCellGroup.GraphValue.m_AnalysisValues.OrderBy(kv => kv.Key).ToList();
            foreach (KeyValuePair<string, PlateMap.AnalysisValues> data in myList)
            {
                PlateMap.AnalysisValues analysisValue = data.Value;
                if (!analysisValue.Values.ContainsKey(this.m_ValueType)) continue;

                PlateMap.WellValue wellValue = analysisValue.Values[this.m_ValueType].WellValue;

                if (!HasWellColumn(wellValue))
                    continue;

                // The column Name is the well key, so the later lookups by data.Key find this
                // column, and clicking the header sorts rows by this well's values. The "0.##"
                // format shows at most two decimals: 12.3456 displays as 12.35, while the cell
                // keeps the full double.
                this.ListRawData.Columns.Insert(nIndex++, new DataGridViewTextBoxColumn() { Name = data.Key, HeaderText = data.Key });
                this.ListRawData.Columns[data.Key].Width = 70;
                this.ListRawData.Columns[data.Key].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                this.ListRawData.Columns[data.Key].SortMode = DataGridViewColumnSortMode.Automatic;
                this.ListRawData.Columns[data.Key].DefaultCellStyle.Format = "0.##";
            }

            return;
        }

        /// <summary>
        /// Whether a well gets a column in the well table: it has counts for the selected channel
        /// and Y-axis unit.
        /// </summary>
        private bool HasWellColumn(PlateMap.WellValue wellValue)
        {
            // Returns false when the selected channel's entry is null or empty, lacks the current
            // Y-axis unit, or holds an empty dictionary for that unit. Both the column setup and
            // the row fill call it, so both passes skip the same wells.
            return !(wellValue.Count[this.m_nSelectRawChannel] == null || wellValue.Count[this.m_nSelectRawChannel].Count <= 0 || !wellValue.Count[this.m_nSelectRawChannel].ContainsKey(this.GraphValue.m_Unit.m_YAxisType) || wellValue.Count[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType].Count <= 0);
        }

        /// <summary>
        /// Whether a well's positions get columns in the position table: its count array reaches
        /// the selected channel and has counts for the Y-axis unit.
        /// </summary>
        private bool HasPositionColumns(PlateMap.WellValue wellValue)
        {
            // The same test as HasWellColumn, but it also returns false when the Count array is
            // null or too short to hold the selected channel, for example channel 3 with a
            // two-element array.
            return !(wellValue.Count == null || wellValue.Count.Length <= this.m_nSelectRawChannel || !wellValue.Count[this.m_nSelectRawChannel].ContainsKey(this.GraphValue.m_Unit.m_YAxisType) || wellValue.Count[this.m_nSelectRawChannel][this.GraphValue.m_Unit.m_YAxisType].Count <= 0);
        }

        /// <summary>
        /// Appends one grid row for cycle nindex and writes values[i] to grid column i + 3, past
        /// the three leading columns. The date is the project's creation time plus interval times
        /// nindex seconds: with an interval of 600 and nindex 3, that is 1800 seconds later,
        /// followed by " (00003)". The Cycle cell is one-based, so nindex 3 shows " 00004". When
        /// bsubTitle is true, subitem1 and subitem2 replace the date and elapsed-time text; the
        /// calls in this file pass false.
        /// </summary>
        private void AddConfluenceWellsAvg(int nindex, double[] values, string subitem1, string subitem2, bool bsubTitle)
        {
            // The row is added with one empty string so its cells exist before they are filled by
            // column index.
            int AddListRowID = this.ListRawData.Rows.Add(new string[] { "" });
            DataGridViewRow AddRow = this.ListRawData.Rows[AddListRowID];

            // The scale factor converts a raw value to the chosen Y-axis unit. It depends on the
            // analysis type, image and view resolution, value type, Y-axis type and vessel radius,
            // and is computed once per row for all columns.
            double fFactor = PlateMap.Unit.GetFactor(this.m_analysis, this.GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, this.GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, this.m_ValueType, this.GraphValue.m_Unit.m_YAxisType, this.GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

            // If the creation time does not parse, TryParse leaves DateTime.MinValue, and the
            // dates count from that value.
            DateTime dtDateTime; DateTime.TryParse(this.GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_CreateTime, out dtDateTime);

            // The backslashes make the slashes print as a literal "/" instead of the culture's
            // date separator.
            AddRow.Cells[this.ListRawData.Columns["Date Time"].Index].Value = bsubTitle ? subitem1 : dtDateTime.AddSeconds(this.GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * nindex).ToString("MM\\/dd\\/yyyy HH:mm") + string.Format(" ({0:00000})", nindex);
            AddRow.Cells[this.ListRawData.Columns["Cycle"].Index].Value = string.Format(" {0:00000}", nindex + 1);
            AddRow.Cells[this.ListRawData.Columns["Elapsed Time"].Index].Value = bsubTitle ? subitem2 : Information.SoftwareInfo.TimeToString(this.GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * nindex);
            for (int columnIndex = 0; columnIndex < values.Length; columnIndex++)
            {
                // A NaN value marks a column with no data for this cycle and leaves the cell empty.
                if (double.IsNaN(values[columnIndex])) continue;

                // Intensity outside Scratch analysis is shown rounded, without the scale factor.
                if (this.m_analysis != Information.AnalysisType.Scratch && this.m_ValueType == PlateMap.INTENSITY)
                {
                    AddRow.Cells[columnIndex + 3].Value = Math.Round(values[columnIndex]);
                    continue;
                }

                // Math.Round without a mode rounds halves to even, so 2.5 becomes 2 and 3.5
                // becomes 4 in the counting and whole-intensity columns. An analysis type not
                // named below leaves the cell empty.
                double result = fFactor * values[columnIndex];
                if (this.m_analysis == Information.AnalysisType.Growth_Curve || this.m_analysis == Information.AnalysisType.Wound_Healing) AddRow.Cells[columnIndex + 3].Value = result;
                else if (this.m_analysis == Information.AnalysisType.Scratch) AddRow.Cells[columnIndex + 3].Value = result;
                else if (this.m_analysis == Information.AnalysisType.Attached_Cell_Counting) AddRow.Cells[columnIndex + 3].Value = Math.Round(result);
                else if (this.m_analysis == Information.AnalysisType.Whole_Intensity_Level) AddRow.Cells[columnIndex + 3].Value = Math.Round(result);
                else if (this.m_analysis == Information.AnalysisType.Single_Spheroid) AddRow.Cells[columnIndex + 3].Value = result;
            }

            return;
        }

        /// <summary>
        /// Builds the position-table columns: the same three leading columns, not frozen, then one
        /// column per position of each well that has the value type and passes HasPositionColumns.
        /// The data columns get no number format. Each title, also used as the column Name, is the
        /// well key plus the position's PointIndex padded to five digits. For example, well "B03"
        /// with point 7 gives "B03 00007".
        /// </summary>
        private void SetupConfluencePositionsRawDataColumn()
        {
            this.ListRawData.Columns.Clear();

            int nIndex = 0;
            this.ListRawData.Columns.Insert(nIndex++, new DataGridViewTextBoxColumn() { Name = "Date Time", HeaderText = "Date Time" });
            this.ListRawData.Columns["Date Time"].Width = 210;
            this.ListRawData.Columns["Date Time"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            this.ListRawData.Columns.Insert(nIndex++, new DataGridViewTextBoxColumn() { Name = "Cycle", HeaderText = "Cycle" });
            this.ListRawData.Columns["Cycle"].Width = 100;
            this.ListRawData.Columns["Cycle"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            this.ListRawData.Columns.Insert(nIndex++, new DataGridViewTextBoxColumn() { Name = "Elapsed Time", HeaderText = "Elapsed Time" });
            this.ListRawData.Columns["Elapsed Time"].Width = 120;
            this.ListRawData.Columns["Elapsed Time"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            var myList = this.m_PlateCellGroup.GraphValue.m_AnalysisValues.OrderBy(kv => kv.Key).ToList();
            foreach (KeyValuePair<string, PlateMap.AnalysisValues> data in myList)
            {
                PlateMap.AnalysisValues analysisValue = data.Value;
                if (!analysisValue.Values.ContainsKey(this.m_ValueType)) continue;

                PlateMap.WellValue wellValue = analysisValue.Values[this.m_ValueType].WellValue;

                if (!HasPositionColumns(wellValue))
                    continue;

                foreach (KeyValuePair<string, PlateMap.PositionValue1> pair in analysisValue.PositionValues)
                {
                    PlateMap.PositionValue1 poistionValue = pair.Value;

                    string strTitle = data.Key + " " + poistionValue.PointIndex.ToString("00000");
                    this.ListRawData.Columns.Insert(nIndex++, new DataGridViewTextBoxColumn() { Name = strTitle, HeaderText = strTitle });
                    this.ListRawData.Columns[strTitle].Width = 100;
                    this.ListRawData.Columns[strTitle].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
            }

            return;
        }

        private void ListRawData_MouseWheel(object sender, MouseEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Maps the clicked button to a channel. A sender matching no button leaves NONE, which
        /// changes no channel selection but still rebuilds the table. Each enabled button is locked
        /// or unlocked so that only the pressed one shows as locked.
        /// </summary>
        private void btnRawChannel_MouseUp(object sender, MouseEventArgs e)
        {
            Information.CHANNEL id = Information.CHANNEL.NONE;

            if (sender.Equals(this.btnRawBright)) id = Information.CHANNEL.BRIGHT;
            else if (sender.Equals(this.btnRawGFP)) id = Information.CHANNEL.GFP;
            else if (sender.Equals(this.btnRawRFP)) id = Information.CHANNEL.RFP;
            else if (sender.Equals(this.btnRawDAPI)) id = Information.CHANNEL.DAPI;

            if (this.btnRawBright.Enabled) this.btnRawBright.SetImageLock(id == Information.CHANNEL.BRIGHT);
            if (this.btnRawGFP.Enabled) this.btnRawGFP.SetImageLock(id == Information.CHANNEL.GFP);
            if (this.btnRawRFP.Enabled) this.btnRawRFP.SetImageLock(id == Information.CHANNEL.RFP);
            if (this.btnRawDAPI.Enabled) this.btnRawDAPI.SetImageLock(id == Information.CHANNEL.DAPI);

            // The group and the three per-view channel fields are set together, so the well, raw
            // and mark views share the channel. The raw table reads m_nSelectRawChannel.
            if (id > Information.CHANNEL.NONE)
            {
                this.m_PlateCellGroup.SetChannel(id);
                this.m_nSelectWellChannel = (int)id;
                this.m_nSelectRawChannel = (int)id;
                this.m_nSelectMarkChannel = (int)id;
            }

            // For single spheroid analysis the value-type list is refreshed for the new channel
            // before the table is rebuilt.
            if (this.m_analysis == Information.AnalysisType.Single_Spheroid)
            {
                this.ChangeValueTypeItemByChannel();
            }

            this.ReadRawDataList();

            // After the rebuild, the preview follows the row of the first selected cell.
            // int.TryParse accepts the Cycle text's leading space, so the preview gets the
            // one-based cycle shown: " 00004" gives 4. Text that does not parse leaves 0.
            if (this.ListRawData.SelectedCells.Count > 0)
            {
                int rowIndex = this.ListRawData.SelectedCells[0].RowIndex;
                DataGridViewRow CurrentRow = this.ListRawData.Rows[rowIndex];
                int nIndex = 0;
                int.TryParse(CurrentRow.Cells["Cycle"].Value.ToString(), out nIndex);
                this.PreviewImage(this.m_analysis, nIndex);
            }

            return;
        }

        private void chkTableType_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when the sender is now checked; an event for a box being unchecked does
            // nothing.
            if (sender.Equals(this.chkAllWells) && this.chkAllWells.Checked)
            {
                // In the well table, the data-type panel is disabled for intensity outside Scratch
                // analysis and enabled otherwise. Whole_Intensity_Level leaves the panel as it is.
                if (!(this.m_analysis == Information.AnalysisType.Whole_Intensity_Level))
                {
                    if (this.m_analysis != Information.AnalysisType.Scratch && this.m_ValueType == PlateMap.INTENSITY)
                        this.panRawDataType.Enabled = false;
                    else
                        this.panRawDataType.Enabled = true;
                }

                this.m_bWellTable = true;
                this.ReadRawDataList();
            }
            else if (sender.Equals(this.chkAllPositions) && this.chkAllPositions.Checked)
            {
                // The position table reads single values and ignores m_RawDataType, so the
                // data-type panel is disabled.
                this.panRawDataType.Enabled = false;
                this.m_bWellTable = false;
                this.ReadRawDataList();
            }

            return;
        }

        private void ListRawData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            return;
        }

        private void ListRawData_SizeChanged(object sender, EventArgs e)
        {
            this.ListRawData.Refresh();
            return;
        }

        /// <summary>
        /// CurrentCell can be null, for example after the rows are cleared.
        /// </summary>
        private void ListRawData_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.ListRawData.CurrentCell == null) return;

            Debug.WriteLine(string.Format("{0} / {1}", ListRawData.CurrentCell.ColumnIndex, ListRawData.CurrentCell.RowIndex));
            // Plate-point selection follows the grid only when chkRawDataAverage is at index 2;
            // otherwise nothing is redrawn.
            if (this.chkRawDataAverage.SelectedIndex != 2) return;

            int rowIndex = ListRawData.CurrentCell.RowIndex;
            int columnIndex = this.ListRawData.CurrentCell.ColumnIndex;

            // Columns 0 to 2 are the date, cycle and elapsed-time columns, so only a data column
            // selects points.
            if (columnIndex > 2 && columnIndex < this.ListRawData.Columns.Count)
            {
                if (columnIndex > 2 && rowIndex > -1)
                {
                    string deselectedItem = this.ListRawData.Columns[columnIndex].HeaderText;

                    // Every plate point is assigned, so afterwards only the points whose title
                    // equals the header are selected, and any earlier selection is cleared. In the
                    // well table the header is compared with the well string. In the position
                    // table it is compared with the well string plus MoveIndex padded to five
                    // digits.
                    foreach (Vessel.PlateInfo.Point plateInfo in this.GraphValue.m_DrawComponentInfo.projectManager.PlatePointList)
                    {
                        if (this.m_bWellTable)
                        {
                            plateInfo.bSelected = plateInfo.WellString.Equals(deselectedItem);
                        }
                        else
                        {
                            plateInfo.bSelected = (plateInfo.WellString + " " + plateInfo.MoveIndex.ToString("00000")).Equals(deselectedItem);
                        }
                    }

                    // Saving an image is enabled only while a data cell in a valid row is current.
                    this.btnSaveImage.SetImageEnable(true);
                }
                else
                {
                    this.btnSaveImage.SetImageEnable(false); ;
                }
            }
            else
            {
                this.btnSaveImage.SetImageEnable(false); ;
            }

            // Both pictures are redrawn to show the new selection. The preview then follows the
            // selected row's one-based Cycle value, as in btnRawChannel_MouseUp.
            this.picGraphPlate.Draw(this.GraphValue.m_DrawComponentInfo);
            this.picGraphWell.Draw(this.GraphValue.m_DrawComponentInfo);

            if (this.ListRawData.SelectedCells.Count > 0)
            {
                int selectedRowIndex = this.ListRawData.SelectedCells[0].RowIndex;
                DataGridViewRow CurrentRow = this.ListRawData.Rows[selectedRowIndex];
                int nIndex = 0;
                int.TryParse(CurrentRow.Cells["Cycle"].Value.ToString(), out nIndex);
                this.PreviewImage(this.m_analysis, nIndex);
            }

            return;
        }

        private void ListRawData_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            return;
        }

        private void ListRawData_MouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            return;
        }

        private void ListRawData_MouseDown(object sender, MouseEventArgs e)
        {
            return;
        }

        private void ListRawData_DragDrop(object sender, DragEventArgs e)
        {
            return;
        }

        private void ListRawData_DragEnter(object sender, DragEventArgs e)
        {
            // Text and file drags are offered a copy effect; any other data gets none.
            if (e.Data.GetDataPresent(DataFormats.Text) || e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        private void ListRawData_DragLeave(object sender, EventArgs e)
        {
            return;
        }

        private void ListRawData_DragOver(object sender, DragEventArgs e)
        {
            // When copy is not allowed or no string is present, Effect keeps the value set
            // earlier, for example by DragEnter.
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy && e.Data.GetDataPresent(typeof(string)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
                return;
        }

        private void WellChart_MouseDown(object sender, MouseEventArgs e)
        {
            // Shift-clicks are ignored. Only a click on a legend item whose series exists toggles
            // that series, by passing the opposite of its current enabled state to
            // SelectedLegendItem.
            if (ModifierKeys == Keys.Shift) return;

            HitTestResult result;

            result = this.WellChart.HitTest(e.X, e.Y);
            if (result != null && result.Object != null)
            {
                if (result.Object is LegendItem)
                {
                    LegendItem legendItem = (LegendItem)result.Object;
                    if (legendItem != null)
                    {
                        string seletedItem = legendItem.SeriesName;
                        if (this.WellChart.Series.IndexOf(seletedItem) == -1) return;

                        Series seSelectd = this.WellChart.Series[seletedItem];

                        this.SelectedLegendItem(legendItem, !seSelectd.Enabled);
                    }
                }
            }
        }

        private void WellChart_DragEnter(object sender, DragEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Changes the series' enabled state only when it differs from bSelected. The matching
        /// position of the currently selected well is looked up first by series name as the
        /// PositionValues key, then by Legend text. Its bUsed flag follows the series, and
        /// UpdateWellChart is called at most once. The legend checkbox image is then swapped. Its
        /// path is built from the process's current directory, so the images are found only when
        /// that directory holds them.
        /// </summary>
        private void SelectedLegendItem(LegendItem legendItem, bool bSelected)
        {
            string seletedItem = legendItem.SeriesName;
            if (this.WellChart.Series.IndexOf(seletedItem) == -1) return;

            Series seSelectd = this.WellChart.Series[seletedItem];

            if (seSelectd.Enabled != bSelected)
            {
                string strCheckedImagePath = Environment.CurrentDirectory + "\\chk_checked.png";
                string strUncheckedImagePath = Environment.CurrentDirectory + "\\chk_unchecked.png";

                seSelectd.Enabled = bSelected;

                var vessel = this.GraphValue.m_AnalysisValues;
                string key = this.GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();
                if (vessel.ContainsKey(key))
                {
                    var analysisValue = vessel[key];
                    if (analysisValue.PositionValues.ContainsKey(seletedItem))
                    {
                        analysisValue.PositionValues[seletedItem].bUsed = seSelectd.Enabled;
                        this.UpdateWellChart();
                    }
                    else
                    {
                        foreach (KeyValuePair<string, PlateMap.PositionValue1> pair in analysisValue.PositionValues)
                            if (pair.Value.Legend.Equals(seletedItem))
                            {
                                pair.Value.bUsed = seSelectd.Enabled;
                                this.UpdateWellChart();
                                break;
                            }
                    }
                }
                if (seSelectd.Enabled == true)
                {
                    legendItem.Cells[0].Image = strCheckedImagePath;
                }
                else
                {
                    legendItem.Cells[0].Image = strUncheckedImagePath;
                }
            }

            return;
        }

        /// <summary>
        /// Opens a FormPlateGraph for the same analysis and minimizes this form; ChildFormClose,
        /// passed as the child's close callback, restores it. With cell groups, a new GraphValues
        /// gets an empty GraphValue per ViewType1 entry and is filled by SortValueByGroup. Its
        /// clone is handed over only when that returns true. Without groups, a clone of the current
        /// values is handed over, with each cell's bUsed true only if the cell is both used and
        /// included.
        /// </summary>
        private void btnExport_MouseUp(object sender, MouseEventArgs e)
        {
            FormPlateGraph formPlateGraph = new FormPlateGraph(this.m_analysis);
            formPlateGraph.Icon = this.Icon;
            formPlateGraph.m_Delegate = new Information.DelegateInfo()
            {
                FormClosed = new Information.DelegateInfo.FORM_CLOSED(ChildFormClose)
            };


            if (this.m_PlateCellGroup.m_Group.Count > 0)
            {
                var values = new PlateMap.GraphValues(this.m_PlateCellGroup.GraphValue.m_analysis);

                foreach (int i in values.ViewType1) values.m_GraphValue.Add(i, new PlateMap.GraphValue());
                if (values.SortValueByGroup(this.m_PlateCellGroup.m_Cells, this.m_PlateCellGroup.GraphValue.m_AnalysisValues, this.m_PlateCellGroup.m_Group, this.GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution))
                {
                    formPlateGraph.GraphValue = values.Clone() as PlateMap.GraphValues;
                }
            }
            else
            {
                formPlateGraph.GraphValue = this.m_PlateCellGroup.GraphValue.Clone() as PlateMap.GraphValues;

                foreach (KeyValuePair<string, PlateMap.PlateCellGroup.Cell> data in this.m_PlateCellGroup.m_Cells)
                {
                    var key = data.Key;
                    var cellInfo = data.Value;
                    if (formPlateGraph.GraphValue.m_AnalysisValues.ContainsKey(key))
                    {
                        formPlateGraph.GraphValue.m_AnalysisValues[key].bUsed = true;
                        if (!cellInfo.bUsed || !cellInfo.bInclude) formPlateGraph.GraphValue.m_AnalysisValues[key].bUsed = false;
                    }
                }
            }

            // The child form is shown only when it holds graph values, and it gets a Clone of this
            // form's drawing info.
            if (formPlateGraph.GraphValue != null)
            {
                formPlateGraph.GraphValue.m_DrawComponentInfo = this.GraphValue.m_DrawComponentInfo.Clone() as Draw.ComponentInfo;

                formPlateGraph.Show();
                this.WindowState = FormWindowState.Minimized;
            }
        }

        private void ChildFormClose(System.Windows.Forms.Control control)
        {
            // Restores this form only if the export step left it minimized.
            if (this.WindowState == FormWindowState.Minimized) this.WindowState = FormWindowState.Normal;
            return;
        }

        /// <summary>
        /// Does nothing unless cells are selected. Otherwise it marks them included, clears the
        /// selection and refreshes the plate cell image.
        /// </summary>
        private void btnCellInclude_MouseUp(object sender, MouseEventArgs e)
        {
            if (!this.m_PlateCellGroup.IsSelectdCells()) return;

            this.m_PlateCellGroup.ApplyCellsInclude(true);
            this.m_PlateCellGroup.ResetCells();
            this.RefreshPlateCellImage();
            return;
        }

        /// <summary>
        /// Same as the include handler, but marks the selected cells excluded.
        /// </summary>
        private void btnCellExclude_MouseUp(object sender, MouseEventArgs e)
        {
            if (!this.m_PlateCellGroup.IsSelectdCells()) return;

            this.m_PlateCellGroup.ApplyCellsInclude(false);
            this.m_PlateCellGroup.ResetCells();
            this.RefreshPlateCellImage();
            return;
        }

        private void FormDataView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tells the owner through the delegate that this form closed, when a callback is set.
            if (this.m_Delegate.FormClosed != null) this.m_Delegate.FormClosed(this);
        }

        private void ExportData_MouseDown(object sender, MouseEventArgs e)
        {
            // The label and the button of each export pair lead to the same action.
            if (sender.Equals(this.lblExportGraphImage) || sender.Equals(this.btnExportGraphImage)) this.SetupWellDragImageToExcel();
            else if (sender.Equals(this.lblExportRawData) || sender.Equals(this.btnExportRawData)) this.SetupWellDragRawDataToExcel();
        }

        /// <summary>
        /// Renders the well chart to an in-memory BMP and puts the bitmap on the clipboard. Nothing
        /// happens when the chart has no areas. The chart and area back colours are swapped only
        /// for the render and restored afterwards. Passing true to Clipboard.SetDataObject asks for
        /// the data to stay on the clipboard after the application exits.
        /// </summary>
        private void SetupWellDragImageToExcel()
        {
            if (WellChart.ChartAreas.Count == 0) return;

            ChartArea carea = this.WellChart.ChartAreas[CHART_AREA];
            DataObject saveDataObject = new DataObject();

            //반투명 색상 제거 용도
            using (MemoryStream ms = new MemoryStream())
            {
                var org = this.WellChart.BackColor;
                this.WellChart.BackColor = Color.White;
                this.WellChart.Palette = ChartColorPalette.Excel;

                var area_org = carea.BackColor;
                carea.BackColor = ChartColor.BackColor;

                this.WellChart.SaveImage(ms, ChartImageFormat.Bmp);
                Bitmap bmp = new Bitmap(ms);

                if (bmp != null)
                {
                    saveDataObject.SetData(DataFormats.Bitmap, bmp);
                    Clipboard.SetDataObject(bmp, true);

                    bmp.Dispose();
                    bmp = null;
                }

                ms.Dispose();
                this.WellChart.BackColor = org;
                carea.BackColor = area_org;
            }

            return;
        }
    }
}

/*
 * Drives the result-mark panel of the data view for the currently selected channel. The paired
 * ON/OFF option boxes write flags into the per-channel ResultOption and call PreviewMarkImage.
 * Picking a channel button moves the well, raw and mark selections together, then rebuilds the
 * result grid's columns before filling its single row, because rows are filled by column name.
 * Resizing the form refits the preview box and raises m_Preview.m_bPreviewRefresh, which the
 * polling loop in PreviewShowThread consumes to redraw. m_bChangeOptionStatus marks checkbox
 * changes made by code, so the option handler ignores them.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Information;
using STATLibrary.Control; using Control = STATLibrary.Control;

namespace MapEditor
{
    public partial class FormDataView : Form
    {
        /// <summary>
        /// Shared CheckedChanged handler for every ON/OFF mark pair: the ON box sets its flag true
        /// and the OFF box sets it false, each followed by a preview redraw. Every branch also
        /// requires the sender to be Checked, so an event raised by a box turning unchecked matches
        /// no branch and changes nothing.
        /// </summary>
        private void chkMarkON_OFF_CheckedChanged(object sender, EventArgs e)
        {
            // Set while code itself changes checkbox states, as btnMarkChannel_MouseUp does around
            // chkIntensityOFF, so those changes neither rewrite options nor trigger a redraw.
            if (m_bChangeOptionStatus)
                return;

            // Options are held per channel and indexed by the mark channel chosen in
            // btnMarkChannel_MouseUp, 0 to 3 in the order Bright, GFP, RFP, DAPI.
            ResultOption resultOption = m_ResultOption[m_nSelectMarkChannel];

            //Scale bar Mark
            if (sender.Equals(chkScaleBarON) && chkScaleBarON.Checked)
            {
                resultOption.m_bScaleBar = true;
                PreviewMarkImage();
            }
            else if (sender.Equals(chkScaleBarOFF) && chkScaleBarOFF.Checked)
            {
                resultOption.m_bScaleBar = false;
                PreviewMarkImage();
            }

            //Print result
            else if (sender.Equals(chkPrintResultON) && chkPrintResultON.Checked)
            {
                resultOption.m_bPrintResult = true;
                PreviewMarkImage();

                // Turning result printing on or off also enables or disables the print-detail
                // panel of the current analysis, so its settings can only be edited while printing
                // is on.
                if (m_analysis == AnalysisType.Scratch)
                    panPrintWoundHealingResult.Enabled = true;
                else if (m_analysis == AnalysisType.Single_Spheroid)
                    panPrintSpheroidResult.Enabled = true;
            }
            else if (sender.Equals(chkPrintResultOFF) && chkPrintResultOFF.Checked)
            {
                resultOption.m_bPrintResult = false;
                PreviewMarkImage();

                if (m_analysis == AnalysisType.Scratch)
                    panPrintWoundHealingResult.Enabled = false;
                else if (m_analysis == AnalysisType.Single_Spheroid)
                    panPrintSpheroidResult.Enabled = false;
            }

            //Scratch
            if (m_analysis == AnalysisType.Scratch)
            {
                //Initial Wound line
                if (sender.Equals(chkInitialWoundLineON) && chkInitialWoundLineON.Checked)
                {
                    // The scratch marks are a second if chain, separate from the shared chain
                    // above, but a sender matches at most one branch across both, so each event
                    // redraws the preview at most once.
                    resultOption.m_bInitialWoundLine = true;
                    PreviewMarkImage();
                }
                else if (sender.Equals(chkInitialWoundLineOFF) && chkInitialWoundLineOFF.Checked)
                {
                    resultOption.m_bInitialWoundLine = false;
                    PreviewMarkImage();
                }

                //Initial Wound area mark
                else if (sender.Equals(chkInitialWoundAreaMarkON) && chkInitialWoundAreaMarkON.Checked)
                {
                    resultOption.m_bInitialWoundAreaMark = true;
                    PreviewMarkImage();
                }
                else if (sender.Equals(chkInitialWoundAreaMarkOFF) && chkInitialWoundAreaMarkOFF.Checked)
                {
                    resultOption.m_bInitialWoundAreaMark = false;
                    PreviewMarkImage();
                }

                //Wound area mark
                else if (sender.Equals(chkWoundAreaMarkON) && chkWoundAreaMarkON.Checked)
                {
                    resultOption.m_bWoundAreaMark = true;
                    PreviewMarkImage();
                }
                else if (sender.Equals(chkWoundAreaMarkOFF) && chkWoundAreaMarkOFF.Checked)
                {
                    resultOption.m_bWoundAreaMark = false;
                    PreviewMarkImage();
                }

                //Wound confluence mark
                else if (sender.Equals(chkWoundConfluenceMarkON) && chkWoundConfluenceMarkON.Checked)
                {
                    resultOption.m_bWoundConfluenceMark = true;
                    PreviewMarkImage();
                }
                else if (sender.Equals(chkWoundConfluenceMarkOFF) && chkWoundConfluenceMarkOFF.Checked)
                {
                    resultOption.m_bWoundConfluenceMark = false;
                    PreviewMarkImage();
                }

                //Cell confluence mark
                else if (sender.Equals(chkCellConfluenceMarkON) && chkCellConfluenceMarkON.Checked)
                {
                    resultOption.m_bCellConfluenceMark = true;
                    PreviewMarkImage();
                }
                else if (sender.Equals(chkCellConfluenceMarkOFF) && chkCellConfluenceMarkOFF.Checked)
                {
                    resultOption.m_bCellConfluenceMark = false;
                    PreviewMarkImage();
                }
            }

            //Spheroid
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                // Spheroid marks apply only in Single_Spheroid analysis; other analysis types
                // reach only the shared scale bar and print branches.
                if (sender.Equals(chkPerimeterLineMarkON) && chkPerimeterLineMarkON.Checked)
                {
                    resultOption.m_bPerimeterMark = true;
                    PreviewMarkImage();
                }
                else if (sender.Equals(chkPerimeterLineMarkOFF) && chkPerimeterLineMarkOFF.Checked)
                {
                    resultOption.m_bPerimeterMark = false;
                    PreviewMarkImage();
                }

                // The area pair starts a new if rather than an else-if, but since a sender is a
                // single box, it still matches at most one of the two spheroid pairs.
                if (sender.Equals(chkSpheroidAreaMarkON) && chkSpheroidAreaMarkON.Checked)
                {
                    resultOption.m_bAreaMark = true;
                    PreviewMarkImage();
                }
                else if (sender.Equals(chkSpheroidAreaMarkOFF) && chkSpheroidAreaMarkOFF.Checked)
                {
                    resultOption.m_bAreaMark = false;
                    PreviewMarkImage();
                }
            }
        }

        /// <summary>
        /// Background polling loop that redraws the preview whenever m_Preview.m_bPreviewRefresh is
        /// raised, as FormDataView_SizeChanged does. It keeps running until m_bPreviewShowThread is
        /// cleared from outside.
        /// </summary>
        private void PreviewShowThread(object param)
        {
            // Raised at entry; clearing it from another thread ends the loop after its current
            // pass.
            m_bPreviewShowThread = true;

            while (m_bPreviewShowThread)
            {
                // Sleeping about a millisecond per pass keeps the idle loop from spinning a core
                // at full load; the real wait depends on the system timer resolution.
                Thread.Sleep(1);

                if (m_Preview.m_bPreviewRefresh == false)
                    continue;

                try
                {
                    // A redraw happens only when there is an image and the form is shown;
                    // otherwise the request is simply dropped by the finally block below.
                    if (m_Preview.m_PreviewImage != null && this.Visible == true)
                    {
                        // Magnification is reread from the project on every redraw, so a changed
                        // magnification shows at the next refresh without further wiring.
                        m_Preview.m_Magnification = GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification;
                        m_Preview.ChangePictureBoxImage(true);
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Cleared after every attempt, including one that threw or drew nothing, so
                    // one request causes at most one redraw and a failed one is not retried until
                    // the flag is raised again.
                    m_Preview.m_bPreviewRefresh = false;
                }
            }

            m_bPreviewShowThread = false;
        }

        /// <summary>
        /// Maps the pressed button to a channel index: Bright 0, GFP 1, RFP 2, DAPI 3, later cast
        /// to CHANNEL. Any other sender leaves -1, which locks no button and keeps the current
        /// selections, yet the grid and preview are still rebuilt.
        /// </summary>
        private void btnMarkChannel_MouseUp(object sender, MouseEventArgs e)
        {
            int channel = -1;

            if (sender.Equals(btnMarkBright))
                channel = 0;
            else if (sender.Equals(btnMarkGFP))
                channel = 1;
            else if (sender.Equals(btnMarkRFP))
                channel = 2;
            else if (sender.Equals(btnMarkDAPI))
                channel = 3;

            // Only enabled buttons are touched: the pressed one is locked and the others unlocked,
            // so exactly one enabled button shows as selected after a valid click.
            if (btnMarkBright.Enabled)
                btnMarkBright.SetImageLock(channel == 0);
            if (btnMarkGFP.Enabled)
                btnMarkGFP.SetImageLock(channel == 1);
            if (btnMarkRFP.Enabled)
                btnMarkRFP.SetImageLock(channel == 2);
            if (btnMarkDAPI.Enabled)
                btnMarkDAPI.SetImageLock(channel == 3);

            if (channel > -1)
            {
                // The plate group and all three selection indices move together, so the well, raw
                // and mark views stay on the same channel.
                m_PlateCellGroup.SetChannel((CHANNEL)channel);

                m_nSelectWellChannel = channel;
                m_nSelectRawChannel = channel;
                m_nSelectMarkChannel = channel;
            }

            if (m_analysis == AnalysisType.Single_Spheroid)
            {
                // In spheroid analysis the Bright channel gets no intensity: the panel is disabled
                // and intensity is forced off in the Bright option set at index 0, while other
                // channels keep their own setting.
                if (channel == 0) //Bright
                {
                    panIntensity.Enabled = false;

                    // The guard brackets the programmatic check, so any handler testing
                    // m_bChangeOptionStatus ignores this change and the option is written directly
                    // on the next line instead.
                    m_bChangeOptionStatus = true;

                    chkIntensityOFF.Checked = true;
                    m_ResultOption[0].m_bIntensity = false;

                    m_bChangeOptionStatus = false;
                }
                else
                {
                    panIntensity.Enabled = true;
                }
            }

            m_Preview.m_bDisplaySize = false;

            // Order matters here: the option controls are updated first, then the grid columns are
            // rebuilt from the new channel's options, and only then is the row filled, since
            // RefreshListResult looks cells up by column names that SetupListResultColumn creates.
            ChangeOptionStatus();

            InitMarkBtnColor();
            SetupListResultColumn();
            RefreshListResult((CHANNEL)m_nSelectMarkChannel);

            PreviewMarkImage();
        }

        /// <summary>
        /// Fits a 1936 by 1456 image box inside panel30 at that aspect ratio and centres it. For a
        /// 968 by 1000 panel, ratio1 is 2.0 and ratio2 is 1.456, so width is limited: the box
        /// becomes 968 by 728 (1456 × 968 / 1936) and sits at (0, 136).
        /// </summary>
        private void FormDataView_SizeChanged(object sender, EventArgs e)
        {
            Size PanSize = panel30.Size;

            Size previewImage = new Size(1936, 1456);

            double ratio1 = (double)previewImage.Width / (double)PanSize.Width;
            double ratio2 = (double)previewImage.Height / (double)PanSize.Height;

            Size temp = Size.Empty;
            // Whichever ratio is larger is the limiting side: that side fills the panel and the
            // other is scaled to keep the aspect, leaving equal margins on both ends.
            if (ratio1 > ratio2)
            {
                temp.Width = PanSize.Width;
                temp.Height = (int)((double)previewImage.Height * (double)PanSize.Width / previewImage.Width);
            }
            else
            {
                temp.Width = (int)((double)previewImage.Width * (double)PanSize.Height / previewImage.Height);
                temp.Height = PanSize.Height;
            }

            picMarkImage.Size = temp;

            picMarkImage.Location = new Point((PanSize.Width - temp.Width) / 2, (PanSize.Height - temp.Height) / 2);

            // Raising the refresh flag hands the redraw to the PreviewShowThread loop instead of
            // drawing on the UI thread here.
            m_Preview.m_bDisplaySize = false;
            m_Preview.m_bPreviewRefresh = true;
        }

        private void ListRawData_ColumnClickedEvent(object source, ControlList2.ClickEventArgs e)
        {
        }

        private void SetupListResult()
        {
        }

        /// <summary>
        /// Rebuilds the result grid from scratch: uniform white and black styling with a green
        /// selection colour, then the Position_Cycle column at index 0, then the metric columns for
        /// the current analysis. Other analysis types get only the position column.
        /// </summary>
        private void SetupListResultColumn()
        {
            ListResult.BackgroundColor = Color.White;
            ListResult.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 8.25f);
            ListResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ListResult.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            ListResult.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
            ListResult.RowsDefaultCellStyle.Font = new Font("Segoe UI", 8.25f);
            ListResult.RowsDefaultCellStyle.ForeColor = Color.Black;
            ListResult.RowsDefaultCellStyle.BackColor = Color.White;
            ListResult.RowsDefaultCellStyle.SelectionForeColor = Color.White;
            ListResult.RowsDefaultCellStyle.SelectionBackColor = SoftwareInfo.DRALAREN_GREEN1;
            ListResult.AlternatingRowsDefaultCellStyle.Font = new Font("Segoe UI", 8.25f);
            ListResult.AlternatingRowsDefaultCellStyle.ForeColor = Color.Black;
            ListResult.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            ListResult.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.White;
            ListResult.AlternatingRowsDefaultCellStyle.SelectionBackColor = SoftwareInfo.DRALAREN_GREEN1;
            ListResult.DefaultCellStyle.Font = new Font("Segoe UI", 8.25f);
            ListResult.DefaultCellStyle.ForeColor = Color.Black;
            ListResult.DefaultCellStyle.BackColor = Color.White;
            ListResult.DefaultCellStyle.SelectionForeColor = Color.White;
            ListResult.DefaultCellStyle.SelectionBackColor = SoftwareInfo.DRALAREN_GREEN1;

            ListResult.AutoGenerateColumns = true;
            ListResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ListResult.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            ListResult.AutoSize = false;
            // Clearing first removes the previous channel's columns, so only the current mark
            // channel's options decide which columns exist.
            ListResult.Columns.Clear();
            ListResult.Columns.Insert(0, new DataGridViewTextBoxColumn { Name = "Position_Cycle", HeaderText = "Position_Cycle" });
            ListResult.Columns["Position_Cycle"].Width = 165;
            ListResult.Columns["Position_Cycle"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            
            if (m_analysis == AnalysisType.Scratch)
                SetupListResultColumnForWound();
            else if (m_analysis == AnalysisType.Single_Spheroid)
                SetupListResultColumnForSpheroid();
        }

        /// <summary>
        /// Adds one column per enabled scratch metric after Position_Cycle in a fixed order, with
        /// nPosition advancing only when a column is added, so disabled metrics leave no gaps.
        /// Column names must match those used in RefreshListResultForWound.
        /// </summary>
        private void SetupListResultColumnForWound()
        {
            ResultOption resultOption = m_ResultOption[m_nSelectMarkChannel];

            int nPosition = 1;
            if (resultOption.m_bCellConfluence)
            {
                // Maps the unit choice to the index of the unit string used in the header: the
                // enum member whose value is 0 gives 0, uM2 gives 1, and any other gives 2.
                // RefreshListResultForWound uses the same mapping, so the header unit matches the
                // displayed value.
                int nType = (int)resultOption.m_CellConfluenceType == 0 ? 0 :
                    resultOption.m_CellConfluenceType == ResultOption.ConfluenceTypeType.uM2 ? 1 : 2;

                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Cell confluence",
                    HeaderText = "Cell confluence(" + GraphValue.m_Unit.GetYaxisStrings(PlateMap.CELL_CONFLUENCE)[nType] + ")" });
                ListResult.Columns["Cell confluence"].Width = 143;
                ListResult.Columns["Cell confluence"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (resultOption.m_bWoundConfluence)
            {
                int nType = (int)resultOption.m_WoundConfluenceType == 0 ? 0 :
                    resultOption.m_WoundConfluenceType == ResultOption.ConfluenceTypeType.uM2 ? 1 : 2;

                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Wound confluence",
                    HeaderText = "Wound confluence(" + GraphValue.m_Unit.GetYaxisStrings(PlateMap.WOUND_CONFLUENCE)[nType] + ")" });
                ListResult.Columns["Wound confluence"].Width = 143;
                ListResult.Columns["Wound confluence"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (resultOption.m_bWoundArea)
            {
                int nType = (int)resultOption.m_WoundAreaType == 0 ? 0 :
                    resultOption.m_WoundAreaType == ResultOption.ConfluenceTypeType.uM2 ? 1 : 2;

                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Wound area",
                    HeaderText = "Wound area(" + GraphValue.m_Unit.GetYaxisStrings(PlateMap.WOUND_AREA)[nType] + ")" });
                ListResult.Columns["Wound area"].Width = 143;
                ListResult.Columns["Wound area"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            // Wound width and relative density always use unit string 0, matching the fixed output
            // type 0 used when their values are filled.
            if (resultOption.m_bWoundWidth)
            {
                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Wound width",
                    HeaderText = "Wound width(" + GraphValue.m_Unit.GetYaxisStrings(PlateMap.WOUND_WIDTH)[0] + ")" });
                ListResult.Columns["Wound width"].Width = 143;
                ListResult.Columns["Wound width"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (resultOption.m_bRelativeWoundDensity)
            {
                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Relative Wound density",
                    HeaderText = "Relative Wound density(" + GraphValue.m_Unit.GetYaxisStrings(PlateMap.RELATIVE_DENSITY)[0] + ")" });
                ListResult.Columns["Relative Wound density"].Width = 143;
                ListResult.Columns["Relative Wound density"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (resultOption.m_bSpeedofWoundClosure)
            {
                // Six-way mapping for closure speed: value 0 gives 0, then HOUR_uM2 1, HOUR_MM2 2,
                // MIN 3 and MIN_uM2 4, with any other member falling through to 5.
                int nType = (int)resultOption.m_SpeedofWoundClosureType == 0 ? 0 :
                    resultOption.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_HOUR_uM2 ? 1 :
                    resultOption.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_HOUR_MM2 ? 2 :
                    resultOption.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_MIN ? 3 :
                    resultOption.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_MIN_uM2 ? 4 : 5;

                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Speed of wound closure",
                    HeaderText = "Speed of wound closure(" + GraphValue.m_Unit.GetYaxisStrings(PlateMap.SPEED_CLOSURE)[nType] + ")" });
                ListResult.Columns["Speed of wound closure"].Width = 143;
                ListResult.Columns["Speed of wound closure"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// Adds one column per enabled spheroid metric in a fixed order. Length, area and volume
        /// headers pick µm or mm units from their _um flags, while intensity and circularity have
        /// no unit and narrower columns.
        /// </summary>
        private void SetupListResultColumnForSpheroid()
        {
            ResultOption resultOption = m_ResultOption[m_nSelectMarkChannel];

            int nPosition = 1;
            if (resultOption.m_bDiameter)
            {
                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Diameter",
                    HeaderText = "Diameter" + (resultOption.m_bDiameter_um == true ? "(㎛)" : "(㎜)") });
                ListResult.Columns["Diameter"].Width = 123;
                ListResult.Columns["Diameter"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (resultOption.m_bPerimeter)
            {
                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Perimeter",
                    HeaderText = "Perimeter" + (resultOption.m_bPerimeter_um == true ? "(㎛)" : "(㎜)") });
                ListResult.Columns["Perimeter"].Width = 123;
                ListResult.Columns["Perimeter"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (resultOption.m_bArea)
            {
                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Area",
                    HeaderText = "Area" + (resultOption.m_bArea_um == true ? "(㎛2)" : "(㎜2)") });
                ListResult.Columns["Area"].Width = 123;
                ListResult.Columns["Area"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            
            if (resultOption.m_bVolumn)
            {
                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Volume",
                    HeaderText = "Volume" + (resultOption.m_bVolumn_um == true ? "(㎛3)" : "(㎜3)") });
                ListResult.Columns["Volume"].Width = 123;
                ListResult.Columns["Volume"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (resultOption.m_bIntensity)
            {
                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Intensity",
                    HeaderText = "Intensity" });
                ListResult.Columns["Intensity"].Width = 75;
                ListResult.Columns["Intensity"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (resultOption.m_bCircularity)
            {
                ListResult.Columns.Insert(nPosition++, new DataGridViewTextBoxColumn { Name = "Circularity",
                    HeaderText = "Circularity" });
                ListResult.Columns["Circularity"].Width = 75;
                ListResult.Columns["Circularity"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// Fills the grid with at most one row: the result for the selected well, move position and
        /// image. The row is cleared first, so if the well has no analysis data or no entry for
        /// this move, the grid is left empty.
        /// </summary>
        private void RefreshListResult(CHANNEL channel)
        {
            ListResult.Rows.Clear();

            int nWellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nMoveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();

            string Position = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();

            if (Position == null || GraphValue.m_AnalysisValues.ContainsKey(Position) == false)
                return;

            PlateMap.AnalysisValues analysisValue = GraphValue.m_AnalysisValues[Position];

            // The lookup key is the well string followed by the move index padded to five digits,
            // so move 3 appends "00003".
            string PositionMove = Position + nMoveIndex.ToString("00000");

            if (analysisValue.PositionValues.ContainsKey(PositionMove))
            {
                PlateMap.PositionValue1 positionValues = analysisValue.PositionValues[PositionMove];

                // The row is added with a single placeholder value, then each cell is set by
                // column name, so it relies on the columns built by SetupListResultColumn.
                int n = ListResult.Rows.Add(new object[] { "" });
                DataGridViewRow row = ListResult.Rows[n];

                // The label appends the image index counted from 1, so m_nImageSelectedIndex 0
                // shows as "_00001".
                row.Cells["Position_Cycle"].Value = PositionMove + "_" + (m_nImageSelectedIndex + 1).ToString("00000");

                if (m_analysis == AnalysisType.Scratch)
                    RefreshListResultForWound(row, positionValues);
                else if (m_analysis == AnalysisType.Single_Spheroid)
                    RefreshListResultForSpheroid(row, positionValues);
            }
            
            ListResult.Refresh();
        }

        /// <summary>
        /// For each enabled scratch metric, picks an output type index, gets the unit factor and
        /// number format from PlateMap.Unit, and writes stored value × factor. Stored data is
        /// indexed by metric, then channel, then image, then output type. Each cell named here must
        /// already exist, so the options must not change between building the columns and calling
        /// this.
        /// </summary>
        private void RefreshListResultForWound(DataGridViewRow Row, PlateMap.PositionValue1 positionValues)
        {
            ResultOption resultOption = m_ResultOption[m_nSelectMarkChannel];

            // These starting values are overwritten in every branch before use; each metric
            // computes its own type, factor and format.
            int nResultOutputType = 0;
            string stringFormat = "00";
            double factor = 0;

            if (resultOption.m_bCellConfluence)
            {
                nResultOutputType = (int)resultOption.m_CellConfluenceType == 0 ? 0 :
                    resultOption.m_CellConfluenceType == ResultOption.ConfluenceTypeType.uM2 ? 1 : 2;

                // The factor depends on the analysis, image resolution, view resolution, metric,
                // output type and the vessel's UpRadiusX, so it is recomputed for every metric
                // rather than shared.
                factor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                    GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution,
                    PlateMap.CELL_CONFLUENCE, nResultOutputType, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                stringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.CELL_CONFLUENCE, nResultOutputType, false);

                // The value is shown only when the metric exists, this channel has a list, and the
                // list reaches the selected image. Otherwise the cell shows the format string
                // itself. If the format were "0.00", a stored 12.5 with factor 2 would show
                // "25.00".
                if (positionValues.Value.ContainsKey(PlateMap.CELL_CONFLUENCE) &&
                    positionValues.Value[PlateMap.CELL_CONFLUENCE].Value[m_nSelectMarkChannel] != null &&
                    positionValues.Value[PlateMap.CELL_CONFLUENCE].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Cell confluence"].Value = (positionValues.Value[PlateMap.CELL_CONFLUENCE].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nResultOutputType] * factor).ToString(stringFormat);
                else
                    Row.Cells["Cell confluence"].Value = stringFormat;
            }

            if (resultOption.m_bWoundConfluence)
            {
                // Same unit mapping as the column header, so the shown value uses the unit named
                // in that header.
                nResultOutputType = (int)resultOption.m_WoundConfluenceType == 0 ? 0 :
                    resultOption.m_WoundConfluenceType == ResultOption.ConfluenceTypeType.uM2 ? 1 : 2;

                factor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                    GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution,
                    PlateMap.WOUND_CONFLUENCE, nResultOutputType, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

                stringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.WOUND_CONFLUENCE, nResultOutputType, false);

                if (positionValues.Value.ContainsKey(PlateMap.WOUND_CONFLUENCE) &&
                    positionValues.Value[PlateMap.WOUND_CONFLUENCE].Value[m_nSelectMarkChannel] != null &&
                    positionValues.Value[PlateMap.WOUND_CONFLUENCE].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Wound confluence"].Value = (positionValues.Value[PlateMap.WOUND_CONFLUENCE].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nResultOutputType] * factor).ToString(stringFormat);
                else
                    Row.Cells["Wound confluence"].Value = stringFormat;
            }

            if (resultOption.m_bWoundArea)
            {
                nResultOutputType = (int)resultOption.m_WoundAreaType == 0 ? 0 :
                    resultOption.m_WoundAreaType == ResultOption.ConfluenceTypeType.uM2 ? 1 : 2;

                factor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                    GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution,
                    PlateMap.WOUND_AREA, nResultOutputType, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

                stringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.WOUND_AREA, nResultOutputType, false);

                if (positionValues.Value.ContainsKey(PlateMap.WOUND_AREA) &&
                    positionValues.Value[PlateMap.WOUND_AREA].Value[m_nSelectMarkChannel] != null &&
                    positionValues.Value[PlateMap.WOUND_AREA].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Wound area"].Value = (positionValues.Value[PlateMap.WOUND_AREA].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nResultOutputType] * factor).ToString(stringFormat);
                else
                    Row.Cells["Wound area"].Value = stringFormat;
            }

            if (resultOption.m_bWoundWidth)
            {
                nResultOutputType = 0;
                //0;-> wound width uM

                factor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                    GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution,
                    PlateMap.WOUND_WIDTH, nResultOutputType, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

                stringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.WOUND_WIDTH, nResultOutputType, false);

                if (positionValues.Value.ContainsKey(PlateMap.WOUND_WIDTH) &&
                    positionValues.Value[PlateMap.WOUND_WIDTH].Value[m_nSelectMarkChannel] != null &&
                    positionValues.Value[PlateMap.WOUND_WIDTH].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Wound width"].Value = (positionValues.Value[PlateMap.WOUND_WIDTH].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nResultOutputType] * factor).ToString(stringFormat);
                else
                    Row.Cells["Wound width"].Value = stringFormat;
            }

            if (resultOption.m_bRelativeWoundDensity)
            {
                // Relative density has a single output type, 0, still scaled by its factor and
                // formatted like the others.
                nResultOutputType = 0;

                factor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                    GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution,
                    PlateMap.RELATIVE_DENSITY, nResultOutputType, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

                stringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.RELATIVE_DENSITY, nResultOutputType, false);

                if (positionValues.Value.ContainsKey(PlateMap.RELATIVE_DENSITY) &&
                    positionValues.Value[PlateMap.RELATIVE_DENSITY].Value[m_nSelectMarkChannel] != null &&
                    positionValues.Value[PlateMap.RELATIVE_DENSITY].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Relative Wound density"].Value = (positionValues.Value[PlateMap.RELATIVE_DENSITY].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nResultOutputType] * factor).ToString(stringFormat);
                else
                    Row.Cells["Relative Wound density"].Value = stringFormat;
            }

            if (resultOption.m_bSpeedofWoundClosure)
            {
                // Same six-way mapping as the closure speed header, so the value index matches the
                // header's unit string.
                nResultOutputType = (int)resultOption.m_SpeedofWoundClosureType == 0 ? 0 :
                    resultOption.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_HOUR_uM2 ? 1 :
                    resultOption.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_HOUR_MM2 ? 2 :
                    resultOption.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_MIN ? 3 :
                    resultOption.m_SpeedofWoundClosureType == ResultOption.WoundClosureType.SPEED_CLOSURE_MIN_uM2 ? 4 : 5;

                factor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution,
                    GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution,
                    PlateMap.SPEED_CLOSURE, nResultOutputType, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

                stringFormat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.SPEED_CLOSURE, nResultOutputType, false);

                if (positionValues.Value.ContainsKey(PlateMap.SPEED_CLOSURE) &&
                    positionValues.Value[PlateMap.SPEED_CLOSURE].Value[m_nSelectMarkChannel] != null &&
                    positionValues.Value[PlateMap.SPEED_CLOSURE].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Speed of wound closure"].Value = (positionValues.Value[PlateMap.SPEED_CLOSURE].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nResultOutputType] * factor).ToString(stringFormat);
                else
                    Row.Cells["Speed of wound closure"].Value = stringFormat;
            }
        }
    }
}

/*
 * Builds and refreshes the data-view window that shows analysis results as a plate heat map, a
 * per-well chart, a raw-data table with images, and marked images. Load clones
 * m_PlateCellGroup.GraphValue into the form's own GraphValue, chooses the unit and value type from
 * m_analysis, enables a channel button only where the project saved that channel, starts the
 * preview thread and builds each view. The DataRefresh overloads move to the UI thread, convert
 * new result dictionaries into m_PlateCellGroup.GraphValue and then redraw. The tab handler moves
 * the shared picGraphPlate, picGraphWell and panViewType controls into whichever tab is shown. The
 * channel buttons share one index (0 bright, 1 GFP, 2 RFP, 3 DAPI) across the plate group and the
 * well, raw and mark selections.
 */
namespace MapEditor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Information;
    using System.Collections.Generic;
    using STATLibrary.Control; using Control = STATLibrary.Control;
    using System.Threading;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Reflection;
    using static Algorithm.Count.ClassFindMaxima;
    using static MapEditor.PlateMap;

    public partial class FormDataView : Form
    {
        #region
        /// <summary>
        /// Ends a press on the mark image and passes the release point to m_Preview, except for
        /// middle clicks, wheel use, or while a preview refresh is still pending.
        /// </summary>
        private void picMarkImage_MouseUp(object sender, MouseEventArgs e)
        {
            // Cleared before any early return, so the pressed state ends even when the release is
            // otherwise ignored.
            m_bViewDown = false;
            // While a refresh is still pending, further releases are dropped until something
            // clears the flag.
            if (m_Preview.m_bPreviewRefresh) return;
            if (m_bWheel) return;
            if (e.Button == MouseButtons.Middle) return;
            m_Preview.MouseUp(e.Location);
            m_Preview.m_bPreviewRefresh = true;
        }

        /// <summary>
        /// Redraws every view from the current values. The heat map background, plate and well
        /// drawings, and well chart come first, then the raw-data table is rebuilt and the user's
        /// selected cell is put back.
        /// </summary>
        public void DataRefresh()
        {
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so a worker thread calling this waits until the UI thread
                // has finished the whole refresh.
                this.Invoke(new MethodInvoker(delegate
                {
                    DataRefresh();
                }
                ));
            }
            else
            {
                RefreshPlateCellImage();
                InitPlate();
                SetupWellChart();
                UpdateWellChart();

                // Both stay -1 when nothing is selected, and then the selection is not restored;
                // otherwise the first selected cell is remembered.
                int rowindex = -1;
                int columnindex = -1;
                if (ListRawData.SelectedCells.Count > 0)
                {
                    rowindex = ListRawData.SelectedCells[0].RowIndex;
                    columnindex = ListRawData.SelectedCells[0].ColumnIndex;
                }
                SetupListRawData();
                ReadRawDataList();
                ListRawData.ClearSelection();
                // The rebuilt table may be smaller: with row 5 remembered and only 3 rows now, 3 >
                // 5 is false and the selection is left cleared.
                if (rowindex >= 0 && ListRawData.Rows.Count > rowindex
                    && columnindex >= 0 && ListRawData.Rows[rowindex].Cells.Count > columnindex)
                {
                    // Scrolls the restored row to the top, makes it current, then opens it for
                    // editing with its text selected.
                    ListRawData.FirstDisplayedScrollingRowIndex = rowindex;
                    ListRawData.CurrentCell = ListRawData.Rows[rowindex].Cells[columnindex];
                    ListRawData.CurrentCell.Selected = true;
                    ListRawData.BeginEdit(true);
                }

                // The marked-image preview is redrawn last, after the table it may depend on is
                // rebuilt.
                PreviewMarkImage(m_analysis);//20200814
            }
        }

        /// <summary>
        /// Takes single-spheroid results keyed by string, converts them at the given view
        /// resolution into m_PlateCellGroup.GraphValue, then runs the full refresh.
        /// </summary>
        public void DataRefresh(Dictionary<string, ClassSpheroidResult> _values, Size ViewResolution)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    // Re-enters this same overload on the UI thread with the same arguments, so
                    // the conversion also runs there.
                    DataRefresh(_values, ViewResolution);
                }
                ));
            }
            else
            {
                m_PlateCellGroup.GraphValue.ConvertValueFromSingleShperoid(_values, ViewResolution);
                DataRefresh();
            }
        }
        /// <summary>
        /// Same path for ClassSpheroidResult2 dictionaries; overload choice depends only on the
        /// dictionary's value type.
        /// </summary>
        public void DataRefresh(Dictionary<string, ClassSpheroidResult2> _values, Size ViewResolution)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    DataRefresh(_values, ViewResolution);
                }
                ));
            }
            else
            {
                m_PlateCellGroup.GraphValue.ConvertValueFromSingleShperoid(_values, ViewResolution);
                DataRefresh();
            }
        }

        /// <summary>
        /// Same path for wound-healing results, which go through ConvertValueFromWoundHealing
        /// instead.
        /// </summary>
        public void DataRefresh(Dictionary<string, ClassWoundResult2> _values, Size ViewResolution)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    DataRefresh(_values, ViewResolution);
                }
                ));
            }
            else
            {
                m_PlateCellGroup.GraphValue.ConvertValueFromWoundHealing(_values, ViewResolution);
                DataRefresh();
            }
        }
        /// <summary>
        /// Draws both the whole-plate and single-well pictures from the same draw information, so
        /// they stay in step.
        /// </summary>
        private void InitPlate()
        {
            picGraphPlate.Draw(GraphValue.m_DrawComponentInfo);
            picGraphWell.Draw(GraphValue.m_DrawComponentInfo);
        }
        /// <summary>
        /// Sets every control to its starting state for the current analysis type and builds the
        /// first views; the preview thread is queued only after its resolution is set.
        /// </summary>
        private void FormDataView_Load(object sender, EventArgs e)
        {
            // The form works on its own GraphValue copy; the DataRefresh conversions write into
            // m_PlateCellGroup.GraphValue.
            GraphValue = m_PlateCellGroup.GraphValue.Clone() as PlateMap.GraphValues;
            // The unit object takes the analysis type, view resolution, vessel type and vessel
            // radius; the unit list and axis strings below come from it.
            GraphValue.m_Unit = new Unit(m_analysis,
                                         GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution,
                                         GraphValue.m_DrawComponentInfo.m_VesselInfo.VesselType,
                                         GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);

            //initial Unit Setting
            if (m_analysis == AnalysisType.Growth_Curve || m_analysis == AnalysisType.Wound_Healing) GraphValue.m_Unit.SetUnit(Unit.CONFLUENCE.PERCENT);
            else if (m_analysis == AnalysisType.Scratch) GraphValue.m_Unit.SetUnit(Unit.CONFLUENCE.PERCENT);
            else if (m_analysis == AnalysisType.Attached_Cell_Counting) GraphValue.m_Unit.SetUnit(Unit.COUNT.PER_IMAGE);
            else if (m_analysis == AnalysisType.Whole_Intensity_Level) GraphValue.m_Unit.SetUnit(Unit.WHOLEINTENSITY.INTENSITY);
            else if (m_analysis == AnalysisType.Single_Spheroid) GraphValue.m_Unit.SetUnit(Unit.SINGLESPHEROID.SIZE_uM);

            //Initial Value Type - Result,Dead Rate or Confluence 
            m_ValueType = PlateMap.RESULT;
            // RESULT is the default; Scratch starts on wound confluence and Single_Spheroid on
            // diameter, and the Y-axis unit strings depend on this choice.
            if (m_analysis == AnalysisType.Scratch) m_ValueType = PlateMap.WOUND_CONFLUENCE;
            else if (m_analysis == AnalysisType.Single_Spheroid) m_ValueType = PlateMap.DIAMETER;

            // One list of Y-axis strings fills both the raw-data and well-graph unit boxes, each
            // starting at its first entry.
            string[] unitString = GraphValue.m_Unit.GetYaxisStrings(m_ValueType);
            cmbRawDataUnitType.Items.AddRange(unitString);
            cmbRawDataUnitType.SelectedIndex = 0;
            cmbWellGraphUnitType.Items.AddRange(unitString);
            cmbWellGraphUnitType.SelectedIndex = 0;

            // The well graph's X axis starts as cycle number, and its choices are read only after
            // this is set.
            GraphValue.m_Unit.SetXaxis(Unit.XAXISTYPE.CYCLE);
            unitString = GraphValue.m_Unit.GetXaxisStrings();
            cmbWellGraphXAxis.Items.AddRange(unitString);
            cmbWellGraphXAxis.SelectedIndex = 0;

            //Initial Label
            lblTitle.Text = GraphValue.m_DrawComponentInfo.projectManager.getProjectName();

            //Initial Channel Control
            btnPlateBright.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            btnPlateGFP.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]);
            btnPlateRFP.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]);
            btnPlateDAPI.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]);

            // Each button row uses the same mapping: m_bChannelSave[0] bright, [1] GFP, [2] RFP,
            // [3] DAPI, so unsaved channels stay disabled.
            btnWellBright.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            btnWellGFP.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]);
            btnWellRFP.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]);
            btnWellDAPI.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]);

            btnRawBright.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            btnRawGFP.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]);
            btnRawRFP.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]);
            btnRawDAPI.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]);

            btnMarkBright.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            btnMarkGFP.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]);
            btnMarkRFP.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]);
            btnMarkDAPI.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]);

            btnBrightExport.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            btnGFPExport.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]);
            btnRFPExport.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]);
            btnDAPIExport.SetImageEnable(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]);

            //initial Export Image
            m_ExportPointInfo = Vessel.PlateInfo.Point.COPY(GraphValue.m_DrawComponentInfo.projectManager.PlatePointList);
            // The export plate is drawn with m_ExportPointInfo, built from the project's plate
            // point list.
            picExportPlate.DrawControl(GraphValue.m_DrawComponentInfo, m_ExportPointInfo);
            // Counting and whole-intensity analyses turn off brightfield on the plate, well and
            // raw tabs, then lock the first saved channel in the order GFP, RFP, DAPI; if none is
            // saved, no channel is set here.
            if (m_analysis == AnalysisType.Attached_Cell_Counting || m_analysis == AnalysisType.Whole_Intensity_Level)
            {
                btnPlateBright.SetImageEnable(false);
                btnWellBright.SetImageEnable(false);
                btnRawBright.SetImageEnable(false);

                if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]) // GFP를 분석 했다는 경우 SINGLE 분석시에 GFP를 분석 하지 않는 경우
                {
                    // The chosen channel is locked on each tab and becomes the plate group's
                    // channel with the well and raw index 1; the mark index is left unchanged.
                    btnPlateGFP.SetImageLock(true);
                    m_PlateCellGroup.SetChannel(CHANNEL.GFP);
                    btnWellGFP.SetImageLock(true);
                    m_nSelectWellChannel = 1;

                    btnRawGFP.SetImageLock(true);
                    m_nSelectRawChannel = 1;
                }
                else if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]) // RFP를 분석 했다는 경우 SINGLE 분석시에 RFP를 분석 하지 않는 경우
                {
                    btnPlateRFP.SetImageLock(true);
                    m_PlateCellGroup.SetChannel(CHANNEL.RFP);
                    btnWellRFP.SetImageLock(true);
                    m_nSelectWellChannel = 2;

                    btnRawRFP.SetImageLock(true);
                    m_nSelectRawChannel = 2;
                }
                else if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3])
                {
                    btnPlateDAPI.SetImageLock(true);
                    m_PlateCellGroup.SetChannel(CHANNEL.DAPI);
                    btnWellDAPI.SetImageLock(true);
                    m_nSelectWellChannel = 3;

                    btnRawDAPI.SetImageLock(true);
                    m_nSelectRawChannel = 3;

                }
            }
            // The handler is detached while the list is filled and index 0 is selected, so it does
            // not run during Load; it is attached again right after.
            cmbValueType.SelectedIndexChanged -= new EventHandler(cmbValueType_SelectedIndexChanged);

            // Single_Spheroid value types depend on the current channel; the other analyses take
            // the unit's fixed view-type list.
            if (m_analysis == AnalysisType.Single_Spheroid)
                ChangeValueTypeItemByChannel();
            else
                cmbValueType.Items.AddRange(GraphValue.m_Unit.GetViewTypeStrings());

            cmbValueType.SelectedIndex = 0;
            cmbValueType.SelectedIndexChanged += new EventHandler(cmbValueType_SelectedIndexChanged);

            // Draw information is sized to the two picture controls before the first drawing, and
            // well index 1 starts selected.
            GraphValue.m_DrawComponentInfo.InitDrawComponentInfo(picGraphPlate.Size, picGraphWell.Size);
            GraphValue.m_DrawComponentInfo.m_nSelectWellIndex = 1;

            // The total label shows m_Cycle - 1 in five digits, for example m_Cycle 24 gives
            // "00023".
            SliderCycle.CalcLocation(1, 1, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle, 1, false);
            lblCurrCycleIndex.Text = m_nImageSelectedIndex.ToString("00000");
            lblTotalCycle.Text = (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle - 1).ToString("00000");

            // Set before the preview thread is queued on the thread pool, so the thread starts
            // with the resolution in place.
            m_Preview.m_ViewResolution = GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution;
            System.Threading.ThreadPool.QueueUserWorkItem(PreviewShowThread);

            // The same build sequence DataRefresh runs, plus the result list and its columns; mark
            // button colours are set last.
            RefreshPlateCellImage();
            InitPlate();
            SetupWellChart();
            UpdateWellChart();
            SetupListRawData();
            ReadRawDataList();
            SetupListResult();
            SetupListResultColumn();
            InitMarkBtnColor();
        }

        /// <summary>
        /// Colours the mark buttons for the current mark channel, which indexes each colour array
        /// (0 to 3). Back and fore colours are set equal, so each button shows a plain colour
        /// swatch.
        /// </summary>
        private void InitMarkBtnColor()
        {
            // Scratch has five mark buttons and Single_Spheroid two; the other analyses colour
            // only the scale bar.
            if (m_analysis == AnalysisType.Scratch)
            {
                btnInitialWoundLine.BackColor = iwlColor[m_nSelectMarkChannel];
                btnInitialWoundLine.ForeColor = iwlColor[m_nSelectMarkChannel];

                btnInitialWoundAreaMark.BackColor = iwmColor[m_nSelectMarkChannel];
                btnInitialWoundAreaMark.ForeColor = iwmColor[m_nSelectMarkChannel];
                btnWoundAreaMark.BackColor = wamColor[m_nSelectMarkChannel];
                btnWoundAreaMark.ForeColor = wamColor[m_nSelectMarkChannel];
                btnWoundConfluenceMark.BackColor = wcmColor[m_nSelectMarkChannel];
                btnWoundConfluenceMark.ForeColor = wcmColor[m_nSelectMarkChannel];
                btnCellConfluenceMark.BackColor = ccmColor[m_nSelectMarkChannel];
                btnCellConfluenceMark.ForeColor = ccmColor[m_nSelectMarkChannel];
            }
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                btnPerimeterLineMark.BackColor = plmColor[m_nSelectMarkChannel];
                btnPerimeterLineMark.ForeColor = plmColor[m_nSelectMarkChannel];
                btnSpheroidAreaMark.BackColor = samColor[m_nSelectMarkChannel];
                btnSpheroidAreaMark.ForeColor = samColor[m_nSelectMarkChannel];
            }

            btnScaleBar.BackColor = scaleColor[m_nSelectMarkChannel];
            btnScaleBar.ForeColor = scaleColor[m_nSelectMarkChannel];
            // Option controls are updated after the colours are set.
            ChangeOptionStatus();
        }

        /// <summary>
        /// Shows the page chosen by chkRawDataAverage.SelectedIndex: 0 heat map, 1 well view, 2 raw
        /// data, 3 marked image. Adding a control to a new panel removes it from its old parent, so
        /// the shared controls move rather than being duplicated.
        /// </summary>
        private void controlFlatTab1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (chkRawDataAverage.SelectedIndex == 0) // Heat Map
            {
                RefreshPlateCellImage();
                panGraphViewType.Controls.Add(panViewType);
                panViewType.Dock = DockStyle.Fill;

                // On the heat map, each button's lock reflects the plate group's channel; disabled
                // buttons are skipped so they stay unlocked.
                if (btnPlateBright.Enabled)  btnPlateBright.SetImageLock(m_PlateCellGroup.GetChannel() == (int)CHANNEL.BRIGHT);
                if (btnPlateGFP.Enabled) btnPlateGFP.SetImageLock(m_PlateCellGroup.GetChannel() == (int)CHANNEL.GFP);
                if (btnPlateRFP.Enabled) btnPlateRFP.SetImageLock(m_PlateCellGroup.GetChannel() == (int)CHANNEL.RFP);
                if (btnPlateDAPI.Enabled) btnPlateDAPI.SetImageLock(m_PlateCellGroup.GetChannel() == (int)CHANNEL.DAPI);
            }
            else if (chkRawDataAverage.SelectedIndex == 1) // Well View
            {
                #region 그래프 설정
                // The well view takes its unit from the well-graph box; the raw and mark pages use
                // the raw-data box.
                GraphValue.m_Unit.SetUnit(cmbWellGraphUnitType.SelectedIndex);

                // The Contains check keeps the control's position unchanged when it already sits
                // on this page.
                if (!panWellGraph.Controls.Contains(picGraphPlate))
                {
                    panWellGraph.Controls.Add(picGraphPlate);
                    picGraphPlate.Location = new Point(6, 3);
                }

                if (!panWellGraph.Controls.Contains(picGraphWell))
                {
                    panWellGraph.Controls.Add(picGraphWell);
                    picGraphWell.Location = new Point(274, 3);
                }
                // Old series and custom legend items are cleared before SetupWellChart builds the
                // chart again for the current channel.
                WellChart.Series.Clear();
                if(WellChart.Legends.FindByName(CHART_LEGEND) != null)
                {
                    Legend CellLegend = WellChart.Legends[CHART_LEGEND];
                    WellChart.Legends[CHART_LEGEND].CustomItems.Clear();
                }

                if (btnWellBright.Enabled) btnWellBright.SetImageLock(m_nSelectWellChannel == 0);
                if (btnWellGFP.Enabled) btnWellGFP.SetImageLock(m_nSelectWellChannel == 1);
                if (btnWellRFP.Enabled) btnWellRFP.SetImageLock(m_nSelectWellChannel == 2);
                if (btnWellDAPI.Enabled) btnWellDAPI.SetImageLock(m_nSelectWellChannel == 3);

                SetupWellChart();
                UpdateWellChart();

                panWellViewType.Controls.Add(panViewType);
                panViewType.Dock = DockStyle.Fill;
                #endregion
            }
            else if (chkRawDataAverage.SelectedIndex == 2) // Raw Data Table & Image
            {
                GraphValue.m_Unit.SetUnit(cmbRawDataUnitType.SelectedIndex);

                if (!panRawData.Controls.Contains(picGraphPlate))
                {
                    panRawData.Controls.Add(picGraphPlate);
                    picGraphPlate.Location = new Point(5, 2);
                }

                if (!panRawData.Controls.Contains(picGraphWell))
                {
                    panRawData.Controls.Add(picGraphWell);
                    picGraphWell.Location = new Point(273, 2);
                }

                if (btnRawBright.Enabled) btnRawBright.SetImageLock(m_nSelectRawChannel == 0);
                if (btnRawGFP.Enabled) btnRawGFP.SetImageLock(m_nSelectRawChannel == 1);
                if (btnRawRFP.Enabled) btnRawRFP.SetImageLock(m_nSelectRawChannel == 2);
                if (btnRawDAPI.Enabled) btnRawDAPI.SetImageLock(m_nSelectRawChannel == 3);

                // The table is reread and the current well's rows selected, then the image for the
                // selected row's Cycle value is shown; if that text does not parse, cycle 0 is
                // used.
                ReadRawDataList();
                SelectRawDataForCurrentWell();

                // Set Image View selected Row Index
                if (ListRawData.SelectedCells.Count > 0)
                {
                    int rowindex = ListRawData.SelectedCells[0].RowIndex;
                    DataGridViewRow row = ListRawData.Rows[rowindex];
                    int nCycleIndex;
                    int.TryParse(row.Cells["Cycle"].Value.ToString(), out nCycleIndex);

                    PreviewImage(m_analysis, nCycleIndex);
                }
                panRawViewType.Controls.Add(panViewType);
                panViewType.Dock = DockStyle.Fill;
            }
            else if (chkRawDataAverage.SelectedIndex == 3) // Mark Img View
            {
                GraphValue.m_Unit.SetUnit(cmbRawDataUnitType.SelectedIndex);
                if (!panMarkImage.Controls.Contains(picGraphPlate))
                {
                    panMarkImage.Controls.Add(picGraphPlate);
                    picGraphPlate.Location = new Point(5, 2);
                }
                if (!panMarkImage.Controls.Contains(picGraphWell))
                {
                    panMarkImage.Controls.Add(picGraphWell);
                    picGraphWell.Location = new Point(273, 2);
                }
                if (btnMarkBright.Enabled) btnMarkBright.SetImageLock(m_nSelectMarkChannel == 0);
                if (btnMarkGFP.Enabled) btnMarkGFP.SetImageLock(m_nSelectMarkChannel == 1);
                if (btnMarkRFP.Enabled) btnMarkRFP.SetImageLock(m_nSelectMarkChannel == 2);
                if (btnMarkDAPI.Enabled) btnMarkDAPI.SetImageLock(m_nSelectMarkChannel == 3);

                // For spheroids on brightfield (channel 0), the intensity panel is disabled and
                // intensity forced off in option 0; m_bChangeOptionStatus is held true only while
                // this happens.
                if (m_analysis == AnalysisType.Single_Spheroid)
                {
                    if (m_nSelectMarkChannel == 0)
                    {
                        panIntensity.Enabled = false;

                        m_bChangeOptionStatus = true;
                        chkIntensityOFF.Checked = true;
                        m_ResultOption[0].m_bIntensity = false;
                        m_bChangeOptionStatus = false;
                    }
                    else
                    { 
                        // Any fluorescence channel turns the intensity panel back on and checks
                        // ON.
                        panIntensity.Enabled = true;
                        chkIntensityON.Checked = true;//220908
                    }
                }
                PreviewMarkImage();
            }
        }
        /// <summary>
        /// Sets only the heat map background image; the overlay image from RefreshPlateImage is
        /// left as it is.
        /// </summary>
        public void RefreshPlateCellImage()
        {
            // Only Scratch passes the current Y-axis type. The other analyses always pass 0.
            // Mono resizes the plate picture as the window's handle is made, before Load has made
            // GraphValue: that first drawing takes type 0 too.
            if (m_analysis == AnalysisType.Scratch && GraphValue != null)
                picPlateGraph.BackgroundImage = m_PlateCellGroup.GetBackgroundImage(m_ValueType, GraphValue.m_Unit.m_YAxisType);
            else if (m_analysis == AnalysisType.Single_Spheroid)
                picPlateGraph.BackgroundImage = m_PlateCellGroup.GetBackgroundImage(m_ValueType, 0);
            else
                picPlateGraph.BackgroundImage = m_PlateCellGroup.GetBackgroundImage(m_ValueType, 0);
        }

        /// <summary>
        /// The old overlay is disposed and the property cleared first, so the control never points
        /// at a disposed bitmap while the new one is made.
        /// </summary>
        public void RefreshPlateImage()
        {
            if (picPlateGraph.Image != null) picPlateGraph.Image.Dispose();
            picPlateGraph.Image = null;
            picPlateGraph.Image = m_PlateCellGroup.GetImage();
        }

        /// <summary>
        /// The plate group is resized first, because both images are then drawn at that new size.
        /// </summary>
        private void picPlateGraph_SizeChanged(object sender, EventArgs e)
        {
            m_PlateCellGroup.InitialControlSize(picPlateGraph.Size);
            RefreshPlateCellImage();
            RefreshPlateImage();
        }

        /// <summary>
        /// Maps the clicked plate channel button to an index and makes it the channel for every
        /// tab. An unrecognised sender gives -1: all locks are released and no channel changes.
        /// </summary>
        private void btnPlateChannel_MouseUp(object sender, MouseEventArgs e)
        {
            int nIndex = -1;
            if (sender.Equals(btnPlateBright)) nIndex = 0;
            else if (sender.Equals(btnPlateGFP)) nIndex = 1;
            else if (sender.Equals(btnPlateRFP)) nIndex = 2;
            else if (sender.Equals(btnPlateDAPI)) nIndex = 3;

            if (btnPlateBright.Enabled) btnPlateBright.SetImageLock(nIndex == 0);
            if (btnPlateGFP.Enabled) btnPlateGFP.SetImageLock(nIndex == 1);
            if (btnPlateRFP.Enabled) btnPlateRFP.SetImageLock(nIndex == 2);
            if (btnPlateDAPI.Enabled) btnPlateDAPI.SetImageLock(nIndex == 3);

            // Well, raw and mark selections follow the plate choice, so every tab opens on the
            // same channel.
            if (nIndex > -1)
            {
                m_PlateCellGroup.SetChannel((CHANNEL)nIndex);
                m_nSelectWellChannel = nIndex;
                m_nSelectRawChannel = nIndex;
                m_nSelectMarkChannel = nIndex;

            }

            // Spheroid value types are rebuilt, since their list depends on the channel.
            if (m_analysis == AnalysisType.Single_Spheroid)
            {
                ChangeValueTypeItemByChannel();
            }
        }

        /// <summary>
        /// Same as the plate handler, then rebuilds the well chart for the new channel.
        /// </summary>
        private void btnWellChannel_MouseUp(object sender, MouseEventArgs e)
        {
            int nIndex = -1;
            if (sender.Equals(btnWellBright)) nIndex = 0;
            else if (sender.Equals(btnWellGFP)) nIndex = 1;
            else if (sender.Equals(btnWellRFP)) nIndex = 2;
            else if (sender.Equals(btnWellDAPI)) nIndex = 3;

            if (btnWellBright.Enabled) btnWellBright.SetImageLock(nIndex == 0);
            if (btnWellGFP.Enabled) btnWellGFP.SetImageLock(nIndex == 1);
            if (btnWellRFP.Enabled) btnWellRFP.SetImageLock(nIndex == 2);
            if (btnWellDAPI.Enabled) btnWellDAPI.SetImageLock(nIndex == 3);

            if (nIndex > -1)
            {
                m_PlateCellGroup.SetChannel((CHANNEL)nIndex);
                m_nSelectWellChannel = nIndex;
                m_nSelectRawChannel = nIndex;
                m_nSelectMarkChannel = nIndex;
            }

            if (m_analysis == AnalysisType.Single_Spheroid)
            {
                ChangeValueTypeItemByChannel();
            }

            SetupWellChart();
            UpdateWellChart();
        }

        /// <summary>
        /// Average passes false and median passes true to SetValueType; with neither checked
        /// nothing changes.
        /// </summary>
        private void chkGraphValue_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPlateAverage.Checked) m_PlateCellGroup.SetValueType(false);
            else if (chkPlateMedian.Checked) m_PlateCellGroup.SetValueType(true);
        }

        /// <summary>
        /// The sender and its Checked state are both tested, so only the newly checked error-bar
        /// type is applied and the uncheck event of the previous one is ignored.
        /// </summary>
        private void chkError_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.Equals(chkErrorNone) && chkErrorNone.Checked) m_PlateCellGroup.SetErrorType(PlateCellGroup.ERRORBARSTYPE.NONE);
            else if (sender.Equals(chkErrorMinMax) && chkErrorMinMax.Checked) m_PlateCellGroup.SetErrorType(PlateCellGroup.ERRORBARSTYPE.MINMAX);
            else if (sender.Equals(chkErrorStandard) && chkErrorStandard.Checked) m_PlateCellGroup.SetErrorType(PlateCellGroup.ERRORBARSTYPE.STANDARD);
            else if (sender.Equals(chkErrorDeviation) && chkErrorDeviation.Checked) m_PlateCellGroup.SetErrorType(PlateCellGroup.ERRORBARSTYPE.DEVIATION);


        }

        /// <summary>
        /// Opens the plate map editor as a modal dialog placed over this form, passing the current
        /// parameters when there are any. On OK the returned parameters are cloned, their groups
        /// and conditions copied into m_PlateCellGroup, and both plate images redrawn; Cancel
        /// leaves everything as it was.
        /// </summary>
        private void btnPlateMap_MouseUp(object sender, MouseEventArgs e)
        {
            using (FormPlateMapEditor f = new FormPlateMapEditor(true, m_bUsed, m_PlateCellGroup.VesselType))
            {
                if (m_Param != null)
                    f.m_Param = m_Param;

                f.StartPosition = FormStartPosition.Manual;
                f.Location = this.Location;
                f.Icon = this.Icon;

                f.m_Delegate = new DelegateInfo()
                {
                    FormClosed = new DelegateInfo.FORM_CLOSED(ChildFormClose)
                };
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    m_Param = f.m_Param.Clone() as PlateMap.MapEditorParam;
                    m_PlateCellGroup.m_Group = m_Param.m_PlateCellGroup.m_Group;
                    m_PlateCellGroup.m_Conditions = m_Param.m_PlateCellGroup.m_Conditions;

                    RefreshPlateCellImage();
                    RefreshPlateImage();
                }
            }
        }

        /// <summary>
        /// Clears the cell selection and redraws only the overlay, since the heat map background
        /// does not change.
        /// </summary>
        private void btnDeselectAll_MouseUp(object sender, MouseEventArgs e)
        {
            m_PlateCellGroup.ResetCells();
            RefreshPlateImage();
        }
        #endregion
    }
}

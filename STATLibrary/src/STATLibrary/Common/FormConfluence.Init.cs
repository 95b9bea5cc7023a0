/*
 * Fills the results grid and sets up the controls of the confluence form, all from the project
 * data reached through m_DrawComponentInfo.projectManager.ProjectInfo, which must be set before
 * any of these methods run. AddListResult merges one channel's value into the row for a Position
 * and Cycle pair, while RefreshListResult clears the grid and rebuilds it for one channel from
 * m_Results, picking a row writer by m_analysis. The Init methods draw the plate views and give
 * the sliders their start values, colours and the shared SliderPositionMoveUP handler. They enable
 * channel and export buttons from the four m_bChannelSave flags, indexed 0 to 3 as Bright, GFP,
 * RFP, DAPI. Several defaults are set twice and must agree: the brightness and contrast values in
 * InitImagePreview, the text boxes and the slider start values, and the ConfluenceInfo range and
 * base against the basic slider start values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using STATLibrary;
using Information;

namespace STATLibrary.Common
{
    public partial class FormConfluence : Form
    {
        /// <summary>
        /// Writes one channel's value into the row whose Position and Cycle match, or adds a new
        /// row when none matches. It also fills the matching count column with round(maxPoint *
        /// value / 100), so value is scaled as a share of maxPoint.
        /// </summary>
        private void AddListResult(string position, string cycle, double value, CHANNEL channel)
        {
            // maxPoint is the area of half the view width by half the view height, e.g. a
            // 2048x1536 view gives 1024 * 768 = 786432.
            double maxPoint = m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution.Width / 2d * (m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution.Height / 2d);

            bool bNewrow = true;
            if (ListResult.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in ListResult.Rows)
                {
                    // Both keys must match. A row with the same Position but another Cycle does
                    // not count as a match, so a new row is added for it.
                    if (row.Cells["Position"].Value.Equals(position) && row.Cells["Cycle"].Value.Equals(cycle))
                    {
                        // Any channel other than BRIGHT, GFP or RFP is written to the DAPI
                        // columns.
                        string chName = channel switch
                        {
                            CHANNEL.BRIGHT => "Bright",
                            CHANNEL.GFP => "GFP",
                            CHANNEL.RFP => "RFP",
                            _ => "DAPI",
                        };
                        string chNumN = channel switch
                        {
                            CHANNEL.BRIGHT => "Bright_s",
                            CHANNEL.GFP => "GFP_s",
                            CHANNEL.RFP => "RFP_s",
                            _ => "DAPI_s",
                        };
                        // The "00.00" format pads to two integer digits and two decimals, e.g. 5.3
                        // becomes "05.30". Values of 100 or more keep all their digits.
                        row.Cells[chName].Value = value.ToString("00.00");
                        // Traced: with maxPoint 786432 and value 12.5, the count is round(98304) =
                        // 98304. With value 0.001 it is round(7.86432) = 8, shown as "08".
                        double cellCountValue = Math.Round(maxPoint * value / 100);
                        row.Cells[chNumN].Value = cellCountValue.ToString("00");
                        bNewrow = false;
                        // Only the first matching row is updated. Any later duplicate with the
                        // same Position and Cycle is left untouched.
                        break;
                    }

                }
            }

            if (bNewrow)
            {
                // Ten empty placeholders are added, one for each of the columns filled below:
                // Position, Cycle, four channel values and four counts.
                int index = ListResult.Rows.Add("", "", "", "", "", "", "", "", "", "");
                DataGridViewRow row = ListResult.Rows[index];
                row.Cells["Position"].Value = position;
                row.Cells["Cycle"].Value = cycle;
                // Channels other than the given one start at "00.00" for their value and "0" for
                // their count. A later call for that channel overwrites them through the matching
                // branch above.
                row.Cells["Bright"].Value = (channel == CHANNEL.BRIGHT) ? value.ToString("00.00") : "00.00";
                row.Cells["GFP"].Value = (channel == CHANNEL.GFP) ? value.ToString("00.00") : "00.00";
                row.Cells["RFP"].Value = (channel == CHANNEL.RFP) ? value.ToString("00.00") : "00.00";
                row.Cells["DAPI"].Value = (channel == CHANNEL.DAPI) ? value.ToString("00.00") : "00.00";
                double cellCount = Math.Round(maxPoint * value / 100);
                row.Cells["Bright_s"].Value = (channel == CHANNEL.BRIGHT) ? cellCount.ToString("00") : "0";
                row.Cells["GFP_s"].Value = (channel == CHANNEL.GFP) ? cellCount.ToString("00") : "0";
                row.Cells["RFP_s"].Value = (channel == CHANNEL.RFP) ? cellCount.ToString("00") : "0";
                row.Cells["DAPI_s"].Value = (channel == CHANNEL.DAPI) ? cellCount.ToString("00") : "0";

            }
            ListResult.Refresh();
        }
        /// <summary>
        /// Clears the grid and, when results exist for the channel, adds one row per position key
        /// in m_Results[(int)channel]. Each key maps to a dictionary of metric id to value. With
        /// m_Results or the channel entry null, the grid is only repainted empty.
        /// </summary>
        private void RefreshListResult(CHANNEL channel)
        {
            ListResult.Rows.Clear();

            if (m_Results == null || m_Results[(int)channel] == null)
                ListResult.Refresh();
            else
            {

                Dictionary<string, Dictionary<int, double>> results = m_Results[(int)channel];
                foreach (KeyValuePair<string, Dictionary<int, double>> pair in results)
                {

                    // The row is added before the analysis type is checked. For Growth_Curve and
                    // Wound_Healing it therefore stays in the grid with empty cells.
                    int index = ListResult.Rows.Add("", "", "");
                    DataGridViewRow row = ListResult.Rows[index];
                    Dictionary<int, double> values = pair.Value;

                    if (m_analysis == AnalysisType.Growth_Curve)
                    {
                    }
                    else if (m_analysis == AnalysisType.Wound_Healing)
                    {
                        continue;
                    }
                    else if (m_analysis == AnalysisType.Scratch)
                    {
                        // Scratch and Single_Spheroid rows are filled by their own writers, which
                        // use their own column names.
                        RefreshListResultScratch(row, values, pair.Key);
                    }
                    else if (m_analysis == AnalysisType.Single_Spheroid)
                    {
                        RefreshListResultSperoid(row, values, pair.Key);
                    }
                }
                ListResult.Refresh();
            }
        }
        /// <summary>
        /// Fills a scratch row from the metric dictionary keyed by the PlateMap ids. A missing
        /// metric shows "00.00" rather than leaving the cell empty.
        /// </summary>
        private void RefreshListResultScratch(DataGridViewRow Row, Dictionary<int, double> Result, string Position)
        {
            Row.Cells["Position_Cycle"].Value = Position;

            if (Result.ContainsKey(MapEditor.PlateMap.WOUND_WIDTH)) Row.Cells["Wound Width"].Value = Result[MapEditor.PlateMap.WOUND_WIDTH].ToString("00.00"); else Row.Cells["Wound Width"].Value = "00.00";
            if (Result.ContainsKey(MapEditor.PlateMap.CELL_CONFLUENCE)) Row.Cells["Cell Confluence"].Value = Result[MapEditor.PlateMap.CELL_CONFLUENCE].ToString("00.00"); else Row.Cells["Cell Confluence"].Value = "00.00";
        }
        /// <summary>
        /// Same pattern for spheroid metrics: six PlateMap ids, each shown as "00.00" when absent.
        /// </summary>
        private void RefreshListResultSperoid(DataGridViewRow Row, Dictionary<int, double> Result, string Position)
        {
            Row.Cells["Position_Cycle"].Value = Position;

            if (Result.ContainsKey(MapEditor.PlateMap.DIAMETER)) Row.Cells["Diameter"].Value = Result[MapEditor.PlateMap.DIAMETER].ToString("00.00"); else Row.Cells["Diameter"].Value = "00.00";
            if (Result.ContainsKey(MapEditor.PlateMap.PERIMETER)) Row.Cells["Perimeter"].Value = Result[MapEditor.PlateMap.PERIMETER].ToString("00.00"); else Row.Cells["Perimeter"].Value = "00.00";
            if (Result.ContainsKey(MapEditor.PlateMap.AREA)) Row.Cells["Area"].Value = Result[MapEditor.PlateMap.AREA].ToString("00.00"); else Row.Cells["Area"].Value = "00.00";
            if (Result.ContainsKey(MapEditor.PlateMap.VOLUME)) Row.Cells["Volume"].Value = Result[MapEditor.PlateMap.VOLUME].ToString("00.00"); else Row.Cells["Volume"].Value = "00.00";
            if (Result.ContainsKey(MapEditor.PlateMap.INTENSITY)) Row.Cells["Intensity"].Value = Result[MapEditor.PlateMap.INTENSITY].ToString("00.00"); else Row.Cells["Intensity"].Value = "00.00";
            // Circularity uses "0.00", one integer digit, unlike the other metrics, e.g. 0.857
            // becomes "0.86".
            if (Result.ContainsKey(MapEditor.PlateMap.CIRCULARITY)) Row.Cells["Circularity"].Value = Result[MapEditor.PlateMap.CIRCULARITY].ToString("0.00"); else Row.Cells["Circularity"].Value = "0.00";

        }

        /// <summary>
        /// Both the plate view and the single-well view are drawn from the same draw info.
        /// </summary>
        private void InitPlate()
        {

            picPlate.Draw(m_DrawComponentInfo);
            picWell.Draw(m_DrawComponentInfo);
        }

        /// <summary>
        /// The export buttons are enabled first. Then the result of Point.COPY on the project's
        /// plate point list is kept in m_ExportPointInfo and handed to the export plate control,
        /// which draws with it.
        /// </summary>
        private void InitExportPlate()
        {
            InitPanExportPlateControls();
            m_ExportPointInfo = Vessel.PlateInfo.Point.COPY(m_DrawComponentInfo.projectManager.PlatePointList);
            picExportPlate.DrawControl(m_DrawComponentInfo, m_ExportPointInfo);
        }

        private void InitCellCounting()
        {
            // m_Range 9 and m_Base 2 equal the start values given to trbBasicSensitivity and
            // trbBasicBGLevel in InitImageOptionSliders. If either default changes, the other must
            // change with it, or the algorithm and the sliders will disagree until a slider moves.
            m_ConfluenceInfo = new Algorithm.Confluence.ConfluenceInfo(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution);
            m_ConfluenceInfo.m_Range = 9;
            m_ConfluenceInfo.m_Base = 2;
            m_ConfluenceInfo.m_FLevel = DefaultIntensityGationLevel;
            // Places the cell circle at the centre of picView, shifted up and left by
            // m_cellDiameter. For example, an 800x600 view with diameter 20 gives (380, 280).
            m_MoveCircleForCell_Position = new Point(picView.Size.Width / 2 - m_cellDiameter, picView.Size.Height / 2 - m_cellDiameter);
        }

        /// <summary>
        /// One brightness and one contrast entry for each of the four channels, reset to 100 and 0.
        /// These match the text box defaults and the slider start values.
        /// </summary>
        private void InitImagePreview()
        {
            for (int i = 0; i < 4; i++)
            {
                m_SnapImageBrightness[i] = 100;
                m_SnapImageContrast[i] = 0;
            }
        }

        /// <summary>
        /// Stored values are reset first, then the sliders, then the text boxes, so all three show
        /// the same defaults.
        /// </summary>
        private void InitImageOption()
        {
            InitImagePreview();
            InitImageOptionSliders();
            InitImageOptionTextBox();
        }
        private void InitImageOptionTextBox()
        {
            // The text boxes show the same defaults as m_SnapImageBrightness and
            // m_SnapImageContrast: 100 and 0.
            txtBrightBrightness.Text = 100.ToString();
            txtBrightContrast.Text = 0.ToString();

            txtGFPBrightness.Text = 100.ToString();
            txtGFPContrast.Text = 0.ToString();

            txtRFPBrightness.Text = 100.ToString();
            txtRFPContrast.Text = 0.ToString();

            txtDAPIBrightness.Text = 100.ToString();
            txtDAPIContrast.Text = 0.ToString();

            // Each channel's boxes can be edited only when that channel's save flag is set. Index
            // 0 is Bright, 1 GFP, 2 RFP and 3 DAPI.
            txtBrightBrightness.Enabled = m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0];
            txtBrightContrast.Enabled = m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0];
            txtGFPBrightness.Enabled = m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1];
            txtGFPContrast.Enabled = m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1];
            txtRFPBrightness.Enabled = m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2];
            txtRFPContrast.Enabled = m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2];
            txtDAPIBrightness.Enabled = m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3];
            txtDAPIContrast.Enabled = m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3];
        }

        /// <summary>
        /// Every slider here gets a SLIDERTAG in Tag, SubTag 0, the same colours and
        /// SliderPositionMoveUP for both select and move. That shared handler has to tell the
        /// sliders apart by their Tag.
        /// </summary>
        private void InitImageOptionSliders()
        {
            trbBasicSensitivity.Tag = SLIDERTAG.SENSITIVITY;
            trbBasicSensitivity.SubTag = 0;
            trbBasicSensitivity.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbBasicSensitivity.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbBasicSensitivity.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbBasicSensitivity.m_tooltipFormat = "0";
            // The first argument 9 is the same value given to m_Range in InitCellCounting.
            trbBasicSensitivity.CalcLocation(9, 1, 10, 1, false);
            trbBasicSensitivity.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };
            // The label is set from Value after CalcLocation, so it shows the slider's position as
            // set up here.
            lblBasicSensitivity.Text = trbBasicSensitivity.Value.ToString();

            trbBasicBGLevel.Tag = SLIDERTAG.BACKGROUNDLEVEL;
            trbBasicBGLevel.SubTag = 0;
            trbBasicBGLevel.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbBasicBGLevel.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbBasicBGLevel.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbBasicBGLevel.m_tooltipFormat = "0";
            // The first argument 2 is the same value given to m_Base in InitCellCounting.
            trbBasicBGLevel.CalcLocation(2, 1, 10, 1, false);
            trbBasicBGLevel.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };
            lblBasicBGLevel.Text = trbBasicBGLevel.Value.ToString();

            // Brightness sliders start with 100 as the first argument, the same default as
            // InitImagePreview and the text boxes.
            trbBrightBrightness1.Tag = SLIDERTAG.MAINBRIGHTBIRGHTNESS;
            trbBrightBrightness1.SubTag = 0;
            trbBrightBrightness1.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbBrightBrightness1.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbBrightBrightness1.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbBrightBrightness1.m_tooltipFormat = "000";
            trbBrightBrightness1.CalcLocation(100, 1, 200, 1, false);
            trbBrightBrightness1.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            // Contrast sliders use 0 as the first argument, matching the contrast default, with
            // -100 and 100 as the other bounds passed.
            trbBrightContrast1.Tag = SLIDERTAG.MAINBRIGHTCONTRAST;
            trbBrightContrast1.SubTag = 0;
            trbBrightContrast1.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbBrightContrast1.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbBrightContrast1.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbBrightContrast1.m_tooltipFormat = "000";
            trbBrightContrast1.CalcLocation(0, -100, 100, 1, false);
            trbBrightContrast1.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbGFPBrightness1.Tag = SLIDERTAG.MAINGFPBIRGHTNESS;
            trbGFPBrightness1.SubTag = 0;
            trbGFPBrightness1.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbGFPBrightness1.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbGFPBrightness1.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbGFPBrightness1.m_tooltipFormat = "000";
            trbGFPBrightness1.CalcLocation(100, 1, 200, 1, false);
            trbGFPBrightness1.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbGFPContrast1.Tag = SLIDERTAG.MAINGFPCONTRAST;
            trbGFPContrast1.SubTag = 0;
            trbGFPContrast1.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbGFPContrast1.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbGFPContrast1.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbGFPContrast1.m_tooltipFormat = "000";
            trbGFPContrast1.CalcLocation(0, -100, 100, 1, false);
            trbGFPContrast1.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbRFPBrightness1.Tag = SLIDERTAG.MAINRFPBIRGHTNESS;
            trbRFPBrightness1.SubTag = 0;
            trbRFPBrightness1.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbRFPBrightness1.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbRFPBrightness1.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbRFPBrightness1.m_tooltipFormat = "000";
            trbRFPBrightness1.CalcLocation(100, 1, 200, 1, false);
            trbRFPBrightness1.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbRFPContrast1.Tag = SLIDERTAG.MAINRFPCONTRAST;
            trbRFPContrast1.SubTag = 0;
            trbRFPContrast1.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbRFPContrast1.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbRFPContrast1.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbRFPContrast1.m_tooltipFormat = "000";
            trbRFPContrast1.CalcLocation(0, -100, 100, 1, false);
            trbRFPContrast1.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbDAPIBrightness1.Tag = SLIDERTAG.MAINDAPIBIRGHTNESS;
            trbDAPIBrightness1.SubTag = 0;
            trbDAPIBrightness1.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbDAPIBrightness1.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbDAPIBrightness1.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbDAPIBrightness1.m_tooltipFormat = "000";
            trbDAPIBrightness1.CalcLocation(100, 1, 200, 1, false);
            trbDAPIBrightness1.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbDAPIContrast1.Tag = SLIDERTAG.MAINDAPICONTRAST;
            trbDAPIContrast1.SubTag = 0;
            trbDAPIContrast1.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbDAPIContrast1.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbDAPIContrast1.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbDAPIContrast1.m_tooltipFormat = "000";
            trbDAPIContrast1.CalcLocation(0, -100, 100, 1, false);
            trbDAPIContrast1.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            // SetChannelEdit runs only after all eight channel sliders are configured.
            SetChannelEdit();
        }

        /// <summary>
        /// Export buttons are enabled per channel from the save flags, in Bright, GFP, RFP, DAPI
        /// order.
        /// </summary>
        private void InitPanExportPlateControls()
        {
            btnBrightExport.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            btnGFPExport.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]);
            btnRFPExport.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]);
            btnDAPIExport.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]);
        }

        /// <summary>
        /// Enables the view channel buttons from the save flags. Each lock call runs only when its
        /// flag is true, so Bright is locked with true while GFP, RFP and DAPI are called with
        /// false.
        /// </summary>
        private void InitChannelButton()
        {
            btnBright.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            btnGFP.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]);
            btnRFP.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]);
            btnDAPI.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]);

            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]) btnBright.SetImageLock(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]) btnGFP.SetImageLock(false);
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]) btnRFP.SetImageLock(false);
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]) btnDAPI.SetImageLock(false);

            SetChannelEdit();
        }

        /// <summary>
        /// Repeats the enabling done by InitPanExportPlateControls. Here every saved channel's
        /// export button is then locked with true, because the argument is the flag and each call
        /// runs only when that flag is true.
        /// </summary>
        private void InitDataExportChannel()
        {
            btnBrightExport.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            btnGFPExport.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]);
            btnRFPExport.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]);
            btnDAPIExport.SetImageEnable(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]);

            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]) btnBrightExport.SetImageLock(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[0]);
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]) btnGFPExport.SetImageLock(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[1]);
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]) btnRFPExport.SetImageLock(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[2]);
            if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]) btnDAPIExport.SetImageLock(m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[3]);

        }

        /// <summary>
        /// Spheroid sliders use the same shared handler and Tag scheme as the image option sliders.
        /// Their first arguments are 5, 3, 1, 1, 5 and 3.
        /// </summary>
        private void InitOptionParameterControls()
        {
            trbCircularity.Tag = SLIDERTAG.SPHEROID_SENSITIVITY;
            trbCircularity.SubTag = 0;
            trbCircularity.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbCircularity.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbCircularity.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbCircularity.m_tooltipFormat = "0";
            trbCircularity.CalcLocation(5, 1, 10, 1, false);
            trbCircularity.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbSpheroidBGLevel.Tag = SLIDERTAG.SPHEROID_BACKGROUND_LEVEL1;
            trbSpheroidBGLevel.SubTag = 0;
            trbSpheroidBGLevel.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbSpheroidBGLevel.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbSpheroidBGLevel.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbSpheroidBGLevel.m_tooltipFormat = "0";
            trbSpheroidBGLevel.CalcLocation(3, 1, 10, 1, false);
            trbSpheroidBGLevel.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbFillholeLevel.Tag = SLIDERTAG.SPHEROID_BACKGROUND_LEVEL2;
            trbFillholeLevel.SubTag = 0;
            trbFillholeLevel.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbFillholeLevel.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbFillholeLevel.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbFillholeLevel.m_tooltipFormat = "0";
            trbFillholeLevel.CalcLocation(1, 1, 10, 1, false);
            trbFillholeLevel.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbShrinkLevel.Tag = SLIDERTAG.SPHEROID_SHRINK;
            trbShrinkLevel.SubTag = 0;
            trbShrinkLevel.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbShrinkLevel.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbShrinkLevel.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbShrinkLevel.m_tooltipFormat = "0";
            trbShrinkLevel.CalcLocation(1, 1, 10, 1, false);
            trbShrinkLevel.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbContrastLevel.Tag = SLIDERTAG.SPHEROID_CONTRAST;
            trbContrastLevel.SubTag = 0;
            trbContrastLevel.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbContrastLevel.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbContrastLevel.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbContrastLevel.m_tooltipFormat = "0";
            trbContrastLevel.CalcLocation(5, 1, 10, 1, false);
            trbContrastLevel.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };

            trbSmoothLevel.Tag = SLIDERTAG.SPHEROID_SMOOTH;
            trbSmoothLevel.SubTag = 0;
            trbSmoothLevel.bgColor = SoftwareInfo.DRALAREN_BLUE2;
            trbSmoothLevel.valueColor = SoftwareInfo.DRALAREN_BLUE2;
            trbSmoothLevel.moverColor = SoftwareInfo.DRALAREN_BLUE1;
            trbSmoothLevel.m_tooltipFormat = "0";
            trbSmoothLevel.CalcLocation(3, 1, 10, 1, false);
            trbSmoothLevel.m_Delegate = new DelegateInfo()
            {
                SliderSelectIndexChanged = SliderPositionMoveUP,
                SliderMoveIndexChanged = SliderPositionMoveUP
            };


            // The labels are filled only after all six sliders are configured, so each shows its
            // slider's value as set up above.
            lblCircularity.Text = trbCircularity.Value.ToString();
            lblSpheroidBGLevel.Text = trbSpheroidBGLevel.Value.ToString();
            lblFillholeLevel.Text = trbFillholeLevel.Value.ToString();
            lblShrink.Text = trbShrinkLevel.Value.ToString();
            lblContrast.Text = trbContrastLevel.Value.ToString();
            lblSmooth.Text = trbSmoothLevel.Value.ToString();
        }
        /// <summary>
        /// These two sliders are a different control type. They use a numeric TAG (20 and 21), a
        /// reference to this form, MoveStart and MovePosition delegates, and a six-argument
        /// CalcLocation.
        /// </summary>
        private void InitOptionParameterControls2()
        {
            trbIntensityGatingLevel2.SliderVertical = false;
            trbIntensityGatingLevel2.m_parent = this;
            trbIntensityGatingLevel2.TAG = 20;
            // The intensity slider's span goes from 0 to MaximumIntensityGationLevel.
            trbIntensityGatingLevel2.CalcLocation(0, MaximumIntensityGationLevel, 0, MaximumIntensityGationLevel, 1, trbIntensityGatingLevel2.TAG);
            trbIntensityGatingLevel2.m_DelegateInfo = new DelegateInfo()
            {
                SliderMoveStart = MoveStart,
                SliderMovePosition = MovePosition
            };


            trbSizeGatingLevel2.SliderVertical = false;
            trbSizeGatingLevel2.m_parent = this;
            trbSizeGatingLevel2.TAG = 21;
            trbSizeGatingLevel2.m_DelegateInfo = new DelegateInfo()
            {
                SliderMoveStart = MoveStart,
                SliderMovePosition = MovePosition
            };
            // The size limit is a sixteenth of the half-width by half-height area, rounded by
            // adding 0.5 before truncation. For a 2048x1536 view: 786432 / 16 = 49152. For
            // 1001x801: 200450.75 truncates to 200450, and integer division gives 12528.
            double maxValue = m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution.Width / 2d;
            double maxHeight = m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution.Height / 2d;
            int maxArea = (int)(maxValue * maxHeight + 0.5);
            maxArea = maxArea / 16;
            // Every one of the four per-channel entries in m_SizeGatingMaxValue starts at the same
            // limit.
            for (int index = 0; index < 4; index++)
                m_SizeGatingMaxValue[index] = maxArea;
            trbSizeGatingLevel2.CalcLocation(
                0,
                maxArea,
                0,
                maxArea,
                1,
                trbSizeGatingLevel2.TAG);
            // The text box shows MaxValue read back from the slider after CalcLocation, not
            // maxArea directly.
            txtSizeGatingLevelMax.Text = trbSizeGatingLevel2.MaxValue.ToString();
        }



        /// <summary>
        /// Builds the analysis result path as the project path, then "Project Analysis", then a
        /// subfolder for the analysis type, then FileName. For other analysis types no subfolder is
        /// added. When the file is missing, the count graph button is disabled; nothing here
        /// enables it when the file exists.
        /// </summary>
        private void InitButtonsImageSetting()
        {
            string strPath = m_DrawComponentInfo.projectManager.getProjectPath() + "\\Project Analysis";
            if (m_analysis == AnalysisType.Growth_Curve) strPath += "\\Groth Curve"; else if (m_analysis == AnalysisType.Wound_Healing) strPath += "\\Wound Healing"; else if (m_analysis == AnalysisType.Scratch) strPath += "\\Scratch STAT"; else if (m_analysis == AnalysisType.Single_Spheroid) strPath += "\\Single Spheroid";
            string strFile = strPath + "\\" + FileName;
            if (!File.Exists(strFile))
            {
                btnDataCountGraph.SetImageEnable(false);
            }
        }
    }
}

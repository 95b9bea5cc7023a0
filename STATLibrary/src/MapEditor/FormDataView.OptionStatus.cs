/*
 * Keeps the selected mark channel's result options in step with the option controls, fills the
 * spheroid measurement cells of the result list, and exports the preview as a JPEG. The
 * ResultOption at m_ResultOption[m_nSelectMarkChannel] is the shared state. ChangeOptionStatus
 * copies it into the controls while m_bChangeOptionStatus is raised. The CheckedChanged and
 * combo-box handlers write user choices back into it and then rebuild the result columns and rows.
 * RefreshListResultForSpheroid reads its on/off and unit flags to decide which cells to fill and
 * in which unit. The export handler reads its print-result flag to decide whether a result graph
 * is appended below the saved image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Information;
using static MapEditor.PlateMap;
using BitmapHandler;
using Microsoft.Win32;

namespace MapEditor
{
    public partial class FormDataView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the spheroid measurement cells of one result-list row for the selected mark
        /// channel and selected image. For each measurement turned on in that channel's
        /// ResultOption, it gets a unit index, a scale factor and a format string from
        /// PlateMap.Unit. The stored value is read as
        /// positionValues.Value[key].Value[channel][image][unit index], multiplied by the factor
        /// and formatted. Measurements that are turned off leave their cell unchanged.
        /// </summary>
        private void RefreshListResultForSpheroid(DataGridViewRow Row, PositionValue1 positionValues)
        {
            // The options are kept per channel, so changing m_nSelectMarkChannel changes which
            // flags and unit choices drive every cell below.
            ResultOption option = m_ResultOption[m_nSelectMarkChannel];
            int nIdx = 0;
            string strformat = "00";
            // nIdx, strformat and nFactor are shared by all the blocks, but each block reassigns
            // all three before using them, so no value carries over from one measurement to the
            // next.
            double nFactor = 0;

            if (option.m_bDiameter == true)
            {
                // The _um flag picks the unit slot: true gives index 0 and false gives index 1.
                // The same index goes to GetFactor and GetStringFormat and also selects the
                // element of the stored value array, so factor, format and value stay consistent.
                // The UM/MM branches of chkResultOption_CheckedChanged set this flag.
                nIdx = option.m_bDiameter_um == true ? 0 : 1;
                // The factor depends on image resolution, view resolution, measurement kind, unit
                // slot and the vessel's UpRadiusX. The raw stored number is multiplied by it: a
                // stored 120 with a factor of 0.5 is shown as 60 in the chosen format.
                nFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.DIAMETER, nIdx, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                strformat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.DIAMETER, nIdx, false);
                // Three guards run in order before any indexing: the key must exist, the channel's
                // list must not be null, and the list must hold more entries than the selected
                // image index. With m_nImageSelectedIndex at 3, the list needs at least 4 entries.
                // Short-circuit && stops the later, indexing checks from running once an earlier
                // check fails.
                if (positionValues.Value.ContainsKey(PlateMap.DIAMETER) == true && positionValues.Value[PlateMap.DIAMETER].Value[m_nSelectMarkChannel] != null && positionValues.Value[PlateMap.DIAMETER].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Diameter"].Value = (positionValues.Value[PlateMap.DIAMETER].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nIdx] * nFactor).ToString(strformat);
                else
                    Row.Cells["Diameter"].Value = strformat;
            }

            // Perimeter uses the same lookup as diameter, with its own unit flag and the PERIMETER
            // key.
            if (option.m_bPerimeter == true)
            {
                nIdx = option.m_bPerimeter_um == true ? 0 : 1;
                nFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.PERIMETER, nIdx, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                strformat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.PERIMETER, nIdx, false);
                if (positionValues.Value.ContainsKey(PlateMap.PERIMETER) == true && positionValues.Value[PlateMap.PERIMETER].Value[m_nSelectMarkChannel] != null && positionValues.Value[PlateMap.PERIMETER].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Perimeter"].Value = (positionValues.Value[PlateMap.PERIMETER].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nIdx] * nFactor).ToString(strformat);
                else
                    Row.Cells["Perimeter"].Value = strformat;
            }

            // Area takes its unit slot from m_bArea_um. Its factor is fetched again because
            // GetFactor depends on the measurement kind passed in.
            if (option.m_bArea == true)
            {
                nIdx = option.m_bArea_um == true ? 0 : 1;
                nFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.AREA, nIdx, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                strformat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.AREA, nIdx, false);
                if (positionValues.Value.ContainsKey(PlateMap.AREA) == true && positionValues.Value[PlateMap.AREA].Value[m_nSelectMarkChannel] != null && positionValues.Value[PlateMap.AREA].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Area"].Value = (positionValues.Value[PlateMap.AREA].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nIdx] * nFactor).ToString(strformat);
                else
                    Row.Cells["Area"].Value = strformat;
            }

            // Volume is keyed by PlateMap.VOLUME, while its option flags are spelled m_bVolumn and
            // m_bVolumn_um.
            if (option.m_bVolumn == true)
            {
                nIdx = option.m_bVolumn_um == true ? 0 : 1;
                nFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.VOLUME, nIdx, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                strformat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.VOLUME, nIdx, false);
                if (positionValues.Value.ContainsKey(PlateMap.VOLUME) == true && positionValues.Value[PlateMap.VOLUME].Value[m_nSelectMarkChannel] != null && positionValues.Value[PlateMap.VOLUME].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Volume"].Value = (positionValues.Value[PlateMap.VOLUME].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nIdx] * nFactor).ToString(strformat);
                else
                    Row.Cells["Volume"].Value = strformat;
            }

            if (option.m_bIntensity == true)
            {
                // Intensity has no unit choice, so slot 0 is used for the factor, the format and
                // the stored array element.
                nIdx = 0;
                nFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.INTENSITY, nIdx, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                strformat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.INTENSITY, nIdx, false);
                if (positionValues.Value.ContainsKey(PlateMap.INTENSITY) == true && positionValues.Value[PlateMap.INTENSITY].Value[m_nSelectMarkChannel] != null && positionValues.Value[PlateMap.INTENSITY].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Intensity"].Value = (positionValues.Value[PlateMap.INTENSITY].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nIdx] * nFactor).ToString(strformat);
                else
                    Row.Cells["Intensity"].Value = strformat;
            }

            if (option.m_bCircularity == true)
            {
                // Circularity, like intensity, has no unit toggle and reads slot 0.
                nIdx = 0;
                nFactor = PlateMap.Unit.GetFactor(m_analysis, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, PlateMap.CIRCULARITY, nIdx, GraphValue.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
                strformat = PlateMap.Unit.GetStringFormat(m_analysis, PlateMap.CIRCULARITY, nIdx, false);
                if (positionValues.Value.ContainsKey(PlateMap.CIRCULARITY) == true && positionValues.Value[PlateMap.CIRCULARITY].Value[m_nSelectMarkChannel] != null && positionValues.Value[PlateMap.CIRCULARITY].Value[m_nSelectMarkChannel].Count > m_nImageSelectedIndex)
                    Row.Cells["Circularity"].Value = (positionValues.Value[PlateMap.CIRCULARITY].Value[m_nSelectMarkChannel][m_nImageSelectedIndex][nIdx] * nFactor).ToString(strformat);
                else
                    Row.Cells["Circularity"].Value = strformat;
            }
	    }

        /// <summary>
        /// Handles CheckedChanged for the result-option toggles. It finds which control raised the
        /// event and writes the matching flag or unit type into the selected channel's
        /// ResultOption. For ON/OFF toggles it also enables or disables the control group tied to
        /// that measurement. Only the Scratch and Single_Spheroid analysis types are handled; for
        /// any other type nothing changes.
        /// </summary>
        private void chkResultOption_CheckedChanged(object sender, System.EventArgs e)
        {
            // ChangeOptionStatus raises this flag while it sets controls from the stored options.
            // Returning here keeps those programmatic changes from being written back and from
            // rebuilding the list once per control.
            if (m_bChangeOptionStatus == true)
                return;

            // Set only when a branch matches. A sender that matches no branch, or a control that
            // has just been unchecked, leaves it false, so nothing is rebuilt.
            bool bChange = false;
            ResultOption option = m_ResultOption[m_nSelectMarkChannel];
            if (m_analysis == AnalysisType.Scratch)
            {
                // Each branch also requires the sender to be checked. The event raised when a
                // control turns off is therefore ignored, and only the control that turned on
                // acts, giving one option write and one rebuild per choice.
                if (sender.Equals(chkCellConfluenceON) == true && chkCellConfluenceON.Checked == true)
                {
                    option.m_bCellConfluence = true;
                    bChange = true;
                    // The panel is enabled together with the flag, so its contents can be used
                    // only while cell confluence is turned on.
                    panCellConfluence.Enabled = true;
                }
                else if (sender.Equals(chkCellConfluenceOFF) == true && chkCellConfluenceOFF.Checked == true)
                {
                    option.m_bCellConfluence = false;
                    bChange = true;
                    panCellConfluence.Enabled = false;
                }
                else if (sender.Equals(chkCellAreaPercent) == true && chkCellAreaPercent.Checked)
                {
                    // The three cell-confluence unit controls map onto ConfluenceTypeType PERCENT,
                    // uM2 and MM2. Wound confluence and wound area below use the same three values
                    // for their own fields.
                    option.m_CellConfluenceType = ResultOption.ConfluenceTypeType.PERCENT;
                    bChange = true;
                }
                else if (sender.Equals(chkCellAreaUM) == true && chkCellAreaUM.Checked)
                {
                    option.m_CellConfluenceType = ResultOption.ConfluenceTypeType.uM2;
                    bChange = true;
                }
                else if (sender.Equals(chkCellAreaMM) == true && chkCellAreaMM.Checked)
                {
                    option.m_CellConfluenceType = ResultOption.ConfluenceTypeType.MM2;
                    bChange = true;
                }
                else if (sender.Equals(chkWoundConfluenceON) == true && chkWoundConfluenceON.Checked == true)
                {
                    option.m_bWoundConfluence = true;
                    bChange = true;
                    panWoundConfluence.Enabled = true;
                }
                else if (sender.Equals(chkWoundConfluenceOFF) == true && chkWoundConfluenceOFF.Checked == true)
                {
                    option.m_bWoundConfluence = false;
                    bChange = true;
                    panWoundConfluence.Enabled = false;
                }
                else if (sender.Equals(chkWoundConfluencePercent) == true && chkWoundConfluencePercent.Checked)
                {
                    option.m_WoundConfluenceType = ResultOption.ConfluenceTypeType.PERCENT;
                    bChange = true;
                }
                else if (sender.Equals(chkWoundConfluenceUM) == true && chkWoundConfluenceUM.Checked)
                {
                    option.m_WoundConfluenceType = ResultOption.ConfluenceTypeType.uM2;
                    bChange = true;
                }
                else if (sender.Equals(chkWoundConfluenceMM) == true && chkWoundConfluenceMM.Checked)
                {
                    option.m_WoundConfluenceType = ResultOption.ConfluenceTypeType.MM2;
                    bChange = true;
                }
                else if (sender.Equals(chkWoundAreaON) == true && chkWoundAreaON.Checked == true)
                {
                    option.m_bWoundArea = true;
                    bChange = true;
                    panWoundArea.Enabled = true;
                }
                else if (sender.Equals(chkWoundAreaOFF) == true && chkWoundAreaOFF.Checked == true)
                {
                    option.m_bWoundArea = false;
                    bChange = true;
                    panWoundArea.Enabled = false;
                }
                else if (sender.Equals(chkWoundAreaPercent) == true && chkWoundAreaPercent.Checked)
                {
                    option.m_WoundAreaType = ResultOption.ConfluenceTypeType.PERCENT;
                    bChange = true;
                }
                else if (sender.Equals(chkWoundAreaUM) == true && chkWoundAreaUM.Checked)
                {
                    option.m_WoundAreaType = ResultOption.ConfluenceTypeType.uM2;
                    bChange = true;
                }
                else if (sender.Equals(chkWoundAreaMM) == true && chkWoundAreaMM.Checked)
                {
                    option.m_WoundAreaType = ResultOption.ConfluenceTypeType.MM2;
                    bChange = true;
                }
                else if (sender.Equals(chkSpeedWoundClosureON) == true && chkSpeedWoundClosureON.Checked == true)
                {
                    option.m_bSpeedofWoundClosure = true;
                    bChange = true;
                    // Turning speed of wound closure on enables the combo box whose selection
                    // cmbSpeedWoundClosure_SelectedIndexChanged maps to a WoundClosureType.
                    cmbSpeedWoundClosure.Enabled = true;
                }
                else if (sender.Equals(chkSpeedWoundClosureOFF) == true && chkSpeedWoundClosureOFF.Checked == true)
                {
                    option.m_bSpeedofWoundClosure = false;
                    bChange = true;
                    cmbSpeedWoundClosure.Enabled = false;
                }
                else if (sender.Equals(chkWoundRelativeDensityON) == true && chkWoundRelativeDensityON.Checked == true)
                {
                    // Relative wound density and wound width have no unit choice, so their ON/OFF
                    // branches only set the flag.
                    option.m_bRelativeWoundDensity = true;
                    bChange = true;
                }
                else if (sender.Equals(chkWoundRelativeDensityOFF) == true && chkWoundRelativeDensityOFF.Checked == true)
                {
                    option.m_bRelativeWoundDensity = false;
                    bChange = true;
                }
                else if (sender.Equals(chkWoundWidthON) == true && chkWoundWidthON.Checked == true)
                {
                    option.m_bWoundWidth = true;
                    bChange = true;
                }
                else if (sender.Equals(chkWoundWidthOFF) == true && chkWoundWidthOFF.Checked == true)
                {
                    option.m_bWoundWidth = false;
                    bChange = true;
                }
            }
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                // The spheroid toggles feed RefreshListResultForSpheroid. The ON/OFF flags decide
                // which cells it fills, and the UM/MM flags choose the unit slot: UM gives slot 0
                // and MM gives slot 1.
                if (sender.Equals(chkDiameterON) == true && chkDiameterON.Checked == true)
                {
                    option.m_bDiameter = true;
                    bChange = true;
                    panDiameter.Enabled = true;
                }
                else if (sender.Equals(chkDiameterOFF) == true && chkDiameterOFF.Checked == true)
                {
                    option.m_bDiameter = false;
                    bChange = true;
                    panDiameter.Enabled = false;
                }
                else if (sender.Equals(chkDiameterUM) == true && chkDiameterUM.Checked == true)
                {
                    option.m_bDiameter_um = true;
                    bChange = true;
                }
                else if (sender.Equals(chkDiameterMM) == true && chkDiameterMM.Checked == true)
                {
                    option.m_bDiameter_um = false;
                    bChange = true;
                }
                else if (sender.Equals(chkPerimeterON) == true && chkPerimeterON.Checked == true)
                {
                    option.m_bPerimeter = true;
                    bChange = true;
                    panPerimeter.Enabled = true;
                }
                else if (sender.Equals(chkPerimeterOFF) == true && chkPerimeterOFF.Checked == true)
                {
                    option.m_bPerimeter = false;
                    bChange = true;
                    panPerimeter.Enabled = false;
                }
                else if (sender.Equals(chkPerimeterUM) == true && chkPerimeterUM.Checked == true)
                {
                    option.m_bPerimeter_um = true;
                    bChange = true;
                }
                else if (sender.Equals(chkPerimeterMM) == true && chkPerimeterMM.Checked == true)
                {
                    option.m_bPerimeter_um = false;
                    bChange = true;
                }
                else if (sender.Equals(chkAreaON) == true && chkAreaON.Checked == true)
                {
                    option.m_bArea = true;
                    bChange = true;
                    panArea.Enabled = true;
                }
                else if (sender.Equals(chkAreaOFF) == true && chkAreaOFF.Checked == true)
                {
                    option.m_bArea = false;
                    bChange = true;
                    panArea.Enabled = false;
                }
                else if (sender.Equals(chkAreaUM) == true && chkAreaUM.Checked == true)
                {
                    option.m_bArea_um = true;
                    bChange = true;
                }
                else if (sender.Equals(chkAreaMM) == true && chkAreaMM.Checked == true)
                {
                    option.m_bArea_um = false;
                    bChange = true;
                }
                else if (sender.Equals(chkVolumnON) == true && chkVolumnON.Checked == true)
                {
                    option.m_bVolumn = true;
                    bChange = true;
                    panVolumn.Enabled = true;
                }
                else if (sender.Equals(chkVolumnOFF) == true && chkVolumnOFF.Checked == true)
                {
                    option.m_bVolumn = false;
                    bChange = true;
                    panVolumn.Enabled = false;
                }
                else if (sender.Equals(chkVolumnUM) == true && chkVolumnUM.Checked == true)
                {
                    option.m_bVolumn_um = true;
                    bChange = true;
                }
                else if (sender.Equals(chkVolumnMM) == true && chkVolumnMM.Checked == true)
                {
                    option.m_bVolumn_um = false;
                    bChange = true;
                }
                else if (sender.Equals(chkIntensityON) == true && chkIntensityON.Checked == true)
                {
                    // Intensity and circularity have no unit panel to enable or disable.
                    option.m_bIntensity = true;
                    bChange = true;
                }
                else if (sender.Equals(chkIntensityOFF) == true && chkIntensityOFF.Checked == true)
                {
                    option.m_bIntensity = false;
                    bChange = true;
                }
                else if (sender.Equals(chkCircularityON) == true && chkCircularityON.Checked == true)
                {
                    option.m_bCircularity = true;
                    bChange = true;
                }
                else if (sender.Equals(chkCircularityOFF) == true && chkCircularityOFF.Checked == true)
                {
                    option.m_bCircularity = false;
                    bChange = true;
                }
            }

            // The columns are rebuilt before the rows are refreshed, so a newly enabled
            // measurement has a column to fill. The channel index is cast to CHANNEL for
            // RefreshListResult.
            if (bChange == true)
            {
                SetupListResultColumn();
                RefreshListResult((CHANNEL)m_nSelectMarkChannel);
            }
        }

        /// <summary>
        /// Maps the selected item of the speed-of-wound-closure combo box to a WoundClosureType for
        /// the selected channel, then rebuilds the result columns and rows.
        /// </summary>
        private void cmbSpeedWoundClosure_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. Returning here avoids writing a type
            // when no choice was made.
            if (cmbSpeedWoundClosure.SelectedIndex < 0)
                return;

            ResultOption option = m_ResultOption[m_nSelectMarkChannel];
            // The combo box items must stay in the same order as these branches: index n is the
            // WoundClosureType member of value n, and any higher index falls through to the last.
            if (cmbSpeedWoundClosure.SelectedIndex == 0)
                option.m_SpeedofWoundClosureType = ResultOption.WoundClosureType.SPEED_CLOSURE_HOUR;
            else if (cmbSpeedWoundClosure.SelectedIndex == 1)
                option.m_SpeedofWoundClosureType = ResultOption.WoundClosureType.SPEED_CLOSURE_HOUR_uM2;
            else if (cmbSpeedWoundClosure.SelectedIndex == 2)
                option.m_SpeedofWoundClosureType = ResultOption.WoundClosureType.SPEED_CLOSURE_HOUR_MM2;
            else if (cmbSpeedWoundClosure.SelectedIndex == 3)
                option.m_SpeedofWoundClosureType = ResultOption.WoundClosureType.SPEED_CLOSURE_MIN;
            else if (cmbSpeedWoundClosure.SelectedIndex == 4)
                option.m_SpeedofWoundClosureType = ResultOption.WoundClosureType.SPEED_CLOSURE_MIN_uM2;
            else
                option.m_SpeedofWoundClosureType = ResultOption.WoundClosureType.SPEED_CLOSURE_MIN_MM2;

            // This handler does not check m_bChangeOptionStatus. When ChangeOptionStatus assigns a
            // different SelectedIndex, WinForms raises SelectedIndexChanged and the list is
            // rebuilt during that sync.
            SetupListResultColumn();
            RefreshListResult((CHANNEL)m_nSelectMarkChannel);
        }

        /// <summary>
        /// Copies the selected channel's ResultOption into the option controls. A control is set
        /// only when it does not already show the stored state. The whole pass runs with
        /// m_bChangeOptionStatus true, so CheckedChanged events raised by these assignments return
        /// at once instead of writing options back and rebuilding the list.
        /// </summary>
        private void ChangeOptionStatus()
        {
            // Must be raised before the first Checked assignment; otherwise
            // chkResultOption_CheckedChanged would act on each intermediate state of the controls.
            m_bChangeOptionStatus = true;
            ResultOption option = m_ResultOption[m_nSelectMarkChannel];
            if (m_analysis == AnalysisType.Scratch)
            {
                //wound healing
                if (option.m_bInitialWoundLine == true && chkInitialWoundLineON.Checked == false)
                    chkInitialWoundLineON.Checked = true;

                // Each stored flag turns on one of its two controls: the ON control when true, the
                // OFF control when false. The Checked == false test skips assignments that would
                // change nothing.
                if (option.m_bInitialWoundLine == false && chkInitialWoundLineOFF.Checked == false)
                    chkInitialWoundLineOFF.Checked = true;

                if (option.m_bInitialWoundAreaMark == true && chkInitialWoundAreaMarkON.Checked == false)
                    chkInitialWoundAreaMarkON.Checked = true;

                if (option.m_bInitialWoundAreaMark == false && chkInitialWoundAreaMarkOFF.Checked == false)
                    chkInitialWoundAreaMarkOFF.Checked = true;

                if (option.m_bWoundAreaMark == true && chkWoundAreaMarkON.Checked == false)
                    chkWoundAreaMarkON.Checked = true;

                if (option.m_bWoundAreaMark == false && chkWoundAreaMarkOFF.Checked == false)
                    chkWoundAreaMarkOFF.Checked = true;

                if (option.m_bWoundConfluenceMark == true && chkWoundConfluenceMarkON.Checked == false)
                    chkWoundConfluenceMarkON.Checked = true;

                if (option.m_bWoundConfluenceMark == false && chkWoundConfluenceMarkOFF.Checked == false)
                    chkWoundConfluenceMarkOFF.Checked = true;

                if (option.m_bCellConfluenceMark == true && chkCellConfluenceMarkON.Checked == false)
                    chkCellConfluenceMarkON.Checked = true;

                if (option.m_bCellConfluenceMark == false && chkCellConfluenceMarkOFF.Checked == false)
                    chkCellConfluenceMarkOFF.Checked = true;

                if (option.m_bCellConfluence == true && chkCellConfluenceON.Checked == false)
                    chkCellConfluenceON.Checked = true;

                if (option.m_bCellConfluence == false && chkCellConfluenceOFF.Checked == false)
                    chkCellConfluenceOFF.Checked = true;

                // Each ConfluenceTypeType value has its own control, and only the control matching
                // the stored type is turned on.
                if (option.m_CellConfluenceType == ResultOption.ConfluenceTypeType.PERCENT && chkCellAreaPercent.Checked == false)
                    chkCellAreaPercent.Checked = true;

                if (option.m_CellConfluenceType == ResultOption.ConfluenceTypeType.uM2 && chkCellAreaUM.Checked == false)
                    chkCellAreaUM.Checked = true;

                if (option.m_CellConfluenceType == ResultOption.ConfluenceTypeType.MM2 && chkCellAreaMM.Checked == false)
                    chkCellAreaMM.Checked = true;

                if (option.m_bWoundConfluence == true && chkWoundConfluenceON.Checked == false)
                    chkWoundConfluenceON.Checked = true;

                if (option.m_bWoundConfluence == false && chkWoundConfluenceOFF.Checked == false)
                    chkWoundConfluenceOFF.Checked = true;

                if (option.m_WoundConfluenceType == ResultOption.ConfluenceTypeType.PERCENT && chkWoundConfluencePercent.Checked == false)
                    chkWoundConfluencePercent.Checked = true;

                if (option.m_WoundConfluenceType == ResultOption.ConfluenceTypeType.uM2 && chkWoundConfluenceUM.Checked == false)
                    chkWoundConfluenceUM.Checked = true;

                if (option.m_WoundConfluenceType == ResultOption.ConfluenceTypeType.MM2 && chkWoundConfluenceMM.Checked == false)
                    chkWoundConfluenceMM.Checked = true;

                if (option.m_bWoundArea == true && chkWoundAreaON.Checked == false)
                    chkWoundAreaON.Checked = true;

                if (option.m_bWoundArea == false && chkWoundAreaOFF.Checked == false)
                    chkWoundAreaOFF.Checked = true;

                if (option.m_WoundAreaType == ResultOption.ConfluenceTypeType.PERCENT && chkWoundAreaPercent.Checked == false)
                    chkWoundAreaPercent.Checked = true;

                if (option.m_WoundAreaType == ResultOption.ConfluenceTypeType.uM2 && chkWoundAreaUM.Checked == false)
                    chkWoundAreaUM.Checked = true;

                if (option.m_WoundAreaType == ResultOption.ConfluenceTypeType.MM2 && chkWoundAreaMM.Checked == false)
                    chkWoundAreaMM.Checked = true;

                if (option.m_bWoundWidth == true && chkWoundWidthON.Checked == false)
                    chkWoundWidthON.Checked = true;

                if (option.m_bWoundWidth == false && chkWoundWidthOFF.Checked == false)
                    chkWoundWidthOFF.Checked = true;

                if (option.m_bRelativeWoundDensity == true && chkWoundRelativeDensityON.Checked == false)
                    chkWoundRelativeDensityON.Checked = true;

                if (option.m_bRelativeWoundDensity == false && chkWoundRelativeDensityOFF.Checked == false)
                    chkWoundRelativeDensityOFF.Checked = true;

                if (option.m_bSpeedofWoundClosure == true && chkSpeedWoundClosureON.Checked == false)
                    chkSpeedWoundClosureON.Checked = true;

                if (option.m_bSpeedofWoundClosure == false && chkSpeedWoundClosureOFF.Checked == false)
                    chkSpeedWoundClosureOFF.Checked = true;

                // The enum value is used directly as the combo index, relying on the item order
                // described in cmbSpeedWoundClosure_SelectedIndexChanged. For example, a stored
                // type whose value is 3 selects the fourth item.
                cmbSpeedWoundClosure.SelectedIndex = (int)option.m_SpeedofWoundClosureType;
            }
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                //spheroid
                if (option.m_bPerimeterMark == true && chkPerimeterLineMarkON.Checked == false)
                    chkPerimeterLineMarkON.Checked = true;

                if (option.m_bPerimeterMark == false && chkPerimeterLineMarkOFF.Checked == false)
                    chkPerimeterLineMarkOFF.Checked = true;

                if (option.m_bAreaMark == true && chkSpheroidAreaMarkON.Checked == false)
                    chkSpheroidAreaMarkON.Checked = true;

                if (option.m_bAreaMark == false && chkSpheroidAreaMarkOFF.Checked == false)
                    chkSpheroidAreaMarkOFF.Checked = true;

                if (option.m_bDiameter == true && chkDiameterON.Checked == false)
                    chkDiameterON.Checked = true;

                if (option.m_bDiameter == false && chkDiameterOFF.Checked == false)
                    chkDiameterOFF.Checked = true;

                if (option.m_bDiameter_um == true && chkDiameterUM.Checked == false)
                    chkDiameterUM.Checked = true;

                if (option.m_bDiameter_um == false && chkDiameterMM.Checked == false)
                    chkDiameterMM.Checked = true;

                // The unit panels are enabled here directly because
                // chkResultOption_CheckedChanged, which otherwise enables them, returns early
                // while the flag is raised.
                panDiameter.Enabled = option.m_bDiameter;

                if (option.m_bPerimeter == true && chkPerimeterON.Checked == false)
                    chkPerimeterON.Checked = true;

                if (option.m_bPerimeter == false && chkPerimeterOFF.Checked == false)
                    chkPerimeterOFF.Checked = true;

                if (option.m_bPerimeter_um == true && chkPerimeterUM.Checked == false)
                    chkPerimeterUM.Checked = true;

                if (option.m_bPerimeter_um == false && chkPerimeterMM.Checked == false)
                    chkPerimeterMM.Checked = true;

                panPerimeter.Enabled = option.m_bPerimeter;

                if (option.m_bArea == true && chkAreaON.Checked == false)
                    chkAreaON.Checked = true;

                if (option.m_bArea == false && chkAreaOFF.Checked == false)
                    chkAreaOFF.Checked = true;

                if (option.m_bArea_um == true && chkAreaUM.Checked == false)
                    chkAreaUM.Checked = true;

                if (option.m_bArea_um == false && chkAreaMM.Checked == false)
                    chkAreaMM.Checked = true;

                panArea.Enabled = option.m_bArea;

                if (option.m_bVolumn == true && chkVolumnON.Checked == false)
                    chkVolumnON.Checked = true;

                if (option.m_bVolumn == false && chkVolumnOFF.Checked == false)
                    chkVolumnOFF.Checked = true;

                if (option.m_bVolumn_um == true && chkVolumnUM.Checked == false)
                    chkVolumnUM.Checked = true;

                if (option.m_bVolumn_um == false && chkVolumnMM.Checked == false)
                    chkVolumnMM.Checked = true;

                panVolumn.Enabled = option.m_bVolumn;

                if (option.m_bIntensity == true && chkIntensityON.Checked == false)
                    chkIntensityON.Checked = true;

                if (option.m_bIntensity == false && chkIntensityOFF.Checked == false)
                    chkIntensityOFF.Checked = true;

                if (option.m_bCircularity == true && chkCircularityON.Checked == false)
                    chkCircularityON.Checked = true;

                if (option.m_bCircularity == false && chkCircularityOFF.Checked == false)
                    chkCircularityOFF.Checked = true;
            }

            // The scale-bar and print-result controls apply to both analysis types, so they are
            // synced outside the type-specific blocks.
            if (option.m_bScaleBar == true && chkScaleBarON.Checked == false)
                chkScaleBarON.Checked = true;

            if (option.m_bScaleBar == false && chkScaleBarOFF.Checked == false)
                chkScaleBarOFF.Checked = true;


            if (option.m_bPrintResult == true && chkPrintResultON.Checked == false)
                chkPrintResultON.Checked = true;

            if (option.m_bPrintResult == false && chkPrintResultOFF.Checked == false)
                chkPrintResultOFF.Checked = true;

            // The print-details panel for the current analysis type follows m_bPrintResult.
            // Enabled is assigned only when it differs from that flag.
            if (m_analysis == AnalysisType.Scratch)
            {
                if (option.m_bPrintResult == true && panPrintWoundHealingResult.Enabled == false)
                    panPrintWoundHealingResult.Enabled = true;

                if (option.m_bPrintResult == false && panPrintWoundHealingResult.Enabled == true)
                    panPrintWoundHealingResult.Enabled = false;
            }
            else if (m_analysis == AnalysisType.Single_Spheroid)
            {
                if (option.m_bPrintResult == true && panPrintSpheroidResult.Enabled == false)
                    panPrintSpheroidResult.Enabled = true;

                if (option.m_bPrintResult == false && panPrintSpheroidResult.Enabled == true)
                    panPrintSpheroidResult.Enabled = false;
            }

            // Lowered last, so user clicks after the sync are handled again.
            m_bChangeOptionStatus = false;
        }

        /// <summary>
        /// Saves the current preview as a JPEG file chosen by the user, optionally with the result
        /// graph appended below it. The zoom level decides the image source: either the raw preview
        /// bytes with marks drawn on them, or the preview's own rendered image. The selected
        /// channel's print-result option decides whether the graph strip is added.
        /// </summary>
        private void btnNewImage_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            using (SaveFileDialog of = new SaveFileDialog())
            {
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes, so browsing in the dialog does not change Environment.CurrentDirectory.
                of.InitialDirectory = System.Environment.CurrentDirectory;
                of.DefaultExt = "jpg";
                of.Filter = "Jpeg (*.jpg)|*.jpg";
                of.FilterIndex = 0;
                of.RestoreDirectory = true;

                if (of.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Bitmap newBitmap = null;
                    // At zoom level 1 the image is rebuilt from the m_PreviewImage bytes at
                    // m_PreImageSize as a 24bpp RGB bitmap, and the selected channel's marks are
                    // drawn on it. At other zoom levels GetPreviewImage supplies the bitmap
                    // instead.
                    if (m_Preview.m_PreviewInfo.ZoomLevel == 1)
                    {
                        BitmapHandler.Handler.BytesToBitmapFor24bppRgb(m_Preview.m_PreviewImage, m_Preview.m_PreImageSize, out newBitmap, false);
                        if (newBitmap != null)
                            DrawMarkImage(ref newBitmap, m_Preview.m_PreImageSize, m_nSelectMarkChannel);
                    }
                    else
                        m_Preview.GetPreviewImage(out newBitmap, false);

                    // If neither source yields a bitmap, the export ends without writing a file.
                    if (newBitmap != null)
                    {
                        ResultOption option = m_ResultOption[m_nSelectMarkChannel];
                        // When printing results is off, the preview bitmap is saved unchanged in
                        // the else branch.
                        if (option.m_bPrintResult == true)
                        {
                            Size imageSize = newBitmap.Size;

                            Rectangle src = Rectangle.Empty;
                            int wellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
                            int moveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();
                            string strWell = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();
                            // DisplayResultImage returns the graph bitmap and, through src, the
                            // region of it to copy. That region's aspect ratio shapes the strip
                            // below the image.
                            Bitmap bmpGraph = DisplayResultImage(m_analysis, strWell, moveIndex, m_nSelectMarkChannel, m_nImageSelectedIndex, out src, m_nSelectMarkChannel);
                            // If no graph bitmap is returned, no file is written, even though a
                            // file name was chosen.
                            if (bmpGraph != null)
                            {
                                Rectangle dstResult = src;

                                // The graph strip starts directly under the image at y = image
                                // height and is first set to 160 pixels tall. Its width is scaled
                                // to keep the src aspect ratio: for a 400×200 src, width = 400 ×
                                // 160 / 200 = 320.
                                Rectangle dstGraph = new Rectangle(0, imageSize.Height, 0, 160);
                                dstGraph.Width = (int)(dstResult.Width * ((double)dstGraph.Height / (double)dstResult.Height));
                                // A strip wider than the image is narrowed to the image width, and
                                // its height is recomputed from the same ratio. With the 400×200
                                // src and a 300-pixel-wide image, height = 200 × 300 / 400 = 150.
                                if (dstGraph.Width > imageSize.Width)
                                {
                                    dstGraph.Width = imageSize.Width;
                                    dstGraph.Height = (int)(dstResult.Height * ((double)dstGraph.Width / (double)dstResult.Width));
                                }

                                // The saved bitmap is as wide as the preview and tall enough for
                                // the preview plus the strip. Where the strip is narrower than the
                                // image, the area to its right keeps the new bitmap's initial
                                // pixels.
                                using (Bitmap SaveBitmap = new Bitmap(imageSize.Width, imageSize.Height + dstGraph.Height))
                                {
                                    using (Graphics graphics = Graphics.FromImage(SaveBitmap))
                                    {
                                        graphics.DrawImage(newBitmap, 0, 0);
                                        // Copies only the src region of the graph, scaled into
                                        // dstGraph.
                                        graphics.DrawImage(bmpGraph, dstGraph, src, GraphicsUnit.Pixel);
                                    }
                                    // The Graphics object has been disposed by this point, so all
                                    // drawing on SaveBitmap is finished before it is encoded and
                                    // written.
                                    BitmapHandler.Handler.VaryQualityLevel(SaveBitmap, Information.IMAGEFORMAT.JPEG, of.FileName);
                                }
                                // The graph bitmap is disposed here; newBitmap is disposed after
                                // both save paths.
                                bmpGraph.Dispose();
                                bmpGraph = null;
                            }
                        }
                        else
                        {
                            BitmapHandler.Handler.VaryQualityLevel(newBitmap, Information.IMAGEFORMAT.JPEG, of.FileName);
                        }

                        newBitmap.Dispose();
                        newBitmap = null;
                    }
                }
            }
        }
    }
}

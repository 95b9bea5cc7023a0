/*
 * Builds tab-separated text of the plate graph's per-well time series for spreadsheet export, and
 * handles the chart's grid, colour, printing, zoom, axis-title and value-type controls. Both
 * export methods write a project header, then a row of well names, then one row per time point.
 * They share form state: m_nSelectGraphChannel, m_ValueType, m_bMedian, m_ErrorType, m_analysis
 * and the chart area named CHART_AREA. Rows are limited to the X range currently visible on
 * WellChart, and each value is scaled by Unit.GetFactor and formatted by Unit.GetStringFormat, so
 * the text matches what the chart shows. Value-type handlers rebuild and re-map the value-type
 * combo, because for Single_Spheroid on channel 0 the intensity entry is removed from the list.
 */
namespace MapEditor
{
	using STATLibrary.Control; using Control = STATLibrary.Control;
	using Information;
	using static MapEditor.PlateMap;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Text;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;

	public partial class FormPlateGraph : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns the mean or median series of every used well as tab-separated text, one line per
		/// time point, with empty trailing cells at the end of each row.
		/// </summary>
		private string SetupWellDragExcelData(GraphValues graphValues, string projectName, string exportName = null)
		{
			StringBuilder sb = new StringBuilder();

      // A non-null exportName replaces the project's stored name in the header line.
      if (exportName != null)
        sb.AppendLine("Project name:\t" + exportName);
      else
			  sb.AppendLine("Project name:\t" + graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectName);

			// Only X4, X10 and X20 produce an objective-lens line; any other magnification leaves
			// the line out, and the header has one row fewer.
			if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X4)
			{
				sb.AppendLine("Objective lens:\tx4");
			}
			else if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X10)
			{
				sb.AppendLine("Objective lens:\tx10");
			}
			else if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X20)
			{
        sb.AppendLine("Objective lens:\tx20");
      }


      sb.AppendLine("TotalTime:\t" + SoftwareInfo.TimeToString(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_ElapseTime));
			sb.AppendLine("Interval:\t" + SoftwareInfo.TimeToString(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval));
			sb.AppendLine("Cycle:\t" + graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle.ToString());
			sb.AppendLine("Manual Focus:\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bManualFocus ? "ON" : "OFF"));
			sb.AppendLine("Auto Focus:\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAutoFocus ? "ON" : "OFF"));
			sb.AppendLine("AF - All Cycle:\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAllCycleFocus ? "ON" : "OFF"));
			sb.AppendLine("AF - All Channel:\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelFocus ? "ON" : "OFF"));
			sb.AppendLine("AF - All Position:\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAllPositionAF ? "ON" : "OFF"));
			sb.AppendLine("");

			// Channel index 0 to 3 maps to Bright, GFP, RFP and DAPI; any other index writes no
			// channel line.
			if (m_nSelectGraphChannel == 0) sb.AppendLine(string.Format("Channel:\tBright"));
			else if (m_nSelectGraphChannel == 1) sb.AppendLine(string.Format("Channel:\tGFP"));
			else if (m_nSelectGraphChannel == 2) sb.AppendLine(string.Format("Channel:\tRFP"));
			else if (m_nSelectGraphChannel == 3) sb.AppendLine(string.Format("Channel:\tDAPI"));
			sb.AppendLine("");
			// m_bMedian picks both the label written here and the series read further down, so the
			// header always names the data that follows.
			if(m_bMedian) sb.AppendLine(string.Format("Data Type:\t{0}", "Median"));
			else sb.AppendLine(string.Format("Data Type:\t{0}", "Mean"));
			sb.AppendLine(string.Format("View Type:\t{0}", graphValues.m_Unit.GetViewTypeStrings()[m_ValueType]));
			sb.AppendLine(string.Format("Unit Type:\t{0}", graphValues.m_Unit.GetYaxisString(m_ValueType)));
			sb.AppendLine("");

			// If m_CreateTime cannot be parsed, TryParse leaves date at DateTime.MinValue, and the
			// timestamps then count from year 1.
			DateTime date;
			date = default(DateTime);
			DateTime.TryParse(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_CreateTime, out date);

			sb.Append("Date Time");
			sb.Append("\t");
      sb.Append("Elapsed Time");
      sb.Append("\t");

			// The header loop applies the same bUsed, value-type and channel filters as the row
			// loop below, so each name heads the column its values fall in.
			foreach (KeyValuePair<string, AnalysisValues> values in graphValues.m_AnalysisValues)
			{
				string key = values.Key;
				AnalysisValues value = values.Value;

				if (!value.bUsed) continue;
				if (!value.Values.ContainsKey(m_ValueType)) continue;
				WellValues wellValues = value.Values[m_ValueType];
				WellValue wellValue = wellValues.WellValue;
				if (wellValue.Count[m_nSelectGraphChannel].Count == 0)
				{
					continue;
				}
				string name = key;
				if (value.Legend != null) name = value.Legend;
				// Legends may hold line breaks for the chart; these are stripped so one name
				// cannot split the header row across spreadsheet lines.
				name = name.Replace("\r\n", "");
				if (wellValue.Count[m_nSelectGraphChannel][GraphValue.m_Unit.m_YAxisType].Count > 0)
				{
					sb.Append(name);
					sb.Append("\t");
				}
			}
			sb.AppendLine("");

			// gv.Count for the selected channel gives the number of time points. nFactors converts
			// stored values into the unit chosen for the Y axis, and format is the matching number
			// format with the export flag set to true.
			GraphValue gv = graphValues.m_GraphValue[m_ValueType];
			double nFactors = Unit.GetFactor(m_analysis, graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, m_ValueType, graphValues.m_Unit.m_YAxisType, graphValues.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
			string format = Unit.GetStringFormat(m_analysis, m_ValueType, graphValues.m_Unit.m_YAxisType, true);
			
			// Chart points are numbered from 1, so time index x is plotted at x + 1. With
			// AxisX.Minimum 3 and Maximum 5, indices 0 and 1 are skipped, 2 to 4 are written, and
			// the loop ends at 5.
			for (int x = 0; x < gv.Count[m_nSelectGraphChannel]; x++)
			{
				// Points left of the visible range are skipped; the first point right of it ends
				// the loop, since x only grows.
				if (WellChart.ChartAreas[CHART_AREA].AxisX.Minimum > x + 1) continue;
				if (WellChart.ChartAreas[CHART_AREA].AxisX.Maximum < x + 1) break;

				// Each timestamp is the creation time plus Interval * x seconds. Escaping the
				// slashes keeps a literal "/" whatever the culture's date separator is.
				sb.Append(date.AddSeconds(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * x).ToString(@"MM\/dd\/yyyy HH:mm"));
				sb.Append("\t");
        // The elapsed-time column uses the same Interval * x product, formatted as a duration and
        // not as a date.
        sb.Append(SoftwareInfo.TimeToString(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * x));
        sb.Append("\t");

				foreach (KeyValuePair<string, AnalysisValues> values in graphValues.m_AnalysisValues)
				{
					string key = values.Key;
					AnalysisValues value = values.Value;

					if (!value.bUsed) continue;
					if (!value.Values.ContainsKey(m_ValueType)) continue;
					WellValues wellValues = value.Values[m_ValueType];

					WellValue wellValue = wellValues.WellValue;
					if (wellValue.Count[m_nSelectGraphChannel].Count == 0)
					{
						continue;
					}
					// A cell is written only when the well has a value at time x for the current
					// Y-axis type.
					if (wellValue.Count[m_nSelectGraphChannel][GraphValue.m_Unit.m_YAxisType].ContainsKey(x))
					{
						double data = 0;
						if (m_bMedian) data = wellValue.Median[m_nSelectGraphChannel][graphValues.m_Unit.m_YAxisType][x];
						else data = wellValue.Mean[m_nSelectGraphChannel][graphValues.m_Unit.m_YAxisType][x];
						// The stored value is multiplied by the unit factor before formatting. For
						// example, a stored value of 2.5 with a factor of 1000 is written as 2500
						// in the chosen format.
						data *= nFactors;
						sb.Append(data.ToString(format));
						sb.Append("\t");
					}
				}
				sb.AppendLine("");
			}
			return sb.ToString();
		}
		/// <summary>
		/// Same layout as SetupWellDragExcelData, but exports error values. It adds a mode line and
		/// an error-type line to the header. With MINMAX, bMin chooses whether the Min or the Max
		/// series is written.
		/// </summary>
		private string SetupWellDragExcelErrorData(GraphValues graphValues, string projectName, bool bMin = true)
		{
			StringBuilder sb = new StringBuilder();
			// The leading blank line comes before the header, so the returned text starts with an
			// empty row.
			sb.AppendLine("");
			sb.AppendLine("Project name:\t" + graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectName);
			if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X4)
			{
				sb.AppendLine("Objective lens:\tx4");
			}
			else if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X10)
			{
				sb.AppendLine("Objective lens:\tx10");
			}
			else if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X20)
			{
        sb.AppendLine("Objective lens:\tx20");
      }

      sb.AppendLine("TotalTime:\t" + SoftwareInfo.TimeToString(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_ElapseTime));
			sb.AppendLine("Interval:\t" + SoftwareInfo.TimeToString(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval));
			sb.AppendLine("Cycle:\t" + graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle.ToString());
			sb.AppendLine("Manual Focus:\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bManualFocus ? "ON" : "OFF"));
			sb.AppendLine("Auto Focus:\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAutoFocus ? "ON" : "OFF"));
			sb.AppendLine("AF - All Cycle:\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAllCycleFocus ? "ON" : "OFF"));
			sb.AppendLine("AF - All Channel:\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bChannelFocus ? "ON" : "OFF"));
			sb.AppendLine("AF - All Position:\t" + (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bAllPositionAF ? "ON" : "OFF"));
			sb.AppendLine("");

			sb.Append("Mode:\t");
			 // Modes are tested in a fixed order. Scan mode or the scan flag wins over confluence;
			 // confluence splits into wound healing or growth curve; then real movie, then
			 // Z-stack, else normal.
			 if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_ProjectMode == PROJECTMODE.SCAN || graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
			{
				sb.AppendLine("Stitching Mode");
			}
			else if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bConfluence)
			{
				if(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bWoundHeling) sb.AppendLine("Wound Healing Mode");
				else sb.AppendLine("Growth Curve Mode");
			}
			else if(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bRealAVIRecord)
			{
				sb.AppendLine("Real Movie Mode");
			}
			else if (graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_bZStack)
			{
				sb.AppendLine("Z-Stack Mode");
			}
			else
			{
				sb.AppendLine("Normal Mode");
			}

			// The error-type label follows m_ErrorType; a type outside these three writes no
			// label.
			if(m_ErrorType == PlateCellGroup.ERRORBARSTYPE.STANDARD) sb.AppendLine(string.Format("Error Type:\t{0}", "Standard Error"));
			else if(m_ErrorType == PlateCellGroup.ERRORBARSTYPE.DEVIATION) sb.AppendLine(string.Format("Error Type:\t{0}", "Standard Deviation"));
			else if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.MINMAX)
			{
				if (bMin) sb.AppendLine(string.Format("Error Type:\t{0}", "Min"));
				else sb.AppendLine(string.Format("Error Type:\t{0}", "Max"));
			}
			sb.AppendLine(string.Format("Unit Type:\t{0}", graphValues.m_Unit.GetYaxisString(m_ValueType)));
			sb.AppendLine("");

			DateTime date;
			date = default(DateTime);
			DateTime.TryParse(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_CreateTime, out date);

			sb.Append("Date Time");
			sb.Append("\t");
      sb.Append("Elapsed Time");
      sb.Append("\t");

			foreach (KeyValuePair<string, AnalysisValues> values in graphValues.m_AnalysisValues)
			{
				string key = values.Key;
				AnalysisValues value = values.Value;
				if(!value.bUsed) continue;
				if (!value.Values.ContainsKey(m_ValueType)) continue;

				WellValues wellValues = value.Values[m_ValueType];

				WellValue wellValue = wellValues.WellValue;
				if (wellValue.Count[m_nSelectGraphChannel].Count == 0)
				{
					continue;
				}
				if (wellValue.Count[m_nSelectGraphChannel][GraphValue.m_Unit.m_YAxisType].Count > 0)
				{
					string name = key;
					if (value.Legend != null) name = value.Legend;
					name = name.Replace("\r\n", "");
					sb.Append(name);
					sb.Append("\t");
				}
			}
			sb.AppendLine("");

			GraphValue gv = graphValues.m_GraphValue[m_ValueType];
			double nFactors = Unit.GetFactor(m_analysis, graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution, graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution, m_ValueType, graphValues.m_Unit.m_YAxisType, graphValues.m_DrawComponentInfo.m_VesselInfo.UpRadiusX);
			string format = Unit.GetStringFormat(m_analysis, m_ValueType, graphValues.m_Unit.m_YAxisType, true);
			for (int x = 0; x < gv.Count[m_nSelectGraphChannel]; x++)
			{
				if (WellChart.ChartAreas[CHART_AREA].AxisX.Minimum > x + 1) continue;
				if (WellChart.ChartAreas[CHART_AREA].AxisX.Maximum < x + 1) break;

				sb.Append(date.AddSeconds(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * x).ToString(@"MM\/dd\/yyyy HH:mm"));
				sb.Append("\t");
        sb.Append(SoftwareInfo.TimeToString(graphValues.m_DrawComponentInfo.projectManager.ProjectInfo.m_Interval * x));
        sb.Append("\t");

				foreach (KeyValuePair<string, AnalysisValues> values in graphValues.m_AnalysisValues)
				{
					string key = values.Key;
					AnalysisValues value = values.Value;
				
					if (!value.bUsed) continue;
					if (!value.Values.ContainsKey(m_ValueType)) continue;
					WellValues wellValues = value.Values[m_ValueType];

					WellValue wellValue = wellValues.WellValue;
					if (wellValue.Count[m_nSelectGraphChannel].Count == 0)
					{
						continue;
					}
					// If m_ErrorType matches none of the three branches below, data keeps its
					// value of 0, and a zero is written for that well.
					if (wellValue.Count[m_nSelectGraphChannel][graphValues.m_Unit.m_YAxisType].ContainsKey(x))
					{
						double data = 0;
						if(m_ErrorType == PlateCellGroup.ERRORBARSTYPE.STANDARD) data = wellValue.StErr[m_nSelectGraphChannel][graphValues.m_Unit.m_YAxisType][x];
						else if(m_ErrorType == PlateCellGroup.ERRORBARSTYPE.DEVIATION) data = wellValue.StDev[m_nSelectGraphChannel][graphValues.m_Unit.m_YAxisType][x];
						else if (m_ErrorType == PlateCellGroup.ERRORBARSTYPE.MINMAX)
						{
							if (bMin) data = wellValue.Min[m_nSelectGraphChannel][graphValues.m_Unit.m_YAxisType][x];
							else data = wellValue.Max[m_nSelectGraphChannel][graphValues.m_Unit.m_YAxisType][x];
						}
						// Error values get the same unit factor as the means, so they stay in the
						// same unit as the exported series.
						data *= nFactors;
						sb.Append(data.ToString(format));
						sb.Append("\t");
					}
				}
				sb.AppendLine("");
			}
			return sb.ToString();
		}

		/// <summary>
		/// CheckedChanged fires for the button being cleared as well as the one being set. Testing
		/// Checked makes only the newly checked button act.
		/// </summary>
		private void chkXAxisGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			ChartArea ca = WellChart.ChartAreas[CHART_AREA];
			if (sender.Equals(chkXAxisGridOn) && chkXAxisGridOn.Checked) ca.AxisX.MajorGrid.Enabled = true;
			else if (sender.Equals(chkXAxisGridOff) && chkXAxisGridOff.Checked) ca.AxisX.MajorGrid.Enabled = false;
			else if (sender.Equals(chkYAxisGridOn) && chkYAxisGridOn.Checked)
			{
				// The Y grid setting is applied to both AxisY and AxisY2 so the primary and
				// secondary grids stay alike.
				ca.AxisY.MajorGrid.Enabled = true;
				ca.AxisY2.MajorGrid.Enabled = true;
			}
			else if (sender.Equals(chkYAxisGridOff) && chkYAxisGridOff.Checked)
			{
				ca.AxisY.MajorGrid.Enabled = false;
				ca.AxisY2.MajorGrid.Enabled = false;
			}
		}

		/// <summary>
		/// One colour dialog serves both grid buttons, and sender decides which axis gets the
		/// colour. Cancelling the dialog leaves every colour unchanged.
		/// </summary>
		private void chkAxisGridColor_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ChartArea ca = WellChart.ChartAreas[CHART_AREA];
			colordialog.AllowFullOpen = true;
			colordialog.AnyColor = true;
			colordialog.FullOpen = true;
			if (colordialog.ShowDialog(this) == DialogResult.OK)
			{
				if (sender.Equals(chkXAxisGridColor))
				{
					ca.AxisX.MajorGrid.LineColor = colordialog.Color;
					// The swatch control gets the colour as both BackColor and ForeColor, so it
					// shows as one solid block.
					XaxisColor.BackColor = colordialog.Color;
					XaxisColor.ForeColor = colordialog.Color;
				}
				else if (sender.Equals(chkYAxisGridColor))
				{
					ca.AxisY.MajorGrid.LineColor = colordialog.Color;
					// Both Y axes take the same grid colour, as with the grid on/off setting.
					ca.AxisY2.MajorGrid.LineColor = colordialog.Color;
					YaxisColor.BackColor = colordialog.Color;
					YaxisColor.ForeColor = colordialog.Color;
				}
			}
		}

		private void btnPrintGraph_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Passing true shows the print dialog before the chart is printed.
			WellChart.Printing.Print(true);
		}

		private void btnPrintPreview_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			WellChart.Printing.PrintPreview();
		}

		private void btnPrintSetup_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			WellChart.Printing.PageSetup();
		}

		/// <summary>
		/// Sets the plot-area background, not the whole chart control, and mirrors the colour on
		/// the ChartColor swatch.
		/// </summary>
		private void btnChartColor_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ChartArea ca = WellChart.ChartAreas[CHART_AREA];
			colordialog.AllowFullOpen = true;
			colordialog.AnyColor = true;
			colordialog.FullOpen = true;
			if (colordialog.ShowDialog(this) == DialogResult.OK)
			{
				ca.BackColor = colordialog.Color;
				ChartColor.BackColor = colordialog.Color;
				ChartColor.ForeColor = colordialog.Color;
			}
		}

		/// <summary>
		/// Reads the width from the text box that belongs to the clicked button. Non-numeric text,
		/// zero or a negative value is ignored and the chart is not redrawn.
		/// </summary>
		private void btnLineWidth_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int nValue = 0;
			if (sender.Equals(btnErrorBarWidth))
			{
				if (int.TryParse(txtErrorBarWidth.Text, out nValue))
				{
					if (nValue > 0)
					{
						m_ErrorBorderWidth = nValue;
						// UpdateWellChart redraws the chart so the new error-bar width takes
						// effect.
						UpdateWellChart();
					}
				}
			}
			else
                if (sender.Equals(btnBarWidth))
                {
                    if (int.TryParse(txtBarWidth.Text, out nValue))
                    {
                        if (nValue > 0)
                        {

                            m_BorderWidth = nValue;
                            // Redraws the chart so the new bar border width takes effect.
                            UpdateWellChart();
                        }
                    }
                }
		}

		/// <summary>
		/// Both branches call the same method; it reads the checkbox states to choose the format.
		/// The Checked tests only stop the handler from acting on the button that was just cleared.
		/// </summary>
		private void chkYAxisExponent_CheckedChanged(object sender, System.EventArgs e)
		{
			ChartArea ca = WellChart.ChartAreas[CHART_AREA];
			if (sender.Equals(chkYAxisExponentOn) && chkYAxisExponentOn.Checked)
			{
				SetupAxisYLabelStyleFormat();
			}
			else if (sender.Equals(chkYAxisExponentOff) && chkYAxisExponentOff.Checked)
			{
				SetupAxisYLabelStyleFormat();
			}
		}
		/// <summary>
		/// "E2" gives scientific notation with two decimals. Otherwise the unit's display format is
		/// used, with the export flag set to false, unlike the export methods.
		/// </summary>
		private void SetupAxisYLabelStyleFormat()
		{
			ChartArea ca = WellChart.ChartAreas[CHART_AREA];
			if (chkYAxisExponentOn.Checked)
			{
				ca.AxisY.LabelStyle.Format = "E2";
				ca.AxisY2.LabelStyle.Format = "E2";
			}
			else if (chkYAxisExponentOff.Checked)
			{
				// Both Y axes get the same format so the secondary axis labels match the primary
				// ones.
				ca.AxisY.LabelStyle.Format = Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, false);
				ca.AxisY2.LabelStyle.Format = Unit.GetStringFormat(m_analysis, m_ValueType, GraphValue.m_Unit.m_YAxisType, false);
			}
		}

		/// <summary>
		/// ZoomReset(0) undoes every stored zoom step on an axis, not just the last one.
		/// SetXInterval then runs because the X range is back to its full width.
		/// </summary>
		private void btnResetZoomLevel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ChartArea ca = WellChart.ChartAreas[CHART_AREA];
			if (ca.AxisX.ScaleView.IsZoomed) ca.AxisX.ScaleView.ZoomReset(0);
			if (ca.AxisY.ScaleView.IsZoomed) ca.AxisY.ScaleView.ZoomReset(0);
			if (ca.AxisY2.ScaleView.IsZoomed) ca.AxisY2.ScaleView.ZoomReset(0);
			SetXInterval();
		}

		private void btnDefaultTitleAxis_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ChartArea ca = WellChart.ChartAreas[CHART_AREA];
			if (sender.Equals(btnDefaultTitleXaxis))
			{
				// The custom title is deleted first so that GetXaxisString returns the default
				// title, which is then shown on the axis.
				GraphValue.m_Unit.DeleteCustomXaxis();
				ca.AxisX.Title = GraphValue.m_Unit.GetXaxisString();
			}
			else if (sender.Equals(btnDefaultTitleYaxis))
			{
				// The Y title default depends on the current value type, so m_ValueType is passed
				// to both calls.
				GraphValue.m_Unit.DeleteCustomYaxis(m_ValueType);
				ca.AxisY.Title = GraphValue.m_Unit.GetYaxisTitleString(m_ValueType);
			}
		}

		private void chkIntensity_CheckedChanged(object sender, System.EventArgs e)
		{
			ChartArea ca = WellChart.ChartAreas[CHART_AREA];
		}

		#region ChangeValueTypeItemByChannel
		/// <summary>
		/// Rebuilds the value-type list from the unit's view types. For Single_Spheroid on channel
		/// 0 the INTENSITY entry is removed, so every item after it sits one index lower than its
		/// value type.
		/// </summary>
		private void ChangeValueTypeItemByChannel()
		{
			cmbValueType.Items.Clear();
			cmbValueType.Items.AddRange(GraphValue.m_Unit.GetViewTypeStrings());
			if (this.m_analysis == AnalysisType.Single_Spheroid)
			{
				if (this.m_nSelectGraphChannel == 0)
				{
					cmbValueType.Items.RemoveAt(PlateMap.INTENSITY);
					if (this.m_ValueType != -1)
					{
						// If intensity was the active type, it is no longer in the list, so the
						// first item is selected instead.
						if (this.m_ValueType == PlateMap.INTENSITY)
						{
							cmbValueType.SelectedIndex = 0;
						}
					}
				}
			}
		}
		#endregion ChangeValueTypeItemByChannel

		/// <summary>
		/// Turns the combo index back into a value type, then refreshes the Y-axis format, title
		/// text and unit list before redrawing. With the INTENSITY entry removed, an index of
		/// INTENSITY or higher is raised by one. For example, the index equal to INTENSITY becomes
		/// value type INTENSITY + 1.
		/// </summary>
		private void btnSetValueType_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Nothing is changed when no item is selected.
			if (cmbValueType.SelectedIndex < 0) return;

			m_ValueType = cmbValueType.SelectedIndex;
			if (m_analysis == AnalysisType.Single_Spheroid)
			{
				if (m_nSelectGraphChannel == 0 && m_ValueType >= PlateMap.INTENSITY)
				{
					m_ValueType++;
				}
			}
			ChartArea ca = WellChart.ChartAreas[CHART_AREA];
			// Runs after m_ValueType is set, because the non-exponent format depends on the value
			// type.
			SetupAxisYLabelStyleFormat();
			GraphValue.m_Unit.GetYaxisTitleString(cmbValueType.SelectedIndex);
			txtTitleYaxis.Text = ca.AxisY.Title;
			// The Y unit choices depend on the new value type, so the list is rebuilt. The first
			// unit is selected and applied before UpdateWellChart draws with it.
			string[] items = GraphValue.m_Unit.GetYaxisStrings(m_ValueType);
			cmbYaxisType.Items.Clear();
			cmbYaxisType.Items.AddRange(items);
			cmbYaxisType.SelectedIndex = 0;
			GraphValue.m_Unit.SetUnit(cmbYaxisType.SelectedIndex);
			UpdateWellChart();

			if (m_analysis == AnalysisType.Single_Spheroid)
			{
				// For Single_Spheroid, intensity and circularity lock the Y unit and interval
				// controls, and any other type unlocks them.
				if (m_ValueType == PlateMap.INTENSITY || m_ValueType == PlateMap.CIRCULARITY)
				{
					cmbYaxisType.Enabled = false;
					btnYaxisType.Enabled = false;
					txtSetIntervalYaxis.Enabled = false;
					btnSetIntervalYaxis.SetImageEnable(false);
					btnDefaultIntervalYaxis.SetImageEnable(false);
				}
				else
				{
					cmbYaxisType.Enabled = true;
					btnYaxisType.Enabled = true;
					txtSetIntervalYaxis.Enabled = true;
					btnSetIntervalYaxis.SetImageEnable(true);
					btnDefaultIntervalYaxis.SetImageEnable(false);
				}
			}
		}
    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the components container is disposed, and only when disposing is true. base.Dispose
      // runs in both cases.
      if (disposing)
      {
        if ( components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }
    #endregion Dispose
  }

}

/*
 * Runs a spheroid analysis for every time cycle of a project, reading the per-channel images of
 * each selected plate point and combining per-tile measurements into one result object per point.
 * Results are keyed by well string plus the five-digit move index. Entries start freshly
 * initialised, and previously saved entries that hold data replace them. In scan mode each point's
 * image is split into a grid of equal tiles, optionally limited to a crop area taken from the
 * preview. Each tile goes through SpheroidAnalysisProcess, and the metric values it leaves in
 * m_FindMaxima are averaged per point. After the run the user may save, the view returns to image
 * mode and the well status map is rebuilt.
 */
using Algorithm.Count;
using STATLibrary.Control;
using Information;
using MapEditor;
using STATLibrary.Message;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace STATLibrary.Common
{
	public partial class FormConfluence : Form
	{
		#region THREAD
		/// <summary>
		/// Expects objects to be an object array whose first element is a bool[4] of enabled
		/// channels, indexed as BRIGHT, GFP, RFP, DAPI.
		/// </summary>
		private void AnalysisDataProcessSpheroid(object objects)
		{
			var analysisData = new Dictionary<string, ClassFindMaxima.ClassSpheroidResult2>();
			foreach (var p in m_ExportPointInfo)
			{
				ClassFindMaxima.ClassSpheroidResult2 data = new ClassFindMaxima.ClassSpheroidResult2();
				String folname = p.WellString + p.MoveIndex.ToString("00000");
				data.WellIndex = p.WellIndex;
				data.PointIndex = p.MoveIndex;
				data.InitValues();

				analysisData.Add(folname, data);
			}

			var objArray = (object[])objects;
			bool[] chs = (bool[])objArray[0];
			Size imageSize = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution;

			// Saved results are used only where their m_DataValues is non-null. Other points keep
			// the empty entry built above, so new cycles are added to earlier results.
			Dictionary<string, ClassFindMaxima.ClassSpheroidResult2> dicAnalysisSpheroid = LoadAnalysisSpheroid();
			if (dicAnalysisSpheroid != null)
			{
				foreach (var p in m_ExportPointInfo)
				{
					String folname = p.WellString + p.MoveIndex.ToString("00000");
					if (dicAnalysisSpheroid.ContainsKey(folname) == true)
					{
						if (dicAnalysisSpheroid[folname].m_DataValues == null) continue;
						analysisData[folname] = dicAnalysisSpheroid[folname];
					}
				}

			}



			Size size = imageSize;
			Rectangle rectCrop = new Rectangle(0, 0, size.Width, size.Height);
			int columns = size.Width, height = size.Height;

			// Finds a tile size that fits m_nScanX by m_nScanY tiles into the image. Example:
			// 1000x800 with a 2x2 grid first gives columns 2000 and height 1600. Since 2000 is not
			// above 2000, height = 800/2 = 400 and columns = 1000*400/800 = 500. Both leftovers
			// are 0, so the last branch keeps 500x400, which are already multiples of 4.
			if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
			{
				columns = (size.Height * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY) * size.Width / size.Height;
				height = (size.Width * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * size.Height) / size.Width;

				if (size.Width * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX > columns)
				{
					columns = size.Width / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
					height = (size.Height * columns) / size.Width;
				}
				else
				{
					height = size.Height / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
					columns = (size.Width * height) / size.Height;
				}

				int w = size.Width - m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX * columns;
				int h = size.Height - m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY * height;
				if (w > h && columns > height)
				{
					columns = (size.Width - w) / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
					height = (size.Height * columns) / size.Width;
				}
				else
				{
					height = (size.Height - h) / m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
					columns = (size.Width * height) / size.Height;
				}

				// Tile width and height are rounded down to a multiple of 4, e.g. 502 becomes 500.
				if (columns % 4 != 0) columns -= columns % 4;
				if (height % 4 != 0) height -= height % 4;
			}

			// Centres the tile grid in the image by splitting any leftover pixels evenly. It is
			// clamped to 0 when the grid is wider than the image, as it is outside scan mode if
			// either scan count is above 1.
			int offsetColumns = (size.Width - columns * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX) / 2;
			int offsetHeight = (size.Height - height * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY) / 2;
			if (offsetColumns < 0) offsetColumns = 0;
			if (offsetHeight < 0) offsetHeight = 0;



			// Converts preview coordinates to full-resolution image coordinates, used to scale the
			// crop rectangle drawn on the preview.
			float previewRatioX = (float)m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width / (float)m_Preview.m_ViewSize.Width;
			float previewRatioY = (float)m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height / (float)m_Preview.m_ViewSize.Height;

			// Scale from one tile to the confluence image resolution, applied to crop offsets and
			// sizes inside each tile.
			float resolutionWidth = (float)m_ConfluenceInfo.m_ImageResolution.Width / (float)columns;
			float resolutionHeight = (float)m_ConfluenceInfo.m_ImageResolution.Height / (float)height;


			if (m_bConfluenceAreaSetting == true)
			{
				rectCrop = new Rectangle((int)(m_MoveRect.m_AreaRectangle.X * previewRatioX), (int)(m_MoveRect.m_AreaRectangle.Y * previewRatioY),
						(int)(m_MoveRect.m_AreaRectangle.Width * previewRatioX), (int)(m_MoveRect.m_AreaRectangle.Height * previewRatioY));
				DisableCropAreaControl();
			}

			// Set from the progress form's cancel flag. It ends the tile loops, the point loop and
			// then the cycle loop in turn.
			bool bCancel = false;
			for (int cnt = 0; cnt < m_DrawComponentInfo.projectManager.ProjectInfo.m_Cycle; cnt++)
			{
				if (bCancel == true) break;

				if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
				{
					FormProgressMessage fpm = (FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
					fpm.m_ProgessMessageMainIndex = cnt + 1;
					fpm.m_ProgessMessageSubIndex = 1;
				}

				// Sums per metric type, then per id, then per channel. DIAMETER, AREA, VOLUME and
				// PERIMETER get ids 0 and 1, and the other types get only id 0. cntValues mirrors
				// this layout with counts so that the sums can be averaged.
				var sumValues = new Dictionary<int, Dictionary<int, double[]>>();

				int key = PlateMap.DIAMETER;
				sumValues.Add(key, new Dictionary<int, double[]>());
				sumValues[key].Add(0, new double[4]);     //  Well Data
				sumValues[key].Add(1, new double[4]);

				key = PlateMap.INTENSITY;
				sumValues.Add(key, new Dictionary<int, double[]>());
				sumValues[key].Add(0, new double[4]);     //  Well Data

				key = PlateMap.AREA;
				sumValues.Add(key, new Dictionary<int, double[]>());
				sumValues[key].Add(0, new double[4]);     //  Well Data
				sumValues[key].Add(1, new double[4]);

				key = PlateMap.VOLUME;
				sumValues.Add(key, new Dictionary<int, double[]>());
				sumValues[key].Add(0, new double[4]);     //  Well Data
				sumValues[key].Add(1, new double[4]);


				key = PlateMap.CIRCULARITY;
				sumValues.Add(key, new Dictionary<int, double[]>());
				sumValues[key].Add(0, new double[4]);     //  Well Data

				key = PlateMap.PERIMETER;
				sumValues.Add(key, new Dictionary<int, double[]>());
				sumValues[key].Add(0, new double[4]);     //  Well Data
				sumValues[key].Add(1, new double[4]);

				var cntValues = new Dictionary<int, Dictionary<int, int[]>>();
				foreach (int val in sumValues.Keys.ToList())
				{
					if (cntValues.ContainsKey(val) == false) cntValues.Add(val, new Dictionary<int, int[]>());
					foreach (int id in sumValues[val].Keys.ToList())
					{
						sumValues[val][id] = new double[4];
						if (cntValues[val].ContainsKey(id) == false) cntValues[val].Add(id, new int[4]);
					}
				}

				string[] paths = new string[4], resultFolName = new string[4];
				double[] totalPixels = new double[4];
				int[] totalCntPixels = new int[4];

				// Unselected points keep whatever their result held before. Only selected points
				// are analysed.
				foreach (var p in m_ExportPointInfo)
				{
					if (!p.bSelected) continue;

					String path = m_DrawComponentInfo.projectManager.getProjectPath() + "\\" + p.WellString + "\\" + "POINT " + p.MoveIndex.ToString("00000") + "\\";

					String folname = p.WellString + p.MoveIndex.ToString("00000");

					ClassFindMaxima.ClassSpheroidResult2 data = null;

					data = analysisData[folname];

					int idx = p.WellIndex - 1;
					// Only the current well is marked PROGRESS. Other wells that are not NOTUSED
					// drop back to USED.
					for (int i = 0; i < m_bWellStatus.Length; i++) if (m_bWellStatus[i] != WELLSTATUS.NOTUSED) m_bWellStatus[i] = i == idx ? WELLSTATUS.PROGRESS : WELLSTATUS.USED;

					int columnsIndex = 1;
					int rowIndex = 1;
					if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
					{
						columnsIndex = m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX;
						rowIndex = m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanY;
					}


					// Stitch output folders, one per channel, for this cycle. They are only filled
					// in scan mode, otherwise the array keeps its previous contents.
					if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
					{
						for (int ch = 0; ch < 4; ch++)
						{
							resultFolName[ch] = path + "BRIGHT";
							if (ch == 1) resultFolName[ch] = path + "GFP";
							else if (ch == 2) resultFolName[ch] = path + "RFP";
							else if (ch == 3) resultFolName[ch] = path + "DAPI";

							resultFolName[ch] += "\\" + "SCAN " + (cnt + 1).ToString("00000") + "\\" + "STITCH" + "\\";
						}
					}

					// Sums and counts are cleared per point, so each point's averages cover only
					// its own tiles.
					foreach (int val in sumValues.Keys.ToList())
					{
						foreach (int id in sumValues[val].Keys.ToList())
						{
							sumValues[val][id] = new double[4];
							cntValues[val][id] = new int[4];
						}
					}

					int posY = 0;
					while (posY < rowIndex)
					{
						int posX = 0;
						while (posX < columnsIndex)
						{
							if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
							{
								FormProgressMessage fpm = (FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
								if (fpm.m_bCancel)
								{
									bCancel = true;
									// This break leaves only the column loop. The row loop keeps
									// going, and the point loop ends at the cancel check further
									// down.
									break;
								}
							}

							// One-based, row-major tile number used in file names. For example,
							// with 3 columns, row 1 and column 2 give 1*3+2+1 = 6, which is read
							// as file 00006.
							int cropImageIndex = posY * m_DrawComponentInfo.projectManager.ProjectInfo.m_nScanX + posX + 1;

							Rectangle moveRect = new Rectangle(offsetColumns + columns * posX, offsetHeight + height * posY, columns, height);
							Rectangle ResultRect = Rectangle.Intersect(moveRect, rectCrop);
							if (m_bConfluenceAreaSetting == true)
							{
								// Tiles that do not overlap the crop area are skipped.
								if (ResultRect == Rectangle.Empty) { posX++; continue; }

								// The rectangle becomes the overlap's position and size within the
								// tile, scaled to confluence resolution and rounded, then trimmed
								// to multiples of 4.
								moveRect.X = (int)((ResultRect.X - moveRect.X) * resolutionWidth + 0.5f);
								moveRect.Y = (int)((ResultRect.Y - moveRect.Y) * resolutionHeight + 0.5f);
								moveRect.Width = (int)(ResultRect.Width * resolutionWidth + 0.5f);
								moveRect.Height = (int)(ResultRect.Height * resolutionHeight + 0.5f);

								if (moveRect.Width % 4 != 0) moveRect.Width -= (moveRect.Width % 4);
								if (moveRect.Height % 4 != 0) moveRect.Height -= (moveRect.Height % 4);

								// The size is made divisible by m_nDivide with multiple-of-4
								// parts. For example, width 500 with divide 3 gives 166, trimmed
								// to 164, so the width becomes 492.
								if (m_FindMaxima.m_AnalysisParam.m_nDivide != 1)
								{
									Size divideSize = new Size(moveRect.Width / m_FindMaxima.m_AnalysisParam.m_nDivide, moveRect.Height / m_FindMaxima.m_AnalysisParam.m_nDivide);
									if (divideSize.Width % 4 != 0) divideSize.Width -= (divideSize.Width % 4);
									if (divideSize.Height % 4 != 0) divideSize.Height -= (divideSize.Height % 4);

									moveRect.Width = divideSize.Width * m_FindMaxima.m_AnalysisParam.m_nDivide;
									moveRect.Height = divideSize.Height * m_FindMaxima.m_AnalysisParam.m_nDivide;
								}
							}
							else
							{
								moveRect = new Rectangle(0, 0, rectCrop.Width, rectCrop.Height);
							}

							for (int ch = 0; ch < 4; ch++)
							{
								// Every channel is cleared first, so a channel disabled in chs
								// stays off with no image loaded.
								m_FindMaxima.m_AnalysisParam.m_bChannel[ch] = false;
								m_Images[ch] = null;

								if (chs[ch] == false) continue;

								paths[ch] = path + "BRIGHT";
								if (ch == 1) paths[ch] = path + "GFP";
								else if (ch == 2) paths[ch] = path + "RFP";
								else if (ch == 3) paths[ch] = path + "DAPI";

								if (m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
								{
									paths[ch] += "\\" + "SCAN " + (cnt + 1).ToString("00000") + "\\" + cropImageIndex.ToString("00000");
								}
								else
								{
									paths[ch] += "\\" + cnt.ToString("00000");
								}

								paths[ch] += IMAGEFORMATSTRING.GetImageFormatString(m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);

								BitmapHandler.Handler.GetBitmapBuffer(paths[ch], out m_Images[ch]);
								// A loaded image is cropped to moveRect when its stored size
								// differs. The row stride passed is three bytes per pixel of
								// m_ImageSize.Width.
								if (m_Images[ch] != null && !m_ImageSize.Equals(moveRect.Size)) m_Images[ch] = BitmapHandler.Handler.GetCropBitmapBuffer(m_Images[ch], m_ImageSize.Width * 3, moveRect);

								if (ch == 0)
								{
									m_FindMaxima.m_AnalysisParam.m_bChannel[ch] = chs[ch];
								}
								else
								{
									// Channel 0 follows the chs setting. An enabled fluorescent
									// channel is always turned on.
									m_FindMaxima.m_AnalysisParam.m_bChannel[ch] = true;
								}
							}

							m_FindMaxima.SetImageSize(moveRect.Size);

							// Passes the tile size, a false flag, the channel paths, the scan
							// flag, the stitch folders, the crop overlap, and whether this is the
							// first tile of the grid.
							this.SpheroidAnalysisProcess(new object[] { moveRect.Size, false, paths, m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan, resultFolName, ResultRect, cropImageIndex == 1 });

							for (int ch = 1; ch < 4; ch++)
							{
								if (m_FindMaxima.m_AnalysisParam.m_bChannel[ch] == false) continue;
								// Confluence is the detected cell area divided by the tile's pixel
								// count, multiplied by 10000.
								m_FindMaxima.m_AnalysisParam.m_nTotalCellConfluence[ch] = (m_FindMaxima.m_AnalysisParam.m_nTotalCellArea[ch] / (moveRect.Width * moveRect.Height)) * 10000;
							}

							totalPixels[0] = 0;
							for (int ch = 1; ch < 4; ch++)
							{
								totalPixels[ch] = 0;
								totalCntPixels[ch] = 0;

								if (ch != 0 && chs[ch] == false) continue;

								if (m_Images[ch] == null || m_SegmentedImages[ch] == null) continue;
								
								for (int y = 0; y < moveRect.Height; y++)
								{
									for (int x = 0; x < moveRect.Width; x++)
									{
										// Pixels take three bytes each. GFP reads byte offset 1,
										// RFP reads offset 2 and DAPI reads offset 0 of each
										// pixel.
										int pos = y * moveRect.Width * 3 + x * 3;

										int intensity = 1;
										if (ch == 1) intensity = 1;
										else if (ch == 2) intensity = 2;
										else if (ch == 3) intensity = 0;

										totalPixels[ch] += m_Images[ch][pos + intensity];
										totalCntPixels[ch]++;
									}
								}
							}

							// The analyser's image buffers and the channel images are dropped, so
							// the next tile starts from newly loaded data.
							m_FindMaxima.m_Image = null;
							m_FindMaxima.m_MarkImage = null;
							m_FindMaxima.m_ProcessImage = null;
							m_FindMaxima.m_SegmentedImage = null;

							for (int ch = 0; ch < 4; ch++) m_Images[ch] = null;


							// Values from a tile are summed only when the analysis did not flag an
							// exception. Metric types not in sumValues are ignored.
							if (m_FindMaxima.m_bExeption == false)
							{

								foreach (KeyValuePair<int, Dictionary<int, double[]>> pair in m_FindMaxima.m_AnalysisParam.m_Values)
								{
									int type = pair.Key;

									if (sumValues.ContainsKey(type) == false)
									{
										continue;
									}


									var selectValues = pair.Value;

									foreach (int id in selectValues.Keys.ToList())
									{
										for (int ch = 0; ch < 4; ch++)
										{
											if (m_FindMaxima.m_AnalysisParam.m_bChannel[ch] == false)
											{
												continue;
											}
											sumValues[type][id][ch] += selectValues[id][ch];
											cntValues[type][id][ch]++;
										}

									}


								}

							}

							posX++;
						}
						posY++;
					}

					data.user_circularity = m_ConfluenceInfo.m_Range;
					data.user_level = m_ConfluenceInfo.m_Base;
					data.user_erosonlevel = m_BG2Level;
					data.user_shrinklevel = m_ShrinkLevel;
					data.user_contrastlevel = m_ContrastLevel;
					data.user_smoothlevel = m_SmoothLevel;

					foreach (int type in sumValues.Keys.ToList())
					{
						foreach (int id in sumValues[type].Keys)
						{
							for (int ch = 0; ch < 4; ch++)
							{
								// Each sum is divided by its tile count only when both are
								// positive, so channels with no tiles stay 0 with no division by
								// zero.
								if (cntValues[type][id][ch] > 0 && sumValues[type][id][ch] > 0)
								{
									sumValues[type][id][ch] /= cntValues[type][id][ch];
								}
							}
						}
					}

					// Stores the averaged values for this cycle under each channel left enabled by
					// the last analysed tile.
					for (int ch = 0; ch < 4; ch++)
					{
						if (m_FindMaxima.m_AnalysisParam.m_bChannel[ch] == false) continue;

						data.AddValue(cnt, ch, sumValues);
					}


					if (m_MessageClass.m_ProgressHandle2 != IntPtr.Zero)
					{
						FormProgressMessage fpm = (FormProgressMessage)System.Windows.Forms.Control.FromHandle(m_MessageClass.m_ProgressHandle2);
						fpm.m_ProgessMessageMainIndex = cnt + 1;
						fpm.m_ProgessMessageSubIndex++;

						if (fpm.m_bCancel)
						{
							bCancel = true;
							break;
						}
					}

					// Graph drawing for the cycle runs inline unless a preview refresh is pending.
					if (m_Preview.m_bPreviewRefresh == false)
					{
						AnalysisSpheroidGraphDrawThread(new object[] { cnt, analysisData, chs });
					}



				}
			}


			m_MessageClass.HideProgressMessage();

			m_DrawComponentInfo.projectManager.ProjectInfo.m_bConfluence = true;
			m_DrawComponentInfo.projectManager.ProjectInfo.m_bWoundHeling = m_bWoundHeling;


			// Saving is offered only when the run was not cancelled. On OK the results are saved,
			// passed to the reload delegate, and the graph button is enabled through
			// Control.Invoke on the form's thread.
			if (!bCancel && m_MessageClass.ShowAlertMessage("Do you want to save?", false, true, true) == System.Windows.Forms.DialogResult.OK)
			{
				SaveConfluenceDataSpheroid(analysisData);
				m_Delegate.SpheroidDataReload?.Invoke(analysisData, m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution);

				this.Invoke(new MethodInvoker(delegate ()
				{
					btnDataCountGraph.SetImageEnable(true);
				}));
			}

			if (m_ViewMode != VIEWMODE.IMAGE)
				this.Invoke(new MethodInvoker(delegate ()
				{
					m_ViewMode = VIEWMODE.IMAGE;
					panelTimeSlide.Visible = true;
					panelTimeSlide.Refresh();
				}));

			// A selected well index is one-based, and 0 or less means no well is selected, so no
			// image is reloaded.
			if (m_DrawComponentInfo.GetSelectedWellIndex() > 0) LoadImage(true);

			// The status map is rebuilt from the plate points. This undoes the PROGRESS and USED
			// marks made during the run and marks the selected well as SELECT.
			m_bWellStatus = new WELLSTATUS[m_DrawComponentInfo.m_VesselInfo.nX * m_DrawComponentInfo.m_VesselInfo.nY];
			for (int idx = 0; idx < m_bWellStatus.Length; idx++) m_bWellStatus[idx] = WELLSTATUS.NOTUSED;
			foreach (Vessel.PlateInfo.Point point in m_DrawComponentInfo.projectManager.PlatePointList)
			{
				int idx = point.WellIndex - 1;
				m_bWellStatus[idx] = WELLSTATUS.USED;
				if (idx == m_DrawComponentInfo.GetSelectedWellIndex() - 1) m_bWellStatus[idx] = WELLSTATUS.SELECT;
			}
		}
		#endregion
	}
}

/*
 * Builds the main view's preview image: CameraPreview scales an incoming frame into a new 24-bit
 * bitmap the size of the picture box, draws the active overlays on it, and hands it to picView.
 * CameraSnapPreview rebuilds a bitmap from the stored m_CameraSnap bytes through MapModePreview or
 * CaptureModePreview, crops it to m_SnapImageInfo when zoomed, and feeds the result back into
 * CameraPreview. EditModePreview converts a raw buffer, optionally passes it to SnapCopy, then
 * redraws the stored snap. Every drawing step reads shared form state: zoom info, mouse points,
 * mode flags and stored points. The two channel helpers marshal onto the UI thread before they
 * touch the four channel buttons.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Reflection;

namespace JuLIStage
{
	public partial class FormMain : Form
	{
		#region PROJECT MESSAGE PROCESSING

		/// <summary>
		/// Returns true once a frame has been routed, discarded or drawn. It returns false when the
		/// bitmap is null or an exception reaches the outer catch. The caller's bitmap is disposed
		/// here on the timelapse path, the map right-drag path and the normal path, but not when it
		/// is forwarded to the admin settings form.
		/// </summary>
		private bool CameraPreview(Bitmap bitmap)
		{
			bool bResult = false;

			try
			{
				if (bitmap != null)
				{
					// While the admin settings form is open, the raw frame goes to that form
					// unchanged and the main view is not redrawn.
					if (m_AdminSystemHandle != IntPtr.Zero)
					{
						FormAdminSystemSetting form1 = (FormAdminSystemSetting)Control.FromHandle(m_AdminSystemHandle);

						if (form1 != null)
						{
							form1.CameraPreview(bitmap);
						}

						return true;
					}

					// While a timelapse progress window exists, live frames are dropped without
					// touching the view.
					if (m_ProgressTimelapseHandle != IntPtr.Zero)
					{
						if (bitmap != null)
						{
							bitmap.Dispose();
						}

						bitmap = null;

						return true;
					}

					// nHorizonal and nVertical are magnification view-resolution units per
					// displayed pixel; for example, a view width of 1000 in a 500-pixel box gives
					// 2.0. The capture ratios are camera pixels per displayed pixel after zoom.
					// Other overlays use these to convert between spaces.
					double nHorizonal = (double)(m_MagnificationInfo.ViewResolution.Width) / (double)(m_ViewPictureSize.Width);
					double nVertical = (double)(m_MagnificationInfo.ViewResolution.Height) / (double)(m_ViewPictureSize.Height);
					double nCaptureHorizonal = (double)(CAMERA.CameraResolution.Width / m_PreviewInfo.ZoomLevel / m_ViewPictureSize.Width);
					double nCaptureVertical = (double)(CAMERA.CameraResolution.Height / m_PreviewInfo.ZoomLevel / m_ViewPictureSize.Height);

					Rectangle srcBitmap = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
					Rectangle PreviewSize = new Rectangle(0, 0, m_ViewPictureSize.Width, m_ViewPictureSize.Height);

					PREVIEWINFO info = m_PreviewInfo;
					Size CameraResolution = CAMERA.CameraResolution;

					// When live preview is off and a snap exists, the navigator and labels use the
					// snap's zoom state and size instead of the live camera's.
					if (m_bCameraPreview == false && m_CameraSnap != null)
					{
						info = m_SnapImageInfo;
						CameraResolution = m_CameraSnapSize;
					}

					Bitmap preview = new Bitmap(m_ViewPictureSize.Width, m_ViewPictureSize.Height, PixelFormat.Format24bppRgb);
					using (Graphics g = Graphics.FromImage(preview))
					{
						// Smoothing is turned on only when zoomed, so a 1:1 draw stays as cheap as
						// possible.
						if (info.ZoomLevel != 1)
						{
							g.SmoothingMode = SmoothingMode.HighQuality;
							g.InterpolationMode = InterpolationMode.HighQualityBilinear;
							g.PixelOffsetMode = PixelOffsetMode.HighQuality;
						}

						// The alignment cross is drawn into the source frame before scaling, so
						// m_ImageCheckPoint is in source pixels; a negative X or Y skips that
						// line.
						if (this.m_bAlignMode == true)
						{
							using (Graphics gg = Graphics.FromImage(bitmap))
							{
								using (Pen pen = new Pen(Color.Red, 1f))
								{
									if (this.m_ImageCheckPoint.Y >= 0)
										gg.DrawLine(pen, new Point(0, this.m_ImageCheckPoint.Y), new Point(srcBitmap.Width, this.m_ImageCheckPoint.Y));

									if (this.m_ImageCheckPoint.X >= 0)
										gg.DrawLine(pen, new Point(this.m_ImageCheckPoint.X, 0), new Point(this.m_ImageCheckPoint.X, srcBitmap.Height));
								}
							}
						}
						// A failed scale is only logged, so the overlays below are still drawn on
						// the blank preview.
						try
						{
							g.DrawImage(bitmap, PreviewSize, srcBitmap, GraphicsUnit.Pixel);
						}
						catch (Exception ex)
						{
							PrintLog("CameraPreviewFunc exception: " + ex.StackTrace);
						}

						if (m_bGuideLine == true)
						{
							using (Pen pen = new Pen(Color.Green, 2f) { DashStyle = DashStyle.Dot })
							{
								g.DrawLine(pen, new Point(0, (PreviewSize.Height / 2)), new Point(PreviewSize.Width, (PreviewSize.Height / 2)));
								g.DrawLine(pen, new Point((PreviewSize.Width / 2), 0), new Point((PreviewSize.Width / 2), PreviewSize.Height));
							}
						}

						if (this.m_bAlignMode == true)
						{
							using (Pen pen = new Pen(Color.Green, 2f))
							{
								g.DrawLine(pen, new Point(0, PreviewSize.Height / 2), new Point(PreviewSize.Width, PreviewSize.Height / 2));
								g.DrawLine(pen, new Point(PreviewSize.Width / 2, 0), new Point(PreviewSize.Width / 2, PreviewSize.Height));
								g.DrawRectangle(pen, new Rectangle(PreviewSize.Width / 4, PreviewSize.Height / 4, PreviewSize.Width / 2, PreviewSize.Height / 2));
							}

							// The intensity values are placed at the quarter points and the center
							// of the alignment box.
							if (m_Camera != null)
							{
								// Intensity indices map as 0 top-left, 2 top-right, 1 bottom-left,
								// 3 bottom-right and 4 centre.
								g.DrawString(m_Camera.m_pIntensity[0].ToString("00.00"), new Font("Segoe UI", 14f, FontStyle.Regular), Brushes.Red, new Point(PreviewSize.Width / 4, PreviewSize.Height / 4));
								g.DrawString(m_Camera.m_pIntensity[2].ToString("00.00"), new Font("Segoe UI", 14f, FontStyle.Regular), Brushes.Red, new Point(PreviewSize.Width / 4 * 3, PreviewSize.Height / 4));

								g.DrawString(m_Camera.m_pIntensity[1].ToString("00.00"), new Font("Segoe UI", 14f, FontStyle.Regular), Brushes.Red, new Point(PreviewSize.Width / 4, PreviewSize.Height / 4 * 3));
								g.DrawString(m_Camera.m_pIntensity[3].ToString("00.00"), new Font("Segoe UI", 14f, FontStyle.Regular), Brushes.Red, new Point(PreviewSize.Width / 4 * 3, PreviewSize.Height / 4 * 3));

								g.DrawString(m_Camera.m_pIntensity[4].ToString("00.00"), new Font("Segoe UI", 14f, FontStyle.Regular), Brushes.Red, new Point(PreviewSize.Width / 2, PreviewSize.Height / 2));
							}
						}

						// When zoomed, m_NaviArea shows the whole image, and the inner box shows
						// the visible part scaled by navigator size over image resolution. For
						// example, a resolution width of 2000, navigator width 200, info.X 500 and
						// Width 1000 give an offset of 50 and a width of 100.
						if (info.ZoomLevel != 1)
						{
							using (SolidBrush b = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN2)))
							{
								g.FillRectangle(b, m_NaviArea.X, m_NaviArea.Y, m_NaviArea.Width, m_NaviArea.Height);
							}

							using (SolidBrush b = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN1)))
							{
								g.FillRectangle(b,
								m_NaviArea.X + (float)(info.X * m_NaviArea.Width) / (float)CameraResolution.Width,
								m_NaviArea.Y + (float)(info.Y * m_NaviArea.Height) / (float)CameraResolution.Height,
								(float)(info.Width * m_NaviArea.Width / CameraResolution.Width),
								(float)(info.Height * m_NaviArea.Height / CameraResolution.Height));
							}
						}

						if (m_bViewDown == true)
						{
							// Right-drag measures only in live preview; middle-drag measures in
							// any state. The distance is the Euclidean length of the mouse delta
							// in view units, halved. For example, a delta of (30,40) at scale 1
							// gives 50, then 25, and with zoom 2 the label reads 12.50.
							if ((m_bCameraPreview == true && m_MouseType == MouseButtons.Right) || m_MouseType == MouseButtons.Middle)
							{
								double dDistance = Math.Pow(Math.Abs((m_MouseNewPoint.X - m_MouseOldPoint.X) * nHorizonal), 2) + Math.Pow(Math.Abs((m_MouseNewPoint.Y - m_MouseOldPoint.Y) * nVertical), 2);
								if (dDistance > 0)
								{
									dDistance = Math.Pow(dDistance, 0.5) * 0.5;

									// In map capture mode a right-drag abandons this frame
									// entirely: both bitmaps are disposed and picView keeps its
									// old image. A middle-drag is instead scaled by the
									// camera-to-sub-map width ratio.
									if (this.m_bMapMode == true && this.m_bMapModeCapture == true)
									{
										if (m_MouseType == MouseButtons.Right)
										{
											preview.Dispose();
											bitmap.Dispose();
											return true;
										}
										else
											dDistance *= (this.m_MapInfo.CameraResolution.Width / this.m_MapInfo.SubMapResolution.Width);
									}

									string str = (dDistance / info.ZoomLevel).ToString("00.00 ") + GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER);
									// The label sits at the centre of the box spanned by the two
									// mouse points.
									Point strPoint = new Point(Math.Min(m_MouseNewPoint.X, m_MouseOldPoint.X) + (Math.Abs(m_MouseNewPoint.X - m_MouseOldPoint.X) / 2),
										Math.Min(m_MouseNewPoint.Y, m_MouseOldPoint.Y) + (Math.Abs(m_MouseNewPoint.Y - m_MouseOldPoint.Y) / 2));

									g.SmoothingMode = SmoothingMode.HighQuality;
									using (GraphicsPath horizonalPath = new GraphicsPath())
									{
										using (GraphicsPath verticalPath = new GraphicsPath())
										{
											// The right-drag start gets an arrowhead cap, and both
											// drag types end in a short crossbar cap.
											verticalPath.AddLine(new Point(0, 0), new Point(-10, -10));
											verticalPath.AddLine(new Point(0, 0), new Point(10, -10));

											horizonalPath.AddLine(new Point(-10, 0), new Point(10, 0));

											using (CustomLineCap dist = new CustomLineCap(null, horizonalPath))
											using (CustomLineCap startCap = new CustomLineCap(null, verticalPath))
											{
												dist.SetStrokeCaps(LineCap.Round, LineCap.Round);
												startCap.SetStrokeCaps(LineCap.Round, LineCap.Round);

												using (Pen pen = new Pen(Color.Red, 2.5f))
												{
													if (m_MouseType == MouseButtons.Right)
													{
														pen.CustomStartCap = startCap;
													}
													else if (m_MouseType == MouseButtons.Middle)
													{
														pen.CustomStartCap = dist;
														// m_bDisplaySize stays set while a middle-drag
														// measurement is shown; it is cleared below once the
														// view is pressed without a measuring drag.
														m_bDisplaySize = true;
													}

													pen.CustomEndCap = dist;

													g.DrawLine(pen, m_MouseNewPoint, m_MouseOldPoint);
												}
											}
										}
									}

									g.DrawString(str, new Font("Segoe UI", 14f, FontStyle.Regular), Brushes.Red, strPoint);
								}
							}
							else if (m_bDisplaySize == true)
							{
								m_bDisplaySize = false;
							}
						}

						using (Font fnt = new Font("Segoe UI", 14f, FontStyle.Regular))
						{
							#region time stamp

							if (m_bTimeStamp == true)
							{
								// Bottom-right placement is moved inward and higher in OPTION view
								// mode. The black backing is sized from the measured text so the
								// stamp stays readable on bright frames.
								string strTimeStamp = string.Format("{0:00}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
								SizeF strTimeStampSize = g.MeasureString(strTimeStamp, fnt);
								Point startPoint = new Point(PreviewSize.Width - (int)(strTimeStampSize.Width + 25), PreviewSize.Height - 40);

								if (m_ViewMode == Global.VIEWMODE.OPTION)
									startPoint = new Point(PreviewSize.Width - (int)(strTimeStampSize.Width + 15), PreviewSize.Height - 100);

								using (SolidBrush backgroundBrush = new SolidBrush(Color.Black))
								{
									g.FillRectangle(backgroundBrush, new RectangleF(startPoint, strTimeStampSize));
								}

								using (SolidBrush b = new SolidBrush(Color.White))
								{
									g.DrawString(strTimeStamp, fnt, b, startPoint);
								}
							}

							#endregion

							#region scale bar

							if (m_bScalebar == true)
							{
								// The bar length in micrometres depends on magnification: 500 when
								// the enum value is 0, 125 for X20, and 250 for X10 or anything
								// else. In map capture it is multiplied by the horizontal scan
								// count.
								int distance = 250;
								if ((byte)m_MagnificationInfo.Magnification == 0)
								{
									distance = 500;
								}
								else if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X10)
								{
									distance = 250;
								}
								else if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
								{
									distance = 125;
								}


								if (this.m_bMapMode == true && this.m_bMapModeCapture == true)
								{
									distance *= this.m_MapInfo.ScanRangeX;
								}

								// Squaring distance/0.5 and taking the root leaves twice the
								// distance, and dividing by nHorizonal turns it into pixels. For
								// example, 250 becomes 500, then 250 pixels at nHorizonal 2. In
								// map capture it is then divided by the camera-to-sub-map width
								// ratio and truncated.
								double dDistance = Math.Pow((double)distance / 0.5f, 2);
								dDistance = Math.Pow(dDistance, 0.5);
								dDistance /= nHorizonal;

								if (this.m_bMapMode == true && this.m_bMapModeCapture == true)
								{
									dDistance = (int)(dDistance / (this.m_MapInfo.CameraResolution.Width / this.m_MapInfo.SubMapResolution.Width));
								}

								using (GraphicsPath verticalPath = new GraphicsPath())
								{
									verticalPath.AddLine(new Point(-6, 0), new Point(6, 0));
									using (CustomLineCap startCap = new CustomLineCap(null, verticalPath))
									{
										startCap.SetStrokeCaps(LineCap.Round, LineCap.Round);
										Point startPoint = new Point(25, PreviewSize.Height - 35);
										if (m_ViewMode == Global.VIEWMODE.OPTION)
											startPoint = new Point(15, PreviewSize.Height - 95);
										// The bar runs right from startPoint. The text above it is
										// "0" at the left end, the unit in the middle and the
										// length at the right end.
										Point endPoint = new Point(startPoint.X + (int)dDistance, startPoint.Y);

										Color rulerBrush = Color.FromArgb(150, 255, 255, 102);

										using (Pen pen = new Pen(rulerBrush, 2.5f))
										{
											pen.CustomStartCap = startCap;
											pen.CustomEndCap = startCap;
											g.DrawLine(pen, startPoint, endPoint);
										}

										using (SolidBrush rulerTextBrush = new SolidBrush(rulerBrush))
										{
											String str = "0";
											SizeF textSize = g.MeasureString(str, fnt);
											g.DrawString(str, fnt, rulerTextBrush, new PointF(startPoint.X - (textSize.Width / 2),
												startPoint.Y - textSize.Height - 17));

											str = GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER);

											textSize = g.MeasureString(str, fnt);
											g.DrawString(str, fnt, rulerTextBrush, new PointF(startPoint.X + ((endPoint.X - startPoint.X) / 2) - (textSize.Width / 2),
												endPoint.Y - textSize.Height - 13));

											// The right-hand number is the bar's micrometre value
											// divided by the zoom level, padded to three digits.
											str = (distance / info.ZoomLevel).ToString("000");

											textSize = g.MeasureString(str, fnt);
											g.DrawString(str, fnt, rulerTextBrush, new PointF(endPoint.X - (textSize.Width) + 7,
												endPoint.Y - textSize.Height - 17));
										}

										using (Pen pen = new Pen(rulerBrush, 2.5f))
										{
											// A 20-pixel vertical tick is drawn through the bar's
											// midpoint.
											startPoint = new Point((startPoint.X + endPoint.X) / 2, startPoint.Y - 10);
											endPoint = new Point(startPoint.X, startPoint.Y + 20);

											g.DrawLine(pen, startPoint, endPoint);
										}
									}
								}
							}

							#endregion
						}

						// The template-match box is drawn only while that thread flag is set and a
						// non-empty rectangle exists, using its coordinates as preview pixels.
						if (this.m_bTempleMatchThread == true && this.m_TempleMatchRect != System.Drawing.Rectangle.Empty)
						{
							using (Pen pen = new Pen(Color.Red, 2.5f))
							{
								g.DrawRectangle(pen, this.m_TempleMatchRect);
							}
						}

						if (this.m_bROIAF == true)
						{
							if (m_AFROI != Rectangle.Empty)
							{
								// The AF ROI is held in camera pixels. It is shifted by the
								// preview's crop origin and divided by the capture ratio. For
								// example, ROI X 600, preview X 200 and ratio 2 give 200 on
								// screen.
								RectangleF roi = RectangleF.Empty;
								roi.Size = new SizeF((float)(m_AFROI.Width / nCaptureHorizonal), (float)(m_AFROI.Height / nCaptureVertical));
								roi.X = (float)((m_AFROI.X - m_PreviewInfo.X) / nCaptureHorizonal);
								roi.Y = (float)((m_AFROI.Y - m_PreviewInfo.Y) / nCaptureVertical);

								using (Pen pen = new Pen(Color.Red, 1.0f))
								{
									g.DrawRectangle(pen, roi.X, roi.Y, roi.Width, roi.Height);
								}
							}
						}

						#region MarkingSlide

						// Stored points are labelled only while the label list panel is shown.
						// cRect is the field of view centred on the current stage position, so
						// only named points inside it are drawn.
						if (panLabelList.Visible == true && m_MemoryPoint.Count > 0)
						{
							PLATEPOINT cPoint = m_Serial.m_StagePosition;
							Rectangle cRect = new Rectangle(cPoint.X - (int)((m_MagnificationInfo.ViewResolution.Width / 2.0)), cPoint.Y - (int)((m_MagnificationInfo.ViewResolution.Height / 2.0)), m_MagnificationInfo.ViewResolution.Width, m_MagnificationInfo.ViewResolution.Height);
							using (SolidBrush textBackground = new SolidBrush(Color.FromArgb(150, 102, 102, 102)))
							{
								using (SolidBrush textColor = new SolidBrush(Color.FromArgb(51, 255, 51)))
								{
									using (Font textFont = new Font("Segoe UI", 32.0f, FontStyle.Regular))
									{
										using (Pen pen = new Pen(Color.FromArgb(51, 255, 51), 3.0f))
										{
											using (GraphicsPath verticalPath = new GraphicsPath())
											{
												verticalPath.AddLine(new Point(0, 0), new Point(-10, -10));
												verticalPath.AddLine(new Point(0, 0), new Point(10, -10));

												using (CustomLineCap startCap = new CustomLineCap(null, verticalPath))
												{
													startCap.SetStrokeCaps(LineCap.Round, LineCap.Round);

													pen.CustomEndCap = startCap;


													for (int x = 0; x < m_MemoryPoint.Count; x++)
													{
														if (m_MemoryPoint[x].m_Name != null)
														{
															Point point = new Point(m_MemoryPoint[x].X, m_MemoryPoint[x].Y);

															if (cRect.Contains(point) == true)
															{
																// The offsets are measured from the field's left and
																// bottom edges and converted to pixels. Y is flipped
																// because screen Y grows downward, then zoom and the
																// crop origin are applied.
																double dmaxX = m_MemoryPoint[x].AbsX - (cPoint.AbsX - (m_MagnificationInfo.ViewResolution.Width / 2.0));
																double dmaxY = m_MemoryPoint[x].AbsY - (cPoint.AbsY - (m_MagnificationInfo.ViewResolution.Height / 2.0));

																dmaxX = dmaxX / nHorizonal;
																dmaxY = (double)(m_ViewPictureSize.Height) - (dmaxY / nVertical);

																dmaxX = (float)(dmaxX * m_PreviewInfo.ZoomLevel - m_PreviewInfo.X / nCaptureHorizonal);
																dmaxY = (float)(dmaxY * m_PreviewInfo.ZoomLevel - m_PreviewInfo.Y / nCaptureVertical);

																// A 65-pixel arrow ends at the point, and the name
																// on a translucent backing sits just above it.
																g.DrawLine(pen, new Point((int)dmaxX, (int)dmaxY - 65), new Point((int)dmaxX, (int)dmaxY));

																SizeF size2 = g.MeasureString(m_MemoryPoint[x].m_Name, textFont);
																g.FillRectangle(textBackground, (float)(int)(dmaxX - (size2.Width / 2f)), (float)(int)(dmaxY - (60.0) - size2.Height), size2.Width, (size2.Height - 5f));
																g.DrawString(m_MemoryPoint[x].m_Name, textFont, textColor, new Point((int)(dmaxX - (size2.Width / 2f)), (int)(dmaxY - (60.0) - size2.Height)));
															}
														}
													}
												}
											}
										}
									}
								}
							}

						}
						#endregion
					}

					bitmap.Dispose();
					bitmap = null;

					ClassFunctions.ChangePictureBoxImage(picView, preview, this, true);

					return true;
				}
			}
			catch (Exception ex)
			{
				PrintLog("Main CameraPreview exception: " + ex.StackTrace);
			}

			return bResult;
		}

		/// <summary>
		/// Map mode and capture mode rebuild the snap differently, and both end by calling
		/// CameraPreview.
		/// </summary>
		bool CameraSnapPreview()
		{
			if (m_bMapMode == true)
				return MapModePreview();

			return CaptureModePreview();
		}

		/// <summary>
		/// Always returns true; nothing is drawn when no bitmap could be produced.
		/// </summary>
		bool MapModePreview()
		{
			Bitmap cloneCapturedOriginalImage = null;

			// When building a map, the snap is drawn into a same-size canvas. While capturing, the
			// selected area is outlined, green1 if m_bMapContains is set and green2 otherwise. The
			// canvas is then cropped to the zoom window or cloned whole.
			if (m_MapInfo.bMakeMap == true)
			{
				using (Bitmap mergeMap = new Bitmap(this.m_CameraSnapSize.Width, this.m_CameraSnapSize.Height))
				{
					Bitmap thumbnail = null;
					ClassFunctions.BytesToBitmapFor24bppRgb(this.m_CameraSnap, this.m_CameraSnapSize, out thumbnail, false);

					if (thumbnail != null)
					{
						{
							using (Graphics g = Graphics.FromImage(mergeMap))
							{
								using (Pen areaPen = new Pen(this.m_bMapContains == true ? Global.SoftwareInfo.DRALAREN_GREEN1 : Global.SoftwareInfo.DRALAREN_GREEN2, 10.0f))
								{
									g.SmoothingMode = SmoothingMode.HighQuality;
									g.InterpolationMode = InterpolationMode.HighQualityBicubic;
									g.PixelOffsetMode = PixelOffsetMode.HighQuality;
									g.DrawImage(thumbnail, 0, 0);


									if (this.m_bMapModeCapture == true)
									{
										g.DrawRectangle(areaPen, m_MapInfo.SelectedArea.X, m_MapInfo.SelectedArea.Y, m_MapInfo.SelectedArea.Width, m_MapInfo.SelectedArea.Height);
									}
								}
							}
						}

						if (this.m_CameraSnap != null && this.m_SnapImageInfo.ZoomLevel != 1)
						{
							ClassFunctions.GetSubBitmap(mergeMap, this.m_SnapImageInfo.X, this.m_SnapImageInfo.Y, this.m_SnapImageInfo.Width, this.m_SnapImageInfo.Height, ref cloneCapturedOriginalImage);
						}
						else if (this.m_CameraSnap != null)
						{
							cloneCapturedOriginalImage = mergeMap.Clone() as Bitmap;
						}

						thumbnail.Dispose();
						thumbnail = null;
					}
				}
			}
			else if (this.m_CameraSnap != null && this.m_SnapImageInfo.ZoomLevel != 1)
			{
				Bitmap originalImage = null;
				ClassFunctions.BytesToBitmapFor24bppRgb(this.m_CameraSnap, this.m_CameraSnapSize, out originalImage, false);

				if (originalImage != null)
				{
					ClassFunctions.GetSubBitmap(originalImage, this.m_SnapImageInfo.X, this.m_SnapImageInfo.Y, this.m_SnapImageInfo.Width, this.m_SnapImageInfo.Height, ref cloneCapturedOriginalImage);
					originalImage.Dispose();
					originalImage = null;
				}
			}
			else if (this.m_CameraSnap != null)
			{
				if (cloneCapturedOriginalImage != null)
				{
					cloneCapturedOriginalImage.Dispose();
				}

				cloneCapturedOriginalImage = null;
				ClassFunctions.BytesToBitmapFor24bppRgb(this.m_CameraSnap, this.m_CameraSnapSize, out cloneCapturedOriginalImage, false);
			}

			if (m_MemoryPoint.Count > 0 && cloneCapturedOriginalImage != null)
			{
				// sizeObjective is the map's stage extent, which is the field size times the scan
				// counts. nOneUmToPixel is stage units per map pixel excluding the DumpSize margin
				// on each side. For example, 1000×3 over 3200−2×100 pixels gives 1.0.
				SizeF sizeObjective = new SizeF((float)(m_MapInfo.ViewResolution.Width * m_MapInfo.ScanRangeX), (float)(m_MapInfo.ViewResolution.Height * m_MapInfo.ScanRangeY));
				PLATEPOINT ptAbsolutePosition = m_MapInfo.MapLoadPoint;
				Rectangle cRect = new Rectangle(ptAbsolutePosition.X - (int)(sizeObjective.Width / 2.0f), ptAbsolutePosition.Y - (int)((sizeObjective.Height / 2.0f)), (int)sizeObjective.Width, (int)sizeObjective.Height);

				double nOneUmToPixel = sizeObjective.Width / (m_MapInfo.MapResolution.Width - (m_MapInfo.DumpSize.Width * 2f));
				double nOneUmToPixelVertical = sizeObjective.Height / (m_MapInfo.MapResolution.Height - (m_MapInfo.DumpSize.Height * 2f));


				using (Graphics g = Graphics.FromImage(cloneCapturedOriginalImage))
				{
					using (SolidBrush textBackground = new SolidBrush(Color.FromArgb(150, 102, 102, 102)))
					{
						using (SolidBrush textColor = new SolidBrush(Color.FromArgb(51, 255, 51)))
						{
							using (Font textFont = new Font("Segoe UI", 32.0f, FontStyle.Regular))
							{
								using (Pen pen = new Pen(Color.FromArgb(51, 255, 51), 3.0f))
								{
									using (GraphicsPath verticalPath = new GraphicsPath())
									{
										verticalPath.AddLine(new Point(0, 0), new Point(-10, -10));
										verticalPath.AddLine(new Point(0, 0), new Point(10, -10));

										using (CustomLineCap startCap = new CustomLineCap(null, verticalPath))
										{
											startCap.SetStrokeCaps(LineCap.Round, LineCap.Round);

											pen.CustomEndCap = startCap;


											for (int x = 0; x < m_MemoryPoint.Count; ++x)
											{
												if (m_MemoryPoint[x].m_Name != null)
												{
													Point cPoint = new Point(m_MemoryPoint[x].X, m_MemoryPoint[x].Y);

													if (cRect.Contains(cPoint) == true)
													{

														// Offsets are taken from MapLoadPoint, which lies at
														// the map's centre. Y is flipped for screen
														// direction, and the zoom crop origin is then
														// subtracted.
														double dmaxX = m_MemoryPoint[x].AbsX - ptAbsolutePosition.AbsX;
														double dmaxY = m_MemoryPoint[x].AbsY - ptAbsolutePosition.AbsY;

														dmaxX /= nOneUmToPixel;
														dmaxY /= nOneUmToPixelVertical;

														dmaxX = m_MapInfo.MapResolution.Width / 2f + dmaxX;
														dmaxY = m_MapInfo.MapResolution.Height / 2f - dmaxY;

														dmaxX = (float)(dmaxX - this.m_SnapImageInfo.X);
														dmaxY = (float)(dmaxY - this.m_SnapImageInfo.Y);

														g.DrawLine(pen, new Point((int)dmaxX, (int)dmaxY - 65), new Point((int)dmaxX, (int)dmaxY));

														SizeF size2 = g.MeasureString(m_MemoryPoint[x].m_Name, textFont);
														g.FillRectangle(textBackground, (float)(int)(dmaxX - (size2.Width / 2f)), (float)(int)(dmaxY - (60.0) - size2.Height), size2.Width, (size2.Height - 5f));
														g.DrawString(m_MemoryPoint[x].m_Name, textFont, textColor, new Point((int)(dmaxX - (size2.Width / 2f)), (int)(dmaxY - (60.0) - size2.Height)));
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// The marked image goes through the normal preview path, and the local reference is
			// released afterwards.
			if (cloneCapturedOriginalImage != null)
			{
				CameraPreview(cloneCapturedOriginalImage);

				if (cloneCapturedOriginalImage != null)
				{
					cloneCapturedOriginalImage.Dispose();
				}

				cloneCapturedOriginalImage = null;
			}

			return true;
		}

		/// <summary>
		/// Crops the snap to m_SnapImageInfo when zoomed, otherwise shows it whole. It returns true
		/// even when there is no snap or conversion fails.
		/// </summary>
		bool CaptureModePreview()
		{
			if (this.m_CameraSnap != null && this.m_SnapImageInfo.ZoomLevel != 1)
			{
				Bitmap cloneCapturedOriginalImage = null;

				Bitmap originalImage = null;
				ClassFunctions.BytesToBitmapFor24bppRgb(this.m_CameraSnap, this.m_CameraSnapSize, out originalImage, false);

				if (originalImage != null)
				{
					ClassFunctions.GetSubBitmap(originalImage, this.m_SnapImageInfo.X, this.m_SnapImageInfo.Y, this.m_SnapImageInfo.Width, this.m_SnapImageInfo.Height, ref cloneCapturedOriginalImage);
					originalImage.Dispose();
					originalImage = null;
				}

				if (cloneCapturedOriginalImage != null)
				{
					CameraPreview(cloneCapturedOriginalImage);

					cloneCapturedOriginalImage.Dispose();
					cloneCapturedOriginalImage = null;
				}
			}
			else if (this.m_CameraSnap != null)
			{
				Bitmap originalImage = null;
				ClassFunctions.BytesToBitmapFor24bppRgb(this.m_CameraSnap, this.m_CameraSnapSize, out originalImage, false);

				if (originalImage != null)
				{
					CameraPreview(originalImage);
					originalImage.Dispose();
					originalImage = null;
				}
			}

			return true;
		}

		/// <summary>
		/// The buffer is read as 24-bit RGB of nWidth×nHeight. destBitmap serves only SnapCopy. The
		/// redraw reads m_CameraSnap, and nothing is redrawn if conversion fails.
		/// </summary>
		bool EditModePreview(bool bSnapCopy, byte[] buffer, int nWidth, int nHeight)
		{
			Bitmap destBitmap = null;
			ClassFunctions.BytesToBitmapFor24bppRgb(buffer, new Size(nWidth, nHeight), out destBitmap, false);

			if (destBitmap != null)
			{
				if (bSnapCopy == true)
				{
					SnapCopy(destBitmap);
				}

				destBitmap.Dispose();
				destBitmap = null;

				CameraSnapPreview();
			}

			return true;
		}


		/// <summary>
		/// Invoke blocks until the UI thread has rerun this call. ALL touches all four buttons,
		/// NONE touches none, and any other value touches the button whose index equals its numeric
		/// value. A button is updated only when its Enabled state differs.
		/// </summary>
		void SetCameraChannelControlEnable(Global.CHANNEL channel, bool bEnable)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					this.SetCameraChannelControlEnable(channel, bEnable);
				});
				return;
			}

			if (channel == Global.CHANNEL.ALL)
			{
				for (int x = 0; x < 4; ++x)
				{
					if (m_ChannelButton[x].Enabled != bEnable)
					{
						m_ChannelButton[x].SetImageEnable(bEnable);
					}
				}
			}
			else if (channel != Global.CHANNEL.NONE)
			{
				for (int x = 0; x < 4; ++x)
				{
					if (channel == (Global.CHANNEL)x)
					{
						if (m_ChannelButton[x].Enabled != bEnable)
						{
							m_ChannelButton[x].SetImageEnable(bEnable);
						}
					}
				}
			}
		}

		/// <summary>
		/// ALL sets every button that differs. Any other value locks or unlocks the matching button
		/// and unlocks every other one, and that branch always calls SetImageLock without a change
		/// check.
		/// </summary>
		void SetCameraChannelControlLock(Global.CHANNEL channel, bool bLock)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					this.SetCameraChannelControlLock(channel, bLock);
				});
				return;
			}

			if (channel == Global.CHANNEL.ALL)
			{
				for (int x = 0; x < 4; ++x)
				{
					if (m_ChannelButton[x].m_bLock != bLock)
					{
						m_ChannelButton[x].SetImageLock(bLock);
					}
				}
			}
			else
			{
				for (int x = 0; x < 4; ++x)
				{
					m_ChannelButton[x].SetImageLock(channel == (Global.CHANNEL)x ? bLock : false);
				}
			}
		}

		#endregion
	}
}

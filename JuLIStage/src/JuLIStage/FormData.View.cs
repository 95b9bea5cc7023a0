/*
 * Drives the image viewer of the data form: a background slideshow loop, movie-control helpers,
 * saving of the merged image, and mouse handling on the picture view. The slideshow thread polls
 * flags and the jump and sleep values that other code sets, and its finally block resets the
 * running and pause flags. The control helpers re-invoke themselves on the UI thread when called
 * from another thread. The mouse-down, move and up handlers share m_bViewDown, m_bDisplaySize and
 * the two mouse points, and mouse-up picks a re-render path from the load mode.
 */
using OpenCvSharp;
using JuLIStage.Properties;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
namespace JuLIStage
{
    public partial class FormData : Form
    {
		/// <summary>
		/// 스레드 메서드
		/// </summary>
		#region 스레드 메서드

		// 슬라이드 이미지 스레드 메서드
		private void SlideShowImageThread(object objects) { 
		// Raised before any work and cleared in the finally block, so the flag reads true for
		// exactly as long as this method runs.
		m_bShowTimelapseImagesThread = true;
			try { int i = 0;
				// Shows image 0 first, before the loop starts reading the selection.
				ImageListSelectIndex(i); // 이미지 리스트 선택 인덱스 설정
				PreviewByMode(false, false); 
	
				while (m_bShowTimelapseImagesThread && !m_bShowTimelapseImagesThreadForceStop) {
					// This 1 ms sleep runs on every pass, so the loop does not spin while
					// m_bReadThread holds it idle.
					Thread.Sleep(1); // 1ms 동안 스레드 정지
					if (!m_bReadThread) {
						// Captured at the start of the pass, so the force flag is cleared only if
						// it was already set then; one set during this pass survives to the next.
						bool b = m_bForceImageSeltctIndex; // 강제 이미지 선택 여부 저장
						// The position is re-read from the list on each pass, so a selection
						// changed elsewhere takes effect. Here the index moves only by the jump
						// value, e.g. selected 5 with jump 3 gives 8.
						i = GetImageListSelectIndex(); // 현재 선택된 인덱스 저장
						if (m_nShowTimelapseImagesThreadJump != 0) {
							i += m_nShowTimelapseImagesThreadJump; // 타임랩스 이미지 스레드의 점프 횟수만큼 이동
							// The jump is consumed even while paused, because the pause check
							// comes after this.
							m_nShowTimelapseImagesThreadJump = 0; // 점프 횟수 초기화
						}
						// Only the first list's count is checked. With 10 images, i = 10 selects
						// index 9 and leaves the loop.
						if (m_ImageList[0].m_List.Count <= i) { // 마지막 이미지 도달 시 중지
							ImageListSelectIndex(GetImageListCount() - 1);
							break;
						}
						if (!m_bShowTimelapseImagesThreadPause) {
							ImageListSelectIndex(i); // 이미지 리스트 선택 인덱스 설정
							PreviewImage(); // 이미지 미리보기 수행
						}
						if (b) {
							m_bForceImageSeltctIndex = false; // 강제 이미지 선택 여부 초기화
						}
						// Sets the delay between frames. It also applies while paused.
						Thread.Sleep(m_nShowTimelapseImagesThreadSleep); // 스레드 수면 시간 설정
					}
				}
				// The button image is reset only when the form is visible. The return still passes
				// through the finally block.
				if (Visible) {
					Invoke(new MethodInvoker(() => {
                        btnPlay.InitImageButton(
							new Bitmap[]
							{
								Resources.data_player_재생_누르기전,
								Resources.data_player_재생_누른후,
								Resources.data_player_재생_누른후
							}); // 버튼 이미지 초기화
					}));
					return;
				}
			} catch (Exception message) {
				// Only the stack trace is logged; the exception message is not included.
				m_Delegate.PrintLog("SlideShowImageThread exception: " + message.StackTrace); // 예외 발생 시 로그 출력
			} finally {
				m_bShowTimelapseImagesThread = false;
				// Clearing pause here makes the next slideshow start in play mode.
				m_bShowTimelapseImagesThreadPause = false;
			}
		} // 슬라이드 이미지 스레드 메서드

		// 단일 색상 채널 이미지 버퍼 추출 메서드
		private void Get1ChannelImageBuffer(byte[] buffer1, out byte[] buffer2, Global.COLORCHANNEL nChannel) {
			// The input holds 3 interleaved bytes per pixel, and the output keeps one of them per
			// pixel, chosen by the channel's numeric value. For channel value 1, output pixel 2
			// reads input byte 7. The do-while writes index 0 before testing, so the input needs
			// at least 3 bytes.
			buffer2 = new byte[buffer1.Length / 3];
			int i = 0;
			do {
				buffer2[i] = buffer1[i * 3 + (byte)nChannel];
				i++;
			}
			while (i < buffer2.Length);
		}

		// 스레드 메서드
		#endregion



		/// <summary>
		/// 메서드
		/// </summary>
		#region 메서드


		// 모드 이미지 활성화 메서드
		private void EnableAllImage() { 
			
			// Marshals to the UI thread, then sets the checkbox lock to match m_bAllImageLoad,
			// calling SetImageLock only when the two differ.
			if (InvokeRequired) {
				Invoke(new MethodInvoker(() => {
					EnableAllImage();
				}));
			} else {
				if (chkAllImage.m_bLock != m_bAllImageLoad) {
					chkAllImage.SetImageLock(m_bAllImageLoad);
				}
			}
		} // 모드 이미지 활성화 메서드

		// 영상 조작기 이동 메서드
		private void MoveMovieControl(int nIndex) { 
			
			if (InvokeRequired) {
				Invoke(new MethodInvoker(() => {
					MoveMovieControl(nIndex);
				}));
				return;
			}
			// The slider value moves only while it is visible, but it is repainted either way.
			if (SliderMovie.Visible) {
				SliderMovie.MoveToValue(nIndex);
			}
			SliderMovie.Refresh();
		} // 영상 조작기 이동 메서드

		// 영상 조작기 표시 메서드
		private void ShowMovieControl(bool bShow) { 
			
			if (InvokeRequired) {
				Invoke(new MethodInvoker(() => {
					ShowMovieControl(bShow);
				}));
				return;
			}
			// Layout is suspended so the seven visibility changes cause a single layout pass. Each
			// property is written only when it differs from bShow.
			SuspendLayout(); // 레이아웃 중지
			if (SliderMovie.Visible != bShow) {
				SliderMovie.Visible = bShow;
			}
			if (btnPlay.Visible != bShow) {
				btnPlay.Visible = bShow;
			}
			if (btnStop.Visible != bShow) {
				btnStop.Visible = bShow;
			}
			if (btnRewind.Visible != bShow) {
				btnRewind.Visible = bShow;
			}
			if (btnForward.Visible != bShow) {
				btnForward.Visible = bShow;
			}
			if (btnSlowPlay.Visible != bShow) {
				btnSlowPlay.Visible = bShow;
			}
			if (btnFastPlay.Visible != bShow) {
				btnFastPlay.Visible = bShow;
			}
			ResumeLayout(true); // 레이아웃 재개
			if (bShow) {
				// Repaints the strip from the rewind button to the slider's right edge. With
				// rewind at X=100 and a slider at X=400 that is 300 wide, the strip is 600 wide.
				Invalidate(new Rectangle(btnRewind.Location, new Size(SliderMovie.Location.X + SliderMovie.Width - btnRewind.Location.X, btnRewind.Height)), true);
			}
		} // 영상 조작기 표시 메서드

		// 이미지 합성 저장 버튼 마우스 업 이벤트 핸들러
		private void btnMergeSave_MouseUp(object sender, MouseEventArgs e)
		{
			// The direct save runs only when neither all-image mode nor a scan project is active;
			// the other cases go to the separate save dialog below.
			if (!m_bAllImageLoad && !m_ProjecteInfo.m_bScan) {
				using (SaveFileDialog saveFileDialog = new SaveFileDialog())
				{
					saveFileDialog.InitialDirectory = Environment.CurrentDirectory;
					saveFileDialog.DefaultExt = "jpg";
					saveFileDialog.Filter = "Jpeg (*.jpg)|*.jpg|Tiff (*.tiff)|*.tiff|Bitmap (*.bmp)|*.bmp|Png (*.png)|*.png";
					saveFileDialog.FilterIndex = 0;
					saveFileDialog.RestoreDirectory = true;
					if (saveFileDialog.ShowDialog() == DialogResult.OK) {

							Global.IMAGEFORMAT iMAGEFORMAT = Global.IMAGEFORMAT.JPEG;
							// The dialog's FilterIndex is one-based, so cases 1–4 follow the
							// filter order; any other value keeps JPEG.
							switch (saveFileDialog.FilterIndex)
							{
								case 1:
									iMAGEFORMAT = Global.IMAGEFORMAT.JPEG;
									break;
								case 2:
									iMAGEFORMAT = Global.IMAGEFORMAT.TIFF;
									break;
								case 3:
									iMAGEFORMAT = Global.IMAGEFORMAT.BMP;
									break;
								case 4:
									iMAGEFORMAT = Global.IMAGEFORMAT.PNG;
									break;
							}
							// Merges the snapped channel images at scale 1 using the current
							// brightness, contrast and preview mode.
							byte[] array = ClassFunctions.ImageMerge(m_PreImageSize, 1, m_SnapImages, m_SnapImageBrightness, m_SnapImageContrast, m_PreviewMode);
							if (array != null)
							{
								Bitmap bitmap = null;
								int num = m_PreImageSize.Width;
								int num2 = m_PreImageSize.Height;
								// Zoom 상태가 1이 아닐 경우의 작업
								if (m_PreviewInfo.ZoomLevel != 1.0)
								{
									// When zoomed, the full merged image is cloned and then
									// cropped to the preview window at X,Y, with a row stride of
									// width*3 bytes. num and num2 are passed by ref and give the
									// crop size.
									byte[] array2 = array.Clone() as byte[];
									array = null;
									num = m_PreviewInfo.Width;
									num2 = m_PreviewInfo.Height;

									ClassFunctions.GetSubBitmap(array2, m_PreviewInfo.X, m_PreviewInfo.Y, m_PreImageSize.Width * 3, ref num, ref num2, out array);
								}

								ClassFunctions.BytesToBitmapFor24bppRgb(array, new Size(num, num2), out bitmap, false);
								// When a measurement is displayed, a line and its length are drawn
								// onto the saved image. num5 and num6 convert viewer pixels to
								// view-resolution units, and num7 and num8 convert viewer pixels
								// to saved-image pixels.
								if (m_bDisplaySize) {
									double num5 = (double)m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width / (double)m_ViewerSize.Width;
									double num6 = (double)m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height / (double)m_ViewerSize.Height;
									double num7 = (double)num / (double)m_ViewerSize.Width;
									double num8 = (double)num2 / (double)m_ViewerSize.Height;
									// Squared length of the drag. With dx=30, dy=40 and
									// num5=num6=1 this is 2500, which becomes 50*0.5 = 25, and at
									// zoom 2 the label reads "12.50 ".
									double num9 = Math.Pow(Math.Abs((m_MouseNewPoint.X - m_MouseOldPoint.X) * num5), 2.0) + Math.Pow(Math.Abs((m_MouseNewPoint.Y - m_MouseOldPoint.Y) * num6), 2.0);
									// A zero-length drag draws nothing.
									if (num9 > 0.0)
									{
										num9 = Math.Pow(num9, 0.5) * 0.5;
										string text = (num9 / m_PreviewInfo.ZoomLevel).ToString("####.00 ") + m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER);

									// 게산된 값들 이용하여 원본 이미지에서의 좌표로 변환
										Point point2 = new Point((int)(m_MouseNewPoint.X * num7), (int)(m_MouseNewPoint.Y * num8));
										Point point3 = new Point((int)(m_MouseOldPoint.X * num7), (int)(m_MouseOldPoint.Y * num8));
										// The label sits at the midpoint of the two ends. For
										// (10,20) and (50,80) that is (30,50).
										Point point4 = new Point(Math.Min(point2.X, point3.X) + Math.Abs(point2.X - point3.X) / 2, Math.Min(point2.Y, point3.Y) + Math.Abs(point2.Y - point3.Y) / 2);
										// 그래픽스에 이미지를 그림
										using (Graphics graphics = Graphics.FromImage(bitmap))
										{
											graphics.SmoothingMode = SmoothingMode.HighQuality;
											graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
											graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

											using (GraphicsPath obj = new GraphicsPath())
											{
												// A horizontal line in cap space gives a short
												// crossbar at each end of the measure line, sized
												// relative to the pen width.
												obj.AddLine(new PointF(-10f, 0f), new PointF(10f, 0f));
												using (CustomLineCap customLineCap = new CustomLineCap(null, obj))
												{
													customLineCap.SetStrokeCaps(LineCap.Round, LineCap.Round);
													// Pen width and font size scale by num7, so the
													// marks keep their size relative to the viewer.
													using (Pen pen = new Pen(Color.Red, (float)(2.5 * num7)))
													{
														pen.CustomStartCap = customLineCap;
														pen.CustomEndCap = customLineCap;
														graphics.DrawLine(pen, point2, point3);
													}
												}
											}

											graphics.DrawString(
												 text,
												 new Font("Segoe UI", (float)(14.0 * num7)),
												 Brushes.Red,
												 point4
											);
										}
									}
								}
								// 완성된 이미지를 저장합니다.
								ClassFunctions.VaryQualityLevel(bitmap, iMAGEFORMAT, saveFileDialog.FileName);
								// The bitmap is disposed only after VaryQualityLevel has written
								// the file.
								bitmap.Dispose();
								bitmap = null;
								array = null;
							}
							return;
						
					}
				}
			} else {
				// This path needs a selected folder row, because its Path cell gives the save
				// form's source path.
				if (FolderList.SelectedRows.Count == 0)
				{
					return;
				}
				// The save form gets its own delegate set, built from this form's handlers.
				FormDataImageSave formDataImageSave = new FormDataImageSave(Owner, Global.VIEWMODE.MERGE, new Global.DELEGATE
				{
					ShowProgressMessage = new Global.DELEGATE.DelegateShowProgressMessage(m_Delegate.ShowProgressMessage),
					ProgessMessageCancel = new Global.DELEGATE.DelegateProgessMessageCancel(m_Delegate.ProgessMessageCancel),
					ProgessMessageHandle = new Global.DELEGATE.DelegateProgessMessageHandle(m_Delegate.ProgessMessageHandle),
					ChangeProgressMessage = new Global.DELEGATE.DelegateChangeProgressMessage(m_Delegate.ChangeProgressMessage),
					ChangeProgressMessageStep = new Global.DELEGATE.DelegateChangeProgressMessageStep(m_Delegate.ChangeProgressMessageStep),
					HideProgressMessage = new Global.DELEGATE.DelegateHideProgressMessage(m_Delegate.HideProgressMessage),
					ShowAlertMessage = new Global.DELEGATE.DelegateShowAlertMessage(m_Delegate.ShowAlertMessage),
					HideAlertMessage = new Global.DELEGATE.DelegateHideAlertMessage(m_Delegate.HideAlertMessage),
					ShowDialogProgress = new Global.DELEGATE.DelegateShowDialogProgress(m_Delegate.ShowDialogProgress),
					HideProgress = new Global.DELEGATE.DelegateHideProgress(m_Delegate.HideProgress),
					GetCaption = new Global.DELEGATE.DelegateGetCaption(m_Delegate.GetCaption),
					PrintLog = new Global.DELEGATE.DelegatePrintLog(m_Delegate.PrintLog)
				});
				try
				{
					formDataImageSave.m_bDisplaySize = m_bDisplaySize;
					if (formDataImageSave.m_bDisplaySize)
					{
						formDataImageSave.m_mousePoint1 = m_MouseNewPoint;
						formDataImageSave.m_mousePoint2 = m_MouseOldPoint;
						formDataImageSave.m_OldViewSize = m_ViewerSize;
					}
					formDataImageSave.m_ProjecteInfo = m_ProjecteInfo;
					// Preview info is cloned so the save form cannot move this view; the other
					// objects are passed as references.
					formDataImageSave.m_PreviewInfo = (m_PreviewInfo.Clone() as PREVIEWINFO);
					formDataImageSave.m_VesselInfo = m_VesselInfo;
					formDataImageSave.m_nImageSelectedIndex = m_nImageSelectedIndex;
					formDataImageSave.m_nSelectWellIndex = m_nSelectWellIndex;
					formDataImageSave.m_nSelectPointIndex = m_nSelectPointIndex;
					formDataImageSave.m_PointInfo = m_PointInfo;
					formDataImageSave.m_bAllImageLoad = m_bAllImageLoad;
					DataGridViewRow dataGridViewRow = FolderList.SelectedRows[0];
					formDataImageSave.m_FullPath = dataGridViewRow.Cells["Path"].Value.ToString();
					formDataImageSave.m_PreviewMode = m_PreviewMode;
					formDataImageSave.m_SnapImageBrightness = m_SnapImageBrightness;
					formDataImageSave.m_SnapImageContrast = m_SnapImageContrast;
					// The preview bytes are copied only for the mode pairs tested here. The copy
					// length, width*3*height, must not exceed m_PreviewImage's size.
					if (m_bAllImageLoad)
					{
						if (m_ProjecteInfo.m_bScan)
						{
								formDataImageSave.m_PreviewImage = new byte[m_PreImageSize.Width * 3 * m_PreImageSize.Height];
								formDataImageSave.m_PreImageSize = m_PreImageSize;
								Array.Copy(m_PreviewImage, formDataImageSave.m_PreviewImage, m_PreImageSize.Width * 3 * m_PreImageSize.Height);
						}
					}
					else if (!m_ProjecteInfo.m_bScan)
					{
						formDataImageSave.m_PreviewImage = new byte[m_PreImageSize.Width * 3 * m_PreImageSize.Height];
						formDataImageSave.m_PreImageSize = m_PreImageSize;
						Array.Copy(m_PreviewImage, formDataImageSave.m_PreviewImage, m_PreImageSize.Width * 3 * m_PreImageSize.Height);
					}
					formDataImageSave.StartPosition = FormStartPosition.CenterParent;
					formDataImageSave.ShowDialog();
				}
				finally
				{
					if (formDataImageSave != null)
					{
						formDataImageSave.Dispose();
					}
				}
			}
		} // 이미지 합성 저장 버튼 마우스 업 이벤트 핸들러

		// 이미지 표시기 마우스 다운 이벤트 핸들러
		private void picView_MouseDown(object sender, MouseEventArgs e) {
			// Presses are ignored while a preview render or a wheel action is in progress.
			if (m_bPreviewImage || m_bWheel) {
				return;
			}
			m_bViewDown = true; // 마우스 다운 상태 설정
			m_MouseType = e.Button; // 클릭한 마우스 버튼 저장
			// A new press clears any displayed measurement.
			m_bDisplaySize = false; // Display 크기 계산 비활성화
			picViewMouseDown(m_PreviewInfo, m_PreImageSize, e.Location); // 이미지 표시기 마우스 다운 이벤트 핸들러 호출
		} // 이미지 표시기 마우스 다운 이벤트 핸들러

		// 이미지 표시기 마우스 이동 이벤트 핸들러
		private void picView_MouseMove(object sender, MouseEventArgs e)
		{
			if (!m_bPreviewImage && !m_bWheel)
			{
				// Hover with no drag in all-image mode shows the name of the well under the
				// cursor.
				if (!m_bViewDown && m_bAllImageLoad)
				{
					if (m_VesselInfo == null)
					{
						return;
					}
					Size imageResolution = FormMain.AllImageResolution;
					Point location = e.Location;
					// Maps viewer pixels to all-image pixels. When zoomed, the scaled offset is
					// divided by the zoom and added to the preview origin.
					float num = (float)imageResolution.Width / (float)picView.Width;
					float num2 = (float)imageResolution.Height / (float)picView.Height;

					PointF pointF = new PointF((float)location.X * num, (float)location.Y * num2);

					if (m_PreviewInfo.ZoomLevel != 1.0)
					{
						pointF.X = (float)(m_PreviewInfo.X + location.X * num / m_PreviewInfo.ZoomLevel);
						pointF.Y = (float)(m_PreviewInfo.Y + location.Y * num2 / m_PreviewInfo.ZoomLevel);
					}

					// 마우스가 현재 위치한 웰의 좌표를 계산하고 해당 위치에 대한 툴팁을 보여줍니다.

					int num3 = m_VesselInfo.nX;
					int num4 = m_VesselInfo.nY;
					// Dish, glass and chip types use a fixed grid instead of the vessel's nX/nY.
					if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
					{
						num3 = 18;
						num4 = 9;
					}
					else if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
					{
						num3 = 26;
						num4 = 13;
					}
					else if (m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS || m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP)
					{
						num3 = 22;
						num4 = 16;
					}
					Size size = new Size(imageResolution.Width / num3, imageResolution.Height / num4);

					// Shrinks one side of the cell to the project image's aspect ratio. For
					// example, 2200x1600 over 22x16 gives 100x100, and a 1600x1200 image then
					// needs a height of 75.
					if (size.Width * m_ProjecteInfo.m_ImageResolution.Height > size.Height * m_ProjecteInfo.m_ImageResolution.Width)
					{
						size.Width = size.Height * m_ProjecteInfo.m_ImageResolution.Width / m_ProjecteInfo.m_ImageResolution.Height;
					}
					else
					{
						size.Height = size.Width * m_ProjecteInfo.m_ImageResolution.Height / m_ProjecteInfo.m_ImageResolution.Width;
					}
					// Both sides are rounded up to a multiple of 4, so 75 becomes 76.
					if (size.Width % 4 != 0)
					{
						size.Width += 4 - size.Width % 4;
					}
					if (size.Height % 4 != 0)
					{
						size.Height += 4 - size.Height % 4;
					}
					// Leftover space is spread as a gap after each cell: (1600-16*76)/16 = 24, so
					// each row then spans 100 pixels.
					SizeF sizeF = new SizeF((float)(imageResolution.Width - num3 * size.Width) / (float)num3, (float)(imageResolution.Height - num4 * size.Height) / (float)num4);
					int num5 = (int)((float)pointF.X / ((float)size.Width + sizeF.Width));
					int num6 = (int)((float)pointF.Y / ((float)size.Height + sizeF.Height));

					// 선택된 웰의 이름을 표시합니다.
					string text = string.Format("{0}{1:00}", (char)(65 + num6), num5 + 1);

					Point point = new Point(e.X + 15, e.Y - 15);
					Rectangle rectangle = new Rectangle(new Point(0, 0), m_ViewerSize);
					if (rectangle.Contains(e.Location))
					{
						// The tooltip is re-shown only when it is inactive or its text or position
						// changed, which avoids redrawing it on every move. int.MaxValue keeps it
						// up.
						if (!toolTip.Active || text != toolTip.GetToolTip(picView) || !point.Equals(m_toolTipPlateInfoPoint))
						{
							m_toolTipPlateInfoPoint = point;
							toolTip.Show(text, picView, m_toolTipPlateInfoPoint, 2147483647);
						}
					}
					else if (toolTip.Active)
					{
						toolTip.SetToolTip(picView, null);
					}
					if (!picView.Focused)
					{
						// Takes focus on a move when not focused, and ends the handler there.
						picView.Focus();
						return;
					}
				}
				else if (!m_bViewDown)
				{
					if (!picView.Focused)
					{
						picView.Focus();
						return;
					}
				}
				else
				{
					// Marks a drag and passes it on to the shared move handler.
					m_bMouseMove = true;
					picViewMouseMove(m_PreviewInfo, m_PreImageSize, e.Location);
				}
			}
		} // 이미지 표시기 마우스 이동 이벤트 핸들러

		private void picView_MouseLeave(object sender, EventArgs e) {
			if (toolTip.Active) {
				toolTip.SetToolTip(picView, null);
			}
		} // 이미지 표시기 마우스 떠날때 툴팁 해제 이벤트 핸들러

		// 이미지 표시기 마우스 업 이벤트 핸들러
		private void picView_MouseUp(object sender, MouseEventArgs e) {
			// Drag flags are cleared before any early return, so a release always ends the drag.
			m_bViewDown = false;
			m_bNaviDown = false;
			m_bMouseMove = false;
			if (m_ProjecteInfo == null) {
				return;
			}
			// A middle-button release with no measurement triggers no re-render.
			if (e.Button == MouseButtons.Middle && !m_bDisplaySize) {
				return;
			}
			// All-image and stitched-scan rendering run on the thread pool; a single image is
			// re-read through ReadImageThread.
			if (m_bAllImageLoad) {
				ThreadPool.QueueUserWorkItem(new WaitCallback(AllImageRendering), null);
				return;
			}
			if (m_ProjecteInfo.m_bScan) {
				ThreadPool.QueueUserWorkItem(new WaitCallback(StitchImageRendering), null);
				return;
			}
			ReadImageThread();
		} // 이미지 표시기 마우스 업 이벤트 핸들러
		#endregion #region 메서드
	}
}

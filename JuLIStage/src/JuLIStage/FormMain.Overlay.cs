/*
 * Turns mouse drags on the preview into panning of the zoomed view or moving of the map's selected
 * rectangle. After each change it re-initialises a separate map navigator window, found through a
 * stored handle, so the navigator matches. Pan and selection moves share m_MouseOldPoint and
 * m_MouseNewPoint, and the old point is advanced after each applied step so each move adds only
 * its latest delta. Overlay images are merged from per-channel snaps or map images using
 * per-channel brightness and contrast set by slider buttons, and are re-rendered on a thread-pool
 * thread while the progress dialog is shown. The file also creates and tears down the embedded
 * timelapse progress form, releases the camera and LED on close, and lets the main window be
 * dragged and then recentred.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Information;

namespace JuLIStage
{
	public partial class FormMain : Form
	{
		#region 화면 전환

		/// <summary>
		/// Handles one pointer move over the preview in one of three ways: navigator drag, pan, or
		/// moving the selection rectangle. m_bDrawDish is updated before the button check, so hover
		/// state follows the pointer even when no button is held.
		/// </summary>
		private void picViewMouseMove(PREVIEWINFO PreviewInfo, Size ControlSize, Point mouseDown)
		{
			bool bZoomScale = (PreviewInfo.ZoomLevel != 1);
			m_bDrawDish = m_PreviewVesselInfo.m_DrawVessel.Contains(mouseDown) || m_PreviewVesselInfo.m_DrawWell.Contains(mouseDown);

			if (!m_bViewDown) return;
			// Navigator dragging applies only when the view is zoomed, so at zoom 1 a press inside
			// the navigator does nothing here.
			if (m_bNaviDown & m_NaviArea.Contains(mouseDown) & bZoomScale)
			{
				double percentX = 0;
				double percentY = 0;
				// Pointer offset from the navigator origin, divided by the navigator-to-control
				// scale. For example, a navigator 200 wide on an 800-wide control gives a scale of
				// 0.25, and a pointer 50 px right of the origin gives (0−50)/0.25 = −200. Moving
				// right therefore yields negative values.
				percentX = (m_NaviArea.X - mouseDown.X) / ((double)m_NaviArea.Width / (double)ControlSize.Width);
				percentY = (m_NaviArea.Y - mouseDown.Y) / ((double)m_NaviArea.Height / (double)ControlSize.Height);
				ClassFunctions.MoveMainPicToGab(PreviewInfo, ControlSize, ref m_MouseOldPoint, ref m_MouseNewPoint, percentX, percentY);
				// The snapshot is redrawn explicitly only while live camera preview is off.
				if (!m_bCameraPreview)
					CameraSnapPreview();
			}
			else if (!m_bNaviDown)
			{
				// Scales the pointer from picture-box pixels to preview pixels. With a 640-wide
				// picture and a 1280-wide preview the divisor is 0.5, so X = 100 maps to 200. This
				// value is reused by the autofocus distance check below.
				double percentX = mouseDown.X / ((double)m_ViewPictureSize.Width / (double)PreviewInfo.Width);
				double percentY = mouseDown.Y / ((double)m_ViewPictureSize.Height / (double)PreviewInfo.Height);
				if (bZoomScale && m_MouseType == MouseButtons.Left)
				{
					// In map-making mode with live preview off, a left drag moves the selection
					// rectangle when the press landed on it (m_bMapContains); otherwise it pans.
					if (!m_bCameraPreview && m_MapInfo.bMakeMap)
					{
						m_MouseNewPoint = new Point(mouseDown.X, mouseDown.Y);
						// At snap zoom 1 neither the selection nor the view moves; the snapshot is
						// only redrawn.
						if (m_SnapImageInfo.ZoomLevel != 1)
						{
							if (m_bMapContains)//확대 스캔영역에서 근처를 누르면
							{
								// fZoomMultifly converts picture-box pixels into zoomed-preview
								// pixels, and the lines below divide by ZoomLevel again. For
								// example, with a 1000-wide preview, zoom 2 and a 500-wide
								// picture, the multiplier is 4. A 10 px drag to the right gives
								// Old−New = −10, so X grows by 10·4/2 = 20 and the rectangle
								// follows the pointer.
								float fZoomMultiflyX = (float)(((PreviewInfo.Width) * PreviewInfo.ZoomLevel) / m_ViewPictureSize.Width);
								float fZoomMultiflyY = (float)(((PreviewInfo.Height) * PreviewInfo.ZoomLevel) / m_ViewPictureSize.Height);

								m_MapInfo.SelectedArea.X -= (int)((m_MouseOldPoint.X - m_MouseNewPoint.X) * fZoomMultiflyX / PreviewInfo.ZoomLevel);
								m_MapInfo.SelectedArea.Y -= (int)((m_MouseOldPoint.Y - m_MouseNewPoint.Y) * fZoomMultiflyY / PreviewInfo.ZoomLevel);

								// Clamps the rectangle inside the zoomed preview extent, 0 to
								// Width·ZoomLevel, clamping the left/top edge first and then the
								// right/bottom edge.
								if (m_MapInfo.SelectedArea.X < 0)
									m_MapInfo.SelectedArea.X = 0;
								if (m_MapInfo.SelectedArea.Y < 0)
									m_MapInfo.SelectedArea.Y = 0;

								if (m_MapInfo.SelectedArea.X + m_MapInfo.SelectedArea.Width > (PreviewInfo.Width * PreviewInfo.ZoomLevel))
									m_MapInfo.SelectedArea.X = (int)(PreviewInfo.Width * PreviewInfo.ZoomLevel) - m_MapInfo.SelectedArea.Width;
								if (m_MapInfo.SelectedArea.Y + m_MapInfo.SelectedArea.Height > (PreviewInfo.Height * PreviewInfo.ZoomLevel))
									m_MapInfo.SelectedArea.Y = (int)(PreviewInfo.Height * PreviewInfo.ZoomLevel) - m_MapInfo.SelectedArea.Height;

								// Advancing the old point makes the next move apply only the new
								// delta. Without this, each event would re-add the whole distance
								// since the press.
								m_MouseOldPoint = m_MouseNewPoint;
							}
							else
							{
								ClassFunctions.MoveMainPicToGab(PreviewInfo, ControlSize, ref m_MouseOldPoint, ref m_MouseNewPoint, percentX, percentY);
							}
						}
						CameraSnapPreview();
					}
					else
					{
						ClassFunctions.MoveMainPicToGab(PreviewInfo, ControlSize, ref m_MouseOldPoint, ref m_MouseNewPoint, percentX, percentY);
						if (!m_bCameraPreview)
							CameraSnapPreview();
					}
				}
				else
				{
					// Handles the unzoomed case, or a zoomed drag with a button other than left.
					if (!m_bCameraPreview)
					{
						m_MouseNewPoint = new Point(mouseDown.X, mouseDown.Y);
						// A right drag only records the point, then returns before the autofocus
						// check and the navigator refresh.
						if (m_MouseType == MouseButtons.Right) return;
						if (m_bMapContains & m_bMapMode & m_MapInfo.bMakeMap)
						{
							float fZoomMultiflyX = (float)(((PreviewInfo.Width) * PreviewInfo.ZoomLevel) / m_ViewPictureSize.Width);
							float fZoomMultiflyY = (float)(((PreviewInfo.Height) * PreviewInfo.ZoomLevel) / m_ViewPictureSize.Height);

							// Unlike the zoomed branch, the delta is not divided by ZoomLevel, and
							// the clamps below use the unzoomed preview size.
							m_MapInfo.SelectedArea.X -= (int)((m_MouseOldPoint.X - m_MouseNewPoint.X) * fZoomMultiflyX);
							m_MapInfo.SelectedArea.Y -= (int)((m_MouseOldPoint.Y - m_MouseNewPoint.Y) * fZoomMultiflyY);

							if (m_MapInfo.SelectedArea.X < 0)
								m_MapInfo.SelectedArea.X = 0;
							if (m_MapInfo.SelectedArea.Y < 0)
								m_MapInfo.SelectedArea.Y = 0;

							if (m_MapInfo.SelectedArea.X + m_MapInfo.SelectedArea.Width > PreviewInfo.Width)
								m_MapInfo.SelectedArea.X = PreviewInfo.Width - m_MapInfo.SelectedArea.Width;
							if (m_MapInfo.SelectedArea.Y + m_MapInfo.SelectedArea.Height > PreviewInfo.Height)
								m_MapInfo.SelectedArea.Y = PreviewInfo.Height - m_MapInfo.SelectedArea.Height;

							m_MouseOldPoint = m_MouseNewPoint;
						}
						if (m_MouseType == MouseButtons.Middle || m_MouseType == MouseButtons.Left)
							CameraSnapPreview();
					}
					// The new point is recorded even while live preview is on, where nothing above
					// moved.
					m_MouseNewPoint = new Point(mouseDown.X, mouseDown.Y);
				}

				// Cancels ROI autofocus if the pointer, in preview pixels, is more than 20 from
				// the autofocus point on either axis. For example, an AF point at (300,200) with
				// the pointer mapped to (325,200) differs by 25, so autofocus stops.
				if (Math.Abs(m_AFPoint.X - percentX) > 20 || Math.Abs(m_AFPoint.Y - percentY) > 20)
				{
					m_bForceROIAFStop = true;
					m_bROIAF = false;
				}
			}

			// Re-initialises the navigator with the current map and snap info so its indicator
			// tracks the drag. A null from FromHandle, meaning no control owns the handle, skips
			// the refresh.
			if (!m_bCameraPreview && m_MapInfo.bMakeMap && m_MapNaviHandle != (IntPtr)0)
			{
				FormMapNavigator formMapNavi = (FormMapNavigator)FormMapNavigator.FromHandle(m_MapNaviHandle);
				if (formMapNavi != null)
				{
					formMapNavi.m_delegateNaviInitialize(m_MapInfo, m_SnapImageInfo, false, true);
				}
			}
		}

		/// <summary>
		/// Applies a pan delta from the navigator by moving the snap viewport opposite to the drag,
		/// then clamping it inside the map. For example, with a map 4000 wide and a viewport 1000
		/// wide at X = 2900, a delta of −200 gives 3100, and 3100+1000 ≥ 4000 clamps X to 3000.
		/// Coordinates are cast to short.
		/// </summary>
		private void MapNaviViewMove(int nMovedX, int nMovedY)
		{
			m_SnapImageInfo.X -= (short)nMovedX;
			m_SnapImageInfo.Y -= (short)nMovedY;

			if (m_SnapImageInfo.X < 0)
				m_SnapImageInfo.X = 0;
			if (m_SnapImageInfo.Y < 0)
				m_SnapImageInfo.Y = 0;

			if (m_SnapImageInfo.X + m_SnapImageInfo.Width >= m_MapInfo.MapResolution.Width)
				m_SnapImageInfo.X = (short)(m_MapInfo.MapResolution.Width - m_SnapImageInfo.Width);
			if (m_SnapImageInfo.Y + m_SnapImageInfo.Height >= m_MapInfo.MapResolution.Height)
				m_SnapImageInfo.Y = (short)(m_MapInfo.MapResolution.Height - m_SnapImageInfo.Height);

			CameraSnapPreview();

			if (m_MapNaviHandle != (IntPtr)0)
			{
				FormMapNavigator formMapNavi = (FormMapNavigator)FormMapNavigator.FromHandle(m_MapNaviHandle);
				if (formMapNavi != null)
				{
					formMapNavi.m_delegateNaviInitialize(m_MapInfo, m_SnapImageInfo, false, true);
				}
			}
		}

		/// <summary>
		/// Moves the selected area by a navigator delta with the same clamp against the map
		/// resolution, then redraws and refreshes the navigator. When bMove is set, the stage is
		/// also moved to the selection.
		/// </summary>
		private void MapNaviSelectedMove(int nMovedX, int nMovedY, bool bMove)
		{
			m_MapInfo.SelectedArea.X -= nMovedX;
			m_MapInfo.SelectedArea.Y -= nMovedY;

			if (m_MapInfo.SelectedArea.X < 0)
				m_MapInfo.SelectedArea.X = 0;
			if (m_MapInfo.SelectedArea.Y < 0)
				m_MapInfo.SelectedArea.Y = 0;

			if (m_MapInfo.SelectedArea.X + m_MapInfo.SelectedArea.Width > m_MapInfo.MapResolution.Width)
				m_MapInfo.SelectedArea.X = m_MapInfo.MapResolution.Width - m_MapInfo.SelectedArea.Width;
			if (m_MapInfo.SelectedArea.Y + m_MapInfo.SelectedArea.Height > m_MapInfo.MapResolution.Height)
				m_MapInfo.SelectedArea.Y = m_MapInfo.MapResolution.Height - m_MapInfo.SelectedArea.Height;

			CameraSnapPreview();

			if (m_MapNaviHandle != (IntPtr)0)
			{
				FormMapNavigator formMapNavi = (FormMapNavigator)FormMapNavigator.FromHandle(m_MapNaviHandle);
				if (formMapNavi != null)
				{
					formMapNavi.m_delegateNaviInitialize(m_MapInfo, m_SnapImageInfo, false, true);
				}
			}

			if (bMove)
			{
				// When the selected plate index equals PointIndex − 1, the move runs synchronously
				// on this thread. Otherwise it is queued to the thread pool with different flags
				// while the modal progress dialog is shown.
				if (m_nSelectedPlateIndex == m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1)
				{
					MoveMapToPoint(new object[] { false, false });
				}
				else
				{
					ThreadPool.QueueUserWorkItem(new WaitCallback(MoveMapToPoint), new object[] { true, true });
					ShowDialogProgress();
				}
			}
		}

		#endregion

		#region 미리보기 영역 및 기타 함수

		/// <summary>
		/// Resets the preview origin and sizes the preview to the camera resolution divided by the
		/// zoom level. For example, 2048×1536 at zoom 2 gives 1024×768.
		/// </summary>
		void SetPreviewInfo()
		{
			Size resolution = CAMERA.CameraResolution;

			m_PreviewInfo.Y = m_PreviewInfo.X = 0;
			m_PreviewInfo.Width = (short)((double)resolution.Width / m_PreviewInfo.ZoomLevel);
			m_PreviewInfo.Height = (short)((double)resolution.Height / m_PreviewInfo.ZoomLevel);
		}

		/// <summary>
		/// Same as SetPreviewInfo, but for the snapshot viewport, using m_CameraSnapSize and the
		/// snap zoom level.
		/// </summary>
		void SetSnapInfo()
		{
			m_SnapImageInfo.Y = m_SnapImageInfo.X = 0;
			m_SnapImageInfo.Width = (short)((double)m_CameraSnapSize.Width / m_SnapImageInfo.ZoomLevel);
			m_SnapImageInfo.Height = (short)((double)m_CameraSnapSize.Height / m_SnapImageInfo.ZoomLevel);
		}

		#endregion

		/// <summary>
		/// Releases the camera only if it is playing and turns the LED off only if the serial link
		/// reports it is open. Any exception is logged with its stack trace instead of propagating
		/// out of the close event.
		/// </summary>
		private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				PrintLog("Form Close!!!!!!!!!!!!!!");
				if (m_Camera != null)
				{
					if (m_Camera.m_bPlay)
					{
						m_Camera.CameraUnInit(false);
					}
				}
				if (m_Serial != null)
				{
					if (m_Serial.GetSerialStatus())
					{
						CameraLedOff(false);
					}
				}
			}
			catch (Exception e1)
			{
				PrintLog("FormMain_FormClosed exception: " + e1.StackTrace);
			}
		}

		#region 하부 챔버 기능, 언더레이 처리 기능

		/// <summary>
		/// Runs on a thread-pool thread. Its caller shows the progress dialog right after queuing
		/// this, and HideProgress closes that dialog once the overlay has been rendered.
		/// </summary>
		private void OverRayImagePreviewThread(object param)
		{
			Thread.Sleep(100);
			OverRayImagePreview(true);
			HideProgress(false);
		}

		/// <summary>
		/// Pauses the camera when asked, then picks its source: map images when m_bMapModeCapture
		/// is set, snap images otherwise. In pseudo-colour mode only the current preview mode's
		/// channel is shown; otherwise the enabled channels are merged with the per-channel
		/// brightness and contrast. A null buffer shows nothing, and the camera is not resumed
		/// here.
		/// </summary>
		private void OverRayImagePreview(bool bCameraControl = true)
		{
			if (bCameraControl) SetCameraPause(true);

			byte[] OverRayImageBuffer = null;

			if (m_bMapModeCapture)
			{
				if (m_bPseudoColor)
				{
					// Clone gives a separate copy of the stored channel, so whatever the display
					// path does to the buffer leaves the map image unchanged.
					OverRayImageBuffer = (m_MapInfo.MapImage[(int)m_PreviewMode].Clone()) as byte[];
				}
				else
				{
					OverRayImageBuffer = ClassFunctions.ImageMerge(m_MapInfo.MapResolution, 1, m_MapInfo.MapImage, m_SnapImageBrightness, m_SnapImageContrast, m_MapInfo.Channel);
				}

				if (OverRayImageBuffer != null)
				{
					EditModePreview(true, OverRayImageBuffer, m_MapInfo.MapResolution.Width, m_MapInfo.MapResolution.Height);
				}
			}
			else
			{
				if (m_bPseudoColor)
				{
					OverRayImageBuffer = (m_SnapImages[(int)m_PreviewMode].Clone()) as byte[];
				}
				else
				{
					// The lock state of each of the four overlay buttons decides which snap
					// channels join the merge.
					bool[] bOverrayButton = new bool[4];
					for (int i = 0; i < 4; i++)
					{
						bOverrayButton[i] = m_OverrayButton[i].m_bLock;
					}

					OverRayImageBuffer = ClassFunctions.ImageMerge(new Size(m_SnapImageInfo.Width, m_SnapImageInfo.Height), 1, m_SnapImages, m_SnapImageBrightness, m_SnapImageContrast, bOverrayButton);
				}

				if (OverRayImageBuffer != null)
				{
					EditModePreview(true, OverRayImageBuffer, m_SnapImageInfo.Width, m_SnapImageInfo.Height);
				}
			}
			OverRayImageBuffer = null;
		}

		/// <summary>
		/// Toggles the lock of the overlay button that was clicked. In map capture mode the new
		/// state is mirrored into m_MapInfo.Channel, so the map merge uses the same channels. The
		/// overlay is then re-rendered in the background, even when the sender is not one of the
		/// buttons.
		/// </summary>
		private void chkOverRay_MouseUp(object sender, MouseEventArgs e)
		{
			if (sender is ControlButton2)
			{
				for (int i = 0; i < 4; i++)
				{
					if (sender.Equals(m_OverrayButton[i]))
					{
						m_OverrayButton[i].SetImageLock(!m_OverrayButton[i].m_bLock);

						if (m_bMapMode && m_bMapModeCapture)
						{
							m_MapInfo.Channel[i] = m_OverrayButton[i].m_bLock;
						}
					}
				}
			}

			ThreadPool.QueueUserWorkItem(new WaitCallback(OverRayImagePreviewThread));
			ShowDialogProgress();
		}

		#endregion

		#region 하부 챔버 언더레이 컨트롤 컨트롤에러누락 메모.

		/// <summary>
		/// Maps each of the sixteen adjust buttons to a slider. Even indices 0, 2, 4, 6 are
		/// brightness and odd indices 1, 3, 5, 7 are contrast, and the colour index is the slider
		/// index divided by two. Each press moves the slider one step and updates the matching
		/// brightness or contrast entry.
		/// </summary>
		private void btnOverRayEdit_MouseUp(object sender, MouseEventArgs e)
		{
			bool bPlus = false;
			bool bBright = false;
			int nIndex = 0;
			int nColorIndex = 0;

			if (sender.Equals(btnOverRayBBDown))
			{
				bPlus = false;
				nIndex = 0;
				nColorIndex = 0;// CHANNEL.BLUE;
				bBright = true;
			}
			else if (sender.Equals(btnOverRayBBUp))
			{
				bPlus = true;
				nIndex = 0;
				nColorIndex = 0;// CHANNEL.BLUE;
				bBright = true;
			}
			else if (sender.Equals(btnOverRayGBDown))
			{
				bPlus = false;
				nIndex = 2;
				nColorIndex = 1;// CHANNEL.GREEN;
				bBright = true;
			}
			else if (sender.Equals(btnOverRayGBUp))
			{
				bPlus = true;
				nIndex = 2;
				nColorIndex = 1;// CHANNEL.GREEN;
				bBright = true;
			}
			else if (sender.Equals(btnOverRayRBDown))
			{
				bPlus = false;
				nIndex = 4;
				nColorIndex = 2;// CHANNEL.RED;
				bBright = true;
			}
			else if (sender.Equals(btnOverRayRBUp))
			{
				bPlus = true;
				nIndex = 4;
				nColorIndex = 2;// CHANNEL.RED;
				bBright = true;
			}
			else if (sender.Equals(btnOverRayDBDown))
			{
				bPlus = false;
				nIndex = 6;
				nColorIndex = 3;
				bBright = true;
			}
			else if (sender.Equals(btnOverRayDBUp))
			{
				bPlus = true;
				nIndex = 6;
				nColorIndex = 3;
				bBright = true;
			}
			else if (sender.Equals(btnOverRayBCDown))
			{
				bPlus = false;
				nIndex = 1;
				nColorIndex = 0;// CHANNEL.BLUE;
			}
			else if (sender.Equals(btnOverRayBCUp))
			{
				bPlus = true;
				nIndex = 1;
				nColorIndex = 0;// CHANNEL.BLUE;
			}
			else if (sender.Equals(btnOverRayGCDown))
			{
				bPlus = false;
				nIndex = 3;
				nColorIndex = 1;// CHANNEL.GREEN;
			}
			else if (sender.Equals(btnOverRayGCUp))
			{
				bPlus = true;
				nIndex = 3;
				nColorIndex = 1;// CHANNEL.GREEN;
			}
			else if (sender.Equals(btnOverRayRCDown))
			{
				bPlus = false;
				nIndex = 5;
				nColorIndex = 2;// CHANNEL.RED;
			}
			else if (sender.Equals(btnOverRayRCUp))
			{
				bPlus = true;
				nIndex = 5;
				nColorIndex = 2;// CHANNEL.RED;
			}
			else if (sender.Equals(btnOverRayDCDown))
			{
				bPlus = false;
				nIndex = 7;
				nColorIndex = 3;
			}
			else if (sender.Equals(btnOverRayDCUp))
			{
				bPlus = true;
				nIndex = 7;
				nColorIndex = 3;
			}

			// A step past the slider range returns before updating the label or re-rendering. For
			// example, a value at MaxValue 255 plus one gives 256 > 255, so nothing changes.
			if (bPlus)
			{
				if (m_OverraySettingSlider[nIndex].Value + 1 > m_OverraySettingSlider[nIndex].MaxValue) return;
				m_OverraySettingSlider[nIndex].moveToValue(m_OverraySettingSlider[nIndex].Value + 1);
			}
			else
			{
				if (m_OverraySettingSlider[nIndex].Value - 1 < m_OverraySettingSlider[nIndex].MinValue) return;
				m_OverraySettingSlider[nIndex].moveToValue(m_OverraySettingSlider[nIndex].Value - 1);
			}

			m_OverraySettingLabel[nIndex].Text = m_OverraySettingSlider[nIndex].Value.ToString();

			if (bBright)
			{
				m_SnapImageBrightness[nColorIndex] = (byte)m_OverraySettingSlider[nIndex].Value;
			}
			else
			{
				m_SnapImageContrast[nColorIndex] = (double)m_OverraySettingSlider[nIndex].Value;
			}

			OverRayImagePreview();
		}

		/// <summary>
		/// Resets every channel to brightness 100 and contrast 0, then syncs each slider pair (2i
		/// for brightness, 2i+1 for contrast) and its labels. The overlay is re-rendered only when
		/// live preview is off.
		/// </summary>
		private void btnOverRayDefault_MouseUp(object sender, MouseEventArgs e)
		{
			for (int i = 0; i < 4; i++)
			{
				m_SnapImageBrightness[i] = 100;
				m_SnapImageContrast[i] = 0;
			}

			m_OverraySettingSlider[0].moveToValue((double)m_SnapImageBrightness[0]);
			m_OverraySettingSlider[1].moveToValue((double)m_SnapImageContrast[0]);
			m_OverraySettingLabel[0].Text = m_SnapImageBrightness[0].ToString();
			m_OverraySettingLabel[1].Text = m_SnapImageContrast[0].ToString();

			m_OverraySettingSlider[2].moveToValue((double)m_SnapImageBrightness[1]);
			m_OverraySettingSlider[3].moveToValue((double)m_SnapImageContrast[1]);
			m_OverraySettingLabel[2].Text = m_SnapImageBrightness[1].ToString();
			m_OverraySettingLabel[3].Text = m_SnapImageContrast[1].ToString();

			m_OverraySettingSlider[4].moveToValue((double)m_SnapImageBrightness[2]);
			m_OverraySettingSlider[5].moveToValue((double)m_SnapImageContrast[2]);
			m_OverraySettingLabel[4].Text = m_SnapImageBrightness[2].ToString();
			m_OverraySettingLabel[5].Text = m_SnapImageContrast[2].ToString();

			m_OverraySettingSlider[6].moveToValue((double)m_SnapImageBrightness[3]);
			m_OverraySettingSlider[7].moveToValue((double)m_SnapImageContrast[3]);
			m_OverraySettingLabel[6].Text = m_SnapImageBrightness[3].ToString();
			m_OverraySettingLabel[7].Text = m_SnapImageContrast[3].ToString();

			if (!m_bCameraPreview)
				OverRayImagePreview();
		}

		#endregion

		//프로그래스 다이얼로그 - 타임랩스 시작과 종료를 제외한 상세정보 보여주기
		public DialogResult ShowProgressTimelapse()
		{
			// On a non-UI thread the call is marshalled through Invoke and re-entered. res is
			// never reassigned on the UI path, so the method returns DialogResult.None in every
			// case.
			DialogResult res = DialogResult.None;

			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate()
				{
					res = ShowProgressTimelapse();
				}));
			}
			else
			{
				// Closes any existing timelapse form first, so only one embedded instance and one
				// set of event subscriptions exist at a time.
				HideProgressTimelapse();
				FormProgressForTimelapse formProgress = new FormProgressForTimelapse(this, new DELEGATE()
				{
					ShowProgressMessage = new DELEGATE.DelegateShowProgressMessage(ShowProgressMessage),
					ProgessMessageCancel = new DELEGATE.DelegateProgessMessageCancel(ProgessMessageCancel),
					ProgessMessageHandle = new DELEGATE.DelegateProgessMessageHandle(ProgessMessageHandle),
					ChangeProgressMessage = new DELEGATE.DelegateChangeProgressMessage(ChangeProgressMessage),
					ChangeProgressMessageStep = new DELEGATE.DelegateChangeProgressMessageStep(ChangeProgressMessageStep),
					HideProgressMessage = new DELEGATE.DelegateHideProgressMessage(HideProgressMessage),
					ShowAlertMessage = new DELEGATE.DelegateShowAlertMessage(ShowAlertMessage),
					HideAlertMessage = new DELEGATE.DelegateHideAlertMessage(HideAlertMessage),
					ShowDialogProgress = new DELEGATE.DelegateShowDialogProgress(ShowDialogProgress),
					HideProgress = new DELEGATE.DelegateHideProgress(HideProgress),
					GetCaption = new DELEGATE.DelegateGetCaption(GetCaption),
					PrintLog = new DELEGATE.DelegatePrintLog(PrintLog),

					DoActivation = new DELEGATE.DelegateDoActivate(ActivationProcess),
					ActivationStatus = new DELEGATE.DelegatActivationStatus(ActivationStatus),

					PlayTimeLapse = new DELEGATE.DelegatePlayTimeLapse(PlayTimelapse),
					StopTimeLapse = new DELEGATE.DelegateStopTimeLapse(StopTimeLapse),
				});
				if (formProgress != null)
				{
					//이건 메인 윈도우에서 쓰인다
					m_Delegate.AlertActivationStatus += formProgress.AlertActivationStatus;
					m_Delegate.ChangeTimelapseThreadStatus += formProgress.ChangeTimelapseThreadStatus;

					// A top-level form cannot be added to Controls, so TopLevel must be cleared
					// before the form is embedded in the main window.
					formProgress.TopLevel = false;
					this.Controls.Add(formProgress);
					formProgress.BringToFront();
					formProgress.Show();
					// Read once it is a child: Mono gives a form made a child a new window.
					this.m_ProgressTimelapseHandle = formProgress.Handle;
				}
			}

			return res;
		}

		//상세 프로그래스 다이얼로그 가리기
		public void HideProgressTimelapse(bool bPreviewmode = false)
		{
			// Marshals to the UI thread the same way as ShowProgressTimelapse.
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate()
				{
					HideProgressTimelapse(bPreviewmode);
				}));
				return;
			}

			bool bSuccess = false;

			if (m_ProgressTimelapseHandle != (IntPtr)0)
			{
				FormProgressForTimelapse formProgress = (FormProgressForTimelapse)FormProgressForTimelapse.FromHandle(m_ProgressTimelapseHandle);
				if (formProgress != null)
				{
					// Unsubscribes from m_Delegate before disposing, so those events no longer
					// reach the disposed form.
					m_Delegate.AlertActivationStatus -= formProgress.AlertActivationStatus;
					m_Delegate.ChangeTimelapseThreadStatus -= formProgress.ChangeTimelapseThreadStatus;

					this.HideProgressMessage(false, DialogResult.OK);
					formProgress.DialogResult = DialogResult.OK;

					// The second argument is the animation duration in milliseconds.
					Win32.AnimateWindow(formProgress.Handle, 300, 0x50001);
					formProgress.Close();
					formProgress.Dispose();
					formProgress = null;

					bSuccess = true;
				}
			}
			// The handle is cleared even if no form was found for it, so a stale handle is never
			// reused.
			m_ProgressTimelapseHandle = (IntPtr)0;

			//타임랩스가 끝난 다음에 수행되는 사항
			if (bSuccess
				&& bPreviewmode)
			{
				ChangeMainMode(VIEWMODE.PREVIEW, false);
			}
		}

		/// <summary>
		/// Same teardown as HideProgressTimelapse, but it switches to option mode even when no form
		/// existed.
		/// </summary>
		public void HideProgressTimelapse2()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate()
				{
					HideProgressTimelapse2();
				}));
				return;
			}

			if (m_ProgressTimelapseHandle != (IntPtr)0)
			{
				FormProgressForTimelapse formProgress = (FormProgressForTimelapse)FormProgressForTimelapse.FromHandle(m_ProgressTimelapseHandle);
				if (formProgress != null)
				{
					m_Delegate.AlertActivationStatus -= formProgress.AlertActivationStatus;
					m_Delegate.ChangeTimelapseThreadStatus -= formProgress.ChangeTimelapseThreadStatus;

					this.HideProgressMessage(false, DialogResult.OK);
					formProgress.DialogResult = DialogResult.OK;

					Win32.AnimateWindow(formProgress.Handle, 300, 0x50001);
					formProgress.Close();
					formProgress.Dispose();
					formProgress = null;
				}
			}
			m_ProgressTimelapseHandle = (IntPtr)0;

			ChangeMainMode(VIEWMODE.OPTION, true);
		}

		private void btnMinimized_MouseUp(object sender, MouseEventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;
		}

		private void btnClose_MouseUp(object sender, MouseEventArgs e)
		{
			PrintLog("User Form Close Down!!!!!!!!!!!!!!");

			// Returns only when the alert reports Cancel; any other result continues with
			// shutdown.
			if (ShowAlertMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_SOFTWARE_CLOSE_ALERT1),
				false, true, true, false, false, false, false, "OK", "Cancel", "Abort") == DialogResult.Cancel)
				return;

			if (m_Camera != null)
			{
				// Unlike FormMain_FormClosed, the camera is uninitialised here without checking
				// m_bPlay. The Close call below then raises FormClosed, which checks the camera
				// and LED again.
				m_Camera.CameraUnInit(false);
			}
			if (m_Serial != null)
			{
				if (m_Serial.GetSerialStatus())
				{
					CameraLedOff(false);
				}
			}
			m_bPositionCheck = false;
			Close();
		}

		/// <summary>
		/// Records the drag anchor in client coordinates for FormMain_MouseMove.
		/// </summary>
		private void FormMain_MouseDown(object sender, MouseEventArgs e)
		{
			m_MainMouseDownPoint = e.Location;
			m_MainMouseDownNewPoint = e.Location;
			m_bMainMouseDown = true;
		}

		private void FormMain_MouseUp(object sender, MouseEventArgs e)
		{
			m_bMainMouseDown = false;
			int screenWidth = Screen.PrimaryScreen.Bounds.Width;
			int screenHeight = Screen.PrimaryScreen.Bounds.Height;
			int spaceX = screenWidth - this.Width;
			int spaceY = screenHeight - this.Height;
			// On release the window is recentred on the primary screen, so the drag position is
			// not kept.
			this.Location = new Point(spaceX / 2, spaceY / 2);
		}

		private void FormMain_MouseMove(object sender, MouseEventArgs e)
		{
			if (!m_bMainMouseDown) return;
			m_MainMouseDownNewPoint = e.Location;
			// Shifts the form by the pointer's offset from the anchor. For example, an anchor at
			// (10,10) and a pointer at (15,12) move the form by (+5,+2), which puts the pointer
			// back at (10,10) in client coordinates, so each move applies only its own delta.
			Location = new Point(Location.X - (m_MainMouseDownPoint.X - m_MainMouseDownNewPoint.X), Location.Y - (m_MainMouseDownPoint.Y - m_MainMouseDownNewPoint.Y));
		}
	}
}

/*
 * Drives a data-viewing form: video playback, loading and merging multi-channel timelapse images
 * for the all-image view, mapping clicks to wells, well and label navigation, well-view zoom, and
 * per-channel brightness and contrast buttons. Most selection handlers rewrite the bSelected flags
 * on m_PointInfo, redraw through PlateViewDraw and WellViewDraw, then call PreviewByMode.
 * PreviewByMode chooses between DrawAllImageLoad (the all-image composite, run directly or on the
 * thread pool) and ReadImage. The video methods marshal to the UI thread with Invoke. They share
 * m_bVideo, m_bVideoPause and m_AviPosition with the Video event handlers and VideoDurationTimer,
 * which samples the position and moves the movie control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Microsoft.DirectX.AudioVideoPlayback;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace JuLIStage
{
	// Init Event Management
	public partial class FormData : Form
	{
		/// <summary>
		/// Resumes a paused video from the position last sampled by VideoDurationTimer_Tick.
		/// Returns false when not paused; otherwise true, even when m_Video is null.
		/// </summary>
		public bool ResumeVideo()
		{
			// Off the UI thread, the method re-enters itself synchronously through Invoke so the
			// Video object and btnPlay are touched only on the UI thread, and hands the inner
			// result back.
			if (this.InvokeRequired)
			{
				bool res = false;
				this.Invoke((MethodInvoker)(() => { res = ResumeVideo(); }));
				return res;
			}
			if (m_bVideoPause)
			{
				if (m_Video != null)
				{
					// Restoring m_AviPosition before Play restarts playback where the timer last
					// sampled it.
					m_Video.CurrentPosition = m_AviPosition;
					if (!m_Video.Playing)
					{
						m_Video.Play();
						// btnPlay gets a new three-image set only when Play is actually called
						// here.
						btnPlay.InitImageButton(new Bitmap[] {
							Properties.Resources.data_player_일시정지_누르기전,
							Properties.Resources.data_player_일시정지_누른후,
							Properties.Resources.data_player_일시정지_누른후 });
					}
				}
				m_bVideoPause = false;
			}
			else
				return false;
			return true;
		}
		/// <summary>
		/// Mirror of ResumeVideo: returns false if already paused. The pause flag and btnPlay
		/// images change even when m_Video is null.
		/// </summary>
		public bool PauseVideo()
		{
			if (this.InvokeRequired)
			{
				bool res = false;
				this.Invoke((MethodInvoker)(() => { res = PauseVideo(); }));
				return res;
			}
			if (!m_bVideoPause)
			{
				if (m_Video != null)
				{
					if (m_Video.Playing)
						m_Video.Pause();
				}
				m_bVideoPause = true;
				btnPlay.InitImageButton(new Bitmap[] {
					Properties.Resources.data_player_재생_누르기전,
					Properties.Resources.data_player_재생_누른후,
					Properties.Resources.data_player_재생_누른후 });
			}
			else
				return false;
			return true;
		}
		/// <summary>
		/// Always clears both video flags and returns true. The Video object is stopped and
		/// disposed only when it exists and has an Owner.
		/// </summary>
		public bool StopVideo()
		{
			if (this.InvokeRequired)
			{
				bool res = false;
				this.Invoke((MethodInvoker)(() => { res = StopVideo(); }));
				return res;
			}
			m_bVideo = false;
			m_bVideoPause = false;
			if (m_Video != null && m_Video.Owner != null)
			{
				// The timer is stopped first so its tick handler, which reads m_Video, no longer
				// runs once the object is disposed and cleared.
				VideoDurationTimer.Enabled = false;
				try
				{
					if (m_Video.Playing)
						m_Video.Stop();
					// Exceptions from Stop or Dispose are swallowed; if one is thrown before the
					// assignment, m_Video keeps its old reference.
					m_Video.Dispose();
					m_Video = null;
				}
				catch { }
			}
			return true;
		}
		/// <summary>
		/// Playback start marks the video active and unpaused and starts position sampling.
		/// </summary>
		private void Video_Starting(object sender, EventArgs e)
		{
			m_bVideoPause = false;
			m_bVideo = true;
			if (VideoDurationTimer.Enabled == false)
				VideoDurationTimer.Enabled = true;
		}
		/// <summary>
		/// Pausing only halts position sampling; the pause flag itself is set by PauseVideo.
		/// </summary>
		private void Video_Pausing(object sender, EventArgs e)
		{
			if (VideoDurationTimer.Enabled)
				VideoDurationTimer.Enabled = false;
		}
		private void Video_Stopping(object sender, EventArgs e)
		{
			if (VideoDurationTimer.Enabled)
				VideoDurationTimer.Enabled = false;
		}
		/// <summary>
		/// At end of playback the video is stopped and parked at Duration. That makes the
		/// CurrentPosition &lt; Duration test in VideoDurationTimer_Tick fail, so the movie control
		/// is no longer moved.
		/// </summary>
		private void Video_Ending(object sender, EventArgs e)
		{
			m_bVideo = false;
			btnPlay.SetImageLock(false);
			if (m_Video != null)
			{
				m_Video.Stop();
				m_Video.CurrentPosition = m_Video.Duration;
			}
			m_bVideoPause = false;
			m_bFirstPlay = false;
		}
		/// <summary>
		/// The timer is disabled while the handler runs and re-enabled at the end, so each tick
		/// finishes its work before the next is scheduled.
		/// </summary>
		private void VideoDurationTimer_Tick(object sender, EventArgs e)
		{
			VideoDurationTimer.Enabled = false;
			if (m_Video.CurrentPosition < m_Video.Duration)
			{
				m_AviPosition = m_Video.CurrentPosition;
				// 10d / (AverageTimePerFrame * 10) equals 1 / AverageTimePerFrame, so the position
				// becomes a frame number. For example, 2.0 s at 0.04 s per frame gives 50, and the
				// control gets 51. The +1 matches the offset PreviewByMode uses when passing
				// m_nImageSelectedIndex.
				int nMoveControlPosition = (int)(m_Video.CurrentPosition * (10d / (m_Video.AverageTimePerFrame * 10)));
				MoveMovieControl(nMoveControlPosition + 1);
			}
			VideoDurationTimer.Enabled = true;
		}

		/// <summary>
		/// Builds the all-image preview for timeline index obj[0] and point index obj[1]; the
		/// single object parameter lets it serve as a ThreadPool WaitCallback. It reads one image
		/// per channel that is both saved and previewed, merges them, composites the result onto
		/// the vessel background, and stores it in m_PreviewImage.
		/// </summary>
		private void DrawAllImageLoad(object objects)
		{
			m_ViewMode = VIEWMODE.IMAGE;
			Size imageResolution = FormMain.AllImageResolution;
			object[] obj = (object[])objects;
			int param = (int)obj[0];
			int nSelectPointIndex = (int)obj[1];
			// This check runs before m_bReadThread is set, so returning here leaves that flag
			// unchanged.
			if (FolderList.SelectedRows.Count == 0)
				return;
			// m_bReadThread marks a read in progress; every exit after this point sets it back to
			// false.
			m_bReadThread = true;
			string filePath = FolderList.SelectedRows[0].Cells["Path"].Value.ToString();
			try
			{
				byte[][] allImages = new byte[4][];
				// A negative param skips loading but still finishes normally, updating
				// m_nImageSelectedIndex and hiding progress.
				if (param >= 0)
				{
					string timeLapsePath = filePath + @"\TIMELINEIMAGES";
					string oldpath = null;
					string mergepath = null;
					int nCount = 0;
					Global.CHANNEL channel = Global.CHANNEL.NONE;
					for (int i = 0; i < 4; i++)
					{
						if (m_ProjecteInfo.m_bChannelSave[i])
						{
							if (m_PreviewMode[i])
							{
								// Each channel has two candidate files, and the point-specific one
								// is preferred. For point 3 and index 12,
								// TIMELINE_POSITION00003_00012 is tried before TIMELINE_00012. If
								// neither exists, preview_bg2 scaled to the all-image resolution
								// is used for that channel.
								oldpath = timeLapsePath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i);
								oldpath += "\\TIMELINE_" + param.ToString("00000");
								mergepath = timeLapsePath + ClassFunctions.GetChannelDirectory((Global.CHANNEL)i);
								mergepath += "\\TIMELINE_POSITION" + nSelectPointIndex.ToString("00000") + "_" + param.ToString("00000");
								if (File.Exists(mergepath + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat)))
								{
									try { ClassFunctions.GetBitmapBuffer(mergepath + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat), out allImages[i]); }
									catch (Exception ex)
									{
										// A read failure aborts the whole load and hides progress,
										// leaving the previous preview image in place.
										m_Delegate.PrintLog("FormProgressTimelapse DrawAllImageLoad File Read exception: " + ex.StackTrace);
										m_bReadThread = false;
										m_Delegate.HideProgress(false);
										return;
									}
								}
								else
								{
									if (File.Exists(oldpath + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat)))
									{
										try { ClassFunctions.GetBitmapBuffer(oldpath + Global.IMAGEFORMATSTRING.GetImageFormatString(m_ProjecteInfo.m_ImageFormat), out allImages[i]); }
										catch (Exception ex)
										{
											m_Delegate.PrintLog("FormProgressTimelapse DrawAllImageLoad File Read exception: " + ex.StackTrace);
											m_bReadThread = false;
											m_Delegate.HideProgress(false);
											return;
										}
									}
									else
									{
										using (Bitmap image = new Bitmap(JuLIStage.Properties.Resources.preview_bg2, imageResolution.Width, imageResolution.Height))
											ClassFunctions.GetBitmapBuffer(image, out allImages[i]);
									}
								}
								// nCount counts the contributing channels, and channel keeps the
								// last one, which selects the single-channel path below.
								nCount++;
								channel = (Global.CHANNEL)i;
							}
						}
					}
					if (nCount > 0)
					{
						m_PreImageSize = imageResolution;
						byte[] merge = null;
						if (nCount == 1 && channel != Global.CHANNEL.NONE)
						{
							// Works on a copy so allImages keeps the raw buffer. Brightness 100
							// with contrast 0 means no adjustment, so only SetChannelImage is
							// applied in that case.
							merge = allImages[(int)channel].Clone() as byte[];
							if (m_SnapImageBrightness[(int)channel] != 100 || m_SnapImageContrast[(int)channel] != 0)
							{
								// For a non-BRIGHT channel, the buffer goes through
								// GetChannelSplit and SetChannelSplit with BRIGHT before
								// adjusting, and through the same pair with the channel itself
								// afterwards.
								if (channel != Global.CHANNEL.BRIGHT)
								{
									ClassFunctions.GetChannelSplit(ref merge, m_PreImageSize, (Global.CHANNEL)channel, false);
									ClassFunctions.SetChannelSplit(ref merge, m_PreImageSize, Global.CHANNEL.BRIGHT);
								}
								// Brightness is stored offset by 100: a slider value of 120 passes
								// +20, and 80 passes -20.
								ClassFunctions.SetContrastAndBrightness(ref merge, m_PreImageSize.Width, m_PreImageSize.Height, m_SnapImageBrightness[(int)channel] - 100, (int)m_SnapImageContrast[(int)channel]);
								if (channel != Global.CHANNEL.BRIGHT)
								{
									ClassFunctions.GetChannelSplit(ref merge, m_PreImageSize, (Global.CHANNEL)channel, false);
									ClassFunctions.SetChannelSplit(ref merge, m_PreImageSize, channel);
								}
							}
							else
								ClassFunctions.SetChannelImage(ref merge, m_PreImageSize, channel, false);
						}
						else
						{
							// Two or more channels are combined by ImageMerge, which receives the
							// per-channel brightness, contrast and preview flags.
							merge = ClassFunctions.ImageMerge(m_PreImageSize, 1, allImages, m_SnapImageBrightness, m_SnapImageContrast, m_PreviewMode);
						}
						byte[] background = ClassFunctions.DrawAllImageBackground(m_VesselInfo, m_ProjecteInfo, imageResolution, m_DefaultPointInfo);
						// If DrawAllImageMerge returns null, the merged image is kept without the
						// background composite.
						byte[] over = ClassFunctions.DrawAllImageMerge(m_VesselInfo, m_ProjecteInfo, imageResolution, background, merge, m_DefaultPointInfo, m_PointInfo, true, nSelectPointIndex, m_PreviewMode, param);
						if (over != null)
							merge = over.Clone() as byte[];
						over = null;
						background = null;
						for (int i = 0; i < 4; i++)
							if (allImages[i] != null)
								allImages[i] = null;
						if (merge != null)
						{
							m_PreImageSize = new Size(imageResolution.Width, imageResolution.Height);
							m_PreviewImage = merge;
							merge = null;
							// Snap info and the copy flag are updated only when timelapse playback
							// isn't running or is paused.
							if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
							{
								SetSnapInfo(1);
								m_bPreviewCopy = true;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				m_Delegate.PrintLog("FormProgressTimelapse DrawAllImageLoad exception: " + ex.StackTrace);
				m_bReadThread = false;
				return;
			}
			m_bReadThread = false;
			// The selected index is recorded only on this path; the outer catch returns before
			// reaching it.
			m_nImageSelectedIndex = param;
			m_Delegate.HideProgress(false);
		}
		/// <summary>
		/// Maps a double-click on picView to a well number, selects that well's point with
		/// MoveIndex 1, then redraws and reloads the single-well image.
		/// </summary>
		private void picView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Ignored when m_bPreviewImage or m_bMouseMove is set, or outside all-image mode.
			if (m_bPreviewImage) return; 
			if (m_bMouseMove) return;  
			if (!m_bAllImageLoad) return; 

			Size imageSize = m_ProjecteInfo.m_ImageResolution;
			
			if (m_ViewMode == VIEWMODE.GRAPH)
			{
				imageSize = FormMain.AllGraphResolution;
			}

			Point clickPostion = e.Location;
			// Viewer pixels are scaled to image pixels. For example, a 2000 px image in a 500 px
			// viewer gives a scale of 4, so a click at x=100 maps to 400. At zoom 2 with a window
			// origin of 300, the same click maps to 300 + 400 / 2 = 500.
			float imageWidthScale = (float)imageSize.Width / m_ViewerSize.Width;
			float imageHeightScale = (float)imageSize.Height / m_ViewerSize.Height;
			PointF imagePosition = new PointF(clickPostion.X * imageWidthScale, clickPostion.Y * imageHeightScale);
			if (m_PreviewInfo.ZoomLevel != 1)
			{
				imagePosition.X = (float)(m_PreviewInfo.X + clickPostion.X * imageWidthScale / (m_PreviewInfo.ZoomLevel));
				imagePosition.Y = (float)(m_PreviewInfo.Y + clickPostion.Y * imageHeightScale / (m_PreviewInfo.ZoomLevel));
			}

			int vesselWidth = m_VesselInfo.nX;
			int vesselHeight = m_VesselInfo.nY;
			// Dishes and glass or chip vessels use fixed grid sizes instead of nX by nY.
			if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
			{
				vesselWidth = 18;
				vesselHeight = 9;
			}
			else if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
			{
				vesselWidth = 26;
				vesselHeight = 13;
			}
			else if (m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS || m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP)
			{
				vesselWidth = 22;
				vesselHeight = 16;
			}

			// A cell is shrunk to the camera image's aspect ratio, rounded up to a multiple of 4,
			// and the leftover space becomes a per-cell gap. Example: an 1800x900 image on an 18x9
			// grid gives 100x100 cells; with a 4:3 camera the height becomes 75, rounded to 76.
			// The gaps are then 0 and (900 - 684) / 9 = 24.
			Size imageTileSize = new Size(imageSize.Width / vesselWidth, imageSize.Height / vesselHeight);
			if (imageTileSize.Width * m_ProjecteInfo.m_ImageResolution.Height > imageTileSize.Height * m_ProjecteInfo.m_ImageResolution.Width)
				imageTileSize.Width = imageTileSize.Height * m_ProjecteInfo.m_ImageResolution.Width / m_ProjecteInfo.m_ImageResolution.Height;
			else
				imageTileSize.Height = imageTileSize.Width * m_ProjecteInfo.m_ImageResolution.Height / m_ProjecteInfo.m_ImageResolution.Width;
			if (imageTileSize.Width % 4 != 0)
				imageTileSize.Width = imageTileSize.Width + (4 - imageTileSize.Width % 4);
			if (imageTileSize.Height % 4 != 0)
				imageTileSize.Height = imageTileSize.Height + (4 - imageTileSize.Height % 4);

			SizeF tileGapSize = new SizeF((float)(imageSize.Width - vesselWidth * imageTileSize.Width) / vesselWidth, (float)(imageSize.Height - vesselHeight * imageTileSize.Height) / vesselHeight);
			
			
			// Truncating position / (tile + gap) gives zero-based column and row; well numbers are
			// 1-based and row-major.
			int nWell_X = (int)(imagePosition.X / (imageTileSize.Width + tileGapSize.Width));
			int nWell_Y = (int)(imagePosition.Y / (imageTileSize.Height + tileGapSize.Height));
			int nWell = vesselWidth * nWell_Y + nWell_X + 1;

			// Dishes use a wider row stride than the visible grid: 26 for DISH35 and 30 for
			// DISH60. For example, DISH35 row 2, column 5 gives 2*26+5+1 = 58.
			if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
			{
				nWell = nWell_Y * (vesselWidth + 8) + nWell_X + 1;
			}
			else if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
			{
				nWell = nWell_Y * (vesselWidth + 4) + nWell_X + 1;
			}
			else if (m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS || m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP)
			{
				nWell = nWell_Y * vesselWidth + nWell_X + 1;
			}
			bool bFoundWell = false;
			// Selection is rewritten for every point before the existence check, so clicking where
			// no point exists still clears the previous selection.
			foreach (PLATEPOINT item in m_PointInfo)
			{
				if (item.WellIndex == nWell && item.MoveIndex == 1)
					bFoundWell = true;
				item.bSelected = (item.WellIndex == nWell && item.MoveIndex == 1) ? true : false;
			}
			if (!bFoundWell)
			{
				// 존재하지 않는 Well
				return;
			}
			if ((nWell < 0) && (nWell >= vesselWidth * vesselHeight))
				return;
			m_nSelectWellIndex = nWell;
			m_nSelectPointIndex = 1;
			PlateViewDraw(m_VesselInfo, m_PointInfo, false, false);
			WellViewDraw(m_VesselInfo, m_PointInfo, false, false);
			// With all-image mode turned off, PreviewByMode takes the ReadImage path for the newly
			// selected well.
			ZStackImageLoadThread(true);
			if (m_ViewMode == VIEWMODE.IMAGE || m_ViewMode == VIEWMODE.GRAPH)
			{
				m_bAllImageLoad = false;
				PreviewByMode(false, false);
			}
		}
		private void lblScaleBar_MouseUp(object sender, MouseEventArgs e)
		{
			// Toggles the scale bar; only IMAGE view is redrawn, on a worker thread.
			m_bScalebar = !m_bScalebar;
			btnScaleBar2.SetImageLock(m_bScalebar);

			if ((m_ViewMode == VIEWMODE.IMAGE) )
			{
				PreviewByMode(false, true);
			}
		}
		private void btnTimeStamp_MouseUp(object sender, MouseEventArgs e)
		{
			m_bTimeStamp = !m_bTimeStamp;
			btnTimeStamp2.SetImageLock(m_bTimeStamp);
			if ((m_ViewMode == VIEWMODE.IMAGE))
			{
				PreviewByMode(false, true);
			}
		}
		/// <summary>
		/// Toggles all-image mode, except during real-time AVI recording. Mouse drag flags are
		/// cleared first.
		/// </summary>
		private void chkAllImage_MouseUp(object sender, MouseEventArgs e)
		{
			if (m_ProjecteInfo == null) return;
			m_bViewDown = false;
			m_bNaviDown = false;
			m_bMouseMove = false;
			
			if (!m_ProjecteInfo.m_bRealAVIRecord) // 동영상 실시간 레코딩일 때는 변경하지 않음
			{
				// A render in progress gets a stop request. If a stop is already pending, the
				// click is ignored and the mode does not change.
				if (m_bImageRendering)
				{
					if (m_bStopImageRendering == true)
						return;
					m_bStopImageRendering = true;
				}
				m_bAllImageLoad = !m_bAllImageLoad;
				if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
					PreviewByMode(false, true);
			}
		}
		/// <summary>
		/// Central redraw. Any render in progress gets a stop request, or the method returns if one
		/// is already pending. In IMAGE view it then loads either the all-image composite or the
		/// single image.
		/// </summary>
		private void PreviewByMode(bool bShowProgress, bool bThread)
		{
			if (m_ProjecteInfo == null) return;
			if (m_bImageRendering)
			{
				if (m_bStopImageRendering == true)
					return;
				m_bStopImageRendering = true;
			}
			EnableAllImage();
			MoveMovieControl(m_nImageSelectedIndex + 1);
			bool bProgress = bThread;
			if (m_ViewMode == VIEWMODE.IMAGE)
			{
				// The movie control is shown only for timelapse projects.
				if (m_ProjecteInfo.m_ProjectMode == Global.PROJECTMODE.TIMELAPSE)
					ShowMovieControl(true);
				else
					ShowMovieControl(false);
				if (m_bAllImageLoad)
				{
					if (bThread)
						ThreadPool.QueueUserWorkItem(new WaitCallback(DrawAllImageLoad), new object[] { m_nImageSelectedIndex, m_nSelectPointIndex });
					else
						DrawAllImageLoad(new object[] { m_nImageSelectedIndex, m_nSelectPointIndex });
				}
				else
				{
					ReadImage(bShowProgress, bThread);
					// The ReadImage path clears bProgress, so the progress dialog below is shown
					// only for a threaded all-image load with bShowProgress.
					bProgress = false;
				}
			}
			if (bProgress && bShowProgress && bThread)
				m_Delegate.ShowDialogProgress();
		}
		/// <summary>
		/// Steps the selected well in the button's direction until it reaches a well with a point
		/// of the current MoveIndex, and returns if it steps out of range. Up and down move by 1,
		/// and left and right by nY, so numbering here is column-major: with nY=8, well 10 moves
		/// right to 18.
		/// </summary>
		private void btnFluidigm_MouseUp(object sender, MouseEventArgs e)
		{
			int nSelectWellIndex = m_nSelectWellIndex;
			int nSelectPointIndex = -1;
			int nSelectMoveIndex = -1;
			while (nSelectWellIndex > 0 && nSelectWellIndex <= m_VesselInfo.nX * m_VesselInfo.nY)
			{
				if (sender.Equals(btnFluidigmUp))
					nSelectWellIndex = nSelectWellIndex - 1;
				else if (sender.Equals(btnFluidigmDown))
					nSelectWellIndex = nSelectWellIndex + 1;
				else if (sender.Equals(btnFluidigmLeft))
					nSelectWellIndex = nSelectWellIndex - m_VesselInfo.nY;
				else if (sender.Equals(btnFluidigmRight))
					nSelectWellIndex = nSelectWellIndex + m_VesselInfo.nY;
				if (nSelectWellIndex <= 0 || nSelectWellIndex > m_VesselInfo.nX * m_VesselInfo.nY) return;
				// The MoveIndex to match is re-read on each pass from the point
				// GetSelectWellPointIndex reports.
				nSelectPointIndex = GetSelectWellPointIndex();
				if (m_PointInfo == null || nSelectPointIndex == -1 || m_PointInfo.Count <= nSelectPointIndex) return;
				nSelectMoveIndex = m_PointInfo[nSelectPointIndex].MoveIndex;
				bool bFoundPoint = false;
				foreach (PLATEPOINT item in m_PointInfo)
				{
					if (item.WellIndex == nSelectWellIndex && item.MoveIndex == nSelectMoveIndex)
						bFoundPoint = true;
				}
				if (bFoundPoint)
					break;
				// When the well lacks that MoveIndex, its first point is marked selected and the
				// loop steps again.
				foreach (PLATEPOINT item in m_PointInfo)
				{
					if (item.WellIndex == nSelectWellIndex)
					{
						item.bSelected = true;
						break;
					}
				}
			}
			// Selection is reset to the well's point with nSelectMoveIndex. If none matches, the
			// point found last is reselected and nothing is redrawn.
			m_nSelectWellIndex = nSelectWellIndex;
			txtFluidigmIndex.Text = m_nSelectWellIndex.ToString();
			foreach (PLATEPOINT item in m_PointInfo)
				item.bSelected = (item.WellIndex == nSelectWellIndex && item.MoveIndex == nSelectMoveIndex) ? true : false;
			if (GetSelectWellPointIndex() == -1)
			{
				if (m_PointInfo.Count > nSelectPointIndex)
					m_PointInfo[nSelectPointIndex].bSelected = true;
			}
			else
			{
				PlateViewDraw(m_VesselInfo, m_PointInfo, false, false);
				WellViewDraw(m_VesselInfo, m_PointInfo, false, false);
				ZStackImageLoadThread(true);
				if (m_ViewMode == VIEWMODE.IMAGE || m_ViewMode == VIEWMODE.GRAPH)
				{
					m_bAllImageLoad = false;
					// The preview reads on a worker thread only when timelapse playback isn't
					// running or is paused.
					bool bReadThread = (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause) ? true : false;
					PreviewByMode(false, bReadThread);
				}
			}
		}
		/// <summary>
		/// Resets the well zoom to x1 and updates the buttons and view; does nothing if already at
		/// x1.
		/// </summary>
		private void SetPicWellControl()
		{
			if (m_nPicWellZoomLevel == 1) return;
			m_nPicWellZoomLevel = 1;
			picWellZoomIn.SetImageEnable(true);
			picWellZoomOut.SetImageEnable(false);
			ChangePicWellControl();
		}
		/// <summary>
		/// Zoom doubles through 1, 2, 4 and 8; the zoom-in button is disabled once another doubling
		/// would exceed 8.
		/// </summary>
		private void picWellZoomIn_MouseUp(object sender, MouseEventArgs e)
		{
			if (m_nPicWellZoomLevel * 2 > 8)
			{
				picWellZoomIn.SetImageEnable(false);
				return;
			}
			m_nPicWellZoomLevel = m_nPicWellZoomLevel * 2;
			if (m_nPicWellZoomLevel * 2 > 8)
				picWellZoomIn.SetImageEnable(false);
			picWellZoomOut.SetImageEnable(true);
			ChangePicWellControl();
		}
		/// <summary>
		/// Zoom halves down to 1; at 1, the halved value is below 1, so zoom-out is disabled.
		/// </summary>
		private void picWellZoomOut_MouseUp(object sender, MouseEventArgs e)
		{
			if (m_nPicWellZoomLevel / 2 < 1)
			{
				picWellZoomOut.SetImageEnable(false);
				return;
			}
			m_nPicWellZoomLevel = m_nPicWellZoomLevel / 2;
			if (m_nPicWellZoomLevel / 2 < 1)
				picWellZoomOut.SetImageEnable(false);
			picWellZoomIn.SetImageEnable(true);
			ChangePicWellControl();
		}
		/// <summary>
		/// Resizes picWell to m_ConstWellSize times the zoom while keeping the point at panWell's
		/// centre in place. For example, a 200-wide panel with picWell at x=-100 has its centre at
		/// 200; going from zoom 2 to 4 scales that to 400, giving a new location of -(400 - 100) =
		/// -300.
		/// </summary>
		private void ChangePicWellControl()
		{
			lblPicWellZoomLevel.Text = "x" + ((int)m_nPicWellZoomLevel).ToString();
			Size prevSize = new Size(m_PreviewWellSize.Width, m_PreviewWellSize.Height);
			PointF centerPos = new PointF(Math.Abs(picWell.Location.X) + panWell.Width / 2f, Math.Abs(picWell.Location.Y) + panWell.Height / 2f);
			m_PreviewWellSize = new Size((int)(m_ConstWellSize.Width * m_nPicWellZoomLevel), (int)(m_ConstWellSize.Height * m_nPicWellZoomLevel));
			picWell.Size = m_PreviewWellSize;
			centerPos.X = centerPos.X * ((float)m_PreviewWellSize.Width / prevSize.Width);
			centerPos.Y = centerPos.Y * ((float)m_PreviewWellSize.Height / prevSize.Height);
			centerPos.X = -(centerPos.X - panWell.Width / 2f);
			centerPos.Y = -(centerPos.Y - panWell.Height / 2f);
			// Clamps so picWell never leaves a gap at the panel's left, top, right or bottom edge.
			if (centerPos.X > 0) centerPos.X = 0;
			if (centerPos.Y > 0) centerPos.Y = 0;
			if (picWell.Size.Width + centerPos.X < panWell.Size.Width)
			{
				centerPos.X = panWell.Size.Width - picWell.Size.Width;
			}
			if (picWell.Size.Height + centerPos.Y < panWell.Size.Height)
			{
				centerPos.Y = panWell.Size.Height - picWell.Size.Height;
			}
			picWell.Location = new Point((int)centerPos.X, (int)centerPos.Y);
			m_bPicWellDown = false;
			m_bPicWellMove = false;
			// The vessel layout is recomputed for the new well size. Without a project it uses the
			// owner FormMain's stage init point and WELL6.
			if (m_ProjecteInfo == null)
				m_VesselInfo = ClassFunctions.GetVesselPreviewInfo(m_PlateInfo[0], ((FormMain)this.Owner).m_StageInitPoint, Global.VESSELTYPE.WELL6, new Point(0, 0), m_PreviewPlateSize, new Point(0, 0), m_PreviewWellSize);
			else
				m_VesselInfo = ClassFunctions.GetVesselPreviewInfo(m_PlateInfo[0], m_ProjecteInfo.m_ZeroPoint, m_ProjecteInfo.m_VesselType, new Point(0, 0), m_PreviewPlateSize, new Point(0, 0), m_PreviewWellSize);
			WellViewDraw(m_VesselInfo, m_PointInfo, false, false);
			picView.Focus(); // Focus setting
		}
		private void btnLabelList_MouseUp(object sender, MouseEventArgs e)
		{
			// The label list and Z-stack panels are mutually exclusive: opening one closes the
			// other by calling its handler with null arguments.
			panLabelList.Visible = !panLabelList.Visible;
			btnLabelList.SetImageLock(panLabelList.Visible);
			if (panLabelList.Visible && panZStack.Visible)
				btnZStack_MouseUp(null, null);
			PreviewByMode(false, true);
		}
		private void btnZStack_MouseUp(object sender, MouseEventArgs e)
		{
			panZStack.Visible = !panZStack.Visible;
			btnZStack.SetImageLock(panZStack.Visible);
			if (!panZStack.Visible)
			{
				PreviewByMode(false, true);
			}
			else
			{
				if (panLabelList.Visible)
					btnLabelList_MouseUp(null, null);
			}
		}
		/// <summary>
		/// Finds the memory point whose text equals the selected label, in the same format
		/// LabelListRefresh builds. It then looks for the first plate point with the same MoveIndex
		/// whose view rectangle, ViewResolution centred on that point, contains it, and selects
		/// that point's well.
		/// </summary>
		private void btnGotoLabel_MouseUp(object sender, MouseEventArgs e) // Label 화살표 
		{
			if (m_MemoryPoint.Count < 0 || LabelList.SelectedIndex < 0) return;
			if (LabelList.Items.Count <= 0) return;
			string label = ((FOLDERLISTINFO.PATH)LabelList.Items[LabelList.SelectedIndex]).m_Name;
			foreach (PLATEPOINT item in m_MemoryPoint)
			{
				// The PLATEPOINT is built only to obtain WellString for these coordinates.
				PLATEPOINT findPoint = new PLATEPOINT(item.X, item.Y, 0, 0, m_VesselInfo);
				if ((findPoint.WellString + " - " + item.MoveIndex.ToString("00000") + "_" + item.m_Name).Equals(label))
				{
					foreach (PLATEPOINT item1 in m_PointInfo)
					{
						Rectangle viewArea = new Rectangle(item1.X - (int)(m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width / 2.0),
										item1.Y - (int)(m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height / 2.0),
										m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width,
										m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height);
						Point itemPoint = new Point(item.X, item.Y);
						if (viewArea.Contains(itemPoint) && item1.MoveIndex == item.MoveIndex)
						{
							m_nSelectWellIndex = item1.WellIndex;
							int nSelectPointIndex = GetSelectWellPointIndex();
							if (m_PointInfo == null || nSelectPointIndex == -1 || m_PointInfo.Count <= nSelectPointIndex) return;
							m_nSelectPointIndex = item1.MoveIndex;
							bool bFoundPoint = false;
							int nSelectMoveIndex = m_nSelectPointIndex;
							foreach (PLATEPOINT item2 in m_PointInfo)
							{
								if (item2.WellIndex == m_nSelectWellIndex && item2.MoveIndex == nSelectMoveIndex)
									bFoundPoint = true;
								item2.bSelected = (item2.WellIndex == m_nSelectWellIndex && item2.MoveIndex == nSelectMoveIndex) ? true : false;
							}
							if (!bFoundPoint)
							{
								// If the well lacks that MoveIndex, its first point is selected
								// instead.
								foreach (PLATEPOINT item3 in m_PointInfo)
								{
									if (item3.WellIndex == m_nSelectWellIndex)
									{
										item3.bSelected = true;
										break;
									}
								}
							}
							PlateViewDraw(m_VesselInfo, m_PointInfo, false, false);
							WellViewDraw(m_VesselInfo, m_PointInfo, false, false);
							// Only IMAGE view reloads an image; other views stop after redrawing.
							if (m_ViewMode != VIEWMODE.IMAGE) break;
							m_bAllImageLoad = false;
							bool bReadThread = (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause) ? true : false;
							PreviewByMode(false, bReadThread);
							break;
						}
					}
					break;
				}
			}
		}
		/// <summary>
		/// Rebuilds LabelList from m_MemoryPoint on the UI thread, using Invoke when needed.
		/// objects must be a boxed bool. Each entry's text is WellString, " - ", the 5-digit
		/// MoveIndex, "_" and the name.
		/// </summary>
		private void LabelListRefresh(object objects)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)delegate { LabelListRefresh(objects); });
			}
			else
			{
				bool bLoadXMLFile = (bool)objects;
				LabelList.SuspendLayout();
				LabelList.Items.Clear();
				int nIndex = 0;
				foreach (PLATEPOINT item in m_MemoryPoint)
				{
					PLATEPOINT findPoint = new PLATEPOINT(item.X, item.Y, 0, 0, m_VesselInfo);
					string pointName = findPoint.WellString + " - " + item.MoveIndex.ToString("00000") + "_" + item.m_Name;
					// Entry indices start at 1 in list order.
					FOLDERLISTINFO.PATH path = new FOLDERLISTINFO.PATH(item.m_Name, pointName, ++nIndex, FOLDERLISTINFO.FILETYPE.FILE);
					LabelList.Items.Add(path);
				}
				LabelList.ResumeLayout(false);
				LabelList.Refresh();
			}
		}
		private void LabelList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			btnGotoLabel_MouseUp(null, null);
		}
		private void btnOverrayDefault_MouseUp_1(object sender, MouseEventArgs e)
		{
			SetOverrayDefaultValue();
			if(!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
				PreviewByMode(false, true);
		}
		/// <summary>
		/// Decodes the sender into a channel (0 to 3 for the B, G, R and D buttons), a function (0
		/// brightness, 1 contrast) and a direction (0 down, 1 up). It steps the slider by 1 and
		/// mirrors the value into the label and the m_SnapImage arrays.
		/// </summary>
		private void btnEdit_MouseUp(object sender, MouseEventArgs e)
		{
			int nChannel = -1;
			int nFunction = -1;
			int nDirection = -1;
			if (sender.Equals(btnEditBBDown))
			{
				nChannel = 0;
				nFunction = 0;
				nDirection = 0;
			}
			else if (sender.Equals(btnEditBBUp))
			{
				nChannel = 0;
				nFunction = 0;
				nDirection = 1;
			}
			else if (sender.Equals(btnEditBCDown))
			{
				nChannel = 0;
				nFunction = 1;
				nDirection = 0;
			}
			else if (sender.Equals(btnEditBCUp))
			{
				nChannel = 0;
				nFunction = 1;
				nDirection = 1;
			}
			else if (sender.Equals(btnEditGBDown))
			{
				nChannel = 1;
				nFunction = 0;
				nDirection = 0;
			}
			else if (sender.Equals(btnEditGBUp))
			{
				nChannel = 1;
				nFunction = 0;
				nDirection = 1;
			}
			else if (sender.Equals(btnEditGCDown))
			{
				nChannel = 1;
				nFunction = 1;
				nDirection = 0;
			}
			else if (sender.Equals(btnEditGCUp))
			{
				nChannel = 1;
				nFunction = 1;
				nDirection = 1;
			}
			else if (sender.Equals(btnEditRBDown))
			{
				nChannel = 2;
				nFunction = 0;
				nDirection = 0;
			}
			else if (sender.Equals(btnEditRBUp))
			{
				nChannel = 2;
				nFunction = 0;
				nDirection = 1;
			}
			else if (sender.Equals(btnEditRCDown))
			{
				nChannel = 2;
				nFunction = 1;
				nDirection = 0;
			}
			else if (sender.Equals(btnEditRCUp))
			{
				nChannel = 2;
				nFunction = 1;
				nDirection = 1;
			}
			else if (sender.Equals(btnEditDBDown))
			{
				nChannel = 3;
				nFunction = 0;
				nDirection = 0;
			}
			else if (sender.Equals(btnEditDBUp))
			{
				nChannel = 3;
				nFunction = 0;
				nDirection = 1;
			}
			else if (sender.Equals(btnEditDCDown))
			{
				nChannel = 3;
				nFunction = 1;
				nDirection = 0;
			}
			else if (sender.Equals(btnEditDCUp))
			{
				nChannel = 3;
				nFunction = 1;
				nDirection = 1;
			}
			if (0 <= nChannel)
			{
				if (nFunction == 0)
				{
					if (nDirection == 0)
					{
						// A step that would leave the slider's range returns without rereading the
						// image.
						if (m_SliderBrightness[nChannel].Value - 1 < m_SliderBrightness[nChannel].MinValue) return;
						m_SliderBrightness[nChannel].moveToValue(m_SliderBrightness[nChannel].Value - 1);
					}
					else if (nDirection == 1)
					{
						if (m_SliderBrightness[nChannel].Value + 1 > m_SliderBrightness[nChannel].MaxValue) return;
						m_SliderBrightness[nChannel].moveToValue(m_SliderBrightness[nChannel].Value + 1);
					}
					m_LabelBrightness[nChannel].Text = m_SliderBrightness[nChannel].Value.ToString();
					// Stored as a byte; the image code treats 100 as neutral brightness.
					m_SnapImageBrightness[nChannel] = (byte)m_SliderBrightness[nChannel].Value;
				}
				else if (nFunction == 1)
				{
					if (nDirection == 0)
					{
						if (m_SliderContrast[nChannel].Value - 1 < m_SliderContrast[nChannel].MinValue) return;
						m_SliderContrast[nChannel].moveToValue(m_SliderContrast[nChannel].Value - 1);
					}
					else if (nDirection == 1)
					{
						if (m_SliderContrast[nChannel].Value + 1 > m_SliderContrast[nChannel].MaxValue) return;
						m_SliderContrast[nChannel].moveToValue(m_SliderContrast[nChannel].Value + 1);
					}
					m_LabelContrast[nChannel].Text = m_SliderContrast[nChannel].Value.ToString();
					m_SnapImageContrast[nChannel] = m_SliderContrast[nChannel].Value;
				}
			}
			// The image is reread only when timelapse playback isn't running or is paused.
			if (!m_bShowTimelapseImagesThread || m_bShowTimelapseImagesThreadPause)
				ReadImageThread();
		}
		private void drvInfo_Scroll(object sender, ScrollEventArgs e)
		{
			// Forces an immediate repaint of drvInfo while scrolling.
			drvInfo.Update();
		}

		/// <summary>
		/// Forces IMAGE view with all-image mode off, then toggles edit mode. The preview reloads
		/// only if the view changed or all-image mode was on, and layout is suspended so the switch
		/// lays out once.
		/// </summary>
		private void btnDataEdit_MouseUp(object sender, MouseEventArgs e)
		{

			this.SuspendLayout();

			FormData.VIEWMODE nviewmode = m_ViewMode;
			m_ViewMode = VIEWMODE.IMAGE;

			if (nviewmode != VIEWMODE.IMAGE || m_bAllImageLoad)
			{
				if (m_bAllImageLoad == true)
				{
					m_bAllImageLoad = false;
				}
				PreviewByMode(false, true);
			}

			m_bEditMode = !m_bEditMode;
			ChangeEditMode();

			this.ResumeLayout(true);
		}
	}
}

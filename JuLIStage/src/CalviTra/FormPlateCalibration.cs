/*
 * Guides a two-well calibration of the plate's stage coordinates, working through the owning
 * FormMain for stage moves, camera snaps and plate data. Load picks the two reference wells and
 * leaves only the first move button enabled; each later step (move, check, calibrate, then the
 * same for the second well, then save) enables the next button and disables the ones after it. A
 * check runs on the thread pool, moving the stage to four offsets around the current position and
 * marshalling each bright-field snap onto the UI thread into one of four edge views.
 * Double-clicking an edge view places a red marker line; Calibration recentres those markers
 * symmetrically and shifts the stage by the difference, and Save hands both recorded stage
 * positions to the owner.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace JuLIStage
{
	public partial class FormPlateCalibration : Form
	{
		/// <summary>
		/// Matches CameraPreviewFunc(byte[], int) so that method can be run on the UI thread
		/// through Invoke.
		/// </summary>
		private delegate bool DelegatePreview(byte[] buffer, int nDirection);
		private delegate bool DelegatePreviewForBitmap(byte[] buffer);
		private delegate void DelegatePlateIntervalDraw(int nDirection);
		/// <summary>
		/// Supplies language-pack captions, alert messages and the single-axis stage move used by
		/// the arrow and focus buttons.
		/// </summary>
		private Global.DELEGATE m_Delegate = null;

		/// <summary>
		/// Stage positions read right after each Calibration run; Save does nothing until both are
		/// set.
		/// </summary>
		private PLATEPOINT m_calibrationPoint1 = null;
		private PLATEPOINT m_calibrationPoint2 = null;
		/// <summary>
		/// The two reference wells picked in Load; their well strings label the buttons and their
		/// well indexes drive the move buttons.
		/// </summary>
		private PLATEPOINT m_movePoint1 = null;
		private PLATEPOINT m_movePoint2 = null;

		/// <summary>
		/// Indexes into the four-element arrays below and into the point array in checkThread.
		/// Because Down is 2 and Right is 3, the check loop visits Up, Left, Down, Right in that
		/// order.
		/// </summary>
		private const int Up = 0;
		private const int Left = 1;
		private const int Right = 3;
		private const int Down = 2;
		/// <summary>
		/// Marker line position in pixels for each edge view: a Y coordinate for Up and Down, an X
		/// coordinate for Left and Right. The Past array keeps the values from before the latest
		/// Calibration so the stage shift can be worked out.
		/// </summary>
		int[] m_directionInterval = new int[4];
		int[] m_directionPastInterval = new int[4];
		/// <summary>
		/// True only between MouseDown and MouseUp on the centre view; while true the preview draws
		/// a measuring arrow from the old (press) point to the new (latest) point.
		/// </summary>
		private bool m_bViewDown = false;
		private System.Drawing.Point m_MouseOldPoint = new System.Drawing.Point();
		private System.Drawing.Point m_MouseNewPoint = new System.Drawing.Point();
		/// <summary>
		/// The owner must be a FormMain, since every handler casts Owner to it. The sizes and
		/// positions set here replace the layout from InitializeComponent, so all five views end up
		/// 377 by 284 pixels.
		/// </summary>
		public FormPlateCalibration(System.Windows.Forms.Form owner, Global.DELEGATE _delegate)
		{
			InitializeComponent();
			this.Owner = owner;
			m_Delegate = _delegate;
			this.Size = new System.Drawing.Size(1920, 1080);
			ClassFunctions.ChangeButtonStyle(this);
			this.picViewUp.Size = new System.Drawing.Size(377, 284);
			this.picViewLeft.Size = this.picViewUp.Size;
			this.picViewRight.Size = this.picViewUp.Size;
			this.picViewDown.Size = this.picViewUp.Size;
			this.picViewCenter.Size = this.picViewUp.Size;
			this.picViewUp.Location = new System.Drawing.Point(524, 87);
			this.picViewLeft.Location = new System.Drawing.Point(113, 400);
			this.picViewCenter.Location = new System.Drawing.Point(524, this.picViewLeft.Location.Y - 1);
			this.picViewRight.Location = new System.Drawing.Point(933, this.picViewLeft.Location.Y - 1);
			this.picViewDown.Location = new System.Drawing.Point(524, 715);
			this.btnUp.InitImageButton(new Bitmap[3] { Properties.Resources.up_nor, Properties.Resources.up_ina, Properties.Resources.up_ina });
			this.btnLeft.InitImageButton(new Bitmap[3] { Properties.Resources.left_nor, Properties.Resources.left_ina, Properties.Resources.left_ina });
			this.btnRight.InitImageButton(new Bitmap[3] { Properties.Resources.right_nor, Properties.Resources.right_ina, Properties.Resources.right_ina });
			this.btnDown.InitImageButton(new Bitmap[3] { Properties.Resources.down_nor, Properties.Resources.down_ina, Properties.Resources.down_ina });
			this.btnFocusUp1.InitImageButton(new Bitmap[3] { Properties.Resources.up_nor, Properties.Resources.up_ina, Properties.Resources.up_ina });
			this.btnFocusDown1.InitImageButton(new Bitmap[3] { Properties.Resources.down_nor, Properties.Resources.down_ina, Properties.Resources.down_ina });
			this.btnFocusUp2.InitImageButton(new Bitmap[3] { Properties.Resources.up2_nor, Properties.Resources.up2_ina, Properties.Resources.up2_ina });
			this.btnFocusDown2.InitImageButton(new Bitmap[3] { Properties.Resources.down2_nor, Properties.Resources.down2_ina, Properties.Resources.down2_ina });
			this.BackgroundImage = Properties.Resources.calibration_bg;
			this.btnDefaultSet.Size = new System.Drawing.Size(272, 42);
			this.btnDefaultSet.Location = new System.Drawing.Point(1522, 55);
			this.btnMoveToA01.Size = new System.Drawing.Size(207, 38);
			this.btnMoveToA01.Location = new System.Drawing.Point(1554, 131);
			this.btnCheckA01.Size = new System.Drawing.Size(207, 38);
			this.btnCheckA01.Location = new System.Drawing.Point(1554, 177);
			this.btnFixA01.Size = new System.Drawing.Size(207, 38);
			this.btnFixA01.Location = new System.Drawing.Point(1554, 223);
			this.btnMoveToA02.Size = new System.Drawing.Size(207, 38);
			this.btnMoveToA02.Location = new System.Drawing.Point(1554, 298);
			this.btnCheckA02.Size = new System.Drawing.Size(207, 38);
			this.btnCheckA02.Location = new System.Drawing.Point(1554, 344);
			this.btnFixA02.Size = new System.Drawing.Size(207, 38);
			this.btnFixA02.Location = new System.Drawing.Point(1554, 390);
			this.btnSave.Size = new System.Drawing.Size(272, 42);
			this.btnSave.Location = new System.Drawing.Point(1522, 461);
			this.btnClose.InitImageButton(new Bitmap[3] { Properties.Resources.x_누르기전__34x34_, Properties.Resources.x_누른후__34x34_, Properties.Resources.x_누르기전__34x34_ });
			ApplyLanguagePack();
		}

		/// <summary>
		/// Only the Save caption is set here; the step button captions need the reference wells and
		/// are set in Load.
		/// </summary>
		private void ApplyLanguagePack()
		{
			btnSave.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_SAVE);
		}

		/// <summary>
		/// Markers start at the middle of each view, e.g. 284 / 2 = 142 for Up and Down and 377 / 2
		/// = 188 for Left and Right. Subscribing to Shown here means the instruction alert appears
		/// only once the form is on screen.
		/// </summary>
		private void FormCalibration_Load(object sender, EventArgs e)
		{
			m_directionInterval[Up] = this.picViewUp.Size.Height / 2;
			m_directionInterval[Down] = this.picViewDown.Size.Height / 2;
			m_directionInterval[Left] = this.picViewLeft.Size.Width / 2;
			m_directionInterval[Right] = this.picViewRight.Size.Width / 2;
			this.Shown += FormCalibration_Shown;
			btnCheckA01.SetImageEnable(false);
			btnFixA01.SetImageEnable(false);
			btnMoveToA02.SetImageEnable(false);
			btnCheckA02.SetImageEnable(false);
			btnFixA02.SetImageEnable(false);
			btnSave.SetImageEnable(false);
			// For WELL6 vessels the first default point is used; otherwise the index is nX + 1,
			// e.g. 13 when nX is 12.
			m_movePoint1 = ((FormMain)this.Owner).m_PlateDefaultPoint[0];
			if (((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo.VesselType != Global.VESSELTYPE.WELL6)
			{
				int nIndex = ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo.nX - 1 + 2;
				m_movePoint1 = ((FormMain)this.Owner).m_PlateDefaultPoint[nIndex];
			}
			string strA01 = m_movePoint1.WellString;
			m_movePoint2 = null;
			// Takes the first default point one row and one column past the first well; the
			// WellString read below assumes such a point is found.
			foreach (var item in ((FormMain)this.Owner).m_PlateDefaultPoint)
			{
				if((item.Row == m_movePoint1.Row + 1) &&
					(item.Column == (m_movePoint1.Column + 1)))
				{
					m_movePoint2 = item;
					break;
				}
			}
			string strA02 = m_movePoint2.WellString;
			btnMoveToA01.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_PLATE_CALIBRATION_MOVETO)+" "+strA01;
			btnCheckA01.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_PLATE_CALIBRATION_CHECK) +" "+ strA01;
			btnFixA01.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_PLATE_CALIBRATION_CALIBRATION) +" "+ strA01;
			btnMoveToA02.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_PLATE_CALIBRATION_MOVETO) +" "+ strA02;
			btnCheckA02.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_PLATE_CALIBRATION_CHECK) +" "+ strA02;
			btnFixA02.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_PLATE_CALIBRATION_CALIBRATION) +" "+ strA02;
		}

		/// <summary>
		/// The alert text is a language-pack format string filled with both reference wells.
		/// </summary>
		void FormCalibration_Shown(object sender, EventArgs e)
		{
			m_Delegate.ShowAlertMessage(string.Format(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_CALIBRATION_DETAIL), m_movePoint1.WellString, m_movePoint2.WellString), false, true);
		}

		/// <summary>
		/// Draws on the calling thread without Invoke, swallows any exception and always returns
		/// false because bResult is never set.
		/// </summary>
		public bool CameraPreview(byte[] buffer, bool bMainPreview = false)
		{
			bool bResult = false;
			try
			{
				CameraPreviewFunc(buffer);
			}
			catch { }
			return bResult;
		}
		/// <summary>
		/// Converts the raw 24bpp buffer at the camera resolution, scales it to the centre view and
		/// disposes the source; if conversion yields no bitmap the view is left unchanged and false
		/// is returned.
		/// </summary>
		private bool CameraPreviewFunc(byte[] buffer)
		{
			Bitmap bitmapSource = null;
			ClassFunctions.BytesToBitmapFor24bppRgb(buffer, CAMERA.CameraResolution, out bitmapSource, false);
			if (bitmapSource != null)
			{
				Rectangle srcRect = new Rectangle(0, 0, bitmapSource.Width, bitmapSource.Height);
				System.Windows.Forms.PictureBox pbCenter = null;
				pbCenter = this.picViewCenter;
				Rectangle dstCenter = new Rectangle(0, 0, pbCenter.Width, pbCenter.Height);
				Bitmap bitmapCenter = new Bitmap(dstCenter.Size.Width, dstCenter.Size.Height);
				using (Graphics graphicsCenter = Graphics.FromImage(bitmapCenter))
				{
					graphicsCenter.SmoothingMode = SmoothingMode.HighQuality;
					graphicsCenter.InterpolationMode = InterpolationMode.HighQualityBicubic;
					graphicsCenter.PixelOffsetMode = PixelOffsetMode.HighQuality;
					graphicsCenter.DrawImage(bitmapSource, dstCenter, srcRect, GraphicsUnit.Pixel);
					bitmapSource.Dispose();	bitmapSource = null;
					#region Plate Center Point Draw
					// nX and nY are the midpoint of the drag. The drag is scaled by view
					// resolution over view size per axis and half its length is shown: with both
					// ratios 2 and a drag of 30 by 40 pixels, sqrt(60² + 80²) = 100, halved to 50.
					if (this.m_bViewDown == true)
					{
						int nX = Math.Min(m_MouseNewPoint.X, m_MouseOldPoint.X) + Math.Abs(m_MouseNewPoint.X - m_MouseOldPoint.X) / 2;
						int nY = Math.Min(m_MouseNewPoint.Y, m_MouseOldPoint.Y) + Math.Abs(m_MouseNewPoint.Y - m_MouseOldPoint.Y) / 2;
						double dRatioX = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Width / (double)this.picViewCenter.Width;
						double dRatioY = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Height / (double)this.picViewCenter.Height;
						double dDist = Math.Pow(Math.Abs((m_MouseNewPoint.X - m_MouseOldPoint.X) * dRatioX), 2) + Math.Pow((Math.Abs((m_MouseNewPoint.Y - m_MouseOldPoint.Y) * dRatioY)), 2);
						dDist = Math.Pow(dDist, 0.5);
						dDist *= 0.5;
						using (GraphicsPath pathStart = new System.Drawing.Drawing2D.GraphicsPath())
						using (GraphicsPath pathEnd = new System.Drawing.Drawing2D.GraphicsPath())
						{
							// pathEnd is a V-shaped arrowhead; set as the start cap it appears at
							// m_MouseNewPoint, the first point passed to DrawLine.
							pathEnd.AddLine(new Point(0, 0), new Point(-10, -10));
							pathEnd.AddLine(new Point(0, 0), new Point(10, -10));
							pathStart.AddLine(new Point(-10, 0), new Point(10, 0));
							using (CustomLineCap m_arrowPathStart = new CustomLineCap(null, pathStart))
							using (CustomLineCap m_arrowPathEnd = new CustomLineCap(null, pathEnd))
							{
								m_arrowPathStart.SetStrokeCaps(LineCap.Round, LineCap.Round);
								m_arrowPathEnd.SetStrokeCaps(LineCap.Round, LineCap.Round);
								using (Pen penDown = new Pen(Color.Red, 1))
								{
									penDown.CustomStartCap = m_arrowPathEnd;   //setting the arrow at the starting of the line   
									graphicsCenter.DrawLine(penDown, m_MouseNewPoint, m_MouseOldPoint);
								}
							}
							// Label sits 30 pixels above the midpoint; the "####.00" format drops
							// a leading zero, so 0.5 is shown as ".50".
							graphicsCenter.DrawString(dDist.ToString("####.00 ") + this.m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER), new System.Drawing.Font("Segoe UI", 14f), System.Drawing.Brushes.Red, new Point(nX, nY - 30));
						}
					}
					#endregion
					// For the two FLUIDIGM vessel types a red crosshair through the view centre is
					// added.
					if (((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.FLUIDIGM
						|| ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
					{
						using (Pen penDown = new Pen(Color.Red, 1))
						{
							graphicsCenter.DrawLine(penDown, new Point(0, dstCenter.Height / 2), new Point(dstCenter.Width, dstCenter.Height / 2));
							graphicsCenter.DrawLine(penDown, new Point(dstCenter.Width / 2, 0), new Point(dstCenter.Width / 2, dstCenter.Height));
						}
					}
				}
				ClassFunctions.ChangePictureBoxImage(pbCenter, bitmapCenter, this, false);

				return true;
			}
			return false;
		}
		/// <summary>
		/// Called from checkThread on a pool thread, so drawing is marshalled with Invoke, which
		/// blocks until the UI thread finishes. Exceptions, including ones raised inside the
		/// invoked method, are swallowed, and the result is always false.
		/// </summary>
		public bool CameraPreview(byte[] buffer, int nDirection)
		{
			bool bResult = false;
			try
			{
				this.Invoke(new DelegatePreview(CameraPreviewFunc), buffer, nDirection);
			}
			catch { }
			return bResult;
		}
		/// <summary>
		/// The frame is drawn into the view's BackgroundImage (created only if none exists),
		/// leaving the Image layer free for the marker line drawn afterwards. An nDirection outside
		/// 0 to 3 leaves pictureBox null and throws.
		/// </summary>
		private bool CameraPreviewFunc(byte[] buffer, int nDirection)
		{
			Bitmap bitmapSource = null;
			ClassFunctions.BytesToBitmapFor24bppRgb(buffer, CAMERA.CameraResolution, out bitmapSource, false);
			System.Windows.Forms.PictureBox pictureBox = null;
			if (bitmapSource != null)
			{
				Rectangle srcRect = new Rectangle(0, 0, bitmapSource.Width, bitmapSource.Height);
				if (nDirection == Up)	pictureBox = this.picViewUp;
				else if (nDirection == Left)	pictureBox = this.picViewLeft;
				else if (nDirection == Right)	pictureBox = this.picViewRight;
				else if (nDirection == Down)	pictureBox = this.picViewDown;
				Rectangle dstRect = new Rectangle(0, 0, pictureBox.Width, pictureBox.Height);
				if (pictureBox.BackgroundImage == null)
				{
					pictureBox.BackgroundImage = new Bitmap(pictureBox.Width, pictureBox.Height);
				}
				using (Graphics graphics = Graphics.FromImage(pictureBox.BackgroundImage))
				{
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
					graphics.DrawImage(bitmapSource, dstRect, srcRect, GraphicsUnit.Pixel);
				}
				bitmapSource.Dispose(); bitmapSource = null;
				PlateIntervalDrawFunc(nDirection);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Thread-marshalling wrapper; handlers in this form already run on the UI thread and call
		/// PlateIntervalDrawFunc directly.
		/// </summary>
		void PlateIntervalDraw(int nDirection)
		{
			this.Invoke(new DelegatePlateIntervalDraw(PlateIntervalDrawFunc), nDirection);
		}
		/// <summary>
		/// Builds a transparent bitmap holding one 2-pixel red line and sets it as the view's
		/// Image, so each call replaces the previous marker instead of adding another. Up and Down
		/// get a horizontal line at their Y value, Left and Right a vertical line at their X value.
		/// </summary>
		void PlateIntervalDrawFunc(int nDirection)
		{
			System.Windows.Forms.PictureBox pictureBox = null;
			if (nDirection == Up)	pictureBox = picViewUp;
			else if (nDirection == Left)	pictureBox = picViewLeft;
			else if (nDirection == Right)	pictureBox = picViewRight;
			else if (nDirection == Down)	pictureBox = this.picViewDown;
			Bitmap bitmap = new Bitmap(pictureBox.Width, pictureBox.Height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			using (Pen penRed = new Pen(Color.Red, 2))
			{
				graphics.Clear(Color.Transparent);
				Point pt0 = Point.Empty;
				Point pt1 = Point.Empty;
				if (nDirection == Up)
				{
					pt0 = new Point(0, m_directionInterval[Up]);
					pt1 = new Point(pictureBox.Width, m_directionInterval[Up]);
				}
				else if (nDirection == Down)
				{
					pt0 = new Point(0, m_directionInterval[Down]);
					pt1 = new Point(pictureBox.Width, m_directionInterval[Down]);
				}
				else if (nDirection == Left)
				{
					pt0 = new Point(m_directionInterval[Left], 0);
					pt1 = new Point(m_directionInterval[Left], pictureBox.Height);
				}
				else if (nDirection == Right)
				{
					pt0 = new Point(m_directionInterval[Right], 0);
					pt1 = new Point(m_directionInterval[Right], pictureBox.Height);
				}
				graphics.DrawLine(penRed, pt0, pt1);
			}
			ClassFunctions.ChangePictureBoxImage(pictureBox, bitmap, this, false);
		}
		#region Button Events
		/// <summary>
		/// Shared by both check buttons. Checking the first well enables its calibration and
		/// disables every later step; checking the second enables its calibration and disables
		/// Save. Buttons are only toggled when their Enabled state differs from the target.
		/// </summary>
		private void btnCheck_MouseUp(object sender, MouseEventArgs e)
		{
			if (sender.Equals(btnCheckA01))
			{
				if(btnFixA01.Enabled == false)
					btnFixA01.SetImageEnable(true);
				if(btnMoveToA02.Enabled == true)
					btnMoveToA02.SetImageEnable(false);
				if(btnCheckA02.Enabled == true)
					btnCheckA02.SetImageEnable(false);
				if(btnFixA02.Enabled == true)
					btnFixA02.SetImageEnable(false);
				if(btnSave.Enabled == true)
					btnSave.SetImageEnable(false);
			}
			if (sender.Equals(btnCheckA02))
			{
				if(btnFixA02.Enabled == false)
					btnFixA02.SetImageEnable(true);
				if(btnSave.Enabled == true)
					btnSave.SetImageEnable(false);
			}
			// The capture runs on the thread pool while a progress dialog is shown; checkThread
			// hides it when done.
			ThreadPool.QueueUserWorkItem(checkThread);
			((FormMain)this.Owner).m_MessageClass.ShowDialogProgress();
		}
		/// <summary>
		/// Reads the current stage position and builds four points RadiusX away in Y or X with Z
		/// unchanged, e.g. from (10000, 20000) with RadiusX 3000: Up (10000, 17000), Left (7000,
		/// 20000), Right (13000, 20000), Down (10000, 23000). Each is visited, snapped in the
		/// bright channel and shown in view i, then the stage returns to the starting point.
		/// </summary>
		private void checkThread(object objects)
		{
			PLATEPOINT pt;
			ClassFunctions.StagePositionRead(((FormMain)this.Owner).m_Serial, true, out pt);
			int nRadiusX = ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo.RadiusX;
			PLATEPOINT[] pts = new PLATEPOINT[4];
			pts[Up] = new PLATEPOINT(pt.X, pt.Y - nRadiusX, pt.Z, 0, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo);
			pts[Left] = new PLATEPOINT(pt.X - nRadiusX, pt.Y, pt.Z, 0, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo);
			pts[Right] = new PLATEPOINT(pt.X + nRadiusX, pt.Y, pt.Z, 0, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo);
			pts[Down] = new PLATEPOINT(pt.X, pt.Y + nRadiusX, pt.Z, 0, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo);
			STAGEMOVETHREADINFO stageInfo = new STAGEMOVETHREADINFO();
			stageInfo.SetMoveInfo((int)Global.MOVETHREADINFO.FirstGoin, true, false, false, false, false, true, (int)Global.AUTOPLATEPROCESS.Stop);
			for (int i = 0; i < pts.Length; i++)
			{
				((FormMain)this.Owner).StagePositionDualMove(stageInfo, pts[i], true, false);
				// The value from ExposureTimeValue is passed to Sleep as milliseconds, and a
				// further 250 ms follows before the snap.
				Thread.Sleep((int)((FormMain)this.Owner).m_Camera.ExposureTimeValue((ulong)((FormMain)this.Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE));
				Thread.Sleep(250);
				byte[] dpPixelArray = null;
				((FormMain)this.Owner).SnapCameraBuffer(Global.CHANNEL.BRIGHT, ((FormMain)this.Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT),
					false, out dpPixelArray, false, false, false, false);
				this.CameraPreview(dpPixelArray, i);
			}
			((FormMain)this.Owner).StagePositionDualMove(stageInfo, pt, false);
			((FormMain)this.Owner).m_MessageClass.HideProgress();
		}

		/// <summary>
		/// Each press issues one 1000-step move; the empty MouseUp handlers mean holding the button
		/// does not repeat it. Up moves Y in the M direction, matching checkThread, where the Up
		/// point has the smaller Y.
		/// </summary>
		private void btnUp_MouseDown(object sender, MouseEventArgs e)
		{
			m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Y, Global.STAGE_DIRECTION.M, 1000);
		}

		private void btnUp_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void btnDown_MouseDown(object sender, MouseEventArgs e)
		{
			m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Y, Global.STAGE_DIRECTION.P, 1000);
		}

		private void btnDown_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void btnLeft_MouseDown(object sender, MouseEventArgs e)
		{
			m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.X, Global.STAGE_DIRECTION.M, 1000);
		}

		private void btnLeft_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void btnRight_MouseDown(object sender, MouseEventArgs e)
		{
			m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.X, Global.STAGE_DIRECTION.P, 1000);
		}

		private void btnRight_MouseUp(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Press starts a drag measurement with both points at the press location.
		/// </summary>
		private void picViewCenter_MouseDown(object sender, MouseEventArgs e)
		{
			m_bViewDown = true;
			m_MouseOldPoint = e.Location;
			m_MouseNewPoint = e.Location;
		}

		private void picViewCenter_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_bViewDown == false) return;
			m_MouseNewPoint = e.Location;
		}

		/// <summary>
		/// Turns the drag into a stage offset built only from the drag, not the current position:
		/// new minus old, scaled by view resolution over view size. With ratio 2, a 50-pixel drag
		/// to the right gives X +100. A click without movement still sends a zero offset.
		/// </summary>
		private void picViewCenter_MouseUp(object sender, MouseEventArgs e)
		{
			m_bViewDown = false;
			Point pt = new Point(m_MouseOldPoint.X - m_MouseNewPoint.X, m_MouseOldPoint.Y - m_MouseNewPoint.Y);
			double dRatioX = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Width / (double)this.picViewCenter.Width;
			double dRatioY = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Height / (double)this.picViewCenter.Height;
			PLATEPOINT pointStage = new PLATEPOINT((int)(-pt.X * dRatioX / 1), (int)(-pt.Y * dRatioY / 1), 0, 0, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo);
			((FormMain)this.Owner).StageMove(pointStage);
		}
		#endregion
		#region Calibration
		/// <summary>
		/// Double-clicking an edge view moves that view's marker to the clicked coordinate and
		/// redraws it.
		/// </summary>
		private void picViewUp_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			m_directionInterval[Up] = e.Location.Y;
			PlateIntervalDrawFunc(Up);
		}

		private void picViewDown_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			m_directionInterval[Down] = e.Location.Y;
			PlateIntervalDrawFunc(Down);
		}

		private void picViewLeft_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			m_directionInterval[Left] = e.Location.X;
			PlateIntervalDrawFunc(Left);
		}

		private void picViewRight_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			m_directionInterval[Right] = e.Location.X;
			PlateIntervalDrawFunc(Right);
		}

		/// <summary>
		/// Makes each opposite pair of markers equally far from the shared centre. With height 284,
		/// Up at 200 and Down at 60: (284 − 200 + 60) / 2 = 72, so Up becomes 212 and Down 72, both
		/// 72 from their inner edge. Up's shift of −12 pixels becomes a stage Y move of 12 ×
		/// ratioY. Width works alike: 377, Left 150, Right 250 give 238 by integer division, Left
		/// 139, Right 238, and a stage X move of −11 × ratioX.
		/// </summary>
		private void Calibration()
		{
			int nPicWidth = picViewUp.Width;
			int nPicHeight = picViewUp.Height;
			m_directionPastInterval[Up] = m_directionInterval[Up];
			m_directionPastInterval[Down] = m_directionInterval[Down];
			m_directionPastInterval[Left] = m_directionInterval[Left];
			m_directionPastInterval[Right] = m_directionInterval[Right];
			int nHeightDiff = (nPicHeight - m_directionInterval[Up] + m_directionInterval[Down]) / 2;
			m_directionInterval[Up] = nPicHeight - nHeightDiff;
			m_directionInterval[Down] = nHeightDiff;
			int nWidthDiff = (nPicWidth - m_directionInterval[Left] + m_directionInterval[Right]) / 2;
			m_directionInterval[Left] = nPicWidth - nWidthDiff;
			m_directionInterval[Right] = nWidthDiff;
			Point pt = new Point(m_directionPastInterval[Left] - m_directionInterval[Left], m_directionPastInterval[Up] - m_directionInterval[Up]);
			double dRatioX = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Width / (double)nPicWidth;
			double dRatioY = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Height / (double)nPicHeight;
			PLATEPOINT pointStage = new PLATEPOINT((int)(-pt.X * dRatioX), (int)(-pt.Y * dRatioY), 0, 0, ((FormMain)this.Owner).m_PreviewVesselInfo.m_VesselInfo);
			((FormMain)this.Owner).StageMove(pointStage, true);
			PlateIntervalDrawFunc(Up);
			PlateIntervalDrawFunc(Down);
			PlateIntervalDrawFunc(Left);
			PlateIntervalDrawFunc(Right);
		}
		/// <summary>
		/// The stage position is read from the serial object right after StageMove returns and is
		/// cloned so later moves do not change the stored point.
		/// </summary>
		private void btnFixA01_MouseUp(object sender, MouseEventArgs e)
		{
			if(btnMoveToA02.Enabled == false)
				btnMoveToA02.SetImageEnable(true);
			Calibration();
			m_calibrationPoint1 = ((FormMain)this.Owner).m_Serial.m_StagePosition.Clone() as PLATEPOINT;
		}

		/// <summary>
		/// The second capture enables Save, which then has both points as long as the first well
		/// was also calibrated.
		/// </summary>
		private void btnFixA02_MouseUp(object sender, MouseEventArgs e)
		{
			Calibration();
			m_calibrationPoint2 = ((FormMain)this.Owner).m_Serial.m_StagePosition.Clone() as PLATEPOINT;
			if(btnSave.Enabled == false)
				btnSave.SetImageEnable(true);
		}
		#endregion
		/// <summary>
		/// Close button: clears the owner's handle to this form before setting DialogResult, which
		/// closes the form when it was shown with ShowDialog.
		/// </summary>
		private void btnOK_MouseUp(object sender, MouseEventArgs e)
		{
			((FormMain)this.Owner).m_PlateCalibrationHandle = IntPtr.Zero;
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnCancel_MouseUp(object sender, MouseEventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Restarts the workflow at the first well: passes WellIndex minus one to MovePlatePoint,
		/// enables its check and disables every later step. Earlier calibration points are kept.
		/// </summary>
		private void btMoveToA01_MouseUp(object sender, MouseEventArgs e)
		{
			((FormMain)this.Owner).MovePlatePoint(m_movePoint1.WellIndex - 1, true);
			if(btnCheckA01.Enabled == false)
				btnCheckA01.SetImageEnable(true);
			if (btnFixA01.Enabled == true)
				btnFixA01.SetImageEnable(false);
			if (btnMoveToA02.Enabled == true)
				btnMoveToA02.SetImageEnable(false);
			if (btnCheckA02.Enabled == true)
				btnCheckA02.SetImageEnable(false);
			if (btnFixA02.Enabled == true)
				btnFixA02.SetImageEnable(false);
			if (btnSave.Enabled == true)
				btnSave.SetImageEnable(false);
		}

		/// <summary>
		/// Enables the second well's check and disables its calibration and Save, leaving the first
		/// well's steps as they are.
		/// </summary>
		private void btMoveToA02_MouseUp(object sender, MouseEventArgs e)
		{
			((FormMain)this.Owner).MovePlatePoint(m_movePoint2.WellIndex - 1, true);
			if(btnCheckA02.Enabled == false)
				btnCheckA02.SetImageEnable(true);
			if (btnFixA02.Enabled == true)
				btnFixA02.SetImageEnable(false);
			if (btnSave.Enabled == true)
				btnSave.SetImageEnable(false);
		}
		#region Focus control
		/// <summary>
		/// The double-arrow buttons step Z by MidStep and the single-arrow ones by MinStep; each
		/// press records a direction on the owner and each release sets it back to None.
		/// </summary>
		private void btnFocusUp2_MouseDown(object sender, MouseEventArgs e)
		{
			m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.P, FormMain.MidStep);
			((FormMain)this.Owner).m_MotorDirection = Global.MOTORDIRECTION.FocusUp2;
		}

		private void btnFocusUp2_MouseUp(object sender, MouseEventArgs e)
		{
			((FormMain)this.Owner).m_MotorDirection = Global.MOTORDIRECTION.None;
		}

		private void btnFocusDown2_MouseDown(object sender, MouseEventArgs e)
		{
			m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.M, FormMain.MidStep);
			((FormMain)this.Owner).m_MotorDirection = Global.MOTORDIRECTION.FocusDown2;
		}

		private void btnFocusDown2_MouseUp(object sender, MouseEventArgs e)
		{
			((FormMain)this.Owner).m_MotorDirection = Global.MOTORDIRECTION.None;
		}

		private void btnFocusUp1_MouseDown(object sender, MouseEventArgs e)
		{
			m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.P, FormMain.MinStep);
			((FormMain)this.Owner).m_MotorDirection = Global.MOTORDIRECTION.FocusUp3;
		}

		private void btnFocusUp1_MouseUp(object sender, MouseEventArgs e)
		{
			((FormMain)this.Owner).m_MotorDirection = Global.MOTORDIRECTION.None;
		}

		private void btnFocusDown1_MouseDown(object sender, MouseEventArgs e)
		{
			m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.M, FormMain.MinStep);
			((FormMain)this.Owner).m_MotorDirection = Global.MOTORDIRECTION.FocusDown3;
		}

		private void btnFocusDown1_MouseUp(object sender, MouseEventArgs e)
		{
			((FormMain)this.Owner).m_MotorDirection = Global.MOTORDIRECTION.None;
		}
		#endregion
		/// <summary>
		/// Does nothing until both wells are calibrated; the owner applies the pair and an alert
		/// confirms it.
		/// </summary>
		private void btnSave_MouseUp(object sender, MouseEventArgs e)
		{
			if (m_calibrationPoint1 == null || m_calibrationPoint2 == null) return;
			((FormMain)this.Owner).SetPlateInfo(m_calibrationPoint1, m_calibrationPoint2);
			m_Delegate.ShowAlertMessage(this.m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_CALIBRATION_RESULTAPPLY), false, true);
		}

		/// <summary>
		/// Asks the owner to restore the default plate data; this alert text is a fixed English
		/// string, not a language-pack caption.
		/// </summary>
		private void btnDefaultSet_MouseUp(object sender, MouseEventArgs e)
		{
			((FormMain)this.Owner).SetDefaultPlateInfo();
			m_Delegate.ShowAlertMessage("Applied by default position.", false, true);
		}
	}
}

/*
 * Handles mouse, wheel and keyboard input on the main view: zooming and panning the live preview
 * or a snapshot, dragging to move the stage, placing a map selection, and starting a region
 * autofocus on a held left press. Zoom state lives in two PREVIEWINFO values, m_PreviewInfo for
 * live preview and m_SnapImageInfo for the snapshot, and each handler picks one by
 * m_bCameraPreview along with the matching full-size control size. Mouse down stores a start point
 * and sets m_bViewDown; move and up read them, and up clears the flag, which the autofocus worker
 * also checks. CameraValueSetting pushes a channel's stored settings to camera, LED, filter and
 * sliders in that order.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace JuLIStage
{
  public partial class FormMain : Form
  {
    /// <summary>
    /// Applies the stored settings for one channel in a fixed order: pause live preview (unless a
    /// timelapse is running), write the camera values, then drive the LED and filter over serial,
    /// and finally sync the sliders. Channel NONE skips every camera, LED, filter and slider step
    /// and only calls SetCameraPause(true) when serial is up.
    /// </summary>
    public void CameraValueSetting(Global.CHANNEL mode, bool bFilterThread = false, bool bHideProgress = false, bool bPreview = true)
    {
      if (bPreview == true && m_bTimelapseThread == false)
      {
        if (mode != Global.CHANNEL.NONE)
          SetCameraPlay(false);
      }

      if (m_Camera != null && m_Camera.m_bInit == true)
      {
        if (mode != Global.CHANNEL.NONE)
          m_Camera.SetCamera(m_CameraSetInfo.CameraValue(mode));
      }

      if (m_Serial != null && m_Serial.GetSerialStatus() == true)
      {
        if (mode == Global.CHANNEL.NONE)
        {
          SetCameraPause(true);
        }
        else
        {
          // LED power comes from the same per-channel record the camera just received, so LED and
          // camera stay on the same channel.
          LedChange(new LEDCHANGEPARAM(mode, (byte)m_CameraSetInfo.CameraValue(mode).LEDPOWER, 3, false, false));

          FILTERCHANGEPARAM param = new FILTERCHANGEPARAM();
          param.Channel = mode;
          param.bResponse = true;
          param.bHideProgress = false;

          // With bFilterThread the filter change runs on the thread pool and this method returns
          // before it finishes; otherwise FilterChange blocks here.
          if (bFilterThread == true)
          {
            param.bResponse = true;
            param.bHideProgress = bHideProgress;
            ThreadPool.QueueUserWorkItem(new WaitCallback(FilterChange), param);

            // The worker gets bHideProgress, and when it is true ShowDialogProgress is called here
            // after queuing the work.
            if (bHideProgress == true)
              ShowDialogProgress();
          }
          else
            FilterChange(param);
        }
      }

      // Sliders are only updated for a previewed, real channel; this runs after the serial steps
      // so the UI reflects the values already sent.
      if (bPreview == true)
      {
        if (mode != Global.CHANNEL.NONE)
          CameraValueApplyControl(mode);
      }
    }
    /// <summary>
    /// Syncs the four setting sliders with the channel's stored values. Slider and label indexes
    /// are fixed: 0 exposure, 1 gain, 2 LED power, 3 DPHASE.
    /// </summary>
    private void CameraValueApplyControl(Global.CHANNEL mode)
    {
      // Called from worker threads too (for example after a threaded filter change), so it
      // re-enters itself on the UI thread through Invoke.
      if (this.InvokeRequired == true)
      {
        this.Invoke((MethodInvoker)delegate () { this.CameraValueApplyControl(mode); });
      }
      else
      {
        // Each slider is moved only when its value differs, so unchanged sliders are left alone.
        if (m_CameraSetInfo.CameraValue(mode).DPHASE != m_CameraSettingSlider[3].Value)
        {
          m_CameraSettingSlider[3].moveToValue(m_CameraSetInfo.CameraValue(mode).DPHASE);
          m_CameraSettingLabel[3].Text = m_CameraSetInfo.CameraValue(mode).DPHASE.ToString();
        }

        if (m_CameraSetInfo.CameraValue(mode).LEDPOWER != m_CameraSettingSlider[2].Value)
        {
          m_CameraSettingSlider[2].moveToValue(m_CameraSetInfo.CameraValue(mode).LEDPOWER);
          m_CameraSettingLabel[2].Text = m_CameraSetInfo.CameraValue(mode).LEDPOWER.ToString();
        }

        if (m_CameraSetInfo.CameraValue(mode).EXPOSURE != m_CameraSettingSlider[0].Value)
        {
          m_CameraSettingSlider[0].moveToValue(m_CameraSetInfo.CameraValue(mode).EXPOSURE);
          // The exposure label shows the camera's converted time rather than the raw slider value;
          // without a camera the slider still moves but the label keeps its old text.
          if (m_Camera != null)
            m_CameraSettingLabel[0].Text = m_Camera.ExposureTimeValue((ulong)m_CameraSetInfo.CameraValue(mode).EXPOSURE).ToString("### ms");
        }

        if (m_CameraSetInfo.CameraValue(mode).GAIN != m_CameraSettingSlider[1].Value)
        {
          m_CameraSettingSlider[1].moveToValue(m_CameraSetInfo.CameraValue(mode).GAIN);
          m_CameraSettingLabel[1].Text = m_CameraSetInfo.CameraValue(mode).GAIN.ToString();
        }
      }
    }

    /// <summary>
    /// Doubles the zoom, up to 8, and narrows the visible window to the control size divided by the
    /// new zoom.
    /// </summary>
    private void btnZoomIn_MouseUp(object sender, MouseEventArgs e)
    {
      // Recomputes the navigator rectangle from the current view size; mouse down and up treat
      // presses inside it as navigator input once zoomed.
      m_NaviArea = new Rectangle(
        new Point((int)(m_ViewPictureSize.Width / 1.34f), (int)(m_ViewPictureSize.Height / 70.5f)),
        new Size((int)(m_ViewPictureSize.Width / 4.3174f), (int)(m_ViewPictureSize.Height / 4.3174f)));

      PREVIEWINFO PreviewInfo = m_PreviewInfo;
      Size ControlSize = CAMERA.CameraResolution;

      // Outside live preview the snapshot's zoom state and snapshot size are used instead.
      if (m_bCameraPreview == false)
      {
        PreviewInfo = m_SnapImageInfo;
        ControlSize = m_CameraSnapSize;
      }

      if (PreviewInfo.ZoomLevel == 8)
        return;

      // E.g. control 1000x750 going from zoom 1 to 2 gives 500x375, and the height is trimmed to
      // 372 so both sides are multiples of 4.
      PreviewInfo.ZoomLevel *= 2;
      PreviewInfo.Width = (short)(ControlSize.Width / PreviewInfo.ZoomLevel);
      PreviewInfo.Height = (short)(ControlSize.Height / PreviewInfo.ZoomLevel);

      if (PreviewInfo.Width % 4 != 0)
        PreviewInfo.Width -= (short)(PreviewInfo.Width % 4);

      if (PreviewInfo.Height % 4 != 0)
        PreviewInfo.Height -= (short)(PreviewInfo.Height % 4);

      // The origin moves right and down by half the new window size.
      PreviewInfo.X += (short)(PreviewInfo.Width / 2); ;
      PreviewInfo.Y += (short)(PreviewInfo.Height / 2); ;

      // The adjusted window is handed to MoveFixMainPic with the full control size.
      ClassFunctions.MoveFixMainPic(PreviewInfo, ControlSize);

      if (m_bCameraPreview == false)
        CameraSnapPreview();
    }

    /// <summary>
    /// Halves the zoom down to 1, the reverse of zooming in.
    /// </summary>
    private void btnZoomOut_MouseUp(object sender, MouseEventArgs e)
    {
      PREVIEWINFO PreviewInfo = m_PreviewInfo;
      Size ControlSize = CAMERA.CameraResolution;

      if (m_bCameraPreview == false && m_CameraSnap != null)
      {
        PreviewInfo = m_SnapImageInfo;
        ControlSize = m_CameraSnapSize;
      }

      if (PreviewInfo.ZoomLevel == 1)
        return;

      PreviewInfo.ZoomLevel /= 2;

      // The origin is shifted back by half the old (still current) window size before the size is
      // recomputed, which undoes the shift made when zooming in.
      PreviewInfo.X -= (short)(PreviewInfo.Width / 2);
      PreviewInfo.Y -= (short)(PreviewInfo.Height / 2);

      PreviewInfo.Width = (short)(ControlSize.Width / PreviewInfo.ZoomLevel);
      PreviewInfo.Height = (short)(ControlSize.Height / PreviewInfo.ZoomLevel);

      // Same multiple-of-4 trim as zoom in.
      if (PreviewInfo.Width % 4 != 0)
        PreviewInfo.Width -= (short)(PreviewInfo.Width % 4);

      if (PreviewInfo.Height % 4 != 0)
        PreviewInfo.Height -= (short)(PreviewInfo.Height % 4);

      ClassFunctions.MoveFixMainPic(PreviewInfo, ControlSize);

      // The result is written back to whichever state it was read from.
      if (m_bCameraPreview == false && m_CameraSnap != null)
        m_SnapImageInfo = PreviewInfo;
      else
        m_PreviewInfo = PreviewInfo;

      if (m_bCameraPreview == false)
        CameraSnapPreview();

      // At zoom 1 the view cursor becomes SizeAll.
      if (PreviewInfo.ZoomLevel == 1 && picView.Cursor != Cursors.SizeAll)
        picView.Cursor = Cursors.SizeAll;
    }

    /// <summary>
    /// Intercepts raw key messages for the view. Returning true marks a key as handled; everything
    /// else goes to the base handler.
    /// </summary>
    protected override bool ProcessKeyEventArgs(ref System.Windows.Forms.Message m)
    {
      // While the on-screen keyboard or number pad is open, keys pass straight through.
      if (m_KeyBoardHandle != IntPtr.Zero || m_NumPadHandle != IntPtr.Zero)
        return base.ProcessKeyEventArgs(ref m);

      // Keys are only handled with auto COM connect on, or with an initialised camera in PATTERN
      // or OPTION view mode.
      if (m_bAutoComportConnect == false &&
                    (m_Camera == null ||
                    m_Camera.m_bInit == false ||
                      (m_ViewMode != Global.VIEWMODE.PATTERN && m_ViewMode != Global.VIEWMODE.OPTION)))
        return base.ProcessKeyEventArgs(ref m);

      // 0x100 is the Windows key-down message; 0x101 below is key-up.
      if (m.Msg == 0x100)
      {
        Keys key = (Keys)(int)m.WParam;

        switch (key)
        {
          // Ctrl and Shift set m_bProcessKeyDown, which marks a modifier as held for the letter
          // checks below, and are consumed.
          case Keys.ControlKey:
            {
              if (m_bProcessKeyDown == false)
                m_bProcessKeyDown = true;

              return true;
            }

          case Keys.ShiftKey:
            {
              if (m_bProcessKeyDown == false)
                m_bProcessKeyDown = true;

              return true;
            }
        }

        // Escape is consumed on both down and up.
        if (key == Keys.Escape)
          return true;

        // In map capture, virtual-key code 82 starts map image rendering before any letter
        // handling.
        if (m_bMapModeCapture == true && (int)m.WParam == 82)
        {
          MapImageRenderingThread();
          return base.ProcessKeyEventArgs(ref m);
        }

        // With no key flagged as held, the first letter key sets the flag and is consumed, and
        // number pad digits are consumed without setting it.
        if (m_bProcessKeyDown == false)
        {
          if ((int)m.WParam >= 65 && (int)m.WParam <= 90) //65 A - 90 Z
          {
            m_bProcessKeyDown = true;

            return true;
          }
          else if ((int)m.WParam >= 96 && (int)m.WParam <= 105) //숫자판
          {
            return true;
          }
        }
        else
        {
          // With the flag set and Shift held, every key code from 75 up flips m_bLaplaseEdge on
          // each key-down, so holding the key can flip it repeatedly.
          if (Control.ModifierKeys == Keys.Shift)
          {
            if ((int)m.WParam >= 75) //75 K - 90 Z
            {
              m_bLaplaseEdge = m_bLaplaseEdge ? false : true;
            }

            return base.ProcessKeyEventArgs(ref m);
          }
        }

        return base.ProcessKeyEventArgs(ref m);
      }
      else if (m.Msg == 0x101)
      {
        Keys key = (Keys)(int)m.WParam;

        switch (key)
        {
          // Releasing Ctrl clears the flag and is consumed; releasing Shift clears it but still
          // reaches the base handler.
          case Keys.ControlKey:
            {
              m_bProcessKeyDown = false;

              return true;
            }

          case Keys.ShiftKey:
            {
              m_bProcessKeyDown = false;

              return base.ProcessKeyEventArgs(ref m);
            }
        }

        if (key == Keys.Escape)
          return true;

        // Any other key-up also clears the held flag.
        m_bProcessKeyDown = false;

        return base.ProcessKeyEventArgs(ref m);
      }

      return base.ProcessKeyEventArgs(ref m);
    }

    /// <summary>
    /// Wheel up zooms in and wheel down zooms out; with Shift held the wheel instead steps the Z
    /// axis one unit forward or backward.
    /// </summary>
    private void Main_MouseWheel(object sender, MouseEventArgs e)
    {
      // The wheel is ignored during map making in PATTERN or OPTION mode, during a timelapse,
      // while the view is being dragged, and in any view mode other than PATTERN, OPTION or
      // RECORDMODE.
      if (m_ViewMode == Global.VIEWMODE.PATTERN || m_ViewMode == Global.VIEWMODE.OPTION)
      {
        if (m_bMakeMapThread == true)
          return;
      }

      if (m_bTimelapseThread == true)
        return;

      if (m_bViewDown == true)
        return;

      if (m_ViewMode != Global.VIEWMODE.PATTERN && m_ViewMode != Global.VIEWMODE.OPTION && m_ViewMode != Global.VIEWMODE.RECORDMODE)
        return;

      if (e.Delta > 0)
      {
        if (Control.ModifierKeys == Keys.Shift)
        {
          StageSingleMove(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.FORWARD, 1, true, false, false, true);
          // Shift plus wheel up returns here, so the navigator refresh below does not run for it;
          // Shift plus wheel down still refreshes it.
          return;
        }
        else
        {
          // In map capture with a made map, zooming centres on the selected area rather than the
          // cursor.
          if (m_bMapMode == true && m_bMapModeCapture == true && m_MapInfo.bMakeMap == true)
          {
            // The area centre is in full-image coordinates; dividing by the scale turns it into
            // view pixels. E.g. snapshot width 512 at zoom 2 is 1024 full pixels over a 512 view,
            // scale 2, so centre x 600 becomes 300.
            PointF rectMiddle = new PointF((float)(m_MapInfo.SelectedArea.X + m_MapInfo.SelectedArea.Width / 2), (float)(m_MapInfo.SelectedArea.Y + m_MapInfo.SelectedArea.Height / 2));

            float WidthScale = (float)(m_SnapImageInfo.Width * m_SnapImageInfo.ZoomLevel) / m_ViewPictureSize.Width;
            float HeightScale = (float)(m_SnapImageInfo.Height * m_SnapImageInfo.ZoomLevel) / m_ViewPictureSize.Height;

            rectMiddle.X = (int)(rectMiddle.X / WidthScale);
            rectMiddle.Y = (int)(rectMiddle.Y / HeightScale);

            // ZoomInMoveCenter subtracts picView.Location, so it is added here to match the
            // form-relative coordinates it expects.
            rectMiddle.X = rectMiddle.X + picView.Location.X;
            rectMiddle.Y = rectMiddle.Y + picView.Location.Y;

            ZoomInMoveCenter(new Point((int)rectMiddle.X, (int)rectMiddle.Y));
          }
          else
            ZoomInMoveCenter(e.Location);
        }

        if (picView.Cursor != Cursors.NoMove2D)
          picView.Cursor = Cursors.NoMove2D;

        // An open map navigator window is re-initialised with the new map and snapshot state so it
        // tracks the zoom.
        if (m_MapNaviHandle != IntPtr.Zero)
        {
          FormMapNavigator frmNavi = (FormMapNavigator)FormMapNavigator.FromHandle(m_MapNaviHandle);

          if (frmNavi != null)
          {
            frmNavi.m_delegateNaviInitialize(m_MapInfo, m_SnapImageInfo, true, true);
          }
        }
      }
      else
      {
        if (Control.ModifierKeys == Keys.Shift)
        {
          StageSingleMove(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.BACKWARD, 1, true, false, false, true);
        }
        else
        {
          btnZoomOut_MouseUp(sender, e);
        }

        if (m_MapNaviHandle != IntPtr.Zero)
        {
          FormMapNavigator frmNavi = (FormMapNavigator)FormMapNavigator.FromHandle(m_MapNaviHandle);

          if (frmNavi != null)
          {
            frmNavi.m_delegateNaviInitialize(m_MapInfo, m_SnapImageInfo, true, true);
          }
        }
      }
    }
    /// <summary>
    /// In map mode on a snapshot, a double click recentres the map selection on the clicked image
    /// point.
    /// </summary>
    private void picView_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (m_bCameraPreview == false)
      {
        if (m_bMapMode == true)
        {
          Point ViewPos = e.Location;

          float WidthScale = (float)(m_SnapImageInfo.Width * m_SnapImageInfo.ZoomLevel) / m_ViewPictureSize.Width;
          float HeightScale = (float)(m_SnapImageInfo.Height * m_SnapImageInfo.ZoomLevel) / m_ViewPictureSize.Height;

          // click * scale / zoom reduces to click * Width / view width, plus the window origin.
          // E.g. origin X 100, width 256, view 512, click x 200 gives 100 + 100 = 200.
          Point CameraViewPos = new Point((int)(m_SnapImageInfo.X + ((ViewPos.X * WidthScale) / m_SnapImageInfo.ZoomLevel)), (int)(m_SnapImageInfo.Y + ((ViewPos.Y * HeightScale) / m_SnapImageInfo.ZoomLevel)));

          m_MapInfo.SelectedArea.X = CameraViewPos.X - (m_MapInfo.SelectedArea.Width / 2);
          m_MapInfo.SelectedArea.Y = CameraViewPos.Y - (m_MapInfo.SelectedArea.Height / 2);

          // The selection is clamped to 0 .. Width*ZoomLevel minus its own size, so it stays
          // inside the full image.
          if (m_MapInfo.SelectedArea.X < 0)
            m_MapInfo.SelectedArea.X = 0;

          if (m_MapInfo.SelectedArea.Y < 0)
            m_MapInfo.SelectedArea.Y = 0;

          if (m_MapInfo.SelectedArea.X + m_MapInfo.SelectedArea.Width > (m_SnapImageInfo.Width * m_SnapImageInfo.ZoomLevel))
            m_MapInfo.SelectedArea.X = (int)(m_SnapImageInfo.Width * m_SnapImageInfo.ZoomLevel) - m_MapInfo.SelectedArea.Width;

          if (m_MapInfo.SelectedArea.Y + m_MapInfo.SelectedArea.Height > (m_SnapImageInfo.Height * m_SnapImageInfo.ZoomLevel))
            m_MapInfo.SelectedArea.Y = (int)(m_SnapImageInfo.Height * m_SnapImageInfo.ZoomLevel) - m_MapInfo.SelectedArea.Height;

          if (m_bCameraPreview == false)
            CameraSnapPreview();
        }
      }
    }

    /// <summary>
    /// Zooms in while keeping the image point under the given form-relative point in the centre of
    /// the new window. Returns without effect when showing a snapshot that does not exist.
    /// </summary>
    private void ZoomInMoveCenter(Point point)
    {
      PREVIEWINFO PreviewInfo = m_PreviewInfo;
      Size ControlSize = CAMERA.CameraResolution;

      if (m_bCameraPreview == false && m_CameraSnap == null)
        return;

      if (m_bCameraPreview == false && m_CameraSnap != null)
      {
        PreviewInfo = m_SnapImageInfo;
        ControlSize = m_CameraSnapSize;
      }

      // The zoom limit is 8, or 32 during map capture.
      if (PreviewInfo.ZoomLevel == 8 * (m_bMapModeCapture ? 4 : 1))
        return;

      PreviewInfo.ZoomLevel *= 2;

      // The image coordinate under the point is taken with the old window width, before the window
      // shrinks. E.g. origin 0, width 1024, view 512, point 256 px into the view gives 512.
      double wPos = PreviewInfo.X + ((point.X - picView.Location.X) / ((double)m_ViewPictureSize.Width / (double)PreviewInfo.Width));
      double hPos = PreviewInfo.Y + ((point.Y - picView.Location.Y) / ((double)m_ViewPictureSize.Height / (double)PreviewInfo.Height));

      PreviewInfo.Width = (short)(ControlSize.Width / PreviewInfo.ZoomLevel);
      PreviewInfo.Height = (short)(ControlSize.Height / PreviewInfo.ZoomLevel);

      if (PreviewInfo.Width % 4 != 0)
        PreviewInfo.Width -= (short)(PreviewInfo.Width % 4);

      if (PreviewInfo.Height % 4 != 0)
        PreviewInfo.Height -= (short)(PreviewInfo.Height % 4);

      // The new window is centred on that point: at zoom 2 the width becomes 512, so X = 512 - 256
      // = 256.
      PreviewInfo.X = (int)wPos - (PreviewInfo.Width / 2); ;
      PreviewInfo.Y = (int)hPos - (PreviewInfo.Height / 2); ;

      ClassFunctions.MoveFixMainPic(PreviewInfo, ControlSize);

      if (m_bCameraPreview == false)
        CameraSnapPreview();
    }

    private void picView_MouseEnter(object sender, EventArgs e)
    {
    }

    private void picView_MouseLeave(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Releasing the button always ends any drag or navigator press, then the release goes to the
    /// shared handler with the active zoom state.
    /// </summary>
    private void picView_MouseUp(object sender, MouseEventArgs e)
    {
      m_bViewDown = false;
      m_bNaviDown = false;

      if (m_bCameraPreview == true)
        picViewMouseUp(m_PreviewInfo, CAMERA.CameraResolution, e.Location);
      else if (m_bCameraPreview == false && m_CameraSnap != null)
      {
        picViewMouseUp(m_SnapImageInfo, m_CameraSnapSize, e.Location);
      }
    }
    /// <summary>
    /// m_bViewDown blocks a second press until release; the button is kept in m_MouseType for the
    /// move and up handlers.
    /// </summary>
    private void picView_MouseDown(object sender, MouseEventArgs e)
    {
      if (m_bViewDown == true)
        return;

      m_bViewDown = true;
      m_MouseType = e.Button;

      if (m_bCameraPreview == true)
      {
        picViewMouseDown(m_PreviewInfo, CAMERA.CameraResolution, e.Location);

        if (e.Button == MouseButtons.Left)
        {
          // A press on the navigator while zoomed does not start autofocus.
          if ((m_NaviArea.Contains(e.Location) && m_PreviewInfo.ZoomLevel != 1) ||
              m_bCameraPreview == false)
          {
            return;
          }

          // Resets the autofocus flags and queues the delayed check; the ROI below is ready before
          // the worker's 250 ms wait ends.
          m_bROIAF = false;
          m_bForceROIAFStop = false;

          ThreadPool.QueueUserWorkItem(new WaitCallback(ROIAutoFocusThread), 250);

          // Rates turn view pixels into camera pixels at the current zoom. E.g. width 2048 at zoom
          // 2 over a 1024 view gives 1.0, so with origin X 512 a click at x 100 centres the ROI at
          // 612 and puts it at X 484.
          float widthRate = (float)((float)CAMERA.CameraResolution.Width / m_PreviewInfo.ZoomLevel) / m_ViewPictureSize.Width;
          float heightRate = (float)((float)CAMERA.CameraResolution.Height / m_PreviewInfo.ZoomLevel) / m_ViewPictureSize.Height;

          m_AFROI.Size = new Size(256, 256);

          int nCenterX = 0;
          int nCenterY = 0;

          nCenterX = m_PreviewInfo.X + (int)(e.X * widthRate);
          nCenterY = m_PreviewInfo.Y + (int)(e.Y * heightRate);

          m_AFPoint = e.Location;

          m_AFROI.Location = new Point(nCenterX - m_AFROI.Size.Width / 2, nCenterY - m_AFROI.Size.Height / 2);

          // The 256x256 ROI is clamped inside the camera resolution; a centre at x 50 would give X
          // -78, which becomes 0.
          if (m_AFROI.Location.X < 0)
            m_AFROI.X = 0;

          if (m_AFROI.Location.Y < 0)
            m_AFROI.Y = 0;

          if (m_AFROI.Location.X + m_AFROI.Size.Width > CAMERA.CameraResolution.Width)
            m_AFROI.X = CAMERA.CameraResolution.Width - m_AFROI.Size.Width;

          if (m_AFROI.Location.Y + m_AFROI.Size.Height > CAMERA.CameraResolution.Height)
            m_AFROI.Y = CAMERA.CameraResolution.Height - m_AFROI.Size.Height;
        }
      }
      else if (m_bCameraPreview == false && m_CameraSnap != null)
      {
        picViewMouseDown(m_SnapImageInfo, m_CameraSnapSize, e.Location);

        // While a map is being made, the snapshot is redrawn right away after a press.
        if (m_MapInfo.bMakeMap == true)
          CameraSnapPreview();
      }
    }

    /// <summary>
    /// Runs on the thread pool in two passes: the first, after 250 ms, sets m_bROIAF and queues
    /// itself again with 1000 ms; the second, if the button is still held, starts autofocus. A
    /// release before then clears m_bViewDown and the next pass exits.
    /// </summary>
    private void ROIAutoFocusThread(object param)
    {
      Thread.Sleep((int)param);

      // A forced stop or an autofocus already being launched ends this pass.
      if (m_bForceROIAFStop == true)
        return;

      if (m_bROIAFThread == true)
        return;

      if (m_bViewDown == false)
      {
        m_bROIAF = false;
        m_bROIAFThread = false;
        return;
      }

      if (m_bROIAF == false && m_bForceROIAFStop == false)
      {
        m_bROIAF = true;
        ThreadPool.QueueUserWorkItem(new WaitCallback(ROIAutoFocusThread), 1000);
        return;
      }

      // Region autofocus is started here; m_bROIAFThread is set while its options are built.
      m_bROIAF = false;
      m_bROIAFThread = true;

      AUTOFOCUS.OPTION afOption = new AUTOFOCUS.OPTION(m_PreviewMode, Global.FILTERTYPE.FFT, m_MagnificationInfo.Magnification);
      // X20 magnification gets its own search positions; every other magnification shares one set.
      if (m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
        afOption.SetPosition(0, 0, 0, 14, 28, 4, 4);
      else
        afOption.SetPosition(0, 50, 8, 20, 3, 4, 6);
      afOption.SetImageTouch(false, true, false, 2);
      // BF uses one camera setting and other channels use another, chosen by the preview channel.
      afOption.SetCameraSetting(true, m_PreviewMode == Global.CHANNEL.BF ? 100 : 50, m_PreviewMode == Global.CHANNEL.BF ? false : true, 40);
      afOption.bHideProgress = true;
      afOption.bDoublePeak = false;
      afOption.bFulidigm = false;
      afOption.m_bROIAF = true;
      afOption.m_AFROI = m_AFROI;

      // The autofocus gets the stage move and camera status functions through this delegate bundle
      // instead of calling the form directly.
      Global.DELEGATE delegateData = new Global.DELEGATE();
      delegateData.StageSingleMove = StageSingleMove;
      delegateData.CameraStatusCheck = CameraStatusCheck;

      ThreadPool.QueueUserWorkItem(new WaitCallback(new AUTOFOCUS(this, delegateData).StartAF), afOption);
      ShowProgressMessage(GetCaption(ClassLanguagePack.KEY.DETAIL_AUTOFOCUS_PROGRESS), false, false, false, false, false, 0, 0, false);

      // The press is treated as consumed, so the coming mouse up and moves do not also pan.
      m_bViewDown = false;
      m_bROIAFThread = false;
    }
    private void picView_MouseHover(object sender, EventArgs e)
    {
      if (m_bViewDown == false)
      {
        Point cursor = ClassFunctions.GetCursorPosition();

        cursor.X = cursor.X - picView.Location.X;
        cursor.Y = cursor.Y - picView.Location.Y;
      }
    }
    /// <summary>
    /// Without a press held, the view takes focus when the number pad window is open; with a press
    /// held, the move goes to the shared handler for the active state.
    /// </summary>
    private void picView_MouseMove(object sender, MouseEventArgs e)
    {
      if (m_bViewDown == false)
      {
        if (picView.Focused == false && m_NumPadHandle != IntPtr.Zero)
          picView.Focus();

        return;
      }

      if (m_bCameraPreview == true)
        picViewMouseMove(m_PreviewInfo, CAMERA.CameraResolution, e.Location);
      else if (m_bCameraPreview == false && m_CameraSnap != null)
      {
        picViewMouseMove(m_SnapImageInfo, m_CameraSnapSize, e.Location);
      }
    }
    /// <summary>
    /// Handles the end of a press; presses released on the navigator while zoomed do nothing more
    /// here.
    /// </summary>
    private void picViewMouseUp(PREVIEWINFO PreviewInfo, Size ControlSize, Point mouseDown)
    {
      m_bViewDown = false;
      bool zoomIn = (PreviewInfo.ZoomLevel != 1) ? true : false;

      if (m_NaviArea.Contains(mouseDown) && zoomIn == true)
      {
        return;
      }
      else
      {
        // Right drag in live preview moves the stage. Delta is old minus new point in view pixels,
        // negated and scaled by view resolution over view size and divided by zoom; a 100 px drag
        // right at zoom 2 moves 50 times the rate.
        if (m_bCameraPreview == true && (m_MouseType == MouseButtons.Right))
        {
          Point Delta = new Point(m_MouseOldPoint.X - mouseDown.X, m_MouseOldPoint.Y - mouseDown.Y);

          double widthRate = (double)m_MagnificationInfo.ViewResolution.Width / (double)m_ViewPictureSize.Width;
          double heightRate = (double)m_MagnificationInfo.ViewResolution.Height / (double)m_ViewPictureSize.Height;

          StageMove(new PLATEPOINT((int)((-Delta.X) * widthRate / m_PreviewInfo.ZoomLevel), (int)((-Delta.Y) * heightRate / m_PreviewInfo.ZoomLevel), 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null), false, false, false);
          return;
        }
        else if (m_bMapMode == true && m_bMapModeCapture == true)
        {
          if (m_MouseType == MouseButtons.Left)
          {
            // In map capture, a left release inside the selected area moves the map to the point:
            // on the thread pool with a progress dialog when another plate position is selected,
            // otherwise directly.
            if (m_bMapContains == true && m_MouseType == MouseButtons.Left)
            {
              if (m_nSelectedPlateIndex != m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1)
              {
                ThreadPool.QueueUserWorkItem(new WaitCallback(MoveMapToPoint), new object[] { true, true });
                ShowDialogProgress();
              }
              else
              {
                MoveMapToPoint(new object[] { false, false });
              }
            }
          }
        }
      }

      m_bROIAF = false;
    }
    /// <summary>
    /// Records where a press started; the units of m_MouseOldPoint depend on the case, and the move
    /// and up handlers must read them the same way.
    /// </summary>
    private void picViewMouseDown(PREVIEWINFO PreviewInfo, Size ControlSize, Point mouseDown)
    {
      bool zoomIn = (PreviewInfo.ZoomLevel != 1) ? true : false;

      // A navigator press stores the negated offset into the navigator, scaled up to control
      // units.
      if (m_NaviArea.Contains(mouseDown) && zoomIn == true)
      {
        m_bNaviDown = true;

        double x = (m_NaviArea.X - mouseDown.X) / ((double)m_NaviArea.Width / (double)ControlSize.Width);
        double y = (m_NaviArea.Y - mouseDown.Y) / ((double)m_NaviArea.Height / (double)ControlSize.Height);

        m_MouseOldPoint = new Point((int)x, (int)y);
      }
      else
      {
        if (zoomIn == true)
        {
          if (m_MouseType == MouseButtons.Left)
          {
            // Zoomed left presses store the point in window coordinates: view pixels times window
            // width over view width, without the origin.
            double x = mouseDown.X / ((double)m_ViewPictureSize.Width / (double)PreviewInfo.Width);
            double y = mouseDown.Y / ((double)m_ViewPictureSize.Height / (double)PreviewInfo.Height);

            // While making a map, the press is tested against the selected area in full-image
            // coordinates; inside it the raw view point is kept instead.
            if (m_bMapMode == true && m_MapInfo.bMakeMap == true)
            {
              float WidthScale = (float)(PreviewInfo.Width * PreviewInfo.ZoomLevel) / m_ViewPictureSize.Width;
              float HeightScale = (float)(PreviewInfo.Height * PreviewInfo.ZoomLevel) / m_ViewPictureSize.Height;

              Point CameraViewPos = new Point((int)(PreviewInfo.X + ((mouseDown.X * WidthScale) / PreviewInfo.ZoomLevel)), (int)(PreviewInfo.Y + ((mouseDown.Y * HeightScale) / PreviewInfo.ZoomLevel)));

              m_bMapContains = m_MapInfo.SelectedArea.Contains(new PointF(CameraViewPos.X, CameraViewPos.Y));

              if (m_bMapContains == true)
              {
                m_MouseOldPoint = new Point(mouseDown.X, mouseDown.Y);
                m_MouseNewPoint = new Point(mouseDown.X, mouseDown.Y);
              }
              else
              {
                m_MouseOldPoint = new Point((int)x, (int)y);
                m_MouseNewPoint = new Point((int)x, (int)y);
              }
            }
            else
            {
              m_MouseOldPoint = new Point((int)x, (int)y);
              m_MouseNewPoint = new Point((int)x, (int)y);
            }
          }
          else
          {
            // Right presses keep raw view pixels, which the right-drag stage move in
            // picViewMouseUp relies on.
            m_MouseOldPoint = new Point(mouseDown.X, mouseDown.Y);
            m_MouseNewPoint = new Point(mouseDown.X, mouseDown.Y);
          }
        }
        else
        {
          // At zoom 1 the view point is stored as is, after the same map-area hit test.
          if (m_bMapMode == true && m_MapInfo.bMakeMap == true)
          {
            float WidthScale = (float)(PreviewInfo.Width * PreviewInfo.ZoomLevel) / m_ViewPictureSize.Width;
            float HeightScale = (float)(PreviewInfo.Height * PreviewInfo.ZoomLevel) / m_ViewPictureSize.Height;

            Point CameraViewPos = new Point((int)(PreviewInfo.X + ((mouseDown.X * WidthScale) / PreviewInfo.ZoomLevel)), (int)(PreviewInfo.Y + ((mouseDown.Y * HeightScale) / PreviewInfo.ZoomLevel)));

            m_bMapContains = m_MapInfo.SelectedArea.Contains(new PointF(CameraViewPos.X, CameraViewPos.Y));
          }

          m_MouseOldPoint = new Point(mouseDown.X, mouseDown.Y);
          m_MouseNewPoint = new Point(mouseDown.X, mouseDown.Y);
        }
      }
    }
  }
}

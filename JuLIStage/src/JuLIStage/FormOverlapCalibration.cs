/*
 * Adjusts the stage distance covered by one field of view (m_ViewResolution) and the stored image
 * angle by comparing two camera snaps taken one view apart. Raw frames passed to CameraPreview are
 * scaled into picView with a shaded strip for the active axis and, while dragging, a measuring
 * arrow. Choosing an axis mode and pressing the distance button stops live drawing and runs
 * CheckDistanceThread on a pool thread. That thread snaps a control image, moves the stage one
 * view along the axis, snaps a compare image, and MoveCompareImage draws both magnified so they
 * meet at the view centre. Dragging the compare image shifts m_compareArea, the next press turns
 * that shift into a new m_ViewResolution and captures again, and Save hands the value to the
 * owning FormMain. FindAngle reuses the same captures to estimate the rotation angle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Xsl;


namespace JuLIStage
{
    public partial class FormOverlapCalibration : Form
    {
        /// <summary>
        /// Selects which edge overlay is drawn and which axis the capture and drag work along; None
        /// shows the plain live image and leaves the distance button disabled.
        /// </summary>
        private enum Mode
        {
            HorizontalAxis,
            VerticalAxis,
            None
        }
        /// <summary>
        /// Callbacks into the main application for captions, progress dialogs, alerts and jog
        /// moves; only StageSingleMove is null-checked before use.
        /// </summary>
        Global.DELEGATE m_Delegate = null;

        /// <summary>
        /// Pixel size of picView as set in the designer; every overlay rectangle and drag offset is
        /// computed in this coordinate space.
        /// </summary>
        private Size m_ViewControlSize = new Size(1398, 1052);
        /// <summary>
        /// Stage distance of one field of view, copied from the owner in the constructor; Size is a
        /// struct, so changes here stay local until btnSave_MouseUp passes it to SetDistanceInfo.
        /// </summary>
        private Size m_ViewResolution = Size.Empty;

        /// <summary>
        /// Current axis mode, also read from pool threads by CheckDistanceThread and FindAngle.
        /// </summary>
        private Mode m_PreviewMode = Mode.None;
        /// <summary>
        /// Magnification of the capture overlay and the divisor that turns a drag in view pixels
        /// back into image pixels; with 2 the shaded preview strip is 1398 / 2 / 2 = 349.5 px wide.
        /// </summary>
        private float m_Rate = 2f;

        /// <summary>
        /// True while live frames are drawn; false while the captured pair is shown, which also
        /// switches picView drags from stage moves to moving the compare image.
        /// </summary>
        private bool m_bPreview = false;

        /// <summary>
        /// Set when a mode is entered, so the next distance press only captures instead of applying
        /// an offset from an old m_compareArea.
        /// </summary>
        private bool m_bFirstApply = false;
              

        /// <summary>
        /// Where the compare snap is drawn, in view coordinates; reset by CaptureCompareImage and
        /// shifted by drags along the active axis.
        /// </summary>
        private RectangleF m_compareArea = RectangleF.Empty;

        /// <summary>
        /// Raw 24bpp buffers at CAMERA.CameraResolution: the snap at the start position and the
        /// snap one view further along the axis.
        /// </summary>
        byte[] m_controlImg;
        byte[] m_compareImg;

        /// <summary>
        /// Owner must be a FormMain, or the cast that reads m_ViewResolution throws. The distance
        /// and save buttons start disabled until a mode is chosen and an offset applied.
        /// </summary>
        public FormOverlapCalibration(Form owner, Global.DELEGATE _delegate)
        {
            InitializeComponent();          
            Owner = owner;
            m_Delegate = _delegate;
            Size = new Size(1920, 1080);

            ClassFunctions.ChangeButtonStyle(this);

            // Arrow and focus buttons get their normal image followed by the inactive image twice.
            btnUp.InitImageButton(new Bitmap[] { 
                Properties.Resources.up_nor, 
                Properties.Resources.up_ina, 
                Properties.Resources.up_ina });

            btnLeft.InitImageButton(new Bitmap[] { 
                Properties.Resources.left_nor, 
                Properties.Resources.left_ina, 
                Properties.Resources.left_ina });

            btnRight.InitImageButton(new Bitmap[] { 
                Properties.Resources.right_nor, 
                Properties.Resources.right_ina, 
                Properties.Resources.right_ina });

            btnDown.InitImageButton(new Bitmap[] { 
                Properties.Resources.down_nor, 
                Properties.Resources.down_ina, 
                Properties.Resources.down_ina });

            btnFocusUp1.InitImageButton(new Bitmap[] { 
                Properties.Resources.up_nor, 
                Properties.Resources.up_ina, 
                Properties.Resources.up_ina });

            btnFocusDown1.InitImageButton(new Bitmap[] { 
                Properties.Resources.down_nor, 
                Properties.Resources.down_ina, 
                Properties.Resources.down_ina });

            btnFocusUp2.InitImageButton(new Bitmap[] { 
                Properties.Resources.up2_nor, 
                Properties.Resources.up2_ina, 
                Properties.Resources.up2_ina }); 

            btnFocusDown2.InitImageButton(new Bitmap[] { 
                Properties.Resources.down2_nor, 
                Properties.Resources.down2_ina, 
                Properties.Resources.down2_ina });                         

            btnClose.InitImageButton(new Bitmap[] { 
                Properties.Resources.x_누르기전__34x34_, 
                Properties.Resources.x_누른후__34x34_, 
                Properties.Resources.x_누르기전__34x34_ });
                       
            this.BackgroundImage = Properties.Resources.calibration_bg; 

            m_ViewResolution = ((FormMain)Owner).m_MagnificationInfo.ViewResolution;
            btnFixHorizonDiatance.SetImageEnable(false);
            btnSave.SetImageEnable(false);                    

            ApplyLanguagePack();
        }

        /// <summary>
        /// Replaces the designer's English captions with texts from the current language pack.
        /// </summary>
        private void ApplyLanguagePack()
        {
            btnVerticalAxisMode.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OVERLAP_CALIBRATION_VERTICAL);  
            btnSave.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_SAVE) ; 
            btnFixHorizonDiatance.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OVERLAP_CALIBRATION_DISTANCE);
            btnHorizontalAxisMode.Text = m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_OVERLAP_CALIBRATION_HORIZONTAL);
        }

        /// <summary>
        /// Hooks Shown here, so live drawing starts only once the form is displayed.
        /// </summary>
        private void FormOverlapCalibration_Load(object sender, EventArgs e)
        {
            this.Shown += new EventHandler(FormCalibration_Shown);           
        }

        /// <summary>
        /// Shows the owner's stored angle with two decimals and enables live drawing; CameraPreview
        /// ignores frames that arrive before this.
        /// </summary>
        private void FormCalibration_Shown(object sender, EventArgs e)
        {
            txtAngle.Text = ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle.ToString("0.00");
            m_bPreview = true;
        }

        /// <summary>
        /// Signature used to marshal CameraPreviewFunc onto a UI thread through Invoke.
        /// </summary>
        private delegate bool DelegatePreviewForBitmap(byte[] buffer);
        /// <summary>
        /// Drops frames while m_bPreview is false. Off the UI thread the drawing is marshalled
        /// through Invoke, on the owner form when bMainPreview is set, and its result returned; on
        /// the UI thread it runs directly and the method returns false. Any exception is swallowed
        /// and also gives false.
        /// </summary>
        public bool CameraPreview(byte[] buffer, bool bMainPreview = false)
        {
            bool camera = false;
            try
            {
                if (m_bPreview == true)
                {
                    if (this.InvokeRequired == true)
                    {
                        if (bMainPreview == true)
                            camera = (bool)((FormMain)Owner).Invoke(new DelegatePreviewForBitmap(CameraPreviewFunc), new object[] { buffer });
                        else
                            camera = (bool)Invoke(new DelegatePreviewForBitmap(CameraPreviewFunc), new object[] { buffer });
                       
                    }
                   
                    else
                        CameraPreviewFunc(buffer);
                }
            }
            catch
            {
            }
            return camera;
        }
      
        /// <summary>
        /// Converts the frame to a bitmap, scales it to the view size, draws the mode's shaded
        /// strip and any drag arrow, then hands the result to picView; returns false only when
        /// conversion yields no bitmap.
        /// </summary>
        private bool CameraPreviewFunc(byte[] buffer)
        {
            Bitmap bitmap = null;
          
            ClassFunctions.BytesToBitmapFor24bppRgb(buffer, CAMERA.CameraResolution, out bitmap);
         
            if (bitmap != null)
            {
                Rectangle src = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                Rectangle dest = new Rectangle(0, 0, m_ViewControlSize.Width, m_ViewControlSize.Height);

                // overlapView is passed on to ChangePictureBoxImage, so it is not disposed here.
                Bitmap overlapView = new Bitmap(dest.Size.Width, dest.Size.Height);
                using (Graphics gp = Graphics.FromImage(overlapView))
                {
                    gp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;                  
                    gp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;                 
                    gp.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    
                    gp.DrawImage(bitmap, dest, src, GraphicsUnit.Pixel);
                    // The full-size source frame is released as soon as it has been scaled.
                    bitmap.Dispose();
                    bitmap = null;
                    RectangleF overlapArea = RectangleF.Empty;
                    // Horizontal: right-edge strip, a quarter of the width and half the height,
                    // centred vertically: (1048.5, 263), 349.5 × 526. Vertical: bottom strip, half
                    // the width and a quarter of the height: (349.5, 789), 699 × 263. These are
                    // the parts that the capture overlay shows magnified next to the centre line.
                    if(m_PreviewMode == Mode.HorizontalAxis)
                        overlapArea = new RectangleF(m_ViewControlSize.Width - m_ViewControlSize.Width / m_Rate / 2f, (m_ViewControlSize.Height - m_ViewControlSize.Height / m_Rate) / 2f, m_ViewControlSize.Width / m_Rate / 2f, m_ViewControlSize.Height / m_Rate);
                    else if (m_PreviewMode == Mode.VerticalAxis)
                        overlapArea = new RectangleF((m_ViewControlSize.Width - m_ViewControlSize.Width / m_Rate) / 2f, m_ViewControlSize.Height - m_ViewControlSize.Height / m_Rate / 2f, m_ViewControlSize.Width / m_Rate, m_ViewControlSize.Height / m_Rate / 2f);

                    // None leaves the rectangle empty, so no strip is drawn.
                    if (overlapArea != RectangleF.Empty)
                    {
                        // Alpha 50 of 255 keeps the image visible through the strip.
                        using (SolidBrush sb = new SolidBrush(Color.FromArgb(50, Global.SoftwareInfo.DRALAREN_GREEN1)))
                        {
                            gp.FillRectangle(sb, overlapArea);
                        }
                    }
                    // While the mouse is held on picView, draws a red arrow between the press
                    // point and the current point with a distance label.
                    if (m_bViewDown)
                    {
                        // Midpoint of the drag, e.g. old (100, 200) and new (300, 260) give (200,
                        // 230); the label goes 30 px above it.
                        int middleX = Math.Min(m_MouseNewPoint.X, m_MouseOldPoint.X) + Math.Abs(m_MouseNewPoint.X - m_MouseOldPoint.X) / 2;
                        int middleY = Math.Min(m_MouseNewPoint.Y, m_MouseOldPoint.Y) + Math.Abs(m_MouseNewPoint.Y - m_MouseOldPoint.Y) / 2;

                        // Stage units per view pixel along each axis.
                        double rate_x = (double)m_ViewResolution.Width / m_ViewControlSize.Width;
                        double rate_y = (double)m_ViewResolution.Height / m_ViewControlSize.Height;

                        // Scaled drag length, then halved: a 100 px horizontal drag with
                        // ViewResolution.Width 2796 gives rate_x 2, length 200, label 100.00.
                        double g1 = Math.Pow(Math.Abs((m_MouseNewPoint.X - m_MouseOldPoint.X)* rate_x), 2) + Math.Pow(Math.Abs((m_MouseNewPoint.Y - m_MouseOldPoint.Y )* rate_y), 2);
                      
                        g1 = Math.Pow(g1, 0.5);
                        g1 = g1 * 0.5;                      
                        using (GraphicsPath gp1 = new GraphicsPath())
                        {
                            using (GraphicsPath tp = new GraphicsPath())
                            {
                                // V-shaped cap assigned as the start cap, so the arrowhead sits at
                                // m_MouseNewPoint, the first point passed to DrawLine.
                                tp.AddLine(0, 0, -10, -10);
                                tp.AddLine(0, 0, 10, -10);

                                gp1.AddLine(new Point(-10, 0), new Point(10, 0));
                               

                                using (CustomLineCap sb = new CustomLineCap(null, gp1))
                                {                                  

                                    using (CustomLineCap sb1 = new CustomLineCap(null, tp))
                                    {
                                        sb.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                        sb1.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                        using (Pen p = new Pen(Color.Red, 2.5f))
                                        {
                                            p.CustomStartCap= sb1;
                                         
                                            gp.DrawLine(p, m_MouseNewPoint, m_MouseOldPoint);
                                        }
                                    }
							    }
                                
                                // The "####.00" format drops a leading zero, so 0.5 is shown as
                                // ".50".
                                gp.DrawString(g1.ToString("####.00 ") + m_Delegate.GetCaption(ClassLanguagePack.KEY.CAPTION_MICROMETER), new Font("Segoe UI", 14.0f), Brushes.Red, new Point(middleX, middleY - 30));
						    }
                        }
                    }

                                    
                }
              

                // Reports success once the composed image has been handed to picView.
                ClassFunctions.ChangePictureBoxImage(picView, overlapView, this);
                return true;
            }
            return false;
        }

     

        /// <summary>
        /// Pressing the active mode again returns to None. Entering the mode sets m_bFirstApply and
        /// resumes live drawing; both mode buttons are relocked so only the active one shows
        /// locked, and the distance button is usable only while a mode is set.
        /// </summary>
        private void btnHorisontalMode_MouseUp(object sender, MouseEventArgs e)
        {
            m_bPreview = true;
          
            if (m_PreviewMode != Mode.HorizontalAxis)
            {
                m_PreviewMode = Mode.HorizontalAxis;
                m_bFirstApply = true;
      
            }
            else
                m_PreviewMode = Mode.None;
                   

            btnHorizontalAxisMode.SetImageLock(m_PreviewMode == Mode.HorizontalAxis);
            btnVerticalAxisMode.SetImageLock(m_PreviewMode == Mode.VerticalAxis);
            btnFixHorizonDiatance.SetImageEnable(m_PreviewMode == Mode.None ? false:true);
        }

        /// <summary>
        /// Mirror of the horizontal handler for the Y axis.
        /// </summary>
        private void btnVerticalAxisMode_MouseUp(object sender, MouseEventArgs e)
        {
            m_bPreview = true;

            if (m_PreviewMode != Mode.VerticalAxis)
            {
                m_PreviewMode = Mode.VerticalAxis;
                m_bFirstApply = true;
            }
            else
                m_PreviewMode = Mode.None;

            btnVerticalAxisMode.SetImageLock(m_PreviewMode == Mode.VerticalAxis);
            btnHorizontalAxisMode.SetImageLock(m_PreviewMode == Mode.HorizontalAxis);
            btnFixHorizonDiatance.SetImageEnable(m_PreviewMode == Mode.None ? false : true);
        }

        /// <summary>
        /// Runs on a pool thread and closes the progress dialog opened by btnFixDiatance_MouseUp;
        /// the control snap must come first because CaptureCompareImage redraws it from
        /// m_controlImg.
        /// </summary>
        private void CheckDistanceThread(object param)
        {
            CaptureControlImage(m_PreviewMode);
            CaptureCompareImage(m_PreviewMode);

            m_Delegate.HideProgress(false);
        }

        /// <summary>
        /// Waits one exposure period plus 250 ms, snaps the bright channel into m_controlImg, and
        /// shows it magnified with its far edge on the view centre line.
        /// </summary>
        private void CaptureControlImage(Mode mode)
        {
            System.Threading.Thread.Sleep((int)((FormMain)Owner).m_Camera.ExposureTimeValue((ulong)((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE));
            System.Threading.Thread.Sleep(250);
            byte[] buffer = null;
            ((FormMain)Owner).SnapCameraBuffer(Global.CHANNEL.BRIGHT, ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT), false, out m_controlImg);
          
            // Horizontal: 2796 × 2104 at (699 − 2796, (1052 − 2104) / 2) = (−2097, −526), so the
            // right edge lands at x = 699 and the right quarter width and middle half height are
            // visible. Vertical: (−699, 526 − 2104 = −1578), bottom edge at y = 526.
            RectangleF originArea = RectangleF.Empty;
            if (mode == Mode.HorizontalAxis)           
                originArea = new RectangleF((m_ViewControlSize.Width / 2f) - m_ViewControlSize.Width * m_Rate, ((m_ViewControlSize.Height - m_ViewControlSize.Height * m_Rate) / 2f), m_ViewControlSize.Width * m_Rate, m_ViewControlSize.Height * m_Rate);          
            else
                originArea = new RectangleF(((m_ViewControlSize.Width - m_ViewControlSize.Width * m_Rate) / 2f), ((m_ViewControlSize.Height / 2f) - m_ViewControlSize.Height * m_Rate), m_ViewControlSize.Width * m_Rate, m_ViewControlSize.Height * m_Rate);

            // Background resource scaled to the view size; everything outside the drawn image
            // shows it.
            Bitmap overlapViewOrigin = new Bitmap(Properties.Resources.preview_bg2, m_ViewControlSize.Width, m_ViewControlSize.Height);
            using (Graphics gp = Graphics.FromImage(overlapViewOrigin))
            {
                // A non-zero stored angle rotates a copy; otherwise the buffer is cloned, so
                // m_controlImg stays as captured for later redraws.
                if (((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle != 0)
                    buffer = ClassFunctions.RotateImageByAngle(m_controlImg, CAMERA.CameraResolution, ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle);
                else
                    buffer = (byte[])m_controlImg.Clone();

                Bitmap bitmap = null;
                ClassFunctions.BytesToBitmapFor24bppRgb(buffer, CAMERA.CameraResolution, out bitmap);
                buffer = null;
                if (bitmap != null)
                {
                    // Parts of the magnified image outside the view are clipped; the green border
                    // marks the control image.
                    gp.DrawImage(bitmap, originArea);

                    using (Pen p = new Pen(Global.SoftwareInfo.DRALAREN_GREEN1, 2f))
                    {
                        gp.DrawRectangle(p, originArea.X, originArea.Y, originArea.Width, originArea.Height);
                    }
                    bitmap.Dispose();
                    bitmap = null;
                }
            }
            ClassFunctions.ChangePictureBoxImage(picView, overlapViewOrigin, this);

        }

        /// <summary>
        /// Reads the stage position, moves the chosen axis to that position plus one view width or
        /// height, waits, snaps into m_compareImg, resets m_compareArea and redraws the pair, then
        /// issues StageMove with one view width or height along the same axis.
        /// </summary>
        private void CaptureCompareImage(Mode mode)
        {
            PLATEPOINT move = null;
            PLATEPOINT origin = null;
            // The target is taken from the position read here, before any move, so it is relative
            // to where the control snap was taken.
            ClassFunctions.StagePositionRead(((FormMain)Owner).m_Serial, true, out origin);
            if (mode == Mode.HorizontalAxis)
                ((FormMain)Owner).StageSingleMove(Global.STAGE_AXIS.X, (origin.X + m_ViewResolution.Width), true,true);
            else
                ((FormMain)Owner).StageSingleMove(Global.STAGE_AXIS.Y, (origin.Y + m_ViewResolution.Height), true,true);

            System.Threading.Thread.Sleep((int)((FormMain)Owner).m_Camera.ExposureTimeValue((ulong)((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE));
            System.Threading.Thread.Sleep(250);
            
            ((FormMain)Owner).SnapCameraBuffer(Global.CHANNEL.BRIGHT, ((FormMain)Owner).m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT), false, out m_compareImg);

            // The compare image starts with its near edge on the centre line, horizontal (699,
            // −526) or vertical (−699, 526), with the same 2796 × 2104 size, so the two images
            // meet edge to edge until dragged.
            if (mode == Mode.HorizontalAxis)
                m_compareArea = new RectangleF(m_ViewControlSize.Width / 2f, (m_ViewControlSize.Height - m_ViewControlSize.Height * m_Rate) / 2f, m_ViewControlSize.Width * m_Rate, m_ViewControlSize.Height * m_Rate);
            else
                m_compareArea = new RectangleF((m_ViewControlSize.Width - m_ViewControlSize.Width * m_Rate) / 2f, (m_ViewControlSize.Height / 2f), m_ViewControlSize.Width * m_Rate, m_ViewControlSize.Height * m_Rate);

            MoveCompareImage(mode);
            if (m_PreviewMode == Mode.HorizontalAxis)
                move = new PLATEPOINT(m_ViewResolution.Width, 0, 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo, -1, null);
            else
                move = new PLATEPOINT(0, m_ViewResolution.Height, 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo, -1, null);
            ((FormMain)Owner).StageMove(move, true);

        }

        /// <summary>
        /// Rebuilds the whole overlay from the stored buffers: the control image as in
        /// CaptureControlImage, then the compare image at 60% opacity in m_compareArea with a red
        /// border. It runs after each capture and on every drag step.
        /// </summary>
        private void MoveCompareImage(Mode mode)
        {
            RectangleF originArea = RectangleF.Empty;
            if (mode == Mode.HorizontalAxis)
                originArea = new RectangleF((m_ViewControlSize.Width / 2f) - m_ViewControlSize.Width * m_Rate, ((m_ViewControlSize.Height - m_ViewControlSize.Height * m_Rate) / 2f), m_ViewControlSize.Width * m_Rate, m_ViewControlSize.Height * m_Rate);
            else
                originArea = new RectangleF(((m_ViewControlSize.Width - m_ViewControlSize.Width * m_Rate) / 2f), ((m_ViewControlSize.Height / 2f) - m_ViewControlSize.Height * m_Rate), m_ViewControlSize.Width * m_Rate, m_ViewControlSize.Height * m_Rate);

            byte[] buffer = null;
            Bitmap overlapViewOrigin = new Bitmap(Properties.Resources.preview_bg2, m_ViewControlSize.Width, m_ViewControlSize.Height);
            using (Graphics gp = Graphics.FromImage(overlapViewOrigin))
            {
                if (((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle != 0)
                    buffer = ClassFunctions.RotateImageByAngle(m_controlImg, CAMERA.CameraResolution, ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle);
                else
                    buffer = (byte[])m_controlImg.Clone();

                Bitmap bitmap = null;
                ClassFunctions.BytesToBitmapFor24bppRgb(buffer, CAMERA.CameraResolution, out bitmap);
                buffer = null;
                if (bitmap != null)
                {
                    gp.DrawImage(bitmap, originArea);

                    using (Pen p = new Pen(Global.SoftwareInfo.DRALAREN_GREEN1, 2f))
                    {
                        gp.DrawRectangle(p, originArea.X, originArea.Y, originArea.Width, originArea.Height);
                    }
                    bitmap.Dispose();
                    bitmap = null;
                }
            }
            buffer = null;
            if (overlapViewOrigin == null)
                return;
            using (Graphics g = Graphics.FromImage(overlapViewOrigin))
            {
                byte[] buffer2=null;
                if (((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle != 0)
                    buffer2 = ClassFunctions.RotateImageByAngle(m_compareImg, CAMERA.CameraResolution, ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle);
                else
                    buffer2 = (byte[])m_compareImg.Clone();

                Bitmap bitmap = null;
                Bitmap overlapView = null;

                ClassFunctions.BytesToBitmapFor24bppRgb(buffer2, CAMERA.CameraResolution, out bitmap);

                if (bitmap != null)
                {
                  
                    // The result of SetImageOpacity is cast with as; a null result skips drawing
                    // the compare image.
                    overlapView = ClassFunctions.SetImageOpacity(bitmap, 0.6f) as Bitmap;
                    bitmap.Dispose();
                    bitmap = null;
                    if (overlapView != null)
                    {
                        g.DrawImage(overlapView, m_compareArea);

                        using (Pen p = new Pen(Color.Red, 2f))
                        {
                            g.DrawRectangle(p, m_compareArea.X, m_compareArea.Y, m_compareArea.Width, m_compareArea.Height);
                        }
                        overlapView.Dispose();
                        overlapView = null;
              
                    }
                }
            }
            ClassFunctions.ChangePictureBoxImage(picView, overlapViewOrigin, this, true);

        }

        /// <summary>
        /// The first press after entering a mode only captures. Later presses convert the compare
        /// image's offset from the centre line into a change of m_ViewResolution and capture again
        /// with the new step, and the cycle can repeat until the images line up.
        /// </summary>
        private void btnFixDiatance_MouseUp(object sender, MouseEventArgs e)
        {
            // From here CameraPreview drops frames, so live drawing does not replace the captured
            // overlay.
            m_bPreview = false;
            if (m_bFirstApply)
            {
                // The worker is queued before ShowDialogProgress; it closes that dialog through
                // HideProgress when done.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(CheckDistanceThread), null);
                m_Delegate.ShowDialogProgress();
                m_bFirstApply = false;
                return ;
            }      

            int diff = 0;
            if (m_PreviewMode == Mode.HorizontalAxis)
            {               
                // The offset is divided by m_Rate to undo the magnification. With
                // ViewResolution.Width 2796 (rate 2) and X dragged to 679: (699 − 679) / 2 × 2 +
                // 0.5 = 20.5 → 20, so the width becomes 2816. Negative values truncate toward
                // zero: X 719 gives −19.5 → −19.
                double rate = (double)m_ViewResolution.Width / m_ViewControlSize.Width;
                diff = (int)((((m_ViewControlSize.Width / 2f) - m_compareArea.X) / m_Rate * rate) + 0.5);
                m_ViewResolution.Width = m_ViewResolution.Width + diff; 
            }
            else if (m_PreviewMode == Mode.VerticalAxis)
            {               
                // Same conversion on the Y axis, with 526 as the centre line.
                double rate = (double)m_ViewResolution.Height / m_ViewControlSize.Height;
                diff = (int)((((m_ViewControlSize.Height / 2f) - m_compareArea.Y) / m_Rate * rate) + 0.5);
                m_ViewResolution.Height = m_ViewResolution.Height + diff;                  
            }
           
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(CheckDistanceThread), null);
            m_Delegate.ShowDialogProgress();

            // The distance button stays disabled until a new drag or rotation; saving becomes
            // possible after the first applied offset.
            btnFixHorizonDiatance.SetImageEnable(false);

            if (btnSave.Enabled == false)
                btnSave.SetImageEnable(true);                    
        }

        /// <summary>
        /// Each arrow press jogs the stage 1000 along one axis through the delegate, with nothing
        /// done when StageSingleMove is null; up is Y minus, down is Y plus, left is X minus, right
        /// is X plus.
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

        #region 뷰(picViewCenter) 관련
        /// <summary>
        /// Press point and latest point of a picView drag, shared with CameraPreviewFunc, which
        /// draws the arrow between them.
        /// </summary>
        private Point m_MouseOldPoint = new Point();
        private Point m_MouseNewPoint = new Point();
        /// <summary>
        /// True between a picView MouseDown and the following MouseUp.
        /// </summary>
        private bool m_bViewDown = false;
        private void picViewCenter_MouseDown(object sender, MouseEventArgs e)
        {
            m_bViewDown = true;

            m_MouseOldPoint = e.Location;
            m_MouseNewPoint = e.Location;
        }

        private void picViewCenter_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bViewDown == false)
                return;

            m_MouseNewPoint = e.Location;
        }

        private void picViewCenter_MouseUp(object sender, MouseEventArgs e)
        {
            m_bViewDown = false;

            Point diff = new Point(m_MouseOldPoint.X - m_MouseNewPoint.X, m_MouseOldPoint.Y - m_MouseNewPoint.Y);          

            double rate_x = (double)m_ViewResolution.Width / picView.Width;
            double rate_y = (double)m_ViewResolution.Height / picView.Height;

            PLATEPOINT move = new PLATEPOINT((int)(-diff.X * rate_x / 1), (int)(-diff.Y * rate_y / 1), 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo);
            ((FormMain)Owner).StageMove(move);

        }
        #endregion

        /// <summary>
        /// Focus buttons step Z by FormMain.MidStep (double arrows) or MinStep (single arrows) and
        /// record the held button in the owner's m_MotorDirection; the matching MouseUp resets it
        /// to None.
        /// </summary>
        private void btnFocusUp2_MouseDown(object sender, MouseEventArgs e)
        {
            m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.P, FormMain.MidStep);
            ((FormMain)Owner).m_MotorDirection = Global.MOTORDIRECTION.FocusUp2;  
        }

        private void btnFocusUp2_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_MotorDirection = Global.MOTORDIRECTION.None;               
        }

        private void btnFocusDown2_MouseDown(object sender, MouseEventArgs e)
        {
            m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.M, FormMain.MidStep);
            ((FormMain)Owner).m_MotorDirection = Global.MOTORDIRECTION.FocusDown2;              
        }

        private void btnFocusDown2_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_MotorDirection = Global.MOTORDIRECTION.None;                
        }      

        private void btnFocusUp1_MouseDown(object sender, MouseEventArgs e)
        {
           m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.P, FormMain.MinStep);
           ((FormMain)Owner).m_MotorDirection = Global.MOTORDIRECTION.FocusUp3;            
        }

        private void btnFocusUp1_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_MotorDirection = Global.MOTORDIRECTION.None;              
        }


        private void btnFocusDown1_MouseDown(object sender, MouseEventArgs e)
        {
            m_Delegate.StageSingleMove?.Invoke(Global.STAGE_AXIS.Z, Global.STAGE_DIRECTION.M, FormMain.MinStep);
            ((FormMain)Owner).m_MotorDirection = Global.MOTORDIRECTION.FocusDown3;         
         
        }

        private void btnFocusDown1_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_MotorDirection = Global.MOTORDIRECTION.None;               
        }

        /// <summary>
        /// Pushes the locally adjusted m_ViewResolution to the owner and shows a confirmation; the
        /// owner's value is not changed until this is pressed.
        /// </summary>
        private void btnSave_MouseUp(object sender, MouseEventArgs e)
        {              
            ((FormMain)Owner).SetDistanceInfo(m_ViewResolution);           
            m_Delegate.ShowAlertMessage(m_Delegate.GetCaption(ClassLanguagePack.KEY.DETAIL_CALIBRATION_RESULTAPPLY), false, true);
        }

        /// <summary>
        /// Clears the owner's stored handle for this form and sets DialogResult to OK, which closes
        /// the form when it is shown modally.
        /// </summary>
        private void btnClose_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_OverlapCalibrationHandle = IntPtr.Zero;
            this.DialogResult = DialogResult.OK;
        }

        #region view 관련
        /// <summary>
        /// Both points are reset to the press position, so a click without movement gives a zero
        /// offset.
        /// </summary>
        private void picView_MouseDown(object sender, MouseEventArgs e)
        {
            m_bViewDown = true;

            m_MouseOldPoint = e.Location;
            m_MouseNewPoint = e.Location;
        }

        /// <summary>
        /// With the captured pair shown, each move shifts the compare image along the active axis
        /// by the step since the last event, redraws, and enables the distance button; the old
        /// point advances so each step counts once. In live mode only the new point is updated, for
        /// the arrow.
        /// </summary>
        private void picView_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bViewDown == false)
                return;

            m_MouseNewPoint = e.Location;
           
            Point diff = new Point(m_MouseOldPoint.X - m_MouseNewPoint.X , m_MouseOldPoint.Y - m_MouseNewPoint.Y );

            if (m_bPreview == false)
            {                  
                if (m_PreviewMode == Mode.HorizontalAxis)
                {                  
                    // Subtracting old − new moves the image with the mouse: dragging 5 px right
                    // gives diff.X = −5, so X grows by 5.
                    m_compareArea.X = m_compareArea.X - diff.X;
                    MoveCompareImage(m_PreviewMode);

                    m_MouseOldPoint = m_MouseNewPoint;
                    if (btnFixHorizonDiatance.Enabled == false)
                        btnFixHorizonDiatance.SetImageEnable(true);                 
                }
                else if (m_PreviewMode == Mode.VerticalAxis)
                {                   
                    m_compareArea.Y = m_compareArea.Y - diff.Y ;
                    MoveCompareImage(m_PreviewMode);

                    m_MouseOldPoint = m_MouseNewPoint;

                    if (btnFixHorizonDiatance.Enabled == false)
                        btnFixHorizonDiatance.SetImageEnable(true);               
                }
            }
        }

        /// <summary>
        /// In live mode, moves the stage by new − old scaled with the owner's current
        /// ViewResolution, not the local copy: a 100 px drag right with width 2796 gives a rate of
        /// 2 and an X move of 200.
        /// </summary>
        private void picView_MouseUp(object sender, MouseEventArgs e)
        {
            m_bViewDown = false;

            Point diff = new Point(m_MouseOldPoint.X - m_MouseNewPoint.X, m_MouseOldPoint.Y - m_MouseNewPoint.Y);
 
            if (m_bPreview == true)
            {
                double rate_x = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Width / picView.Width;
                double rate_y = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Height / picView.Height;

                PLATEPOINT move = new PLATEPOINT((int)(-diff.X * rate_x / 1), (int)(-diff.Y * rate_y / 1), 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo);
                 ((FormMain)Owner).StageMove(move);               
                
           }
        }
        #endregion

        /// <summary>
        /// Adds 0.005 to the owner's stored angle, shows it with four decimals, and enables the
        /// distance button.
        /// </summary>
        private void btnRotateRight_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle += 0.005f;
            txtAngle.Text = ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle.ToString("0.0000");
            if (btnFixHorizonDiatance.Enabled == false)
                btnFixHorizonDiatance.SetImageEnable(true);      
        }

        /// <summary>
        /// Subtracts 0.005 from the owner's stored angle, otherwise the same as the right-rotation
        /// handler.
        /// </summary>
        private void btnRotateLeft_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle -= 0.005f;
            txtAngle.Text = ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle.ToString("0.0000");
            if (btnFixHorizonDiatance.Enabled == false)
                btnFixHorizonDiatance.SetImageEnable(true);      
        }

        /// <summary>
        /// Forces horizontal mode, relocks the mode buttons and runs FindAngle on a pool thread
        /// behind the progress dialog.
        /// </summary>
        private void btnRotateFindAngle_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_PreviewMode != Mode.HorizontalAxis)
                m_PreviewMode = Mode.HorizontalAxis;

            btnHorizontalAxisMode.SetImageLock(m_PreviewMode == Mode.HorizontalAxis);
            btnVerticalAxisMode.SetImageLock(m_PreviewMode == Mode.VerticalAxis);

            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(FindAngle), null);
            m_Delegate.ShowDialogProgress();

        }

        /// <summary>
        /// Captures the horizontal pair, filters both snaps, aligns them with StitchAlignImage and
        /// turns the vertical offset y into a stored angle, then redraws the pair and closes the
        /// progress dialog.
        /// </summary>
        private void FindAngle(object param)
        {
            m_bPreview = false;

            CaptureControlImage(m_PreviewMode);
            CaptureCompareImage(m_PreviewMode);

            int x = 0;
            int y = 0;

            // Filtering works on copies, so the stored snaps stay as captured for the final
            // redraw.
            byte[] buffer1 = (byte[])m_controlImg.Clone();
            byte[] buffer2 = (byte[])m_compareImg.Clone();

            ClassFunctions.GetDPhaseImageDraw(ref buffer1, CAMERA.CameraResolution, 3, Global.CHANNEL.BRIGHT);
            ClassFunctions.GetDPhaseImageDraw(ref buffer2, CAMERA.CameraResolution, 3, Global.CHANNEL.BRIGHT);

            ClassFunctions.GetChannelSplit(ref buffer1, CAMERA.CameraResolution, Global.CHANNEL.BRIGHT);
            ClassFunctions.GetChannelSplit(ref buffer2, CAMERA.CameraResolution, Global.CHANNEL.BRIGHT);

            // in_pixCount is passed by value; the alignment result comes back only through x and
            // y.
            int in_pixCount = 20;
            ClassFunctions.StitchAlignImage(buffer1, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height,
                  buffer2, CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height, ref x, ref y, 1, in_pixCount, 0);

            // A y of 0, or one of magnitude exactly 20, sets the angle to 0. Otherwise the angle
            // from GetRotateAngle is divided by 10 and given the sign opposite to y: y = −4 stores
            // +angle / 10, y = 4 stores −angle / 10.
            if (in_pixCount != Math.Abs(y) && y != 0)
            {
                double angle = ClassFunctions.GetRotateAngle(CAMERA.CameraResolution, y);

                ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle = y < 0 ? angle / 10: -angle / 10;

            }
            else
                ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle = 0;

            // This method runs on a pool thread, so the text box and save button are updated
            // through Invoke.
            if (txtAngle.InvokeRequired)
            {
                txtAngle.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                {
                    txtAngle.Text = ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle.ToString("0.0000");               
                    if (btnSave.Enabled == false)
                        btnSave.SetImageEnable(true);                           
                }));
               
            }
            else
            {
                txtAngle.Text = ((FormMain)Owner).m_PreviewVesselInfo.m_ImageAngle.ToString("0.0000");            

                if (btnSave.Enabled == false)
                    btnSave.SetImageEnable(true);
            }

            // Redraws the pair with the new angle before the progress dialog is closed.
            MoveCompareImage(Mode.HorizontalAxis);

            m_Delegate.HideProgress(false);

        }
    }
}

/*
 * Renders live camera frames into picView for the admin settings form, and handles the mouse drags
 * on that view. It also sends operator-entered stage, filter-motor and scale values to the serial
 * link and the owner form, and shows values read back from the device. The mouse handlers write
 * shared fields: m_bViewDown, m_bNaviDown, m_MouseType, m_MouseOldPoint and m_MouseNewPoint.
 * CameraPreviewFunc reads those fields on each frame to draw the navigator box, the measuring
 * arrow and scale estimates. Setters that other threads may call marshal onto the UI thread with
 * Invoke before touching controls. Nearly every handler casts Owner to FormMain, so the form must
 * be shown with a FormMain owner.
 */
using static JuLIStage.ClassLanguagePack;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public partial class FormAdminSystemSetting : Form
    {
        /// <summary>
        /// Returns false for a null frame and otherwise true. The incoming bitmap is consumed:
        /// overlays may be drawn on it, it is stretched into a new picView-sized bitmap, and then
        /// it is disposed. Callers must not use the frame after passing it in.
        /// </summary>
        private bool CameraPreviewFunc(Bitmap bitmap)
        {
            if (bitmap != null)
            {
                // DrawImage maps the whole frame onto the whole picture box. Width and height are
                // scaled independently, so the aspect ratio follows the control rather than the
                // camera.
                System.Drawing.Rectangle rectSource = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
                System.Drawing.Rectangle rectTarget = new System.Drawing.Rectangle(0, 0, this.picView.Width, this.picView.Height);

                // Info supplies the zoom level and the visible window (X, Y, Width, Height) used
                // for the navigator box. The window is given in camera-resolution pixels, since it
                // is divided by CameraResolution below.
                PREVIEWINFO Info = this.m_PreviewInfo;
                System.Drawing.Size Resolution = CAMERA.CameraResolution;
                System.Drawing.Bitmap bmp = new Bitmap(picView.Width, picView.Height);

                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // The slower high-quality filtering is switched on only when the view is
                    // zoomed.
                    if (Info.ZoomLevel != 1)
                    {
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    }

                    // The red check lines are drawn onto the source frame, before scaling. Their
                    // coordinates are therefore frame pixels and stretch with the image. A
                    // negative X or Y skips that line.
                    if (Owner != null && ((FormMain)Owner).m_bAlignMode == true)
                    {
                        using (Graphics gLine = Graphics.FromImage(bitmap))
                        {
                            using (Pen pLine = new Pen(Color.Red, 2))
                            {
                                if (((FormMain)Owner).m_ImageCheckPoint.Y >= 0)
                                {
                                    gLine.DrawLine(pLine, new Point(0, ((FormMain)Owner).m_ImageCheckPoint.Y), new Point(rectSource.Width, ((FormMain)Owner).m_ImageCheckPoint.Y));
                                }
                                if (((FormMain)Owner).m_ImageCheckPoint.X >= 0)
                                {
                                    gLine.DrawLine(pLine, new Point(((FormMain)Owner).m_ImageCheckPoint.X, 0), new Point(((FormMain)Owner).m_ImageCheckPoint.X, rectSource.Height));
                                }
                            }
                        }
                    }

                    // From here on, every drawing call uses picView pixel coordinates.
                    g.DrawImage(bitmap, rectTarget, rectSource, GraphicsUnit.Pixel);
                    // Align mode adds a green cross through the centre and a rectangle covering
                    // the middle half. For an 800x600 box, the lines sit at y=300 and x=400, and
                    // the rectangle is at (200,150) with size 400x300.
                    if (Owner != null && ((FormMain)Owner).m_bAlignMode == true)
                    {
                        using (Pen pLine = new Pen(Color.Green, 2))
                        {
                            g.DrawLine(pLine, new Point(0, (int)rectTarget.Height / 2), new Point((int)rectTarget.Width, (int)rectTarget.Height / 2));
                            g.DrawLine(pLine, new Point((int)rectTarget.Width / 2, 0), new Point((int)rectTarget.Width / 2, (int)rectTarget.Height));
                            g.DrawRectangle(pLine, new Rectangle((int)rectTarget.Width / 4, (int)rectTarget.Height / 4, (int)rectTarget.Width / 2, (int)rectTarget.Height / 2));
                        }

                        // Intensity readings go at the rectangle's corners and centre. Index 0 is
                        // top-left, 2 top-right, 1 bottom-left, 3 bottom-right and 4 the centre,
                        // so m_pIntensity needs at least five entries. The "00.00" format turns
                        // 3.5 into "03.50".
                        g.DrawString(((FormMain)Owner).m_Camera.m_pIntensity[0].ToString("00.00"), new Font("Segoe UI", 14), Brushes.Red, new Point((int)rectTarget.Width / 4, (int)rectTarget.Height / 4));
                        g.DrawString(((FormMain)Owner).m_Camera.m_pIntensity[2].ToString("00.00"), new Font("Segoe UI", 14), Brushes.Red, new Point((int)rectTarget.Width / 4 * 3, (int)rectTarget.Height / 4));
                        g.DrawString(((FormMain)Owner).m_Camera.m_pIntensity[1].ToString("00.00"), new Font("Segoe UI", 14), Brushes.Red, new Point((int)rectTarget.Width / 4, (int)rectTarget.Height / 4 * 3));
                        g.DrawString(((FormMain)Owner).m_Camera.m_pIntensity[3].ToString("00.00"), new Font("Segoe UI", 14), Brushes.Red, new Point((int)rectTarget.Width / 4 * 3, (int)rectTarget.Height / 4 * 3));
                        g.DrawString(((FormMain)Owner).m_Camera.m_pIntensity[4].ToString("00.00"), new Font("Segoe UI", 14), Brushes.Red, new Point((int)rectTarget.Width / 2, (int)rectTarget.Height / 2));
                    }

                    // When zoomed, a translucent navigator (alpha 150) fills m_NaviArea, and a
                    // second box marks the visible window, scaled from camera resolution to
                    // navigator size. Example: resolution 2000 wide, navigator 200 wide, Info.X
                    // 500, Info.Width 1000. The inner box then starts 50 px in and is 100 px wide.
                    if (Info.ZoomLevel != 1)
                    {
                        using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN2)))
                        {
                            g.FillRectangle(brush, m_NaviArea.X, m_NaviArea.Y, m_NaviArea.Width, m_NaviArea.Height);
                        }

                        using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN1)))
                        {
                            g.FillRectangle(brush, m_NaviArea.X + (float)(Info.X * m_NaviArea.Width) / (float)Resolution.Width,
                                                   m_NaviArea.Y + (float)(Info.Y * m_NaviArea.Height) / (float)Resolution.Height,
                                                   (float)(Info.Width * m_NaviArea.Width / Resolution.Width),
                                                   (float)(Info.Height * m_NaviArea.Height / Resolution.Height));
                        }
                    }

                    // While a right or middle button drag is active, an arrow from the press point
                    // to the current point is drawn, with its length as a label.
                    if (this.m_bViewDown)
                    {
                        if (m_MouseType == MouseButtons.Right || m_MouseType == MouseButtons.Middle)
                        {
                            // These factors convert picView pixels into units of the owner's view
                            // resolution for the current magnification.
                            double dXScale = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Width / picView.Width;
                            double dYScale = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Height / picView.Height;
                            // The label is the Euclidean drag length in view-resolution units,
                            // times 0.5, divided by the zoom level, followed by the micrometer
                            // caption. Example: a 300 by 400 px drag with both factors 1 and zoom
                            // 1 gives 500, then 250, shown as "250.00 ".
                            string strLength = (Math.Pow(Math.Pow(Math.Abs((m_MouseNewPoint.X - m_MouseOldPoint.X) * dXScale), 2)
                                                       + Math.Pow(Math.Abs((m_MouseNewPoint.Y - m_MouseOldPoint.Y) * dYScale), 2), 0.5)
                                                       * 0.5 / Info.ZoomLevel).ToString("####.00 ") + m_Delegate.GetCaption(KEY.CAPTION_MICROMETER);
                            // The label is anchored at the centre of the drag's bounding box.
                            System.Drawing.Point tpoint = new System.Drawing.Point(Math.Min(m_MouseNewPoint.X, m_MouseOldPoint.X) + Math.Abs(m_MouseNewPoint.X - m_MouseOldPoint.X) / 2,
                                                                                   Math.Min(m_MouseNewPoint.Y, m_MouseOldPoint.Y) + Math.Abs(m_MouseNewPoint.Y - m_MouseOldPoint.Y) / 2);

                            g.SmoothingMode = SmoothingMode.HighQuality;

                            // hPath is a flat 20 px bar and vPath a V shape; each becomes a custom
                            // line cap.
                            using (GraphicsPath hPath = new GraphicsPath())
                            {
                                using (GraphicsPath vPath = new GraphicsPath())
                                {
                                    vPath.AddLine(0, 0, -10, -10);
                                    vPath.AddLine(0, 0, 10, -10);

                                    hPath.AddLine(new Point(-10, 0), new Point(10, 0));

                                    // Create the new arrowhead.   
                                    using (CustomLineCap hArrow = new CustomLineCap(null, hPath))
                                    {
                                        using (CustomLineCap vArrow = new CustomLineCap(null, vPath))
                                        {

                                            hArrow.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                            vArrow.SetStrokeCaps(LineCap.Round, LineCap.Round);

                                            // Create a pen and assign it the arrowhead.   
                                            using (Pen p = new Pen(Color.Red, 2.5f))
                                            {
                                                // The line is drawn from the new point to the old
                                                // one, so the start cap sits under the moving
                                                // pointer. A right drag gets the V cap there and a
                                                // middle drag gets the bar. The press point always
                                                // ends in the bar.
                                                if (m_MouseType == MouseButtons.Right)
                                                    p.CustomStartCap = vArrow;
                                                else if (m_MouseType == MouseButtons.Middle)
                                                    p.CustomStartCap = hArrow;

                                                p.CustomEndCap = hArrow;

                                                // Draw lines to the screen.     
                                                g.DrawLine(p, m_MouseNewPoint, m_MouseOldPoint);
                                            }
                                        }
                                    }
                                }
                            }
                            g.DrawString(strLength, new Font("Segoe UI", 14), Brushes.Red, tpoint);

                            // This is the raw drag length in picView pixels, without the
                            // view-resolution factors used for the label.
                            double moveLength = Math.Pow(Math.Abs(m_MouseNewPoint.X - m_MouseOldPoint.X), 2) + Math.Pow(Math.Abs(m_MouseNewPoint.Y - m_MouseOldPoint.Y), 2);
                            moveLength = Math.Pow(moveLength, 0.5);     // 移動 길이
                            // The scale estimate is picView size * 250 / drag length / 0.5, then
                            // multiplied by zoom, and written into the text boxes for the current
                            // magnification. Example: width 800 and a 500 px drag give
                            // 800*250/500/0.5 = 800.
                            double xScale = picView.Width * 250 / moveLength / 0.5;
                            double yScale = picView.Height * 250 / moveLength / 0.5;
                            SetStageScale(((FormMain)Owner).m_MagnificationInfo.Magnification, new System.Drawing.Size((int)(xScale * Info.ZoomLevel), (int)(yScale * Info.ZoomLevel)));
                        }
                    }
                }

                // Only the local reference is cleared. The caller's variable still points at the
                // disposed bitmap.
                bitmap.Dispose();
                bitmap = null;

                // bmp is not disposed here; it is handed to the picture box helper.
                ClassFunctions.ChangePictureBoxImage(picView, bmp, this, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the owner to preview mode and reapplies the camera settings of the owner's
        /// current preview mode.
        /// </summary>
        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).ChangeMainMode(Global.VIEWMODE.PREVIEW, false);
            ((FormMain)Owner).CameraValueSetting(((FormMain)Owner).m_PreviewMode, false);
        }

        /// <summary>
        /// Each request is sent right after its own int.Parse. Bad text in the Y box throws
        /// FormatException after the X request has already gone out. The 100 ms sleeps run on the
        /// UI thread, between the X, Y and ZERO axis requests.
        /// </summary>
        private void btnPointInit_Click(object sender, EventArgs e)
        {
            m_Serial.StageInitialPointRequest(SERIAL.STAGE.X_DETAIL, int.Parse(txtInitPointX.Text));
            Thread.Sleep(100);
            m_Serial.StageInitialPointRequest(SERIAL.STAGE.Y_DETAIL, int.Parse(txtInitPointY.Text));
            Thread.Sleep(100);
            m_Serial.StageInitialPointRequest(SERIAL.STAGE.ZERO, int.Parse(txtInitPointZ.Text));
        }

        /// <summary>
        /// Invoke is synchronous, so a worker thread calling this blocks until the UI thread has
        /// re-entered the method and set the text. Axes other than X_DETAIL, Y_DETAIL and ZERO are
        /// ignored.
        /// </summary>
        public void ReadStageZeroPoint(SERIAL.STAGE axis, int point)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    ReadStageZeroPoint(axis, point);
                }));
                return;
            }

            if (axis == SERIAL.STAGE.X_DETAIL)
            {
                txtInitPointX.Text = point.ToString();
            }
            else if (axis == SERIAL.STAGE.Y_DETAIL)
            {
                txtInitPointY.Text = point.ToString();
            }
            else if (axis == SERIAL.STAGE.ZERO)
            {
                txtInitPointZ.Text = point.ToString();
            }
        }

        /// <summary>
        /// Only sends the three read requests and returns before any values arrive. In this form
        /// the init-point text boxes change only through ReadStageZeroPoint.
        /// </summary>
        private void btnPointRead_Click(object sender, EventArgs e)
        {
            m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.X_DETAIL);
            Thread.Sleep(100);
            m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.Y_DETAIL);
            Thread.Sleep(100);
            m_Serial.StageInitialPointReadRequest(SERIAL.STAGE.ZERO);
        }

        /// <summary>
        /// The constructor values are all overwritten by the parsed fields. byte.Parse throws
        /// outside 0–255, and short.Parse throws outside -32768..32767, in which case nothing is
        /// sent.
        /// </summary>
        private void txtFilterSpeedSet_MouseUp(object sender, MouseEventArgs e)
        {
            MOTORPROFILEPARAM Filter = new MOTORPROFILEPARAM(50, 400, 400);
            Filter.Speed = byte.Parse(txtFilterSpeed.Text);
            Filter.Accelate = short.Parse(txtFilterAccel.Text);
            Filter.Reduction = short.Parse(txtFilterDecel.Text);
            m_Serial.FilterMotionRequest(Filter);
        }

        /// <summary>
        /// Marshals onto the UI thread the same way ReadStageZeroPoint does, then shows the long
        /// distance.
        /// </summary>
        private void ReadLongDistance(ushort distance)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    ReadLongDistance(distance);
                }));
                return;
            }
            this.txtFilterLong.Text = distance.ToString();
        }

        /// <summary>
        /// Marshals onto the UI thread, then shows the short distance.
        /// </summary>
        private void ReadShortDistance(ushort distance)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    ReadShortDistance(distance);
                }));
                return;
            }
            this.txtFilterShort.Text = distance.ToString();
        }

        private void txtFilterSpeedGet_MouseUp(object sender, MouseEventArgs e)
        {
            m_Serial.FilterMotionReadRequest();
        }

        /// <summary>
        /// TryParse accepts only 0–65535. Empty, non-numeric or out-of-range text returns without
        /// sending anything.
        /// </summary>
        private void txtFilterShortSet_MouseUp(object sender, MouseEventArgs e)
        {
            ushort distance = 0;
            if (ushort.TryParse(txtFilterShort.Text, out distance) == false)
                return;

            m_Serial.FilterShortDistanceWriteRequest(distance);
        }

        private void txtFilterShortGet_MouseUp(object sender, MouseEventArgs e)
        {
            m_Serial.FilterShortDistanceReadRequest();
        }

        /// <summary>
        /// Same rule as the short-distance setter: text that does not parse as a ushort sends
        /// nothing.
        /// </summary>
        private void txtFilterLongSet_MouseUp(object sender, MouseEventArgs e)
        {
            ushort distance = 0;
            if (ushort.TryParse(txtFilterLong.Text, out distance) == false)
                return;

            m_Serial.FilterLongDistanceWriteRequest(distance);
        }

        private void txtFilterLongGet_MouseUp(object sender, MouseEventArgs e)
        {
            m_Serial.FilterLongDistanceReadRequest();
        }

        /// <summary>
        /// Each scale handler changes one dimension of one magnification's size field, then pushes
        /// all three sizes to the owner together. int.Parse throws on bad text before the field
        /// changes.
        /// </summary>
        private void btnScale04W_MouseUp(object sender, MouseEventArgs e)
        {
            m_ScaleX04.Width = int.Parse(txtScaleX04W.Text);
            ((FormMain)Owner).SetStageScale(m_ScaleX04, m_ScaleX10, m_ScaleX20);
        }

        private void btnScale10W_MouseUp(object sender, MouseEventArgs e)
        {
            m_ScaleX10.Width = int.Parse(txtScaleX10W.Text);
            ((FormMain)Owner).SetStageScale(m_ScaleX04, m_ScaleX10, m_ScaleX20);
        }

        private void btnScale20W_MouseUp(object sender, MouseEventArgs e)
        {
            m_ScaleX20.Width = int.Parse(txtScaleX20W.Text);
            ((FormMain)Owner).SetStageScale(m_ScaleX04, m_ScaleX10, m_ScaleX20);
        }

        private void btnScale04H_MouseUp(object sender, MouseEventArgs e)
        {
            m_ScaleX04.Height = int.Parse(txtScaleX04H.Text);
            ((FormMain)Owner).SetStageScale(m_ScaleX04, m_ScaleX10, m_ScaleX20);
        }

        private void btnScale10H_MouseUp(object sender, MouseEventArgs e)
        {
            m_ScaleX10.Height = int.Parse(txtScaleX10H.Text);
            ((FormMain)Owner).SetStageScale(m_ScaleX04, m_ScaleX10, m_ScaleX20);
        }

        private void btnScale20H_MouseUp(object sender, MouseEventArgs e)
        {
            m_ScaleX20.Height = int.Parse(txtScaleX20H.Text);
            ((FormMain)Owner).SetStageScale(m_ScaleX04, m_ScaleX10, m_ScaleX20);
        }

        /// <summary>
        /// Only X04, X10 and X20 have text boxes; any other magnification leaves them untouched.
        /// CameraPreviewFunc calls this during a measuring drag, and the call does not marshal to
        /// the UI thread.
        /// </summary>
        public void SetStageScale(Global.MAGNIFICATION magnification, System.Drawing.Size size)
        {
            if (magnification == Global.MAGNIFICATION.X04)
            {
                this.txtScaleX04W.Text = size.Width.ToString();
                this.txtScaleX04H.Text = size.Height.ToString();
            }
            else if (magnification == Global.MAGNIFICATION.X10)
            {
                this.txtScaleX10W.Text = size.Width.ToString();
                this.txtScaleX10H.Text = size.Height.ToString();
            }
            else if (magnification == Global.MAGNIFICATION.X20)
            {
                this.txtScaleX20W.Text = size.Width.ToString();
                this.txtScaleX20H.Text = size.Height.ToString();
            }
        }

        /// <summary>
        /// The parsed values go straight into the owner's shared motion profile and are saved
        /// through SetSystemMotorProfile before the serial send. If a later Parse throws, the
        /// fields already assigned stay changed in memory without being saved.
        /// </summary>
        private void btnSetMultiMotionX_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_MotionValue.XAxisMultiParam.Speed = byte.Parse(txtXMultiSpeed.Text);
            ((FormMain)Owner).m_MotionValue.XAxisMultiParam.Accelate = short.Parse(txtXMultiAccelate.Text);
            ((FormMain)Owner).m_MotionValue.XAxisMultiParam.Reduction = short.Parse(txtXMultiReduction.Text);
            ((FormMain)Owner).m_SystemXml.SetSystemMotorProfile(((FormMain)Owner).m_MotionValue);

            // The X profile goes to the X_DETAIL axis. The Y and Z handlers use Y_DETAIL and ZERO,
            // the same axis mapping as the initial-point handlers.
            m_Serial.StageMotionRequest(SERIAL.STAGE.X_DETAIL, ((FormMain)Owner).m_MotionValue.XAxisMultiParam);
            m_Serial.StageMotionRequest(SERIAL.STAGE.X_DETAIL, ((FormMain)Owner).m_MotionValue.XAxisMultiParam);
            m_Serial.StageMotionRequest(SERIAL.STAGE.X_DETAIL, ((FormMain)Owner).m_MotionValue.XAxisMultiParam);
        }

        private void btnSetMultiMotionY_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_MotionValue.YAxisMultiParam.Speed = byte.Parse(txtYMultiSpeed.Text);
            ((FormMain)Owner).m_MotionValue.YAxisMultiParam.Accelate = short.Parse(txtYMultiAccelate.Text);
            ((FormMain)Owner).m_MotionValue.YAxisMultiParam.Reduction = short.Parse(txtYMultiReduction.Text);
            ((FormMain)Owner).m_SystemXml.SetSystemMotorProfile(((FormMain)Owner).m_MotionValue);

            m_Serial.StageMotionRequest(SERIAL.STAGE.Y_DETAIL, ((FormMain)Owner).m_MotionValue.YAxisMultiParam);
            m_Serial.StageMotionRequest(SERIAL.STAGE.Y_DETAIL, ((FormMain)Owner).m_MotionValue.YAxisMultiParam);
            m_Serial.StageMotionRequest(SERIAL.STAGE.Y_DETAIL, ((FormMain)Owner).m_MotionValue.YAxisMultiParam);
        }

        private void btnSetMultiMotionZ_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_MotionValue.ZAxisMultiParam.Speed = byte.Parse(txtZMultiSpeed.Text);
            ((FormMain)Owner).m_MotionValue.ZAxisMultiParam.Accelate = short.Parse(txtZMultiAccelate.Text);
            ((FormMain)Owner).m_MotionValue.ZAxisMultiParam.Reduction = short.Parse(txtZMultiReduction.Text);
            ((FormMain)Owner).m_SystemXml.SetSystemMotorProfile(((FormMain)Owner).m_MotionValue);

            m_Serial.StageMotionRequest(SERIAL.STAGE.ZERO, ((FormMain)Owner).m_MotionValue.ZAxisMultiParam);
            m_Serial.StageMotionRequest(SERIAL.STAGE.ZERO, ((FormMain)Owner).m_MotionValue.ZAxisMultiParam);
            m_Serial.StageMotionRequest(SERIAL.STAGE.ZERO, ((FormMain)Owner).m_MotionValue.ZAxisMultiParam);
        }

        /// <summary>
        /// Only sends a read request; nothing is displayed here.
        /// </summary>
        private void btnGetMultiMotionX_MouseUp(object sender, MouseEventArgs e)
        {
            m_Serial.StageMotionReadRequest(SERIAL.STAGE.X_DETAIL);
        }

        private void btnGetMultiMotionY_MouseUp(object sender, MouseEventArgs e)
        {
            m_Serial.StageMotionReadRequest(SERIAL.STAGE.Y_DETAIL);
        }

        private void btnGetMultiMotionZ_MouseUp(object sender, MouseEventArgs e)
        {
            m_Serial.StageMotionReadRequest(SERIAL.STAGE.ZERO);
        }

        public void SetStageMotionPoint(SERIAL.STAGE axis, byte speed, short accelate, short reduction)
        {
        }

        /// <summary>
        /// Cancelling the dialog leaves the owner's data path and the saved setting unchanged.
        /// </summary>
        private void btnSetDataPath_MouseUp(object sender, MouseEventArgs e)
        {
            using (FolderBrowserDialog fbDlg = new FolderBrowserDialog())
            {
                if (fbDlg.ShowDialog() == DialogResult.OK)
                {
                    ((FormMain)Owner).m_databasepath = fbDlg.SelectedPath;
                    ((FormMain)Owner).m_SystemXml.SetSystemDatapath(((FormMain)Owner).m_databasepath);
                }
            }
        }

        /// <summary>
        /// First stores the current stage position in m_MeroryPoint, which btnMemoryPoint_MouseUp
        /// later moves back to. Then it moves to the owner's stage init point plus half of two
        /// fixed extents.
        /// </summary>
        private void btnLens_MouseUp(object sender, MouseEventArgs e)
        {
            PLATEPOINT tMPoint;
            ClassFunctions.StagePositionRead(((FormMain)Owner).m_Serial, true, out tMPoint);
            // X and Y are truncated to int, and the other two coordinates are set to 0.
            m_MeroryPoint = new PLATEPOINT((int)tMPoint.X, (int)tMPoint.Y, 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo, -1);

            // Integer division truncates: 230523/2 = 115261 and 148966/2 = 74483.
            int RealXLength = Math.Abs(-230523) / 2;
            int RealYLength = Math.Abs(-148966) / 2;
            PLATEPOINT NewPoint = new PLATEPOINT((int)((FormMain)Owner).m_StageInitPoint.X + RealXLength, ((FormMain)Owner).m_StageInitPoint.Y + RealYLength, 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo, -1);
            STAGEMOVETHREADINFO threadInfo = new STAGEMOVETHREADINFO();
            // Both move buttons use the same SetMoveInfo arguments and the same payload layout.
            threadInfo.SetMoveInfo(0, true, false, false, false, true, false, 2);
            // The move runs on a thread-pool thread. The progress dialog is shown after the work
            // item is queued.
            ThreadPool.QueueUserWorkItem(((FormMain)Owner).StagePositionDualMoveThread, new object[] { threadInfo, NewPoint, false, false });
            ((FormMain)Owner).m_MessageClass.ShowDialogProgress();
        }

        /// <summary>
        /// Returns to the position stored by btnLens_MouseUp, using the same move setup.
        /// </summary>
        private void btnMemoryPoint_MouseUp(object sender, MouseEventArgs e)
        {
            PLATEPOINT newPoint = new PLATEPOINT((int)(m_MeroryPoint.X), (int)(m_MeroryPoint.Y), 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo, -1);
            STAGEMOVETHREADINFO threadInfo = new STAGEMOVETHREADINFO();
            threadInfo.SetMoveInfo(0, true, false, false, false, true, false, 2);
            ThreadPool.QueueUserWorkItem(((FormMain)Owner).StagePositionDualMoveThread, new object[] { threadInfo, newPoint, false, false });
            ((FormMain)Owner).m_MessageClass.ShowDialogProgress();
        }

        /// <summary>
        /// The out value is discarded. In this form the position text boxes are filled only by
        /// SetStageReadPoint.
        /// </summary>
        private void btnPositionRead_MouseUp(object sender, MouseEventArgs e)
        {
            PLATEPOINT newLoaction;
            ClassFunctions.StagePositionRead(((FormMain)Owner).m_Serial, true, out newLoaction);
        }

        /// <summary>
        /// The text boxes are updated on the UI thread. The forward to the self-diagnosis form
        /// happens afterwards on the calling thread, without marshalling.
        /// </summary>
        public void SetStageReadPoint(double pointX, double pointY, double pointZ)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    txtPointX.Text = pointX.ToString();
                    txtPointY.Text = pointY.ToString();
                    txtPointZ.Text = pointZ.ToString();
                }));
            }
            else
            {
                txtPointX.Text = pointX.ToString();
                txtPointY.Text = pointY.ToString();
                txtPointZ.Text = pointZ.ToString();
            }

            if (m_SelfDiagnosisHandle != IntPtr.Zero)
            {
                // Control.FromHandle returns null when no control owns the handle, so a closed
                // diagnosis form is skipped.
                FormSelfDiagnosis form = (FormSelfDiagnosis)Control.FromHandle(m_SelfDiagnosisHandle);
                if (form != null)
                {
                    form.SetStageReadPoint(pointX, pointY, pointZ);
                }
            }
        }

        /// <summary>
        /// A second button pressed during an active drag is ignored, so m_MouseType keeps the first
        /// button. The camera resolution is passed in as the helper's ControlSize argument.
        /// </summary>
        private void picView_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.m_bViewDown == true)
            {
                return;
            }
            m_bViewDown = true;
            m_MouseType = e.Button;

            if (((FormMain)Owner).m_Camera != null)
            {
                picViewMouseDown(m_PreviewInfo, CAMERA.CameraResolution, e.Location);
            }
        }

        /// <summary>
        /// With no drag active, hovering gives picView focus and nothing else happens.
        /// </summary>
        private void picView_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.m_bViewDown == false)
            {
                if (!this.picView.Focused)
                {
                    this.picView.Focus();
                }
                return;
            }

            if (((FormMain)Owner).m_Camera != null)
            {
                picViewMouseMove(m_PreviewInfo, CAMERA.CameraResolution, e.Location);
            }
        }

        /// <summary>
        /// Both drag flags are cleared before the helper runs, so it sees m_bNaviDown as false.
        /// </summary>
        private void picView_MouseUp(object sender, MouseEventArgs e)
        {
            m_bViewDown = false;
            m_bNaviDown = false;

            if (((FormMain)Owner).m_Camera != null)
            {
                picViewMouseUp(m_PreviewInfo, CAMERA.CameraResolution, e.Location);
            }
        }

        /// <summary>
        /// There are three cases. A press inside the navigator while zoomed stores the negative
        /// offset from the navigator origin, scaled to camera resolution. Example: navigator X=600,
        /// width 200, resolution 2000 wide, click at 650 gives -500. A left press in a zoomed view
        /// stores the point in visible-window pixels. Any other press stores raw picView pixels.
        /// </summary>
        private void picViewMouseDown(PREVIEWINFO PreviewInfo, System.Drawing.Size ControlSize, System.Drawing.Point mouseDown)
        {
            bool bIsZoom = (PreviewInfo.ZoomLevel == 1) ? false : true;

            if (m_NaviArea.Contains(mouseDown) && bIsZoom)
            {
                m_bNaviDown = true;
                double dView_Widthpos = (m_NaviArea.X - mouseDown.X) / ((double)m_NaviArea.Width / (double)ControlSize.Width);
                double dView_heightpos = (m_NaviArea.Y - mouseDown.Y) / ((double)m_NaviArea.Height / (double)ControlSize.Height);
                m_MouseOldPoint = new System.Drawing.Point((int)dView_Widthpos, (int)dView_heightpos);                
            }
            else
            {
                if (bIsZoom)
                {
                    if (m_MouseType == MouseButtons.Left)
                    {
                        double dView_Widthpos = mouseDown.X / ((double)this.picView.Size.Width / (double)PreviewInfo.Width);
                        double dView_heightpos = mouseDown.Y / ((double)this.picView.Size.Height / (double)PreviewInfo.Height);
                        m_MouseOldPoint = new System.Drawing.Point((int)dView_Widthpos, (int)dView_heightpos);
                        m_MouseNewPoint = new System.Drawing.Point((int)dView_Widthpos, (int)dView_heightpos);
                    }
                    else
                    {
                        m_MouseOldPoint = new System.Drawing.Point(mouseDown.X, mouseDown.Y);
                        m_MouseNewPoint = new System.Drawing.Point(mouseDown.X, mouseDown.Y);
                    }
                }
                else
                {
                    m_MouseOldPoint = new System.Drawing.Point(mouseDown.X, mouseDown.Y);
                    m_MouseNewPoint = new System.Drawing.Point(mouseDown.X, mouseDown.Y);
                }
            }
        }

        /// <summary>
        /// A navigator drag pans only while the pointer stays inside the navigator; outside it,
        /// nothing changes. A left drag in a zoomed view pans from the stored points. Any other
        /// drag only updates m_MouseNewPoint, which the next frame uses to draw the arrow.
        /// </summary>
        private void picViewMouseMove(PREVIEWINFO PreviewInfo, System.Drawing.Size ControlSize, System.Drawing.Point mouseDown)
        {
            bool bIsZoom = (PreviewInfo.ZoomLevel == 1) ? false : true;

            if (this.m_bViewDown == false)
                return;

            if ((m_bNaviDown && m_NaviArea.Contains(mouseDown)) && bIsZoom)
            {
                double dView_Widthpos = 0;
                double dView_heightpos = 0;
                dView_Widthpos = (m_NaviArea.X - mouseDown.X) / ((double)m_NaviArea.Width / (double)ControlSize.Width);
                dView_heightpos = (m_NaviArea.Y - mouseDown.Y) / ((double)m_NaviArea.Height / (double)ControlSize.Height);

                ClassFunctions.MoveMainPicToGab(PreviewInfo, ControlSize, ref m_MouseOldPoint, ref m_MouseNewPoint, dView_Widthpos, dView_heightpos);
            }
            else
            {
                if (m_bNaviDown == false)
                {
                    // This maps picView pixels to visible-window pixels. Example: picView 800
                    // wide, window 1000 wide, x=400 gives 400/0.8 = 500.
                    double dView_Widthpos = mouseDown.X / ((double)this.picView.Size.Width / (double)PreviewInfo.Width);
                    double dView_heightpos = mouseDown.Y / ((double)this.picView.Size.Height / (double)PreviewInfo.Height);

                    if (bIsZoom && m_MouseType == MouseButtons.Left)
                    {
                        ClassFunctions.MoveMainPicToGab(PreviewInfo, ControlSize, ref m_MouseOldPoint, ref m_MouseNewPoint, dView_Widthpos, dView_heightpos);
                    }
                    else
                    {
                        m_MouseNewPoint = new System.Drawing.Point(mouseDown.X, mouseDown.Y);
                    }
                }
            }
        }

        /// <summary>
        /// A right-button release outside the zoomed navigator moves the stage by the drag vector,
        /// converted to view-resolution units and divided by zoom. Example: a 100 px drag to the
        /// right with dXScale 2 and zoom 2 gives gap.X = -100 and a move of +100. Other buttons do
        /// nothing on release.
        /// </summary>
        private void picViewMouseUp(PREVIEWINFO PreviewInfo, System.Drawing.Size ControlSize, System.Drawing.Point mouseDown)
        {
            m_bViewDown = false;
            bool bIsZoom = (PreviewInfo.ZoomLevel == 1) ? false : true;

            if (!(m_NaviArea.Contains(mouseDown) && bIsZoom))
            {
                if (m_MouseType == MouseButtons.Right)
                {
                    System.Drawing.Point ptGap = new System.Drawing.Point(m_MouseOldPoint.X - mouseDown.X, m_MouseOldPoint.Y - mouseDown.Y);

                    double dXScale = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Width / picView.Width;
                    double dYScale = (double)((FormMain)Owner).m_MagnificationInfo.ViewResolution.Height / picView.Height;
                    PLATEPOINT NewPoint = new PLATEPOINT((int)(-ptGap.X * dXScale / m_PreviewInfo.ZoomLevel),
                                                          (int)(-ptGap.Y * dYScale / m_PreviewInfo.ZoomLevel), 0, 0, ((FormMain)Owner).m_PreviewVesselInfo.m_VesselInfo, -1);
                    ((FormMain)Owner).StageMove(NewPoint, false);
                }
            }
        }

        /// <summary>
        /// Toggles the owner's align mode, which CameraPreviewFunc checks on every frame to draw
        /// the alignment overlays.
        /// </summary>
        private void button1_MouseUp(object sender, MouseEventArgs e)
        {
            ((FormMain)Owner).m_bAlignMode = !((FormMain)Owner).m_bAlignMode;
        }

        /// <summary>
        /// The signature fits ThreadPool.QueueUserWorkItem. The loop polls once a second, with no
        /// limit, until the camera library reports at least one camera. It then connects the
        /// camera, requests the firmware version and hides the progress message.
        /// </summary>
        private void CameraConnectThread(object objects)
        {
            do
            {
                Thread.Sleep(1000);
            }
            while (Lumenera.USB.dll.LucamNumCameras() <= 0);

            ((FormMain)Owner).CameraConnect(false, true);
            m_Serial.FirmwareVerCheckRequest();

            m_Delegate.HideProgressMessage(false, DialogResult.OK);
        }

        /// <summary>
        /// m_Sock being null means not connected. Connecting checks the IP, then opens a socket on
        /// port 8800 tagged with the device serial with trailing NUL characters trimmed.
        /// Disconnecting first closes any active remote host, then drops the socket.
        /// </summary>
        private void btnConnectServer_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_Sock == null)
            {
                string addr = txtServerIP.Text;
                if (IsValidIp(addr) == false)
                {
                    m_Delegate.ShowAlertMessage("please check server ip address.", false, true);
                    return;
                }

                m_Sock = new ClassConnectSocket((FormMain)Owner, m_Serial.m_DeviceSerial.Trim('\0'), 8800, addr);
                m_Sock.ServerConnect();
                btnConnectServer.Text = "disconnect";
            }
            else
            {
                if (((FormMain)Owner).m_ClassRemoteControl.m_bRemote)
                {
                    ((FormMain)Owner).m_ClassRemoteControl.CloseRemotehost();
                }

                m_Sock.Disconnect();
                m_Sock = null;
                btnConnectServer.Text = "try connect";
            }
        }

        /// <summary>
        /// IPAddress.TryParse accepts IPv4 and IPv6. It also accepts shortened forms such as "1",
        /// which parses as 0.0.0.1.
        /// </summary>
        public bool IsValidIp(string addr)
        {
            IPAddress ip;

            return (!string.IsNullOrEmpty(addr) &&
                    IPAddress.TryParse(addr, out ip));
        }

        /// <summary>
        /// Marshals onto the UI thread. Each entry is prefixed with a line break, so the first line
        /// of the log stays empty.
        /// </summary>
        public void PrintSocketLog(string strLog)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    PrintSocketLog(strLog);
                }));
                return;
            }
            txt_log.AppendText("\r\n" + strLog);
        }
    }
}

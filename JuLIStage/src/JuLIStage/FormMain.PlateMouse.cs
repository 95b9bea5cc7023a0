/*
 * Handles mouse movement over the plate preview picture box and runs two hardware stress-test
 * loops. The mouse handler maps the pointer to a well cell using the geometry in
 * m_PreviewVesselInfo. When no drag is in progress, it keeps a tooltip with the hovered well's
 * name in step with the pointer. During a drag, it repaints the cached plate image with a
 * selection rectangle and the vessel outline, then sets m_bPlateMove. The two test threads loop
 * while m_bSystemErrorTestThread is true. The first repeatedly starts and interrupts stage moves
 * between wells. The second cycles filters, the LED and axis initialization.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using OpenCvSharp;

namespace JuLIStage
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads m_bPlateDown and m_OldPlateDown but never sets them. It writes only
        /// m_NewPlateDown, m_bPlateMove, toolTipPlateInfoPoint and the picture box image.
        /// </summary>
        private void picPlate_MouseMove(object sender, MouseEventArgs e)
        {
            // Without vessel geometry no cell can be computed, so every later step is skipped,
            // including clearing the tooltip.
            if (m_PreviewVesselInfo == null)
            {
                return;
            }

            // Column and row are the offset inside the drawn plate divided by the well pitch,
            // truncated toward zero. Example: DrawPlateArea.X 20, DrawHorizonDistance 40 and mouse
            // X 105 give 85 / 40 = 2.125, so column 2. A point a few pixels left of the area also
            // truncates to 0, which is why the Contains test below is still needed.
            int nX = (int)((e.Location.X - m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X) / m_PreviewVesselInfo.m_VesselInfo.DrawHorizonDistance);
            int nY = (int)((e.Location.Y - m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y) / m_PreviewVesselInfo.m_VesselInfo.DrawVerticalDistance);

            // Rejects negative cells and cells past the grid counts. An index still beyond
            // m_PlateDefaultPoint is caught by the Count check below and leaves the well name
            // empty.
            if (nX < 0 || nY < 0 || nX > m_PreviewVesselInfo.m_VesselInfo.nX || nY > m_PreviewVesselInfo.m_VesselInfo.nY)
            {
                return;
            }

            // Cells are numbered row by row: with 12 columns, row 1 column 2 gives 1 * 12 + 2 =
            // 14.
            int nIndex = (nY * m_PreviewVesselInfo.m_VesselInfo.nX) + nX;
            string strWellString = "";

            if (m_PlateDefaultPoint.Count > nIndex && nIndex >= 0)
            {
                strWellString = m_PlateDefaultPoint[nIndex].WellString;

                // When not dragging, a cell without a well name hides the tooltip and ends the
                // handler. While dragging, an empty name does not stop the repaint below.
                if (m_bPlateDown == false)
                {
                    if (strWellString == "")
                    {
                        if (toolTip.Active)
                        {
                            toolTip.SetToolTip(picPlate, null);
                        }
                        return;
                    }
                }
            }

            // The tooltip sits 15 pixels right of and above the pointer, and this point is what
            // the same-tooltip test compares against.
            Point toolTipLocation = new Point(e.X + 15, e.Y - 15);

            if (m_bPlateDown == false)
            {
                if (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Contains(e.Location) ==  true)
                {
                    // The well occupies the top-left part of its cell, up to twice the well
                    // radius, and pointer positions in the gap after it hide the tooltip. Example:
                    // cell left edge 20 + 40 * 2 = 100 with radius 15, so X from 100 to 130 counts
                    // as on the well.
                    if (((m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X + (m_PreviewVesselInfo.m_VesselInfo.DrawHorizonDistance * nX)) + (m_PreviewVesselInfo.m_VesselInfo.DrawWellRadiusX * 2)) >= e.Location.X)
                    {
                        // 열 위치에 해당하는 경우 이면
                        if (((m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + (m_PreviewVesselInfo.m_VesselInfo.DrawVerticalDistance * nY)) + (m_PreviewVesselInfo.m_VesselInfo.DrawWellRadiusY * 2)) >= e.Location.Y)
                        {
                            // 행 위치에 해당하는 경우 이면
                            if (toolTip.Active)
                            {
                                // Show is skipped only when both the text and the offset position
                                // match the last shown tooltip.
                                if (strWellString == toolTip.GetToolTip(picPlate) && toolTipLocation.Equals(toolTipPlateInfoPoint) == true)    // wellplate 가 동일하면
                                {
                                    // 이전과 동일한 경우 마우스 이동 위치 만 처리
                                }
                                else
                                {
                                    toolTipPlateInfoPoint = toolTipLocation;
                                    // A duration of Int32.MaxValue keeps the tooltip up until this
                                    // handler replaces or clears it.
                                    toolTip.Show(strWellString, picPlate, toolTipPlateInfoPoint, Int32.MaxValue);
                                }
                            }
                            else
                            {
                                toolTipPlateInfoPoint = toolTipLocation;
                                toolTip.Show(strWellString, picPlate, toolTipPlateInfoPoint, Int32.MaxValue);
                            }
                        }
                        else
                        {
                            if (toolTip.Active)
                            {
                                toolTip.SetToolTip(picPlate, null);
                            }
                        }
                    }
                    else
                    {
                        if (toolTip.Active)
                        {
                            toolTip.SetToolTip(picPlate, null);
                        }
                    }
                }
                else
                {
                    if (toolTip.Active)
                    {
                        toolTip.SetToolTip(picPlate, null);
                    }
                }
            }

            // The drag button is right by default and left when m_bMouseControlInverse is set.
            if (m_bPlateDown && e.Button == (m_bMouseControlInverse == false ? MouseButtons.Right : MouseButtons.Left))
            {
                if (toolTip.Active)
                {
                    toolTip.SetToolTip(picPlate, null);
                }

                m_NewPlateDown = e.Location;
                // A new bitmap of the preview size is composed on every drag event and handed to
                // picPlate at the end.
                Bitmap bitmap = new Bitmap(m_PreviewPlateSize.Width, m_PreviewPlateSize.Height);
                Bitmap newBitmap = null;

                // image 를 Bitmap 으로 변환
                ClassFunctions.BytesToBitmapFor24bppRgb(m_PlateImage, m_PlateImageSize, out newBitmap, false);
                if (newBitmap != null)
                {
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        g.DrawImage(newBitmap, new Point(0, 0));

                        // Min and Abs normalize the two corners, so dragging up or left still
                        // yields a positive width and height. Alpha 100 lets the plate show
                        // through the fill.
                        using (SolidBrush br = new SolidBrush(Color.FromArgb(100, Global.SoftwareInfo.DRALAREN_GREEN1)))
                            g.FillRectangle(br, new Rectangle(Math.Min(m_OldPlateDown.X, m_NewPlateDown.X), Math.Min(m_OldPlateDown.Y, m_NewPlateDown.Y), Math.Abs(m_NewPlateDown.X - m_OldPlateDown.X), Math.Abs(m_NewPlateDown.Y - m_OldPlateDown.Y)));

                        // DISH100 gets one ellipse filling the plate area, crossed by vertical and
                        // horizontal mid-lines.
                        if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH100)
                        {
                            using (Pen pen = new Pen(Color.FromArgb(150, 230, 230, 230), 1))
                            {
                                g.DrawEllipse(pen, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea);

                                g.DrawLine(pen, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X + (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Width / 2), m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X + (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Width / 2), m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height);
                                g.DrawLine(pen, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height / 2), m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X + m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Width, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height / 2));
                            }
                        }
                        else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
                        {
                            using (Pen pen = new Pen(Color.FromArgb(150, 230, 230, 230), 1))
                            {
                                // Draws two circles of radius 13 * DrawPlateRadiusX, the first
                                // centred fPitch from the left edge and the second 34 radii
                                // further right. Example: width 400 and radius 5 give fPitch (200
                                // - 20) / 2 = 90, diameter 130, and a second centre at 90 + 170 =
                                // 260.
                                float fPitch = (float)((m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Width / 2) - ((m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusX * 2) * 2)) / 2.0f;
                                float fPitchY = (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height / 2);
                                // Width and height both come from DrawPlateRadiusX, so the shape
                                // is a circle, while the vertical offset uses DrawPlateRadiusY.
                                RectangleF rect = new RectangleF(m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X + (fPitch - (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusX * 13)), m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + (fPitchY - (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusY * 13)), (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusX * 13 * 2), (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusX * 13 * 2));

                                g.DrawEllipse(pen, rect);
                                g.DrawLine(pen, rect.X + (rect.Width / 2), rect.Y, rect.X + (rect.Width / 2), rect.Y + rect.Height);
                                // This horizontal line spans the whole plate area and passes
                                // through both circles.
                                g.DrawLine(pen, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height / 2), m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X + m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Width, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height / 2));

                                rect.X = rect.X + (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusX * 2 * 17);
                                g.DrawEllipse(pen, rect);
                                g.DrawLine(pen, rect.X + (rect.Width / 2), rect.Y, rect.X + (rect.Width / 2), rect.Y + rect.Height);
                            }
                        }
                        else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
                        {
                            using (Pen pen = new Pen(Color.FromArgb(150, 230, 230, 230), 1))
                            {
                                // Uses the same layout as DISH60, with radius 9 * DrawPlateRadiusX
                                // and fPitch subtracting 8 radii. Example: width 400 and radius 5
                                // give fPitch 80, diameter 90, and a second centre at 80 + 170 =
                                // 250.
                                float fPitch = (float)((m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Width / 2) - ((m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusX * 2) * 4)) / 2.0f;
                                float fPitchY = (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height / 2);
                                RectangleF rect = new RectangleF(m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X + (fPitch - (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusX * 9)), m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + (fPitchY - (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusY * 9)), (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusX * 9 * 2), (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusX * 9 * 2));

                                g.DrawEllipse(pen, rect);
                                g.DrawLine(pen, rect.X + (rect.Width / 2), rect.Y, rect.X + (rect.Width / 2), rect.Y + rect.Height);
                                g.DrawLine(pen, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height / 2), m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X + m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Width, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y + (m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height / 2));

                                rect.X = rect.X + (float)(m_PreviewVesselInfo.m_VesselInfo.DrawPlateRadiusX * 2 * 17);
                                g.DrawEllipse(pen, rect);
                                g.DrawLine(pen, rect.X + (rect.Width / 2), rect.Y, rect.X + (rect.Width / 2), rect.Y + rect.Height);
                            }
                        }
                        else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.FLASK25)
                        {
                            // Flasks and the slider get only a gold 2-pixel border around the
                            // plate area.
                            using (Pen pen = new Pen(Color.FromArgb(150, 255, 215, 0), 2))
                                g.DrawRectangle(pen, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Width, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height);

                        }
                        else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.FLASK75)
                        {
                            using (Pen pen = new Pen(Color.FromArgb(150, 255, 215, 0), 2))
                                g.DrawRectangle(pen, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Width, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height);
                        }
                        else if (m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.SLIDER)
                        {
                            using (Pen pen = new Pen(Color.FromArgb(150, 255, 215, 0), 2))
                                g.DrawRectangle(pen, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.X, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Y, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Width, m_PreviewVesselInfo.m_VesselInfo.DrawPlateArea.Height);
                        }
                    }

                    // Only the temporary converted image is disposed here, and the composed bitmap
                    // goes to the picture box.
                    newBitmap.Dispose();
                    newBitmap = null;
                    ClassFunctions.ChangePictureBoxImage(picPlate, bitmap, this);
                }

                // Set even when conversion produced no image, so the drag counts as movement
                // either way.
                m_bPlateMove = true;
            }
        }

        /// <summary>
        /// Runs until another thread clears m_bSystemErrorTestThread. Each step starts a stage
        /// move, stops it partway through and then repeats the move to the same well.
        /// </summary>
        private void SystemErrorTestThread(object param)
        {
            m_bSystemErrorTestThread = true;
            bool bDirection = false;
            bool bColumn = true;
            double dbCount = 0;

            // Turns the LED off and moves to point 0 once, before the first pass.
            CameraLedOff();
            MovePlatePoint(0);

            while (m_bSystemErrorTestThread)
            {
                // A pass takes nX - 1 steps, and the flag is checked only between passes, so a
                // stop request takes effect after the current pass finishes.
                for (int row = 1; row < m_PreviewVesselInfo.m_VesselInfo.nX; row++)
                {
                    // dbCount is incremented inside the format call, so the logged attempt numbers
                    // start at 1 and keep rising across passes.
                    this.PrintCameraTestLog(string.Format("@@@@@@@@@@ stage move error check try {0}", (dbCount = dbCount + 1)));
                    // With 12 columns, a forward pass starting with bColumn true visits 13, 2, 15,
                    // 4 and so on, zigzagging between the first two grid rows. A reverse pass
                    // counts down from 10 to 0. With an odd step count bColumn carries over, so
                    // the next pass starts on the other row.
                    int nIndex = bDirection == false ? row : (m_PreviewVesselInfo.m_VesselInfo.nX - 1) - row;

                    if (bColumn == true)
                        nIndex += m_PreviewVesselInfo.m_VesselInfo.nX;

                    // The first move carries the extra true argument and is interrupted by a stop
                    // request after 1.5 s. After 0.5 s more, the same well is requested again
                    // without that argument.
                    MovePlatePoint(nIndex, true);
                    Thread.Sleep(1500);
                    m_Serial.StageMoveStopRequest();
                    Thread.Sleep(500);
                    MovePlatePoint(nIndex);
                    bColumn = bColumn == true ? false : true;
                }

                // Alternating direction makes the next pass walk the same cells in reverse.
                bDirection = bDirection == true ? false : true;
            }
        }

        /// <summary>
        /// Each cycle switches to the DAPI and then the BRIGHT filter, turning the LED off after
        /// each switch. It then initializes the axes and waits for that to finish before starting
        /// the next cycle.
        /// </summary>
        private void SystemErrorTestThread2(object param)
        {
            m_bSystemErrorTestThread = true;

            while (m_bSystemErrorTestThread)
            {
                Thread.Sleep(100);
                FilterChange(new FILTERCHANGEPARAM(Global.CHANNEL.DAPI));
                CameraLedOff();
                FilterChange(new FILTERCHANGEPARAM(Global.CHANNEL.BRIGHT));
                CameraLedOff();
                m_Serial.AxisInitialize(true, true, false);

                // Polls in 100 ms steps. The wait ends on a stage move response, on a limit sensor
                // error, or after 120 s with a log line.
                DateTime dtStart = DateTime.Now;
                do
                {
                    Thread.Sleep(100);

                    // The error flag is cleared as it is consumed, so the next cycle can detect a
                    // new occurrence.
                    if (m_bOccurLimitSensorError == true)
                    {
                        m_bOccurLimitSensorError = false;
                        break;
                    }

                    // Abs means a backward clock change also counts toward the 120 s limit.
                    if (Math.Abs(DateTime.Now.Subtract(dtStart).TotalSeconds) >= 120) // 120 seconds over
                    {
                        PrintLog(@"try device initialize x y axis timeover");
                        break;
                    }
                } while (m_Serial.m_ResponseStatus.m_bStageMoveReponse == false);
            }

            m_bSystemErrorTestThread = false;
        }
    }
}

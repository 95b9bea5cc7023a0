/*
 * Builds the images shown in the form's preview, plate and well boxes, and moves between frames of
 * the image list. PreviewImageFunc either hands a bitmap straight to picView or draws a new
 * viewer-sized frame from it. That frame holds an optional zoom crop and navigator, a measuring
 * line, a scale bar, a timestamp, a confluence percentage and labelled markers. PlateViewDraw and
 * WellViewDraw draw the vessel layout into picPlate and picWell and mark each point's well or
 * field area. The frame-selection methods use Invoke to run on the form's thread, then either seek
 * the video or set m_nImageSelectedIndex and call PreviewByMode to render again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using static JuLIStage.ClassLanguagePack;
using Microsoft.Win32;
using System.Windows.Forms;
using OpenCvSharp;

namespace JuLIStage
{
    public partial class FormData : Form
    {
        /// <summary>
        /// With bModify false the bitmap goes to picView unchanged. With bModify true a new
        /// m_ViewerSize bitmap is drawn from it and the input is disposed before returning, so the
        /// caller must not use preview afterwards.
        /// </summary>
        void PreviewImageFunc(Bitmap preview, bool bModify = true)
        {
            // Raised while a frame is being built and lowered at the end of the method.
            m_bPreviewImage = true;

            if (preview == null)
                return;

            if (bModify)
            {
                // SrcRect covers the whole source and DstRect the whole viewer; the unzoomed path
                // draws with both, and the zoomed path replaces SrcRect with the crop size.
                Rectangle SrcRect;
                Rectangle DstRect;
                try
                {
                    SrcRect = new Rectangle(0, 0, preview.Width, preview.Height);
                    DstRect = new Rectangle(0, 0, m_ViewerSize.Width, m_ViewerSize.Height);
                }
                catch (Exception ex)
                {
                    m_Delegate.PrintLog("PreviewImageFunc exception: " + ex.StackTrace);
                    return;
                }

                // temp supplies ZoomLevel and the X, Y, Width, Height crop window used by every
                // overlay below.
                PREVIEWINFO temp = m_PreviewInfo.Clone() as PREVIEWINFO;
                // Stays 1.0 for non-scan projects, so measured lengths and the scale bar are not
                // rescaled.
                double nScanConfluenceMax = 1.0;
                if (m_ProjecteInfo.m_bScan)
                {
                    // Fits a grid of m_nScanX by m_nScanY tiles with StitchResolution's aspect
                    // ratio inside StitchResolution. m_nScanX and m_nScanY must be above zero or
                    // the integer divisions below throw.
                    Size temp2 = FormMain.StitchResolution;

                    // These first values are only used in the test below. W*ScanX > ScanY*W
                    // reduces to "more columns than rows", which picks the width-limited tile
                    // size.
                    int nWidth1 = temp2.Height * m_ProjecteInfo.m_nScanY * temp2.Width / temp2.Height;
                    int nHeight1 = temp2.Width * m_ProjecteInfo.m_nScanX * temp2.Height / temp2.Width;

                    // Example: 4000x3000 with ScanX 3 and ScanY 2 gives 12000 > 8000. The tile
                    // width is then 4000/3 = 1333, and the height is 3000*1333/4000 = 999.
                    if (temp2.Width * m_ProjecteInfo.m_nScanX > nWidth1)
                    {
                        nWidth1 = temp2.Width / m_ProjecteInfo.m_nScanX;
                        nHeight1 = temp2.Height * nWidth1 / temp2.Width;
                    }
                    else
                    {
                        nHeight1 = temp2.Height / m_ProjecteInfo.m_nScanY;
                        nWidth1 = temp2.Width * nHeight1 / temp2.Height;
                    }

                    // The leftover pixels in each direction decide which side to keep. In the
                    // example the width left over is 4000-3999 = 1 and the height left over is
                    // 3000-1998 = 1002.
                    int nWidthSpace1 = temp2.Width - m_ProjecteInfo.m_nScanX * nWidth1;
                    int nHeightSpace1 = temp2.Height - m_ProjecteInfo.m_nScanY * nHeight1;

                    // In the example 1 > 1002 is false and 1333 <= 999 is false, so the height is
                    // kept. It becomes (3000-1002)/2 = 999, and the width becomes 4000*999/3000 =
                    // 1332.
                    if (nWidthSpace1 > nHeightSpace1 || nWidth1 <= nHeight1)
                    {
                        nWidth1 = (temp2.Width - nWidthSpace1) / m_ProjecteInfo.m_nScanX;
                        nHeight1 = temp2.Height * nWidth1 / temp2.Width;
                    }
                    else
                    {
                        nHeight1 = (temp2.Height - nHeightSpace1) / m_ProjecteInfo.m_nScanY;
                        nWidth1 = temp2.Width * nHeight1 / temp2.Height;
                    }

                    // Both sides are rounded down to a multiple of 4, so in the example 1332 stays
                    // and 999 becomes 996.
                    if (nWidth1 % 4 != 0)
                        nWidth1 = nWidth1 - (nWidth1 % 4);
                    if (nHeight1 % 4 != 0)
                        nHeight1 = nHeight1 - (nHeight1 % 4);

                    // The ratio of the project image width to one tile's width. It scales the
                    // measuring line up and the scale bar down for stitched images.
                    nScanConfluenceMax = m_ProjecteInfo.m_ImageResolution.Width / nWidth1;
                }
                // This bitmap is passed to picView at the end and is not disposed here.
                Bitmap bitPreImageTemp = new Bitmap(m_ViewerSize.Width, m_ViewerSize.Height);

                using (Graphics g = Graphics.FromImage(bitPreImageTemp))
                {
                    // Areas not covered by the image or overlays stay transparent.
                    g.Clear(Color.Transparent);

                    // When zoomed, the crop window temp.X/Y/Width/Height is cut from preview and
                    // stretched over the whole viewer. The window must lie inside preview or Clone
                    // throws.
                    if (temp.ZoomLevel != 1)
                    {
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                        SrcRect = new Rectangle(0, 0, temp.Width, temp.Height);

                        using (Bitmap temp1 = preview.Clone(new Rectangle(temp.X, temp.Y, temp.Width, temp.Height), preview.PixelFormat))
                        {
                            g.DrawImage(temp1, DstRect, SrcRect, GraphicsUnit.Pixel);
                        }



                        // Navigator: m_NaviArea is filled first. A darker rectangle is then drawn
                        // on it showing where the crop window sits, scaled by m_NaviArea over
                        // m_PreImageSize. For example, temp.X 500 with widths 2000 and 200 gives
                        // an offset of 50.
                        using (SolidBrush brush2 = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN2)))
                        {
                            g.FillRectangle(brush2, m_NaviArea.X, m_NaviArea.Y, m_NaviArea.Width, m_NaviArea.Height);
                        }
                        using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, Global.SoftwareInfo.DRALAREN_GREEN1)))
                        {
                            g.FillRectangle(brush, m_NaviArea.X + (float)(temp.X * m_NaviArea.Width) / (float)m_PreImageSize.Width
                                , m_NaviArea.Y + (float)(temp.Y * m_NaviArea.Height) / (float)m_PreImageSize.Height
                                , (float)(temp.Width * m_NaviArea.Width / m_PreImageSize.Width)
                                , (float)(temp.Height * m_NaviArea.Height / m_PreImageSize.Height));
                        }
                    }
                    else
                    {
                        // Unzoomed: the whole source is copied and scaled to the viewer size.
                        using (Bitmap temp1 = preview.Clone(SrcRect, preview.PixelFormat))
                        {
                            g.DrawImage(temp1, DstRect, SrcRect, GraphicsUnit.Pixel);
                        }
                    }

                    // Converts one viewer pixel into ViewResolution units, for example a width of
                    // 2000 shown in 1000 pixels gives 2.0 per pixel.
                    double nPixelLength_CameraX = (double)m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width / (double)m_ViewerSize.Width;
                    double nPixelLength_CameraY = (double)m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height / (double)m_ViewerSize.Height;

                    if (m_bAllImageLoad == false)
                    {
                        // The measuring line shows while the middle button is held in TIMELAPSE
                        // mode, or whenever m_bDisplaySize is already set, and never once all
                        // images are loaded.
                        if ((m_ViewMode == VIEWMODE.TIMELAPSE && m_bViewDown && m_MouseType == MouseButtons.Middle) || m_bDisplaySize)
                        {
                            // Squared distance between the two mouse points in field units. A
                            // zero-length drag draws nothing.
                            double length = Math.Pow(Math.Abs((m_MouseNewPoint.X - m_MouseOldPoint.X) * nPixelLength_CameraX), 2) + Math.Pow(Math.Abs((m_MouseNewPoint.Y - m_MouseOldPoint.Y) * nPixelLength_CameraY), 2);
                            if (length > 0)
                            {
                                // Halved root of the squared sum. For example, dx 30 and dy 40
                                // pixels at 2.0 per pixel give sqrt(60²+80²)*0.5 = 50.
                                length = Math.Pow(length, 0.5) * 0.5;
                                if (m_ProjecteInfo.m_bScan)
                                    length = length * nScanConfluenceMax;

                                // Dividing by ZoomLevel corrects for the smaller area each pixel
                                // covers when zoomed; 50 at zoom 2 prints 25.00. The "####.00"
                                // format drops a leading zero, so 0.5 prints as .50.
                                string displaytext = (length / temp.ZoomLevel).ToString("####.00 ") + m_Delegate.GetCaption(KEY.CAPTION_MICROMETER);
                                Point line_middle = new Point(Math.Min(m_MouseNewPoint.X, m_MouseOldPoint.X) + Math.Abs(m_MouseNewPoint.X - m_MouseOldPoint.X) / 2
                                    , Math.Min(m_MouseNewPoint.Y, m_MouseOldPoint.Y) + Math.Abs(m_MouseNewPoint.Y - m_MouseOldPoint.Y) / 2);
                                g.SmoothingMode = SmoothingMode.HighQuality;
                                using (var capPath = new GraphicsPath())
                                {
                                    using (var capPath2 = new GraphicsPath())
                                    {
                                        // capPath2 is a V-shaped arrowhead and capPath a short
                                        // crossbar. The end point always gets the crossbar, and
                                        // the start cap depends on which button drew the line.
                                        capPath2.AddLine(0, 0, -10, -10);
                                        capPath2.AddLine(0, 0, 10, -10);

                                        capPath.AddLine(new Point(-10, 0), new Point(10, 0));

                                        using (var arrowCap = new CustomLineCap(null, capPath))
                                        {

                                            using (var arrowCap2 = new CustomLineCap(null, capPath2))
                                            {
                                                arrowCap.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                                arrowCap2.SetStrokeCaps(LineCap.Round, LineCap.Round);

                                                using (var pen = new Pen(Color.Red, 2.5f))
                                                {

                                                    // The right button gives an arrowhead at the start.
                                                    // The middle button gives a crossbar, and any other
                                                    // button gives no start cap.
                                                    if (m_MouseType == System.Windows.Forms.MouseButtons.Right)
                                                    {
                                                        pen.CustomStartCap = arrowCap2;
                                                    }
                                                    else if (m_MouseType == System.Windows.Forms.MouseButtons.Middle)
                                                    {
                                                        pen.CustomStartCap = arrowCap;
                                                        // Setting m_bDisplaySize keeps the line drawn on
                                                        // later frames through the check above, even after
                                                        // the middle button is released.
                                                        m_bDisplaySize = true;
                                                    }
                                                    pen.CustomEndCap = arrowCap;
                                                    g.DrawLine(pen, m_MouseNewPoint, m_MouseOldPoint);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The label is drawn at the midpoint of the two mouse points.
                                g.DrawString(displaytext, new Font("Segoe UI", 14), Brushes.Red, line_middle);

                            }

                        }

                    }
                    // The scale bar, timestamp, confluence value and labels are drawn only in
                    // TIMELAPSE mode.
                    if (m_ViewMode == VIEWMODE.TIMELAPSE)
                    {
                        if (m_bScalebar && !m_bAllImageLoad)
                        {
                            //Display Scl Bar
                            int nScaleUnit = 250;
                            // The bar's length in micrometres depends on magnification: 500 at X4,
                            // 250 at X10, 125 at X20, and 250 for any other value. A scan project
                            // multiplies it by m_nScanX.
                            if (m_ProjecteInfo.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X4)
                                nScaleUnit = 500;
                            else if (m_ProjecteInfo.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X10)
                                nScaleUnit = 250;
                            else if (m_ProjecteInfo.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
                                nScaleUnit = 125;
                            if (m_ProjecteInfo.m_bScan)
                                nScaleUnit *= m_ProjecteInfo.m_nScanX;

                            // sqrt((unit/0.5)²) is unit*2, which undoes the 0.5 used for the
                            // measuring line. Dividing by the per-pixel factor gives pixels, so
                            // 250 at 2.0 per pixel is 250 pixels. Zoom does not change the bar's
                            // length; only its label changes.
                            var length = Math.Pow((nScaleUnit / 0.5f), 2);
                            length = Math.Pow(length, 0.5);
                            length = length / nPixelLength_CameraX;
                            // For scans the pixel length is divided by the tile ratio and cut to a
                            // whole number.
                            if (m_ProjecteInfo.m_bScan == true)
                                length = (int)(length / nScanConfluenceMax);

                            using (var capPath = new GraphicsPath())
                            {
                                capPath.AddLine(new Point(-6, 0), new Point(6, 0));
                                using (var arrowCap = new CustomLineCap(null, capPath))
                                {
                                    arrowCap.SetStrokeCaps(LineCap.Round, LineCap.Round);

                                    // The bar sits 25 px from the left edge and 35 px above the
                                    // bottom, with crossbar caps at both ends.
                                    Point pt1 = new Point(25, m_ViewerSize.Height - 35);
                                    Point pt2 = new Point(pt1.X + (int)length, pt1.Y);
                                    Color lineColor = Color.FromArgb(150, 255, 255, 102);
                                    using (Pen pen = new Pen(lineColor, 2.5f))
                                    {
                                        pen.CustomStartCap = arrowCap;
                                        pen.CustomEndCap = arrowCap;
                                        g.DrawLine(pen, pt1, pt2);
                                    }

                                    using (Font myFont = new Font("Segoe UI", 14))
                                    {
                                        using (SolidBrush myBrush = new SolidBrush(lineColor))
                                        {
                                            string captionText = "0";
                                            SizeF captionSize = g.MeasureString(captionText, myFont);
                                            // "0" is centred over the left end, the unit caption
                                            // over the middle, and the value over the right end.
                                            g.DrawString(captionText, myFont, myBrush, new PointF(pt1.X - captionSize.Width / 2, pt1.Y - captionSize.Height - 17));

                                            captionText = m_Delegate.GetCaption(KEY.CAPTION_MICROMETER);
                                            captionSize = g.MeasureString(captionText, myFont);
                                            g.DrawString(captionText, myFont, myBrush, new PointF(pt1.X + (pt2.X - pt1.X) / 2 - captionSize.Width / 2, pt2.Y - captionSize.Height - 13));

                                            // The value is divided by zoom, so a 250 bar at zoom 2
                                            // is labelled "125". The "000" format pads it to three
                                            // digits.
                                            captionText = ((double)nScaleUnit / temp.ZoomLevel).ToString("000");
                                            captionSize = g.MeasureString(captionText, myFont);
                                            g.DrawString(captionText, myFont, myBrush, new PointF(pt2.X - captionSize.Width + 7, pt2.Y - captionSize.Height - 17));
                                        }
                                    }

                                    using (Pen pen = new Pen(lineColor, 2.5f))
                                    {
                                        // A 20 px vertical tick through the bar's midpoint,
                                        // starting 10 px above it.
                                        pt1 = new Point((pt1.X + pt2.X) / 2, pt1.Y - 10);
                                        pt2 = new Point(pt1.X, pt1.Y + 20);
                                        g.DrawLine(pen, pt1, pt2);
                                    }
                                }
                            }
                        }
                        //Draw Timestamp
                        if (m_bTimeStamp)
                        {

                            // Elapsed time is the frame index times m_Interval. The frame counter
                            // is shown 1-based and zero-padded, so index 3 of 100 cycles shows
                            // 00004/00100.
                            double interval = m_nImageSelectedIndex * m_ProjecteInfo.m_Interval;
                            string timestring = String.Format("{0}/{1}", ClassFunctions.TimeToString(interval), ClassFunctions.TimeToString(m_ProjecteInfo.m_TotalTime))
                                + string.Format(" | {0:00000}/{1:00000}", m_nImageSelectedIndex + 1, m_ProjecteInfo.m_Cycle);

                            using (Font font = new Font("Segoe UI", 14))
                            {
                                SizeF captionSize = g.MeasureString(timestring, font);
                                // White text on a black box, aligned 25 px from the right edge and
                                // 40 px above the bottom.
                                Point captionPos = new Point(m_ViewerSize.Width - (int)(captionSize.Width + 25), m_ViewerSize.Height - 40);
                                using (SolidBrush brush = new SolidBrush(Color.Black))
                                {
                                    g.FillRectangle(brush, new RectangleF(captionPos, captionSize));
                                }
                                using (SolidBrush brush = new SolidBrush(Color.White))
                                {
                                    g.DrawString(timestring, font, brush, captionPos);
                                }
                            }
                        }

                        if (!m_bAllImageLoad)
                        {
                            // Draw Confluence or Wound Healing
                            int pointindex = this.GetSelectWellPointIndex();
                            if (m_ProjecteInfo.m_bConfluence || m_ProjecteInfo.m_bWoundHeling)
                            {
                                if (m_ConfluenceValues != null && pointindex >= 0)
                                {
                                    // The lookup key is the well string followed by MoveIndex
                                    // padded to five digits, so MoveIndex 3 adds "00003".
                                    String index = m_PointInfo[pointindex].WellString;
                                    index += m_PointInfo[pointindex].MoveIndex.ToString("00000");
                                    if (m_ConfluenceValues.ContainsKey(index))
                                    {
                                        CONFLUENCEVALUE value = m_ConfluenceValues[index];
                                        // Only the first series is read, and only when it has an
                                        // entry for the current frame.
                                        if (value.Values[0] != null && value.Values[0].Count > m_nImageSelectedIndex)
                                        {
                                            // The stored value is divided by 100 and shown with
                                            // two decimals and a percent sign.
                                            string displaytext = (value.Values[0][m_nImageSelectedIndex] / 100).ToString("00.00") + " %";
                                            using (Font font = new Font("Segoe UI", 40.8f))
                                            {
                                                SizeF captionSize = g.MeasureString(displaytext, font);
                                                // Placed 120 px above the bottom when the timestamp
                                                // is shown and 90 px otherwise, so it stays clear of
                                                // the timestamp box.
                                                Point captionPos = new Point(m_ViewerSize.Width - (int)(captionSize.Width + 25), m_ViewerSize.Height - 120);
                                                if (!m_bTimeStamp)
                                                    captionPos = new Point(m_ViewerSize.Width - (int)(captionSize.Width + 25), m_ViewerSize.Height - 90);
                                                using (SolidBrush brush = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                                                {
                                                    g.FillRectangle(brush, new RectangleF(captionPos, captionSize));
                                                   
                                                }
                                                using (SolidBrush brush = new SolidBrush(Color.Black))
                                                {
                                                    g.DrawString(displaytext, font, brush, captionPos);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Labelled markers are drawn only while btnLabelList is enabled and
                            // locked and there are memory points.
                            if (btnLabelList.Enabled && btnLabelList.m_bLock)
                            {
                                if (m_MemoryPoint.Count > 0)
                                {
                                    PLATEPOINT selectPoint = null;
                                    foreach (PLATEPOINT pt in m_PointInfo)
                                    {
                                        // The current point is the entry whose WellIndex and
                                        // MoveIndex match m_nSelectWellIndex and
                                        // m_nSelectPointIndex. Without a match, no markers are
                                        // drawn.
                                        if (pt.WellIndex == m_nSelectWellIndex && pt.MoveIndex == m_nSelectPointIndex)
                                        {
                                            selectPoint = pt;
                                            break;
                                        }
                                    }

                                    if (selectPoint != null)
                                    {
                                        // The field of view centred on the current point, in the
                                        // points' X/Y coordinates. A memory point is marked only
                                        // if it falls inside it and has the same MoveIndex.
                                        Rectangle rect = new Rectangle(selectPoint.X - (int)(m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width / 2)
                                        , selectPoint.Y - (int)(m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height / 2),
                                        m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width, m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height);

                                        // Per-pixel factor at the current zoom based on
                                        // CAMERA.CameraResolution. It converts the crop offset
                                        // temp.X/Y into viewer pixels.
                                        double nPixelLength_CameraX_Origin = (float)((float)CAMERA.CameraResolution.Width / temp.ZoomLevel / m_ViewerSize.Width);
                                        double nPixelLength_CameraY_Origin = (float)((float)CAMERA.CameraResolution.Height / temp.ZoomLevel / m_ViewerSize.Height);

                                        foreach (PLATEPOINT pt in m_MemoryPoint)
                                        {
                                            Point pt1_Point = new Point(pt.X, pt.Y);
                                            if (rect.Contains(pt1_Point) && selectPoint.MoveIndex == pt.MoveIndex)
                                            {
                                                // The offset from the field's top-left in Abs
                                                // coordinates, converted to viewer pixels. Y is
                                                // subtracted from the viewer height because Abs Y
                                                // grows opposite to screen Y.
                                                double nPlateDrawData_X = (double)(pt.AbsX - (selectPoint.AbsX - m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width / 2.0));
                                                double nPlateDrawData_Y = (double)(pt.AbsY - (selectPoint.AbsY - m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height / 2.0));

                                                nPlateDrawData_X = nPlateDrawData_X / nPixelLength_CameraX;
                                                nPlateDrawData_Y = m_ViewerSize.Height - nPlateDrawData_Y / nPixelLength_CameraY;

                                                // Scaled by zoom and shifted by the crop offset, so
                                                // markers follow the zoomed and panned image.
                                                nPlateDrawData_X = (float)(nPlateDrawData_X * temp.ZoomLevel - temp.X / nPixelLength_CameraX_Origin);
                                                nPlateDrawData_Y = (float)(nPlateDrawData_Y * temp.ZoomLevel - temp.Y / nPixelLength_CameraY_Origin);

                                                using (Pen pen = new Pen(Color.FromArgb(51, 255, 51), 3f))
                                                {
                                                    using (var capPath = new GraphicsPath())
                                                    {
                                                        capPath.AddLine(0, 0, -10, -10);
                                                        capPath.AddLine(0, 0, 10, -10);

                                                        using (var arrowCap = new CustomLineCap(null, capPath))
                                                        {
                                                            arrowCap.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                                            pen.CustomEndCap = arrowCap;
                                                            // A vertical arrow 65 px long pointing down onto the
                                                            // point. The name box sits 60 px above the point.
                                                            g.DrawLine(pen, new Point((int)nPlateDrawData_X, ((int)nPlateDrawData_Y) - 65), new Point((int)nPlateDrawData_X, (int)nPlateDrawData_Y));
                                                        }
                                                    }
                                                }

                                                using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, 102, 102, 102)))
                                                {
                                                    using (SolidBrush brush2 = new SolidBrush(Color.FromArgb(51, 255, 51)))
                                                    {
                                                        using (Font font = new Font("Segoe UI", 32))
                                                        {
                                                            SizeF captionSize = g.MeasureString(pt.m_Name, font);
                                                            g.FillRectangle(brush, (int)(nPlateDrawData_X - (captionSize.Width / 2)), (int)(nPlateDrawData_Y - 60 - captionSize.Height),
                                                            (float)(captionSize.Width), (float)(captionSize.Height - 5));
                                                            g.DrawString(pt.m_Name, font, brush2, new Point((int)(nPlateDrawData_X - (captionSize.Width / 2)), (int)(nPlateDrawData_Y - 60 - captionSize.Height)));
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

                // The caller's bitmap is consumed here. Setting the parameter to null does not
                // affect the caller's variable.
                preview.Dispose();
                preview = null;

                // Scan projects show the frame only when m_bImageRendering is false. Other
                // projects always show it before all images are loaded, and after that only when
                // not rendering.
                if (bitPreImageTemp != null && m_ProjecteInfo != null)
                {
                    if (m_ProjecteInfo.m_bScan == true)
                    {
                        if (m_bImageRendering == false)
                        {
                            ClassFunctions.ChangePictureBoxImage(picView, bitPreImageTemp, this, true);
                        }
                    }
                    else
                    {
                        if (m_bAllImageLoad == false)
                        {
                            ClassFunctions.ChangePictureBoxImage(picView, bitPreImageTemp, this, true);
                        }
                        else if (m_bImageRendering == false)
                        {
                            ClassFunctions.ChangePictureBoxImage(picView, bitPreImageTemp, this, true);
                        }
                    }
                }
            }
            else
            {
                // Without modification the caller's bitmap is passed on as-is and is not disposed
                // here.
                ClassFunctions.ChangePictureBoxImage(picView, preview, this, false);
            }
            m_bPreviewImage = false;
        }

        /// <summary>
        /// Returns the first point with bSelected set, or -1 when there is none or the list is
        /// null.
        /// </summary>
        int GetSelectWellPointIndex()
        {
            if (m_PointInfo == null) return -1;

            for (int i = 0; i < m_PointInfo.Count; i++)
            {
                if (m_PointInfo[i].bSelected)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Order matters: the vessel outline first, then point highlights, then PlateAreaDraw on
        /// top. The result replaces picPlate's image.
        /// </summary>
        private void PlateViewDraw(VESSELINFO vesselinfo, List<PLATEPOINT> StagePoint, bool bDrawPoint, bool bUserPoint)
        {
            if (vesselinfo == null || StagePoint == null)
                return;

            Bitmap image = new Bitmap(m_PreviewPlateSize.Width, m_PreviewPlateSize.Height);

            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Transparent);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                ClassFunctions.PlateDraw(g, vesselinfo, false, Global.VIEWMODE.PREVIEW, -1);
                PlateUserPointDraw(g, vesselinfo, StagePoint);
                ClassFunctions.PlateAreaDraw(vesselinfo, g);
            }
            ClassFunctions.ChangePictureBoxImage(picPlate, image, this);
        }

        /// <summary>
        /// Each well is filled once in GREEN3, tracked by WellIndex-1. Selected points are always
        /// drawn, even in a well already filled, and add an inner GREEN1 fill.
        /// </summary>
        private void PlateUserPointDraw(Graphics g, VESSELINFO dishinfo, List<PLATEPOINT> StagePoint)
        {

            if (m_ProjecteInfo == null || dishinfo == null || StagePoint == null)
                return;


            //Draw User Point Plate
            List<int> nPointExist= new List<int>();
            using (SolidBrush brush2 = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN3))
            {
                using (SolidBrush brush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN1))
                {
                    using (Pen pen = new Pen(Color.White, 1))
                    {
                        foreach (PLATEPOINT temp in StagePoint)
                        {
                            // Indexes well positions from zero, matching the dedupe list.
                            int i = temp.WellIndex - 1;

                            if (temp.bSelected || nPointExist.Contains(i) == false)
                            {
                                nPointExist.Add(i);

                                // Row drives the horizontal position and Column the vertical one.
                                // The vessel type is read from m_VesselInfo, not from dishinfo.
                                int nRow = temp.Row;
                                int nCol = temp.Column;


                                if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
                                {
                                    // Shifts later rows or columns past a gap in the drawn layout.
                                    // For a DISH35, row 9 is drawn at slot 17; a DISH60 adds 4
                                    // after row 12; GLASS and CCHIP add 4 after column 7.
                                    if (nRow > 8)
                                        nRow += 8;
                                }
                                else if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
                                {
                                    if (nRow > 12)
                                        nRow += 4;
                                }
                                else if (m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS || m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP)
                                {
                                    if (nCol > 7)
                                        nCol += 4;
                                }

                                ClassFunctions.PlateFillDrawByVessel(g, dishinfo, brush2, new RectangleF((float)((dishinfo.DrawPlateArea.X + dishinfo.DrawHorizonDistance * nRow)),
                                    (float)((dishinfo.DrawPlateArea.Y + dishinfo.DrawVerticalDistance * nCol)),
                                    (float)(dishinfo.DrawPlateRadiusX * 2), (float)(dishinfo.DrawPlateRadiusY * 2)));

                                if (temp.bSelected)
                                {
                                    // The inner fill is 4/5 of the well's size, inset by 1/10 on
                                    // each side. For a diameter of 20 that is an offset of 2 and a
                                    // size of 16.
                                    ClassFunctions.PlateFillDrawByVessel(g, dishinfo, brush, new RectangleF((float)((dishinfo.DrawPlateArea.X + (dishinfo.DrawHorizonDistance * nRow)) + (dishinfo.DrawPlateRadiusX * 2) / 5 * 1 / 2)
                                        , (float)((dishinfo.DrawPlateArea.Y + (dishinfo.DrawVerticalDistance * nCol)) + (dishinfo.DrawPlateRadiusY * 2) / 5 * 1 / 2)
                                        , (float)((dishinfo.DrawPlateRadiusX * 2) / 5 * 4),
                                        (float)((dishinfo.DrawPlateRadiusY * 2) / 5 * 4)));
                                }
                            }
                        }
                    }
                }
            }
        }

        //6 DRAW WELL
        public void WellViewDraw(VESSELINFO dishinfo, List<PLATEPOINT> StagePoint, bool bDrawPoint, bool bScanning)
        {
            if (m_ProjecteInfo == null || dishinfo == null || StagePoint == null)
                return;

            int nSelectWellIndex = ClassFunctions.GetSelectedWellIndex(dishinfo, StagePoint);

            Bitmap bitPreImagePlate = new Bitmap(m_PreviewWellSize.Width, m_PreviewWellSize.Height);
            using (Graphics g = Graphics.FromImage(bitPreImagePlate))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // The well image is square; both sides use DrawWellRadiusX.
                ClassFunctions.PlateImageDrawByVessel(g, dishinfo, new Rectangle((int)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace), (int)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace), (int)(dishinfo.DrawWellRadiusX * 2 - 2), (int)(dishinfo.DrawWellRadiusX * 2 - 2)));
                using (SolidBrush brush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN1))
                {
                    using (SolidBrush brush2 = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN3))
                    {
                        foreach (PLATEPOINT temp in StagePoint)
                        {
                            if (temp.WellIndex == nSelectWellIndex)
                            {
                                // Position is the absolute distance from the well origin in stage
                                // units, times the draw scale. The origin is LoadPoint plus the
                                // UpRadius-Radius difference plus the point's DistanceX/DistanceY.
                                float nStageX = (float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(temp.X - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX) + temp.DistanceX)) * dishinfo.DrawWellHorizonScale);
                                float nStageY = (float)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace + Math.Abs(temp.Y - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY) + temp.DistanceY)) * dishinfo.DrawWellVerticalScale);

                                if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35)
                                {
                                    // Takes out the same layout gap as the plate view: 8 well
                                    // spacings for DISH35 rows above 8, 4 for DISH60 rows above
                                    // 12, and 4 vertical spacings for GLASS/CCHIP columns above 7.
                                    if (temp.Row > 8)
                                        nStageX = (float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(temp.X - (dishinfo.DistanceX * 8) - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX) + temp.DistanceX)) * dishinfo.DrawWellHorizonScale);
                                }
                                else if (m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)
                                {
                                    if (temp.Row > 12)
                                        nStageX = (float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(temp.X - (dishinfo.DistanceX * 4) - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX) + temp.DistanceX)) * dishinfo.DrawWellHorizonScale);
                                }
                                else if (m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS || m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP)
                                {
                                    if (temp.Column > 7)
                                        nStageY = (float)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace + Math.Abs(temp.Y - (dishinfo.DistanceY * 4) - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY) + temp.DistanceY)) * dishinfo.DrawWellVerticalScale);
                                }

                                float nWidth = (float)(m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale);
                                float nHeight = (float)(m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale);

                                // A scan covers ScanX by ScanY fields with the overlap removed.
                                // For example, (2000-200)*3 at a scale of 0.01 gives a width of 54
                                // px.
                                if (m_ProjecteInfo.m_bScan)
                                {
                                    int nWidthExceptOverlap = m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Width - m_ProjecteInfo.m_nOverlap;
                                    int nHeightExceptOverlap = m_ProjecteInfo.m_MagnificationInfo.ViewResolution.Height - m_ProjecteInfo.m_nOverlap;
                                    nWidth = (float)(nWidthExceptOverlap * m_ProjecteInfo.m_nScanX * dishinfo.DrawWellHorizonScale);
                                    nHeight = (float)(nHeightExceptOverlap * m_ProjecteInfo.m_nScanY * dishinfo.DrawWellVerticalScale);
                                }
                                // The rectangle is centred on the point. Adding 0.5 before the int
                                // cast rounds its corner to the nearest pixel. Selected points use
                                // GREEN1, others GREEN3.
                                RectangleF arearect = new RectangleF((int)(nStageX - nWidth / 2 + 0.5), (int)(nStageY - nHeight / 2 + 0.5), nWidth, nHeight);
                                g.FillRectangle((temp.bSelected) ? brush : brush2, arearect);
                            }
                        }
                    }
                }
            }

            ClassFunctions.ChangePictureBoxImage(picWell, bitPreImagePlate, this);
        }

        public void ImageListSelectIndex(int nIndex)
        {
            // Invoke runs the selection on the form's thread and blocks the caller until it
            // finishes.
            Invoke(new ASyncImageListSelectIndex(ImageListSelectIndexFunc), new object[] { nIndex });
        }

        /// <summary>
        /// Takes a 1-based index. While m_bShowTimelapseImagesThread is set and not paused, the
        /// 0-based index is only stored in the force fields, and GetImageListSelectIndexFunc then
        /// reports it in place of the slider value.
        /// </summary>
        public void ImageListSelectIndexMove(int nIndex)
        {
            if (m_bShowTimelapseImagesThread == true && m_bShowTimelapseImagesThreadPause == false)
            {
                m_nForceImageSeltctIndex = nIndex - 1;
                m_bForceImageSeltctIndex = true;
                return;
            }
            ImageListSelectIndex(nIndex - 1);
        }

        /// <summary>
        /// Negative indexes are clamped to 0.
        /// </summary>
        void ImageListSelectIndexFunc(int nIndex)
        {
            if (nIndex < 0)
                nIndex = 0;

            int index = nIndex;
            if (index < 0)
                return;

            // For real AVI recordings the movie control gets the 1-based index and the video seeks
            // to index / m_nEncodingFPS.
            if (m_ProjecteInfo.m_bRealAVIRecord == true)
            {
                MoveMovieControl(index + 1);
                if (m_Video != null)
                    m_Video.CurrentPosition = index / m_ProjecteInfo.m_nEncodingFPS;

                // On the first selection the pause flag is cleared, PauseVideo is called and
                // m_bVideo is set.
                if (m_bFirstPlay == false)
                {
                    m_bFirstPlay = true;
                    m_bVideoPause = false;
                    PauseVideo();
                    m_bVideo = true;
                }
            }
            else
            {
                // For image sequences the index is stored and the frame is rendered again through
                // PreviewByMode.
                m_nImageSelectedIndex = index;
                PreviewByMode(false, false);
            }
        }



        int GetImageListSelectIndex()
        {
            // Reads the selection on the form's thread and unboxes the returned int.
            return (int)this.Invoke(new ASyncGetImageListSelectIndex(GetImageListSelectIndexFunc), new object[] { });
        }

        int GetImageListSelectIndexFunc()
        {
            // A forced index from ImageListSelectIndexMove takes priority over the slider
            // position.
            if (m_bForceImageSeltctIndex)
                return m_nForceImageSeltctIndex;
            return (int)SliderMovie.Value;
        }

        int GetImageListCount()
        {
            return (int)this.Invoke(new ASyncGetImageListCount(GetImageListCountFunc), new object[] { });

        }

        int GetImageListCountFunc()
        {
            // The frame count is read as the slider's maximum value.
            return (int)SliderMovie.MaxValue;
        }
    }
}

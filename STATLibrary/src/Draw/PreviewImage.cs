/*
 * Keeps a zoomable, pannable view of a 24-bit RGB pixel buffer in a PictureBox, with a small
 * navigation inset, an optional scale bar and an optional drag-to-measure line drawn over it.
 * PreviewInfo holds the visible window in source-image pixels plus a zoom level. ZoomIn, ZoomOut,
 * ZoomInit and the mouse handlers move that window, and MoveFixMainPic clamps it inside
 * m_PreImageSize. GetPreviewImage crops the buffer through Handler, stretches the crop to the
 * control size and draws the overlays; the ChangePictureBoxImage overloads put that result into
 * the control. The Bitmap overload with bCopy set is what fills m_PreviewImage, and
 * GetPreviewImage locks on that array, so it must have run before any render.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BitmapHandler;
using System.Drawing.Imaging;
using Draw;
using System.Drawing.Drawing2D;
using Information;

namespace Draw
{
    /// <summary>
    /// Holds the PictureBox passed to the constructor and hooks its SizeChanged, so the navigation
    /// inset follows the control's size.
    /// </summary>
    public class PreviewImage : IDisposable
    {
        /// <summary>
        /// Output surface: its size is the size of every rendered bitmap, and mouse points arrive
        /// in its coordinates.
        /// </summary>
        protected readonly PictureBox m_ViewControl;
        /// <summary>
        /// Pixel size of the full image in m_PreviewImage; it bounds the window in MoveFixMainPic
        /// and divides into the zoomed window size.
        /// </summary>
        public Size m_PreImageSize { get; set; }
        /// <summary>
        /// Current visible window in source pixels; GetPreviewImage renders from a clone so a
        /// concurrent change cannot alter a render midway.
        /// </summary>
        public PreviewInfo m_PreviewInfo = new PreviewInfo();
        /// <summary>
        /// Full source pixels at three bytes per pixel with rows of m_PreImageSize.Width*3 bytes;
        /// also the lock object for GetPreviewImage.
        /// </summary>
        public byte[] m_PreviewImage = null;
        /// <summary>
        /// Cached control size; a zero width or height makes Initialize and the stamp overload of
        /// ChangePictureBoxImage do nothing.
        /// </summary>
        public Size m_ViewSize;
        /// <summary>
        /// Navigation inset in control pixels, recomputed by Initialize; hit-tested by MouseDown
        /// and MouseMove and drawn by GetPreviewImage.
        /// </summary>
        public Rectangle m_NaviArea = new Rectangle();
        /// <summary>
        /// True only while a drag that began inside the inset at zoom above 1 is in progress.
        /// </summary>
        private bool m_bNaviDown = false;
        /// <summary>
        /// Divided by the control size to give view-resolution units per control pixel, which sizes
        /// the scale bar and converts measured distances.
        /// </summary>
        public Size m_ViewResolution = Size.Empty;
        /// <summary>
        /// Drag anchor. Its scale depends on the mode: negated inset offsets for inset drags,
        /// window-relative source pixels for panning, raw control pixels for measuring.
        /// </summary>
        public Point m_MouseOldPoint = Point.Empty;
        public Point m_MouseNewPoint = Point.Empty;
        /// <summary>
        /// Set by MouseDown and cleared by MouseUp; MouseMove does nothing while it is false.
        /// </summary>
        private bool m_bViewDown = false;
        /// <summary>
        /// Set while a ChangePictureBoxImage call runs; the Bitmap overload refuses to start while
        /// it is set.
        /// </summary>
        public bool m_bPreviewRefresh = false;
        public bool m_bScalebar = false;
        public MAGNIFICATION m_Magnification = MAGNIFICATION.X4;
        public Color m_ScaleColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Measuring mode: drags set the two measurement endpoints instead of panning.
        /// </summary>
        public bool m_bDisplaySize = false;

        public PreviewImage(PictureBox viewControl)
        {
            // The control size is cached before Initialize runs, because Initialize skips its work
            // when the cached size is zero.
            m_ViewControl = viewControl;
            m_ViewSize = m_ViewControl.Size;
            m_ViewControl.SizeChanged += new EventHandler(picView_SizeChanged);
            Initialize();
        }
        /// <summary>
        /// Preview Image ZoomImageBox dispose
        /// </summary>
        public void Dispose()
        {
            // Both images are disposed and then detached, so the control is never left painting a
            // disposed bitmap. The buffer is only dropped, which makes a later GetPreviewImage
            // fail on its lock.
            if (m_ViewControl.Image != null)
                m_ViewControl.Image.Dispose();
            m_ViewControl.Image = null;
            if (m_ViewControl.BackgroundImage != null)
                m_ViewControl.BackgroundImage.Dispose();
            m_ViewControl.BackgroundImage = null;

            m_PreviewImage = null;
        }

        /// <summary>
        /// MainPicBox size change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picView_SizeChanged(object sender, EventArgs e)
        {
            // The cached size is refreshed first so Initialize sees the new size and does not skip
            // its work.
            m_ViewSize = m_ViewControl.Size;
            Initialize();
        }

        /// <summary>
        /// Preview Image ZoomImageBox Initialize
        /// </summary>
        private void Initialize()
        {
            // Places the inset near the top-right corner at about 23% of each control dimension.
            // For example, a 1280x1024 control gives X=1280/1.315→973, Y=1024/70.5→14,
            // width=1280/4.3174→296 and height=1024/4.3174→237.
            if (m_ViewSize.Width == 0 || m_ViewSize.Height == 0)
                return;
            m_NaviArea = new Rectangle(
                new Point((int)(m_ViewControl.Width / 1.315f), (int)(m_ViewControl.Height / 70.5f)),
                new Size((int)(m_ViewControl.Width / 4.3174f), (int)(m_ViewControl.Height / 4.3174f)));
        }

        /// <summary>
        /// Wraps the buffer as a 24bpp bitmap with a stride of width*3, optionally rotates it, and
        /// returns null if any step throws. GDI+ needs a stride that is a multiple of four, so a
        /// width that is not a multiple of four ends in the catch.
        /// </summary>
        private unsafe Bitmap GetBitmap(byte[] buffer, Size size, System.Drawing.RotateFlipType rotateFlipType)
        {
            Bitmap bmp = null;
            try
            {
                fixed (byte* pts = buffer)
                {
                    bmp = new Bitmap(size.Width, size.Height, size.Width * 3, PixelFormat.Format24bppRgb, new IntPtr(pts));
                }
                buffer = null;
                if (rotateFlipType != RotateFlipType.RotateNoneFlipNone)
                    bmp.RotateFlip(rotateFlipType);
            }
            catch
            {
                bmp = null;
            }
            return bmp;
        }
        /// <summary>
        /// Doubles the zoom and centres the new, smaller window on referncePoint. referncePoint is
        /// offset by the control's Location, so it is taken in parent coordinates.
        /// </summary>
        public void ZoomIn(Point referncePoint)///Global
        {
            // Zoom stops at 16; starting from 1, doubling passes through 2, 4 and 8.
            int MAX_LEVEL = 16;
            if (m_PreviewInfo.ZoomLevel == MAX_LEVEL)
                return;

            // The level is doubled first, but nX and nY below still divide by the old Width and
            // Height. That maps the point through the window currently shown, so Width and Height
            // must not be recomputed before those two lines.
            m_PreviewInfo.ZoomLevel *= 2;

            //mouse point를 기준으로 2배가 되게 한다
            double nX = m_PreviewInfo.X + (referncePoint.X - m_ViewControl.Location.X) / ((double)m_ViewControl.Size.Width / (double)m_PreviewInfo.Width); //new image point x
            double nY = m_PreviewInfo.Y + (referncePoint.Y - m_ViewControl.Location.Y) / ((double)m_ViewControl.Size.Height / (double)m_PreviewInfo.Height);//new image point y

            // Example: a 1280x1024 image in a 640x512 control at (0,0), zoom 1, clicked at
            // (320,256). nX=320/0.5=640 and nY=512; at zoom 2 the window becomes 640x512, so
            // X=640-320=320 and Y=256.
            m_PreviewInfo.Width = (short)((double)m_PreImageSize.Width / m_PreviewInfo.ZoomLevel);//new zoom width
            m_PreviewInfo.Height = (short)((double)m_PreImageSize.Height / m_PreviewInfo.ZoomLevel);//new zoom height

            // Width and Height are trimmed down to multiples of four, so a cropped row of Width*3
            // bytes is also a multiple of four. Example: a width of 125 becomes 124.
            if (m_PreviewInfo.Width % 4 != 0)
                m_PreviewInfo.Width = m_PreviewInfo.Width - (m_PreviewInfo.Width % 4);
            if (m_PreviewInfo.Height % 4 != 0)
                m_PreviewInfo.Height = m_PreviewInfo.Height - (m_PreviewInfo.Height % 4);

            // The window is centred on the mapped point, then MoveFixMainPic pulls it back inside
            // the image if it spills over an edge.
            m_PreviewInfo.X = (int)nX - m_PreviewInfo.Width / 2;
            m_PreviewInfo.Y = (int)nY - m_PreviewInfo.Height / 2;

            MoveFixMainPic(m_PreviewInfo, m_PreImageSize);
        }
        /// <summary>
        /// zoom의 level을 1/2로 감소시킨다. 
        /// </summary>
        public void ZoomOut()//Global
        {
            // Nothing happens at level 1, so the window never grows past the full image.
            if (m_PreviewInfo.ZoomLevel == 1)
                return;
            m_PreviewInfo.ZoomLevel /= 2;

            // Moving left and up by half the old size keeps the centre fixed when the size
            // doubles. Example: window 320,256,640,512 at zoom 2 becomes 0,0,1280,1024 at zoom 1.
            m_PreviewInfo.X = m_PreviewInfo.X - m_PreviewInfo.Width / 2;
            m_PreviewInfo.Y = m_PreviewInfo.Y - m_PreviewInfo.Height / 2;

            m_PreviewInfo.Width = (short)((double)m_PreImageSize.Width / m_PreviewInfo.ZoomLevel);//new zoom width
            m_PreviewInfo.Height = (short)((double)m_PreImageSize.Height / m_PreviewInfo.ZoomLevel);//new zoom height

            if (m_PreviewInfo.Width % 4 != 0)
                m_PreviewInfo.Width = m_PreviewInfo.Width - (m_PreviewInfo.Width % 4);
            if (m_PreviewInfo.Height % 4 != 0)
                m_PreviewInfo.Height = m_PreviewInfo.Height - (m_PreviewInfo.Height % 4);

            MoveFixMainPic(m_PreviewInfo, m_PreImageSize);
        }

        public void ZoomInit()//Global
        {
            // Returns to level 1 from any level. With the window as large as the image, the clamp
            // leaves X at m_PreImageSize.Width minus the trimmed width, which is 0 to 3.
            m_PreviewInfo.ZoomLevel = 1;

            m_PreviewInfo.X = m_PreviewInfo.X - m_PreviewInfo.Width / 2;
            m_PreviewInfo.Y = m_PreviewInfo.Y - m_PreviewInfo.Height / 2;

            m_PreviewInfo.Width = (short)((double)m_PreImageSize.Width / m_PreviewInfo.ZoomLevel);//new zoom width
            m_PreviewInfo.Height = (short)((double)m_PreImageSize.Height / m_PreviewInfo.ZoomLevel);//new zoom height

            if (m_PreviewInfo.Width % 4 != 0)
                m_PreviewInfo.Width = m_PreviewInfo.Width - (m_PreviewInfo.Width % 4);
            if (m_PreviewInfo.Height % 4 != 0)
                m_PreviewInfo.Height = m_PreviewInfo.Height - (m_PreviewInfo.Height % 4);

            // Example: for a 1002-pixel-wide image the width trims to 1000, so X ends at 2.
            MoveFixMainPic(m_PreviewInfo, m_PreImageSize);
        }

        /// <summary>
        /// Preview Image Mouse Down 관련 function
        /// </summary>
        /// <param name="mouseDown"></param>
        public void MoveViewAreaAtZoomImage(ref Point mouseDown)//Global
        {
            // Maps the pointer's offset from the inset origin to source pixels with the sign
            // flipped. With a 296-pixel inset over a 1280-pixel image, the scale is 0.23125, so a
            // point 20 pixels right of the inset gives -20/0.23125→-86.
            double X = 0;
            double Y = 0;

            X = ((double)m_NaviArea.X - mouseDown.X) / ((double)m_NaviArea.Width / (double)m_PreImageSize.Width);//pre
            Y = ((double)m_NaviArea.Y - mouseDown.Y) / ((double)m_NaviArea.Height / (double)m_PreImageSize.Height);//pre

            // Only the change from m_MouseOldPoint moves the window, so MouseDown must have set
            // that anchor in the same scale.
            MoveMainPicToGab(m_PreviewInfo, m_PreImageSize, ref m_MouseOldPoint, ref m_MouseNewPoint, X, Y);
        }
        /// <summary>
        /// Preview Image Information Setting
        /// </summary>
        /// <param name="ZoomLevel"></param>
        public void SetSnapInfo(int ZoomLevel)
        {
            // Resets the window to the top-left corner, sized to the full image divided by the
            // level. Example: level 2 on 1280x1024 gives 0,0,640,512.
            if (m_PreviewInfo == null)
                m_PreviewInfo = new PreviewInfo();
            m_PreviewInfo.ZoomLevel = ZoomLevel;
            m_PreviewInfo.Y = m_PreviewInfo.X = 0;
            m_PreviewInfo.Width = (short)((double)m_PreImageSize.Width / m_PreviewInfo.ZoomLevel);
            m_PreviewInfo.Height = (short)((double)m_PreImageSize.Height / m_PreviewInfo.ZoomLevel);
        }

        public void MoveMainPicToGab(PreviewInfo PreviewInfo, Size ControlSize, ref Point oldPoint, ref Point newPoint, double X, double Y)
        {
            // Truncates the new position, then shifts the window by old minus new. Storing new as
            // old makes each call apply only the movement since the previous call.
            newPoint.X = (int)X;
            newPoint.Y = (int)Y;

            PreviewInfo.X += (short)(oldPoint.X - newPoint.X);
            PreviewInfo.Y += (short)(oldPoint.Y - newPoint.Y);

            oldPoint = newPoint;
            MoveFixMainPic(PreviewInfo, ControlSize);
        }
        /// <summary>
        /// 프리뷰창에서 마우스 Move event에 대한 Fuction
        /// </summary>
        /// <param name="PreviewInfo"></param>
        /// <param name="ControlSize"></param>
        /// <param name="mouseDown"></param>
        public void MouseMove(PreviewInfo PreviewInfo, Size ControlSize, Point mouseDown)
        {
            // ControlSize acts as the source-image size here: it scales inset offsets to image
            // pixels and bounds the clamp, in the same way that MouseDown uses m_PreImageSize.
            bool bZoom = !(PreviewInfo.ZoomLevel == 1);
            if (!m_bViewDown)
                return;
            // An inset drag pans only while the pointer stays inside the inset. Outside it
            // m_bNaviDown is still set, so neither branch runs and the view does not move.
            if (m_bNaviDown && m_NaviArea.Contains(mouseDown) && bZoom)
            {
                double X = 0;
                double Y = 0;
                X = ((double)m_NaviArea.X - mouseDown.X) / ((double)m_NaviArea.Width / (double)ControlSize.Width);//pre
                Y = ((double)m_NaviArea.Y - mouseDown.Y) / ((double)m_NaviArea.Height / (double)ControlSize.Height);//pre
                MoveMainPicToGab(PreviewInfo, ControlSize, ref m_MouseOldPoint, ref m_MouseNewPoint, X, Y);
            }
            else if (!m_bNaviDown)
            {
                if (bZoom)
                {
                    // Maps the pointer to source pixels relative to the window, so the content
                    // follows the pointer. Example: a 640-wide control over a 320-wide window
                    // gives a factor of 2; dragging from 100 to 140 moves the point from 50 to 70,
                    // and X drops by 20.
                    double X = mouseDown.X / ((double)m_ViewControl.Size.Width / (double)PreviewInfo.Width);
                    double Y = mouseDown.Y / ((double)m_ViewControl.Size.Height / (double)PreviewInfo.Height);

                    if (m_bDisplaySize)
                    {
                        // In measuring mode only the end point follows the pointer; MouseDown
                        // fixed the start point.
                        m_MouseNewPoint = mouseDown;
                    }
                    else
                    {
                        MoveMainPicToGab(PreviewInfo, ControlSize, ref m_MouseOldPoint, ref m_MouseNewPoint, X, Y);
                    }
                }
                else
                {
                    if (m_bDisplaySize)
                        m_MouseNewPoint = mouseDown;
                    else
                    {
                        // At zoom 1 without measuring, both points track the pointer, so nothing
                        // is panned or measured.
                        m_MouseOldPoint = mouseDown;
                        m_MouseNewPoint = mouseDown;
                    }
                }
            }
        }

        public void GetPreviewImage(out Bitmap bitmap2, bool bNavi = true)
        {
            // m_PreviewImage must not be null here, because lock throws on a null reference.
            // Renders that share this array run one at a time.
            lock (m_PreviewImage)
            {
                var P = m_PreviewInfo.Clone() as PreviewInfo;

                Size PreImage = Size.Empty;
                Bitmap preImage = null;

                if (P.ZoomLevel != 1)
                {
                    byte[] buffer = new byte[m_PreviewImage.Length];
                    int width = P.Width;
                    int height = P.Height;
                    // Crops the window out of the full buffer using a row stride of
                    // m_PreImageSize.Width*3. width and height come back by ref, and the returned
                    // values size the bitmap.
                    Handler.GetSubBitmap(m_PreviewImage, P.X, P.Y, m_PreImageSize.Width * 3, ref width, ref height, out buffer);
                    PreImage = new Size(width, height);
                    Handler.BytesToBitmapFor24bppRgb(buffer, PreImage, out preImage, false);
                    buffer = null;
                }
                else
                {
                    // At zoom 1 the whole buffer is converted without cropping.
                    PreImage = m_PreImageSize;
                    Handler.BytesToBitmapFor24bppRgb(m_PreviewImage, PreImage, out preImage, false);
                }

                // The whole crop is stretched onto the whole control, so the aspect ratio follows
                // the control rather than the image.
                Rectangle Source = new Rectangle(0, 0, PreImage.Width, PreImage.Height);

                Rectangle Dest = new Rectangle(0, 0, m_ViewControl.Width, m_ViewControl.Height);

                bitmap2 = new Bitmap(m_ViewControl.Width, m_ViewControl.Height, PixelFormat.Format24bppRgb);

                using (Graphics g = Graphics.FromImage(bitmap2))
                {
                    if (P.ZoomLevel != 1)
                    {
                        // Smoothing is enabled only when zoomed, where the crop is enlarged.
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    }
                    g.DrawImage(preImage, Dest, Source, GraphicsUnit.Pixel);
                    //////////////////////////
                    if (bNavi && P.ZoomLevel != 1)
                    {
                        // A translucent green fill marks the inset. A darker rectangle inside it
                        // shows the window scaled by inset size over image size. Example: a
                        // 296-wide inset over 1280 with window X 320 and width 640 gives a left
                        // offset of 74 and a width of 148. The width and height are
                        // integer-divided before the float cast.
                        using (SolidBrush NaviBrush = new SolidBrush(Color.FromArgb(50, Color.FromArgb(55, 181, 74))))
                        {
                            g.FillRectangle(NaviBrush, m_NaviArea.X, m_NaviArea.Y, m_NaviArea.Width, m_NaviArea.Height);
                        }
                        using (SolidBrush NaviBrush2 = new SolidBrush(Color.FromArgb(150, Color.Black)))
                        {
                            g.FillRectangle(NaviBrush2, m_NaviArea.X + (m_NaviArea.Width * P.X) / (float)m_PreImageSize.Width,
                                m_NaviArea.Y + (m_NaviArea.Height * P.Y) / (float)m_PreImageSize.Height,
                                (float)(P.Width * m_NaviArea.Width / m_PreImageSize.Width), (float)(P.Height * m_NaviArea.Height / m_PreImageSize.Height));
                        }
                    }

                    // View-resolution units per control pixel, used for the scale bar length and
                    // the measured distance.
                    double widthRes = (double)m_ViewResolution.Width / m_ViewControl.Width;
                    double heightRes = (double)m_ViewResolution.Height / m_ViewControl.Height;


                    if (m_bScalebar)
                    {
                        // Bar length in units by magnification; any other magnification keeps 500.
                        int max = 500;
                        if (m_Magnification == MAGNIFICATION.X4) max = 500;
                        else if (m_Magnification == MAGNIFICATION.X10) max = 250;
                        else if (m_Magnification == MAGNIFICATION.X20) max = 125;


                        // Squaring and then taking the root gives back 2*max. Dividing by widthRes
                        // turns that into control pixels. Example: X4 gives 1000; with widthRes 2
                        // the bar is 500 pixels long.
                        double dis = Math.Pow((max / 0.5f), 2);
                        dis = Math.Pow(dis, 0.5);
                        dis = dis / widthRes;

                        // The bar starts 25 pixels from the left and 35 pixels above the bottom of
                        // the control.
                        Point p1 = new Point(25, m_ViewControl.Height - 35);
                        Point p2 = new Point(p1.X + (int)dis, p1.Y);

                        using (SolidBrush NaviBrush2 = new SolidBrush(Color.FromArgb(120, Color.FromArgb(49, 49, 49))))
                        {
                            // The dark backdrop extends 10 pixels past each end of the bar and 40
                            // pixels above it.
                            g.FillRectangle(NaviBrush2, p1.X - 10, p1.Y - 40, (float)dis + 20, 60);
                        }

                        using (GraphicsPath arrow = new GraphicsPath())
                        {
                            // The cap path is a short segment across the line direction, which
                            // puts a tick at each end of the bar.
                            arrow.AddLine(new Point(-4, 0), new Point(4, 0));
                            using (CustomLineCap lineCap = new CustomLineCap(null, arrow))
                            {
                                lineCap.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                var c = Color.FromArgb(200, m_ScaleColor);
                                using (Pen p = new Pen(c, 2.5f))
                                {
                                    p.CustomStartCap = lineCap;
                                    p.CustomEndCap = lineCap;
                                    g.DrawLine(p, p1, p2);
                                }
                                //숫자 및 문자 글꼴 크기 설정
                                using (Font font = new Font("Segoe UI", 12))
                                {
                                    using (SolidBrush brush = new SolidBrush(c))
                                    {
                                        string str = "0";
                                        SizeF size = g.MeasureString(str, font);
                                        g.DrawString(str, font, brush, new PointF(p1.X - size.Width / 2, p1.Y - size.Height - 17));

                                        str = "㎛";
                                        size = g.MeasureString(str, font);
                                        g.DrawString(str, 
                                            font, 
                                            brush, 
                                            new PointF(p1.X + (p2.X - p1.X) / 2 - size.Width / 2, 
                                            p2.Y - size.Height - 13));

                                        // ZoomLevel is a double, so the label is rounded rather
                                        // than truncated. Example: 500/4 gives "125", and
                                        // 125/16=7.8125 gives "008".
                                        str = (max / P.ZoomLevel).ToString("000");
                                        size = g.MeasureString(str, font);
                                        g.DrawString(str, font, brush, new PointF(p2.X - size.Width + 7, p2.Y - size.Height - 17));
                                    }
                                }

                                using (Pen pen = new Pen(c, 2.5f))
                                {
                                    // Adds a 20-pixel tick centred on the middle of the bar.
                                    p1 = new Point((p1.X + p2.X) / 2, p1.Y - 10);
                                    p2 = new Point(p1.X, p1.Y + 20);
                                    g.DrawLine(pen, p1, p2);
                                }
                            }
                        }
                    }

                    /////////////////
                    if (m_bDisplaySize)//label 표시
                    {
                        // In measuring mode the points are control pixels. Example: a drag of
                        // 30,40 with both resolutions at 2 gives 60,80, then 100, then 50 after
                        // the 0.5 factor, then 25 at zoom 2, shown as "25.00 ㎛".
                        double width = Math.Pow(Math.Abs((m_MouseNewPoint.X - m_MouseOldPoint.X) * widthRes), 2);
                        double height = Math.Pow(Math.Abs((m_MouseNewPoint.Y - m_MouseOldPoint.Y) * heightRes), 2);
                        double distance = width + height;
                        // A zero-length drag draws neither a line nor a label.
                        if (distance > 0)
                        {
                            distance = Math.Pow(distance, 0.5) * 0.5;
                            string size = (distance / P.ZoomLevel).ToString("####.00 ") + "㎛";
                            // The label is placed at the midpoint of the measured segment.
                            Point pt = new Point(Math.Min(m_MouseNewPoint.X, m_MouseOldPoint.X) + Math.Abs(m_MouseNewPoint.X - m_MouseOldPoint.X) / 2,
                                Math.Min(m_MouseNewPoint.Y, m_MouseOldPoint.Y) + Math.Abs(m_MouseNewPoint.Y - m_MouseOldPoint.Y) / 2);

                            g.SmoothingMode = SmoothingMode.HighQuality;

                            using (GraphicsPath arrow = new GraphicsPath())
                            using (GraphicsPath hat = new GraphicsPath())
                            {
                                hat.AddLine(0, 0, -10, -10);
                                hat.AddLine(0, 0, 10, -10);
                                arrow.AddLine(new Point(-10, 0), new Point(10, 0));
                                using (CustomLineCap lineCap = new CustomLineCap(null, arrow))//arrow
                                {
                                    using (CustomLineCap lineCap2 = new CustomLineCap(null, hat))//hat
                                    {
                                        lineCap.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                        lineCap2.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                        using (Pen p = new Pen(System.Drawing.Color.Red, 2.5f))
                                        {
                                            p.CustomStartCap = lineCap;
                                            m_bDisplaySize = true;
                                            p.CustomEndCap = lineCap;
                                            g.DrawLine(p, m_MouseNewPoint, m_MouseOldPoint);
                                        }
                                    }
                                }
                            }
                            g.DrawString(size, new Font("Segoe UI", 14), Brushes.Red, pt);
                        }
                    }
                }
                // Only the intermediate crop is disposed here. bitmap2 belongs to the caller,
                // which must dispose it.
                preImage.Dispose();
                preImage = null;
            }
        }

        /// <summary>
        /// Preview Image Mouse Down event에 대한 function
        /// Global
        /// </summary>
        /// <param name="mouseDown"></param>
        public void MouseDown(Point mouseDown)
        {
            // A press inside the inset while zoomed starts an inset drag; any other press starts
            // panning or measuring.
            m_bViewDown = true;
            bool bZoom = !(m_PreviewInfo.ZoomLevel == 1);
            if (m_NaviArea.Contains(mouseDown) && bZoom)
            {
                m_bNaviDown = true;
                // The anchor uses the same negated, image-scaled inset offset as MouseMove, so the
                // first move produces a delta relative to this press.
                double X = ((double)m_NaviArea.X - mouseDown.X) / ((double)m_NaviArea.Width / (double)m_PreImageSize.Width);
                double Y = ((double)m_NaviArea.Y - mouseDown.Y) / ((double)m_NaviArea.Height / (double)m_PreImageSize.Height);

                m_MouseOldPoint = new Point((int)X, (int)Y);
            }
            else
            {
                if (bZoom)
                {
                    if (m_bDisplaySize)
                    {
                        // Measuring starts with both endpoints at the raw control point, so the
                        // line grows from here.
                        m_MouseOldPoint = new Point((int)mouseDown.X, (int)mouseDown.Y);
                        m_MouseNewPoint = new Point((int)mouseDown.X, (int)mouseDown.Y);
                    }
                    else
                    {
                        // The pan anchor is in window-relative source pixels, matching the mapping
                        // in MouseMove.
                        double X = mouseDown.X / ((double)m_ViewControl.Width / (double)m_PreviewInfo.Width);
                        double Y = mouseDown.Y / ((double)m_ViewControl.Height / (double)m_PreviewInfo.Height);
                        m_MouseOldPoint = new Point((int)X, (int)Y);
                        m_MouseNewPoint = new Point((int)X, (int)Y);
                    }
                }
                else
                {
                    // At zoom 1 raw control points are stored, so measuring also works unzoomed.
                    m_MouseOldPoint = new Point((int)mouseDown.X, (int)mouseDown.Y);
                    m_MouseNewPoint = new Point((int)mouseDown.X, (int)mouseDown.Y);
                }
            }
        }

        public void MouseUp(Point MousePos)
        {
            // The mouse points are kept, so a finished measurement is still drawn on later renders
            // while m_bDisplaySize stays set.
            m_bViewDown = false;
            m_bNaviDown = false;
        }

        public bool ChangePictureBoxImage(bool bRefresh)
        {
            // Renders the current window with the inset and shows a copy of it; it returns true
            // whenever it completes.
            m_bPreviewRefresh = true;
            Bitmap bitmap = null;
            GetPreviewImage(out bitmap, true);

            if (bitmap != null)
            {
                if (m_ViewControl.Image != null)
                {
                    Bitmap image = m_ViewControl.Image as Bitmap;

                    // The new copy is assigned before the old image is disposed, so the control
                    // never holds a disposed bitmap.
                    m_ViewControl.Image = new Bitmap(bitmap);
                    bitmap.Dispose();
                    bitmap = null;

                    if (image != null)
                        image.Dispose();
                    image = null;
                }
                else
                {
                    m_ViewControl.Image = new Bitmap(bitmap);
                    bitmap.Dispose();
                    bitmap = null;
                }
            }
            if (bRefresh)
                RefreshPictureBoxImage();
            m_bPreviewRefresh = false;
            return true;
        }

        /// <summary>
        /// 촬영 중일 때 Stamp를 추가하기 위한 Function
        /// </summary>
        /// <param name="bRefresh"></param>
        /// <param name="bScale"></param>
        /// <param name="bTimeStamp"></param>
        /// <param name="projectInfo"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public bool ChangePictureBoxImage(bool bRefresh, bool bScale, bool bTimeStamp, Project.ProjectInfo projectInfo, int nIndex)
        {
            // Returns false without rendering while the control has no area.
            if (m_ViewSize.Width == 0 || m_ViewSize.Height == 0)
                return false;

            m_bPreviewRefresh = true;
            Bitmap bitmap = null;

            GetPreviewImage(out bitmap, true);



            // Stamps are drawn onto the rendered bitmap before it is copied into the control,
            // using m_ViewSize as the drawing size and the project's resolution rather than
            // m_ViewResolution.
            if (bScale || bTimeStamp)
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    DrawScaleAndTimeStamp(g, bScale, bTimeStamp, projectInfo, (int)m_PreviewInfo.ZoomLevel, m_ViewSize, nIndex);
                }
            }

            // The old image is disposed and detached before the new copy is assigned.
            if (m_ViewControl.Image != null)
                m_ViewControl.Image.Dispose();
            m_ViewControl.Image = null;
            m_ViewControl.Image = new Bitmap(bitmap);
            bitmap.Dispose();
            bitmap = null;

            if (bRefresh)
                RefreshPictureBoxImage();

            m_bPreviewRefresh = false;
            return true;

        }

        /// <summary>
        /// Image를 BufferBuffer 와 Bitmap 으로 변환하여 Picture Box에 뿌림
        /// </summary>
        /// <param name="Image"></param>
        /// <param name="parent"></param>
        /// <param name="bCopy"></param>
        /// <param name="bRefresh"></param>
        /// <returns></returns>
        public bool ChangePictureBoxImage(
            Bitmap Image, Control parent,
            bool bCopy, bool bRefresh
        )
        {
            // Returns false for a null image or while another ChangePictureBoxImage call has set
            // m_bPreviewRefresh.
            if (Image == null)
                return false;

            if (m_bPreviewRefresh)
                return false;
            m_bPreviewRefresh = true;
            // Exceptions from copying or detaching are swallowed and the method continues.
            try
            {
                // bCopy replaces m_PreviewImage and m_PreImageSize with the new pixels. Without
                // it, later zoomed renders still use the previous buffer.
                if (bCopy)
                    m_PreImageSize = Handler.GetBitmapBuffer(Image, out m_PreviewImage);
                if (m_ViewControl.Image != null)
                    m_ViewControl.Image.Dispose();
                m_ViewControl.Image = null;
            }
            catch
            {
            }
            try
            {
                m_ViewControl.Image = null;
                // Shows the full image resized to the cached control size straight away. With
                // bRefresh, the rendered preview then replaces it.
                m_ViewControl.Image = new Bitmap((Image)Image, m_ViewSize);
            }
            catch
            {
            }
            // The nested call sets and clears m_bPreviewRefresh itself; the flag is cleared again
            // below.
            if (bRefresh)
                ChangePictureBoxImage(bRefresh);
            m_bPreviewRefresh = false;
            return true;
        }

        /// <summary>
        ///  Preview Image Refresh Function
        /// </summary>
        public void RefreshPictureBoxImage()
        {
            // Off the UI thread, the call is marshalled with Invoke, which waits for it; on the UI
            // thread, Update paints pending invalid areas at once.
            if (m_ViewControl.InvokeRequired)
                m_ViewControl.Invoke(new MethodInvoker(() =>
                {
                    RefreshPictureBoxImage();
                }));
            else
            {
                m_ViewControl.Update();
            }
        }

        /// <summary>
        /// Preview Image setting에 대한 변수들이 이미지가 벗어나지 않도록 영역 안에 이미지가 존재할 수 있게 해줌
        /// </summary>
        /// <param name="PreviewInfo"></param>
        /// <param name="ControlSize"></param>
        private void MoveFixMainPic(PreviewInfo PreviewInfo, Size ControlSize)//Global
        {
            // The low edges are clamped first and then the high edges. Example: a 1280-wide image
            // with window width 640 and X 900 ends at X 640. A window wider than the image ends
            // with a negative X.
            if (PreviewInfo.X < 0)
                PreviewInfo.X = 0;
            if (PreviewInfo.Y < 0)
                PreviewInfo.Y = 0;
            if (PreviewInfo.X + PreviewInfo.Width >= ControlSize.Width)
                PreviewInfo.X = (short)(ControlSize.Width - PreviewInfo.Width);
            if (PreviewInfo.Y + PreviewInfo.Height >= ControlSize.Height)
                PreviewInfo.Y = (short)(ControlSize.Height - PreviewInfo.Height);
        }

        /// <summary>
        /// Time Stamp와 Scale Bar를 추가하기 위한 Function
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bScale"></param>
        /// <param name="bTime"></param>
        /// <param name="projectInfo"></param>
        /// <param name="nZoomLevel"></param>
        /// <param name="ViewerSize"></param>
        /// <param name="ncycle"></param>
        public static void DrawScaleAndTimeStamp(Graphics g, bool bScale, bool bTime, Project.ProjectInfo projectInfo, int nZoomLevel, Size ViewerSize, int ncycle) 
        {
            // Every position, margin, pen width and font size here is a fraction of ViewerSize, so
            // the stamp scales with the output. Example: a 1280-wide viewer gives a font of about
            // 11.9 points.
            double widthRes = (double)projectInfo.m_MagnificationInfo.ViewResolution.Width / ViewerSize.Width;
            double heightRes = (double)projectInfo.m_MagnificationInfo.ViewResolution.Height / ViewerSize.Height;

            var c = Color.FromArgb(255, 255, 255);
            using (Font font = new Font("Segoe UI", ViewerSize.Width * 0.0093f))
            {
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                if (bScale)////////////Scale Bar
                {
                    // Any other magnification keeps 250 here, while GetPreviewImage keeps 500.
                    int max = 250;
                    if (projectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X4) max = 500;
                    else if (projectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X10) max = 250;
                    else if (projectInfo.m_MagnificationInfo.Magnification == MAGNIFICATION.X20) max = 125;


                    // 2*max units become pixels through widthRes; in scan mode they are also
                    // divided by m_nScanX. Example: X10 gives 500 units, 250 pixels at widthRes 2,
                    // and about 83.3 pixels with m_nScanX 3.
                    double dis = Math.Pow((max / 0.5f), 2);
                    dis = Math.Pow(dis, 0.5);
                    dis = dis / widthRes;
                    if (projectInfo.m_bScan)
                        dis /= projectInfo.m_nScanX;
                    PointF p1 = new PointF((float)(ViewerSize.Width * 0.0232), (float)(ViewerSize.Height * 0.9656));
                    PointF p2 = new PointF(p1.X + (float)dis, p1.Y);

                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(200, 49, 49, 49)))
                    {
                        g.FillRectangle(brush, p1.X - (float)(ViewerSize.Width * 0.0129), p1.Y - (float)(ViewerSize.Height * 0.0377), p2.X - p1.X + (float)(ViewerSize.Width * 0.0258), (float)(ViewerSize.Height * 0.0618));
                    }
                    using (SolidBrush brush = new SolidBrush(c))
                    {
                        string str = "0";
                        SizeF size = g.MeasureString(str, font);
                        g.DrawString(str, font, brush, new PointF(p1.X - (float)(size.Width / 2d), p1.Y - size.Height - (float)(ViewerSize.Height * 0.0089)));

                        str = "μm";
                        size = g.MeasureString(str, font);
                        g.DrawString(str, font, brush, new PointF(p1.X + (p2.X - p1.X) / 2f - size.Width / 2f, p2.Y - size.Height - (float)(ViewerSize.Height * 0.0089)));

                        // Both operands are ints, so the label truncates. Example: 125/16 gives
                        // "007".
                        str = (max / nZoomLevel).ToString("000");
                        size = g.MeasureString(str, font);
                        g.DrawString(str, font, brush, new PointF(p2.X - size.Width + (float)(ViewerSize.Width * 0.0036), p2.Y - size.Height - (float)(ViewerSize.Height * 0.0089)));
                    }

                    // Draws the bar, then ticks at the start, end and middle, each reaching 0.89%
                    // of the height above and below the bar.
                    using (Pen pen = new Pen(c, (float)(ViewerSize.Width * 0.0015)))
                    {
                        g.DrawLine(pen, p1, p2);
                        var p0 = new PointF(p1.X, p1.Y - (float)(ViewerSize.Height * 0.0089));
                        var p00 = new PointF();
                        p00.X = p1.X;
                        p00.Y = p1.Y + (float)(ViewerSize.Height * 0.0089);
                        g.DrawLine(pen, p0, p00);
                        p0.X = p2.X;
                        p00.X = p2.X;
                        g.DrawLine(pen, p0, p00);
                        p0.X = (p1.X + p2.X) / 2;
                        p00.X = (p1.X + p2.X) / 2;
                        g.DrawLine(pen, p0, p00);
                    }
                }

                if (bTime)//////////////Time Stamp
                {
                    // The cycle number is shown 1-based with five digits next to the total number
                    // of cycles, followed by elapsed and total time. Example: ncycle 0 of 120
                    // starts "00001|00120 / ".
                    var time = string.Format("{0:00000}|{1:00000} / {2}|{3}", ncycle + 1, projectInfo.m_Cycle, SoftwareInfo.TimeToString((ncycle + 1) * projectInfo.m_Interval), SoftwareInfo.TimeToString(projectInfo.m_Cycle * projectInfo.m_Interval));

                    var extent = g.MeasureString(time, font);
                    // The stamp is anchored to the bottom-right corner with a margin of 0.86% of
                    // each dimension.
                    PointF pos = new PointF(ViewerSize.Width - (float)(extent.Width + (float)(ViewerSize.Width * 0.0086f)), ViewerSize.Height - (float)extent.Height - (float)(ViewerSize.Height * 0.0086f));

                    // The backdrop is widened by the padding on both sides, and the text is
                    // shifted right by one padding.
                    extent.Width += (float)((float)(ViewerSize.Width * 0.0025f) * 2f);
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(200, 49, 49, 49)))
                    {
                        g.FillRectangle(brush, new RectangleF(pos, extent));
                    }
                    pos.X += ((float)ViewerSize.Width * 0.0025f);
                    using (SolidBrush brush = new SolidBrush(c))
                    {
                        g.DrawString(time, font, brush, pos);
                    }
                }
            }
        }
    }

    /// <summary>
    /// preview image setting에 관한 정보를 가지고 있는 class
    /// </summary>
    [Serializable]
    public class PreviewInfo : ICloneable
    {
        /// <summary>
        /// Backing store for X, Y, Width and Height; because Rectangle is a struct field, each
        /// setter changes this one value in place.
        /// </summary>
        private Rectangle m_VirtualArea;
        private double m_Level = 0;
        public PreviewInfo()
        {
            m_VirtualArea = new Rectangle();
            this.ZoomLevel = 1;
            this.X = 0;
            this.Y = 0;
            this.Width = 1280;
            this.Height = 1024;
        }
        /// <summary>
        /// 객체 복사 방식 중 Deep copy 하는 Function
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Both copied fields are value types, so the copy shares nothing with the original;
            // GetPreviewImage relies on this for its snapshot.
            PreviewInfo source = new PreviewInfo();
            source.Area = this.Area;
            source.ZoomLevel = this.ZoomLevel;
            return source;
        }
        /// <summary>
        /// Zoom Level Get/Set Property
        /// </summary>
        public double ZoomLevel
        {
            get { return m_Level; }
            set { m_Level = value; }
        }
        /// <summary>
        /// Image rectangle Set
        /// </summary>
        public Rectangle Area
        {
            get { return m_VirtualArea; }
            set { m_VirtualArea = value; }
        }
        /// <summary>
        /// Image rectangle x Get/Set Proeprty
        /// </summary>
        public int X
        {
            get { return m_VirtualArea.X; }
            set { m_VirtualArea.X = value; }
        }
        /// <summary>
        /// Image rectangle y Get/Set Proeprty
        /// </summary>
        public int Y
        {
            get { return m_VirtualArea.Y; }
            set { m_VirtualArea.Y = value; }
        }
        /// <summary>
        /// Image width Get/Set Proeprty
        /// </summary>
        public int Width
        {
            get { return m_VirtualArea.Width; }
            set { m_VirtualArea.Width = value; }
        }
        /// <summary>
        /// Image height Get/Set Proeprty
        /// </summary>
        public int Height
        {
            get { return m_VirtualArea.Height; }
            set { m_VirtualArea.Height = value; }
        }


    }

}

/*
 * Draws measurement overlays straight onto a bitmap for one channel. A scale bar is drawn when the
 * selected result option enables it. A distance readout is drawn between two preview mouse points
 * when the preview asks for size display. Both parts share two sets of ratios. One set converts
 * preview coordinates to bitmap pixels. The other converts bitmap pixels to view-resolution
 * pixels, which are turned into micrometres at 0.5 µm per pixel.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Draw;
using MapEditor;
using static MapEditor.PlateMap;

namespace MapEditor
{
    public partial class FormDataView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Draws in place on the passed bitmap and never reassigns it. A null bitmap draws nothing.
        /// The nchannel argument only chooses the scale-bar colour.
        /// </summary>
        private void DrawMarkImage(ref Bitmap bmp, System.Drawing.Size ImageSize, int nchannel )
        {
            // The scale-bar switch comes from the currently selected mark channel's option, not
            // from nchannel.
            ResultOption Option = m_ResultOption[m_nSelectMarkChannel];
            if (bmp != null)
            {
                // MagX and MagY give view-resolution pixels per bitmap pixel. For example, a view
                // width of 2000 and an image width of 1000 give MagX = 2.
                double MagX = (double)GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution.Width / (double)ImageSize.Width;
                double MagY = (double)GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution.Height / (double)ImageSize.Height;
                // These ratios map preview-control coordinates (the mouse points) onto bitmap
                // coordinates.
                double ViewRatioX = (double)ImageSize.Width / (double)m_Preview.m_ViewSize.Width;
                double ViewRatioY = (double)ImageSize.Height / (double)m_Preview.m_ViewSize.Height;

                using (Graphics graphics = Graphics.FromImage((Image)bmp))
                {
                    if (Option.m_bScaleBar == true)
                    {
                        // Bar length in µm depends on magnification: 500 for X4 or any other
                        // value, 250 for X10, 125 for X20.
                        int nScale = 500;
                        if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == Information.MAGNIFICATION.X4) nScale = 500;
                        else if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == Information.MAGNIFICATION.X10) nScale = 250;
                        else if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_MagnificationInfo.Magnification == Information.MAGNIFICATION.X20) nScale = 125;

                        // Squaring and then taking the square root leaves nScale / 0.5, the bar
                        // length in view pixels at 0.5 µm per pixel. Dividing by MagX gives bitmap
                        // pixels. With 500 µm and MagX = 2, that is 1000 / 2 = 500 px.
                        double lScale = Math.Pow(nScale / 0.5f, 2);
                        lScale = Math.Pow(lScale, 0.5);
                        lScale /= MagX;

                        // The bar is anchored 45 px from the left edge and 60 px above the bottom.
                        Point p1 = new Point(45, ImageSize.Height - 60);
                        Point p2 = new Point(p1.X + (int)lScale, p1.Y);
                        using (SolidBrush sb = new SolidBrush(Color.FromArgb(120, 49, 49, 49)))
                        {
                            // A translucent dark backing box reaches 20 px left of the bar, 40 px
                            // right of it, 80 px above it and 40 px below it.
                            graphics.FillRectangle(sb, p1.X - 20, p1.Y - 80, (float)lScale + 60, 120);
                        }

                        using (GraphicsPath path = new GraphicsPath())
                        {
                            // The cap path is an 8-unit segment used as a short end tick on both
                            // ends of the bar.
                            path.AddLine(new PointF(-4.0f, 0.0f), new PointF(4.0f, 0.0f));
                            using (CustomLineCap cap = new CustomLineCap(null, path))
                            {
                                cap.SetStrokeCaps(LineCap.Round, LineCap.Round);

                                Color PenColor = Color.FromArgb(255, scaleColor[nchannel]);
                                using (Pen pen = new Pen(PenColor, 3.5f))
                                {
                                    pen.CustomStartCap = cap;
                                    pen.CustomEndCap = cap;
                                    graphics.DrawLine(pen, p1, p2);
                                }

                                using (Font font = new Font("Segoe UI", 25f))
                                {
                                    using (SolidBrush sb = new SolidBrush(PenColor))
                                    {
                                        // Labels sit above the bar: "0" is centred on the start,
                                        // the unit is centred on the middle, and the length is
                                        // near the end, nudged 15 px right.
                                        string szText = "0";
                                        SizeF szText2 = graphics.MeasureString(szText, font);
                                        graphics.DrawString(szText, font, sb, new PointF(p1.X - szText2.Width / 2.0f, p1.Y - szText2.Height - 26.0f));
                                        szText = "㎛";
                                        szText2 = graphics.MeasureString(szText, font);
                                        graphics.DrawString(szText, font, sb, new PointF(p1.X + (p2.X - p1.X) / 2 - szText2.Width / 2.0f, p2.Y - szText2.Height - 19f));
                                        // The length is padded to three digits, so 125 stays
                                        // "125".
                                        szText = nScale.ToString("000");
                                        szText2 = graphics.MeasureString(szText, font);
                                        graphics.DrawString(szText, font, sb, new PointF(p2.X - szText2.Width + 15.0f, p2.Y - szText2.Height - 26.0f));
                                    }
                                }

                                using (Pen pen = new Pen(PenColor, 3.5f))
                                {
                                    // Adds a 30 px vertical tick through the bar's midpoint, 15 px
                                    // above and 15 px below.
                                    p1 = new Point((p1.X + p2.X) / 2, p1.Y - 15);
                                    p2 = new Point(p1.X, p1.Y + 30);
                                    graphics.DrawLine(pen, p1, p2);
                                }
                            }
                        }
                    }

                    if (m_Preview.m_bDisplaySize == true)
                    {
                        System.Drawing.PointF ptNew = m_Preview.m_MouseNewPoint;
                        System.Drawing.PointF ptOld = m_Preview.m_MouseOldPoint;
                        // Both mouse points are scaled into bitmap coordinates before measuring,
                        // so the drawn line matches the bitmap.
                        ptNew.X *= (float)ViewRatioX;
                        ptNew.Y *= (float)ViewRatioY;
                        ptOld.X *= (float)ViewRatioX;
                        ptOld.Y *= (float)ViewRatioY;
                        // Each axis difference is scaled into view-resolution pixels before
                        // squaring, so X and Y can use different magnifications.
                        double lDist = Math.Pow(Math.Abs((ptNew.X - ptOld.X) * MagX), 2) + Math.Pow(Math.Abs((ptNew.Y - ptOld.Y) * MagY), 2);
                        // Two identical points give zero, and then no line or text is drawn.
                        if (lDist > 0)
                        {
                            // For example, a 100 px horizontal drag with MagX = 2 is 200 view
                            // pixels, which gives 100 µm.
                            lDist = Math.Pow(lDist, 0.5) * 0.5; // atomic pixel to um, 1pixel = 0.5um
                            // Optional digits drop a leading zero, so 0.5 becomes ".50 " before
                            // the unit.
                            string szDistText = lDist.ToString("####.00 ") + "㎛";
                            // ptBlank is the midpoint of the two points, and the text's top-left
                            // corner is placed there.
                            System.Drawing.PointF ptBlank = new System.Drawing.PointF(Math.Min(ptNew.X, ptOld.X) + Math.Abs(ptNew.X - ptOld.X) / 2, Math.Min(ptNew.Y, ptOld.Y) + Math.Abs(ptNew.Y - ptOld.Y) / 2);

                            // High-quality smoothing stays set on the graphics object; nothing is
                            // drawn after this section.
                            graphics.SmoothingMode = SmoothingMode.HighQuality;
                            using (GraphicsPath path = new GraphicsPath())
                            {
                                using (GraphicsPath path1 = new GraphicsPath())
                                {
                                    path1.AddLine(0, 0, -10, -10);
                                    path1.AddLine(0, 0, 10, -10);
                                    path.AddLine(new Point(-10, 0), new Point(10, 0));
                                    using (CustomLineCap cap = new CustomLineCap(null, path))
                                    {
                                        using (CustomLineCap cap1 = new CustomLineCap(null, path1))
                                        {
                                            cap.SetStrokeCaps(LineCap.Round, LineCap.Round);
                                            cap1.SetStrokeCaps(LineCap.Round, LineCap.Round);

                                            // The red measured line gets the straight tick cap at
                                            // both ends.
                                            using (Pen pen = new Pen(Color.Red, 5.5f))
                                            {
                                                pen.CustomStartCap = cap;
                                                pen.CustomEndCap = cap;
                                                graphics.DrawLine(pen, ptNew, ptOld);
                                            }
                                        }
                                    }
                                }
                            }
                            graphics.DrawString(szDistText, new Font("Segoe UI", 25f), Brushes.Red, ptBlank);
                        }
                    }
                }
            }
        }
    }
}

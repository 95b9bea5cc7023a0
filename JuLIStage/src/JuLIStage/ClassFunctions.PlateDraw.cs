/*
 * Renders preview graphics for a culture vessel: a background bitmap with labelled cell outlines,
 * a highlight over the cell at PointIndex, per-vessel fill, stroke and image helpers, and a tiled
 * thumbnail canvas returned as a byte array. Geometry comes from a VESSELINFO, which
 * GetVesselPreviewInfo builds by taking fixed fractions of the preview size as the drawing area
 * for each vessel type. The drawing methods read that object's grid counts (nX, nY), cell spacing
 * (DrawHorizonDistance, DrawVerticalDistance) and cell radii, so a VESSELINFO built for the same
 * preview size is needed before drawing. DISH35, DISH60, GLASS and CCHIP have a band of unused
 * columns or rows. PlatePointContain marks that band, the label code renumbers around it, and
 * DrawAllImageBackground packs the remaining cells so the band leaves no gap. Cell shapes follow
 * the vessel type: the helpers draw rectangles for a fixed list of types and circles or ellipses
 * for the rest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JuLIStage
{
    /// <summary>
    /// Class for useful functions
    /// </summary>
    public partial class ClassFunctions
    {
        /// <summary>
        /// Background graphics function of all wells on the plate in Preview
        /// </summary>
        /// <param name="vesselInfo"></param>
        /// <param name="plateSize"></param>
        /// <returns></returns>
        public static Bitmap DrawPlateBackgroundImage(VESSELINFO vesselInfo, Size plateSize)
        {
            List<PLATEPOINT> listWell = new List<PLATEPOINT>();
            int nHorizonDistance = 0;
            int nVerticalDistance = 0;
            Bitmap new_draw_bmp;

            //Create all wells drawing on images
            for (int i = 0; i < vesselInfo.nY; i++)
            {
                // Each offset is the whole product truncated to int, so rounding does not build up
                // across rows: a DistanceY of 10.6 gives offsets 0, 10, 21, 31.
                nVerticalDistance = (int)(i * vesselInfo.DistanceY);
                for (int j = 0; j < vesselInfo.nX; j++)
                {
                    nHorizonDistance = (int)(j * vesselInfo.DistanceX);
                    // The fourth argument is a 1-based row-major index: with nX = 12, i = 1 and j
                    // = 3 give 1*12+3+1 = 16.
                    PLATEPOINT well = new PLATEPOINT(vesselInfo.Center.X + nHorizonDistance, vesselInfo.Center.Y + nVerticalDistance, vesselInfo.ZPoint, i * vesselInfo.nX + j + 1, vesselInfo, -1, null);
                    well.bContain = true;
                    well.bSelected = true;
                    // Only the value from PlatePointContain is kept. For DISH35, DISH60, GLASS and
                    // CCHIP it is false inside their unused band and true everywhere else; j is
                    // passed as nx and i as ny.
                    well.bContain = PlatePointContain(vesselInfo.VesselType, j, i);
                    listWell.Add(well.Clone() as PLATEPOINT);
                }
            }

            //Create all wells drawing on background image
            new_draw_bmp = new Bitmap(plateSize.Width, plateSize.Height);
            if (new_draw_bmp != null)
            {
                // Outline colour and label font depend on the vessel family. The listed multi-well
                // plates get black outlines with 12 pt labels, or 8.5 pt for WELL384. Dishes get
                // light grey with 8.5 pt, and every other type light grey with 10.5 pt.
                Color cr = Color.Black;
                Font fnText = new Font("Segoe UI", 8.5f);
                if (vesselInfo.VesselType == Global.VESSELTYPE.WELL6 || vesselInfo.VesselType == Global.VESSELTYPE.WELL8 || vesselInfo.VesselType == Global.VESSELTYPE.WELL12 || vesselInfo.VesselType == Global.VESSELTYPE.WELL24 ||
                    vesselInfo.VesselType == Global.VESSELTYPE.WELL48 || vesselInfo.VesselType == Global.VESSELTYPE.WELL96 || vesselInfo.VesselType == Global.VESSELTYPE.WELL96WH || vesselInfo.VesselType == Global.VESSELTYPE.WELL384)
                {
                    cr = Color.Black;
                    fnText = new Font("Segoe UI", 12);

                    if (vesselInfo.VesselType == Global.VESSELTYPE.WELL384)
                        fnText = new Font("Segoe UI", 8.5f);
                }
                else if (vesselInfo.VesselType == Global.VESSELTYPE.DISH35 || vesselInfo.VesselType == Global.VESSELTYPE.DISH60 || vesselInfo.VesselType == Global.VESSELTYPE.DISH100)
                {
                    cr = Color.FromArgb(200, 200, 200);
                    fnText = new Font("Segoe UI", 8.5f);
                }
                else
                {
                    cr = Color.FromArgb(200, 200, 200);
                    fnText = new Font("Segoe UI", 10.5f);
                }

                using (Graphics g = Graphics.FromImage(new_draw_bmp))
                {
                    using (Pen outline = new Pen(cr, 1))
                    {
                        g.Clear(Global.SoftwareInfo.DRALAREN_GRAY1);
                        // AntiAlias and ClearType grid fitting apply to every shape and label
                        // drawn after this point.
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                        // The white panel and its black border extend 2 px beyond DrawPlateArea on
                        // every side, so width and height each grow by 4.
                        g.FillRectangle(Brushes.White, (float)vesselInfo.DrawPlateArea.X - 2, (float)vesselInfo.DrawPlateArea.Y - 2, (float)vesselInfo.DrawPlateArea.Width + 4, (float)vesselInfo.DrawPlateArea.Height + 4);
                        g.DrawRectangle(Pens.Black, (float)vesselInfo.DrawPlateArea.X - 2, (float)vesselInfo.DrawPlateArea.Y - 2, (float)vesselInfo.DrawPlateArea.Width + 4, (float)vesselInfo.DrawPlateArea.Height + 4);

                        foreach (PLATEPOINT wp in listWell)
                        {
                            // Cells with Row 0 carry the letter labels. The x position centres the
                            // text in the margin left of DrawPlateArea. The y position steps down
                            // Column cells and adds half the gap between the cell height
                            // (2*DrawPlateRadiusY) and the text height, so the letter sits level
                            // with its cell.
                            if (wp.Row == 0)
                            {
                                // Letters count up from 'A' by Column: Column 0 gives "A" and
                                // Column 7 gives "H".
                                string st = Convert.ToChar(65 + wp.Column).ToString();

                                // On GLASS the letters skip the unused band. Columns 8 to 11 get
                                // no label and later columns shift back by 4, so Column 12 is
                                // labelled "I" (65+12-4 = 73), right after "H".
                                if (vesselInfo.VesselType == Global.VESSELTYPE.GLASS && wp.Column > 7)
                                {
                                    if (wp.Column > 7 && wp.Column < 12)
                                    {
                                        st = "";
                                    }
                                    else
                                    {
                                        st = Convert.ToChar(65 + wp.Column - 4).ToString();
                                    }
                                }

                                SizeF fSize = g.MeasureString(st, fnText);
                                g.DrawString(st, fnText, Brushes.Black, (float)((vesselInfo.DrawPlateArea.X - fSize.Width) / 2) - 1, (float)vesselInfo.DrawPlateArea.Y + (float)vesselInfo.DrawVerticalDistance * wp.Column + (float)(vesselInfo.DrawPlateRadiusY * 2 - (double)fSize.Height) / 2);
                            }

                            // Cells with Column 0 carry the 1-based number labels. Each is drawn
                            // just above DrawPlateArea (text height plus 1 px up) and centred over
                            // the cell that is Row steps across.
                            if (wp.Column == 0)
                            {
                                string st = (wp.Row + 1).ToString();

                                // DISH35 leaves Rows 9 to 16 unlabelled and shifts later rows back
                                // by 8, so Row 17 is labelled 17+1-8 = 10, continuing from 9 on
                                // Row 8.
                                if (vesselInfo.VesselType == Global.VESSELTYPE.DISH35 && wp.Row > 8)
                                {
                                    if(wp.Row > 8 && wp.Row < 17)
                                    {
                                        st = "";
                                    }
                                    else
                                    {
                                        st = (wp.Row + 1- 8).ToString();
                                    }
                                }
                                else if (vesselInfo.VesselType == Global.VESSELTYPE.DISH60 && wp.Row > 12)
                                {
                                    // DISH60 leaves Rows 13 to 16 unlabelled and shifts later rows
                                    // back by 4, so Row 17 becomes 17+1-4 = 14, following 13 on
                                    // Row 12.
                                    if (wp.Row > 12 && wp.Row < 17)
                                    {
                                        st = "";
                                    }
                                    else
                                    {
                                        st = (wp.Row + 1 - 4).ToString();
                                    }
                                }

                                SizeF fSize = g.MeasureString(st, fnText);
                                g.DrawString(st, fnText, Brushes.Black, (float)vesselInfo.DrawPlateArea.X + (float)vesselInfo.DrawHorizonDistance * wp.Row + (float)(vesselInfo.DrawPlateRadiusX * 2 - (double)fSize.Width) / 2, (float)vesselInfo.DrawPlateArea.Y - fSize.Height - 1);
                            }

                            // Every cell in the list is outlined, whatever its bContain value, at
                            // the same grid position its labels use. The listed multi-well plates
                            // get a full circle (an arc from 0 through 360 degrees); every other
                            // type, WELL384 included, gets a rectangle.
                            if (vesselInfo.VesselType == Global.VESSELTYPE.WELL6 || vesselInfo.VesselType == Global.VESSELTYPE.WELL8 || vesselInfo.VesselType == Global.VESSELTYPE.WELL12 || vesselInfo.VesselType == Global.VESSELTYPE.WELL24 ||
                            vesselInfo.VesselType == Global.VESSELTYPE.WELL48 || vesselInfo.VesselType == Global.VESSELTYPE.WELL96 || vesselInfo.VesselType == Global.VESSELTYPE.WELL96WH)
                            {
                                g.DrawArc(outline, new RectangleF((float)vesselInfo.DrawPlateArea.X + (float)vesselInfo.DrawHorizonDistance * wp.Row, (float)vesselInfo.DrawPlateArea.Y + (float)vesselInfo.DrawVerticalDistance * wp.Column, (float)(vesselInfo.DrawPlateRadiusX * 2), (float)(vesselInfo.DrawPlateRadiusY * 2)), 0, 360);
                            }
                            else
                                g.DrawRectangle(outline, (float)vesselInfo.DrawPlateArea.X + (float)vesselInfo.DrawHorizonDistance * wp.Row, (float)vesselInfo.DrawPlateArea.Y + (float)vesselInfo.DrawVerticalDistance * wp.Column, (float)(vesselInfo.DrawPlateRadiusX * 2), (float)(vesselInfo.DrawPlateRadiusY * 2));
                        }
                    }
                }
            }

            return new_draw_bmp;
        }


        /// <summary>
        /// Draws a frame for the selected plate point.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="dishinfo"></param>
        /// <param name="bSelectPoint"></param>
        /// <param name="ViewMode"></param>
        /// <param name="nSelectedPlateIndex"></param>
        public static void PlateDraw(Graphics g, VESSELINFO dishinfo, bool bSelectPoint, Global.VIEWMODE ViewMode, int nSelectedPlateIndex)
        {
            // Draws only when bSelectPoint is true, and at most one cell, because the method
            // returns right after the first match.
            if(bSelectPoint)
            {
                // FLUIDIGM and FLUIDIGM_HT number their cells column by column; every other type
                // numbers them row by row.
                bool bIsVerticalScanPlate = (dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT) ? true : false;

                for (int i = 0; i < dishinfo.nY; i++)
                {
                    for (int j = 0; j < dishinfo.nX; j++)
                    {
                        // Compares the cell's 1-based index in the chosen order with PointIndex.
                        // With nX = 12 and nY = 8, i = 1 and j = 2 give 12*1+2+1 = 15 row-major
                        // but 8*2+1+1 = 18 column-major. If no cell matches, nothing is drawn.
                        if (bIsVerticalScanPlate == true ? (dishinfo.nY * j + i + 1 == dishinfo.PointIndex) : (dishinfo.nX * i + j + 1 == dishinfo.PointIndex))
                        {
                            using (SolidBrush highlighter = new SolidBrush(Color.FromArgb(255, Global.SoftwareInfo.DRALAREN_GREEN2)))
                            {
                                // The highlight is inset by a tenth of the cell diameter on each
                                // side and spans four fifths of it, so it stays centred. For a
                                // radius of 10, the 20 px cell gets a 16 px mark starting 2 px in.
                                // Its shape comes from PlateFillDrawByVessel, and the brush is
                                // disposed right after the fill.
                                PlateFillDrawByVessel(g, dishinfo, highlighter, new RectangleF((float)dishinfo.DrawPlateArea.X + (float)(dishinfo.DrawHorizonDistance * j + dishinfo.DrawPlateRadiusX * 2.0 / 5.0 * 1.0 / 2.0), (float)dishinfo.DrawPlateArea.Y + (float)(dishinfo.DrawVerticalDistance * i + dishinfo.DrawPlateRadiusY * 2.0 / 5.0 * 1.0 / 2.0), (float)(dishinfo.DrawPlateRadiusX * 2.0 / 5.0 * 4.0), (float)(dishinfo.DrawPlateRadiusY * 2.0 / 5.0 * 4.0)));
                            }
                            return;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draws a Vessel image (Airway, Blank) for the corresponding vessel. 
        /// </summary>
        /// <param name="g"></param>
        /// <param name="dishinfo"></param>
        /// <param name="rectangle"></param>
        public static void PlateImageDrawByVessel(Graphics g, VESSELINFO dishinfo, Rectangle rectangle)
        {
            // Chooses the cell artwork by vessel type. The listed plate, slide, chip, dish and
            // flask types all get WellSlide2, and only types outside these lists get WellHole. The
            // image is stretched to fill rectangle.
            if (dishinfo.VesselType == Global.VESSELTYPE.WELL384 || dishinfo.VesselType == Global.VESSELTYPE.SLIDER || dishinfo.VesselType == Global.VESSELTYPE.GLASS || dishinfo.VesselType == Global.VESSELTYPE.CCHIP || dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
            {
                g.DrawImage(JuLIStage.Properties.Resources.WellSlide2, rectangle);
            }
            else if (dishinfo.VesselType == Global.VESSELTYPE.DISH100 || dishinfo.VesselType == Global.VESSELTYPE.DISH60 || dishinfo.VesselType == Global.VESSELTYPE.DISH35)
            {
                g.DrawImage(JuLIStage.Properties.Resources.WellSlide2, rectangle);
            }
            else if (dishinfo.VesselType == Global.VESSELTYPE.FLASK25 || dishinfo.VesselType == Global.VESSELTYPE.FLASK75)
            {
                g.DrawImage(JuLIStage.Properties.Resources.WellSlide2, rectangle);
            }
            else
            {
                g.DrawImage(JuLIStage.Properties.Resources.WellHole, rectangle);
            }
        }


        /// <summary>
        /// Draws a filled square if the vessel has a square shape, otherwise draws a filled circle.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="dishinfo"></param>
        /// <param name="brush"></param>
        /// <param name="rectangle"></param>
        public static void PlateFillDrawByVessel(Graphics g, VESSELINFO dishinfo, System.Drawing.Brush brush, System.Drawing.RectangleF rectangle)
        {
            // The listed types (WELL384, the dishes, slider, flasks, glass, chip and both FLUIDIGM
            // types) fill the whole rectangle. Any other type, such as WELL96, fills the ellipse
            // inscribed in it.
            if (dishinfo.VesselType == Global.VESSELTYPE.WELL384 || dishinfo.VesselType == Global.VESSELTYPE.DISH100 || dishinfo.VesselType == Global.VESSELTYPE.DISH60 || dishinfo.VesselType == Global.VESSELTYPE.DISH35 || dishinfo.VesselType == Global.VESSELTYPE.SLIDER || dishinfo.VesselType == Global.VESSELTYPE.FLASK25 || dishinfo.VesselType == Global.VESSELTYPE.FLASK75 || dishinfo.VesselType == Global.VESSELTYPE.GLASS || dishinfo.VesselType == Global.VESSELTYPE.CCHIP || dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
            {
                g.FillRectangle(brush, rectangle);
            }
            else
            {
                g.FillEllipse(brush, rectangle);
            }
        }


        /// <summary>
        /// Stroke functions of the plate point
        /// </summary>
        /// <param name="g"></param>
        /// <param name="dishinfo"></param>
        /// <param name="brush"></param>
        /// <param name="rectangle"></param>
        public static void PlateDrawByVessel(Graphics g, VESSELINFO dishinfo, Pen brush, RectangleF rectangle)
        {
            // Uses the same type list as PlateFillDrawByVessel, so a cell's outline matches the
            // shape of its fill. The parameter named brush is a Pen.
            if (dishinfo.VesselType == Global.VESSELTYPE.WELL384 || dishinfo.VesselType == Global.VESSELTYPE.DISH100 || dishinfo.VesselType == Global.VESSELTYPE.DISH60 || dishinfo.VesselType == Global.VESSELTYPE.DISH35 || dishinfo.VesselType == Global.VESSELTYPE.SLIDER || dishinfo.VesselType == Global.VESSELTYPE.FLASK25 || dishinfo.VesselType == Global.VESSELTYPE.FLASK75 || dishinfo.VesselType == Global.VESSELTYPE.GLASS || dishinfo.VesselType == Global.VESSELTYPE.CCHIP || dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || dishinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
            {
                g.DrawRectangle(brush, (float)rectangle.X, (float)rectangle.Y, (float)rectangle.Width, (float)rectangle.Height);
            }
            else
            {
                g.DrawEllipse(brush, rectangle);
            }
        }


        /// <summary>
        /// Acquires Well and Well Size in Preview Mode
        /// </summary>
        /// <param name="VesselType"></param>
        /// <param name="WellStartPoint"></param>
        /// <param name="WellView"></param>
        /// <returns></returns>
        public static VESSELINFO GetVesselPreviewInfo(PLATEINFO PlateInfo,Point ZeroPoint, Global.VESSELTYPE VesselType, Point PlateStartPoint,Size PlateSize, Point WellStartPoint, Size WellView)
        {
            VESSELINFO m_vesselInfo = null;
            // Each type maps to a plate drawing area given as fractions of PlateSize, truncated to
            // whole pixels. FLASK25 and FLASK75 share the same fractions, and any type not listed
            // falls to the last branch. Only the dish, flask and slider branches pass
            // PlateStartPoint and WellStartPoint through; the others pass (0,0) for both. The well
            // view always starts at (0,0) with size WellView.
            if (VesselType == Global.VESSELTYPE.DISH100)
                m_vesselInfo = new VESSELINFO(PlateInfo,ZeroPoint,VesselType, PlateStartPoint, new RectangleF(new PointF((int)(PlateSize.Width * 0.05), (int)(PlateSize.Height* 0.105)), new Size((int)(PlateSize.Width * 0.92), (int)(PlateSize.Height * 0.88))), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            else if(VesselType == Global.VESSELTYPE.DISH60)
                m_vesselInfo = new VESSELINFO(PlateInfo,ZeroPoint, VesselType, PlateStartPoint, new RectangleF(new PointF((int)(PlateSize.Width * 0.083), (int)(PlateSize.Height * 0.103)), new Size((int)(PlateSize.Width * 0.9), (int)(PlateSize.Height * 0.845))), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            else if (VesselType == Global.VESSELTYPE.DISH35)
                m_vesselInfo = new VESSELINFO(PlateInfo,ZeroPoint, VesselType, PlateStartPoint, new RectangleF(new PointF((int)(PlateSize.Width * 0.14), (int)(PlateSize.Height * 0.155)), new Size((int)(PlateSize.Width * 0.78), (int)(PlateSize.Height * 0.73))), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            else if (VesselType == Global.VESSELTYPE.FLASK25)
                m_vesselInfo = new VESSELINFO(PlateInfo,ZeroPoint, VesselType, PlateStartPoint, new RectangleF(new PointF((int)(PlateSize.Width * 0.18), (int)(PlateSize.Height * 0.195)), new Size((int)(PlateSize.Width * 0.68), (int)(PlateSize.Height * 0.63))), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            else if(VesselType == Global.VESSELTYPE.FLASK75)  
                m_vesselInfo = new VESSELINFO(PlateInfo,ZeroPoint, VesselType, PlateStartPoint, new RectangleF(new PointF((int)(PlateSize.Width * 0.18), (int)(PlateSize.Height * 0.195)), new Size((int)(PlateSize.Width * 0.68), (int)(PlateSize.Height * 0.63))), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            else if (VesselType == Global.VESSELTYPE.SLIDER)
                m_vesselInfo = new VESSELINFO(PlateInfo,ZeroPoint, VesselType, PlateStartPoint, new RectangleF(new PointF(20, 20), new Size(PlateSize.Width - 25, PlateSize.Height - 25)), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            else if (VesselType == Global.VESSELTYPE.GLASS)
                m_vesselInfo = new VESSELINFO(PlateInfo,ZeroPoint, VesselType, new Point(0,0), new RectangleF(new PointF((int)(PlateSize.Width * 0.067), (int)(PlateSize.Height * 0.103)), new Size((int)(PlateSize.Width * 0.92), (int)(PlateSize.Height * 0.877))), new Point(0, 0), new RectangleF(new PointF(0, 0), WellView));
            else if (VesselType == Global.VESSELTYPE.CCHIP)
                m_vesselInfo = new VESSELINFO(PlateInfo,ZeroPoint, VesselType, new Point(0, 0), new RectangleF(new PointF((int)(PlateSize.Width * 0.067), (int)(PlateSize.Height * 0.103)), new Size((int)(PlateSize.Width * 0.92), (int)(PlateSize.Height * 0.877))), new Point(0, 0), new RectangleF(new PointF(0, 0), WellView));
            else if (VesselType == Global.VESSELTYPE.FLUIDIGM)
                m_vesselInfo = new VESSELINFO(PlateInfo, ZeroPoint, VesselType, new Point(0, 0), new RectangleF(new PointF((int)(PlateSize.Width * 0.267), (int)(PlateSize.Height * 0.0167)), new Size((int)(PlateSize.Width * 0.467), (int)(PlateSize.Height * 0.948))), new Point(0, 0), new RectangleF(new PointF(0, 0), WellView));
            else if (VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
                m_vesselInfo = new VESSELINFO(PlateInfo, ZeroPoint, VesselType, new Point(0, 0), new RectangleF(new PointF((int)(PlateSize.Width * 0.11), (int)(PlateSize.Height * 0.0387)), new Size((int)(PlateSize.Width * 0.767), (int)(PlateSize.Height * 0.948))), new Point(0, 0), new RectangleF(new PointF(0, 0), WellView));
            else
                m_vesselInfo = new VESSELINFO(PlateInfo,ZeroPoint, VesselType, new Point(0, 0), new RectangleF(new PointF((int)(PlateSize.Width * 0.09), (int)(PlateSize.Height * 0.11)), new Size((int)(PlateSize.Width * 0.88), (int)(PlateSize.Height * 0.88))), new Point(0, 0), new RectangleF(new PointF(0, 0), WellView));

            // Every branch assigns a new VESSELINFO, so null is never returned.
            return m_vesselInfo;
        }

        /// <summary>
        /// Function to check whether or not the coordinate is a point in the plate
        /// </summary>
        /// <param name="vesseltype"></param>
        /// <param name="nx"></param>
        /// <param name="ny"></param>
        /// <returns></returns>
        public static bool PlatePointContain(Global.VESSELTYPE vesseltype, int nx, int ny)
        {
            // Indices are zero-based. DISH60 excludes columns 13 to 16, DISH35 excludes columns 9
            // to 16, and GLASS and CCHIP exclude rows 8 to 11. Every other combination counts as
            // inside, including indices beyond the grid.
            if (vesseltype == Global.VESSELTYPE.DISH60 && nx > 12 && nx < 17)
                return false;
            if (vesseltype == Global.VESSELTYPE.DISH35 && nx > 8 && nx < 17)
                return false;

            if (vesseltype == Global.VESSELTYPE.GLASS && ny > 7 && ny < 12)
                return false;
            if (vesseltype == Global.VESSELTYPE.CCHIP && ny > 7 && ny < 12)
                return false;

            return true;
        }


        /// <summary>
        /// Lays out one box per cell on an ImageSize canvas and draws each as a grey box with a
        /// white border and its WellString label in white. Returns the canvas as the byte array
        /// produced by GetBitmapBuffer. The box grid is nX by nY, except that DISH35, DISH60, and
        /// GLASS or CCHIP use fixed grids of 18x9, 26x13 and 22x16 boxes.
        /// </summary>
        public static byte[] DrawAllImageBackground(VESSELINFO vesselInfo, PROJECTINFO projectInfo, Size ImageSize, List<PLATEPOINT> defaultPositions)
        {
            int nWidth = vesselInfo.nX;
            int nHeight = vesselInfo.nY;
            // The grid and the packing below are chosen from projectInfo.m_VesselType, while the
            // loops use vesselInfo.nX and nY, so both objects must describe the same vessel.
            if (projectInfo.m_VesselType == Global.VESSELTYPE.DISH35)
            {
                nWidth = 18;
                nHeight = 9;
            }
            else if (projectInfo.m_VesselType == Global.VESSELTYPE.DISH60)
            {
                nWidth = 26;
                nHeight = 13;
            }
            else if (projectInfo.m_VesselType == Global.VESSELTYPE.GLASS || projectInfo.m_VesselType == Global.VESSELTYPE.CCHIP)
            {
                nWidth = 22;
                nHeight = 16;
            }

            // Integer truncation applies: a 1200x800 image on a 12x8 grid gives 100x100 boxes.
            Size ImageBoxSize = new Size((int)((float)ImageSize.Width / (float)nWidth), (int)((float)ImageSize.Height / (float)nHeight));      //실제 이미지를 찍을 사이즈를 얻는다.

            // The longer side is shrunk to match the camera resolution's ratio. With a 1600x1200
            // resolution, 100*1200 is not greater than 100*1600, so the else branch sets Height to
            // 100*1200/1600 = 75.
            if (ImageBoxSize.Width * projectInfo.m_ImageResolution.Height > ImageBoxSize.Height * projectInfo.m_ImageResolution.Width)   //비율을 유지하기 위해서.
                ImageBoxSize.Width = (int)((float)(ImageBoxSize.Height * projectInfo.m_ImageResolution.Width) / (float)projectInfo.m_ImageResolution.Height);
            else
                ImageBoxSize.Height = (int)((float)(ImageBoxSize.Width * projectInfo.m_ImageResolution.Height) / (float)projectInfo.m_ImageResolution.Width);

            // Both sides are rounded down to a multiple of 4, so 100x75 becomes 100x72; a box
            // narrower or shorter than 4 px ends up 0 in that direction.
            if (ImageBoxSize.Width % 4 != 0)
                ImageBoxSize.Width -= (ImageBoxSize.Width % 4);
            if (ImageBoxSize.Height % 4 != 0)
                ImageBoxSize.Height -= (ImageBoxSize.Height % 4);

            byte[] ImageBuffer = null;
            // The space left after the boxes becomes an even gap after each box. Here that is
            // (1200 - 12*100)/12 = 0 across and (800 - 8*72)/8 = 28 down, so boxes repeat every
            // 100 px in both directions.
            SizeF m_Offet = new SizeF((float)(ImageSize.Width - nWidth * ImageBoxSize.Width) / (float)nWidth, (float)(ImageSize.Height - nHeight * ImageBoxSize.Height) / (float)nHeight);
            // The canvas starts as preview_bg2 scaled to ImageSize. The buffer is taken inside
            // this using block, before the bitmap is disposed.
            using (Bitmap drawbitmap = new Bitmap(JuLIStage.Properties.Resources.preview_bg2, ImageSize.Width, ImageSize.Height))
            {
                using (Graphics g = Graphics.FromImage(drawbitmap))
                {
                    using (SolidBrush brush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GRAY2))
                    {
                        // Label size in points is a fifth of the box width, so a 100 px box gets
                        // 20 pt text.
                        using (Font font = new Font("Segoe UI", (float)(ImageBoxSize.Width * 0.2f), FontStyle.Regular, GraphicsUnit.Point, ((byte)(129))))
                        {
                            using (SolidBrush brushw = new SolidBrush(Color.White))
                            {
                                using (Pen p = new Pen(Color.White, 1.5f))
                                {
                                    g.Clear(Color.White);
                                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                                    // The loops run over the vessel's own nX by nY cells. Each
                                    // box's position comes from the row-major index nSecPos, not
                                    // directly from i and j.
                                    for (int i = 0; i < vesselInfo.nY; i++)
                                    {
                                        // GLASS and CCHIP skip rows 8 to 11 entirely; their later
                                        // rows are moved up by four lines further down.
                                        if (projectInfo.m_VesselType == Global.VESSELTYPE.GLASS || projectInfo.m_VesselType == Global.VESSELTYPE.CCHIP)
                                        {
                                            if (i > 7 && i < 12)
                                            {
                                                continue;
                                            }
                                        }

                                        for (int j = 0; j < vesselInfo.nX; j++)
                                        {
                                            int nSecPos = i * vesselInfo.nX + j;

                                            // nPosY is the box column, which multiplies the
                                            // horizontal step, and nPosX is the box line. When
                                            // nWidth equals nX these are simply j and i.
                                            int nPosY = nSecPos % nWidth;
                                            int nPosX = nSecPos / nWidth;

                                            if (projectInfo.m_VesselType == Global.VESSELTYPE.DISH35)
                                            {
                                                if (j > 8 && j < 17)
                                                {
                                                    continue;
                                                }
                                                else if (j >= 17)
                                                {
                                                    nPosY = (nSecPos - (i + 1) * 8) % nWidth;
                                                    nPosX = (nSecPos - (i + 1) * 8) / nWidth;
                                                }
                                                else
                                                {
                                                    nPosY = (nSecPos - i * 8) % nWidth;
                                                    nPosX = (nSecPos - i * 8) / nWidth;
                                                }
                                            }
                                            else if (projectInfo.m_VesselType == Global.VESSELTYPE.DISH60)
                                            {
                                                if (j > 12 && j < 17)
                                                {
                                                    continue;
                                                }
                                                else if (j >= 17)
                                                {
                                                    nPosY = (nSecPos - (i + 1) * 4) % nWidth;
                                                    nPosX = (nSecPos - (i + 1) * 4) / nWidth;
                                                }
                                                else
                                                {
                                                    nPosY = (nSecPos - i * 4) % nWidth;
                                                    nPosX = (nSecPos - i * 4) / nWidth;
                                                }
                                            }
                                            else if (projectInfo.m_VesselType == Global.VESSELTYPE.GLASS || projectInfo.m_VesselType == Global.VESSELTYPE.CCHIP)
                                            {
                                                if (i >= 8)
                                                {
                                                    nPosY = (nSecPos - nWidth * 4) % nWidth;
                                                    nPosX = (nSecPos - nWidth * 4) / nWidth;
                                                }
                                                else
                                                {
                                                    nPosY = (nSecPos) % nWidth;
                                                    nPosX = (nSecPos) / nWidth;
                                                }
                                            }

                                            // x steps by box width plus horizontal gap, and y by
                                            // box height plus vertical gap. The first box sits at
                                            // the canvas origin with no leading margin.
                                            float x = ((float)nPosY * (m_Offet.Width + ImageBoxSize.Width));
                                            float y = ((float)nPosX * (m_Offet.Height + ImageBoxSize.Height));

                                            // A box is drawn only if defaultPositions has an entry
                                            // at nSecPos. Its label is read at that raw index, not
                                            // at the packed position.
                                            if(defaultPositions.Count > nSecPos)
                                            {
                                                g.FillRectangle(brush, x, y, ImageBoxSize.Width, ImageBoxSize.Height);
                                                g.DrawRectangle(p, x, y, ImageBoxSize.Width, ImageBoxSize.Height);

                                                string st = defaultPositions[nSecPos].WellString;
                                                SizeF sz = g.MeasureString(st, font);
                                                // Centres the label in the box using its measured
                                                // size.
                                                PointF pt = new PointF((float)(x + (ImageBoxSize.Width - sz.Width) / 2), (float)(y + (ImageBoxSize.Height - sz.Height) / 2));
                                                g.DrawString(st, font, brushw, pt);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // GetBitmapBuffer fills ImageBuffer from the finished canvas, and that array is
                // what the method returns.
                GetBitmapBuffer(drawbitmap, out ImageBuffer);
            }

            return ImageBuffer;
        }


    }
}

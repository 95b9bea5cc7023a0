/*
 * Draws the plate and single-well overlays of this form onto GDI+ surfaces. The plate methods fill
 * well shapes according to selection, map and acquisition status. The well methods draw one well's
 * zoomed view with field-of-view, map and scan rectangles. A stage position becomes a drawing
 * position by taking its distance from dishinfo.LoadPoint (in the well view, also the UpRadius
 * minus Radius inset and a per-well offset) and multiplying it by the plate or well scale factors
 * from VESSELINFO. WellViewDraw drives the well view: it builds a bitmap, calls the well methods
 * in a fixed order so later layers paint over earlier ones, and hands the bitmap to picWell. All
 * methods share form state such as m_bMapMode, m_bMakeMapThread, m_nSelectedPlateIndex,
 * m_ViewMode, m_TimelapseInfo and m_MagnificationInfo.
 */
namespace JuLIStage
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Management;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class FormMain : Form
    {
        /// <summary>
        /// Fills each well that has at least one selected point with the opaque green brush. When
        /// scanning is on and the vessel type has one large area, it also fills a translucent
        /// rectangle covering the scan tile grid around each selected point. Here point.Row scales
        /// the horizontal well spacing and point.Column the vertical one, the same pairing
        /// PlateMakeMapStatusDraw uses.
        /// </summary>
        public void PlateOptionSelectedPointDraw(Graphics g, VESSELINFO dishinfo, List<PLATEPOINT> StagePoint)
        {
            // Zero-based well indexes already filled, so a well with several selected points is
            // drawn only once; only the first selected point of each well gets a scan rectangle.
            List<int> list = new List<int>();
            bool SCANAREA =  false;
            // Only these vessel types get the scan-area rectangle; for every other type SCANAREA
            // stays false and only the well shape is filled.
            if ((((((((this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH35) ||
                (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH60)) ||
                (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.DISH100)) ||
                (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.FLASK25)) ||
                (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.FLASK75)) ||
                (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.GLASS)) ||
                (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.SLIDER)) ||
                (this.m_PreviewVesselInfo.m_VesselInfo.VesselType == Global.VESSELTYPE.CCHIP))
            {
                SCANAREA = true;
            }
            using (SolidBrush plateBrush = new SolidBrush(Color.FromArgb(0xff, Global.SoftwareInfo.DRALAREN_GREEN3)))
            {
                using (SolidBrush scanAreaBrush = new SolidBrush(Color.FromArgb(50, Global.SoftwareInfo.DRALAREN_GREEN3)))
                {
                    foreach (PLATEPOINT point in StagePoint)
                    {
                        if (point.bSelected && (!list.Contains(point.WellIndex - 1)))
                        {
                            list.Add(point.WellIndex - 1);
                            // The scan rectangle is centred on the point and spans the full view
                            // size times the tile count, without subtracting the overlap the
                            // well-view methods use. Example: view width 1000, m_nScanX 3, scale
                            // 0.1, point 5000 right of LoadPoint gives x = area.X + (5000 - 1500)
                            // * 0.1 = area.X + 350 and width 300.
                            if(m_TimelapseInfo.m_bScan && SCANAREA)
                            {
                                g.FillRectangle(scanAreaBrush, new RectangleF((float)((dishinfo.DrawPlateArea.X + ((float)(((point.X - dishinfo.LoadPoint.X) - ((m_MagnificationInfo.ViewResolution.Width * m_TimelapseInfo.m_nScanX) / 2.0)) * dishinfo.DrawPlateScaleX)))), (float)((dishinfo.DrawPlateArea.Y + ((float)(((point.Y - dishinfo.LoadPoint.Y) - ((m_MagnificationInfo.ViewResolution.Height * m_TimelapseInfo.m_nScanY) / 2.0)) * dishinfo.DrawPlateScaleY)))), (float)((float)((m_MagnificationInfo.ViewResolution.Width * dishinfo.DrawPlateScaleX) * m_TimelapseInfo.m_nScanX)), (float)((float)((m_MagnificationInfo.ViewResolution.Height * dishinfo.DrawPlateScaleY) * m_TimelapseInfo.m_nScanY))));
                            }
                            // Painted after the translucent scan rectangle, so the opaque well
                            // shape lies on top where the two overlap.
                            ClassFunctions.PlateFillDrawByVessel(g, dishinfo, plateBrush, new RectangleF((float)(dishinfo.DrawPlateArea.X + (dishinfo.DrawHorizonDistance * point.Row)), (float)(dishinfo.DrawPlateArea.Y + (dishinfo.DrawVerticalDistance * point.Column)), (float)((float)(dishinfo.DrawPlateRadiusX * 2.0)), (float)((float)(dishinfo.DrawPlateRadiusY * 2.0))));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws map wells and user-selected wells on the plate and returns WellIndex - 1 of the
        /// last point in StagePoint, whether or not it is selected. It returns -1 when StagePoint
        /// is empty or a map is being made.
        /// </summary>
        public int PlateOptionUserSelectDraw(Graphics g, VESSELINFO dishinfo, List<PLATEPOINT> StagePoint)
        {
          
            if (m_bMakeMapThread)
            {
                return -1;
            }
            int nSelWell = -1; 
            using (SolidBrush selectWellBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GRAY2))
            {
                using (SolidBrush mapWellBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN1))
                {
                    using (SolidBrush makeWellBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN2))
                    {
                        // In map mode, every loaded map flagged bMakeMap marks its well. Its
                        // position in m_LoadMapInfo is the zero-based grid index, read row by row
                        // with dishinfo.nX wells per row.
                        if (this.m_bMapMode)
                        {
                            for (int i = 0; i < this.m_LoadMapInfo.Length; i++)
                            {
                                MAPINFO mapinfo = this.m_LoadMapInfo[i];
                                if ((mapinfo != null) && mapinfo.bMakeMap)
                                {
                                    // Example with nX 12: i = 13 gives column 1 and row 1, which
                                    // is the second well of the second row.
                                    int nColumn = i % dishinfo.nX;
                                    int nRow = i / dishinfo.nX;
                                    ClassFunctions.PlateFillDrawByVessel(g, dishinfo, makeWellBrush, new RectangleF((float)(dishinfo.DrawPlateArea.X + (dishinfo.DrawHorizonDistance * nColumn)), (float)(dishinfo.DrawPlateArea.Y + (dishinfo.DrawVerticalDistance * nRow)), (float)((float)(dishinfo.DrawPlateRadiusX * 2.0)), (float)((float)(dishinfo.DrawPlateRadiusY * 2.0))));
                                    if (this.m_nSelectedPlateIndex == i)
                                    {
                                        // The selected map well gets an inner shape inset by a
                                        // quarter radius on each side, so its size is 1.5 radii
                                        // and its centre matches the outer well (r/4 + 0.75r = r).
                                        ClassFunctions.PlateFillDrawByVessel(g, dishinfo, mapWellBrush, new RectangleF((float)((dishinfo.DrawPlateArea.X + (dishinfo.DrawHorizonDistance * nColumn)) + (dishinfo.DrawPlateRadiusX / 4.0)), (float)((dishinfo.DrawPlateArea.Y + (dishinfo.DrawVerticalDistance * nRow)) + (dishinfo.DrawPlateRadiusY / 4.0)), (float)((float)((dishinfo.DrawPlateRadiusX * 2.0) - (dishinfo.DrawPlateRadiusX / 2.0))), (float)((float)((dishinfo.DrawPlateRadiusY * 2.0) - (dishinfo.DrawPlateRadiusY / 2.0)))));
                                    }
                                }
                            }
                        }
                        if (!this.m_bMakeMapThread)
                        {
                       
                           foreach (PLATEPOINT point in StagePoint)
                            {
                                // Overwritten on every pass, so the value left after the loop
                                // comes from the last point in the list.
                                nSelWell = point.WellIndex - 1;
                                // Only points that are both inside a well (bContain) and selected
                                // are filled, and they are painted after the map layer, so they
                                // cover it.
                                if (point.bContain && point.bSelected)
                                {
                                    ClassFunctions.PlateFillDrawByVessel(g, dishinfo, selectWellBrush, new RectangleF((float)(dishinfo.DrawPlateArea.X + (dishinfo.DrawHorizonDistance * point.Row)), (float)(dishinfo.DrawPlateArea.Y + (dishinfo.DrawVerticalDistance * point.Column)), (float)((float)(dishinfo.DrawPlateRadiusX * 2.0)), (float)((float)(dishinfo.DrawPlateRadiusY * 2.0))));
                                }
                            }
                        }
                    }
                }
            }
            return nSelWell;
        }

        /// <summary>
        /// In map mode, shows the scanned area of each made map on the plate. Otherwise it marks
        /// wells that have a stored focus for the previewed channel. It returns at once if no
        /// magnification is set.
        /// </summary>
        public void PlateDefaultPointDraw(Graphics g, VESSELINFO dishinfo, List<PLATEPOINT> StagePoint)
        {
       
            if (m_MagnificationInfo == null)
                return;

            if (this.m_bMapMode)
            {
                foreach (MAPINFO mapinfo in this.m_LoadMapInfo)
                {
                    if ((mapinfo != null) && mapinfo.bMakeMap)
                    {
                        // The map rectangle has the map's view size times its scan range, scaled
                        // to the plate, and is centred on the map's load point. Math.Abs means the
                        // offset from LoadPoint is taken as a distance, so a point left of or
                        // above LoadPoint is drawn as if it were to the right or below.
                        float width = (float)((mapinfo.ViewResolution.Width * mapinfo.ScanRangeX) * dishinfo.DrawPlateScaleX);
                        float height = (float)((mapinfo.ViewResolution.Height * mapinfo.ScanRangeY) * dishinfo.DrawPlateScaleY);
                        float x = (float)((dishinfo.DrawPlateArea.X + (Math.Abs(mapinfo.MapLoadPoint.X - dishinfo.LoadPoint.X) * dishinfo.DrawPlateScaleX)) - (width / 2f));
                        float y = (float)((dishinfo.DrawPlateArea.Y + (Math.Abs(mapinfo.MapLoadPoint.Y - dishinfo.LoadPoint.Y) * dishinfo.DrawPlateScaleY)) - (height / 2f));
                        RectangleF rect = new RectangleF(x, y, width, height);
                        using (SolidBrush selectWellBrush = new SolidBrush(Color.FromArgb(150, 0x36, 0x69, 0xCF)))
                        {
                            g.FillRectangle(selectWellBrush, rect);
                        }
                    }
                }
            }
            else
            {
                for (int nIndex = 0; nIndex < StagePoint.Count; nIndex++)
                {
                    PLATEPOINT point = StagePoint[nIndex];
                    // A negative focus value means none is stored. Z is checked when no channel is
                    // previewed; otherwise the value in m_ChannelFocus at the channel's enum index
                    // is checked.
                    if (((this.m_PreviewMode == Global.CHANNEL.NONE) && (point.Z < 0)) || ((this.m_PreviewMode != Global.CHANNEL.NONE) && (point.m_ChannelFocus[(int)this.m_PreviewMode] < 0)))
                    {
                        continue;
                    }
                    else
                    {
                        
                        int nRow = (point.WellIndex - 1) / dishinfo.nX;
                        // nRow is the row and nColumn the column; the subtraction already leaves the
                        // remainder, so the final modulo changes nothing.
                        int nColumn = ((point.WellIndex - 1) - (nRow * dishinfo.nX)) % dishinfo.nX;
                        // In OPTION view mode these points draw nothing.
                        if (this.m_ViewMode != Global.VIEWMODE.OPTION)
                        {
                            SolidBrush brush = null;
                            switch (this.m_PreviewMode)
                            {
                                case Global.CHANNEL.NONE:
                                    brush = new SolidBrush(Color.FromArgb(150, 0xff, 0xff, 0xff));
                                    break;

                                case Global.CHANNEL.GFP:
                                    brush = new SolidBrush(Color.FromArgb(150, Color.Lime));
                                    break;

                                case Global.CHANNEL.RFP:
                                    brush = new SolidBrush(Color.FromArgb(150, 0xff, 0, 0));
                                    break;

                                case Global.CHANNEL.DAPI:
                                    brush = new SolidBrush(Color.FromArgb(150, Color.Blue));
                                    break;
                            }
                            // Only a previewed channel (GFP, RFP or DAPI) draws the inset shape in
                            // that channel's colour. With CHANNEL.NONE the white brush is chosen,
                            // but nothing is filled with it.
                            if (this.m_PreviewMode != Global.CHANNEL.NONE)
                            {
                                ClassFunctions.PlateFillDrawByVessel(g, dishinfo, brush, new RectangleF((float)((dishinfo.DrawPlateArea.X + (dishinfo.DrawHorizonDistance * nColumn)) + (dishinfo.DrawPlateRadiusX / 4.0)), (float)((dishinfo.DrawPlateArea.Y + (dishinfo.DrawVerticalDistance * nRow)) + (dishinfo.DrawPlateRadiusY / 4.0)), (float)((float)((dishinfo.DrawPlateRadiusX * 2.0) - (dishinfo.DrawPlateRadiusX / 2.0))), (float)((float)((dishinfo.DrawPlateRadiusY * 2.0) - (dishinfo.DrawPlateRadiusY / 2.0)))));
                                brush.Dispose();
                                brush = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Colours every well by its acquisition state. Selected user points mark USED, completed
        /// points override with COMPLETE, and the current dishinfo.PointIndex overrides both with
        /// PROGRESS. Slots keep the enum's default value unless set, and only slots other than NONE
        /// are drawn.
        /// </summary>
        public void PlateMakeMapStatusDraw(Graphics g, VESSELINFO dishinfo)
        {
            // Indexed by WellIndex - 1 and sized by the default point list. Each user or completed
            // point's WellIndex must therefore lie between 1 and the number of default points, or
            // the assignment throws.
            Global.WELLSTATUS[] pWell = new Global.WELLSTATUS[this.m_PlateDefaultPoint.Count];

            foreach (PLATEPOINT point in this.m_PlateUserSelectPoint)
            {
                if (point.bSelected)
                {
                    pWell[point.WellIndex - 1] = Global.WELLSTATUS.USED;
                }
            }

            foreach (PLATEPOINT point in this.m_PlateCompletePoint)
            {
                pWell[point.WellIndex - 1] = Global.WELLSTATUS.COMPLETE;
            }

            // PointIndex is one-based. A value of 0 or one past the last well returns here, before
            // anything is drawn, even if USED or COMPLETE wells were found.
            int nPointIndex = dishinfo.PointIndex - 1;

            if ((nPointIndex < 0) || (nPointIndex >= pWell.Length))
            {
                return;
            }

            pWell[nPointIndex] = Global.WELLSTATUS.PROGRESS;

            using (SolidBrush plateBrush = new SolidBrush(Color.FromArgb(150, 0xc9, 0, 0)))
            {
                using (SolidBrush mapBrush = new SolidBrush(Color.FromArgb(150, 0, 0x93, 0)))
                {
                    using (SolidBrush progressBrush = new SolidBrush(Color.FromArgb(150, 0xdb, 0x3a, 0)))
                    {
                        for (int nIndex = 0; nIndex < pWell.Length; nIndex++)
                        {
                            if (pWell[nIndex] != Global.WELLSTATUS.NONE)
                            {
                                // The draw position is read from the default point at the same
                                // index, so m_PlateDefaultPoint must be ordered by well index with
                                // entry n describing well n + 1.
                                PLATEPOINT pointPlateDefault = this.m_PlateDefaultPoint[nIndex];
                                if (pWell[nIndex] == Global.WELLSTATUS.USED)
                                {
                                    ClassFunctions.PlateFillDrawByVessel(g, dishinfo, plateBrush, new RectangleF((float)(dishinfo.DrawPlateArea.X + (dishinfo.DrawHorizonDistance * pointPlateDefault.Row)), (float)(dishinfo.DrawPlateArea.Y + (dishinfo.DrawVerticalDistance * pointPlateDefault.Column)), (float)((float)(dishinfo.DrawPlateRadiusX * 2.0)), (float)((float)(dishinfo.DrawPlateRadiusY * 2.0))));
                                }
                                else if (pWell[nIndex] == Global.WELLSTATUS.COMPLETE)
                                {
                                    ClassFunctions.PlateFillDrawByVessel(g, dishinfo, mapBrush, new RectangleF((float)(dishinfo.DrawPlateArea.X + (dishinfo.DrawHorizonDistance * pointPlateDefault.Row)), (float)(dishinfo.DrawPlateArea.Y + (dishinfo.DrawVerticalDistance * pointPlateDefault.Column)), (float)((float)(dishinfo.DrawPlateRadiusX * 2.0)), (float)((float)(dishinfo.DrawPlateRadiusY * 2.0))));
                                }
                                else if (pWell[nIndex] == Global.WELLSTATUS.PROGRESS)
                                {
                                    ClassFunctions.PlateFillDrawByVessel(g, dishinfo, progressBrush, new RectangleF((float)(dishinfo.DrawPlateArea.X + (dishinfo.DrawHorizonDistance * pointPlateDefault.Row)), (float)(dishinfo.DrawPlateArea.Y + (dishinfo.DrawVerticalDistance * pointPlateDefault.Column)), (float)((float)(dishinfo.DrawPlateRadiusX * 2.0)), (float)((float)(dishinfo.DrawPlateRadiusY * 2.0))));
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Renders the zoomed well view into a new square bitmap sized from m_PreviewWellSize.Width
        /// and shows it in picWell. Nothing is drawn while m_MapInfo.bMakeMapThread is set, so the
        /// previous image stays.
        /// </summary>
        public void WellViewDraw(VESSELINFO dishinfo, bool bDrawPoint = false, bool bScanning = false)
        {

            if (this.m_MapInfo.bMakeMapThread)
            {
                return;
            }

            Bitmap bitmap = new Bitmap(this.m_PreviewWellSize.Width, this.m_PreviewWellSize.Width);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Global.SoftwareInfo.DRALAREN_GRAY1);
                // The well image is square: both sides come from DrawWellRadiusX, shrunk by 2
                // pixels and offset by the well spacing.
                ClassFunctions.PlateImageDrawByVessel(g, dishinfo, new Rectangle((int)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace), (int)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace), (int)((dishinfo.DrawWellRadiusX * 2.0) - 2.0), (int)((dishinfo.DrawWellRadiusX * 2.0) - 2.0)));
                // In map mode the mouse-placed well points are drawn first, so the layers of the
                // view-mode branches below paint over them.
                if (this.m_bMapMode)
                {
                    WellOptionPointDraw(g, dishinfo, this.m_WellPointInfo);
                }
                // Order matters: the map-area tiles go down first, then the crosshair and field of
                // view, then the scan-complete area, each painted over the one before.
                if ((this.m_ViewMode == Global.VIEWMODE.PREVIEW) || (this.m_ViewMode == Global.VIEWMODE.ADMINSYSTEM) || (this.m_ViewMode == Global.VIEWMODE.RECORDMODE))
                {
                    WellDefaultPointDraw(g, dishinfo, this.m_PlateDefaultPoint);
                    if (!this.m_bMakeMapThread)
                    {
                        // Skipped while m_bMakeMapThread is set, so the current-position marker
                        // disappears during map creation.
                        FormMain.WellCurrentPointDraw(g, dishinfo, this.m_PreviewWellSize, this.m_Serial.m_StagePosition, this.m_MagnificationInfo, this.m_ViewMode);
                    }
                    if (bScanning)
                    {
                        this.DrawScanCompleteArea(g, dishinfo);
                    }
                }

                else if (this.m_ViewMode == Global.VIEWMODE.OPTION)
                {
                    if (bDrawPoint)
                    {
                        FormMain.WellCurrentPointDraw(g, dishinfo, this.m_PreviewWellSize, this.m_Serial.m_StagePosition, this.m_MagnificationInfo, this.m_ViewMode);
                    }
                    // In OPTION mode the current position is drawn only when bDrawPoint is set.
                    // Selected option points follow, and the mouse-placed points are painted last
                    // on top.
                    WellOptionPointDraw(g, dishinfo, this.m_PlateOptionPoint);
                    WellOptionPointDraw(g, dishinfo, this.m_WellPointInfo);
                    
                }
            }
            // The bitmap is not disposed here; after the Graphics is released it is passed to
            // ChangePictureBoxImage together with the form.
            ClassFunctions.ChangePictureBoxImage(this.picWell, bitmap, this, false);
        }

        /// <summary>
        /// Draws crosshair lines and the field-of-view rectangle for the stage position inside the
        /// well given by dishinfo.PointIndex. It returns the stage position relative to that well's
        /// origin in stage units, signed and truncated to int, not in drawing pixels. It returns
        /// Point.Empty when DistanceX is not positive or MagnificationInfo is null.
        /// </summary>
        public static Point WellCurrentPointDraw(Graphics g, VESSELINFO dishinfo, Size WellSize, PLATEPOINT stagepoint, VIEWRESOLUTIONBYMAGNIFICATION MagnificationInfo, Global.VIEWMODE Viewmode)
        {
            float num;
            float num2;
            if (dishinfo.DistanceX <= 0.0)
            {
                return Point.Empty;
            }
            
            // num is the column offset and num2 the row offset of the one-based PointIndex.
            // Example with nX 12 and PointIndex 14: row = 13 / 12 = 1, column = 14 - 12 - 1 = 1,
            // so num = DistanceX and num2 = DistanceY.
            num = (float)(dishinfo.DistanceX * (dishinfo.PointIndex - (((dishinfo.PointIndex - 1) / dishinfo.nX) * dishinfo.nX) - 1));
            num2 = (float)(dishinfo.DistanceY * ((dishinfo.PointIndex - 1) / dishinfo.nX));

        
            // The well origin is LoadPoint plus the UpRadius minus Radius inset plus the well
            // offset. The absolute distance from it, times the well scale, gives the pixel
            // position inside the drawn well.
            float num3 = (float)((dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace) + (Math.Abs(stagepoint.X - ((dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX)) + num)) * dishinfo.DrawWellHorizonScale));
            float num4 = (float)((dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace) + (Math.Abs(stagepoint.Y - ((dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY)) + num2)) * dishinfo.DrawWellVerticalScale));
            if (MagnificationInfo == null)
            {
                return Point.Empty;
            }
            // The field-of-view rectangle is centred on the pixel position and scaled from the
            // view resolution.
            RectangleF rect = new RectangleF((float)(num3 - ((MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale) / 2.0)), (float)(num4 - ((MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale) / 2.0)), (float)(MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale), (float)(MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale));
            using (Pen linePen = new Pen(Global.SoftwareInfo.DRALAREN_GREEN1, 1f))
            {
                using (SolidBrush selectWellBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN1))
                {
                    // The horizontal line is conditioned on the X offset and the vertical line on
                    // the Y offset, each checked against LoadPoint alone. Adding 0.5 before the
                    // int cast rounds positive coordinates to the nearest pixel.
                    if ((stagepoint.X - dishinfo.LoadPoint.X) >= 0)
                    {
                        g.DrawLine(linePen, new Point((int)(dishinfo.DrawWellArea.X + 0.5f), (int)(num4 + 0.5f)), new Point((int)((dishinfo.DrawWellArea.X + WellSize.Width) + 0.5f), (int)(num4 + 0.5f)));
                    }
                    if ((stagepoint.Y - dishinfo.LoadPoint.Y) >= 0)
                    {
                        g.DrawLine(linePen, new Point((int)(num3 + 0.5f), (int)(dishinfo.DrawWellArea.Y + 0.5f)), new Point((int)(num3 + 0.5f), (int)((dishinfo.DrawWellArea.Y + WellSize.Height) + 0.5f)));
                    }
                    if ((Viewmode == Global.VIEWMODE.PREVIEW) || (Viewmode == Global.VIEWMODE.ADMINSYSTEM) || (Viewmode == Global.VIEWMODE.RECORDMODE))
                    {
                        g.FillRectangle(selectWellBrush, rect);
                    }
                }
            }
            // Unlike the drawing above, which uses Math.Abs, the returned offsets keep their sign.
            return new Point((int)(stagepoint.X - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX)) - num), (int)(stagepoint.Y - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY)) - num2));
        }
        
        /// <summary>
        /// In map mode, with the make panel hidden, no map being made and a well selected, draws
        /// every loaded map of the selected well as a dark translucent rectangle. Quarter tiles
        /// then mark which of the four channels the map holds. The stagepoints argument is not
        /// read.
        /// </summary>
        public void WellDefaultPointDraw(Graphics g, VESSELINFO dishinfo, List<PLATEPOINT> stagepoints)
        {
            if (dishinfo.DistanceX <= 0.0)
            {
                return;
            }
            bool bUnit3222DrawLine = false;
            if(this.m_bMapMode && !this.m_bShowMakePannel && !this.m_bMakeMapThread)
            {
                bUnit3222DrawLine = true;
            }
            if( bUnit3222DrawLine && (this.m_nSelectedPlateIndex != -1))
            {
                int nIndex = this.m_nSelectedPlateIndex;
                // Column and row offsets of the zero-based selected index in stage units,
                // truncated to int. Example with nX 12 and index 13: DistanceX * 1 and DistanceY *
                // 1.
                int nDrawPointXInterval = (int)(dishinfo.DistanceX * (nIndex - (nIndex / dishinfo.nX) * dishinfo.nX));
                int num2 = (int)(dishinfo.DistanceY * (nIndex / dishinfo.nX));
                int column = this.m_nSelectedPlateIndex % this.m_PreviewVesselInfo.m_VesselInfo.nX;
                int row = this.m_nSelectedPlateIndex / this.m_PreviewVesselInfo.m_VesselInfo.nX;
                // This bounds check uses the preview vessel's nX and nY, while the offsets above
                // use dishinfo.nX. The selected index must also exist in m_PlateDefaultPoint for
                // the lookup below.
                if ((column >= 0) && (row >= 0) && ((column <= this.m_PreviewVesselInfo.m_VesselInfo.nX) && (row <= this.m_PreviewVesselInfo.m_VesselInfo.nY)))
                {
                    string WellIndex = this.m_PlateDefaultPoint[this.m_nSelectedPlateIndex].WellString;
                    foreach (MAPINFO mapinfo in this.m_LoadMapInfo)
                    {
                        // Maps are matched to the well by comparing their WellIndex string with
                        // the default point's WellString, so several maps of one well are all
                        // drawn.
                        if ((mapinfo != null) && mapinfo.WellIndex.Equals(WellIndex))
                        {
                            // Size is MapResolution times the scan range, not the ViewResolution
                            // used on the plate, scaled by the well factors and centred on the map
                            // load point.
                            float width = (float)((mapinfo.MapResolution.Width * mapinfo.ScanRangeX) * dishinfo.DrawWellHorizonScale);
                            float height = (float)((mapinfo.MapResolution.Height * mapinfo.ScanRangeY) * dishinfo.DrawWellVerticalScale);
                            float x = (float)((dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace) + (Math.Abs(mapinfo.MapLoadPoint.X - ((dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX)) + nDrawPointXInterval)) * dishinfo.DrawWellHorizonScale)) - (width / 2f);
                            float y = (float)((dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace) + (Math.Abs(mapinfo.MapLoadPoint.Y - ((dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY)) + num2)) * dishinfo.DrawWellVerticalScale)) - (height / 2f);
                            RectangleF rect = new RectangleF(x, y, width, height);
                            using (SolidBrush selectWellBrush = new SolidBrush(Color.FromArgb(100, 0, 0, 0)))
                            {
                                g.FillRectangle(selectWellBrush, rect);
                            }
                            // Channel must hold at least four flags. They fill the top-left,
                            // top-right, bottom-left and bottom-right quarters in that order.
                            if (mapinfo.Channel[0])
                            {
                                rect = new RectangleF(x, y, width / 2f, height / 2f);
                                using (SolidBrush channel1Brush = new SolidBrush(Color.FromArgb(100, 255, 0xff, 0xff)))
                                {
                                    g.FillRectangle(channel1Brush, rect);
                                }
                            }
                            if (mapinfo.Channel[1])
                            {
                                rect = new RectangleF(x + (width / 2f), y, width / 2f, height / 2f);
                                using (SolidBrush channel2Brush = new SolidBrush(Color.FromArgb(100, 0, 0xff, 0)))
                                {
                                    g.FillRectangle(channel2Brush, rect);
                                }
                            }
                            if (mapinfo.Channel[2])
                            {
                                rect = new RectangleF(x, y + (height / 2f), width / 2f, height / 2f);
                                using (SolidBrush channel3Brush = new SolidBrush(Color.FromArgb(100, 0xff, 0, 0)))
                                {
                                    g.FillRectangle(channel3Brush, rect);
                                }
                            }
                            if (mapinfo.Channel[3])
                            {
                                rect = new RectangleF(x + (width / 2f), y + (height / 2f), width / 2f, height / 2f);
                                using (SolidBrush channel4Brush = new SolidBrush(Color.FromArgb(100, 0, 0, 0xff)))
                                {
                                    g.FillRectangle(channel4Brush, rect);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the selected points of the selected well as filled rectangles. Each point's own
        /// DistanceX and DistanceY serve as the well offset when turning its stage position into
        /// well pixels.
        /// </summary>
        public void WellOptionPointDraw(Graphics g, VESSELINFO dishinfo, List<PLATEPOINT> stagepoints)
        {

            if (dishinfo.DistanceX <= 0.0)
            {
                return;
            }

            int nWell = -1;
            // m_nSelectedPlateIndex is zero-based and WellIndex one-based. With no selection (-1),
            // nWell becomes 0, so the -1 test below does not stop the loop, and only points whose
            // WellIndex is 0 would match.
            nWell = this.m_nSelectedPlateIndex + 1;

            if ((this.m_MagnificationInfo == null) || (nWell == -1))
            {
                return;
            }

            using (SolidBrush selectWellBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN1))
            {
                using(Pen selectWellpen = new Pen(Color.FromArgb(255,255,255,255),2))
                {
                    foreach (PLATEPOINT point in stagepoints)
                    {
                        if (point.bSelected && (point.WellIndex == nWell))
                        {
                            float x = (float)((dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace) + (Math.Abs(point.X - ((dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX)) + point.DistanceX)) * dishinfo.DrawWellHorizonScale));
                            float y = (float)((dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace) + (Math.Abs(point.Y - ((dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY)) + point.DistanceY)) * dishinfo.DrawWellVerticalScale));
                            // By default the rectangle is one field of view scaled to the well.
                            float width = (float)(this.m_MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale);
                            float height = (float)(this.m_MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale);
                            RectangleF rect;

                            if(this.m_ViewMode == Global.VIEWMODE.OPTION && this.m_TimelapseInfo.m_bScan)
                            {
                                // When scanning in OPTION mode the rectangle covers the tile grid,
                                // with each tile shrunk by the overlap. Example: width 1000,
                                // overlap 100, m_nScanX 3, scale 0.05 gives (900 * 3) * 0.05 = 135
                                // pixels.
                                int nScanWidth = this.m_MagnificationInfo.ViewResolution.Width - this.m_ScanInfo.m_OverlapDistance;
                                int nScanHeight = this.m_MagnificationInfo.ViewResolution.Height - this.m_ScanInfo.m_OverlapDistance;
                                width = (float)((nScanWidth * this.m_TimelapseInfo.m_nScanX) * dishinfo.DrawWellHorizonScale);
                                height = (float)((nScanHeight * this.m_TimelapseInfo.m_nScanY) * dishinfo.DrawWellVerticalScale);
                            }
                            // The top-left corner is snapped to whole pixels by adding 0.5 and
                            // casting to int; the size keeps its fraction.
                            rect = new RectangleF((float)((int)(x - (width / 2f) + 0.5f)), (float)((int)(y - (height / 2f) + 0.5f)), (float)width, (float)height);
                            g.FillRectangle(selectWellBrush, rect.X, rect.Y, rect.Width, rect.Height);

                            
                            if (this.m_ViewMode == Global.VIEWMODE.OPTION && this.m_TimelapseInfo.m_bScan)
                            {
                                // The 2-pixel white outline is inset by 1 pixel on each side, so
                                // the stroke, centred on the path, stays inside the filled area.
                                g.DrawRectangle(selectWellpen, rect.X + 1f, rect.Y + 1f, rect.Width - 2f, rect.Height - 2f);
                            }
                            
                            
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws the selected mouse-placed points of wellpointinfo. Their X and Y are used directly
        /// as drawing coordinates, with no LoadPoint offset or scale. Points flagged bMove use the
        /// moving brush, and all others use the origin brush.
        /// </summary>
        public void WellOptionPointDraw(Graphics g, VESSELINFO dishinfo, WELLPOINTINFO wellpointinfo)
        {

       
            using (SolidBrush originBrush = new SolidBrush(Color.FromArgb(200, Global.SoftwareInfo.DRALAREN_BLUE2)))
            {
                using (SolidBrush movingBrush = new SolidBrush(Color.FromArgb(200, Global.SoftwareInfo.DRALAREN_BLUE1)))
                {
                    foreach (PLATEPOINT point in wellpointinfo.m_WellMousePoint)
                    {
                        
                        if (point.bSelected)
                        {
                           
                            // Outside scan mode the size comes straight from m_ViewResolutionWidth
                            // and m_ViewResolutionHeight, unscaled. In scan mode it is replaced by
                            // the scaled tile-grid size, as in the other overload. That path reads
                            // m_MagnificationInfo without a null check.
                            float width = (float)wellpointinfo.m_ViewResolutionWidth;
                            float height = (float)wellpointinfo.m_ViewResolutionHeight;
                            

                            if (this.m_ViewMode == Global.VIEWMODE.OPTION && this.m_TimelapseInfo.m_bScan)
                            {
                                int nScanWidth  = this.m_MagnificationInfo.ViewResolution.Width - this.m_ScanInfo.m_OverlapDistance;
                                int nScanHeight = this.m_MagnificationInfo.ViewResolution.Height - this.m_ScanInfo.m_OverlapDistance;
                                width = (float)((nScanWidth * this.m_TimelapseInfo.m_nScanX) * dishinfo.DrawWellHorizonScale);
                                height = (float)((nScanHeight * this.m_TimelapseInfo.m_nScanY) * dishinfo.DrawWellVerticalScale);
                            }

                            g.FillRectangle(point.bMove ? movingBrush : originBrush, new RectangleF(new PointF((float)(point.X - (width / 2f)),(float )(point.Y - (height / 2f))), new SizeF((float)width, (float)height)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills an opaque rectangle for the scan tile grid around every selected option point on
        /// the plate drawing. It needs m_MagnificationInfo, m_ScanInfo and m_TimelapseInfo to be
        /// set, since none of them is checked here.
        /// </summary>
        public void PlateOptionScanAreaDraw(Graphics g, VESSELINFO dishinfo)
        {

           int nScanWidth  = m_MagnificationInfo.ViewResolution.Width - m_ScanInfo.m_OverlapDistance;
           int nScanHeight = m_MagnificationInfo.ViewResolution.Height - m_ScanInfo.m_OverlapDistance;

           // The grid size is in stage units: each tile is the view size minus the overlap, times
           // the tile count per axis. Example: height 800, overlap 100, m_nScanY 2 gives 1400.
           Size size = new Size(nScanWidth * m_TimelapseInfo.m_nScanX, nScanHeight * m_TimelapseInfo.m_nScanY);
           using (SolidBrush scanAreaBrush = new SolidBrush(Color.FromArgb(0xff, 0, 0xff, 0)))
           {
               foreach (PLATEPOINT point in this.m_PlateOptionPoint)
               {
                   if (point.bSelected)
                   {
                       // The centre is measured from LoadPoint plus the UpRadius minus Radius
                       // inset, without a per-well offset, then scaled to the plate.
                       float a = (float)(dishinfo.DrawPlateArea.X + Math.Abs(point.X - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX))) * dishinfo.DrawPlateScaleX);
                       float num2 = (float)(dishinfo.DrawPlateArea.Y + Math.Abs(point.Y - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY))) * dishinfo.DrawPlateScaleY);
                       RectangleF rect = new RectangleF((float)(a - ((size.Width * dishinfo.DrawPlateScaleX) / 2.0)), (float)(num2 - ((size.Height * dishinfo.DrawPlateScaleY) / 2.0)), (float)(size.Width * dishinfo.DrawPlateScaleX), (float)(size.Height * dishinfo.DrawPlateScaleY));
                       g.FillRectangle(scanAreaBrush, rect);
                   }
               }
           }
           
        }
    }
}

/*
 * Draws scan-progress overlays for time-lapse and map scans onto a well preview, polls the stage
 * position in the background, and turns a stage coordinate into a grid position on the vessel.
 * Every overlay maps a stage coordinate to pixels the same way: the absolute offset from the grid
 * origin (LoadPoint plus UpRadius minus Radius, plus the well's column and row offset), times the
 * draw scale, added to the well's draw area corner and spacing. DrawMapCompleteArea builds the
 * well image, calls DrawScanCompleteArea when a time-lapse scan is running, then hands the bitmap
 * to picWell. PositionCheckThread keeps requesting stage reads except while m_bTimelapseThread is
 * set. CheckStagePosition passes a position to PositionbyStagePoint, whose m_bPositionbyStagePoint
 * flag stops a second update from starting until the first ends. The plate mouse handlers capture
 * a composed plate image and the drag start point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Threading;

using STATLibrary;


namespace JuLIStage
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills three kinds of rectangles on g: one field of view at each point in
        /// m_PlateCompletePoint, a translucent red field of view at the current stage position, and
        /// a translucent green box the size of the whole scan grid centered on m_ScanPoint. The
        /// green box is drawn last, so it lies over the others.
        /// </summary>
        public void DrawScanCompleteArea(Graphics g, VESSELINFO dishinfo)
        {
            // Nothing is drawn unless the well pitch is positive, because the column offset below
            // is built from it.
            if (dishinfo.DistanceX <= 0)
            {
                return;
            }

            // Each tile advances by the view size less the overlap, so the scan extent is that
            // step times the tile count; e.g. a 1000x800 view with overlap 100 and a 3x2 grid
            // gives a 2700x1400 extent.
            int nWidth = m_MagnificationInfo.ViewResolution.Width - m_ScanInfo.m_OverlapDistance;
            int nHeight = m_MagnificationInfo.ViewResolution.Height - m_ScanInfo.m_OverlapDistance;

            Size sizeScan = new Size(nWidth * m_TimelapseInfo.m_nScanX, nHeight * m_TimelapseInfo.m_nScanY);

            PLATEPOINT startStagePoint = m_Serial.m_StagePosition.Clone() as PLATEPOINT;
            PLATEPOINT lastStagePoint = m_ScanPoint;
            // PointIndex is 1-based and row-major over nX columns, so the row is (PointIndex-1)/nX
            // by integer division and the zero-based column is PointIndex minus row*nX minus 1;
            // e.g. nX=4 and PointIndex=6 give row 1 and column 1, so both offsets are one pitch.
            Int32 distanceX = (Int32)(dishinfo.DistanceX * (dishinfo.PointIndex - ((dishinfo.PointIndex - 1) / dishinfo.nX) * dishinfo.nX - 1));
            Int32 distanceY = (Int32)(dishinfo.DistanceY * ((dishinfo.PointIndex - 1) / dishinfo.nX));

            // Stage to pixel: distance from this well's origin, taken as an absolute value, times
            // the draw scale, plus the draw area corner and margin. The last point and every
            // completed point use the same formula, so all rectangles share one frame.
            PointF startPoint = new PointF((float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(startStagePoint.X - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX) + distanceX)) * dishinfo.DrawWellHorizonScale),
                (float)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace + Math.Abs(startStagePoint.Y - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY) + distanceY)) * dishinfo.DrawWellVerticalScale));

            PointF lastPoint = new PointF((float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(lastStagePoint.X - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX) + distanceX)) * dishinfo.DrawWellHorizonScale),
                (float)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace + Math.Abs(lastStagePoint.Y - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY) + distanceY)) * dishinfo.DrawWellVerticalScale));

            // One field of view, scaled and centered on the current stage position.
            RectangleF rectStartangle = new RectangleF((float)(startPoint.X - (m_MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale) / 2),
                (float)(startPoint.Y - (m_MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale) / 2),
                (float)(m_MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale), (float)(m_MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale));

            // The full scan extent, centered on m_ScanPoint rather than on the stage position.
            RectangleF rectLastangle = new RectangleF((float)(lastPoint.X - (sizeScan.Width * dishinfo.DrawWellHorizonScale) / 2),
                (float)(lastPoint.Y - (sizeScan.Height * dishinfo.DrawWellVerticalScale) / 2),
                (float)(sizeScan.Width * dishinfo.DrawWellHorizonScale), (float)(sizeScan.Height * dishinfo.DrawWellVerticalScale));


            using (SolidBrush scanBrush = new SolidBrush(Color.FromArgb(25, 255, 0, 0)))
            {
                if (m_PlateCompletePoint.Count > 0)
                {
                    // Each completed point gets a one-view rectangle in the same frame as the
                    // current view.
                    for (int i = 0; i < m_PlateCompletePoint.Count; i++)
                    {
                        PointF MapStagePoint = new PointF((float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(m_PlateCompletePoint[i].X - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX) + distanceX)) * dishinfo.DrawWellHorizonScale),
                        (float)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace + Math.Abs(m_PlateCompletePoint[i].Y - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY) + distanceY)) * dishinfo.DrawWellVerticalScale));

                        RectangleF rectMapangle = new RectangleF((float)(MapStagePoint.X - (m_MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale) / 2),
                            (float)(MapStagePoint.Y - (m_MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale) / 2),
                            (float)(m_MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale), (float)(m_MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale));

                        using (SolidBrush scanmapBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN1))
                        {
                            g.FillRectangle(scanmapBrush, rectMapangle);
                        }
                    }
                }

                // The red current view is filled after the completed tiles, so it stays visible on
                // top of them.
                g.FillRectangle(scanBrush, rectStartangle);
            }

            using (SolidBrush lastBrush = new SolidBrush(Color.FromArgb(50, 0, 255, 0)))
            {
                g.FillRectangle(lastBrush, rectLastangle);
            }
        }

        /// <summary>
        /// Rebuilds the well preview from scratch on each call and replaces picWell's image. Map
        /// overlays use m_MapInfo's magnification and the DistanceX and DistanceY of its load
        /// point, not the time-lapse settings, and the stagepoint argument, not the live stage
        /// position, marks the current view.
        /// </summary>
        public void DrawMapCompleteArea(VESSELINFO dishinfo, PLATEPOINT stagepoint, bool bDrawPoint, bool bScanning, bool bSeleted)
        {
            // Width is used for both sides, matching the square vessel rectangle below, which is
            // also sized from DrawWellRadiusX alone.
            Bitmap image = new Bitmap(m_PreviewWellSize.Width, m_PreviewWellSize.Width);

            using (Graphics g = Graphics.FromImage(image))
            {
                ClassFunctions.PlateImageDrawByVessel(g, dishinfo, new Rectangle((int)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace), (int)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace), (int)(dishinfo.DrawWellRadiusX * 2 - 2), (int)(dishinfo.DrawWellRadiusX * 2 - 2)));

                if (bDrawPoint)
                {
                    WellCurrentPointDraw(g, dishinfo, m_PreviewWellSize, m_Serial.m_StagePosition, m_MagnificationInfo, m_ViewMode);
                }

                WellDefaultPointDraw(g, dishinfo, m_PlateDefaultPoint);

                // The time-lapse overlay is drawn before the map overlay, so map rectangles land
                // on top of it.
                if (bScanning)
                {
                    DrawScanCompleteArea(g, dishinfo);
                }

                // Map tiles have no overlap term, so the extent is simply the view size times
                // ScanRangeX and ScanRangeY.
                Size sizeMapScan = new Size(m_MapInfo.MagnificationInfo.ViewResolution.Width * m_MapInfo.ScanRangeX, m_MapInfo.MagnificationInfo.ViewResolution.Height * m_MapInfo.ScanRangeY);

                PLATEPOINT startMapPoint = m_MapInfo.MapLoadPoint.Clone() as PLATEPOINT;


                RectangleF rectWellArea = new RectangleF((float)(m_PlateDefaultPoint[startMapPoint.WellIndex - 1].X - dishinfo.RadiusX), (float)(m_PlateDefaultPoint[startMapPoint.WellIndex - 1].Y - dishinfo.RadiusY),
                   dishinfo.RadiusX * 2, dishinfo.RadiusY * 2);

                // Current view position, taken from the stagepoint argument.
                PointF stagestartPoint = new PointF((float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(stagepoint.X - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX) + startMapPoint.DistanceX)) * dishinfo.DrawWellHorizonScale),
                (float)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace + Math.Abs(stagepoint.Y - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY) + startMapPoint.DistanceY)) * dishinfo.DrawWellVerticalScale));

                // Map load point, which is the center of the whole map extent.
                PointF startPoint = new PointF((float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(startMapPoint.X - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX) + startMapPoint.DistanceX)) * dishinfo.DrawWellHorizonScale),
                (float)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace + Math.Abs(startMapPoint.Y - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY) + startMapPoint.DistanceY)) * dishinfo.DrawWellVerticalScale));

                RectangleF rectstartMap = new RectangleF((float)(stagestartPoint.X - (m_MapInfo.MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale) / 2),
                    (float)(stagestartPoint.Y - (m_MapInfo.MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale) / 2),
                    (float)(m_MapInfo.MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale), (float)(m_MapInfo.MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale));

                RectangleF rectlastMap = new RectangleF((float)(startPoint.X - (sizeMapScan.Width * dishinfo.DrawWellHorizonScale) / 2),
                     (float)(startPoint.Y - (sizeMapScan.Height * dishinfo.DrawWellVerticalScale) / 2),
                     (float)(sizeMapScan.Width * dishinfo.DrawWellHorizonScale), (float)(sizeMapScan.Height * dishinfo.DrawWellVerticalScale));

                using (SolidBrush startMapBrush = new SolidBrush(Color.FromArgb(25, 255, 0, 0))) // red
                {

                    if (m_MapInfo.CompletePoint.Count > 0)
                    {
                        for (int i = 0; i < m_MapInfo.CompletePoint.Count; i++)
                        {
                            // A PLATEPOINT is built from each completed coordinate to get the well
                            // it falls in; points whose WellString differs from
                            // m_MapInfo.WellIndex are in another well and are not drawn.
                            PLATEPOINT candidate = new PLATEPOINT((double)m_MapInfo.CompletePoint[i].X, (double)m_MapInfo.CompletePoint[i].Y, 1, -1, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                            if (candidate.WellString.Equals(m_MapInfo.WellIndex))
                            {
                                PointF stageDrawPoint = new PointF((float)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace + Math.Abs(m_MapInfo.CompletePoint[i].X - (dishinfo.LoadPoint.X + (dishinfo.UpRadiusX - dishinfo.RadiusX) + startMapPoint.DistanceX)) * dishinfo.DrawWellHorizonScale),
                                (float)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace + Math.Abs(m_MapInfo.CompletePoint[i].Y - (dishinfo.LoadPoint.Y + (dishinfo.UpRadiusY - dishinfo.RadiusY) + startMapPoint.DistanceY)) * dishinfo.DrawWellVerticalScale));

                                RectangleF rectmapangle = new RectangleF((float)(stageDrawPoint.X - (m_MapInfo.MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale) / 2),
                                    (float)(stageDrawPoint.Y - (m_MapInfo.MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale) / 2),
                                    (float)(m_MapInfo.MagnificationInfo.ViewResolution.Width * dishinfo.DrawWellHorizonScale), (float)(m_MapInfo.MagnificationInfo.ViewResolution.Height * dishinfo.DrawWellVerticalScale));


                                using (SolidBrush scanmapBrush = new SolidBrush(Global.SoftwareInfo.DRALAREN_GREEN1))
                                {
                                    g.FillRectangle(scanmapBrush, rectmapangle);
                                }
                            }
                        }
                    }

                    // The red current view is filled after the green tiles so it stays on top of
                    // them.
                    g.FillRectangle(startMapBrush, rectstartMap);
                }

                using (SolidBrush lastMapBrush = new SolidBrush(Color.FromArgb(50, 0, 255, 0))) // lighgt green
                {
                    g.FillRectangle(lastMapBrush, rectlastMap);
                }
            }


            // The finished bitmap is handed to ChangePictureBoxImage for picWell and is not
            // disposed in this method.
            ClassFunctions.ChangePictureBoxImage(picWell, image, this, false);

        }

        /// <summary>
        /// Background loop that wakes once a second and requests a stage read only when the
        /// previous read has been answered, so at most one request is outstanding. m_nPositionCheck
        /// counts running loops, and clearing m_bPositionCheck ends the loop.
        /// </summary>
        public void PositionCheckThread(object _object)
        {
            m_bPositionCheck = true;
            m_nPositionCheck++;

            do
            {
                Thread.Sleep(1000);

                // Reads are skipped while a time-lapse runs; continue in a do-while still tests
                // m_bPositionCheck, so the loop can stop during a time-lapse too.
                if (m_bTimelapseThread == true)
                {
                    continue;
                }

                if (m_Serial.m_ResponseStatus.m_bStagePositionReadReponse)
                {
                    m_Serial.StagePositionReadRequest(true);
                }
            } while (m_bPositionCheck);

            m_bPositionCheck = false;
            m_nPositionCheck--;
        }

        /// <summary>
        /// Drops the update if one is already in progress. During a time-lapse the position is
        /// drawn against m_PlateMovePoint, otherwise against m_PlateDefaultPoint.
        /// </summary>
        private void CheckStagePosition(PLATEPOINT stagePosition)
        {
            if (m_bPositionbyStagePoint)
                return;

            if (m_bTimelapseThread)
            {
                PositionbyStagePoint(m_PreviewVesselInfo.m_VesselInfo.VesselType, stagePosition, m_PlateMovePoint);
            }
            else
            {
                PositionbyStagePoint(m_PreviewVesselInfo.m_VesselInfo.VesselType, stagePosition, m_PlateDefaultPoint);
            }

        }

        public void PrintCoordinateInfo(PLATEPOINT currentPoint)
        {
        }

        /// <summary>
        /// Converts the stage position to a 1-based column and row on the vessel grid, stores them
        /// in the time-lapse status and in PointIndex, then refreshes whichever view is active.
        /// </summary>
        private void PositionbyStagePoint(Global.VESSELTYPE dishType, PLATEPOINT currentPoint, List<PLATEPOINT> StagePoint)
        {
            m_bPositionbyStagePoint = true;
            try
            {
            System.Drawing.Point OrgPoint = new Point();
            // Offset from the grid origin; Math.Abs makes it positive on either side, so the range
            // check below is what rejects points before the origin.
            OrgPoint.X = Math.Abs((m_PreviewVesselInfo.m_VesselInfo.LoadPoint.X + (m_PreviewVesselInfo.m_VesselInfo.UpRadiusX - m_PreviewVesselInfo.m_VesselInfo.RadiusX)) - currentPoint.X);
            OrgPoint.Y = Math.Abs((m_PreviewVesselInfo.m_VesselInfo.LoadPoint.Y + (m_PreviewVesselInfo.m_VesselInfo.UpRadiusY - m_PreviewVesselInfo.m_VesselInfo.RadiusY)) - currentPoint.Y);
            // Offset over pitch, truncated, plus one; e.g. pitch 900 and offset 2500 give column
            // 3, and with nX 12 and row 2 that is position 15.
            int xPoint = (int)(OrgPoint.X / m_PreviewVesselInfo.m_VesselInfo.DistanceX) + 1;
            int yPoint = (int)(OrgPoint.Y / m_PreviewVesselInfo.m_VesselInfo.DistanceY) + 1;
            int nPos = ((yPoint - 1) * m_PreviewVesselInfo.m_VesselInfo.nX) + (xPoint);

            // Stored before the range check, so an out-of-range position still leaves these values
            // set.
            m_TimelapseStatusInfo.m_positionX = xPoint;
            m_TimelapseStatusInfo.m_positionY = yPoint;

            // A position is outside if it is before the stage init point, before LoadPoint, or
            // past nX columns or nY rows; then both vessel infos get PointIndex -1.
            if ((m_StageInitPoint.X <= currentPoint.X && m_StageInitPoint.Y <= currentPoint.Y) == false || m_PreviewVesselInfo.m_VesselInfo.LoadPoint.X > currentPoint.X || m_PreviewVesselInfo.m_VesselInfo.LoadPoint.Y > currentPoint.Y
                || m_PreviewVesselInfo.m_VesselInfo.nX < xPoint || m_PreviewVesselInfo.m_VesselInfo.nY < yPoint)
            {
                m_PreviewVesselInfo.m_VesselInfo.PointIndex = -1;
                m_PreviewVesselInfo.m_FullViewVesselInfo.PointIndex = -1;
                nPos = -1;
            }
            else
            {
                m_PreviewVesselInfo.m_VesselInfo.PointIndex = ((yPoint - 1) * m_PreviewVesselInfo.m_VesselInfo.nX) + (xPoint);
                m_PreviewVesselInfo.m_FullViewVesselInfo.PointIndex = ((yPoint - 1) * m_PreviewVesselInfo.m_VesselInfo.nX) + (xPoint);
            }

            // Main, option, record and admin modes redraw the plate view and focus controls; in
            // other modes only an open time-lapse progress window is updated.
            if ((byte)m_ViewMode == 0 || m_ViewMode == Global.VIEWMODE.OPTION || m_ViewMode == Global.VIEWMODE.RECORDMODE || m_ViewMode == Global.VIEWMODE.ADMINSYSTEM)
            {
                PlateViewDraw(m_PreviewVesselInfo.m_VesselInfo, StagePoint, currentPoint, true, true);

                if ((byte)m_ViewMode == 0 || m_ViewMode == Global.VIEWMODE.OPTION || m_ViewMode == Global.VIEWMODE.RECORDMODE)
                {
                }

                // Current focus 
                double dValue = currentPoint.Z;

                // The controls are updated through Invoke when this runs off the UI thread. The
                // slider is clamped to its range but the text shows raw Z: with range 0 to 1000
                // and Z 1200 the slider sits at 1000 while the text reads 1200.
                if (trbFocus1.InvokeRequired)
                {
                    trbFocus1.Invoke(new MethodInvoker(delegate ()
                    {
                        trbFocus1.moveToValue(Math.Min(Math.Max(trbFocus1.MinValue, dValue), trbFocus1.MaxValue));
                        txtFocus1.Text = dValue.ToString();
                    }));
                }
                else
                {
                    trbFocus1.moveToValue(Math.Min(Math.Max(trbFocus1.MinValue, dValue), trbFocus1.MaxValue));
                    txtFocus1.Text = dValue.ToString();
                }

                //XYZ Coordinate Info
                if ((byte)m_ViewMode == 0 || m_ViewMode == Global.VIEWMODE.OPTION || m_ViewMode == Global.VIEWMODE.RECORDMODE)
                {
                    PrintCoordinateInfo(currentPoint);
                }

                // Only the coordinates of the stage position are passed to the admin form.
                if (m_AdminSystemHandle != IntPtr.Zero)
                {
                    // Control.FromHandle returns null when no control owns the handle, so an admin
                    // form that no longer exists is skipped.
                    FormAdminSystemSetting formAdmin = (FormAdminSystemSetting)Control.FromHandle(m_AdminSystemHandle);
                    if (formAdmin != null)
                    {
                        formAdmin.SetStageReadPoint(currentPoint.X, currentPoint.Y, currentPoint.Z);
                    }
                }
            }
            else if (m_ProgressTimelapseHandle != IntPtr.Zero)
            {
                // Same lookup as for the admin form; the progress window gets the chosen point
                // list and the current position.
                FormProgressForTimelapse formTimelapse = (FormProgressForTimelapse)Control.FromHandle(m_ProgressTimelapseHandle);

                if (formTimelapse != null)
                {
                    formTimelapse.ChangePlateStatus(StagePoint, currentPoint, true, true, false, true);
                }
            }

            }
            finally
            {
            // The flag is cleared when the update ends, even if it throws.
            m_bPositionbyStagePoint = false;
            }
        }

        /// <summary>
        /// Starts a plate drag: snapshots the plate as shown (background plus overlay) into
        /// m_PlateImage and records the press point. In map mode it proceeds only while the make
        /// panel is shown; in main and record modes it proceeds only in map mode.
        /// </summary>
        private void picPlate_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_bMapMode && !m_bShowMakePannel)
            {
                return;
            }

            if ((byte)m_ViewMode == 0 || m_ViewMode == Global.VIEWMODE.RECORDMODE)
            {
                if (!m_bMapMode)
                {
                    return;
                }
            }

            if (this.picPlate.Image != null)
            {
                m_PlateImageSize = m_PreviewPlateSize;
                // The overlay image is drawn at the origin onto a copy of the background, so the
                // buffer holds the composed plate.
                using (Bitmap image = new Bitmap(picPlate.BackgroundImage))
                {
                    if (picPlate.Image != null)
                    {
                        using (Graphics g = Graphics.FromImage(image))
                        {
                            using (Bitmap wellsource = new Bitmap(picPlate.Image))
                            {
                                g.DrawImage(wellsource, new Point(0, 0));
                            }
                        }
                    }

                    ClassFunctions.GetBitmapBuffer(image, out m_PlateImage);
                }
            }
            // Drag state starts with no movement and with old and new points both at the press
            // location.
            m_bPlateDown = true;
            m_bPlateMove = false;
            m_OldPlateDown = e.Location;
            m_NewPlateDown = e.Location;
        }

        private void picPlate_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the plate tooltip; in option mode it also hides picPlateMouse.
        /// </summary>
        private void picPlate_MouseLeave(object sender, EventArgs e)
        {
            if (toolTip.Active)
            {
                toolTip.SetToolTip(picPlate, null);
            }

            if (m_ViewMode == Global.VIEWMODE.OPTION)
            {
                if (picPlateMouse.Visible)
                {
                    picPlateMouse.Visible = false;
                }
            }
        }
    }
}

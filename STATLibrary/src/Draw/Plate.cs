/*
 * Builds a VesselInfo that describes how a culture vessel is drawn in a preview, picking from the
 * vessel type where the vessel's usable inner area sits within an image of PlateSize. A single
 * static method runs an if/else chain over the vessel type; most branches scale PlateSize's width
 * and height by fixed fractions to get that inner rectangle. Every branch builds the well view as
 * a rectangle at the origin with size WellView. No state is kept between calls.
 */
using System;
using Vessel;
using System.Drawing;

namespace Draw
{
    public class Plate
    {
        #region Vessel Object

        /// <summary>
        /// 웰판 모습
        /// </summary>
        public static VesselInfo GetVesselPreviewInfo(PlateInfo PlateInfo, Point ZeroPoint, Information.VESSELTYPE VesselType, Point PlateStartPoint, Size PlateSize, Point WellStartPoint, Size WellView)
        {
            // Every branch assigns this, including the final else, so the method never returns
            // null.
            VesselInfo vInfo = null;
            if (VesselType == Information.VESSELTYPE.DISH100)
            {
                // Each fraction is truncated by the int cast. For a 200x100 plate the area starts
                // at (10, 10), since 10.5 truncates to 10, and has size 184x88.
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, PlateStartPoint, new RectangleF(new PointF((int)((float)PlateSize.Width * 0.05), (int)((float)PlateSize.Height * 0.105)), new Size((int)((float)PlateSize.Width * 0.92), (int)((float)PlateSize.Height * 0.88))), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            }
            else if (VesselType == Information.VESSELTYPE.DISH60)
            {
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, PlateStartPoint, new RectangleF(new PointF((int)((float)PlateSize.Width * 0.083), (int)((float)PlateSize.Height * 0.103)), new Size((int)((float)PlateSize.Width * 0.9), (int)((float)PlateSize.Height * 0.845))), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            }
            else if (VesselType == Information.VESSELTYPE.DISH35)
            {
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, PlateStartPoint, new RectangleF(new PointF((int)((float)PlateSize.Width * 0.14), (int)((float)PlateSize.Height * 0.155)), new Size((int)((float)PlateSize.Width * 0.78), (int)((float)PlateSize.Height * 0.73))), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            }
            else if (VesselType == Information.VESSELTYPE.FLASK25)
            {
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, PlateStartPoint, new RectangleF(new PointF((int)((float)PlateSize.Width * 0.18), (int)((float)PlateSize.Height * 0.195)), new Size((int)((float)PlateSize.Width * 0.68), (int)((float)PlateSize.Height * 0.63))), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            }
            else if (VesselType == Information.VESSELTYPE.FLASK75)
            {
                // This uses the same fractions as FLASK25. Dropping the float casts does not
                // change the result, because an int times a double literal is already computed in
                // double.
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, PlateStartPoint,
                    new RectangleF(new PointF((int)(PlateSize.Width * 0.18), (int)(PlateSize.Height * 0.195)),
                    new Size((int)(PlateSize.Width * 0.68), (int)(PlateSize.Height * 0.63))), WellStartPoint,
                    new RectangleF(new PointF(0, 0), WellView));
            }
            else if (VesselType == Information.VESSELTYPE.SLIDER)
            {
                // SLIDER uses a fixed pixel inset instead of fractions. For a 300x150 plate the
                // area starts at (20, 20) with size 275x125. Only the DISH, FLASK and SLIDER
                // branches pass the caller's PlateStartPoint and WellStartPoint through.
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, PlateStartPoint, new RectangleF(new PointF(20, 20), new Size(PlateSize.Width - 25, PlateSize.Height - 25)), WellStartPoint, new RectangleF(new PointF(0, 0), WellView));
            }
            else if (VesselType == Information.VESSELTYPE.GLASS)
            {
                // From here on, the plate and well start points are replaced with (0, 0), so the
                // caller's values are ignored for these types.
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, new Point(0, 0), new RectangleF(new PointF((int)((float)PlateSize.Width * 0.067), (int)((float)PlateSize.Height * 0.103)), new Size((int)((float)PlateSize.Width * 0.92), (int)((float)PlateSize.Height * 0.877))), new Point(0, 0), new RectangleF(new PointF(0, 0), WellView));
            }
            else if (VesselType == Information.VESSELTYPE.CCHIP)
            {
                // CCHIP gets exactly the same geometry as GLASS.
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, new Point(0, 0), new RectangleF(new PointF((int)((float)PlateSize.Width * 0.067), (int)((float)PlateSize.Height * 0.103)), new Size((int)((float)PlateSize.Width * 0.92), (int)((float)PlateSize.Height * 0.877))), new Point(0, 0), new RectangleF(new PointF(0, 0), WellView));
            }
            else if (VesselType == Information.VESSELTYPE.FLUIDIGM)
            {
                // This gives a narrow, tall area. For a 300x300 plate it starts at (80, 5) and is
                // 140x284 in size.
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, new Point(0, 0), new RectangleF(new PointF((int)((float)PlateSize.Width * 0.267), (int)((float)PlateSize.Height * 0.0167)), new Size((int)((float)PlateSize.Width * 0.467), (int)((float)PlateSize.Height * 0.948))), new Point(0, 0), new RectangleF(new PointF(0, 0), WellView));
            }
            else if (VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
            {
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, new Point(0, 0), new RectangleF(new PointF((int)((float)PlateSize.Width * 0.110), (int)((float)PlateSize.Height * 0.0387)), new Size((int)((float)PlateSize.Width * 0.767), (int)((float)PlateSize.Height * 0.948))), new Point(0, 0), new RectangleF(new PointF(0, 0), WellView));
            }
            else
            {
                // Any vessel type not matched above falls back to these fractions. For a 200x100
                // plate that gives an area at (18, 11) of size 176x88.
                vInfo = new VesselInfo(PlateInfo, ZeroPoint, VesselType, new Point(0, 0), new RectangleF(new PointF((int)((float)PlateSize.Width * 0.09), (int)((float)PlateSize.Height * 0.11)), new Size((int)((float)PlateSize.Width * 0.88), (int)((float)PlateSize.Height * 0.88))), new Point(0, 0), new RectangleF(new PointF(0, 0), WellView));
            }
            return vInfo;
        }

        #endregion
    }
}

/*
 * Models stage points on a vessel and the vessel geometry used to place and draw them. VESSELINFO
 * turns a plate-type record into well pitch, grid counts, a load point and scale factors that fit
 * the whole plate and one well into given screen rectangles. PREVIEWVESSELINFO lays out those two
 * rectangles and builds a VESSELINFO from them. PLATEPOINT takes a VESSELINFO at construction and
 * derives its well index, well label and offsets from it, so the VESSELINFO must be fully set up
 * before points are made from it. PREVIEWINFO holds a zoom level and a view rectangle, and the two
 * serializable geometry classes deep-copy themselves through binary serialization.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace JuLIStage
{
    /// <summary>
    /// One stage position with per-channel focus and camera settings plus the well it falls in.
    /// Serializable is needed because Clone round-trips the object through BinaryFormatter, which
    /// also requires every field type (CAMERASETVALUE, IMAGECOUNTINFO, the DateTime list) to be
    /// serializable.
    /// </summary>
    [Serializable]
    public class PLATEPOINT
    {
        /// <summary>
        /// Stage coordinates. X and Y are measured against the vessel LoadPoint to find the grid
        /// cell, and Z seeds every channel focus in the positional constructors.
        /// </summary>
        private int m_X = 0;
        private int m_Y = 0;
        private int m_Z = 0;
        /// <summary>
        /// Offsets of this point's grid cell from the first cell, rebuilt from the well index at
        /// the end of each positional constructor. They are stored as double but computed through a
        /// float cast.
        /// </summary>
        private double m_DistanceX;
        private double m_DistanceY;

        /// <summary>
        /// Four per-channel slots indexed 0 to 3 directly, so a fifth channel would throw
        /// IndexOutOfRangeException.
        /// </summary>
        public int[] m_ChannelFocus = new int[4] ;

        public bool m_bUseCameraSetValue = false;
        public CAMERASETVALUE[] m_CameraSetValue = new CAMERASETVALUE[4];
        /// <summary>
        /// Per-channel counts start at -1 in every constructor, alongside the -1 camera values.
        /// </summary>
        public int[] ImageCount = new int[4];
        public List<DateTime> ImageCaputeCompleteTime = new List<DateTime>();

        private int m_MoveIndex;

        /// <summary>
        /// WellIndex is 1-based for grid cells and -1 for cells in a gap of a dish, glass or chip
        /// layout, where WellString is empty.
        /// </summary>
        private int m_WellIndex;
        private string m_WellString;

        private bool m_bSelected;
        private bool m_bContain;
        private bool m_bMove;
        private bool m_bManualFocus;

        public int m_nAFoffset;
        private bool m_bConfluenceComplete;

        /// <summary>
        /// Filled only by GetRow and GetColumn, so they stay 0 when the caller supplies a well
        /// index or label.
        /// </summary>
        private int m_Row;
        private int m_Column;

        public IMAGECOUNTINFO m_ImageCount;

        public string m_Name;

        private int m_QuickPosition;

        /// <summary>
        /// Parameterless form: no well is derived, so WellIndex stays 0 and WellString null, and
        /// each channel focus, camera value and image count is -1 rather than copied from Z.
        /// </summary>
        public PLATEPOINT()
        {
            m_X = 0;
            m_Y = 0;
            m_Z = 0;
            m_QuickPosition = 0;
            m_ChannelFocus[0] = -1;
            m_ChannelFocus[1] = -1;
            m_ChannelFocus[2] = -1;
            m_ChannelFocus[3] = -1;
            m_CameraSetValue[0] = new CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[1] = new CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[2] = new CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[3] = new CAMERASETVALUE(-1, -1, -1);
            ImageCount[0] = -1;
            ImageCount[1] = -1;
            ImageCount[2] = -1;
            ImageCount[3] = -1;
            ImageCaputeCompleteTime.Clear();
            m_bSelected = false;
            m_bMove = false;
        }
        /// <summary>
        /// Truncates x and y toward zero (12.9 becomes 12, -12.9 becomes -12) and forwards to the
        /// seven-argument constructor. Although vesselinfo defaults to null, that constructor
        /// dereferences it, so a real VESSELINFO must be passed.
        /// </summary>
        public PLATEPOINT(double x, double y, int z = 0, int index = 0, VESSELINFO _vesselinfo = null, int wellIndex = -1, string wellstring = null) : this((int)x, (int)y, z, index, _vesselinfo, wellIndex, wellstring) { }
        /// <summary>
        /// Places the point on the vessel grid: GetRow and GetColumn measure X and Y against
        /// LoadPoint, the vessel type picks how the cell becomes an index and label, and the
        /// offsets are then rebuilt from the index. vesselinfo must be non-null with nX nonzero.
        /// DistanceX and DistanceY must also be nonzero when the well is derived here.
        /// </summary>
        public PLATEPOINT(int x, int y, int z, int index, VESSELINFO vesselinfo, int wellIndex = -1, string wellstring = null)
        {
            m_X = x;
            m_Y = y;
            m_Z = z;
            m_MoveIndex = index;
            // Each channel starts focused at the given Z.
            m_ChannelFocus[0] = z;
            m_ChannelFocus[1] = z;
            m_ChannelFocus[2] = z;
            m_ChannelFocus[3] = z;
            m_CameraSetValue[0] = new CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[1] = new CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[2] = new CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[3] = new CAMERASETVALUE(-1, -1, -1);
            ImageCount[0] = -1;
            ImageCount[1] = -1;
            ImageCount[2] = -1;
            ImageCount[3] = -1;
            ImageCaputeCompleteTime.Clear();
            m_bSelected = false;
            // The grid mapping runs only when neither a well index nor a label is supplied.
            // Passing either one skips it, so a given index with a null label keeps the null.
            if (wellIndex < 0 && wellstring == null)
            {
                // The row comes from the X axis and the column from the Y axis, so below the
                // column picks the letter and the row the number.
                int nRow = GetRow(vesselinfo);
                int nCol = GetColumn(vesselinfo);

                // Fluidigm numbering runs across nY cells per row: with nY 48, row 1 and column 4
                // give 4 + 1 + 48 = 53 and the label P53.
                if (vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
                {
                    m_WellIndex = nCol + 1 + nRow * vesselinfo.nY;
                    m_WellString = string.Format("P{0:00}", nCol + 1 + nRow * vesselinfo.nY);
                }
                else if (vesselinfo.VesselType == Global.VESSELTYPE.DISH60)
                {
                    // DISH60 rows 13 to 16 are a gap, and rows from 17 on are renumbered down by 4
                    // so labels continue. In column 0, row 12 gives A13 and row 17 gives A14.
                    if (nRow > 16)
                    {
                        m_WellIndex = vesselinfo.nX * nCol + nRow + 1;

                        m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow - 4 + 1);
                    }
                    else if (nRow > 12)
                    {
                        // Gap cells get index -1 and an empty label.
                        m_WellIndex = -1;
                        m_WellString = "";
                    }
                    else
                    {
                        m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                        m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow + 1);
                    }
                }
                else if (vesselinfo.VesselType == Global.VESSELTYPE.DISH35)
                {
                    // DISH35 leaves rows 9 to 16 as a gap and shifts later rows down by 8: row 8
                    // labels as 09 and row 17 as 10.
                    if (nRow > 16)
                    {
                        m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                        m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow - 8 + 1);
                    }
                    else if (nRow > 8)
                    {
                        m_WellIndex = -1;
                        m_WellString = "";
                    }
                    else
                    {
                        m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                        m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow + 1);
                    }
                }
                else if (vesselinfo.VesselType == Global.VESSELTYPE.GLASS || vesselinfo.VesselType == Global.VESSELTYPE.CCHIP)
                {
                    // GLASS and CCHIP split on the column instead. Columns 8 to 11 are a gap and
                    // later columns take letters 4 back, so column 7 is H and column 12 is I. The
                    // index set here is overwritten with -1 in the gap.
                    m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                    if (nCol > 11)
                    {
                        m_WellString = string.Format("{0}{1:00}", (char)('A' + (nCol - 4)), nRow + 1);
                    }
                    else if (nCol > 7)
                    {
                        m_WellIndex = -1;
                        m_WellString = "";
                    }
                    else
                    {
                        m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow + 1);
                    }
                }
                else
                {
                    // Every other type counts nX cells per column: nX 12, column 1, row 2 gives 12
                    // + 2 + 1 = 15 and label B03.
                    m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                    m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow + 1);
                }
            }
            else
            {
                m_WellIndex = wellIndex;
                m_WellString = wellstring;
            }

            // Rebuilds the cell offsets from WellIndex with integer division. For index 15 and nX
            // 12, (15 - 1) / 12 = 1, so X uses 15 - 12 - 1 = 2 pitches and Y uses 1. An nX of zero
            // throws DivideByZeroException here for every vessel type, since this runs before the
            // Fluidigm override.
            m_DistanceX = (float)(vesselinfo.DistanceX * (WellIndex - (WellIndex - 1) / vesselinfo.nX * vesselinfo.nX - 1));
            m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) / vesselinfo.nX));
            if (vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
            {
                // Fluidigm indexes are laid out by nY, so the offsets come from quotient and
                // remainder by nY. Index 53 with nY 48 gives 1 pitch in X and 4 in Y, recovering
                // row 1 and column 4.
                m_DistanceX = (float)(vesselinfo.DistanceX * ((WellIndex - 1) / vesselinfo.nY));
                m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) % vesselinfo.nY));
               
            }
            m_bMove = false;
        }
        /// <summary>
        /// Same as the constructor above except that bSelected is taken from the caller. Its well
        /// mapping repeats the one above, so a change to one must be made to both to keep points
        /// consistent.
        /// </summary>
        public PLATEPOINT(int x, int y, int z, int index, bool bselected, VESSELINFO vesselinfo, int wellIndex = -1, string wellstring = null)
        {
            m_X = x;
            m_Y = y;
            m_Z = z;
            m_MoveIndex = index;
            m_ChannelFocus[0] = z;
            m_ChannelFocus[1] = z;
            m_ChannelFocus[2] = z;
            m_ChannelFocus[3] = z;
            m_CameraSetValue[0] = new CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[1] = new CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[2] = new CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[3] = new CAMERASETVALUE(-1, -1, -1);
            ImageCount[0] = -1;
            ImageCount[1] = -1;
            ImageCount[2] = -1;
            ImageCount[3] = -1;
            ImageCaputeCompleteTime.Clear();
            m_bSelected = bselected;
            if (wellIndex < 0 && wellstring == null)
            {
                int nRow = GetRow(vesselinfo);
                int nCol = GetColumn(vesselinfo);
                
                if (vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
                {
                    m_WellIndex = nCol + 1 + nRow * vesselinfo.nY;
                    m_WellString = string.Format("P{0:00}", nCol + 1 + nRow * vesselinfo.nY);
                }
                else if (vesselinfo.VesselType == Global.VESSELTYPE.DISH60)
                {
                    if (nRow > 16)
                    {
                        m_WellIndex = vesselinfo.nX * nCol + nRow + 1;

                        m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow - 4 + 1);
                    }
                    else if (nRow > 12)
                    {
                        m_WellIndex = -1;
                        m_WellString = "";
                    }
                    else
                    {
                        m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                        m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow + 1);
                    }
                }
                else if (vesselinfo.VesselType == Global.VESSELTYPE.DISH35)
                {
                    if (nRow > 16)
                    {
                        m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                        m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow - 8 + 1);
                    }
                    else if (nRow > 8)
                    {
                        m_WellIndex = -1;
                        m_WellString = "";
                    }
                    else
                    {
                        m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                        m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow + 1);
                    }
                }
                else if (vesselinfo.VesselType == Global.VESSELTYPE.GLASS || vesselinfo.VesselType == Global.VESSELTYPE.CCHIP)
                {

                    if (nCol > 11)
                    {
                        m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                        m_WellString = string.Format("{0}{1:00}", (char)('A' + (nCol - 4)), nRow + 1);
                    }
                    else if (nCol > 7)
                    {
                        m_WellIndex = -1;
                        m_WellString = "";
                    }
                    else
                    {
                        m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                        m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow + 1);
                    }

                }
                else
                {
                    m_WellIndex = vesselinfo.nX * nCol + nRow + 1;
                    m_WellString = string.Format("{0}{1:00}", (char)('A' + nCol), nRow + 1);
                }
            }
            else
            {
                m_WellIndex = wellIndex;
                m_WellString = wellstring;
            }

            m_DistanceX = (float)(vesselinfo.DistanceX * (WellIndex - (WellIndex - 1) / vesselinfo.nX * vesselinfo.nX - 1));
            m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) / vesselinfo.nX));
            if (vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
            {
                m_DistanceX = (float)(vesselinfo.DistanceX * ((WellIndex - 1) / vesselinfo.nY));
                m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) % vesselinfo.nY));
            }

            m_bMove = false;
        }
        /// <summary>
        /// Whole pitches between X and the load point, truncated. The absolute difference makes the
        /// side of the load point irrelevant, e.g. |0 - 18000| / 9000 = 2. The result is also
        /// cached in m_Row.
        /// </summary>
        private int GetRow(VESSELINFO dishinfo)
        {
            m_Row = (int)(System.Math.Abs(dishinfo.LoadPoint.X - m_X) / dishinfo.DistanceX);
            return m_Row;
        }
        /// <summary>
        /// Same as GetRow on the Y axis with DistanceY, caching into m_Column.
        /// </summary>
        private int GetColumn(VESSELINFO dishinfo)
        {
            m_Column = (int)(System.Math.Abs(dishinfo.LoadPoint.Y - m_Y) / dishinfo.DistanceY);
            return m_Column;
        }
        public double DistanceX
        {
            get { return m_DistanceX; }
        }
        public double DistanceY
        {
            get { return m_DistanceY; }
        }
        public int Row
        {
            get { return m_Row; }
            set { m_Row = value; }
        }
        public int Column
        {
            get { return m_Column; }
            set { m_Column = value; }
        }
        public int X
        {
            get { return m_X; }
            set { m_X = value; }
        }
        /// <summary>
        /// Magnitude of the stored coordinate; X itself keeps its sign.
        /// </summary>
        public int AbsX
        {
            get { return Math.Abs(m_X); }
        }
        public int Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }
        public int AbsY
        {
            get { return Math.Abs(m_Y); }
        }
        public int Z
        {
            get { return m_Z; }
            set { m_Z = value; }
        }
        public int AbsZ
        {
            get { return Math.Abs(m_Z); }
        }
        public int QuickPosition
        {
            get { return m_QuickPosition; }
            set { m_QuickPosition = value; }
        }
        public int MoveIndex
        {
            get { return m_MoveIndex; }
            set { m_MoveIndex = value; }
        }
        /// <summary>
        /// Setting WellIndex or WellString later does not refresh DistanceX, DistanceY, Row or
        /// Column, which were fixed at construction.
        /// </summary>
        public int WellIndex
        {
            get { return m_WellIndex; }
            set { m_WellIndex = value; }
        }
        public string WellString
        {
            get { return m_WellString; }
            set { m_WellString = value; }
        }

        public bool bManualFocus
        {
            get { return m_bManualFocus; }
            set { m_bManualFocus = value; }
        }
        public bool bMove
        {
            get { return m_bMove; }
            set { m_bMove = value; }
        }
        public bool bContain
        {
            get { return m_bContain; }
            set { m_bContain = value; }
        }
        public bool bSelected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; }
        }

        public bool bComfluenceComplete
        {
            get { return m_bConfluenceComplete; }
            set { m_bConfluenceComplete = value; }
        }

        /// <summary>
        /// Deep copy: serializes to a memory stream, rewinds so Deserialize reads from byte 0, then
        /// deserializes. The caller gets an object and must cast it, and a SerializationException
        /// is thrown if any reachable field type is not serializable.
        /// </summary>
        public object Clone()
        {
            object item = null;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (System.IO.Stream str = new System.IO.MemoryStream())
            {
                binaryFormatter.Serialize(str, this);

                str.Seek(0, System.IO.SeekOrigin.Begin);

                item = binaryFormatter.Deserialize(str);

                str.Close();
            }
            return item;
        }
    }
    /// <summary>
    /// Geometry of one vessel: grid size from its type, well pitch and radii from a PLATEINFO
    /// record, and scale factors that fit the whole plate into one rectangle and a single well into
    /// another. All derived values are computed once in SetWellInfo, and the property setters only
    /// store. Changing a distance or radius afterwards therefore leaves the drawing values stale.
    /// </summary>
    [Serializable]
    public class VESSELINFO
    {
        /// <summary>
        /// Centre-to-centre pitch between neighbouring wells. PLATEPOINT divides by these, so they
        /// must be nonzero before points are built.
        /// </summary>
        private double m_DistanceX;
        private double m_DistanceY;
        private System.Drawing.Point m_Center = new System.Drawing.Point(0, 0);

        /// <summary>
        /// Top-left corner of the first well's bounding box, set in SetWellInfo as Center minus the
        /// up-radii.
        /// </summary>
        private System.Drawing.Point m_LoadPoint = new System.Drawing.Point(0, 0);

        private int m_ZPoint;
        /// <summary>
        /// Two radii per axis: the Up radii size the plate layout and load point, and the plain
        /// radii size the single-well drawing.
        /// </summary>
        private int m_RadiusX;
        private int m_UpRadiusX;
        private int m_RadiusY;
        private int m_UpRadiusY;
        private double m_SpaceX;
        private double m_SpaceY;
        /// <summary>
        /// Grid counts per axis, filled from the vessel type; zero until SetWellInfo runs.
        /// </summary>
        private int m_nx;
        private int m_ny;
        private int m_nPointIndex;

        private Global.VESSELTYPE m_VesselType = Global.VESSELTYPE.WELL6;

        private System.Drawing.RectangleF m_DrawPlateArea;
        private System.Drawing.RectangleF m_DrawWellArea;

        private double m_DrawHorizonDistance;
        private double m_DrawVerticalDistance;

        private double m_DrawPlateRadiusX;
        private double m_DrawPlateRadiusY;
        private double m_DrawPlateHorizonSpace;
        private double m_DrawPlateVerticalSpace;

        public double m_DrawPlateSpaceX;
        public double m_DrawPlateSpaceY;

        private double m_DrawWellRadiusX;
        private double m_DrawWellRadiusY;
        private double m_DrawWellHorizonSpace;
        private double m_DrawWellVerticalSpace;

        private double m_DrawPlateScaleX;
        private double m_DrawPlateScaleY;

        private double m_DrawWellHorizonScale;
        private double m_DrawWellVerticalScale;

        /// <summary>
        /// Leaves pitch and grid counts at zero, which PLATEPOINT cannot divide by. This form only
        /// suits an object whose values are given later through the setters or replaced.
        /// </summary>
        public VESSELINFO()
        {
            m_DistanceX = 0;
            m_Center = new Point(0, 0);
            m_ZPoint = 0;
            m_nx = 0;
            m_ny = 0;
        }
        /// <summary>
        /// Shifts initPoint by a fixed origin, adds the plate record's offset to get the centre,
        /// and hands everything to SetWellInfo with Z -1. If no record matches the type, only
        /// VesselType is set and all geometry stays zero.
        /// </summary>
        public VESSELINFO(PLATEINFO PlateInfo, Point initPoint, Global.VESSELTYPE dishType, Point PlateStartPoint, System.Drawing.RectangleF PlateView, Point PlateWellPoint, System.Drawing.RectangleF WellView)
        {
            m_VesselType = dishType;

            Point ZeroPoint = new Point(12000, 10000);
            // This local hides the field of the same name; the field is assigned later inside
            // SetWellInfo. For initPoint (30000, 25000) the local is (18000, 15000).
            System.Drawing.Point m_LoadPoint = new Point(initPoint.X - ZeroPoint.X, initPoint.Y - ZeroPoint.Y);

            PLATEINFO.PLATE PlateInfomation = PlateInfo.GetPlateInfoByPlateType(dishType);
            if (PlateInfomation != null)
            {
                SetWellInfo(PlateInfomation.m_RadiusX,PlateInfomation.m_UpRadiusX, PlateInfomation.m_RadiusY, PlateInfomation.m_UpRadiusY, PlateInfomation.m_SpacingX, PlateInfomation.m_SpacingY, (int)m_LoadPoint.X + PlateInfomation.m_OffSet.X , (int)m_LoadPoint.Y + PlateInfomation.m_OffSet.Y, -1, PlateStartPoint, PlateView, PlateWellPoint, WellView);
            }

        }
        /// <summary>
        /// Same as above but stores the given Z position instead of -1.
        /// </summary>
        public VESSELINFO(PLATEINFO PlateInfo, Point initPoint, Global.VESSELTYPE dishType, int zposition, Point PlateStartPoint, System.Drawing.RectangleF PlateView, Point PlateWellPoint, System.Drawing.RectangleF WellView)
        {
            m_VesselType = dishType;
            Point ZeroPoint = new Point(12000, 10000);
            System.Drawing.Point m_LoadPoint = new Point(initPoint.X - ZeroPoint.X, initPoint.Y - ZeroPoint.Y);

            PLATEINFO.PLATE PlateInfomation = PlateInfo.GetPlateInfoByPlateType(dishType);
            if (PlateInfomation != null)
            {
                SetWellInfo(PlateInfomation.m_RadiusX,PlateInfomation.m_UpRadiusX, PlateInfomation.m_RadiusY, PlateInfomation.m_UpRadiusY, PlateInfomation.m_SpacingX, PlateInfomation.m_SpacingY, (int)m_LoadPoint.X + PlateInfomation.m_OffSet.X, (int)m_LoadPoint.Y + PlateInfomation.m_OffSet.Y, zposition, PlateStartPoint, PlateView, PlateWellPoint, WellView);
            }
        }
        /// <summary>
        /// Order matters here. The grid counts must be set before the plate size is computed, and
        /// the plate scale before the drawing values. A type missing from the chain keeps its
        /// previous nx and ny, which are zero on a new object.
        /// </summary>
        void SetWellInfo(int radiusX, int upradiusX, int radiusY, int upradiusY, double distanceX, double distanceY, int xposition, int yposition, int zposition, Point PlateStartPoint, RectangleF PlateView, Point PlateWellPoint, RectangleF WellView)
        {
            m_DistanceX = distanceX;
            m_DistanceY = distanceY;

            if (m_VesselType == Global.VESSELTYPE.UNDEFINED)
            {
                m_nx = 3;
                m_ny = 2;
            }
            else if (m_VesselType == Global.VESSELTYPE.WELL6)
            {
                m_nx = 3;
                m_ny = 2;
            }
            else if (m_VesselType == Global.VESSELTYPE.WELL12)
            {
                m_nx = 4;
                m_ny = 3;
            }
            else if (m_VesselType == Global.VESSELTYPE.WELL24)
            {
                m_nx = 6;
                m_ny = 4;
            }
            else if (m_VesselType == Global.VESSELTYPE.WELL48)
            {
                m_nx = 8;
                m_ny = 6;
            }
            else if (m_VesselType == Global.VESSELTYPE.WELL96)
            {
                m_nx = 12;
                m_ny = 8;
            }
            else if (m_VesselType == Global.VESSELTYPE.WELL384)
            {
                m_nx = 24;
                m_ny = 16;
            }
            else if (m_VesselType == Global.VESSELTYPE.WELL96WH)
            {
                m_nx = 12;
                m_ny = 8;
            }
            else if (m_VesselType == Global.VESSELTYPE.DISH100)
            {
                m_nx = 20;
                m_ny = 20;
            }
            else if (m_VesselType == Global.VESSELTYPE.DISH60)
            {
                m_nx = 30;
                m_ny = 13;
            }
            else if (m_VesselType == Global.VESSELTYPE.DISH35)
            {
                m_nx = 26;
                m_ny = 9;
            }
            else if (m_VesselType == Global.VESSELTYPE.FLASK25)
            {
                m_nx = 15;
                m_ny = 7;
            }
            else if (m_VesselType == Global.VESSELTYPE.FLASK75)
            {
                m_nx = 15;
                m_ny = 7;
            }
            else if (m_VesselType == Global.VESSELTYPE.SLIDER)
            {
                m_nx = 4 * 4;
                m_ny = 10;
            }
            else if (m_VesselType == Global.VESSELTYPE.GLASS)
            {
                m_nx = 22;
                m_ny = 20;
            }
            else if (m_VesselType == Global.VESSELTYPE.CCHIP)
            {
                m_nx = 22;
                m_ny = 20;
            }
            else if (m_VesselType == Global.VESSELTYPE.FLUIDIGM) //fluidigm
            {
                m_nx = 2;
                m_ny = 48;
            }
            else if (m_VesselType == Global.VESSELTYPE.FLUIDIGM_HT) //fluidigm
            {
                m_nx = 20;
                m_ny = 40;
            }

            m_Center = new Point(xposition, yposition);
            m_ZPoint = zposition;
            m_RadiusX = radiusX;
            m_UpRadiusX = upradiusX;
            m_RadiusY = radiusY;
            m_UpRadiusY = upradiusY;
            // Edge-to-edge gap between wells: pitch 9000 with up-radius 3000 leaves 9000 - 6000 =
            // 3000.
            m_SpaceX = m_DistanceX - (m_UpRadiusX * 2);
            m_SpaceY = m_DistanceY - (m_UpRadiusY * 2);

            m_LoadPoint = new Point(m_Center.X - m_UpRadiusX, m_Center.Y - m_UpRadiusY);
            // nx wells plus nx - 1 gaps, which equals (nx - 1) pitches plus one well width. nx 12,
            // up-radius 3000 and gap 3000 give 72000 + 33000 = 105000.
            int PlateWidth = (int)(m_UpRadiusX * 2 * m_nx + m_SpaceX * (m_nx - 1));
            int PlateHeight = (int)(m_UpRadiusY * 2 * m_ny + m_SpaceY * (m_ny - 1));

            double drawViewWidth = PlateView.Width;
            double drawViewHeight = PlateView.Height;

            // View units per stage unit: a 420-wide view over a 105000-wide plate gives 0.004.
            m_DrawPlateScaleX = (double)((double)drawViewWidth / (double)PlateWidth);
            m_DrawPlateScaleY = (double)((double)drawViewHeight / (double)PlateHeight);

            // Standard plates and dishes use the smaller of the two scales on both axes so the
            // plate keeps its aspect ratio. Slides, Fluidigm chips, glass and CCHIP stretch each
            // axis to fill the view.
            if ((m_VesselType != Global.VESSELTYPE.SLIDER) && (m_VesselType != Global.VESSELTYPE.FLUIDIGM) && (m_VesselType != Global.VESSELTYPE.FLUIDIGM_HT) && (m_VesselType != Global.VESSELTYPE.GLASS) && (m_VesselType != Global.VESSELTYPE.CCHIP))  
            {
                if (m_DrawPlateScaleX < m_DrawPlateScaleY)
                {
                    m_DrawPlateScaleY = m_DrawPlateScaleX;
                }
                else
                {
                    m_DrawPlateScaleX = m_DrawPlateScaleY;
                }
            }
            m_DrawPlateRadiusX = m_UpRadiusX * m_DrawPlateScaleX;
            m_DrawPlateRadiusY = m_UpRadiusY * m_DrawPlateScaleY;
            // Half the unused view on each side, which centres the plate. On the axis that set the
            // scale this is zero: a 420 view over 105000 at 0.004 leaves 0.
            m_DrawPlateSpaceX = ((double)((double)PlateView.Width - (double)PlateWidth * m_DrawPlateScaleX) / 2d);
            m_DrawPlateSpaceY = ((double)((double)PlateView.Height - (double)PlateHeight * m_DrawPlateScaleY) / 2d);

            // Plate rectangle in view coordinates: the view origin plus the centring margin, sized
            // by the scaled plate.
            m_DrawPlateArea = new RectangleF((float)(PlateView.X + m_DrawPlateSpaceX), (float)( (float)PlateView.Y + m_DrawPlateSpaceY), (float)((float)PlateWidth * m_DrawPlateScaleX), (float)((float)PlateHeight * m_DrawPlateScaleY));

            double drawDistanceX = m_DistanceX * m_DrawPlateScaleX;
            double drawDistanceY = m_DistanceY * m_DrawPlateScaleY;
            double drawSpaceX = m_SpaceX * m_DrawPlateScaleX;
            double drawSpaceY = m_SpaceY * m_DrawPlateScaleY;

            m_DrawHorizonDistance = drawDistanceX;
            m_DrawVerticalDistance = drawDistanceY;
            m_DrawPlateHorizonSpace = drawSpaceX;
            m_DrawPlateVerticalSpace = drawSpaceY;

            // Well drawing scale per axis: the well view less an inset of (WellView.X -
            // PlateWellPoint.X) on each side, divided by the full well diameter. The axes are
            // scaled independently, and a zero radius yields an infinite scale from float
            // division.
            m_DrawWellHorizonScale = (WellView.Width - (WellView.X - PlateWellPoint.X) * 2f) / (m_RadiusX * 2);
            m_DrawWellVerticalScale = (WellView.Height - (WellView.Y - PlateWellPoint.Y) * 2f) / (m_RadiusY * 2);
            m_DrawWellRadiusX = m_RadiusX * m_DrawWellHorizonScale;
            m_DrawWellRadiusY = m_RadiusY * m_DrawWellVerticalScale;

            // The radius above was scaled to exactly half the available width, so this margin
            // comes out as zero apart from rounding. It still enters the area calculation below.
            m_DrawWellHorizonSpace = (WellView.Width - (WellView.X - PlateWellPoint.X) * 2f - m_DrawWellRadiusX * 2d) / 2d;
            m_DrawWellVerticalSpace = (WellView.Height - (WellView.Y - PlateWellPoint.Y) * 2f - m_DrawWellRadiusY * 2d) / 2d;
            // Well rectangle starts at the well view origin and shrinks by inset plus margin on
            // both sides. PREVIEWVESSELINFO passes the view's own corner as PlateWellPoint, so the
            // inset is zero and the area equals WellView.
            m_DrawWellArea = new RectangleF((float)WellView.X, (float)WellView.Y, (float)((double)((RectangleF)WellView).Width - (((double)(((RectangleF)WellView).X - PlateWellPoint.X) + m_DrawWellHorizonSpace) * 2)), (float)((double)((RectangleF)WellView).Height - (((double)(((RectangleF)WellView).Y - PlateWellPoint.Y) + m_DrawWellVerticalSpace) * 2)));
        }
        public double DistanceX
        {
            get { return m_DistanceX; }
            set { m_DistanceX = value; }
        }
        public double DistanceY
        {
            get { return m_DistanceY; }
            set { m_DistanceY = value; }
        }
        public Point Center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }
        public int ZPoint
        {
            get { return m_ZPoint; }
            set { m_ZPoint = value; }
        }
        public Point LoadPoint
        {
            get { return m_LoadPoint; }
            set { m_LoadPoint = value; }
        }
        public int RadiusX
        {
            get { return m_RadiusX; }
            set { m_RadiusX = value; }
        }

        public int UpRadiusX
        {
            get { return m_UpRadiusX; }
            set { m_UpRadiusX = value; }
        }

        public int RadiusY
        {
            get { return m_RadiusY; }
            set { m_RadiusY = value; }
        }
        public int UpRadiusY
        {
            get { return m_UpRadiusY; }
            set { m_UpRadiusY = value; }
        }
        /// <summary>
        /// Exposes only the horizontal gap; the vertical gap has no property.
        /// </summary>
        public double Space
        {
            get { return m_SpaceX; }
            set { m_SpaceX = value; }
        }

        public RectangleF DrawPlateArea
        {
            get { return m_DrawPlateArea; }
            set { m_DrawPlateArea = value; }
        }
        public double DrawHorizonDistance
        {
            get { return m_DrawHorizonDistance; }
            set { m_DrawHorizonDistance = value; }
        }
        public double DrawVerticalDistance
        {
            get { return m_DrawVerticalDistance; }
            set { m_DrawVerticalDistance = value; }
        }

        public double DrawPlateRadiusX
        {
            get { return m_DrawPlateRadiusX; }
            set { m_DrawPlateRadiusX = value; }
        }
        public double DrawPlateRadiusY
        {
            get { return m_DrawPlateRadiusY; }
            set { m_DrawPlateRadiusY = value; }
        }
        public double DrawPlateHorizonSpace
        {
            get { return m_DrawPlateHorizonSpace; }
            set { m_DrawPlateHorizonSpace = value; }
        }
        public double DrawPlateVerticalSpace
        {
            get { return m_DrawPlateVerticalSpace; }
            set { m_DrawPlateVerticalSpace = value; }
        }

        public double DrawPlateScaleX
        {
            get { return m_DrawPlateScaleX; }
            set { m_DrawPlateScaleX = value; }
        }

        public double DrawPlateScaleY
        {
            get { return m_DrawPlateScaleY; }
            set { m_DrawPlateScaleY = value; }
        }

        public RectangleF DrawWellArea
        {
            get { return m_DrawWellArea; }
            set { m_DrawWellArea = value; }
        }
        public double DrawWellRadiusX
        {
            get { return m_DrawWellRadiusX; }
            set { m_DrawWellRadiusX = value; }
        }
        public double DrawWellRadiusY
        {
            get { return m_DrawWellRadiusY; }
            set { m_DrawWellRadiusY = value; }
        }
        public double DrawWellHorizonSpace
        {
            get { return m_DrawWellHorizonSpace; }
            set { m_DrawWellHorizonSpace = value; }
        }
        public double DrawWellVerticalSpace
        {
            get { return m_DrawWellVerticalSpace; }
            set { m_DrawWellVerticalSpace = value; }
        }



        public double DrawWellHorizonScale
        {
            get { return m_DrawWellHorizonScale; }
            set { m_DrawWellHorizonScale = value; }
        }

        public double DrawWellVerticalScale
        {
            get { return m_DrawWellVerticalScale; }
            set { m_DrawWellVerticalScale = value; }
        }
        /// <summary>
        /// Grid counts. PLATEPOINT uses nX for indexing every vessel type and nY for Fluidigm
        /// types.
        /// </summary>
        public int nX
        {
            get { return m_nx; }
            set { m_nx = value; }
        }
        public int nY
        {
            get { return m_ny; }
            set { m_ny = value; }
        }
        public Global.VESSELTYPE VesselType
        {
            get { return m_VesselType; }
            set { m_VesselType = value; }
        }
        public int PointIndex
        {
            get { return m_nPointIndex; }
            set { m_nPointIndex = value; }
        }

        /// <summary>
        /// Deep copy through BinaryFormatter, as in PLATEPOINT.Clone; the RectangleF and Point
        /// fields are serializable structs.
        /// </summary>
        public object Clone()
        {
            object item = null;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (System.IO.Stream str = new System.IO.MemoryStream())
            {
                binaryFormatter.Serialize(str, this);

                str.Seek(0, System.IO.SeekOrigin.Begin);

                item = binaryFormatter.Deserialize(str);

                str.Close();
            }
            return item;
        }
    }

    /// <summary>
    /// Zoom level plus a virtual area rectangle, defaulting to zoom 1 over a 1280 by 1024 area at
    /// the origin.
    /// </summary>
    [Serializable]
    public class PREVIEWINFO : ICloneable
    {
        private double m_Level;
        private Rectangle m_VirtualArea;

        public PREVIEWINFO()
        {
            m_VirtualArea = new  Rectangle();
            ZoomLevel = 1.0;
            X = 0;
            Y = 0;
            Width = 1280;
            Height = 1024;
        }

        /// <summary>
        /// MemberwiseClone gives an independent copy here because both fields are value types.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public double ZoomLevel
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        public Rectangle Area
        {
            get { return m_VirtualArea; }
            set { m_VirtualArea = value; }
        }

        /// <summary>
        /// Writes straight into the Rectangle field. This works because m_VirtualArea is a field;
        /// setting a member through the Area property would be a compile error, since the getter
        /// returns a copy of the struct.
        /// </summary>
        public int X
        {
            get { return m_VirtualArea.X; }
            set { m_VirtualArea.X = value; }
        }

        public int Y
        {
            get { return m_VirtualArea.Y; }
            set { m_VirtualArea.Y = value; }
        }

        public int Width
        {
            get { return m_VirtualArea.Width; }
            set { m_VirtualArea.Width = value; }
        }


        public int Height
        {
            get { return m_VirtualArea.Height; }
            set { m_VirtualArea.Height = value; }
        }



    }

    /// <summary>
    /// Lays out a vessel rectangle and a single-well rectangle along the bottom of a view and
    /// builds a VESSELINFO fitted to them.
    /// </summary>
    public class PREVIEWVESSELINFO
    {
        /// <summary>
        /// m_VesselInfo starts empty and SetVesselInfo only changes its type; m_FullViewVesselInfo
        /// is rebuilt on every call.
        /// </summary>
        public VESSELINFO m_VesselInfo = new VESSELINFO();
        public VESSELINFO m_FullViewVesselInfo = new VESSELINFO();

        public double m_scaleX = 0;
        public double m_scaleY = 0;

        public Rectangle m_DrawWell;
        public Rectangle m_DrawVessel;
        public double m_ImageAngle;

        public PREVIEWVESSELINFO(PLATEINFO palteinfo, Point ZeroPoint, Size CameraResolution, Size ViewSize, Size WellSize, Size VesselSize, Global.VESSELTYPE VesselType)
        {
            SetVesselInfo(palteinfo, ZeroPoint, CameraResolution, ViewSize, WellSize, VesselSize, VesselType);
        }

        public void SetVesselInfo(PLATEINFO palteinfo, Point ZeroPoint, Size CameraResolution, Size ViewSize, Size WellSize, Size VesselSize, Global.VESSELTYPE VesselType)
        {
            // Scale is fixed at 1.0, so the multiplications below leave the sizes unchanged.
            m_scaleX = 1.0;
            m_scaleY = 1.0;

            // Vessel at x 10 with its bottom edge 10 above the view bottom: view height 600 and a
            // 200 by 150 vessel give (10, 440, 200, 150).
            m_DrawVessel = new Rectangle(10, (int)((double)((double)(ViewSize.Height - VesselSize.Height - 10) * m_scaleY)), (int)((double)(VesselSize.Width * m_scaleX)), (int)((double)(VesselSize.Height * m_scaleY)));
            // Well sits 10 to the right of the vessel, bottom-aligned the same way: a 100 by 100
            // well gives (220, 490, 100, 100).
            m_DrawWell = new Rectangle(m_DrawVessel.Right + 10, (int)((double)((double)(ViewSize.Height - WellSize.Height - 10) * m_scaleY)), (int)((double)(WellSize.Width * m_scaleX)), (int)((double)(WellSize.Height * m_scaleY)));
            // Each rectangle's own corner is passed as its reference point, so VESSELINFO centres
            // the plate within the vessel rectangle and fits the well with no inset. ZeroPoint
            // becomes initPoint and is shifted by that constructor's fixed origin.
            m_FullViewVesselInfo = new VESSELINFO(palteinfo, ZeroPoint, VesselType, new Point(m_DrawVessel.X, m_DrawVessel.Y), m_DrawVessel, new Point(m_DrawWell.X, m_DrawWell.Y), m_DrawWell);
            // Carries the point index over from m_VesselInfo so the rebuilt object keeps it.
            m_FullViewVesselInfo.PointIndex = m_VesselInfo.PointIndex;

            m_VesselInfo.VesselType = VesselType;
        }
    }
}

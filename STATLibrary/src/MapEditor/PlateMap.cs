/*
 * Models a multi-well plate and the analysis results plotted on it. PlateCellGroup builds the well
 * grid for a vessel type and keeps hover, selection, usage and inclusion flags, which the mouse
 * handlers change. It merges neighbouring wells that carry the same label and colour into numbered
 * groups, and it paints a static background bitmap and a transparent overlay from shared geometry
 * fields. Unit maps an analysis, a view type and a unit index to axis titles, unit strings, scale
 * factors and number formats. GraphValues loads results from several algorithms as
 * [channel][cycle][unit] values per position, then SetParamValue rolls them up into per-well and
 * plate-wide statistics that the multi-plate drawing reads. InitCellGroup must run again after
 * labels change before groups, colours or SortValueByGroup reflect the new labels.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using Algorithm;
using Information;
using FormPlateMapApply = MapEditor.FormPlateMapApply;

using Draw;
using static MapEditor.PlateMap.Unit;

namespace MapEditor
{
    /// <summary>
    /// Holds the well-selection model and the plate drawing. The nested types store each well's
    /// state, its labelled conditions and the groups of neighbouring wells that share the same
    /// label and colour.
    /// </summary>
    public class PlateMap
    {
        /// <summary>
        /// View-type indices. Each analysis reads its own constant set below, so equal numbers mean
        /// different things in different sets. For example, 0 is RESULT, DIAMETER and
        /// WOUND_CONFLUENCE at once.
        /// </summary>
        public static int RESULT = 0;
        /// <summary>
        /// These indices are static but not readonly, so assigning one at runtime changes the index
        /// that every table, converter and drawing routine in this class family uses. INTENSITY
        /// keeps the value 1 for every analysis that has an intensity view, and the Single_Spheroid
        /// list also uses it for its second slot.
        /// </summary>
        public static int INTENSITY = 1;

        /// <summary>
        /// Single-spheroid view indices. 1 is not declared here because INTENSITY (1) fills that
        /// slot in GetViewTypeStrings.
        /// </summary>
        public static int DIAMETER = 0;
        /// <summary>
        /// AREA through PERIMETER are also tested in the Growth_Curve, Wound_Healing, counting and
        /// whole-intensity branches of GetYaxisTitleString. Those analyses list only RESULT and
        /// INTENSITY in GraphValues.ViewType1, so those title branches are reached only when a
        /// caller passes such a view number directly.
        /// </summary>
        public static int AREA = 2;
        public static int VOLUME = 3;
        public static int CIRCULARITY = 4;
        public static int PERIMETER = 5;

        /// <summary>
        /// Scratch view indices. They overlap the values above, so a comparison is only meaningful
        /// together with the current AnalysisType.
        /// </summary>
        public static int WOUND_CONFLUENCE = 0;
        /// <summary>
        /// WOUND_AREA has the same value as INTENSITY, so in a Scratch analysis view 1 is the wound
        /// area and no intensity view exists. The Scratch entries of GetViewTypeStrings,
        /// GetYaxisStrings, GetFactor and GetStringFormat all read 1 as WOUND_AREA.
        /// </summary>
        public static int WOUND_AREA = 1;
        public static int CELL_CONFLUENCE = 2;
        public static int SPEED_CLOSURE = 3;
        public static int RELATIVE_DENSITY = 4;
        public static int WOUND_WIDTH = 5;
        
        #region Class
        #region Class [HsvColor]
        /// <summary>
        /// Immutable hue, saturation and value triple. FromRgb produces hue in degrees in the range
        /// 0..360 and saturation and value in 0..1. ToRgb expects the same ranges and turns them
        /// back into a System.Drawing.Color with 8-bit channels.
        /// </summary>
        [Serializable]
        public class HsvColor
        {
            /// <summary>
            /// The constructor does not check ranges. A hue outside 0..360 is stored as given, and
            /// ToRgb then rejects it only through its default switch case.
            /// </summary>
            private float _h;
            private float _s;
            private float _v;

            /// <summary>
            /// Hue
            /// </summary>
            public float H { get { return _h; } }

            /// <summary>
            /// Saturation
            /// </summary>
            public float S { get { return _s; } }

            /// <summary>
            /// Value・Brightness
            /// </summary>
            public float V { get { return _v; } }

            /// <summary>
            /// Created with the value of HSV.
            /// </summary>
            public HsvColor(float hue, float saturation, float brightness)
            {
                _h = hue;
                _s = saturation;
                _v = brightness;
            }

            /// <summary>
            /// Converting from RGB to HSV values.
            /// </summary>
            public static HsvColor FromRgb(Color rgb)
            {
                // http://ja.wikipedia.org/wiki/HSV%E8%A1%A8%E8%89%B2%E7%B3%BB#RGB.E2.86.92HSV.E5.A4.89.E6.8F.9B

                float r1 = rgb.R / 255f;
                // Each channel is scaled to a fraction in 0..1, so max, min and the hue ratios all
                // work on the same scale. A channel of 255 becomes exactly 1 and a channel of 128
                // becomes about 0.502.
                float g1 = rgb.G / 255f;
                float b1 = rgb.B / 255f;

                // The largest channel is both the brightness (V) and the key that picks the hue
                // sector below. The smallest channel only enters through the difference max - min.
                float max = Math.Max(r1, Math.Max(g1, b1));  // value
                float min = Math.Min(r1, Math.Min(g1, b1));

                float value = max;

                float hue, saturation;

                // A grey has no defined hue. Hue and saturation are both set to 0 so the division
                // by diff below never sees zero.
                if (max == min)
                {
                    hue = 0;
                    saturation = 0;
                }
                else
                {
                    // diff is the chroma, the spread between the largest and smallest channel. It
                    // is strictly positive in this branch because the grey case was handled above.
                    float diff = max - min;  // 差

                    // The hue sector depends on which channel is largest, so the equality tests
                    // must run in this order. Pure red (1,0,0) gives (0-0)/1*60 = 0°.
                    if (max == r1)
                    {
                        // Red-dominant sector. The ratio lies in -1..1 and is scaled to -60..60
                        // degrees after the branch. For (1, 0.5, 0) the ratio is 0.5/1 = 0.5,
                        // which becomes 30 degrees.
                        hue = (g1 - b1) / diff;
                    }
                    else if (max == g1)
                    {
                        // Green-dominant colours are offset by 2 sectors (120°). For (0,1,0):
                        // (0-0)/1 + 2 = 2, which becomes 120°.
                        hue = (b1 - r1) / diff + 2;
                    }
                    else
                    {
                        // Blue-dominant colours are offset by 4 sectors (240 degrees). For (0, 0,
                        // 1): (0-0)/1 + 4 = 4, which becomes 240 degrees.
                        hue = (r1 - g1) / diff + 4;
                    }
                    // Converts the sector number into degrees, since one sector spans 60. Green's
                    // 2 becomes 120 and blue's 4 becomes 240.
                    hue *= 60;
                    // A red-dominant colour with b > g gives a negative sector. Adding 360 keeps
                    // hue in 0..360. For (1,0,0.5): -0.5*60 = -30, which becomes 330.
                    if (hue < 0)
                    {
                        hue += 360;
                    }

                    // max is greater than 0 here because max > min >= 0, so the division is
                    // defined.
                    saturation = diff / max;
                }
                // Brightness is max itself, so pure black gives (0, 0, 0), pure white gives (0, 0,
                // 1) and mid grey (128,128,128) gives (0, 0, about 0.502).
                return new HsvColor(hue, saturation, value);
            }

            /// <summary>
            /// Converting from HSV to RGB values.
            /// </summary>
            public static Color ToRgb(HsvColor hsv)
            {
                // http://ja.wikipedia.org/wiki/HSV%E8%A1%A8%E8%89%B2%E7%B3%BB#HSV.E2.86.92RGB.E5.A4.89.E6.8F.9B

                float value = hsv.V;
                float s = hsv.S;

                float r1, g1, b1;

                // With zero saturation all three channels equal the value, and hue is ignored.
                if (s == 0)
                {
                    r1 = value;
                    g1 = value;
                    b1 = value;
                }
                else
                {
                    // Hue is split into a sector index i (0..5) and a fraction f within that
                    // sector. 150° gives h = 2.5, i = 2 and f = 0.5.
                    float h = hsv.H / 60;
                    // Math.Floor is used rather than a cast. A slightly negative hue then gives
                    // sector -1 and reaches the default case, where a plain cast would truncate
                    // toward zero and quietly treat it as sector 0.
                    int i = (int)Math.Floor(h);
                    float f = h - i;

                    // aa is the weakest channel, V·(1-S). For V = 1 and S = 0.5 it is 0.5, and for
                    // full saturation it is 0.
                    float aa = value * (1 - s);
                    float bb;

                    // On even sectors the middle channel rises with f, and on odd sectors it
                    // falls. One formula then serves both directions.
                    if (i % 2 == 0)
                    {
                        // On the rising edge bb equals aa at f = 0 and equals value at f = 1. For
                        // 150 degrees (i = 2, f = 0.5) with V = 1 and S = 1 it gives 0.5.
                        bb = value * (1 - (1 - f) * s);
                    }
                    else
                    {
                        // On the falling edge bb equals value at f = 0 and equals aa at f = 1, the
                        // mirror of the even case.
                        bb = value * (1 - f * s);
                    }

                    // Each sector assigns value, aa and bb to channels in a different order. Hue
                    // 150 with V = 1 and S = 1 lands in case 2: red gets aa (0), green gets value
                    // (1) and blue gets bb (0.5), which is (0, 255, 128) after rounding.
                    switch (i)
                    {
                        case 0:
                            r1 = value;
                            g1 = bb;
                            b1 = aa;
                            break;
                        case 1:
                            r1 = bb;
                            g1 = value;
                            b1 = aa;
                            break;
                        case 2:
                            r1 = aa;
                            g1 = value;
                            b1 = bb;
                            break;
                        case 3:
                            r1 = aa;
                            g1 = bb;
                            b1 = value;
                            break;
                        case 4:
                            r1 = bb;
                            g1 = aa;
                            b1 = value;
                            break;
                        case 5:
                            r1 = value;
                            g1 = aa;
                            b1 = bb;
                            break;
                        // A hue of 360 or more, or a negative hue, gives i outside 0..5 and lands
                        // here.
                        default:
                            // The exception names the parameter "hsv". The hue is not wrapped or
                            // clamped here, so callers must keep H in 0..360 and below 360 itself.
                            throw new ArgumentException("색조 값이 잘못되었습니다 ", "hsv");
                    }
                }
                // Channels go back to 0..255 with rounding. A value of 0.5 gives 128.
                return Color.FromArgb(
                    (int)Math.Round(r1 * 255),
                    (int)Math.Round(g1 * 255),
                    (int)Math.Round(b1 * 255));
            }
        }
        #endregion
        #region Class [PlateCellGroup]
        /// <summary>
        /// Owns one plate view: the wells keyed by well string, each well's condition lists, the
        /// groups built from those conditions and the pixel geometry of the drawing. The mouse
        /// handlers change the well flags and then call the refresh delegates. GetBackgroundImage
        /// and GetImage read the same geometry fields, so the layout set in InitialControlSize
        /// governs both drawing and hit testing.
        /// </summary>
        [Serializable]
        public class PlateCellGroup
        {
            #region delegate, event
            /// <summary>
            /// The delegates are NonSerialized, so Clone and any serialised copy come back with
            /// them null. Callers must reattach them.
            /// </summary>
            [NonSerialized]
            public RefreshPlateImage DelegateRefreshPlateImage = null;
            /// <summary>
            /// Called after a channel, value-type or error-type change, because only the background
            /// plot depends on those settings. It can be null, and every call site checks for that
            /// first.
            /// </summary>
            [NonSerialized]
            public RefreshPlateImage DelegateRefreshPlateBackImage = null;
            /// <summary>
            /// Invoked from Control_MouseUp after a right click has reset the selection to the well
            /// under the pointer. A handler can then read the new selection through the selection
            /// helpers.
            /// </summary>
            [NonSerialized]
            public ShowCellOptions DelegateShowCellOptions = null;
            #endregion

            /// <summary>
            /// Group number to group, with numbers starting at 1. InitCellGroup rebuilds it, and
            /// InitialComponents replaces it with an empty table whenever the vessel changes.
            /// GetBackgroundImage and SortValueByGroup both read it.
            /// </summary>
            public Dictionary<int, CellGroup> m_Group = null;
            /// <summary>
            /// Keyed by well string such as "A01" or "H12": the row letter followed by the 1-based
            /// column as two digits. Every loop in this class rebuilds keys with the same format
            /// string, so the format must change everywhere at once or lookups stop matching.
            /// </summary>
            public Dictionary<string, Cell> m_Cells = new Dictionary<string, Cell>();
            /// <summary>
            /// Uses the same keys as m_Cells. Each entry holds the condition lists whose active
            /// items make up the well's label and colour, plus the GroupIndex that InitCellGroup
            /// writes.
            /// </summary>
            public Dictionary<string, CellConditions> m_Conditions = new Dictionary<string, CellConditions>();

            /// <summary>
            /// The defaults are replaced by InitialComponents. An unrecognised VESSELTYPE keeps
            /// whatever nx and ny were set before.
            /// </summary>
            public int nx = 12;
            public int ny = 8;
            /// <summary>
            /// WELL6 is only the field initializer. The constructor always overwrites it through
            /// SetVesselType.
            /// </summary>
            public VESSELTYPE VesselType = VESSELTYPE.WELL6;
            /// <summary>
            /// Pixel size of both bitmaps produced here, and the outer bound for the margin tests
            /// in the mouse handlers.
            /// </summary>
            private Size ControlSize = Size.Empty;
            /// <summary>
            /// Size of one well in pixels. InitialControlSize derives it from ControlSize, the
            /// margins, the headers and nx by ny.
            /// </summary>
            private SizeF CellSize = SizeF.Empty;
            /// <summary>
            /// Width is the fixed row-header strip on the left. Height is later set to the cell
            /// height, so each row header lines up with one row of wells.
            /// </summary>
            private SizeF RowHeaderSize = SizeF.Empty;
            private SizeF ColumnHeaderSize = SizeF.Empty;
            /// <summary>
            /// Blank border on every side. Points inside it make GetCellByPoint return false and
            /// make GetCellIndexByPoint return its default point.
            /// </summary>
            private SizeF MarginSize = SizeF.Empty;

            /// <summary>
            /// Statistics source for the multi-plate mini plots. While it is null, the multi-plate
            /// background shows only the grid, the headers and the shading.
            /// </summary>
            public GraphValues GraphValue = null;

            /// <summary>
            /// Indexed [col, row], the same order as cell X, Y. It must be at least nx by ny for
            /// the current vessel.
            /// </summary>
            public bool[,] m_bUsed = null;
            /// <summary>
            /// Index of the CHANNEL whose series, plate-wide Count and plate-wide Max the mini
            /// plots read.
            /// </summary>
            int m_SelChannel = 0;
            /// <summary>
            /// True plots the per-cycle median across positions, and false plots the mean. The
            /// error bars are centred on the same choice.
            /// </summary>
            bool m_bMedian = false;
            ERRORBARSTYPE ErrorType = ERRORBARSTYPE.NONE;
            DATATYPE DataType = DATATYPE.MAPEDITOR;

            /// <summary>
            /// Dash offset applied to both outline pens in GetImage. Changing it between redraws
            /// shifts the dashes along the outline.
            /// </summary>
            public int Offset = 0;
            public int OffsetDelta = 5;
            /// <summary>
            /// Pixel location of the last press inside the margins. GetCellByPoint and
            /// GetCellIndexByPoint turn it into the anchor well of a drag.
            /// </summary>
            Point sPoint = Point.Empty;

            /// <summary>
            /// True between Control_MouseDown and Control_MouseUp. It switches the hit tests from
            /// single-well mode to rectangle mode with the anchor in sPoint.
            /// </summary>
            public bool m_bMouseDown = false;

            /// <summary>
            /// Median and no error bars are the starting display choices. SetValueType and
            /// SetErrorType change them later.
            /// </summary>
            public PlateCellGroup(Size controlSize, VESSELTYPE _VesselType, bool[,] bUsed, DATATYPE dataType = DATATYPE.MAPEDITOR)
            {
                m_bMedian = true;
                ErrorType = ERRORBARSTYPE.NONE;

                // The caller's array is kept by reference. InitialCells reads it when the grid is
                // built, so it must cover nx by ny for the vessel passed below.
                m_bUsed = bUsed;
                // DataType must be stored before SetVesselType runs, because InitialControlSize
                // reads it to decide whether to reserve the second header strip.
                DataType = dataType;

                this.SetVesselType(controlSize, _VesselType);
            }
            /// <summary>
            /// The order matters. The grid size must be set before the control size (cell size
            /// divides by nx, ny), and before the cells are built (the loops run to nx, ny).
            /// </summary>
            public void SetVesselType(Size controlSize, VESSELTYPE _VesselType)
            {
                InitialComponents(_VesselType);

                this.InitialControlSize(controlSize);

                this.InitialCells();
            } 
            #region Initial
            /// <summary>
            /// The group table is always replaced. Groups from a previous vessel would point at
            /// wells that may no longer exist.
            /// </summary>
            private void InitialComponents(VESSELTYPE _VesselType)
            {
                VesselType = _VesselType;

                if (VesselType == VESSELTYPE.WELL6)
                {
                    // nx always counts columns and ny counts rows, so WELL6 is three columns by
                    // two rows, A01 to B03.
                    nx = 3;
                    ny = 2;
                }
                else if (VesselType == VESSELTYPE.WELL12)
                {
                    nx = 4;
                    ny = 3;
                }
                else if (VesselType == VESSELTYPE.WELL24)
                {
                    nx = 6;
                    ny = 4;
                }
                else if (VesselType == VESSELTYPE.WELL48)
                {
                    nx = 8;
                    ny = 6;
                }
                else if (VesselType == VESSELTYPE.WELL96)
                {
                    nx = 12;
                    ny = 8;
                }
                else if (VesselType == VESSELTYPE.WELL96WH)
                {
                    // WELL96WH uses the same 12 by 8 grid as WELL96, so it differs only in
                    // VesselType.
                    nx = 12;
                    ny = 8;
                }
                else if (VesselType == VESSELTYPE.WELL384)
                {
                    // 384 wells give 24 columns and rows A to P, the most rows any vessel here
                    // produces.
                    nx = 24;
                    ny = 16;
                }

                if (m_Group != null)
                    m_Group.Clear();
                m_Group = null;
                m_Group = new Dictionary<int, CellGroup>();
            }
            /// <summary>
            /// Cell size is whatever space is left after the margins and headers, divided by the
            /// well count. For a 400×300 control with 12×8 wells: (400-10-25)/12 ≈ 30.4 and
            /// (300-10-25)/8 ≈ 33.1.
            /// </summary>
            public void InitialControlSize(Size controlSize)
            {
                ControlSize = controlSize;
                // Only the thickness of the headers is fixed at 25 pixels. Their length is copied
                // from the cell size at the end of this method.
                RowHeaderSize = new SizeF(25, 0);
                ColumnHeaderSize = new SizeF(0, 25);
                MarginSize = new SizeF(5, 5);

                // Multi-plate view reserves a second header strip. It is the extra row
                // GetBackgroundImage draws under the grid.
                int add = 1;
                if (DataType == DATATYPE.MULTIPLATE)
                {
                    add = 2;
                }

                // The numerator is float because the header and margin sizes are SizeF, so no
                // integer truncation occurs. A control narrower than the margins plus headers
                // gives a negative cell width, and nothing here clamps it.
                float cellW = (ControlSize.Width - MarginSize.Width * 2 - RowHeaderSize.Width * add) / this.nx;
                // In MULTIPLATE mode the header allowance is doubled. For a 400×300 control with
                // 12×8 wells the height becomes (300-10-50)/8 = 30 pixels per row.
                float cellH = (ControlSize.Height - MarginSize.Height * 2 - ColumnHeaderSize.Height * add) / this.ny;

                CellSize = new SizeF(cellW, cellH);

                // Header heights and widths follow the cell size, so the header rectangles line up
                // with the well rows and columns.
                RowHeaderSize.Height = cellH;
                ColumnHeaderSize.Width = cellW;
            }
            /// <summary>
            /// Rebuilds every well and its empty condition set. Labels, groups and selections are
            /// all lost.
            /// </summary>
            private void InitialCells()
            {
                // The old dictionaries are emptied before they are replaced. Any code still
                // holding the old references then sees empty tables rather than stale wells.
                if (m_Cells != null)
                    m_Cells.Clear();
                if (m_Conditions != null)
                    m_Conditions.Clear();

                m_Cells = null;
                m_Cells = new Dictionary<string, Cell>();

                m_Conditions = null;
                m_Conditions = new Dictionary<string, CellConditions>();

                for (int row = 0; row < ny; row++)
                {
                    for (int col = 0; col < nx; col++)
                    {
                        // The row letter is 'A' + row as a character and the column is col + 1
                        // padded to two digits. Row 7, column 11 gives H12. The largest vessel has
                        // 16 rows, so letters never pass P.
                        string wellString = string.Format("{0}{1:00}", (char)('A' + row), col + 1);
                        // X is the 0-based column and Y the 0-based row. Drawing multiplies them
                        // by the cell size, and hit testing compares them with pointer indices.
                        Cell cell = new Cell(wellString, col, row);

                        // Without a usage mask every well stays used and included, which are the
                        // Cell constructor defaults.
                        if (m_bUsed != null)
                        {
                            // bUsed and bInclude start equal to the mask. Only ApplyCellsInclude
                            // later separates them, by excluding used wells.
                            cell.bUsed = m_bUsed[col, row];
                            cell.bInclude = m_bUsed[col, row];
                        }

                        m_Cells.Add(wellString, cell);

                        // Each well starts with empty condition lists, so GetCellLabel returns an
                        // empty string and the well stays ungrouped until conditions are added.
                        CellConditions cellConditions = new CellConditions();

                        m_Conditions.Add(wellString, cellConditions);
                    }
                }
            }
            #endregion
            #region To apply a setting, to defined groups.
            /// <summary>
            /// A new mask resets bInclude to match bUsed, so earlier exclusions are dropped.
            /// </summary>
            public void ApplyCellsUsed(bool[,] bUsed)
            {
                // As in the constructor, the array is kept by reference and must cover the current
                // nx by ny, since it is indexed [col, row] for every well.
                m_bUsed = bUsed;
                for (int row = 0; row < ny; row++)
                {
                    for (int col = 0; col < nx; col++)
                    {
                        string wellString = string.Format("{0}{1:00}", (char)('A' + row), col + 1);

                        // Missing keys are skipped instead of added, so the mask changes only
                        // wells that already exist.
                        if (m_Cells.ContainsKey(wellString))
                        {
                            m_Cells[wellString].bUsed = m_bUsed[col, row];
                            m_Cells[wellString].bInclude = m_bUsed[col, row];
                        }
                    }
                }
            }
            /// <summary>
            /// Only wells that are both used and selected change. Unused wells keep their inclusion
            /// state.
            /// </summary>
            public void ApplyCellsInclude(bool bInclude)
            {
                foreach (var cell in this.m_Cells)
                {
                    if (cell.Value.bUsed == false) // m_bUsed = use cell's
                        continue;
                    if (cell.Value.bSelected == false)
                        continue;

                    // bInclude decides the red exclusion shading in multi-plate view and whether
                    // SortValueByGroup keeps the well's data.
                    cell.Value.bInclude = bInclude;
                }
            }
            /// <summary>
            /// Rebuilds groups from the current labels. Each distinct (label, colour) combination
            /// is split into 4-connected blocks of wells, and each block becomes one group with a
            /// plate-wide number starting at 1.
            /// </summary>
            public void InitCellGroup()
            {
                // m_Group is cleared but keeps its identity, so any holder of this reference sees
                // the rebuilt groups.
                m_Group.Clear();
                int[,] img = null;
                List<CellCondition> Conditions;

                // nLabel is the running offset that keeps group numbers unique across conditions.
                int nLabel = 0;
                int n;
                int row, col;
                string wellString = null;

                // Clear CellGroup Name Array
                for (row = 0; row < ny; row++)
                {
                    for (col = 0; col < nx; col++)
                    {
                        wellString = string.Format("{0}{1:00}", (char)('A' + row), col + 1);

                        if (m_Conditions.ContainsKey(wellString))
                            m_Conditions[wellString].GroupIndex = -1;
                    }
                }

                // Non Overlap CellGroup Name Variable
                Conditions = new List<CellCondition>();
                // The first pass collects each distinct condition once, in row-major order of
                // first appearance. That order decides which condition receives the lowest group
                // numbers.
                for (row = 0; row < ny; row++)
                {
                    for (col = 0; col < nx; col++)
                    {
                        wellString = string.Format("{0}{1:00}", (char)('A' + row), col + 1);

                        if (m_Conditions.ContainsKey(wellString))
                        {
                            CellConditions cellCondition = m_Conditions[wellString];

                            // A new CellCondition has bUsed false and a null Description, and only
                            // Name, Color and Items are set below. Between entries built here,
                            // Equals therefore reduces to Name and Color, which is the same test
                            // the second pass uses.
                            var _Condition = new CellCondition();
                            _Condition.Name = cellCondition.GetCellLabel();
                            _Condition.Color = cellCondition.GetCellColor();
                            _Condition.Items = cellCondition.GetCellItems();

                            // Wells with no active condition never form a group.
                            if (_Condition.Name == "")
                                continue;

                            // CellCondition.Equals compares bUsed, Name, Description and Color. It
                            // ignores Items, so two wells with different item sets but the same
                            // label and colour count as one condition here.
                            if (Conditions.Contains(_Condition) == false)
                            {
                                Conditions.Add(_Condition);
                            }
                        }
                    }
                }

                // The second pass builds one binary mask per condition, and each connected block
                // of that mask becomes one group.
                foreach (CellCondition _Condition in Conditions)
                {
                    img = null;
                    // img is indexed [col, row], with 1 for wells that carry this condition and 0
                    // everywhere else.
                    img = new int[this.nx, this.ny];

                    // Bounding-box values are collected, but only img feeds the labelling below.
                    int nX1 = this.nx;
                    int nX2 = 0;
                    int nY1 = this.ny;
                    int nY2 = 0;
                    int nCount = 0;
                    for (row = 0; row < ny; row++)
                    {
                        for (col = 0; col < nx; col++)
                        {
                            wellString = string.Format("{0}{1:00}", (char)('A' + row), col + 1);

                            if (m_Conditions.ContainsKey(wellString))
                            {
                                CellConditions cellCondition = m_Conditions[wellString];

                                string strLabel = cellCondition.GetCellLabel();
                                var color = cellCondition.GetCellColor();

                                if (strLabel == "")
                                    continue;

                                // Membership uses only label text and colour. This is looser than
                                // the Contains test above, so every well that produced an equal
                                // condition is marked.
                                if ((_Condition.Name.Equals(strLabel) && _Condition.Color.Equals(color)))
                                {
                                    if (nX1 > col)
                                        nX1 = col;
                                    if (nX2 < col)
                                        nX2 = col;
                                    if (nY1 > row)
                                        nY1 = row;
                                    if (nY2 < row)
                                        nY2 = row;

                                    img[col, row] = 1;
                                }
                            }
                        }
                    }

                    nCount = 0;
                    // img is indexed [col, row], so nx is passed as the first dimension. The
                    // parameter names inside MarkingLabel do not match this.
                    img = PlateCellGroup.MarkingLabel(img, nx, ny, out nCount);

                    for (row = 0; row < ny; row++)
                    {
                        for (col = 0; col < nx; col++)
                        {
                            if (img[col, row] == 0)
                                continue;

                            // Labels from MarkingLabel restart at 1 for every condition. Adding
                            // the running nLabel keeps group numbers unique. For example, if the
                            // first condition yields 2 blocks, the next condition's blocks become
                            // 3, 4 and so on.
                            n = nLabel + img[col, row];

                            // The first well found for a block creates its group. Later wells of
                            // the same block only append their coordinates.
                            if (m_Group.ContainsKey(n) == false)
                            {
                                m_Group.Add(n, new CellGroup());
                                // m_Status is the CellCondition object built in the first pass, so
                                // every block of one condition shares a single status object.
                                m_Group[n].m_Status = _Condition;
                                m_Group[n].m_bUse = true;
                            }
                            // m_List stores (col, row) points. GetBackgroundImage and
                            // SortValueByGroup turn them back into well strings with the usual
                            // format.
                            m_Group[n].m_List.Add(new Point(col, row));

                            wellString = string.Format("{0}{1:00}", (char)('A' + row), col + 1);
                            // GroupIndex links the well back to its group. The multi-plate drawing
                            // uses it to pick the plot colour, and every well not reached here
                            // keeps -1 from the reset above.
                            if (m_Conditions.ContainsKey(wellString))
                                m_Conditions[wellString].GroupIndex = n;
                        }
                    }

                    // The offset advances by the number of blocks just found, so the next
                    // condition continues the numbering.
                    nLabel += nCount;
                }
            }
            #endregion

            #region Cells Select
            /// <summary>
            /// Clears selection only. Mouse-over flags, inclusion and grouping are left as they
            /// are.
            /// </summary>
            public void ResetCells()
            {
                foreach (var Cell in m_Cells)
                {
                    Cell c = Cell.Value;
                    c.bSelected = false;
                }

                // Only the overlay is refreshed, because selection is drawn by GetImage alone.
                if (DelegateRefreshPlateImage != null)
                    DelegateRefreshPlateImage();
            }
            /// <summary>
            /// Unused wells never count as selected, even if their flag is set.
            /// </summary>
            public bool IsSelectdCells()
            {
                bool bSelected = false;

                foreach (var Cell in m_Cells)
                {
                    if (Cell.Value.bUsed == false)
                        continue;

                    if (Cell.Value.bSelected == true)
                    {
                        bSelected = true;
                        break;
                    }
                }
                return bSelected;
            }
            /// <summary>
            /// square comes from the bounding box of the selected used wells. The method returns
            /// true only when every well inside that box is selected. cellStatus is filled [x, y]
            /// relative to the box's top-left corner.
            /// </summary>
            public bool IsSquared(out FormPlateMapApply.CellStatus[,] cellStatus, out Rectangle square)
            {
                square = Rectangle.Empty;
                cellStatus = null;
                // A false result means nothing usable is selected. square and cellStatus then stay
                // empty and null.
                if (GetCellSquared(out square) == false)
                    return false;

                // The array is sized to the box. Every slot is filled because InitialCells creates
                // a well for every grid position inside any box.
                cellStatus = new FormPlateMapApply.CellStatus[square.Width, square.Height];
                bool bSquare = true;
                foreach (var Cell in m_Cells)
                {
                    // Unused wells inside the box are checked as well. An unused, unselected well
                    // there makes the result false even though it can never be selected.
                    if (square.Contains(new Point(Cell.Value.X, Cell.Value.Y)))
                    {
                        cellStatus[Cell.Value.X - square.X, Cell.Value.Y - square.Y] = new FormPlateMapApply.CellStatus(Cell.Key);
                        cellStatus[Cell.Value.X - square.X, Cell.Value.Y - square.Y].m_bSelected = Cell.Value.bSelected;

                        if (Cell.Value.bSelected == false)
                        {
                            bSquare = false;
                        }
                    }
                }
                return bSquare;
            }
            /// <summary>
            /// Returns the spans between the outermost selected wells, not the counts. A single
            /// selected well gives 0 and 0. nrow holds the column span and ncol the row span.
            /// </summary>
            public bool GetSelectedCellCount(out int nrow, out int ncol)
            {
                nrow = 0; ncol = 0;
                if (IsSelectdCells() == false)
                    return false;

                // The limits start at the opposite extremes, so the first selected well sets both
                // ends of each range.
                int nX1 = this.nx;
                int nX2 = 0;
                int nY1 = this.ny;
                int nY2 = 0;

                foreach (var Cell in m_Cells)
                {
                    if (Cell.Value.bUsed == false)
                        continue;
                    if (Cell.Value.bSelected == false)
                        continue;

                    if (nX1 > Cell.Value.X) { nX1 = Cell.Value.X; } if (nX2 < Cell.Value.X) { nX2 = Cell.Value.X; }
                    if (nY1 > Cell.Value.Y) { nY1 = Cell.Value.Y; } if (nY2 < Cell.Value.Y) { nY2 = Cell.Value.Y; }
                }

                // For a selection of B02..C04 (X 1..3, Y 1..2) this gives nrow 2 and ncol 1.
                nrow = nX2 - nX1; ncol = nY2 - nY1;

                return true;
            }
            /// <summary>
            /// The bounding box of selected used wells, in well units, with inclusive width and
            /// height. B02..C04 gives X=1, Y=1, Width=3, Height=2.
            /// </summary>
            public bool GetCellSquared(out Rectangle square)
            {
                square = Rectangle.Empty;

                if (IsSelectdCells() == false)
                    return false;

                int nX1 = this.nx;
                int nX2 = 0;
                int nY1 = this.ny;
                int nY2 = 0;

                foreach (var Cell in m_Cells)
                {
                    if (Cell.Value.bUsed == false)
                        continue;
                    if (Cell.Value.bSelected == false)
                        continue;

                    if (nX1 > Cell.Value.X) { nX1 = Cell.Value.X; } if (nX2 < Cell.Value.X) { nX2 = Cell.Value.X; }
                    if (nY1 > Cell.Value.Y) { nY1 = Cell.Value.Y; } if (nY2 < Cell.Value.Y) { nY2 = Cell.Value.Y; }
                }
                square.X = nX1;
                // The +1 makes the size inclusive, so a single selected well gives width 1 and
                // height 1 at its own position.
                square.Width = nX2 - nX1 + 1;
                square.Y = nY1;
                square.Height = nY2 - nY1 + 1;

                return true;
            }
            #endregion

            #region Value Apply
            /// <summary>
            /// Channel, value-type and error-type changes alter only the background plot, so only
            /// that image is refreshed.
            /// </summary>
            public void SetChannel(CHANNEL channel)
            {
                // The enum is stored as its integer value, which indexes the per-channel arrays in
                // GraphValue and WellValue.
                m_SelChannel = (int)channel;

                if (DelegateRefreshPlateBackImage != null)
                    DelegateRefreshPlateBackImage();
            }
            public int GetChannel()
            {
                return m_SelChannel;
            }


            /// <summary>
            /// The error-bar pass reads the same flag, so bars stay centred on whichever statistic
            /// is plotted.
            /// </summary>
            public void SetValueType(bool bMedian)
            {
                this.m_bMedian = bMedian;

                if (DelegateRefreshPlateBackImage != null)
                    DelegateRefreshPlateBackImage();
            }
            /// <summary>
            /// NONE skips the whole error-bar pass in GetBackgroundImage. The other values choose
            /// which statistic sets the bar ends.
            /// </summary>
            public void SetErrorType(ERRORBARSTYPE type)
            {
                this.ErrorType = type;

                if (DelegateRefreshPlateBackImage != null)
                    DelegateRefreshPlateBackImage();
            }
            #endregion
            #region Marking Label

            /// <summary>
            /// Draws the static layer: headers, well borders, the unused and excluded shading, and
            /// then either group fills with names (map editor) or per-well mini plots
            /// (multi-plate). dataType1 chooses the view type and dataType2 the unit sub-type.
            /// </summary>
            public Bitmap GetBackgroundImage(int dataType1, int dataType2 = 0)
            {
                // The bitmap is sized to the control so it can be painted at the origin. Ownership
                // passes to the caller, who also receives a new bitmap on every call.
                Bitmap bitmap = new Bitmap(ControlSize.Width, ControlSize.Height);

                using (Graphics graph = Graphics.FromImage(bitmap))
                {
                    graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                    // Opaque white background. The overlay from GetImage is transparent and is
                    // drawn over this image.
                    graph.Clear(Color.FromArgb(255, 255, 255));

                    // Thin grey pen shared by the corner box, both header strips and the extra
                    // multi-plate strip.
                    using (Pen line = new Pen(Color.FromArgb(80, 80, 80), 0.5f))
                    {
                        using (Font font = new Font("Segoe UI", 10))
                        {
                            // Draw Iinformations---------------------------------------------------
                            SizeF sizeInfo = SizeF.Empty;

                            // All Cell Select Button
                            RectangleF rectAll = new RectangleF(MarginSize.Width, MarginSize.Height, RowHeaderSize.Width, ColumnHeaderSize.Height);
                            // Corner box in the top-left margin corner. GetCellByPoint treats
                            // points in this area as select-all or clear-all.
                            graph.DrawRectangle(line, rectAll.X, rectAll.Y, rectAll.Width, rectAll.Height);
                            sizeInfo = graph.MeasureString("All", font);
                            graph.DrawString("All", font, Brushes.Black,
                                rectAll.X + (rectAll.Width - sizeInfo.Width) / 2,
                                rectAll.Y + (rectAll.Height - sizeInfo.Height) / 2);

                            // Draw Row Cell Infomation
                            for (int row = 0; row < ny; row++)
                            {
                                // Row headers stack below the column-header strip, each one cell
                                // height tall, because InitialControlSize copied the cell height
                                // into RowHeaderSize.Height.
                                RectangleF rectRowInfo = new RectangleF(MarginSize.Width, MarginSize.Height + ColumnHeaderSize.Height + RowHeaderSize.Height * row,
                                                                            RowHeaderSize.Width, RowHeaderSize.Height);
                                graph.DrawRectangle(line, rectRowInfo.X, rectRowInfo.Y, rectRowInfo.Width, rectRowInfo.Height);

                                // Row letters follow the same 'A' + row rule as the well keys, so
                                // header B sits beside wells B01..Bnn.
                                string rowChar = ((char)('A' + row)).ToString();
                                sizeInfo = graph.MeasureString(rowChar, font);
                                graph.DrawString(rowChar, font, Brushes.Black,
                                    rectRowInfo.X + (rectRowInfo.Width - sizeInfo.Width) / 2,
                                    rectRowInfo.Y + (rectRowInfo.Height - sizeInfo.Height) / 2);
                            }

                            // Draw Column Cell Infomation
                            for (int col = 0; col < nx; col++)
                            {
                                // Column headers start after the row-header strip and advance by
                                // the cell width, which was copied into ColumnHeaderSize.Width.
                                RectangleF rectColInfo = new RectangleF(MarginSize.Width + RowHeaderSize.Width + ColumnHeaderSize.Width * col, MarginSize.Height,
                                                                            ColumnHeaderSize.Width, ColumnHeaderSize.Height);
                                graph.DrawRectangle(line, rectColInfo.X, rectColInfo.Y, rectColInfo.Width, rectColInfo.Height);
                                // Two-digit labels 01 up to nx, matching the number part of the
                                // well keys.
                                string colString = (col + 1).ToString("00");
                                sizeInfo = graph.MeasureString(colString, font);
                                graph.DrawString(colString, font, Brushes.Black,
                                    rectColInfo.X + (rectColInfo.Width - sizeInfo.Width) / 2,
                                    rectColInfo.Y + (rectColInfo.Height - sizeInfo.Height) / 2);
                            }
                            // Multi-plate adds an extra row of empty boxes under the grid,
                            // matching the space reserved in InitialControlSize.
                            if (DataType == DATATYPE.MULTIPLATE)
                            {
                                RectangleF rectSelectVesselRowHeader = new RectangleF(MarginSize.Width, MarginSize.Height + ColumnHeaderSize.Height + RowHeaderSize.Height * ny,
                                                                            RowHeaderSize.Width, ColumnHeaderSize.Height);
                                graph.DrawRectangle(line, rectSelectVesselRowHeader.X, rectSelectVesselRowHeader.Y, rectSelectVesselRowHeader.Width, rectSelectVesselRowHeader.Height);


                                // One empty box per column, aligned under the column headers at
                                // the bottom of the grid.
                                for (int col = 0; col < nx; col++)
                                {
                                    RectangleF rectSelectVesselColHeader = new RectangleF(MarginSize.Width + RowHeaderSize.Width + ColumnHeaderSize.Width * col, MarginSize.Height + ColumnHeaderSize.Height + RowHeaderSize.Height * ny,
                                    ColumnHeaderSize.Width, ColumnHeaderSize.Height);

                                    graph.DrawRectangle(line, rectSelectVesselColHeader.X, rectSelectVesselColHeader.Y, rectSelectVesselColHeader.Width, rectSelectVesselColHeader.Height);
                                }
                            }
                        }
                    }

                    // Draw panel ------------------------------------------
                    using (Pen Border = new Pen(Color.FromArgb(0, 0, 0), 1))
                    {
                        // Light grey fill for wells with bUsed false. Those wells get no other
                        // fill, plot or label.
                        using (SolidBrush UnUsedCell = new SolidBrush(Color.FromArgb(200, 200, 200)))
                        {
                            // Red at alpha 80 of 255, so the white background shows through the
                            // tint and the border drawn afterwards stays clear.
                            using (SolidBrush ExcludeCell = new SolidBrush(Color.FromArgb(80, 255, 0, 0)))
                            {
                                for (int row = 0; row < ny; row++)  // column
                                {
                                    for (int col = 0; col < nx; col++)  // column
                                    {
                                        string wellString = string.Format("{0}{1:00}", (char)('A' + row), col + 1);
                                        // Wells use CellSize and headers use the header sizes.
                                        // They line up because InitialControlSize copies the cell
                                        // size into the headers.
                                        RectangleF rectSelect = new RectangleF(
                                            MarginSize.Width + RowHeaderSize.Width + CellSize.Width * col, MarginSize.Height + ColumnHeaderSize.Height + CellSize.Height * row,
                                            CellSize.Width, CellSize.Height);

                                        if (m_Cells.ContainsKey(wellString))
                                        {
                                            if (m_Cells[wellString].bUsed == false)
                                                graph.FillRectangle(UnUsedCell, rectSelect);
                                            else
                                            {
                                                // Excluded wells are shaded only in multi-plate
                                                // view. The map editor shows no exclusion state.
                                                if (DataType == DATATYPE.MULTIPLATE && m_Cells[wellString].bInclude == false)
                                                    graph.FillRectangle(ExcludeCell, rectSelect);
                                            }
                                        }

                                        // Every well gets a black border whether it is used or
                                        // not, so the grid stays complete where fills are skipped.
                                        graph.DrawRectangle(Border, rectSelect.X, rectSelect.Y, rectSelect.Width, rectSelect.Height);
                                    }
                                }
                            }
                        }
                    }

                    // Draw cells ------------------------------------------
                    if (DataType == DATATYPE.MAPEDITOR)
                    {
                        // After InitCellGroup each well belongs to at most one group, so group
                        // fills never overlap.
                        foreach (var kv1 in m_Group)
                        {
                            CellGroup cellGroup = kv1.Value;

                            // Marks only this group's used wells. It decides where the label is
                            // placed.
                            int[,] img = new int[nx, ny];
                            // Stays false when every well of the group is unused. The result is
                            // written back to m_bUse after the loop.
                            bool bUse = false;

                            using (Font font5 = new Font("Segoe UI", 5))
                            {
                                using (Pen BorderCell = new Pen(Color.FromArgb(49, 49, 49), 0.5f))
                                {
                                    // The fill uses the condition colour captured when the group
                                    // was built, not the well's colour at draw time. A colour edit
                                    // shows only after InitCellGroup runs again.
                                    using (SolidBrush bColor = new SolidBrush(cellGroup.m_Status.Color))
                                    {
                                        foreach (var kv2 in cellGroup.m_List)
                                        {
                                            // Group points are (col, row). They are turned back
                                            // into a key here so the well's bUsed flag can be
                                            // checked.
                                            string key = string.Format("{0}{1:00}", (char)('A' + kv2.Y), kv2.X + 1);

                                            if (m_Cells.ContainsKey(key) && m_Cells[key].bUsed == true)
                                            {
                                                img[kv2.X, kv2.Y] = 1;

                                                RectangleF rect = RectangleF.Empty;

                                                rect = new RectangleF(
                                                MarginSize.Width + RowHeaderSize.Width + CellSize.Width * kv2.X, MarginSize.Height + ColumnHeaderSize.Height + CellSize.Height * kv2.Y,
                                                CellSize.Width, CellSize.Height);

                                                graph.FillRectangle(bColor, rect);

                                                // A border is drawn only on sides with no neighbour
                                                // from the same group. The outline then runs around
                                                // the whole group and not around each well.
                                                Point Pixel = new Point(kv2.X, kv2.Y - 1);
                                                if (cellGroup.m_List.Contains(Pixel) == false)
                                                    graph.DrawLine(BorderCell, rect.X, rect.Y, rect.Right, rect.Y);

                                                Pixel = new Point(kv2.X, kv2.Y + 1);
                                                if (cellGroup.m_List.Contains(Pixel) == false)
                                                    graph.DrawLine(BorderCell, rect.X, rect.Bottom, rect.Right, rect.Bottom);

                                                Pixel = new Point(kv2.X - 1, kv2.Y);
                                                if (cellGroup.m_List.Contains(Pixel) == false)
                                                    graph.DrawLine(BorderCell, rect.X, rect.Y, rect.X, rect.Bottom);

                                                Pixel = new Point(kv2.X + 1, kv2.Y);
                                                if (cellGroup.m_List.Contains(Pixel) == false)
                                                    graph.DrawLine(BorderCell, rect.Right, rect.Y, rect.Right, rect.Bottom);

                                                bUse = true;
                                            }
                                        }
                                    }
                                }
                            }

                            // Groups whose wells are all unused are flagged unused.
                            // SortValueByGroup then skips them.
                            cellGroup.m_bUse = bUse;
                            if (cellGroup.m_bUse == true)
                            {
                                Point ptS, ptE;
                                // The label is centred on the largest all-ones rectangle in the
                                // group. An L-shaped group gets its name inside a solid block
                                // rather than at a bounding-box centre that may fall outside the
                                // group.
                                PlateCellGroup.MaxSubmatrix(img, out ptS, out ptE);

                                // The label box runs from ptS to ptE inclusive, hence the +1 on
                                // each size. A block covering columns 2..3 and rows 1..3 gives a
                                // rectangle two cells wide and three cells tall.
                                RectangleF rect = new RectangleF(
                                    MarginSize.Width + RowHeaderSize.Width + CellSize.Width * ptS.X, MarginSize.Height + ColumnHeaderSize.Height + CellSize.Height * ptS.Y,
                                    CellSize.Width * (ptE.X - ptS.X + 1), CellSize.Height * (ptE.Y - ptS.Y + 1));

                                using (Font font1 = new Font("Segoe UI", 8))
                                {
                                    // GetCellLabel ends every item with a new line, so a
                                    // multi-item name is measured as one block and centred as a
                                    // whole, trailing line included.
                                    SizeF sizeInfo = graph.MeasureString(cellGroup.m_Status.Name, font1);
                                    graph.DrawString(cellGroup.m_Status.Name, font1, Brushes.Black,
                                                    rect.X + (rect.Width - sizeInfo.Width) / 2,
                                                    rect.Y + (rect.Height - sizeInfo.Height) / 2);
                                }
                            }
                        }
                    }
                    else if (DataType == DATATYPE.MULTIPLATE)
                    {
                        if (this.GraphValue != null)
                        {
                            #region Using Data
                            // Anti-aliasing is switched on only for the plots. The grid drawn
                            // above was drawn without it.
                            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            // Statistics are recomputed on every draw, so the mini plots always
                            // use the current bUsed flags of the positions.
                            this.GraphValue.SetParamValue();

                            // Only view types a converter registered in m_GraphValue can be
                            // plotted. An unknown dataType1 leaves every well box empty.
                            if (this.GraphValue.m_GraphValue.ContainsKey(dataType1))
                            {
                                var _graphValue = this.GraphValue.m_GraphValue[dataType1];

                                // The selected channel indexes the plate-wide Count and Max arrays
                                // and also each well's series.
                                int _type = m_SelChannel;
                                // Count is the longest series in this channel over the plate. Zero
                                // means no data, so no well is plotted.
                                if (_graphValue.Count[_type] > 0)
                                {
                                    // Points are spaced over Count+1 slots, and never fewer than
                                    // 11. With 4 cycles on a 30 px well, dx = 30/11 ≈ 2.7; with 20
                                    // cycles it is 30/21 ≈ 1.4.
                                    double dx = (double)(CellSize.Width / (_graphValue.Count[_type] + 1d));
                                    if (_graphValue.Count[_type] < 10)
                                        dx = (double)(CellSize.Width / (10 + 1));

                                    double y = 0;
                                    // The y scale maps the plate-wide maximum for this channel to
                                    // the full cell height. A zero maximum falls back to 1 so the
                                    // scale stays finite.
                                    if (_graphValue.Max[_type] != 0)
                                        y = (double)((double)CellSize.Height / (_graphValue.Max[_type]));
                                    else
                                        y = (double)((double)CellSize.Height / 1);

                                    for (int row = 0; row < ny; row++)  // column
                                    {
                                        for (int col = 0; col < nx; col++)  // row
                                        {
                                            string cell = string.Format("{0}{1:00}", (char)('A' + row), col + 1);
                                            // Wells with no loaded data keep an empty box.
                                            if (GraphValue.m_AnalysisValues.ContainsKey(cell) == false)
                                                continue;

                                            // Values[dataType1] is indexed directly, so each
                                            // AnalysisValues must hold an entry for the view being
                                            // drawn. Its constructor adds one for every view type
                                            // in the list it receives.
                                            if (this.GraphValue.m_AnalysisValues[cell].Values[dataType1].WellValue.Count[_type].Count == 0)
                                                continue;

                                            AnalysisValues _analysisValue = this.GraphValue.m_AnalysisValues[cell];

                                            var wellValue = _analysisValue.Values[dataType1].WellValue;
                                            // A second guard covering a null WellValue or a null
                                            // channel series, cases the check above does not
                                            // cover.
                                            if (wellValue == null || wellValue.Count[_type] == null || wellValue.Count[_type].Count == 0)
                                                continue;

                                            Color _color = Color.Black;
                                            // Grouped wells use their group colour. Ungrouped
                                            // wells use a fixed colour per channel index.
                                            if (this.m_Group != null && m_Conditions.ContainsKey(cell) &&
                                                m_Conditions[cell].GroupIndex > -1 && m_Group.ContainsKey(m_Conditions[cell].GroupIndex))
                                            {
                                                CellCondition data = m_Group[m_Conditions[cell].GroupIndex].m_Status;
                                                _color = data.Color;
                                            }
                                            else
                                            {
                                                if (_type == 0)
                                                    _color = Color.Black;
                                                else if (_type == 1)
                                                    _color = Color.Green;
                                                else if (_type == 2)
                                                    _color = Color.Red;
                                                else if (_type == 3)
                                                    _color = Color.Blue;
                                            }

                                            // Same rectangle as the well in the grid. The plot's
                                            // zero line is the bottom edge of this rectangle.
                                            RectangleF rect = new RectangleF(MarginSize.Width + RowHeaderSize.Width + CellSize.Width * col, MarginSize.Height + ColumnHeaderSize.Height + CellSize.Height * row, CellSize.Width, CellSize.Height);

                                            List<PointF> pts = new List<PointF>();
                                            // A new pen and brush for each well, so every well can
                                            // use its own group or channel colour.
                                            using (Pen ColPen = new Pen(_color, 2))
                                            {
                                                using (SolidBrush brush = new SolidBrush(_color))
                                                {
                                                    // Cycles holds, per channel and view, the series
                                                    // length that SetParamValue recorded for this entry.
                                                    // The loop plots that many points.
                                                    for (int c = 0; c < _analysisValue.Cycles[_type][dataType1]; c++)
                                                    {
                                                        double result = 0;
                                                        // values is never assigned, so the override below
                                                        // does not run. Plotted values always come from the
                                                        // well median or mean.
                                                        Dictionary<int, Dictionary<int, double>> values = null;

                                                        // Median and Mean are indexed
                                                        // [channel][unit][cycle], and dataType2 picks the
                                                        // unit.
                                                        if (m_bMedian)
                                                            result = wellValue.Median[_type][dataType2][c];
                                                        else
                                                            result = wellValue.Mean[_type][dataType2][c];

                                                        if (values != null && values.ContainsKey(dataType2) && values[dataType2].Count > c)
                                                            result = values[dataType2][c];

                                                        // Negative results are clamped to 0 so points never
                                                        // fall below the cell's bottom edge.
                                                        if (result < 0)
                                                            result = 0;

                                                        // x steps right by dx from the cell's left edge,
                                                        // starting one step in. y is flipped so larger
                                                        // values sit higher. With cell height 30, a plate
                                                        // maximum of 60 and a result of 20, the scale is 0.5
                                                        // and the point sits 30 - 10 = 20 pixels below the
                                                        // top.
                                                        pts.Add(new PointF(
                                                            (float)(rect.X + (dx * (c + 1))),
                                                            (float)(rect.Y + (CellSize.Height - (y * result)))));

                                                        // pts[c] has just been added, so a count above 1
                                                        // means c is at least 1 and the segment joins the
                                                        // previous point to this one.
                                                        if (pts.Count > 1)
                                                        {
                                                            graph.DrawLine(ColPen, new PointF(pts[c - 1].X, pts[c - 1].Y), new PointF(pts[c - 1 + 1].X, pts[c - 1 + 1].Y));
                                                        }

                                                        // The marker diameter equals the point spacing, so
                                                        // neighbouring markers just touch.
                                                        graph.FillEllipse(brush, pts[c].X - (float)(dx / 2), pts[c].Y - (float)(dx / 2), (float)dx, (float)dx);
                                                    }
                                                }
                                            }

                                            // error
                                            if (ErrorType != ERRORBARSTYPE.NONE)
                                            {
                                                // Error bars use a thinner pen in the plot colour,
                                                // so each well's bars match its line.
                                                using (Pen pen = new Pen(_color, 0.5f))
                                                {
                                                    // One bar per plotted point, because pts holds
                                                    // exactly the points drawn above.
                                                    for (int c = 0; c < pts.Count; c++)
                                                    {
                                                        double result = 0;
                                                        double minresult = 0;
                                                        double maxresult = 0;
                                                        double ynon = 0;
                                                        double ypos = 0;
                                                        Dictionary<int, Dictionary<int, double>> values = null;

                                                        if (m_bMedian)
                                                            result = wellValue.Median[_type][dataType2][c];
                                                        else
                                                            result = wellValue.Mean[_type][dataType2][c];

                                                        if (values != null && values.ContainsKey(dataType2) && values[dataType2].Count > c)
                                                            result = values[dataType2][c];

                                                        // MINMAX takes the bar ends from the per-cycle
                                                        // minimum and maximum across the entry's positions.
                                                        if (ErrorType == ERRORBARSTYPE.MINMAX)
                                                        {
                                                            if (wellValue.Min[_type] != null && wellValue.Min[_type].ContainsKey(dataType2) && wellValue.Min[_type][dataType2].Count > c)
                                                                minresult = wellValue.Min[_type][dataType2][c] + 1;

                                                            if (wellValue.Max[_type] != null && wellValue.Max[_type].ContainsKey(dataType2) && wellValue.Max[_type][dataType2].Count > c)
                                                                maxresult = wellValue.Max[_type][dataType2][c] + 1;
                                                        }
                                                        else if (ErrorType == ERRORBARSTYPE.STANDARD)
                                                        {
                                                            // STANDARD centres the bar on the plotted value, and
                                                            // its length comes from the per-cycle standard
                                                            // error.
                                                            if (wellValue.StErr[_type] != null && wellValue.StErr[_type].ContainsKey(dataType2) && wellValue.StErr[_type][dataType2].Count > c)
                                                                minresult = result - (wellValue.StErr[_type][dataType2][c] / 2) + 1;

                                                            if (wellValue.StErr[_type] != null && wellValue.StErr[_type].ContainsKey(dataType2) && wellValue.StErr[_type][dataType2].Count > c)
                                                                maxresult = result + (wellValue.StErr[_type][dataType2][c] / 2) + 1;
                                                        }
                                                        else if (ErrorType == ERRORBARSTYPE.DEVIATION)
                                                        {
                                                            // DEVIATION is built the same way as STANDARD but
                                                            // uses the per-cycle standard deviation.
                                                            if (wellValue.StDev[_type] != null && wellValue.StDev[_type].ContainsKey(dataType2) && wellValue.StDev[_type][dataType2].Count > c)
                                                                minresult = result - (wellValue.StDev[_type][dataType2][c] / 2) + 1;

                                                            if (wellValue.StDev[_type] != null && wellValue.StDev[_type].ContainsKey(dataType2) && wellValue.StDev[_type][dataType2].Count > c)
                                                                maxresult = result + (wellValue.StDev[_type][dataType2][c] / 2) + 1;
                                                        }

                                                        // Both ends use the same y scale as the plot points.
                                                        // A statistic that is missing leaves its end at 0,
                                                        // the bottom edge of the cell.
                                                        ynon = (double)(rect.Y + (CellSize.Height - (y * minresult)));
                                                        ypos = (double)(rect.Y + (CellSize.Height - (y * maxresult)));

                                                        graph.DrawLine(pen, new PointF(pts[c].X, (float)ynon), new PointF(pts[c].X, (float)ypos));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
                return bitmap;
            }
            /// <summary>
            /// A 4-connected flood fill using an explicit stack. Cells equal to 1 get labels
            /// 1..count, and other cells stay 0. Dimensions are [nrow, ncol] as passed in. A cell
            /// value other than 0 or 1 can start a block but is never reached from a neighbour.
            /// </summary>
            public static int[,] MarkingLabel(int[,] img, int nrow, int ncol, out int count)
            {
                // Labels start at 1 so that 0 keeps meaning background in dest.
                int LabelNo = 1;
                // The capacity is the total cell count. That is the most one block can push,
                // because each cell is pushed at most once.
                System.Collections.Stack sta = new System.Collections.Stack(nrow * ncol);
                // dest starts all zero. A non-zero entry means the cell already belongs to a
                // block.
                int[,] dest = new int[nrow, ncol];

                // The first index is the outer loop, so blocks are numbered in the order their
                // first cell appears along that index. A 1 by 3 input {1, 0, 1} gives labels {1,
                // 0, 2} and count 2, because the two ends do not touch.
                for (int j = 0; j < nrow; j++)  // row
                {
                    for (int i = 0; i < ncol; i++)  // column
                    {
                        // Background cells never start a block.
                        if (img[j, i] == 0)
                            continue;

                        // Cells already reached by an earlier fill are skipped, so each block is
                        // labelled only once.
                        if (dest[j, i] > 0)
                            continue;

                        // The seed is pushed and labelled at once, the same way every neighbour
                        // below is handled.
                        sta.Push(new int[] { j, i });
                        dest[j, i] = LabelNo;

                        int[] p;
                        while (sta.Count != 0)
                        {
                            // Cells come off the stack last in, first out, so the fill runs depth
                            // first. That order does not change which label a cell receives.
                            p = (int[])sta.Pop();
                            int pj = p[0];
                            int pi = p[1];

                            // k and l sweep the 3 by 3 neighbourhood, and only the four edge
                            // offsets pass the tests below.
                            for (int k = -1; k < 2; k++)
                            {
                                for (int l = -1; l < 2; l++)
                                {
                                    // l moves along the first index and k along the second,
                                    // matching img[j, i] in the scan above.
                                    int qj = pj + l;
                                    int qi = pi + k;

                                    // 画像の範囲チェック
                                    if (!(qj >= 0 && qj < nrow && qi >= 0 && qi < ncol))
                                    {
                                        continue;
                                    }

                                    if (l == 0 && k == 0)
                                        continue;

                                    // Only the four edge neighbours are followed. Wells that touch
                                    // only at a corner become separate groups.
                                    if (l == 0 || k == 0)
                                        if (img[qj, qi] == 1 && dest[qj, qi] == 0)
                                        {
                                            sta.Push(new int[] { qj, qi });
                                            // Each cell is labelled when it is pushed, not when it
                                            // is popped, so no cell enters the stack twice.
                                            dest[qj, qi] = LabelNo;
                                        }
                                }
                            }
                        }
                        // The label advances only after the whole block is filled, so the next
                        // seed receives the next number.
                        LabelNo += 1;
                    }
                }

                // LabelNo was advanced once after each block, so the count is one less. A matrix
                // of all zeros gives 0.
                count = LabelNo - 1;

                // dest has the same dimensions as the input, and img itself is left unchanged.
                return dest;
            }
            /// <summary>
            /// Finds the largest axis-aligned rectangle of non-zero cells. It uses row-by-row
            /// column heights and monotonic stacks that find the nearest taller bar on each side.
            /// The points carry the first index in X and the second in Y, with both corners
            /// inclusive.
            /// </summary>
            public static void MaxSubmatrix(int[,] matrix, out Point sPoint, out Point ePoint)
            {
                // Rows here are the first index. GetBackgroundImage passes img indexed [col, row],
                // so in that call the "rows" are plate columns.
                int nRows = matrix.GetLength(0);
                int nCols = matrix.GetLength(1);

                int MaxArea, h;
                int MaxTop, MaxDown, MaxLeft, MaxRight;
                // The area starts at -1, so the first rectangle examined is recorded even when its
                // area is 0.
                MaxArea = -1;
                MaxTop = MaxDown = MaxLeft = MaxRight = 0;
                sPoint = new Point(0, 0);
                ePoint = new Point(0, 0);

                int[] hgt = new int[nCols];
                // hgt[j] is the index of the last row where column j was 0. -1 means no zero has
                // been seen yet, so the height at row i is i - hgt[j].
                for (int i = 0; i < nCols; ++i) hgt[i] = -1;

                // left[j] and right[j] are exclusive limits: the nearest columns on each side
                // whose bar is strictly shorter than column j's bar.
                int[] left = new int[nCols];
                int[] right = new int[nCols];
                Stack<int> stk = new Stack<int>();

                // Each row turns the matrix into a histogram of consecutive non-zero cells ending
                // at that row. The code then finds the largest rectangle under that histogram.
                for (int i = 0; i < nRows; ++i)
                {
                    // A zero resets that column's bar to height 0 at this row, because the height
                    // is measured from the last zero.
                    for (int j = 0; j < nCols; ++j)
                        if (matrix[i, j] == 0)
                            hgt[j] = i;

                    // The stack is emptied before each sweep. It holds column indices whose
                    // last-zero rows strictly decrease from bottom to top.
                    stk.Clear();
                    for (int j = 0; j < nCols; ++j)
                    {
                        // Popping while the stacked top is no taller leaves the nearest strictly
                        // taller "last zero" on the left, which is a shorter bar. That gives the
                        // left limit of the rectangle built on column j.
                        while (stk.Count > 0 && hgt[stk.Peek()] <= hgt[j])
                            stk.Pop();
                        // -1 means no shorter bar exists on the left, so the rectangle reaches the
                        // first column.
                        left[j] = (stk.Count == 0) ? -1 : stk.Peek();
                        stk.Push(j);
                    }
                    stk.Clear();
                    // Mirror sweep from the right. right[j] is the nearest shorter bar on that
                    // side.
                    for (int j = nCols - 1; j >= 0; --j)
                    {
                        while (stk.Count > 0 && hgt[stk.Peek()] <= hgt[j])
                            stk.Pop();
                        // nCols means no shorter bar exists on the right, so the rectangle reaches
                        // the last column.
                        right[j] = (stk.Count == 0) ? nCols : stk.Peek();
                        stk.Push(j);
                    }
                    for (int j = 0; j < nCols; ++j)
                    {
                        // The area is height times width. For column j at row 3 with hgt -1, a
                        // left limit of 0 and a right limit of 4: (3+1)*(4-0-1) = 12.
                        h = (i - hgt[j]) * (right[j] - left[j] - 1);
                        if (h > MaxArea)
                        {
                            // Ties keep the first rectangle found. An all-zero matrix still
                            // records a zero area at index (0,0).
                            MaxArea = h; MaxLeft = left[j] + 1; MaxTop = hgt[j] + 1; MaxRight = right[j] - 1; MaxDown = i;
                        }
                    }
                }
                // MaxTop and MaxDown are first-index bounds and go into X. MaxLeft and MaxRight
                // are second-index bounds and go into Y, which matches the [col, row] layout of
                // the caller's img.
                sPoint = new Point(MaxTop, MaxLeft);
                ePoint = new Point(MaxDown, MaxRight);
            }
            #endregion

            #region Draw Cells
            /// <summary>
            /// Draws the dynamic overlay on a transparent bitmap, showing selection and mouse-over.
            /// It is kept separate from GetBackgroundImage so that hovering redraws only this
            /// layer.
            /// </summary>
            public Bitmap GetImage()
            {
                // Same size as the background, so the two bitmaps can be stacked exactly.
                Bitmap bitmap = new Bitmap(ControlSize.Width, ControlSize.Height);
                // Dash of 5 on and 5 off for the hover outline. The selection outline uses 5 on
                // and 1 off.
                float[] dashValues = { 5, 5 };
                string wellString = null;

                using (Graphics graph = Graphics.FromImage(bitmap))
                {
                    graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                    // Draw CurRect ----------------------------------
                    using (SolidBrush SelectedCell = new SolidBrush(Color.FromArgb(150, 120, 120, 120)))
                    {
                        // Semi-transparent green for hover. It is drawn after the selection fill,
                        // so a selected well under the pointer shows both tints.
                        using (SolidBrush MouseOverCell = new SolidBrush(Color.FromArgb(100, 80, 150, 80)))
                        {
                            // Selection outline pen. It is given its dash pattern and offset
                            // below.
                            using (Pen SelectedCellBorder = new Pen(Color.FromArgb(89, 89, 89), 1.0f))
                            {
                                // S1 is the light solid line drawn under the dashed selection
                                // border.
                                using (Pen S1 = new Pen(Color.FromArgb(225, 225, 225), 1f))
                                {
                                    using (Pen MouseOverCellBorder = new Pen(Color.FromArgb(80, 150, 80), 1f))
                                    {
                                        MouseOverCellBorder.DashPattern = dashValues;
                                        // Both dash offsets follow Offset, so stepping it from
                                        // outside animates the selection outline.
                                        MouseOverCellBorder.DashOffset = Offset;

                                        SelectedCellBorder.DashPattern = new float[] { 5, 1 };
                                        SelectedCellBorder.DashOffset = Offset;

                                        // A transparent clear lets the background image show
                                        // wherever this method draws nothing.
                                        graph.Clear(Color.Transparent);

                                        foreach (var kv in m_Cells)
                                        {
                                            Cell cell = kv.Value;
                                            // Unused wells are never highlighted, even when their
                                            // flags are set.
                                            if (cell.bUsed == false)
                                                continue;

                                            RectangleF rect = new RectangleF(
                                                    MarginSize.Width + RowHeaderSize.Width + CellSize.Width * cell.X, MarginSize.Height + ColumnHeaderSize.Height + CellSize.Height * cell.Y,
                                                    CellSize.Width, CellSize.Height);

                                            if (cell.bSelected == true)
                                            {
                                                // fill color
                                                graph.FillRectangle(SelectedCell, rect);

                                                // Draw Bolder---------------------------------
                                                wellString = string.Format("{0}{1:00}", (char)('A' + (cell.Y - 1)), cell.X + 1);
                                                // The top edge is outlined when the well is in row
                                                // A, or when the well above is unused or unselected.
                                                // For Y == 0 the key built above has no real row
                                                // letter, but the Y == 0 test short-circuits, so it
                                                // is never looked up.
                                                if (cell.Y == 0 || (m_Cells.ContainsKey(wellString) && (m_Cells[wellString].bUsed == false || m_Cells[wellString].bSelected == false)))
                                                {
                                                    // A light solid line goes under the dashed border,
                                                    // so the gaps in the dash stay visible on any
                                                    // background.
                                                    graph.DrawLine(S1, rect.X, rect.Y, rect.Right, rect.Y);
                                                    graph.DrawLine(SelectedCellBorder, rect.X, rect.Y, rect.Right, rect.Y);
                                                }
                                                // Bottom neighbour: row letter Y+1 in the same
                                                // column. The ny - 1 test covers the last row.
                                                wellString = string.Format("{0}{1:00}", (char)('A' + (cell.Y + 1)), cell.X + 1);
                                                if (cell.Y == ny - 1 || (m_Cells.ContainsKey(wellString) && (m_Cells[wellString].bUsed == false || m_Cells[wellString].bSelected == false)))
                                                {
                                                    graph.DrawLine(S1, rect.X, rect.Bottom, rect.Right, rect.Bottom);
                                                    graph.DrawLine(SelectedCellBorder, rect.X, rect.Bottom, rect.Right, rect.Bottom);
                                                }
                                                // Left neighbour: the key's column number is X,
                                                // which is the 1-based number of column X-1. The X
                                                // == 0 test covers the first column.
                                                wellString = string.Format("{0}{1:00}", (char)('A' + cell.Y), cell.X);
                                                if (cell.X == 0 || (m_Cells.ContainsKey(wellString) && (m_Cells[wellString].bUsed == false || m_Cells[wellString].bSelected == false)))
                                                {
                                                    graph.DrawLine(S1, rect.X, rect.Y, rect.X, rect.Bottom);
                                                    graph.DrawLine(SelectedCellBorder, rect.X, rect.Y, rect.X, rect.Bottom);
                                                }
                                                // Right neighbour: X+2 is the 1-based number of
                                                // column X+1. The nx - 1 test covers the last
                                                // column.
                                                wellString = string.Format("{0}{1:00}", (char)('A' + cell.Y), cell.X + 2);
                                                if (cell.X == nx - 1 || (m_Cells.ContainsKey(wellString) && (m_Cells[wellString].bUsed == false || m_Cells[wellString].bSelected == false)))
                                                {
                                                    graph.DrawLine(S1, rect.Right, rect.Y, rect.Right, rect.Bottom);
                                                    graph.DrawLine(SelectedCellBorder, rect.Right, rect.Y, rect.Right, rect.Bottom);
                                                }
                                            }

                                            // Hover is drawn independently of selection, so a well
                                            // can show both fills and both outlines.
                                            if (cell.bMouseOver == true)
                                            {
                                                // fill color
                                                graph.FillRectangle(MouseOverCell, rect);

                                                // Draw Bolder---------------------------------
                                                wellString = string.Format("{0}{1:00}", (char)('A' + (cell.Y - 1)), cell.X + 1);
                                                // Hover outlines follow the same edge rule as the
                                                // selection, comparing bMouseOver instead of
                                                // bSelected, and they have no light under-line.
                                                if (cell.Y == 0 || (m_Cells.ContainsKey(wellString) && (m_Cells[wellString].bUsed == false || m_Cells[wellString].bMouseOver == false)))
                                                    graph.DrawLine(MouseOverCellBorder, rect.X, rect.Y, rect.Right, rect.Y);
                                                wellString = string.Format("{0}{1:00}", (char)('A' + (cell.Y + 1)), cell.X + 1);
                                                if (cell.Y == ny - 1 || (m_Cells.ContainsKey(wellString) && (m_Cells[wellString].bUsed == false || m_Cells[wellString].bMouseOver == false)))
                                                    graph.DrawLine(MouseOverCellBorder, rect.X, rect.Bottom, rect.Right, rect.Bottom);
                                                wellString = string.Format("{0}{1:00}", (char)('A' + cell.Y), cell.X);
                                                if (cell.X == 0 || (m_Cells.ContainsKey(wellString) && (m_Cells[wellString].bUsed == false || m_Cells[wellString].bMouseOver == false)))
                                                    graph.DrawLine(MouseOverCellBorder, rect.X, rect.Y, rect.X, rect.Bottom);
                                                wellString = string.Format("{0}{1:00}", (char)('A' + cell.Y), cell.X + 2);
                                                if (cell.X == nx - 1 || (m_Cells.ContainsKey(wellString) && (m_Cells[wellString].bUsed == false || m_Cells[wellString].bMouseOver == false)))
                                                    graph.DrawLine(MouseOverCellBorder, rect.Right, rect.Y, rect.Right, rect.Bottom);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return bitmap;
            }
            #endregion

            #region Cell Events
            /// <summary>
            /// sPoint is the drag anchor. It moves only when the press lands inside the plate
            /// margins, so a press outside keeps the previous anchor.
            /// </summary>
            public void Control_MouseDown(object sender, MouseEventArgs e)
            {
                // Called while m_bMouseDown is still false and with bMouseOver true, so a press
                // changes only hover, never selection. Its return value decides whether the anchor
                // moves.
                bool bCell = GetCellByPoint(e.Location, true);

                if (bCell)
                    sPoint = e.Location;

                // Set even when the press is outside the margins. The drag then runs from the
                // previous anchor.
                m_bMouseDown = true;
            }
            /// <summary>
            /// Button-up applies the selection: GetCellByPoint runs with bMouseOver false while
            /// m_bMouseDown is still true, and the flag is cleared after.
            /// </summary>
            public void Control_MouseUp(object sender, MouseEventArgs e)
            {
                // m_bMouseDown is still true here, so even a click without movement takes the drag
                // rules with a one-well range. An unselected well becomes selected and a selected
                // well is cleared.
                bool bCell = GetCellByPoint(e.Location, false);
                // Cleared only after the selection pass, so that pass sees drag mode.
                m_bMouseDown = false;

                if (DelegateRefreshPlateImage != null)
                    DelegateRefreshPlateImage();

                // A right click replaces the selection with the well under the pointer before the
                // options are shown. The second call runs with the button already up, so it acts
                // as a single click.
                if (e.Button == MouseButtons.Right)
                {
                    ResetCells();

                    // This call runs with m_bMouseDown false and takes the plain-click path. In
                    // the grid the well is selected, and on a row or column header that line is
                    // toggled.
                    GetCellByPoint(e.Location, false);
                    if (DelegateShowCellOptions != null)
                        DelegateShowCellOptions();
                }
            }
            /// <summary>
            /// Both branches make the same call. The behaviour differs only through m_bMouseDown
            /// inside GetCellByPoint, which chooses between range hover from the anchor and
            /// single-well hover.
            /// </summary>
            public void Control_MouseMove(object sender, MouseEventArgs e)
            {
                if (m_bMouseDown == true)
                {
                    // GetCellByPoint returns true for any point inside the margins, so the overlay
                    // is redrawn on nearly every move over the plate.
                    if (GetCellByPoint(e.Location, true))
                    {
                        if (DelegateRefreshPlateImage != null)
                        {
                            DelegateRefreshPlateImage();
                        }
                    }
                }
                else
                {
                    if (GetCellByPoint(e.Location, true))
                    {
                        if (DelegateRefreshPlateImage != null)
                        {
                            DelegateRefreshPlateImage();
                        }
                    }
                }
            }

            /// <summary>
            /// While dragging, returns the first used well in the rectangle from the anchor to the
            /// pointer. Otherwise it returns the used well under the pointer. With no such well, or
            /// outside the margins, it returns (0,0), which cannot be told apart from well A01.
            /// </summary>
            public Point GetCellIndexByPoint(Point location)
            {
                Point pt = Point.Empty;

                // Points in the margin or past the far edges return the default point immediately.
                if (MarginSize.Width > location.X || MarginSize.Height > location.Y ||
                    ControlSize.Width - MarginSize.Width < location.X || ControlSize.Height - MarginSize.Height < location.Y)
                {
                    return pt;
                }

                float _X = 0;
                float _Y = 0;
                int nX = 0;
                int nY = 0;

                if (m_bMouseDown)
                {
                    // The anchor is converted into well indices. The cast truncates toward zero,
                    // so a point less than one cell width left of the grid, such as a row header,
                    // still maps to index 0.
                    _X = sPoint.X - (MarginSize.Width + RowHeaderSize.Width);
                    nX = (int)(_X / CellSize.Width);

                    _Y = sPoint.Y - (MarginSize.Height + ColumnHeaderSize.Height);
                    nY = (int)(_Y / CellSize.Height);
                }

                float X = location.X - (MarginSize.Width + RowHeaderSize.Width);
                float Y = location.Y - (MarginSize.Height + ColumnHeaderSize.Height);

                // The pointer uses the same offsets. A point beyond the last column gives index
                // nx, which no well matches.
                int _nX = (int)(X / CellSize.Width);
                int _nY = (int)(Y / CellSize.Height);

                foreach (var Cell in m_Cells)
                {
                    Cell cell = Cell.Value;
                    if (cell.bUsed == false)
                        continue;

                    if (m_bMouseDown)
                    {
                        // The range test accepts both drag directions. Whichever of anchor and
                        // pointer is smaller becomes the low end on each axis.
                        if (((nX <= _nX && (cell.X >= nX && cell.X <= _nX)) || (nX >= _nX && (cell.X <= nX && cell.X >= _nX))) &&
                            ((nY <= _nY && (cell.Y >= nY && cell.Y <= _nY)) || (nY >= _nY && (cell.Y <= nY && cell.Y >= _nY))))
                        {
                            pt = new Point(cell.X, cell.Y);
                            return pt;
                        }
                    }
                    else if (cell.X == _nX && cell.Y == _nY)
                    {
                        pt = new Point(cell.X, cell.Y);
                        return pt;
                    }
                }

                return pt;
            }
            /// <summary>
            /// Updates hover or selection flags for the point. bMouseOver true changes hover only,
            /// and false changes selection. Corner, row header, column header and grid each have
            /// their own rules. It returns false only when the point is outside the margins.
            /// </summary>
            private bool GetCellByPoint(Point location, bool bMouseOver)
            {
                // Outside the margins nothing changes, and the false result stops the caller's
                // refresh.
                if (MarginSize.Width > location.X || MarginSize.Height > location.Y ||
                    ControlSize.Width - MarginSize.Width < location.X || ControlSize.Height - MarginSize.Height < location.Y)
                {
                    return false;
                }

                float _X = 0;
                float _Y = 0;
                int nX = 0;
                int nY = 0;

                if (m_bMouseDown)
                {
                    // The anchor is turned into well indices with the same offsets as the pointer,
                    // so both ends of the drag are in well units. Header positions give negative
                    // or zero indices.
                    _X = sPoint.X - (MarginSize.Width + RowHeaderSize.Width);
                    nX = (int)(_X / CellSize.Width);

                    _Y = sPoint.Y - (MarginSize.Height + ColumnHeaderSize.Height);
                    nY = (int)(_Y / CellSize.Height);
                }

                float X = location.X - (MarginSize.Width + RowHeaderSize.Width);
                float Y = location.Y - (MarginSize.Height + ColumnHeaderSize.Height);

                int _nX = (int)(X / CellSize.Width);
                int _nY = (int)(Y / CellSize.Height);

                bool bSelected = false;
                if (m_bMouseDown)
                {
                    // While dragging, bSelected decides whether the drag adds or toggles. A header
                    // position forces "select all in range". In the grid it is true when any well
                    // in range is still unselected. The name bColHeader covers row headers as
                    // well.
                    bool bColHeader = false;
                    // Inside the row-header strip horizontally. The corner also satisfies this
                    // test.
                    if (MarginSize.Width < location.X && MarginSize.Width + RowHeaderSize.Width > location.X)
                        bColHeader = true;

                    // Inside the column-header strip vertically. The corner satisfies both tests.
                    if (MarginSize.Height < location.Y && MarginSize.Height + ColumnHeaderSize.Height > location.Y)
                        bColHeader = true;

                    if (bColHeader)
                    {
                        bSelected = true;
                    }
                    else
                    {
                        foreach (var Cell in m_Cells)
                        {
                            Cell cell = Cell.Value;
                            if (cell.bUsed == false)
                                continue;

                            // Any used, unselected well inside the drag rectangle turns the whole
                            // drag into a select operation.
                            if (((nX <= _nX && (cell.X >= nX && cell.X <= _nX)) || (nX >= _nX && (cell.X <= nX && cell.X >= _nX))) &&
                                ((nY <= _nY && (cell.Y >= nY && cell.Y <= _nY)) || (nY >= _nY && (cell.Y <= nY && cell.Y >= _nY))))
                            {
                                if (cell.bSelected == false)
                                    bSelected = true;
                            }
                        }
                    }
                }

                // Corner box: hover highlights every used well unless a drag is selecting. A click
                // selects all wells only when bSelected is true, so a plain click clears every
                // selection.
                if (MarginSize.Width <= location.X && MarginSize.Height <= location.Y &&
                    MarginSize.Width + RowHeaderSize.Width >= location.X && MarginSize.Height + ColumnHeaderSize.Height >= location.Y)
                {
                    foreach (var Cell in m_Cells)
                    {
                        Cell cell = Cell.Value;
                        if (cell.bUsed == false)
                            continue;

                        if (bMouseOver)
                            cell.bMouseOver = bSelected ? false : true;
                        else
                        {
                            cell.bSelected = bSelected ? true : false;
                        }
                    }
                    // Returning here keeps the row and column rules below from also applying to a
                    // point in the corner.
                    return true;
                }

                // Row header: a drag selects the rows between the anchor and the pointer. A plain
                // click toggles each used well in that row.
                if (MarginSize.Width < location.X && MarginSize.Width + RowHeaderSize.Width > location.X)
                {
                    foreach (var Cell in m_Cells)
                    {
                        Cell cell = Cell.Value;
                        if (cell.bUsed == false)
                            continue;

                        if (m_bMouseDown)
                        {
                            // The rows between the anchor row and the pointer row, inclusive, in
                            // either direction.
                            if ((nY <= _nY && cell.Y >= nY && cell.Y <= _nY) || (nY >= _nY && cell.Y <= nY && cell.Y >= _nY))
                            {
                                if (bMouseOver)
                                    cell.bMouseOver = true;
                                else
                                {
                                    // Reads as (bSelected || !cell.bSelected) ? true : false,
                                    // because the conditional binds looser than ||. The well ends
                                    // selected unless the drag is not adding and it was already
                                    // selected, and in that case it flips to false.
                                    cell.bSelected = bSelected || (cell.bSelected == false) ? true : false;
                                }
                            }
                            else
                            {
                                // Wells outside the dragged rows lose hover, so the highlight
                                // shrinks when the drag shrinks.
                                if (bMouseOver)
                                    cell.bMouseOver = false;
                            }
                        }
                        else
                        {
                            if (bMouseOver)
                            {
                                // Hover on a row header lights the whole row under the pointer and
                                // clears hover on every other row.
                                cell.bMouseOver = (cell.Y == _nY) ? true : false;
                            }
                            else
                            {
                                // A click toggles each used well in that row on its own. In a
                                // half-selected row, the selected wells clear and the others
                                // become selected.
                                if (cell.Y == _nY)
                                    cell.bSelected = (cell.bSelected == true) ? false : true;
                            }
                        }
                    }
                }
                else if (MarginSize.Height < location.Y && MarginSize.Height + ColumnHeaderSize.Height > location.Y)
                {
                    // Column header: the same rules as the row header, with X in place of Y and
                    // whole columns in place of rows.
                    foreach (var Cell in m_Cells)
                    {
                        Cell cell = Cell.Value;
                        if (cell.bUsed == false)
                            continue;

                        if (m_bMouseDown)
                        {
                            if ((nX <= _nX && cell.X >= nX && cell.X <= _nX) || (nX >= _nX && cell.X <= nX && cell.X >= _nX))
                            {
                                if (bMouseOver)
                                    cell.bMouseOver = true;
                                else
                                {
                                    cell.bSelected = bSelected || (cell.bSelected == false) ? true : false;
                                }
                            }
                            else
                            {
                                if (bMouseOver)
                                    cell.bMouseOver = false;
                            }
                        }
                        else
                        {
                            if (bMouseOver)
                            {
                                cell.bMouseOver = (cell.X == _nX) ? true : false;
                            }
                            else
                            {
                                if (cell.X == _nX)
                                    cell.bSelected = (cell.bSelected == true) ? false : true;
                            }
                        }
                    }
                }
                else
                {
                    // Grid area: the drag rectangle uses both axes, and single-well rules apply
                    // when no drag is active.
                    foreach (var Cell in m_Cells)
                    {
                        Cell cell = Cell.Value;
                        if (cell.bUsed == false)
                            continue;

                        if (m_bMouseDown)
                        {
                            if (((nX <= _nX && (cell.X >= nX && cell.X <= _nX)) || (nX >= _nX && (cell.X <= nX && cell.X >= _nX))) &&
                                ((nY <= _nY && (cell.Y >= nY && cell.Y <= _nY)) || (nY >= _nY && (cell.Y <= nY && cell.Y >= _nY))))
                            {
                                if (bMouseOver)
                                    cell.bMouseOver = true;
                                else
                                {
                                    cell.bSelected = bSelected || (cell.bSelected == false) ? true : false;
                                }
                            }
                            else
                            {
                                if (bMouseOver)
                                    cell.bMouseOver = false;
                            }
                        }
                        else
                        {
                            if (bMouseOver)
                            {
                                // Only the well exactly under the pointer keeps hover. Every other
                                // used well loses it.
                                cell.bMouseOver = (cell.X == _nX && cell.Y == _nY) ? true : false;
                            }
                            else
                            {
                                // A plain click in the grid only adds the well to the selection
                                // and never removes it. Toggling single wells happens through
                                // drags.
                                if (cell.X == _nX && cell.Y == _nY)
                                    cell.bSelected = true;
                            }
                        }
                    }
                }

                return true;
            }
            #endregion

            /// <summary>
            /// A deep copy made by binary serialisation round-trip. Every reachable field must stay
            /// serialisable, and the NonSerialized delegates come back null.
            /// </summary>
            public object Clone()
            {
                Object retval = null;
                // The round trip copies everything reachable, including the usage mask and
                // GraphValue with all its loaded AnalysisValues, so the copy is as large as the
                // plate's data.
                BinaryFormatter binary = new BinaryFormatter();

                using (Stream stream = new MemoryStream())
                {
                    binary.Serialize(stream, this);
                    // The stream is rewound so Deserialize reads from the first byte written.
                    stream.Seek(0, SeekOrigin.Begin);
                    retval = binary.Deserialize(stream);
                    stream.Close();
                }

                return retval;
            }

            #region HEADER : 1. Cell
            /// <summary>
            /// One well: its grid position, its key and four flags. bUsed controls drawing, hit
            /// testing and selection. bInclude controls data merging in SortValueByGroup and the
            /// exclusion shading. bSelected and bMouseOver hold the UI state.
            /// </summary>
            [Serializable]
            public class Cell
            {
                /// <summary>
                /// X is the 0-based column and Y the 0-based row, the same order as the [col, row]
                /// mask.
                /// </summary>
                public int X;
                public int Y;
                /// <summary>
                /// The same string as the dictionary key, for example "B03".
                /// </summary>
                public string WellString;

                /// <summary>
                /// The field initializers are false, but the constructor sets bUsed and bInclude to
                /// true, so a new well is used and included.
                /// </summary>
                public bool bUsed = false;
                public bool bInclude = false;
                public bool bSelected = false;
                public bool bMouseOver = false;
                public Cell(string _wellString, int _x, int _y)
                {
                    WellString = _wellString;
                    X = _x;
                    Y = _y;

                    bUsed = true;
                    bInclude = true;
                    bSelected = false;
                    bMouseOver = false;
                }
                public object Clone()
                {
                    Object retval = null;
                    BinaryFormatter binary = new BinaryFormatter();

                    using (Stream stream = new MemoryStream())
                    {
                        binary.Serialize(stream, this);
                        stream.Seek(0, SeekOrigin.Begin);
                        retval = binary.Deserialize(stream);
                        stream.Close();
                    }

                    return retval;
                }
            }
            #endregion
            #region HEADER : 2. CellConditions Class
            /// <summary>
            /// Three ordered lists of options for one well. The active entries (bUsed true) form
            /// the well's label, colour and items, and all three getters read the lists in the same
            /// order: Compounds, then Cells, then Condition.
            /// </summary>
            [Serializable]
            public class CellConditions
            {
                public List<CellCondition> Compounds = null;
                public List<CellCondition> Cells = null;
                public List<CellCondition> Condition = null;

                /// <summary>
                /// Read by GetCellColor only while bCustomColor is true.
                /// </summary>
                public Color CustomColor = Color.White;
                public bool bCustomColor = false;
                /// <summary>
                /// -1 means not in a group. InitCellGroup resets it for every well and sets it for
                /// each grouped one.
                /// </summary>
                public int GroupIndex = -1;
                public CellConditions()
                {
                    Compounds = new List<CellCondition>();
                    Cells = new List<CellCondition>();
                    Condition = new List<CellCondition>();
                }
                /// <summary>
                /// Keys are Description, so two active entries with the same description, even
                /// across lists, make Add throw.
                /// </summary>
                public Dictionary<string, CellConditionItem> GetCellItems()
                {
                    Dictionary<string, CellConditionItem> Items = new Dictionary<string, CellConditionItem>();
                    if (Compounds.Count > 0)
                    {
                        foreach (var options in Compounds)
                            if (options.bUsed)
                            {
                                Items.Add(options.Description, new CellConditionItem(options.Description, options.Color));
                            }
                    }
                    if (Cells.Count > 0)
                    {
                        foreach (var options in Cells)
                            if (options.bUsed)
                            {
                                Items.Add(options.Description, new CellConditionItem(options.Description, options.Color));
                            }
                    }
                    if (Condition.Count > 0)
                    {
                        foreach (var options in Condition)
                            if (options.bUsed)
                            {
                                Items.Add(options.Description, new CellConditionItem(options.Description, options.Color));
                            }
                    }
                    return Items;
                }

                /// <summary>
                /// The label joins the active descriptions, each followed by a new line, in list
                /// order. An empty result means the well stays ungrouped.
                /// </summary>
                public string GetCellLabel()
                {
                    // An active compound "X" and an active condition "Y" give "X", a new line, "Y"
                    // and a new line. The trailing new line is part of the label, so it also takes
                    // part in group matching and in the drawn group name.
                    string strLabel = "";
                    if (Compounds.Count > 0)
                    {
                        foreach (var options in Compounds)
                            if (options.bUsed)
                                strLabel = strLabel + options.Description + Environment.NewLine;
                    }
                    if (Cells.Count > 0)
                    {
                        foreach (var options in Cells)
                            if (options.bUsed)
                                strLabel = strLabel + options.Description + Environment.NewLine;
                    }
                    if (Condition.Count > 0)
                    {
                        foreach (var options in Condition)
                            if (options.bUsed)
                                strLabel = strLabel + options.Description + Environment.NewLine;
                    }
                    return strLabel;
                }
                /// <summary>
                /// A custom colour wins. Otherwise the last active compound is used, then the last
                /// active cell type, then the last active condition. White is the result when
                /// nothing is active.
                /// </summary>
                public Color GetCellColor()
                {
                    Color Color = Color.White;
                    if (bCustomColor)
                        return this.CustomColor;
                    else
                    {
                        if (Compounds.Count > 0)
                        {
                            // The loop scans from the end, so the most recently added active entry
                            // wins.
                            for (int n = Compounds.Count - 1; n > -1; n--)
                            {
                                if (Compounds[n].bUsed == false)
                                    continue;

                                // A colour from Compounds ends the search even when Cells or
                                // Condition also have active entries.
                                return Compounds[n].Color;
                            }
                        }
                        if (Cells.Count > 0)
                        {
                            for (int n = Cells.Count - 1; n > -1; n--)
                            {
                                if (Cells[n].bUsed == false)
                                    continue;

                                return Cells[n].Color;
                            }
                        }
                        if (Condition.Count > 0)
                        {
                            for (int n = Condition.Count - 1; n > -1; n--)
                            {
                                if (Condition[n].bUsed == false)
                                    continue;

                                return Condition[n].Color;
                            }
                        }
                        return Color;
                    }
                }

                public object Clone()
                {
                    Object retval = null;
                    BinaryFormatter binary = new BinaryFormatter();

                    using (Stream stream = new MemoryStream())
                    {
                        binary.Serialize(stream, this);
                        stream.Seek(0, SeekOrigin.Begin);
                        retval = binary.Deserialize(stream);
                        stream.Close();
                    }

                    return retval;
                }
            }
            /// <summary>
            /// Name and colour of one active option, as built by GetCellItems. The constructor does
            /// not set bUsed, so it keeps its default false.
            /// </summary>
            [Serializable]
            public class CellConditionItem
            {
                public Color Color;
                public bool bUsed = false;
                public string Name = null;
                public CellConditionItem(string _name, Color _color)
                {
                    Name = _name;
                    Color = _color;
                }
            }
            /// <summary>
            /// One labelled option in a well's lists. InitCellGroup also uses it as the identity of
            /// a group, built from the well's label and colour.
            /// </summary>
            [Serializable]
            public class CellCondition : IEquatable<CellCondition>
            {
                public Color Color;
                public bool bUsed = false;
                public string Name = null;
                public string Description = null;
                /// <summary>
                /// InitCellGroup fills this with the well's active items. Equals leaves it out.
                /// </summary>
                public Dictionary<string, CellConditionItem> Items = null;

                public CellCondition()
                {
                    bUsed = false;
                    Name = null;
                    Description = null;
                    Color = Color.White;
                    Items = new Dictionary<string, CellConditionItem>();
                }

                /// <summary>
                /// Items is left out of equality, so conditions with the same name, description,
                /// colour and active flag are treated as one group. other must not be null.
                /// </summary>
                public bool Equals(CellCondition other)
                {
                    // Strings compare by value with ==. System.Drawing.Color == compares more than
                    // the ARGB value, so a named colour and Color.FromArgb with the same channels
                    // count as different conditions.
                    return bUsed == other.bUsed && Name == other.Name &&
                        Description == other.Description && Color == other.Color;
                }
                public object Clone()
                {
                    Object retval = null;
                    BinaryFormatter binary = new BinaryFormatter();

                    using (Stream stream = new MemoryStream())
                    {
                        binary.Serialize(stream, this);
                        stream.Seek(0, SeekOrigin.Begin);
                        retval = binary.Deserialize(stream);
                        stream.Close();
                    }

                    return retval;
                }
            }
            #endregion
            #region HEADER : 3. CellGroup Class
            /// <summary>
            /// A block of 4-connected wells sharing one condition. It holds the member points as
            /// (col, row), the shared condition and whether any member is used.
            /// </summary>
            [Serializable]
            public class CellGroup
            {
                public List<Point> m_List = new List<Point>();
                public CellCondition m_Status = null;
                /// <summary>
                /// GetBackgroundImage sets this to false when every member is unused, and
                /// SortValueByGroup then skips the group. InitCellGroup sets it back to true when
                /// it rebuilds the group.
                /// </summary>
                public bool m_bUse = true;
                public CellGroup()
                {
                    m_List = new List<Point>();
                    m_Status = new PlateCellGroup.CellCondition();
                }
                public object Clone()
                {
                    Object retval = null;
                    BinaryFormatter binary = new BinaryFormatter();

                    using (Stream stream = new MemoryStream())
                    {
                        binary.Serialize(stream, this);
                        stream.Seek(0, SeekOrigin.Begin);
                        retval = binary.Deserialize(stream);
                        stream.Close();
                    }

                    return retval;
                }
            }
            #endregion

            /// <summary>
            /// NONE turns the error bars off. The other values choose the bar ends: minimum and
            /// maximum, standard error, or standard deviation.
            /// </summary>
            public enum ERRORBARSTYPE
            {
                NONE,
                MINMAX,
                STANDARD,
                DEVIATION,
            }
            /// <summary>
            /// MAPEDITOR draws group fills and names. MULTIPLATE reserves an extra header strip,
            /// shades excluded wells and draws per-well plots.
            /// </summary>
            public enum DATATYPE
            {
                MAPEDITOR,
                MULTIPLATE,
            }

            /// <summary>
            /// Parameterless callbacks that the user of PlateCellGroup assigns, used to repaint the
            /// overlay or the background after a state change.
            /// </summary>
            public delegate void RefreshPlateImage();
            public delegate void ShowCellOptions();
        }
        #endregion
        #region Class [MapEditorParam]
        /// <summary>
        /// Saved map-editor state: the plate, named regions of wells, three condition catalogues
        /// keyed by colour string, and a note. Clone copies all of it by serialisation.
        /// </summary>
        [Serializable]
        public class MapEditorParam
        {
            /// <summary>
            /// Size : nx, ny,..., GroupIndex ui
            /// </summary>
            public PlateCellGroup m_PlateCellGroup = null;

            /// <summary>
            /// Key : Region String, Value : Cell Index
            /// </summary>
            public Dictionary<string, Dictionary<string, PlateCellGroup.Cell>> m_Regions = null;

            /// <summary>
            /// Key : Color string
            /// </summary>
            public Dictionary<string, PlateCellGroup.CellCondition> m_Compounds = null;

            /// <summary>
            /// Key : Color string
            /// </summary>
            public Dictionary<string, PlateCellGroup.CellCondition> m_CellTypes = null;

            /// <summary>
            /// Key : Color string
            /// </summary>
            public Dictionary<string, PlateCellGroup.CellCondition> m_Conditions = null;

            public string m_Note = null;

            #region Init
            /// <summary>
            /// All dictionaries start empty, but m_PlateCellGroup stays null until a caller assigns
            /// it.
            /// </summary>
            public MapEditorParam()
            {
                m_Regions = new Dictionary<string, Dictionary<string, PlateCellGroup.Cell>>();
                m_Compounds = new Dictionary<string, PlateCellGroup.CellCondition>();
                m_CellTypes = new Dictionary<string, PlateCellGroup.CellCondition>();
                m_Conditions = new Dictionary<string, PlateCellGroup.CellCondition>();
            }
            #endregion

            public object Clone()
            {
                Object retval = null;
                BinaryFormatter binary = new BinaryFormatter();

                using (Stream stream = new MemoryStream())
                {
                    binary.Serialize(stream, this);
                    stream.Seek(0, SeekOrigin.Begin);
                    retval = binary.Deserialize(stream);
                    stream.Close();
                }

                return retval;
            }
        }
        #endregion
        #region Class [Unit]
        /// <summary>
        /// Axis settings for one analysis: the chosen X-axis type, the chosen Y unit index, and
        /// custom unit text per X-axis type and per view. The static helpers turn an analysis, a
        /// view and a unit index into unit strings, scale factors and number formats that need no
        /// instance.
        /// </summary>
        [Serializable]
        public class Unit
        {
            /// <summary>
            /// Cycle, Elapsed, DateTime
            /// </summary>
            public XAXISTYPE m_XAxisType;

            /// <summary>
            /// growth : %, wound: uM2, Counting, Single Spheroid, Whole Intensity
            /// </summary>
            public int m_YAxisType = -1;

            private VESSELTYPE m_VesselType;
            private int m_Radius;

            private Size m_ViewResolution = Size.Empty;
            /// <summary>
            /// Decides which view list and which title and unit tables the instance methods use.
            /// </summary>
            private AnalysisType m_analysis = AnalysisType.Growth_Curve;

            /// <summary>
            /// key : XAXISTYPE
            /// </summary>
            private Dictionary<int, string> m_XaxisCustomUnit = null;

            /// <summary>
            /// key : View type, key2 : XAXISTYPE
            /// </summary>
            private Dictionary<int, Dictionary<int, string>> m_YaxisCustomUnit = null;
            /// <summary>
            /// Both custom tables start empty and m_YAxisType stays -1 until SetUnit runs, so
            /// default unit lookups return null until a unit is chosen.
            /// </summary>
            public Unit(AnalysisType _analysis, Size _viewresolution, VESSELTYPE _vesselType, int _radius)
            {
                m_analysis = _analysis;
                m_ViewResolution = _viewresolution;

                m_XaxisCustomUnit = new Dictionary<int, string>();
                m_YaxisCustomUnit = new Dictionary<int, Dictionary<int, string>>();

                m_VesselType = _vesselType;
                m_Radius = _radius;
            }

            public void SetXaxis(XAXISTYPE _Type)
            {
                m_XAxisType = _Type;
            }

            /// <summary>
            /// _Type must be an enum value or a boxed int. Other boxed numeric types make the
            /// unboxing cast throw.
            /// </summary>
            public void SetUnit(object _Type)
            {
                m_YAxisType = (int)_Type;
            }
            public void ResetCustomXaxis()
            {
                // Clears the custom X text for every axis type, unlike DeleteCustomXaxis, which
                // removes only the current type's entry.
                this.m_XaxisCustomUnit.Clear();
            }
            /// <summary>
            /// Custom X units are stored per XAXISTYPE. Switching the axis type then shows that
            /// type's own custom text or its default.
            /// </summary>
            public void DeleteCustomXaxis()
            {
                if (this.m_XaxisCustomUnit.ContainsKey((int)m_XAxisType) == true)
                    this.m_XaxisCustomUnit.Remove((int)m_XAxisType);
            }
            /// <summary>
            /// Adds or overwrites the text for the current X-axis type only. Set the axis type
            /// first with SetXaxis.
            /// </summary>
            public void SetCustomXaxis(string _Unit)
            {
                if (this.m_XaxisCustomUnit.ContainsKey((int)m_XAxisType) == true)
                    this.m_XaxisCustomUnit[(int)m_XAxisType] = _Unit;
                else
                    this.m_XaxisCustomUnit.Add((int)m_XAxisType, _Unit);
            }
            /// <summary>
            /// Strings are placed at the view-type index, so the array index matches the constants.
            /// An unknown analysis returns null.
            /// </summary>
            public string[] GetViewTypeStrings()
            {
                // Each array has exactly as many slots as the analysis has view types, so the
                // array index equals the view constant.
                string[] strs = null;
                // The Growth_Curve, Wound_Healing and counting lists are identical: two views,
                // RESULT at 0 and INTENSITY at 1.
                if (m_analysis == AnalysisType.Growth_Curve)
                {
                    strs = new string[2];
                    strs[RESULT] = "Result";
                    strs[INTENSITY] = "Intensity";
                }
                else if (m_analysis == AnalysisType.Wound_Healing)
                {
                    strs = new string[2];
                    strs[RESULT] = "Result";
                    strs[INTENSITY] = "Intensity";
                }
                else if (m_analysis == AnalysisType.Scratch)
                {
                    strs = new string[6];
                    strs[WOUND_CONFLUENCE] = "Wound confluence";
                    strs[WOUND_AREA] = "Wound area";
                    strs[CELL_CONFLUENCE] = "Cell confluence";
                    strs[SPEED_CLOSURE] = "Speed of wound closure";
                    strs[RELATIVE_DENSITY] = "Relative Wound Density";
                    strs[WOUND_WIDTH] = "Wound Width";
                    
                }
                else if (m_analysis == AnalysisType.Attached_Cell_Counting)
                {
                    strs = new string[2];
                    strs[RESULT] = "Result";
                    strs[INTENSITY] = "Intensity";
                }
                else if (m_analysis == AnalysisType.Whole_Intensity_Level)
                {
                    // Whole-intensity has a single view, so the array has one slot at RESULT (0).
                    strs = new string[1];
                    strs[RESULT] = "Result";
                }
                else if (m_analysis == AnalysisType.Single_Spheroid)
                {
                    // Six slots: DIAMETER 0, INTENSITY 1, AREA 2, VOLUME 3, CIRCULARITY 4 and
                    // PERIMETER 5. The order follows the constants, not the assignment order.
                    strs = new string[6];
                    strs[DIAMETER] = "Diameter";
                    strs[INTENSITY] = "Intensity";
                    strs[AREA] = "Area";
                    strs[VOLUME] = "Volume";
                    strs[CIRCULARITY] = "Circularity";
                    strs[PERIMETER] = "Perimeter";
                }
                return strs;
            }
            public string GetXaxisString()
            {
                string retVal = null;
                // Custom text for the current axis type takes precedence over the default name.
                if (this.m_XaxisCustomUnit.ContainsKey((int)m_XAxisType) == true)
                {
                    return this.m_XaxisCustomUnit[(int)m_XAxisType];
                }
                string[] strs = GetXaxisStrings();
                // Guards an axis-type value beyond the three defaults, so GetXaxisString returns
                // null instead of throwing.
                if (strs.Length > (int)m_XAxisType)
                    retVal = GetXaxisStrings()[(int)m_XAxisType];

                return retVal;
            }
            public string[] GetXaxisStrings()
            {
                // Indexed by the XAXISTYPE value: 0 Cycle, 1 Elapsed, 2 Date Time.
                string[] strs = new string[3];
                strs[(int)XAXISTYPE.CYCLE] = "Cycle";
                strs[(int)XAXISTYPE.ELAPSED] = "Elapsed Time (hh:mm:ss)";
                strs[(int)XAXISTYPE.DATETIME] = "Date Time (hh:mm:ss)";

                return strs;
            }

            /// <summary>
            /// Custom Y units are stored per view type and then per unit index. Resetting clears
            /// one view's overrides only.
            /// </summary>
            public void ResetCustomYaxis(int ViewType)
            {
                if (this.m_YaxisCustomUnit.ContainsKey(ViewType) == true)
                    this.m_YaxisCustomUnit[ViewType].Clear();
            }
            public void SetCustomYaxis(string _Unit, int ViewType)
            {
                // A view's override table is created on first use, so a custom unit can be set
                // before anything was reset or deleted.
                if (this.m_YaxisCustomUnit.ContainsKey(ViewType) == false)
                    this.m_YaxisCustomUnit.Add(ViewType, new Dictionary<int, string>());

                // The override is stored under the current unit index, so different units of the
                // same view keep separate custom texts.
                if (this.m_YaxisCustomUnit[ViewType].ContainsKey(this.m_YAxisType) == true)
                    this.m_YaxisCustomUnit[ViewType][this.m_YAxisType] = _Unit;
                else
                    this.m_YaxisCustomUnit[ViewType].Add(this.m_YAxisType, _Unit);
            }
            /// <summary>
            /// Removes only the current unit's override for that view and leaves other units' texts
            /// alone.
            /// </summary>
            public void DeleteCustomYaxis(int ViewType)
            {
                if (this.m_YaxisCustomUnit.ContainsKey(ViewType) == true)
                    if (this.m_YaxisCustomUnit[ViewType].ContainsKey(this.m_YAxisType) == true)
                        this.m_YaxisCustomUnit[ViewType].Remove(this.m_YAxisType);
            }
            public string GetYaxisString(int ViewType)
            {
                string retVal = null;
                if (this.m_YaxisCustomUnit.ContainsKey(ViewType) == true)
                {
                    if (this.m_YaxisCustomUnit[ViewType].ContainsKey(this.m_YAxisType) == true)
                        return this.m_YaxisCustomUnit[ViewType][this.m_YAxisType];
                }
                string[] strs = this.GetYaxisStrings(ViewType);
                // An unset unit (-1) or an index past the list gives null, which leaves the title
                // without brackets.
                if (strs.Length > this.m_YAxisType && this.m_YAxisType > -1)
                    retVal = this.GetYaxisStrings(ViewType)[this.m_YAxisType];

                return retVal;
            }
            /// <summary>
            /// A custom unit replaces the whole title. Otherwise the result is the view name plus
            /// the unit in brackets, such as "Growth Rate [%]". A view type the analysis does not
            /// list gives null plus the unit text.
            /// </summary>
            public string GetYaxisTitleString(int ViewType)
            {
                // A custom unit text replaces the whole title, view name included, and skips the
                // bracket formatting below.
                if (m_YaxisCustomUnit.ContainsKey(ViewType) == true)
                {
                    if (m_YaxisCustomUnit[ViewType].ContainsKey(m_YAxisType) == true)
                        return m_YaxisCustomUnit[ViewType][m_YAxisType];
                }

                string retVal = null;
                // Each view title ends with a space, which separates it from the bracketed unit
                // appended at the end.
                if (m_analysis == AnalysisType.Growth_Curve)
                {
                    if (ViewType == RESULT)
                    {
                        retVal = "Growth Rate ";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retVal = "Intensity ";
                    }
                    else if (ViewType == AREA)
                    {
                        retVal = "Area ";
                    }
                    else if (ViewType == VOLUME)
                    {
                        retVal = "Volume ";
                    }
                    else if (ViewType == CIRCULARITY)
                    {
                        retVal = "Circularity ";
                    }
                    else if (ViewType == PERIMETER)
                    {
                        retVal = "Perimeter ";
                    }
                }
                else if (m_analysis == AnalysisType.Wound_Healing)
                {
                    if (ViewType == RESULT)
                    {
                        retVal = "Growth Rate ";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retVal = "Intensity ";
                    }
                    else if (ViewType == AREA)
                    {
                        retVal = "Area ";
                    }
                    else if (ViewType == VOLUME)
                    {
                        retVal = "Volume ";
                    }
                    else if (ViewType == CIRCULARITY)
                    {
                        retVal = "Circularity ";
                    }
                    else if (ViewType == PERIMETER)
                    {
                        retVal = "Perimeter ";
                    }
                }
                else if (m_analysis == AnalysisType.Scratch)
                {
                    // The Scratch constants share values with RESULT, INTENSITY and AREA, so they
                    // are meaningful only inside this branch.
                    if (ViewType == CELL_CONFLUENCE)
                    {
                        retVal = "Cell confluence ";
                    }
                    else if (ViewType == WOUND_CONFLUENCE)
                    {
                        retVal = "Wound confluence ";
                    }
                    else if (ViewType == WOUND_AREA)
                    {
                        retVal = "Wound area ";
                    }
                    else if (ViewType == SPEED_CLOSURE)
                    {
                        retVal = "Speed of wound closure ";
                    }
                    else if (ViewType == RELATIVE_DENSITY)
                    {
                        retVal = "Relative Wound Density ";
                    }
                    else if (ViewType == WOUND_WIDTH)
                    {
                        retVal = "Wound width ";
                    }
                }
                else if (m_analysis == AnalysisType.Attached_Cell_Counting)
                {
                    // Counting uses "Counting Result " for RESULT. Its units are per image, per
                    // mm² and per well.
                    if (ViewType == RESULT)
                    {
                        retVal = "Counting Result ";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retVal = "Intensity ";
                    }
                    else if (ViewType == AREA)
                    {
                        retVal = "Area ";
                    }
                    else if (ViewType == VOLUME)
                    {
                        retVal = "Volume ";
                    }
                    else if (ViewType == CIRCULARITY)
                    {
                        retVal = "Circularity ";
                    }
                    else if (ViewType == PERIMETER)
                    {
                        retVal = "Perimeter ";
                    }
                }
                else if (m_analysis == AnalysisType.Whole_Intensity_Level)
                {
                    if (ViewType == RESULT)
                    {
                        retVal = "Fluorescence Intensity ";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retVal = "Intensity ";
                    }
                    else if (ViewType == AREA)
                    {
                        retVal = "Area ";
                    }
                    else if (ViewType == VOLUME)
                    {
                        retVal = "Volume ";
                    }
                    else if (ViewType == CIRCULARITY)
                    {
                        retVal = "Circularity ";
                    }
                    else if (ViewType == PERIMETER)
                    {
                        retVal = "Perimeter ";
                    }
                }
                else if (m_analysis == AnalysisType.Single_Spheroid)
                {
                    // RESULT and DIAMETER are both 0, so for Single_Spheroid this is the diameter
                    // view.
                    if (ViewType == RESULT)
                    {
                        retVal = "Spheroid Diameter ";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retVal = "Intensity ";
                    }
                    else if (ViewType == AREA)
                    {
                        retVal = "Area ";
                    }
                    else if (ViewType == VOLUME)
                    {
                        retVal = "Volume ";
                    }
                    else if (ViewType == CIRCULARITY)
                    {
                        retVal = "Circularity ";
                    }
                    else if (ViewType == PERIMETER)
                    {
                        retVal = "Perimeter ";
                    }
                }

                // The unit is appended in brackets. "Growth Rate " with unit "%" gives "Growth
                // Rate [%]". An empty unit, as for circularity, leaves the title without brackets
                // and with its trailing space.
                string strs = GetYaxisString(ViewType);
                if (strs != null && strs != "")
                    retVal += (string.Format("[{0}]", strs));

                return retVal;

            }
            public string[] GetYaxisStrings(int ViewType)
            {
                // Instance form of the static lookup, using this object's analysis.
                return GetYaxisStrings(m_analysis, ViewType);
            }
            /// <summary>
            /// Unit names indexed by that view's unit enum. Combinations not listed return null,
            /// and GetYaxisString then yields null.
            /// </summary>
            public static string[] GetYaxisStrings(AnalysisType Analysis, int ViewType)
            {
                string[] strs = null;
                if (Analysis == AnalysisType.Growth_Curve)
                {
                    if (ViewType == RESULT)
                    {
                        // Five units indexed by CONFLUENCE: 0 percent, 1 µm² per image, 2 µm² per
                        // well, 3 mm² per image and 4 mm² per well.
                        strs = new string[5];
                        strs[(int)CONFLUENCE.PERCENT] = "%";
                        strs[(int)CONFLUENCE.PER_IMAGE_uM2] = "㎛2 / Image";
                        strs[(int)CONFLUENCE.PER_WELL_uM2] = "㎛2 / Well";
                        strs[(int)CONFLUENCE.PER_IMAGE_MM2] = "㎜2 / Image";
                        strs[(int)CONFLUENCE.PER_WELL_MM2] = "㎜2 / Well";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        strs = new string[1];
                        // A single unit at index 0 for intensity views.
                        strs[0] = "0 ~ 255";
                    }
                }
                else if (Analysis == AnalysisType.Wound_Healing)
                {
                    if (ViewType == RESULT)
                    {
                        strs = new string[5];
                        strs[(int)CONFLUENCE.PERCENT] = "%";
                        strs[(int)CONFLUENCE.PER_IMAGE_uM2] = "㎛2 / Image";
                        strs[(int)CONFLUENCE.PER_WELL_uM2] = "㎛2 / Well";
                        strs[(int)CONFLUENCE.PER_IMAGE_MM2] = "㎜2 / Image";
                        strs[(int)CONFLUENCE.PER_WELL_MM2] = "㎜2 / Well";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        strs = new string[1];
                        strs[0] = "0 ~ 255";
                    }
                }
                else if (Analysis == AnalysisType.Scratch)
                {
                    if (ViewType == CELL_CONFLUENCE)
                    {
                        // Three units indexed 0..2 through the shared WOUNDHEALING values.
                        strs = new string[3];
                        strs[(int)WOUNDHEALING.CELL_CONFLUENCE] = "%";
                        strs[(int)WOUNDHEALING.CELL_AREA_uM2] = "㎛2";
                        strs[(int)WOUNDHEALING.CELL_AREA_MM2] = "㎜2";
                    }
                    else if (ViewType == WOUND_CONFLUENCE)
                    {
                        strs = new string[3];
                        strs[(int)WOUNDHEALING.WOUND_CONFLUENCE] = "%";
                        strs[(int)WOUNDHEALING.WOUND_AREA_uM2] = "㎛2";
                        strs[(int)WOUNDHEALING.WOUND_AREA_MM2] = "㎜2";
                    }
                    else if (ViewType == WOUND_AREA)
                    {
                        strs = new string[3];
                        strs[(int)WOUNDHEALING.WOUND_CONFLUENCE] = "%";
                        strs[(int)WOUNDHEALING.WOUND_AREA_uM2] = "㎛2";
                        strs[(int)WOUNDHEALING.WOUND_AREA_MM2] = "㎜2";
                    }
                    else if (ViewType == SPEED_CLOSURE)
                    {
                        // Six speed units: indices 0..2 per hour and 3..5 per minute.
                        strs = new string[6];
                        strs[(int)WOUNDHEALING.SPEED_CLOSURE_HOUR] = "% / hour";
                        strs[(int)WOUNDHEALING.SPEED_CLOSURE_HOUR_uM2] = "㎛2 / hour";
                        strs[(int)WOUNDHEALING.SPEED_CLOSURE_HOUR_MM2] = "㎜2 / hour";
                        strs[(int)WOUNDHEALING.SPEED_CLOSURE_MIN] = "% / min";
                        strs[(int)WOUNDHEALING.SPEED_CLOSURE_MIN_uM2] = "㎛2 / min";
                        strs[(int)WOUNDHEALING.SPEED_CLOSURE_MIN_MM2] = "㎜2 / min";
                    }
                    else if (ViewType == RELATIVE_DENSITY)
                    {
                        // RELATIVE_DENSITY is 0, so this single unit sits at index 0.
                        strs = new string[1];
                        strs[(int)WOUNDHEALING.RELATIVE_DENSITY] = "%RWD(t)";
                    }
                    else if (ViewType == WOUND_WIDTH)
                    {
                        strs = new string[1];
                        strs[(int)WOUNDHEALING.WOUND_WIDTH] = "㎛";
                    }
                }
                else if (Analysis == AnalysisType.Attached_Cell_Counting)
                {
                    if (ViewType == RESULT)
                    {
                        strs = new string[3];
                        strs[(int)COUNT.PER_IMAGE] = "n / Image";
                        strs[(int)COUNT.PER_MM2] = "n / ㎜2";
                        strs[(int)COUNT.PER_WELL] = "n / Well";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        strs = new string[1];
                        strs[0] = "0 ~ 255";
                    }
                }
                else if (Analysis == AnalysisType.Whole_Intensity_Level)
                {
                    if (ViewType == RESULT)
                    {
                        strs = new string[1];
                        strs[0] = "0 ~ 255";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        strs = new string[1];
                        strs[0] = "0 ~ 255";
                    }
                }
                else if (Analysis == AnalysisType.Single_Spheroid)
                {
                    if (ViewType == RESULT)
                    {
                        // SIZE_uM (0) and SIZE_mm (1) index the diameter units.
                        strs = new string[2];
                        strs[(int)SINGLESPHEROID.SIZE_uM] = "㎛";
                        strs[(int)SINGLESPHEROID.SIZE_mm] = "㎜";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        strs = new string[1];
                        strs[(int)SINGLESPHEROID.INTENSITY] = "a.u";
                    }
                    else if (ViewType == AREA)
                    {
                        strs = new string[2];
                        strs[(int)SINGLESPHEROID.AREA_uM2] = "㎛2";
                        strs[(int)SINGLESPHEROID.AREA_mm2] = "㎜2";
                    }
                    else if (ViewType == VOLUME)
                    {
                        strs = new string[2];
                        strs[(int)SINGLESPHEROID.VOLUME_uM3] = "㎛3";
                        strs[(int)SINGLESPHEROID.VOLUME_mm3] = "㎜3";
                    }
                    else if (ViewType == CIRCULARITY)
                    {
                        strs = new string[1];
                        // Circularity has no unit. The empty string makes GetYaxisTitleString
                        // leave out the brackets.
                        strs[(int)SINGLESPHEROID.CIRCULARITY] = "";
                    }
                    else if (ViewType == PERIMETER)
                    {
                        strs = new string[2];
                        strs[(int)SINGLESPHEROID.PERIMETER_uM] = "㎛";
                        strs[(int)SINGLESPHEROID.PERIMETER_mm] = "㎜";
                    }
                }
                return strs;
            }
            /// <summary>
            /// The multiplier applied to raw values for the chosen unit. It is 1 when nothing
            /// matches. PER_IMAGE_uM2 with a 2000×1500 view gives 1000*750/10000 = 75. PER_WELL_uM2
            /// with radius 2000 gives 1000²π/10000 ≈ 314.2. PERCENT gives 0.01.
            /// </summary>
            public static double GetFactor(AnalysisType _analysis, Size _ImageResolution, Size _ViewResolution, int ViewType, int YAxisType, int _Radius)
            {
                double retval = 1.0f;
                if (_analysis == AnalysisType.Growth_Curve)
                {
                    // DIAMETER equals RESULT (0), so this test selects only the RESULT view.
                    if (ViewType == RESULT || ViewType == DIAMETER)
                    {
                        // The mm² branches divide by 2000 where the µm² branches divide by 2, so
                        // each mm² factor is 1/1,000,000 of its µm² counterpart. For 2000×1500: 75
                        // vs 0.000075.
                        if (YAxisType == (int)CONFLUENCE.PERCENT)
                            retval = 0.01;
                        else if (YAxisType == (int)CONFLUENCE.PER_IMAGE_MM2)
                            retval = (double)((_ViewResolution.Width / 2000f) * (_ViewResolution.Height / 2000f) / 10000d);
                        else if (YAxisType == (int)CONFLUENCE.PER_WELL_MM2)
                            retval = (double)(((_Radius / 2000f) * (_Radius / 2000f) * Math.PI) / 10000d);
                        else if (YAxisType == (int)CONFLUENCE.PER_IMAGE_uM2)
                            retval = (double)((_ViewResolution.Width / 2f) * (_ViewResolution.Height / 2f) / 10000d);
                        else if (YAxisType == (int)CONFLUENCE.PER_WELL_uM2)
                            retval = (double)(((_Radius / 2f) * (_Radius / 2f) * Math.PI) / 10000d);
                    }
                    else if (ViewType == INTENSITY)
                    {
                        // Intensity values are plotted raw, with a factor of 1.
                        retval = (double)1f;
                    }
                }
                else if (_analysis == AnalysisType.Wound_Healing)
                {
                    if (ViewType == RESULT || ViewType == DIAMETER)
                    {
                        // Same factors as Growth_Curve, so a 2000×1500 view still gives 75 for µm²
                        // per image.
                        if (YAxisType == (int)CONFLUENCE.PERCENT)
                            retval = 0.01;
                        else if (YAxisType == (int)CONFLUENCE.PER_IMAGE_MM2)
                            retval = (double)((_ViewResolution.Width / 2000f) * (_ViewResolution.Height / 2000f) / 10000d);
                        else if (YAxisType == (int)CONFLUENCE.PER_WELL_MM2)
                            retval = (double)(((_Radius / 2000f) * (_Radius / 2000f) * Math.PI) / 10000d);
                        else if (YAxisType == (int)CONFLUENCE.PER_IMAGE_uM2)
                            retval = (double)((_ViewResolution.Width / 2f) * (_ViewResolution.Height / 2f) / 10000d);
                        else if (YAxisType == (int)CONFLUENCE.PER_WELL_uM2)
                            retval = (double)(((_Radius / 2f) * (_Radius / 2f) * Math.PI) / 10000d);
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retval = (double)1f;
                    }
                }
                else if (_analysis == AnalysisType.Scratch)
                {
                    // WOUNDHEALING names share numbers (WOUND_CONFLUENCE = CELL_CONFLUENCE = 0),
                    // so the same tests serve cell and wound views.
                    if (ViewType == CELL_CONFLUENCE)
                    {
                        // 0.01 is this view's default, and it also applies to unit indices that no
                        // branch below matches.
                        retval = 0.01;
                        if (YAxisType == (int)WOUNDHEALING.WOUND_CONFLUENCE)
                        {
                            retval = 0.01;
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_uM2)
                        {
                            // The view resolution is halved on each axis and divided by 10000. A
                            // 2000×1500 view gives 1000×750/10000 = 75.
                            retval = (double)((_ViewResolution.Width / 2f) * (_ViewResolution.Height / 2f) / 10000d);
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_MM2)
                        {
                            // The same area divided by 2000 on each axis instead of 2. A 2000×1500
                            // view gives 1×0.75/10000 = 0.000075.
                            retval = (double)((_ViewResolution.Width / 2000f) * (_ViewResolution.Height / 2000f) / 10000d);
                        }
                    }
                    else if (ViewType == WOUND_CONFLUENCE)
                    {
                        retval = 0.01;
                        if (YAxisType == (int)WOUNDHEALING.WOUND_CONFLUENCE)
                        {
                            retval = 0.01;
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_uM2)
                        {
                            retval = (double)((_ViewResolution.Width / 2f) * (_ViewResolution.Height / 2f) / 10000d);
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_MM2)
                        {
                            retval = (double)((_ViewResolution.Width / 2000f) * (_ViewResolution.Height / 2000f) / 10000d);
                        }
                    }
                    else if (ViewType == WOUND_AREA)
                    {
                        retval = 0.01;
                        if (YAxisType == (int)WOUNDHEALING.WOUND_CONFLUENCE)
                        {
                            retval = 0.01;
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_uM2)
                        {
                            retval = (double)((_ViewResolution.Width / 2f) * (_ViewResolution.Height / 2f) / 10000d);
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_MM2)
                        {
                            retval = (double)((_ViewResolution.Width / 2000f) * (_ViewResolution.Height / 2000f) / 10000d);
                        }
                    }
                    else if (ViewType == SPEED_CLOSURE)
                    {
                        // Percent-per-hour speed is used as it is.
                        retval = (double)1f;
                        if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_HOUR)
                        {
                            retval = (double)1f;
                        }
                        else if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_HOUR_uM2)
                        {
                            // µm² per hour uses the image-area factor, 75 for a 2000×1500 view.
                            retval = (double)((_ViewResolution.Width / 2f) * (_ViewResolution.Height / 2f) / 10000d);
                        }
                        // This is a plain if, not an else-if. Each unit index still matches only
                        // one branch because the values 0..5 are distinct.
                        if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_HOUR_MM2)
                        {
                            retval = (double)((_ViewResolution.Width / 2000f) * (_ViewResolution.Height / 2000f) / 10000d);
                        }
                        else if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_MIN)
                        {
                            // Per-minute factors are the per-hour ones divided by 60. ㎛²/min for a
                            // 2000×1500 view is 75/60 = 1.25.
                            retval = 1d / 60d;
                        }
                        if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_MIN_uM2)
                        {
                            retval = (1d / 60d) * ((_ViewResolution.Width / 2f) * (_ViewResolution.Height / 2f) / 10000d);
                        }
                        else if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_MIN_MM2)
                        {
                            // The mm² factor divided by 60. A 2000×1500 view gives 0.000075/60 =
                            // 0.00000125.
                            retval = (1d / 60d) * ((_ViewResolution.Width / 2000f) * (_ViewResolution.Height / 2000f) / 10000d);
                        }
                    }
                    else if (ViewType == RELATIVE_DENSITY)
                    {
                        // Relative density is a percentage, scaled by 0.01 like the confluence
                        // views.
                        retval = 0.01;
                    }
                    else if (ViewType == WOUND_WIDTH)
                    {
                        // Pixels are converted by view width over image width. A 2000-wide view on
                        // a 1000-pixel image gives (2000/2)/1000 = 1.0 per pixel.
                        retval = (double)((_ViewResolution.Width / 2f) / (double)_ImageResolution.Width);
                    }
                }
                else if (_analysis == AnalysisType.Attached_Cell_Counting)
                {
                    if (ViewType == RESULT || ViewType == DIAMETER)
                    {
                        if (YAxisType == (int)COUNT.PER_IMAGE)
                        {
                            // Per-image count factor: the view area over 1,000,000. A 2000×1500
                            // view gives 1000*750/1e6 = 0.75.
                            double value1 = (double)((_ViewResolution.Width / 2d) * (_ViewResolution.Height / 2d));
                            // The divisor is one million for both per-image and per-well counts.
                            double value2 = (double)(1000000f);
                            retval = value1 / value2;
                        }
                        else if (YAxisType == (int)COUNT.PER_MM2)
                        {
                            // Counts per mm² are already in the target unit.
                            retval = (double)1f;
                        }
                        else if (YAxisType == (int)COUNT.PER_WELL)
                        {
                            // Per-well count factor: the full-radius circle area over 1,000,000.
                            // Radius 2000 gives 4e6·π/1e6 ≈ 12.57.
                            double value1 = (double)(_Radius * _Radius * Math.PI);
                            double value2 = (double)(1000000f);
                            retval = value1 / value2;
                        }
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retval = (double)1f;
                    }
                }
                else if (_analysis == AnalysisType.Whole_Intensity_Level)
                {
                    if (ViewType == RESULT || ViewType == DIAMETER)
                    {
                        if (YAxisType == (int)WHOLEINTENSITY.INTENSITY)
                        {
                            // Whole-intensity values have one unit and are not rescaled.
                            retval = (double)1f;
                        }
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retval = (double)1f;
                    }
                }
                else if (_analysis == AnalysisType.Single_Spheroid)
                {
                    if (ViewType == RESULT || ViewType == DIAMETER)
                    {
                        // Pixel-to-µm factor: half the view width over the image width. A 2000
                        // view on a 1000-pixel image gives 1.0, and the mm branch gives 0.001.
                        if (YAxisType == (int)SINGLESPHEROID.SIZE_uM)
                            retval = (double)((_ViewResolution.Width / 2f) / (double)_ImageResolution.Width);
                        else if (YAxisType == (int)SINGLESPHEROID.SIZE_mm)
                            retval = (double)((_ViewResolution.Width / 2000f / (double)_ImageResolution.Width));
                    }
                    else if (ViewType == INTENSITY)
                    {
                        // Spheroid intensity is plotted raw.
                        retval = (double)1f;
                    }
                    else if (ViewType == AREA)
                    {
                        // The area factor is the product of the x and y pixel factors, so it
                        // follows SIZE_uM and SIZE_mm. Those values match AREA_uM2 and AREA_mm2 (0
                        // and 1).
                        double x = 0, y = 0;
                        if (YAxisType == (int)SINGLESPHEROID.SIZE_uM)
                        {
                            x = (double)((_ViewResolution.Width / 2f) / (double)_ImageResolution.Width);
                            y = (double)((_ViewResolution.Height / 2f) / (double)_ImageResolution.Height);
                        }
                        else if (YAxisType == (int)SINGLESPHEROID.SIZE_mm)
                        {
                            x = (double)((_ViewResolution.Width / 2000f / (double)_ImageResolution.Width));
                            y = (double)((_ViewResolution.Height / 2000f / (double)_ImageResolution.Height));
                        }
                        // A 2000×1500 view on a 1000×750 image gives 1.0 on both axes, so the area
                        // factor is 1.0. In mm both factors are 0.001, which gives 0.000001.
                        retval = x * y;
                    }
                    else if (ViewType == VOLUME)
                    {
                        double x = 0, y = 0, z = 0;
                        if (YAxisType == (int)SINGLESPHEROID.SIZE_uM)
                        {
                            x = (double)((_ViewResolution.Width / 2f) / (double)_ImageResolution.Width);
                            y = (double)((_ViewResolution.Height / 2f) / (double)_ImageResolution.Height);
                        }
                        else if (YAxisType == (int)SINGLESPHEROID.SIZE_mm)
                        {
                            x = (double)((_ViewResolution.Width / 2000f / (double)_ImageResolution.Width));
                            y = (double)((_ViewResolution.Height / 2000f / (double)_ImageResolution.Height));
                        }
                        // Volume uses the x factor for depth as well, so it is x²·y.
                        z = x;
                        // Same example: 1.0 in µm³, and 0.001³ = 1e-9 in mm³.
                        retval = x * y * z;
                    }
                    else if (ViewType == CIRCULARITY)
                    {
                        // Circularity is scaled by 0.0001 whatever the unit index.
                        retval = 0.0001;
                    }
                    else if (ViewType == PERIMETER)
                    {
                        // Perimeter is a length, so it uses the linear x factor, like the
                        // diameter.
                        if (YAxisType == (int)SINGLESPHEROID.SIZE_uM)
                        {
                            retval = (double)((_ViewResolution.Width / 2f) / (double)_ImageResolution.Width);
                        }
                        else if (YAxisType == (int)SINGLESPHEROID.SIZE_mm)
                        {
                            retval = (double)((_ViewResolution.Width / 2000f) / (double)_ImageResolution.Width);
                        }
                    }
                }
                return retval;
            }
            /// <summary>
            /// The numeric format string for each analysis, view and unit. The default is "00.00".
            /// bRawData asks for more decimals on scratch views, for example "00.0000" instead of
            /// "00.00".
            /// </summary>
            public static string GetStringFormat(AnalysisType _analysis, int ViewType, int YAxisType, bool bRawData = false)
            {
                // These are .NET custom numeric format strings. "00.00" pads to two integer digits
                // and rounds to two decimals, so 3.14159 prints as 03.14.
                string retval = "00.00";
                if (_analysis == AnalysisType.Growth_Curve)
                {
                    if (ViewType == RESULT)
                    {
                        // Percent keeps two decimals. Every area unit prints as a whole number
                        // with "0", so 12345.6 prints as 12346.
                        if (YAxisType == (int)CONFLUENCE.PERCENT)
                            retval = "00.00";//%
                        else if (YAxisType == (int)CONFLUENCE.PER_IMAGE_MM2)
                            retval = "0";
                        else if (YAxisType == (int)CONFLUENCE.PER_WELL_MM2)
                            retval = "0";
                        else if (YAxisType == (int)CONFLUENCE.PER_IMAGE_uM2)
                            retval = "0";
                        else if (YAxisType == (int)CONFLUENCE.PER_WELL_uM2)
                            retval = "0";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retval = "0";
                    }
                }
                else if (_analysis == AnalysisType.Wound_Healing)
                {
                    if (ViewType == RESULT)
                    {
                        if (YAxisType == (int)CONFLUENCE.PERCENT)
                            retval = "00.00";//%
                        else if (YAxisType == (int)CONFLUENCE.PER_IMAGE_MM2)
                            retval = "0";
                        else if (YAxisType == (int)CONFLUENCE.PER_WELL_MM2)
                            retval = "0";
                        else if (YAxisType == (int)CONFLUENCE.PER_IMAGE_uM2)
                            retval = "0";
                        else if (YAxisType == (int)CONFLUENCE.PER_WELL_uM2)
                            retval = "0";
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retval = "0";
                    }
                }
                else if (_analysis == AnalysisType.Scratch)
                {
                    if (ViewType == CELL_CONFLUENCE)
                    {
                        // This view's default when no unit branch matches.
                        retval = "00.00";
                        if (YAxisType == (int)WOUNDHEALING.WOUND_CONFLUENCE)
                        {
                            retval = "00.00";
                            // Raw-data output asks for four decimals instead of two, so 1.23456
                            // prints as 01.2346.
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_uM2)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_MM2)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                    }
                    else if (ViewType == WOUND_CONFLUENCE)
                    {
                        retval = "00.00";
                        if (YAxisType == (int)WOUNDHEALING.WOUND_CONFLUENCE)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_uM2)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_MM2)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                    }
                    else if (ViewType == WOUND_AREA)
                    {
                        retval = "00.00";
                        if (YAxisType == (int)WOUNDHEALING.WOUND_CONFLUENCE)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_uM2)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                        else if (YAxisType == (int)WOUNDHEALING.WOUND_AREA_MM2)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                    }
                    else if (ViewType == SPEED_CLOSURE)
                    {
                        retval = "00.00";
                        if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_HOUR)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                        else if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_HOUR_uM2)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                        if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_HOUR_MM2)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                        else if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_MIN)
                        {
                            // Per-minute speeds are 60 times smaller, so they get four decimals,
                            // or six for raw data.
                            retval = "00.0000";
                            if (bRawData == true)
                                retval = "00.000000";
                        }
                        if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_MIN_uM2)
                        {
                            retval = "00.0000";
                            if (bRawData == true)
                                retval = "00.000000";
                        }
                        else if (YAxisType == (int)WOUNDHEALING.SPEED_CLOSURE_MIN_MM2)
                        {
                            retval = "00.0000";
                            if (bRawData == true)
                                retval = "00.000000";
                        }
                    }
                    else if (ViewType == RELATIVE_DENSITY)
                    {
                        retval = "00.00";
                        if (YAxisType == (int)WOUNDHEALING.RELATIVE_DENSITY)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                    }
                    else if (ViewType == WOUND_WIDTH)
                    {
                        retval = "00.00";
                        if (YAxisType == (int)WOUNDHEALING.WOUND_WIDTH)
                        {
                            retval = "00.00";
                            if (bRawData == true)
                                retval = "00.0000";
                        }
                    }
                }
                else if (_analysis == AnalysisType.Attached_Cell_Counting)
                {
                    if (ViewType == RESULT)
                    {
                        // Counts always print as whole numbers, whatever their unit.
                        if (YAxisType == (int)COUNT.PER_IMAGE)
                            retval = "0";
                        else if (YAxisType == (int)COUNT.PER_MM2)
                            retval = "0";
                        else if (YAxisType == (int)COUNT.PER_WELL)
                            retval = "0";
                    }
                }
                else if (_analysis == AnalysisType.Whole_Intensity_Level)
                {
                    if (ViewType == RESULT)
                    {
                        if (YAxisType == (int)WHOLEINTENSITY.INTENSITY)
                        {
                            retval = "0";
                        }
                    }
                }
                else if (_analysis == AnalysisType.Single_Spheroid)
                {
                    if (ViewType == RESULT)
                    {
                        retval = "0";
                        if (YAxisType == (int)SINGLESPHEROID.SIZE_uM)
                        {
                            retval = "0";
                        }
                        else if (YAxisType == (int)SINGLESPHEROID.SIZE_mm)
                        {
                            // "#.0000" drops a leading zero, so 0.05 prints as .0500.
                            retval = "#.0000";
                        }
                    }
                    else if (ViewType == INTENSITY)
                    {
                        retval = "0";
                    }
                    else if (ViewType == AREA)
                    {
                        retval = "0";
                        if (YAxisType == (int)SINGLESPHEROID.AREA_uM2)
                        {
                            retval = "0";
                        }
                        else if (YAxisType == (int)SINGLESPHEROID.AREA_mm2)
                        {
                            // "#.00" also drops the leading zero, so 0.5 prints as .50.
                            retval = "#.00";
                        }
                    }
                    else if (ViewType == VOLUME)
                    {
                        retval = "0";
                        // The volume and perimeter tests use AREA_* names. These have the same
                        // values (0 and 1) as VOLUME_* and PERIMETER_*, so the unit choice is read
                        // the same way.
                        if (YAxisType == (int)SINGLESPHEROID.AREA_uM2)
                        {
                            retval = "0";
                        }
                        else if (YAxisType == (int)SINGLESPHEROID.AREA_mm2)
                        {
                            retval = "#.0000";
                        }
                    }
                    else if (ViewType == CIRCULARITY)
                    {
                        // Circularity prints with two decimals and no leading zero.
                        retval = "#.00";
                    }
                    else if (ViewType == PERIMETER)
                    {
                        retval = "0";
                        if (YAxisType == (int)SINGLESPHEROID.AREA_uM2)
                        {
                            retval = "0";
                        }
                        else if (YAxisType == (int)SINGLESPHEROID.AREA_mm2)
                        {
                            retval = "#.0000";
                        }
                    }
                }

                return retval;
            }

            #region enum
            /// <summary>
            /// The integer values index GetXaxisStrings and key the custom X unit table.
            /// </summary>
            public enum XAXISTYPE
            {
                CYCLE,
                ELAPSED,
                DATETIME,
            }

            /// <summary>
            /// The values 0..4 index the confluence unit list and are also the unit keys that
            /// ConvertValueFromConfluence stores.
            /// </summary>
            public enum CONFLUENCE
            {
                PERCENT,
                PER_IMAGE_uM2,
                PER_WELL_uM2,
                PER_IMAGE_MM2,
                PER_WELL_MM2,
            }

            /// <summary>
            /// The values 0..2 index the counting unit list and the unit keys that
            /// ConvertValueFromCounting stores.
            /// </summary>
            public enum COUNT
            {
                PER_IMAGE,
                PER_MM2,
                PER_WELL,
            }

            /// <summary>
            /// Several names share a value on purpose: each group of names is read only under its
            /// own view type, and the value indexes that view's unit list.
            /// </summary>
            public enum WOUNDHEALING
            {
                CELL_CONFLUENCE = 0,
                CELL_AREA_uM2 = 1,
                CELL_AREA_MM2 = 2,
                WOUND_CONFLUENCE = 0,
                WOUND_AREA_uM2 = 1,
                WOUND_AREA_MM2 = 2,
                SPEED_CLOSURE_HOUR = 0,
                SPEED_CLOSURE_HOUR_uM2 = 1,
                SPEED_CLOSURE_HOUR_MM2 = 2,
                SPEED_CLOSURE_MIN = 3,
                SPEED_CLOSURE_MIN_uM2 = 4,
                SPEED_CLOSURE_MIN_MM2 = 5,
                RELATIVE_DENSITY = 0,
                WOUND_WIDTH = 0
            }
            public enum WHOLEINTENSITY
            {
                INTENSITY,
            }
            /// <summary>
            /// As in WOUNDHEALING, names share values. Each view reads only its own pair, 0 for µm
            /// and 1 for mm.
            /// </summary>
            public enum SINGLESPHEROID
            {
                SIZE_uM = 0,
                SIZE_mm = 1,
                INTENSITY = 0,
                AREA_uM2 = 0,
                AREA_mm2 = 1,
                VOLUME_uM3 = 0,
                VOLUME_mm3 = 1,
                CIRCULARITY = 0,
                PERIMETER_uM = 0,
                PERIMETER_mm = 1,
            }
            #endregion
        }
        #endregion
        #region class [GraphValues]
        #region class [PositionValue]
        /// <summary>
        /// One position's data for one view type: per-channel cycle-to-unit-to-value tables, and
        /// statistics over cycles in ErrorValue.
        /// </summary>
        [Serializable]
        public class PositionValue2
        {
            /// <summary>
            /// Indexed by channel. Each entry maps cycle to unit to value, or is null when the
            /// channel has no data.
            /// </summary>
            public Dictionary<int, Dictionary<int, double>>[] Value = null;
            public ErrorValue ErrorValue = null;
            public PositionValue2()
            {
                // Arrays are sized by the integer value of CHANNEL.FL4. Every loop over channels
                // runs from 0 to below that value.
                this.Value = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                this.ErrorValue = new ErrorValue();
            }
        }
        /// <summary>
        /// One imaging position in a well, with data for every view type loaded so far. bUsed
        /// decides whether it feeds the well statistics in SetParamValue.
        /// </summary>
        [Serializable]
        public class PositionValue1
        {
            public bool bUsed = false;

            /// <summary>
            /// Well_CycleIndex
            /// </summary>
            public string Legend = null;
            /// <summary>
            /// Indices as given by the analysis result. PointIndex is the position within the well.
            /// </summary>
            public int WellIndex = -1;
            public int PointIndex = -1;

            /// <summary>
            /// Key : 해당 위치. (나눌수있음) Value : List of data 
            /// </summary>
            public Dictionary<int, PositionValue2> Value = new Dictionary<int, PositionValue2>();
            /// <summary>
            /// Unit lists per view type. SortValueByGroup replaces this with the owning well's
            /// table, so the two share one object.
            /// </summary>
            public Dictionary<int, List<int>> m_ValueType = new Dictionary<int, List<int>>();
            public Size ViewResolution = Size.Empty;

            public int GroupIndex = -1;

            public PositionValue1(string _legend, int _well, int _point, Size _viewResolution)
            {
                // New positions count in the statistics until a caller clears bUsed.
                bUsed = true;

                Legend = _legend;
                WellIndex = _well;
                PointIndex = _point;

                ViewResolution = _viewResolution;
            }
            public void SetPositionValues(Dictionary<int, Dictionary<int, double>>[] Values, int ValueType1)
            {
                // A single-unit shortcut: new int[1] is {0}, so only unit index 0 gets statistics.
                this.SetPositionValues(Values, ValueType1, new int[1]);
            }
            /// <summary>
            /// Replaces any earlier data for this view type, copies the per-channel cycles and
            /// computes the statistics for the listed units. Channels that are null or empty in
            /// Values are skipped and stay null.
            /// </summary>
            public void SetPositionValues(Dictionary<int, Dictionary<int, double>>[] Values, int ValueType1, int[] ValueType2)
            {
                // A second call for the same view discards both the earlier values and the earlier
                // statistics.
                if (this.Value.ContainsKey(ValueType1) == false)
                    this.Value.Add(ValueType1, new PositionValue2());
                else
                    this.Value[ValueType1] = new PositionValue2();

                PositionValue2 positionValue2 = this.Value[ValueType1];
                ErrorValue errorValue2 = positionValue2.ErrorValue;

                if (errorValue2.Min == null)
                    errorValue2.Min = new Dictionary<int, double>[(int)CHANNEL.FL4];
                if (errorValue2.Max == null)
                    errorValue2.Max = new Dictionary<int, double>[(int)CHANNEL.FL4];
                if (errorValue2.Count == null)
                    errorValue2.Count = new Dictionary<int, double>[(int)CHANNEL.FL4];
                if (errorValue2.Median == null)
                    errorValue2.Median = new Dictionary<int, double>[(int)CHANNEL.FL4];
                if (errorValue2.Mean == null)
                    errorValue2.Mean = new Dictionary<int, double>[(int)CHANNEL.FL4];
                if (errorValue2.StDev == null)
                    errorValue2.StDev = new Dictionary<int, double>[(int)CHANNEL.FL4];
                if (errorValue2.StErr == null)
                    errorValue2.StErr = new Dictionary<int, double>[(int)CHANNEL.FL4];

                // Channels run from 0 to FL4-1, so Values must have at least that many slots.
                for (int n = 0; n < (int)CHANNEL.FL4; n++)
                {
                    if (Values[n] == null || Values[n].Count == 0)
                        continue;

                    if (positionValue2.Value[n] == null)
                        positionValue2.Value[n] = new Dictionary<int, Dictionary<int, double>>();

                    positionValue2.Value[n].Clear();
                    Dictionary<int, Dictionary<int, double>> data = Values[n];

                    if (errorValue2.Min[n] == null)
                        errorValue2.Min[n] = new Dictionary<int, double>();
                    if (errorValue2.Max[n] == null)
                        errorValue2.Max[n] = new Dictionary<int, double>();
                    if (errorValue2.Count[n] == null)
                        errorValue2.Count[n] = new Dictionary<int, double>();
                    if (errorValue2.Median[n] == null)
                        errorValue2.Median[n] = new Dictionary<int, double>();
                    if (errorValue2.Mean[n] == null)
                        errorValue2.Mean[n] = new Dictionary<int, double>();
                    if (errorValue2.StDev[n] == null)
                        errorValue2.StDev[n] = new Dictionary<int, double>();
                    if (errorValue2.StErr[n] == null)
                        errorValue2.StErr[n] = new Dictionary<int, double>();

                    foreach (var pk in data)
                    {
                        int key = pk.Key;
                        if (positionValue2.Value[n].ContainsKey(key) == false)
                            positionValue2.Value[n].Add(key, new Dictionary<int, double>());

                        // The caller's inner dictionaries are stored by reference. The clamping in
                        // SetPositionChannelValues therefore changes the caller's data as well.
                        positionValue2.Value[n][key] = pk.Value;
                    }

                    // Statistics for each channel are computed right after its values are copied.
                    this.SetPositionChannelValues(ref positionValue2, (CHANNEL)n, ValueType2);
                }
            }
            /// <summary>
            /// Statistics across cycles for one channel, computed separately for each unit
            /// sub-type. The median is the midpoint of min and max, and StDev is from getStDev.
            /// </summary>
            public void SetPositionChannelValues(ref PositionValue2 positionValue2, CHANNEL nchannel, int[] valueTypes2)
            {
                // positionValues maps cycle to unit to value for this channel.
                Dictionary<int, Dictionary<int, double>> positionValues = positionValue2.Value[(int)nchannel];
                ErrorValue errorValue2 = positionValue2.ErrorValue;

                if (positionValues == null || positionValues.Count == 0)
                    return;

                // Reads positionValues[i] for i = 0..Count-1, so the cycle keys must be exactly
                // 0..Count-1. A gap throws KeyNotFoundException.
                for (int i = 0; i < positionValues.Count; i++)
                {
                    int[] array = positionValues[i].Keys.ToArray();
                    // Negative readings become 0 before any statistic is taken.
                    foreach (var arr in array)
                        if (positionValues[i][arr] < 0.0f)
                            positionValues[i][arr] = 0.0f;
                }
                // Sum and List collect every value of each unit over all cycles. They feed the
                // mean and the StDev below.
                Dictionary<int, double> Sum = new Dictionary<int, double>();
                Dictionary<int, List<double>> List = new Dictionary<int, List<double>>();

                foreach (var pk in positionValues)
                {
                    int key = pk.Key;

                    foreach (var pv in pk.Value)
                    {
                        int dataType = pv.Key;

                        if (errorValue2.Min[(int)nchannel].ContainsKey(dataType) == false)
                            errorValue2.Min[(int)nchannel].Add(dataType, 0);
                        if (errorValue2.Max[(int)nchannel].ContainsKey(dataType) == false)
                            errorValue2.Max[(int)nchannel].Add(dataType, 0);
                        if (errorValue2.Count[(int)nchannel].ContainsKey(dataType) == false)
                            errorValue2.Count[(int)nchannel].Add(dataType, 0);
                        if (errorValue2.Median[(int)nchannel].ContainsKey(dataType) == false)
                            errorValue2.Median[(int)nchannel].Add(dataType, 0);
                        if (errorValue2.Mean[(int)nchannel].ContainsKey(dataType) == false)
                            errorValue2.Mean[(int)nchannel].Add(dataType, 0);
                        if (errorValue2.StDev[(int)nchannel].ContainsKey(dataType) == false)
                            errorValue2.StDev[(int)nchannel].Add(dataType, 0);
                        if (errorValue2.StErr[(int)nchannel].ContainsKey(dataType) == false)
                            errorValue2.StErr[(int)nchannel].Add(dataType, 0);

                        // 0 is treated as "not set yet". A real 0 reading is therefore overwritten
                        // by the next value, and min or max never stays at 0 while other values
                        // exist.
                        if (errorValue2.Min[(int)nchannel][dataType] > pv.Value || errorValue2.Min[(int)nchannel][dataType] == 0)
                            errorValue2.Min[(int)nchannel][dataType] = pv.Value;

                        if (errorValue2.Max[(int)nchannel][dataType] < pv.Value || errorValue2.Max[(int)nchannel][dataType] == 0)
                            errorValue2.Max[(int)nchannel][dataType] = pv.Value;

                        // Count is the number of cycles that had a value for this unit.
                        errorValue2.Count[(int)nchannel][dataType]++;


                        if (Sum.ContainsKey(dataType) == false)
                            Sum.Add(dataType, 0);
                        Sum[dataType] += pv.Value;

                        if (List.ContainsKey(dataType) == false)
                            List.Add(dataType, new List<double>());
                        List[dataType].Add(pv.Value);
                    }
                }

                // Only the requested units get median, mean, StDev and StErr. Other units keep
                // only min, max and count.
                foreach (var dataType in valueTypes2)
                {
                    // Count.Count > dataType assumes the unit keys are 0..k-1. A unit index
                    // outside that range falls to the zeroing branch.
                    if (errorValue2.Count[(int)nchannel] != null && errorValue2.Count[(int)nchannel].Count > dataType &&
                        errorValue2.Count[(int)nchannel][dataType] > 0)
                    {
                        // A zero sum leaves the median at its previous value, which starts at 0.
                        if ((errorValue2.Max[(int)nchannel][dataType] + errorValue2.Min[(int)nchannel][dataType]) != 0)
                            errorValue2.Median[(int)nchannel][dataType] = (errorValue2.Max[(int)nchannel][dataType] + errorValue2.Min[(int)nchannel][dataType]) / 2;

                        // Mean over cycles: values {2, 4, 6} give 12/3 = 4.
                        errorValue2.Mean[(int)nchannel][dataType] = Sum[dataType] / errorValue2.Count[(int)nchannel][dataType];
                        errorValue2.StDev[(int)nchannel][dataType] = GraphValues.getStDev(List[dataType].ToArray(), errorValue2.Mean[(int)nchannel][dataType]);
                        // Standard error is StDev/√n. Values {2, 4, 6} give mean 4, StDev 2 (n-1
                        // denominator) and StErr ≈ 1.155.
                        errorValue2.StErr[(int)nchannel][dataType] = errorValue2.StDev[(int)nchannel][dataType] / Math.Sqrt(errorValue2.Count[(int)nchannel][dataType]);
                    }
                    else
                    {
                        // A unit with no data gets all-zero statistics. The indexer adds missing
                        // keys instead of throwing.
                        errorValue2.Min[(int)nchannel][dataType] = 0;
                        errorValue2.Max[(int)nchannel][dataType] = 0;
                        errorValue2.Mean[(int)nchannel][dataType] = 0;
                        errorValue2.Median[(int)nchannel][dataType] = 0;
                        errorValue2.StDev[(int)nchannel][dataType] = 0;
                        errorValue2.StErr[(int)nchannel][dataType] = 0;
                    }
                }
            }

            public object Clone()
            {
                Object retval = null;
                BinaryFormatter binary = new BinaryFormatter();

                using (Stream stream = new MemoryStream())
                {
                    binary.Serialize(stream, this);
                    stream.Seek(0, SeekOrigin.Begin);
                    retval = binary.Deserialize(stream);
                    stream.Close();
                }

                return retval;
            }
        }
        /// <summary>
        /// Per-channel summary statistics keyed by unit index. They are used per position, over
        /// cycles, and per well as TotalValue, over the cycle means.
        /// </summary>
        [Serializable]
        public class ErrorValue
        {
            public Dictionary<int, double>[] Max = null;
            public Dictionary<int, double>[] Min = null;
            public Dictionary<int, double>[] Count = null;
            public Dictionary<int, double>[] Mean = null;
            public Dictionary<int, double>[] Median = null;
            public Dictionary<int, double>[] StDev = null;
            public Dictionary<int, double>[] StErr = null;
            public ErrorValue()
            {
                this.Min = new Dictionary<int, double>[(int)CHANNEL.FL4];
                this.Max = new Dictionary<int, double>[(int)CHANNEL.FL4];
                this.Count = new Dictionary<int, double>[(int)CHANNEL.FL4];
                this.Mean = new Dictionary<int, double>[(int)CHANNEL.FL4];
                this.Median = new Dictionary<int, double>[(int)CHANNEL.FL4];
                this.StDev = new Dictionary<int, double>[(int)CHANNEL.FL4];
                this.StErr = new Dictionary<int, double>[(int)CHANNEL.FL4];
            }
        }
        /// <summary>
        /// Per-channel statistics across positions, keyed by unit and then by cycle, so each cycle
        /// of each unit has its own min, max, sum, count, mean, median, StDev and StErr.
        /// </summary>
        [Serializable]
        public class WellValue
        {
            public Dictionary<int, Dictionary<int, double>>[] Min = null;
            public Dictionary<int, Dictionary<int, double>>[] Max = null;
            public Dictionary<int, Dictionary<int, double>>[] Median = null;
            public Dictionary<int, Dictionary<int, double>>[] StDev = null;
            public Dictionary<int, Dictionary<int, double>>[] StErr = null;

            public Dictionary<int, Dictionary<int, double>>[] Sum = null;
            public Dictionary<int, Dictionary<int, double>>[] Count = null;
            public Dictionary<int, Dictionary<int, double>>[] Mean = null;
            public WellValue()
            {
                this.Min = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                this.Max = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                this.Median = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                this.StDev = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                this.StErr = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                this.Sum = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                this.Count = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                this.Mean = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
            }
        }

        /// <summary>
        /// Pairs the per-cycle well statistics with their summary over cycles for one view type.
        /// </summary>
        [Serializable]
        public class WellValues
        {
            public ErrorValue TotalValue = null;
            public WellValue WellValue = null;

            public WellValues()
            {
                this.TotalValue = new ErrorValue();
                this.WellValue = new WellValue();
            }
        }

        /// <summary>
        /// All positions of one well or one merged group, with their per-view statistics. The
        /// converters create one entry per well string, and SortValueByGroup creates one per group
        /// name and colour.
        /// </summary>
        [Serializable]
        public class AnalysisValues
        {
            public bool bUsed = false;

            /// <summary>
            /// CellCondition name and color
            /// </summary>
            public PlateCellGroup.CellCondition Status = null;

            /// <summary>
            /// Tacking name Legend, Because groupping name overlap
            /// </summary>
            public string Legend = null;
            public Color Color = Color.White;
            public int WellIndex = -1;

            /// <summary>
            /// Key : Plate Position String (A01) ~ (N24), Value : Data
            /// </summary>
            public Dictionary<string, PositionValue1> PositionValues = new Dictionary<string, PositionValue1>();

            /// <summary>
            /// View type to statistics. Only the view types passed to the constructor exist here.
            /// </summary>
            public Dictionary<int, WellValues> Values = new Dictionary<int, WellValues>();

            /// <summary>
            /// Per channel, view type to series length. SetParamValue recomputes it on every call.
            /// </summary>
            public Dictionary<int, int>[] Cycles = new Dictionary<int, int>[(int)CHANNEL.FL4];
            public double Factor = (double)1f;
            public Size ViewResolution = Size.Empty;

            /// <summary>
            /// View type to the unit indices present for this entry. It stays null until a
            /// converter or SortValueByGroup fills it.
            /// </summary>
            public Dictionary<int, List<int>> m_DataType = null;

            public AnalysisValues(string _legend, int _well, Dictionary<string, PositionValue1> _values, Size _viewResolution, List<int> ViewType1)
            {
                bUsed = true;

                Legend = _legend;
                WellIndex = _well;

                ViewResolution = _viewResolution;

                // Every channel gets a cycles table, so later code can index Cycles[n] without a
                // null check.
                for (int n = 0; n < (int)CHANNEL.FL4; n++)
                    if (Cycles[n] == null)
                        Cycles[n] = new Dictionary<int, int>();

                // Duplicate view types in ViewType1 make Values.Add throw.
                foreach (int Type1 in ViewType1)
                {
                    this.Values.Add(Type1, new WellValues());
                    for (int n = 0; n < (int)CHANNEL.FL4; n++)
                    {
                        if (this.Cycles[n].ContainsKey(Type1) == false)
                            this.Cycles[n].Add(Type1, 0);
                        else
                            this.Cycles[n][Type1] = 0;
                    }
                }
            }
            public object Clone()
            {
                Object retval = null;
                BinaryFormatter binary = new BinaryFormatter();

                using (Stream stream = new MemoryStream())
                {
                    binary.Serialize(stream, this);
                    stream.Seek(0, SeekOrigin.Begin);
                    retval = binary.Deserialize(stream);
                    stream.Close();
                }

                return retval;
            }
        }

        /// <summary>
        /// Key : View index value of Unit
        /// </summary>
        [Serializable]
        public class GraphValue
        {
            /// <summary>
            /// Plate-wide minimum per channel for one view type, over every position, whether used
            /// or not.
            /// </summary>
            public double[] Min = new double[(int)CHANNEL.FL4];
            /// <summary>
            /// Plate-wide maximum per channel. It sets the y scale of the mini plots.
            /// </summary>
            public double[] Max = new double[(int)CHANNEL.FL4];
            /// <summary>
            /// Longest series per channel. It sets the x spacing of the mini plots.
            /// </summary>
            public int[] Count = new int[(int)CHANNEL.FL4];
            public GraphValue()
            {
            }
        }
        #endregion
        /// <summary>
        /// Results of one analysis on a plate: AnalysisValues per well or per group, plate-wide
        /// ranges per view type, and the list of view types. Each converter fills it from one
        /// algorithm's output and finishes by calling SetParamValue.
        /// </summary>
        [Serializable]
        public class GraphValues : ICloneable
        {
            public AnalysisType m_analysis;
            public Unit m_Unit = null;

            public Draw.ComponentInfo m_DrawComponentInfo = null;

            public string Legend = null;
            /// <summary>
            /// View type to plate-wide ranges. Each converter adds an entry for every view type
            /// before loading data.
            /// </summary>
            public Dictionary<int, GraphValue> m_GraphValue = new System.Collections.Generic.Dictionary<int, GraphValue>();
            /// <summary>
            /// Keyed by well string after a converter. After SortValueByGroup it is keyed by group
            /// name plus colour, or by well string for ungrouped wells.
            /// </summary>
            public Dictionary<string, AnalysisValues> m_AnalysisValues = new System.Collections.Generic.Dictionary<string, AnalysisValues>();
            public string Unit = null;

            /// <summary>
            /// The view types processed, in the order they are added below.
            /// </summary>
            public List<int> ViewType1 = new List<int>();

            #region Init
            /// <summary>
            /// ViewType1 fixes which view types every converter and SetParamValue process for this
            /// analysis.
            /// </summary>
            public GraphValues(AnalysisType _analysis)
            {
                this.m_analysis = _analysis;

                if (_analysis == AnalysisType.Growth_Curve)
                {
                    ViewType1.Add(RESULT);
                    ViewType1.Add(INTENSITY);
                }
                else if (_analysis == AnalysisType.Wound_Healing)
                {
                    ViewType1.Add(RESULT);
                    ViewType1.Add(INTENSITY);
                }
                else if (_analysis == AnalysisType.Scratch)
                {
                    // Scratch lists CELL_CONFLUENCE (2) first. The order matters only for loops,
                    // since lookups go by key.
                    ViewType1.Add(CELL_CONFLUENCE);
                    ViewType1.Add(WOUND_CONFLUENCE);
                    ViewType1.Add(WOUND_AREA);
                    ViewType1.Add(SPEED_CLOSURE);
                    ViewType1.Add(RELATIVE_DENSITY);
                    ViewType1.Add(WOUND_WIDTH);
                }
                else if (_analysis == AnalysisType.Attached_Cell_Counting)
                {
                    ViewType1.Add(RESULT);
                    ViewType1.Add(INTENSITY);
                }
                else if (_analysis == AnalysisType.Whole_Intensity_Level)
                {
                    ViewType1.Add(RESULT);
                }
                else if (_analysis == AnalysisType.Single_Spheroid)
                {
                    // DIAMETER is 0, the same key RESULT has in the other analyses.
                    ViewType1.Add(DIAMETER);
                    ViewType1.Add(INTENSITY);
                    ViewType1.Add(AREA);
                    ViewType1.Add(VOLUME);
                    ViewType1.Add(CIRCULARITY);
                    ViewType1.Add(PERIMETER);
                }
            }

            #endregion
            #region Parser
            /// <summary>
            /// Merges per-well data into this instance. Positions of wells in each used group move
            /// under one entry keyed by name plus colour. Every other included well becomes a
            /// single position built from that well's mean values. It returns false with no groups
            /// or no included wells.
            /// </summary>
            public bool SortValueByGroup(Dictionary<string, PlateCellGroup.Cell> _cells, Dictionary<string, AnalysisValues> _values, Dictionary<int, PlateCellGroup.CellGroup> _group, Size _viewResolution)
            {
                // With an empty group table there is nothing to merge, and this instance is left
                // unchanged.
                if (_group.Count <= 0)
                    return false;

                Dictionary<string, AnalysisValues> NonGroupValues = new Dictionary<string, AnalysisValues>();
                foreach (var value in _values)
                {
                    AnalysisValues values = value.Value;

                    // Wells that are unused or excluded are dropped. Wells absent from _cells are
                    // kept.
                    if (_cells.ContainsKey(value.Key) && (_cells[value.Key].bUsed == false || _cells[value.Key].bInclude == false))
                        continue;

                    // Wells whose data was turned off are dropped as well.
                    if (values.bUsed == false)
                        continue;

                    // The values are cloned, so marking them bUsed below does not change the
                    // caller's data. bUsed false here means the well is not yet placed in a group.
                    NonGroupValues.Add(value.Key, values.Clone() as AnalysisValues);
                    NonGroupValues[value.Key].bUsed = false;
                }

                if (NonGroupValues.Count <= 0)
                    return false;

                // wellIndex counts the used groups first and then each ungrouped well, so every
                // entry gets its own index.
                int wellIndex = 0;
                int sNo = 1;

                foreach (var kv2 in _group)
                {
                    PlateCellGroup.CellGroup data = kv2.Value;

                    if (data.m_bUse == false)
                        continue;

                    PlateCellGroup.CellCondition Status = data.m_Status;

                    // sNo restarts at 1 for each group.
                    sNo = 1;
                    foreach (var Cell in data.m_List)
                    {
                        // Group points are (col, row), converted into the well string that keys
                        // the input data.
                        string key1 = string.Format("{0}{1:00}", (char)('A' + Cell.Y), Cell.X + 1);
                        string key2 = key1 + sNo.ToString("00000");

                        // Group wells without data, or wells filtered out above, are skipped.
                        if (NonGroupValues.ContainsKey(key1) == false)
                            continue;

                        AnalysisValues _analysis = NonGroupValues[key1];

                        string legend = Status.Name;
                        // Name plus colour is the key, so two groups with the same name but
                        // different colours get separate entries.
                        string key = Status.Name + Status.Color.ToString();

                        if (this.m_AnalysisValues.ContainsKey(key) == false)
                        {
                            // A new group entry takes its view types from the unit table of the
                            // first contributing well.
                            AnalysisValues retVal = new AnalysisValues(legend, wellIndex, new Dictionary<string, PositionValue1>(), _viewResolution, _analysis.m_DataType.Keys.ToList());
                            retVal.Legend = legend;

                            int sameCount = 0;
                            if (this.m_AnalysisValues.Count > 0)
                            {
                                // The visible legend must be unique across entries: "X" becomes "X
                                // (1)", then "X (2)", until nothing clashes.
                                while (true)
                                {
                                    bool bSame = false;
                                    foreach (var chr in this.m_AnalysisValues)
                                    {
                                        AnalysisValues av = chr.Value;

                                        if (av.Legend.Equals(retVal.Legend))
                                        {
                                            bSame = true;
                                            break;
                                        }
                                    }
                                    if (bSame == true)
                                        retVal.Legend = legend + string.Format(" ({0})", sameCount += 1);
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // The group's condition is cloned, so later edits to the plate's
                            // conditions do not change the stored status.
                            retVal.Status = Status.Clone() as PlateCellGroup.CellCondition;
                            this.m_AnalysisValues.Add(key, retVal);
                        }
                        AnalysisValues _groupAnalysis = this.m_AnalysisValues[key];

                        // The unit table is copied only from the first contributing well. Later
                        // wells in the group do not add units to it.
                        if (_groupAnalysis.m_DataType == null)
                        {
                            _groupAnalysis.m_DataType = new Dictionary<int, List<int>>();
                            foreach (var d in _analysis.m_DataType.Keys)
                                if (_groupAnalysis.m_DataType.ContainsKey(d) == false)
                                    _groupAnalysis.m_DataType.Add(d, _analysis.m_DataType[d]);
                        }

                        foreach (var pv in _analysis.PositionValues)
                        {
                            if (pv.Value.bUsed == false)
                                continue;

                            // Each moved position now references its well's unit table.
                            pv.Value.m_ValueType = _analysis.m_DataType;
                            // Position keys must be unique across all wells merged into one group.
                            // A duplicate key throws.
                            _groupAnalysis.PositionValues.Add(pv.Key, pv.Value);
                        }

                        // Marks the well as consumed so the loop over ungrouped wells skips it.
                        _analysis.bUsed = true;

                        sNo++;
                    }
                    // One index per used group, whether or not any of its wells had data.
                    wellIndex++;
                }

                // Each ungrouped well becomes one position made from that well's per-cycle means,
                // keyed by the well string plus "00001". sNo never advances, so every such
                // position ends with the same suffix.
                sNo = 1;
                foreach (var kv1 in NonGroupValues)
                {
                    AnalysisValues _analysis = kv1.Value;
                    if (_analysis.bUsed == true)
                        continue;

                    string key2 = kv1.Key + sNo.ToString("00000");
                    var _position = new PositionValue1(key2, wellIndex, sNo, _viewResolution);

                    // Ungrouped wells keep their own well string as the key.
                    if (this.m_AnalysisValues.ContainsKey(kv1.Key) == false)
                        this.m_AnalysisValues.Add(kv1.Key, new AnalysisValues(kv1.Key, wellIndex, new Dictionary<string, PositionValue1>(), _viewResolution, _analysis.m_DataType.Keys.ToList()));
                    AnalysisValues _groupAnalysis = this.m_AnalysisValues[kv1.Key];

                    if (_groupAnalysis.m_DataType == null)
                    {
                        _groupAnalysis.m_DataType = new Dictionary<int, List<int>>();
                        foreach (var d in _analysis.m_DataType.Keys)
                            if (_groupAnalysis.m_DataType.ContainsKey(d) == false)
                                _groupAnalysis.m_DataType.Add(d, _analysis.m_DataType[d]);
                    }

                    Dictionary<int, Dictionary<int, double>>[] value = null;
                    foreach (var type1 in this.ViewType1)
                        if (_analysis.Values != null && _analysis.Values.ContainsKey(type1))
                        {
                            value = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                            // The well's unit list for this view becomes the list of units to
                            // finalise.
                            int[] dataValueTypes2 = _analysis.m_DataType[type1].ToArray();
                            for (int n = 0; n < (int)CHANNEL.FL4; n++)
                            {
                                if (value[n] == null) value[n] = new Dictionary<int, Dictionary<int, double>>();

                                // The means are stored [unit][cycle]. They are turned around into
                                // [cycle][unit], the layout PositionValue1 expects.
                                Dictionary<int, Dictionary<int, double>> means = _analysis.Values[type1].WellValue.Mean[n];
                                foreach (var dataType2 in means)
                                {
                                    foreach (var rule in dataType2.Value)
                                    {
                                        int newKey = rule.Key;

                                        if (value[n].ContainsKey(newKey) == false)
                                            value[n].Add(newKey, new Dictionary<int, double>());

                                        if (value[n][newKey].ContainsKey(dataType2.Key) == false)
                                            value[n][newKey].Add(dataType2.Key, 0);

                                        value[n][newKey][dataType2.Key] = rule.Value;
                                    }
                                }
                            }
                            // The position holds the well's mean as one series, so each ungrouped
                            // entry has exactly one position.
                            _position.SetPositionValues(value, type1, dataValueTypes2);
                        }

                    _position.m_ValueType = _analysis.m_DataType;
                    _groupAnalysis.PositionValues.Add(key2, _position);

                    wellIndex++;
                }

                // The group statistics are recomputed from the merged positions before returning.
                SetParamValue();

                return true;
            }

            #region Converter / Parse
            /// <summary>
            /// Loads confluence results. Keys begin with the 3-character well string. The RESULT
            /// view repeats one raw value under all five CONFLUENCE units, so units differ only by
            /// the factor applied later.
            /// </summary>
            public bool ConvertValueFromConfluence(Dictionary<string, Algorithm.Confluence.ConfluenceValue> _values, Size _viewResolution)
            {
                if (_values == null || _values.Count == 0)
                    return false;

                // Every view type gets its range entry before any data is loaded, so SetParamValue
                // can reset and fill it.
                foreach (var Type1 in this.ViewType1)
                    if (m_GraphValue.ContainsKey(Type1) == false)
                        m_GraphValue.Add(Type1, new GraphValue());

                // Unit 0 is the only unit for views other than RESULT.
                int dataType2 = 0;
                foreach (var _value in _values)
                {
                    // A key shorter than 3 characters makes Substring throw.
                    string wellString = _value.Key.Substring(0, 3);
                    Algorithm.Confluence.ConfluenceValue v = _value.Value;

                    if (m_AnalysisValues.ContainsKey(wellString) == false)
                    {
                        // A new well entry gets one WellValues for each view type in ViewType1.
                        m_AnalysisValues.Add(wellString, new AnalysisValues(wellString, v.WellIndex, new Dictionary<string, PositionValue1>(), _viewResolution, ViewType1));
                    }
                    AnalysisValues analysis = m_AnalysisValues[wellString];

                    // The unit table is built once per well, when the first position of that well
                    // is seen.
                    if (analysis.m_DataType == null)
                    {
                        analysis.m_DataType = new Dictionary<int, List<int>>();
                        foreach (var Type1 in this.ViewType1)
                        {
                            analysis.m_DataType.Add(Type1, new List<int>());

                            if (Type1 == RESULT)
                            {
                                analysis.m_DataType[Type1].Add((int)CONFLUENCE.PERCENT);
                                analysis.m_DataType[Type1].Add((int)CONFLUENCE.PER_IMAGE_uM2);
                                analysis.m_DataType[Type1].Add((int)CONFLUENCE.PER_WELL_uM2);
                                analysis.m_DataType[Type1].Add((int)CONFLUENCE.PER_IMAGE_MM2);
                                analysis.m_DataType[Type1].Add((int)CONFLUENCE.PER_WELL_MM2);
                            }
                            else
                            {
                                analysis.m_DataType[Type1].Add(dataType2);
                            }
                        }
                    }

                    // Positions are keyed by the full input key, so several positions share one
                    // well string.
                    var _position = new PositionValue1(_value.Key, v.WellIndex, v.PointIndex, _viewResolution);

                    Dictionary<int, Dictionary<int, double>>[] value = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];

                    foreach (var Type1 in this.ViewType1)
                    {
                        for (int n = 0; n < (int)CHANNEL.FL4; n++)
                        {
                            // The channel slots are rebuilt for every view type, so RESULT data
                            // does not carry over into INTENSITY.
                            value[n] = new Dictionary<int, Dictionary<int, double>>();
                            if (v.Values[n] != null)
                            {
                                List<double> retVal = null;

                                // RESULT takes the measured values and INTENSITY the average
                                // intensities. Other view types get no series.
                                if (Type1 == RESULT)
                                    retVal = v.Values[n];
                                else if (Type1 == INTENSITY)
                                    retVal = v.AvgIntensity[n];

                                if (retVal != null)
                                {
                                    for (int i = 0; i < retVal.Count; i++)
                                    {
                                        if (value[n].ContainsKey(i) == false)
                                            value[n].Add(i, new Dictionary<int, double>());
                                        Dictionary<int, double> dic = value[n][i];

                                        if (Type1 == RESULT)
                                        {
                                            // One raw value is copied under each of the five
                                            // confluence units, and GetFactor later rescales each
                                            // unit differently.
                                            foreach (var dataType1 in analysis.m_DataType[Type1])
                                            {
                                                if (dic.ContainsKey(dataType1))
                                                    dic[dataType1] = retVal[i];
                                                else
                                                    dic.Add(dataType1, retVal[i]);
                                            }
                                        }
                                        else
                                        {
                                            if (dic.ContainsKey(dataType2))
                                                dic[dataType2] = retVal[i];
                                            else
                                                dic.Add(dataType2, retVal[i]);
                                        }
                                    }
                                }
                            }
                        }
                        // Statistics for units other than 0 are not finalised here. SetParamValue
                        // still computes the well statistics for every unit.
                        _position.SetPositionValues(value, Type1);
                    }

                    // Loading the same key again replaces the earlier position.
                    if (analysis.PositionValues.ContainsKey(_value.Key))
                        analysis.PositionValues[_value.Key] = _position;
                    else
                        analysis.PositionValues.Add(_value.Key, _position);
                }
                // Recomputes every well, not only the wells just loaded.
                SetParamValue();
                return true;
            }
            /// <summary>
            /// Loads wound-healing results. Values arrive as [view][unit][cycle] → per-channel
            /// array and are turned into [channel][cycle][unit].
            /// </summary>
            public bool ConvertValueFromWoundHealing(Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2> _values, Size _viewResolution)
            {
                if (_values == null || _values.Count == 0)
                    return false;

                foreach (var Type1 in this.ViewType1)
                    if (m_GraphValue.ContainsKey(Type1) == false)
                        m_GraphValue.Add(Type1, new GraphValue());

                foreach (var _value in _values)
                {
                    // The first three characters of the key are the well string, for example B07.
                    string wellString = _value.Key.Substring(0, 3);
                    Algorithm.Count.ClassFindMaxima.ClassWoundResult2 v = _value.Value;

                    var _position = new PositionValue1(_value.Key, v.WellIndex, v.PointIndex, _viewResolution);
                    Dictionary<int, Dictionary<int, double>>[] value = null;

                    if (m_AnalysisValues.ContainsKey(wellString) == false)
                    {
                        m_AnalysisValues.Add(wellString, new AnalysisValues(wellString, v.WellIndex, new Dictionary<string, PositionValue1>(), _viewResolution, ViewType1));
                    }
                    AnalysisValues analysis = m_AnalysisValues[wellString];

                    if (analysis.m_DataType == null)
                        analysis.m_DataType = new Dictionary<int, List<int>>();

                    foreach (var Type1 in this.ViewType1)
                        if (v.m_DataValues != null && v.m_DataValues.ContainsKey(Type1))
                        {
                            value = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];

                            // Each position clears and refills the unit list, so the well keeps
                            // the units of the last position loaded.
                            if (analysis.m_DataType.ContainsKey(Type1) == false)
                                analysis.m_DataType.Add(Type1, new List<int>());
                            else
                                analysis.m_DataType[Type1].Clear();
                            // The unit keys present in this result become the units to finalise.
                            int[] dataValueTypes2 = v.m_DataValues[Type1].Keys.ToArray();
                            bool bKey = false;

                            foreach (var values in v.m_DataValues[Type1])
                            {
                                var dataType2 = values.Key;
                                if (analysis.m_DataType[Type1].Contains(dataType2) == false)
                                    analysis.m_DataType[Type1].Add(dataType2);

                                foreach (var value2 in values.Value)
                                {
                                    var rule = value2.Key;
                                    // One value per channel for this cycle (rule) and unit.
                                    double[] value2s = value2.Value;
                                    for (int n = 0; n < (int)CHANNEL.FL4; n++)
                                    {
                                        if (value[n] == null)
                                            value[n] = new Dictionary<int, Dictionary<int, double>>();
                                        if (value[n].ContainsKey(rule) == false)
                                            value[n].Add(rule, new Dictionary<int, double>());
                                        if (value[n][rule].ContainsKey(dataType2) == false)
                                            value[n][rule].Add(dataType2, 0);

                                        // value2s must hold at least one entry per channel index
                                        // below FL4.
                                        value[n][rule][dataType2] = value2s[n];
                                        bKey = true;
                                    }
                                }
                            }
                            // A view with no cycles is not stored, so the position has no entry
                            // for it.
                            if (bKey)
                                _position.SetPositionValues(value, Type1, dataValueTypes2);
                        }
                    if (analysis.PositionValues.ContainsKey(_value.Key))
                        analysis.PositionValues[_value.Key] = _position;
                    else
                        analysis.PositionValues.Add(_value.Key, _position);
                }
                SetParamValue();
                return true;
            }
            /// <summary>
            /// Loads counting results. RESULT repeats each count under all three COUNT units.
            /// Channels are read only when v.Values has that channel, even though the numbers come
            /// from CountValues or AvgIntensity.
            /// </summary>
            public bool ConvertValueFromCounting(Dictionary<string, Algorithm.Confluence.CountValue> _values, Size _viewResolution)
            {
                if (_values == null || _values.Count == 0)
                    return false;

                foreach (var Type1 in this.ViewType1)
                    if (m_GraphValue.ContainsKey(Type1) == false)
                        m_GraphValue.Add(Type1, new GraphValue());

                int dataType2 = 0;
                foreach (var _value in _values)
                {
                    string wellString = _value.Key.Substring(0, 3);
                    Algorithm.Confluence.CountValue v = _value.Value;

                    if (m_AnalysisValues.ContainsKey(wellString) == false)
                        m_AnalysisValues.Add(wellString, new AnalysisValues(wellString, v.WellIndex, new Dictionary<string, PositionValue1>(), _viewResolution, ViewType1));

                    AnalysisValues analysis = m_AnalysisValues[wellString];

                    if (analysis.m_DataType == null)
                    {
                        analysis.m_DataType = new Dictionary<int, List<int>>();
                        foreach (var Type1 in this.ViewType1)
                        {
                            analysis.m_DataType.Add(Type1, new List<int>());

                            if (Type1 == RESULT)
                            {
                                // Counts are repeated under three units. GetFactor later rescales
                                // them per image, per mm² or per well.
                                analysis.m_DataType[Type1].Add((int)COUNT.PER_IMAGE);
                                analysis.m_DataType[Type1].Add((int)COUNT.PER_MM2);
                                analysis.m_DataType[Type1].Add((int)COUNT.PER_WELL);
                            }
                            else
                            {
                                analysis.m_DataType[Type1].Add(dataType2);
                            }
                        }
                    }

                    var _position = new PositionValue1(_value.Key, v.WellIndex, v.PointIndex, _viewResolution);

                    Dictionary<int, Dictionary<int, double>>[] value = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                    foreach (var Type1 in this.ViewType1)
                    {
                        for (int n = 0; n < (int)CHANNEL.FL4; n++)
                            if (v.Values[n] != null)
                            {
                                // A channel without v.Values keeps a null slot, which
                                // SetPositionValues skips.
                                value[n] = new Dictionary<int, Dictionary<int, double>>();

                                List<double> retVal = null;

                                if (Type1 == RESULT)
                                    retVal = v.CountValues[n];
                                else if (Type1 == INTENSITY)
                                    retVal = v.AvgIntensity[n];

                                if (retVal != null)
                                {
                                    for (int i = 0; i < retVal.Count; i++)
                                    {
                                        if (value[n].ContainsKey(i) == false)
                                            value[n].Add(i, new Dictionary<int, double>());

                                        Dictionary<int, double> dic = value[n][i];

                                        if (Type1 == RESULT)
                                        {
                                            foreach (var dataType1 in analysis.m_DataType[Type1])
                                            {
                                                if (dic.ContainsKey(dataType1))
                                                    dic[dataType1] = retVal[i];
                                                else
                                                    dic.Add(dataType1, retVal[i]);
                                            }
                                        }
                                        else
                                        {
                                            if (dic.ContainsKey(dataType2))
                                                dic[dataType2] = retVal[i];
                                            else
                                                dic.Add(dataType2, retVal[i]);
                                        }
                                    }
                                }
                            }

                        _position.SetPositionValues(value, Type1);
                    }

                    if (analysis.PositionValues.ContainsKey(_value.Key))
                        analysis.PositionValues[_value.Key] = _position;
                    else
                        analysis.PositionValues.Add(_value.Key, _position);
                }
                SetParamValue();
                return true;
            }

            /// <summary>
            /// Groups intensity results by well. It has no Equals override, so every new instance
            /// is a separate dictionary key.
            /// </summary>
            private class WholeIntensityWell
            {
                public string Well = null;
                public int WellIndex = -1;
            }
            /// <summary>
            /// Loads whole-intensity results. Each point index in a well becomes one position keyed
            /// by the well plus the 1-based point number, such as "A0100001". Every cycle value is
            /// the image average, stored under unit 0.
            /// </summary>
            public bool ConvertValueFromWholeIntensity(Algorithm.Intensity.IntensityOfProject _values, Size _viewResolution)
            {
                // Nothing is loaded when the project reports itself invalid.
                if (_values == null || _values.isValid() == false)
                    return false;

                foreach (var Type1 in this.ViewType1)
                    if (m_GraphValue.ContainsKey(Type1) == false)
                        m_GraphValue.Add(Type1, new GraphValue());

                int dataType2 = 0;

                // Position 단일 취급
                Dictionary<WholeIntensityWell, Dictionary<int, Dictionary<int, Dictionary<int, double>>[]>> well_xys = new Dictionary<WholeIntensityWell, Dictionary<int, Dictionary<int, Dictionary<int, double>>[]>>();

                // First pass: gather each point's per-cycle averages for every channel, stored
                // under unit 0.
                for (int n = 0; n < (int)CHANNEL.FL4; n++)
                {
                    // Channels the project does not contain are skipped.
                    if (_values.isExist((CHANNEL)n) == false)
                        continue;

                    Algorithm.Intensity.IntensityOfWellPlate _wellValue = _values.IntensityOfWellPlates[n];

                    foreach (var _wellIntensity in _wellValue.IntensityOfWells)
                    {
                        if (_wellIntensity == null)
                            continue;

                        string wellString = _wellIntensity.WellName;
                        int wellIndex = _wellIntensity.WellIndex;

                        // sp is the point index within the well. It becomes the position number
                        // below.
                        for (int sp = 0; sp < _wellIntensity.PointsIntensity.Count; sp++)
                        {
                            // A new key object for every point means well_xys gets one entry per
                            // point, each holding a single point index.
                            var positionX = new WholeIntensityWell()
                            {
                                Well = wellString,
                                WellIndex = wellIndex
                            };

                            // Key : Position X, Y
                            if (well_xys.ContainsKey(positionX) == false)
                                well_xys.Add(positionX, new Dictionary<int, Dictionary<int, Dictionary<int, double>>[]>());
                            Dictionary<int, Dictionary<int, Dictionary<int, double>>[]> xy2s = well_xys[positionX];

                            if (xy2s.ContainsKey(sp) == false)
                                xy2s.Add(sp, new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4]);
                            Dictionary<int, Dictionary<int, double>>[] channels = xy2s[sp];
                            if (channels[n] == null)
                                channels[n] = new Dictionary<int, Dictionary<int, double>>();
                            if (channels[n].ContainsKey(dataType2) == false)
                                channels[n].Add(dataType2, new Dictionary<int, double>());
                            // cycles maps cycle to average for unit 0 of this channel.
                            Dictionary<int, double> cycles = channels[n][dataType2];

                            Algorithm.Intensity.IntensityOfCycleImage _cycles = _wellIntensity.PointsIntensity[sp];

                            for (int c = 0; c < _cycles.Count; c++)
                            {
                                if (cycles.ContainsKey(c) == false)
                                    cycles.Add(c, 0d);
                                cycles[c] = (double)_cycles[c].Average;
                            }
                        }
                    }
                }

                // Second pass: one position per point, keyed by the well and the 1-based point
                // number.
                foreach (var _value in well_xys)
                {
                    string wellString = _value.Key.Well;
                    int wellIndex = _value.Key.WellIndex;

                    if (m_AnalysisValues.ContainsKey(wellString) == false)
                    {
                        m_AnalysisValues.Add(wellString, new AnalysisValues(wellString, wellIndex, new Dictionary<string, PositionValue1>(), _viewResolution, ViewType1));
                    }
                    AnalysisValues analysis = m_AnalysisValues[wellString];

                    // Channel buffer for this well. It is replaced by the stored array when the
                    // position already exists.
                    Dictionary<int, Dictionary<int, double>>[] value = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];

                    foreach (var xy in _value.Value)
                    {
                        // Point 0 of A01 gives A0100001.
                        string _pstring = wellString + (xy.Key + 1).ToString("00000");
                        // The position's legend is the well string alone, while the other
                        // converters use the full key.
                        PositionValue1 _position = new PositionValue1(wellString, wellIndex, xy.Key, _viewResolution);

                        if (analysis.m_DataType == null)
                        {
                            analysis.m_DataType = new Dictionary<int, List<int>>();
                            foreach (var Type1 in this.ViewType1)
                            {
                                analysis.m_DataType.Add(Type1, new List<int>());
                                analysis.m_DataType[Type1].Add(dataType2);
                            }
                        }

                        foreach (var Type1 in this.ViewType1)
                        {
                            if (analysis.PositionValues.ContainsKey(_pstring))
                            {
                                _position = analysis.PositionValues[_pstring];
                                // A position that already exists is updated in place. Its stored
                                // channel array is then refilled and passed back in.
                                value = _position.Value[Type1].Value;
                            }

                            for (int n = 0; n < (int)CHANNEL.FL4; n++)
                                if (xy.Value[n] != null)
                                {
                                    value[n] = new Dictionary<int, Dictionary<int, double>>();

                                    // The lookup uses the view type as the unit key. It finds data
                                    // only for view type 0, because unit 0 is the only key stored
                                    // above.
                                    Dictionary<int, double> Cycles = xy.Value[n][Type1];

                                    for (int i = 0; i < Cycles.Count; i++)
                                    {
                                        if (value[n].ContainsKey(i) == false)
                                            value[n].Add(i, new Dictionary<int, double>());

                                        Dictionary<int, double> dic = value[n][i];
                                        if (dic.ContainsKey(dataType2))
                                            dic[dataType2] = Cycles[i];
                                        else
                                            dic.Add(dataType2, Cycles[i]);
                                    }
                                }
                            _position.SetPositionValues(value, Type1);
                        }

                        // Existing positions are replaced by the updated object and new ones are
                        // added.
                        if (analysis.PositionValues.ContainsKey(_pstring))
                            analysis.PositionValues[_pstring] = _position;
                        else
                            analysis.PositionValues.Add(_pstring, _position);
                    }
                }
                SetParamValue();
                return true;
            }
            /// <summary>
            /// Loads single-spheroid results in the one-value-per-cycle form, stored under unit 0
            /// for each view type.
            /// </summary>
            public bool ConvertValueFromSingleShperoid(Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult> _values, Size _viewResolution)
            {
                if (_values == null || _values.Count == 0)
                    return false;

                foreach (var Type1 in this.ViewType1)
                    if (m_GraphValue.ContainsKey(Type1) == false)
                        m_GraphValue.Add(Type1, new GraphValue());

                int dataType2 = 0;
                foreach (var _value in _values)
                {
                    string wellString = _value.Key.Substring(0, 3);
                    Algorithm.Count.ClassFindMaxima.ClassSpheroidResult v = _value.Value;

                    if (m_AnalysisValues.ContainsKey(wellString) == false)
                    {
                        m_AnalysisValues.Add(wellString, new AnalysisValues(wellString, v.WellIndex, new Dictionary<string, PositionValue1>(), _viewResolution, ViewType1));
                    }
                    AnalysisValues analysis = m_AnalysisValues[wellString];

                    if (analysis.m_DataType == null)
                        analysis.m_DataType = new Dictionary<int, List<int>>();

                    var _position = new PositionValue1(_value.Key, v.WellIndex, v.PointIndex, _viewResolution);

                    foreach (var Type1 in this.ViewType1)
                        if (v.m_Values != null && v.m_Values.ContainsKey(Type1))
                        {
                            Dictionary<int, Dictionary<int, double>>[] value = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];
                            for (int n = 0; n < (int)CHANNEL.FL4; n++)
                                if (v.m_Values[Type1][n] != null)
                                {
                                    // Each cycle gets a one-entry unit table that holds unit 0.
                                    value[n] = new Dictionary<int, Dictionary<int, double>>();

                                    for (int i = 0; i < v.m_Values[Type1][n].Count; i++)
                                        value[n].Add(i, new Dictionary<int, double>() { { dataType2, v.m_Values[Type1][n][i] } });
                                }

                            // Unit 0 statistics are finalised here, and the view's unit list is
                            // reset to just 0 right after.
                            _position.SetPositionValues(value, Type1);

                            if (analysis.m_DataType.ContainsKey(Type1) == false)
                                analysis.m_DataType.Add(Type1, new List<int>());
                            else
                                analysis.m_DataType[Type1].Clear();

                            analysis.m_DataType[Type1].Add(dataType2);
                        }

                    if (analysis.PositionValues.ContainsKey(_value.Key))
                        analysis.PositionValues[_value.Key] = _position;
                    else
                        analysis.PositionValues.Add(_value.Key, _position);
                }
                SetParamValue();
                return true;
            }
            /// <summary>
            /// Loads single-spheroid results in the multi-unit form, the same layout as
            /// ConvertValueFromWoundHealing.
            /// </summary>
            public bool ConvertValueFromSingleShperoid(Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2> _values, Size _viewResolution)
            {
                if (_values == null || _values.Count == 0)
                    return false;

                foreach (var Type1 in this.ViewType1)
                    if (m_GraphValue.ContainsKey(Type1) == false)
                        m_GraphValue.Add(Type1, new GraphValue());


                foreach (var _value in _values)
                {
                    string wellString = _value.Key.Substring(0, 3);
                    Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2 v = _value.Value;

                    var _position = new PositionValue1(_value.Key, v.WellIndex, v.PointIndex, _viewResolution);
                    Dictionary<int, Dictionary<int, double>>[] value = null;

                    if (m_AnalysisValues.ContainsKey(wellString) == false)
                        m_AnalysisValues.Add(wellString, new AnalysisValues(wellString, v.WellIndex, new Dictionary<string, PositionValue1>(), _viewResolution, ViewType1));
                    AnalysisValues analysis = m_AnalysisValues[wellString];

                    if (analysis.m_DataType == null)
                        analysis.m_DataType = new Dictionary<int, List<int>>();

                    foreach (var Type1 in this.ViewType1)
                        if (v.m_DataValues != null && v.m_DataValues.ContainsKey(Type1))
                        {
                            value = new Dictionary<int, Dictionary<int, double>>[(int)CHANNEL.FL4];

                            if (analysis.m_DataType.ContainsKey(Type1) == false)
                                analysis.m_DataType.Add(Type1, new List<int>());
                            else
                                analysis.m_DataType[Type1].Clear();
                            // The units present in this result. The same list feeds m_DataType and
                            // the statistics.
                            int[] dataValueTypes2 = v.m_DataValues[Type1].Keys.ToArray();
                            bool bKey = false;

                            foreach (var values in v.m_DataValues[Type1])
                            {
                                var dataType2 = values.Key;
                                if (analysis.m_DataType[Type1].Contains(dataType2) == false)
                                    analysis.m_DataType[Type1].Add(dataType2);

                                foreach (var value2 in values.Value)
                                {
                                    var rule = value2.Key;
                                    double[] value2s = value2.Value;
                                    for (int n = 0; n < (int)CHANNEL.FL4; n++)
                                    {
                                        if (value[n] == null)
                                            value[n] = new Dictionary<int, Dictionary<int, double>>();
                                        if (value[n].ContainsKey(rule) == false)
                                            value[n].Add(rule, new Dictionary<int, double>());
                                        if (value[n][rule].ContainsKey(dataType2) == false)
                                            value[n][rule].Add(dataType2, 0);

                                        // value2s supplies one entry per channel for this cycle
                                        // and unit.
                                        value[n][rule][dataType2] = value2s[n];
                                        bKey = true;
                                    }
                                }
                            }

                            if (bKey)
                                _position.SetPositionValues(value, Type1, dataValueTypes2);
                        }

                    if (analysis.PositionValues.ContainsKey(_value.Key))
                        analysis.PositionValues[_value.Key] = _position;
                    else
                        analysis.PositionValues.Add(_value.Key, _position);
                }
                SetParamValue();
                return true;
            }
            #endregion

            /// <summary>
            /// Recomputes all statistics from the stored positions. It runs in three passes: reset
            /// the plate-wide ranges, collect per-cycle min, max, sum, count and median for each
            /// well, then compute per-cycle mean, StDev and StErr and the summaries over cycles.
            /// Only positions with bUsed set feed the well statistics. Every position feeds the
            /// plate-wide range.
            /// </summary>
            public void SetParamValue()
            {
                // Pass 1: the plate-wide ranges go back to zero for every view type and channel.
                foreach (var Value in m_GraphValue)
                {
                    for (int n = 0; n < (int)CHANNEL.FL4; n++)
                    {
                        Value.Value.Min[n] = 0;
                        Value.Value.Max[n] = 0;
                        Value.Value.Count[n] = 0;
                    }
                }

                // Passes 2 and 3 run once for each well or group entry.
                foreach (var kv2 in m_AnalysisValues)
                {
                    string channelKey = kv2.Key;
                    AnalysisValues values = kv2.Value;

                    foreach (var well in values.Values)
                    {
                        WellValues retWell = well.Value;
                        for (int n = 0; n < (int)CHANNEL.FL4; n++)
                        {
                            // The well-level dictionaries are rebuilt for every call, so removed
                            // or excluded positions leave no leftover values.
                            retWell.TotalValue.Min[n] = new Dictionary<int, double>();
                            retWell.TotalValue.Max[n] = new Dictionary<int, double>();
                            retWell.TotalValue.Mean[n] = new Dictionary<int, double>();
                            retWell.TotalValue.Median[n] = new Dictionary<int, double>();
                            retWell.TotalValue.StDev[n] = new Dictionary<int, double>();
                            retWell.TotalValue.StErr[n] = new Dictionary<int, double>();

                            retWell.WellValue.Min[n] = new Dictionary<int, Dictionary<int, double>>();
                            retWell.WellValue.Max[n] = new Dictionary<int, Dictionary<int, double>>();
                            retWell.WellValue.Sum[n] = new Dictionary<int, Dictionary<int, double>>();
                            retWell.WellValue.Count[n] = new Dictionary<int, Dictionary<int, double>>();
                            retWell.WellValue.Mean[n] = new Dictionary<int, Dictionary<int, double>>();
                            retWell.WellValue.Median[n] = new Dictionary<int, Dictionary<int, double>>();
                            retWell.WellValue.StDev[n] = new Dictionary<int, Dictionary<int, double>>();
                            retWell.WellValue.StErr[n] = new Dictionary<int, Dictionary<int, double>>();
                        }
                    }

                    // cycDTypeData[channel][cycle][view][unit] collects the raw values of used
                    // positions for the StDev step.
                    Dictionary<int, Dictionary<int, Dictionary<int, List<double>>>>[] cycDTypeData =
                        new Dictionary<int, Dictionary<int, Dictionary<int, List<double>>>>[(int)CHANNEL.FL4];
                    // Each position contributes to every view type it has data for.
                    foreach (var pk in values.PositionValues)
                    {
                        string key = pk.Key;
                        PositionValue1 positionValue1 = pk.Value;
                        foreach (var dic1 in m_GraphValue)
                        {
                            int dataType1 = dic1.Key;
                            GraphValue retVal = dic1.Value;

                            for (int n = 0; n < (int)CHANNEL.FL4; n++)
                            {
                                // Cycles is reset for each view type. That happens inside the
                                // position loop, so only the last position's maximum survives for
                                // each well.
                                if (values.Cycles[n] == null) values.Cycles[n] = new Dictionary<int, int>();
                                if (values.Cycles[n].ContainsKey(dataType1) == false)
                                    values.Cycles[n].Add(dataType1, 0);
                                else
                                    values.Cycles[n][dataType1] = 0;
                            }

                            // Positions without this view type add nothing to it.
                            if (positionValue1.Value.ContainsKey(dataType1) == false)
                                continue;

                            // 채널 set
                            for (int n = 0; n < (int)CHANNEL.FL4; n++)
                            {
                                // The cycle-to-unit-to-value table for this channel.
                                var dataType2 = positionValue1.Value[dataType1].Value[n];
                                if (dataType2 == null)
                                    continue;

                                // iMax is the number of cycles in this position's series.
                                int iMax = dataType2.Count;
                                if (values.Cycles[n][dataType1] < iMax)
                                    values.Cycles[n][dataType1] = iMax;

                                // A view without WellValues in this entry is skipped once Cycles
                                // has been updated.
                                if (values.Values.ContainsKey(dataType1) == false)
                                    continue;

                                Dictionary<int, Dictionary<int, double>> _minValue = values.Values[dataType1].WellValue.Min[n];
                                Dictionary<int, Dictionary<int, double>> _maxValue = values.Values[dataType1].WellValue.Max[n];
                                Dictionary<int, Dictionary<int, double>> _meanValue = values.Values[dataType1].WellValue.Mean[n];
                                Dictionary<int, Dictionary<int, double>> _medianValue = values.Values[dataType1].WellValue.Median[n];
                                Dictionary<int, Dictionary<int, double>> _stDevValue = values.Values[dataType1].WellValue.StDev[n];
                                Dictionary<int, Dictionary<int, double>> _stErrValue = values.Values[dataType1].WellValue.StErr[n];
                                Dictionary<int, Dictionary<int, double>> _sumValue = values.Values[dataType1].WellValue.Sum[n];
                                Dictionary<int, Dictionary<int, double>> _countValue = values.Values[dataType1].WellValue.Count[n];
                                Dictionary<int, double> _minTotalValue = values.Values[dataType1].TotalValue.Min[n];
                                Dictionary<int, double> _maxTotalValue = values.Values[dataType1].TotalValue.Max[n];

                                if (cycDTypeData[n] == null) cycDTypeData[n] = new Dictionary<int, Dictionary<int, Dictionary<int, List<double>>>>();

                                for (int i = 0; i < iMax; i++)
                                {
                                    // The cycle keys of each position must be 0..iMax-1.
                                    Dictionary<int, double> cycle = dataType2[i];

                                    if (cycDTypeData[n].ContainsKey(i) == false)
                                        cycDTypeData[n].Add(i, new Dictionary<int, Dictionary<int, List<double>>>());

                                    if (cycDTypeData[n][i].ContainsKey(dataType1) == false)
                                        cycDTypeData[n][i].Add(dataType1, new Dictionary<int, List<double>>());

                                    // rule is one (unit, value) pair for cycle i.
                                    foreach (var rule in cycle)
                                    {
                                        int dataType3 = rule.Key;

                                        // Each statistic table gets the unit and the cycle the
                                        // first time they appear, starting at 0.
                                        if (_minValue.ContainsKey(dataType3) == false)
                                            _minValue.Add(dataType3, new Dictionary<int, double>() { { i, 0 } });
                                        if (_minValue[dataType3].ContainsKey(i) == false)
                                            _minValue[dataType3].Add(i, 0);

                                        if (_maxValue.ContainsKey(dataType3) == false)
                                            _maxValue.Add(dataType3, new Dictionary<int, double>() { { i, 0 } });
                                        if (_maxValue[dataType3].ContainsKey(i) == false)
                                            _maxValue[dataType3].Add(i, 0);

                                        if (_sumValue.ContainsKey(dataType3) == false)
                                            _sumValue.Add(dataType3, new Dictionary<int, double>() { { i, 0 } });
                                        if (_sumValue[dataType3].ContainsKey(i) == false)
                                            _sumValue[dataType3].Add(i, 0);

                                        if (_countValue.ContainsKey(dataType3) == false)
                                            _countValue.Add(dataType3, new Dictionary<int, double>() { { i, 0 } });
                                        if (_countValue[dataType3].ContainsKey(i) == false)
                                            _countValue[dataType3].Add(i, 0);

                                        // A missing unit is added to TotalValue with a starting
                                        // value of 0.
                                        if (_minTotalValue.ContainsKey(dataType3) == false)
                                            _minTotalValue.Add(dataType3, 0);


                                        if (_maxTotalValue.ContainsKey(dataType3) == false)
                                            _maxTotalValue.Add(dataType3, 0);


                                        if (positionValue1.bUsed)
                                        {
                                            // 0 again means "unset": a real 0 reading is replaced
                                            // by the next reading as min or max.
                                            if (_minValue[dataType3][i] > rule.Value || _minValue[dataType3][i] == 0)
                                                _minValue[dataType3][i] = rule.Value;
                                            if (_maxValue[dataType3][i] < rule.Value || _maxValue[dataType3][i] == 0)
                                                _maxValue[dataType3][i] = rule.Value;

                                            if (_minTotalValue[dataType3] > rule.Value || _minTotalValue[dataType3] == 0)
                                                _minTotalValue[dataType3] = rule.Value;

                                            if (_maxTotalValue[dataType3] < rule.Value || _maxTotalValue[dataType3] == 0)
                                                _maxTotalValue[dataType3] = rule.Value;

                                            // Sum and count per unit and cycle. Pass 3 divides
                                            // them to get the mean.
                                            _sumValue[dataType3][i] += rule.Value;
                                            _countValue[dataType3][i]++;
                                        }

                                        // The plate-wide range uses every position, including
                                        // those with bUsed false.
                                        if (retVal.Min[n] > rule.Value || retVal.Min[n] == 0)
                                            retVal.Min[n] = rule.Value;
                                        if (retVal.Max[n] < rule.Value || retVal.Max[n] == 0)
                                            retVal.Max[n] = rule.Value;

                                        if (cycDTypeData[n][i][dataType1].ContainsKey(dataType3) == false)
                                            cycDTypeData[n][i][dataType1].Add(dataType3, new List<double>());
                                        // Only used positions go into the StDev list, matching the
                                        // sum and count.
                                        if (positionValue1.bUsed)
                                            cycDTypeData[n][i][dataType1][dataType3].Add(rule.Value);

                                        if (_medianValue.ContainsKey(dataType3) == false)
                                            _medianValue.Add(dataType3, new Dictionary<int, double>() { { i, 0 } });
                                        // Median here is the midpoint of min and max for the
                                        // cycle, taken again after each value. Min 2 and max 8
                                        // give 5.
                                        _medianValue[dataType3][i] = _maxValue[dataType3][i] + _minValue[dataType3][i];
                                        if ((_medianValue[dataType3][i]) != 0)
                                            _medianValue[dataType3][i] = _medianValue[dataType3][i] / 2;
                                    }
                                }

                                // Negative min or max values are clamped to 0 once the cycle loop
                                // is done.
                                foreach (var dataType3 in values.m_DataType[dataType1].ToList())
                                {
                                    for (int i = 0; i < iMax; i++)
                                    {
                                        if (_minValue.ContainsKey(dataType3) && _minValue[dataType3].ContainsKey(i))
                                        {
                                            if (_minValue[dataType3][i] < 0)
                                                _minValue[dataType3][i] = 0;
                                        }

                                        if (_maxValue.ContainsKey(dataType3) && _maxValue[dataType3].ContainsKey(i))
                                        {
                                            if (_maxValue[dataType3][i] < 0)
                                                _maxValue[dataType3][i] = 0;
                                        }
                                    }
                                }
                                // The plate-wide Count is the longest series over all wells, and
                                // it sets the x spacing of the mini plots.
                                if (retVal.Count[n] < iMax)
                                    retVal.Count[n] = iMax;
                            }
                        }
                    }

                    // Pass 3: finish each view type of this entry.
                    foreach (var well in values.Values)
                    {
                        int key = well.Key;
                        for (int n = 0; n < (int)CHANNEL.FL4; n++)
                        {
                            Dictionary<int, Dictionary<int, double>> _minValue = well.Value.WellValue.Min[n];
                            Dictionary<int, Dictionary<int, double>> _maxValue = well.Value.WellValue.Max[n];
                            Dictionary<int, Dictionary<int, double>> _meanValue = well.Value.WellValue.Mean[n];
                            Dictionary<int, Dictionary<int, double>> _medianValue = well.Value.WellValue.Median[n];
                            Dictionary<int, Dictionary<int, double>> _stDevValue = well.Value.WellValue.StDev[n];
                            Dictionary<int, Dictionary<int, double>> _stErrValue = well.Value.WellValue.StErr[n];
                            Dictionary<int, Dictionary<int, double>> _sumValue = well.Value.WellValue.Sum[n];
                            Dictionary<int, Dictionary<int, double>> _countValue = well.Value.WellValue.Count[n];
                            Dictionary<int, int> _cycles = values.Cycles[n];

                            // cycDTypeData[n].Count > i assumes the cycle keys start at 0 with no
                            // gaps.
                            for (int i = 0; i < _cycles[key]; i++)
                            {
                                if (cycDTypeData[n] != null && cycDTypeData[n].Count > i)
                                {
                                    if (cycDTypeData[n][i].ContainsKey(key) == false)
                                        continue;
                                    foreach (var kv in cycDTypeData[n][i][key])
                                    {
                                        int dataType3 = kv.Key;
                                        // Values of used positions for this cycle, view and unit.
                                        double[] list = kv.Value.ToArray();

                                        if (_meanValue.ContainsKey(dataType3) == false)
                                            _meanValue.Add(dataType3, new Dictionary<int, double>() { { i, 0 } });
                                        if (_stDevValue.ContainsKey(dataType3) == false)
                                            _stDevValue.Add(dataType3, new Dictionary<int, double>() { { i, 0 } });
                                        if (_stErrValue.ContainsKey(dataType3) == false)
                                            _stErrValue.Add(dataType3, new Dictionary<int, double>() { { i, 0 } });
                                        // The unit's count table must hold more than i entries
                                        // before this cycle's mean is taken.
                                        if (_countValue[dataType3].Count > i)
                                        {
                                            // Mean is sum/count over used positions. A cycle with
                                            // no used position has count 0, which gives NaN or
                                            // infinity.
                                            _meanValue[dataType3][i] = _sumValue[dataType3][i] / (double)_countValue[dataType3][i];
                                            _stDevValue[dataType3][i] = getStDev(list, _meanValue[dataType3][i]);
                                            _stErrValue[dataType3][i] = _stDevValue[dataType3][i] / Math.Sqrt((double)_countValue[dataType3][i]);
                                        }
                                    }
                                }
                            }

                            // Summaries over cycles are computed only for units listed in the
                            // entry's unit table.
                            if (values.m_DataType.ContainsKey(key))
                            {
                                foreach (var dataType in values.m_DataType[key])
                                {
                                    ErrorValue totalValue = well.Value.TotalValue;
                                    Dictionary<int, double> _meanTotalValue = totalValue.Mean[n];
                                    Dictionary<int, double> _medianTotalValue = totalValue.Median[n];
                                    Dictionary<int, double> _stDevTotalValue = totalValue.StDev[n];
                                    Dictionary<int, double> _stErrTotalValue = totalValue.StErr[n];

                                    if (_meanTotalValue.ContainsKey(dataType) == false)
                                        _meanTotalValue.Add(dataType, 0);
                                    if (_medianTotalValue.ContainsKey(dataType) == false)
                                        _medianTotalValue.Add(dataType, 0);
                                    if (_stDevTotalValue.ContainsKey(dataType) == false)
                                        _stDevTotalValue.Add(dataType, 0);
                                    if (_stErrTotalValue.ContainsKey(dataType) == false)
                                        _stErrTotalValue.Add(dataType, 0);

                                    if (_cycles.ContainsKey(key) && _cycles[key] > 0 && _meanValue.ContainsKey(dataType))
                                    {
                                        // Summaries over cycles: the mean of the per-cycle means,
                                        // their StDev across cycles, and StErr = StDev/√cycles.
                                        // Per-cycle means {10, 20, 30} give 20, 10 and ≈ 5.77.
                                        List<double> list = _meanValue[dataType].Values.ToList();
                                        _meanTotalValue[dataType] = list.Sum() / (double)_cycles[key];
                                        _stDevTotalValue[dataType] = getStDev(list.ToArray(), _meanTotalValue[dataType]);
                                        _stErrTotalValue[dataType] = _stDevTotalValue[dataType] / Math.Sqrt((double)_cycles[key]);

                                        list = _medianValue[dataType].Values.ToList();
                                        // The summary median is the average of the per-cycle
                                        // medians, each of which is a min–max midpoint.
                                        _medianTotalValue[dataType] = list.Sum() / (double)_cycles[key];
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Sample standard deviation with an n-1 denominator. For one value it divides by 1 and
            /// gives 0. An empty array gives 0/0, which is NaN.
            /// </summary>
            public static double getStDev(double[] Array, double Ave)
            {
                // Sum of squared deviations from the mean the caller supplies. The mean is not
                // recomputed here.
                double SUM = Array.Sum(d => Math.Pow(d - Ave, 2));
                // {2, 4, 6} with mean 4 gives SUM 8 and ANS 2, so the result is √4 = 2.
                int ANS = Array.Count() - 1;
                if (Array.Count() <= 1)
                    ANS = Array.Count();
                return Math.Sqrt(SUM / ANS);
            }
            #endregion

            #region Clone
            /// <summary>
            /// A shallow copy: field values, dictionaries included, are shared with the original,
            /// so changing the clone's collections changes this instance's collections.
            /// </summary>
            public object Clone()
            {
                // Instance fields of all visibilities, so private fields would be copied as well.
                System.Reflection.FieldInfo[] fi = this.GetType().GetFields(System.Reflection.BindingFlags.Instance |
                                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);

                // The new instance builds its own ViewType1 list, and the field copy then replaces
                // it with this instance's list.
                GraphValues clone = new GraphValues(m_analysis);
                foreach (System.Reflection.FieldInfo f in fi)
                {
                    // Reference-type fields have their references copied, so both instances point
                    // to the same collections.
                    f.SetValue(clone, f.GetValue(this));
                }

                return clone;
            }
            #endregion
        }
        #endregion
        #endregion
    }
}

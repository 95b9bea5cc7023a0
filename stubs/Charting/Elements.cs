// Stand-in for the Windows Forms charting control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement: the chart elements the project uses. They keep the values they are
// given; Painter.cs draws from them. The framework's renderer is not rebuilt.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public abstract class ChartElement
    {
        internal Chart chart;
        public object Tag { get; set; }
    }

    public abstract class ChartNamedElement : ChartElement
    {
        public virtual string Name { get; set; } = "";
    }

    public class DataPointCustomProperties : ChartNamedElement
    {
        readonly Dictionary<string, string> custom = new Dictionary<string, string>();
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Color Color { get; set; } = Color.Empty;
        public bool IsVisibleInLegend { get; set; } = true;
        public virtual string Label { get; set; } = "";
        public Color LabelForeColor { get; set; } = Color.Black;
        public Color MarkerBorderColor { get; set; } = Color.Empty;
        public int MarkerBorderWidth { get; set; } = 1;
        public int MarkerSize { get; set; } = 5;
        public MarkerStyle MarkerStyle { get; set; }
        public string ToolTip { get; set; } = "";
        public string this[string name]
        {
            get { string v; return custom.TryGetValue(name, out v) ? v : null; }
            set { custom[name] = value; }
        }
    }

    public class DataPoint : DataPointCustomProperties
    {
        /// <summary>
        /// XValue and AxisLabel are internal fields in this stub, so code outside this assembly
        /// cannot read or set them, whereas the library's DataPoint exposes both as public
        /// properties.
        /// </summary>
        internal double XValue;
        internal string AxisLabel = "";
        public double[] YValues { get; set; } = new double[1];
    }

    public class Series : DataPointCustomProperties
    {
        public Series() { Points = new DataPointCollection(this); }
        /// <summary>
        /// Internal in this stub, while the library's Series(string name) constructor is public, so
        /// new Series(name) written outside this assembly does not compile against it.
        /// </summary>
        internal Series(string name) : this() { Name = name; }
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public bool Enabled { get; set; } = true;
        public bool IsXValueIndexed { get; set; }
        public DataPointCollection Points { get; }
        public int ShadowOffset { get; set; }
        public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
        public ChartValueType XValueType { get; set; }
        public AxisType YAxisType { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, false); AxisY = new Axis(this, true); AxisY2 = new Axis(this, true);
        }
        /// <summary>
        /// Internal here, unlike the library's public ChartArea(string name) constructor.
        /// </summary>
        internal ChartArea(string name) : this() { Name = name; }
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        public Color BackColor { get; set; } = Color.Empty;
        public ChartHatchStyle BackHatchStyle { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public ChartDashStyle BorderDashStyle { get; set; }
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public ElementPosition Position { get; } = new ElementPosition();

        /// <summary>The enabled series drawn in this area: named for it, or (unnamed or unknown area) the first area.</summary>
        internal List<Series> DrawnSeries()
        {
            var list = new List<Series>();
            if (chart == null) return list;
            foreach (Series s in chart.Series)
                if (s.Enabled && (s.ChartArea == Name
                    || (chart.ChartAreas.IndexOf(s.ChartArea) < 0 && chart.ChartAreas.Count > 0 && chart.ChartAreas[0] == this)))
                    list.Add(s);
            return list;
        }

        /// <summary>Point i's x: its index + 1 on an indexed series (or one with no x values), else its x value.</summary>
        internal static double X(Series s, int i, bool indexed)
        {
            return indexed ? i + 1 : s.Points[i].XValue;
        }

        internal static bool Indexed(Series s) { return s.IsXValueIndexed || s.Points.AllXZero; }

        /// <summary>Sets each axis' view range from its Minimum/Maximum, the zoom, or the data.</summary>
        internal void ResolveRanges()
        {
            double x0 = double.MaxValue, x1 = double.MinValue, y0 = x0, y1 = x1, z0 = x0, z1 = x1;
            foreach (Series s in DrawnSeries())
            {
                bool indexed = Indexed(s);
                for (int i = 0; i < s.Points.Count; i++)
                {
                    double x = X(s, i, indexed);
                    x0 = Math.Min(x0, x); x1 = Math.Max(x1, x);
                    foreach (double y in s.Points[i].YValues)
                    {
                        if (double.IsNaN(y)) continue;
                        if (s.YAxisType == AxisType.Secondary) { z0 = Math.Min(z0, y); z1 = Math.Max(z1, y); }
                        else { y0 = Math.Min(y0, y); y1 = Math.Max(y1, y); }
                    }
                }
            }
            AxisX.Resolve(x0, x1, false);
            AxisY.Resolve(y0, y1, true);
            AxisY2.Resolve(z0 <= z1 ? z0 : y0, z0 <= z1 ? z1 : y1, true);
        }
    }

    public class Axis : ChartNamedElement
    {
        internal readonly ChartArea area;
        internal readonly bool vertical;
        internal double viewMin, viewMax;          // resolved view range
        internal float pixMin, pixMax;             // pixels of viewMin and viewMax at the last layout

        internal Axis(ChartArea area, bool vertical)
        {
            this.area = area; this.vertical = vertical;
            ScaleView = new AxisScaleView(this);
        }
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();
        public AxisEnabled Enabled { get; set; }
        public double Interval { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; }
        public Grid MajorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark { Enabled = false };
        public double Maximum { get; set; } = double.NaN;
        public double Minimum { get; set; } = double.NaN;
        public AxisScaleView ScaleView { get; }
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = new Font(FontFamily.GenericSansSerif, 8f);
        public Color TitleForeColor { get; set; } = Color.Black;

        /// <summary>The axis value at a pixel position of the chart (as of the last layout).</summary>
        public double PixelPositionToValue(double position)
        {
            if (pixMin == pixMax) area.chart?.Arrange();
            if (pixMin == pixMax) return viewMin;
            return viewMin + (position - pixMin) * (viewMax - viewMin) / (pixMax - pixMin);
        }

        internal float ValueToPixel(double v)
        {
            return viewMax == viewMin ? pixMin : (float)(pixMin + (v - viewMin) * (pixMax - pixMin) / (viewMax - viewMin));
        }

        internal double Step()
        {
            if (Interval > 0) return Interval;
            double range = viewMax - viewMin;
            if (!(range > 0)) return 1;
            double raw = range / 5, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / mag;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
        }

        internal void Resolve(double dataMin, double dataMax, bool fromZero)
        {
            if (dataMin > dataMax) { dataMin = 0; dataMax = 1; }
            if (fromZero && dataMin > 0) dataMin = 0;
            if (fromZero && dataMax < 0) dataMax = 0;
            if (dataMin == dataMax) { dataMin -= 1; dataMax += 1; }
            double min = double.IsNaN(Minimum) ? dataMin : Minimum, max = double.IsNaN(Maximum) ? dataMax : Maximum;
            if (double.IsNaN(Minimum) || double.IsNaN(Maximum))
            {
                viewMin = min; viewMax = max;
                double step = Step();
                if (double.IsNaN(Minimum)) min = Math.Floor(min / step) * step;
                if (double.IsNaN(Maximum)) max = Math.Ceiling(max / step) * step;
            }
            if (max <= min) max = min + 1;
            viewMin = min; viewMax = max;
            if (ScaleView.IsZoomed)
            {
                viewMin = ScaleView.Position; viewMax = ScaleView.Position + ScaleView.Size;
            }
        }
    }

    public class AxisScaleView
    {
        readonly Axis axis;
        readonly Stack<double[]> views = new Stack<double[]>();
        /// <summary>
        /// Size is an internal field in this stub, whereas the library's AxisScaleView exposes Size
        /// as a public property.
        /// </summary>
        internal double Size = double.NaN;
        internal AxisScaleView(Axis axis) { this.axis = axis; }
        public bool Zoomable { get; set; } = true;
        public bool IsZoomed { get { return !double.IsNaN(Size); } }
        double position = double.NaN;
        public double Position { get { return position; } set { position = value; axis.area.chart?.Changed(); } }
        public double ViewMinimum { get { Resolve(); return axis.viewMin; } }
        public double ViewMaximum { get { Resolve(); return axis.viewMax; } }

        void Resolve() { if (axis.area.chart != null) axis.area.ResolveRanges(); }

        public void Zoom(double viewStart, double viewEnd)
        {
            views.Push(new[] { Position, Size });
            Position = viewStart; Size = viewEnd - viewStart;
            axis.area.chart?.Changed();
        }

        public void ZoomReset() { ZoomReset(1); }

        /// <summary>Undoes the given number of zooms; 0 undoes them all.</summary>
        public void ZoomReset(int numberOfViews)
        {
            for (int i = 0; views.Count > 0 && (numberOfViews == 0 || i < numberOfViews); i++)
            {
                double[] v = views.Pop(); Position = v[0]; Size = v[1];
            }
            axis.area.chart?.Changed();
        }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class TickMark : Grid { }

    public class LabelStyle : ChartElement
    {
        public int Angle { get; set; }
        public bool Enabled { get; set; } = true;
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8f);
        public Color ForeColor { get; set; } = Color.Black;
        public string Format { get; set; } = "";
        public bool TruncatedLabels { get; set; }
    }

    public class AxisScrollBar
    {
        public ScrollBarButtonStyles ButtonStyle { get; set; }
        public bool Enabled { get; set; } = true;
        public bool IsPositionedInside { get; set; } = true;
    }

    public class Cursor
    {
        public bool AutoScroll { get; set; } = true;
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color SelectionColor { get; set; } = Color.LightGray;
    }

    public class ElementPosition : ChartElement
    {
        public bool Auto { get; set; } = true;
    }

    public class CustomLabel : ChartNamedElement
    {
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public LabelMarkStyle LabelMark { get; set; }
        public int RowIndex { get; set; }
        public string Text { get; set; } = "";
    }

    public class Legend : ChartNamedElement
    {
        public Legend() { }
        /// <summary>
        /// Internal here, unlike the library's public Legend(string name) constructor.
        /// </summary>
        internal Legend(string name) { Name = name; }
        public StringAlignment Alignment { get; set; }
        public Color BorderColor { get; set; } = Color.Empty;
        public LegendCellColumnCollection CellColumns { get; } = new LegendCellColumnCollection();
        public LegendItemsCollection CustomItems { get; } = new LegendItemsCollection();
        public Docking Docking { get; set; }
        public bool Enabled { get; set; } = true;
        public LegendSeparatorStyle HeaderSeparator { get; set; }
        public Color HeaderSeparatorColor { get; set; } = Color.Black;
        public bool IsEquallySpacedItems { get; set; }
        public bool IsTextAutoFit { get; set; } = true;
        public LegendStyle LegendStyle { get; set; }
        public float MaximumAutoSize { get; set; } = 50f;
        public LegendTableStyle TableStyle { get; set; }
        public string Title { get; set; } = "";
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public Color TitleForeColor { get; set; } = Color.Black;
        public LegendSeparatorStyle TitleSeparator { get; set; }
        public Color TitleSeparatorColor { get; set; } = Color.Black;
    }

    public class LegendItem : ChartNamedElement
    {
        public Color BorderColor { get; set; } = Color.Black;
        public int BorderWidth { get; set; } = 1;
        public LegendCellCollection Cells { get; } = new LegendCellCollection();
        public Color Color { get; set; } = Color.Empty;
        public bool Enabled { get; set; } = true;
        public LegendImageStyle ImageStyle { get; set; }
        public Color MarkerColor { get; set; } = Color.Empty;
        public int MarkerSize { get; set; } = 5;
        public MarkerStyle MarkerStyle { get; set; }
        public string SeriesName { get; set; } = "";
    }

    public class LegendCell : ChartNamedElement
    {
        public virtual ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public virtual LegendCellType CellType { get; set; }
        public virtual string Image { get; set; } = "";
        public virtual Size ImageSize { get; set; }
        public virtual Color ImageTransparentColor { get; set; } = Color.Empty;
        public virtual string Text { get; set; } = "";
    }

    public class LegendCellColumn : ChartNamedElement
    {
        public virtual ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public virtual LegendCellColumnType ColumnType { get; set; }
        public virtual Color HeaderBackColor { get; set; } = Color.Empty;
        public virtual string HeaderText { get; set; } = "";
        public virtual Margins Margins { get; set; } = new Margins(0, 0, 15, 15);
        public virtual string Text { get; set; } = "";
    }

    public class Margins
    {
        /// <summary>
        /// These are read-only internal fields in this stub; the library's Margins exposes Top,
        /// Bottom, Left and Right as public settable properties.
        /// </summary>
        internal readonly int Top, Bottom, Left, Right;
        public Margins(int top, int bottom, int left, int right) { Top = top; Bottom = bottom; Left = left; Right = right; }
    }

    public class Title : ChartNamedElement
    {
        /// <summary>
        /// This is the only constructor, and it is internal, whereas the library's Title also has
        /// public Title() and Title(string text) constructors, so code outside this assembly can
        /// get a Title only through TitleCollection.Add.
        /// </summary>
        internal Title(string text) { Text = text; }
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8f);
        public Color ForeColor { get; set; } = Color.Black;
        public string Text { get; set; } = "";
    }

    public class SmartLabelStyle
    {
        public virtual LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; }
        public virtual LineAnchorCapStyle CalloutLineAnchorCapStyle { get; set; }
        public virtual Color CalloutLineColor { get; set; } = Color.Black;
        public virtual int CalloutLineWidth { get; set; } = 1;
        public virtual LabelCalloutStyle CalloutStyle { get; set; }
        public virtual bool Enabled { get; set; } = true;
    }

    public class BorderSkin : ChartElement
    {
        public Color BackSecondaryColor { get; set; } = Color.Empty;
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; } = 1;
        public BorderSkinStyle SkinStyle { get; set; }
    }

    public class HitTestResult
    {
        internal HitTestResult(ChartElementType type, object obj) { ChartElementType = type; Object = obj; }
        public ChartElementType ChartElementType { get; }
        public object Object { get; }
    }

    /// <summary>
    /// Lacks the library's settable Text property and the X and Y mouse coordinates, so a handler
    /// cannot supply tooltip text through these arguments.
    /// </summary>
    public class ToolTipEventArgs : EventArgs
    {
        internal ToolTipEventArgs(HitTestResult result) { HitTestResult = result; }
        public HitTestResult HitTestResult { get; }
    }

    /// <summary>
    /// Lacks the library's IsHandled flag and its mouse position properties.
    /// </summary>
    public class ScrollBarEventArgs : EventArgs
    {
        internal ScrollBarEventArgs(Axis axis, ScrollBarButtonType type) { Axis = axis; ButtonType = type; }
        public Axis Axis { get; }
        public ScrollBarButtonType ButtonType { get; }
    }
}

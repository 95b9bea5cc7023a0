// Stand-in for the chart elements of System.Windows.Forms.DataVisualization.Charting (see Chart.cs).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Named custom properties ("PointWidth", ...) of a series or point.</summary>
    public class CustomProperties
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        public string this[string name]
        {
            get { string v; return Values.TryGetValue(name, out v) ? v : null; }
            set { Values[name] = value; }
        }
    }

    public class DataPointCustomProperties : INamed
    {
        private readonly CustomProperties m_Custom = new CustomProperties();
        public string Name { get; set; }
        public string this[string name] { get { return m_Custom[name]; } set { m_Custom[name] = value; } }
        public string CustomProperties { get; set; }
        public Color Color { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public Color MarkerColor { get; set; } = Color.Empty;
        public Color MarkerBorderColor { get; set; } = Color.Empty;
        public int MarkerBorderWidth { get; set; } = 1;
        public bool IsValueShownAsLabel { get; set; }
        public string Label { get; set; }
        public string LabelFormat { get; set; }
        public Color LabelForeColor { get; set; } = Color.Black;
        public Color LabelBackColor { get; set; }
        public int LabelAngle { get; set; }
        public string LegendText { get; set; }
        public string LegendToolTip { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public string ToolTip { get; set; }
        public string AxisLabel { get; set; }
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public ChartHatchStyle BackHatchStyle { get; set; }
        public object Tag { get; set; }
    }

    public class DataPoint : DataPointCustomProperties
    {
        public DataPoint() { YValues = new double[1]; }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new[] { yValue }; }
        public DataPoint(double xValue, double[] yValues) { XValue = xValue; YValues = yValues; }
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public bool IsEmpty { get; set; }
        public void SetValueXY(object xValue, params object[] yValue)
        {
            XValue = Convert.ToDouble(xValue);
            YValues = Array.ConvertAll(yValue, v => Convert.ToDouble(v));
        }
        public void SetValueY(params object[] yValue) { YValues = Array.ConvertAll(yValue, v => Convert.ToDouble(v)); }
        public DataPoint Clone() { return (DataPoint)MemberwiseClone(); }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series m_Series;
        internal DataPointCollection(Series series) { m_Series = series; }
        public int AddXY(double xValue, params double[] yValue)
        {
            Add(new DataPoint(xValue, yValue.Length > 0 ? yValue : new double[1]));
            return Count - 1;
        }
        public int AddXY(object xValue, params object[] yValue)
        {
            double x = xValue is string ? Count + 1 : Convert.ToDouble(xValue);
            DataPoint p = new DataPoint(x, Array.ConvertAll(yValue, v => Convert.ToDouble(v)));
            if (xValue is string) p.AxisLabel = (string)xValue;
            Add(p);
            return Count - 1;
        }
        public int AddY(params double[] yValue) { Add(new DataPoint(Count + 1, yValue)); return Count - 1; }
        public int AddY(object yValue) { Add(new DataPoint(Count + 1, Convert.ToDouble(yValue))); return Count - 1; }
        public DataPoint FindMaxByValue() { DataPoint m = null; foreach (DataPoint p in this) if (m == null || p.YValues[0] > m.YValues[0]) m = p; return m; }
        public DataPoint FindMinByValue() { DataPoint m = null; foreach (DataPoint p in this) if (m == null || p.YValues[0] < m.YValues[0]) m = p; return m; }
        public DataPoint FindMaxByValue(string valueName) { return FindMaxByValue(); }
        public DataPoint FindMinByValue(string valueName) { return FindMinByValue(); }
        public void DataBindXY(Collections.IEnumerable xValue, params Collections.IEnumerable[] yValues)
        {
            Clear();
            List<object> xs = new List<object>();
            foreach (object x in xValue) xs.Add(x);
            List<List<object>> ys = new List<List<object>>();
            foreach (Collections.IEnumerable e in yValues) { List<object> l = new List<object>(); foreach (object y in e) l.Add(y); ys.Add(l); }
            for (int i = 0; i < xs.Count; i++) AddXY(xs[i], ys.ConvertAll(l => l[i]).ToArray());
        }
        public void DataBindY(params Collections.IEnumerable[] yValue) { DataBindXY(Range(yValue[0]), yValue); }
        private static Collections.IEnumerable Range(Collections.IEnumerable e) { int n = 0; foreach (object o in e) yield return ++n; }
    }

    public class Series : DataPointCustomProperties
    {
        public Series() { Points = new DataPointCollection(this); ChartArea = "ChartArea1"; Legend = "Legend1"; }
        public Series(string name) : this() { Name = name; }
        public DataPointCollection Points { get; private set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public bool Enabled { get; set; } = true;
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public AxisType XAxisType { get; set; }
        public AxisType YAxisType { get; set; }
        public int ShadowOffset { get; set; }
        public Color ShadowColor { get; set; }
        public SmartLabelStyle SmartLabelStyle { get; set; } = new SmartLabelStyle();
        public DataPointCustomProperties EmptyPointStyle { get; set; } = new DataPointCustomProperties();
        public bool IsXValueIndexed { get; set; }
        public int MarkerStep { get; set; } = 1;
    }

    public class SmartLabelStyle
    {
        public LabelCalloutStyle CalloutStyle { get; set; }
        public int CalloutLineWidth { get; set; } = 1;
        public Color CalloutLineColor { get; set; }
        public LineAnchorCapStyle CalloutLineAnchorCapStyle { get; set; }
        public bool Enabled { get; set; } = true;
        public bool IsMarkerOverlappingAllowed { get; set; }
        public LabelAlignmentStyles MovingDirection { get; set; }
        public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; }
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Right { get { return X + Width; } }
        public float Bottom { get { return Y + Height; } }
    }

    public class ChartArea : INamed
    {
        public ChartArea() { Init(); }
        public ChartArea(string name) { Name = name; Init(); }
        private void Init()
        {
            AxisX = new Axis(this, AxisName.X); AxisY = new Axis(this, AxisName.Y);
            AxisX2 = new Axis(this, AxisName.X2) { Enabled = AxisEnabled.False }; AxisY2 = new Axis(this, AxisName.Y2) { Enabled = AxisEnabled.False };
            CursorX = new Cursor(); CursorY = new Cursor();
            Position = new ElementPosition(); InnerPlotPosition = new ElementPosition();
            Area3DStyle = new ChartArea3DStyle();
        }
        public string Name { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisX2 { get; private set; }
        public Axis AxisY2 { get; private set; }
        public Axis[] Axes { get { return new[] { AxisX, AxisY, AxisX2, AxisY2 }; } }
        public Cursor CursorX { get; private set; }
        public Cursor CursorY { get; private set; }
        public ElementPosition Position { get; set; }
        public ElementPosition InnerPlotPosition { get; set; }
        public ChartArea3DStyle Area3DStyle { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Color BackSecondaryColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public ChartHatchStyle BackHatchStyle { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; } = 1;
        public int ShadowOffset { get; set; }
        public Color ShadowColor { get; set; }
        public bool Visible { get; set; } = true;
        public string AlignWithChartArea { get; set; }
        public bool IsSameFontSizeForAllAxes { get; set; }
        internal RectangleF PlotRectangle;
        public void RecalculateAxesScale() { }
    }

    public class ChartArea3DStyle { public bool Enable3D { get; set; } }

    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public bool AutoScroll { get; set; } = true;
        public double Interval { get; set; } = 1;
        public DateTimeIntervalType IntervalType { get; set; }
        public double Position { get; set; } = double.NaN;
        public double SelectionStart { get; set; } = double.NaN;
        public double SelectionEnd { get; set; } = double.NaN;
        public Color LineColor { get; set; } = Color.Red;
        public int LineWidth { get; set; } = 1;
        public Color SelectionColor { get; set; }
        public void SetCursorPixelPosition(PointF point, bool roundToBoundary) { }
        public void SetSelectionPixelPosition(PointF startPoint, PointF endPoint, bool roundToBoundary) { }
    }

    public enum AxisName { X, Y, X2, Y2 }

    public class Grid
    {
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public int LineWidth { get; set; } = 1;
        public double Interval { get; set; } = double.NaN;
        public DateTimeIntervalType IntervalType { get; set; }
        public double IntervalOffset { get; set; }
    }

    public class TickMark : Grid
    {
        public float Size { get; set; } = 1f;
        public TickMarkStyle TickMarkStyle { get; set; }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
        public string Format { get; set; } = "";
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public int Angle { get; set; }
        public bool TruncatedLabels { get; set; }
        public bool IsStaggered { get; set; }
        public bool IsEndLabelVisible { get; set; } = true;
        public double Interval { get; set; } = double.NaN;
        public DateTimeIntervalType IntervalType { get; set; }
        public double IntervalOffset { get; set; }
    }

    public class AxisScaleView
    {
        private readonly Axis m_Axis;
        internal AxisScaleView(Axis axis) { m_Axis = axis; }
        public bool Zoomable { get; set; } = true;
        public double Position { get; set; } = double.NaN;
        public double Size { get; set; } = double.NaN;
        public DateTimeIntervalType SizeType { get; set; }
        public double SmallScrollSize { get; set; } = double.NaN;
        public double SmallScrollMinSize { get; set; } = 1;
        public double MinSize { get; set; } = double.NaN;
        public bool IsZoomed { get { return !double.IsNaN(Size) && !double.IsNaN(Position); } }
        public double ViewMinimum { get { return IsZoomed ? Position : m_Axis.Minimum; } }
        public double ViewMaximum { get { return IsZoomed ? Position + Size : m_Axis.Maximum; } }
        public void Zoom(double viewStart, double viewEnd) { Position = Math.Min(viewStart, viewEnd); Size = Math.Abs(viewEnd - viewStart); }
        public void Zoom(double viewPosition, double viewSize, DateTimeIntervalType viewSizeType) { Position = viewPosition; Size = viewSize; }
        public void Zoom(double viewPosition, double viewSize, DateTimeIntervalType viewSizeType, bool saveState) { Zoom(viewPosition, viewSize, viewSizeType); }
        public void ZoomReset() { Position = double.NaN; Size = double.NaN; }
        public void ZoomReset(int numberOfViews) { ZoomReset(); }
        public void Scroll(double newPosition) { Position = newPosition; }
        public void Scroll(ScrollType scrollType) { }
    }

    public class AxisScrollBar
    {
        public bool Enabled { get; set; } = true;
        public bool IsPositionedInside { get; set; } = true;
        public ScrollBarButtonStyles ButtonStyle { get; set; }
        public double Size { get; set; } = 14;
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
        public Color LineColor { get; set; }
        public bool IsVisible { get { return false; } }
    }

    public class CustomLabel
    {
        public LabelMarkStyle LabelMark { get; set; }
        public CustomLabel() { }
        public CustomLabel(double fromPosition, double toPosition, string text, int labelRow, LabelMarkStyle markStyle)
        { FromPosition = fromPosition; ToPosition = toPosition; Text = text; RowIndex = labelRow; }
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public string Text { get; set; }
        public int RowIndex { get; set; }
        public Color ForeColor { get; set; }
    }

    public class CustomLabelsCollection : Collection<CustomLabel>
    {
        public CustomLabel Add(double fromPosition, double toPosition, string text)
        { CustomLabel l = new CustomLabel(fromPosition, toPosition, text, 0, LabelMarkStyle.None); Add(l); return l; }
    }

    public class Axis
    {
        internal readonly ChartArea Area;
        internal readonly AxisName AxisName;
        internal Axis(ChartArea area, AxisName name)
        {
            Area = area; AxisName = name;
            MajorGrid = new Grid(); MinorGrid = new Grid { Enabled = false };
            MajorTickMark = new TickMark(); MinorTickMark = new TickMark { Enabled = false };
            LabelStyle = new LabelStyle(); ScaleView = new AxisScaleView(this); ScrollBar = new AxisScrollBar();
            CustomLabels = new CustomLabelsCollection();
        }
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public Color TitleForeColor { get; set; } = Color.Black;
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; } = double.NaN;
        public DateTimeIntervalType IntervalType { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public int LabelAutoFitMinFontSize { get; set; } = 6;
        public int LabelAutoFitMaxFontSize { get; set; } = 10;
        public LabelStyle LabelStyle { get; set; }
        public Grid MajorGrid { get; set; }
        public Grid MinorGrid { get; set; }
        public TickMark MajorTickMark { get; set; }
        public TickMark MinorTickMark { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public AxisEnabled Enabled { get; set; } = AxisEnabled.Auto;
        public AxisScaleView ScaleView { get; private set; }
        public AxisScrollBar ScrollBar { get; private set; }
        public CustomLabelsCollection CustomLabels { get; private set; }
        public bool IsLogarithmic { get; set; }
        public double LogarithmBase { get; set; } = 10;
        public bool IsStartedFromZero { get; set; } = true;
        public bool IsMarginVisible { get; set; } = true;
        public bool IsReversed { get; set; }
        public bool IsInterlaced { get; set; }
        public Color InterlacedColor { get; set; }
        public AxisArrowStyle ArrowStyle { get; set; }
        public TextOrientation TextOrientation { get; set; }
        public string Name { get { return AxisName.ToString(); } }
        public double Crossing { get; set; } = double.NaN;

        /// <summary>The range drawn: the set limits, else the data's (see Painter).</summary>
        internal double ViewMin, ViewMax;

        public double PixelPositionToValue(double position)
        {
            RectangleF r = Area.PlotRectangle;
            if (AxisName == AxisName.X || AxisName == AxisName.X2)
                return r.Width <= 0 ? ViewMin : ViewMin + (position - r.Left) / r.Width * (ViewMax - ViewMin);
            return r.Height <= 0 ? ViewMin : ViewMin + (r.Bottom - position) / r.Height * (ViewMax - ViewMin);
        }

        public double ValueToPixelPosition(double axisValue)
        {
            RectangleF r = Area.PlotRectangle;
            double span = ViewMax - ViewMin;
            if (span == 0) span = 1;
            if (AxisName == AxisName.X || AxisName == AxisName.X2)
                return r.Left + (axisValue - ViewMin) / span * r.Width;
            return r.Bottom - (axisValue - ViewMin) / span * r.Height;
        }

        public double ValueToPosition(double axisValue) { return ValueToPixelPosition(axisValue); }
        public double PositionToValue(double position) { return PixelPositionToValue(position); }
        public double GetPosition(double axisValue) { return ValueToPixelPosition(axisValue); }
        public void RoundAxisValues() { }
    }

    public class Title : INamed
    {
        public Title() { }
        public Title(string text) { Text = text; }
        public Title(string text, Docking docking) { Text = text; Docking = docking; }
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; }
        public Docking Docking { get; set; } = Docking.Top;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public bool Visible { get; set; } = true;
        public string DockedToChartArea { get; set; }
        public bool IsDockedInsideChartArea { get; set; } = true;
        public TextStyle TextStyle { get; set; }
        public ElementPosition Position { get; set; } = new ElementPosition();
    }

    public class LegendCell
    {
        public Color ImageTransparentColor { get; set; }
        public LegendCell() { }
        public LegendCell(string text) { Text = text; }
        public LegendCell(LegendCellType cellType, string text) { CellType = cellType; if (cellType == LegendCellType.Image) Image = text; else Text = text; }
        public LegendCell(LegendCellType cellType, string text, ContentAlignment alignment) : this(cellType, text) { Alignment = alignment; }
        public LegendCellType CellType { get; set; }
        public string Text { get; set; }
        public string Image { get; set; }
        public string Name { get; set; }
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public Size ImageSize { get; set; }
        public Size SeriesSymbolSize { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
    }

    public class LegendCellCollection : Collection<LegendCell>
    {
        public int Add(LegendCellType cellType, string text, ContentAlignment alignment) { Add(new LegendCell(cellType, text, alignment)); return Count - 1; }
    }

    public class LegendItem : INamed
    {
        public LegendItem() { Cells = new LegendCellCollection(); }
        public LegendItem(string name, Color color, string image) : this() { Name = name; Color = color; Image = image; }
        public string Name { get; set; }
        public Color Color { get; set; }
        public string Image { get; set; }
        public LegendCellCollection Cells { get; private set; }
        public LegendImageStyle ImageStyle { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public Color MarkerColor { get; set; }
        public int MarkerSize { get; set; } = 5;
        public string SeriesName { get; set; }
        public int SeriesPointIndex { get; set; } = -1;
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; }
        public bool Enabled { get; set; } = true;
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public Color SeparatorColor { get; set; }
        public LegendSeparatorStyle SeparatorType { get; set; }
    }

    public class LegendItemsCollection : Collection<LegendItem>
    {
        public int Add(Color color, string text) { Add(new LegendItem(text, color, "")); return Count - 1; }
        public int Add(string image, string text) { Add(new LegendItem(text, Color.Empty, image)); return Count - 1; }
    }

    public class LegendCellColumn
    {
        public Margins Margins { get; set; } = new Margins();
        public Color HeaderBackColor { get; set; }
        public LegendCellColumn() { }
        public LegendCellColumn(string headerText, LegendCellColumnType columnType, string text) { HeaderText = headerText; ColumnType = columnType; Text = text; }
        public LegendCellColumn(string headerText, LegendCellColumnType columnType, string text, ContentAlignment alignment) : this(headerText, columnType, text) { Alignment = alignment; }
        public string Name { get; set; }
        public string HeaderText { get; set; }
        public LegendCellColumnType ColumnType { get; set; }
        public string Text { get; set; }
        public ContentAlignment Alignment { get; set; }
        public int MinimumWidth { get; set; } = -1;
        public int MaximumWidth { get; set; } = -1;
        public Font HeaderFont { get; set; }
        public Size SeriesSymbolSize { get; set; }
    }

    public class Legend : INamed
    {
        public LegendSeparatorStyle HeaderSeparator { get; set; }
        public Color HeaderSeparatorColor { get; set; }
        public LegendSeparatorStyle TitleSeparator { get; set; }
        public Color TitleSeparatorColor { get; set; }
        public StringAlignment TitleAlignment { get; set; }
        public Legend() { CustomItems = new LegendItemsCollection(); CellColumns = new Collection<LegendCellColumn>(); Position = new ElementPosition(); }
        public Legend(string name) : this() { Name = name; }
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public Docking Docking { get; set; } = Docking.Right;
        public StringAlignment Alignment { get; set; }
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; }
        public LegendItemsCollection CustomItems { get; private set; }
        public Collection<LegendCellColumn> CellColumns { get; private set; }
        public bool IsDockedInsideChartArea { get; set; }
        public string DockedToChartArea { get; set; }
        public LegendStyle LegendStyle { get; set; }
        public LegendTableStyle TableStyle { get; set; }
        public string Title { get; set; }
        public Font TitleFont { get; set; }
        public Color TitleForeColor { get; set; }
        public bool IsTextAutoFit { get; set; } = true;
        public bool IsEquallySpacedItems { get; set; }
        public int MaximumAutoSize { get; set; } = 50;
        public ElementPosition Position { get; set; }
        public LegendItemOrder LegendItemOrder { get; set; }
        public int TextWrapThreshold { get; set; } = 25;
        public int InterlacedRowsColor { get; set; }
        public Color ShadowColor { get; set; }
        public int ShadowOffset { get; set; }
    }

    public class Margins
    {
        public Margins() { }
        public Margins(int top, int bottom, int left, int right) { Top = top; Bottom = bottom; Left = left; Right = right; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int Left { get; set; }
        public int Right { get; set; }
    }

    public class BorderSkin
    {
        public BorderSkinStyle SkinStyle { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Color BorderColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Gray;
        public Color BackSecondaryColor { get; set; }
        public Color PageColor { get; set; } = Color.White;
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; } = ChartElementType.Nothing;
        public Series Series { get; set; }
        public int PointIndex { get; set; } = -1;
        public Axis Axis { get; set; }
        public ChartArea ChartArea { get; set; }
        public object Object { get; set; }
        public object SubObject { get; set; }
    }

    public class ScrollBarEventArgs : EventArgs
    {
        public Axis Axis { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
        public ScrollBarButtonType ButtonType { get; internal set; }
        public bool IsHandled { get; set; }
        public int MousePositionX { get; internal set; }
        public int MousePositionY { get; internal set; }
    }

    public class ViewEventArgs : EventArgs
    {
        public Axis Axis { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
        public double NewPosition { get; set; }
        public double NewSize { get; set; }
    }

    public class CursorEventArgs : EventArgs
    {
        public Axis Axis { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
        public double NewPosition { get; set; }
        public double NewSelectionStart { get; set; }
        public double NewSelectionEnd { get; set; }
    }

    public class CustomizeLegendEventArgs : EventArgs
    {
        public LegendItemsCollection LegendItems { get; internal set; } = new LegendItemsCollection();
        public string LegendName { get; internal set; }
    }

    public class ChartPaintEventArgs : EventArgs
    {
        public Chart Chart { get; internal set; }
        public object ChartElement { get; internal set; }
    }
}

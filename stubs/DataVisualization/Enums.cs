// Stand-in for the enumerations of System.Windows.Forms.DataVisualization.Charting (see Chart.cs).
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100, Column, StackedColumn, StackedColumn100, Area, SplineArea, StackedArea, StackedArea100, Pie, Doughnut, Stock, Candlestick, Range, SplineRange, RangeBar, RangeColumn, Radar, Polar, ErrorBar, BoxPlot, Renko, ThreeLineBreak, Kagi, PointAndFigure, Funnel, Pyramid }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum ChartHatchStyle { None, BackwardDiagonal, Cross, DarkDownwardDiagonal, DarkHorizontal, DarkUpwardDiagonal, DarkVertical, DashedDownwardDiagonal, DashedHorizontal, DashedUpwardDiagonal, DashedVertical, DiagonalBrick, DiagonalCross, Divot, DottedDiamond, DottedGrid, ForwardDiagonal, Horizontal, HorizontalBrick, LargeCheckerBoard, LargeConfetti, LargeGrid, LightDownwardDiagonal, LightHorizontal, LightUpwardDiagonal, LightVertical, NarrowHorizontal, NarrowVertical, OutlinedDiamond, Percent05, Percent10, Percent20, Percent25, Percent30, Percent40, Percent50, Percent60, Percent70, Percent75, Percent80, Percent90, Plaid, Shingle, SmallCheckerBoard, SmallConfetti, SmallGrid, SolidDiamond, Sphere, Trellis, UpwardDiagonal, Vertical, Wave, Weave, WideDownwardDiagonal, WideUpwardDiagonal, ZigZag }
    public enum GradientStyle { None, LeftRight, TopBottom, Center, DiagonalLeft, DiagonalRight, HorizontalCenter, VerticalCenter }
    public enum AxisEnabled { Auto, True, False }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }
    [Flags] public enum LabelAutoFitStyles { None = 0, IncreaseFont = 1, DecreaseFont = 2, StaggeredLabels = 4, LabelsAngleStep30 = 8, LabelsAngleStep45 = 16, LabelsAngleStep90 = 32, WordWrap = 64 }
    [Flags] public enum AntiAliasingStyles { None = 0, Text = 1, Graphics = 2, All = 3 }
    public enum TextAntiAliasingQuality { Normal, High, SystemDefault }
    public enum BorderSkinStyle { None, Emboss, Raised, Sunken, FrameThin1, FrameThin2, FrameThin3, FrameThin4, FrameThin5, FrameThin6, FrameTitle1, FrameTitle2, FrameTitle3, FrameTitle4, FrameTitle5, FrameTitle6, FrameTitle7, FrameTitle8 }
    public enum ChartColorPalette { None, Bright, Grayscale, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate, Fire, SeaGreen, BrightPastel }
    public enum ChartImageFormat { Jpeg, Png, Bmp, Tiff, Gif, Emf, EmfDual, EmfPlus }
    public enum Docking { Top, Right, Bottom, Left }
    public enum ChartElementType { Nothing, Title, PlottingArea, Axis, TickMarks, Gridlines, StripLines, AxisLabelImage, AxisLabels, AxisTitle, ScrollBarThumbTracker, ScrollBarSmallDecrement, ScrollBarSmallIncrement, ScrollBarLargeDecrement, ScrollBarLargeIncrement, ScrollBarZoomReset, DataPoint, DataPointLabel, LegendArea, LegendTitle, LegendHeader, LegendItem, Annotation }
    public enum LegendCellType { Text, SeriesSymbol, Image }
    public enum LegendCellColumnType { Text, SeriesSymbol }
    public enum LegendImageStyle { Rectangle, Line, Marker }
    public enum LegendStyle { Column, Row, Table }
    public enum LegendTableStyle { Auto, Wide, Tall }
    public enum LegendItemOrder { Auto, ReversedSeriesOrder, SameAsSeriesOrder }
    public enum LegendSeparatorStyle { None, Line, ThickLine, DoubleLine, DashLine, DotLine, GradientLine, ThickGradientLine }
    [Flags] public enum ScrollBarButtonStyles { None = 0, ResetZoom = 1, SmallScroll = 2, All = 3 }
    public enum ScrollBarButtonType { ThumbTracker, SmallDecrement, SmallIncrement, LargeDecrement, LargeIncrement, ZoomReset }
    public enum ScrollType { SmallDecrement, SmallIncrement, LargeDecrement, LargeIncrement, First, Last }
    public enum AxisType { Primary, Secondary }
    public enum ChartValueType { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time, DateTimeOffset }
    public enum AxisArrowStyle { None, Triangle, SharpTriangle, Lines }
    public enum TextOrientation { Auto, Horizontal, Rotated90, Rotated270, Stacked }
    public enum TextStyle { Default, Shadow, Emboss, Embed, Frame }
    public enum TickMarkStyle { None, OutsideArea, InsideArea, AcrossAxis }
    public enum LabelMarkStyle { None, SideMark, LineSideMark, Box }
    [Flags] public enum LabelAlignmentStyles { Top = 1, Bottom = 2, Right = 4, Left = 8, TopLeft = 16, TopRight = 32, BottomLeft = 64, BottomRight = 128, Center = 256 }
    public enum LabelOutsidePlotAreaStyle { Yes, No, Partial }
    public enum LabelCalloutStyle { Underlined, Box, None }
    public enum LineAnchorCapStyle { None, Arrow, Diamond, Square, Round }
}

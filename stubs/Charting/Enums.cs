// Stand-in for the Windows Forms charting control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement: the enumerations the project names, with the members it uses
// (plus the default a property starts at). MarkerStyle keeps the framework's numbering, the code
// casts numbers to it.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Spline, Column, ErrorBar }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum ChartDashStyle { Solid, Dash, DashDotDot }
    public enum ChartImageFormat { Png, Bmp }
    public enum ChartColorPalette { Excel }
    public enum ChartValueType { Auto, DateTime }
    public enum AxisType { Primary, Secondary }
    public enum AxisEnabled { Auto, True }
    public enum AntiAliasingStyles { All }
    public enum TextAntiAliasingQuality { High }
    public enum GradientStyle { None }
    public enum ChartHatchStyle { None }
    public enum BorderSkinStyle { None, Emboss }
    public enum DateTimeIntervalType { Auto }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum Docking { Right, Bottom }
    public enum LegendStyle { Column, Table }
    public enum LegendTableStyle { Auto, Tall }
    public enum LegendSeparatorStyle { None, ThickGradientLine }
    public enum LegendImageStyle { Rectangle, Marker }
    public enum LegendCellType { Text, SeriesSymbol, Image }
    public enum LegendCellColumnType { Text, SeriesSymbol }
    public enum LabelMarkStyle { None }
    public enum LabelCalloutStyle { Box }
    public enum LabelOutsidePlotAreaStyle { No }
    public enum LineAnchorCapStyle { Square }
    public enum ScrollBarButtonStyles { SmallScroll }
    public enum ScrollBarButtonType { ThumbTracker, SmallDecrement, SmallIncrement, LargeDecrement, LargeIncrement, ZoomReset }

    [Flags]
    public enum LabelAutoFitStyles
    {
        /// <summary>
        /// LabelsAngleStep90 and WordWrap are 8 and 16 here. The framework also has
        /// LabelsAngleStep30 and LabelsAngleStep45 and gives these two 32 and 64, so numeric values
        /// of this flag set do not match it.
        /// </summary>
        None = 0, IncreaseFont = 1, DecreaseFont = 2, StaggeredLabels = 4, LabelsAngleStep90 = 8, WordWrap = 16,
    }

    public enum ChartElementType
    {
        Nothing, Title, PlottingArea, Axis, TickMarks, Gridlines, StripLines, AxisLabelImage, AxisLabels, AxisTitle,
        ScrollBarThumbTracker, ScrollBarSmallDecrement, ScrollBarSmallIncrement, ScrollBarLargeDecrement,
        ScrollBarLargeIncrement, ScrollBarZoomReset, DataPoint, DataPointLabel, LegendArea, LegendTitle, LegendHeader,
        LegendItem,
    }
}

// Stand-in drawing for System.Windows.Forms.DataVisualization.Charting (see Chart.cs): titles on top, a legend on
// the right, the first visible chart area below with its axes, grids and series (lines, points, columns, error bars).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal static class Painter
    {
        static readonly Color[] Palette = { Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105), Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221) };

        /// <summary>Legend rows of the last paint, for HitTest.</summary>
        static readonly Dictionary<Chart, List<KeyValuePair<RectangleF, object>>> LegendRows = new Dictionary<Chart, List<KeyValuePair<RectangleF, object>>>();

        internal static Color SeriesColor(Chart chart, Series s)
        {
            return s.Color.IsEmpty ? Palette[Math.Max(0, chart.Series.IndexOf(s)) % Palette.Length] : s.Color;
        }

        static void Range(Chart chart, ChartArea area, bool x, out double min, out double max)
        {
            min = double.MaxValue; max = double.MinValue;
            foreach (Series s in chart.Series)
            {
                if (!s.Enabled || (s.ChartArea != area.Name && chart.ChartAreas.Count > 1)) continue;
                foreach (DataPoint p in s.Points)
                {
                    if (p.IsEmpty) continue;
                    if (x) { min = Math.Min(min, p.XValue); max = Math.Max(max, p.XValue); }
                    else foreach (double v in p.YValues) if (!double.IsNaN(v) && !double.IsInfinity(v)) { min = Math.Min(min, v); max = Math.Max(max, v); }
                }
            }
            if (min > max) { min = 0; max = 1; }
            if (!x && min > 0) min = 0;
            if (min == max) max = min + 1;
        }

        static void SetView(Axis axis, double dataMin, double dataMax)
        {
            double min = double.IsNaN(axis.Minimum) ? dataMin : axis.Minimum;
            double max = double.IsNaN(axis.Maximum) ? dataMax : axis.Maximum;
            if (axis.ScaleView.IsZoomed) { min = axis.ScaleView.Position; max = axis.ScaleView.Position + axis.ScaleView.Size; }
            if (max <= min) max = min + 1;
            axis.ViewMin = min; axis.ViewMax = max;
        }

        internal static void Paint(Chart chart, Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = (chart.AntiAliasing & AntiAliasingStyles.Graphics) != 0 ? SmoothingMode.AntiAlias : SmoothingMode.None;
            using (SolidBrush back = new SolidBrush(chart.BackColor)) g.FillRectangle(back, bounds);
            RectangleF rest = bounds;

            foreach (Title t in chart.Titles)
            {
                if (!t.Visible || string.IsNullOrEmpty(t.Text)) continue;
                SizeF size = g.MeasureString(t.Text, t.Font, (int)rest.Width);
                using (SolidBrush b = new SolidBrush(t.ForeColor))
                    g.DrawString(t.Text, t.Font, b, new RectangleF(rest.X, rest.Y + 2, rest.Width, size.Height), new StringFormat { Alignment = StringAlignment.Center });
                rest = new RectangleF(rest.X, rest.Y + size.Height + 4, rest.Width, rest.Height - size.Height - 4);
            }

            List<KeyValuePair<RectangleF, object>> rows = new List<KeyValuePair<RectangleF, object>>();
            LegendRows[chart] = rows;
            Legend legend = chart.Legends.Count > 0 ? chart.Legends[0] : null;
            if (legend != null && legend.Enabled)
            {
                List<KeyValuePair<string, object>> entries = new List<KeyValuePair<string, object>>();
                foreach (Series s in chart.Series)
                    if (s.IsVisibleInLegend && s.Enabled) entries.Add(new KeyValuePair<string, object>(s.LegendText ?? s.Name, s));
                foreach (LegendItem item in legend.CustomItems)
                {
                    string text = item.Name;
                    foreach (LegendCell cell in item.Cells) if (cell.CellType == LegendCellType.Text && !string.IsNullOrEmpty(cell.Text)) text = cell.Text;
                    entries.Add(new KeyValuePair<string, object>(text, item));
                }
                if (entries.Count > 0)
                {
                    float width = 0;
                    foreach (var e in entries) width = Math.Max(width, g.MeasureString(e.Key ?? "", legend.Font).Width);
                    width = Math.Min(width + 24, rest.Width / 3);
                    float y = rest.Y + 4;
                    foreach (var e in entries)
                    {
                        RectangleF row = new RectangleF(rest.Right - width, y, width, legend.Font.Height + 4);
                        Color c = e.Value is Series ? SeriesColor(chart, (Series)e.Value) : ((LegendItem)e.Value).Color;
                        using (SolidBrush b = new SolidBrush(c.IsEmpty ? Color.Gray : c)) g.FillRectangle(b, row.X + 2, row.Y + 3, 12, row.Height - 6);
                        using (SolidBrush b = new SolidBrush(legend.ForeColor)) g.DrawString(e.Key ?? "", legend.Font, b, row.X + 18, row.Y + 1);
                        rows.Add(new KeyValuePair<RectangleF, object>(row, e.Value));
                        y += row.Height;
                    }
                    rest = new RectangleF(rest.X, rest.Y, rest.Width - width - 4, rest.Height);
                }
            }

            ChartArea area = null;
            foreach (ChartArea a in chart.ChartAreas) if (a.Visible) { area = a; break; }
            if (area == null) return;
            PaintArea(chart, area, g, rest);
        }

        static void PaintArea(Chart chart, ChartArea area, Graphics g, RectangleF rest)
        {
            double xMin, xMax, yMin, yMax;
            Range(chart, area, true, out xMin, out xMax);
            Range(chart, area, false, out yMin, out yMax);
            SetView(area.AxisX, xMin, xMax);
            SetView(area.AxisY, yMin, yMax * 1.05);

            Font labelFont = area.AxisY.LabelStyle.Font;
            float left = 50 + (string.IsNullOrEmpty(area.AxisY.Title) ? 0 : area.AxisY.TitleFont.Height + 4);
            float bottom = 24 + (string.IsNullOrEmpty(area.AxisX.Title) ? 0 : area.AxisX.TitleFont.Height + 4);
            RectangleF plot = new RectangleF(rest.X + left, rest.Y + 8, Math.Max(1, rest.Width - left - 12), Math.Max(1, rest.Height - bottom - 8));
            area.PlotRectangle = plot;
            using (SolidBrush b = new SolidBrush(area.BackColor)) g.FillRectangle(b, plot);

            foreach (Axis axis in new[] { area.AxisX, area.AxisY })
            {
                bool isX = axis == area.AxisX;
                double interval = !double.IsNaN(axis.Interval) && axis.Interval > 0 ? axis.Interval : Nice((axis.ViewMax - axis.ViewMin) / 5);
                if ((axis.ViewMax - axis.ViewMin) / interval > 50) interval = Nice((axis.ViewMax - axis.ViewMin) / 10);
                double first = Math.Ceiling(axis.ViewMin / interval) * interval;
                using (Pen grid = new Pen(axis.MajorGrid.LineColor, axis.MajorGrid.LineWidth))
                using (SolidBrush text = new SolidBrush(axis.LabelStyle.ForeColor))
                    for (double v = first; v <= axis.ViewMax + interval / 1000; v += interval)
                    {
                        float p = (float)axis.ValueToPixelPosition(v);
                        if (axis.MajorGrid.Enabled)
                        {
                            if (isX) g.DrawLine(grid, p, plot.Top, p, plot.Bottom); else g.DrawLine(grid, plot.Left, p, plot.Right, p);
                        }
                        if (!axis.LabelStyle.Enabled) continue;
                        string label = string.IsNullOrEmpty(axis.LabelStyle.Format) ? Math.Round(v, 6).ToString() : v.ToString(axis.LabelStyle.Format);
                        SizeF size = g.MeasureString(label, labelFont);
                        if (isX) g.DrawString(label, labelFont, text, p - size.Width / 2, plot.Bottom + 3);
                        else g.DrawString(label, labelFont, text, plot.Left - size.Width - 3, p - size.Height / 2);
                    }
                using (Pen line = new Pen(axis.LineColor, axis.LineWidth))
                    if (isX) g.DrawLine(line, plot.Left, plot.Bottom, plot.Right, plot.Bottom); else g.DrawLine(line, plot.Left, plot.Top, plot.Left, plot.Bottom);
                if (!string.IsNullOrEmpty(axis.Title))
                    using (SolidBrush b = new SolidBrush(axis.TitleForeColor))
                    {
                        if (isX) g.DrawString(axis.Title, axis.TitleFont, b, new RectangleF(plot.Left, plot.Bottom + 20, plot.Width, axis.TitleFont.Height + 4), new StringFormat { Alignment = StringAlignment.Center });
                        else g.DrawString(axis.Title, axis.TitleFont, b, new RectangleF(rest.X, plot.Top, axis.TitleFont.Height + 4, plot.Height), new StringFormat(StringFormatFlags.DirectionVertical) { Alignment = StringAlignment.Center });
                    }
            }

            Region clip = g.Clip;
            g.SetClip(plot);
            int columns = 0;
            foreach (Series s in chart.Series) if (s.Enabled && (s.ChartType == SeriesChartType.Column || s.ChartType == SeriesChartType.Bar)) columns++;
            int column = 0;
            foreach (Series s in chart.Series)
            {
                if (!s.Enabled) continue;
                Color color = SeriesColor(chart, s);
                using (Pen pen = new Pen(color, Math.Max(1, s.BorderWidth)))
                using (SolidBrush brush = new SolidBrush(color))
                {
                    List<PointF> line = new List<PointF>();
                    foreach (DataPoint p in s.Points)
                    {
                        if (p.IsEmpty || p.YValues.Length == 0) continue;
                        float x = (float)area.AxisX.ValueToPixelPosition(p.XValue);
                        float y = (float)area.AxisY.ValueToPixelPosition(p.YValues[0]);
                        Color pc = p.Color.IsEmpty ? color : p.Color;
                        switch (s.ChartType)
                        {
                            case SeriesChartType.ErrorBar:
                                if (p.YValues.Length >= 3)
                                {
                                    float lo = (float)area.AxisY.ValueToPixelPosition(p.YValues[1]), hi = (float)area.AxisY.ValueToPixelPosition(p.YValues[2]);
                                    using (Pen ep = new Pen(pc, Math.Max(1, s.BorderWidth))) { g.DrawLine(ep, x, lo, x, hi); g.DrawLine(ep, x - 4, lo, x + 4, lo); g.DrawLine(ep, x - 4, hi, x + 4, hi); }
                                }
                                break;
                            case SeriesChartType.Column:
                            case SeriesChartType.Bar:
                                {
                                    float slot = plot.Width / Math.Max(1, s.Points.Count) * 0.8f / Math.Max(1, columns);
                                    float zero = (float)area.AxisY.ValueToPixelPosition(Math.Max(area.AxisY.ViewMin, 0));
                                    using (SolidBrush cb = new SolidBrush(pc))
                                        g.FillRectangle(cb, x - slot * columns / 2 + slot * column, Math.Min(y, zero), slot, Math.Abs(zero - y));
                                }
                                break;
                            default:
                                line.Add(new PointF(x, y));
                                if (s.ChartType == SeriesChartType.Point || s.ChartType == SeriesChartType.FastPoint || s.MarkerStyle != MarkerStyle.None || p.MarkerStyle != MarkerStyle.None)
                                {
                                    int m = Math.Max(3, s.MarkerSize);
                                    using (SolidBrush mb = new SolidBrush(s.MarkerColor.IsEmpty ? pc : s.MarkerColor)) g.FillEllipse(mb, x - m / 2f, y - m / 2f, m, m);
                                }
                                break;
                        }
                        if (s.IsValueShownAsLabel || p.IsValueShownAsLabel)
                        {
                            string text = !string.IsNullOrEmpty(p.Label) ? p.Label : string.IsNullOrEmpty(s.LabelFormat) ? p.YValues[0].ToString("0.##") : p.YValues[0].ToString(s.LabelFormat.Replace("{", "").Replace("}", "").Replace("0:", ""));
                            using (SolidBrush lb = new SolidBrush(s.LabelForeColor)) g.DrawString(text, s.Font, lb, x + 2, y - s.Font.Height - 2);
                        }
                    }
                    if (s.ChartType != SeriesChartType.Point && s.ChartType != SeriesChartType.FastPoint && line.Count > 1)
                        g.DrawLines(pen, line.ToArray());
                }
                if (s.ChartType == SeriesChartType.Column || s.ChartType == SeriesChartType.Bar) column++;
            }
            g.Clip = clip;
        }

        static double Nice(double step)
        {
            if (step <= 0 || double.IsNaN(step)) return 1;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(step)));
            double f = step / mag;
            return (f < 1.5 ? 1 : f < 3 ? 2 : f < 7 ? 5 : 10) * mag;
        }

        internal static HitTestResult HitTest(Chart chart, int x, int y)
        {
            List<KeyValuePair<RectangleF, object>> rows;
            if (LegendRows.TryGetValue(chart, out rows))
                foreach (var row in rows)
                    if (row.Key.Contains(x, y))
                        return new HitTestResult { ChartElementType = ChartElementType.LegendItem, Object = row.Value, Series = row.Value as Series };
            foreach (ChartArea area in chart.ChartAreas)
            {
                if (!area.PlotRectangle.Contains(x, y)) continue;
                foreach (Series s in chart.Series)
                    for (int i = 0; i < s.Points.Count; i++)
                    {
                        DataPoint p = s.Points[i];
                        if (p.YValues.Length == 0) continue;
                        double px = area.AxisX.ValueToPixelPosition(p.XValue), py = area.AxisY.ValueToPixelPosition(p.YValues[0]);
                        if (Math.Abs(px - x) <= 4 && Math.Abs(py - y) <= 4)
                            return new HitTestResult { ChartElementType = ChartElementType.DataPoint, Series = s, PointIndex = i, ChartArea = area, Object = p };
                    }
                return new HitTestResult { ChartElementType = ChartElementType.PlottingArea, ChartArea = area, Object = area };
            }
            return new HitTestResult();
        }
    }
}

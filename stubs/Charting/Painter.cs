// Stand-in for the Windows Forms charting control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement: a plain painter, not the framework's renderer. Titles on top,
// legends at their dock, then each chart area: a box, gridlines and labels, and the series as
// lines, columns, error bars or markers scaled to the data or to the axes' set range.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal static class Painter
    {
        internal struct Hit { public RectangleF Rect; public ChartElementType Type; public object Obj; }

        static readonly Color[] Excel =
        {
            Color.FromArgb(153, 153, 255), Color.FromArgb(153, 51, 102), Color.FromArgb(255, 255, 204), Color.FromArgb(204, 255, 255),
            Color.FromArgb(102, 0, 102), Color.FromArgb(255, 128, 128), Color.FromArgb(0, 102, 204), Color.FromArgb(204, 204, 255),
            Color.FromArgb(0, 0, 128), Color.FromArgb(255, 0, 255), Color.FromArgb(255, 255, 0), Color.FromArgb(0, 255, 255),
        };
        static readonly Font TextFont = new Font(FontFamily.GenericSansSerif, 8f);

        static void Add(List<Hit> hits, RectangleF r, ChartElementType t, object o)
        {
            hits?.Add(new Hit { Rect = r, Type = t, Obj = o });
        }

        internal static Color SeriesColor(Chart c, Series s)
        {
            return s.Color.IsEmpty ? Excel[Math.Max(0, c.Series.IndexOf(s)) % Excel.Length] : s.Color;
        }

        static DashStyle Dash(ChartDashStyle d)
        {
            return d == ChartDashStyle.Dash ? DashStyle.Dash : d == ChartDashStyle.DashDotDot ? DashStyle.DashDotDot : DashStyle.Solid;
        }

        /// <summary>Draws chart c into bounds b; keep = false leaves the axes' screen layout untouched (printing).</summary>
        internal static void Paint(Chart c, Graphics g, Rectangle b, List<Hit> hits, bool keep)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var br = new SolidBrush(c.BackColor)) g.FillRectangle(br, b);
            var rest = new RectangleF(b.X + 4, b.Y + 4, b.Width - 8, b.Height - 8);
            foreach (Title t in c.Titles)
            {
                if (string.IsNullOrEmpty(t.Text)) continue;
                float h = g.MeasureString(t.Text, t.Font).Height;
                var r = new RectangleF(rest.X, rest.Y, rest.Width, h);
                using (var br = new SolidBrush(t.ForeColor))
                    g.DrawString(t.Text, t.Font, br, r, new StringFormat { Alignment = StringAlignment.Center });
                Add(hits, r, ChartElementType.Title, t);
                rest.Y += h + 2; rest.Height -= h + 2;
            }
            foreach (Legend l in c.Legends)
                if (l.Enabled) rest = DrawLegend(c, l, g, rest, hits);
            int n = c.ChartAreas.Count;
            for (int i = 0; i < n; i++)
                DrawArea(c, c.ChartAreas[i], g, new RectangleF(rest.X, rest.Y + i * rest.Height / n, rest.Width, rest.Height / n), hits, keep);
        }

        static List<LegendItem> Items(Chart c, Legend l)
        {
            var list = new List<LegendItem>();
            bool first = c.Legends.IndexOf(l) == 0;
            foreach (Series s in c.Series)
                if (s.Enabled && s.IsVisibleInLegend && (s.Legend == l.Name || (first && c.Legends.IndexOf(s.Legend) < 0)))
                    list.Add(new LegendItem
                    {
                        Name = s.Name, SeriesName = s.Name, Color = SeriesColor(c, s), MarkerColor = SeriesColor(c, s), MarkerStyle = s.MarkerStyle,
                        ImageStyle = s.ChartType == SeriesChartType.Point ? LegendImageStyle.Marker : LegendImageStyle.Rectangle,
                    });
            foreach (LegendItem it in l.CustomItems)
                if (it.Enabled) list.Add(it);
            return list;
        }

        static string ItemText(LegendItem it)
        {
            var parts = new List<string>();
            foreach (LegendCell cell in it.Cells)
                if (cell.CellType == LegendCellType.Text && !string.IsNullOrEmpty(cell.Text)) parts.Add(cell.Text);
            return parts.Count > 0 ? string.Join(" ", parts) : it.Name;
        }

        static RectangleF DrawLegend(Chart c, Legend l, Graphics g, RectangleF rest, List<Hit> hits)
        {
            List<LegendItem> items = Items(c, l);
            if (items.Count == 0) return rest;
            float h = TextFont.Height + 4, titleH = string.IsNullOrEmpty(l.Title) ? 0 : h, sym = 24;
            var widths = new float[items.Count];
            float maxW = 0;
            // Legend text is measured and drawn in this fixed 8-point sans-serif font, not in the
            // legend's own Font as the framework does.
            for (int i = 0; i < items.Count; i++) { widths[i] = sym + 6 + g.MeasureString(ItemText(items[i]), TextFont).Width + 8; maxW = Math.Max(maxW, widths[i]); }
            bool bottom = l.Docking == Docking.Bottom;
            RectangleF box;
            if (bottom)
            {
                int rows = 1; float x = 0;
                foreach (float w in widths) { if (x > 0 && x + w > rest.Width) { rows++; x = 0; } x += w; }
                float height = Math.Min(titleH + rows * h + 4, rest.Height * l.MaximumAutoSize / 100f);
                box = new RectangleF(rest.X, rest.Bottom - height, rest.Width, height);
                rest.Height -= height + 2;
            }
            else
            {
                float width = Math.Min(maxW + 4, rest.Width * l.MaximumAutoSize / 100f);
                box = new RectangleF(rest.Right - width, rest.Y, width, Math.Min(rest.Height, titleH + items.Count * h + 4));
                rest.Width -= width + 2;
            }
            Add(hits, box, ChartElementType.LegendArea, l);
            if (!l.BorderColor.IsEmpty) using (var p = new Pen(l.BorderColor)) g.DrawRectangle(p, box.X, box.Y, box.Width - 1, box.Height - 1);
            if (titleH > 0)
            {
                using (var br = new SolidBrush(l.TitleForeColor))
                    g.DrawString(l.Title, TextFont, br, new RectangleF(box.X, box.Y + 2, box.Width, h), new StringFormat { Alignment = StringAlignment.Center });
                Add(hits, new RectangleF(box.X, box.Y, box.Width, h), ChartElementType.LegendTitle, l);
            }
            var save = g.Save();
            g.SetClip(box);
            float ix = box.X + 2, iy = box.Y + 2 + titleH;
            for (int i = 0; i < items.Count; i++)
            {
                float w = bottom ? widths[i] : box.Width - 4;
                if (bottom && ix > box.X + 2 && ix + w > box.Right) { ix = box.X + 2; iy += h; }
                var r = new RectangleF(ix, iy, w, h);
                DrawItem(items[i], g, r, sym);
                Add(hits, r, ChartElementType.LegendItem, items[i]);
                if (bottom) ix += w; else iy += h;
            }
            g.Restore(save);
            return rest;
        }

        static void DrawItem(LegendItem it, Graphics g, RectangleF r, float sym)
        {
            var symbol = new RectangleF(r.X + 2, r.Y + 2, sym, r.Height - 4);
            foreach (LegendCell cell in it.Cells)
                if (cell.CellType == LegendCellType.Image && File.Exists(cell.Image))
                    try { using (var img = Image.FromFile(cell.Image)) g.DrawImage(img, r.X + 2, r.Y + 2, r.Height - 4, r.Height - 4); symbol.X += r.Height; }
                    catch (Exception) { }
            if (it.ImageStyle == LegendImageStyle.Marker)
                DrawMarker(g, it.MarkerStyle == MarkerStyle.None ? MarkerStyle.Circle : it.MarkerStyle,
                    new PointF(symbol.X + symbol.Width / 2, symbol.Y + symbol.Height / 2), Math.Min(it.MarkerSize, symbol.Height),
                    it.MarkerColor.IsEmpty ? it.Color : it.MarkerColor, it.BorderColor, 1);
            else
                using (var br = new SolidBrush(it.Color.IsEmpty ? Color.Gray : it.Color)) g.FillRectangle(br, symbol.X, symbol.Y + symbol.Height / 4, symbol.Width, symbol.Height / 2);
            // Item text is always black, which ignores the legend's ForeColor; the framework draws
            // legend text in that colour.
            g.DrawString(ItemText(it), TextFont, Brushes.Black, symbol.Right + 4, r.Y + 2);
        }

        static void DrawArea(Chart c, ChartArea a, Graphics g, RectangleF r, List<Hit> hits, bool keep)
        {
            a.ResolveRanges();
            List<Series> series = a.DrawnSeries();
            bool y2 = a.AxisY2.Enabled == AxisEnabled.True || series.Exists(s => s.YAxisType == AxisType.Secondary);
            float left = 56 + (string.IsNullOrEmpty(a.AxisY.Title) ? 0 : a.AxisY.TitleFont.Height);
            float right = y2 ? 56 + (string.IsNullOrEmpty(a.AxisY2.Title) ? 0 : a.AxisY2.TitleFont.Height) : 12;
            float below = 24 + (string.IsNullOrEmpty(a.AxisX.Title) ? 0 : a.AxisX.TitleFont.Height);
            left = Math.Min(left, r.Width * 0.25f); right = Math.Min(right, r.Width * 0.2f); below = Math.Min(below, r.Height * 0.25f);
            var plot = new RectangleF(r.X + left, r.Y + 8, r.Width - left - right, r.Height - 8 - below);
            if (plot.Width < 4 || plot.Height < 4) return;
            Axis[] axes = { a.AxisX, a.AxisY, a.AxisY2 };
            float[] old = { a.AxisX.pixMin, a.AxisX.pixMax, a.AxisY.pixMin, a.AxisY.pixMax, a.AxisY2.pixMin, a.AxisY2.pixMax };
            a.AxisX.pixMin = plot.Left; a.AxisX.pixMax = plot.Right;
            a.AxisY.pixMin = a.AxisY2.pixMin = plot.Bottom; a.AxisY.pixMax = a.AxisY2.pixMax = plot.Top;

            if (!a.BackColor.IsEmpty) using (var br = new SolidBrush(a.BackColor)) g.FillRectangle(br, plot);
            Add(hits, plot, ChartElementType.PlottingArea, a);
            bool dates = series.Exists(s => s.XValueType == ChartValueType.DateTime);
            DrawAxis(g, a.AxisX, plot, 0, series, dates, hits);
            DrawAxis(g, a.AxisY, plot, 1, series, false, hits);
            if (y2) DrawAxis(g, a.AxisY2, plot, 2, series, false, hits);

            var save = g.Save();
            g.SetClip(plot);
            foreach (Series s in series) DrawSeries(c, a, s, g, plot, hits);
            g.Restore(save);
            // The plot outline is always drawn, in black when no border colour is set. The
            // framework's chart area draws no border while its BorderDashStyle keeps its default
            // of NotSet.
            using (var p = new Pen(a.BorderColor.IsEmpty ? Color.Black : a.BorderColor) { DashStyle = Dash(a.BorderDashStyle) })
                g.DrawRectangle(p, plot.X, plot.Y, plot.Width, plot.Height);
            if (!keep)
                for (int i = 0; i < 3; i++) { axes[i].pixMin = old[2 * i]; axes[i].pixMax = old[2 * i + 1]; }
        }

        static string Format(Axis a, double v, bool date)
        {
            string f = a.LabelStyle.Format;
            try
            {
                if (date) return DateTime.FromOADate(v).ToString(string.IsNullOrEmpty(f) ? "g" : f, CultureInfo.CurrentCulture);
                if (string.IsNullOrEmpty(f)) return v.ToString("G6", CultureInfo.CurrentCulture);
                return f.Contains("{") ? string.Format(CultureInfo.CurrentCulture, f, v) : v.ToString(f, CultureInfo.CurrentCulture);
            }
            catch (Exception) { return v.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>Gridlines, labels and title of one axis; side 0 = bottom, 1 = left, 2 = right.</summary>
        static void DrawAxis(Graphics g, Axis a, RectangleF plot, int side, List<Series> series, bool dates, List<Hit> hits)
        {
            var labels = new List<KeyValuePair<double, string>>();
            if (a.CustomLabels.Count > 0)
                foreach (CustomLabel cl in a.CustomLabels) labels.Add(new KeyValuePair<double, string>((cl.FromPosition + cl.ToPosition) / 2, cl.Text));
            else if (side == 0 && series.Exists(s => s.Points.Count > 0 && s.Points[0].AxisLabel != ""))
            {
                foreach (Series s in series)
                {
                    bool indexed = ChartArea.Indexed(s);
                    for (int i = 0; i < s.Points.Count; i++)
                        if (s.Points[i].AxisLabel != "") labels.Add(new KeyValuePair<double, string>(ChartArea.X(s, i, indexed), s.Points[i].AxisLabel));
                }
            }
            else
            {
                double step = a.Step(), start = Math.Ceiling((a.viewMin - a.IntervalOffset) / step - 1e-9) * step + a.IntervalOffset;
                for (int i = 0; i < 100 && start + i * step <= a.viewMax + step * 1e-9; i++)
                    labels.Add(new KeyValuePair<double, string>(start + i * step, Format(a, start + i * step, dates)));
            }
            // Only major gridlines and labels are drawn here. There are no tick marks, which the
            // framework shows by default, and no label auto-fitting, so crowded labels overlap
            // instead of being staggered, shrunk or turned.
            using (var grid = new Pen(a.MajorGrid.LineColor) { DashStyle = Dash(a.MajorGrid.LineDashStyle) })
            using (var br = new SolidBrush(a.LabelStyle.ForeColor))
                foreach (var kv in labels)
                {
                    if (kv.Key < Math.Min(a.viewMin, a.viewMax) || kv.Key > Math.Max(a.viewMin, a.viewMax)) continue;
                    float p = a.ValueToPixel(kv.Key);
                    if (a.MajorGrid.Enabled)
                    {
                        if (side == 0) g.DrawLine(grid, p, plot.Top, p, plot.Bottom); else g.DrawLine(grid, plot.Left, p, plot.Right, p);
                    }
                    if (!a.LabelStyle.Enabled || string.IsNullOrEmpty(kv.Value)) continue;
                    SizeF sz = g.MeasureString(kv.Value, a.LabelStyle.Font);
                    var r = side == 0 ? new RectangleF(p - sz.Width / 2, plot.Bottom + 3, sz.Width, sz.Height)
                          : side == 1 ? new RectangleF(plot.Left - 4 - sz.Width, p - sz.Height / 2, sz.Width, sz.Height)
                          : new RectangleF(plot.Right + 4, p - sz.Height / 2, sz.Width, sz.Height);
                    g.DrawString(kv.Value, a.LabelStyle.Font, br, r.Location);
                    Add(hits, r, ChartElementType.AxisLabels, a);
                }
            // The axis title is drawn but gets no hit entry, so a hit test here never reports
            // AxisTitle as the framework's does.
            if (string.IsNullOrEmpty(a.Title)) return;
            using (var br = new SolidBrush(a.TitleForeColor))
            {
                SizeF sz = g.MeasureString(a.Title, a.TitleFont);
                var state = g.Save();
                if (side == 0) g.TranslateTransform(plot.Left + plot.Width / 2 - sz.Width / 2, plot.Bottom + 22);
                else
                {
                    g.TranslateTransform(side == 1 ? plot.Left - 54 - sz.Height : plot.Right + 54, plot.Top + plot.Height / 2 + sz.Width / 2);
                    g.RotateTransform(-90);
                }
                g.DrawString(a.Title, a.TitleFont, br, 0, 0);
                g.Restore(state);
            }
        }

        static float Clamp(float v) { return float.IsNaN(v) ? v : Math.Max(-1e6f, Math.Min(1e6f, v)); }

        static void DrawSeries(Chart c, ChartArea a, Series s, Graphics g, RectangleF plot, List<Hit> hits)
        {
            Axis ya = s.YAxisType == AxisType.Secondary ? a.AxisY2 : a.AxisY;
            Color col = SeriesColor(c, s);
            var pts = new List<PointF>();
            var idx = new List<int>();
            bool indexed = ChartArea.Indexed(s);
            for (int i = 0; i < s.Points.Count; i++)
            {
                double y = s.Points[i].YValues.Length > 0 ? s.Points[i].YValues[0] : double.NaN;
                if (double.IsNaN(y) || double.IsInfinity(y)) continue;
                pts.Add(new PointF(Clamp(a.AxisX.ValueToPixel(ChartArea.X(s, i, indexed))), Clamp(ya.ValueToPixel(y))));
                idx.Add(i);
            }
            using (var pen = new Pen(col, Math.Max(1, s.BorderWidth)) { DashStyle = Dash(s.BorderDashStyle) })
            {
                if (s.ChartType == SeriesChartType.Line && pts.Count > 1) g.DrawLines(pen, pts.ToArray());
                // DrawCurve uses the GDI+ default tension of 0.5, while the framework's splines
                // use a LineTension of 0.8 unless it is set.
                if (s.ChartType == SeriesChartType.Spline && pts.Count > 1) g.DrawCurve(pen, pts.ToArray());
                if (s.ChartType == SeriesChartType.Column)
                {
                    // Each column is 0.6 of an equal share of the plot width per drawn point. The
                    // framework's default PointWidth is 0.8 of the spacing between X values, so
                    // widths differ and that setting has no effect.
                    float w = Math.Max(1, plot.Width / Math.Max(1, pts.Count) * 0.6f);
                    float zero = Clamp(ya.ValueToPixel(Math.Max(Math.Min(ya.viewMin, ya.viewMax), Math.Min(Math.Max(ya.viewMin, ya.viewMax), 0))));
                    using (var br = new SolidBrush(col))
                        foreach (PointF p in pts) g.FillRectangle(br, p.X - w / 2, Math.Min(p.Y, zero), w, Math.Abs(zero - p.Y));
                }
                if (s.ChartType == SeriesChartType.ErrorBar)
                    for (int k = 0; k < pts.Count; k++)
                    {
                        double[] v = s.Points[idx[k]].YValues;
                        if (v.Length < 3) continue;
                        float lo = Clamp(ya.ValueToPixel(v[1])), hi = Clamp(ya.ValueToPixel(v[2])), x = pts[k].X;
                        g.DrawLine(pen, x, lo, x, hi); g.DrawLine(pen, x - 4, lo, x + 4, lo); g.DrawLine(pen, x - 4, hi, x + 4, hi);
                    }
            }
            bool markers = s.MarkerStyle != MarkerStyle.None || s.ChartType == SeriesChartType.Point;
            for (int k = 0; k < pts.Count; k++)
            {
                if (markers)
                    DrawMarker(g, s.MarkerStyle == MarkerStyle.None ? MarkerStyle.Circle : s.MarkerStyle, pts[k], s.MarkerSize, col, s.MarkerBorderColor, s.MarkerBorderWidth);
                float half = Math.Max(4, s.MarkerSize / 2f);
                // Every point, a column included, is hit within a square of at least 8 pixels a
                // side around its value, whereas the framework hit-tests the shape it drew.
                Add(hits, new RectangleF(pts[k].X - half, pts[k].Y - half, 2 * half, 2 * half), ChartElementType.DataPoint, s.Points[idx[k]]);
            }
        }

        internal static void DrawMarker(Graphics g, MarkerStyle m, PointF c, float size, Color fill, Color border, int borderWidth)
        {
            float r = Math.Max(1, size / 2f);
            PointF[] poly;
            switch (m)
            {
                case MarkerStyle.Square: poly = Star(c, r * 1.41f, 1f, 4, 45); break;
                case MarkerStyle.Diamond: poly = Star(c, r, 1f, 4, 0); break;
                case MarkerStyle.Triangle: poly = Star(c, r, 0.5f, 3, 0); break;
                case MarkerStyle.Cross: poly = Star(c, r, 0.35f, 4, 45); break;
                case MarkerStyle.Star4: poly = Star(c, r, 0.4f, 4, 0); break;
                case MarkerStyle.Star5: poly = Star(c, r, 0.4f, 5, 0); break;
                case MarkerStyle.Star6: poly = Star(c, r, 0.4f, 6, 0); break;
                case MarkerStyle.Star10: poly = Star(c, r, 0.6f, 10, 0); break;
                default: poly = null; break;
            }
            using (var br = new SolidBrush(fill))
                if (poly == null) g.FillEllipse(br, c.X - r, c.Y - r, 2 * r, 2 * r); else g.FillPolygon(br, poly);
            if (border.IsEmpty || borderWidth <= 0) return;
            using (var pen = new Pen(border, borderWidth))
                if (poly == null) g.DrawEllipse(pen, c.X - r, c.Y - r, 2 * r, 2 * r); else g.DrawPolygon(pen, poly);
        }

        /// <summary>A k-pointed star around c (inner = 1: a regular polygon with 2k corners collapsed to k).</summary>
        static PointF[] Star(PointF c, float r, float inner, int k, float turn)
        {
            int n = inner >= 1f ? k : 2 * k;
            var p = new PointF[n];
            for (int i = 0; i < n; i++)
            {
                double ang = (turn - 90 + 360.0 * i / n) * Math.PI / 180;
                float rad = inner >= 1f || i % 2 == 0 ? r : r * inner;
                p[i] = new PointF(c.X + (float)(rad * Math.Cos(ang)), c.Y + (float)(rad * Math.Sin(ang)));
            }
            return p;
        }
    }
}

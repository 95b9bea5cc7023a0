using System.Drawing;
using System.Drawing.Drawing2D;

namespace STATLibrary.Draw
{
    /// <summary>
    /// The gating graphs of the analysis window: a histogram of intensity levels and the two
    /// gate lines drawn over it.
    /// </summary>
    public static class Graph
    {
        /// <summary>
        /// One bar of the histogram: its height and whether it is drawn.
        /// </summary>
        public struct GatingGraphValue
        {
            public double dValue;
            public bool bPositive;
        }

        /// <summary>
        /// Bars of values (the first one standing for level nStart) over the whole size, scaled
        /// to the highest bar, with the axis titles.
        /// </summary>
        public static Bitmap DrawGatingGraph(GatingGraphValue[] values, int nStart, Size size, Color backColor, Color barColor, string xTitle, string yTitle)
        {
            Bitmap bitmap = new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(barColor))
            using (Font font = new Font(FontFamily.GenericSansSerif, 7f))
            {
                g.Clear(backColor);
                double max = 0;
                foreach (GatingGraphValue v in values) if (v.bPositive && v.dValue > max) max = v.dValue;
                float width = (float)size.Width / System.Math.Max(1, values.Length);
                if (max > 0)
                    for (int i = 0; i < values.Length; i++)
                    {
                        if (!values[i].bPositive) continue;
                        float height = (float)(values[i].dValue / max * (size.Height - 12));
                        g.FillRectangle(brush, i * width, size.Height - 12 - height, System.Math.Max(1f, width), height);
                    }
                g.DrawString(xTitle + " " + nStart + "-" + (nStart + values.Length - 1), font, Brushes.Gray, 0, size.Height - 12);
                g.DrawString(yTitle, font, Brushes.Gray, 0, 0);
            }
            return bitmap;
        }

        /// <summary>
        /// A transparent image with the lower and upper gate lines at value1 and value2 of count
        /// levels.
        /// </summary>
        public static Bitmap DrawGatingLineGraph(int value1, int value2, int count, Size size, Color color)
        {
            Bitmap bitmap = new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Pen pen = new Pen(color, 2f) { DashStyle = DashStyle.Solid })
            {
                g.Clear(Color.Transparent);
                float x1 = (float)value1 * size.Width / System.Math.Max(1, count);
                float x2 = (float)value2 * size.Width / System.Math.Max(1, count);
                g.DrawLine(pen, x1, 0, x1, size.Height);
                g.DrawLine(pen, x2, 0, x2, size.Height);
            }
            return bitmap;
        }
    }
}

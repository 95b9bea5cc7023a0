/*
 * Checks ControlChartPanel.UpdateForm by reading back the controls it builds: the number of charts
 * in its flow panel, then the series and points of those charts, then a bound on each step of one
 * series. Last, the first chart is rendered to a bitmap and scanned for coloured pixels.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using STATLibrary.Control;
using Xunit;

namespace Tests.Charting
{
    public class ControlChartPanelTests
    {
        // UpdateForm fills the flow panel with 100 charts of ten random-walk line series (1000 points,
        // steps under 5, series 0 from 50), and each chart draws them.
        [Fact]
        public void UpdateFormShowsChartsOfRandomWalkLines()
        {
            using (var panel = new ControlChartPanel())
            {
                panel.UpdateForm();
                // Single() fails the test unless UpdateForm left exactly one FlowLayoutPanel in
                // the panel; the charts come back in that flow panel's control order.
                Chart[] charts = panel.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Chart>().ToArray();
                Assert.Equal(100, charts.Length);
                Series[] series = charts[0].Series.ToArray();
                Assert.Equal(10, series.Length);
                Assert.All(series, s => Assert.Equal(SeriesChartType.Line, s.ChartType));
                Assert.All(series, s => Assert.Equal(1000, s.Points.Count));
                Assert.InRange(series[0].Points[0].YValues[0], 45, 55);
                // Starts at 1 so each point is compared with the one before it; only series 3 is
                // checked step by step.
                for (int i = 1; i < 1000; i++)
                    Assert.InRange(Math.Abs(series[3].Points[i].YValues[0] - series[3].Points[i - 1].YValues[0]), 0, 5);

                using (var bmp = new Bitmap(100, 100))
                {
                    charts[0].DrawToBitmap(bmp, new Rectangle(0, 0, 100, 100));
                    // Coloured line pixels in the plot (the left half; the legend is on the right).
                    int coloured = 0;
                    for (int x = 0; x < 50; x++)
                        for (int y = 0; y < 100; y++)
                        {
                            Color c = bmp.GetPixel(x, y);
                            // This is the spread between the largest and smallest channel. Any
                            // grey from black to white scores 0, while a saturated line colour
                            // such as (255, 0, 0) scores 255 and is counted.
                            if (Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B)) > 60) coloured++;
                        }
                    Assert.True(coloured > 50, "coloured pixels: " + coloured);
                }
            }
        }
    }
}

/*
 * Fills a scrolling flow panel with a grid of small line charts drawn from random-walk data.
 * UpdateForm is the public entry point: it builds chartNum charts, gives each ten empty series,
 * fills every series with 1000 random-walk points through AddPoints, switches all series to line
 * plots and adds each chart to the panel, marshalling that add to the UI thread when called from
 * another thread. makeData builds a separate Series array by the same random-walk rule.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace STATLibrary.Control
{
    public partial class ControlChartPanel : UserControl
    {
        /// <summary>
        /// Number of charts created on each build; at 100×100 pixels each, the panel's AutoScroll
        /// lets them wrap and scroll.
        /// </summary>
        int chartNum = 100;

        /// <summary>
        /// Holds the charts of the latest build and is reassigned to a new array on each call.
        /// </summary>
        Chart[] chartList;

        public ControlChartPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Public trigger for the chart build; it may be called from a worker thread because the
        /// add to the panel is marshalled.
        /// </summary>
        public void UpdateForm()
        {
            Form1_Load();
        }


        // Form1_Load
        private void Form1_Load()
        {
            // Generate random series
            Series[] seriArr = makeData(3, 100);

            chartList = new Chart[chartNum];
            for (int i = 0; i < chartList.Length; ++i)
            {
                chartList[i] = new Chart();
                chartList[i].Size = new Size(100, 100);


                ChartArea cha = new ChartArea();
                Legend leg = new Legend();
                chartList[i].ChartAreas.Add(cha);
                chartList[i].Legends.Add(leg);
                // Ten series per chart; AddPoints sizes its walk array from Series.Count, so
                // adding or removing lines here changes how many lines each chart draws.
                chartList[i].Series.Add(new Series());
                chartList[i].Series.Add(new Series());
                chartList[i].Series.Add(new Series());
                chartList[i].Series.Add(new Series());
                chartList[i].Series.Add(new Series());
                chartList[i].Series.Add(new Series());
                chartList[i].Series.Add(new Series());
                chartList[i].Series.Add(new Series());
                chartList[i].Series.Add(new Series());
                chartList[i].Series.Add(new Series());


                // 1000 points per series, so each chart holds 10,000 points and the 100 charts
                // hold 1,000,000 in total.
                AddPoints(chartList[i], 1000);



                UpdateChartSettings(chartList[i]);
                // Invoke blocks until the delegate has run on the UI thread, so the captured loop
                // index i still names the current chart when the add executes.
                if (flowLayoutPanel1.InvokeRequired)   
                    flowLayoutPanel1.Invoke((MethodInvoker)delegate () { flowLayoutPanel1.Controls.Add(chartList[i]); });   
                else
                    flowLayoutPanel1.Controls.Add(chartList[i]);
            }



        }


        // https://docs.microsoft.com/en-us/previous-versions/dd456632(v%3dvs.110)
        // https://docs.microsoft.com/ko-kr/dotnet/framework/winforms/controls-mfc/generating-chart-data-programmatically

        /// <summary>
        /// Update a chart's Series point type and appearance settings.
        /// </summary>
        /// <param name="ch">The Chart object reference.</param>
        private void UpdateChartSettings(Chart ch)
        {
            // Every series in the chart, whatever their count, becomes a line plot.
            foreach (Series ser in ch.Series)
            {
                ser.ChartType = SeriesChartType.Line;
            }
        }

        /// <summary>
        /// Generate a chart Series array with random values.
        /// </summary>
        /// <param name="seriesArrLen">Series array length.</param>
        /// <param name="pointCount">Data points count in each series.</param>
        /// <returns>The Series array.</returns>
        private Series[] makeData(int seriesArrLen, int pointCount)
        {
            // Series 0 walks from 50, while every later series shares startVal2, so series 1 to
            // n-1 continue one walk from 200 instead of each starting fresh.
            double startVal1 = 50;
            double startVal2 = 200;
            Series[] seriesArr = new Series[seriesArrLen];

            Random rand = new Random();
            for (int pointIdx = 0; pointIdx < pointCount; pointIdx++)
            {
                seriesArr[0] = new Series();
                // Each step adds an offset in [-5, 5): NextDouble 0.73 gives 7.3 - 5 = 2.3; the
                // float cast rounds the offset to single precision before it is added to the
                // double.
                startVal1 += (float)(rand.NextDouble() * 10.0 - 5.0);
                seriesArr[0].Points.AddY(startVal1);
                for (int i = 1; i < seriesArrLen; ++i)
                {
                    seriesArr[i] = new Series();
                    startVal2 += (float)(rand.NextDouble() * 10.0 - 5.0);
                    seriesArr[i].Points.AddY(startVal2);
                }
            }

            return seriesArr;
        }

        private void AddPoints(Chart ch, Series[] seri)
        {
            for (int i = 0; i < 3; ++i)
            {
                // Writes seri[0], seri[1] and seri[2] in turn into slot 0 of the chart's series
                // collection, so seri needs at least three entries and the chart at least one
                // series.
                ch.Series[0] = seri[i];
            }

        }

        private void AddPoints(Chart chart1, int pointCount)
        {
            // One running Y value per series in the chart.
            int numberOfThreads = chart1.Series.Count;
            double[] YVal = new double[numberOfThreads];
            // With no existing points, series 0 starts at 50 and every other series at 0, the
            // default of a new double array.
            YVal[0] = 50;
            // Use the latest value in the original chart as the 
            // starting value in the data auto-generation.
            if (chart1.Series[0].Points.Count > 0)
            {
                // For a chart that already has points, each walk continues from the last Y of its
                // series; the fresh charts built in Form1_Load have none, so this branch is
                // skipped there.
                YVal[0] = chart1.Series[0].Points[chart1.Series["Series1"].Points.Count - 1].YValues[0];
                for (int i = 1; i < numberOfThreads; ++i)
                    YVal[i] = chart1.Series[i].Points[chart1.Series[i].Points.Count - 1].YValues[0];
            }

            Random random = new Random();
            for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                // Points are added one index at a time across all series, series 0 first, so one
                // Random sequence is interleaved among the series with the same [-5, 5) step as
                // makeData.
                YVal[0] = YVal[0] + (float)(random.NextDouble() * 10.0 - 5.0);
                chart1.Series[0].Points.AddY(YVal[0]);

                for(int i = 1; i < numberOfThreads; ++i)
                {
                    YVal[i] = YVal[i] + (float)(random.NextDouble() * 10.0 - 5.0);
                    chart1.Series[i].Points.AddY(YVal[i]);
                }
            } // pointIndex
        }

    }
}

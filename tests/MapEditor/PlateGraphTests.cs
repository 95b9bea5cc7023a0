/*
 * Checks the graph window (FormPlateGraph) that the results viewer opens from its chart page.
 * WithGraph builds the viewer with DataViewTests.Viewer, clicks export and hands the only open
 * graph window to each test. The graph window is disposed before the viewer. The tests set chart
 * options through their buttons, often calling a shared handler with the button it should act for
 * as sender. They drop another project's results onto the chart and check the copied data, the
 * print preview and unit and value-type changes. The expected numbers come from the viewer's two
 * points (10/20/30 and 30/40/50).
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MapEditor;
using Xunit;

namespace Tests.MapEditor
{
    public class PlateGraphTests
    {
        /// <summary>Runs test on the graph window the viewer opens from its chart page.</summary>
        static void WithGraph(System.Action<FormPlateGraph, FormDataView> test)
        {
            using (FormDataView view = DataViewTests.Viewer())
            {
                Ui.Click(view, "btnExport_MouseUp");
                // Single fails if more or fewer than one graph window is open. The graph is
                // disposed before the viewer that opened it.
                using (FormPlateGraph graph = Application.OpenForms.OfType<FormPlateGraph>().Single())
                    test(graph, view);
            }
        }

        [Fact]
        public void DroppedGraphOfAnotherProjectIsDrawnOverTheChart()
        {
            WithGraph((graph, view) =>
            {
                Chart chart = Ui.Get<Chart>(graph, "WellChart");
                int before = chart.Series.Count;
                // The dropped results are a clone of the window's own with legend "TL_2", so they
                // differ from the chart's data only by name.
                var other = (PlateMap.GraphValues)graph.GraphValue.Clone();
                other.Legend = "TL_2";
                var data = new DataObject();
                // The payload uses the data format string the drop handler reads, keyed by legend.
                data.SetData("Dictionary<string, ClassPlateMap.GraphValues>", new Dictionary<string, PlateMap.GraphValues> { { "TL_2", other } });
                // The drop handler is called directly with a copy drop rather than through a real
                // drag.
                Ui.Call(graph, "WellChart_DragDrop", chart, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

                // The dropped results are kept as extra values and add series beyond the count
                // before the drop.
                Assert.Equal(new[] { "TL_2" }, graph.GraphExtraValue.Keys.ToArray());
                Assert.True(chart.Series.Count > before);
            });
        }

        [Fact]
        public void ChartTitleIsSetAndZoomIsReset()
        {
            WithGraph((graph, view) =>
            {
                Chart chart = Ui.Get<Chart>(graph, "WellChart");
                Ui.Get<TextBox>(graph, "txtTitleChart").Text = "Growth of TL_1";
                Ui.Call(graph, "btnSetTitles_MouseUp", Ui.Get<object>(graph, "btnSetTitleChart"), null);
                Assert.Equal("Growth of TL_1", chart.Titles[0].Text);

                Axis x = chart.ChartAreas[0].AxisX;
                // The X axis is zoomed to the range 1 to 2 so that the reset button has a zoom to
                // undo.
                x.ScaleView.Zoom(1, 2);
                Ui.Click(graph, "btnResetZoomLevel_MouseUp");
                Assert.False(x.ScaleView.IsZoomed);
            });
        }

        [Fact]
        public void RawDataOfTheGraphIsCopiedAsText()
        {
            WithGraph((graph, view) =>
            {
                // The raw-data copy must name the project TL_1.
                Ui.Call(graph, "ExportData_MouseDown", Ui.Get<object>(graph, "btnExportRawData"), null);
                Assert.Contains("TL_1", Clipboard.GetText());
            });
        }

        [Fact]
        public void TitleFontAndChartAndGridColoursComeFromTheirDialogs()
        {
            WithGraph((graph, view) =>
            {
                Chart chart = Ui.Get<Chart>(graph, "WellChart");
                // Font size 17 and red are answered before the chart-title font button is called.
                Ui.Answer<FontDialog>(d => { d.Font = new System.Drawing.Font(d.Font.FontFamily, 17); d.Color = Color.Red; Ui.Get<Form>(d, "form").DialogResult = DialogResult.OK; });
                Ui.Call(graph, "btnSetFont_MouseUp", Ui.Get<object>(graph, "btnSetFontChart"), null);
                Assert.Equal(17, chart.Titles[0].Font.Size);
                Assert.Equal(Color.Red.ToArgb(), chart.Titles[0].ForeColor.ToArgb());

                Ui.Answer<ColorDialog>(d => { d.Color = Color.Yellow; Ui.Get<Form>(d, "form").DialogResult = DialogResult.OK; });
                Ui.Click(graph, "btnChartColor_MouseUp");
                Assert.Equal(Color.Yellow.ToArgb(), chart.ChartAreas[0].BackColor.ToArgb());
                Ui.Answer<ColorDialog>(d => { d.Color = Color.Blue; Ui.Get<Form>(d, "form").DialogResult = DialogResult.OK; });
                // The X axis grid button is passed as sender, so blue goes to the X major grid
                // line colour.
                Ui.Call(graph, "chkAxisGridColor_MouseUp", Ui.Get<object>(graph, "chkXAxisGridColor"), null);
                Assert.Equal(Color.Blue.ToArgb(), chart.ChartAreas[0].AxisX.MajorGrid.LineColor.ToArgb());
            });
        }

        [Fact]
        public void AxesLineWidthGridLegendAndValueLabelsAreApplied()
        {
            WithGraph((graph, view) =>
            {
                Chart chart = Ui.Get<Chart>(graph, "WellChart");
                ChartArea area = chart.ChartAreas[0];
                Ui.Get<TextBox>(graph, "txtSetMinXaxis").Text = "2";
                // The X minimum button is the sender that selects which axis limit the typed 2
                // goes to. The interval button below works the same way, applying 0.05 to Y.
                Ui.Call(graph, "btnSetMinMaxAxis_MouseUp", Ui.Get<object>(graph, "btnSetMinXaxis"), null);
                Assert.Equal(2, area.AxisX.Minimum);
                Ui.Get<TextBox>(graph, "txtSetIntervalYaxis").Text = "0.05";
                Ui.Call(graph, "btnSetIntervalAxis_MouseUp", Ui.Get<object>(graph, "btnSetIntervalYaxis"), null);
                Assert.Equal(0.05, area.AxisY.Interval);

                Ui.Get<TextBox>(graph, "txtBarWidth").Text = "3";
                Ui.Call(graph, "btnLineWidth_MouseUp", Ui.Get<object>(graph, "btnBarWidth"), null);
                Ui.Get<RadioButton>(graph, "chkValueLabelON").Checked = true;
                // The first three-point line series is taken, so any series that is not such a
                // line is skipped.
                Series series = chart.Series.Cast<Series>().First(s => s.ChartType == SeriesChartType.Line && s.Points.Count == 3);
                Assert.Equal(3, series.BorderWidth);
                // With value labels on, each point shows its Y value with two decimals.
                Assert.Equal("#VALY{F2} ", series.Label);

                Ui.Get<RadioButton>(graph, "chkXAxisGridOff").Checked = true;
                Assert.False(area.AxisX.MajorGrid.Enabled);
                Ui.Get<RadioButton>(graph, "chkLegendOFF").Checked = true;
                Assert.False(chart.Legends[0].Enabled);
            });
        }

        [Fact]
        public void PrintPreviewShowsTheChartsPage()
        {
            WithGraph((graph, view) =>
            {
                PrintPreviewDialog preview = null;
                // Every form that is not the preview is closed and the answer is set up again. The
                // preview is kept for the assert and closed so the click can return.
                void Next() => Ui.Answer<Form>(f =>
                {
                    if (f is PrintPreviewDialog p) { preview = p; p.Close(); }
                    else { f.Close(); Next(); }   // Mono's "No printers are installed." on a machine with none
                });
                Next();
                Ui.Click(graph, "btnPrintPreview_MouseUp");
                Assert.NotNull(preview);
            });
        }

        [Fact]
        public void UnitAndValueTypeChangeTheChartedValues()
        {
            WithGraph((graph, view) =>
            {
                Chart chart = Ui.Get<Chart>(graph, "WellChart");
                double[] Values() => chart.Series.Cast<Series>().First(s => s.ChartType == SeriesChartType.Line && s.Points.Count == 3).Points.Select(p => System.Math.Round(p.YValues[0], 6)).ToArray();
                double[] percent = Values();
                Ui.Get<ComboBox>(graph, "cmbYaxisType").SelectedIndex = 1;
                Ui.Click(graph, "btnYaxisType_MouseUp");
                // An area per image is the same curve at another scale.
                double[] area = Values();
                Assert.NotEqual(percent, area);
                // Percent and area must have the same shape: each value divided by the first gives
                // 1, 2, 3 for both, since only the scale differs.
                Assert.Equal(percent.Select(v => System.Math.Round(v / percent[0], 6)), area.Select(v => System.Math.Round(v / area[0], 6)));
                Assert.Contains("㎛2 / Image", chart.ChartAreas[0].AxisY.Title);

                Ui.Get<ComboBox>(graph, "cmbValueType").SelectedIndex = global::MapEditor.PlateMap.INTENSITY;
                Ui.Click(graph, "btnSetValueType_MouseUp");
                // After the intensity value type is applied, the chart shows the raw AvgIntensity
                // values 100/110/120.
                Assert.Equal(new double[] { 100, 110, 120 }, Values());
            });
        }
    }
}

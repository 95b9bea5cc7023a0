using System.Collections.Generic;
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
                var other = (PlateMap.GraphValues)graph.GraphValue.Clone();
                other.Legend = "TL_2";
                var data = new DataObject();
                data.SetData("Dictionary<string, ClassPlateMap.GraphValues>", new Dictionary<string, PlateMap.GraphValues> { { "TL_2", other } });
                Ui.Call(graph, "WellChart_DragDrop", chart, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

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
                Ui.Call(graph, "ExportData_MouseDown", Ui.Get<object>(graph, "btnExportRawData"), null);
                Assert.Contains("TL_1", Clipboard.GetText());
            });
        }
    }
}

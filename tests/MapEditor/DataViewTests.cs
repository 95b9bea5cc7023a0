/*
 * These tests drive the results viewer by building a small project on disk and a set of
 * growth-curve results in memory, then showing the form on them. Each test calls the viewer's
 * handlers by name through Ui, or flips its controls, and checks what the viewer produced: chart
 * series, the grid, clipboard text, saved JPEG files or the plate heat-map's pixels. Any
 * Ui.Answer, Ui.FileName or Ui.Folder call is made before the click that opens its modal dialog,
 * because the handler blocks until that dialog is answered. Each viewer sits in a using block, so
 * it is disposed when its test ends.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Algorithm.Confluence;
using Information;
using MapEditor;
using Tests.STATLibrary;
using Xunit;

namespace Tests.MapEditor
{
    public class DataViewTests
    {
        /// <summary>
        /// The results viewer as the analysis window opens it: a 96-well project with two points in
        /// A01 and three cycles, and growth-curve results of both points (bright: 10/20/30 and
        /// 30/40/50 percent).
        /// </summary>
        internal static FormDataView Viewer(int points = 2, int width = 40, int height = 30)
        {
            // A fresh folder per call keeps one test's project and exported files apart from
            // another's.
            string root = TestFolder.Make();
            // The project is named TL_1 and has three cycles. The raw-data test reads both back
            // from the copied header ("TL_1", "Cycle\t3").
            string project = TestProject.Make(root, "TL_1", points, 3, new Size(width, height));
            for (int cycle = 0; cycle < 3; cycle++)
                using (Bitmap image = TestProject.Plain(new Size(width, height), 50 + 50 * cycle)) TestProject.SaveImage(project, 1, "BRIGHT", cycle, image);
            // The project manager reached through this info supplies the view resolution used when
            // the values are converted below.
            var info = new Draw.ComponentInfo(root, new Size(302, 194), new Size(168, 168));
            var values = new Dictionary<string, ConfluenceValue>();
            for (int p = 1; p <= points; p++)
            {
                var value = new ConfluenceValue { WellIndex = 1, PointIndex = p };
                // Point 1 starts at 10, point 2 at 30, and every point from 3 on at 90. With three
                // points the first values are 10, 30 and 90, so the mean (43.3) and the midpoint
                // of min and max (50) differ.
                double first = p < 3 ? 20 * p - 10 : 90;
                value.Values[0] = new List<double> { first, first + 10, first + 20 };
                // Every point gets the same intensities, 100/110/120, which the intensity test
                // expects in the well chart.
                value.AvgIntensity[0] = new List<double> { 100, 110, 120 };
                // The key is the well name plus a five-digit point number: point 1 gives
                // "A0100001". The chart uses these keys as series names.
                values.Add("A01" + p.ToString("00000"), value);
            }
            var graph = new PlateMap.GraphValues(AnalysisType.Growth_Curve) { m_DrawComponentInfo = info };
            // The stored confluence values become the viewer's graph values, scaled by the
            // project's view resolution.
            graph.ConvertValueFromConfluence(values, info.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution);

            // The flags are 12 columns by 8 rows for the 96-well plate. Only [0, 0], well A01, is
            // marked as used.
            bool[,] used = new bool[12, 8];
            used[0, 0] = true;
            var view = new FormDataView(used, VESSELTYPE.WELL96, AnalysisType.Growth_Curve);
            // The results and the delegate are assigned before Show. A test that replaces
            // GraphValue afterwards calls ReadRawDataList itself to rebuild the grid.
            view.m_PlateCellGroup.GraphValue = graph;
            view.m_Delegate = new DelegateInfo();
            view.Show();
            return view;
        }

        [Fact]
        public void WellChartShowsASeriesPerPointOfTheWell()
        {
            using (FormDataView view = Viewer())
            {
                Chart chart = Ui.Get<Chart>(view, "WellChart");
                // Growth-curve confluence is drawn in percent of the stored value (factor 0.01).
                Assert.Equal(new[] { 0.1, 0.2, 0.3 }, chart.Series["A0100001"].Points.Select(p => System.Math.Round(p.YValues[0], 6)).ToArray());
                Assert.Equal(new[] { 0.3, 0.4, 0.5 }, chart.Series["A0100002"].Points.Select(p => System.Math.Round(p.YValues[0], 6)).ToArray());
            }
        }

        [Fact]
        public void ValueTypeIntensitySwitchesTheWellChartAndRawData()
        {
            using (FormDataView view = Viewer())
            {
                // The first copy, taken while confluence is still shown, serves as the baseline
                // that contains no "Intensity" column.
                Ui.Click(view, "btnExportRawData2_MouseDown");
                Assert.DoesNotContain("Intensity", Clipboard.GetText());
                // Setting the index raises the combo's change event, which redraws the chart and
                // switches the raw data. No click is needed.
                Ui.Get<ComboBox>(view, "cmbValueType").SelectedIndex = PlateMap.INTENSITY;
                Chart chart = Ui.Get<Chart>(view, "WellChart");
                Assert.Equal(new double[] { 100, 110, 120 }, chart.Series["A0100001"].Points.Select(p => p.YValues[0]).ToArray());
                Ui.Click(view, "btnExportRawData2_MouseDown");
                Assert.Contains("Intensity", Clipboard.GetText());
            }
        }

        [Fact]
        public void WellChartIsFormattedAndAPointRelabelled()
        {
            using (FormDataView view = Viewer())
            {
                Chart chart = Ui.Get<Chart>(view, "WellChart");
                ChartArea area = chart.ChartAreas[0];
                Ui.Get<TextBox>(view, "txtTitleChart").Text = "Growth of A01";
                // The handler is given the button field as sender and no event args, as a real
                // press would supply.
                Ui.Call(view, "btnSetTitleChart_MouseUp", Ui.Get<object>(view, "btnSetTitleChart"), null);
                Assert.Equal("Growth of A01", chart.Titles[0].Text);
                // The answer sets size 17 and closes the FontDialog's form with OK. It is
                // registered before the press that opens the dialog.
                Ui.Answer<FontDialog>(d => { d.Font = new Font(d.Font.FontFamily, 17); Ui.Get<Form>(d, "form").DialogResult = DialogResult.OK; });
                // The same handler serves several font buttons. The sender chosen here, the X-axis
                // button, makes it change the X-axis title font.
                Ui.Call(view, "btnSetFont_MouseUp", Ui.Get<object>(view, "btnSetFontXaxis"), null);
                Assert.Equal(17, area.AxisX.TitleFont.Size);

                Ui.Get<TextBox>(view, "txtBarWidth").Text = "4";
                Ui.Call(view, "btnBarWidth_MouseUp", Ui.Get<object>(view, "btnBarWidth"), null);
                Assert.Equal(4, chart.Series["A0100001"].BorderWidth);
                Ui.Get<RadioButton>(view, "chkXAxisGridOff").Checked = true;
                Assert.False(area.AxisX.MajorGrid.Enabled);
                Ui.Get<RadioButton>(view, "chkLegendOFF").Checked = true;
                Assert.False(chart.Legends[0].Enabled);
                Ui.Get<RadioButton>(view, "chkYAxisExponentOn").Checked = true;
                Assert.Equal("E2", area.AxisY.LabelStyle.Format);

                double[] percent = chart.Series["A0100001"].Points.Select(p => p.YValues[0]).ToArray();
                // Unit type 1 converts the percent values into area per image, so every charted
                // value changes and the Y-axis title names the new unit.
                Ui.Get<ComboBox>(view, "cmbWellGraphUnitType").SelectedIndex = 1;
                Ui.Click(view, "btnYaxisType_MouseUp");
                Assert.NotEqual(percent, chart.Series["A0100001"].Points.Select(p => p.YValues[0]).ToArray());
                Assert.Contains("㎛2 / Image", area.AxisY.Title);

                // The selected point (A01, point 1) gets a label of its own; a label already used is refused.
                Ui.Get<TextBox>(view, "txtLegend").Text = "Control";
                // With point 1 of A01 selected, its series is renamed to "Control" and keeps its
                // three cycle points.
                Ui.Click(view, "btnChanegeLabel_MouseUp");
                Assert.Equal(3, chart.Series["Control"].Points.Count);
                Assert.Equal(-1, chart.Series.IndexOf("A0100001"));
                Ui.Get<TextBox>(view, "txtLegend").Text = "A0100002";
                // "A0100002" is already the name of point 2's series, so the rename is refused and
                // "Control" stays.
                Ui.Click(view, "btnChanegeLabel_MouseUp");
                Assert.True(chart.Series.IndexOf("Control") > -1);
            }
        }

        [Fact]
        public void RawDataIsCopiedAsTextWithTheProjectHeader()
        {
            using (FormDataView view = Viewer())
            {
                Ui.Click(view, "btnExportRawData2_MouseDown");
                string text = Clipboard.GetText();
                Assert.StartsWith("Project name\tTL_1", text);
                Assert.Contains("Cycle\t3", text);
                Assert.Contains("Channel:\tBright", text);
            }
        }

        [Fact]
        public void RawDataOfAWellMissingACycleStaysUnderItsOwnWell()
        {
            // A01 has results for cycles 1 and 2 only (10/20 percent), A02 for all three (60/70/80).
            using (FormDataView view = Viewer())
            {
                var values = new Dictionary<string, ConfluenceValue>();
                foreach (var well in new[] { new[] { 10.0, 20 }, new[] { 60.0, 70, 80 } })
                {
                    // WellIndex counts up with the dictionary, giving wells 1 and 2, keyed
                    // "A0100001" and "A0200001".
                    var value = new ConfluenceValue { WellIndex = values.Count + 1, PointIndex = 1 };
                    value.Values[0] = well.ToList();
                    value.AvgIntensity[0] = well.ToList();
                    values.Add("A0" + (values.Count + 1) + "00001", value);
                }
                var info = view.m_PlateCellGroup.GraphValue.m_DrawComponentInfo;
                var graph = new PlateMap.GraphValues(AnalysisType.Growth_Curve) { m_DrawComponentInfo = info };
                graph.ConvertValueFromConfluence(values, info.projectManager.ProjectInfo.m_MagnificationInfo.ViewResolution);
                view.m_PlateCellGroup.GraphValue = graph;
                // The grid is rebuilt by hand because GraphValue was replaced after the viewer had
                // opened.
                Ui.Call(view, "ReadRawDataList");

                DataGridView table = Ui.Get<DataGridView>(view, "ListRawData");
                // Row 2 is the third cycle. A01 has no third value, so its cell stays empty, while
                // A02's 80 percent reads 0.8.
                DataGridViewRow last = table.Rows[2];
                Assert.Null(last.Cells["A01"].Value);
                Assert.Equal(0.8, System.Math.Round((double)last.Cells["A02"].Value, 6));

                Ui.Click(view, "btnExportRawData2_MouseDown");
                // Splitting on '\n' and trimming '\r' handles both line endings.
                string[] lines = Clipboard.GetText().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
                // The copied row holds the date, the elapsed time, then A01's and A02's values.
                string[] row = lines.Single(l => l.Contains("(00002)")).Split('\t');
                Assert.Equal(4, row.Length);
                Assert.Equal("", row[2]);
                // The value is parsed with the invariant culture, because the clipboard text uses
                // a dot as decimal separator whatever the machine's locale.
                Assert.Equal(0.8, double.Parse(row[3], System.Globalization.CultureInfo.InvariantCulture), 6);
            }
        }

        [Fact]
        public void ExcludedWellLeavesThePlateSelection()
        {
            using (FormDataView view = Viewer())
            {
                var cell = view.m_PlateCellGroup.m_Cells["A01"];
                cell.bSelected = true;
                Ui.Click(view, "btnCellExclude_MouseUp");
                Assert.False(cell.bInclude);
                // Excluding a well also drops it from the selection.
                Assert.False(cell.bSelected);
                // The cell is selected again before Include is pressed, since the exclusion
                // cleared its selection.
                cell.bSelected = true;
                Ui.Click(view, "btnCellInclude_MouseUp");
                Assert.True(cell.bInclude);
            }
        }

        [Fact]
        public void DoubleClickedWellIsTheOneUnderThePointer()
        {
            using (FormDataView view = Viewer())
            {
                var group = view.m_PlateCellGroup;
                // B03 is marked used so that the double-click has a well to report. The delegate
                // captures the well name the viewer passes on.
                group.m_Cells["B03"].bUsed = true;
                string well = null;
                view.m_Delegate.SelectedPositionView = w => well = w;
                // The middle of B03: past the margin and the row header, two cells across and one down.
                SizeF margin = Ui.Get<SizeF>(group, "MarginSize"), cell = Ui.Get<SizeF>(group, "CellSize");
                // 2.5 cells across lands in the middle of the third column. 1.5 cells down lands
                // in the middle of row B.
                float x = margin.Width + Ui.Get<SizeF>(group, "RowHeaderSize").Width + cell.Width * 2.5f;
                float y = margin.Height + Ui.Get<SizeF>(group, "ColumnHeaderSize").Height + cell.Height * 1.5f;
                Ui.Call(view, "picPlateGraph_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, (int)x, (int)y, 0));
                Assert.Equal("B03", well);
            }
        }

        [Fact]
        public void PlateMapEditedFromTheViewerIsKept()
        {
            using (FormDataView view = Viewer())
            {
                // The editor is applied as soon as it opens. Applying leaves the viewer holding a
                // map-editor parameter.
                Ui.Answer<FormPlateMapEditor>(editor => Ui.Click(editor, "btnApply_MouseUp"));
                Ui.Click(view, "btnPlateMap_MouseUp");
                Assert.NotNull(Ui.Get<PlateMap.MapEditorParam>(view, "m_Param"));
            }
        }

        [Fact]
        public void BatchExportWritesAJpegPerCycleIntoTheWellsFolders()
        {
            string folder = TestFolder.Make();
            using (FormDataView view = Viewer())
            {
                // Save As switches the viewer to batch export. Point 1 is then chosen from the
                // export point list.
                Ui.Click(view, "btnSaveAs_MouseUp");
                Ui.Get<List<Vessel.PlateInfo.Point>>(view, "m_ExportPointInfo")[0].bSelected = true;
                Ui.Folder(folder);
                Ui.Click(view, "btnApply_MouseUp");
                string point = Path.Combine(folder, "A01", "POINT 00001", "BRIGHT");
                // The JPEGs appear after the click returns. The loop waits up to 100 × 50 ms = 5 s
                // for the last one, pumping messages between tries.
                for (int i = 0; i < 100 && !File.Exists(Path.Combine(point, "00002.JPG")); i++) { System.Threading.Thread.Sleep(50); Application.DoEvents(); }
                Assert.Equal(new[] { "00000.JPG", "00001.JPG", "00002.JPG" }, Directory.GetFiles(point).Select(Path.GetFileName).OrderBy(n => n).ToArray());
                // The printed result is drawn in a strip below the 40x30 image.
                using (var image = new Bitmap(Path.Combine(point, "00000.JPG"))) { Assert.Equal(40, image.Width); Assert.True(image.Height > 30); }
            }
        }

        [Fact]
        public void BatchExportWithNoWellChosenOnlyAsksForOne()
        {
            using (FormDataView view = Viewer())
            {
                string message = null;
                // Any modal form is answered. Its control texts are joined so the alert's message
                // can be searched, and the form is closed so the handler returns.
                Ui.Answer<Form>(alert => { message = string.Join(" ", alert.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text)); alert.Close(); });
                Ui.Click(view, "btnApply_MouseUp");
                Assert.Contains("Please select a well.", message);
            }
        }

        [Fact]
        public void GraphWindowOpensOnTheViewersDataAndClosingRestoresTheViewer()
        {
            using (FormDataView view = Viewer())
            {
                Ui.Click(view, "btnExport_MouseUp");
                // Export opens exactly one plate-graph window. Single fails if there are none or
                // more than one.
                FormPlateGraph graph = Application.OpenForms.OfType<FormPlateGraph>().Single();
                Assert.Contains(Ui.Get<Chart>(graph, "WellChart").Series, s => s.Points.Count == 3);
                // The viewer is minimised before the graph window closes, so the restore on close
                // can be observed.
                view.WindowState = FormWindowState.Minimized;
                graph.Close();
                Assert.Equal(FormWindowState.Normal, view.WindowState);
            }
        }

        /// <summary>The dark pixels of the plate heat-map, by position.</summary>
        static int[] Ink(FormDataView view)
        {
            var image = (Bitmap)Ui.Get<PictureBox>(view, "picPlateGraph").BackgroundImage;
            var ink = new List<int>();
            // The loop reads the whole heat-map row by row.
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                    if (image.GetPixel(x, y).GetBrightness() < 0.5f) ink.Add(y * image.Width + x);
            return ink.ToArray();
        }

        [Fact]
        public void PlateHeatMapIsRedrawnForChannelMedianAndErrorBars()
        {
            // Three points in A01 starting at 10, 30 and 90: the mean (43) and the median (midpoint of min and max, 50) differ.
            using (FormDataView view = Viewer(3))
            {
                int[] mean = Ink(view);
                // Checking the median radio redraws the map at once. A01's value moves from the
                // mean 43.3 to 50, so the ink moves.
                Ui.Get<RadioButton>(view, "chkPlateMedian").Checked = true;
                int[] median = Ink(view);
                Assert.NotEqual(mean, median);

                Ui.Get<RadioButton>(view, "chkErrorMinMax").Checked = true;
                // Min/max error bars add lines, so there is more ink than in the median map.
                Assert.True(Ink(view).Length > median.Length);

                // GFP holds no values: the well's curve goes.
                Ui.Call(view, "btnPlateChannel_MouseUp", Ui.Get<object>(view, "btnPlateGFP"), null);
                Assert.True(Ink(view).Length < median.Length);
            }
        }

        [Fact]
        public void MarkedImageOfTheChosenCycleIsSavedAsJpegWithOrWithoutTheResult()
        {
            string folder = TestFolder.Make();
            using (FormDataView view = Viewer())
            {
                // The bright channel is chosen for the marked image, then the third cycle, whose
                // image is grey 150.
                Ui.Call(view, "btnMarkChannel_MouseUp", Ui.Get<object>(view, "btnMarkBright"), null);
                Ui.Call(view, "CycleSliderSelectIndexChanged", 0, 0, 3);
                Ui.Get<RadioButton>(view, "chkPrintResultOFF").Checked = true;
                Ui.FileName(Path.Combine(folder, "plain.jpg"));
                // The save dialog answered just above receives plain.jpg. The file is then read
                // back under the upper-case extension the viewer writes.
                Ui.Click(view, "btnNewImage_MouseUp");
                using (var image = new Bitmap(Path.Combine(folder, "plain.JPG")))
                {
                    // Cycle 3's image is grey 150 (cycle 1's is 50).
                    Assert.Equal(new Size(40, 30), image.Size);
                    // The centre pixel is checked within 140–160, a tolerance for JPEG compression
                    // around grey 150.
                    Assert.InRange(image.GetPixel(20, 15).R, 140, 160);
                }

                Ui.Get<RadioButton>(view, "chkPrintResultON").Checked = true;
                Ui.FileName(Path.Combine(folder, "result.jpg"));
                Ui.Click(view, "btnNewImage_MouseUp");
                // With the result printed, a strip is added below the 30-pixel image.
                using (var image = new Bitmap(Path.Combine(folder, "result.JPG"))) Assert.True(image.Height > 30);
            }
        }

        [Fact]
        public void ScaleBarOfTheMarkedImageIsDrawnInTheChosenColour()
        {
            string folder = TestFolder.Make();
            // A 400 × 300 image puts pixel (50, 240) inside the scale bar, 45 pixels from the left
            // and 60 above the bottom.
            using (FormDataView view = Viewer(2, 400, 300))
            {
                Ui.Call(view, "btnMarkChannel_MouseUp", Ui.Get<object>(view, "btnMarkBright"), null);
                Ui.Get<RadioButton>(view, "chkPrintResultOFF").Checked = true;
                Ui.Get<RadioButton>(view, "chkScaleBarON").Checked = true;
                // The colour dialog is answered with lime before the press that opens it. The
                // scale-bar button is passed as sender, so the colour goes to the bar.
                Ui.Answer<ColorDialog>(d => { d.Color = Color.Lime; Ui.Get<Form>(d, "form").DialogResult = DialogResult.OK; });
                Ui.Call(view, "btnMarkColor_MouseUp", Ui.Get<object>(view, "btnScaleBar"), null);
                Ui.FileName(Path.Combine(folder, "bar.jpg"));
                Ui.Click(view, "btnNewImage_MouseUp");
                using (var image = new Bitmap(Path.Combine(folder, "bar.JPG")))
                {
                    // The bar starts 45 pixels from the left, 60 above the bottom, on a grey (50) image.
                    Color bar = image.GetPixel(50, 240);
                    // A strong green with weak red and blue tolerates JPEG blur at the bar's edge.
                    // The colour is printed if the check fails.
                    Assert.True(bar.G > 200 && bar.R < 100 && bar.B < 100, bar.ToString());
                }
            }
        }

        [Fact]
        public void ScratchResultsSavedByTheAnalysisWindowOpenTheResultsViewer()
        {
            // The data viewer on a one-point, two-cycle project of the camera's image size, as the analysis window needs.
            string root = Tests.Viewer.ViewerHost.DataFolder("TL_1", 1, 2, new Size(1936, 1456));
            using (var main = Tests.Viewer.ViewerHost.Open(root, true))
            {
                // Choosing Scratch opens the analysis window as a form owned by the main window.
                // The call returns true when the choice is accepted.
                Assert.True((bool)Ui.Call(main, "AnalysisSelectComplete", "Scratch", null));
                var analysis = main.OwnedForms.OfType<global::STATLibrary.Common.FormConfluence>().Single();
                Ui.Click(analysis, "btnStartAnalysis_MouseUp");
                // The export plate is clicked through a 12 × 8 grid, well by well, as ViewerHost
                // lays it out.
                Tests.Viewer.ViewerHost.ClickWell(Ui.Get<System.Windows.Forms.Control>(analysis, "picExportPlate"), 12, 8);
                Ui.Click(analysis, "btnApply_MouseUp");
                // "Save?" is answered OK: the saved results go to the results viewer, which the data viewer opens.
                Assert.True(Tests.Viewer.ViewerHost.Until(() => main.OwnedForms.OfType<FormDataView>().Any(), 120));
                FormDataView view = main.OwnedForms.OfType<FormDataView>().Single();
                // The viewer fills its results in after it opens, so the test waits until well A01
                // has analysis values.
                Assert.True(Tests.Viewer.ViewerHost.Until(() => view.m_PlateCellGroup.GraphValue.m_AnalysisValues.ContainsKey("A01"), 30));
            }
        }
    }
}

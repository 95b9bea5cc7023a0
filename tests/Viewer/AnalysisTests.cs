/*
 * These tests drive the data viewer's analysis window the way a user would, through ViewerHost's
 * reflection helpers: they build a data folder of synthetic images, open the viewer with its
 * alerts auto-answered OK, choose an analysis, and invoke the window's mouse handlers by name.
 * They then wait on form state with Until and read the saved results back through the form's own
 * load methods or through FileSerialize. The images are drawn with known geometry (band widths,
 * disc sizes, mean levels), so each expected number can be worked out in the test itself and
 * compared within a tolerance.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tests.STATLibrary;
using Xunit;
using static Tests.Viewer.ViewerHost;

namespace Tests.Viewer
{
    /// <summary>Each analysis the data viewer opens, run over a project, its result saved in the
    /// project's Project Analysis folder and read back by the code that reads it.</summary>
    public class AnalysisTests
    {
        // The analysis window works on images of the camera's size.
        static readonly Size Camera = new Size(1936, 1456);

        /// <summary>
        /// Chooses the analysis on the main window and returns the newest FormConfluence it owns.
        /// Later calls in the same test would each add another owned form, which is why Last is
        /// taken.
        /// </summary>
        static global::STATLibrary.Common.FormConfluence OpenAnalysis(global::STATLibrary.Common.FormMain main, string analysis)
        {
            // Call picks the method by name and argument count, so the two arguments here select
            // the two-parameter AnalysisSelectComplete. The assert requires it to report success.
            Assert.True((bool)Call(main, "AnalysisSelectComplete", analysis, null));
            var form = main.OwnedForms.OfType<global::STATLibrary.Common.FormConfluence>().Last();
            // Reading Handle makes WinForms create the window handle without showing the form, as
            // Open does for the main window; handlers called afterwards then have a real window to
            // work on.
            System.IntPtr handle = form.Handle;
            return form;
        }

        /// <summary>Runs the analysis over every cycle of well A01 (and A02 … for more wells; export
        /// panel: the wells, Apply; "save" is answered OK) and waits for the result file and for the
        /// run's last step, which sets the well states anew.</summary>
        static void RunOverThePlate(global::STATLibrary.Common.FormConfluence form, string project, string file, int wells = 1)
        {
            // Keeps the reference held before the run. The wait below compares with != on object,
            // which is reference equality, so it passes only once the field holds a new object;
            // changes made inside the old array would not count.
            object wellStates = Get<object>(form, "m_bWellStatus");
            Click(form, "btnStartAnalysis_MouseUp");
            // One click per well column on a 12 by 8 plate picture. For column 1, ClickWell's x is
            // width/13*3/2, the middle of the first well after the header column; column 2 gives
            // width/13*5/2.
            for (int column = 1; column <= wells; column++) ClickWell(Get<Control>(form, "picExportPlate"), 12, 8, column);
            Click(form, "btnApply_MouseUp");
            // Both conditions must hold within 120 seconds. The file alone can appear before the
            // run's last step has replaced the well states.
            Assert.True(Until(() => File.Exists(Path.Combine(project, "Project Analysis", file)) && Get<object>(form, "m_bWellStatus") != wellStates, 120));
        }

        /// <summary>
        /// Growth curve over two cycles with GFP. The expected value counts only green that lies on
        /// cells.
        /// </summary>
        [Fact]
        public void GrowthCurveResultsAreSavedAndLoadBack()
        {
            // Cells (a fine texture) fill the bright field's left half; GFP is drawn as a green
            // band 300 (then 600) px wide on the cells and one of 400 px on the cell-free half.
            string root = DataFolder("TL_1", 1, 2, Camera), project = Path.Combine(root, "TL_1");
            string xml = Path.Combine(project, "PROJECTINFO.XML");
            // Plain text replacement: if the XML does not contain these exact strings, nothing
            // changes and GFP stays off.
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("<GFP>FALSE</GFP>", "<GFP>TRUE</GFP>").Replace("GFP=\"0\"", "GFP=\"2\""));
            // Band width per cycle. The second cycle doubles the green area on the cells.
            int[] green = { 300, 600 };
            for (int c = 0; c < 2; c++)
            {
                // A level-128 grey frame whose left 968 px (half of 1936) is covered by a 50%
                // black/white hatch standing for cells.
                using (Bitmap b = TestProject.Plain(Camera, 128))
                {
                    using (Graphics g = Graphics.FromImage(b))
                    using (var cells = new HatchBrush(HatchStyle.Percent50, Color.Black, Color.White))
                        g.FillRectangle(cells, 0, 0, Camera.Width / 2, Camera.Height);
                    // Point 1, cycle c. This replaces the BRIGHT image DataFolder wrote for the
                    // same point and cycle.
                    TestProject.SaveImage(project, 1, "BRIGHT", c, b);
                }
                using (Bitmap b = TestProject.Plain(Camera, 0))
                {
                    using (Graphics g = Graphics.FromImage(b))
                    {
                        // The band runs from x 100 to 400 (then 700) and y 200 to 1200, inside the
                        // hatched half in both cycles.
                        g.FillRectangle(Brushes.Lime, 100, 200, green[c], 1000);
                        // x 1300 to 1700 lies wholly in the cell-free half, so a correct result
                        // must leave this band's area out.
                        g.FillRectangle(Brushes.Lime, 1300, 200, 400, 1000);
                    }
                    TestProject.SaveImage(project, 1, "GFP", c, b);
                }
            }
            // show is true, so the timer in Open answers the save and alert dialogs the run
            // raises.
            using (var main = Open(root, true))
            {
                var form = OpenAnalysis(main, "Growth_Curve");
                // With wells left at 1, only well A01 is clicked on the export plate.
                RunOverThePlate(form, project, Path.Combine("Groth Curve", "ConfluenceValueList.osl"));

                // Call with no extra arguments selects the parameterless LoadAnalysisBasic.
                var saved = (Dictionary<string, Algorithm.Confluence.ConfluenceValue>)Call(form, "LoadAnalysisBasic");
                // The key joins well A01 and point 00001. Two cycles give two entries in the first
                // list.
                Assert.Equal(2, saved["A0100001"].Values[0].Count);
                // The green area inside the cells as a share of the image (hundredths of a percent).
                for (int c = 0; c < 2; c++)
                {
                    // The 10000d makes the product a double; in int, 600*1000*10000 would
                    // overflow. For 300 px: 300*1000*10000/(1936*1456) = 3,000,000,000/2,818,816 ≈
                    // 1064.3. For 600 px the result is about 2128.6, each checked within ±10.
                    double share = green[c] * 1000 * 10000d / (Camera.Width * Camera.Height);
                    Assert.InRange(saved["A0100001"].Values[1][c], share - 10, share + 10);
                }
            }
        }

        [Fact]
        public void AResultFileNamingATypeNoResultHoldsIsNotLoaded()
        {
            // One cycle is enough here because only the file format is exercised.
            using (var main = Open(DataFolder("TL_1", 1, 1, Camera), true))
            {
                var form = OpenAnalysis(main, "Growth_Curve");
                // Keys compared by StringComparer.OrdinalIgnoreCase: the file names that comparer,
                // a core-library type no result file holds. The load fails as on a broken file.
                form.SaveConfluenceDataBasic(new Dictionary<string, Algorithm.Confluence.ConfluenceValue>(System.StringComparer.OrdinalIgnoreCase) { { "A0100001", new Algorithm.Confluence.ConfluenceValue() } });
                // The failed load yields an empty dictionary rather than throwing.
                Assert.Empty((Dictionary<string, Algorithm.Confluence.ConfluenceValue>)Call(form, "LoadAnalysisBasic"));

                // The same entry under the default comparer saves and loads back as one entry, so
                // the failure above comes from the comparer alone.
                form.SaveConfluenceDataBasic(new Dictionary<string, Algorithm.Confluence.ConfluenceValue> { { "A0100001", new Algorithm.Confluence.ConfluenceValue() } });
                Assert.Single((Dictionary<string, Algorithm.Confluence.ConfluenceValue>)Call(form, "LoadAnalysisBasic"));
            }
        }

        /// <summary>
        /// Runs the analysis on the image shown instead of over the plate.
        /// </summary>
        [Fact]
        public void ASingleImageRunShowsItsResultOnceTheWorkIsDoneAndTheListClears()
        {
            using (var main = Open(DataFolder("TL_1", 1, 1, Camera), true))
            {
                var form = OpenAnalysis(main, "Growth_Curve");

                Click(form, "btnConfluence_MouseUp");

                // Only the parameter object is kept, so the wait below polls one field without
                // reading it by reflection again.
                var param = Get<Algorithm.Count.ClassFindMaxima>(form, "m_FindMaxima").m_AnalysisParam;
                // Waits for the first result flag, for up to 120 seconds.
                Assert.True(Until(() => param.m_bResult[0], 120));
                // The result list writes the position as well_point with an underscore, unlike the
                // dictionary keys used elsewhere.
                Assert.Equal("A01_00001", Get<DataGridView>(form, "ListResult").Rows[0].Cells["Position"].Value);

                Click(form, "btnListClear_MouseUp");
                // The row count is read right after the click, so the clear has to take effect
                // within the handler.
                Assert.Equal(0, Get<DataGridView>(form, "ListResult").Rows.Count);
            }
        }

        /// <summary>
        /// The images are DataFolder's plain grey frames (levels 40 and 70), with no wound drawn.
        /// The first cycle's value is expected to be exactly 0.
        /// </summary>
        [Fact]
        public void WoundHealingResultsAreSavedAndLoadBack()
        {
            string root = DataFolder("TL_1", 1, 2, Camera);
            using (var main = Open(root, true))
            {
                var form = OpenAnalysis(main, "Wound_Healing");
                RunOverThePlate(form, Path.Combine(root, "TL_1"), Path.Combine("Wound Healing", "ConfluenceValueList.osl"));

                var saved = (Dictionary<string, Algorithm.Confluence.ConfluenceValue>)Call(form, "LoadAnalysisBasic");
                Assert.Equal(0, saved["A0100001"].Values[0][0]);
            }
        }

        /// <summary>A bright-field image of cells (dark discs 20 px across, about 12 px apart)
        /// with a cell-free vertical band of the given width in the middle.</summary>
        static Bitmap CellsWithBand(int band, int seed)
        {
            // A fixed seed makes the disc layout the same on every run, so results can be
            // repeated.
            var random = new System.Random(seed);
            Bitmap image = TestProject.Plain(Camera, 128);
            using (Graphics g = Graphics.FromImage(image))
            {
                // One disc every 32 px in each direction, shifted 0 to 9 px at random. With 20 px
                // discs, the gap between neighbours is about 12 px.
                for (int y = 0; y < Camera.Height; y += 32)
                    for (int x = 0; x < Camera.Width; x += 32)
                        g.FillEllipse(Brushes.DimGray, x + random.Next(10), y + random.Next(10), 20, 20);
                // Repaints the middle band with the same level 128 passed to Plain, which erases
                // the discs there. For band 800, x runs from 568 to 1368.
                using (var background = new SolidBrush(Color.FromArgb(128, 128, 128)))
                    g.FillRectangle(background, (Camera.Width - band) / 2, 0, band, Camera.Height);
            }
            // The caller owns and disposes the bitmap.
            return image;
        }

        [Fact]
        public void ScratchResultsAreSavedAndLoadBack()
        {
            // Well A01's wound closes from 800 to 450 to 150 px; well A02's stays 600 px.
            string root = DataFolder("TL_1", 1, 3, Camera), project = Path.Combine(root, "TL_1");
            // Writes A02 as plain level-100 frames. Its BRIGHT images are overwritten below with
            // cell images.
            AddSecondWell(project, 3, Camera, 100);
            // A01's wound width in each of the three cycles.
            int[] bands = { 800, 450, 150 };
            for (int c = 0; c < 3; c++)
            {
                // The seed changes per cycle, so the cell layout differs between frames while the
                // band stays centred.
                using (Bitmap b = CellsWithBand(bands[c], c)) TestProject.SaveImage(project, 1, "BRIGHT", c, b);
                // A02 keeps a 600 px band in every cycle. Seed 9 gives the same cells each time,
                // and the path follows the layout AddSecondWell made.
                using (Bitmap b = CellsWithBand(600, 9)) b.Save(Path.Combine(project, "A02", "POINT 00002", "BRIGHT", c.ToString("00000") + ".PNG"));
            }
            using (var main = Open(root, true))
            {
                var form = OpenAnalysis(main, "Scratch");
                // wells is 2, so both A01 and A02 are clicked on the export plate.
                RunOverThePlate(form, project, Path.Combine("Scratch STAT", "Wound_Analysis.osl"), 2);

                var saved = (Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2>)Call(form, "LoadAnalysisScratch");
                // Values are indexed by measure, then [0], then cycle, then [0].
                var a01 = saved["A0100001"].m_DataValues;
                // A02's key carries point 00002 because AddSecondWell gave it MOVEINDEX 2.
                var a02 = saved["A0200002"].m_DataValues;
                for (int c = 0; c < 3; c++)
                {
                    // ±5%: the first cycle (800 px) must measure between 760 and 840.
                    Assert.InRange(a01[global::MapEditor.PlateMap.WOUND_WIDTH][0][c][0], bands[c] * 0.95, bands[c] * 1.05);
                    // 600 ±30 px in every cycle.
                    Assert.InRange(a02[global::MapEditor.PlateMap.WOUND_WIDTH][0][c][0], 570, 630);
                    // Wound confluence: the share of the first cycle's wound that cells have
                    // covered (hundredths of a percent); relative density stays on that scale.
                    Assert.InRange(a01[global::MapEditor.PlateMap.WOUND_CONFLUENCE][0][c][0], (800 - bands[c]) / 800d * 10000 - 100, (800 - bands[c]) / 800d * 10000 + 100);
                    // A02's wound stays as the first cycle found it: none of it is covered.
                    Assert.Equal(0, a02[global::MapEditor.PlateMap.WOUND_CONFLUENCE][0][c][0]);
                    // Only the range is checked, 0 to 10000.
                    Assert.InRange(a01[global::MapEditor.PlateMap.RELATIVE_DENSITY][0][c][0], 0, 10000);
                }
            }
        }

        [Fact]
        public void SingleSpheroidResultsAreSavedAndLoadBack()
        {
            string root = DataFolder("TL_1", 1, 1, Camera);
            using (Bitmap image = TestProject.Plain(Camera, 200))
            {
                // A dark disc 300 px across, centred at (950, 730) on a level-200 frame, close to
                // the image centre (968, 728).
                using (Graphics g = Graphics.FromImage(image)) g.FillEllipse(new SolidBrush(Color.FromArgb(60, 60, 60)), 800, 580, 300, 300);
                TestProject.SaveImage(Path.Combine(root, "TL_1"), 1, "BRIGHT", 0, image);
            }
            using (var main = Open(root, true))
            {
                var form = OpenAnalysis(main, "Single_Spheroid");
                // The sensitivity slider as it shows (5): round from a circularity of 0.5.
                Call(form, "SliderPositionMoveUP", 36, 0, 5);
                // One well, one cycle: a single value per measure.
                RunOverThePlate(form, Path.Combine(root, "TL_1"), Path.Combine("Single Spheroid", "Single_Spheroid.osl"));

                var saved = (Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2>)Call(form, "LoadAnalysisSpheroid");
                var values = saved["A0100001"].m_DataValues;
                // ±10% of the 300 px drawn.
                Assert.InRange(values[global::MapEditor.PlateMap.DIAMETER][0][0][0], 270, 330);
                // Circularity is kept times 10000 (the results viewer's unit factor is 0.0001): a disc near 1.
                Assert.InRange(values[global::MapEditor.PlateMap.CIRCULARITY][0][0][0], 8500, 10000);
            }
        }

        [Fact]
        public void CellCountingResultsAreSavedAndLoadBack()
        {
            // Tiny 64 by 48 frames keep the counting run short.
            string root = DataFolder("TL_1", 1, 2, new Size(64, 48));
            using (var main = Open(root, true))
            {
                // This analysis runs straight from the selection call, with no FormConfluence
                // step, so its result is read from the file.
                Assert.True((bool)Call(main, "AnalysisSelectComplete", "Attached_Cell_Counting", null));

                var saved = new Method.FileSerialize<Dictionary<string, Algorithm.Confluence.CountValue>>(Information.AnalysisType.Attached_Cell_Counting, Path.Combine(root, "TL_1")).LoadData();
                // Two cycles give two counts in the list at index 2.
                Assert.Equal(2, saved["A0100001"].CountValues[2].Count);
                // The selection also opens a FormDataView owned by the main window.
                Assert.Contains(main.OwnedForms, f => f is global::MapEditor.FormDataView);
            }
        }

        [Fact]
        public void WholeIntensityResultsAreSavedAndLoadBack()
        {
            // GFP spots of a size for each well and cycle: A01 (the well selected at load) and A02.
            Size size = new Size(64, 48);
            // Two cycles; A01 comes from DataFolder and A02 from the next line.
            string root = DataFolder("TL_1", 1, 2, size), project = Path.Combine(root, "TL_1");
            AddSecondWell(project, 2, size, 100);
            string xml = Path.Combine(project, "PROJECTINFO.XML");
            // Turns GFP on so the project's GFP images are used.
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("<GFP>FALSE</GFP>", "<GFP>TRUE</GFP>"));
            // The expected mean green level per well and cycle, filled while the images are drawn.
            var means = new Dictionary<string, int[]> { { "A01", new int[2] }, { "A02", new int[2] } };
            foreach (var well in means)
                for (int c = 0; c < 2; c++)
                    using (Bitmap b = TestProject.Plain(size, 0))
                    {
                        // The width grows with the cycle (10, then 22 px). A02's ellipse is taller
                        // (30 px against 8), so the two wells differ.
                        using (Graphics g = Graphics.FromImage(b)) g.FillEllipse(Brushes.Lime, 5, 5, 10 + 12 * c, well.Key == "A01" ? 8 : 30);
                        int sum = 0;
                        for (int y = 0; y < size.Height; y++)
                            for (int x = 0; x < size.Width; x++) sum += b.GetPixel(x, y).G;
                        // Integer division truncates the mean, and the assert compares exactly, so
                        // the saved averages must equal these truncated values.
                        well.Value[c] = sum / (size.Width * size.Height);
                        // A01 uses point folder 00001 and A02 uses 00002, matching the points
                        // DataFolder and AddSecondWell set up.
                        b.Save(Directory.CreateDirectory(Path.Combine(project, well.Key, "POINT 0000" + (well.Key == "A01" ? 1 : 2), "GFP")).FullName + "/" + c.ToString("00000") + ".PNG");
                    }
            using (var main = Open(root, true))
            {
                Assert.True((bool)Call(main, "AnalysisSelectComplete", "Whole_Intensity_Level", null));

                var saved = new Method.FileSerialize<Algorithm.Intensity.IntensityOfProject>(Information.AnalysisType.Whole_Intensity_Level, project).LoadData();
                foreach (var well in means)
                    Assert.Equal(well.Value, saved.IntensityOfWellPlates[1].Find(well.Key).PointsIntensity[0].Select(i => i.Average));
                // The plate keeps its selection.
                var points = Get<Draw.ComponentInfo>(main, "m_DrawComponentInfo").projectManager.PlatePointList;
                // Only A01 may be selected after the run, even though A02 was analysed as well.
                Assert.Equal(new[] { "A01" }, points.Where(p => p.bSelected).Select(p => p.WellString));
            }
        }

        [Fact]
        public void ScratchResultsGoToRawDataAndTheirParametersLoadBack()
        {
            string root = DataFolder("TL_1", 1, 2, Camera), project = Path.Combine(root, "TL_1");
            using (var main = Open(root, true))
            {
                var form = OpenAnalysis(main, "Scratch");
                // The plate run comes first so that a saved result exists for the parameter reload
                // below.
                RunOverThePlate(form, project, Path.Combine("Scratch STAT", "Wound_Analysis.osl"));

                // A run on the image shown may replace its saved result ("already exists": OK).
                Click(form, "btnConfluence_MouseUp");
                // The save button is enabled only once the single-image run has finished.
                Assert.True(Until(() => Get<Control>(form, "btnSaveToRaw").Enabled, 120));
                string marks = Path.Combine(project, "Project Analysis", "Scratch STAT", "A01");
                // Clears any marks left by earlier steps, so the file check proves this save wrote
                // it.
                if (Directory.Exists(marks)) Directory.Delete(marks, true);
                Click(form, "btnSaveToRaw_MouseUp");
                // The first cycle's marked image for well A01, point 00001.
                Assert.True(File.Exists(Path.Combine(marks, "POINT 00001", "BRIGHT", "00000_CCM.JPG")));

                // The sensitivity moved away comes back from the saved result.
                Call(form, "SliderPositionMoveUP", 28, 0, 4);
                Get<CheckBox>(form, "chkLoadParameter").Checked = true;
                // Checking chkLoadParameter restores the saved sensitivity, 9, into both the
                // analysis info and its label. It has to do so within the Checked change, because
                // nothing waits here.
                Assert.Equal(9, Get<Algorithm.Confluence.ConfluenceInfo>(form, "m_ConfluenceInfo").m_Range);
                Assert.Equal("9", Get<Label>(form, "lblBasicSensitivity").Text);
            }
        }

        [Fact]
        public void ChannelsSwitchedOffForExportAreLeftOutOfTheRun()
        {
            string root = DataFolder("TL_1", 1, 1, Camera);
            using (var main = Open(root, true))
            {
                var form = OpenAnalysis(main, "Growth_Curve");
                // Clicks RFP export before the run, so the run is made without that channel.
                Click(form, "btnRFPExport_MouseUp");
                RunOverThePlate(form, Path.Combine(root, "TL_1"), Path.Combine("Groth Curve", "ConfluenceValueList.osl"));

                var saved = (Dictionary<string, Algorithm.Confluence.ConfluenceValue>)Call(form, "LoadAnalysisBasic");
                // One cycle gives one entry in the first list.
                Assert.Single(saved["A0100001"].Values[0]);
                // The list at index 2 is expected to stay empty once the RFP export button has
                // been clicked.
                Assert.Empty(saved["A0100001"].Values[2]);
            }
        }

        [Fact]
        public void IntensityGatingCutsTheShownChannelAboveItsMaximum()
        {
            using (var main = Open(DataFolder("TL_1", 1, 1, Camera), true))
            {
                var form = OpenAnalysis(main, "Growth_Curve");
                // The sender must be the RFP button, because the handler reads the channel from
                // it. The event arguments are passed as null.
                Call(form, "btnChannel_MouseUp", Get<Control>(form, "btnRFP"), null);
                Get<TextBox>(form, "txtIntensityGatingLevelMin").Text = "0";
                Get<TextBox>(form, "txtIntensityGatingLevelMax").Text = "80";
                // Applies the minimum 0 and maximum 80 typed just above.
                Click(form, "btnApplyMaximum2_MouseUp");

                // The red level 100 is above the maximum 80: cut to 0, or else held at 80.
                var preview = Get<Draw.PreviewImage>(form, "m_Preview");
                // Each assert follows its checkbox change with no wait, so the preview buffer has
                // to be redone within the Checked change.
                Get<CheckBox>(form, "chkIntensityOverZero").Checked = true;
                Assert.Equal(0, preview.m_PreviewImage[2]);
                Get<CheckBox>(form, "chkIntensityOverZero").Checked = false;
                Assert.Equal(80, preview.m_PreviewImage[2]);

                // Automatic stretch takes the manual gating away.
                Get<CheckBox>(form, "chkstrechAuto").Checked = true;
                // With auto stretch on, the cut-to-zero choice is disabled.
                Assert.False(Get<CheckBox>(form, "chkIntensityOverZero").Enabled);
            }
        }

        [Fact]
        public void TheScaleBarIsDrawnInTheChosenColour()
        {
            using (var main = Open(DataFolder("TL_1", 1, 1, Camera), true))
            {
                var form = OpenAnalysis(main, "Growth_Curve");
                var preview = Get<Draw.PreviewImage>(form, "m_Preview");
                // Sets the answer for the colour dialog opened by the next click: yellow,
                // confirmed with OK.
                Tests.MapEditor.Ui.Answer<ColorDialog>(d =>
                {
                    d.Color = Color.Yellow;
                    Tests.MapEditor.Ui.Get<Form>(d, "form").DialogResult = DialogResult.OK;
                });
                // The button itself is passed as sender.
                Click(form, "btnScaleBar_MouseUp", Get<Control>(form, "btnScaleBar"));
                Get<RadioButton>(form, "chkScaleBarON").Checked = true;

                PictureBox view = Get<PictureBox>(form, "picView");
                // Waits up to 10 seconds for the preview to finish redrawing before picture is
                // read.
                Assert.True(Until(() => !preview.m_bPreviewRefresh, 10));
                // Copies the shown image so its pixels can be read while the control keeps its own
                // image.
                using (Bitmap shown = new Bitmap(view.Image))
                {
                    bool yellow = false;
                    // Samples every second pixel in both directions, a quarter of the image, and
                    // stops at the first match.
                    for (int y = 0; y < shown.Height && !yellow; y += 2)
                        for (int x = 0; x < shown.Width && !yellow; x += 2)
                        {
                            Color c = shown.GetPixel(x, y);
                            // Color.Yellow is (255, 255, 0). The thresholds allow for smoothing at
                            // the bar's edges while excluding grey and red pixels.
                            yellow = c.R > 200 && c.G > 200 && c.B < 100;
                        }
                    Assert.True(yellow);
                }
            }
        }
    }
}

/*
 * Runs the analysis algorithms on small hand-built inputs whose results can be worked out by hand.
 * The cases are intensity over saved project images, confluence from a mask, cell detection on a
 * down-scaled mask, a full cell-counting run and the fluorescence table. The project-based tests
 * build a project folder, save images per cycle, and then construct the algorithm over that
 * folder.
 */
using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace Tests.STATLibrary
{
    public class AlgorithmTests
    {
        [Fact]
        public void IntensityCalculatorGivesMinMeanAndMaxOfEachCycleImage()
        {
            string root = TestFolder.Make();
            string project = TestProject.Make(root, "TL_1", 1, 2, new Size(10, 4));
            // Each cycle's image is a plain level, 40 then 60, with its left half (x 0 to 4) set
            // to 80. Per cycle the minimum is therefore the plain level and the maximum 80. The
            // mean is (80 + 40) / 2 = 60, then (80 + 60) / 2 = 70.
            for (int cycle = 0; cycle < 2; cycle++)
                using (Bitmap image = TestProject.Plain(new Size(10, 4), 40 + cycle * 20))
                {
                    for (int x = 0; x < 5; x++) for (int y = 0; y < 4; y++) image.SetPixel(x, y, Color.FromArgb(80, 80, 80));
                    TestProject.SaveImage(project, 1, "BRIGHT", cycle, image);
                }
            var info = new Draw.ComponentInfo(root, new Size(302, 194), new Size(168, 168));
            var calculator = new Algorithm.Intensity.IntensityCalculator(info);
            // Only the first channel flag is set; the test expects BRIGHT to be filled and RFP to
            // stay null.
            calculator.StateMonitor.bExportChannel = new[] { true, false, false, false };
            calculator.StateMonitor.ExportPointInfo = info.projectManager.PlatePointList;

            Algorithm.Intensity.IntensityOfProject result = null;
            calculator.Run(ref result);

            // Well A01's first point holds one entry per cycle.
            Algorithm.Intensity.IntensityOfCycleImage cycles = result.BRIGHT.Find("A01").PointsIntensity[0];
            Assert.Equal(new double[] { 40, 60 }, cycles.GetMinArray());
            Assert.Equal(new double[] { 60, 70 }, cycles.GetAverageArray());
            Assert.Equal(new double[] { 80, 80 }, cycles.GetMaxArray());
            Assert.Null(result.RFP);
        }

        [Fact]
        public void ConfluenceInfoMeasuresTheFluorescenceInsideAndOutsideTheCellMask()
        {
            var size = new Size(4, 2);
            // GFP is the green byte of each BGR pixel; the left half is cell (mask 1).
            byte[] image = new byte[4 * 2 * 3];
            byte[] green = { 100, 200, 10, 30, 100, 200, 10, 30 };
            // Offset 1 of each 3-byte pixel is green; blue and red stay 0.
            for (int i = 0; i < 8; i++) image[i * 3 + 1] = green[i];
            // Mask entries 0, 1, 4 and 5 are cell, with greens 100, 200, 100, 200 averaging 150;
            // the rest are 10, 30, 10, 30, averaging 20.
            var confluence = new Algorithm.Confluence.ConfluenceInfo(size) { m_MaskImg = new byte[] { 1, 1, 0, 0, 1, 1, 0, 0 } };

            // The measurement runs before the draw call, which is given the 100 percent threshold.
            confluence.FlouscenceConfluence(Information.CHANNEL.GFP, size, image);
            confluence.FlouscenceConfluenceDraw(Information.CHANNEL.GFP, size, 100);

            Assert.Equal(150, confluence.m_CellAverage);
            Assert.Equal(20, confluence.m_BackgroundAverage);
            // Above 100% of the cell average: the 200s, half of the cell area.
            Assert.Equal(50, confluence.m_FlouresenceConfluence, 3);
        }

        [Fact]
        public void CellCountingDetectsRoundCellsAndAveragesTheirIntensity()
        {
            // The mask grid is a quarter of the image on each axis.
            var small = new Size(40, 20);
            byte[] mask = new byte[small.Width * small.Height];
            byte[] image = new byte[160 * 80];
            // Two discs sit at mask centres (10, 10) and (30, 10), at levels 100 and 200. Each has
            // radius 5 in the 40 × 20 mask and radius 20 around the centre times four in the 160 ×
            // 80 image.
            foreach (var cell in new[] { new { X = 10, Y = 10, Level = 100 }, new { X = 30, Y = 10, Level = 200 } })
            {
                for (int y = 0; y < small.Height; y++)
                    for (int x = 0; x < small.Width; x++)
                        if ((x - cell.X) * (x - cell.X) + (y - cell.Y) * (y - cell.Y) <= 25) mask[y * small.Width + x] = 255;
                for (int y = 0; y < 80; y++)
                    for (int x = 0; x < 160; x++)
                        if ((x - cell.X * 4) * (x - cell.X * 4) + (y - cell.Y * 4) * (y - cell.Y * 4) <= 400) image[y * 160 + x] = (byte)cell.Level;
            }

            List<Point> cells = Algorithm.Count.CellCounting.Detect(ref mask, 8, 8, small, 2);

            Assert.Equal(2, cells.Count);
            // Each disc is uniform, so the average over the two cells is (100 + 200) / 2 = 150.
            Assert.Equal(150, Algorithm.Count.CellCounting.GetAverageIntensity(ref image, cells, 6, 6, small));
        }

        [Fact]
        public void CellCountingRunsOverTheRfpImagesOfTheSelectedPoint()
        {
            string root = TestFolder.Make();
            var size = new Size(64, 48);
            string project = TestProject.Make(root, "TL_1", 1, 2, size);
            // A fixed seed keeps the noisy square the same on every run.
            var random = new System.Random(1);
            for (int cycle = 0; cycle < 2; cycle++)
                using (Bitmap image = TestProject.Plain(size, 20))
                {
                    // The 32 × 32 square from 8 to 39 is random grey noise on a plain level of 20.
                    for (int y = 8; y < 40; y++) for (int x = 8; x < 40; x++) { int v = random.Next(256); image.SetPixel(x, y, Color.FromArgb(v, v, v)); }
                    TestProject.SaveImage(project, 1, "RFP", cycle, image);
                }
            var counting = new Algorithm.Count.CellCounting(new Draw.ComponentInfo(root, new Size(302, 194), new Size(168, 168)));
            counting.SetDimeter(4);

            counting.run();

            // Only completion is checked: after both cycles, progress must read 100.
            Assert.Equal(100f, counting.ProcessPercent);
        }

        [Fact]
        public void FluorescenceValueTabulatesEachImageOfEachPoint()
        {
            var value = new Algorithm.Confluence.ConfluenceValue();
            // Index 0 feeds the Bright columns: percentages 35 and 60, and point lists of 1 and 2
            // entries that give the N column.
            value.Values[0].AddRange(new double[] { 35, 60 });
            value.Points[0].Add(new List<Point> { Point.Empty });
            value.Points[0].Add(new List<Point> { Point.Empty, Point.Empty });
            // Index 2 feeds the RFP ratio and average intensity columns; index 1 is left empty, so
            // the GFP column is DBNull.
            value.Values[2].AddRange(new double[] { 10, 20 });
            value.Points[2].Add(new List<Point>());
            value.Points[2].Add(new List<Point> { Point.Empty });
            value.AvgIntensity[2].AddRange(new double[] { 90, 95 });
            // One point key with two images gives two rows.
            var fluorescence = new Algorithm.Gating.FluorescenceValue(2) { ConfluenceValueList = new Dictionary<string, Algorithm.Confluence.ConfluenceValue> { { "A0100001", value } } };

            System.Data.DataTable table = fluorescence.ToDataTable();

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(60, table.Rows[1]["Bright(%)"]);
            Assert.Equal(2, table.Rows[1]["Bright(N)"]);
            Assert.Equal(20, table.Rows[1]["RFP/Br(%)"]);
            Assert.Equal(95, table.Rows[1]["Average Intensity RFP"]);
            Assert.Equal(System.DBNull.Value, table.Rows[1]["GFP/Br(%)"]);
        }
    }
}

/*
 * Checks that the library reads the folder layout and PROJECTINFO.XML that TestProject writes.
 * WorkSpace finds the project folders under a data folder, and ProjectManager parses one project's
 * settings and points. ComponentInfo opens the first project and returns raw image bytes, and the
 * Xml class writes confluence values into the project file and reads them back. Each test builds
 * its own folder with TestFolder.Make, so no state is shared between tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace Tests.STATLibrary
{
    public class ProjectTests
    {
        [Fact]
        public void WorkSpaceListsTheProjectFoldersOfTheDataFolder()
        {
            string root = TestFolder.Make();
            // Each folder holds only an empty PROJECTINFO root element, so the listing below
            // depends on the folders and their files, not on any project content.
            foreach (string name in new[] { "IMAGE_A", "SCAN_B" })
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(root, name)).FullName, "PROJECTINFO.XML"), "<PROJECTINFO/>");

            var workSpace = new Project.WorkSpace(root);

            // The names are sorted before comparing, so the order in which ProjectList returns the
            // folders does not affect the check.
            Assert.Equal(new[] { "IMAGE_A", "SCAN_B" }, System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Select(workSpace.ProjectList, d => d.Name), n => n));
            Assert.True(workSpace.PathValidate());
        }

        [Fact]
        public void ProjectManagerLoadsTheProjectFileWithItsPointsAndCycles()
        {
            // Two points in A01, three cycles and a 40x30 image. The cycle count appears only as
            // each point's BRIGHT and RFP counts in the TIMELAPSE section, so m_Cycle has to be
            // read from there.
            string project = TestProject.Make(TestFolder.Make(), "TL_1", 2, 3, new Size(40, 30));

            var manager = new Project.ProjectManager(project);

            Assert.Equal(Information.VESSELTYPE.WELL96, manager.ProjectInfo.m_VesselType);
            Assert.Equal(new Size(40, 30), manager.ProjectInfo.m_ImageResolution);
            Assert.Equal(Information.IMAGEFORMAT.PNG, manager.ProjectInfo.m_ImageFormat);
            Assert.Equal(3, manager.ProjectInfo.m_Cycle);
            // The flags follow the CHANNEL element's order of BRIGHT, GFP, RFP and DAPI, written
            // as TRUE, FALSE, TRUE, FALSE.
            Assert.Equal(new[] { true, false, true, false }, manager.ProjectInfo.m_bChannelSave);
            Assert.Equal(new[] { "A01", "A01" }, manager.PlatePointList.ConvertAll(p => p.WellString));
            Assert.Equal(new[] { 1, 2 }, manager.PlatePointList.ConvertAll(p => p.MoveIndex));
        }

        [Fact]
        public void ComponentInfoOpensTheFirstProjectAndReadsTheSelectedPointsImage()
        {
            string root = TestFolder.Make();
            string project = TestProject.Make(root, "TL_1", 1, 2, new Size(8, 6));
            using (Bitmap image = TestProject.Plain(new Size(8, 6), 77)) TestProject.SaveImage(project, 1, "BRIGHT", 1, image);

            // It is given the data folder rather than a project, and it opens TL_1, the only
            // project there.
            var info = new Draw.ComponentInfo(root, new Size(302, 194), new Size(168, 168));

            Assert.Equal("A01", info.GetCurrentSeletedWellString());
            byte[] buffer = info.GetImage(Information.CHANNEL.BRIGHT, 1);
            // One 8x6 image has 48 pixels of three bytes each, 144 bytes in all, and a grey fill
            // makes all three bytes of every pixel 77.
            Assert.Equal(8 * 6 * 3, buffer.Length);
            Assert.All(buffer, b => Assert.Equal(77, b));
        }

        [Fact]
        public void ComponentInfoShrinksAnImageOfOddSizeToEveryOtherPixel()
        {
            string root = TestFolder.Make();
            var size = new Size(5, 3);
            string project = TestProject.Make(root, "TL_1", 1, 2, size);
            using (Bitmap image = TestProject.Plain(size, 0))
            {
                // Each pixel's grey level is 10x + 100y, so row 0 reads 0, 10, 20, 30, 40 and
                // every expected byte follows from its coordinates.
                for (int y = 0; y < size.Height; y++) for (int x = 0; x < size.Width; x++) image.SetPixel(x, y, Color.FromArgb(10 * x + 100 * y, 10 * x + 100 * y, 10 * x + 100 * y));
                TestProject.SaveImage(project, 1, "BRIGHT", 1, image);
            }
            var info = new Draw.ComponentInfo(root, new Size(302, 194), new Size(168, 168));

            // The expected six bytes form a 2x1 result: halving 5x3 with integer division gives 2
            // columns and 1 row.
            byte[] buffer = info.GetImage(Information.CHANNEL.BRIGHT, "A01", 1, 1, 2);

            // Pixels (0,0) and (2,0) of the 5x3 image, three bytes each.
            Assert.Equal(new byte[] { 0, 0, 0, 20, 20, 20 }, buffer);
        }

        [Fact]
        public void ConfluenceValuesSavedInTheProjectFileLoadBack()
        {
            string project = TestProject.Make(TestFolder.Make(), "TL_1", 1, 2, new Size(8, 6));
            var manager = new Project.ProjectManager(project);
            Vessel.VesselInfo vessel = Draw.Plate.GetVesselPreviewInfo(new Vessel.PlateInfo(), Point.Empty, Information.VESSELTYPE.WELL96, Point.Empty, Size.Empty, Point.Empty, Size.Empty);
            var value = new Algorithm.Confluence.ConfluenceValue { WellIndex = 1, PointIndex = 1, nValue = 2 };
            value.Values[0] = new List<double> { 40, 55 };
            // Values[1] is left unset, so the round trip has to keep an empty slot apart from the
            // filled ones around it.
            value.Values[2] = new List<double> { 10, 20 };
            var xml = new Xml.Xml(Path.Combine(project, "PROJECTINFO.XML"));

            Assert.True(xml.SetConfluenceValue(manager.ProjectInfo, vessel, new Dictionary<string, Algorithm.Confluence.ConfluenceValue> { { "A0100001", value } }));
            Assert.True(xml.LoadConfluenceData(vessel, out Dictionary<string, Algorithm.Confluence.ConfluenceValue> loaded));

            Algorithm.Confluence.ConfluenceValue point = Assert.Single(loaded, p => p.Key == "A0100001").Value;
            Assert.Equal(new double[] { 40, 55 }, point.Values[0]);
            // The slot that was never set comes back null, not as an empty list.
            Assert.Null(point.Values[1]);
            Assert.Equal(new double[] { 10, 20 }, point.Values[2]);
        }
    }
}

/*
 * Two tests round-trip analysis results through Method.FileSerialize, which SaveData writes as
 * AnalysisData.osl in a folder named after the analysis type under the project's "Project
 * Analysis" folder, and which LoadData reads back from there. The second of them shows LoadData
 * giving null, not throwing, when the file names a type outside what it rebuilds. The third runs
 * the activation dongle check where no dongle is attached and expects every list to come back
 * empty.
 */
using System.Drawing;
using Xunit;

namespace Tests.STATLibrary
{
    public class LibraryTests
    {
        [Fact]
        public void FileSerializeKeepsAnAnalysisResultInTheProjectFolder()
        {
            string project = TestFolder.Make();
            var plate = new Algorithm.Intensity.IntensityOfWellPlate(new Algorithm.Intensity.Plate(Information.VESSELTYPE.WELL96, 12, 8));
            // Index 14 is the number that GetWellName must map back to "B03" after the load.
            var well = new Algorithm.Intensity.IntensityOfWell(new Algorithm.Intensity.Well("B03", 14, null));
            // One cycle image holding one single-image intensity; after loading, that cycle's
            // Average must read 50.
            well.PointsIntensity = new System.Collections.Generic.List<Algorithm.Intensity.IntensityOfCycleImage> { new Algorithm.Intensity.IntensityOfCycleImage { new Algorithm.Intensity.IntensityOfSingleImage(3, 50, 90) } };
            plate.SetIntensityWell("B03", well);
            var serialize = new Method.FileSerialize<Algorithm.Intensity.IntensityOfProject>(Information.AnalysisType.Whole_Intensity_Level, project);

            // Only the GFP plate is set, so the load is checked through GFP alone.
            serialize.SaveData(new Algorithm.Intensity.IntensityOfProject { GFP = plate });

            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(project, "Project Analysis", "Whole_Intensity_Level", "AnalysisData.osl")));
            Algorithm.Intensity.IntensityOfProject loaded = serialize.LoadData();
            Assert.Equal(50, loaded.GFP.Find("B03").PointsIntensity[0].Average);
            // A01 was never given a result, so Find must still return null after the round trip.
            Assert.Null(loaded.GFP.Find("A01"));
            Assert.Equal("B03", loaded.GFP.GetWellName(14));
        }

        [Fact]
        public void FileSerializeRebuildsNoTypeThatAnalysisDataDoesNotHold()
        {
            // A count result whose dictionary compares its keys with StringComparer.OrdinalIgnoreCase:
            // the file then names that comparer, a core-library type no analysis file holds.
            string project = TestFolder.Make();
            var serialize = new Method.FileSerialize<System.Collections.Generic.Dictionary<string, Algorithm.Confluence.CountValue>>(Information.AnalysisType.Attached_Cell_Counting, project);
            serialize.SaveData(new System.Collections.Generic.Dictionary<string, Algorithm.Confluence.CountValue>(System.StringComparer.OrdinalIgnoreCase) { { "A0100001", new Algorithm.Confluence.CountValue() } });

            // The load is refused as a whole and yields null, not a dictionary with its keys.
            Assert.Null(serialize.LoadData());
            // The same result with the default comparer loads.
            serialize.SaveData(new System.Collections.Generic.Dictionary<string, Algorithm.Confluence.CountValue> { { "A0100001", new Algorithm.Confluence.CountValue() } });
            // The second SaveData overwrites the same file; a default CountValue comes back with
            // WellIndex -1.
            Assert.Equal(-1, serialize.LoadData()["A0100001"].WellIndex);
        }

        [Fact]
        public void DongleCheckFindsNoDongleHere()
        {
            var dongles = new global::STATLibrary.Activation.ClassActivation.DongleInfo();
            bool? completed = null;
            // Stays null until CheckDevice calls back, so the assertion below also proves the
            // callback ran before CheckDevice returned.
            dongles.CheckDeviceComplete = subControl => completed = subControl;

            dongles.CheckDevice();

            Assert.False(completed);
            Assert.Empty(dongles.MasterList);
            Assert.Empty(dongles.SlaveList);
            // With no masters found, a status query for BASICSTAT also returns an empty result.
            Assert.Empty(dongles.CheckAllMasterStatus(global::STATLibrary.Activation.ClassActivation.BASICSTAT, true));
        }
    }
}

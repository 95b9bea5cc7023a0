using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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

        static global::STATLibrary.Common.FormConfluence OpenAnalysis(global::STATLibrary.Common.FormMain main, string analysis)
        {
            Assert.True((bool)Call(main, "AnalysisSelectComplete", analysis, null));
            var form = main.OwnedForms.OfType<global::STATLibrary.Common.FormConfluence>().Last();
            System.IntPtr handle = form.Handle;
            return form;
        }

        /// <summary>Runs the analysis over every cycle of well A01 (export panel: the well, Apply;
        /// "save" is answered OK) and waits for the result file and for the run's last step, which
        /// sets the well states anew.</summary>
        static void RunOverThePlate(global::STATLibrary.Common.FormConfluence form, string project, string file)
        {
            object wellStates = Get<object>(form, "m_bWellStatus");
            Click(form, "btnStartAnalysis_MouseUp");
            ClickFirstWell(Get<Control>(form, "picExportPlate"), 12, 8);
            Click(form, "btnApply_MouseUp");
            Assert.True(Until(() => File.Exists(Path.Combine(project, "Project Analysis", file)) && Get<object>(form, "m_bWellStatus") != wellStates, 120));
        }

        [Fact]
        public void GrowthCurveResultsAreSavedAndLoadBack()
        {
            string root = DataFolder("TL_1", 1, 2, Camera);
            using (var main = Open(root, true))
            {
                var form = OpenAnalysis(main, "Growth_Curve");
                RunOverThePlate(form, Path.Combine(root, "TL_1"), Path.Combine("Groth Curve", "ConfluenceValueList.osl"));

                var saved = (Dictionary<string, Algorithm.Confluence.ConfluenceValue>)Call(form, "LoadAnalysisBasic");
                Assert.Equal(2, saved["A0100001"].Values[0].Count);
            }
        }

        [Fact]
        public void ASingleImageRunShowsItsResultOnceTheWorkIsDone()
        {
            using (var main = Open(DataFolder("TL_1", 1, 1, Camera), true))
            {
                var form = OpenAnalysis(main, "Growth_Curve");

                Click(form, "btnConfluence_MouseUp");

                var param = Get<Algorithm.Count.ClassFindMaxima>(form, "m_FindMaxima").m_AnalysisParam;
                Assert.True(Until(() => param.m_bResult[0], 120));
                Assert.Equal("A01_00001", Get<DataGridView>(form, "ListResult").Rows[0].Cells["Position"].Value);
            }
        }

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

        [Fact]
        public void ScratchResultsAreSavedAndLoadBack()
        {
            string root = DataFolder("TL_1", 1, 2, Camera);
            using (var main = Open(root, true))
            {
                var form = OpenAnalysis(main, "Scratch");
                RunOverThePlate(form, Path.Combine(root, "TL_1"), Path.Combine("Scratch STAT", "Wound_Analysis.osl"));

                var saved = (Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2>)Call(form, "LoadAnalysisScratch");
                Assert.Equal(2, saved["A0100001"].m_DataValues[global::MapEditor.PlateMap.WOUND_CONFLUENCE][0].Count);
            }
        }

        [Fact]
        public void SingleSpheroidResultsAreSavedAndLoadBack()
        {
            string root = DataFolder("TL_1", 1, 1, Camera);
            using (var main = Open(root, true))
            {
                var form = OpenAnalysis(main, "Single_Spheroid");
                RunOverThePlate(form, Path.Combine(root, "TL_1"), Path.Combine("Single Spheroid", "Single_Spheroid.osl"));

                var saved = (Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2>)Call(form, "LoadAnalysisSpheroid");
                Assert.True(saved.ContainsKey("A0100001"));
            }
        }

        [Fact]
        public void CellCountingResultsAreSavedAndLoadBack()
        {
            string root = DataFolder("TL_1", 1, 2, new Size(64, 48));
            using (var main = Open(root, true))
            {
                Assert.True((bool)Call(main, "AnalysisSelectComplete", "Attached_Cell_Counting", null));

                var saved = new Method.FileSerialize<Dictionary<string, Algorithm.Confluence.CountValue>>(Information.AnalysisType.Attached_Cell_Counting, Path.Combine(root, "TL_1")).LoadData();
                Assert.Equal(2, saved["A0100001"].CountValues[2].Count);
                Assert.Contains(main.OwnedForms, f => f is global::MapEditor.FormDataView);
            }
        }

        [Fact]
        public void WholeIntensityResultsAreSavedAndLoadBack()
        {
            string root = DataFolder("TL_1", 1, 2, new Size(64, 48));
            using (var main = Open(root, true))
            {
                Assert.True((bool)Call(main, "AnalysisSelectComplete", "Whole_Intensity_Level", null));

                var saved = new Method.FileSerialize<Algorithm.Intensity.IntensityOfProject>(Information.AnalysisType.Whole_Intensity_Level, Path.Combine(root, "TL_1")).LoadData();
                Assert.NotNull(saved.IntensityOfWellPlates[2]);
            }
        }
    }
}

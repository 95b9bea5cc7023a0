using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Tests.Viewer.ViewerHost;

namespace Tests.Viewer
{
    /// <summary>The data viewer's own jobs (global::STATLibrary.Common.FormMain).</summary>
    public class DataViewerTests
    {
        static readonly Size Small = new Size(64, 48);

        static string[] ProjectRows(Form form)
        {
            return Get<DataGridView>(form, "FolderList").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
        }

        [Fact]
        public void TheDataFolderListsItsProjects()
        {
            string root = DataFolder("TL_1", 1, 2, Small);
            AddProject(root, "TL_2", 1, 2, Small);

            using (var form = Open(root))
            {
                Assert.Equal(new[] { "TL_1", "TL_2" }, ProjectRows(form).OrderBy(n => n));
                Assert.Contains(root, Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
            }
        }

        [Fact]
        public void SelectingAProjectLoadsItsImages()
        {
            string root = DataFolder("TL_1", 1, 2, Small);
            AddProject(root, "TL_2", 2, 5, Small);

            using (var form = Open(root))
            {
                DataGridView list = Get<DataGridView>(form, "FolderList");
                list.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "TL_2").Cells[0].Selected = true;

                Assert.Equal("TL_2", Get<Draw.ComponentInfo>(form, "m_DrawComponentInfo").projectManager.getProjectName());
                Assert.Equal("00005", Get<Label>(form, "lblTotalCycle").Text);
                Assert.Equal(Small.Width * Small.Height * 3, Get<Draw.PreviewImage>(form, "m_Preview").m_PreviewImage.Length);
            }
        }

        [Fact]
        public void TheChosenAnalysisOpensTheAnalysisWindow()
        {
            using (var form = Open(DataFolder("TL_1", 1, 2, Small)))
            {
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form select = Application.OpenForms.OfType<global::STATLibrary.Common.FormAnalysisSelect>().FirstOrDefault();
                    if (select == null) return;
                    timer.Stop();
                    Click(select, "AnalysisButton_MouseUp", select.Controls.Find("Growth_Curve", true)[0]);
                };
                timer.Start();

                Click(form, "btnSelectAnalysis_MouseUp");

                Assert.Contains(form.OwnedForms, f => f is global::STATLibrary.Common.FormConfluence && f.Text.EndsWith("Growth Curve"));
            }
        }

        [Fact]
        public void PlaybackRunsToTheLastCycleAndStepsBack()
        {
            using (var form = Open(DataFolder("TL_1", 1, 3, Small)))
            {
                Click(form, "btnPlay_MouseUp");
                Assert.True(Until(() => Get<int>(form, "m_nImageSelectedIndex") == 2 && !Get<bool>(form, "m_bShowTimelapseImagesThread")));

                Click(form, "btnSlowPlay_MouseUp");
                Assert.Equal(1, Get<int>(form, "m_nImageSelectedIndex"));
                Click(form, "btnRewind_MouseUp");
                Assert.Equal("00001", Get<Label>(form, "lblCurrCycleIndex").Text);
            }
        }

        [Fact]
        public void ChannelMergeShowsTheChannelsSwitchedOnAndSavesThem()
        {
            using (var form = Open(DataFolder("TL_1", 1, 1, Small)))
            {
                byte[] merged = Get<Draw.PreviewImage>(form, "m_Preview").m_PreviewImage;
                Assert.True(merged[2] > merged[1]);

                Click(form, "chkMergeChannel_MouseUp", Get<Control>(form, "btnRFP"));

                Assert.False(Get<bool[]>(form, "m_PreviewMode")[2]);
                byte[] bright = Get<Draw.PreviewImage>(form, "m_Preview").m_PreviewImage;
                Assert.Equal(bright[1], bright[2]);

                string folder = TestFolder.Make();
                Tests.MapEditor.Ui.FileName(Path.Combine(folder, "merged.png"));
                Click(form, "btnMergeSave_MouseUp");
                // Saved with the program's extension for the format.
                using (Bitmap saved = new Bitmap(Path.Combine(folder, "merged.PNG")))
                    Assert.Equal(Small, saved.Size);
            }
        }

        [Fact]
        public void AFolderWithoutProjectsListsNothingAndOffersNoAnalysis()
        {
            using (var form = Open(TestFolder.Make()))
            {
                Assert.Empty(ProjectRows(form));
                Assert.False(Get<Control>(form, "btnSelectAnalysis").Enabled);
            }
        }

        [Fact]
        public void TheScratchEditionStaysLockedWithoutALicenceKey()
        {
            var form = new global::STATLibrary.Common.FormMain(Information.ViewerInfo.ViewerType.SCRATCH, DataFolder("TL_1", 1, 1, Small));
            using (form)
                Assert.False(Get<Control>(form, "btnSelectAnalysis").Enabled);
        }
    }
}

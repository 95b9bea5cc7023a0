using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;
using static Tests.DataTab.DataTab;

namespace Tests.DataTab
{
    /// <summary>The data tab's jobs on projects the tests lay out as the time-lapse writes them.</summary>
    public class DataTabTests
    {
        static readonly bool[] BrightRfp = { true, false, true, false };
        static readonly Size Small = new Size(64, 48);

        // Job 1: the tab lists the time-lapse projects by name, opens the first and fills its lists.
        [Fact]
        public void ListsAndOpensAProject()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "B run", 2, 3, BrightRfp, Small);
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "A run", 1, 2, BrightRfp, Small);
                FormData data = Open(main);
                DataGridView list = Get<DataGridView>(data, "FolderList");
                Assert.Equal(new object[] { "A run", "B run" }, list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value));
                Assert.Equal("A run", Get<Label>(data, "txtTitle").Text);
                Assert.True(Get<DataGridView>(data, "drvInfo").Rows.Count > 0);
                Assert.Equal(2, Get<FOLDERLISTINFO[]>(data, "m_ImageList")[0].m_List.Count);

                list.CurrentCell = list.Rows[1].Cells["Name"];
                Assert.Equal("B run", Get<Label>(data, "txtTitle").Text);
                Assert.Equal(3, Get<FOLDERLISTINFO[]>(data, "m_ImageList")[2].m_List.Count);
            }
        }

        // Job 2: a well picked on the plate shows its image; a middle-button drag measures on it.
        [Fact]
        public void PicksAWellAndMeasures()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "run", 2, 2, new[] { true, false, false, false }, Small);
                FormData data = Open(main);
                Bitmap shown = PickA01(data);
                Assert.NotNull(shown);
                Color c = shown.GetPixel(shown.Width / 2, shown.Height / 2);
                Assert.Equal(50, c.G);

                Bitmap measured = NewView(data, () =>
                {
                    Click(data, "picView_MouseDown", null, new MouseEventArgs(MouseButtons.Middle, 1, 100, 300, 0));
                    Click(data, "picView_MouseMove", null, new MouseEventArgs(MouseButtons.Middle, 0, 400, 300, 0));
                    Wait(() => false, 300);
                    Click(data, "picView_MouseUp", null, new MouseEventArgs(MouseButtons.Middle, 1, 400, 300, 0));
                });
                Assert.True(Get<bool>(data, "m_bDisplaySize"));
                Assert.Equal(Color.Red.ToArgb(), measured.GetPixel(250, 300).ToArgb());
            }
        }

        // Job 4: the RFP channel taken out of the overlay leaves the bright image alone.
        [Fact]
        public void ChannelOverlay()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "run", 1, 1, BrightRfp, Small);
                FormData data = Open(main);
                Color merged = PickA01(data).GetPixel(300, 300);
                Color bright = NewView(data, () => Click(data, "chkMergeChannel_MouseUp", Get<ControlButton>(data, "chkRFPMerge"))).GetPixel(300, 300);
                Assert.Equal(Color.FromArgb(50, 50, 50).ToArgb(), bright.ToArgb());
                Assert.NotEqual(bright, merged);
                Assert.False(Get<bool[]>(data, "m_PreviewMode")[2]);
            }
        }

        // Job 5: brightness up and contrast down on the bright channel change the picture; Default puts both back.
        [Fact]
        public void BrightnessContrastAndDefaults()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "run", 1, 1, new[] { true, false, false, false }, Small);
                FormData data = Open(main);
                Color plain = PickA01(data).GetPixel(10, 10);
                Color brighter = NewView(data, () => { for (int i = 0; i < 20; i++) Click(data, "btnEdit_MouseUp", Get<ControlButton2>(data, "btnEditBBUp")); }).GetPixel(10, 10);
                Assert.Equal("120", Get<Label>(data, "txtBrightBrightness").Text);
                Assert.True(brighter.G > plain.G);
                NewView(data, () => Click(data, "btnEdit_MouseUp", Get<ControlButton2>(data, "btnEditBCDown")));
                Assert.Equal("-1", Get<Label>(data, "txtBrightContrast").Text);
                Assert.Equal(-1, Get<double[]>(data, "m_SnapImageContrast")[0]);
                Color back = NewView(data, () => Click(data, "btnOverrayDefault_MouseUp_1")).GetPixel(10, 10);
                Assert.Equal(plain, back);
                Assert.Equal("100", Get<Label>(data, "txtBrightBrightness").Text);
            }
        }

        // Job 6: scale bar and time stamp are drawn over the picture.
        [Fact]
        public void ScaleBarAndTimeStamp()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "run", 1, 1, new[] { true, false, false, false }, Small);
                FormData data = Open(main);
                Bitmap plain = PickA01(data);
                Bitmap bar = NewView(data, () => Click(data, "lblScaleBar_MouseUp"));
                Size view = bar.Size;
                Assert.NotEqual(plain.GetPixel(30, view.Height - 35), bar.GetPixel(30, view.Height - 35));
                Bitmap stamp = NewView(data, () => Click(data, "btnTimeStamp_MouseUp"));
                Assert.Equal(Color.Black.ToArgb(), stamp.GetPixel(view.Width - 30, view.Height - 39).ToArgb());
            }
        }
    }
}

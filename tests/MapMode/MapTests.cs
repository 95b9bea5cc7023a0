using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.MapMode
{
    /// <summary>Map mode of the main window on the stand-ins: a 2 x 2 bright-field map of well A01 of the 6-well plate.</summary>
    [Collection("MainWindow")]
    public class MapTests
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly MainWindow.MainWindow w;
        public MapTests(MainWindow.MainWindow w) { this.w = w; }

        string Well => Path.Combine(w.Dir, "MAP", "VESSELTYPE6", "A01");
        MAPINFO Map => (MAPINFO)w["m_MapInfo"];
        FormMapNavigator Navigator => w.Form.Controls.OfType<FormMapNavigator>().SingleOrDefault();

        /// <summary>A press the window answers with a modal dialog: posted, not waited for.</summary>
        void Post(Control c, string on = "OnMouseUp") =>
            w.Form.BeginInvoke(new Action(() => typeof(Control).GetMethod(on, All).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) })));

        static void Mouse(Control c, string on, int x, int y) =>
            typeof(Control).GetMethod(on, All).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

        /// <summary>Map mode on, the make-map panel with a 2 x 2 range, Make Map on the current well (the alert
        /// answered OK); back once the navigator is up.</summary>
        void MakeMap()
        {
            if (!(bool)w["m_bMapMode"]) w.Click("btnMapMode");
            w.Click("btnMakeMapLoad");
            Assert.True(w.Control<Panel>("panMapmode").Visible);
            w.Ui(() => { w.Control<ComboBox>("cmbMapRangeX").SelectedIndex = 2; w.Control<ComboBox>("cmbMapRangeY").SelectedIndex = 2; });
            w.Answer("FormAlertMessage", f => MainWindow.MainWindow.Press(f, "btnOK_Click"));
            Post(w.Control<Control>("btnMakeMap"));
            MainWindow.MainWindow.Wait(() => Navigator != null, 90);
            w.Ui(() => { });
        }

        void LeaveMapMode()
        {
            if ((bool)w["m_bMapMode"]) w.Click("btnMapMode");
        }

        // Job 12: Make Map captures the 2 x 2 tiles of the current well under MAP\<vessel>\A01\BRIGHT, stitches them,
        // records the well in MAPINFO.XML and opens the map navigator.
        [Fact]
        public void MakeMapWritesTheTilesTheStitchAndMapInfo()
        {
            try
            {
                MakeMap();
                string bright = Path.Combine(Well, "BRIGHT");
                Assert.Equal(new[] { "00001.JPG", "00002.JPG", "00003.JPG", "00004.JPG", "STITCH.JPG" },
                    Directory.GetFiles(bright).Select(Path.GetFileName).OrderBy(n => n).ToArray());
                using (Bitmap stitch = new Bitmap(Path.Combine(bright, "STITCH.JPG")))
                    Assert.Equal(CAMERA.CameraResolution, stitch.Size);
                MAPINFO saved = new MAPINFO();
                Assert.True(((ClassXml)w.Form.m_MapXml).LoadMapInfo(ref saved, "A01"));
                Assert.Equal((2, 2, 4), (saved.ScanRangeX, saved.ScanRangeY, saved.CompletePoint.Count));
                Assert.True(saved.Channel[0]);
            }
            finally { LeaveMapMode(); }
        }

        // Job 12, FormMapNavigator: dragging the selection a quarter of the map right and down centres it on the lower
        // right tile and the stage moves there; minimise folds the window to its title and back; refresh renders the
        // map into the preview; close shuts the navigator.
        [Fact]
        public void NavigatorDragMovesTheStageAndItsButtonsWork()
        {
            try
            {
                MakeMap();
                FormMapNavigator navi = Navigator;
                PictureBox view = (PictureBox)typeof(FormMapNavigator).GetField("picView", All).GetValue(navi);
                Size size = (Size)typeof(FormMapNavigator).GetField("m_ViewSize", All).GetValue(navi);
                Point from = new Point(size.Width / 2, size.Height / 2), to = new Point(size.Width * 3 / 4, size.Height * 3 / 4);
                w.Ui(() => { Mouse(view, "OnMouseDown", from.X, from.Y); Mouse(view, "OnMouseMove", to.X, to.Y); Mouse(view, "OnMouseUp", to.X, to.Y); });
                PLATEPOINT tile = Map.CompletePoint[2];   // the serpentine's third tile: lower right
                MainWindow.MainWindow.Wait(() => Math.Abs(w.Serial.m_StagePosition.X - tile.X) < 20 && Math.Abs(w.Serial.m_StagePosition.Y - tile.Y) < 20);

                w.Ui(() => MainWindow.MainWindow.Press(navi, "btnMinimize_MouseUp"));
                Assert.Equal(37, navi.Height);
                w.Ui(() => MainWindow.MainWindow.Press(navi, "btnMinimize_MouseUp"));
                Assert.Equal(347, navi.Height);

                PictureBox preview = w.Control<PictureBox>("picView");
                Image before = preview.Image;
                Post((Control)typeof(FormMapNavigator).GetField("btnRefresh", All).GetValue(navi));
                MainWindow.MainWindow.Wait(() => !(bool)w["m_bMapImageRendering"] && preview.Image != before, 30);

                w.Ui(() => MainWindow.MainWindow.Press(navi, "btnClose_MouseUp"));
                Assert.Null(Navigator);
                Assert.Equal(IntPtr.Zero, (IntPtr)w["m_MapNaviHandle"]);
            }
            finally { LeaveMapMode(); }
        }
    }
}

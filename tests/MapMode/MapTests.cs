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
        void MakeMap(Action onPanel = null, bool navigator = true)
        {
            if (!(bool)w["m_bMapMode"]) w.Click("btnMapMode");
            w.Click("btnMakeMapLoad");
            Assert.True(w.Control<Panel>("panMapmode").Visible);
            w.Ui(() => { w.Control<ComboBox>("cmbMapRangeX").SelectedIndex = 2; w.Control<ComboBox>("cmbMapRangeY").SelectedIndex = 2; });
            onPanel?.Invoke();
            w.Answer("FormAlertMessage", f => MainWindow.MainWindow.Press(f, "btnOK_Click"));
            Post(w.Control<Control>("btnMakeMap"));
            if (navigator) Ready(90);
        }

        /// <summary>Once the navigator is up and the progress dialog gone (the window is enabled again).</summary>
        void Ready(int seconds) => MainWindow.MainWindow.Wait(() => Navigator != null && w.Form.Enabled, seconds);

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

        // Job 12: a well stored in the older layout, one NSCAN count for both axes, loads with that count on each axis.
        [Fact]
        public void MapInfoOfTheOlderLayoutLoadsItsSingleScanCount()
        {
            string path = Path.Combine(w.Dir, "OLDMAPINFO.XML");
            File.WriteAllText(path, "<" + ClassXml.XML_MAPINFO + "/>");
            ClassXml xml = new ClassXml(path);
            xml.AddMapInfo(new MAPINFO { WellIndex = "A01", ScanRangeX = 3, ScanRangeY = 3, Divide = 1 });
            var doc = new System.Xml.XmlDocument();
            doc.Load(path);
            System.Xml.XmlNode well = doc.SelectSingleNode(ClassXml.XML_MAPINFO + "/" + ClassXml.XML_WELLINFO + "/A01");
            well.RemoveChild(well.SelectSingleNode(ClassXml.XML_NSCANX));
            well.RemoveChild(well.SelectSingleNode(ClassXml.XML_NSCANY));
            well.AppendChild(doc.CreateElement(ClassXml.XML_NSCAN)).InnerText = "3";
            doc.Save(path);
            MAPINFO loaded = new MAPINFO();
            Assert.True(xml.LoadMapInfo(ref loaded, "A01"));
            Assert.Equal((3, 3), (loaded.ScanRangeX, loaded.ScanRangeY));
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

        // Job 12, FormMapNavigator away from the map's well: with the stage moved on to A02 and A01's 3 x 1 map loaded
        // again, dropping the selection on the map's bottom margin, below the scanned tiles, moves nothing and the progress
        // wait shown for the move goes.
        [Fact]
        public void NavigatorDropBelowTheTilesOfAnotherWellsMapEndsItsWait()
        {
            VESSELINFO vessel = w.Form.m_PreviewVesselInfo.m_VesselInfo;
            PLATEPOINT first = ((List<PLATEPOINT>)w["m_PlateDefaultPoint"])[0], second = ((List<PLATEPOINT>)w["m_PlateDefaultPoint"])[1];
            try
            {
                MakeMap(() => w.Ui(() => { w.Control<ComboBox>("cmbMapRangeX").SelectedIndex = 3; w.Control<ComboBox>("cmbMapRangeY").SelectedIndex = 1; }));
                w.Release("picPlate", MouseButtons.Left, (int)(vessel.DrawPlateArea.X + 1.5 * vessel.DrawHorizonDistance), (int)(vessel.DrawPlateArea.Y + 0.5 * vessel.DrawVerticalDistance));
                MainWindow.MainWindow.Wait(() => w.Form.m_PreviewVesselInfo.m_VesselInfo.PointIndex == 2 && w.Serial.m_StagePosition.X == second.X && w.Serial.m_StagePosition.Y == second.Y);
                Tests.OptionMode.Dialogs.Idle(w);
                w.Release("picPlate", MouseButtons.Right, (int)(vessel.DrawPlateArea.X + 0.5 * vessel.DrawHorizonDistance), (int)(vessel.DrawPlateArea.Y + 0.5 * vessel.DrawVerticalDistance));
                Post(w.Control<Control>("btnLoadMap"));
                Ready(30);
                Tests.OptionMode.Dialogs.Idle(w);

                FormMapNavigator navi = Navigator;
                PictureBox view = (PictureBox)typeof(FormMapNavigator).GetField("picView", All).GetValue(navi);
                Size size = (Size)typeof(FormMapNavigator).GetField("m_ViewSize", All).GetValue(navi);
                w.Ui(() => { Mouse(view, "OnMouseDown", size.Width / 2, size.Height / 2); Mouse(view, "OnMouseMove", size.Width / 2, size.Height * 2); Mouse(view, "OnMouseUp", size.Width / 2, size.Height * 2); });
                Tests.OptionMode.Dialogs.Idle(w);
                Assert.Equal((second.X, second.Y), (w.Serial.m_StagePosition.X, w.Serial.m_StagePosition.Y));
            }
            finally
            {
                // Back to A01, where the tests after make their maps.
                w.Release("picPlate", MouseButtons.Left, (int)(vessel.DrawPlateArea.X + 0.5 * vessel.DrawHorizonDistance), (int)(vessel.DrawPlateArea.Y + 0.5 * vessel.DrawVerticalDistance));
                MainWindow.MainWindow.Wait(() => w.Form.m_PreviewVesselInfo.m_VesselInfo.PointIndex == 1 && w.Serial.m_StagePosition.X == first.X && w.Serial.m_StagePosition.Y == first.Y);
                Tests.OptionMode.Dialogs.Idle(w);
                LeaveMapMode();
            }
        }

        // Job 12, load map: back in map mode, a right click on well A01 picks its map and Load Map rebuilds it from
        // MAP\<vessel>\A01 (MAPINFO.XML and the stitch), shows it and opens the navigator.
        [Fact]
        public void LoadMapReadsTheWellsMapBack()
        {
            try
            {
                MakeMap();
                LeaveMapMode();
                w.Click("btnMapMode");
                Assert.Null(Navigator);
                VESSELINFO vessel = w.Form.m_PreviewVesselInfo.m_VesselInfo;
                w.Release("picPlate", MouseButtons.Right, (int)(vessel.DrawPlateArea.X + 0.5 * vessel.DrawHorizonDistance), (int)(vessel.DrawPlateArea.Y + 0.5 * vessel.DrawVerticalDistance));
                Assert.Equal(0, (int)w["m_nSelectedPlateIndex"]);
                w["m_MapInfo"] = new MAPINFO();
                Post(w.Control<Control>("btnLoadMap"));
                Ready(30);
                Assert.Equal("A01", Map.WellIndex);
                Assert.True(Map.bMakeMap);
                Assert.Equal(4, Map.CompletePoint.Count);
                Assert.Equal(CAMERA.CameraResolution.Width * CAMERA.CameraResolution.Height * 3, Map.MapImage[0].Length);
            }
            finally { LeaveMapMode(); }
        }

        // Job 12, whole well: the map range is set to cover the well's diameter in fields of view.
        [Fact]
        public void WholeWellSizesTheMapToTheWell()
        {
            try
            {
                w.Click("btnMapMode");
                w.Click("btnMakeMapLoad");
                w.Click("btnMapHoleWell");
                VESSELINFO vessel = w.Form.m_PreviewVesselInfo.m_VesselInfo;
                Size view = w.Form.m_MagnificationInfo.ViewResolution;
                int x = w.Control<ComboBox>("cmbMapRangeX10").SelectedIndex * 10 + w.Control<ComboBox>("cmbMapRangeX").SelectedIndex;
                int y = w.Control<ComboBox>("cmbMapRangeY10").SelectedIndex * 10 + w.Control<ComboBox>("cmbMapRangeY").SelectedIndex;
                Assert.InRange(x * view.Width - 2 * vessel.UpRadiusX, 0, view.Width);
                Assert.InRange(y * view.Height - 2 * vessel.UpRadiusY, 0, view.Height);
                w.Click("btnMapModeCancel");
                Assert.False(w.Control<Panel>("panMapmode").Visible);
            }
            finally { LeaveMapMode(); }
        }

        // Job 12, separate channels: with bright field and GFP chosen, the separate-channel map captures each
        // channel's tiles into its own folder.
        [Fact]
        public void SeparateChannelMapWritesEachChannelsTiles()
        {
            try
            {
                MakeMap(() => { w.Click("chkGFPMap"); w.Click("btnMakeMapSeperateCh"); });
                foreach (string channel in new[] { "BRIGHT", "GFP" })
                    Assert.Equal(new[] { "00001.JPG", "00002.JPG", "00003.JPG", "00004.JPG", "STITCH.JPG" },
                        Directory.GetFiles(Path.Combine(Well, channel)).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            }
            finally
            {
                w.Click("chkGFPMap");
                w.Click("btnMakeMapSeperateCh");
                LeaveMapMode();
            }
        }

        // Job 12, separate channels on a rotated image: a 1 x 2 map (odd columns, even rows) steps its rows as far apart
        // as the single map does, the step shortened for the rotation by the row range.
        [Fact]
        public void SeparateChannelMapOfARotatedImageStepsAsTheSingleMap()
        {
            Action range = () => w.Ui(() => { w.Control<ComboBox>("cmbMapRangeX").SelectedIndex = 1; w.Control<ComboBox>("cmbMapRangeY").SelectedIndex = 2; });
            Func<(int, int)> steps = () => (Map.CompletePoint[1].X - Map.CompletePoint[0].X, Map.CompletePoint[1].Y - Map.CompletePoint[0].Y);
            w.Form.m_PreviewVesselInfo.m_ImageAngle = 1;
            try
            {
                MakeMap(range);
                (int, int) single = steps();
                LeaveMapMode();
                MakeMap(() => { range(); w.Click("btnMakeMapSeperateCh"); });
                Assert.Equal(single, steps());
            }
            finally
            {
                w.Form.m_PreviewVesselInfo.m_ImageAngle = 0;
                if (w.Control<ControlButton2>("btnMakeMapSeperateCh").m_bLock) w.Click("btnMakeMapSeperateCh");
                LeaveMapMode();
            }
        }

        // Job 12, the mistake the code checks for: Make Map with no channel chosen says so and makes nothing.
        [Fact]
        public void MakeMapWithoutAChannelIsRefused()
        {
            try
            {
                w.Click("btnMapMode");
                w.Click("btnMakeMapLoad");
                w.Click("chkBrightMap");
                string said = null;
                w.Answer("FormAlertMessage", f => { said = f.Controls.OfType<Control>().Aggregate("", (a, c) => a + " " + Texts(c)); MainWindow.MainWindow.Press(f, "btnOK_Click"); });
                w.Click("btnMakeMap");
                Assert.Contains("Select one or more channels", said);
                Assert.False((bool)w["m_bMakeMapThread"]);
                Assert.True(w.Control<Panel>("panMapmode").Visible);
            }
            finally
            {
                w.Click("chkBrightMap");
                LeaveMapMode();
            }
        }

        // Job 12, FormMapPositionEditor: in option mode Make Map opens the position editor on the new map; add two
        // positions, pick one and delete it, clear, add one and apply: the main window gets one new option point,
        // at the map's centre.
        [Fact]
        public void PositionEditorAddsTheAppliedPositions()
        {
            List<PLATEPOINT> options = (List<PLATEPOINT>)w["m_PlateOptionPoint"];
            int before = options.Count;
            var counts = new List<int>();
            try
            {
                w.Click("btnOptionMode");
                w.Answer("FormMapPositionEditor", f =>
                {
                    var editor = (FormMapPositionEditor)f;
                    MainWindow.MainWindow.Press(f, "btnPositionAdd_MouseUp");
                    MainWindow.MainWindow.Press(f, "btnPositionAdd_MouseUp");
                    counts.Add(editor.m_PositionList.Count);
                    Size size = (Size)typeof(FormMapPositionEditor).GetField("m_ViewSize", All).GetValue(f);
                    typeof(FormMapPositionEditor).GetMethod("picView_MouseDown", All).Invoke(f, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, size.Width / 2, size.Height / 2, 0) });
                    MainWindow.MainWindow.Press(f, "btnPositionDelete_MouseUp");
                    counts.Add(editor.m_PositionList.Count);
                    MainWindow.MainWindow.Press(f, "btnClear_MouseUp");
                    counts.Add(editor.m_PositionList.Count);
                    MainWindow.MainWindow.Press(f, "btnPositionAdd_MouseUp");
                    MainWindow.MainWindow.Press(f, "btnApply_MouseUp");
                });
                MakeMap(navigator: false);
                MainWindow.MainWindow.Wait(() => options.Count == before + 1 && (IntPtr)w["m_MapPositionHandle"] == IntPtr.Zero && w.Form.Enabled, 90);
                Assert.Equal(new[] { 2, 1, 0 }, counts);
                MAPINFO saved = new MAPINFO();
                Assert.True(((ClassXml)w.Form.m_MapXml).LoadMapInfo(ref saved, "A01"));
                PLATEPOINT added = options.Last(), centre = saved.MapLoadPoint;
                Assert.True(added.bSelected);
                Assert.Equal((centre.X, centre.Y), (added.X, added.Y));
                Assert.Equal((centre.X, centre.Y), (Map.MapLoadPoint.X, Map.MapLoadPoint.Y));
            }
            finally
            {
                options.RemoveRange(before, options.Count - before);
                LeaveMapMode();
                w.Click("btnPreviewMode");
            }
        }

        static string Texts(Control c) => c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Texts));
    }
}

/*
 * Drives the data tab end to end. Each test lays out projects on disk with MakeProject and opens
 * the tab through Open on a hidden FormMain. It then calls the tab's private handlers by name and
 * reads its private fields through the DataTab helpers. Pictures are checked by pixel level:
 * MakeProject sets that level from cycle and point (40 + 40·cycle + 10·point), and merged views
 * add the levels of the channels. Checks wait on the UI with Wait, Shown or NewView, because the
 * tab loads images on pool threads and background workers. Each test disposes its FormMain, and
 * the Disposed handler Open added then stops and closes the tab.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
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
        /// <summary>
        /// Channel flags indexed as MakeProject reads them (cast to Global.CHANNEL): indexes 0 and
        /// 2 are saved, the others skipped. The tests' colour sums treat 0 as bright and 2 as RFP.
        /// </summary>
        static readonly bool[] BrightRfp = { true, false, true, false };
        /// <summary>
        /// Keeps the project images small. The viewer's picture is read at points such as (300,
        /// 300), so what it shows is larger than the 64×48 file.
        /// </summary>
        static readonly Size Small = new Size(64, 48);

        // Job 1: the tab lists the time-lapse projects by name, opens the first and fills its lists; a click on another
        // row opens that project with its own lists. Each project opened shows its first point's first image (bright
        // and RFP merged), with no well clicked, also when the earlier one is opened again.
        [Fact]
        public void ListsAndOpensAProject()
        {
            // MakeMain gives each test a fresh folder holding the plate file. Disposing FormMain
            // at the end of the using also closes the tab Open made.
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                // B run has two points and three cycles. Its point 1, cycle 0 image would be 40 +
                // 0 + 10 = 50 before it is overwritten just below.
                string b = MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "B run", 2, 3, BrightRfp, Small);
                // Overwrites B run's first bright image (point 1, cycle 0) with level 120, so its
                // opened picture differs from A run's. That is 120 in every plane plus RFP's 50 on
                // red, giving (170, 120, 120) after the row click.
                using (Bitmap bright = Plain(Small, 120)) bright.Save(b + "/A01/POINT 00001/BRIGHT/00000.PNG", ImageFormat.Png);
                // A run is made second, yet it is expected first in the list and is the project
                // the tab opens on showing.
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "A run", 1, 2, BrightRfp, Small);
                FormData data = Open(main);
                DataGridView list = Get<DataGridView>(data, "FolderList");
                // Rows are read through the Name column, so the expected array is the list's
                // display order.
                Assert.Equal(new object[] { "A run", "B run" }, list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value));
                Assert.Equal("A run", Get<Label>(data, "txtTitle").Text);
                Assert.True(Get<DataGridView>(data, "drvInfo").Rows.Count > 0);
                // m_ImageList is indexed by channel, with one entry per cycle. A run has 2 cycles;
                // after the row click, B run's RFP entry (index 2) has 3.
                Assert.Equal(2, Get<FOLDERLISTINFO[]>(data, "m_ImageList")[0].m_List.Count);
                // Bright 50 in every plane, RFP's 50 added to red.
                Assert.Equal(Color.FromArgb(100, 50, 50), Shown(data, Color.FromArgb(100, 50, 50)));

                // ClickRow goes through the grid's own OnMouseDown and OnMouseUp, so the tab's row
                // handlers run as they do for a real click.
                ClickRow(data, 1);
                Assert.Equal("B run", Get<Label>(data, "txtTitle").Text);
                Assert.Equal(3, Get<FOLDERLISTINFO[]>(data, "m_ImageList")[2].m_List.Count);
                Assert.Equal(Color.FromArgb(170, 120, 120), Shown(data, Color.FromArgb(170, 120, 120)));
                // Shown waits up to 8 seconds for the expected colour, so a view left over from B
                // run would fail the next check.
                ClickRow(data, 0);
                Assert.Equal(Color.FromArgb(100, 50, 50), Shown(data, Color.FromArgb(100, 50, 50)));
            }
        }

        // Job 1 for the other project types: the image and scan handlers list those folders; a scan opens stitched.
        [Fact]
        public void ListsAndOpensImageAndScanProjects()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                MakeProject(main, Global.PROJECTMODE.IMAGE, "snap", 1, 1, new[] { true, false, false, false }, Small);
                // The scan's fields are camera-sized (CAMERA.CameraResolution). MakeProject fills
                // field 1 with level 50 and field 2 with level 150, which the stitch places left
                // to right.
                string scan = MakeProject(main, Global.PROJECTMODE.SCAN, "scan", 1, 1, new[] { true, false, false, false }, CAMERA.CameraResolution);
                FormData data = Open(main);
                DataGridView list = Get<DataGridView>(data, "FolderList");
                // Only time-lapse projects are listed when the tab opens. Both projects here are
                // of other types, so the list starts empty.
                Assert.Equal(0, list.Rows.Count);

                Click(data, "btnImage_MouseUp");
                // The handler lists and opens the folder asynchronously, so the Wait covers both
                // the row count and the title.
                Assert.True(Wait(() => list.Rows.Count == 1 && Get<Label>(data, "txtTitle").Text == "snap"));
                // The image project's one bright image is cycle 0, point 1: 40 + 0 + 10 = 50 in
                // every plane.
                Assert.Equal(50, PickA01(data).GetPixel(300, 300).G);

                Click(data, "btnScan_MouseUp");
                Assert.True(Wait(() => list.Rows.Count == 1 && Get<Label>(data, "txtTitle").Text == "scan"));
                Bitmap stitched = PickA01(data);
                // Opening the scan well writes the stitched picture into the cycle's SCAN 00001
                // folder, next to its fields.
                Assert.True(File.Exists(scan + "/A01/POINT 00001/BRIGHT/SCAN 00001/STITCH.PNG"));
                // Two fields side by side, 50 then 150, in the lower half of the stitch canvas.
                Assert.Equal(50, stitched.GetPixel(stitched.Width / 4, stitched.Height * 3 / 4).G);
                Assert.Equal(150, stitched.GetPixel(stitched.Width * 3 / 4, stitched.Height * 3 / 4).G);
            }
        }

        // Job 2: a well picked on the plate shows its image; a middle-button drag measures on it.
        [Fact]
        public void PicksAWellAndMeasures()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                // Two points and two cycles, bright only: well A01's first picture is point 1,
                // cycle 0, at level 50.
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "run", 2, 2, new[] { true, false, false, false }, Small);
                FormData data = Open(main);
                Bitmap shown = PickA01(data);
                Assert.NotNull(shown);
                Color c = shown.GetPixel(shown.Width / 2, shown.Height / 2);
                Assert.Equal(50, c.G);

                // NewView returns once the viewer holds a different image and m_bPreviewImage is
                // false, so the measurement has been drawn by then.
                Bitmap measured = NewView(data, () =>
                {
                    // The middle-button press starts the measurement at (100, 300) and the move to
                    // (400, 300) drags it level. The 300 ms of pumped messages lets the tab redraw
                    // before the release.
                    Click(data, "picView_MouseDown", null, new MouseEventArgs(MouseButtons.Middle, 1, 100, 300, 0));
                    Click(data, "picView_MouseMove", null, new MouseEventArgs(MouseButtons.Middle, 0, 400, 300, 0));
                    Wait(() => false, 300);
                    Click(data, "picView_MouseUp", null, new MouseEventArgs(MouseButtons.Middle, 1, 400, 300, 0));
                });
                Assert.True(Get<bool>(data, "m_bDisplaySize"));
                // (250, 300) lies midway along the dragged line, where the measurement is drawn in
                // red over the grey picture.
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
                // A01 is picked first, so the merged view of bright plus RFP is the baseline.
                Color merged = PickA01(data).GetPixel(300, 300);
                // The RFP merge button is passed as sender, as the button's own click would pass
                // it to the shared handler.
                Color bright = NewView(data, () => Click(data, "chkMergeChannel_MouseUp", Get<ControlButton>(data, "chkRFPMerge"))).GetPixel(300, 300);
                // Bright alone is level 50 in every plane; RFP's 50 on red is gone.
                Assert.Equal(Color.FromArgb(50, 50, 50).ToArgb(), bright.ToArgb());
                Assert.NotEqual(bright, merged);
                // m_PreviewMode is indexed by channel, and index 2 (RFP) is now off.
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
                // The corner pixel (10, 10), read before any edit, is the baseline for both edits
                // and for the reset.
                Color plain = PickA01(data).GetPixel(10, 10);
                // Twenty clicks of the bright-brightness up button move its label from the default
                // 100 to 120, one unit per click.
                Color brighter = NewView(data, () => { for (int i = 0; i < 20; i++) Click(data, "btnEdit_MouseUp", Get<ControlButton2>(data, "btnEditBBUp")); }).GetPixel(10, 10);
                Assert.Equal("120", Get<Label>(data, "txtBrightBrightness").Text);
                Assert.True(brighter.G > plain.G);
                // One contrast-down click leaves -1 both in the label and in
                // m_SnapImageContrast[0], bright being channel 0.
                NewView(data, () => Click(data, "btnEdit_MouseUp", Get<ControlButton2>(data, "btnEditBCDown")));
                Assert.Equal("-1", Get<Label>(data, "txtBrightContrast").Text);
                Assert.Equal(-1, Get<double[]>(data, "m_SnapImageContrast")[0]);
                // Default must bring back the exact baseline pixel, not only the labels.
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
                // The scale bar is drawn near the bottom-left: the pixel 30 in from the left and
                // 35 up from the bottom changes once it is on.
                Bitmap bar = NewView(data, () => Click(data, "lblScaleBar_MouseUp"));
                Size view = bar.Size;
                Assert.NotEqual(plain.GetPixel(30, view.Height - 35), bar.GetPixel(30, view.Height - 35));
                // The time stamp sits at the bottom-right. The pixel checked there turns black
                // over a picture whose own level is 50.
                Bitmap stamp = NewView(data, () => Click(data, "btnTimeStamp_MouseUp"));
                Assert.Equal(Color.Black.ToArgb(), stamp.GetPixel(view.Width - 30, view.Height - 39).ToArgb());
            }
        }
    
        /// <summary>
        /// Replaces the tab's alert delegate so every alert answers OK at once without showing,
        /// and, when a list is given, records each alert's text.
        /// </summary>
        static void AnswerOk(FormData data, System.Collections.Generic.List<string> shown = null) =>
            Get<Global.DELEGATE>(data, "m_Delegate").ShowAlertMessage = (text, a, b, c, d, e, f, g, h, i, j) => { shown?.Add(text); return DialogResult.OK; };

        // Job 3: Play runs the slideshow through the cycles and stops at the last one.
        [Fact]
        public void SlideshowPlaysToTheLastCycle()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                // One point with three cycles gives levels 50, 90 and 130 for cycles 0, 1 and 2.
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "run", 1, 3, new[] { true, false, false, false }, Small);
                FormData data = Open(main);
                // A01 is picked first, so the images Play steps through are that well's.
                PickA01(data);
                Click(data, "btnPlay_MouseUp");
                // Waits for the last index (2) and for the slideshow thread flag to clear. On a
                // timeout the message reports the index, the flag and the synchronization context.
                Assert.True(Wait(() => Get<int>(data, "m_nImageSelectedIndex") == 2 && !Get<bool>(data, "m_bShowTimelapseImagesThread"), 10000), Get<int>(data, "m_nImageSelectedIndex") + " " + Get<bool>(data, "m_bShowTimelapseImagesThread") + " " + System.Threading.SynchronizationContext.Current);
                // Another half second of pumped messages lets the last frame reach the viewer.
                Wait(() => false, 500);
                // This is the level MakeProject gave cycle 2 of point 1, so the slideshow stopped
                // on the last image rather than going back to the first.
                Assert.Equal(40 + 80 + 10, new Bitmap(Get<PictureBox>(data, "picView").Image).GetPixel(300, 300).G);
            }
        }

        // Job 3: a project recorded as video, opened after an image project, plays its AVI in the player; Play pauses and
        // resumes it, Stop ends it.
        [Fact]
        public void VideoPlaysPausesAndStops()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "A run", 1, 1, new[] { true, false, false, false }, Small);
                // video: true writes each cycle as a bare AVI header (20 frames at 100000 µs each)
                // instead of a PNG.
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "B movie", 1, 1, new[] { true, false, false, false }, Small, video: true);
                FormData data = Open(main);
                // Opening the second row after the image project switches the tab from still
                // images to the player.
                ClickRow(data, 1);
                // The player is reached through reflection as a plain object. It exists and plays
                // as soon as the project opens.
                Assert.True(Wait(() => Get<object>(data, "m_Video") != null && (bool)Property(Get<object>(data, "m_Video"), "Playing")));
                object video = Get<object>(data, "m_Video");
                // 20.0 agrees with the header: 20 frames, which is also 2 s (20 × 100000 µs) at
                // the project's 10 fps.
                Assert.Equal(20.0, Property(Get<object>(data, "SliderMovie"), "MaxValue"));
                // btnPlay toggles the player: one click pauses a playing movie and the next
                // resumes it.
                Click(data, "btnPlay_MouseUp");
                Assert.False((bool)Property(video, "Playing"));
                Click(data, "btnPlay_MouseUp");
                Assert.True((bool)Property(video, "Playing"));
                // The slider follows playback, so a value past 1 shows time moving again after the
                // resume.
                Assert.True(Wait(() => (double)Property(Get<object>(data, "SliderMovie"), "Value") > 1));
                Click(data, "btnStop_MouseUp");
                // Stop releases the player and sets the field back to null.
                Assert.Null(Get<object>(data, "m_Video"));
            }
        }

        // Jobs 7 and 8, on a project opened after another: the one image shown (bright and GFP merged) is saved in the type
        // picked in the save dialog; the all-image view draws the plate of images; FormDataImageSave saves it as jpg,
        // tiff, bmp and png.
        [Fact]
        public void AllImageViewIsSavedInEachFormat()
        {
            string folder = TestFolder.Make();
            using (FormMain main = MakeMain(folder))
            {
                // A run is opened first, so B run (bright and GFP) is reached by a row click.
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "A run", 1, 1, new[] { true, false, false, false }, Small);
                string path = MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "B run", 1, 1, new[] { true, true, false, false }, Small);
                // The plate mosaic the time-lapse keeps for the all-image view (FormMain.TimelapseSave.cs).
                using (Bitmap mosaic = Plain(FormMain.AllImageResolution, 90))
                    mosaic.Save(Directory.CreateDirectory(path + "/TIMELINEIMAGES/BRIGHT").FullName + "/TIMELINE_POSITION00001_00000.PNG");
                FormData data = Open(main);
                ClickRow(data, 1);
                Bitmap single = PickA01(data);

                // Mono's save dialog, answered as a user would: the Png type, a name, Save.
                Tests.MapEditor.Ui.FileName(folder + "/single.png", 4);
                // The click returns only after the single image is written, since the file is
                // checked straight after it.
                Click(data, "btnMergeSave_MouseUp");
                // The bright level 50 in every plane, GFP's 50 added to green.
                Assert.True(File.Exists(Path.Combine(folder, "single.PNG")));
                // The file is read back under the upper-case extension the save writes.
                using (Bitmap saved = new Bitmap(Path.Combine(folder, "single.PNG")))
                {
                    // The saved picture keeps the project image size, not the viewer's.
                    Assert.Equal(Small, saved.Size);
                    Assert.Equal(Color.FromArgb(50, 100, 50).ToArgb(), saved.GetPixel(Small.Width / 2, Small.Height / 2).ToArgb());
                }

                // chkAllImage switches the viewer to the plate mosaic kept under TIMELINEIMAGES.
                Bitmap all = NewView(data, () => Click(data, "chkAllImage_MouseUp"));
                Assert.True(Get<bool>(data, "m_bAllImageLoad"));
                Assert.NotEqual(single.GetPixel(300, 300), all.GetPixel(300, 300));
                // Width/24 and Height/16 are the centre of the first cell of a 12 × 8 grid of 96
                // wells, where A01's mosaic level 90 shows.
                Color a01 = all.GetPixel(all.Width / 24, all.Height / 16);
                Assert.Equal(Color.FromArgb(90, 90, 90).ToArgb(), a01.ToArgb());

                // One file name per format. The save form is driven from a timer because the
                // btnMergeSave click below does not return until that form closes.
                string[] names = { "merge.jpg", "merge.tiff", "merge.bmp", "merge.png" };
                int ticks = 0;
                bool rendered = false;
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    FormDataImageSave save = Application.OpenForms.OfType<FormDataImageSave>().FirstOrDefault();
                    // Nothing happens until the save form is open. The tick then waits for the
                    // form's preview picture, giving up after 50 ticks (10 s at 200 ms) and going
                    // on with rendered left false.
                    if (save == null || (!(rendered = Get<PictureBox>(save, "picMain").Image != null) && ++ticks < 50)) return;
                    timer.Stop();
                    try
                    {
                        foreach (string name in names)
                        {
                            // m_ImagePath is set directly instead of going through a file dialog.
                            // Each save's format follows the name's extension, as the checks after
                            // the loop show.
                            Set(save, "m_ImagePath", folder + "\\" + name);
                            Click(save, "btnMergeSave_MouseUp");
                        }
                    }
                    finally { Click(save, "controlButton1_MouseUp"); }
                };
                timer.Start();
                // The timer's ticks run inside the message loop this click keeps open, and the
                // finally above closes the form so the click can return.
                Click(data, "btnMergeSave_MouseUp");
                timer.Dispose();
                // rendered records whether the save form showed its preview before the saves ran.
                Assert.True(rendered);
                // Saved under the format's own extension (.JPG, .TIFF, .BMP, .PNG).
                foreach (var saved in new[] { (".JPG", ImageFormat.Jpeg), (".TIFF", ImageFormat.Tiff), (".BMP", ImageFormat.Bmp), (".PNG", ImageFormat.Png) })
                    using (Image image = Image.FromFile(Path.Combine(folder, "merge" + saved.Item1)))
                    {
                        // Comparing RawFormat's Guid checks the decoded format, so a file with one
                        // extension but another format's data fails here.
                        Assert.Equal(saved.Item2.Guid, image.RawFormat.Guid);
                        // Each file keeps the project image size, whatever its format.
                        Assert.Equal(Small, image.Size);
                    }
            }
        }

        // Job 9: the export panel's well and channel choice, exported to a folder.
        [Fact]
        public void ExportsTheChosenWellAndChannel()
        {
            string folder = TestFolder.Make();
            using (FormMain main = MakeMain(folder))
            {
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "run", 1, 2, BrightRfp, Small);
                FormData data = Open(main);
                // Export mode shows a panel of its own, with its own plate view and vessel layout
                // in m_ExportVesselInfo.
                Click(data, "btnDataExport_MouseUp");
                Assert.True(Get<Panel>(data, "panDataExport").Visible);
                VESSELINFO vessel = Get<VESSELINFO>(data, "m_ExportVesselInfo");
                // The centre of well A01 on the export plate: half a well pitch right of and below
                // the plate area's corner.
                MouseEventArgs a01 = new MouseEventArgs(MouseButtons.Left, 1, (int)(vessel.DrawPlateArea.X + vessel.DrawHorizonDistance / 2), (int)(vessel.DrawPlateArea.Y + vessel.DrawVerticalDistance / 2), 0);
                // Down then up is sent, as a real click sends them.
                Click(data, "picExportPlate_MouseDown", null, a01);
                Click(data, "picExportPlate_MouseUp", null, a01);
                Assert.True(Get<System.Collections.Generic.List<PLATEPOINT>>(data, "m_ExportPointInfo")[0].bSelected);
                // After the RFP button, the buttons' m_bLock flags read bright only, as the next
                // line checks.
                Click(data, "btnRFPExport_MouseUp", Get<ControlButton>(data, "btnRFPExport"));
                string target = Path.Combine(folder, "export");
                bool[] channels = Enumerable.Range(0, 4).Select(i => Get<ControlButton[]>(data, "m_btnExport")[i].m_bLock).ToArray();
                Assert.Equal(new[] { true, false, false, false }, channels);
                // The method is given one argument, an object array holding the channel flags and
                // the target folder, and it runs here on the test's thread.
                Call(data, "SaveAsExportData", new object[] { new object[] { channels, target } });
                string[] files = Directory.GetFiles(target, "*", SearchOption.AllDirectories);
                // On failure the message lists every entry under the target folder.
                Assert.True(files.Length > 0, string.Join(";", Directory.GetFileSystemEntries(target, "*", SearchOption.AllDirectories)));
                // No exported path mentions RFP, so the deselected channel was left out.
                Assert.DoesNotContain(files, f => f.Contains("RFP"));
            }
        }

        // Job 10: the project's labels are listed and Go to shows the labelled position.
        [Fact]
        public void LabelsAreListedAndGoneTo()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                // Two points; point 2's only image is 40 + 0 + 20 = 60.
                string path = MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "run", 2, 1, new[] { true, false, false, false }, Small);
                PROJECTINFO info; PREVIEWMODEINFO camera; System.Collections.Generic.List<PLATEPOINT> points;
                // The points are read back from the saved project, so the label starts as a copy
                // of point 2 as stored.
                new ClassXml(path + "\\PROJECTINFO.XML").LoadProjectInfo(out info, out camera, out points, main.m_PlateInfo[0]);
                PLATEPOINT label = points[1].Clone() as PLATEPOINT;
                // Shifted by 10 and named, the clone becomes a separate labelled position near
                // point 2.
                label.X += 10;
                label.m_Name = "colony";
                // The label file is the point list serialized to a string, encrypted with the
                // library's DES helper and written in the system default encoding.
                string text = global::STATLibrary.Activation.ClassActivation.Crypt.DESEncrypt(global::STATLibrary.Activation.ClassActivation.SerializeObject.SerializeToString(new System.Collections.Generic.List<PLATEPOINT> { label }));
                File.WriteAllText(path + "/LABELINFO.osl", text, System.Text.Encoding.Default);
                FormData data = Open(main);
                ControlList list = Get<ControlList>(data, "LabelList");
                // m_MemoryPoint holds the one label read from LABELINFO.osl when the project
                // opened.
                Assert.Equal(1, Get<System.Collections.Generic.List<PLATEPOINT>>(data, "m_MemoryPoint").Count);
                Assert.True(Wait(() => list.Items.Count == 1));
                // The entry's name ends with the point index 00002 and the label's name.
                Assert.EndsWith("00002_colony", ((FOLDERLISTINFO.PATH)list.Items[0]).m_Name);
                Assert.True(Get<Panel>(data, "panLabelList").Visible);
                PickA01(data);
                // The entry is selected before Go to, which works on the list's selected item.
                list.SelectedIndex = 0;
                Bitmap shown = NewView(data, () => Click(data, "btnGotoLabel_MouseUp"));
                // Go to selects point 2, the label's point, and the view shows that point's level
                // 60.
                Assert.Equal(2, Get<int>(data, "m_nSelectPointIndex"));
                Assert.Equal(60, shown.GetPixel(300, 300).G);
            }
        }

        // Job 11, on a project opened after an RFP one: z-stack browse (down and up) shows a slice; apply (to all wells)
        // makes it the cycle's image; fine focus takes the sharpest slice; roll back restores the default one.
        [Fact]
        public void ZStackBrowseApplyFineFocusAndRollBack()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                // An RFP-only project is listed first, so the stack project is reached by a row
                // click.
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "A run", 1, 1, new[] { false, false, true, false }, Small);
                // zStackRange 1 writes 2·1 + 1 = 3 slices per cycle: file 0 at level 5, file 1 a
                // checkerboard of 0 and 200, and file 2 at level 7.
                string path = MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "B run", 2, 1, new[] { true, false, false, false }, Small, zStackRange: 1);
                FormData data = Open(main);
                AnswerOk(data);
                ClickRow(data, 1);
                PickA01(data);
                DataGridView stack = Get<DataGridView>(data, "ZStackList");
                // Four rows are listed for the three slice files written.
                Assert.Equal(4, stack.Rows.Count);
                // The first step down shows a slice of level 7, the plain file 2 (5 + 2).
                Bitmap slice = NewView(data, () => Click(data, "btnZStackDown_MouseUp"));
                Assert.Equal(5 + 2, slice.GetPixel(300, 300).G);
                // Down to the sharp slice and up again: row 1 alone is selected, and shown.
                NewView(data, () => Click(data, "btnZStackDown_MouseUp"));
                slice = NewView(data, () => Click(data, "btnZStackUp_MouseUp"));
                Assert.Equal(5 + 2, slice.GetPixel(300, 300).G);
                Assert.Equal(new[] { 1 }, stack.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));

                // The progress dialog is modal in the program (the hidden FormMain shows none): an apply's click returns
                // once its copy thread hides it, and the images are read only then (under Mono a copy over a file open
                // elsewhere fails with the file emptied). Each apply waits for the tab's slice read, whose end hides it too.
                Global.DELEGATE given = Get<Global.DELEGATE>(data, "m_Delegate");
                bool progress = false;
                // ShowDialogProgress blocks like a modal dialog, pumping messages until
                // HideProgress clears the flag.
                given.ShowDialogProgress = () => { progress = true; Wait(() => !progress); return DialogResult.OK; };
                given.HideProgress = stop => progress = false;
                System.ComponentModel.BackgroundWorker read = Get<System.ComponentModel.BackgroundWorker>(data, "ZStackImageLoadBackgroundWorker");
                // Each apply first waits for the slice-read worker to finish, then clicks the
                // handler.
                Action<string> apply = handler => { Wait(() => !read.IsBusy); Click(data, handler); };
                // The PNG is read into memory first, so no handle stays open on a file the next
                // copy overwrites. A read that fails (missing or half-written file) returns -1,
                // and the Wait keeps trying.
                Func<int, int, int, int> pixel = (point, x, y) => { try { using (Bitmap b = new Bitmap(new MemoryStream(File.ReadAllBytes(path + "/A01/POINT 0000" + point + "/BRIGHT/00000.PNG")))) return b.GetPixel(x, y).G; } catch (Exception) { return -1; } };
                // Apply to all wells, so both points' cycle images change.
                Click(data, "lblApplyAll_MouseUp_1");
                apply("btnApplyStack_MouseUp");
                // Level 7 in both points is the shown slice copied over each cycle image.
                Assert.True(Wait(() => pixel(1, 1, 1) == 7 && pixel(2, 1, 1) == 7));
                // After the apply, the selection is back on row 0.
                Assert.Equal(new[] { 0 }, stack.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
                apply("btnFineFocus_MouseUp");
                // Fine focus picks the checkerboard slice. (1, 1) lies in a 0 square and (9, 1) in
                // a 200 square, as x/8 + y/8 is 0 and 1 there.
                Assert.True(Wait(() => pixel(1, 1, 1) == 0 && pixel(1, 9, 1) == 200 && pixel(2, 9, 1) == 200));
                apply("btnStackRollBack_MouseUp");
                // After roll back, both points read level 5, the level of slice file 0.
                Assert.True(Wait(() => pixel(1, 1, 1) == 5 && pixel(2, 9, 1) == 5));
            }
        }

        // Job 12: the chip view zooms in and out in steps of two.
        [Fact]
        public void ChipViewZoom()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "run", 1, 1, new[] { true, false, false, false }, Small);
                FormData data = Open(main);
                PictureBox well = Get<PictureBox>(data, "picWell");
                // The base size before any zoom: each zoom-in doubles the width and each zoom-out
                // halves it.
                Size size = well.Size;
                Click(data, "picWellZoomIn_MouseUp");
                Click(data, "picWellZoomIn_MouseUp");
                // Two zoom-ins: ×2, then ×4.
                Assert.Equal("x4", Get<Label>(data, "lblPicWellZoomLevel").Text);
                Assert.Equal(size.Width * 4, well.Width);
                Click(data, "picWellZoomOut_MouseUp");
                // One zoom-out from ×4 gives ×2.
                Assert.Equal(size.Width * 2, well.Width);
            }
        }

        // Job 13: the folder menu deletes a project, and renames one through the on-screen keyboard.
        [Fact]
        public void DeletesAndRenamesAProjectFolder()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                string first = MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "A run", 1, 1, new[] { true, false, false, false }, Small);
                string second = MakeProject(main, Global.PROJECTMODE.TIMELAPSE, "B run", 1, 1, new[] { true, false, false, false }, Small);
                FormData data = Open(main);
                // The menu actions' alerts are answered OK without showing.
                AnswerOk(data);
                DataGridView list = Get<DataGridView>(data, "FolderList");
                // Delete acts on the open project, A run, which the tab opened from the first row.
                Click(data, "MenuDelete_Click");
                Assert.True(Wait(() => !Directory.Exists(first) && list.Rows.Count == 1), Directory.Exists(first) + " " + list.Rows.Count);

                DialogResult answered = DialogResult.None;
                // The timer's ticks run while MenuRename_Click is still in progress, which is how
                // the keyboard form is reached and answered.
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    FormKeyboard keyboard = Application.OpenForms.OfType<FormKeyboard>().FirstOrDefault();
                    if (keyboard == null) return;
                    timer.Stop();
                    // The keyboard starts with the project's current name.
                    Assert.Equal("B run", keyboard.m_string);
                    // Key 1 appends to the name, giving B run1.
                    Call(keyboard, "Button_Click", Get<object>(keyboard, "btnNum1"), EventArgs.Empty);
                    Click(keyboard, "btnOK_Click");
                    answered = keyboard.DialogResult;
                };
                timer.Start();
                Click(data, "MenuRename_Click");
                timer.Dispose();
                Assert.Equal(DialogResult.OK, answered);
                // The folder is renamed in place, in the same parent folder.
                string renamed = Path.Combine(Path.GetDirectoryName(second), "B run1");
                Assert.True(Wait(() => Directory.Exists(renamed) && list.Rows.Count == 1 && (string)list.Rows[0].Cells["Name"].Value == "B run1"), string.Join(";", Directory.GetDirectories(Path.GetDirectoryName(second))) + " " + list.Rows.Count);
                // The project file's NAME element is rewritten along with the folder.
                Assert.Contains("<NAME>B run1</NAME>", File.ReadAllText(Path.Combine(renamed, "PROJECTINFO.XML")));
            }
        }

        // The mistake: a folder without PROJECTINFO.XML opens nothing and says why.
        [Fact]
        public void AFolderWithoutProjectInfoIsRefused()
        {
            using (FormMain main = MakeMain(TestFolder.Make()))
            {
                // A TIMELAPSE folder with no PROJECTINFO.XML is the only project present.
                Directory.CreateDirectory(Path.Combine(main.m_databasepath, "TIMELAPSE", "empty"));
                System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();
                // The alert delegate is replaced through prepare, before the tab is made and
                // shown, so the alert raised while it lists and opens projects is caught.
                FormData data = Open(main, given => given.ShowAlertMessage = (text, a, b, c, d, e, f, g, h, i, j) => { shown.Add(text); return DialogResult.OK; });
                Assert.True(Wait(() => shown.Count == 1));
                // The expected text is the language pack's caption for that key, so the check
                // holds in any language.
                Assert.Equal(main.GetCaption(ClassLanguagePack.KEY.DETAIL_PROJECT_INFORMATIONERROE01), shown[0]);
                // No project info is loaded for the empty folder.
                Assert.Null(Get<PROJECTINFO>(data, "m_ProjecteInfo"));
            }
        }
    }
}

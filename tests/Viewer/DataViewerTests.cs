/*
 * Drives the data viewer form through its own event handlers, named as strings, and checks its
 * private fields, labels and preview buffer. Each test builds a fresh data folder of projects on
 * disk, opens the form on it, raises clicks, wheel and mouse events, and asserts on what the form
 * now shows. Playback and preview refresh run apart from the test's own calls, so checks on them
 * poll with Until, and every Until is asserted true. Dialogs the form opens are answered by code
 * set up before the click that opens them. Tests share no state, since each makes its own folders.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Tests.Viewer.ViewerHost;

namespace Tests.Viewer
{
    /// <summary>The data viewer's own jobs (global::STATLibrary.Common.FormMain).</summary>
    public class DataViewerTests
    {
        /// <summary>
        /// Small images keep the test data cheap: a 64 by 48 image fills a preview buffer of
        /// 64*48*3 = 9216 bytes.
        /// </summary>
        static readonly Size Small = new Size(64, 48);

        /// <summary>
        /// Left button, one click, at (x, y); delta is the wheel amount, and 120 is one notch up.
        /// </summary>
        static MouseEventArgs Mouse(int x, int y, int delta = 0)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, delta);
        }

        /// <summary>
        /// Takes the first cell of each FolderList row, in grid order, as the project name.
        /// </summary>
        static string[] ProjectRows(Form form)
        {
            return Get<DataGridView>(form, "FolderList").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
        }

        /// <summary>
        /// Walks depth first and yields each control before its children, so buttons nested at any
        /// depth are found.
        /// </summary>
        static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        [Fact]
        public void TheDataFolderListsItsProjects()
        {
            string root = DataFolder("TL_1", 1, 2, Small);
            AddProject(root, "TL_2", 1, 2, Small);

            using (var form = Open(root))
            {
                // The test does not rely on grid order, so the names are sorted before comparing.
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
                // Only the cell is selected and no handler is called, so the grid's selection
                // change is what loads TL_2.
                list.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "TL_2").Cells[0].Selected = true;

                Assert.Equal("TL_2", Get<Draw.ComponentInfo>(form, "m_DrawComponentInfo").projectManager.getProjectName());
                // The cycle count is zero-padded to five digits: 5 cycles show "00005".
                Assert.Equal("00005", Get<Label>(form, "lblTotalCycle").Text);
                // Three bytes per pixel of the selected project's image: 64*48*3 = 9216.
                Assert.Equal(Small.Width * Small.Height * 3, Get<Draw.PreviewImage>(form, "m_Preview").m_PreviewImage.Length);
            }
        }

        [Fact]
        public void TheChosenAnalysisOpensTheAnalysisWindow()
        {
            using (var form = Open(DataFolder("TL_1", 1, 2, Small)))
            {
                // Written by the timer callback, read once the click has returned.
                int buttons = 0;
                // A Windows Forms timer ticks on the UI thread, so it still runs while the
                // selection window has the message loop.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form select = Application.OpenForms.OfType<global::STATLibrary.Common.FormAnalysisSelect>().FirstOrDefault();
                    // Keeps ticking until the selection window is open.
                    if (select == null) return;
                    // Stopped first so that a later tick cannot click a second time.
                    timer.Stop();
                    // Every button of the edition lies wholly in its row, where a click reaches it.
                    buttons = Descendants(select).OfType<global::STATLibrary.Control.ControlButton>().Count(b => b.Parent.ClientRectangle.Contains(b.Bounds));
                    // The analysis button handler gets the Growth_Curve control as its sender,
                    // which chooses that analysis.
                    Click(select, "AnalysisButton_MouseUp", select.Controls.Find("Growth_Curve", true)[0]);
                };
                timer.Start();

                Click(form, "btnSelectAnalysis_MouseUp");

                Assert.Equal(5, buttons);
                // The analysis window is owned by the viewer, and its title ends with the analysis
                // name.
                Assert.Contains(form.OwnedForms, f => f is global::STATLibrary.Common.FormConfluence && f.Text.EndsWith("Growth Curve"));
            }
        }

        [Fact]
        public void PlaybackRunsToTheLastCycleAndStepsBack()
        {
            using (var form = Open(DataFolder("TL_1", 1, 3, Small)))
            {
                // Each cycle shows its own image: grey level 40 + 30 per cycle.
                var preview = Get<Draw.PreviewImage>(form, "m_Preview");
                Click(form, "btnPlay_MouseUp");
                // Three cycles put the last index at 2; the thread flag turning false shows that
                // playback stopped by itself.
                Assert.True(Until(() => Get<int>(form, "m_nImageSelectedIndex") == 2 && !Get<bool>(form, "m_bShowTimelapseImagesThread")));
                // Cycle index 2 has grey level 40 + 30*2 = 100.
                Assert.True(Until(() => preview.m_PreviewImage[0] == 100, 10));

                Click(form, "btnSlowPlay_MouseUp");
                // Slow play given at the last cycle steps back one cycle at once, from index 2 to
                // 1.
                Assert.Equal(1, Get<int>(form, "m_nImageSelectedIndex"));
                // 40 + 30*1 = 70.
                Assert.True(Until(() => preview.m_PreviewImage[0] == 70, 10));
                Click(form, "btnRewind_MouseUp");
                // Rewind goes to index 0, which the label shows one-based as "00001".
                Assert.Equal("00001", Get<Label>(form, "lblCurrCycleIndex").Text);
                Assert.True(Until(() => preview.m_PreviewImage[0] == 40, 10));
            }
        }

        [Fact]
        public void ChannelMergeShowsTheChannelsSwitchedOnAndSavesThem()
        {
            using (var form = Open(DataFolder("TL_1", 1, 1, Small)))
            {
                byte[] merged = Get<Draw.PreviewImage>(form, "m_Preview").m_PreviewImage;
                Assert.True(merged[2] > merged[1]);

                // The sender passed in is the RFP button, and that decides which channel is
                // toggled.
                Click(form, "chkMergeChannel_MouseUp", Get<Control>(form, "btnRFP"));

                // Slot 2 of the channel flags belongs to RFP.
                Assert.False(Get<bool[]>(form, "m_PreviewMode")[2]);
                byte[] bright = Get<Draw.PreviewImage>(form, "m_Preview").m_PreviewImage;
                // With RFP off, the grey image leaves the second and third bytes equal, so RFP
                // alone lifted the third byte.
                Assert.Equal(bright[1], bright[2]);

                string folder = TestFolder.Make();
                // Answers the coming save dialog with this path.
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
            // Built directly so the SCRATCH edition can be chosen. Even with a project in the
            // folder, the analysis button stays disabled.
            var form = new global::STATLibrary.Common.FormMain(Information.ViewerInfo.ViewerType.SCRATCH, DataFolder("TL_1", 1, 1, Small));
            using (form)
                Assert.False(Get<Control>(form, "btnSelectAnalysis").Enabled);
        }

        [Fact]
        public void TheDataFolderButtonListsTheProjectsOfTheChosenFolder()
        {
            string other = DataFolder("TL_9", 1, 1, Small);
            using (var form = Open(TestFolder.Make()))
            {
                // Answers the folder browser ahead of the click.
                Tests.MapEditor.Ui.Folder(other);
                Click(form, "BTN_SearchFolder_MouseUP");

                Assert.Equal(new[] { "TL_9" }, ProjectRows(form));
            }
        }

        [Fact]
        public void FastAndForwardStepToTheLastCycleAndStopEndsPlayback()
        {
            using (var form = Open(DataFolder("TL_1", 1, 7, Small), true))
            {
                Click(form, "btnFastPlay_MouseUp");
                // With nothing playing, fast play moves one cycle forward, from index 0 to 1.
                Assert.Equal(1, Get<int>(form, "m_nImageSelectedIndex"));
                Click(form, "btnForward_MouseUp");
                Click(form, "btnForward_MouseUp");
                // Two forward presses from index 1 end on index 6, the last of seven cycles, shown
                // one-based as "00007".
                Assert.Equal("00007", Get<Label>(form, "lblCurrCycleIndex").Text);

                // From the last cycle, play starts over; stop ends it before the last cycle.
                Click(form, "btnPlay_MouseUp");
                // Play given at the last cycle starts over, so index 1 is reached.
                Assert.True(Until(() => Get<int>(form, "m_nImageSelectedIndex") == 1, 10));
                Click(form, "btnStop_MouseUp");
                Assert.False(Get<bool>(form, "m_bShowTimelapseImagesThread"));
                // Stop came before the last index, 6.
                Assert.True(Get<int>(form, "m_nImageSelectedIndex") < 6);

                // Slow while playing: 400 ms a frame; fast: one frame a millisecond to the end.
                Click(form, "btnPlay_MouseUp");
                // The speed is changed only once the playback thread is running.
                Assert.True(Until(() => Get<bool>(form, "m_bShowTimelapseImagesThread"), 10));
                Click(form, "btnSlowPlay_MouseUp");
                // The sleep field holds the milliseconds spent on each frame.
                Assert.Equal(400, Get<int>(form, "m_nShowTimelapseImagesThreadSleep"));
                Click(form, "btnFastPlay_MouseUp");
                Assert.Equal(1, Get<int>(form, "m_nShowTimelapseImagesThreadSleep"));
                Assert.True(Until(() => !Get<bool>(form, "m_bShowTimelapseImagesThread"), 10));
                // At 1 ms a frame, playback reaches index 6 and ends by itself.
                Assert.Equal(6, Get<int>(form, "m_nImageSelectedIndex"));
            }
        }

        [Fact]
        public void TheWheelZoomsInAndADragPansTheZoomedView()
        {
            using (var form = Open(DataFolder("TL_1", 1, 1, new Size(640, 480)), true))
            {
                var preview = Get<Draw.PreviewImage>(form, "m_Preview");
                Control view = Get<Control>(form, "picView");
                // Waits until the first image is loaded and no refresh is pending, so the wheel
                // acts on a shown image.
                Assert.True(Until(() => preview.m_PreviewImage != null && !preview.m_bPreviewRefresh, 10));

                // One notch at the centre of the view.
                Call(form, "Main_MouseWheel", view, Mouse(view.Width / 2, view.Height / 2, 120));
                Assert.Equal(2d, preview.m_PreviewInfo.ZoomLevel);
                // Zoom 2 halves the visible width: 640 / 2 = 320.
                Assert.Equal(320, preview.m_PreviewInfo.Width);

                // Dragging the view to the left moves the window over the image to the right.
                int x = preview.m_PreviewInfo.X;
                // Each entry is "handler:x". The press is at x 300 and the release at 100, a drag
                // of 200 pixels to the left.
                foreach (var step in new[] { "picView_MouseDown:300", "picView_MouseMove:100", "picView_MouseUp:100" })
                {
                    // Each event waits for the refresh that the previous one started.
                    Assert.True(Until(() => !preview.m_bPreviewRefresh, 10));
                    // The y coordinate stays at 200 for every step.
                    Call(form, step.Split(':')[0], view, Mouse(int.Parse(step.Split(':')[1]), 200));
                }
                Assert.True(preview.m_PreviewInfo.X > x);
            }
        }

        [Fact]
        public void PickingAWellOnThePlateOrInTheOverviewShowsItsImage()
        {
            string root = DataFolder("TL_1", 1, 1, Small);
            // A second well, A02, whose image differs from A01, so a change of well shows in the
            // preview.
            AddSecondWell(Path.Combine(root, "TL_1"), 1, Small, 200);
            using (var form = Open(root))
            {
                var info = Get<Draw.ComponentInfo>(form, "m_DrawComponentInfo");
                var preview = Get<Draw.PreviewImage>(form, "m_Preview");
                // The first byte of A01's image, kept to tell the wells apart.
                byte a01 = preview.m_PreviewImage[0];

                // Well A02 of the plate picture (12 by 8 wells under a header row and column).
                Control plate = Get<Control>(form, "picPlate");
                // The plate picture is split into 13 columns and 9 rows to get one cell's size.
                int w = plate.ClientSize.Width / 13, h = plate.ClientSize.Height / 9;
                // The centre of column 2, row 1 lies in well A02. OnMouseUp is protected, so it is
                // called by reflection and raises the plate's MouseUp handlers.
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plate, new object[] { Mouse(2 * w + w / 2, h + h / 2) });
                Assert.Equal("A02", info.GetCurrentSeletedWellString());
                Assert.NotEqual(a01, preview.m_PreviewImage[0]);

                // In the all-wells overview, a double click on the first cell picks well A01.
                typeof(global::STATLibrary.Common.FormMain).GetField("m_bAllImageLoad", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
                // (2, 2) lies in the first cell of the overview; the handler is given no sender.
                Call(form, "picView_MouseDoubleClick", null, Mouse(2, 2));
                Assert.Equal("A01", info.GetCurrentSeletedWellString());
                Assert.Equal(a01, preview.m_PreviewImage[0]);
            }
        }

        [Fact]
        public void ZStackSlicesAreBrowsedFocusedAppliedAndRolledBack()
        {
            string root = DataFolder("TL_1", 1, 1, Small);
            string project = Path.Combine(root, "TL_1"), point = Path.Combine(project, "A01", "POINT 00001", "BRIGHT");
            string xml = Path.Combine(project, "PROJECTINFO.XML");
            // Turns the Z-stack on with range 1, the setting that the three slices written below
            // match.
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("</MODE>", "</MODE><OPTION><ZSTACK USED=\"TRUE\" ZSTACKRANGE=\"1\" ZSTACKDEPTH=\"10\" ZSTACKMETHOD=\"0\"/></OPTION>"));
            // Slices 00000 and 00001 plain, 00002 a sharp chequer pattern.
            string stack = Directory.CreateDirectory(Path.Combine(point, "STACK_00000")).FullName;
            for (int i = 0; i < 2; i++)
                using (Bitmap b = Tests.STATLibrary.TestProject.Plain(Small, 60 + 30 * i)) b.Save(Path.Combine(stack, i.ToString("00000") + ".PNG"));
            using (Bitmap b = Tests.STATLibrary.TestProject.Plain(Small, 0))
            {
                // Alternates 4 by 4 pixel squares of white and black.
                for (int y = 0; y < Small.Height; y++)
                    for (int x = 0; x < Small.Width; x++)
                        if ((x / 4 + y / 4) % 2 == 0) b.SetPixel(x, y, Color.White);
                b.Save(Path.Combine(stack, "00002.PNG"));
            }
            string main = Path.Combine(point, "00000.PNG");
            // A slice counts as applied when the point's main image file is byte for byte equal to
            // that slice's file.
            System.Func<string, bool> isSlice = n => File.ReadAllBytes(main).SequenceEqual(File.ReadAllBytes(Path.Combine(stack, n + ".PNG")));

            using (var form = Open(root, true))
            {
                DataGridView list = Get<DataGridView>(form, "ZStackList");
                // Range 1 gives three rows, one per slice.
                Assert.True(Until(() => list.Rows.Count == 3, 10));
                // RFP is switched off, as in the merge test, so the first byte is the plain grey
                // level.
                Click(form, "chkMergeChannel_MouseUp", Get<Control>(form, "btnRFP"));

                // Row 2 shows slice 00001.
                list.CurrentCell = list.Rows[2].Cells[0];
                // Slice 00001 has grey level 60 + 30 = 90.
                Assert.Equal(90, Get<Draw.PreviewImage>(form, "m_Preview").m_PreviewImage[0]);

                Click(form, "btnApplyStack_MouseUp");
                Assert.True(Until(() => isSlice("00001"), 10), "apply");

                // Fine focus picks the chequer slice, 00002, the only one with edges.
                Click(form, "btnFineFocus_MouseUp");
                Assert.True(Until(() => isSlice("00002"), 10), "fine focus");

                // Roll back: the middle slice of an up-and-down stack, file 00001 for range 1.
                File.Copy(Path.Combine(stack, "00000.PNG"), main, true);
                // Rollback runs after the main image has been reset to slice 00000, so a match
                // with 00001 comes from the rollback.
                Click(form, "btnStackRollBack_MouseUp");
                Assert.True(Until(() => isSlice("00001"), 10), "roll back");
            }
        }

        [Fact]
        public void TheAboutBoxTellsThatNoLicenceKeyWasFound()
        {
            using (var form = Open(DataFolder("TL_1", 1, 1, Small)))
            {
                string text = null;
                // Set up before the click. The handler gathers the text of the box's top-level
                // controls, joined by "|", and closes the box with OK.
                Tests.MapEditor.Ui.Answer<global::STATLibrary.Common.FormSoftwareInfo>(about =>
                {
                    text = string.Join("|", about.Controls.Cast<Control>().Select(c => c.Text));
                    about.DialogResult = DialogResult.OK;
                });
                Click(form, "InformationToolStripMenuItem_MouseUp");

                Assert.Contains("Licence: no activated key found", text);
            }
        }
    }
}

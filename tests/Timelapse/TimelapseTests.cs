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
using Window = Tests.MainWindow.MainWindow;

namespace Tests.Timelapse
{
    /// <summary>Job 11 of the main window: the time-lapse from the option panel's start button to its end.</summary>
    [Collection("MainWindow")]
    public class TimelapseTests
    {
        readonly Run run;
        public TimelapseTests(Window w) { run = new Run(w); }

        // The image protocol of 2 cycles on one position: the project folder holds PROJECTINFO.XML, the label
        // that lies in the position's view (LABELINFO.osl), the capture times and both cycles' images, each the
        // camera's frame of the position.
        [Fact]
        public void ImageProtocolWritesTheProjectAndBothCycles()
        {
            var labels = (List<PLATEPOINT>)run.W["m_MemoryPoint"];
            PLATEPOINT label = run.Point(0).Clone() as PLATEPOINT;
            label.m_Name = "cells";
            labels.Add(label);
            try
            {
                run.Start("TL_IMAGE", 2, 1);
            }
            finally { labels.Remove(label); }
            run.End();
            Assert.Contains("<CYCLE>2</CYCLE>", File.ReadAllText(run.File("PROJECTINFO.XML")));
            Assert.True(File.Exists(run.File("LABELINFO.osl")) && File.Exists(run.File("CaptureTimeInfo.osl")));
            Assert.Equal(new[] { "00000.JPG", "00001.JPG" }, run.Images());
            byte[] frame = run.Frame(run.Point(0).X, run.Point(0).Y);
            foreach (string image in run.Images())
                Assert.InRange(Run.Difference(Path.Combine(run.Bright(), image), frame), 0, 1);
        }

        // A project named with '&': its project file is written, and the data viewer loads it back with that name.
        [Fact]
        public void AProjectNameWithAnAmpersandIsWrittenAndLoadsBack()
        {
            run.Start("TL_A&B", 1, 1);
            run.End();
            var project = new Project.ProjectManager(run.Dir);
            Assert.Equal("TL_A&B", project.ProjectInfo.m_ProjectName);
            Assert.Single(run.Images());
        }

        // The scan protocol: each cycle images a 2 x 1 field of tiles around the position (a view apart, left one
        // first), each the camera's frame there, and STITCH.JPG holds them side by side at half size.
        [Fact]
        public void ScanProtocolImagesEachTile()
        {
            run.Start("TL_SCAN", 1, 1, info => run.W.Ui(() =>
            {
                info.m_bScan = true;
                run.W.Control<ComboBox>("cmbScanRangeX").SelectedIndex = 2;
                run.W.Control<ComboBox>("cmbScanRangeY").SelectedIndex = 1;
                run.W.Control<ComboBox>("cmbScanRangeX10").SelectedIndex = run.W.Control<ComboBox>("cmbScanRangeY10").SelectedIndex = 0;
            }));
            run.End();
            string scan = Path.Combine(run.Bright(), "SCAN 00001");
            Assert.Equal(new[] { "00001.JPG", "00002.JPG", "STITCH.JPG" }, Directory.GetFiles(scan).Select(Path.GetFileName).OrderBy(f => f));
            int view = run.W.Form.m_MagnificationInfo.ViewResolution.Width;
            Size size = CAMERA.CameraResolution;
            for (int tile = 0; tile < 2; tile++)
            {
                byte[] frame = run.Frame(run.Point(0).X + (tile * 2 - 1) * view / 2, run.Point(0).Y);
                Assert.InRange(Run.Difference(Path.Combine(scan, (tile + 1).ToString("00000") + ".JPG"), frame), 0, 1);
                Assert.InRange(Run.Difference(Path.Combine(scan, "STITCH.JPG"), frame, 2, tile * size.Width / 2, size.Height / 4), 0, 2);
            }
        }

        // The real-movie protocol records the position for its record time and writes it as an AVI.
        [Fact]
        public void RealMovieProtocolWritesAnAvi()
        {
            run.Start("TL_MOVIE", 1, 1, info =>
            {
                info.m_bRealAVIRecord = true;
                info.m_nRealAVIRecord = 2;
            });
            run.End();
            // The movie's encoded parts are merged into one AVI after the run; its .INF is written last.
            string avi = Path.Combine(run.Dir, "A01", "POINT 00001", "BRIGHT", "00000");
            Window.Wait(() => System.IO.File.Exists(avi + ".INF"), 30);
            Assert.Equal(new[] { avi + ".AVI" }, Directory.GetFiles(run.Dir, "*.AVI", SearchOption.AllDirectories));
            Assert.True(new FileInfo(avi + ".AVI").Length > 100000);
        }

        // The real movie's timing file lists every recorded frame, numbered from 1, with its record time.
        [Fact]
        public void RealMovieTimingFileListsEachFrame()
        {
            run.Start("TL_MOVIE_INF", 1, 1, info =>
            {
                info.m_bRealAVIRecord = true;
                info.m_nRealAVIRecord = 2;
            });
            run.End();
            string inf = Path.Combine(run.Dir, "A01", "POINT 00001", "BRIGHT", "00000.INF");
            // The timing file is complete once the recording is marked complete.
            Window.Wait(() => run.W.Form.m_TimelapseImageInfo[0].bComplete, 30);
            string[] lines = File.ReadAllLines(inf);
            Assert.True(lines.Length > 1);
            Assert.Equal("record time info", lines[0]);
            for (int i = 1; i < lines.Length; i++)
                Assert.Matches("^" + i.ToString("00000") + @", \d\d:\d\d:\d\d:\d\d\d$", lines[i]);
        }

        // Pause holds the next cycle; play again resumes it and the run ends with both cycles.
        [Fact]
        public void PauseHoldsTheNextCycleUntilResumed()
        {
            run.Start("TL_PAUSE", 2, 3);
            run.FirstCycle();
            run.Press("picPlay");
            Assert.True(run.W.Form.m_bTimelapseThreadUserContinue);
            Thread.Sleep(6000);
            Assert.Single(run.Images());
            run.Press("picPlay");
            run.End();
            Assert.Equal(2, run.Images().Length);
        }

        // Stop (confirmed) ends a run of 5 cycles after the first: its capture times are written, no more images.
        [Fact]
        public void StopEndsTheRunEarly()
        {
            run.Start("TL_STOP", 5, 600);
            run.FirstCycle();
            run.Stop();
            run.End();
            Assert.True(File.Exists(run.File("CaptureTimeInfo.osl")));
            Assert.Single(run.Images());
        }

        // Stop before play closes the panel and goes back to the option panel; its cancel button to the preview.
        [Fact]
        public void StopBeforePlayAndCancelGoBack()
        {
            run.Start("TL_CANCEL", 2, 1, play: false);
            run.Press("picStop");
            Window.Wait(() => run.Progress == null && run.W.Form.m_ViewMode == Global.VIEWMODE.OPTION);
            Assert.False(Directory.Exists(Path.Combine(run.Dir, "A01")));
            run.W.Click("btnTimelapseCancel");
            Assert.Equal(Global.VIEWMODE.PREVIEW, run.W.Form.m_ViewMode);
        }

        // A protocol of 0 cycles is refused with an alert; nothing starts.
        [Fact]
        public void ZeroCyclesAreRefused()
        {
            string text = null;
            run.W.Answer("FormAlertMessage", f => { text = ((FormAlertMessage)f).m_Message; Window.Press(f, "btnOK_Click"); });
            run.Start("TL_ZERO", 0, 1, play: false, opens: false);
            Window.Wait(() => text != null);
            Assert.Null(run.Progress);
            Assert.False(Directory.Exists(run.Dir));
            run.W.Click("btnTimelapseCancel");
        }

        // A protocol with no name starts nothing and offers no overwrite (of the whole TIMELAPSE folder): the earlier
        // projects stay.
        [Fact]
        public void NoNameKeepsTheEarlierProjects()
        {
            string kept = Path.Combine(run.W.Dir, "TIMELAPSE", "TL_KEPT");
            Directory.CreateDirectory(kept);
            run.Start("", 1, 1, info => run.W["m_bOverWrittenCheckPass"] = false, play: false, opens: false);
            Assert.Null(run.Progress);
            Assert.True(Directory.Exists(kept));
            run.W.Click("btnTimelapseCancel");
            Directory.Delete(kept);
        }
    }

    /// <summary>A time-lapse run driven from the main window, as the user runs it.</summary>
    public class Run
    {
        const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        public readonly Window W;
        public string Dir;
        public Run(Window w) { W = w; }

        /// <summary>The plate's default point of well n (0 = A01).</summary>
        public PLATEPOINT Point(int well) => ((List<PLATEPOINT>)W["m_PlateDefaultPoint"])[well];

        /// <summary>Option mode with the given wells' centres, cycles, interval (s), bright field in JPEG; then the
        /// start button, and (play) the progress panel's play button.</summary>
        public void Start(string name, int cycles, int interval, Action<PROJECTINFO> setup = null, bool play = true, bool opens = true, int wells = 1)
        {
            Dir = Path.Combine(W.Dir, "TIMELAPSE", name);
            // A new protocol, not the last run's points (option mode would offer them).
            ((List<PLATEPOINT>)W["m_PlateLastOptionPoint"]).Clear();
            W.Click("btnOptionMode");
            W.Ui(() =>
            {
                PROJECTINFO info = W.Form.m_TimelapseInfo;
                info.m_Cycle = cycles;
                info.m_Interval = interval;
                info.m_bAutoFocus = info.m_bManualFocus = info.m_bScan = info.m_bZStack = info.m_bRealAVIRecord = false;
                info.m_ImageFormat = Global.IMAGEFORMAT.JPEG;
                W.Control<Label>("txtName").Text = name;
                var points = (List<PLATEPOINT>)W["m_PlateOptionPoint"];
                points.Clear();
                for (int n = 0; n < wells; n++)
                {
                    PLATEPOINT point = Point(n).Clone() as PLATEPOINT;
                    point.bSelected = true;
                    points.Add(point);
                }
            });
            setup?.Invoke(W.Form.m_TimelapseInfo);
            W.Click("btnTimelapseStart");
            if (!opens) return;
            Window.Wait(() => Progress != null, 30);
            if (play) Press("picPlay");
        }

        /// <summary>The progress panel FormMain shows (a child of its window).</summary>
        public FormProgressForTimelapse Progress
        {
            get
            {
                FormProgressForTimelapse form = null;
                W.Ui(() => form = W.Form.Controls.OfType<FormProgressForTimelapse>().FirstOrDefault(f => f.Visible && !f.IsDisposed));
                return form;
            }
        }

        public string File(string name) => Path.Combine(Dir, name);

        /// <summary>The bright-field folder of well n's position.</summary>
        public string Bright(int well = 0) => Path.Combine(Dir, Point(well).WellString, "POINT 00001", "BRIGHT");

        /// <summary>The bright-field images of well n's position.</summary>
        public string[] Images(int well = 0) => Directory.GetFiles(Bright(well)).Select(Path.GetFileName).OrderBy(f => f).ToArray();

        /// <summary>The bright-field frame (one byte a pixel) as a snap with the stage at (x, y) gives it: the camera's
        /// frame at the channel's exposure and gain (the fixture's optics drifted from where the stage is by the
        /// difference, in camera pixels), drawn in the channel's digital phase.</summary>
        public byte[] Frame(int x, int y)
        {
            Size camera = CAMERA.CameraResolution, view = W.Form.m_MagnificationInfo.ViewResolution;
            PLATEPOINT at = W.Position();
            CAMERASETVALUE value = W.Form.m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT);
            W.Form.m_Camera.SetCamera(value);
            W.Drift = new System.Drawing.Point((int)((long)x * camera.Width / view.Width) - (int)((long)at.X * camera.Width / view.Width),
                (int)((long)y * camera.Height / view.Height) - (int)((long)at.Y * camera.Height / view.Height));
            Thread.Sleep(100);
            byte[] frame = new byte[camera.Width * camera.Height];
            Lumenera.USB.dll.LucamTakeVideo(W.Form.m_Camera.m_hLT365, 1, frame);
            W.Drift = System.Drawing.Point.Empty;
            BitmapHandler.Handler.GetDPhase8ImageDraw(ref frame, camera, value.DPHASE, Global.CHANNEL.BRIGHT);
            return frame;
        }

        /// <summary>The mean difference (grey levels) between an image file's pixels from (left, top) on and the frame
        /// scaled down by scale (each pixel the mean of scale x scale), every 4th pixel.</summary>
        public static double Difference(string file, byte[] frame, int scale = 1, int left = 0, int top = 0)
        {
            ClassFunctions.GetBitmapBuffer(file, out byte[] image);
            int width = CAMERA.CameraResolution.Width, height = CAMERA.CameraResolution.Height;
            long sum = 0, n = 0;
            for (int y = 0; y < height / scale; y += 4)
                for (int x = 0; x < width / scale; x += 4)
                {
                    int level = 0;
                    for (int j = 0; j < scale * scale; j++) level += frame[(y * scale + j / scale) * width + x * scale + j % scale];
                    int p = ((top + y) * width + left + x) * 3;
                    for (int c = 0; c < 3; c++, n++) sum += Math.Abs(image[p + c] - level / (scale * scale));
                }
            return (double)sum / n;
        }

        public bool Running => (bool)W["m_bTimelapseThread"];

        /// <summary>Waits until the first cycle's images are taken and saved.</summary>
        public void FirstCycle() =>
            Window.Wait(() => W.Form.m_TimelapseStatusInfo.m_bProgress && System.IO.File.Exists(Path.Combine(Dir, "A01", "POINT 00001", "BRIGHT", "00000.JPG")), 60);

        /// <summary>The panel's stop button, confirmed.</summary>
        public void Stop()
        {
            W.Answer("FormAlertMessage", f => Window.Press(f, "btnOK_Click"));
            Press("picStop");
        }

        /// <summary>Waits for the run's end (FormMain opens its data tab), then goes back to the preview.</summary>
        public void End()
        {
            Window.Wait(() => !Running && Progress == null && W.Form.m_ViewMode == Global.VIEWMODE.DATA, 120);
            W.Ui(() => W.Form.ChangeMainMode(Global.VIEWMODE.PREVIEW));
        }

        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>A press on a control of the progress panel, as the user makes it (its MouseUp).</summary>
        public void Press(string control, int x = 5, int y = 5, int delta = 0) => Raise((Control)Field(Progress, control), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, delta));

        public void Raise(Control c, string on, EventArgs e) =>
            W.Ui(() => typeof(Control).GetMethod(on, All).Invoke(c, new object[] { e }));
    }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.MainWindow
{
    [Collection("MainWindow")]
    public class ToolTests
    {
        readonly MainWindow w;
        public ToolTests(MainWindow w) { this.w = w; }

        // Job 15, behind the scratch-mode gate (the flag AutoRegCheck sets after an activation): the protocol option
        // turns on, and the calibration button moves Y by what its scratch search found (its log line).
        [Fact]
        public void WoundCalibrationCentresTheScratchBand()
        {
            PLATEPOINT start = w.Position();
            w["m_bScratchModeEnable"] = true;
            try
            {
                w.Call("WoundControlVisible", true);
                w.Click("chkWoundCalibration");
                Assert.True(w.Form.m_TimelapseInfo.m_bWoundCalibration);
                w.Click("chkWoundCalibration");
                Assert.False(w.Form.m_TimelapseInfo.m_bWoundCalibration);

                w.Click("btnWoundCalibration");
                Match m = null;
                MainWindow.Wait(() => (m = Regex.Matches(string.Concat(Directory.GetFiles(Path.Combine(w.Dir, "LOG"), "*_System.log").Select(File.ReadAllText)),
                    @"wound calibration: (scratch rows \d+-\d+, Y move (-?\d+)|.*)").Cast<Match>().LastOrDefault()) != null);
                Assert.True(m.Groups[2].Success, m.Value);
                MainWindow.Wait(() => w.Position().Y == start.Y + int.Parse(m.Groups[2].Value));
                Assert.Equal(start.X, w.Position().X);
            }
            finally
            {
                w["m_bScratchModeEnable"] = false;
                w.Call("WoundControlVisible", false);
            }
        }

        // Job 16: the chip navigation buttons step the stage one point on and back (MovePlatePoint, on its thread as
        // the window's other plate moves run: on the window's thread its position reads wait on the window).
        [Fact]
        public void ChipNavigationStepsToTheNextPoint()
        {
            var points = (System.Collections.Generic.List<PLATEPOINT>)w["m_PlateDefaultPoint"];
            Func<int> index = () => w.Form.m_PreviewVesselInfo.m_VesselInfo.PointIndex;
            w.Form.MovePlatePoint(0, true, true);
            // The buttons step from the point the window shows (PointIndex, set from each position read).
            MainWindow.Wait(() => w.Position().X == points[0].X && w.Position().Y == points[0].Y && index() == 1);
            int nY = w.Form.m_PreviewVesselInfo.m_VesselInfo.nY;
            w.Click("btnFluidigmRight");
            MainWindow.Wait(() => w.Position().X == points[nY].X && w.Position().Y == points[nY].Y && index() == nY + 1);
            w.Click("btnFluidigmLeft");
            MainWindow.Wait(() => w.Position().X == points[0].X && w.Position().Y == points[0].Y);
        }

        // Job 17: the record tool writes the recorder program it carries into the software folder and starts it. The
        // program it carries is an empty resource here, which the writer leaves unwritten: the recorder the tool
        // starts is the stand-in the build puts beside the program's exe, copied into this software folder.
        [Fact]
        public void RecordToolStartsTheRecorderProgramItCarries()
        {
            string recorder = Path.Combine(w.Dir, "SelvaTo Recoder.exe");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "SelvaTo Recoder.exe"), recorder);
            byte[] built = File.ReadAllBytes(recorder);
            w.Ui(() => w.Call("btnRecordMode_MouseUp", null, null));
            int pid = 0;
            MainWindow.Wait(() => (pid = Running(recorder)) != 0);
            System.Diagnostics.Process.GetProcessById(pid).Kill();
            Assert.Equal(built, File.ReadAllBytes(recorder));
        }

        /// <summary>The process that runs this program file, 0 if none (under Mono a program's process is named after
        /// Mono, so it is found by its command line, which keeps the path as the program joined it).</summary>
        static int Running(string program) => Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(n => n.All(char.IsDigit)).Select(int.Parse)
            .FirstOrDefault(id => { try { return File.ReadAllText($"/proc/{id}/cmdline").Replace('\\', '/').Contains(program); } catch (IOException) { return false; } });

        // Job 18: a device change (WM_DEVICECHANGE; Mono delivers none, so OnDeviceChange is called as WndProc calls it)
        // while the controller's port is not among the system's ports: CameraDeviceChangeApply releases the camera,
        // opens the data tab and tells the user. (With the port listed it reconnects through AutoComportConnect, whose
        // licence check refuses the stand-in: tests/Licence.) The window is brought back as the start connects it.
        [Fact]
        public void DeviceChangeWithoutTheControllerPortReleasesTheCamera()
        {
            int data = w.Form.Controls.OfType<FormData>().Count();
            try
            {
                w.Answer("FormAlertMessage", f => MainWindow.Press(f, "btnOK_Click"));
                w.Ui(() => w.Call("OnDeviceChange", new Message { Msg = Global.Win32.WM_DEVICECHANGE, WParam = (IntPtr)Global.Win32.DBT_DEVNODES_CHANGED }));
                MainWindow.Wait(() => !(bool)w["m_bCameraDeviceChangeApply"], 30);
                Assert.False(w.Form.m_Camera.m_bInit);
                Assert.Equal(Global.VIEWMODE.DATA, w.Form.m_ViewMode);
                Assert.Equal(data + 1, w.Form.Controls.OfType<FormData>().Count());
            }
            finally
            {
                w.Form.CameraConnect(false, true);
                w.Click("btnPreviewMode");
                if (w.Form.m_PreviewMode != Global.CHANNEL.BRIGHT) w.Click("chkBright");
            }
            Assert.True(w.Form.m_Camera.m_bInit && w.Form.m_Camera.m_bPlay);
        }

        // Job 20: the data and settings tabs open from their buttons; each closes (out of the window, disposed) when the
        // next is chosen.
        [Fact]
        public void DataAndSettingsTabsOpenAndClose()
        {
            int data = w.Form.Controls.OfType<FormData>().Count();
            w.Click("btnDataMode");
            FormData tab = w.Form.Controls.OfType<FormData>().Last();
            Assert.Equal(data + 1, w.Form.Controls.OfType<FormData>().Count());
            Assert.Equal(Global.VIEWMODE.DATA, w.Form.m_ViewMode);
            w.Click("btnSystemMode");
            Assert.True(tab.IsDisposed);
            Assert.Equal(data, w.Form.Controls.OfType<FormData>().Count());
            Assert.Single(w.Form.Controls.OfType<FormSystemSetting>());
            w.Click("btnPreviewMode");
            Assert.Empty(w.Form.Controls.OfType<FormSystemSetting>());
            Assert.Equal(Global.VIEWMODE.PREVIEW, w.Form.m_ViewMode);
            // Back in preview the user picks the channel again (the data tab left none).
            if (w.Form.m_PreviewMode != Global.CHANNEL.BRIGHT) w.Click("chkBright");
            Assert.Equal(Global.CHANNEL.BRIGHT, w.Form.m_PreviewMode);
        }

        // Slip 5.9: Shift+Ctrl on the autofocus button runs the high autofocus it builds: out of focus by 300, Z comes
        // back to where the image is sharp.
        [Fact]
        public void ShiftCtrlAutofocusRuns()
        {
            int focus = Lumenera.USB.Scene.FocusZ;
            w.MoveZTo(focus + 300);
            object keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            keys[(int)Keys.ShiftKey] = keys[(int)Keys.ControlKey] = 0x80;
            try
            {
                Assert.Equal(Keys.Shift | Keys.Control, Control.ModifierKeys);
                w.Click("btnAF");
            }
            finally
            {
                keys[(int)Keys.ShiftKey] = keys[(int)Keys.ControlKey] = 0;
            }
            MainWindow.Wait(() => Math.Abs(w.Position().Z - focus) <= 60, 30);
            w.MoveZTo(focus);
        }

        // Job 14: template matching holds a spot in place. A template is taken at the view's centre, the sample then
        // slides under the camera, and the matching moves the stage until the spot is back at its place.
        [Fact]
        public void TemplateMatchingMovesTheStageBackToTheTemplate()
        {
            PLATEPOINT start = w.Position();
            int x0 = Lumenera.USB.Scene.X, y0 = Lumenera.USB.Scene.Y;
            w.Release("btnGetTemple");
            w.Release("btnTempleMatching");
            try
            {
                Thread.Sleep(1500); // the matching thread cuts its template from the frame it starts with
                w.Drift = new System.Drawing.Point(90, 60);
                MainWindow.Wait(() => w.Position().X != start.X && Math.Abs(Lumenera.USB.Scene.X - x0) <= 3 && Math.Abs(Lumenera.USB.Scene.Y - y0) <= 3, 30);
            }
            finally
            {
                w.Release("btnTempleMatching");
                Thread.Sleep(1000);
                w.Drift = System.Drawing.Point.Empty;
                PLATEPOINT at = w.Position();
                w.Form.StageMove(new PLATEPOINT(at.X - start.X, at.Y - start.Y, _vesselinfo: w.Form.m_PreviewVesselInfo.m_VesselInfo), true);
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.MainWindow
{
    /// <summary>
    /// One FormMain for the main-window tests, created as Program creates it, on its own UI thread.
    /// The device-serial licence check stays in force: the stand-ins' serial does not pass it, so
    /// the fixture begins behind it. It does what InitializeThread does before AutoComportConnect
    /// (on a fresh software folder), then what AutoComportConnect does once a port has passed the
    /// check (without the axis homing): SERIAL opened on the stand-in's port,
    /// the camera connected with CameraConnect, the splash closed.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly string Dir = TestFolder.Make();
        public FormMain Form;
        public SERIAL Serial => Form.m_Serial;
        readonly Process socat, device;
        readonly Thread ui, optics;
        volatile bool closed;

        public MainWindow()
        {
            string dev = Path.Combine(Dir, "dev"), port = Path.Combine(Dir, "port");
            socat = Start("socat", $"pty,raw,echo=0,link={dev} pty,raw,echo=0,link={port}");
            for (int i = 0; i < 100 && !(File.Exists(dev) && File.Exists(port)); i++) Thread.Sleep(50);
            device = Start("mono", $"\"{typeof(SerialDevice.Program).Assembly.Location}\" {dev}");
            device.StandardOutput.ReadLine();

            var made = new ManualResetEventSlim();
            Exception uiFailed = null;
            ui = new Thread(() =>
            {
              try
              {
                Form = new FormMain(Dir, Dir, Dir);
                // Load would start InitializeThread and its AutoComportConnect (the licence check).
                typeof(Form).GetEvent("Load").RemoveEventHandler(Form, Delegate.CreateDelegate(typeof(EventHandler), Form, "FormMain_Load"));
                // A paint that fails that way is reported, not shown in Mono's exception dialog (which would wait for a user).
                Application.ThreadException += (s, e) => Console.Error.WriteLine("UI thread: " + e.Exception.Message);
                Form.Show();
                made.Set();
                Application.Run(Form);
              }
              catch (Exception e)
              {
                  // A thread's exception ends only that thread here (legacyUnhandledExceptionPolicy): report it.
                  uiFailed = e;
                  made.Set();
              }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(made.Wait(60000), "the window was not made");
            // The worker starts once the window is up and idle, as InitializeThread does after Load.
            var idle = new ManualResetEventSlim();
            if (uiFailed == null) Form.BeginInvoke(new Action(() => Application.Idle += (s, e) => idle.Set()));
            Assert.True(idle.Wait(60000), "the window's loop did not start: " + uiFailed);

            // InitializeThread before AutoComportConnect, on this (worker) thread as it runs.
            foreach (string d in new[] { "SYSTEM", "CAMERALOG", "LOG", "OPTIONPARAM", "RECORD", "MAP", "IMAGE", "SCAN", "TIMELAPSE", "LABEL" })
                ClassFunctions.CreateDirectory(Dir + "\\" + d);
            Form.m_Serial = new SERIAL { m_Delegate = new Global.DELEGATE() };
            foreach (string pair in new[] { "ReadStageZeroPoint", "CheckStagePosition", "StagePulseComplete", "StageMoveError", "DeviceReadTemp",
                "HeatingReadTemp", "HeatingReadyStatus", "HeatingReadVersion", "SerialError=OccurSerialError", "SerialLog=OccurSerialLog",
                "CameraTestLog=PrintCameraTestLog", "ConnectionFail=SerialConnectionFail", "StageInitialStatus", "SetFirmwareVersion",
                "ReadSerialNo=SetSerialNo", "OccurFilterError", "OccurLimitSensorError", "TimelapsePauseCheck", "GetMotorProfile" })
            {
                string[] p = pair.Split('=');
                FieldInfo f = typeof(Global.DELEGATE).GetField(p[0]);
                f.SetValue(Serial.m_Delegate, Delegate.CreateDelegate(f.FieldType, Form, p.Last()));
            }
            this["m_MagnificationInfo"] = new VIEWRESOLUTIONBYMAGNIFICATION(Form.m_cameraType, (Size)this["m_ScaleX04"], (Size)this["m_ScaleX10"], (Size)this["m_ScaleX20"]);
            Form.m_SystemXml = new ClassXml(Dir + "\\SYSTEMINFO.XML");
            Form.m_PlateXml = new ClassXml(Dir + "\\PLATEINFO.XML");
            Form.m_DeviceXml = new ClassXml(Dir + "\\DEVICEINFO.XML");
            Form.m_DeviceUVXml = new ClassXml(Dir + "\\DEVICEUVINFO.XML");
            this["m_StageInitPoint"] = new Point(3404, -148943);
            Form.m_PlateXml.PlateFileCreate();
            Form.m_PlateInfo.Add(new PLATEINFO());
            Form.m_PlateXml.AddPlateInfo(Form.m_PlateInfo);
            Form.m_PreviewVesselInfo = NewVesselInfo();
            ClassXml sys = Form.m_SystemXml;
            sys.SystemFileCreate();
            sys.SetSystemSetting(Form.m_MagnificationInfo.Magnification, Global.VESSELTYPE.WELL6);
            sys.SetSystemZeroPoint((Point)this["m_StageInitPoint"]);
            sys.SetSystemComName("COM3");
            sys.SetSystemScale((Size)this["m_ScaleX04"], (Size)this["m_ScaleX10"], (Size)this["m_ScaleX20"]);
            sys.AddCameraValue(Form.m_CameraSetInfo);
            sys.SetSystemMotorProfile((MOTORPROFILE)this["m_MotionValue"]);
            sys.SetSystemMatchingParam((IMAGEMATCHPARAM)this["m_ImageMatchParam"]);
            sys.SetSystemDatapath(Dir);
            Form.m_PreviewVesselInfo = NewVesselInfo();
            Call("SetPointByVesselType", Global.VESSELTYPE.WELL6);
            Form.m_PreviewVesselInfo.m_VesselInfo.PointIndex = 1;
            Form.m_PreviewVesselInfo.m_FullViewVesselInfo.PointIndex = 1;
            Form.m_SnapImageBrightness = new byte[] { 100, 100, 100, 100 };
            Form.m_SnapImageContrast = new double[4];

            // AutoComportConnect on a port that passed the check.
            SerialDevice.PtyModemLines.Apply();
            Assert.True(Serial.StartSerialThread(port, 57600, false));
            this["m_ComName"] = port;
            Thread.Sleep(1000);
            Serial.StageSerialCheckRequest();
            Wait(() => Serial.m_ResponseStatus.m_bDeviceSerialResponse);
            Serial.FirmwareVerCheckRequest();
            Wait(() => Serial.m_ResponseStatus.m_bFirmwareVersionResponse);
            this["m_bAckProcess"] = true;
            Serial.Connected = true;
            sys.SetSystemComName(Serial.PortName);
            Call("CameraLedOff", false);
            Serial.InitializeCheckRequest();
            Wait(() => Serial.m_ResponseStatus.m_bInitializeCheckResponse);
            Form.CameraConnect(false, true);
            Assert.True(Form.m_Camera.m_bInit && Form.m_Camera.m_bPlay);
            Form.m_ViewMode = Global.VIEWMODE.AWS;
            Form.ChangeMainMode(Global.VIEWMODE.PREVIEW);
            Form.MovePlatePoint(0, true, true);
            Wait(() => { PLATEPOINT at = Position(); return at.X == ((System.Collections.Generic.List<PLATEPOINT>)this["m_PlateDefaultPoint"])[0].X; });
            Call("WriteDeviceSerial", Serial.m_DeviceSerial);
            Form.InitPanControl(false);
            this["m_bWndProcStart"] = true;
            this["m_bAutoComportConnect"] = false;
            // GTK, loaded by Mono's theme code and by the OpenCV runtime, sets an X error handler in place of Mono's
            // that ends the process on any X error; Mono's own (which reports and goes on) is put back, as Mono set it.
            // Mono's X11 paint of a progress window being closed can hit one (its window already gone).
            new OpenCvSharp.IplImage(1, 1, OpenCvSharp.BitDepth.U8, 1).Dispose();
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            Ui(() => x11.GetMethod("XSetErrorHandler", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { x11.GetField("ErrorHandler", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) }));

            // The optics: the camera stand-in looks at the stage's place;
            // the sample sits at the focus slider's start height (5000).
            MoveZTo(5000);
            Lumenera.USB.Scene.FocusZ = 5000;
            optics = new Thread(() =>
            {
                while (!closed)
                {
                    Size view = Form.m_MagnificationInfo.ViewResolution;
                    Lumenera.USB.Scene.X = (int)((long)Serial.m_StagePosition.X * CAMERA.CameraResolution.Width / view.Width) + Drift.X;
                    Lumenera.USB.Scene.Y = (int)((long)Serial.m_StagePosition.Y * CAMERA.CameraResolution.Height / view.Height) + Drift.Y;
                    Lumenera.USB.Scene.Z = Serial.m_StagePosition.Z;
                    Thread.Sleep(10);
                }
            }) { IsBackground = true };
            optics.Start();
            Form.m_MapXml = new ClassXml(Dir + "\\MAP\\" + ClassXml.GetVesselStringByType(Form.m_PreviewVesselInfo.m_VesselInfo.VesselType) + "\\MAPINFO.XML");
            ClassFunctions.CreateDirectory(Dir + "\\MAP\\" + ClassXml.GetVesselStringByType(Form.m_PreviewVesselInfo.m_VesselInfo.VesselType));
        }

        /// <summary>How far (camera pixels) the sample has slid under the stage: added to what the camera sees.</summary>
        public System.Drawing.Point Drift;

        PREVIEWVESSELINFO NewVesselInfo() => new PREVIEWVESSELINFO(Form.m_PlateInfo[0], (Point)this["m_StageInitPoint"], CAMERA.CameraResolution,
            new Size(1190, 952), (Size)this["m_PreviewWellSize"], (Size)this["m_PreviewPlateSize"], Global.VESSELTYPE.WELL6);

        static Process Start(string file, string args) =>
            Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });

        /// <summary>A FormMain field, private or not.</summary>
        public object this[string field]
        {
            get => typeof(FormMain).GetField(field, All).GetValue(Form);
            set => typeof(FormMain).GetField(field, All).SetValue(Form, value);
        }

        public T Control<T>(string name) where T : Control => (T)this[name];

        /// <summary>A FormMain method, private or not, called on the calling thread.</summary>
        public object Call(string name, params object[] args)
        {
            MethodInfo m = typeof(FormMain).GetMethods(All).Single(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(Form, args);
        }

        /// <summary>Runs on the UI thread, as the window's events do. A dialog left waiting for the user fails the test
        /// (after closing it) instead of hanging the run.</summary>
        public void Ui(Action action, int seconds = 30)
        {
            IAsyncResult r = Form.BeginInvoke(action);
            if (!r.AsyncWaitHandle.WaitOne(seconds * 1000))
            {
                string open = string.Join(", ", Application.OpenForms.Cast<Form>().Where(f => f != Form).Select(f => f.GetType().Name + ": " + Texts(f)));
                Form.BeginInvoke(new Action(() => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList()) f.Close(); }));
                throw new TimeoutException("UI still busy; open: " + open);
            }
            Form.EndInvoke(r);
        }

        static string Texts(Control c) => c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Texts)).Trim();

        /// <summary>Answers the next file dialog the window opens (Mono's Save/Open form): the file type, then the name, then its
        /// Save/Open button, as a user does.</summary>
        public void AnswerFileDialog(string path, int filterIndex = 1)
        {
            new Thread(() =>
            {
                int seen = 0;
                for (bool done = false; !done; Thread.Sleep(100))
                    Form.Invoke(new Action(() =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                        // Answered once it has listed its folder (Mono's listing thread calls back into the open dialog).
                        if (dialog == null || ++seen < 10) return;
                        ComboBox[] boxes = dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToArray();
                        ComboBox type = boxes.First(c => c.Items.Count > 0), name = boxes.First(c => c != type);
                        type.SelectedIndex = filterIndex - 1;
                        name.Text = path;
                        dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                        done = true;
                    }));
            }) { IsBackground = true }.Start();
        }

        /// <summary>Answers the next window of that type the window opens, on the UI thread, once it is up.</summary>
        public void Answer(string type, Action<Form> answer)
        {
            new Thread(() =>
            {
                int seen = 0;
                for (bool done = false; !done; Thread.Sleep(100))
                    Form.Invoke(new Action(() =>
                    {
                        Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible);
                        if (form == null || ++seen < 3) return;
                        answer(form);
                        done = true;
                    }));
            }) { IsBackground = true }.Start();
        }

        /// <summary>A form's own handler, as its button runs it.</summary>
        public static void Press(Form form, string handler) =>
            form.GetType().GetMethod(handler, All).Invoke(form, new object[] { null, null });

        /// <summary>What SYSTEMINFO.XML holds now, read as InitializeThread reads it (LoadSystemInfo's out values by name).</summary>
        public object Saved(string name)
        {
            MethodInfo load = typeof(ClassXml).GetMethod("LoadSystemInfo");
            object[] args = new object[load.GetParameters().Length];
            Assert.True((bool)load.Invoke(new ClassXml(Dir + "\\SYSTEMINFO.XML"), args));
            return args[load.GetParameters().ToList().FindIndex(p => p.Name == name)];
        }

        /// <summary>A button press on a control as the user makes it: its MouseDown and MouseUp events, on the UI thread.</summary>
        public void Click(string control, MouseButtons button = MouseButtons.Left, int x = 5, int y = 5)
        {
            Press(control, button, x, y);
            Release(control, button, x, y);
        }

        public void Press(string control, MouseButtons button = MouseButtons.Left, int x = 5, int y = 5) =>
            Raise(control, "OnMouseDown", new MouseEventArgs(button, 1, x, y, 0));

        public void Release(string control, MouseButtons button = MouseButtons.Left, int x = 5, int y = 5) =>
            Raise(control, "OnMouseUp", new MouseEventArgs(button, 1, x, y, 0));

        public void Raise(string control, string on, EventArgs e)
        {
            Control c = control == "Form" ? Form : Control<Control>(control);
            Ui(() => typeof(Control).GetMethod(on, All).Invoke(c, new object[] { e }));
        }

        public static void Wait(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) Thread.Sleep(20);
            Assert.True(done());
        }

        /// <summary>The stage position as the device reports it.</summary>
        public PLATEPOINT Position()
        {
            PLATEPOINT point = null;
            // A read can miss its answer while the window reads too; ask again.
            for (int i = 0; i < 5 && !ClassFunctions.StagePositionRead(Serial, false, out point); i++) Thread.Sleep(100);
            Assert.NotNull(point);
            return point;
        }

        /// <summary>Z back to a place (the tests after expect the focus where the fixture started).</summary>
        public void MoveZTo(int z)
        {
            int d = z - Position().Z;
            if (d != 0) Serial.StageMoveRequest(Global.STAGE_AXIS.Z, d > 0 ? Global.STAGE_DIRECTION.FORWARD : Global.STAGE_DIRECTION.BACKWARD, Math.Abs(d), true);
            Wait(() => Position().Z == z);
        }

        /// <summary>The screen as it is drawn now, saved to a PNG file (ImageMagick's import, under Xvfb).</summary>
        public void Screenshot(string file)
        {
            Thread.Sleep(300);
            using (Process p = Start("import", $"-window root \"{file}\"")) p.WaitForExit(10000);
        }

        public void Dispose()
        {
            closed = true;
            try
            {
                // The camera watchdog (CameraFrameRateCheckThread) stops first: it would reset the one camera the
                // tests after use.
                this["m_bCameraFrameRateCheckThread"] = false;
                Thread.Sleep(100);
                if (Form.m_Camera != null) Form.m_Camera.CameraUnInit(true);
                Serial?.StopSerialThread();
                Ui(() => Application.ExitThread());
            }
            catch { }
            foreach (Process p in new[] { device, socat })
            {
                if (p == null || p.HasExited) continue;
                p.Kill();
                p.WaitForExit();
            }
        }
    }

    [CollectionDefinition("MainWindow")]
    public class MainWindowCollection : ICollectionFixture<MainWindow> { }
}

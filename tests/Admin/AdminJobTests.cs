using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using static Tests.Settings.MainWindow;
using Global = Information;
using Fixture = Tests.Settings.MainWindow;

namespace Tests.Admin
{
    /// <summary>
    /// The admin panel's jobs, opened as ChangeMainMode(ADMINSYSTEM) opens it once the password has passed
    /// (no password is given here), pressed through their controls (the handlers as the panel wires them),
    /// against the serial and camera stand-ins.
    /// </summary>
    public class AdminJobTests : IClassFixture<Fixture>
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly Fixture main;
        FormAdminSystemSetting admin;

        public AdminJobTests(Fixture main)
        {
            this.main = main;
            admin = Panel();
            if (admin == null)
            {
                main.Ui(() => main.Form.ChangeMainMode(Global.VIEWMODE.ADMINSYSTEM, false));
                admin = Panel();
            }
            // The panel asks the device serial again as it opens.
            Wait(() => main.Form.m_Serial.m_ResponseStatus.m_bDeviceSerialResponse, 20);
        }

        /// <summary>The panel open now (ChangeMainMode closes the one there before it opens another).</summary>
        FormAdminSystemSetting Panel() => main.Ui(() => main.Form.Controls.OfType<FormAdminSystemSetting>().SingleOrDefault(f => !f.IsDisposed));

        T C<T>(string name) => Get<T>(admin, name);

        string Text(string box) => main.Ui(() => C<Control>(box).Text);

        void Type(string box, string text) => main.Ui(() => C<Control>(box).Text = text);

        /// <summary>A left click on the control: its MouseUp (and Click) event as the panel wires it.</summary>
        void Click(string control, bool wait = true) => main.Ui(() =>
        {
            Control c = C<Control>(control);
            typeof(Control).GetMethod("OnMouseUp", Any).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            typeof(Control).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty });
        }, wait);

        void Mouse(string on, MouseButtons button, int x, int y) => main.Ui(() =>
            typeof(Control).GetMethod(on, Any).Invoke(C<Control>("picView"), new object[] { new MouseEventArgs(button, 1, x, y, 0) }));

        /// <summary>A SYSTEMINFO.XML value. Read only once the program's writes are done: under Mono a write that
        /// meets an open reader fails with the file already emptied.</summary>
        object Saved(string name) => main.Saved(name);

        int Count(string ids) => main.Frames(ids).Length;

        /// <summary>The stand-in's answers with this device and sub id.</summary>
        int Answers(string ids) { lock (main.Device) return main.Device.Count(l => l.StartsWith("-> " + ids)); }

        PLATEPOINT Position()
        {
            PLATEPOINT p = null;
            Assert.True(ClassFunctions.StagePositionRead(main.Form.m_Serial, false, out p));
            return p;
        }

        void WaitAt(int x, int y, int seconds = 20) => Wait(() => { PLATEPOINT p = Position(); return p.X == x && p.Y == y; }, seconds);

        /// <summary>The stage to a place inside its travel (the zero point is its corner), one axis after the other.</summary>
        void GoInside()
        {
            Point zero = main.Form.m_StageInitPoint;
            foreach (var (axis, to) in new[] { (Global.STAGE_AXIS.X, zero.X + 10000), (Global.STAGE_AXIS.Y, zero.Y + 20000) })
            {
                PLATEPOINT at = Position();
                int d = to - (int)(axis == Global.STAGE_AXIS.X ? at.X : at.Y);
                if (d == 0) continue;
                main.Form.m_Serial.StageMoveRequest(axis, d < 0 ? Global.STAGE_DIRECTION.MINUS : Global.STAGE_DIRECTION.PLUS, Math.Abs(d), true);
                Wait(() => { PLATEPOINT p = Position(); return (axis == Global.STAGE_AXIS.X ? p.X : p.Y) == to; }, 20, $"{axis} to {to} from {at.X},{at.Y}: at {Position().X},{Position().Y}");
            }
        }

        /// <summary>Waits until no progress dialog the job opened is left showing.</summary>
        void ProgressClosed() => Wait(() => main.Ui(() => !Application.OpenForms.OfType<FormProgress>().Any(f => f.Visible)), 20, "progress closed");

        /// <summary>The device's answers to the last zero point writes are all taken (StageInitialPointRequest clears each axis' flag).</summary>
        bool ZeroPointsAnswered()
        {
            var r = main.Form.m_Serial.m_ResponseStatus;
            return r.m_bResponseInitialPointX && r.m_bResponseInitialPointY && r.m_bResponseInitialPointZ;
        }

        // btnPointInit writes the three zero points; btnPointRead reads them back into the boxes; the main window keeps them.
        [Fact]
        public void InitPointsAreWrittenAndReadBack()
        {
            Point zero = main.Form.m_StageInitPoint;
            int zeroZ = main.Form.m_StageInitZ;
            try
            {
                Type("txtInitPointX", "1234"); Type("txtInitPointY", "-5678"); Type("txtInitPointZ", "90");
                Click("btnPointInit");
                // The echoes taken (each fills its box), so that only the read's answers fill the emptied boxes.
                Wait(ZeroPointsAnswered, 20, "the zero points' echoes");
                Assert.Contains("<- EX 53-77-00-00-04-D2", main.Frames("EX"));
                foreach (string box in new[] { "txtInitPointX", "txtInitPointY", "txtInitPointZ" }) Type(box, "");
                Click("btnPointRead");
                Wait(() => Text("txtInitPointZ") == "90" && Text("txtInitPointY") == "-5678" && Text("txtInitPointX") == "1234", 20);
                // Read once the main window has taken both (it writes the file on the serial thread before the boxes fill).
                Assert.Equal(new Point(1234, -5678), (Point)Saved("ZeroPoint"));
            }
            finally
            {
                // The zero point the other jobs start from, back.
                Type("txtInitPointX", zero.X.ToString()); Type("txtInitPointY", zero.Y.ToString()); Type("txtInitPointZ", zeroZ.ToString());
                Click("btnPointInit");
                Wait(() => ZeroPointsAnswered() && main.Form.m_StageInitPoint == zero, 20);
            }
        }

        // Filter speed, short and long distance: each Set reaches the device, each Get fills its boxes from it.
        [Fact]
        public void FilterSpeedAndDistancesAreWrittenAndReadBack()
        {
            Type("txtFilterSpeed", "60"); Type("txtFilterAccel", "300"); Type("txtFilterDecel", "200");
            Type("txtFilterShort", "1500"); Type("txtFilterLong", "2500");
            Click("txtFilterSpeedSet"); Click("txtFilterShortSet"); Click("txtFilterLongSet");
            foreach (string box in new[] { "txtFilterSpeed", "txtFilterAccel", "txtFilterDecel", "txtFilterShort", "txtFilterLong" }) Type(box, "");
            Click("txtFilterSpeedGet"); Click("txtFilterShortGet"); Click("txtFilterLongGet");
            Wait(() => Text("txtFilterSpeed") == "60" && Text("txtFilterShort") == "1500" && Text("txtFilterLong") == "2500");
            Assert.Equal(new[] { "300", "200" }, new[] { Text("txtFilterAccel"), Text("txtFilterDecel") });
            Assert.Contains("<- EF 4D-77-00-3C-01-2C-00-C8", main.Frames("EF"));
        }

        // btnScale04W … btnScale20H hand all three scales to the main window, which stores them.
        [Fact]
        public void StageScalesAreStored()
        {
            Type("txtScaleX04W", "1111"); Click("btnScale04W");
            Type("txtScaleX10H", "2222"); Click("btnScale10H");
            Type("txtScaleX20W", "3333"); Click("btnScale20W");
            Assert.Equal(1111, ((Size)Saved("ScaleSizeX04")).Width);
            Assert.Equal(2222, ((Size)Saved("ScaleSizeX10")).Height);
            Assert.Equal(3333, ((Size)Saved("ScaleSizeX20")).Width);
            Assert.Equal(2222, main.Form.m_MagnificationInfo.ScaleX10.Height);
        }

        // btnSetMultiMotionY stores and sends the Y profile; btnGetMultiMotionY reads it back from the device.
        [Fact]
        public void MotionProfileIsStoredSentAndReadBack()
        {
            Type("txtYMultiSpeed", "40"); Type("txtYMultiAccelate", "300"); Type("txtYMultiReduction", "250");
            Click("btnSetMultiMotionY");
            Wait(() => main.Frames("EY").Contains("<- EY 4D-77-28-01-2C-00-FA"));
            Assert.Equal(40, ((MOTORPROFILE)Saved("MotorMotion")).YAxisMultiParam.Speed);
            foreach (string box in new[] { "txtYMultiSpeed", "txtYMultiAccelate", "txtYMultiReduction" }) Type(box, "");
            Click("btnGetMultiMotionY");
            Wait(() => Text("txtYMultiReduction") == "250");
            Assert.Equal(new[] { "40", "300" }, new[] { Text("txtYMultiSpeed"), Text("txtYMultiAccelate") });
        }

        // btnLens goes to the stage centre from the zero point and remembers where it was; btnMemoryPoint goes back;
        // btnPositionRead shows the place in the point boxes.
        [Fact]
        public void LensGoesToTheCentreAndMemoryPointBack()
        {
            Point zero = main.Form.m_StageInitPoint;
            GoInside();
            PLATEPOINT start = Position();
            Click("btnLens", false);
            WaitAt(zero.X + 230523 / 2, zero.Y + 148966 / 2);
            ProgressClosed();
            Click("btnMemoryPoint", false);
            WaitAt((int)start.X, (int)start.Y);
            ProgressClosed();
            Click("btnPositionRead");
            Wait(() => Text("txtPointX") == start.X.ToString() && Text("txtPointY") == start.Y.ToString());
        }

        // A right drag on the live view measures: the boxes of the objective in use get the scale the drag gives;
        // its release moves the stage by the drag (the preview reaches the panel through its stored handle).
        [Fact]
        public void RightDragOnTheLiveViewMeasuresAndMoves()
        {
            GoInside();
            PLATEPOINT start = Position();
            PictureBox view = C<PictureBox>("picView");
            Size resolution = main.Form.m_MagnificationInfo.ViewResolution;
            string box = "txtScale" + new[] { "X04", "X10", "X20" }[(int)main.Form.m_MagnificationInfo.Magnification] + "W";
            Type(box, "");
            Mouse("OnMouseDown", MouseButtons.Right, 100, 100);
            Mouse("OnMouseMove", MouseButtons.Right, 300, 100);
            Wait(() => Text(box) == ((int)(view.Width * 250 / 200.0 / 0.5)).ToString(), 10, "scale from the drag");
            Mouse("OnMouseUp", MouseButtons.Right, 300, 100);
            // By the drag's length in stage steps, along X (StageMove takes the sign the preview has).
            int d = (int)(200 * (double)resolution.Width / view.Width);
            Wait(() => Math.Abs(Position().X - start.X) == d && Position().Y == start.Y, 20, $"{d} from {start.X},{start.Y}: at {Position().X},{Position().Y}");
        }

        // The remote server (on this machine, at the address typed in the box) gets the device serial when it asks,
        // and the message typed; a disconnect closes the connection.
        [Fact]
        public void RemoteServerGetsTheDeviceSerialAndAMessage()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 8800);
            server.Start();
            try
            {
                Type("txtServerIP", IPAddress.Loopback.ToString());
                Click("btnConnectServer");
                Assert.True(server.Pending() || SpinWait.SpinUntil(server.Pending, 5000));
                using (TcpClient client = server.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 5000;
                    stream.Write(new byte[] { 0xC5, 0, 1, 0x01, 0xC7 }, 0, 5);
                    Assert.Equal("\u0002SIM0001", Encoding.ASCII.GetString(Read(stream)).TrimEnd('\0'));
                    Type("txtSendMsg", "hello");
                    Click("btnSendMsg");
                    Assert.Equal("\u0006hello", Encoding.ASCII.GetString(Read(stream)));
                    Assert.Equal("disconnect", Text("btnConnectServer"));
                    Click("btnConnectServer");
                    Assert.Equal(0, stream.Read(new byte[1], 0, 1));
                }
            }
            finally { server.Stop(); }
        }

        /// <summary>One socket frame's payload: 0xC5, a 2-byte length, the payload, 0xC7.</summary>
        static byte[] Read(NetworkStream stream)
        {
            byte[] head = new byte[3];
            for (int n = 0; n < 3;) n += stream.Read(head, n, 3 - n);
            byte[] rest = new byte[(head[1] << 8 | head[2]) + 1];
            for (int n = 0; n < rest.Length;) n += stream.Read(rest, n, rest.Length - n);
            Assert.Equal(0xC5, head[0]);
            Assert.Equal(0xC7, rest.Last());
            return rest.Take(rest.Length - 1).ToArray();
        }

        // Camera reset, heater temperature and ready reads, the room temperature timer: each reaches the device and
        // what it answers is shown.
        [Fact]
        public void ReadsAndCameraResetReachTheDevice()
        {
            int dc = Count("DC");
            Click("btnCameraReset");
            Click("btnReadHTemp");
            Click("btnHeatingReady");
            main.Ui(() => C<CheckBox>("checkBox2").Checked = true);
            Wait(() => Text("lblTemp") == "25.00 ℃" && Text("lblHum") == "45 %");
            main.Ui(() => C<CheckBox>("checkBox2").Checked = false);
            Wait(() => Text("lblHeatingReady") == "OK");
            Assert.Equal((main.Form.m_Serial.m_ResponseStatus.m_nTemp / 100.0f).ToString("00.00") + " ℃", Text("lblTemp"));
            Assert.Matches(@"^\d\d\.\d$", Text("lblXAxisTemp"));
            Assert.Equal(dc + 1, Count("DC"));
            Wait(() => main.Device.Contains("-> DC 31"));
        }

        // btnCalcRotate (the "Calclotate" button) opens the locate view on the data folder.
        [Fact]
        public void RotationOpensTheLocateViewOnTheDataFolder()
        {
            Click("btnCalclotate", false);
            FormLocateView view = null;
            Wait(() => (view = main.Ui(() => Application.OpenForms.OfType<FormLocateView>().FirstOrDefault(f => f.Visible))) != null);
            Assert.Equal(main.Form.m_databasepath, Get<string>(view, "m_DataPath"));
            main.Ui(() => view.Close());
        }

        // btnComportOpen closes the open port, then opens the one chosen at the baud rate the panel offers first
        // (the controller's).
        [Fact]
        public void ComPortClosesAndOpensAgain()
        {
            Click("btnComportOpen");
            Assert.False(main.Form.m_Serial.GetSerialStatus());
            Assert.Equal("connect", Text("btnComportOpen"));
            Thread.Sleep(1500);
            main.Ui(() => { ComboBox name = C<ComboBox>("cmbComportName"); name.SelectedIndex = name.Items.Add(main.Port); });
            Click("btnComportOpen");
            Assert.Equal("disconnect", Text("btnComportOpen"));
            Assert.Equal(57600, main.Form.m_Serial.Baudrate);
            int ds = Count("DS");
            main.Form.m_Serial.StageSerialCheckRequest();
            Wait(() => Count("DS") > ds);
        }

        // btnCameraConnect lets the camera go, then connects it again.
        [Fact]
        public void CameraDisconnectsAndConnectsAgain()
        {
            Click("btnCameraConnect");
            Assert.Null(main.Form.m_Camera);
            // The panel is opened anew.
            admin = Panel();
            Assert.Equal(Global.VIEWMODE.ADMINSYSTEM, main.Form.m_ViewMode);
            Click("btnCameraConnect");
            Assert.True(main.Form.m_Camera.m_bInit && main.Form.m_Camera.m_bPlay);
            // The connect goes to the preview, which closes this panel (its Owner gone, it opens none again).
            Assert.Null(Panel());
            Assert.Equal(Global.VIEWMODE.PREVIEW, main.Form.m_ViewMode);
            // The closed panels keep their serial callbacks (only the panel's own back button drops them): let them go.
            object callbacks = main.Form.m_Serial.m_Delegate;
            foreach (FieldInfo f in callbacks.GetType().GetFields().Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                foreach (Delegate d in ((Delegate)f.GetValue(callbacks))?.GetInvocationList() ?? new Delegate[0])
                    if (d.Target is FormAdminSystemSetting closed && closed.IsDisposed) f.SetValue(callbacks, Delegate.Remove((Delegate)f.GetValue(callbacks), d));
        }

        // btnSystemClear empties the program's folders and removes the device files.
        [Fact]
        public void SystemClearEmptiesTheFolders()
        {
            string log = Path.Combine(main.Folder, "LOG", "old.txt"), image = Path.Combine(main.Folder, "IMAGE", "old");
            Directory.CreateDirectory(image);
            File.WriteAllText(log, "old");
            main.Ui(() => main.Form.CreateDeviceInfo());
            Click("btnSystemClear", false);
            Wait(() => !File.Exists(Path.Combine(main.Folder, "DEVICEINFO.XML")));
            ProgressClosed();
            Assert.False(File.Exists(log) || Directory.Exists(image));
            Assert.True(Directory.Exists(Path.Combine(main.Folder, "LOG")));
        }

        // btnInitTest reboots the device and checks its axes until pressed again.
        [Fact]
        public void InitTestRebootsAndChecksUntilStopped()
        {
            int dr = Count("DR");
            Click("btnInitTest");
            Assert.Equal("initialize stop", Text("btnInitTest"));
            Wait(() => Count("DR") > dr);
            // Checked 10 s on, once the device is back from its loader, and answered.
            int sb = Answers("SB");
            Wait(() => Answers("SB") > sb, 30, "the check after the reboot");
            Click("btnInitTest");
            Wait(() => Text("btnInitTest") == "initialize test", 20);
            // A reboot the last turn may have begun is let end: the device answers again.
            int ds = Answers("DS");
            Wait(() => { main.Form.m_Serial.StageSerialCheckRequest(); Thread.Sleep(500); return Answers("DS") > ds; }, 20);
        }

        // btnExposureB … btnExposureD store the exposures typed for their own channel.
        [Fact]
        public void ExposuresAreStoredPerChannel()
        {
            Type("txtExposureGN", "111"); Type("txtExposureGS", "222"); Type("txtExposureGSS", "333");
            Type("txtExposureDN", "444");
            Click("btnExposureG");
            Click("btnExposureD");
            var saved = ((PREVIEWMODEINFO)Saved("previewinfo")).CameraValue(Global.CHANNEL.GFP);
            Assert.Equal(new[] { 111, 222, 333 }, new[] { saved.EXPOSURE_N, saved.EXPOSURE_S, saved.EXPOSURE_SS });
            Assert.Equal(444, main.Form.m_CameraSetInfo.CameraValue(Global.CHANNEL.DAPI).EXPOSURE_N);
        }

        // The alerts, the UV time, the camera reset sleep, the heating waiting times and the init-position use are stored.
        [Fact]
        public void AlertsAndTimingsAreStored()
        {
            foreach (var (box, value) in new[] { ("txtCameraErrorAlert", "11"), ("txtCameraErrorSystemAlert", "12"), ("txtUVAlert", "13"),
                ("txtUVTime", "14"), ("txtCameraResetSleep", "15"), ("txtHeatingWatingTime", "16"), ("txtHeatingWatingTime2", "x") })
                Type(box, value);
            foreach (string button in new[] { "btnSetCameraAlert", "button3", "btnSetUVAlert", "btnSetUVTime", "btnCameraResetSleep", "btnHeatingWatingTime" })
                Click(button);
            bool use = main.Form.m_bInitPositionUse;
            main.Ui(() => C<CheckBox>("checkBox1").Checked = !use);
            Assert.Equal(new object[] { 11, 12, 13, 14, 15, 16, 60, !use }, new[] { "nCameraErrorAlarm", "nCameraErrorSystemAlarm", "nUVAlarm",
                "nUVTime", "nCameraResetSleep", "nHeatingWatingTime", "nHeatingWatingTime2", "bInitPositionUse" }.Select(Saved));
        }

        // The running time, camera and serial reset counters go back to 0, in DEVICEINFO.XML for the device's serial.
        [Fact]
        public void CountersAreReset()
        {
            FormMain form = main.Form;
            form.m_RunningTime = 7; form.m_TotalHWReset = 3; form.m_TotalSWReset = 4; form.m_SerialHWReset = 5; form.m_SerialSWReset = 6;
            string serial = form.m_Serial.m_DeviceSerial;
            form.m_DeviceXml.SetDeviceCameraError(serial, 3, true);
            form.m_DeviceXml.SetDeviceSerialError(serial, 5, true);
            foreach (string button in new[] { "btnDeviceRunningTimeReset", "btnCameraHWReset", "btnCameraSWReset", "btnSerialHWReset", "btnSerialSWReset" })
                Click(button);
            form.m_DeviceXml.GetDeviceCameraError(serial, out int camSw, out int camHw);
            form.m_DeviceXml.GetDeviceSerialError(serial, out int serSw, out int serHw);
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { camSw, camHw, serSw, serHw });
            Assert.Equal(0, form.m_RunningTime);
            Assert.Equal(new[] { "0", "0", "0" }, new[] { Text("txtDeviceRunningTime"), Text("txtCameraHWReset"), Text("txtSerialSWReset") });
        }

        // A start whose read of the camera reset counters failed (DEVICEINFO.XML held by another program as InitializeThread
        // read it) counts on from no 0: a software camera reset after it, as a failed snap asks one, recorded (the start's
        // connect made the first), leaves the stored count.
        [Fact]
        public void CameraResetKeepsACountTheStartCouldNotRead()
        {
            FormMain form = main.Form;
            string serial = form.m_Serial.m_DeviceSerial;
            main.Ui(() => form.CreateDeviceInfo());
            form.m_DeviceXml.SetDeviceCameraError(serial, 57, false);
            using (new FileStream(Path.Combine(main.Folder, "DEVICEINFO.XML"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                form.m_DeviceXml.GetDeviceCameraError(serial, out form.m_TotalSWReset, out form.m_TotalHWReset);
            Assert.Equal(FormMain.CameraResetResult.OK, form.CameraReset(false, false, false));
            form.m_DeviceXml.GetDeviceCameraError(serial, out int sw, out int hw);
            Assert.Equal(57, sw);
        }

        // btnRunZip packs the log folders into a workspace folder of the device, archives that with 7-Zip (the stand-in)
        // and uploads the archive to the log server (on this machine, named by JULISTAGE_LOG_SERVER); nothing is left.
        [Fact]
        public void LogZipUploadsTheLogFolders()
        {
            foreach (string log in new[] { "LOG", "CAMERALOG" })
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(main.Folder, log)).FullName, "zip.txt"), log);
            var uploaded = new System.Collections.Generic.Dictionary<string, byte[]>();
            using (Settings.FtpServer ftp = new Settings.FtpServer(uploaded))
            {
                Environment.SetEnvironmentVariable("JULISTAGE_LOG_SERVER", ftp.Address);
                try
                {
                    Click("btnRunZip", false);
                    Wait(() => Text("txt_log").Contains("all task is finished."), 60);
                }
                finally { Environment.SetEnvironmentVariable("JULISTAGE_LOG_SERVER", null); }
            }
            ProgressClosed();
            var upload = uploaded.Single();
            Assert.Matches(@"^IQM/JuLI_Stage/SIM0001_\d{12}\.7z$", upload.Key);
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(main.Folder, "WORKSPACE")));
            // The archive holds the workspace folder, which holds an archive of each log folder.
            string dir = TestFolder.Make(), archive = Path.Combine(dir, "upload.7z");
            File.WriteAllBytes(archive, upload.Value);
            admin.ExtractFile(archive, dir);
            foreach (string log in new[] { "LOG", "CAMERALOG" })
            {
                admin.ExtractFile(Path.Combine(dir, Path.GetFileNameWithoutExtension(upload.Key), log + ".7z"), dir);
                Assert.Equal(log, File.ReadAllText(Path.Combine(dir, log, "zip.txt")));
            }
        }

        // Activation asks for the admin password (none is given: refused, nothing done); clear writes the scratch flag off.
        [Fact]
        public void ActivationNeedsThePasswordAndClearTurnsScratchOff()
        {
            Click("btnScratchFunctionActivation", false);
            FormAdminPassword ask = null;
            Wait(() => (ask = main.Ui(() => Application.OpenForms.OfType<FormAdminPassword>().FirstOrDefault(f => f.Visible))) != null);
            main.Ui(() => ask.DialogResult = DialogResult.Cancel);
            Click("btnScratchFunctionClear");
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\MuviCyte\\" + main.Form.m_Serial.m_DeviceSerial.Replace("\0", "")))
                Assert.Equal(0, key.GetValue("ScratchMode"));
            Assert.False(Get<bool>(main.Form, "m_bScratchModeEnable"));
        }

        // button4 hands the twelve Z offsets to the main window.
        [Fact]
        public void ZOffsetsAreHandedToTheMainWindow()
        {
            string[] boxes = { "txtZ1", "txtZZ1", "txtZ2", "txtZZ2", "txtZ3", "txtZZ3", "txtZ1W", "txtZZ1W", "txtZ2W", "txtZZ2W", "txtZ3W", "txtZZ3W" };
            for (int i = 0; i < boxes.Length; i++) Type(boxes[i], (100 + i).ToString());
            Click("button4");
            FormMain f = main.Form;
            Assert.Equal(new[] { 100, 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111 },
                new[] { f.PZ1, f.PZZ1, f.PZ2, f.PZZ2, f.PZ3, f.PZZ3, f.WZ1, f.WZZ1, f.WZ2, f.WZZ2, f.WZ3, f.WZZ3 });
        }

        // btnLockingSet takes the stage to its locking place with the RFP filter in.
        [Fact]
        public void LockingMovesTheStageHome()
        {
            int fm = Count("FM");
            Click("btnLockingSet", false);
            WaitAt(151909, -122590, 30);
            ProgressClosed();
            Assert.Equal(500, (int)Position().Z);
            Assert.True(Count("FM") > fm);
        }

        // The admin data path button stores the folder chosen.
        [Fact]
        public void DataPathTakesTheChosenFolder()
        {
            string old = main.Form.m_databasepath;
            main.Pick = TestFolder.Make();
            try
            {
                Click("btnSetDataPath");
                Assert.Equal(main.Pick, main.Form.m_databasepath);
                Assert.Equal(main.Pick, Saved("datapath"));
            }
            finally
            {
                main.Pick = null;
                main.Form.m_databasepath = old;
                main.Form.m_SystemXml.SetSystemDatapath(old);
            }
        }
    }
}

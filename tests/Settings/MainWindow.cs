using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JuLIStage;
using Xunit;

namespace Tests.Settings
{
    /// <summary>
    /// FormMain started as Program starts it, on a new software folder, with the controller stand-in
    /// on a socat pair whose end sits outside the ports the start scans: the start finds no device
    /// (so its licence check never passes), and the test then opens SERIAL on the stand-in and
    /// connects the camera the way AutoComportConnect does once the check has passed. Alerts are
    /// answered with Answer and their texts kept; the stand-in's frame log is kept in Device.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public readonly string Folder = TestFolder.Make();
        public FormMain Form;
        public readonly List<string> Alerts = new List<string>();
        public readonly List<string> Device = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public string Pick;
        public readonly string Port;
        readonly Process socat, device;
        System.Windows.Forms.Timer alertTimer;
        readonly Thread ui;

        public MainWindow()
        {
            string dev = Path.Combine(Folder, "dev");
            Port = Path.Combine(Folder, "app");
            // The runtime config InitializeThread writes (and restarts for) when it is missing.
            File.WriteAllText(Path.Combine(Folder, "JuLIStage.exe.config"), "<configuration/>");
            // Before any SerialPort opens (the start's port scan included): a pty has no modem lines.
            SerialDevice.PtyModemLines.Apply();
            try
            {
                socat = Start("socat", $"pty,raw,echo=0,link={dev} pty,raw,echo=0,link={Port}");
                for (int i = 0; i < 100 && !(File.Exists(dev) && File.Exists(Port)); i++) Thread.Sleep(50);
                device = Start("mono", $"\"{typeof(SerialDevice.Program).Assembly.Location}\" {dev} -v");
                device.StandardOutput.ReadLine();
                new Thread(() =>
                {
                    for (string line; (line = device.StandardOutput.ReadLine()) != null;)
                        lock (Device) Device.Add(line);
                }) { IsBackground = true }.Start();

                var made = new ManualResetEventSlim();
                ui = new Thread(() =>
                {
                    Application.ThreadException += (o, e) => Console.Error.WriteLine("UI thread: " + e.Exception);
                    alertTimer = new System.Windows.Forms.Timer { Interval = 50 };
                    alertTimer.Tick += (o, e) =>
                    {
                        // A file or folder dialog (Mono shows it as a form that knows its dialog) answered with Pick.
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => Pick != null && f.Visible && f.GetType().DeclaringType == typeof(CommonDialog)).ToArray())
                        {
                            CommonDialog dialog = (CommonDialog)FieldOf(form.GetType(), "owner").GetValue(form);
                            if (dialog is FolderBrowserDialog folder) folder.SelectedPath = Pick;
                            if (dialog is FileDialog)
                            {
                                // Mono's file dialog says OK only through its own button, with the name typed in.
                                All(form).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = Pick;
                                ((Button)form.AcceptButton).PerformClick();
                            }
                            else form.DialogResult = DialogResult.OK;
                        }
                        foreach (FormAlertMessage alert in Application.OpenForms.OfType<FormAlertMessage>().ToArray())
                            if (alert.m_bShow && alert.Visible)
                            {
                                lock (Alerts) Alerts.Add(alert.m_Message);
                                alert.m_bShow = false;
                                alert.DialogResult = Answer;
                            }
                    };
                    alertTimer.Start();
                    Form = new FormMain(Folder, Folder, Folder);
                    Form.Show();
                    made.Set();
                    Application.Run(Form);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                made.Wait();
                // The start's last steps: the map file named, the registry checked.
                Wait(() => Form.m_MapXml != null, 60, "the start");
                Thread.Sleep(500);

                // Behind the licence check: the port AutoComportConnect keeps, opened as it opens it
                // (the serial threads of the last port it tried are let run out first).
                Form.m_Serial.StopSerialThread();
                Wait(() => !Form.m_Serial.GetThreadStatus(), 10, "the serial threads of the start");
                Thread.Sleep(1500);
                Assert.True(Form.m_Serial.StartSerialThread(Port, 57600, false));
                Form.m_Serial.Connected = true;
                Form.CameraConnect(false, true);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        static Process Start(string file, string args) =>
            Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });

        /// <summary>Waits until done() holds; fails after the time given.</summary>
        public static void Wait(Func<bool> done, int seconds = 10, string what = null)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) Thread.Sleep(20);
            Assert.True(done(), what);
        }

        /// <summary>Runs on the window's thread, as its events do; a handler that waits on a dialog
        /// is let run (wait: false).</summary>
        public void Ui(Action action, bool wait = true, int seconds = 30)
        {
            IAsyncResult r = Form.BeginInvoke(action);
            if (!wait) return;
            Assert.True(r.AsyncWaitHandle.WaitOne(seconds * 1000), "the window's thread is still busy");
            Form.EndInvoke(r);
        }

        public T Ui<T>(Func<T> func)
        {
            T result = default(T);
            Ui(() => { result = func(); });
            return result;
        }

        static FieldInfo FieldOf(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return field;
            }
            throw new MissingFieldException(name);
        }

        public static T Get<T>(object o, string name) => (T)FieldOf(o.GetType(), name).GetValue(o);

        public static void Set(object o, string name, object value) => FieldOf(o.GetType(), name).SetValue(o, value);

        public static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>A left click's MouseUp on the handler named, on the window's thread.</summary>
        public void Press(object o, string handler, bool wait = true) =>
            Ui(() => Call(o, handler, null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)), wait);

        /// <summary>The stand-in's log lines for the frames it took with this device and sub id ("LS").</summary>
        public string[] Frames(string ids)
        {
            lock (Device) return Device.Where(l => l.StartsWith("<- " + ids)).ToArray();
        }

        /// <summary>Waits (20 s at most) until the stand-in has taken no frame for a second: the reads a
        /// panel sends when it opens are answered.</summary>
        public void Quiet()
        {
            for (int n = -1, i = 0; i < 20 && n != Device.Count; i++) { n = Device.Count; Thread.Sleep(1000); }
        }

        /// <summary>The settings tab, opened with the main window's settings button.</summary>
        public FormSystemSetting OpenSettings()
        {
            FormSystemSetting[] before = Ui(() => Form.Controls.OfType<FormSystemSetting>().ToArray());
            Press(Form, "btnSystemMode_MouseUp");
            return Ui(() => Form.Controls.OfType<FormSystemSetting>().Except(before).Single());
        }

        /// <summary>A value SYSTEMINFO.XML holds now, read as InitializeThread reads it (LoadSystemInfo's out value by name).</summary>
        public object Saved(string name)
        {
            MethodInfo load = typeof(ClassXml).GetMethod("LoadSystemInfo");
            object[] args = new object[load.GetParameters().Length];
            Assert.True((bool)load.Invoke(new ClassXml(Folder + "\\SYSTEMINFO.XML"), args));
            return args[load.GetParameters().ToList().FindIndex(p => p.Name == name)];
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control c) =>
            new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

        public void Dispose()
        {
            try
            {
                if (Form != null)
                {
                    // The camera watchdog stopped first: it would restart the program for a camera gone.
                    Set(Form, "m_bCameraFrameRateCheckThread", false);
                    Set(Form, "m_bWndProcStart", false);
                    Thread.Sleep(50);
                    if (Form.m_Camera != null) Form.m_Camera.CameraUnInit(true);
                    Form.m_Serial?.StopSerialThread();
                    Form.m_Log.StopLogThread();
                    // Left open, hidden: Mono's disposal of the hosted tabs raises their VisibleChanged
                    // handlers without an owner and loops in its focus search. The thread is a background one.
                    Ui(() =>
                    {
                        alertTimer.Stop();
                        Form.Hide();
                        foreach (Control c in Application.OpenForms.Cast<Control>().SelectMany(All).ToArray()) GC.SuppressFinalize(c);
                    });
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("dispose: " + (e.InnerException ?? e));
            }
            foreach (Process p in new[] { device, socat })
            {
                if (p == null) continue;
                if (!p.HasExited) p.Kill();
                p.WaitForExit();
            }
        }
    }
}

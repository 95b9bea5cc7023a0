using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.TimelapseForms
{
    /// <summary>
    /// FormMain started as Program starts it (Application.Run on its own UI thread; its Load runs
    /// InitializeThread, whose device search finds no controller on the listed ports), then, behind
    /// the device check, its SERIAL opened on the controller stand-in and its camera connected the
    /// way AutoComportConnect does once a port has passed. One window for all the tests here.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        readonly Process socat, device;
        public readonly FormMain Main;
        public readonly string Folder = TestFolder.Make();
        public readonly System.Collections.Concurrent.ConcurrentBag<Exception> PaintFaults = new System.Collections.Concurrent.ConcurrentBag<Exception>();

        public MainWindow()
        {
            string dev = Path.Combine(Folder, "dev"), app = Path.Combine(Folder, "app");
            socat = Start("socat", $"pty,raw,echo=0,link={dev} pty,raw,echo=0,link={app}");
            for (int i = 0; i < 100 && !(File.Exists(dev) && File.Exists(app)); i++) Thread.Sleep(50);
            device = Start("mono", $"\"{typeof(SerialDevice.Program).Assembly.Location}\" {dev}");
            device.StandardOutput.ReadLine();
            SerialDevice.PtyModemLines.Apply();

            // What an installed program has beside it: InitializeThread restarts without it.
            File.WriteAllText(Path.Combine(Folder, "JuLIStage.exe.config"), "<configuration/>");
            FormMain main = null;
            Thread ui = new Thread(() =>
            {
                // Mono's X11 double buffer fails to paint the zero-size progress form (FormProgress,
                // MESSAGECLASS.ShowDialogProgress) now and then; unhandled, Mono ends the message
                // loop. Kept here so the dialog's own close still runs.
                Application.ThreadException += (s, e) => PaintFaults.Add(e.Exception);
                main = new FormMain(Folder, Folder, Folder);
                Application.Run(main);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Wait(() => main != null && File.Exists(Log) && File.ReadAllText(Log).Contains("stage initialize ok."), 120);
            Main = main;

            // AutoComportConnect, once DeviceinformationCheck has passed on a port.
            SERIAL serial = Main.m_Serial;
            serial.StopSerialThread();
            Assert.True(serial.StartSerialThread(app, 57600, false));
            serial.Connected = true;
            Field("m_bSerialReadFail").SetValue(Main, false);
            Field("m_bSerialConnectFail").SetValue(Main, false);
            Main.CameraConnect(false, true);
            Assert.True(Main.m_Camera.m_bInit);
            Field("m_bWndProcStart").SetValue(Main, true);
            Field("m_bAutoComportConnect").SetValue(Main, false);
            Ui(() =>
            {
                Global.VIEWMODE mode = Main.m_ViewMode;
                Main.m_ViewMode = Global.VIEWMODE.AWS;
                Main.ChangeMainMode(mode);
            });
        }

        string Log => Path.Combine(Folder, "LOG", string.Format("{0:yyyyMMdd}_System.log", DateTime.Now));

        static Process Start(string file, string args) =>
            Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });

        public static FieldInfo Field(string name) => typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);

        public static void Wait(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) Thread.Sleep(20);
            Assert.True(done());
        }

        /// <summary>Runs on the window's thread and returns what it gives.</summary>
        public T Ui<T>(Func<T> f) => (T)Main.Invoke(f);
        public void Ui(Action a) => Main.Invoke(a);

        /// <summary>Starts a handler on the window's thread without waiting (it may open a dialog).</summary>
        public void Post(Action a) => Main.BeginInvoke(a);

        /// <summary>Runs a handler on the window's thread and waits until it returns (its dialogs answered meanwhile by answer).</summary>
        public void Run(Action a, Action answer = null)
        {
            IAsyncResult r = Main.BeginInvoke(a);
            answer?.Invoke();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!r.IsCompleted && DateTime.Now < end) Thread.Sleep(20);
            Assert.True(r.IsCompleted, "still open: " + Ui(() => string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + (f is FormAlertMessage ? ((Control)Get(f, "txtMessage")).Text : "")))));
            Main.EndInvoke(r);
        }

        /// <summary>Calls a handler of a form (or FormMain) by name, on the window's thread.</summary>
        public object Call(object form, string method, params object[] args) => Ui(() =>
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args));

        public static object Get(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f.GetValue(form);
            }
            throw new MissingFieldException(name);
        }

        public static MouseEventArgs Click(int x = 0, int y = 0) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

        /// <summary>Waits for an open form of type T (a dialog a handler opened).</summary>
        public T Open<T>(int seconds = 10) where T : Form
        {
            T form = null;
            Wait(() => (form = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) != null, seconds);
            return form;
        }

        /// <summary>Answers the alert that is open and gives its text.</summary>
        public string Answer(DialogResult result = DialogResult.OK)
        {
            Form alert = Open<FormAlertMessage>();
            string text = Ui(() =>
            {
                alert.DialogResult = result;
                return ((Control)Get(alert, "txtMessage")).Text;
            });
            // The handler that opened it goes on once the dialog is gone.
            Wait(() => Ui(() => alert.IsDisposed));
            return text;
        }

        /// <summary>The stage position the stand-in holds, read as the program reads it.</summary>
        public PLATEPOINT Stage()
        {
            Assert.True(ClassFunctions.StagePositionRead(Main.m_Serial, false, out PLATEPOINT point));
            return point;
        }

        /// <summary>
        /// Waits until the program's own position (read by its move on a pool thread) is the point's
        /// X and Y, then checks it at the stand-in; no read of ours runs while the program moves.
        /// </summary>
        public void Arrive(PLATEPOINT target)
        {
            PLATEPOINT cached = Main.m_Serial.m_StagePosition;
            DateTime end = DateTime.Now.AddSeconds(20);
            while ((cached.X != target.X || cached.Y != target.Y) && DateTime.Now < end) Thread.Sleep(100);
            Thread.Sleep(500);
            PLATEPOINT at = Stage();
            Assert.Equal((target.X, target.Y), (at.X, at.Y));
        }

        public void Dispose()
        {
            try
            {
                Main?.m_Serial?.StopSerialThread();
                Main?.m_Camera?.CameraUnInit(true);
                // Its message loop ends; its forms are not disposed here (disposing a window with embedded tabs loops
                // forever in Mono's SelectNextControl, and the other fixtures' forms belong to their own threads).
                Main?.Invoke((Action)(() => Application.ExitThread()));
            }
            catch { }
            foreach (Process p in new[] { device, socat })
            {
                if (p == null) continue;
                if (!p.HasExited) p.Kill();
                p.WaitForExit();
            }
        }
    }

    [CollectionDefinition("main window")]
    public class MainWindowCollection : ICollectionFixture<MainWindow> { }
}

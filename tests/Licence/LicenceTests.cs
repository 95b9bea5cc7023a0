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

namespace Tests.Licence
{
    /// <summary>
    /// The device-serial licence check against the serial stand-in, in a folder of its own: the check ends the
    /// program (Application.Exit), so it gets a process of its own (tests/run.sh runs one per folder).
    /// </summary>
    public class LicenceTests
    {
        static Process Start(string file, string args) =>
            Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });

        static string Texts(Control c) => c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Texts)).Trim();

        // AutoComportConnect's check on a port the stand-in answers: its serial (SIM0001) is refused with the
        // "License Error" alert, and once that is answered the program ends (the main window closes, its loop ends,
        // so Program.Main returns).
        [Fact]
        public void TheStandInSerialIsRefusedAndTheProgramExits()
        {
            string dir = TestFolder.Make(), dev = Path.Combine(dir, "dev"), port = Path.Combine(dir, "port");
            Process socat = Start("socat", $"pty,raw,echo=0,link={dev} pty,raw,echo=0,link={port}"), device = null;
            FormMain form = null;
            try
            {
                for (int i = 0; i < 100 && !(File.Exists(dev) && File.Exists(port)); i++) Thread.Sleep(50);
                device = Start("mono", $"\"{typeof(SerialDevice.Program).Assembly.Location}\" {dev}");
                device.StandardOutput.ReadLine();

                // FormMain as Program makes it, on its own UI thread (Load, which starts the whole start-up, left out).
                var made = new ManualResetEventSlim();
                Thread ui = new Thread(() =>
                {
                    form = new FormMain(dir, dir, dir);
                    typeof(Form).GetEvent("Load").RemoveEventHandler(form, Delegate.CreateDelegate(typeof(EventHandler), form, "FormMain_Load"));
                    form.Show();
                    made.Set();
                    Application.Run(form);
                }) { IsBackground = true };
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(made.Wait(30000));

                // SERIAL as InitializeThread makes it, opened as AutoComportConnect opens the saved port.
                form.m_Serial = new SERIAL { m_Delegate = new Global.DELEGATE { TimelapsePauseCheck = () => false } };
                SerialDevice.PtyModemLines.Apply();
                Assert.True(form.m_Serial.StartSerialThread(port, 57600, false));

                string alert = null;
                Thread answer = new Thread(() =>
                {
                    for (DateTime end = DateTime.Now.AddSeconds(30); alert == null && DateTime.Now < end; Thread.Sleep(200))
                        form.Invoke(new Action(() =>
                        {
                            Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "FormAlertMessage" && x.Visible);
                            if (f == null) return;
                            alert = Texts(f);
                            f.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
                        }));
                }) { IsBackground = true };
                answer.Start();

                // On a worker thread, as AutoComportConnect runs in InitializeThread.
                Thread check = new Thread(() => form.DeviceinformationCheck()) { IsBackground = true };
                check.Start();

                Assert.True(answer.Join(40000));
                Assert.Contains("License Error", alert);
                Assert.Contains("invalid device serial", alert);
                Assert.True(ui.Join(20000), "the main window's loop did not end");
                Assert.True(form.IsDisposed);
                // The check's own thread goes on to the firmware read and may then wait for ever on an Invoke to the
                // closed window (Mono's Invoke doesn't throw there): a background thread, as InitializeThread's worker
                // is, so it doesn't hold the process.
            }
            finally
            {
                form?.m_Serial?.StopSerialThread();
                foreach (Process p in new[] { device, socat })
                {
                    if (p == null || p.HasExited) continue;
                    p.Kill();
                    p.WaitForExit();
                }
            }
        }
    }
}

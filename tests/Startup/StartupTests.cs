using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.Startup
{
    /// <summary>
    /// The start as Program runs it (FormMain shown, Load starts InitializeThread), in a folder of its own: the start
    /// goes on to the port scan and its licence check, which the test leaves running in the background.
    /// </summary>
    public class StartupTests
    {
        // Slip 5.7: a SYSTEMINFO.XML below version 1.09 is rebuilt at the start; the COM port it held is kept.
        [Fact]
        public void AnOldSystemFileKeepsItsComPort()
        {
            string folder = TestFolder.Make();
            File.WriteAllText(Path.Combine(folder, "JuLIStage.exe.config"), "<configuration/>");
            ClassXml old = new ClassXml(folder + "\\SYSTEMINFO.XML");
            old.SystemFileCreate();
            old.SetSystemSetting(Global.MAGNIFICATION.X4, Global.VESSELTYPE.WELL6);
            old.SetSystemZeroPoint(new Point(3404, -148943));
            old.SetSystemComName("/dev/ttyUSB-saved");
            old.SetSystemScale(new Size(4370, 3250), new Size(1718, 1297), new Size(870, 660));
            old.AddCameraValue(new PREVIEWMODEINFO());
            old.SetSystemMotorProfile(new MOTORPROFILE());
            old.SetSystemMatchingParam(new IMAGEMATCHPARAM());
            old.SetSystemDatapath(folder);
            string file = Path.Combine(folder, "SYSTEMINFO.XML");
            File.WriteAllText(file, File.ReadAllText(file).Replace(">" + ClassXml.SystemFileVersion + "<", ">1.08<"));
            Assert.Equal("1.08", old.SystemFileVersionRead());

            FormMain form = null;
            var made = new ManualResetEventSlim();
            Thread ui = new Thread(() =>
            {
                form = new FormMain(folder, folder, folder);
                // "Already running" (other mono processes) is answered Cancel, which lets the start go on.
                var answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    foreach (FormAlertMessage alert in Application.OpenForms.OfType<FormAlertMessage>().Where(f => f.Visible).ToArray())
                        alert.DialogResult = DialogResult.Cancel;
                };
                answer.Start();
                form.Show();
                made.Set();
                Application.Run(form);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(made.Wait(30000));

            DateTime end = DateTime.Now.AddSeconds(30);
            // The start sets m_ComName while it is still rewriting the file, and a read between two of its
            // writes finds no version: both are awaited, and the version read that matched is the one checked.
            string version = null;
            while ((form.m_ComName != "/dev/ttyUSB-saved" || (version = old.SystemFileVersionRead()) != ClassXml.SystemFileVersion) && DateTime.Now < end) Thread.Sleep(20);
            Assert.Equal("/dev/ttyUSB-saved", form.m_ComName);
            Assert.Equal(ClassXml.SystemFileVersion, version);
        }
    }
}

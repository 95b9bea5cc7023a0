/*
 * Drives the admin settings panel of the main form through its private mouse handlers and checks
 * the frames the serial device logs. The MainWindow fixture is shared by every test in the class,
 * so the panel is opened once and reused, and the frame logs keep growing from test to test. Each
 * test therefore counts a log's lines before acting and checks only what was added after. Press
 * calls a handler with a left click, Type sets a control's text, and Sent returns the frames added
 * after a count.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using static Tests.Settings.MainWindow;
using Global = Information;

namespace Tests.Settings
{
    /// <summary>
    /// The admin panel, opened as ChangeMainMode(ADMINSYSTEM) opens it once the password has passed
    /// (no password is given here), driven through its handlers against the serial stand-in.
    /// </summary>
    public class AdminSettingTests : IClassFixture<MainWindow>
    {
        readonly MainWindow main;
        readonly FormAdminSystemSetting admin;

        public AdminSettingTests(MainWindow main)
        {
            this.main = main;
            // A test that runs after the first finds the panel already among the form's controls
            // and reuses it.
            admin = main.Ui(() => main.Form.Controls.OfType<FormAdminSystemSetting>().FirstOrDefault());
            if (admin == null)
            {
                main.Ui(() => main.Form.ChangeMainMode(Global.VIEWMODE.ADMINSYSTEM, false));
                admin = main.Ui(() => main.Form.Controls.OfType<FormAdminSystemSetting>().Single());
            }
        }

        /// <summary>
        /// Where several buttons share one handler, the named button is passed as the sender so the
        /// handler can tell them apart; otherwise the sender is null.
        /// </summary>
        void Press(string handler, string button = null) =>
            main.Ui(() => Call(admin, handler, button == null ? null : Get<object>(admin, button), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));

        void Type(string box, string text) => main.Ui(() => Get<Control>(admin, box).Text = text);

        string[] Sent(string ids, int from) => main.Frames(ids).Skip(from).ToArray();

        // One frame each: axis and filter init, fan, UV on/off, heater set/read, filter stroke set/read.
        [Fact]
        public void OneFrameJobsReachTheDevice()
        {
            main.Quiet();
            int fi = main.Frames("FI").Length, ls = main.Frames("LS").Length, c0 = main.Frames("C").Length, ht = main.Frames("HT").Length;
            main.Ui(() => { Get<CheckBox>(admin, "chkInitX").Checked = true; Get<CheckBox>(admin, "chkInitY").Checked = true; });
            // The device log's length before the jobs, so that the axis-init check below looks
            // only at lines added by this test.
            int e = main.Device.Count;
            Press("btnAxisInit_MouseUp");
            Press("btnFilterInit_MouseUp");
            main.Ui(() => Get<CheckBox>(admin, "chkFancontrol").Checked = true);
            Press("chkFancontrol_MouseUp");
            Press("btnUV_ON_MouseUp");
            Press("btnUV_OFF_MouseUp");
            Type("txtXAxisTemp", "36.5"); Type("txtXAxisPercent", "40");
            Type("txtYAxisTemp", "37"); Type("txtYAxisPercent", "50");
            Type("txtZAxisTemp", "38"); Type("txtZAxisPercent", "60");
            Press("btnSetHControl_MouseUp");
            Press("btnReadHControl_MouseUp");
            Type("txtFilterBValue", "321");
            Press("btnFilterSet_MouseUp", "btnFilterBSet");
            // The read flag is cleared before asking, so a flag left set by an earlier read is not
            // taken as this one's reply.
            main.Form.m_Serial.m_ResponseStatus.m_bFilterStrokeReadReponse = false;
            Press("btnFilterRead_MouseUp", "btnFilterBRead");

            // Waits until the EF frame and at least two new HT frames have arrived, one HT frame
            // from the heater set and one from the heater read.
            Wait(() => main.Frames("EF").Any(l => l.StartsWith("<- EF 53-72-23")) && main.Frames("HT").Length >= ht + 2);
            // The device log is read under its lock, and the axis frame may start with either
            // prefix, with 10 s allowed.
            Wait(() => { lock (main.Device) return main.Device.Skip(e).Any(l => l.StartsWith("<- Ea") || l.StartsWith("<- Eb")); }, 10, "the axis init frame");
            Assert.Single(Sent("FI", fi));
            Assert.Contains(Sent("C", c0), l => l.StartsWith("<- C"));
            // The two UV presses send two LS frames in press order, first on and then off.
            Assert.Equal(new[] { "<- LS 31", "<- LS 00" }, Sent("LS", ls).Select(l => l.Trim()));
            Assert.Contains(Sent("HT", ht), l => l.StartsWith("<- HT 77-01-6D-00-28-01-72-00-32-01-7C-00-3C"));
            Wait(() => main.Frames("EF").Contains("<- EF 53-77-23-01-41"), 10, "the filter stroke set frame");
            Wait(() => main.Device.Any(l => l == "-> EF 53-72-23-01-41"));
        }

        // btnSetSerialNo_MouseUp enforces the licence's serial form: the stand-in's own form is refused, nothing is sent.
        [Fact]
        public void SerialNumberOfAnotherFormIsRefused()
        {
            int ds = main.Frames("DS").Length;
            Type("txtSetSerialNo", "SIM0002");
            Press("btnSetSerialNo_MouseUp");
            Assert.Contains("Please check the format of device serial.", main.Alerts);
            Assert.Equal(ds, main.Frames("DS").Length);
        }

        /// <summary>A dialog the handler opens modally (the handler is let run), once it is shown.</summary>
        T Opened<T>(string handler) where T : Form
        {
            // The handler shows its dialog modally, and a modal dialog does not return while it is
            // open. The dialog is therefore found by polling Application.OpenForms for a visible
            // form of type T.
            main.Ui(() => Call(admin, handler, null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)), false);
            T form = null;
            Wait(() => (form = main.Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) != null);
            return form;
        }

        // btnHeatingTest_MouseUp → FormHeatingTest: monitoring polls the heater and room sensor and charts them.
        [Fact]
        public void HeatingTestChartsTheTemperatures()
        {
            FormHeatingTest form = Opened<FormHeatingTest>("btnHeatingTest_MouseUp");
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            // This call sets the monitoring going, and the same call again before closing ends it.
            main.Ui(() => Call(form, "btnHeatingTest_MouseUp", null, click));
            var chart = Get<System.Windows.Forms.DataVisualization.Charting.Chart>(form, "Chart");
            Wait(() => main.Ui(() => chart.Series[0].Points.Count > 0 && chart.Series[3].Points.Count > 0), 20);
            double x = main.Ui(() => chart.Series[0].Points[0].YValues[0]);
            // The label shows the first X-axis reading formatted as 00.0, so 36.5 shows as "36.5"
            // and 5 as "05.0".
            Assert.Equal((x).ToString("00.0"), main.Ui(() => Get<Label>(form, "lblXAxisTemp").Text));
            Assert.Equal(25.0, main.Ui(() => chart.Series[3].Points[0].YValues[0]));
            main.Ui(() => Call(form, "btnHeatingTest_MouseUp", null, click));
            main.Ui(() => form.Close());
        }
    }
}

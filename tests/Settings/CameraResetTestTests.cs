/*
 * The test works the camera reset test dialog on its own main window: it switches to admin system
 * mode, opens the dialog from the admin panel button and fills its boxes. It asks for one cycle of
 * one software and one hardware reset, with 10 in every delay and exposure box. It starts the
 * test, polls the log box for up to 120 s for the finish line, then checks the counts in the
 * status box. It also checks that the controller frames named "DC" grew by exactly one, matching
 * the one hardware reset.
 */
using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using static Tests.Settings.MainWindow;
using Global = Information;

namespace Tests.Settings
{
    /// <summary>The camera reset test the admin panel opens (button6_MouseUp), on its own main window: it resets the camera.</summary>
    public class CameraResetTestTests : IClassFixture<MainWindow>
    {
        readonly MainWindow main;

        public CameraResetTestTests(MainWindow main) => this.main = main;

        // btnStart_MouseUp → CameraResetTestThread: one cycle of one software and one hardware reset
        // (the controller's camera reset), each followed by a capture; the counts shown, no failures.
        [Fact]
        public void OneCycleResetsAndCapturesTheCamera()
        {
            main.Ui(() => main.Form.ChangeMainMode(Global.VIEWMODE.ADMINSYSTEM, false));
            FormAdminSystemSetting admin = main.Ui(() => main.Form.Controls.OfType<FormAdminSystemSetting>().Single());
            // The handler opens the dialog, so the test then polls the open forms for a visible
            // one.
            main.Ui(() => Call(admin, "button6_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)), false);
            FormCameraResetTest test = null;
            Wait(() => (test = main.Ui(() => Application.OpenForms.OfType<FormCameraResetTest>().FirstOrDefault(f => f.Visible))) != null);
            main.Ui(() =>
            {
                // Counts of 1 keep the run to a single software and single hardware reset.
                foreach (string box in new[] { "thtSW", "txtHW", "txtCycle", "txtSWCapture", "txtHWCapture" }) Get<TextBox>(test, box).Text = "1";
                foreach (string box in new[] { "txtSWInitSleep", "txtHWInitSleep", "txtSWCycleSleep", "txtHWCycleSleep", "txtSWCaptureExposure", "txtHWCaptureExposure" }) Get<TextBox>(test, box).Text = "10";
            });
            // Counted before the start, so the check below sees only the frames this run adds.
            int resets = main.Frames("DC").Length;
            main.Ui(() => Call(test, "btnStart_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            Wait(() => main.Ui(() => Get<TextBox>(test, "txtLog").Text).Contains("camera test is finished"), 120);
            string status = main.Ui(() => Get<TextBox>(test, "txtLog2").Text);
            Assert.Contains("software reset count [1] # init fail: [0] # count fail: [0] # capture fail: [0]", status);
            Assert.Contains("hardware reset count [1] # init fail: [0] # count fail: [0] # capture fail: [0]", status);
            Assert.Equal(resets + 1, main.Frames("DC").Length);
            // Closed so that no dialog is left open on the shared window.
            main.Ui(() => test.Close());
        }
    }
}

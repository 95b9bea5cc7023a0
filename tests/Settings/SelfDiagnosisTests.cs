using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using static Tests.Settings.MainWindow;
using Global = Information;

namespace Tests.Settings
{
    /// <summary>The self-diagnosis the admin panel opens (btnSelfDiagnosis_MouseUp), on its own main window: it moves the stage.</summary>
    public class SelfDiagnosisTests : IClassFixture<MainWindow>
    {
        readonly MainWindow main;

        public SelfDiagnosisTests(MainWindow main) => this.main = main;

        static MouseEventArgs Click => new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

        // btnStart_MouseUp → SelfDiagnosisThread: the serial number (not its response flag) and the firmware
        // logged, the four LED align images taken from the live view the admin panel passes on, the X/Y
        // init images snapped.
        [Fact]
        public void RunLogsTheDeviceAndTakesTheImages()
        {
            main.Ui(() => main.Form.ChangeMainMode(Global.VIEWMODE.ADMINSYSTEM, false));
            FormAdminSystemSetting admin = main.Ui(() => main.Form.Controls.OfType<FormAdminSystemSetting>().Single());
            main.Ui(() => Call(admin, "btnSelfDiagnosis_MouseUp", null, Click), false);
            FormSelfDiagnosis diagnosis = null;
            Wait(() => (diagnosis = main.Ui(() => Application.OpenForms.OfType<FormSelfDiagnosis>().FirstOrDefault(f => f.Visible))) != null);
            Wait(() => main.Ui(() => Get<PictureBox>(diagnosis, "picView").Image) != null, 10, "the live view");
            main.Ui(() => Call(diagnosis, "btnStart_MouseUp", null, Click));
            Wait(() => main.Ui(() => Get<Button>(diagnosis, "btnStart").Text) == "start", 60);
            string log = main.Ui(() => Get<TextBox>(diagnosis, "txtLog").Text);
            Assert.Contains(": SIM0001", log);
            Assert.Contains(": F1.00.035", log);
            foreach (string pic in new[] { "picBAlign", "picGAlign", "picRAlign", "picDAlign", "picInitXView", "picInitYView" })
                Assert.NotNull(main.Ui(() => Get<PictureBox>(diagnosis, pic).Image));
            main.Ui(() => diagnosis.Close());
        }
    }
}

using System.Linq;
using JuLIStage;
using Tests.MainWindow;
using Xunit;
using Global = Information;

namespace Tests.Camera
{
    [Collection("MainWindow")]
    public class WindowTests
    {
        readonly MainWindow.MainWindow w;
        public WindowTests(MainWindow.MainWindow w) { this.w = w; }

        // The settings button opens the settings tab, which slides in: FormSystemSetting.OnLoad calls user32's
        // AnimateWindow (under Mono, the native stand-in libuser32.so).
        [Fact]
        public void TheSettingsTabSlidesInUnderMono()
        {
            w.Click("btnSystemMode");
            try
            {
                Assert.Contains(w.Form.Controls.OfType<FormSystemSetting>(), tab => tab.Visible);
            }
            finally
            {
                // Back to the preview. Taken out of the window's controls first: Mono's Close of an owned form that is
                // also a child control loops for ever in SelectNextControl.
                w.Ui(() =>
                {
                    foreach (FormSystemSetting tab in w.Form.Controls.OfType<FormSystemSetting>().ToList()) w.Form.Controls.Remove(tab);
                    w.Form.FormSystemClose();
                    w.Form.ChangeMainMode(Global.VIEWMODE.PREVIEW);
                });
            }
        }
    }
}

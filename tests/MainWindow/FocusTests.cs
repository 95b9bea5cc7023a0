using System;
using System.Threading;
using System.Windows.Forms;
using JuLIStage;
using Lumenera.USB;
using Xunit;
using Global = Information;

namespace Tests.MainWindow
{
    [Collection("MainWindow")]
    public class FocusTests
    {
        readonly MainWindow w;
        public FocusTests(MainWindow w) { this.w = w; }

        // Job 8: out of focus by 300, the autofocus button (AUTOFOCUS.StartAF on its thread) brings Z back to where
        // the camera's image is sharp.
        [Fact]
        public void AutofocusFindsTheSharpZ()
        {
            int focus = Scene.FocusZ;
            w.MoveZTo(focus + 300);
            w.Form.m_nAFManualSet = -12345;
            w.Click("btnAF");
            MainWindow.Wait(() => w.Form.m_nAFManualSet != -12345, 25);
            Assert.InRange(w.Position().Z, focus - 60, focus + 60);
            w.MoveZTo(focus);
        }

        // Job 8: auto-exposure sets the camera's exposure so that a frame's mean comes to the target in txtAE (+5).
        [Fact]
        public void AutoExposureReachesTheTargetIntensity()
        {
            IntPtr camera = w.Form.m_Camera.m_hLT365;
            float before = api.GetProperty(camera, dll.LucamProperty.PROP_EXPOSURE);
            w.Ui(() => w.Control<TextBox>("txtAE").Text = "100");
            w.Click("btnAE");
            MainWindow.Wait(() => api.GetProperty(camera, dll.LucamProperty.PROP_EXPOSURE) != before);
            Thread.Sleep(1000);
            dll.LucamImageFormat format = api.GetImageFormat(camera);
            byte[] frame = new byte[format.Width * format.Height];
            dll.LucamTakeVideo(camera, 1, frame);
            float mean = api.GetImageIntensity(camera, frame, format, new Lumenera.Geometry.Rectangle(0, 0, format.Width, format.Height));
            Assert.InRange(mean, 95, 115);
            api.SetProperty(camera, dll.LucamProperty.PROP_EXPOSURE, before);
        }
    }
}

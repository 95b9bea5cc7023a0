using System;
using System.Windows.Forms;
using JuLIStage;
using Lumenera.USB;
using Xunit;
using Global = Information;

namespace Tests.MainWindow
{
    [Collection("MainWindow")]
    public class CameraTests
    {
        readonly MainWindow w;
        public CameraTests(MainWindow w) { this.w = w; }

        // Job 2: a channel button turns that channel's LED on and moves the filter to it, back to bright field after.
        [Fact]
        public void ChannelButtonSwitchesTheLedAndTheFilter()
        {
            w.Click("chkGFP");
            MainWindow.Wait(() => w.Serial.m_ResponseStatus.m_LedStatus == Global.CHANNEL.GFP && w.Serial.m_ResponseStatus.m_FilterStatus == Global.CHANNEL.GFP);
            Assert.Equal(Global.CHANNEL.GFP, w.Form.m_PreviewMode);

            w.Click("chkBright");
            MainWindow.Wait(() => w.Serial.m_ResponseStatus.m_LedStatus == Global.CHANNEL.BRIGHT);
            Assert.Equal(Global.CHANNEL.BRIGHT, w.Form.m_PreviewMode);
        }

        // Job 3: the step buttons set exposure and gain on the camera, the LED power and DPhase; exposure, gain and power are saved to SYSTEMINFO.XML.
        [Fact]
        public void CameraSettingButtonsSetTheCameraAndSaveTheSettings()
        {
            int exposure = w.Form.m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE;
            int gain = w.Form.m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).GAIN;
            int power = w.Form.m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).LEDPOWER;
            int dphase = w.Form.m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).DPHASE;
            foreach (string button in new[] { "btnExposureUp", "btnGainUp", "btnPowerUp", "btnDPhaseDown" })
                w.Click(button);

            CAMERASETVALUE saved = ((PREVIEWMODEINFO)w.Saved("previewinfo")).CameraValue(Global.CHANNEL.BRIGHT);
            Assert.Equal((exposure + 1, gain + 1, power + 1), (saved.EXPOSURE, saved.GAIN, saved.LEDPOWER));
            // The system file's camera entry keeps no DPhase: it lives in the window's setting.
            Assert.Equal(dphase - 1, w.Form.m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).DPHASE);
            Assert.Equal(w.Form.m_Camera.ExposureTimeValue((ulong)exposure + 1), api.GetProperty(w.Form.m_Camera.m_hLT365, dll.LucamProperty.PROP_EXPOSURE), 3);
            foreach (string button in new[] { "btnExposureDown", "btnGainDown", "btnPowerDown", "btnDPhaseUp" })
                w.Click(button);
            Assert.Equal(exposure, w.Form.m_CameraSetInfo.CameraValue(Global.CHANNEL.BRIGHT).EXPOSURE);
        }
    }
}

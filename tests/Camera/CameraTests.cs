/*
 * Runs the camera path end to end. FormMain initialises the camera. For a long exposure and then a
 * short one, the test pumps the message loop until new preview frames have been counted. It then
 * takes the mean brightness of the latest frame, so a working exposure setting must give a clearly
 * brighter picture at 40 than at 10.
 */
using System;
using System.Windows.Forms;
using JuLIStage;
using Xunit;

namespace Tests.Camera
{
    public class CameraTests
    {
        // FormMain.CameraInit (as CameraConnect reaches it): CAMERA opens the camera, plays, and its preview
        // callback copies each streamed frame into m_Image; the exposure set through CAMERA reaches the frames.
        [Fact]
        public void CameraInitOpensPlaysAndFillsThePreviewFrame()
        {
            string dir = TestFolder.Make();
            FormMain form = new FormMain(dir, dir, dir);
            form.CameraInit(1);
            try
            {
                Assert.True(form.m_Camera.m_bInit);
                Assert.True(form.m_Camera.m_bPlay);
                float bright = MeanOfNextFrame(form, 40);
                float dark = MeanOfNextFrame(form, 10);
                Assert.InRange(bright, 60f, 255f);
                // The dark frame must be at least 1, so the preview is not blank, and at most half
                // of the bright mean.
                Assert.InRange(dark, 1f, bright / 2);
            }
            finally
            {
                form.m_Camera.CameraUnInit();
            }
        }

        static float MeanOfNextFrame(FormMain form, ushort exposure)
        {
            form.m_Camera.SetExposureTime(exposure);
            form.m_Camera.SetAnalogGain(0);
            // Three changes of the frame counter are awaited so that m_Image holds a frame taken
            // after the new exposure and gain. Each wait gives up after five seconds, and the
            // assert below then fails.
            for (int i = 0; i < 3; i++)
            {
                int frames = form.m_nFPS;
                DateTime end = DateTime.Now.AddSeconds(5);
                while (form.m_nFPS == frames && DateTime.Now < end) Application.DoEvents();
                Assert.NotEqual(frames, form.m_nFPS);
            }
            byte[] image = form.m_Camera.m_Image;
            long sum = 0;
            // Only every third byte, the first channel of each 3-byte pixel, is summed; the sum is
            // divided by the pixel count, image.Length / 3.
            for (int i = 0; i < image.Length; i += 3) sum += image[i];
            return sum / (image.Length / 3f);
        }
    }
}

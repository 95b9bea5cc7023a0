using System;
using System.Drawing;
using System.IO;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.MainWindow
{
    [Collection("MainWindow")]
    public class SnapTests
    {
        readonly MainWindow w;
        public SnapTests(MainWindow w) { this.w = w; }

        // Job 4: the capture button takes a 16-bit snapshot and its 8-bit image; the save button writes the merged
        // image as jpg, bmp and png, and the channel's 16-bit image as tiff.
        [Fact]
        public void CaptureTakesASnapshotAndSaveWritesEachFormat()
        {
            w.Click("btnPsedoColor");   // pseudo colour off: the overlay merge
            try
            {
                // Each save ends the snapshot (overlay locks off, live view again): capture before each.
                string[] names = { "snap.jpg", "snap.tiff", "snap.bmp", "snap.png" };
                Size size = CAMERA.CameraResolution;
                for (int i = 0; i < 4; i++)
                {
                    ((byte[][])w["m_SnapImages16Bit"])[0] = ((byte[][])w["m_SnapImages"])[0] = null;
                    w.Click("btnCapture");
                    byte[] snap16 = ((byte[][])w["m_SnapImages16Bit"])[0], snap8 = ((byte[][])w["m_SnapImages"])[0];
                    Assert.Equal(size.Width * size.Height * 2, snap16.Length);
                    Assert.Equal(size.Width * size.Height * 3, snap8.Length);
                    w.AnswerFileDialog(Path.Combine(w.Dir, names[i]), i + 1);
                    w.Click("btnMergeSave");
                }
                foreach (string name in new[] { "snap.jpg", "snap.BMP", "snap.PNG", "snap_BRIGHT.tiff" })
                    using (Bitmap saved = new Bitmap(Path.Combine(w.Dir, name)))
                        Assert.Equal(size, saved.Size);
            }
            finally
            {
                w.Click("btnPsedoColor");
            }
        }
    }
}

using System;
using System.Linq;
using JuLIStage;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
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
                foreach (string name in new[] { "snap.JPG", "snap.BMP", "snap.PNG", "snap_BRIGHT.tiff" })
                    using (Bitmap saved = new Bitmap(Path.Combine(w.Dir, name)))
                        Assert.Equal(size, saved.Size);
            }
            finally
            {
                w.Click("btnPsedoColor");
            }
        }

        // Job 5: with bright-field and GFP snapshots taken, the overlay panel's channel buttons choose what the merged
        // view (m_CameraSnap, drawn into picView) holds: GFP alone is green only; bright field added brings grey.
        [Fact]
        public void OverlayButtonsChooseTheMergedChannels()
        {
            w.Click("btnPsedoColor");
            try
            {
                w.Click("btnCapture");
                w.Click("chkGFP");
                w.Click("btnCapture");
                w.Click("btnOverRay");
                Assert.True(w.Control<Panel>("panOverRay").Visible);

                // The channel change left bright field out of the overlay; the GFP capture put GFP in.
                ControlButton2[] overlay = (ControlButton2[])w["m_OverrayButton"];
                MainWindow.Wait(() => overlay[1].m_bLock); // the capture ends on the camera's thread
                Assert.Equal(new[] { false, true, false, false }, overlay.Select(o => o.m_bLock));
                Assert.Equal((0, 0, true), Planes());
                w.Click("chkOverRayBright");
                Assert.True(overlay[0].m_bLock);
                Assert.Equal((1, 1, true), Planes());
                w.Click("btnOverRay");
            }
            finally
            {
                w.Click("chkBright");
                w.Click("btnPsedoColor");
            }
        }

        // Whether the merged view has any blue, any red and any green.
        (int, int, bool) Planes()
        {
            byte[] merged = (byte[])w["m_CameraSnap"];
            int b = 0, r = 0, g = 0;
            for (int i = 0; i < merged.Length; i += 3 * 97)
            {
                b |= merged[i] > 0 ? 1 : 0;
                g |= merged[i + 1] > 0 ? 1 : 0;
                r |= merged[i + 2] > 0 ? 1 : 0;
            }
            return (b, r, g == 1);
        }
    }
}

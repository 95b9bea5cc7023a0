/*
 * Uses the shared window fixture to check that leaving the option tab for preview brings live
 * camera frames back into picView, and that the frame shown there has visible contrast.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.MainWindow
{
    [Collection("MainWindow")]
    public class PreviewTests
    {
        readonly MainWindow w;
        public PreviewTests(MainWindow w) { this.w = w; }

        // Job 1: back from the option tab to preview mode; the camera's frames reach picView.
        [Fact]
        public void PreviewModeShowsTheLiveCameraInPicView()
        {
            w.Click("btnOptionMode");
            Assert.Equal(Global.VIEWMODE.OPTION, w.Form.m_ViewMode);
            w.Click("btnPreviewMode");
            Assert.Equal(Global.VIEWMODE.PREVIEW, w.Form.m_ViewMode);

            PictureBox view = w.Control<PictureBox>("picView");
            Image first = null;
            // picView belongs to the UI thread, so each read of its Image goes through Ui.
            MainWindow.Wait(() => { w.Ui(() => first = view.Image); return first != null; });
            // A different Image than the first one shows frames keep arriving, not one still.
            MainWindow.Wait(() => { Image now = null; w.Ui(() => now = view.Image); return now != first; });
            w.Screenshot(Path.Combine(w.Dir, "preview.png"));
            // The stand-in's frame (discs on a ground, in focus at the start point) reaches picView with its contrast.
            int min = 765, max = 0;
            w.Ui(() =>
            {
                Bitmap shown = (Bitmap)view.Image;
                // Samples every fifth pixel each way; R+G+B sums run 0..765, hence min starting at
                // 765.
                for (int x = 0; x < shown.Width; x += 5)
                    for (int y = 0; y < shown.Height; y += 5)
                    {
                        Color c = shown.GetPixel(x, y);
                        min = Math.Min(min, c.R + c.G + c.B);
                        max = Math.Max(max, c.R + c.G + c.B);
                    }
            });
            // For example, sums of 200 and 400 pass.
            Assert.True(max - min > 150, $"{min}..{max}");
        }
    }
}

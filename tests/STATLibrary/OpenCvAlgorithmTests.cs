/*
 * Checks image algorithms on synthetic pictures: Gaussian spots for maxima counting, a dark disc
 * on a bright field for spheroid outlining, and a random pattern against its blurred copy for the
 * autofocus score. Inputs are 24-bit buffers of three bytes per pixel, or PNG files saved to a
 * fresh test folder.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace Tests.STATLibrary
{
    /// <summary>The algorithms that run on the OpenCvSharp stand-in.</summary>
    public class OpenCvAlgorithmTests
    {
        /// <summary>A 24bpp image: background level plus Gaussian spots (x, y, sigma, height).</summary>
        private static byte[] Spots(Size size, int background, int plane, params int[][] spots)
        {
            byte[] image = new byte[size.Width * size.Height * 3];
            for (int y = 0; y < size.Height; y++)
                for (int x = 0; x < size.Width; x++)
                {
                    // Each spot adds height × exp(−d² / (2σ²)) at squared distance d². A spot of
                    // height 200 on background 5 therefore gives 205 at its centre, clamped to
                    // 0–255.
                    double value = background;
                    foreach (int[] s in spots)
                        value += s[3] * Math.Exp(-((x - s[0]) * (x - s[0]) + (y - s[1]) * (y - s[1])) / (2.0 * s[2] * s[2]));
                    byte v = (byte)Math.Max(0, Math.Min(255, value));
                    // A negative plane writes all three bytes (grey); plane 1 writes only the
                    // middle byte and leaves the others 0.
                    for (int c = 0; c < 3; c++) if (plane < 0 || c == plane) image[(y * size.Width + x) * 3 + c] = v;
                }
            return image;
        }

        [Fact]
        public void FindMaximaCountsTheCellsOfAFluorescenceImage()
        {
            var size = new Size(64, 64);
            // Three spots of sigma 3 in plane 1, each some 25 pixels or more from the others,
            // against a tolerance of 20.
            byte[] image = Spots(size, 5, 1, new[] { 16, 16, 3, 200 }, new[] { 45, 20, 3, 180 }, new[] { 30, 48, 3, 220 });
            var maxima = new Algorithm.Count.ClassFindMaxima(size, 1);
            maxima.m_AnalysisParam.m_nTolerance[(int)Information.CHANNEL.GFP] = 20;

            Assert.True(maxima.GetFindMaximaProcess(image, Information.CHANNEL.GFP));

            Assert.Equal(3, maxima.m_AnalysisParam.m_AnalysisRes[(int)Information.CHANNEL.GFP].Count);
        }

        [Fact]
        public void FindMaximaOnAHalvedImageWithoutSegmentationGivesItsResultAtFullSize()
        {
            var size = new Size(128, 128);
            // The same layout at twice the size and spacing, sigma 6, with the constructor's
            // second argument 2 instead of 1.
            byte[] image = Spots(size, 5, 1, new[] { 32, 32, 6, 200 }, new[] { 90, 40, 6, 180 }, new[] { 60, 96, 6, 220 });
            var maxima = new Algorithm.Count.ClassFindMaxima(size, 2);
            maxima.m_AnalysisParam.m_nTolerance[(int)Information.CHANNEL.GFP] = 20;

            Assert.True(maxima.GetFindMaximaProcess(image, Information.CHANNEL.GFP));

            Assert.Equal(3, maxima.m_AnalysisParam.m_AnalysisRes[(int)Information.CHANNEL.GFP].Count);
            // The processed image is checked at one entry per pixel of the full 128 × 128 input.
            Assert.Equal(size.Width * size.Height, maxima.m_ProcessImage.Length);
        }

        // Wide enough that the picture's own frame, traced first, is too long to pass as round (as with camera frames);
        // 1922 pixels make rows that are no multiple of four bytes.
        [Theory]
        [InlineData(1920)]
        [InlineData(1922)]
        public void SingleSpheroidOutlinesTheRoundSpheroidOfABrightFieldImage(int width)
        {
            // At 3 bytes per pixel, 1920 × 3 = 5760 is a multiple of four and 1922 × 3 = 5766 is
            // not.
            var size = new Size(width, 480);
            string path = Path.Combine(TestFolder.Make(), "00000.PNG");
            using (Bitmap image = TestProject.Plain(size, 200))
            {
                // The disc's box starts at (180, 100) with side 280, so its centre is (320, 240)
                // and its radius 140. The bounds below allow ±10 pixels and ±20% of π × 140² ≈
                // 61575.
                using (Graphics g = Graphics.FromImage(image)) g.FillEllipse(new SolidBrush(Color.FromArgb(60, 60, 60)), 180, 100, 280, 280);
                image.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            var spheroid = new Algorithm.SingleSpheroid.SingleSpheroid(path);

            Assert.True(spheroid.Run1());

            Algorithm.SingleSpheroid.SingleSpheroid.SingleSpheroidInfo found = spheroid.m_List[spheroid.m_SelectedIndex];
            Assert.InRange(found.m_Center.X, 310, 330);
            Assert.InRange(found.m_Center.Y, 230, 250);
            Assert.InRange(found.m_Area, 0.8 * Math.PI * 140 * 140, 1.2 * Math.PI * 140 * 140);
            Assert.Equal(size.Width * size.Height, spheroid.m_Mask.Length);
        }
            [Fact]
        public void AutoFocusScoresASharpFrameAboveTheSameFrameOutOfFocus()
        {
            int w = 680, h = 512;
            var random = new Random(3);
            byte[] sharp = new byte[w * h * 3], blurred = new byte[w * h * 3];
            // Each pixel is randomly 60 or 180 in all three bytes, giving the sharp frame strong
            // pixel-to-pixel contrast.
            for (int i = 0; i < w * h; i++) sharp[i * 3] = sharp[i * 3 + 1] = sharp[i * 3 + 2] = (byte)(random.Next(2) * 120 + 60);
            // Out of focus: the mean of each 9x9 neighbourhood.
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    // n counts only neighbours inside the frame, so a corner pixel averages 5 × 5
                    // = 25 values instead of 81; byte 0 stands for all three since they are equal.
                    int sum = 0, n = 0;
                    for (int dy = -4; dy <= 4; dy++)
                        for (int dx = -4; dx <= 4; dx++)
                            if (x + dx >= 0 && x + dx < w && y + dy >= 0 && y + dy < h) { sum += sharp[((y + dy) * w + x + dx) * 3]; n++; }
                    blurred[(y * w + x) * 3] = blurred[(y * w + x) * 3 + 1] = blurred[(y * w + x) * 3 + 2] = (byte)(sum / n);
                }
            // The same option, bright field with the FFT filter at 4×, scores both frames.
            var option = new Method.AutoFocus.OPTION(Information.CHANNEL.BRIGHT, Information.FILTERTYPE.FFT, Information.MAGNIFICATION.X4);

            ulong inFocus = Method.AutoFocus.GetCalculateVariance(sharp, w, h, option);
            ulong outOfFocus = Method.AutoFocus.GetCalculateVariance(blurred, w, h, option);

            // The message shows both scores if the check fails.
            Assert.True(inFocus > outOfFocus, inFocus + " <= " + outOfFocus);
        }
    }
}

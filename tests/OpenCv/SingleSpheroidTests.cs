using System;
using System.Drawing;
using System.Linq;
using Algorithm.SingleSpheroid;
using Xunit;

namespace Tests.OpenCv
{
    public class SingleSpheroidTests
    {
        /// <summary>A packed BGR brightfield picture w x h of grey 200 with a dark (60) disc of radius r at (cx, cy).</summary>
        static byte[] Picture(int w, int h, int cx, int cy, int r)
        {
            byte[] bgr = new byte[w * h * 3];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    byte v = (x - cx) * (x - cx) + (y - cy) * (y - cy) <= r * r ? (byte)60 : (byte)200;
                    bgr[(y * w + x) * 3] = bgr[(y * w + x) * 3 + 1] = bgr[(y * w + x) * 3 + 2] = v;
                }
            return bgr;
        }

        /// <summary>ProcessCount traces the outlines inside the mask and measures each one.</summary>
        [Fact]
        public void ProcessCountMeasuresTheOutlineOfADisc()
        {
            var size = new Size(100, 80);
            byte[] buffer = new byte[size.Width * size.Height], mask = Enumerable.Repeat((byte)255, buffer.Length).ToArray();
            for (int y = 0; y < size.Height; y++)
                for (int x = 0; x < size.Width; x++)
                    if ((x - 50) * (x - 50) + (y - 40) * (y - 40) <= 400) buffer[y * size.Width + x] = 255;

            var found = SingleSpheroid.ProcessCount(buffer, mask, size);

            var disc = Assert.Single(found.Values);
            Assert.InRange(disc.m_Area, 0.9 * Math.PI * 400, 1.05 * Math.PI * 400);
            Assert.Equal(new Rectangle(30, 20, 41, 41), disc.m_Rect);
            Assert.InRange(disc.m_Center.X, 49, 51);
            Assert.InRange(disc.m_Center.Y, 39, 41);
        }

        /// <summary>Run2 in quick mode works on a half-size grey copy (adaptive threshold, dilation/erosion, hole
        /// filling, contours) and scales the mask back to the picture's size; the picture's own frame is too long to
        /// count as round.</summary>
        [Fact]
        public void Run2InQuickModeGivesAFullSizeMask()
        {
            var spheroid = new SingleSpheroid(null) { m_bQuickMode = true };

            Assert.True(spheroid.Run2(Picture(1200, 300, 600, 150, 110), new Size(1200, 300)));

            Assert.Equal(1200 * 300, spheroid.m_Mask.Length);
            Assert.Equal(255, spheroid.m_Mask[150 * 1200 + 600]);
            Assert.Equal(0, spheroid.m_Mask[150 * 1200 + 400]);
            var found = spheroid.m_List[spheroid.m_SelectedIndex];
            Assert.InRange(found.m_Center.X, 295, 305);
        }
    }
}

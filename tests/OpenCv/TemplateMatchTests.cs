using System;
using System.Drawing;
using JuLIStage;
using Xunit;

namespace Tests.OpenCv
{
    public class TemplateMatchTests
    {
        /// <summary>CalculateTempleMatch finds where the stored template lies in a camera frame (the auto-alignment
        /// of FormMain): the template cut from a textured frame is found at the place it was cut from.</summary>
        [Fact]
        public void TheTemplateIsFoundWhereItWasCut()
        {
            var frameSize = new Size(640, 480);
            byte[] frame = new byte[frameSize.Width * 3 * frameSize.Height];
            var random = new Random(7);
            for (int by = 0; by < frameSize.Height; by += 8)
                for (int bx = 0; bx < frameSize.Width; bx += 8)
                {
                    byte v = (byte)random.Next(110, 147);
                    for (int y = by; y < by + 8; y++)
                        for (int x = bx; x < bx + 8; x++)
                            frame[(y * frameSize.Width + x) * 3] = frame[(y * frameSize.Width + x) * 3 + 1] = frame[(y * frameSize.Width + x) * 3 + 2] = v;
                }
            var cut = new Rectangle(312, 236, 40, 30);
            byte[] template = new byte[cut.Width * 3 * cut.Height];
            for (int y = 0; y < cut.Height; y++)
                Array.Copy(frame, ((cut.Y + y) * frameSize.Width + cut.X) * 3, template, y * cut.Width * 3, cut.Width * 3);

            var match = new TEMPLEMACHING(template, cut.Size);
            Point found = match.CalculateTempleMatch(frame, frameSize, new Rectangle(300, 225, 40, 30), out double score);

            Assert.True(score > 0.9, "score " + score);
            Assert.Equal(cut.Location, found);
        }
    }
}

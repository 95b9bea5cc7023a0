using System.Runtime.InteropServices;
using JuLIStage;
using OpenCvSharp;
using Xunit;

namespace Tests.OpenCv
{
    public class PseudoColorTests
    {
        /// <summary>ConvertToPseudoColor (the pseudo-colour snap of FormMain) turns a brightfield image grey, then
        /// gives each grey level the colour of its entry in the LUT: a grey ramp comes out as the LUT itself.</summary>
        [Fact]
        public void AGreyRampComesOutInTheColoursOfTheLut()
        {
            CvColor[] lut = ClassFunctions.CreateLutData();
            byte[] ramp = new byte[256 * 3], colours = new byte[256 * 3];
            for (int i = 0; i < 256; i++) ramp[i * 3] = ramp[i * 3 + 1] = ramp[i * 3 + 2] = (byte)i;

            using (var src = new IplImage(256, 1, BitDepth.U8, 3))
            using (var dst = new IplImage(256, 1, BitDepth.U8, 3))
            {
                Marshal.Copy(ramp, 0, src.ImageData, ramp.Length);
                ClassFunctions.ConvertToPseudoColor(src, dst, lut, Information.CHANNEL.BF);
                Marshal.Copy(dst.ImageData, colours, 0, colours.Length);
            }

            for (int i = 0; i < 256; i++)
                Assert.Equal(new[] { lut[i].R, lut[i].G, lut[i].B }, new[] { colours[i * 3], colours[i * 3 + 1], colours[i * 3 + 2] });
        }
    }
}

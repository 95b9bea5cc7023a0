using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests.OpenCv
{
    public class HoughTransformTests
    {
        /// <summary>ClassHoughTranform.RunT draws the voted lines into an image and saves it as HT_Line.jpg in the
        /// working folder: for a horizontal row of pixels the saved picture is lit on and next to that row only.</summary>
        [Fact]
        public void LineTransformSavesThePicturedLine()
        {
            const int w = 64, h = 48, row = 20;
            byte[] img = new byte[w * h];
            for (int x = 0; x < w; x++) img[row * w + x] = 255;

            Type type = typeof(Project.WorkSpace).Assembly.GetTypes().Single(t => t.Name == "ClassHoughTranform");
            object hough = Activator.CreateInstance(type, true);
            type.GetMethod("SetParam").Invoke(hough, new object[] { img, w, h });

            string dir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestFolder.Make();
            try
            {
                type.GetMethod("RunT").Invoke(hough, null);
                using (var saved = new Bitmap(Path.Combine(Environment.CurrentDirectory, "HT_Line.jpg")))
                {
                    Assert.Equal(new Size(w, h), saved.Size);
                    int[] lit = Enumerable.Range(0, h).Where(y => saved.GetPixel(w / 2, y).R > 20).ToArray();
                    Assert.Contains(row, lit);
                    Assert.All(lit, y => Assert.InRange(y, row - 3, row + 3));
                }
            }
            finally { Environment.CurrentDirectory = dir; }
        }
    }
}

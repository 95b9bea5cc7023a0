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

            using (Bitmap saved = Run(img, w, h, "RunT", "HT_Line.jpg"))
            {
                Assert.Equal(new Size(w, h), saved.Size);
                int[] lit = Enumerable.Range(0, h).Where(y => saved.GetPixel(w / 2, y).R > 20).ToArray();
                Assert.Contains(row, lit);
                Assert.All(lit, y => Assert.InRange(y, row - 3, row + 3));
            }
        }

        /// <summary>Where a short vertical row of pixels crosses a long horizontal one, the saved HT_Line.jpg is lit as
        /// brightly as the long line: the lines are drawn weakest first, so the strongest is drawn over the others.</summary>
        [Fact]
        public void LineTransformDrawsTheStrongestLineOverTheCrossing()
        {
            const int w = 64, h = 48, row = 20, column = 30;
            byte[] img = new byte[w * h];
            for (int x = 0; x < w; x++) img[row * w + x] = 255;
            for (int y = 10; y < 30; y++) img[y * w + column] = 255;

            using (Bitmap saved = Run(img, w, h, "RunT", "HT_Line.jpg"))
            {
                Assert.True(saved.GetPixel(column, row).R > 200, "crossing " + saved.GetPixel(column, row));
                Assert.True(saved.GetPixel(column, 5).R < 150, "vertical line " + saved.GetPixel(column, 5));
            }
        }

        /// <summary>ClassHoughTranform.RunCT draws the strongest 1% of its circle candidates into HT_Circle.jpg: for a ring
        /// of radius 20 those are the ring's own circle and its near neighbours, so the ring's pixels are lit.</summary>
        [Fact]
        public void CircleTransformDrawsTheStrongestCircles()
        {
            const int w = 64, h = 48, cx = 32, cy = 24, r = 20;
            byte[] img = new byte[w * h];
            for (int i = 0; i < 360; i++)
                img[(cy + (int)Math.Round(r * Math.Cos(Math.PI * i / 180))) * w + cx + (int)Math.Round(r * Math.Sin(Math.PI * i / 180))] = 255;

            using (Bitmap saved = Run(img, w, h, "RunCT", "HT_Circle.jpg"))
            {
                Assert.Equal(new Size(w, h), saved.Size);
                foreach (Point p in new[] { new Point(cx + r, cy), new Point(cx - r, cy), new Point(cx, cy + r), new Point(cx, cy - r) })
                    Assert.True(Enumerable.Range(-1, 3).Any(d => saved.GetPixel(p.X + (p.Y == cy ? d : 0), p.Y + (p.X == cx ? d : 0)).R > 100), "ring at " + p);
            }
        }

        static Bitmap Run(byte[] img, int w, int h, string run, string file)
        {
            Type type = typeof(Project.WorkSpace).Assembly.GetTypes().Single(t => t.Name == "ClassHoughTranform");
            object hough = Activator.CreateInstance(type, true);
            type.GetMethod("SetParam").Invoke(hough, new object[] { img, w, h });
            string dir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestFolder.Make();
            try
            {
                type.GetMethod(run).Invoke(hough, null);
                using (var saved = new Bitmap(Path.Combine(Environment.CurrentDirectory, file))) return new Bitmap(saved);
            }
            finally { Environment.CurrentDirectory = dir; }
        }
    }
}

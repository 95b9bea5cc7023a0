using System;
using System.Collections.Generic;
using System.Drawing;

namespace Algorithm.Confluence
{
    /// <summary>
    /// Label-free confluence of a bright-field image: cells carry texture, the background is flat.
    /// A pixel is cell when the standard deviation of the grey levels in its 7x7 neighbourhood
    /// exceeds nRange (the lower, the more sensitive: the callers pass 11 minus the sensitivity
    /// setting) plus the background's own noise. Cell regions smaller than nBase² pixels are
    /// dropped as specks; with bFill, background holes smaller than that are filled.
    /// </summary>
    public class CONFLUENCE
    {
        private const int RADIUS = 3;
        public const byte REGION_CELL = 255;

        /// <summary>One byte per pixel, REGION_CELL for cell and 0 for background.</summary>
        public byte[] m_RegionMask = null;
        /// <summary>The cell fraction of the image, 0 to 1.</summary>
        public double m_RegionRate = 0;

        /// <summary>image is 24bpp BGR (Width*3 per row). False when it is missing or too short.</summary>
        public bool GetConfluence(byte[] image, Size size, int nRange, int nBase, bool bFill)
        {
            int w = size.Width, h = size.Height, n = w * h;
            m_RegionMask = null;
            m_RegionRate = 0;
            if (image == null || n <= 0 || image.Length < n * 3) return false;

            byte[] grey = (byte[])image.Clone();
            BitmapHandler.Handler.GetChannelSplit(ref grey, size, Information.CHANNEL.BRIGHT, false);
            double[] deviation = LocalDeviation(grey, w, h);

            // The background noise is taken as the lowest tenth of the local deviations, so a
            // grainy camera background is not read as cells.
            double[] sorted = (double[])deviation.Clone();
            Array.Sort(sorted);
            double threshold = Math.Max(1, nRange) + sorted[n / 10];

            byte[] mask = new byte[n];
            for (int i = 0; i < n; i++) mask[i] = deviation[i] > threshold ? REGION_CELL : (byte)0;

            int minArea = Math.Max(1, nBase * nBase);
            RemoveSmallRegions(mask, w, h, REGION_CELL, minArea);
            if (bFill) RemoveSmallRegions(mask, w, h, 0, minArea);

            int count = 0;
            for (int i = 0; i < n; i++) if (mask[i] == REGION_CELL) count++;
            m_RegionMask = mask;
            m_RegionRate = (double)count / n;
            return true;
        }

        public void UnInitialize()
        {
            m_RegionMask = null;
            m_RegionRate = 0;
        }

        private static double[] LocalDeviation(byte[] grey, int w, int h)
        {
            // Integral images of the values and their squares give each window's sums at once.
            long[] sum = new long[(w + 1) * (h + 1)], square = new long[(w + 1) * (h + 1)];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int v = grey[y * w + x], i = (y + 1) * (w + 1) + x + 1;
                    sum[i] = v + sum[i - 1] + sum[i - w - 1] - sum[i - w - 2];
                    square[i] = v * v + square[i - 1] + square[i - w - 1] - square[i - w - 2];
                }
            double[] deviation = new double[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int x0 = Math.Max(0, x - RADIUS), x1 = Math.Min(w, x + RADIUS + 1);
                    int y0 = Math.Max(0, y - RADIUS), y1 = Math.Min(h, y + RADIUS + 1);
                    int a = y0 * (w + 1) + x0, b = y0 * (w + 1) + x1, c = y1 * (w + 1) + x0, d = y1 * (w + 1) + x1;
                    double count = (x1 - x0) * (y1 - y0);
                    double mean = (sum[d] - sum[b] - sum[c] + sum[a]) / count;
                    double variance = (square[d] - square[b] - square[c] + square[a]) / count - mean * mean;
                    deviation[y * w + x] = Math.Sqrt(Math.Max(0, variance));
                }
            return deviation;
        }

        /// <summary>Turns 4-connected regions of the given value smaller than minArea into the
        /// other value.</summary>
        private static void RemoveSmallRegions(byte[] mask, int w, int h, byte value, int minArea)
        {
            bool[] seen = new bool[mask.Length];
            List<int> region = new List<int>();
            Stack<int> stack = new Stack<int>();
            for (int start = 0; start < mask.Length; start++)
            {
                if (seen[start] || mask[start] != value) continue;
                region.Clear();
                seen[start] = true;
                stack.Push(start);
                while (stack.Count > 0)
                {
                    int i = stack.Pop(), x = i % w;
                    region.Add(i);
                    foreach (int j in new[] { x > 0 ? i - 1 : -1, x < w - 1 ? i + 1 : -1, i - w, i + w })
                        if (j >= 0 && j < mask.Length && !seen[j] && mask[j] == value) { seen[j] = true; stack.Push(j); }
                }
                if (region.Count < minArea)
                    foreach (int i in region) mask[i] = value == REGION_CELL ? (byte)0 : REGION_CELL;
            }
        }
    }
}

/*
 * Detects straight lines and circles in a single-channel image by Hough voting, and writes each
 * result as a JPEG file. SetParam copies the pixel buffer and allocates both vote maps, so it must
 * run before RunT or RunCT. RunT has each nonzero pixel vote for (rho, angle) cells, keeps the
 * cells with at least 10 votes sorted by votes, and draws those lines with brightness scaled by
 * their votes. RunCT repeats center voting once per trial radius, keeps the strong centers across
 * all radii, and draws the top one percent as circles. maxValue1 is shared by both passes, and
 * each voting step resets it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using OpenCvSharp;

namespace Algorithm.Count
{
    class ClassHoughTranform
    {
        /// <summary>
        /// Row-major copy of the input, one byte per pixel; any nonzero byte counts as a foreground
        /// point.
        /// </summary>
        byte[] m_orgImg = null;
        /// <summary>
        /// Line vote map indexed 180 * rho + angle in degrees, so each rho row holds 180 angle
        /// cells; it has diagonal rows.
        /// </summary>
        int[] htMapImg = null;
        /// <summary>
        /// Circle vote map with one cell per pixel, indexed y * m_Width + x, reused for each trial
        /// radius.
        /// </summary>
        int[] chtMapImg = null;

        List<element> paramVoting = null;
        List<element2> paramVoting2 = null;

        int m_Width = 0;
        int m_Height = 0;

        int diagonal = 0;

        /// <summary>
        /// Highest vote count among the candidates kept by the last voting pass; the drawing
        /// methods divide by it to scale brightness into 0..255.
        /// </summary>
        double maxValue1 = 0;

        /// <summary>
        /// One line candidate: its votes, its distance rho in pixels and its angle theta in whole
        /// degrees.
        /// </summary>
        public class element
        {
            public int value;
            public int rho;
            public int theta;
            public element(int v, int r, int t)
            {
                value = v;
                rho = r;
                theta = t;
            }
        }

        /// <summary>
        /// One circle candidate: its votes, its radius and its center pixel.
        /// </summary>
        public class element2
        {
            public int value;
            public int R;
            public int Cx;
            public int Cy;
            public element2(int v, int r, int x, int y)
            {
                value = v;
                R = r;
                Cx = x;
                Cy = y;

            }
        }


        public ClassHoughTranform()
        {

        }

        /// <summary>
        /// orgImg needs at least Width * Height bytes. New arrays start at zero, so calling this
        /// again resets all votes. diagonal is truncated: 640 x 480 gives 800, and so an 800-row
        /// line map.
        /// </summary>
        public void SetParam(byte[] orgImg, int Width, int Height)
        {
            m_Width = Width;
            m_Height = Height;

            if (m_orgImg != null)
                m_orgImg = null;

            m_orgImg = new byte[Width * Height];
            Array.Copy(orgImg, m_orgImg, Height * Width);

            if (htMapImg != null)
                htMapImg = null;
            if (chtMapImg != null)
                chtMapImg = null;

            diagonal = (int)Math.Sqrt((double)(Width * Width + Height * Height));
            htMapImg = new int[180 * diagonal];
            chtMapImg = new int[Width * Height];
        }

        public void RunT()
        {
            LineHT();

            sortVorting();

            SaveLine();
        }

        /// <summary>
        /// Each call adds onto counts already in htMapImg; only SetParam starts them from zero.
        /// </summary>
        private void LineHT()
        {
            int x, y, rho, i;
            double theta;
            double maxValue = 0.0;
            for (y = 0; y < m_Height; y++)
            {
                for (x = 0; x < m_Width; x++)
                {
                    if (m_orgImg[y * m_Width + x] != 0)
                    {
                        for (i = 0; i < 180; i++)
                        {
                            theta = Math.PI * i / 180.0;
                            // rho = x cos θ + y sin θ, truncated toward zero; pixel (10, 20) gives
                            // rho 20 at 90 degrees and 10 at 0 degrees. A rho of zero or below
                            // casts no vote.
                            rho = (int)((x * Math.Cos(theta)) + (y * Math.Sin(theta)));
                            if (rho > 0)
                                htMapImg[180 * rho + i] = htMapImg[180 * rho + i] + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans every cell angle by angle, keeps cells with at least 10 votes, and records the
        /// largest kept count.
        /// </summary>
        private void sortVorting()
        {
            if (paramVoting != null)
                paramVoting.Clear();
            else
                paramVoting = new List<element>();

            int value;
            maxValue1 = 0.0;
            int gThreshold = 10;
            for (int i = 0; i < 180; i++)
            {
                for (int j = 0; j < diagonal; j++)
                {
                    value = htMapImg[180 * j + i];
                    if (value < gThreshold)
                        continue;

                    element e = new element(value, j, i);
                    paramVoting.Add(e);

                    if (maxValue1 < value)
                        maxValue1 = value;
                }
            }
            // Strongest first, by votes.
            paramVoting.Sort((p, q) => q.value.CompareTo(p.value));
        }

        private void SaveLine()
        {
            // Draws onto a single-channel 8-bit image the size of the input.
            using (IplImage cvTmp = new IplImage(new CvSize(m_Width, m_Height), BitDepth.U8, 1))
            {


                int count = paramVoting.Count;
                int rho, theta;
                double a, b;
                int x0, y0, x1, y1;
                CvScalar color = new CvScalar(0, 0, 255);

                for (int k = 0; k < count; k++)
                {
                    // Walks the list from the last entry back to the first, the weakest line
                    // first, so the strongest lines are drawn over the others.
                    int index = paramVoting.Count - k - 1;
                    rho = paramVoting[index].rho;
                    theta = paramVoting[index].theta;

                    double theta1 = Math.PI * theta / 180.0;
                    // Rewrites x cos θ + y sin θ = rho as y = a x + b. At theta 0 the sine is
                    // zero, so the vertical branch below replaces these endpoints with x = rho.
                    a = Math.Cos(theta1) / (Math.Sin(theta1)) * -1;
                    b = rho / (Math.Sin(theta1));

                    x0 = 0; y0 = (int)b;
                    // The endpoints lie on the left and right image borders.
                    x1 = cvTmp.Width - 1; y1 = (int)((a * x1) + b);
                    if (theta == 0)
                    {
                        x0 = rho; y0 = 0;
                        x1 = rho; y1 = cvTmp.Height - 1;
                    }


                    // maxValue1 is a double, so this divides in floating point: 50 votes against a
                    // maximum of 200 give 63.75.
                    double c = 255 * paramVoting[index].value / maxValue1;
                    color.Val2 = c;
                    color.Val1 = c;
                    color.Val0 = c;
                    cvTmp.Line(new CvPoint(x0, y0), new CvPoint(x1, y1), color);
                }
                // The path is relative to the working directory.
                cvTmp.SaveImage(@"HT_Line.jpg");

            }
        }

        public void RunCT()
        {
            CircleHT();

            SaveCircle();
        }

        private void CircleHT()
        {
            int x, y;
            int i, Cx, Cy;
            double theta;
            double maxValue = 0.0;

            int value;

            int gThreshold = 10;


            maxValue1 = 0.0;
            if (paramVoting2 != null)
                paramVoting2.Clear();
            else
                paramVoting2 = new List<element2>();

            // Tries radii 10, 20, 30 and so on while they stay below diagonal - 10; a diagonal of
            // 100 gives radii 10 through 80. A diagonal of 20 or less tries none.
            for (int k = 10; k < diagonal - 10; k += 10)
            {
                // Cleared for each radius so that votes stay separate per radius; each kept
                // candidate carries its radius in R.
                Array.Clear(chtMapImg, 0, m_Width * m_Height);

                for (y = 0; y < m_Height; y++)
                {
                    for (x = 0; x < m_Width; x++)
                    {
                        if (m_orgImg[y * m_Width + x] != 0)
                        {
                            for (i = 0; i < 360; i++)
                            {
                                theta = Math.PI * i / 180.0;
                                // Each foreground pixel votes for the 360 centers at distance k
                                // around it, one per degree; centers that fall outside the image
                                // are dropped.
                                Cx = x + (int)(k * Math.Sin(theta));
                                Cy = y + (int)(k * Math.Cos(theta));

                                if (Cx >= 0 && Cx < m_Width && Cy >= 0 && Cy < m_Height)
                                {
                                    chtMapImg[Cy * m_Width + Cx]++;
                                }
                            }
                        }
                    }
                }

                for (y = 0; y < m_Height; y++)
                {
                    for (x = 0; x < m_Width; x++)
                    {
                        // Cells with at least 10 votes become candidates, and maxValue1 tracks the
                        // maximum across all radii.
                        value = chtMapImg[y * m_Width + x];
                        if (value < gThreshold)
                            continue;

                        element2 e = new element2(value, k, x, y);
                        paramVoting2.Add(e);

                        if (maxValue1 < value)
                            maxValue1 = value;
                    }
                }
            }
            // Strongest first, by votes, so the circle pass draws the strongest candidates.
            paramVoting2.Sort((p, q) => q.value.CompareTo(p.value));
        }

        private void SaveCircle()
        {
            using (IplImage cvTmp = new IplImage(new CvSize(m_Width, m_Height), BitDepth.U8, 1))
            {


                // One percent of the candidates, truncated: fewer than 100 candidates draw
                // nothing, and 250 candidates draw 2.
                int nPercent = (int)((paramVoting2.Count()) * 0.01);

                int index;
                CvScalar color1 = new CvScalar();

                for (int k = 0; k < nPercent; k++)
                {
                    // This reduces to nPercent - k - 1, so the first nPercent entries, the
                    // strongest, are drawn, last to first; with 500 entries, indices 4 down to 0.
                    index = paramVoting2.Count() - (paramVoting2.Count() - nPercent) - k - 1;

                    double c = 255 * paramVoting2[index].value / maxValue1;
                    color1.Val2 = c;
                    color1.Val1 = c;
                    color1.Val0 = c;
                    cvTmp.Circle(new CvPoint(paramVoting2[index].Cx, paramVoting2[index].Cy), paramVoting2[index].R, color1);

                }
                // Written relative to the working directory, like the line image.
                cvTmp.SaveImage(@"HT_Circle.jpg");

            }
        }
    }
}

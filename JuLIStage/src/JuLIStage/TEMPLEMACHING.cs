/*
 * Tracks a marker between frames with OpenCV template matching. CalculateTempleMatch cuts a search
 * region about ten template sizes across around a given area, preprocesses it and the working
 * template with ClassFunctions.GetDPhaseImageDraw, and scores them with TemplateMatch. When the
 * score passes a method-specific threshold, the matched part of the target becomes the working
 * template for the next call. m_orgTemple keeps the template as first given, while m_tmpTemple
 * changes. Images are 3 bytes per pixel.
 */
using OpenCvSharp;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace JuLIStage
{
    public class TEMPLEMACHING
    {
        public byte[] m_orgTemple = null;
        public byte[] m_tmpTemple = null;
        public Size m_TempleSize = Size.Empty;
        public List<Point> m_MovePoints = new List<Point>();


        /// <summary>
        /// CCorrNormed applies only to objects made with the parameterless constructor; the
        /// template constructor switches to CCoeffNormed.
        /// </summary>
        MatchTemplateMethod m_MatchTemplateMethod = MatchTemplateMethod.CCorrNormed;

        public TEMPLEMACHING() { }

        public TEMPLEMACHING(byte[] temple, Size templseSize)
        {
            this.m_TempleSize = templseSize;
            // Both buffers are separate copies of the caller's bytes, so later changes to either
            // one do not reach the caller's array.
            this.m_orgTemple = new byte[this.m_TempleSize.Width * 3 * this.m_TempleSize.Height];
            this.m_tmpTemple = new byte[this.m_TempleSize.Width * 3 * this.m_TempleSize.Height];

            Array.Copy(temple, this.m_orgTemple, this.m_TempleSize.Width * 3 * this.m_TempleSize.Height);
            Array.Copy(temple, this.m_tmpTemple, this.m_TempleSize.Width * 3 * this.m_TempleSize.Height);

            this.m_MovePoints.Clear();

            m_MatchTemplateMethod = MatchTemplateMethod.CCoeffNormed;
        }


        public void Dispose()
        {
            this.m_orgTemple = null;
            this.m_tmpTemple = null;
            this.m_MovePoints.Clear();
        }


        public Point CalculateTempleMatch(byte[] target, Size targetSize, Rectangle targetArea, out double limen2)
        {
            int widhScale = 10;
            int heightScale = 10;

            Rectangle rectTemple = new Rectangle(); // Template Image Size Cut
            // Centres a region ten template sizes across on targetArea. A 40-pixel-wide template
            // gives a width of 400, and with targetArea X 500 and width 100 the region starts at
            // 500 - (400 - 100) / 2 = 350.
            rectTemple.X = targetArea.X - (this.m_TempleSize.Width * widhScale - targetArea.Width) / 2;
            rectTemple.Y = targetArea.Y - (this.m_TempleSize.Height * heightScale - targetArea.Height) / 2;
            rectTemple.Width = this.m_TempleSize.Width * widhScale;
            rectTemple.Height = this.m_TempleSize.Height * heightScale;

            // The region is clipped to the image, and its sides are trimmed down to multiples of
            // 4; for example, 398 becomes 396.
            if (rectTemple.X < 0)       rectTemple.X = 0;
            if (rectTemple.Y < 0)       rectTemple.Y = 0;
            if (rectTemple.X + rectTemple.Width > targetSize.Width ) rectTemple.Width = targetSize.Width - rectTemple.X;
            if (rectTemple.Y + rectTemple.Height > targetSize.Height) rectTemple.Height = targetSize.Height - rectTemple.Y;
            if ((rectTemple.Width % 4) != 0)    rectTemple.Width -= (rectTemple.Width % 4);
            if ((rectTemple.Height % 4) != 0)   rectTemple.Height -= (rectTemple.Height % 4);

            byte[] subBitmap = null;
            int subWidth = rectTemple.Width;
            int subHeight = rectTemple.Height;

            ClassFunctions.GetSubBitmap(target, rectTemple.X, rectTemple.Y, targetSize.Width * 3, ref subWidth, ref subHeight, out subBitmap); // Image Size Cut

            // The search region and the working template go through the same bright-channel
            // GetDPhaseImageDraw step, so both are compared in the same form; m_tmpTemple is
            // changed in place.
            ClassFunctions.GetDPhaseImageDraw(ref subBitmap, new Size(rectTemple.Width, rectTemple.Height), 5, Global.CHANNEL.BRIGHT);
            ClassFunctions.GetDPhaseImageDraw(ref this.m_tmpTemple, new Size(this.m_TempleSize.Width, this.m_TempleSize.Height), 1, Global.CHANNEL.BRIGHT);

            Point Movepoint = Point.Empty;

            using (IplImage SourceImage = new IplImage(new CvSize(rectTemple.Width, rectTemple.Height), BitDepth.U8, 3))
            using (IplImage TempleImage = new IplImage(new CvSize(this.m_TempleSize.Width, this.m_TempleSize.Height), BitDepth.U8, 3))
            {

                // A flat copy lines up because IplImage rows are aligned to 4 bytes, and a width
                // that is a multiple of 4 gives rows that are whole multiples of 4 bytes, e.g. 396
                // * 3 = 1188. The untrimmed template goes through CopyRowsIn instead.
                System.Runtime.InteropServices.Marshal.Copy(subBitmap, 0, SourceImage.ImageData, SourceImage.ImageSize);
                BitmapHandler.Handler.CopyRowsIn(this.m_tmpTemple, TempleImage);

                double limen = 0.921;

                if (m_MatchTemplateMethod == MatchTemplateMethod.SqDiffNormed)
                {
                    limen = 0.3;
                }
                else if (m_MatchTemplateMethod == MatchTemplateMethod.CCoeffNormed)
                {
                    limen = 0.9;
                }


                int nTry = 0;

                limen2 = 0.0;
                // At most two attempts are made; the loop stops at the first positive score, and
                // limen2 keeps the last score, which is -1 when both attempts threw.
                for (; nTry < 2; nTry++)
                {
                    limen2 = this.TemplateMatch(SourceImage, TempleImage, out Movepoint, limen);
                    if (limen2 > 0)
                        break;
                }




                // Only a passing score shifts the point from region coordinates into target
                // coordinates and refreshes m_tmpTemple from the target at that spot; otherwise
                // the caller gets the offset inside the region.
                if (limen2 > limen)
                {
                    Movepoint.X += rectTemple.X;
                    Movepoint.Y += rectTemple.Y;

                    subWidth = this.m_TempleSize.Width;
                    subHeight = this.m_TempleSize.Height;

                    ClassFunctions.GetSubBitmap(target, Movepoint.X, Movepoint.Y, targetSize.Width * 3, ref subWidth, ref subHeight, out this.m_tmpTemple); // Image Size Cut
                }

                Cv.ReleaseImage(SourceImage);
                Cv.ReleaseImage(TempleImage);
                
                return Movepoint;
            }
        }


        /// <summary>
        /// Computes the same best score as TemplateMatch, but without its location or exception
        /// handling.
        /// </summary>
        private double GetNCCMax(IplImage srcImage, IplImage template)
        {
            double NCCMax, NCCMin;
            CvPoint prtMinLT, prtMaxLT;
            using (IplImage result = Cv.CreateImage(new CvSize(srcImage.Width - template.Width + 1, srcImage.Height - template.Height + 1), BitDepth.F32, 1))
            {

                // Compute NCC
                Cv.MatchTemplate(srcImage, template, result, m_MatchTemplateMethod);
                Cv.MinMaxLoc(result, out NCCMin, out NCCMax, out prtMinLT, out prtMaxLT);

                Cv.ReleaseImage(result);
            }
            return NCCMax;
        }

        /// <summary>
        /// 일정 Area 내에서 Template Matching 연산.
        /// </summary>
        /// <param name="template">찾을 표식</param>
        private double TemplateMatch(IplImage srcImage, IplImage template, out Point point, double limen = 0.999)
        {

            double minval = 0, maxval = 0;
            CvPoint minloc = CvPoint.Empty;
            CvPoint maxloc = CvPoint.Empty;

            // The result map has one score per template placement: a 396x300 region and a 40x30
            // template give 357x271 scores.
            CvSize size = new CvSize( srcImage.Width - template.Width + 1, srcImage.Height - template.Height + 1);
            point = Point.Empty;

            try
            {

                using (IplImage result = Cv.CreateImage(size, BitDepth.F32, 1))
                {
                    Cv.MatchTemplate(srcImage, template, result, m_MatchTemplateMethod);
                    Cv.MinMaxLoc(result, out minval, out maxval, out minloc, out maxloc);

                    var matchingPoint = maxloc;

                    // For squared-difference methods the best placement is the lowest score, so
                    // the minimum location is used; the returned value is still the maximum.
                    if (m_MatchTemplateMethod == MatchTemplateMethod.SqDiffNormed || m_MatchTemplateMethod == MatchTemplateMethod.SqDiff)
                        matchingPoint = minloc;

                    point = new Point(matchingPoint.X, matchingPoint.Y);

                    Cv.ReleaseImage(result);

                }

            }
            catch
            {
                maxval = -1;
            }

            return maxval;
        }


    }
}

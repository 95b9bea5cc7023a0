/*
 * These methods stitch two grayscale images and convert, crop, resize and measure images.
 * CalculateStitch places two one-byte-per-pixel images on a shared canvas at the offset
 * StitchAlignImage settles on. It splits their overlap into an img0 side and an img1 side, finds
 * the seam between them, and levels img1's brightness to img0 by spreading a measured difference
 * outward from that seam. The remaining methods move pixels between GDI+ bitmaps, image files and
 * 24-bit BGR byte buffers, crop and rescale them, and use OpenCV to find an image's strongest edge
 * gradient or its Fourier transform. The path-based resize overloads load the file, resize a
 * Bitmap and then read its bytes back through GetBitmapBuffer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using OpenCvSharp;

namespace JuLIStage
{
    public partial class ClassFunctions
    {
        #region CalculateStitch
        /// <summary>
        /// Inputs and output use one byte per pixel, and zero pixels in img0 count as empty. The
        /// canvas buffers hold rows in reverse order, and imgNewp is written with rows reversed
        /// again, so the output keeps the inputs' row order. shiftx/shifty give each image's offset
        /// in the output, and widthNew/heightNew are just large enough to cover both.
        /// </summary>
        public static void CalculateStitch(byte[] img0, int width0, int height0, byte[] img1, int width1, int height1,
            int locx, int locy, int checkRangeHor, int checkRangeVert, int ignoreWidth, float baseLevelRate,
            out byte[] imgNewp, out int widthNew, out int heightNew, out int shiftx0, out int shifty0, out int shiftx1, out int shifty1)
        {
            // Align Image
            StitchAlignImage(img0, width0, height0, img1, width1, height1,
                ref locx, ref locy, checkRangeHor, checkRangeVert, ignoreWidth);

            // Revision //
            if (locx < 0)
            {
                // A negative offset means img1 lies before img0, so img0 is pushed forward by
                // -locx and img1 starts at 0; e.g. locx = -5 gives shiftx0 = 5, shiftx1 = 0.
                shiftx0 = -locx;
                shiftx1 = 0;
            }
            else
            {
                shiftx0 = 0;
                shiftx1 = locx;
            }
            if (locy < 0)
            {
                shifty0 = -locy;
                shifty1 = 0;
            }
            else
            {
                shifty0 = 0;
                shifty1 = locy;
            }

            // Example: width0 = 100, width1 = 100, locx = 30 gives shiftx1 = 30 and widthNew =
            // max(100, 130) = 130.
            widthNew = shiftx0 + width0;
            if (shiftx1 + width1 > widthNew) widthNew = shiftx1 + width1;
            heightNew = shifty0 + height0;
            if (shifty1 + height1 > heightNew) heightNew = shifty1 + height1;

            imgNewp = null;
            imgNewp = new byte[widthNew * heightNew];

            // img0p and img1p are the two images laid on the canvas; statImg labels each canvas
            // cell by which image covers it and later carries temporary labels while the seam is
            // found.
            byte[] img0p = new byte[widthNew * heightNew];
            byte[] img1p = new byte[widthNew * heightNew];
            float[] diffImg = new float[widthNew * heightNew];
            Global.SCANSTAT[] statImg = new Global.SCANSTAT[widthNew * heightNew];

            // sx/sy first list the overlap cells, and tx/ty hold the current flood frontier. Both
            // are sized to img1's pixel count, which is enough because every cell they hold is an
            // img1 pixel and cells are relabelled before being queued.
            int[] sx = new int[width1 * height1];
            int[] sy = new int[width1 * height1];
            int[] tx = new int[width1 * height1];
            int[] ty = new int[width1 * height1];

            int ns = 0;
            int nt = 0;

            double ave0 = 0.0;
            double ave1 = 0.0;

            int count = 0;
            int nx;
            int wc;
            double ave;
            bool bAdd;

            for (int j = 0; j < height0; j++)
            {
                // Source row height0-1-j lands on canvas row j+shifty0, which reverses the row
                // order.
                Array.Copy(img0, (height0 - j - 1) * width0, img0p, (j + shifty0) * widthNew + shiftx0, width0);

                for (int i = 0; i < width0; i++)
                {
                    statImg[(j + shifty0) * widthNew + (shiftx0 + i)] = Global.SCANSTAT.STAT0;
                    // ave0 averages only non-zero img0 pixels, so empty black areas don't pull the
                    // level down; reading the unflipped img0 gives the same sum.
                    if (img0[j * width0 + i] > 0)
                    {
                        ave0 += (double)(img0[j * width0 + i]);
                        count++;
                    }
                }
            }
            for (int j = 0; j < height1; j++)
            {
                Array.Copy(img1, (height1 - j - 1) * width1, img1p, (j + shifty1) * widthNew + shiftx1, width1);

                for (int i = 0; i < width1; i++)
                {
                    // A cell is overlap only if img0 set its label and img0's pixel there is
                    // non-zero. If the label still has underlying value zero (the array default)
                    // or img0's pixel is 0, img1 alone covers it (STAT1).
                    if ((byte)(statImg[(j + shifty1) * widthNew + (shiftx1 + i)]) == 0 ||
                        img0p[(j + shifty1) * widthNew + i + shiftx1] == 0)
                        statImg[(j + shifty1) * widthNew + (shiftx1 + i)] = Global.SCANSTAT.STAT1;
                    else
                    {
                        statImg[(j + shifty1) * widthNew + (shiftx1 + i)] = Global.SCANSTAT.STATBOTH;
                        sx[ns] = shiftx1 + i;
                        sy[ns] = shifty1 + j;
                        ns++;
                    }
                    // Unlike ave0, ave1 includes zero pixels and is divided by img1's full size.
                    ave1 += (double)(img1p[(j + shifty1) * widthNew + (shiftx1 + i)]);
                }
            }

            Global.SCANSTAT eStat, neStat;
            // Four-neighbour offsets in canvas coordinates: left, next row, right, previous row.
            int[] neX = new int[] { -1, 0, 1, 0 };
            int[] neY = new int[] { 0, 1, 0, -1 };

            ave0 /= (double)count;
            ave1 /= (double)(width1 * height1);

            // This reduces to round((1 - baseLevelRate) * (ave1 - ave0)), the offset added to img0
            // pixels. For example, rate 0.5, ave0 100 and ave1 120 give 50 + 60 - 100 = 10.
            // Floor(x + 0.5) rounds halves upward.
            int wVal = (int)(Math.Floor(((double)(baseLevelRate * ave0 + (1.0 - baseLevelRate) * ave1 - ave0) + 0.5)));

            eStat = Global.SCANSTAT.STAT0;
            neStat = Global.SCANSTAT.STAT1;

            // img0-only cells are written first. Empty ones stay 0 and become STATNONE, so they no
            // longer count as img0 neighbours below. The others get img0 + wVal clamped to 1..255,
            // which keeps every written pixel distinct from empty zero.
            for (int j = 0; j < heightNew; j++)
            {
                for (int i = 0; i < widthNew; i++)
                {
                    if (statImg[j * widthNew + i] == eStat)
                    {
                        if (img0p[j * widthNew + i] == 0)
                        {
                            imgNewp[(heightNew - 1 - j) * widthNew + i] = 0;
                            statImg[j * widthNew + i] = Global.SCANSTAT.STATNONE;
                        }
                        else
                        {
                            nt = img0p[j * widthNew + i] + wVal;
                            if (nt > 255) imgNewp[(heightNew - 1 - j) * widthNew + i] = 255;
                            else if (nt < 1) imgNewp[(heightNew - 1 - j) * widthNew + i] = 1;
                            else imgNewp[(heightNew - 1 - j) * widthNew + i] = (byte)(nt);
                        }
                    }
                }
            }

            nx = 0;
            // This seeds the split of the overlap. An overlap cell touching an img0-only cell
            // becomes STATBASETEMP and takes img0's levelled value, and one touching an img1-only
            // cell becomes STATMODITEMP. The first matching neighbour in offset order decides, and
            // j = 4 ends the scan.
            for (int i = 0; i < ns; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    int nnx = sx[i] + neX[j];
                    int nny = sy[i] + neY[j];

                    if (nnx < 0 || nnx >= widthNew || nny < 0 || nny >= heightNew) continue;

                    if (statImg[nny * widthNew + nnx] == eStat)
                    {
                        statImg[sy[i] * widthNew + sx[i]] = Global.SCANSTAT.STATBASETEMP;
                        nt = img0p[sy[i] * widthNew + sx[i]] + wVal;
                        if (nt > 255) imgNewp[(heightNew - 1 - sy[i]) * widthNew + sx[i]] = 255;
                        else if (nt < 1) imgNewp[(heightNew - 1 - sy[i]) * widthNew + sx[i]] = 1;
                        else imgNewp[(heightNew - 1 - sy[i]) * widthNew + sx[i]] = (byte)(nt);

                        tx[nx] = sx[i];
                        ty[nx] = sy[i];
                        nx++;
                        j = 4;
                    }
                    else if (statImg[nny * widthNew + nnx] == neStat)
                    {
                        statImg[sy[i] * widthNew + sx[i]] = Global.SCANSTAT.STATMODITEMP;
                        tx[nx] = sx[i];
                        ty[nx] = sy[i];
                        nx++;
                        j = 4;
                    }
                }
            }

            // Breadth-first flood: each round grows every labelled cell into adjacent STATBOTH
            // cells. Each reachable overlap cell therefore takes the label of whichever boundary
            // reaches it first, which divides the overlap into an img0 side and an img1 side.
            while (nx != 0)
            {
                wc = nx;
                for (int i = 0; i < wc; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        int nnx = tx[i] + neX[j];
                        int nny = ty[i] + neY[j];

                        if (nnx < 0 || nnx >= widthNew || nny < 0 || nny >= heightNew ||
                            statImg[nny * widthNew + nnx] != Global.SCANSTAT.STATBOTH)
                            continue;

                        if (statImg[ty[i] * widthNew + tx[i]] == Global.SCANSTAT.STATBASETEMP)
                        {
                            statImg[nny * widthNew + nnx] = Global.SCANSTAT.STATBASETEMP;
                            nt = img0p[nny * widthNew + nnx] + wVal;
                            if (nt > 255) imgNewp[(heightNew - 1 - nny) * widthNew + nnx] = 255;
                            else if (nt < 1) imgNewp[(heightNew - 1 - nny) * widthNew + nnx] = 1;
                            else imgNewp[(heightNew - 1 - nny) * widthNew + nnx] = (byte)(nt);
                        }
                        else if (statImg[ty[i] * widthNew + tx[i]] == Global.SCANSTAT.STATMODITEMP)
                            statImg[nny * widthNew + nnx] = Global.SCANSTAT.STATMODITEMP;

                        tx[nx] = nnx;
                        ty[nx] = nny;
                        nx++;
                    }
                }
                // New cells were appended after the first wc entries; shifting them to the front
                // makes them the next round. E.g. wc = 3 and nx = 7 moves entries 3..6 to 0..3 and
                // leaves nx = 4.
                for (int i = wc; i < nx; i++)
                {
                    tx[i - wc] = tx[i];
                    ty[i - wc] = ty[i];
                }
                nx -= wc;
            }

            // Where the two sides touch, both cells of the pair become STATBOTH, marking the seam,
            // and the img1-side cell of the pair is written with img0's levelled value.
            bAdd = false;
            for (int i = 0; i < ns; i++)
            {
                if (statImg[sy[i] * widthNew + sx[i]] == Global.SCANSTAT.STATBASETEMP)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        int nnx = sx[i] + neX[j];
                        int nny = sy[i] + neY[j];
                        if (nnx < 0 || nnx >= widthNew || nny < 0 || nny >= heightNew ||
                            statImg[nny * widthNew + nnx] != Global.SCANSTAT.STATMODITEMP) continue;
                        statImg[sy[i] * widthNew + sx[i]] = Global.SCANSTAT.STATBOTH;
                        statImg[nny * widthNew + nnx] = Global.SCANSTAT.STATBOTH;
                        nt = img0p[nny * widthNew + nnx] + wVal;
                        if (nt > 255) imgNewp[(heightNew - 1 - nny) * widthNew + nnx] = 255;
                        else if (nt < 1) imgNewp[(heightNew - 1 - nny) * widthNew + nnx] = 1;
                        else imgNewp[(heightNew - 1 - nny) * widthNew + nnx] = (byte)(nt);

                        bAdd = true;
                    }
                }
                else if (statImg[sy[i] * widthNew + sx[i]] == Global.SCANSTAT.STATMODITEMP)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        int nnx = sx[i] + neX[j];
                        int nny = sy[i] + neY[j];
                        if (nnx < 0 || nnx >= widthNew || nny < 0 || nny >= heightNew ||
                            statImg[nny * widthNew + nnx] != Global.SCANSTAT.STATBASETEMP) continue;
                        statImg[sy[i] * widthNew + sx[i]] = Global.SCANSTAT.STATBOTH;
                        statImg[nny * widthNew + nnx] = Global.SCANSTAT.STATBOTH;
                        nt = img0p[sy[i] * widthNew + sx[i]] + wVal;
                        if (nt > 255) imgNewp[(heightNew - 1 - sy[i]) * widthNew + sx[i]] = 255;
                        else if (nt < 1) imgNewp[(heightNew - 1 - sy[i]) * widthNew + sx[i]] = 1;
                        else imgNewp[(heightNew - 1 - sy[i]) * widthNew + sx[i]] = (byte)(nt);

                        bAdd = true;
                    }
                }
            }

            // If no seam was found, for instance because the overlap reached only one side, every
            // overlap cell is treated as seam.
            if (!bAdd) for (int i = 0; i < ns; i++) statImg[sy[i] * widthNew + sx[i]] = Global.SCANSTAT.STATBOTH;

            nx = 0;
            ave = 0.0;
            ave1 = 0.0;
            count = 0;
            // img1-side overlap cells go back to STAT1, so the correction below spreads into them
            // as it does into img1-only cells. Each seam cell gets the mean img0 - img1 difference
            // over the seam and img0-side cells in its 5x5 window. The cell itself is STATBOTH, so
            // sc is at least 1, and the sums feed the mean and spread.
            for (int i = 0; i < ns; i++)
            {
                if (statImg[sy[i] * widthNew + sx[i]] == Global.SCANSTAT.STATMODITEMP)
                    statImg[sy[i] * widthNew + sx[i]] = neStat;
                else if (statImg[sy[i] * widthNew + sx[i]] == Global.SCANSTAT.STATBOTH)
                {
                    tx[nx] = sx[i];
                    ty[nx] = sy[i];
                    nx++;

                    float ftmp = 0;
                    float sc = 0;
                    for (int ks = sy[i] - 2; ks <= sy[i] + 2; ks++)
                    {
                        if (ks < 0 || ks >= heightNew) continue;
                        for (int kt = sx[i] - 2; kt <= sx[i] + 2; kt++)
                        {
                            if (kt < 0 || kt >= widthNew) continue;
                            if (statImg[ks * widthNew + kt] == Global.SCANSTAT.STATBOTH ||
                                statImg[ks * widthNew + kt] == Global.SCANSTAT.STATBASETEMP)
                            {
                                ftmp += (float)(img0p[ks * widthNew + kt] - img1p[ks * widthNew + kt]);
                                sc += 1.0f;
                            }
                        }
                    }

                    ftmp /= sc;
                    diffImg[sy[i] * widthNew + sx[i]] = ftmp;
                    ave += (double)(ftmp);
                    ave1 += (double)(ftmp) * (double)(ftmp);
                    count++;
                }
            }

            int[] modX = new int[count];
            int[] modY = new int[count];
            byte[] modBuffer = new byte[count];
            // __s is the standard deviation, computed as E[d²] - E[d]² with a tiny term that keeps
            // the root off a rounding-negative value. Seam differences are then clipped to mean ±
            // 2σ; e.g. mean 10 and σ 3 keep them within 4..16.
            double __c = ave / count, __s = Math.Sqrt(ave1 / count - __c * __c + 0.0000001);
            double ll = __c - 2.0 * __s, ul = __c + 2.0 * __s;

            count = 0;
            for (int i = 0; i < ns; i++)
            {
                if (statImg[sy[i] * widthNew + sx[i]] == Global.SCANSTAT.STATBOTH)
                {
                    if (diffImg[sy[i] * widthNew + sx[i]] < ll) diffImg[sy[i] * widthNew + sx[i]] = (float)(ll);
                    if (diffImg[sy[i] * widthNew + sx[i]] > ul) diffImg[sy[i] * widthNew + sx[i]] = (float)(ul);
                    // modX/modY record the seam cells for the final smoothing pass.
                    modX[count] = sx[i];
                    modY[count] = sy[i];
                    count++;
                }
            }

            float[] ftmp0 = new float[width1 * height1];
            int[] itmp0 = new int[width1 * height1];

            // Spreads the correction outward one ring at a time. A frontier cell's new difference
            // is 0.9 times the mean of frontier differences in its 5x5 window plus 0.1 times __c,
            // so it drifts toward __c with distance; e.g. local mean 20 and __c 10 give 19, then
            // 18.1 a ring further. All values are computed before any is stored, so cells in one
            // ring don't see each other's updates.
            while (nx != 0)
            {
                for (int i = 0; i < nx; i++)
                {
                    ftmp0[i] = 0;
                    itmp0[i] = 0;
                    for (int ks = ty[i] - 2; ks <= ty[i] + 2; ks++)
                    {
                        if (ks < 0 || ks >= heightNew) continue;
                        for (int kt = tx[i] - 2; kt <= tx[i] + 2; kt++)
                        {
                            if (kt < 0 || kt >= widthNew || statImg[ks * widthNew + kt] != Global.SCANSTAT.STATBOTH) continue;
                            ftmp0[i] += diffImg[ks * widthNew + kt];
                            itmp0[i] += 1;
                        }
                    }
                    ftmp0[i] = (float)(ftmp0[i] * 0.9 + __c * itmp0[i] * 0.1);
                }
                for (int i = 0; i < nx; i++)
                {
                    sx[i] = tx[i];
                    sy[i] = ty[i];
                    diffImg[sy[i] * widthNew + sx[i]] = ftmp0[i] / itmp0[i];
                    // Marking finished cells STAT0 drops them from later windows and stops the
                    // flood from revisiting them.
                    statImg[sy[i] * widthNew + sx[i]] = eStat;
                }
                ns = nx;

                nx = 0;
                for (int i = 0; i < ns; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        int nnx = sx[i] + neX[j];
                        int nny = sy[i] + neY[j];
                        if (nnx < 0 || nnx >= widthNew || nny < 0 || nny >= heightNew ||
                            statImg[nny * widthNew + nnx] != neStat) continue;

                        // An unvisited img1 neighbour inherits the difference and is written as
                        // img1 + difference + wVal. That brings it to img0's level plus the same
                        // offset img0 pixels received, clamped to 1..255, and it joins the next
                        // ring as STATBOTH.
                        diffImg[nny * widthNew + nnx] = diffImg[sy[i] * widthNew + sx[i]];
                        nt = (int)(img1p[nny * widthNew + nnx] + diffImg[nny * widthNew + nnx] + wVal);
                        if (nt >= 255) imgNewp[(heightNew - 1 - nny) * widthNew + nnx] = 255;
                        else if (nt <= 1) imgNewp[(heightNew - 1 - nny) * widthNew + nnx] = 1;
                        else imgNewp[(heightNew - 1 - nny) * widthNew + nnx] = (byte)((double)(nt) + 0.5);

                        statImg[nny * widthNew + nnx] = Global.SCANSTAT.STATBOTH;
                        tx[nx] = nnx;
                        ty[nx] = nny;
                        nx++;
                    }
                }
            }

            // Smooths the seam: each seam pixel becomes the mean of itself and its in-bounds four
            // neighbours in the output. Results wait in modBuffer, so every mean uses unsmoothed
            // values. E.g. 100, 104, 100, 96 and 101 give 501 / 5 = 100 by integer division.
            for (int i = 0; i < count; i++)
            {
                nt = imgNewp[(heightNew - 1 - modY[i]) * widthNew + modX[i]];
                nx = 1;
                for (int j = 0; j < 4; j++)
                {
                    int nnx = modX[i] + neX[j];
                    int nny = modY[i] + neY[j];
                    if (nnx < 0 || nnx >= widthNew || nny < 0 || nny >= heightNew) continue;
                    nt += imgNewp[(heightNew - 1 - nny) * widthNew + nnx];
                    nx += 1;
                }
                modBuffer[i] = (byte)(nt / nx);
            }
            for (int i = 0; i < count; i++) imgNewp[(heightNew - 1 - modY[i]) * widthNew + modX[i]] = modBuffer[i];
            modBuffer = null;

            modX = null;
            modY = null;
            statImg = null;
            img1p = null;
            img0p = null;
            diffImg = null;
            sx = null;
            sy = null;
            tx = null;
            ty = null;
        }
        #endregion

        /// <summary>
        /// Copies the whole bitmap as 24bpp BGR bytes, and LockBits converts other pixel formats.
        /// The buffer holds Stride * Height bytes, so rows include padding to a multiple of 4; e.g.
        /// width 10 gives 30 data bytes in a 32-byte row. If the copy fails, buffer is null, and
        /// the bits are unlocked either way.
        /// </summary>
        public static void GetBitmapBuffer(Bitmap bitmap, out byte[] buffer)
        {
            BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0,
                                 bitmap.Size.Width, bitmap.Size.Height),
                                 ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            int nBuffers = bmpData.Stride * bitmap.Height;
            buffer = null;
            buffer = new byte[nBuffers];
            try
            {
                Marshal.Copy(bmpData.Scan0, buffer, 0, nBuffers);
            }
            catch
            {
                buffer = null;
            }
            finally
            {
                bitmap.UnlockBits(bmpData);
            }
            bmpData = null;
        }

        /// <summary>
        /// Returns the file's own pixel format, although the buffer is always the 24bpp conversion.
        /// A missing file gives a null buffer and the Format24bppRgb default.
        /// </summary>
        public static PixelFormat GetBitmapBuffer(string path, out byte[] buffer)
        {
            // Default Bitmap PixelFormat is 24-bit BGR mode.
            PixelFormat pixelFormat = PixelFormat.Format24bppRgb;

            if (!File.Exists(path))
            {
                buffer = null;
                return pixelFormat;
            }

            // Make a memory stream (Including attatched image file).
            // Not locking the bitmap file &
            // Support file copy & move & deletion with bitmap preview.
            using (MemoryStream memStream = new MemoryStream(File.ReadAllBytes(path), false))
            {
                // Disposing the bitmap and the stream here is harmless because the pixels are
                // copied out before the using blocks end.
                using (Bitmap bmp = Image.FromStream(memStream) as Bitmap)
                {
                    pixelFormat = bmp.PixelFormat;
                    GetBitmapBuffer(bmp, out buffer);
                }
            }

            // return
            return pixelFormat;
        }

        /// <summary>
        /// A missing file yields null; otherwise the caller owns the returned bitmap and must
        /// dispose it.
        /// </summary>
        public static void GetBitmapBuffer(string path, out Bitmap bitmap)
        {
            if (!File.Exists(path))
            {
                bitmap = null;
                return;
            }

            // Make a memory stream (Except for attatched image file).
            // Not locking the bitmap file &
            // Support file copy & move & deletion with bitmap preview.
            // The stream must stay open for the bitmap's lifetime; it holds only managed memory.
            MemoryStream memStream = new MemoryStream(File.ReadAllBytes(path), false);
            bitmap = Image.FromStream(memStream) as Bitmap;
        }

        /// <summary>
        /// Make cropped image buffer - (not exact as OpenCV GetSubRect())
        /// </summary>
        /// <param name="source">Source Image Buffer</param>
        /// <param name="nSourceStride">Source Image Stride</param>
        /// <param name="cropArea">Cropped Image Area</param>
        /// <returns>New Cropped Image Buffer</returns>
        public static byte[] GetCropBitmapBuffer(byte[] source,
            int nSourceStride, Rectangle cropArea)
        {
            // Make by Main Slice Code.
            int nDestStride = cropArea.Width * 3;
            // Destination rows are packed at Width*3 bytes with no padding. Example: X = 2, Y = 1,
            // width 4 and source stride 32 copy row 0 from offset 32 + 6 = 38, taking 12 bytes. A
            // row whose copy would run past the end of source stays zero.
            byte[] resizedImage = new byte[nDestStride * cropArea.Height];

            for (int j = 0; j < cropArea.Height; j++)
            {
                int nFrom = ((cropArea.Y + j) * nSourceStride) + (cropArea.X * 3);
                int nTo = j * nDestStride;
                if (nFrom + nDestStride <= source.Length) // safe guard
                    System.Array.Copy(source, nFrom, resizedImage, nTo, nDestStride);
            }

            return resizedImage;
        }

        /// <summary>
        /// srcBuffer is read as packed rows of Width*3 bytes. With bRotateFlipX, source row i goes
        /// to row Height-1-i. dstBuffer returns stride-padded through GetBitmapBuffer, or null if
        /// no bitmap could be made from the bytes.
        /// </summary>
        public static void GetResizeImage(byte[] srcBuffer, Size srcSize, out byte[] dstBuffer, Size dstSize, bool bRotateFlipX)
        {
            // copy bytes with flip if cam transfer mode is Even, Odd field mode
            byte[] buffer = new byte[srcSize.Width * 3 * srcSize.Height];
            if (bRotateFlipX)
                for (int i = 0; i < srcSize.Height; i++)
                    Array.Copy(srcBuffer, i * srcSize.Width * 3, buffer,
                        (srcSize.Height - i - 1) * srcSize.Width * 3, srcSize.Width * 3);
            else Array.Copy(srcBuffer, buffer, srcSize.Width * 3 * srcSize.Height);

            // Create Bitmap Image from Bytes
            Bitmap bitmap = null;
            BytesToBitmapFor24bppRgb(buffer, srcSize, out bitmap, false);
            buffer = null;

            // Resize Bitmap Image
            dstBuffer = null;
            if (bitmap != null)
            {
                Rectangle rect = new Rectangle(0, 0, dstSize.Width, dstSize.Height);
                using (Bitmap tmpImg = new Bitmap(dstSize.Width, dstSize.Height))
                {
                    using (Graphics g = Graphics.FromImage(tmpImg))
                    {
                        g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                        using (System.Drawing.Imaging.ImageAttributes wrapMode = new System.Drawing.Imaging.ImageAttributes())
                        {
                            // TileFlipXY makes bilinear sampling at the image edges read mirrored
                            // pixels instead of blending in the empty area outside the source.
                            wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                            g.DrawImage(bitmap, rect, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, wrapMode);
                        }
                        GetBitmapBuffer(tmpImg, out dstBuffer);
                    }
                }
                bitmap.Dispose();
                bitmap = null;
            }
        }

        /// <summary>
        /// Works like the byte overload, but returns a clone of the drawn image, because tmpImg is
        /// disposed when its using block ends; the caller owns dstBitmap.
        /// </summary>
        public static void GetResizeImage(byte[] srcBuffer, Size srcSize, out Bitmap dstBitmap, Size dstSize, bool bRotateFlipX)
        {
            // copy bytes with flip if cam transfer mode is Even, Odd field mode
            byte[] buffer = new byte[srcSize.Width * 3 * srcSize.Height];
            if (bRotateFlipX)
                for (int i = 0; i < srcSize.Height; i++)
                    Array.Copy(srcBuffer, i * srcSize.Width * 3, buffer,
                        (srcSize.Height - i - 1) * srcSize.Width * 3, srcSize.Width * 3);
            else Array.Copy(srcBuffer, buffer, srcSize.Width * 3 * srcSize.Height);

            // Create Bitmap Image from Bytes
            Bitmap bitmap = null;
            BytesToBitmapFor24bppRgb(buffer, srcSize, out bitmap, false);
            buffer = null;

            // Resize Bitmap Image
            dstBitmap = null;
            if (bitmap != null)
            {
                Rectangle rect = new Rectangle(0, 0, dstSize.Width, dstSize.Height);
                using (Bitmap tmpImg = new Bitmap(dstSize.Width, dstSize.Height))
                {
                    using (Graphics g = Graphics.FromImage(tmpImg))
                    {
                        g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                        using (System.Drawing.Imaging.ImageAttributes wrapMode = new System.Drawing.Imaging.ImageAttributes())
                        {
                            wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                            g.DrawImage(bitmap, rect, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, wrapMode);
                        }
                        dstBitmap = tmpImg.Clone() as Bitmap;
                    }
                }
                bitmap.Dispose();
                bitmap = null;
            }
        }

        /// <summary>
        /// The caller owns thbitmap, and the source bitmap is neither changed nor disposed here.
        /// </summary>
        public static void GetResizeImage(Bitmap bitmap, out Bitmap thbitmap, Size thSize)
        {
            Rectangle rect = new Rectangle(0, 0, thSize.Width, thSize.Height);
            thbitmap = new Bitmap(thSize.Width, thSize.Height);
            // Mono's libgdiplus reads 0 dpi where GDI+ reads 96, and SetResolution refuses 0.
            if (bitmap.HorizontalResolution > 0) thbitmap.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
            using (Graphics g = Graphics.FromImage(thbitmap))
            {
                // SourceCopy writes the drawn pixels, alpha included, straight into the new bitmap
                // instead of blending them over its existing contents.
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (System.Drawing.Imaging.ImageAttributes wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    g.DrawImage(bitmap, rect, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }
        }

        /// <summary>
        /// Unlike the Bitmap overload, this one draws with default compositing and no wrap mode. It
        /// then reads tmp back as a stride-padded 24bpp buffer before tmp is disposed.
        /// </summary>
        public static void GetResizeImage(Bitmap bitmap, out byte[] thbuffer, Size thSize)
        {
            using (Bitmap tmp = new Bitmap(thSize.Width, thSize.Height))
            {
                if (bitmap.HorizontalResolution > 0) tmp.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
                using (Graphics graphics = Graphics.FromImage(tmp))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    graphics.DrawImage(bitmap, new Rectangle(0, 0, thSize.Width, thSize.Height));
                    GetBitmapBuffer(tmp, out thbuffer);
                }
            }
        }

        /// <summary>
        /// Resizes through the path-to-Bitmap overload, copies the pixels out and disposes the
        /// intermediate bitmap; a missing or unreadable file gives null.
        /// </summary>
        public static void GetResizeImage(string path, out byte[] thbitmap, Size thSize)
        {
            Bitmap tmp = null;
            GetResizeImage(path, out tmp, thSize);
            if (tmp != null)
                GetBitmapBuffer(tmp, out thbitmap);
            else thbitmap = null;
            if (tmp != null)
                tmp.Dispose();
            tmp = null;
        }

        public static void GetResizeImage(string path, out Bitmap thbitmap, Size thSize)
        {
            if (!File.Exists(path))
            {
                thbitmap = null;
                return;
            }
            thbitmap = null;
            try
            {
                using (FileStream fs = File.OpenRead(path))
                {
                    // FromStream skips embedded colour management and image-data validation. The
                    // resize runs inside the using blocks because a GDI+ image needs its stream
                    // while in use, and the thumbnail does not depend on the stream. A failed load
                    // or a non-Bitmap image, whose cast throws, ends in the catch with null.
                    using (Image org = Image.FromStream(fs, false, false))
                    {
                        GetResizeImage((Bitmap)org, out thbitmap, thSize);
                        fs.Close();
                    }
                }
            }
            catch { thbitmap = null; }
        }

        /// <summary>
        /// Function for Calculate Intensity
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="nWidth"></param>
        /// <param name="nHeight"></param>
        /// <returns></returns>
        public static double GetImageIntensity(byte[] buffer, int nWidth, int nHeight)
        {
            // Returns the largest edge strength in the image, or 0 if no bitmap can be made from
            // the buffer. After a 3x3 Gaussian blur and greyscale conversion, the absolute Sobel x
            // and y responses are averaged per pixel and the maximum is taken; e.g. |gx| 200 and
            // |gy| 100 give 150.
            double intensity = 0;
            Bitmap bitmap = null;
            BytesToBitmapFor24bppRgb(buffer, new Size(nWidth, nHeight), out bitmap, false);

            if (bitmap != null)
            {
                // Convert to OpenCV Image
                using (IplImage srcImg = BitmapConverter.ToIplImage(bitmap))
                using (IplImage rgbImg = new IplImage(srcImg.Size, srcImg.Depth, srcImg.NChannels))
                using (IplImage grayImg = new IplImage(srcImg.Size, BitDepth.U8, 1))
                {
                    // The blur is applied to srcImg in place before the grey copy, so isolated
                    // noisy pixels give smaller gradients.
                    Cv.Smooth(srcImg, srcImg, SmoothType.Gaussian, 3);
                    Cv.CvtColor(srcImg, grayImg, ColorConversion.BgrToGray);

                    using (IplImage gradX = new IplImage(srcImg.Size, srcImg.Depth, 1))
                    using (IplImage gradY = new IplImage(srcImg.Size, srcImg.Depth, 1))
                    using (IplImage gradXY = new IplImage(srcImg.Size, srcImg.Depth, 1))
                    {
                        Cv.Sobel(grayImg, gradX, 1, 0, ApertureSize.Size3);//横向
                        Cv.Sobel(grayImg, gradY, 0, 1, ApertureSize.Size3);//纵向

                        Cv.ConvertScaleAbs(gradX, gradX);//取绝对值
                        Cv.ConvertScaleAbs(gradY, gradY);//取绝对值

                        // Equal weights of 0.5 give the mean of the two absolute gradients, which
                        // stays within the range of its inputs.
                        Cv.AddWeighted(gradX, 0.5, gradY, 0.5, 0, gradXY);//相加

                        Cv.CvtColor(gradXY, rgbImg, ColorConversion.GrayToBgr);

                        double MinVal = 0, MaxVal = 0;

                        Cv.MinMaxLoc(gradXY, out MinVal, out MaxVal);
                        intensity = MaxVal;

                        Cv.ReleaseImage(gradX);
                        Cv.ReleaseImage(gradY);
                        Cv.ReleaseImage(gradXY);
                    }
                    Cv.ReleaseImage(srcImg);
                    Cv.ReleaseImage(rgbImg);
                    Cv.ReleaseImage(grayImg);
                }
                bitmap.Dispose();
                bitmap = null;
            }

            // return
            return intensity;
        }

        public static void fft2(IplImage src, ref IplImage dst)
        {
            // dst is replaced by a new single-channel image with src's size and depth, and the
            // caller owns it. OpenCV's DFT requires a floating-point src.
            dst = Cv.CreateImage(src.Size, src.Depth, 1);
            Cv.FFT(src, dst, DFTFlag.Forward);
        }
    }
}

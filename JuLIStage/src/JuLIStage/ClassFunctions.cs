/*
 * Static helpers for image processing on OpenCvSharp IplImage objects and raw 8-bit byte buffers.
 * They build pseudo-color lookup tables and apply them to one extracted channel, and they adjust
 * brightness, contrast and histogram equalization of 24-bit buffers. They also rotate buffers and
 * bitmaps, even out uneven illumination in 8-bit gray buffers tile by tile, and run brute-force
 * shift searches that align or stitch overlapping images. The CreateLutData methods produce the
 * 256-entry tables that ConvertToPseudoColor takes as lutData, and the buffer methods copy bytes
 * into temporary IplImages and back, so buffer sizes must agree with the width and height passed
 * in. No state is shared between methods; alignment results come back through ref parameters.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using OpenCvSharp;

namespace JuLIStage
{
    /// <summary>
    /// 「MainForm」用の、様々なサブ関数群を集めたクラス
    /// </summary>
    public partial class ClassFunctions
    {
        // 疑似カラーへの変換（from IplImage to IplImage）
        /// <summary>
        /// IplImage型　画像の疑似カラー変換(原画像、変換先画像、色情報、チャンネル種別)
        /// </summary>
        /// <param name="src">IplImage型　原画像</param>
        /// <param name="dst">IplImage型　変換先画像</param>
        /// <param name="lutData">CvColor型配列　疑似カラーのLUTデータ</param>
        /// <param name="channel">チャンネル種別</param>
        public static void ConvertToPseudoColor(IplImage src, IplImage dst, CvColor[] lutData, Global.CHANNEL channel)
        {
            // Gray receives the single channel chosen below; C3 is that channel copied into all
            // three planes so a three-column table can be applied to it.
            using (IplImage Gray = new IplImage(src.Size, BitDepth.U8, 1))
            {
                using (IplImage C3 = new IplImage(src.Size, BitDepth.U8, 3))
                {
                    // The matrix wraps lutData as 256 rows of three 8-bit values, so lutData must
                    // hold at least 256 entries, as every CreateLutData method returns.
                    using (CvMat Lut = new CvMat(256, 1, MatrixType.U8C3, lutData))
                    {
                        // BF blends all three colors into luminance; the fluorescence channels
                        // instead take one plane by its position in BGR order.
                        if (channel == Global.CHANNEL.BF)
                        {
                            Cv.CvtColor(src, Gray, ColorConversion.BgrToGray);
                        }
                        else if (channel == Global.CHANNEL.GFP)
                        {
                            // Second plane (green in BGR order) becomes the gray source.
                            Cv.Split(src, null, Gray, null, null);
                        }
                        else if (channel == Global.CHANNEL.RFP)
                        {
                            // Third plane (red in BGR order).
                            Cv.Split(src, null, null, Gray, null);
                        }
                        else if (channel == Global.CHANNEL.DAPI)
                        {
                            // First plane (blue in BGR order).
                            Cv.Split(src, Gray, null, null, null);
                        }
                        // With the same gray value in all three channels, Cv.LUT maps a pixel of
                        // value v to the three components of lutData[v], so dst must be a
                        // three-channel 8-bit image the size of src.
                        Cv.Merge(Gray, Gray, Gray, null, C3);
                        Cv.LUT(C3, dst, Lut);

                        Cv.ReleaseImage(Gray);
                        Cv.ReleaseImage(C3);
                    }
                }
            }
        }
        #region ■Psudo color map
        /// <summary>
        /// Pseudo colorで256色の配列を生成する
        /// </summary>
        /// <returns></returns>
        public static CvColor[] CreateLutData()
        {
            // A five-segment ramp: indices are split at 52, 103, 155 and 207, and within each
            // segment one component fades in or out by 4.9 per step, which is about 255 over 52
            // steps.
            CvColor[] lutData = new CvColor[256];
            for (int i = 0; i < lutData.Length; i++)
            {
                double b;
                double g;
                double r;
                int cp0 = 52, cp1 = 103, cp2 = 155, cp3 = 207; // 分割点

                // 0..52: only r rises, e.g. i = 26 gives r = 127.5, which Math.Round turns into
                // 128 because halves go to the even neighbor.
                if (i >= 0 && i <= cp0)
                {
                    b = 0;
                    g = 0;
                    r = (255 * i / (float)cp0);
                }
                else if (i > cp0 && i <= cp1)
                {
                    // 53..103: red fades into green; at i = 103, g = 51 * 4.9 = 249.9 and r = 5.1,
                    // stored as 250 and 5.
                    b = 0;
                    g = (i - cp0) * 4.9d;
                    r = 255 - (i - cp0) * 4.9d;
                }
                else if (i > cp1 && i <= cp2)
                {
                    // 104..155: green fades into blue; at i = 155, b = 254.8.
                    b = (i - cp1) * 4.9d;
                    g = 255 - (i - cp1) * 4.9d;
                    r = 0;
                }
                else if (i > cp2 && i <= cp3)
                {
                    // 156..207: blue stays full while r climbs again, reaching 254.8 at i = 207.
                    b = 255;
                    g = 0;
                    r = (i - cp2) * 4.9d;
                }
                else
                {
                    // 208..255: b and r stay full while g climbs; at i = 255, g = 48 * 4.9 =
                    // 235.2. Every segment stays within 0..255, so the byte casts below never
                    // wrap.
                    b = 255;
                    g = (i - cp3) * 4.9d;
                    r = 255;
                }
                lutData[i] = new CvColor((byte)Math.Round(r), (byte)Math.Round(g), (byte)Math.Round(b));
            }
            return lutData;
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Psuedo colorを24bitで作成する
        /// </summary>
        public static CvColor[] CreateLutData2()
        {
            // Builds a cyclic table from the sine and cosine of an angle that sweeps one full turn
            // across the 256 indices.
            CvColor[] lutData = new CvColor[256];
            double d = System.Math.PI / 180;//degree

            for (int i = 0; i < lutData.Length; i++)
            {
                // i * 360 / 256 is integer division done before the radian factor, so the angle
                // moves in whole degrees: i = 1 gives 1°, i = 128 gives 180°, i = 255 gives 358°.
                double bb = ((i * 360 / 256) * d);
                double bb1 = System.Math.Sin(bb);
                double bb2 = System.Math.Cos(bb);

                // Each term maps -1..1 onto 0..255, but the (byte) cast truncates before
                // Math.Round runs, so 127.5 is stored as 127. At i = 0, sin = 0 and cos = 1,
                // giving tmp1 = 127, tmp2 = 0 and tmp3 = 127.
                double tmp1 = (byte)((-bb1 + 1) * 127.5);
                double tmp2 = (byte)((-bb2 + 1) * 127.5);
                double tmp3 = (byte)((bb1 + 1) * 127.5);

                // tmp3 (from +sin) is passed first and tmp1 (from -sin) last, so the first and
                // third components mirror each other around 127.
                lutData[i] = new CvColor((byte)Math.Round(tmp3), (byte)Math.Round(tmp2), (byte)Math.Round(tmp1));
            }
            return lutData;
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Psuedo colorを48bitで作成する
        /// </summary>
        public static CvColor[] CreateLutData3()
        {
            // Three sine waves, each spanning one period over i = 0..255 and offset by a quarter
            // and a half period from one another.
            CvColor[] lutData = new CvColor[256];

            for (int i = 0; i < lutData.Length; i++)
            {
                // bb1 is bb3 shifted by half a period and bb2 by a quarter; at i = 0 they are 0,
                // -1 and 0.
                double bb1 = System.Math.Sin(i * 2 * System.Math.PI / 255 - System.Math.PI);
                double bb2 = System.Math.Sin(i * 2 * System.Math.PI / 255 - System.Math.PI / 2);
                double bb3 = System.Math.Sin(i * 2 * System.Math.PI / 255);

                // Rescales -1..1 to 0..255 without truncation, so Math.Round decides the stored
                // value: at i = 0, bb1 = bb3 = 127.5, which rounds to 128, and bb2 = 0.
                bb1 = (bb1 + 1) * 0.5 * 255;
                bb2 = (bb2 + 1) * 0.5 * 255;
                bb3 = (bb3 + 1) * 0.5 * 255;

                // bb3 goes first and bb1 last, so the first and third components are in antiphase.
                lutData[i] = new CvColor((byte)Math.Round(bb3), (byte)Math.Round(bb2), (byte)Math.Round(bb1));
            }
            return lutData;
        }
        #endregion
        #region ■Ultra Dark function
        /// <summary>
        /// Equalizes the histogram of a 24-bit BGR buffer in place, leaving gray copied into all
        /// three channels. buffer must hold nWidth * 3 * nHeight bytes, and the byte copies line up
        /// with the image rows only when nWidth * 3 is a multiple of 4, since IplImage pads each
        /// row to that alignment.
        /// </summary>
        public static void SetHistogramEqualize(ref byte[] buffer, int nWidth, int nHeight)
        {
            using (IplImage image = Cv.CreateImage(Cv.Size(nWidth, nHeight), BitDepth.U8, 3))
            {
                // image2 sits outside any using block and is released explicitly at the end.
                IplImage image2 = Cv.CreateImage(Cv.Size(nWidth, nHeight), BitDepth.U8, 1);

                Marshal.Copy(buffer, 0, image.ImageData, (nWidth) * 3 * nHeight);
                // Equalization runs on luminance alone, so the color information is dropped before
                // the result is written back.
                Cv.CvtColor(image, image2, ColorConversion.BgrToGray);
                Cv.EqualizeHist(image2, image2);
                Cv.CvtColor(image2, image, ColorConversion.GrayToBgr);
                // The equalized gray, copied into B, G and R, overwrites the caller's buffer.
                Marshal.Copy(image.ImageData, buffer, 0, (nWidth) * 3 * nHeight);

                Cv.ReleaseImage(image);
                Cv.ReleaseImage(image2);
            }
        }

        
        /// <summary>
        /// Rotates a 24-bit BGR buffer by angle degrees around the image center at scale 1, keeping
        /// the original size, and returns the result in a new array; oldBitmap itself stays
        /// unchanged. Pixels rotated in from outside the frame become 0 and corners rotated out are
        /// cut off.
        /// </summary>
        public static byte[] RotateImageByAngle(byte[] oldBitmap, Size ImageSize, double angle)
        {
            // The clone is both the copy source and the array that receives the rotated pixels, so
            // its length must reach src.ImageSize, which counts IplImage row padding.
            byte[] tmpBuffer = oldBitmap.Clone() as byte[];
            using (IplImage src = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 3))
            {
                Marshal.Copy(tmpBuffer, 0, src.ImageData, src.ImageSize);
                using (IplImage dst2 = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 3))
                {
                    // OpenCV treats a positive angle as counterclockwise; the pivot is the exact
                    // midpoint, e.g. (320, 240) for 640×480.
                    CvMat mat = Cv.GetRotationMatrix2D(Cv.Point2D32f(ImageSize.Width / 2f, ImageSize.Height / 2f), angle, 1);
                    // Bilinear interpolation, with 0 as the fill for pixels that have no source.
                    Cv.WarpAffine(src, dst2, mat, Interpolation.Linear, CvScalar.ScalarAll(0));
                    Marshal.Copy(dst2.ImageData, tmpBuffer, 0, dst2.ImageSize);
                }
            }

            return tmpBuffer;
        }
        /// <summary>
        /// Bitmap overload: pulls out the pixel buffer, rotates it through the byte[] overload at
        /// the same size and builds a new Bitmap from the result. oldBitmap must really be a Bitmap
        /// or the cast throws, and the caller still owns it afterward.
        /// </summary>
        public static Bitmap RotateImageByAngle(Image oldBitmap, double angle)
        {
            Bitmap newBitmap = null;
            byte[] tmpBuffer = null;

            // The buffer filled here goes straight to the byte[] overload, which copies it into a
            // three-channel 8-bit image.
            GetBitmapBuffer((Bitmap)oldBitmap, out tmpBuffer);
            tmpBuffer = RotateImageByAngle(tmpBuffer, oldBitmap.Size, angle);
            BytesToBitmapFor24bppRgb(tmpBuffer, oldBitmap.Size, out newBitmap, false);

            return newBitmap;
        }
        /// <summary>
        /// 画像回転後の横幅や縦幅のサイズを求める
        /// </summary>
        /// <param name="ImageSize">元画像のイメージサイズ</param>
        /// <param name="angle">回転させる角度</param>
        /// <returns>回転後に必要なサイズ</returns>
        public static double GetRotateSize(Size ImageSize, double angle)
        {
            // Rotates the top-left (0, 0) and bottom-left (0, Height) corners about the center,
            // subtracts each rotated coordinate's absolute value from the corner's own coordinate,
            // takes the signed larger of each corner's x and y results, and returns the larger of
            // those two in absolute value.
            PointF center = new PointF(ImageSize.Width / 2f, ImageSize.Height / 2f);
            PointF p1 = new PointF(0, 0);//左上
            PointF p2 = new PointF(0, ImageSize.Height);//左下

            // angle arrives in degrees.
            double r = angle * (System.Math.PI / 180);//ラジアンに変換
            double cos = System.Math.Cos(r);
            double sin = System.Math.Sin(r);

            // The rotated y term subtracts center.Y, in both the x and y lines for each corner.
            double x1 = p1.X - System.Math.Abs((cos * (p1.X - center.X) - sin * (p1.Y - center.Y) + center.X));
            // After rotation, the y term adds center.Y back in the same way the x terms add
            // center.X.
            double y1 = p1.Y - System.Math.Abs((sin * (p1.X - center.X) + cos * (p1.Y - center.Y) + center.Y));

            double x2 = p2.X - System.Math.Abs((cos * (p2.X - center.X) - sin * (p2.Y - center.Y) + center.X));
            double y2 = p2.Y - System.Math.Abs((sin * (p2.X - center.X) + cos * (p2.Y - center.Y) + center.Y));

            // Example for 100×100: at 0° every term is 0 and the result is 0; at 90° the top-left
            // corner maps to (100, 0), so x1 = -100 and y1 = 0, giving 0, while the bottom-left
            // maps to (0, 0), so x2 = 0 and y2 = 100, and the result is 100.
            double size = System.Math.Abs(x1 > y1 ? x1 : y1);
            if (size < System.Math.Abs(x2 > y2 ? x2 : y2))
                size = System.Math.Abs(x2 > y2 ? x2 : y2);

            return size;
        }
        /// <summary>
        /// 画像回転後のズレを求める
        /// </summary>
        /// <param name="ImageSize">元画像のイメージサイズ</param>
        /// <param name="distance">画像の端から画像の中央へのズレ幅</param>
        /// <returns>どのくらい角度をずらして撮影すべきか</returns>
        public static double GetRotateAngle(Size ImageSize, double distance)
        {
            // The integer halves cancel in the subtractions below, so tempX = distance and tempY =
            // -distance whatever ImageSize is.
            int x = ImageSize.Width / 2;
            int y = ImageSize.Height / 2;

            double tempX = x - (x - distance);
            double tempY = y - (y + distance);

            // Atan2 returns radians: -π/4 for any positive distance, 3π/4 for any negative one,
            // and 0 for zero.
            var cosA = System.Math.Atan2(tempY, tempX);

            return cosA;
        }
        #endregion
        #region ■Color dark function
        /// <summary>
        /// コントラスト及び明るさの変更処理
        /// </summary>
        /// <param name="buffer">24bit画像のバッファ</param>
        /// <param name="nWidth">画像の横幅</param>
        /// <param name="nHeight">画像の縦幅</param>
        /// <param name="nBrightness">明るさ</param>
        /// <param name="nContrast">コントラスト</param>
        public static void SetContrastAndBrightness(ref byte[] buffer, int nWidth, int nHeight, int nBrightness, int nContrast)
        {
            // A null buffer is replaced with a zero-filled one of nWidth * 3 * nHeight bytes and
            // returned without adjustment.
            if (buffer == null)
            {
                buffer = new byte[nWidth * 3 * nHeight];
                return;
            }

            // With both settings at zero the buffer is left alone and keeps its colors; any other
            // setting turns the result gray.
            if (nBrightness == 0 && nContrast == 0)
            {
                return;
            }

            // The copies follow the same row rule as SetHistogramEqualize: they match the image
            // only when nWidth * 3 is a multiple of 4.
            try
            {
                using (IplImage image = Cv.CreateImage(Cv.Size(nWidth, nHeight), BitDepth.U8, 3))
                {
                    IplImage image2 = Cv.CreateImage(Cv.Size(nWidth, nHeight), BitDepth.U8, 1);

                    Marshal.Copy(buffer, 0, image.ImageData, (nWidth) * 3 * nHeight);
                    // The adjustment runs on one luminance plane because the overload below builds
                    // a single-channel table.
                    Cv.CvtColor(image, image2, ColorConversion.BgrToGray);

                    if (image2 != null)
                    {
                        //調整処理
                        SetContrastAndBrightness(ref image2, nBrightness, nContrast);

                        //RGBに変換
                        Cv.CvtColor(image2, image, ColorConversion.GrayToBgr);
                        //バッファにコピー
                        Marshal.Copy(image.ImageData, buffer, 0, (nWidth) * 3 * nHeight);
                    }

                    Cv.ReleaseImage(image2);
                    Cv.ReleaseImage(image);
                }
            }
            catch
            {
                // Any exception from the OpenCV calls or the copies discards the caller's pixels
                // and leaves a zero-filled (black) buffer of the expected size.
                buffer = null;
                buffer = new byte[nWidth * 3 * nHeight];
            }
        }


        /// <summary>
        /// コントラスト及び明るさの変更処理(メイン処理)
        /// </summary>
        /// <param name="handleImage">IplImage型画像の参照</param>
        /// <param name="nBrightness">明るさ</param>
        /// <param name="nContrast">コントラスト</param>
        public static void SetContrastAndBrightness(ref IplImage handleImage, int nBrightness, int nContrast)
        {
            // Applies a linear brightness and contrast curve to an image in place through a
            // 256-entry table; handleImage must be 8-bit single-channel to match dstimg and the
            // U8C1 table.
            if (handleImage == null)
            {
                return;
            }

            // Zero for both is the identity curve, so the image is returned unchanged.
            if (nBrightness == 0 && nContrast == 0)
            {
                return;
            }

            //LUT用の配列
            byte[] bTable = new byte[256];

            //変換先用のIplImage
            using (IplImage dstimg = Cv.CreateImage(handleImage.Size, BitDepth.U8, 1))
            {
                //LUTモジュール用のCvMatヘッダ
                using (CvMat pLUT = Cv.CreateMatHeader(1, 256, MatrixType.U8C1))
                {
                    //コントラスト補正値の計算
                    double ContrastLevel = 127d * nContrast / 100.0d;
                    //明るさ補正用直線式の係数計算
                    double b1 = 255.0d / (255.0d - ContrastLevel * 2.0d);
                    // The curve is out = b1 * in + b0 with C = 1.27 * nContrast and b1 = 255 /
                    // (255 - 2C), stretching inputs C..255-C onto 0..255 before the brightness
                    // shift. Example: nContrast = 50 gives C = 63.5 and b1 ≈ 1.99; with
                    // nBrightness = 0, b0 = -126.5, so 64 maps to 1 and 191 to 254. Negative
                    // contrast makes b1 smaller than 1 and flattens the image; above 100 the slope
                    // turns negative and inverts it.
                    double b0 = b1 * (nBrightness - ContrastLevel);

                    for (int i = 0; i < 256; i++)
                    {
                        // The clamps below keep every entry within 0..255: brightness 30 with
                        // contrast 0 gives b1 = 1 and b0 = 30, so 240 becomes 270 and is stored as
                        // 255.
                        int a = Cv.Round((b1 * i) + b0);// LUT変換後の明るさ値を計算しint型に四捨五入して変換

                        if (a < 0)// 0未満の場合
                            a = 0;// 最低値(0)に設定する

                        if (a > 255)// 255より大きい場合
                            a = 255;// 最大値(255)に設定する

                        // LUTの値を設定
                        bTable[i] = (byte)a;
                    }

                    //LUTモジュール用のCvMatヘッダにLUT用の配列を設定
                    Cv.SetData(pLUT, bTable, 0);

                    // 輝度調整
                    // (IplImageで設定した入力画像データを、当モジュールで作成したLUTデータに従って
                    // 輝度変換し、IplImageで設定した出力画像に格納する。)
                    Cv.LUT(handleImage, dstimg, pLUT);

                    // 出力後の画像データを再設定(WinFormsのPictureBoxに表示するため)
                    Cv.Copy(dstimg, handleImage);

                    // IplImageの解放
                    Cv.ReleaseImage(dstimg);
                }
            }
            bTable = null;//配列の解放
        }
        #endregion
        #region ■Regulate IMAGE
        /// <summary>
        /// Evens out uneven illumination in an 8-bit single-channel buffer of width * height bytes
        /// stored row by row, in place. The image is cut into a grid of tiles; for each tile a
        /// local level is found from a window of its histogram, pooled with its neighbors'
        /// histograms, and the global mean minus that level becomes the tile's correction. Each
        /// pixel then gets the correction interpolated between tile centers, clamped to 1..255.
        /// </summary>
        public static void RegulateImage(ref byte[] img, int width, int height)
        {
            double ExposValue = 0;// 平均輝度値
            double sigma = 0;
            
            int num_px = height * width;
            // Tiles are about n = 50 pixels on a side: m columns and t rows are the ceilings of
            // width/50 and height/50, raised to 4 when they would be 3 or fewer. Example: 640×480
            // gives m = 13 and t = 10; a 100-pixel width gives m = 2, raised to 4.
            int n = 50;
            int m = ((width - 1) / n) + 1;
            int t = ((height - 1) / n) + 1;
            if (m <= 3)
                m = 4;
            if (t <= 3)
                t = 4;
            // Fractional tile sizes, e.g. 640 / 13 ≈ 49.23, spread the edges evenly, with the last
            // edge pinned to the image border.
            float w = (float)(width * 1.0 / m);
            float h = (float)(height * 1.0 / t);
            
            // xx and yy hold the m + 1 and t + 1 tile edges and later the tile centers; Histogram
            // keeps one 256-bin histogram per tile, and look sums them into the whole-image
            // histogram.
            int[] xx = new int[m + 1];
            int[] yy = new int[t + 1];
            int[,] area = new int[t, m];
            int[,,] Histogram = new int[t, m, 256];
            double[,] color1 = new double[t, m];
            int[] look = new int[256];


            int area1;
            int width0, width1;
            int color;
            double a1, a2, a3, a4;
            int mid;
            int left, right;

            
            // Edges are truncated to integers, e.g. 0, 49, 98, ... for 640 pixels over 13 columns.
            for (int i = 0; i < m; i++)
                xx[i] = (int)(i * w);
            xx[m] = width;

            for (int s = 0; s < t; s++)
                yy[s] = (int)(s * h);
            yy[t] = height;
            
            for (int q = 0; q < 256; q++)
                look[q] = 0;

            for (int q = 0; q < t; q++)
            {
                for (int c1 = 0; c1 < m; c1++)
                {
                    // The tile's pixel count, used later to turn sums into means and to set the
                    // half-count targets.
                    area[q, c1] = (xx[c1 + 1] - xx[c1]) * (yy[q + 1] - yy[q]);
                    for (int c2 = 0; c2 < 256; c2++)
                        Histogram[q, c1, c2] = 0;
                    // Here f walks rows and g columns, indexing img row-major; the pixel loops
                    // further down swap these letters.
                    for (int f = yy[q]; f < yy[q + 1]; f++)
                    {
                        for (int g = xx[c1]; g < xx[c1 + 1]; g++)
                            Histogram[q, c1, img[f * width + g]]++;
                    }

                    for (int h1 = 0; h1 < 256; h1++)
                        look[h1] = look[h1] + Histogram[q, c1, h1];
                }
            }


            // Bin 0 is skipped, which changes nothing since it adds 0 to both sums.
            for (int q = 1; q < 256; q++)
            {
                ExposValue += q * look[q];
                sigma += (double)q * q * look[q];
            }

            // ExposValue becomes the global mean and sigma the global standard deviation; Abs and
            // the 1e-8 term keep the square root's argument positive even for a flat image.
            ExposValue /= num_px;
            sigma = Math.Sqrt(Math.Abs((sigma / num_px) - (ExposValue * ExposValue)) + 1e-8);

            for (int q = 0; q < t; q++)
            {
                for (int c1 = 0; c1 < m; c1++)
                {
                    // color1 is reused three ways: first the tile's plain mean, then a running
                    // weighted sum over a histogram window, and finally the correction to add.
                    color1[q, c1] = 0;
                    for (int d1 = 1; d1 < 256; d1++)
                        color1[q, c1] += d1 * Histogram[q, c1, d1];
                    color1[q, c1] /= area[q, c1];
                    // The starting window is about mean ± one global deviation, with right
                    // exclusive: mean 100 and sigma 20 give left = (int)80.5 = 80 and right =
                    // (int)121.5 = 121, i.e. bins 80..120.
                    left = (int)(color1[q, c1] - sigma + 0.5);
                    right = (int)(color1[q, c1] + sigma + 1.5);

                    // Keeps left at 0 or above and the exclusive right at 256 at most.
                    if (left < 0)
                        left = 0;
                    if (right > 255)
                        right = 256;

                    area1 = 0;

                    // Interior tiles pool the 3×3 block around them; tiles in the first or last
                    // column (but not the first or last row) pool the tiles above and below; tiles
                    // in the first or last row pool their left and right neighbors; corners use
                    // only themselves.
                    if ((q > 0) && (q < (t - 1)) && (c1 > 0) && (c1 < (m - 1)))
                    {
                        // The target is half the pooled pixel count: the window has to hold at
                        // least half the pixels of the 3×3 block before the level is taken.
                        width1 = (int)(0.5 * (area[q - 1, c1 - 1] + area[q - 1, c1] + area[q - 1, c1 + 1] + area[q, c1 - 1] + area[q, c1] + area[q, c1 + 1] + area[q + 1, c1 - 1] + area[q + 1, c1] + area[q + 1, c1 + 1]));

                        for (int d1 = left; d1 < right; d1++)
                        {
                            color1[q, c1] += d1 * (Histogram[q - 1, c1 - 1, d1] + Histogram[q - 1, c1, d1] + Histogram[q - 1, c1 + 1, d1] + Histogram[q, c1 - 1, d1] + Histogram[q, c1, d1] + Histogram[q, c1 + 1, d1] + Histogram[q + 1, c1 - 1, d1] + Histogram[q + 1, c1, d1] + Histogram[q + 1, c1 + 1, d1]);
                            area1 += Histogram[q - 1, c1 - 1, d1] + Histogram[q - 1, c1, d1] + Histogram[q - 1, c1 + 1, d1] + Histogram[q, c1 - 1, d1] + Histogram[q, c1, d1] + Histogram[q, c1 + 1, d1] + Histogram[q + 1, c1 - 1, d1] + Histogram[q + 1, c1, d1] + Histogram[q + 1, c1 + 1, d1];
                        }
                        // Each pass widens the window by one bin on every side that still has
                        // room. The loop ends at the latest once the window spans 0..255, because
                        // area1 then equals the full pooled count, which is at least the
                        // half-count target.
                        while (area1 < width1)
                        {
                            if (left > 0)
                            {
                                left--;
                                color1[q, c1] += left * (Histogram[q - 1, c1 - 1, left] + Histogram[q - 1, c1, left] + Histogram[q - 1, c1 + 1, left] + Histogram[q, c1 - 1, left] + Histogram[q, c1, left] + Histogram[q, c1 + 1, left] + Histogram[q + 1, c1 - 1, left] + Histogram[q + 1, c1, left] + Histogram[q + 1, c1 + 1, left]);
                                area1 += Histogram[q - 1, c1 - 1, left] + Histogram[q - 1, c1, left] + Histogram[q - 1, c1 + 1, left] + Histogram[q, c1 - 1, left] + Histogram[q, c1, left] + Histogram[q, c1 + 1, left] + Histogram[q + 1, c1 - 1, left] + Histogram[q + 1, c1, left] + Histogram[q + 1, c1 + 1, left];

                            }
                            if (right < 256)
                            {
                                mid = right;
                                color1[q, c1] += mid * (Histogram[q - 1, c1 - 1, mid] + Histogram[q - 1, c1, mid] + Histogram[q - 1, c1 + 1, mid] + Histogram[q, c1 - 1, mid] + Histogram[q, c1, mid] + Histogram[q, c1 + 1, mid] + Histogram[q + 1, c1 - 1, mid] + Histogram[q + 1, c1, mid] + Histogram[q + 1, c1 + 1, mid]);
                                area1 += Histogram[q - 1, c1 - 1, mid] + Histogram[q - 1, c1, mid] + Histogram[q - 1, c1 + 1, mid] + Histogram[q, c1 - 1, mid] + Histogram[q, c1, mid] + Histogram[q, c1 + 1, mid] + Histogram[q + 1, c1 - 1, mid] + Histogram[q + 1, c1, mid] + Histogram[q + 1, c1 + 1, mid];
                                right++;
                            }
                        };
                    }
                    else if ((q > 0) && (q < (t - 1)))
                    {
                        // First or last column: the same half-count rule over the tile and the
                        // tiles directly above and below.
                        width0 = (int)(0.5 * (area[q - 1, c1] + area[q, c1] + area[q + 1, c1]));

                        for (int d1 = left; d1 < right; d1++)
                        {
                            color1[q, c1] += d1 * (Histogram[q - 1, c1, d1] + Histogram[q, c1, d1] + Histogram[q + 1, c1, d1]);
                            area1 += Histogram[q - 1, c1, d1] + Histogram[q, c1, d1] + Histogram[q + 1, c1, d1];
                        }
                        while (area1 < width0)
                        {
                            if (left > 0)
                            {
                                left--;
                                color1[q, c1] += left * (Histogram[q - 1, c1, left] + Histogram[q, c1, left] + Histogram[q + 1, c1, left]);
                                area1 += Histogram[q - 1, c1, left] + Histogram[q, c1, left] + Histogram[q + 1, c1, left];

                            }
                            if (right < 256)
                            {
                                mid = right;
                                color1[q, c1] += mid * (Histogram[q - 1, c1, mid] + Histogram[q, c1, mid] + Histogram[q + 1, c1, mid]);
                                area1 += Histogram[q - 1, c1, mid] + Histogram[q, c1, mid] + Histogram[q + 1, c1, mid];
                                right++;
                            }
                        }
                    }
                    else if ((c1 > 0) && (c1 < (m - 1)))
                    {
                        // First or last row: the pool is the tile and its left and right
                        // neighbors.
                        width1 = (int)(0.5 * (area[q, c1 - 1] + area[q, c1] + area[q, c1 + 1]));

                        for (int d1 = left; d1 < right; d1++)
                        {
                            color1[q, c1] += d1 * (Histogram[q, c1 - 1, d1] + Histogram[q, c1, d1] + Histogram[q, c1 + 1, d1]);
                            area1 += Histogram[q, c1 - 1, d1] + Histogram[q, c1, d1] + Histogram[q, c1 + 1, d1];
                        }
                        while (area1 < width1)
                        {
                            if (left > 0)
                            {
                                left--;
                                color1[q, c1] += left * (Histogram[q, c1 - 1, left] + Histogram[q, c1, left] + Histogram[q, c1 + 1, left]);
                                area1 += Histogram[q, c1 - 1, left] + Histogram[q, c1, left] + Histogram[q, c1 + 1, left];

                            }
                            if (right < 256)
                            {
                                mid = right;
                                color1[q, c1] += mid * (Histogram[q, c1 - 1, mid] + Histogram[q, c1, mid] + Histogram[q, c1 + 1, mid]);
                                area1 += Histogram[q, c1 - 1, mid] + Histogram[q, c1, mid] + Histogram[q, c1 + 1, mid];
                                right++;
                            }
                        }
                    }
                    else
                    {
                        // Corner tiles use only their own histogram, so the target is half their
                        // own area.
                        width1 = (int)(0.5 * area[q, c1]);

                        for (int d1 = left; d1 < right; d1++)
                        {
                            color1[q, c1] += d1 * (Histogram[q, c1, d1]); ;
                            area1 += Histogram[q, c1, d1];
                        }
                        while (area1 < width1)
                        {
                            if (left > 0)
                            {
                                left--;
                                color1[q, c1] += left * Histogram[q, c1, left];
                                area1 += Histogram[q, c1, left];
                            }
                            if (right < 256)
                            {
                                mid = right;
                                color1[q, c1] += mid * Histogram[q, c1, mid];
                                area1 += Histogram[q, c1, mid];
                                right++;
                            }
                        }
                    }

                    // Dividing the accumulated sum by area1 gives the local level, and the
                    // correction is the global mean minus it: a level of 80 in an image averaging
                    // 100 gives +20.
                    color1[q, c1] = ExposValue - color1[q, c1] / area1;
                }
            }


            // From here xx and yy hold tile centers, e.g. edges 0 and 49 give center 24; only
            // indices up to m - 1 and t - 1 are read afterward.
            for (int c1 = 0; c1 < m; c1++)
                xx[c1] = (xx[c1] + xx[c1 + 1]) / 2;
            for (int q = 0; q < t; q++)
                yy[q] = (yy[q] + yy[q + 1]) / 2;

            // Rows above the first row of centers, with g as the row and f the column: left of the
            // first center uses color1[0, 0] as is, between centers the correction is blended
            // linearly, and right of the last center uses color1[0, m - 1].
            for (int g = 0; g < (yy[0]); g++)
            {
                for (int f = 0; f < xx[0]; f++)
                {
                    color = (int)(img[g * width + f] + color1[0, 0]);

                    // (int) truncates toward zero before the clamp, so -0.7 becomes 0 and is then
                    // raised to 1; a corrected pixel never ends up as 0.
                    if (color > 255)
                        img[g * width + f] = 255;
                    else if (color < 1)
                        img[g * width + f] = 1;
                    else
                        img[g * width + f] = (byte)color;
                }
                for (int c1 = 0; c1 < (m - 1); c1++)
                {	// c1 = 0, 1, ... , m-2
                    for (int f = xx[c1]; f < xx[c1 + 1]; f++)
                    {
                        // Fractional position between two centers: with centers 24 and 73, column
                        // 48 gives a2 = 24/49 ≈ 0.49, weighting both corrections about equally.
                        a2 = (float)(((f - (xx[c1])) * 1.0) / ((xx[c1 + 1]) - (xx[c1])));
                        color = (int)(img[g * width + f] + color1[0, c1] * (1.0 - a2) + color1[0, c1 + 1] * (a2));

                        if (color > 255)
                            img[g * width + f] = 255;
                        else if (color < 1)
                            img[g * width + f] = 1;
                        else
                            img[g * width + f] = (byte)color;
                    }
                }

                // Columns from the last center to the right border reuse the last column's
                // correction.
                for (int f = xx[m - 1]; f < width; f++)
                {
                    color = (int)(img[g * width + f] + color1[0, m - 1]);

                    if (color > 255)
                        img[g * width + f] = 255;
                    else if (color < 1)
                        img[g * width + f] = 1;
                    else
                        img[g * width + f] = (byte)color;
                }
            }

            // Rows below the last row of centers repeat the same three-part pattern with tile row
            // t - 1.
            for (int g = yy[t - 1]; g < height; g++)
            {
                for (int f = 0; f < xx[0]; f++)
                {
                    color = (int)(img[g * width + f] + color1[t - 1, 0]);

                    if (color > 255)
                        img[g * width + f] = 255;
                    else if (color < 1)
                        img[g * width + f] = 1;
                    else
                        img[g * width + f] = (byte)color;
                }

                for (int c1 = 0; c1 < (m - 1); c1++)
                {
                    for (int f = xx[c1]; f < xx[c1 + 1]; f++)
                    {
                        a2 = (float)(((f - (xx[c1])) * 1.0) / ((xx[c1 + 1]) - (xx[c1])));
                        color = (int)(img[g * width + f] + color1[t - 1, c1] * (1.0 - a2) + color1[t - 1, c1 + 1] * (a2));

                        if (color > 255)
                            img[g * width + f] = 255;
                        else if (color < 1)
                            img[g * width + f] = 1;
                        else
                            img[g * width + f] = (byte)color;
                    }
                }

                for (int f = xx[m - 1]; f < width; f++)
                {
                    color = (int)(img[g * width + f] + color1[t - 1, m - 1]);

                    if (color > 255)
                        img[g * width + f] = 255;
                    else if (color < 1)
                        img[g * width + f] = 1;
                    else
                        img[g * width + f] = (byte)color;

                }
            }
            // Rows between two rows of centers: a4 is the vertical fraction; the correction is
            // blended vertically at the left and right borders and bilinearly in between. With the
            // top and bottom bands, each row and column is corrected exactly once.
            for (int q = 0; q < (t - 1); q++)
            {
                for (int g = yy[q]; g < yy[q + 1]; g++)
                {
                    a4 = (float)(((g - (yy[q])) * 1.0) / ((yy[q + 1]) - (yy[q])));

                    for (int f = 0; f < xx[0]; f++)
                    {
                        color = (int)(img[g * width + f] + color1[q, 0] * (1.0 - a4) + color1[q + 1, 0] * (a4));

                        if (color > 255)
                            img[g * width + f] = 255;
                        else if (color < 1)
                            img[g * width + f] = 1;
                        else
                            img[g * width + f] = (byte)color;
                    }
                    for (int c1 = 0; c1 < (m - 1); c1++)
                    {
                        for (int f = xx[c1]; f < xx[c1 + 1]; f++)
                        {
                            a2 = (float)(((f - (xx[c1])) * 1.0) / ((xx[c1 + 1]) - (xx[c1])));
                            a1 = 1.0 - a2;
                            a3 = 1.0 - a4;
                            // Bilinear blend of the four surrounding corrections; at a tile center
                            // a2 = a4 = 0, so the pixel receives exactly color1[q, c1].
                            color = (int)(img[g * width + f] + (color1[q, c1] * a1 + color1[q, c1 + 1] * a2) * a3 + (color1[q + 1, c1] * a1 + color1[q + 1, c1 + 1] * a2) * a4);

                            if (color > 255)
                                img[g * width + f] = 255;
                            else if (color < 1)
                                img[g * width + f] = 1;
                            else
                                img[g * width + f] = (byte)color;
                        }
                    }

                    // Right border columns blend only vertically between the two last-column
                    // corrections.
                    for (int f = xx[m - 1]; f < width; f++)
                    {
                        color = (int)(img[g * width + f] + color1[q, m - 1] * (1.0 - a4) + color1[q + 1, m - 1] * (a4));

                        if (color > 255)
                            img[g * width + f] = 255;
                        else if (color < 1)
                            img[g * width + f] = 1;
                        else
                            img[g * width + f] = (byte)color;
                    }
                }
            }

            area = null;
            color1 = null;
            Histogram = null;
        }
        #endregion
        #region ■Stitching functions
        /// <summary>
        /// RotateImage function
        /// </summary>
        /// <param name="img0"></param>
        /// <param name="img1"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="locx"></param>
        /// <param name="locy"></param>
        /// <param name="checkRangeHor"></param>
        /// <param name="checkRangeVert"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public static double RotateImage(byte[] img0, byte[] img1, int width, int height, ref int locx, ref int locy, int checkRangeHor, int checkRangeVert, int interval)
        {
            // Tries every shift (x1, y1) with |x1| ≤ checkRangeHor and |y1| ≤ checkRangeVert and
            // scores how well img0, shifted by it, matches img1 over their overlap, sampling every
            // interval-th row and column. Both buffers are 8-bit, width * height bytes, with rows
            // counted upward from the last one. The score is the variance of pixel differences, so
            // a uniform brightness offset between the images does not count against a match.
            int ii, jj;
            int loc_x = 0;
            int loc_y = 0;
            int x0, x1, y0, y1, sx, sy;
            int v_range_y = height, v_range_x = width;
            int check_range_hor = checkRangeHor;
            int check_range_vert = checkRangeVert;
            double sum, sum2, sum3;
            int n, i, j, x, y;
            // Starting at 60 makes it an acceptance threshold: a shift is taken only if it scores
            // below 60, and if none does, locx and locy come back 0 and 60 is returned.
            double min_value = 60;


            for (y1 = -check_range_vert; y1 <= check_range_vert; y1++)
            {
                /* IMAGE1 used for reference */
                if (y1 < 0)
                    sy = -y1;
                else
                    sy = 0;

                // sy..y0 bound the overlapping img1 rows: y1 = -2 gives rows 2..height-1 and y1 =
                // 2 gives rows 0..height-3, so y1 + i stays inside img0 for ranges smaller than
                // the image.
                if ((y1 + v_range_y) > height)
                    y0 = height - y1;
                else
                    y0 = v_range_y;

                for (x1 = -check_range_hor; x1 <= check_range_hor; x1++)
                {
                    sum = sum2 = n = 0;

                    if (x1 < 0)
                        sx = -x1;
                    else
                        sx = 0;

                    // The same bounds across columns: img1 columns sx..x0 are compared with img0
                    // columns shifted by x1.
                    if ((x1 + v_range_x) > width)
                        x0 = width - x1;
                    else
                        x0 = v_range_x;

                    for (i = sy; i < y0; i += interval)
                    {
                        // Rows are addressed from the bottom: img1 row height-1-i meets img0 row
                        // height-1-(i + y1), and img0 columns sit x1 to the right of img1's.
                        y = height - 1 - (y1 + i);
                        ii = y * width + sx + x1;
                        jj = (height - 1 - i) * width + sx;
                        for (j = sx; j < x0; j += interval)
                        {
                            x = img0[ii] - img1[jj];
                            sum += x;
                            sum2 += x * x;
                            n++;

                            ii += interval;
                            jj += interval;

                            // Early exit: once the running variance exceeds the best score so far,
                            // both loops stop for this shift, and the final test below rejects it.
                            sum3 = sum2 / n - (sum / n) * (sum / n);
                            if (sum3 > min_value)
                                break;
                        }

                        sum3 = sum2 / n - (sum / n) * (sum / n);
                        if (sum3 > min_value)
                            break;
                    }

                    // Strict comparison keeps the first shift in scan order (y1 rising, then x1
                    // rising) among equal scores.
                    sum3 = sum2 / n - (sum / n) * (sum / n);

                    if (sum3 < min_value)
                    {
                        min_value = sum3;
                        loc_x = x1;
                        loc_y = y1;
                    }
                }
            }

            locx = loc_x;
            locy = loc_y;

            // The best variance found, or 60 when no shift beat it.
            return min_value;
        }
        /// <summary>
        /// AlignImage function
        /// </summary>
        /// <param name="img0"></param>
        /// <param name="img1"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="locx"></param>
        /// <param name="locy"></param>
        /// <param name="checkRangeHor"></param>
        /// <param name="checkRangeVert"></param>
        /// <param name="interval"></param>
        public static void AlignImage(byte[] img0, byte[] img1, int width, int height, ref int locx, ref int locy, int checkRangeHor, int checkRangeVert, int interval)
        {
            // The same shift search and variance score as RotateImage, but each shift is scored
            // over its whole sampled overlap with no early exit and no threshold, and only the
            // offsets are returned, through locx and locy.
            int ii, jj;
            int loc_x = 0;
            int loc_y = 0;
            int x0, x1, y0, y1, sx, sy;
            int v_range_y = height, v_range_x = width;
            int check_range_hor = checkRangeHor;
            int check_range_vert = checkRangeVert;
            double sum, sum2, sum3;
            int n, i, j, x, y;
            // 1e30 makes the first fully scored shift win unless a later one scores lower.
            double min_value = 1e30;

            for (y1 = -check_range_vert; y1 <= check_range_vert; y1++)
            {
                /* Image 1 being used for reference */
                if (y1 < 0)
                    sy = -y1;
                else
                    sy = 0;

                if ((y1 + v_range_y) > height)
                    y0 = height - y1;
                else
                    y0 = v_range_y;

                for (x1 = -check_range_hor; x1 <= check_range_hor; x1++)
                {
                    sum = sum2 = n = 0;

                    if (x1 < 0)
                        sx = -x1;
                    else
                        sx = 0;

                    if ((x1 + v_range_x) > width)
                        x0 = width - x1;
                    else
                        x0 = v_range_x;

                    for (i = sy; i < y0; i += interval)
                    {
                        y = height - 1 - (y1 + i);
                        ii = y * width + sx + x1;
                        jj = (height - 1 - i) * width + sx;
                        for (j = sx; j < x0; j += interval)
                        {
                            x = img0[ii] - img1[jj];
                            sum += x;
                            sum2 += x * x;
                            n++;

                            ii += interval;
                            jj += interval;
                        }
                    };
                    sum3 = sum2 / n - (sum / n) * (sum / n);
                    if (sum3 < min_value)
                    {
                        min_value = sum3;
                        loc_x = x1;
                        loc_y = y1;
                    }
                }
            }
            locx = loc_x;
            locy = loc_y;
        }
        /// <summary>
        /// StitchAlignImage function
        /// </summary>
        /// <param name="img0"></param>
        /// <param name="width0"></param>
        /// <param name="height0"></param>
        /// <param name="img1"></param>
        /// <param name="width1"></param>
        /// <param name="height1"></param>
        /// <param name="locx"></param>
        /// <param name="locy"></param>
        /// <param name="checkRangeHor"></param>
        /// <param name="checkRangeVert"></param>
        /// <param name="ignoreWidth"></param>
        public static void StitchAlignImage(byte[] img0, int width0, int height0, byte[] img1, int width1, int height1, ref int locx, ref int locy, int checkRangeHor, int checkRangeVert, int ignoreWidth)
        {
            // Refines a placement of img1 (width1 × height1) inside img0 (width0 × height0): locx
            // and locy give img1's position on entry, each shift within the check ranges around it
            // is scored by the variance of pixel differences, and the best shift is added to them.
            // Both buffers are 8-bit with rows counted from the bottom.
            int ii = -1;
            int i, x0, x1, y0, y1;
            int loc_x = 0;
            int loc_y = 0;
            int check_range_hor = checkRangeHor;
            int check_range_vert = checkRangeVert;
            double sum, sum2, sum3;
            int n, x, s_x0, s_x1, s_y0, s_y1;
            double min_value = 1e30;


            // s_y0..s_y1 are img1 rows that land inside img0 at vertical position locy + y1; e.g.
            // locy = 10 and y1 = -15 put the first 5 rows above img0, so s_y0 = 5.
            for (y1 = -check_range_vert; y1 <= check_range_vert; y1++)
            {
                /* Image 1 being used for reference */
                if (locy + y1 < 0)
                    s_y0 = -locy - y1;
                else
                    s_y0 = 0;

                if ((locy + y1 + height1) > height0)
                    s_y1 = height0 - locy - y1;
                else
                    s_y1 = height1;

                // A margin of ignoreWidth rows, and below also columns, is dropped on each side of
                // the overlap, so img1's edge pixels stay out of the score.
                s_y0 += ignoreWidth;
                s_y1 -= ignoreWidth;


                for (x1 = -check_range_hor; x1 <= check_range_hor; x1++)
                {
                    sum = sum2 = n = 0;
                    if (locx + x1 < 0)
                        s_x0 = -locx - x1;
                    else
                        s_x0 = 0;

                    if ((locx + x1 + width1) > width0)
                        s_x1 = width0 - locx - x1;
                    else
                        s_x1 = width1;

                    s_x0 += ignoreWidth;
                    s_x1 -= ignoreWidth;

                    for (y0 = s_y0; y0 < s_y1; y0++)
                    {
                        // i is the img0 row, from the bottom, that img1 row y0 lands on; ii and jj
                        // point at the first compared pixel in each row, and i2 steps along both
                        // together.
                        i = locy + y1 + y0;

                        ii = (height0 - 1 - i) * width0 + s_x0 + (locx + x1);
                        int jj = (height1 - 1 - y0) * width1 + s_x0;
                        int i2 = 0;
                        for (x0 = s_x0; x0 < s_x1; x0++)
                        {
                            // A zero-valued img0 pixel ends this row: setting x0 to s_x1 stops the
                            // loop, so that pixel and every later one in the row are left out of
                            // the score.
                            if (img0[ii + i2] == 0)
                                x0 = s_x1;
                            else
                            {
                                x = img0[ii + i2] - img1[jj + i2];
                                sum += x;
                                sum2 += x * x;
                                n++;
                            }
                            i2++;
                        }
                    }
                    // Strict comparison keeps the first shift in scan order among equal scores.
                    sum3 = sum2 / n - (sum / n) * (sum / n);
                    if (sum3 < min_value)
                    {
                        min_value = sum3;
                        loc_x = x1;
                        loc_y = y1;
                    }
                }
            }
            // The best shift is added to the incoming position: locx = 100 with a best x1 of -2
            // gives 98.
            locx += loc_x;
            locy += loc_y;
        }
        #endregion
    }
}

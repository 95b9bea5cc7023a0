/*
 * Scores how sharp a camera frame is for autofocus. It crops a region, may edge-filter and
 * phase-filter it, takes a 2D FFT and counts the nonzero bytes of the resulting spectrum image.
 * GetCalculateVariance is static and keeps no state between calls, so everything it uses comes
 * from the frame buffer, its size and an OPTION instance. OPTION carries the channel, filter type,
 * magnification and ROI flags that choose the branch taken. It also holds scan, offset, image and
 * camera settings whose properties can only be changed through its Set methods.
 */
using System;
using System.Drawing;


namespace Method
{
    /// <summary>
    /// Focusing Position을 구하기 위한 값을 계산하는 Class
    /// </summary>
    public class AutoFocus
    {
        #region Class Variable
        private int m_CameraNo = -1;
        #endregion

        #region Event Handler Function
        /// <summary>
        /// Camera Frame을 Variance값으로 변환 하는 함수
        /// FFT로 변환하며 0이 아닌 값의 개수를 리턴함
        /// </summary>
        /// <param name="srcBuffer"></param>
        /// <param name="srcWidth"></param>
        /// <param name="srcHeight"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public static ulong GetCalculateVariance(byte[] srcBuffer, int srcWidth, int srcHeight, OPTION option)
        {
            int resizeRatio = 1;
            int width = srcWidth / resizeRatio;
            int height = srcHeight / resizeRatio;

            // Rounds each dimension up to a multiple of 4, so a width of 1938 becomes 1940, while
            // a width already divisible by 4 stays as it is.
            if(width%4 != 0)
                width = width + (4 - (width%4));
            if(height%4 != 0)
                height = height + (4 - (height%4));

            byte[] resizeBuffer = new byte[width * height];

            double value = 0;
            Bitmap saveBitmap = null;

            // Any filter type other than FFT skips this whole block, leaving value at 0, so the
            // method returns 0.
            if (option.FilterType == Information.FILTERTYPE.FFT)
            {
                #region AF
                // These full-frame sizes are kept when bFulidigm or ROI autofocus is on. Otherwise
                // the frame is resized to 680x512 and srcBuffer is replaced by the resized copy,
                // so every later offset is in resized coordinates.
                width = 1936;
                height = 1456;

                if (!option.bFulidigm && !option.m_bROIAF)
                {
                    width = 680;
                    height = 512;

                    BitmapHandler.Handler.GetResizeImage(srcBuffer, new Size(srcWidth, srcHeight), out srcBuffer, new Size(width, height), false);
                }

                // By default a 512x512 window is centred. At 680x512 it starts at x = 84, y = 0,
                // and at 1936x1456 it starts at x = 712, y = 472.
                Size rectsize = new Size(512, 512);
                int x = (width - rectsize.Width) / 2;
                int y = (height - rectsize.Height) / 2;

                // In ROI mode the ROI rectangle is divided by the integer ratio of source size to
                // working size. ROI mode keeps 1936x1456, so a 1936-wide source gives a ratio of 1
                // and the ROI is used unchanged.
                if (option.m_bROIAF)
                {
                    rectsize.Width = option.m_AFROI.Size.Width / (srcWidth / width);
                    rectsize.Height = option.m_AFROI.Size.Height / (srcHeight / height);

                    x = option.m_AFROI.X / (srcWidth / width);
                    y = option.m_AFROI.Y / (srcHeight / height);
                }

                // Both the source and sub-image strides use 3 bytes per pixel, so the buffer is
                // read as 24-bit colour.
                int stride = width * 3;

                int subbitmap_stride = rectsize.Width * 3;
                byte[] subBitmapBuffer = new byte[subbitmap_stride * rectsize.Height];

                int targetWidth = rectsize.Width;
                int targetHeight = rectsize.Height;
                // targetWidth and targetHeight are passed by ref, and the filters below use the
                // values returned here.
                BitmapHandler.Handler.GetSubBitmap(srcBuffer, x, y, stride, ref targetWidth, ref targetHeight, out subBitmapBuffer);

                // Only at X20 in the bright channel is the crop converted to gray, run through
                // Roberts edge detection and turned back to three-channel BGR. The result
                // overwrites subBitmapBuffer in place.
                if (option.m_Magnification == Information.MAGNIFICATION.X20)
                {
                    if (option.Channel == Information.CHANNEL.BRIGHT)
                    {
                        using (OpenCvSharp.IplImage src_iplImage = new OpenCvSharp.IplImage(targetWidth, targetHeight, OpenCvSharp.BitDepth.U8, 3))
                        {
                            using (OpenCvSharp.IplImage src_grayplImage = new OpenCvSharp.IplImage(targetWidth, targetHeight, OpenCvSharp.BitDepth.U8, 1))
                            {
                                // 전체 이미지
                                System.Runtime.InteropServices.Marshal.Copy(subBitmapBuffer, 0, src_iplImage.ImageData, src_iplImage.ImageSize);
                                OpenCvSharp.Cv.CvtColor(src_iplImage, src_grayplImage, OpenCvSharp.ColorConversion.BgrToGray);

                                using (OpenCvSharp.IplImage src_edge = BitmapHandler.Handler.RobertsEdgeDetection(src_grayplImage))
                                {
                                    using (OpenCvSharp.IplImage dest_iplImage = new OpenCvSharp.IplImage(targetWidth, targetHeight, OpenCvSharp.BitDepth.U8, 3))
                                    {
                                        OpenCvSharp.Cv.CvtColor(src_edge, dest_iplImage, OpenCvSharp.ColorConversion.GrayToBgr);
                                        System.Runtime.InteropServices.Marshal.Copy(dest_iplImage.ImageData, subBitmapBuffer, 0, dest_iplImage.ImageSize);
                                    }
                                }
                            }
                        }
                    }
                }

                // Chooses the parameter for GetDPhaseImageDraw: 5 for X20 bright, 3 for X20 on
                // other channels, and 5 for other magnifications on non-bright channels. Non-X20
                // bright makes no call at all. The channel argument passed is BRIGHT in every
                // case.
                if (option.m_Magnification == Information.MAGNIFICATION.X20)
                {
                    if(option.Channel == Information.CHANNEL.BRIGHT)
                        BitmapHandler.Handler.GetDPhaseImageDraw(ref subBitmapBuffer, new Size(targetWidth, targetHeight), 5, Information.CHANNEL.BRIGHT);
                    else
                        BitmapHandler.Handler.GetDPhaseImageDraw(ref subBitmapBuffer, new Size(targetWidth, targetHeight), 3, Information.CHANNEL.BRIGHT);
                }
                else
                {
                    if (option.Channel == Information.CHANNEL.BRIGHT)
                    {
                    }
                    else
                        BitmapHandler.Handler.GetDPhaseImageDraw(ref subBitmapBuffer, new Size(targetWidth, targetHeight), 5, Information.CHANNEL.BRIGHT);
                }

                // Wraps the crop as complex samples for the Fourier routines, and its Data array
                // is changed in place by the steps below.
                ClassFourier.CImage srcImage = new ClassFourier.CImage(subBitmapBuffer, rectsize.Width, rectsize.Height);

                // For a 512x512 crop the scale is 1/512, and it is applied to each coefficient
                // after the transform.
                float scale = 1f / (float)Math.Sqrt(srcImage.Width * srcImage.Height);
                ClassFourier.ComplexF[] data = srcImage.Data;

                int k = 0;
                // Multiplies every sample whose row plus column is odd by -1, such as (0,1) and
                // (1,0) but not (1,1). This moves the zero frequency to the centre of the
                // transformed image, so low frequencies end up in the middle.
                for (int i = 0; i < srcImage.Height; i++)
                {
                    // for each column
                    for (int j = 0; j < srcImage.Width; j++)
                    {
                        if (((j + i) & 0x1) != 0)
                            data[k] *= -1;
                        k++;
                    }
                }

                // The forward transform overwrites data in place.
                ClassFourier.FFT2(data, srcImage.Width, srcImage.Height, ClassFourier.FourierDirection.Forward);
                srcImage.FrequencySpace = false;

                // normalize image
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] *= scale;
                }

                // ToBuffer turns the spectrum into one byte per pixel, and the score is the number
                // of those bytes that are nonzero.
                byte[] fftBuffer = srcImage.ToBuffer();

                value = 0;

                // Without ROI the count covers four 99x99 blocks, one per quadrant. These leave
                // out the border and the central band from 127 to 275, which surrounds the centred
                // zero frequency. The fixed indices fit the default 512x512 crop.
                if (!option.m_bROIAF)
                {
                    for (int i = 27; i < srcImage.Height - 27; i++)
                    {
                        for (int j = 27; j < srcImage.Width - 27; j++)
                        {
                            // Only rows 28 through 126 and 276 through 374 are counted. The next
                            // test applies the same rule to columns.
                            if ((i > 27 && i < 127) || (i > 275 && i < 375))
                            {
                                if ((j > 27 && j < 127) || (j > 275 && j < 375))
                                {
                                    if (fftBuffer[i * srcImage.Width + j] != 0)
                                        value++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With ROI AF every byte of the spectrum is counted, because the crop size
                    // then depends on the ROI.
                    for (int i = 0; i < fftBuffer.Length; i++)
                    {
                        if (fftBuffer[i] != 0)
                            value++;
                    }
                }
                #endregion
            }

            if (saveBitmap != null)
                saveBitmap.Dispose();
            saveBitmap = null;

            // The count is held in a double and converted to ulong on return.
            return (ulong)value;
        }
        #endregion
        #region AutoFocus Option Class
        /// <summary>
        /// Settings object passed to GetCalculateVariance, which reads Channel, FilterType,
        /// m_Magnification, bFulidigm, m_bROIAF and m_AFROI. Properties with private setters change
        /// only through the constructor and the Set methods.
        /// </summary>
        public class OPTION
        {
            public int StartPosition
            {
                get;
                private set;
            }

            public int Step1
            {
                get;
                private set;
            }

            public int Step1Distance
            {
                get;
                private set;
            }

            public int Step2
            {
                get;
                private set;
            }

            public int Step2Distance
            {
                get;
                private set;
            }

            public int Step3
            {
                get;
                private set;
            }

            public int Step3Distance
            {
                get;
                private set;
            }

            public bool m_bInvert
            {
                get;
                private set;
            }

            public bool m_bShape
            {
                get;
                private set;
            }

            public bool m_bResize
            {
                get;
                private set;
            }

            public int m_nDivide
            {
                get;
                private set;
            }

            public bool m_bOffset
            {
                get;
                private set;
            }

            public bool m_bOffsetMove
            {
                get;
                private set;
            }

            public double m_nOffsetValue
            {
                get;
                private set;
            }

            public bool m_bAutoExposure
            {
                get;
                private set;
            }

            public int m_nAutoExposure
            {
                get;
                private set;
            }

            public bool m_bCompareIntensity
            {
                get;
                private set;
            }

            public int m_nCompareIntensityRate
            {
                get;
                private set;
            }

            /// <summary>
            /// Unlike the properties above, these public fields can be changed by any caller after
            /// construction. m_AFROI is read only when m_bROIAF is true.
            /// </summary>
            public Information.CHANNEL Channel;
            public Information.FILTERTYPE FilterType;
            public Information.MAGNIFICATION m_Magnification = Information.MAGNIFICATION.X4;
            public double m_nOffset = 0;
            public double m_nIndex = -1;
            public string m_path = null;

            public bool bHideProgress = false;
            public bool bDoublePeak = false;
            public bool bFulidigm = false;
            public bool m_bROIAF = false;
            public Rectangle m_AFROI = Rectangle.Empty;

            /// <summary>
            /// Channel, filter and magnification are set here from the arguments. Other settings
            /// get defaults until the Set methods are called: divide and offset value -1, auto
            /// exposure 80, intensity rate 70.
            /// </summary>
            public OPTION(Information.CHANNEL channel, Information.FILTERTYPE filter, Information.MAGNIFICATION magnification)
            {
                m_bInvert = false;
                m_bShape = false;
                m_bResize = false;
                m_nDivide = -1;
                FilterType = filter;
                Channel = channel;
                m_bOffset = false;
                m_nOffsetValue = -1;
                m_bOffsetMove = false;

                m_bAutoExposure = false;
                m_nAutoExposure = 80;

                m_bCompareIntensity = false;
                m_nCompareIntensityRate = 70;
                m_Magnification = magnification;
            }

            /// <summary>
            /// Sets the start position and the three step and distance pairs together, storing each
            /// value as given with no checks.
            /// </summary>
            public void SetPosition(int nstartposition,
                int nstep1distance, int nstep1,
                int nstep2distance, int nstep2, 
                int nstep3distance, int nstep3)
            {
                this.StartPosition = nstartposition;
                this.Step1Distance = nstep1distance;
                this.Step1 = nstep1;
                this.Step2Distance = nstep2distance;
                this.Step2 = nstep2;
                this.Step3Distance = nstep3distance;
                this.Step3 = nstep3;
            }

            /// <summary>
            /// Replaces all three offset settings at once, overwriting the constructor defaults.
            /// </summary>
            public void SetOffset(bool bOffset, double nOffsetValue, bool bOffsetMove)
            {
                m_bOffset = bOffset;
                m_nOffsetValue = nOffsetValue;
                m_bOffsetMove = bOffsetMove;
            }

            /// <summary>
            /// Stores the invert, shape, resize and divide settings as given, overwriting the
            /// constructor defaults.
            /// </summary>
            public void SetImageTouch(bool bInvert, bool bShape, bool bResize, 
                                      int nDivide)
            {
                m_bInvert = bInvert;
                m_bShape = bShape;
                m_bResize = bResize;
                m_nDivide = nDivide;
            }

            /// <summary>
            /// Stores the exposure and intensity settings as given with no range checks, replacing
            /// the defaults of 80 and 70.
            /// </summary>
            public void SetCameraSetting(bool bAutoExposure, int nAutoExposure, bool bCompareIntensity,
                                      int nCompareIntensityRate)
            {
                m_bAutoExposure = bAutoExposure;
                m_nAutoExposure = nAutoExposure;

                m_bCompareIntensity = bCompareIntensity;
                m_nCompareIntensityRate = nCompareIntensityRate;
            }
        }
        #endregion
    }
}

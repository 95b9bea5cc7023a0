/*
 * Converts an RGB image into complex grey values, runs a 2-D discrete Fourier transform over them
 * in place, and turns the result back into one magnitude byte per value. CImage builds Data, FFT2
 * transforms it row by row and then column by column through FFT, and ToBuffer reads out the
 * magnitudes. FrequencySpace is only a flag for the caller, since nothing here sets it. Neither
 * direction divides by the length, so a forward pass followed by a backward pass returns the input
 * multiplied by width times height.
 */
using System;

namespace Method
{
    /// <summary>
    /// The 2-D Fourier transform that the autofocus scores use (Method.AutoFocus and the main
    /// program's AUTOFOCUS): a grey image as complex values, transformed in place, and the
    /// magnitudes back as one byte per pixel.
    /// </summary>
    public static class ClassFourier
    {
        public enum FourierDirection
        {
            /// <summary>
            /// These numeric values are not used: FFT only tests for Forward, which gives a
            /// negative exponent, and treats any other value as Backward.
            /// </summary>
            Forward = 1,
            Backward = -1,
        }

        public struct ComplexF
        {
            public float Re;
            public float Im;

            public ComplexF(float re, float im)
            {
                Re = re;
                Im = im;
            }

            public static ComplexF operator *(ComplexF a, float f)
            {
                return new ComplexF(a.Re * f, a.Im * f);
            }

            /// <summary>
            /// The complex product (a+bi)(c+di) = (ac−bd) + (ad+bc)i; for example, (0,1)*(0,1)
            /// gives (−1,0).
            /// </summary>
            public static ComplexF operator *(ComplexF a, ComplexF b)
            {
                return new ComplexF(a.Re * b.Re - a.Im * b.Im, a.Re * b.Im + a.Im * b.Re);
            }

            public static ComplexF operator +(ComplexF a, ComplexF b)
            {
                return new ComplexF(a.Re + b.Re, a.Im + b.Im);
            }

            public static ComplexF operator -(ComplexF a, ComplexF b)
            {
                return new ComplexF(a.Re - b.Re, a.Im - b.Im);
            }

            /// <summary>
            /// For example, (3,4) gives 5.
            /// </summary>
            public float Modulus
            {
                get { return (float)Math.Sqrt(Re * Re + Im * Im); }
            }
        }

        /// <summary>
        /// An image of Width x Height complex values made from an RGB24 buffer (the grey level of
        /// each pixel, 0 to 1).
        /// </summary>
        public class CImage
        {
            public int Width { get; private set; }
            public int Height { get; private set; }
            public ComplexF[] Data { get; private set; }
            public bool FrequencySpace { get; set; }

            /// <summary>
            /// Pixels are read as three consecutive bytes with no row padding. The loop stops when
            /// either the buffer or the image runs out, so a short buffer leaves the remaining
            /// values at 0.
            /// </summary>
            public CImage(byte[] rgb24, int width, int height)
            {
                Width = width;
                Height = height;
                Data = new ComplexF[width * height];
                for (int i = 0; i < Data.Length && i * 3 + 2 < rgb24.Length; i++)
                {
                    // The grey level is the channel average: (255,0,0) gives 255/765 ≈ 0.333, and
                    // white gives 1. The imaginary parts stay 0.
                    Data[i].Re = (rgb24[i * 3] + rgb24[i * 3 + 1] + rgb24[i * 3 + 2]) / (3f * 255f);
                }
            }

            /// <summary>The magnitude of each value times 255, clipped to a byte.</summary>
            public byte[] ToBuffer()
            {
                byte[] buffer = new byte[Data.Length];
                for (int i = 0; i < Data.Length; i++)
                {
                    // Any modulus of 1 or more saturates at 255, and the cast truncates; for
                    // example, a modulus of 0.5 gives 127.
                    buffer[i] = (byte)Math.Min(255f, Data[i].Modulus * 255f);
                }
                return buffer;
            }
        }

        /// <summary>Transforms the rows, then the columns, of a width x height array in place (not
        /// scaled).</summary>
        public static void FFT2(ComplexF[] data, int width, int height, FourierDirection direction)
        {
            // The data array must hold at least width*height values, stored row after row.
            ComplexF[] line = new ComplexF[width];
            for (int y = 0; y < height; y++)
            {
                Array.Copy(data, y * width, line, 0, width);
                FFT(line, direction);
                Array.Copy(line, 0, data, y * width, width);
            }
            // The column pass needs a buffer of column length: each column is gathered with stride
            // width, transformed, and scattered back to the same places.
            line = new ComplexF[height];
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++) line[y] = data[y * width + x];
                FFT(line, direction);
                for (int y = 0; y < height; y++) data[y * width + x] = line[y];
            }
        }

        /// <summary>Radix-2 transform when the length is a power of two, the plain sum otherwise.</summary>
        static void FFT(ComplexF[] a, FourierDirection direction)
        {
            int n = a.Length;
            double sign = direction == FourierDirection.Forward ? -1.0 : 1.0;
            // n & (n−1) is zero only for powers of two and for zero. For example, 6 & 5 = 4, so
            // six points take the O(n²) sum, while 8 & 7 = 0, so eight points take the
            // butterflies. A length of 0 or 1 leaves the array unchanged.
            if ((n & (n - 1)) != 0)
            {
                ComplexF[] result = new ComplexF[n];
                for (int k = 0; k < n; k++)
                {
                    double re = 0, im = 0;
                    for (int t = 0; t < n; t++)
                    {
                        // The product k*t is taken as long so it cannot overflow, and it is
                        // reduced modulo n so the angle stays within one turn.
                        double angle = sign * 2 * Math.PI * ((long)k * t % n) / n;
                        re += a[t].Re * Math.Cos(angle) - a[t].Im * Math.Sin(angle);
                        im += a[t].Re * Math.Sin(angle) + a[t].Im * Math.Cos(angle);
                    }
                    result[k] = new ComplexF((float)re, (float)im);
                }
                // The results go into a separate array because every output needs all of the
                // original inputs.
                Array.Copy(result, a, n);
                return;
            }
            // This is the bit-reversal permutation: j is advanced as a reversed-bit counter
            // alongside i, and the i < j test swaps each pair only once. For n = 8, index 1 (001)
            // swaps with 4 (100), and index 3 (011) swaps with 6 (110).
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1) j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    ComplexF tmp = a[i];
                    a[i] = a[j];
                    a[j] = tmp;
                }
            }
            // Each stage doubles len (2, 4, … n) and merges pairs of half-blocks, turning the
            // twiddle w by wlen = e^(±2πi/len) at every step.
            for (int len = 2; len <= n; len <<= 1)
            {
                double angle = sign * 2 * Math.PI / len;
                // wlen is rounded to float, and w is built by repeated multiplication, so rounding
                // error grows as k rises within a block.
                ComplexF wlen = new ComplexF((float)Math.Cos(angle), (float)Math.Sin(angle));
                for (int i = 0; i < n; i += len)
                {
                    ComplexF w = new ComplexF(1f, 0f);
                    for (int k = 0; k < len / 2; k++)
                    {
                        ComplexF u = a[i + k];
                        // This is the butterfly step: the upper half takes u+v and the lower half
                        // takes u−v, both using the original u.
                        ComplexF v = a[i + k + len / 2] * w;
                        a[i + k] = u + v;
                        a[i + k + len / 2] = u - v;
                        w = w * wlen;
                    }
                }
            }
        }
    }
}

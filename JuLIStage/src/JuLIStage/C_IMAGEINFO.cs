/*
 * Stores a single-channel image as one byte per pixel and converts it to and from a packed
 * three-bytes-per-pixel buffer. It can also deep-copy itself through binary serialization.
 * ImageSize must be set before SetImage or GetImage, because both size their arrays and loops from
 * it.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.IO;

namespace JuLIStage
{
    [Serializable]
    public class C_IMAGEINFO
    {
        public string   ImagePath;
        public Size     ImageSize;
        public byte[]   Image;

        /// <summary>
        /// Keeps only the middle byte of each three-byte pixel. Rows are read at a stride of
        /// exactly Width*3, so the source buffer must have no row padding. Example: with Width 2,
        /// the pixel at row 1, column 1 reads buffer[6+3+1] = buffer[10].
        /// </summary>
        public void SetImage(byte[] buffer)
        {
            Image = new byte[ImageSize.Width * ImageSize.Height ];
            int nHeight = ImageSize.Height;
            int nWidth = ImageSize.Width;
            
            int nDataskip = ImageSize.Width * 3;

            for (int i = 0; i < nHeight; i++)
            {
                for (int k = 0; k < nWidth; k++)
                {
                    Image[i * ImageSize.Width + k] = buffer[i * nDataskip + k * 3 + 1];
                }
            }
        }
        /// <summary>
        /// Writes each stored gray byte into all three bytes of its pixel, so calling SetImage on
        /// the result gives back the same values.
        /// </summary>
        public byte[] GetImage()
        {
            int tt = ImageSize.Width * 3;
            byte[] buffer = new byte[ImageSize.Width * 3 * ImageSize.Height];
            for (int y = 0; y < ImageSize.Height; y++)
            {
                for (int x = 0; x < ImageSize.Width ; x++)
                {
                    buffer[y * tt + x * 3] = Image[y * ImageSize.Width + x];
                    buffer[y * tt + x * 3 + 1] = Image[y * ImageSize.Width + x];
                    buffer[y * tt + x * 3 + 2] = Image[y * ImageSize.Width + x];
                }
            }

            return buffer;
        }

        public object Clone()
        {
            object obj = null;
            BinaryFormatter b = new BinaryFormatter();
            using (Stream objectStream = new MemoryStream())
            {
                b.Serialize(objectStream, this);
                objectStream.Seek(0, SeekOrigin.Begin);
                obj = b.Deserialize(objectStream);
                objectStream.Close();
            }
            return obj;
        }
    }
}

/*
 * Measures what percentage of the pixels marked as cells in a mask show fluorescence above a
 * threshold, and renders those pixels as a colour image. ConfluenceInfo holds the mask, the
 * channel-split fluorescence buffer and the running averages. The buffer overload of
 * FlouscenceConfluence computes the cell and background averages, and the FlouscenceConfluenceDraw
 * overloads then reuse them to threshold and draw. m_MaskImg must be assigned before any analysis
 * call. The two small classes with four list slots are serializable result holders, and
 * ConfluenceValueList2 writes itself to disk with BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Algorithm.Confluence
{
    /// <summary>
    /// Holds one image's mask, fluorescence data and statistics between calls, so the order of
    /// calls matters: mask first, then FlouscenceConfluence with a buffer, then either draw
    /// overload.
    /// </summary>
    public class ConfluenceInfo
    {
        /// <summary>
        /// Mask values: only REGION_CELL counts as cell, and every other byte value, REGION_NULL
        /// included, is treated as background.
        /// </summary>
        private const int REGION_NULL = 0; 
        private const int REGION_CELL = 1;

        /// <summary>
        /// One byte per pixel, indexed row * width + column, and it must hold at least Width *
        /// Height entries for the sizes passed in.
        /// </summary>
        public byte[] m_MaskImg;
        /// <summary>
        /// Three bytes per pixel after the channel split, but the loops read only its first Width *
        /// Height bytes, one per pixel.
        /// </summary>
        public byte[] m_Flouresence8Img;
        /// <summary>
        /// Output of the draw overloads, three bytes per pixel, with every byte rewritten on each
        /// draw.
        /// </summary>
        public byte[] m_FlouresenceImg;
        public Size m_ImageResolution;

        public int m_Range = 9;
        public int m_Base = 2;
        /// <summary>
        /// Threshold percentage of the cell average used by the draw overloads.
        /// </summary>
        public int m_FLevel = 5;
        public double m_BackgroundAverage = 0;
        public double m_BackgroundCount = 0;
        public double m_CellAverage = 0;
        public double m_CellCount = 0;
        /// <summary>
        /// Percentage of cell pixels counted as fluorescent by the last analysis or draw call.
        /// </summary>
        public double m_FlouresenceConfluence = 0;

        public Information.CHANNEL m_Channel = Information.CHANNEL.NONE;
        public Size m_ImageSize = Size.Empty;

        /// <summary>
        /// Stores the size only in m_ImageResolution; the analysis methods take their size as an
        /// argument or from m_ImageSize instead.
        /// </summary>
        public ConfluenceInfo(Size ImageSize)
        {
            m_ImageResolution = ImageSize;
        }

        /// <summary>
        /// Copies the caller's buffer, splits out the channel and sums pixel values separately over
        /// cell and background, leaving averages for the draw overloads to threshold against.
        /// </summary>
        public void FlouscenceConfluence(Information.CHANNEL channel, Size ImageSize, byte[] ImageBuffer)
        {
            int i = 0;

            m_Flouresence8Img = null;
            // Array.Copy throws if ImageBuffer is shorter than Width * 3 * Height, so the caller's
            // buffer is left untouched and only the copy is split.
            m_Flouresence8Img = new byte[ImageSize.Width * 3 * ImageSize.Height];
            System.Array.Copy(ImageBuffer, m_Flouresence8Img, ImageSize.Width * 3 * ImageSize.Height);
            BitmapHandler.Handler.GetChannelSplit(ref m_Flouresence8Img, ImageSize, channel, false);
            m_BackgroundAverage = 0;
            m_BackgroundCount = 0;
            m_CellAverage = 0;
            m_CellCount = 0;

            for (int i2 = 0; i2 < ImageSize.Height; i2++)
            {
                for (int j = 0; j < ImageSize.Width; j++)
                {
                    i = i2 * ImageSize.Width + j;
                    if (m_MaskImg[i] == REGION_CELL)
                    {
                        m_CellAverage += m_Flouresence8Img[i];
                        m_CellCount++;
                    }
                    else
                    {
                        m_BackgroundAverage += m_Flouresence8Img[i];
                        m_BackgroundCount++;
                    }
                }
            }

            // The counts are doubles, so an empty region gives 0/0 = NaN rather than an exception;
            // for example, a mask with no cell pixels leaves m_CellAverage as NaN.
            m_BackgroundAverage /= m_BackgroundCount;
            m_CellAverage /= m_CellCount;
        }

        /// <summary>
        /// Remembers the channel, size and level so the single-argument overload can redraw later
        /// with only a new level.
        /// </summary>
        public void FlouscenceConfluenceDraw(Information.CHANNEL channel, Size ImageSize, int FLevel)
        {
            m_Channel = channel;
            m_ImageSize = ImageSize;
            m_FLevel = FLevel;

            int i = 0;
            int ii = 0;

            // Reuses the output array when its length already matches, which is safe because the
            // loop writes all three bytes of every pixel.
            if (m_FlouresenceImg == null)
            {
                m_FlouresenceImg = new byte[ImageSize.Width * 3 * ImageSize.Height];
            }
            else if (m_FlouresenceImg.Length != ImageSize.Width * 3 * ImageSize.Height)
            {
                m_FlouresenceImg = new byte[ImageSize.Width * 3 * ImageSize.Height];
            }
            int flouresenceRegion = 0;

            for (int i2 = 0; i2 < ImageSize.Height; i2++)
            {
                for (int j = 0; j < ImageSize.Width; j++)
                {
                    i = i2 * ImageSize.Width + j;
                    ii = i2 * ImageSize.Width * 3 + j * 3;
                    if (m_MaskImg[i] == REGION_CELL)
                    {
                        // FLevel / 100f is float division, so small levels are not truncated to
                        // zero: with m_CellAverage 80 and FLevel 5 the cut-off is 4.0, and only
                        // cell pixels above 4 are drawn and counted.
                        if (m_Flouresence8Img[i] > m_CellAverage * (m_FLevel / 100f))
                        {
                            // Only the byte slot matching the channel receives the fluorescence
                            // value: RFP goes to ii + 2, GFP to ii + 1 and DAPI to ii, while the
                            // other two stay 0.
                            m_FlouresenceImg[ii + 2] = (byte)(channel == Information.CHANNEL.RFP ? m_Flouresence8Img[i] : 0);
                            m_FlouresenceImg[ii + 1] = (byte)(channel == Information.CHANNEL.GFP ? m_Flouresence8Img[i] : 0);
                            m_FlouresenceImg[ii] = (byte)(channel == Information.CHANNEL.DAPI ? m_Flouresence8Img[i] : 0);
                            flouresenceRegion++;
                        }
                        else
                        {
                            m_FlouresenceImg[ii + 2] = 0;
                            m_FlouresenceImg[ii + 1] = 0;
                            m_FlouresenceImg[ii] = 0;
                        }
                    }
                    else
                    {
                        m_FlouresenceImg[ii + 2] = 0;
                        m_FlouresenceImg[ii + 1] = 0;
                        m_FlouresenceImg[ii] = 0;
                    }
                }
            }
            // The denominator is m_CellCount from the last averaging call: 250 qualifying pixels
            // out of 1000 cell pixels gives 25.0.
            if (flouresenceRegion == 0)
                m_FlouresenceConfluence = 0;
            else
                m_FlouresenceConfluence = flouresenceRegion / (float)m_CellCount * 100.0f;
        }

        /// <summary>
        /// Redraws with a new level using m_Channel and m_ImageSize from the earlier draw; until
        /// then m_ImageSize is Size.Empty, so the loops run zero times and the confluence becomes
        /// 0.
        /// </summary>
        public void FlouscenceConfluenceDraw(int FLevel)
        {
            m_FLevel = FLevel;

            int i = 0;
            int ii = 0;

            // Same reuse rule as the other draw overload: the array is replaced only when the
            // stored size changes its length.
            if (m_FlouresenceImg == null)
            {
                m_FlouresenceImg = new byte[m_ImageSize.Width * 3 * m_ImageSize.Height];
            }
            else if (m_FlouresenceImg.Length != m_ImageSize.Width * 3 * m_ImageSize.Height)
            {
                m_FlouresenceImg = new byte[m_ImageSize.Width * 3 * m_ImageSize.Height];
            }

            int flouresenceRegion = 0;

            for (int i2 = 0; i2 < m_ImageSize.Height; i2++)
            {
                for (int j = 0; j < m_ImageSize.Width; j++)
                {
                    i = i2 * m_ImageSize.Width + j;
                    ii = i2 * m_ImageSize.Width * 3 + j * 3;
                    if (m_MaskImg[i] == REGION_CELL)
                    {
                        if (m_Flouresence8Img[i] > m_CellAverage * (m_FLevel / 100f))
                        {
                            m_FlouresenceImg[ii + 2] = (byte)(m_Channel == Information.CHANNEL.RFP ? m_Flouresence8Img[i] : 0);
                            m_FlouresenceImg[ii + 1] = (byte)(m_Channel == Information.CHANNEL.GFP ? m_Flouresence8Img[i] : 0);
                            m_FlouresenceImg[ii] = (byte)(m_Channel == Information.CHANNEL.DAPI ? m_Flouresence8Img[i] : 0);
                            flouresenceRegion++;
                        }
                        else
                        {
                            m_FlouresenceImg[ii + 2] = 0;
                            m_FlouresenceImg[ii + 1] = 0;
                            m_FlouresenceImg[ii] = 0;
                        }
                    }
                    else
                    {
                        m_FlouresenceImg[ii + 2] = 0;
                        m_FlouresenceImg[ii + 1] = 0;
                        m_FlouresenceImg[ii] = 0;
                    }
                }
            }
            if (flouresenceRegion == 0)
                m_FlouresenceConfluence = 0;
            else
                m_FlouresenceConfluence = flouresenceRegion / (float)m_CellCount * 100.0f;
        }

        /// <summary>
        /// Loads the image from a file, recomputes both averages and counts cell pixels with its
        /// own threshold in one call, without touching m_Flouresence8Img or m_FlouresenceImg; it
        /// returns true whenever it finishes.
        /// </summary>
        public bool FlouscenceConfluence(Information.CHANNEL channel, Size ImageSize, string path, int FLevel)
        {
            int i = 0;
            byte[] buffer = null;
            // The buffer comes from BitmapHandler and is split in place, so it must cover Width *
            // Height pixels for the indexing below.
            BitmapHandler.Handler.GetBitmapBuffer(path, out buffer);
            BitmapHandler.Handler.GetChannelSplit(ref buffer, ImageSize, channel, false);
            m_BackgroundAverage = 0;
            m_BackgroundCount = 0;
            m_CellAverage = 0;
            m_CellCount = 0;

            for (int i2 = 0; i2 < ImageSize.Height; i2++)
            {
                for (int j = 0; j < ImageSize.Width; j++)
                {
                    i = i2 * ImageSize.Width + j;
                    if (m_MaskImg[i] == REGION_CELL)
                    {
                        m_CellAverage += buffer[i];
                        m_CellCount++;
                    }
                    else
                    {
                        m_BackgroundAverage += buffer[i];
                        m_BackgroundCount++;
                    }
                }
            }

            m_BackgroundAverage /= m_BackgroundCount;
            m_CellAverage /= m_CellCount;
            // Stored for later draw calls; the threshold in this method does not use it.
            m_FLevel = FLevel;

            int flouresenceRegion = 0;
            for (int i2 = 0; i2 < ImageSize.Height; i2++)
            {
                for (int j = 0; j < ImageSize.Width; j++)
                {
                    i = i2 * ImageSize.Width + j;
                    // The threshold sits a quarter of the way from the background average to the
                    // cell average: background 20 and cell 100 give 20 + 80 * 0.25 = 40, so cell
                    // pixels above 40 count.
                    if (m_MaskImg[i] == REGION_CELL && buffer[i] > (m_BackgroundAverage + (m_CellAverage - m_BackgroundAverage) * 0.25))
                    {
                        flouresenceRegion++;
                    }
                }
            }
            if (flouresenceRegion == 0)
                m_FlouresenceConfluence = 0;
            else
                m_FlouresenceConfluence = flouresenceRegion / (float)m_CellCount * 100.0f;

            buffer = null;

            return true;
        }

        /// <summary>
        /// Drops the buffers and averages; m_FlouresenceConfluence, m_Channel, m_ImageSize and
        /// m_FLevel keep their values, and a new mask must be assigned before the next analysis.
        /// </summary>
        public void Clear()
        {
            m_MaskImg = null;
            m_Flouresence8Img = null;
            m_FlouresenceImg = null;
            m_BackgroundAverage = 0;
            m_BackgroundCount = 0;
            m_CellAverage = 0;
            m_CellCount = 0;
        }
    }

    /// <summary>
    /// Serializable result holder whose array fields each have four slots, indexed 0 to 3.
    /// </summary>
    [Serializable]
    public class ConfluenceValue
    {
        public int WellIndex = -1;
        public int PointIndex = -1;
        public int WoundHealingPoint = -1;
        public int ConfluenceRange = 0;
        public int ConfluenceBase = 0;
        public int ConfluenceFLevel = 0;

        /// <summary>
        /// Parallel per-slot lists; the class itself does not keep their lengths in step or update
        /// nValue.
        /// </summary>
        public List<double>[] Values = new List<double>[4];
        public List<double>[] AvgIntensity = new List<double>[4];
        public List<List<Point>>[] Points = new List<List<Point>>[4];

        public int nValue = 0;

        /// <summary>
        /// Creates every list up front so none of the four slots is null after construction or
        /// deserialization of a constructed object.
        /// </summary>
        public ConfluenceValue()
        {
            for (int i = 0; i <= 3; i++)
            {
                Values[i] = new List<double>();
                AvgIntensity[i] = new List<double>();
                Points[i] = new List<List<Point>>();
            }
            nValue = 0;
        }

        /// <summary>
        /// Empties the lists but keeps the list objects and the index and setting fields.
        /// </summary>
        public void ValueClear()
        {
            for (int i = 0; i <= 3; i++)
            {
                Values[i].Clear();
                AvgIntensity[i].Clear();
                Points[i].Clear();
            }
            nValue = 0;
        }
    }

    /// <summary>
    /// Like ConfluenceValue, with four slots per field, but adds integer Values, AreaValues and
    /// CountValues lists.
    /// </summary>
    [Serializable]
    public class CountValue
    {
        public int WellIndex = -1;
        public int PointIndex = -1;
        public int WoundHealingPoint = -1;
        public int ConfluenceRange = 0;
        public int ConfluenceBase = 0;
        public int ConfluenceFLevel = 0;

        public List<int>[] Values = new List<int>[4];
        public List<int>[] AreaValues = new List<int>[4];
        public List<double>[] CountValues = new List<double>[4];
        public List<double>[] AvgIntensity = new List<double>[4];
        public List<List<Point>>[] Points = new List<List<Point>>[4];

        public int nValue = 0;

        public CountValue()
        {
            for (int i = 0; i <= 3; i++)
            {
                Values[i] = new List<int>();
                AreaValues[i] = new List<int>();
                CountValues[i] = new List<double>();
                AvgIntensity[i] = new List<double>();
                Points[i] = new List<List<Point>>();
            }
            nValue = 0;
        }

        /// <summary>
        /// Clears every list in all four slots and resets nValue, leaving the index and setting
        /// fields unchanged.
        /// </summary>
        public void ValueClear()
        {
            for (int i = 0; i <= 3; i++)
            {
                Values[i].Clear();
                AreaValues[i].Clear();
                CountValues[i].Clear();
                AvgIntensity[i].Clear();
                Points[i].Clear();
            }
            nValue = 0;
        }
    }

    [Serializable]
    class ConfluenceValueList2
    {
        /// <summary>
        /// Fixed name of the file that SaveFile writes inside the given folder.
        /// </summary>
        private string FileName = "ConfluenceValueList2.osl";

        /// <summary>
        /// FileMode.Create replaces any existing file of that name; BinaryFormatter writes this
        /// object's fields, which here are only FileName.
        /// </summary>
        public void SaveFile(string filePath)
        {
            // The folder path is joined with a backslash, so filePath should not already end with
            // one.
            using (Stream Stream = System.IO.File.Open(filePath + @"\" + FileName, FileMode.Create))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bFormatter.Serialize(Stream, this);
                Stream.Close();
            }
        }
    }
}

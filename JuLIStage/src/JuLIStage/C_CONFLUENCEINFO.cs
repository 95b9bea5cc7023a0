/*
 * Measures what percentage of a cell mask shows fluorescence above a threshold, and can paint the
 * counted pixels into a colour image. m_MaskImg must be set before any measuring call; it holds
 * one byte per pixel, row-major, with REGION_CELL marking cell pixels. The buffer overload of
 * FlouscenceConfluence extracts one channel, keeps it in m_Flouresence8Img and averages intensity
 * over cell and non-cell pixels. FlouscenceConfluenceDraw then reads those averages and that
 * image, so it must follow that overload. The path overload loads a file and does averaging and
 * counting in one call, keeping no image and drawing nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace JuLIStage
{
    public class C_CONFLUENCEINFO
    {
        /// <summary>
        /// Only the value REGION_CELL is tested; any other mask byte, not just REGION_NULL, is
        /// treated as background.
        /// </summary>
        const int REGION_NULL = 0;
        const int REGION_CELL = 1;
        public byte[] m_MaskImg;
        public byte[] m_Flouresence8Img;
        public byte[] m_FlouresenceImg;
        public Size m_ImageResolution;
        public int m_Range = 9;
        public int m_Base = 2;
        /// <summary>
        /// Overwritten by the FLevel argument of the counting methods; the threshold used below is
        /// computed from the two averages alone.
        /// </summary>
        public int m_FLevel = 5;
        /// <summary>
        /// The averages first hold running sums over the loop and are divided by their counts only
        /// at the end.
        /// </summary>
        public double m_BackgroundAverage;
        public double m_BackgroundCount;
        public double m_CellAverage;
        public double m_CellCount;
        public double m_FlouresenceConfluence;

        public C_CONFLUENCEINFO(Size ImageSize)
        {
            m_ImageResolution = ImageSize;
        }
        public void FlouscenceConfluence(Global.CHANNEL channel, Size ImageSize, byte[] ImageBuffer)

        {            
            int index = 0;            

            m_Flouresence8Img = null;
            // The field refers to the caller's array, not a copy; GetChannelSplit receives it by
            // ref and its result is what the loops below read.
            m_Flouresence8Img = ImageBuffer;
            ClassFunctions.GetChannelSplit(ref m_Flouresence8Img, ImageSize, channel);

            m_BackgroundAverage = 0;
            m_BackgroundCount = 0;
            m_CellAverage = 0;
            m_CellCount = 0;
            for (int i = 0; i < ImageSize.Height; i++)//Height
            {
                for (int j = 0; j < ImageSize.Width; j++)//Width
                {
                    // Row-major index, e.g. width 640, row 2, column 5 gives 2*640+5 = 1285.
                    index = (i * ImageSize.Width + j);//Convert 2 Array <Width, Height>
                    if (m_MaskImg[index] == REGION_CELL)
                    {
                        m_CellAverage += m_Flouresence8Img[index];
                        m_CellCount++;                        
                    }
                    else
                    {
                        m_BackgroundAverage += m_Flouresence8Img[index];
                        m_BackgroundCount++;                        
                    }
                }
            }
            // The background count is zero only when every pixel is in the mask; the average then
            // stays 0.
            if(m_BackgroundCount!=0)
                m_BackgroundAverage /= m_BackgroundCount;
            m_CellAverage /= m_CellCount;
        }
        /// <summary>
        /// Reads m_Flouresence8Img, both averages and m_CellCount left by the buffer overload of
        /// FlouscenceConfluence, and writes m_FlouresenceImg and m_FlouresenceConfluence.
        /// </summary>
        public void FlouscenceConfluenceDraw(Global.CHANNEL channel, Size ImageSize, int FLevel)

        {
            m_FLevel = FLevel;
            int index = 0;
            int draworgindex = 0;

            // The 3-byte-per-pixel output is reallocated only when the size changes; otherwise it
            // is reused, since every pixel is overwritten below.
            if (m_FlouresenceImg == null || m_FlouresenceImg.Length != ImageSize.Width * 3 * ImageSize.Height)//Width * 3ch * Height
                m_FlouresenceImg = new byte[ImageSize.Width * 3 * ImageSize.Height];
            int ncnt = 0;
            
            for (int i = 0; i < ImageSize.Height; i++)//Height
            {
                for (int j = 0; j < ImageSize.Width; j++)//Width
                {
                    index = (i * ImageSize.Width + j);//<Width, Height>
                    // Three bytes per pixel, e.g. width 640, row 2, column 5 gives 2*1920+15 =
                    // 3855.
                    draworgindex = (i * ImageSize.Width * 3 + j * 3);//<Width, Height, Channel>
                    // A cell pixel counts when it is strictly above the background average plus a
                    // quarter of the gap to the cell average, e.g. background 20 and cell 100 give
                    // 20+80*0.25 = 40.
                    if (m_MaskImg[index] == REGION_CELL && m_Flouresence8Img[index] > m_BackgroundAverage + (m_CellAverage - m_BackgroundAverage) * 0.25)
                    {
                        // The intensity goes to byte 2 for RFP, byte 1 for GFP or byte 0 for DAPI;
                        // the other two bytes of the pixel are zeroed.
                        m_FlouresenceImg[draworgindex + 2] = channel == Global.CHANNEL.RFP ? m_Flouresence8Img[index] : byte.MinValue;
                        m_FlouresenceImg[draworgindex + 1] = channel == Global.CHANNEL.GFP ? m_Flouresence8Img[index] : byte.MinValue;
                        m_FlouresenceImg[draworgindex] = channel == Global.CHANNEL.DAPI ? m_Flouresence8Img[index] : byte.MinValue;
                        ncnt++;
                    }
                    else
                    {
                        m_FlouresenceImg[draworgindex + 2] = byte.MinValue;
                        m_FlouresenceImg[draworgindex + 1] = byte.MinValue;
                        m_FlouresenceImg[draworgindex] = byte.MinValue;
                    }
                }
            }
            // Percentage of cell pixels that passed, e.g. 300 of 1200 gives 25.
            if (ncnt == 0)
                m_FlouresenceConfluence = 0;
            else
                m_FlouresenceConfluence = ((float)ncnt / (float)m_CellCount) * 100;
        }

        /// <summary>
        /// Same averaging and threshold as the pair above, but on a local single-channel copy of
        /// the file's image; m_Flouresence8Img and m_FlouresenceImg are left untouched, and true is
        /// returned on every path shown.
        /// </summary>
        public bool FlouscenceConfluence(Global.CHANNEL channel, Size ImageSize, String path, int FLevel)
        {
            int index = 0;
            byte[] Flouresence8Img = null;

            ClassFunctions.GetBitmapBuffer(path, out Flouresence8Img);
            ClassFunctions.GetChannelSplit(ref Flouresence8Img, ImageSize, channel);

            m_BackgroundAverage = 0;
            m_BackgroundCount = 0;
            m_CellAverage = 0;
            m_CellCount = 0;
            for (int i = 0; i < ImageSize.Height; i++)//Height
            {
                for (int j = 0; j < ImageSize.Width; j++)//Width
                {
                    index = (i * ImageSize.Width + j);//<Width, Height>                    
                    if (m_MaskImg[index] == REGION_CELL) 
                    {
                        m_CellAverage += Flouresence8Img[index];
                        m_CellCount++;
                    }
                    else
                    {
                        m_BackgroundAverage += Flouresence8Img[index];
                        m_BackgroundCount++; 
                    }
                }
            }
            if(m_BackgroundCount!=0)
                m_BackgroundAverage /= m_BackgroundCount;
            m_CellAverage /= m_CellCount;

            
            m_FLevel = FLevel;
            
            int ncnt = 0;
            for (int i = 0; i < ImageSize.Height; i++)//Height
            {
                for (int j = 0; j < ImageSize.Width; j++)//Width
                {
                    index = (i * ImageSize.Width + j);//<Width, Height>
                    if (m_MaskImg[index] == REGION_CELL && Flouresence8Img[index] > m_BackgroundAverage + (m_CellAverage - m_BackgroundAverage) * 0.25)
                    {
                        ncnt++;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            if (ncnt == 0)
                m_FlouresenceConfluence = 0;
            else
                m_FlouresenceConfluence = ((float)ncnt / (float)m_CellCount) * 100;

            Flouresence8Img = null;
            return true;
        }
        /// <summary>
        /// Releases mask and images and zeroes the statistics; m_FlouresenceConfluence and
        /// m_ImageResolution keep their values.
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
}

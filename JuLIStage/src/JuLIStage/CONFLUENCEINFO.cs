/*
 * Measures how much of a masked area glows in one fluorescence channel. FlouscenceConfluence
 * extracts the channel from the supplied image. It then sums intensities inside and outside
 * m_MaskImg separately to get a cell mean and a background mean. FlouscenceConfluenceDraw reuses
 * those means and the extracted image to keep bright masked pixels, paint them into a
 * three-byte-per-pixel buffer and store the kept share as a percentage. The mask must be set
 * first, and the measuring call must come before the draw call.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace JuLIStage
{
	public class CONFLUENCEINFO
	{
		/// <summary>
		/// Row-major mask of Width*Height bytes set by callers; only the value 1 counts as a cell
		/// pixel, every other value as background.
		/// </summary>
		public byte[] m_MaskImg;
		public byte[] m_Flouresence8Img;
		public byte[] m_FlouresenceImg;
		public Size m_ImageResolution;
		public double m_BackgroundAverage;
        public double m_BackgroundCount;
        public double m_CellAverage;
        public double m_CellCount;
		public double m_FlouresenceConfluence;
		public int m_Range = 9;
		public int m_Base = 2;
        public int m_FLevel = 5;

        private const int REGION_NULL = 0;
        //segmentation된 인덱스가 없는 영역
        private const int REGION_CELL = 1;

        //segmentation된 인덱스가 있는 영역

		public CONFLUENCEINFO(Size ImageSize)
		{
			m_ImageResolution = ImageSize;
		}

		public void FlouscenceConfluence(Global.CHANNEL channel, Size ImageSize, byte[] ImageBuffer)
		{
            int nIndex = 0;
            m_Flouresence8Img = null;
            // The field starts as the caller's array and is passed by ref, so it ends up holding
            // whatever array GetChannelSplit leaves for the chosen channel.
            m_Flouresence8Img = ImageBuffer;
            ClassFunctions.GetChannelSplit(ref m_Flouresence8Img, ImageSize, channel);
            
            m_BackgroundAverage = 0;
            m_BackgroundCount = 0;
            
            m_CellAverage = 0;
            m_CellCount = 0;
            // Pixel (i, j) sits at j*Width+i in both the mask and the channel image, so both must
            // hold at least Width*Height bytes.
            for (int j = 0; j < ImageSize.Height; j++)
            {
                for (int i = 0; i < ImageSize.Width; i++)
                {
                    nIndex = j * ImageSize.Width + i;
                    if (m_MaskImg[nIndex] == 1)
                    {
                        m_CellAverage += m_Flouresence8Img[nIndex];
                        m_CellCount++;
                    }
                    else
                    {
                        m_BackgroundAverage += m_Flouresence8Img[nIndex];
                        m_BackgroundCount++;
                    }
                }
            }
            // Sums become means here; when every pixel is masked the background count is zero and
            // its mean stays 0.
            if (m_BackgroundCount != 0)
                m_BackgroundAverage /= m_BackgroundCount;
            m_CellAverage /= m_CellCount;			
		}

        public void FlouscenceConfluenceDraw(Global.CHANNEL channel, Size ImageSize, int FLevel)
        {
            m_FLevel = FLevel;
            
            int nIndex = 0;
			int nRGBIndex = 0;
            if (m_FlouresenceImg == null || m_FlouresenceImg.Length != ImageSize.Width * 3 * ImageSize.Height)
                m_FlouresenceImg = new byte[ImageSize.Width * 3 * ImageSize.Height];

            int nCount = 0;

            for (int j = 0; j < ImageSize.Height; j++)
            {
                for (int i = 0; i < ImageSize.Width; i++)
                {
                    nIndex = j * ImageSize.Width + i;
					nRGBIndex = (j * ImageSize.Width * 3) + (i * 3);
                    // A pixel is kept when it is masked and brighter than a quarter of the way
                    // from the background mean to the cell mean. With background 20 and cell 100
                    // the cutoff is 20 + 80*0.25 = 40, so 41 passes and 40 does not.
                    if (m_MaskImg[nIndex] == 1 && m_Flouresence8Img[nIndex] > m_BackgroundAverage + (m_CellAverage - m_BackgroundAverage) * 0.25)
                    {
                        // The kept intensity goes to byte 2 for RFP, byte 1 for GFP and byte 0 for
                        // DAPI; for any other channel all three bytes stay 0, yet the pixel is
                        // still counted.
                        m_FlouresenceImg[nRGBIndex + 2] = channel == Global.CHANNEL.RFP ? m_Flouresence8Img[nIndex] : (byte)0;
                        m_FlouresenceImg[nRGBIndex + 1] = channel == Global.CHANNEL.GFP ? m_Flouresence8Img[nIndex] : (byte)0;
                        m_FlouresenceImg[nRGBIndex + 0] = channel == Global.CHANNEL.DAPI ? m_Flouresence8Img[nIndex] : (byte)0;
                        nCount++;
                    }
                    else
                    {
                        m_FlouresenceImg[nRGBIndex + 2] = 0;
                        m_FlouresenceImg[nRGBIndex + 1] = 0;
                        m_FlouresenceImg[nRGBIndex + 0] = 0;
                    }
                }
            }

            if (nCount == 0)
            {
                m_FlouresenceConfluence = 0;
                return;
            }
            // Percentage of mask pixels that passed: 250 kept out of 1000 mask pixels gives 25.
            m_FlouresenceConfluence = (double)(nCount / (float)m_CellCount * 100f);
        }

        public void Clear()
        {
            m_MaskImg = null;
            m_Flouresence8Img = null;
            m_FlouresenceImg = null;

            m_BackgroundAverage  = 0;
            m_BackgroundCount = 0;
            m_CellAverage = 0;
            m_CellCount = 0;
        }
	}
}

/*
 * Small data types for scanning and image work. SCANINFO keeps overlap and image size and derives
 * reduced copies through Divide. IMAGEMATRIX holds nine named cells in a 3x3 layout plus a factor
 * and offset. IMAGECOUNTINFO and PROJECTIMAGEINFO hold per-point and per-well image counts.
 */
using System;
using System.Drawing;

namespace JuLIStage
{
    public class SCANINFO
    {
        public int m_OverlapDistance;
        public int m_CheckOverlapDistace;
        public Size m_ImageSize = new Size(0, 0);
        public Size m_MagnificationSize = new Size(0, 0);
        public int m_FixedOverlap;
        public Size m_FixedSize = new Size(0, 0);
        private int divide = 1;

        public SCANINFO() { }
        public SCANINFO(int overlapdistance, int checkoverlapdistance, Size imagesize, Size magnificationsize)
        {
            m_OverlapDistance = overlapdistance;
            m_CheckOverlapDistace = checkoverlapdistance;
            m_ImageSize = imagesize;
            m_MagnificationSize = magnificationsize;
            divide = 1;
        }

        /// <summary>
        /// Setting Divide recomputes the fixed values with integer division: overlap 100 and
        /// 1920x1080 with Divide 2 give 50 and 960x540. Until Divide is set, m_FixedOverlap is 0
        /// and m_FixedSize is empty, and assigning 0 throws DivideByZeroException.
        /// </summary>
        public int Divide
        {
            get { return divide; }
            set
            {
                divide = value;
                m_FixedOverlap = m_OverlapDistance / divide;
                m_FixedSize = new Size(m_ImageSize.Width / divide, m_ImageSize.Height / divide);
            }
        }
    }

    public class IMAGEMATRIX
    {
        public int TopLeft;
        public int TopMid;
        public int TopRight;
        public int MidLeft;
        public int Pixel = 1;
        public int MidRight;
        public int BottomLeft;
        public int BottomMid;
        public int BottomRight;
        public int Factor = 1;
        public int Offset;

        /// <summary>
        /// Sets all nine cells, Pixel included, but leaves Factor and Offset unchanged.
        /// </summary>
        public void SetAll(int nVal)
        {
            this.TopLeft = this.TopMid = this.TopRight = this.MidLeft = this.Pixel = this.MidRight = this.BottomLeft = this.BottomMid = this.BottomRight = nVal;
        }
    }
	
	[Serializable]
	public class IMAGECOUNTINFO
	{
		public int[] COUNT;
		public int POINTINDEX = -1;
		
		public IMAGECOUNTINFO()
		{
			this.COUNT = new int[4];
			this.COUNT[0] = 0;
			this.COUNT[1] = 0;
			this.COUNT[2] = 0;
			this.COUNT[3] = 0;
			this.POINTINDEX = -1;
		}
	}
	public class PROJECTIMAGEINFO
	{
		public string WEllINDEX;
		/// <summary>
		/// Not created by the constructor, so it is null until assigned.
		/// </summary>
		public System.Collections.Generic.List<IMAGECOUNTINFO> IMAGECOUNT;
		public bool bUsed;
		
		public PROJECTIMAGEINFO()
		{
			bUsed = false;
			WEllINDEX = null;
		}
	}
}

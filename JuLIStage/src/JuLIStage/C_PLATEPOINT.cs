/*
 * Represents one stage point on a vessel: its X, Y, Z position, per-channel focus and camera
 * settings, image counts and capture times, plus its well index, well label and offsets within the
 * well grid. The positional constructors derive row and column from the distance to the vessel
 * load point and turn them into a well index and label, unless the caller supplies these. They
 * then compute grid offsets from the index. Every per-channel array has four slots. Clone
 * deep-copies the point through binary serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace JuLIStage
{
    [Serializable]
    public class C_PLATEPOINT
    {
        #region private field

        private int     m_X;
        private int     m_Y;
        private int     m_Z;        // Auto Focus Z Position.
        private double  m_DistanceX;
        private double  m_DistanceY;
        public  bool            m_bUseCameraSetValue = false;
        /// <summary>
        /// Per-channel focus Z. The default constructor sets each to -1, and the positional
        /// constructors set each to the given z.
        /// </summary>
        public  int[]           m_ChannelFocus = new int[4];
        /// <summary>
        /// Per-channel camera settings, each constructed with -1 for all three values until real
        /// settings are stored.
        /// </summary>
        public  C_CAMERASETVALUE[]     m_CameraSetValue = new C_CAMERASETVALUE[4];
        public  string          m_Name;

        private int     m_MoveIndex;
        private int     m_WellIndex;    // well base 1 index
        private string  m_WellString;
        private bool    m_bSelected;
        private bool    m_bContain;
        private bool    m_bMove = false;

        private bool    m_bManualFocus = false;
        public int m_nAFoffset = 0;
        /// <summary>
        /// Per-channel image counts, set to -1 by every constructor. m_ImageCount is a separate
        /// object that no constructor assigns, so it stays null until set.
        /// </summary>
        public int[] ImageCount = new int[4];
        public C_IMAGECOUNTINFO m_ImageCount;
        private bool m_bConfluenceComplete = false;

        /// <summary>
        /// GetRow and GetColumn fill these only when the well is derived. Otherwise they stay 0
        /// until set through Row and Column.
        /// </summary>
        private int     m_Row = 0;
        private int     m_Column = 0;
        public List<DateTime> ImageCaputeCompleteTime = new List<DateTime>();
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves the well index, label and distances at their defaults (0, null, 0), so this point
        /// has no well until they are set.
        /// </summary>
        public C_PLATEPOINT()
        {
            m_X = 0;
            m_Y = 0;
            m_Z = 0;

            m_ChannelFocus[0] = -1;
            m_ChannelFocus[1] = -1;
            m_ChannelFocus[2] = -1;
            m_ChannelFocus[3] = -1;

            m_CameraSetValue[0] = new C_CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[1] = new C_CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[2] = new C_CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[3] = new C_CAMERASETVALUE(-1, -1, -1);

            ImageCount[0] = -1;
            ImageCount[1] = -1;
            ImageCount[2] = -1;
            ImageCount[3] = -1;
  
            ImageCaputeCompleteTime.Clear();

            m_bSelected = false;
            m_bMove = false;
        }

        /// <summary>
        /// vesselinfo must be non-null even when wellIndex and wellstring are supplied, because the
        /// grid offsets below read its distances and counts.
        /// </summary>
        public C_PLATEPOINT( int x, int y, int z, int index, C_VESSELINFO vesselinfo, int wellIndex, string wellstring)
        {
            m_X = x;
            m_Y = y;
            m_Z = z;
            m_MoveIndex = index;

            m_ChannelFocus[0] = z;
            m_ChannelFocus[1] = z;
            m_ChannelFocus[2] = z;
            m_ChannelFocus[3] = z;

            m_CameraSetValue[0] = new C_CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[1] = new C_CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[2] = new C_CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[3] = new C_CAMERASETVALUE(-1, -1, -1);

            ImageCount[0] = -1;
            ImageCount[1] = -1;
            ImageCount[2] = -1;
            ImageCount[3] = -1;
 
            ImageCaputeCompleteTime.Clear();

            m_bSelected = false;

            // Derives the well only when the index is negative and the label is null. Any other
            // pair is kept as passed, even a negative index with a label.
            if (wellIndex < 0 && wellstring == null)
            {
                // The row comes from the X distance and the column from the Y distance. The column
                // becomes the letter and the row becomes the two-digit number.
                int row = GetRow(vesselinfo);
                int col = GetColumn(vesselinfo);
                // Fluidigm points are numbered by row times nY plus column plus 1, with a label of
                // P and two digits. Example: row 1, column 2 and nY 10 give 13 and P13.
                if (vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
                {
                    m_WellIndex = (col + 1) + (row * vesselinfo.nY);
                    m_WellString = string.Format("P{0:00}", (col + 1) + (row * vesselinfo.nY));
                }
                else if (vesselinfo.VesselType == Global.VESSELTYPE.DISH60)
                {
                    // On DISH60, rows 13 to 16 get index -1 and an empty label. Rows above 16 are
                    // relabelled 4 lower, so row 17 reads as 14, while the index keeps the raw
                    // row.
                    if (row > 16)
                    {
                        m_WellIndex = (vesselinfo.nX * col) + (row + 1);
                        m_WellString = string.Format("{0}{1:00}", (char)(65 + col), row - 4 + 1);
                    }
                    else if (row > 12)
                    {
                        m_WellIndex = -1;
                        m_WellString = "";
                    }
                    else
                    {
                        m_WellIndex = (vesselinfo.nX * col) + (row + 1);
                        m_WellString = string.Format("{0}{1:00}", (char)(65 + col), row + 1);
                    }
                }
                else if (vesselinfo.VesselType == Global.VESSELTYPE.DISH35)
                {
                    // DISH35 skips rows 9 to 16 the same way and relabels rows above 16 by 8, so
                    // row 17 reads as 10.
                    if (row > 16)
                    {
                        m_WellIndex = (vesselinfo.nX * col) + (row + 1);
                        m_WellString = string.Format("{0}{1:00}", (char)(65 + col), row - 8 + 1);
                    }
                    else if (row > 8)
                    {
                        m_WellIndex = -1;
                        m_WellString = "";
                    }
                    else
                    {
                        m_WellIndex = (vesselinfo.nX * col) + (row + 1);
                        m_WellString = string.Format("{0}{1:00}", (char)(65 + col), row + 1);
                    }
                }
                else
                {
                    // Example: load point (100000, 50000), point (60000, 50000) and distances of
                    // 20000 give row 2, column 0, label A03 and index 3.
                    m_WellIndex = (vesselinfo.nX * col) + (row + 1);
                    m_WellString = string.Format("{0}{1:00}", (char)(65 + col), row+1);
                }
            }
            else
            {
                m_WellIndex = wellIndex;
                m_WellString = wellstring;
            }

            // For a positive index, the X factor equals (WellIndex - 1) mod nX and the Y factor is
            // (WellIndex - 1) div nX, so nX must be nonzero. Example: nX 3 and index 5 give one
            // step on each axis. The float cast drops precision before the double is stored.
            m_DistanceX = (float)(vesselinfo.DistanceX * (WellIndex - (WellIndex - 1) / vesselinfo.nX * vesselinfo.nX - 1));
            m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) / vesselinfo.nX));

            // Fluidigm indexes run down nY entries per column, so the roles flip: index 13 with nY
            // 10 gives one X step and two Y steps.
            if (vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
            {
                m_DistanceX = (float)(vesselinfo.DistanceX * ((WellIndex - 1)/ vesselinfo.nY));
                m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1)% vesselinfo.nY));
            }

            m_bMove = false;
        }

        /// <summary>
        /// Same as the constructor above, except the selection flag comes from bselected instead of
        /// false.
        /// </summary>
        public C_PLATEPOINT(int x, int y, int z, int index, bool bselected, C_VESSELINFO vesselinfo, int wellIndex, string wellstring)
        {
            m_X = x;
            m_Y = y;
            m_Z = z;
            m_MoveIndex = index;

            m_ChannelFocus[0] = z;
            m_ChannelFocus[1] = z;
            m_ChannelFocus[2] = z;
            m_ChannelFocus[3] = z;

            m_CameraSetValue[0] = new C_CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[1] = new C_CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[2] = new C_CAMERASETVALUE(-1, -1, -1);
            m_CameraSetValue[3] = new C_CAMERASETVALUE(-1, -1, -1);

            ImageCount[0] = -1;
            ImageCount[1] = -1;
            ImageCount[2] = -1;
            ImageCount[3] = -1;

            ImageCaputeCompleteTime.Clear();

            m_bSelected = bselected;

            if (wellIndex < 0 && wellstring == null)
            {
                int row = GetRow(vesselinfo);
                int col = GetColumn(vesselinfo);
                if (vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
                {
                    m_WellIndex = (col + 1) + (row * vesselinfo.nY);
                    m_WellString = string.Format("P{0:00}", col + 1 + row * vesselinfo.nY);
                }
                else if (vesselinfo.VesselType == Global.VESSELTYPE.DISH60)
                {
                    if (row > 16)
                    {
                        m_WellIndex = (vesselinfo.nX * col) + (row + 1);
                        m_WellString = string.Format("{0}{1:00}", (char)(65 + col), row - 4 + 1);
                    }
                    else if (row > 12)
                    {
                        m_WellIndex = -1;
                        m_WellString = "";
                    }
                    else
                    {
                        m_WellIndex = (vesselinfo.nX * col) + (row + 1);
                        m_WellString = string.Format("{0}{1:00}", (char)(65 + col), row + 1);
                    }
                }
                else if (vesselinfo.VesselType == Global.VESSELTYPE.DISH35)
                {
                    if (row > 16)
                    {
                        m_WellIndex = (vesselinfo.nX * col) + (row + 1);
                        m_WellString = string.Format("{0}{1:00}", (char)(65 + col), row - 8 + 1);
                    }
                    else if (row > 8)
                    {
                        m_WellIndex = -1;
                        m_WellString = "";
                    }
                    else
                    {
                        m_WellIndex = (vesselinfo.nX * col) + (row + 1);
                        m_WellString = string.Format("{0}{1:00}", (char)(65 + col), row + 1);
                    }
                }
                else
                {
                    m_WellIndex = (vesselinfo.nX * col) + (row + 1);
                    m_WellString = string.Format("{0}{1:00}", (char)(65 + col), row+1);
                }
            }
            else
            {
                m_WellIndex = wellIndex;
                m_WellString = wellstring;
            }

            m_DistanceX = (float)(vesselinfo.DistanceX * (WellIndex - (WellIndex - 1) / vesselinfo.nX * vesselinfo.nX - 1));
            m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) / vesselinfo.nX));

            if (vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM || vesselinfo.VesselType == Global.VESSELTYPE.FLUIDIGM_HT)
            {
                m_DistanceX = (float)(vesselinfo.DistanceX * ((WellIndex - 1) / vesselinfo.nY));
                m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) % vesselinfo.nY));
            }

            m_bMove = false;
        }

        
        #endregion

        /// <summary>
        /// Divides the absolute X distance to the load point by DistanceX, truncates it, and caches
        /// the result in m_Row; DistanceX must be nonzero. Points on either side of the load point
        /// give the same row.
        /// </summary>
        int GetRow(C_VESSELINFO dishinfo)
        {
            m_Row = (int)(Math.Abs(dishinfo.LoadPoint.X - m_X) / dishinfo.DistanceX);
            return m_Row;
        }
        /// <summary>
        /// Does the same for Y against DistanceY and caches the result in m_Column.
        /// </summary>
        int GetColumn(C_VESSELINFO dishinfo)
        {
            m_Column = (int)(Math.Abs(dishinfo.LoadPoint.Y - m_Y) / dishinfo.DistanceY);
            return m_Column;
        }
        #region Property
        
        /// <summary>
        /// Offset of this well from the first well in the grid, computed once at construction.
        /// Changing WellIndex later does not update it.
        /// </summary>
        public double DistanceX
        {
            get { return m_DistanceX; }
        }

        public double DistanceY
        {
            get { return m_DistanceY; }
        }

        public int Row
        {
            get { return m_Row; }
            set { m_Row = value; }
        }

        public int Column
        {
            get { return m_Column; }
            set { m_Column = value; }
        }

        public int X
        {
            get { return m_X; }
            set { m_X = value; }
        }

        /// <summary>
        /// Magnitude of X. Math.Abs throws OverflowException for int.MinValue.
        /// </summary>
        public int AbsX
        {
            get { return Math.Abs(m_X); }
        }

        public int Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        public int AbsY
        {
            get { return Math.Abs(m_Y); }
        }

        public int Z
        {
            get { return m_Z; }
            set { m_Z = value; }
        }

        public int AbsZ
        {
            get { return Math.Abs(m_Z); }
        }

        public int MoveIndex
        {
            get { return m_MoveIndex; }
            set { m_MoveIndex = value; }
        }

        /// <summary>
        /// Setting this does not recompute the label or the distances.
        /// </summary>
        public int WellIndex
        {
            get { return m_WellIndex; }
            set { m_WellIndex = value; }
        }

        public string  WellString
        {
            get { return m_WellString; }
            set { m_WellString = value; }
        }

        public bool  bManualFocus
        {
            get { return m_bManualFocus; }
            set { m_bManualFocus = value; }
        }

        public bool bMove
        {
            get { return m_bMove; }
            set { m_bMove = value; }
        }

        public bool bContain
        {
            get { return m_bContain; }
            set { m_bContain = value; }
        }

        public bool bSelected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; }
        }

        public bool bComfluenceComplete
        {
            get { return m_bConfluenceComplete; }
            set { m_bConfluenceComplete = value; }
        }

        #endregion

        /// <summary>
        /// Deep copy by binary serialization. Every reachable object, including each
        /// C_CAMERASETVALUE and any m_ImageCount, must be serializable, or Serialize throws.
        /// </summary>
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

/*
 * Parameter holders for timelapse work. TIMELAPSECHPARAM describes one captured channel image with
 * its path, resolution, position and cycle. TIMELAPSERECORDENCODETHREADPARAM carries what one
 * encoding thread needs, including the frame list, output path, codec and a list of thread flags.
 */
using System.Drawing;

namespace JuLIStage
{
    public class TIMELAPSECHPARAM
    {
        public Global.CHANNEL m_Channel;
        public string m_Path;
        public string m_ImagePath;
        public Size m_ImageResolution = Size.Empty;
        public int m_nPointIndex;
        public int m_nWellIndex;
        public int m_nX;
        public int m_nY;
        public int m_nCycle;
        public int m_nTry;
    }


    /// <summary>
    /// TIMELAPSE관련 정보 Class
    /// </summary>
    public class TIMELAPSERECORDENCODETHREADPARAM
    {



        public MOVIE.Codec m_Codec = MOVIE.Codec.Xvid;

        public int m_EncodingThreadNo = -1;
        public int m_EncodeFrameLength = -1;

        public System.Collections.Generic.List<FRAMEINFO> m_VideoSet = null;
        public string m_AviPath;
        public Size m_VideoSize = Size.Empty;
        public int m_nFrameIndex = 0;
        public int m_nIndex;
        public int m_WellIndex;
        public int m_PointIndex;

        public string[] m_XmlPaths = null;
       

        public bool m_bTimelapseRecordMergeThread = false;
        
        /// <summary>
        /// Parameter objects that are given the same list share its flags.
        /// </summary>
        public System.Collections.Generic.List<bool> m_EncodeThreadFlag = null;
    }
}

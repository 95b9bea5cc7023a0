/*
 * Parameter bundle for one encoding thread: output path and size, frame, well and point indices,
 * the FRAMEINFO list, XML paths and thread bookkeeping. -1 and null mean not yet set, and the
 * codec starts as MovieInfo.Codec.Xvid.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Information
{
    public class TIMELAPSERECORDENCODETHREADPARAM
    {
        public string m_AviPath;
        public Size m_VideoSize;
        public int m_nFrameIndex;
        public int m_nIndex;
        public int m_WellIndex;
        public int m_PointIndex;
        public List<FRAMEINFO> m_VideoSet = null;
        public string[] m_XmlPaths = null;
        public int m_EncodingThreadNo = -1;
        public int m_EncodeFrameLength = -1;
        public bool m_bTimelapseRecordMergeThread = false;
        public List<bool> m_EncodeThreadFlag = null;
        public MovieInfo.Codec m_Codec = MovieInfo.Codec.Xvid;
    }
}

/*
 * Holds one imaging project's settings as public fields with defaults: vessel, project mode, image
 * format and resolution, channels, recording, scan, focus, Z-stack and analysis options. Clone
 * returns a deep copy built by serializing the whole object to a memory stream and reading it
 * back. Every field type reached from it, such as Xml.Xml, Vessel.WELLPOINTINFO and the
 * PROJECTIMAGEINFO list, has to be serializable, or Clone throws SerializationException. Nothing
 * here checks that fields agree with each other; that is left to whoever fills them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Project
{
    /// <summary>
    /// 촬영 프로젝트에 필요한 옵션의 설정은 Project/ProjectInfo.cs 파일에 있으니
    /// 이것을 참고해주세요.
    /// Ex) PROJECTINFO.XML
    /// </summary> 
    [Serializable()]
    public class ProjectInfo
    {
        /// <summary>
        /// Round trip through BinaryFormatter: serialize into a MemoryStream, rewind to position 0
        /// so Deserialize reads from the start, then deserialize. The result is a new object graph,
        /// so lists and arrays in the copy are separate from the original's. The return type is
        /// object, so callers cast it, as SetProjectClass does.
        /// </summary>
        public object Clone()
        {
            object clonedData = null;

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (System.IO.Stream stream = new System.IO.MemoryStream())
            {
                formatter.Serialize(stream, this);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                clonedData = formatter.Deserialize(stream);
                stream.Close();
            }
            return clonedData;
        }

        /// <summary>
        /// Path, name, XML handle and creation time all stay null until whoever loads or creates
        /// the project fills them.
        /// </summary>
        public string m_ProjectPath = null;
        public string m_ProjectName = null;
        public Xml.Xml m_ProjectXml = null;
        public string m_CreateTime = null;

        public Information.VESSELTYPE m_VesselType = Information.VESSELTYPE.WELL6;
        public Vessel.WELLPOINTINFO m_WellThreadInfo = null;

        public Information.PROJECTMODE m_ProjectMode = Information.PROJECTMODE.IMAGE;

        public Information.IMAGEFORMAT m_ImageFormat = Information.IMAGEFORMAT.JPEG;
        /// <summary>
        /// No initializer, so this stays 0 by 0 until it is assigned.
        /// </summary>
        public Size m_ImageResolution;

        public Vessel.VIEWRESOLUTIONBYMAGNIFICATION m_MagnificationInfo;
        
        /// <summary>
        /// Null until assigned; code that reads it before the project is loaded gets null.
        /// </summary>
        public List<Information.PROJECTIMAGEINFO> m_ImageInfo = null;
                

        /// <summary>
        /// Fixed four-entry array, all false by default. Because of the deep copy, a clone's array
        /// can change without touching the original's.
        /// </summary>
        public bool[] m_bChannelSave = new bool[4];

        public bool m_bZaxisCheck = false;

        public bool m_bFindFocusPosition = false;

        public bool m_bEncoding = false;

        public bool m_bRealAVIRecord = false;
        public int m_nRealAVIRecord = 300;
        public int m_nRealAVIFPS = 5;
        public int m_nRealResizeImage = 1;
        
        public int m_nEncodingFPS = 10;

        public bool m_bScan = false;
        public int m_nScanX = 0;
        public int m_nScanY = 0;
        public int m_nOverlap = 0;

        public bool m_bSeperateCh = false;
        public bool m_bCropImage = false;
        public bool m_bBitmapSave = false;

        public bool m_bRegulate = false;

        public int m_TotalTime = 0;
        public int m_ElapseTime = 0;

        public int m_Interval = 60;

        public double m_MoveTime = 0.0;

        public int m_Cycle = 1;

        public bool m_bConfluence = false;
        public bool m_bWoundHeling = false;
        public bool m_bWoundCalibration = false;
        public int  m_nSensitivity = 9;

        public int  m_nBackGrounLevel = 2;
        
        public bool m_bZStack = false;
        public int m_nZStackRange = 0;
        public int m_nZStackDepth = 0;
        public Information.ZSTACK_METHOD m_nZStackMethod = Information.ZSTACK_METHOD.UPDOWN;

        public bool m_bImageMatch = false;

        public bool m_bManualFocus = false;
        public bool m_bAutoFocus = false;
        public bool m_bAllPositionAF = false;
        public bool m_bExtendedRangeAF = false;
        public bool m_bQuickModeAF = false;

        public bool m_bChannelFocus = false;
        public bool m_bAllCycleFocus = false;

        public bool m_bZAxisInitialize = false;

        public int m_nAFInterval = 1;
        public int m_nAPInterval = 1;

        public int m_nAFIntervalCount = 0;
        public int m_nAPIntervalCount = 0;

        public bool m_bFocusOffset = false;
        /// <summary>
        /// Four offsets, all 0 by default, with the same length as m_bChannelSave; a clone gets its
        /// own array.
        /// </summary>
        public double[] m_nFocusOffset = new double[4]{0, 0, 0, 0};
        
        public bool m_bEachMove = false;
                
        public bool m_bPaternMatch = false;

        public bool m_bAdjustLabels = false;

        /// <summary>
        /// Starts at the origin (0, 0).
        /// </summary>
        public Point m_ZeroPoint = new Point(0, 0);
    }
}

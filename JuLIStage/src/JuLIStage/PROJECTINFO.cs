/*
 * Two plain state holders. PROJECTINFO gathers one project's settings for vessel, paths, channel
 * saving, scanning, Z-stack, focus, recording, intervals and cycles. TIMELAPSESTATUSINFO tracks a
 * running time-lapse's current indices, timing, and capture thread enter and end times. Neither
 * type has any behaviour beyond its field defaults.
 */
using System;
using System.Collections.Generic;

namespace JuLIStage
{
	public class PROJECTINFO
	{
		public Global.VESSELTYPE m_VesselType = Global.VESSELTYPE.WELL6;
		public string m_ProjectPath;
		public string m_ProjectName;
		/// <summary>
		/// Reference fields such as this XML holder, the well point info, the image info list and
		/// the magnification info start null and must be assigned before use.
		/// </summary>
		public ClassXml m_ProjectXml;
		public string m_CreateTime;
		public Global.PROJECTMODE m_ProjectMode;
		public Global.IMAGEFORMAT m_ImageFormat;
		public WELLPOINTINFO m_WellThreadInfo;
		public System.Collections.Generic.List<PROJECTIMAGEINFO> m_ImageInfo;
		/// <summary>
		/// This array and m_nFocusOffset hold four entries each, the same count as the channel
		/// settings PREVIEWMODEINFO keeps, so only indices 0 to 3 are valid.
		/// </summary>
		public bool[] m_bChannelSave = new bool[4];
		public bool m_bZaxisCheck;
		public bool m_bFindFocusPosition;
		public bool m_bEncoding;
		public bool m_bRealAVIRecord;
		public bool m_bScan;
		public int m_nScanX;
		public int m_nScanY;
		public int m_nOverlap;
		public bool m_bSeperateCh;
		public bool m_bCropImage;
		public bool m_bBitmapSave;
		public bool m_bRegulate;
		public long m_TotalTime;
		public long m_ElapseTime;
		public double m_MoveTime;
		public bool m_bConfluence;
		public bool m_bWoundHeling;
		public bool m_bWoundCalibration;
		public bool m_bZStack;
		public int m_nZStackRange;
		public int m_nZStackDepth;
		public Global.ZSTACK_METHOD m_nZStackMethod;
		public bool m_bImageMatch;
		public bool m_bManualFocus;
		public bool m_bAutoFocus;
		public bool m_bAllPositionAF;
		public bool m_bExtendedRangeAF;
		public bool m_bQuickModeAF;
		public bool m_bChannelFocus;
		public bool m_bAllCycleFocus;
		public bool m_bZAxisInitialize;
		public int m_nAFIntervalCount;
		public int m_nAPIntervalCount;
		public bool m_bFocusOffset;
		public double[] m_nFocusOffset = new double[4];
		public bool m_bEachMove;
		public bool m_bPaternMatch;
		public bool m_bAdjustLabels;
		public System.Drawing.Point m_ZeroPoint = new System.Drawing.Point(0, 0);
		public System.Drawing.Size m_ImageResolution;
		public VIEWRESOLUTIONBYMAGNIFICATION m_MagnificationInfo;
		public int m_preZValue = 500;
		public int m_nRealAVIRecord = 300;
		public int m_nRealAVIFPS = 20;
		public int m_nRealResizeImage = 1;
		public int m_nEncodingFPS = 20;
		public int m_Interval = 60;
		public int m_Cycle = 1;
		public int m_nSensitivity = 9;
		public int m_nBackGrounLevel = 2;
		public int m_nAFInterval = 1;
		public int m_nAPInterval = 1;
		
		/// <summary>
		/// Empty constructor: fields without initialisers keep false, 0 or null.
		/// </summary>
		public PROJECTINFO()
		{
		}
	}
	
	public class TIMELAPSESTATUSINFO
	{
		/// <summary>
		/// -1 marks an index or position that is not yet set, here and in the other -1 fields.
		/// </summary>
		public int m_Index = -1;
		public int m_PauseIndex = -1;
		public int m_ProgressIndex = -1;
		public System.DateTime m_EnterTime;
		public int m_nCaptureError;
		public double m_ElapseTime;
		public double m_nDuration;
		public bool m_bProgress;
		public System.Collections.Generic.List<System.DateTime> m_CaptureThreadEnterTime;
		public System.Collections.Generic.List<System.DateTime> m_CaptureThreadEndTime;
		public int m_positionX = -1;
		public int m_positionY = -1;
		public int m_RecordWellIndex = -1;
		public int m_RecordPointIndex = -1;
		public bool[] m_PreviewMode = new bool[4];
		
		public TIMELAPSESTATUSINFO()
		{
			// Both time lists are created here, so they are never null after construction.
			m_CaptureThreadEnterTime = new System.Collections.Generic.List<System.DateTime>();
			m_CaptureThreadEndTime = new System.Collections.Generic.List<System.DateTime>();
		}
	}
}

/*
 * Bundles the inputs for one project job: source and destination paths, activation states, an
 * index, a flag and snapshots of project and plate data. The constructor deep-copies projectInfo
 * through ProjectInfo.Clone, so later edits by the caller do not reach this object, but vesselInfo
 * and bActivated are kept by reference. CopyPlatePoint stores clones of every point. m_nCount is
 * not set by the constructor and stays 0 until assigned. m_DelegateHideProgress stays null until a
 * caller assigns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vessel;
using Information;
using Control = STATLibrary.Control;

namespace Project
{
    public class SetProjectClass
    {
        public String m_srcPath = null;
        public String m_dstPath = null;
        public Control.ControlProjectRange.ActivatedStatus[] m_bActivated = null;
        public int m_nIndex = 0;
        public int m_nCount = 0;
        public bool m_bMakeInfo = false;

        //복사
        public List<PlateInfo.Point> m_PointList = null;
        public ProjectInfo m_ProjectInfo = null;
        public VesselInfo m_VesselInfo = null;

        public DelegateHideProgress m_DelegateHideProgress = null;

        public delegate void DelegateHideProgress();


        public SetProjectClass(Project.ProjectInfo projectInfo, VesselInfo vesselInfo, string srcPath, string dstPath,
            Control.ControlProjectRange.ActivatedStatus[] bActivated, int nIndex, bool bMakeInfo)
        {
            // A null projectInfo throws NullReferenceException here.
            this.m_ProjectInfo = projectInfo.Clone() as ProjectInfo;
            this.m_VesselInfo = vesselInfo;
  
            this.m_srcPath = srcPath;
            this.m_dstPath = dstPath;
            this.m_bActivated = bActivated;
            this.m_nIndex = nIndex;
            this.m_bMakeInfo = bMakeInfo;
        }

       
        public void CopyPlatePoint(List<PlateInfo.Point> pointList)
        {
            // Each point is cloned through its own Clone, so the stored list shares no points with
            // pointList.
            this.m_PointList = pointList.Select(i => i.Clone() as PlateInfo.Point).ToList();
        }

    }
}

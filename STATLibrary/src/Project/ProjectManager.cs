/*
 * Loads one project folder: it points an Xml.Xml loader at PROJECTINFO.XML in that folder and lets
 * LoadProjectInfo fill the project settings, camera settings and point list through out
 * parameters, plus the first PlateInfo in m_PlateInfo. The read-only properties then expose what
 * was loaded. isValidProject is a static check for exactly one PROJECTINFO.XML in a folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Project
{
    [Serializable()]
    public class ProjectManager
    {
        ProjectInfo m_ProjectInfo = null;
        List<Vessel.PlateInfo.Point> m_PointInfo = null;
        Information.CAMERASETVALUE[] m_CameraSetInfo = null;
        public List<Vessel.PlateInfo> m_PlateInfo = new List<Vessel.PlateInfo>();

        public Xml.Xml xmlLoader;
        private string _projectPath;

        public ProjectInfo ProjectInfo
        {
            get { return m_ProjectInfo; }            
        }

        public Information.CAMERASETVALUE[] CameraSetInfo
        {
            get { return m_CameraSetInfo; }            
        }

        public List<Vessel.PlateInfo.Point> PlatePointList
        {
            get { return m_PointInfo; }
        }

        public ProjectManager(string projectPath)
        {
            LoadProject(projectPath);
        }

        public void LoadProject(string projectPath)
        {
            _projectPath = projectPath;
            // The file path is joined with a backslash, so the path given must not already end in
            // one.
            xmlLoader = new Xml.Xml(_projectPath + "\\" + "PROJECTINFO.XML");

            // Each call appends another PlateInfo, but only element 0 is filled, so loading twice
            // leaves an extra empty entry.
            m_PlateInfo.Add(new Vessel.PlateInfo());

            xmlLoader.LoadProjectInfo(out m_ProjectInfo, out m_CameraSetInfo, out m_PointInfo, m_PlateInfo[0]);
        }

        public string getProjectPath()
        {
            return _projectPath;
        }

        public string getProjectName()
        {
            // A null or empty path is returned as given; otherwise the result is the last path
            // segment.
            if (_projectPath == null || _projectPath == "")
                return _projectPath;

            DirectoryInfo _projectDirectory = new DirectoryInfo(_projectPath);

            return _projectDirectory.Name;
        }
        
        public static bool isValidProject(string projectPath)
        {
            bool bValid = false;
            
            DirectoryInfo _projectDirectory = new DirectoryInfo(projectPath);
            // A missing folder makes GetFiles throw DirectoryNotFoundException rather than return
            // false.
            FileInfo[] allProjects = _projectDirectory.GetFiles("PROJECTINFO.XML");

            if (allProjects.Length == 1)
                bValid = true;
            

            return bValid;
        }
    }
}

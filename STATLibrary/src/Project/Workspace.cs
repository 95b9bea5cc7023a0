/*
 * Keeps a workspace folder path and a snapshot of its projects. The constructor builds ProjectList
 * once; assigning WorkSpacePath later does not refresh it, because updateProjectList runs only
 * from the constructor. A project is a direct subfolder that holds exactly one PROJECTINFO.XML.
 * ProjectList is ordered by creation time, newest first. PathValidate and getProjectPath work from
 * the stored path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.IO;

namespace Project
{
    [Serializable()]
    public class WorkSpace
    {
        private string _currentWorkProject;

        public string WorkSpacePath { get; set; }  
        public DirectoryInfo[] ProjectList { get; private set; }

        public WorkSpace(string workSpacePath)
        {
            this.WorkSpacePath = workSpacePath;
            updateProjectList();
        }

        //작업 파일 리스트 갱신
        private void updateProjectList()
        {
            // An empty path returns early and leaves ProjectList null; a null path goes on and
            // makes the DirectoryInfo constructor throw ArgumentNullException.
            if (this.WorkSpacePath == "") return;

            DirectoryInfo dirWorkspace = new DirectoryInfo(this.WorkSpacePath);

            if (!dirWorkspace.Exists) return;

            this.ProjectList = null;

            List<DateTime> worspaceDates = new List<DateTime>();

            DirectoryInfo[] projectFiles = this.FindProjectAtSubDir();
            foreach (DirectoryInfo dir in projectFiles) worspaceDates.Add(dir.CreationTime);

            // CaseInsensitiveComparer falls back to the default comparison for non-string values,
            // and p2 and p1 are swapped, so the dates end up newest first: T1 < T2 < T3 sort as
            // T3, T2, T1.
            worspaceDates.Sort((DateTime p1, DateTime p2) => { return new System.Collections.CaseInsensitiveComparer().Compare(p2, p1); }); //프로젝트 날짜

            List<DirectoryInfo> allProject = new List<DirectoryInfo>();
            // For each date in order, the first subfolder with exactly that creation time that is
            // not yet in the list is added. Because of the Contains check, two projects with equal
            // times each get their own slot.
            foreach (DateTime i in worspaceDates)
                foreach (DirectoryInfo dir in new DirectoryInfo(this.WorkSpacePath).GetDirectories())
                {
                    //중복된 프로젝트는 넘어감.
                    if (allProject.Contains(dir)) continue;

                    //프로젝트 생성 날짜가 동일하면 리스트에 추가
                    if (dir.CreationTime.CompareTo(i) == 0 && !allProject.Contains(dirWorkspace))
                    {
                        allProject.Add(dir);
                        break;
                    }
                }

            this.ProjectList = allProject.ToArray();
        }

        public void ImportProjectFromExtStorage(string _extStoragePath)
        {
            
        }

        //워크스페이스 경로 유효성 검증
        public bool PathValidate()
        {
            if (this.WorkSpacePath == null || this.WorkSpacePath == "") return false;

            DirectoryInfo rootDir = new DirectoryInfo(this.WorkSpacePath);
            if (!rootDir.Exists) return false;

            DirectoryInfo[] allProject = rootDir.GetDirectories();
            if (allProject.Length == 0) return false;

            // ProjectList is null when the constructor returned early, so that case returns false.
            if (this.ProjectList == null || this.ProjectList.Length < 1) return false;

            return true;
        }

        //프로젝트 경로 생성
        public string getProjectPath(string projectName)
        {
            _currentWorkProject = projectName;
            // Remembers projectName and returns the workspace path, a backslash and the name;
            // nothing checks that the folder exists.
            return this.WorkSpacePath + "\\" + _currentWorkProject;
        }

        /// <summary>
        /// Looks only one level deep; folders nested further down are never found.
        /// </summary>
        public DirectoryInfo[] FindProjectAtSubDir()
        {
            DirectoryInfo rootDir = new DirectoryInfo(this.WorkSpacePath);
            List<DirectoryInfo> childDir = new List<DirectoryInfo>();
            DirectoryInfo[] allProject = rootDir.GetDirectories();

            foreach (DirectoryInfo dirPath in allProject)
            {
                FileInfo[] allProjects = dirPath.GetFiles("PROJECTINFO.XML");

                if (allProjects.Length == 1)
                    childDir.Add(dirPath);
            }

            return childDir.ToArray();
        }
    }
}

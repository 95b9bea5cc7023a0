/*
 * Copies project folders from an import directory into a working directory on a background thread,
 * copying only those whose name has no matching folder in the working directory yet. The
 * constructor, through LoadFolders, fixes the working directory and lists its subfolders, and
 * importProjects sets the source and starts a thread that runs ProjectImportPorcess. That worker
 * first counts every file to be copied into _totalFileNumbers, then copies with DirectoryCopy,
 * raising _currentCopyFileIndex once per file. The two counters are written by the worker thread
 * while callers read them through the properties to show progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Project
{
    public class ProjectCopyer
    {
        /// <summary>
        /// Root that folders are copied into; the import source is stored separately by
        /// importProjects.
        /// </summary>
        private DirectoryInfo _useDirPath;
        private DirectoryInfo _importDirPath;

        /// <summary>
        /// Listings taken once: _useDirectories when LoadFolders runs, _importDirectores when an
        /// import starts. Copying does not update _useDirectories.
        /// </summary>
        private DirectoryInfo[] _useDirectories;
        private DirectoryInfo[] _importDirectores;

        /// <summary>
        /// Progress pair: when an import has finished without error, _currentCopyFileIndex equals
        /// _totalFileNumbers.
        /// </summary>
        private int _totalFileNumbers = 0;
        private int _currentCopyFileIndex = 0;

        public ProjectCopyer(string filePath)
        {
            LoadFolders(filePath);            
        }

        public int TotalFiesNumbers
        {
            get { return _totalFileNumbers; }
        }

        public int CurrentCopyFileIndex
        {
            get { return _currentCopyFileIndex; }
        }

        /// <summary>
        /// A missing folder throws DirectoryNotFoundException after _useDirPath has already been
        /// replaced, but the previous _useDirectories listing is kept.
        /// </summary>
        public void LoadFolders(string filePath)
        {
            _useDirPath = new DirectoryInfo(filePath);

            if (_useDirPath.Exists == false)
                throw new DirectoryNotFoundException();

            _useDirectories = _useDirPath.GetDirectories();
        }

        public int ProjectsNumber()
        {
            return _useDirectories.Length;
        }

        /// <summary>
        /// Returns the ToString() value of the entry at index in the listing taken by LoadFolders;
        /// an index outside it makes Array.GetValue throw IndexOutOfRangeException.
        /// </summary>
        public string getUseDirectoryName(int index)
        {
            return _useDirectories.GetValue(index).ToString();
        }

        private void updateUesDirectores()
        {
            // Refresh reloads the cached state of the root before its subfolders are listed again.
            _useDirPath.Refresh();

            _useDirectories = _useDirPath.GetDirectories();
        }

        private void ProjectImportPorcess()
        {
            if (_importDirPath.Exists == false)
                throw new DirectoryNotFoundException("directory does not exist or could not be found: " + _importDirPath.ToString());

            _importDirectores = _importDirPath.GetDirectories();
            
            // Both counters restart at zero so every import reports progress from the beginning.
            _totalFileNumbers = 0;
            _currentCopyFileIndex = 0;

            // First pass only counts. Example: folders A (5 files, nested ones included) and B (3
            // files), with B already in the working directory, give a total of 5.
            foreach (DirectoryInfo subDir in _importDirectores)
            {
                // The target is the working root, a backslash and the import entry's ToString()
                // value; only a target that does not exist yet is handled.
                DirectoryInfo dirPath = new DirectoryInfo(_useDirPath.FullName.ToString() + "\\" + subDir.ToString());

                if (dirPath.Exists == false)
                {
                    _totalFileNumbers += CountFiles(subDir, true);
                }
            }

            // Second pass copies exactly the folders the first pass counted, as long as nothing is
            // created in between.
            foreach (DirectoryInfo subDir in _importDirectores)
            {
                DirectoryInfo dirPath = new DirectoryInfo(_useDirPath.FullName.ToString() + "\\" + subDir.ToString());

                if (dirPath.Exists == false)
                {
                    DirectoryCopy(subDir.FullName, dirPath.FullName, true);
                }
            }

            Console.WriteLine();            
        }

        /// <summary>
        /// Returns as soon as the thread starts. Any exception in the worker ends the import and
        /// only its message reaches the console, so callers see progress only through the two
        /// properties.
        /// </summary>
        public void importProjects(string filePath)
        {
            
            _importDirPath = new DirectoryInfo(filePath);
            Thread projectImport = new Thread(() => { try { ProjectImportPorcess(); } catch (Exception ex) { Console.WriteLine(ex.Message); } });
            projectImport.Start();
        }

        /// <summary>
        /// Counts files in currDir and, when countSubDirFiles is true, in every nested folder, so
        /// the count matches what DirectoryCopy copies with copySubDirs true.
        /// </summary>
        private int CountFiles(DirectoryInfo currDir, bool countSubDirFiles)
        {
            int totalFiles = 0;

            totalFiles += currDir.GetFiles().Length;

            if (countSubDirFiles == true)
            {
                foreach (DirectoryInfo subDir in currDir.GetDirectories())
                {
                    totalFiles += CountFiles(subDir, true);
                }
            }

            return totalFiles;
        }

        /// <summary>
        /// Copies the files of one folder and then recurses into each subfolder, creating each
        /// destination folder first.
        /// </summary>
        private void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();            

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory doesn't exist, create it. 
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // With overwrite set to false an existing target file throws IOException, which
                // stops the whole import.
                file.CopyTo(temppath, false);
                // Counted only after a successful copy, so the value never runs ahead of the files
                // actually copied.
                _currentCopyFileIndex++;
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }


    }
}

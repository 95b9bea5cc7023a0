/*
 * Saves and loads one result object of type T for each analysis kind, as a BinaryFormatter file
 * named AnalysisData.osl inside the project's "Project Analysis" folder, in a subfolder named
 * after the analysis type. Saving creates that folder when needed and overwrites the file. Loading
 * first checks that the file exists, then reads it through AnalysisDataBinder. It returns
 * default(T) when the file is absent or cannot be read.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters;
using Information;

namespace Method
{
    public class FileSerialize<T>
    {
        private string AnalysisName;
        private string ProjectPath;
        static readonly string FileName = "AnalysisData.osl";

        public FileSerialize(AnalysisType analysisType, string projectPath)
        {
            AnalysisName = analysisType.ToString();
            ProjectPath = projectPath;
        }


        public void SaveData(T DataFile) 
        {
            string savePath = getFilePath(AnalysisName, ProjectPath);

            DirectoryInfo di = new DirectoryInfo(savePath);
            if (!di.Exists)
            {
                di.Create();
            }
            

            savePath = savePath + "\\" + FileSerialize<T>.FileName;


            using (Stream stream = File.Open(savePath, FileMode.Create))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // Simple style writes assembly names without versions, so the binder resolves
                // types by name alone.
                formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                formatter.Serialize(stream, DataFile);
                stream.Close();
            }
        }

        public T LoadData()
        {
            string savePath = getFilePath(AnalysisName, ProjectPath);

            //File open
            T file;
            if (isExistData())
            {
                try
                {
                    using (Stream stream = File.Open(savePath + "\\" + FileSerialize<T>.FileName, FileMode.Open))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                        // The binder throws on any type outside its list. The catch below turns
                        // that into default(T).
                        formatter.Binder = new AnalysisDataBinder();
                        file = (T)formatter.Deserialize(stream);
                        stream.Close();
                    }
                }
                catch
                {
                    // A corrupt file, a refused type or a failed cast to T all give default(T),
                    // the same result as a missing file.
                    file = default(T);
                }
            }
            else
                file = default(T);
            return file;
        }

        public bool isExistData()
        {
            string savePath = getFilePath(AnalysisName, ProjectPath);
            savePath = savePath + "\\" + FileSerialize<T>.FileName;

            FileInfo fi = new FileInfo(savePath);
            return fi.Exists;
        }

        private string getFilePath(string AnalysisName, string projectPath)
        {
            // With projectPath P and analysis name Count, this gives P\Project Analysis\Count.
            string savePath = projectPath + "\\Project Analysis";
            savePath = savePath + "\\" + AnalysisName;

            return savePath;
        }
    }
}

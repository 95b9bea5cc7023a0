using System;
using System.IO;
using System.Windows.Forms;

namespace DataViewer
{
    static class Program
    {
        /// <summary>
        /// DataViewer.exe [data folder] [STAT|EDIT|SCRATCH|SPHEROID]: opens the data viewer on the
        /// data folder (default: the current folder) in the given edition (default STAT).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string dataPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Environment.CurrentDirectory;
            Information.ViewerInfo.ViewerType viewType = Information.ViewerInfo.ViewerType.STAT;
            if (args.Length > 1) Enum.TryParse(args[1], true, out viewType);
            Application.Run(new STATLibrary.Common.FormMain(viewType, dataPath));
        }
    }
}

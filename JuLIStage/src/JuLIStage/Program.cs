using System;
using System.Windows.Forms;

namespace JuLIStage
{
    static class Program
    {
        /// <summary>
        /// The main program's start. FormMain takes the software folder (the exe's own: it writes its
        /// support files, logs and settings there), the data folder (IMAGE, SCAN, TIMELAPSE, LABEL; only
        /// used while SYSTEMINFO.XML names none) and the key folder (stored, never read).
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain(Application.StartupPath, Application.StartupPath, Application.StartupPath));
        }
    }
}

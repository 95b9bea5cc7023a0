using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tests.Settings
{
    /// <summary>
    /// Catches the program's restart (FormMain.ProcessStart of its exe, then Application.Exit): the exe is a
    /// script that leaves a mark when it runs, and the open forms cancel an exit, so the window stays for the
    /// test. Disposing takes the cancel away.
    /// </summary>
    sealed class Restart : IDisposable
    {
        readonly MainWindow main;
        readonly Form[] forms;
        public bool Exited;

        /// <summary>A script that, run, leaves "&lt;path&gt;.started" beside itself.</summary>
        public static string Script(string path, string tag)
        {
            File.WriteAllText(path, "#!/bin/sh\n# " + tag + "\ntouch \"$0.started\"\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }

        public Restart(MainWindow main)
        {
            this.main = main;
            forms = main.Ui(() => Application.OpenForms.Cast<Form>().ToArray());
            main.Ui(() => { foreach (Form f in forms) f.FormClosing += Cancel; });
        }

        void Cancel(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.ApplicationExitCall) return;
            e.Cancel = true;
            Exited = true;
        }

        public void Dispose() => main.Ui(() => { foreach (Form f in forms) f.FormClosing -= Cancel; });
    }
}

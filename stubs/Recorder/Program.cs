// Stand-in for the screen recorder program that the main window's record tool (FormMain.btnRecordMode_MouseUp)
// writes out of the program's resources as "SelvaTo Recoder.exe" and starts: that resource is empty here, and the
// recorder is outside code that can't be had. A recorder is not rebuilt: a small window says what this is, records
// nothing, and the program ends when it is closed.
using System;
using System.Windows.Forms;

namespace Recorder
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            MessageBox.Show("This stands in for the screen recorder that the record tool starts. It records nothing.", "Screen recorder");
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using JuLIStage;
using Xunit;

namespace Tests.Camera
{
    public class WindowTests
    {
        // The busy spinner follows the mouse: its check thread moves it to ClassFunctions.GetCursorPosition(),
        // which calls user32's GetCursorPos (under Mono, the native stand-in libuser32.so).
        [Fact]
        public void ProgressSpinnerMovesToTheMouseCursor()
        {
            using (Form owner = new Form())
            using (FormProgress progress = new FormProgress(owner))
            {
                owner.Show();
                Cursor.Position = new Point(321, 234);
                progress.StartPosition = FormStartPosition.Manual;
                progress.Location = new Point(5, 5);
                progress.Show(owner);
                DateTime end = DateTime.Now.AddSeconds(5);
                while (progress.Location != new Point(321, 234) && DateTime.Now < end)
                {
                    Application.DoEvents();
                }
                progress.m_bCheckProgress = false;
                Assert.Equal(new Point(321, 234), progress.Location);
            }
        }
    }
}

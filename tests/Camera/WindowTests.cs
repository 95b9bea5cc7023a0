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
            {
                FormProgress progress = new FormProgress(owner);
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
                Point location = progress.Location;
                // Closed as HideProgressFunc closes it: the check thread disposes the form.
                progress.m_bClose = true;
                progress.m_bCheckProgress = false;
                while (!progress.IsDisposed && DateTime.Now < end.AddSeconds(5))
                {
                    Application.DoEvents();
                }
                Assert.Equal(new Point(321, 234), location);
            }
        }
    }
}

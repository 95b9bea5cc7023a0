using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.MainWindow
{
    [Collection("MainWindow")]
    public class WindowTests
    {
        readonly MainWindow w;
        public WindowTests(MainWindow w) { this.w = w; }

        // Job 19: drag (the window follows the mouse, and is centred again on release) and close (the confirmation's
        // Cancel keeps it open). Minimise goes through the window manager, which Xvfb alone doesn't have.
        [Fact]
        public void DragAndCloseConfirmation()
        {
            Point start = w.Form.Location;
            w.Raise("Form", "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            w.Raise("Form", "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 130, 80, 0));
            Assert.Equal(new Point(start.X + 30, start.Y - 20), w.Form.Location);
            w.Raise("Form", "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 130, 80, 0));
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            Assert.Equal(new Point((screen.Width - w.Form.Width) / 2, (screen.Height - w.Form.Height) / 2), w.Form.Location);

            w.Answer("FormAlertMessage", f => MainWindow.Press(f, "btnCancel_Click"));
            w.Click("btnClose");
            Assert.True(w.Form.Visible && !w.Form.IsDisposed);
        }
    }
}

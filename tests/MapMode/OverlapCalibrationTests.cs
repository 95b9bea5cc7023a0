using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.MapMode
{
    /// <summary>FormOverlapCalibration as the map panel's Calibration button opens it, on the camera and serial stand-ins.</summary>
    [Collection("MainWindow")]
    public class OverlapCalibrationTests
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly MainWindow.MainWindow w;
        public OverlapCalibrationTests(MainWindow.MainWindow w) { this.w = w; }

        /// <summary>Opens the (modal) calibration window from its button, runs the steps on it, closes it.</summary>
        void WithCalibration(Action<FormOverlapCalibration> steps)
        {
            Control button = w.Control<Control>("btnOverlapCalibration");
            w.Form.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnMouseUp", All).Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) })));
            FormOverlapCalibration form = null;
            MainWindow.MainWindow.Wait(() => (form = Application.OpenForms.OfType<FormOverlapCalibration>().FirstOrDefault(f => f.Visible)) != null);
            try { steps(form); }
            finally
            {
                w.Ui(() => MainWindow.MainWindow.Press(form, "btnClose_MouseUp"));
                MainWindow.MainWindow.Wait(() => (IntPtr)w["m_OverlapCalibrationHandle"] == IntPtr.Zero && w.Form.Enabled);
            }
        }

        /// <summary>The stage position once it has stopped (the steps before may leave it moving).</summary>
        PLATEPOINT Settled()
        {
            PLATEPOINT before = w.Position(), now = null;
            MainWindow.MainWindow.Wait(() => { System.Threading.Thread.Sleep(300); now = w.Position(); bool same = (now.X, now.Y, now.Z) == (before.X, before.Y, before.Z); before = now; return same; });
            return now;
        }

        void Press(Form f, string handler) => w.Ui(() => MainWindow.MainWindow.Press(f, handler), 60);

        static object Field(Form f, string name) => typeof(FormOverlapCalibration).GetField(name, All).GetValue(f);

        static void Mouse(Form f, string handler, int x, int y) =>
            typeof(FormOverlapCalibration).GetMethod(handler, All).Invoke(f, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

        // Horizontal axis mode, capture the pair (the stage steps one field right and back), drag the compare frame
        // 40 view pixels left, fix the distance: the field width grows by the dragged amount; Save writes it to
        // SYSTEMINFO.XML.
        [Fact]
        public void FixedDistanceIsSavedToSystemInfo()
        {
            Size original = w.Form.m_MagnificationInfo.ViewResolution;
            int point = w.Form.m_PreviewVesselInfo.m_VesselInfo.PointIndex;
            try
            {
                WithCalibration(f =>
                {
                    PLATEPOINT start = Settled();
                    Press(f, "btnHorisontalMode_MouseUp");
                    Press(f, "btnFixDiatance_MouseUp");
                    Assert.NotNull(Field(f, "m_compareImg"));
                    MainWindow.MainWindow.Wait(() => w.Position().X == start.X);
                    w.Ui(() => { Mouse(f, "picView_MouseDown", 700, 500); Mouse(f, "picView_MouseMove", 660, 500); Mouse(f, "picView_MouseUp", 660, 500); });
                    Press(f, "btnFixDiatance_MouseUp");
                    int grown = (int)(40 / 2f * original.Width / 1398 + 0.5);
                    Assert.Equal(original.Width + grown, ((Size)Field(f, "m_ViewResolution")).Width);
                    w.Answer("FormAlertMessage", a => MainWindow.MainWindow.Press(a, "btnOK_Click"));
                    Press(f, "btnSave_MouseUp");
                    Assert.Equal(new Size(original.Width + grown, original.Height), (Size)w.Saved("ScaleSizeX04"));
                });
            }
            finally
            {
                w.Ui(() => w.Form.SetDistanceInfo(original));
                w.Form.m_PreviewVesselInfo.m_VesselInfo.PointIndex = point;
            }
        }

        // Rotate right twice turns the image angle by 0.01; Find Angle captures a pair one field apart (the stage
        // goes there and back) and sets the angle measured from it in place of the turned one.
        [Fact]
        public void RotateTurnsTheAngleAndFindAngleMeasuresIt()
        {
            try
            {
                WithCalibration(f =>
                {
                    PLATEPOINT start = Settled();
                    Press(f, "btnRotateRight_MouseUp");
                    Press(f, "btnRotateRight_MouseUp");
                    Assert.Equal(0.01, w.Form.m_PreviewVesselInfo.m_ImageAngle, 4);
                    Assert.Equal("0.0100", ((Control)Field(f, "txtAngle")).Text);
                    Press(f, "btnRotateFindAngle_MouseUp");
                    Assert.NotNull(Field(f, "m_compareImg"));
                    double angle = w.Form.m_PreviewVesselInfo.m_ImageAngle;
                    Assert.NotEqual(0.01, angle, 4);
                    Assert.Equal(angle.ToString("0.0000"), ((Control)Field(f, "txtAngle")).Text);
                    Assert.True(((Control)Field(f, "btnSave")).Enabled);
                    MainWindow.MainWindow.Wait(() => w.Position().X == start.X);
                });
            }
            finally { w.Form.m_PreviewVesselInfo.m_ImageAngle = 0; }
        }

        // The jog buttons step the stage 1000 right, down, left and up; the held fine focus button steps Z up until released.
        [Fact]
        public void JogAndFocusButtonsMoveTheStage()
        {
            WithCalibration(f =>
            {
                PLATEPOINT start = Settled();
                void Jog(string handler, int x, int y, int z)
                {
                    w.Ui(() => Mouse(f, handler, 5, 5));
                    MainWindow.MainWindow.Wait(() => { PLATEPOINT at = w.Position(); return (at.X, at.Y, at.Z) == (start.X + x, start.Y + y, start.Z + z); });
                }
                Jog("btnRight_MouseDown", 1000, 0, 0);
                Jog("btnLeft_MouseDown", 0, 0, 0);
                Jog("btnDown_MouseDown", 0, 1000, 0);
                Jog("btnUp_MouseDown", 0, 0, 0);
                // Held, the fine focus button repeats its step (MinStep 5, sent as 6: StageSingleMove sends odd Z
                // steps above 3 as the next even count) until it is released.
                w.Ui(() => Mouse(f, "btnFocusUp1_MouseDown", 5, 5));
                MainWindow.MainWindow.Wait(() => w.Position().Z >= start.Z + 6);
                w.Ui(() => Mouse(f, "btnFocusUp1_MouseUp", 5, 5));
                PLATEPOINT stopped = Settled();
                Assert.Equal(0, (stopped.Z - start.Z) % 6);
                w.MoveZTo(start.Z);
            });
        }
    }
}

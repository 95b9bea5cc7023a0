using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.TimelapseForms
{
    /// <summary>The calibration and focus forms, opened by FormMain's buttons.</summary>
    [Collection("main window")]
    public class CalibrationTests
    {
        readonly MainWindow w;
        public CalibrationTests(MainWindow window) => w = window;

        // btnFocusInfo_MouseUp: pick well A1, clear its stored focus, OK: only A1's points lose it.
        [Fact]
        public void FocusInfoResetsTheStoredFocusOfTheSelectedWell()
        {
            FormMain main = w.Main;
            w.Ui(() => { foreach (PLATEPOINT p in main.m_PlateDefaultPoint) { p.Z = 500; p.m_ChannelFocus[1] = 600; } });
            w.Post(() => w.Call(main, "btnFocusInfo_MouseUp", null, MainWindow.Click()));
            FormFocusInfo form = w.Open<FormFocusInfo>();
            RectangleF area = form.m_PreviewDishInfo.m_VesselInfo.DrawPlateArea;
            w.Call(form, "picPlate_MouseUp", null, MainWindow.Click((int)area.X + 5, (int)area.Y + 5));
            w.Post(() => w.Call(form, "btnClear_MouseUp", null, MainWindow.Click()));
            w.Answer(DialogResult.OK);
            w.Call(form, "btnOK_MouseUp", null, MainWindow.Click());
            MainWindow.Wait(() => w.Ui(() => form.IsDisposed));

            Assert.All(main.m_PlateDefaultPoint.Where(p => p.WellIndex == 1), p => Assert.Equal((-1, -1), (p.Z, p.m_ChannelFocus[1])));
            Assert.All(main.m_PlateDefaultPoint.Where(p => p.WellIndex != 1), p => Assert.Equal((500, 600), (p.Z, p.m_ChannelFocus[1])));
        }
    }
}

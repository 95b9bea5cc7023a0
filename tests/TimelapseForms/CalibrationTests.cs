using System;
using System.Collections.Generic;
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
    
        // btnCalibration_MouseUp: move to A1, mark its edges, fix; the same for the second well; save
        // writes the plate offset and spacing to PLATEINFO.XML; default puts them back.
        [Fact]
        public void PlateCalibrationFixesBothWellsAndSavesThePlateOffset()
        {
            FormMain main = w.Main;
            w.Post(() => w.Call(main, "btnCalibration_MouseUp", null, MainWindow.Click()));
            FormPlateCalibration form = w.Open<FormPlateCalibration>();
            PLATEPOINT a1 = (PLATEPOINT)MainWindow.Get(form, "m_movePoint1"), a2 = (PLATEPOINT)MainWindow.Get(form, "m_movePoint2");
            Assert.StartsWith("Please click the buttons", w.Answer());
            PLATEINFO.PLATE plate = main.m_PlateInfo[0].GetPlateInfoByPlateType(main.m_PreviewVesselInfo.m_VesselInfo.VesselType);
            Point offset = plate.m_OffSet;

            // Save before both wells are fixed does nothing.
            w.Call(form, "btnSave_MouseUp", null, MainWindow.Click());
            Assert.Equal(offset, plate.m_OffSet);

            w.Run(() => w.Call(form, "btMoveToA01_MouseUp", null, MainWindow.Click()));
            w.Arrive(a1);
            // Left edge marked at 150, right at 250: both marks shift 11 px left, the stage moves by them
            // (StageMove takes current minus target).
            w.Call(form, "picViewLeft_MouseDoubleClick", null, MainWindow.Click(150, 0));
            w.Call(form, "picViewRight_MouseDoubleClick", null, MainWindow.Click(250, 0));
            w.Run(() => w.Call(form, "btnFixA01_MouseUp", null, MainWindow.Click()));
            int dx = -(int)(11 * (double)main.m_MagnificationInfo.ViewResolution.Width / 377);
            PLATEPOINT fixed1 = w.Stage();
            Assert.Equal((a1.X - dx, a1.Y), (fixed1.X, fixed1.Y));

            w.Run(() => w.Call(form, "btMoveToA02_MouseUp", null, MainWindow.Click()));
            w.Arrive(a2);
            w.Run(() => w.Call(form, "btnFixA02_MouseUp", null, MainWindow.Click()));
            PLATEPOINT fixed2 = w.Stage();
            Assert.Equal((a2.X, a2.Y), (fixed2.X, fixed2.Y));
            w.Run(() => w.Call(form, "btnSave_MouseUp", null, MainWindow.Click()), () => w.Answer());

            List<PLATEINFO> saved = new List<PLATEINFO>();
            Assert.True(new ClassXml(w.Folder + "\\PLATEINFO.XML").LoadPlateInfo(ref saved));
            PLATEINFO.PLATE written = saved[0].GetPlateInfoByPlateType(main.m_PreviewVesselInfo.m_VesselInfo.VesselType);
            Assert.Equal(new Point(offset.X - dx, offset.Y), written.m_OffSet);
            Assert.Equal((a2.X - a1.X + dx, a2.Y - a1.Y), ((int)written.m_SpacingX, (int)written.m_SpacingY));

            Assert.Equal("Applied by default position.", Answered(() => w.Call(form, "btnDefaultSet_MouseUp", null, MainWindow.Click())));
            Assert.Equal(offset, main.m_PlateInfo[0].GetPlateInfoByPlateType(main.m_PreviewVesselInfo.m_VesselInfo.VesselType).m_OffSet);
            w.Call(form, "btnCancel_MouseUp", null, MainWindow.Click());
        }

        string Answered(Action handler)
        {
            string text = null;
            w.Run(handler, () => text = w.Answer());
            return text;
        }
}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JuLIStage;
using Tests.OptionMode;
using Xunit;
using Global = Information;

namespace Tests.TimelapseForms
{
    /// <summary>The calibration and focus forms, opened by FormMain's buttons (dialog helpers: tests/OptionMode/Dialogs.cs).</summary>
    [Collection("MainWindow")]
    public class CalibrationTests
    {
        readonly MainWindow.MainWindow w;
        public CalibrationTests(MainWindow.MainWindow w) { this.w = w; }

        static MouseEventArgs Click(int x = 0, int y = 0) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

        /// <summary>Waits until the program's own position (read by its move on a pool thread) is the point's X and Y,
        /// then checks it at the stand-in; no read of ours runs while the program moves.</summary>
        void Arrive(PLATEPOINT target)
        {
            MainWindow.MainWindow.Wait(() => (w.Serial.m_StagePosition.X, w.Serial.m_StagePosition.Y) == (target.X, target.Y), 20);
            Thread.Sleep(500);
            PLATEPOINT at = w.Position();
            Assert.Equal((target.X, target.Y), (at.X, at.Y));
        }

        string Answered(Form form, string handler)
        {
            Func<string> said = w.Alert();
            w.Run(form, handler);
            return said();
        }

        // btnFocusInfo_MouseUp: pick well A1, clear its stored focus, OK: only A1's points lose it.
        [Fact]
        public void FocusInfoResetsTheStoredFocusOfTheSelectedWell()
        {
            FormMain main = w.Form;
            w.Ui(() => { foreach (PLATEPOINT p in main.m_PlateDefaultPoint) { p.Z = 500; p.m_ChannelFocus[1] = 600; } });
            IAsyncResult shown = w.Begin("btnFocusInfo");
            FormFocusInfo form = w.Open<FormFocusInfo>();
            RectangleF area = form.m_PreviewDishInfo.m_VesselInfo.DrawPlateArea;
            w.Run(form, "picPlate_MouseUp", Click((int)area.X + 5, (int)area.Y + 5));
            Answered(form, "btnClear_MouseUp");
            w.Run(form, "btnOK_MouseUp");
            w.End(shown);

            Assert.All(main.m_PlateDefaultPoint.Where(p => p.WellIndex == 1), p => Assert.Equal((-1, -1), (p.Z, p.m_ChannelFocus[1])));
            Assert.All(main.m_PlateDefaultPoint.Where(p => p.WellIndex != 1), p => Assert.Equal((500, 600), (p.Z, p.m_ChannelFocus[1])));
        }

        // btnCalibration_MouseUp: move to A1, mark its edges, fix; the same for the second well; save
        // writes the plate offset and spacing to PLATEINFO.XML; default puts them back.
        [Fact]
        public void PlateCalibrationFixesBothWellsAndSavesThePlateOffset()
        {
            FormMain main = w.Form;
            // In the data view: in the preview view each stage reply redraws the plate and the focus slider through
            // blocking Invokes (PositionbyStagePoint) while the Fix handler waits on the UI thread for the reply, so
            // the fixed point would be read before the move.
            Global.VIEWMODE mode = main.m_ViewMode;
            main.m_ViewMode = Global.VIEWMODE.DATA;
            try { Calibrate(main); }
            finally { main.m_ViewMode = mode; }
        }

        void Calibrate(FormMain main)
        {
            Func<string> hint = w.Alert();
            IAsyncResult shown = w.Begin("btnPlateCalibration");
            FormPlateCalibration form = w.Open<FormPlateCalibration>();
            PLATEPOINT a1 = (PLATEPOINT)Dialogs.Get(form, "m_movePoint1"), a2 = (PLATEPOINT)Dialogs.Get(form, "m_movePoint2");
            Assert.StartsWith("Please click the buttons", hint());
            PLATEINFO.PLATE plate = main.m_PlateInfo[0].GetPlateInfoByPlateType(main.m_PreviewVesselInfo.m_VesselInfo.VesselType);
            Point offset = plate.m_OffSet;

            // Save before both wells are fixed does nothing.
            w.Run(form, "btnSave_MouseUp");
            Assert.Equal(offset, plate.m_OffSet);

            w.Run(form, "btMoveToA01_MouseUp");
            Arrive(a1);
            // Left edge marked at 150, right at 250: both marks shift 11 px left, the stage moves by them
            // (StageMove takes current minus target).
            w.Run(form, "picViewLeft_MouseDoubleClick", Click(150, 0));
            w.Run(form, "picViewRight_MouseDoubleClick", Click(250, 0));
            w.Run(form, "btnFixA01_MouseUp");
            int dx = -(int)(11 * (double)main.m_MagnificationInfo.ViewResolution.Width / 377);
            PLATEPOINT fixed1 = w.Position();
            Assert.Equal((a1.X - dx, a1.Y), (fixed1.X, fixed1.Y));

            w.Run(form, "btMoveToA02_MouseUp");
            Arrive(a2);
            w.Run(form, "btnFixA02_MouseUp");
            PLATEPOINT fixed2 = w.Position();
            Assert.Equal((a2.X, a2.Y), (fixed2.X, fixed2.Y));
            Answered(form, "btnSave_MouseUp");

            List<PLATEINFO> saved = new List<PLATEINFO>();
            Assert.True(new ClassXml(w.Dir + "\\PLATEINFO.XML").LoadPlateInfo(ref saved));
            PLATEINFO.PLATE written = saved[0].GetPlateInfoByPlateType(main.m_PreviewVesselInfo.m_VesselInfo.VesselType);
            Assert.Equal(new Point(offset.X - dx, offset.Y), written.m_OffSet);
            Assert.Equal((a2.X - a1.X + dx, a2.Y - a1.Y), ((int)written.m_SpacingX, (int)written.m_SpacingY));

            Assert.Equal("Applied by default position.", Answered(form, "btnDefaultSet_MouseUp"));
            Assert.Equal(offset, main.m_PlateInfo[0].GetPlateInfoByPlateType(main.m_PreviewVesselInfo.m_VesselInfo.VesselType).m_OffSet);
            w.Run(form, "btnCancel_MouseUp");
            w.End(shown);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.MainWindow
{
    [Collection("MainWindow")]
    public class StageTests
    {
        readonly MainWindow w;
        public StageTests(MainWindow w) { this.w = w; }

        void ChooseVessel(string button)
        {
            w.Click("btnVesselType");
            Assert.True(w.Control<Panel>("panVesselType").Visible);
            w.Click(button);
            w.Click("btnPlateOk");
        }

        // Job 6: choosing a 24-well plate saves it to SYSTEMINFO.XML, takes its points from PLATEINFO.XML and moves
        // the stage to its first well.
        [Fact]
        public void VesselChoiceIsSavedAndTheStageMovesToTheFirstWell()
        {
            try
            {
                ChooseVessel("btnPlate24");
                Assert.Equal(Global.VESSELTYPE.WELL24, (Global.VESSELTYPE)w.Saved("Vessel"));
                List<PLATEPOINT> points = (List<PLATEPOINT>)w["m_PlateDefaultPoint"];
                Assert.Equal(24, points.Count(p => p.bContain));
                PLATEPOINT well = points[0];
                MainWindow.Wait(() => { PLATEPOINT at = w.Position(); return at.X == well.X && at.Y == well.Y; });
            }
            finally
            {
                ChooseVessel("btnPlate6");
            }
        }
    }
}

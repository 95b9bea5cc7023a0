using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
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

        // Job 7: a held joystick button keeps the stage going (StagePulseComplete repeats the step on each
        // completed move) until it is released; so does a held Z button.
        [Fact]
        public void HeldJoystickAndZButtonsRepeatTheMoveUntilReleased()
        {
            PLATEPOINT start = w.Position();
            w.Press("btnJoyStickUp");
            MainWindow.Wait(() => w.Serial.m_StagePosition.Y >= start.Y + 3000);
            w.Release("btnJoyStickUp");
            Thread.Sleep(300);
            PLATEPOINT stopped = w.Position();
            Thread.Sleep(300);
            Assert.Equal(stopped.Y, w.Position().Y);
            Assert.Equal(start.X, stopped.X);

            w.Press("btnZUp2");
            MainWindow.Wait(() => w.Serial.m_StagePosition.Z >= stopped.Z + 150);
            w.Release("btnZUp2");
            Thread.Sleep(300);
            int z = w.Position().Z;
            Thread.Sleep(300);
            Assert.Equal(z, w.Position().Z);
            Assert.Equal(0, (z - stopped.Z) % 50);

            // Back to focus for the tests after.
            w.MoveZTo(stopped.Z);
        }

        // Job 7: a click on a well of the plate view moves the stage to that well.
        [Fact]
        public void ClickOnThePlateMovesToTheWell()
        {
            VESSELINFO vessel = w.Form.m_PreviewVesselInfo.m_VesselInfo;
            PLATEPOINT second = ((List<PLATEPOINT>)w["m_PlateDefaultPoint"])[1];
            w.Release("picPlate", MouseButtons.Left, (int)(vessel.DrawPlateArea.X + 1.5 * vessel.DrawHorizonDistance), (int)(vessel.DrawPlateArea.Y + 0.5 * vessel.DrawVerticalDistance));
            MainWindow.Wait(() => w.Serial.m_StagePosition.X == second.X && w.Serial.m_StagePosition.Y == second.Y);
        }

        // Job 7: dragging the focus slider moves Z to its value.
        [Fact]
        public void FocusSliderMovesZ()
        {
            ControlSettingSlider focus = w.Control<ControlSettingSlider>("trbFocus1");
            int z = w.Position().Z;
            Control mover = (Control)typeof(ControlSettingSlider).GetField("mover", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(focus);
            w.Ui(() => typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mover, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0) }));
            w.Ui(() => focus.moveToValue(z + 400));
            w.Ui(() => typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mover, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0) }));
            MainWindow.Wait(() => w.Serial.m_StagePosition.Z == z + 400);
            Assert.Equal(z + 400, w.Position().Z);
            w.MoveZTo(z);
        }

        // Job 7: the mouse wheel over the preview zooms the live view in and out.
        [Fact]
        public void WheelZoomsThePreview()
        {
            Point centre = new Point(w.Control<PictureBox>("picView").Left + 300, w.Control<PictureBox>("picView").Top + 300);
            w.Raise("Form", "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, centre.X, centre.Y, 120));
            Assert.True(((PREVIEWINFO)w["m_PreviewInfo"]).ZoomLevel > 1);
            w.Raise("Form", "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, centre.X, centre.Y, -120));
            Assert.Equal(1, ((PREVIEWINFO)w["m_PreviewInfo"]).ZoomLevel);
        }
    }
}

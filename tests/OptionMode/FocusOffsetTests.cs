using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JuLIStage;
using Lumenera.USB;
using Xunit;
using Global = Information;

namespace Tests.OptionMode
{
    [Collection("MainWindow")]
    public class FocusOffsetTests
    {
        readonly MainWindow.MainWindow w;
        public FocusOffsetTests(MainWindow.MainWindow w) { this.w = w; }

        PROJECTINFO Protocol => w.Form.m_TimelapseInfo;

        // Job 9: with autofocus in the protocol, opening the offset panel clears the four offsets and autofocuses in bright
        // field (AFOffSet, behind the progress window); focus moved by hand then "memory" keeps the channel's offset from
        // that focus.
        [Fact]
        public void OffsetPanelAutofocusesAndMemoryKeepsTheOffset()
        {
            int focus = Scene.FocusZ;
            bool was = Protocol.m_bAutoFocus;
            w.Option();
            try
            {
                if (!was) w.Click("chkAutoFocus");
                Protocol.m_nFocusOffset[0] = 77;
                w.MoveZTo(focus + 300);
                w.Form.m_nAFManualSet = -12345;
                w.Click("btnAFOffset");
                Assert.True(w.Control<Control>("panAFManualSet").Visible);
                Assert.Equal(new double[4], Protocol.m_nFocusOffset);
                MainWindow.MainWindow.Wait(() => w.Form.m_nAFManualSet != -12345, 25);
                w.Idle();
                Assert.InRange(w.Form.m_nAFManualSet, focus - 60, focus + 60);

                w.MoveZTo((int)w.Form.m_nAFManualSet - 40);
                w.Click("btnAFMemory");
                Assert.Equal(40, Protocol.m_nFocusOffset[(int)w.Form.m_PreviewMode]);
                Assert.Equal("40", w.Control<Control>("txtBrightAFManual").Text);
                Assert.True(Protocol.m_bFocusOffset);
                w.Click("btnAFOffset");
                Assert.False(w.Control<Control>("panAFManualSet").Visible);
            }
            finally
            {
                if (!was) w.Click("chkAutoFocus");
                w.Click("btnPreviewMode");
                w.MoveZTo(focus);
            }
        }

        // Job 9: with manual focus in the protocol, "set" keeps the stage's Z as the shown well's focus for the channel in view
        // (after the code's question).
        [Fact]
        public void ManualSetKeepsTheStageZAsTheWellsFocus()
        {
            int focus = Scene.FocusZ;
            bool was = Protocol.m_bManualFocus;
            w.Option();
            try
            {
                if (!was) w.Click("chkManualFocus");
                w.MoveZTo(focus + 25);
                Func<string> question = w.Alert();
                w.Click("btnAFManualSet");
                Assert.Equal(w.Call("GetCaption", ClassLanguagePack.KEY.DETAIL_POSITION_FOCUS_CHANGED), question());
                PLATEPOINT well = w.Form.m_PlateDefaultPoint[w.Form.m_PreviewVesselInfo.m_VesselInfo.PointIndex - 1];
                Assert.Equal(focus + 25, well.m_ChannelFocus[(int)w.Form.m_PreviewMode]);
            }
            finally
            {
                if (!was) w.Click("chkManualFocus");
                w.Click("btnPreviewMode");
                w.MoveZTo(focus);
            }
        }

        // Job 9: with manual focus, a move to a well that an option point overlaps takes that point's focus; with no
        // channel's focus kept there, the point's Z.
        [Fact]
        public void MoveToAnOptionPointWithoutChannelFocusTakesItsZ()
        {
            int focus = Scene.FocusZ;
            bool was = Protocol.m_bManualFocus;
            var points = (List<PLATEPOINT>)w["m_PlateOptionPoint"];
            PLATEPOINT well = w.Form.m_PlateDefaultPoint[1];
            PLATEPOINT point = well.Clone() as PLATEPOINT;
            point.Z = focus + 30;
            point.m_ChannelFocus = new[] { -1, -1, -1, -1 };
            w.Option();
            try
            {
                if (!was) w.Click("chkManualFocus");
                w.Ui(() => points.Add(point));
                w.Ui(() => w.Form.MovePlatePoint(1, true, false));
                MainWindow.MainWindow.Wait(() => { PLATEPOINT at = w.Position(); return at.X == well.X && at.Z == focus + 30; }, 30);
            }
            finally
            {
                w.Ui(() => points.Remove(point));
                if (!was) w.Click("chkManualFocus");
                w.Click("btnPreviewMode");
                // Back to the first well, where the tests after expect the stage.
                PLATEPOINT first = w.Form.m_PlateDefaultPoint[0];
                w.Ui(() => w.Form.MovePlatePoint(0, true, false));
                MainWindow.MainWindow.Wait(() => { PLATEPOINT at = w.Position(); return at.X == first.X && at.Y == first.Y; }, 30);
                w.MoveZTo(focus);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JuLIStage;
using Xunit;

namespace Tests.OptionMode
{
    [Collection("MainWindow")]
    public class PositionListTests
    {
        readonly MainWindow.MainWindow w;
        public PositionListTests(MainWindow.MainWindow w) { this.w = w; }

        List<PLATEPOINT> Positions => (List<PLATEPOINT>)w["m_PlateOptionPoint"];

        // Job 10: all wells selected, "add" puts the stage's place in the shown well into every well (one question:
        // all wells); a pattern point added by "default add" is taken back by "undo"; the list (FormOptionPositionEdit)
        // picks well 2 on its plate, deletes its position, and OK hands FormMain the five left; "clear" with all wells
        // selected empties it.
        [Fact]
        public void PositionsAreAddedEditedInTheListAndCleared()
        {
            w.Option();
            try
            {
                Assert.Empty(Positions);
                w.Click("btnAllWellSelect");
                Func<string> all = w.Alert();
                w.Click("btnAddPoint");
                all();
                PLATEPOINT here = w.Position();
                Assert.Equal(6, Positions.Count);
                PLATEPOINT first = Positions.Single(p => p.WellIndex == 1);
                Assert.Equal((here.X, here.Y), (first.X, first.Y));

                WELLPOINTINFO pattern = (WELLPOINTINFO)w["m_WellPointInfo"];
                w.Click("btnDefaultAdd");
                Assert.Single(pattern.m_WellPoint);
                w.Click("btnPointUndo");
                Assert.Empty(pattern.m_WellPoint);

                IAsyncResult open = w.Begin("btnPositionEdit");
                FormOptionPositionEdit edit = w.Open<FormOptionPositionEdit>();
                VESSELINFO plate = (VESSELINFO)Dialogs.Get(edit, "m_VesselInfo");
                Point well2 = new Point((int)(plate.DrawPlateArea.X + plate.DrawHorizonDistance * 1.5), (int)(plate.DrawPlateArea.Y + plate.DrawVerticalDistance * 0.5));
                w.Run(edit, "picPlate_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, well2.X, well2.Y, 0));
                Assert.Equal(2, edit.m_PointInfo.Single(p => p.bSelected).WellIndex);
                Func<string> delete = w.Alert();
                w.Run(edit, "btnPositionDelete_MouseUp");
                delete();
                Assert.Equal(5, edit.m_PointInfo.Count);
                w.Run(edit, "btnApply_MouseUp");
                w.End(open);
                Assert.Equal(new[] { 1, 3, 4, 5, 6 }, Positions.Select(p => p.WellIndex).OrderBy(i => i));

                // Again: the third row clicked in the list (ControlList2) and deleted, then Cancel: FormMain keeps its five.
                open = w.Begin("btnPositionEdit");
                edit = w.Open<FormOptionPositionEdit>();
                ControlList2 list = (ControlList2)Dialogs.Get(edit, "PositionsList");
                w.Ui(() => typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 50, list.HeaderHeight + 2 * list.ItemHeight + 5, 0) }));
                Assert.Equal(list.Items[2].SubItems[0].Text, edit.m_PointInfo.Single(p => p.bSelected).WellIndex.ToString());
                delete = w.Alert();
                w.Run(edit, "btnPositionDelete_MouseUp");
                delete();
                Assert.Equal(4, edit.m_PointInfo.Count);
                w.Run(edit, "btnCancel_MouseUp");
                w.End(open);
                Assert.Equal(5, Positions.Count);

                w.Click("btnAllWellSelect");
                w.Click("btnPositionEdit");
                Assert.Empty(Positions);
            }
            finally
            {
                w.Click("btnPreviewMode");
            }
        }
    }
}

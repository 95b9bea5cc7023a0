/*
 * Drives the main window through a full round trip of stage labels. A name is typed on the
 * on-screen keyboard, a label is added at the current stage position, and it is saved to a file
 * and deleted. The file is loaded back, the stage is moved away, and "go to" is used on the label.
 * Each dialog answer is arranged before the click that opens the dialog. Each later step waits on
 * the list count or the stage position before going on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using JuLIStage;
using Xunit;
using Global = Information;

namespace Tests.MainWindow
{
    [Collection("MainWindow")]
    public class LabelTests
    {
        readonly MainWindow w;
        public LabelTests(MainWindow w) { this.w = w; }

        // Job 13: a label named on the keyboard keeps the stage position; saved to LABEL\*.osl (encrypted), deleted,
        // loaded back, and "go to" brings the stage back to it.
        [Fact]
        public void LabelsAreAddedSavedDeletedLoadedAndGoneTo()
        {
            ListBox list = w.Control<ListBox>("LabelList");
            PLATEPOINT here = w.Position();
            // The name is written into both the edit box and m_string before OK is pressed, so the
            // keyboard form hands back "cells".
            w.Answer("FormKeyboard", f =>
            {
                ((TextBox)f.GetType().GetField("txtEditBox", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)).Text = "cells";
                ((FormKeyboard)f).m_string = "cells";
                MainWindow.Press(f, "btnOK_Click");
            });
            w.Click("btnLabelAdd");
            MainWindow.Wait(() => list.Items.Count == 1);
            // The stored label must carry the name and the exact X, Y and Z read before the add.
            PLATEPOINT label = ((List<PLATEPOINT>)w["m_MemoryPoint"])[0];
            Assert.Equal(("cells", here.X, here.Y, here.Z), (label.m_Name, label.X, label.Y, label.Z));

            string file = Path.Combine(w.Dir, "LABEL", "plate1.osl");
            w.AnswerFileDialog(file);
            w.Answer("FormAlertMessage", f => MainWindow.Press(f, "btnOK_Click"));
            w.Click("btnLabelSave");
            // The saved file must not hold the label name as readable text.
            Assert.DoesNotContain("cells", File.ReadAllText(file));

            w.Ui(() => list.SelectedIndex = 0);
            w.Click("btnLabelDelete");
            MainWindow.Wait(() => list.Items.Count == 0);

            w.AnswerFileDialog(file);
            w.Click("btnLabelLoad");
            MainWindow.Wait(() => list.Items.Count == 1);

            // Moving X forward by 3000 gives "go to" a distance to cover. The final wait checks
            // only X and Y.
            w.Serial.StageMoveRequest(Global.STAGE_AXIS.X, Global.STAGE_DIRECTION.FORWARD, 3000, true);
            MainWindow.Wait(() => w.Position().X == here.X + 3000);
            w.Ui(() => list.SelectedIndex = 0);
            w.Click("btnGotoLabel");
            MainWindow.Wait(() => { PLATEPOINT at = w.Position(); return at.X == here.X && at.Y == here.Y; });
        }
    }
}

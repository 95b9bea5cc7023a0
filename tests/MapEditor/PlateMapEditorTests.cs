/*
 * Drives the plate map editor (FormPlateMapEditor) through its compound, cell-type, condition and
 * region tabs. It also covers saving and loading map files, image export and the export-mode
 * Apply. EditorWithCompound sets up the usual starting state: a red compound "DA" is defined and
 * put on wells A01 and A02. The add and apply dialogs are answered before the clicks that open
 * them. The tests then check the editor's m_Param: its compound, cell-type, condition and region
 * tables and the per-well conditions and selection.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MapEditor;
using Xunit;

namespace Tests.MapEditor
{
    public class PlateMapEditorTests
    {
        /// <summary>An editor as FormDataView opens it, with compound "DA" (Drug A, red) put on wells A01 and A02.</summary>
        static FormPlateMapEditor EditorWithCompound()
        {
            // The editor is opened in its non-export mode without a used-well grid and shown, and
            // the caller disposes it.
            var editor = new FormPlateMapEditor(false, null);
            editor.Show();
            Ui.Answer<FormPlateMapAdd>(add => { add.DisplayName = "Drug A"; add.Description = "DA"; add.DilutionColor = Color.Red; add.DialogResult = DialogResult.OK; });
            Ui.Click(editor, "btnCompoundNew_MouseUp");
            editor.m_Param.m_PlateCellGroup.m_Cells["A01"].bSelected = true;
            editor.m_Param.m_PlateCellGroup.m_Cells["A02"].bSelected = true;
            // The new compound must be selected in the list and the wells selected before Add,
            // which applies it to the selected wells.
            Ui.Get<ListView>(editor, "lstCompound").Items[0].Selected = true;
            Ui.Answer<FormPlateMapApply>(d => Ui.Click(d, "btnApply_MouseUp"));
            Ui.Click(editor, "btnCompoundAdd_MouseUp");
            return editor;
        }

        [Fact]
        public void CompoundOnSelectedWellsIsSavedToAStageMapAndLoadsBack()
        {
            string file = Path.Combine(TestFolder.Make(), "plate.StageMap");
            using (FormPlateMapEditor editor = EditorWithCompound())
            {
                Ui.FileName(file);
                Ui.Click(editor, "btnPlateSave_MouseUp");
            }

            using (var loaded = new FormPlateMapEditor(false, null))
            {
                loaded.Show();
                Ui.FileName(file);
                Ui.Click(loaded, "btnPlateLoad_MouseUp");

                Assert.Equal(new[] { "DA" }, loaded.m_Param.m_Compounds.Keys.ToArray());
                var conditions = loaded.m_Param.m_PlateCellGroup.m_Conditions;
                Assert.Equal("DA", conditions["A01"].Compounds.Single().Name);
                Assert.Equal("DA", conditions["A02"].Compounds.Single().Name);
                // Only the wells that were selected got the compound, so A03 stays empty.
                Assert.Empty(conditions["A03"].Compounds);
            }
        }
    
        [Fact]
        public void ExportAsImageWritesThePlatePictureAsPng()
        {
            string file = Path.Combine(TestFolder.Make(), "plate.png");
            using (FormPlateMapEditor editor = EditorWithCompound())
            {
                Ui.FileName(file);
                Ui.Click(editor, "btnExportAsImage_MouseUp");

                // The image is opened under an upper-case extension, which is the name the export
                // writes, and must match the plate picture's size.
                using (var image = new Bitmap(Path.ChangeExtension(file, ".PNG")))
                    Assert.Equal(Ui.Get<PictureBox>(editor, "picPlateMap").Size, image.Size);
            }
        }

        [Fact]
        public void RegionIsSavedSelectedAgainAndDeleted()
        {
            using (FormPlateMapEditor editor = EditorWithCompound())
            {
                // Tab index 3 is the region tab.
                Ui.Get<TabControl>(editor, "tabControl1").SelectedIndex = 3;
                var group = editor.m_Param.m_PlateCellGroup;
                group.m_Cells["B02"].bSelected = true;
                Ui.Get<TextBox>(editor, "txtRegionName").Text = "R1";
                Ui.Click(editor, "btnSaveRegion_MouseUp");
                // Saving a region clears the selection of its wells.
                Assert.False(group.m_Cells["B02"].bSelected);

                Ui.Get<ListView>(editor, "lstRegion").Items[0].Selected = true;
                // The selection handler is called directly after the item is selected, so the
                // region's wells are selected again.
                Ui.Call(editor, "lstRegion_SelectedIndexChanged", null, System.EventArgs.Empty);
                Assert.True(editor.m_Param.m_PlateCellGroup.m_Cells["B02"].bSelected);
                // Only B02 belongs to the region, so its neighbour B03 stays unselected.
                Assert.False(editor.m_Param.m_PlateCellGroup.m_Cells["B03"].bSelected);

                Ui.Click(editor, "btnDeleteRegion_MouseUp");
                Assert.Empty(editor.m_Param.m_Regions);
            }
        }

        [Fact]
        public void CompoundSelectPicksItsWellsAndClearRemovesItFromTheSelectedOnes()
        {
            using (FormPlateMapEditor editor = EditorWithCompound())
            {
                var group = editor.m_Param.m_PlateCellGroup;
                Ui.Click(editor, "btnCompoundSelect_MouseUp");
                // Selecting by compound picks exactly the wells that carry it, in cell order.
                Assert.Equal(new[] { "A01", "A02" }, group.m_Cells.Where(c => c.Value.bSelected).Select(c => c.Key).ToArray());

                Ui.Click(editor, "btnDeselectAll_MouseUp");
                Assert.DoesNotContain(group.m_Cells.Values, c => c.bSelected);

                group.m_Cells["A02"].bSelected = true;
                // Cancel removes the compound only from the selected well A02, and A01 keeps it.
                Ui.Click(editor, "btnCancelOption_MouseUp");
                Assert.Single(group.m_Conditions["A01"].Compounds);
                Assert.Empty(group.m_Conditions["A02"].Compounds);
            }
        }

        [Fact]
        public void CompoundEditedToTheDescriptionOfAnotherKeepsBothDefinitions()
        {
            using (FormPlateMapEditor editor = EditorWithCompound())
            {
                Ui.Answer<FormPlateMapAdd>(add => { add.DisplayName = "Drug B"; add.Description = "DB"; add.DialogResult = DialogResult.OK; });
                Ui.Click(editor, "btnCompoundNew_MouseUp");
                var list = Ui.Get<ListView>(editor, "lstCompound");
                list.Items.Cast<ListViewItem>().Single(i => i.Text == "DA").Selected = true;
                Ui.Answer<FormPlateMapAdd>(add => { add.Description = "DB"; add.DialogResult = DialogResult.OK; });
                // The edit changes DA's description to DB, which another compound already has.
                // Both definitions must stay, and DA keeps its name "Drug A".
                Ui.Click(editor, "btnCompoundEdit_MouseUp");
                Assert.Equal(new[] { "DA", "DB" }, editor.m_Param.m_Compounds.Keys.OrderBy(k => k).ToArray());
                Assert.Equal("Drug A", editor.m_Param.m_Compounds["DA"].Name);
            }
        }

        [Fact]
        public void CellTypeIsDefinedEditedAndDeleted()
        {
            using (var editor = new FormPlateMapEditor(false, null))
            {
                editor.Show();
                // Tab index 1 is the cell-type tab.
                Ui.Get<TabControl>(editor, "tabControl1").SelectedIndex = 1;
                Ui.Answer<FormPlateMapAdd>(add => { add.DisplayName = "HeLa"; add.Description = "C1"; add.DialogResult = DialogResult.OK; });
                Ui.Click(editor, "btnCellTypeNew_MouseUp");
                var list = Ui.Get<ListView>(editor, "lstCellType");
                list.Items[0].Selected = true;
                // The edit dialog must open with the current name. Changing the description to C2
                // renames the table key from C1 to C2.
                Ui.Answer<FormPlateMapAdd>(add => { Assert.Equal("HeLa", add.DisplayName); add.Description = "C2"; add.DialogResult = DialogResult.OK; });
                Ui.Click(editor, "btnCellTypeEdit_MouseUp");
                Assert.Equal(new[] { "C2" }, editor.m_Param.m_CellTypes.Keys.ToArray());

                list.Items[0].Selected = true;
                Ui.Click(editor, "btnCellTypeDelete_MouseUp");
                Assert.Empty(editor.m_Param.m_CellTypes);
            }
        }

        [Fact]
        public void NewMapForSixWellsStartsEmpty()
        {
            using (FormPlateMapEditor editor = EditorWithCompound())
            {
                // Entry 0 of the vessel list gives a six-well map, and starting a new map drops
                // the compound set up before.
                Ui.Get<ComboBox>(editor, "cmbVesselType").SelectedIndex = 0;
                Ui.Click(editor, "btnNewMap_MouseUp");
                Assert.Equal(6, editor.m_Param.m_PlateCellGroup.m_Cells.Count);
                Assert.Empty(editor.m_Param.m_Compounds);
            }
        }

        [Fact]
        public void LoadingAFileThatIsNoPlateMapKeepsTheCurrentMap()
        {
            string file = Path.Combine(TestFolder.Make(), "broken.StageMap");
            File.WriteAllText(file, "not a plate map");
            using (FormPlateMapEditor editor = EditorWithCompound())
            {
                var before = editor.m_Param;
                Ui.FileName(file);
                Ui.Click(editor, "btnPlateLoad_MouseUp");
                // The failed load leaves the same parameter object in place, so the current
                // compounds survive.
                Assert.Same(before, editor.m_Param);
                Assert.True(editor.m_Param.m_Compounds.ContainsKey("DA"));
            }
        }

        [Fact]
        public void ApplyClosesTheEditorOpenedForExportWithOk()
        {
            // In export mode the editor takes a 12 by 8 used-well grid and the plate type.
            using (var editor = new FormPlateMapEditor(true, new bool[12, 8], Information.VESSELTYPE.WELL96))
            {
                System.Windows.Forms.Control closed = null;
                // The delegate's FormClosed records which control reported closing, and it must be
                // the editor itself.
                editor.m_Delegate = new Information.DelegateInfo { FormClosed = c => closed = c };
                Ui.Answer<FormPlateMapEditor>(d => Ui.Click(d, "btnApply_MouseUp"));
                // The answer clicks Apply inside the modal editor, so ShowDialog returns OK.
                Assert.Equal(DialogResult.OK, editor.ShowDialog());
                Assert.Same(editor, closed);
            }
        }

        [Fact]
        public void ConditionIsDefinedPutOnWellsSelectedEditedAndDeleted()
        {
            using (var editor = new FormPlateMapEditor(false, null))
            {
                editor.Show();
                // Tab index 2 is the condition tab.
                Ui.Get<TabControl>(editor, "tabControl1").SelectedIndex = 2;
                Ui.Answer<FormPlateMapAdd>(add => { add.DisplayName = "Serum free"; add.Description = "SF"; add.DilutionColor = Color.Blue; add.DialogResult = DialogResult.OK; });
                Ui.Click(editor, "btnConditionNew_MouseUp");
                var list = Ui.Get<ListView>(editor, "lstConditions");
                var group = editor.m_Param.m_PlateCellGroup;
                group.m_Cells["C03"].bSelected = true;
                list.Items[0].Selected = true;
                Ui.Click(editor, "btnConditionAdd_MouseUp");
                // The condition's colour, blue, is stored on C03's condition entry.
                Assert.Equal(Color.Blue.ToArgb(), group.m_Conditions["C03"].Condition.Single().Color.ToArgb());

                Ui.Click(editor, "btnDeselectAll_MouseUp");
                Ui.Click(editor, "btnConditionSelect_MouseUp");
                Assert.Equal(new[] { "C03" }, group.m_Cells.Where(c => c.Value.bSelected).Select(c => c.Key).ToArray());

                // The edit dialog must open with the current name. Changing the description to SF2
                // renames the key, and deleting it empties the table.
                Ui.Answer<FormPlateMapAdd>(add => { Assert.Equal("Serum free", add.DisplayName); add.Description = "SF2"; add.DialogResult = DialogResult.OK; });
                Ui.Click(editor, "btnConditionEdit_MouseUp");
                Assert.Equal(new[] { "SF2" }, editor.m_Param.m_Conditions.Keys.ToArray());
                list.Items[0].Selected = true;
                Ui.Click(editor, "btnConditionDelete_MouseUp");
                Assert.Empty(editor.m_Param.m_Conditions);
            }
        }

        [Fact]
        public void CellTypeAppliedAsADilutionSeriesLabelsEachRowWithItsCount()
        {
            using (var editor = new FormPlateMapEditor(false, null))
            {
                editor.Show();
                Ui.Get<TabControl>(editor, "tabControl1").SelectedIndex = 1;
                Ui.Answer<FormPlateMapAdd>(add => { add.DisplayName = "HeLa"; add.Description = "C1"; add.DilutionColor = Color.Red; add.DialogResult = DialogResult.OK; });
                Ui.Click(editor, "btnCellTypeNew_MouseUp");
                var group = editor.m_Param.m_PlateCellGroup;
                foreach (string well in new[] { "A01", "A02", "B01", "B02" }) group.m_Cells[well].bSelected = true;
                Ui.Get<ListView>(editor, "lstCellType").Items[0].Selected = true;
                Ui.Answer<FormPlateMapApply>(d =>
                {
                    // The apply dialog is switched to a dilution series with step 2 before Apply.
                    Ui.Click(d, "chkDilution_MouseUp");
                    Ui.Get<NumericUpDown>(d, "numericUpDownStep").Value = 2;
                    Ui.Click(d, "btnApply_MouseUp");
                });
                Ui.Click(editor, "btnCellTypeAdd_MouseUp");

                // Each well's cell-type description is read with line breaks turned into spaces so
                // that it compares as one line.
                string Label(string well) => group.m_Conditions[well].Cells.Single().Description.Replace("\r\n", " ");
                // Rows A and B are two bands diluted by 2 from 35000 cells (passage 1).
                Assert.Equal("HeLa (1) 35K cell / well", Label("A01"));
                Assert.Equal(Label("A01"), Label("A02"));
                // Row B gets 35K / 2 = 17.5K cells per well, and its colour differs from row A's.
                Assert.Equal("HeLa (1) 17.5K cell / well", Label("B01"));
                Assert.NotEqual(group.m_Conditions["A01"].Cells[0].Color, group.m_Conditions["B01"].Cells[0].Color);
            }
        }
    }
}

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
            var editor = new FormPlateMapEditor(false, null);
            editor.Show();
            Ui.Answer(d => { var add = (FormPlateMapAdd)d; add.DisplayName = "Drug A"; add.Description = "DA"; add.DilutionColor = Color.Red; add.DialogResult = DialogResult.OK; });
            Ui.Click(editor, "btnCompoundNew_MouseUp");
            editor.m_Param.m_PlateCellGroup.m_Cells["A01"].bSelected = true;
            editor.m_Param.m_PlateCellGroup.m_Cells["A02"].bSelected = true;
            Ui.Get<ListView>(editor, "lstCompound").Items[0].Selected = true;
            Ui.Answer(d => Ui.Click(d, "btnApply_MouseUp"));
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
                Assert.Empty(conditions["A03"].Compounds);
            }
        }
    }
}

/*
 * Runs a plate-map editor window where the user selects wells on a drawn plate, tags them with
 * compounds, cell types and growth conditions, saves named well regions and notes, and saves,
 * loads or exports the map. All editor state lives in m_Param. Its PlateCellGroup holds the
 * per-well Cell objects and the per-well CellConditions. Beside it sit the three library
 * dictionaries, the region dictionary and the note. Mouse events on picPlateMap go to that group,
 * which calls back RefreshPlateImage to redraw the selection layer and ShowCellOptions to edit one
 * well, so every time m_Param is replaced the handlers and both delegates must be moved to the new
 * group. Changes to well contents go through InitCellGroup and RefreshPlateCellImage, and most of
 * them then clear the selection unless chkKeepSelection is ticked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

using static MapEditor.PlateMap;
using Information;
using BitmapHandler;
using STATLibrary.Message; using Message = STATLibrary.Message;

namespace MapEditor
{
    public partial class FormPlateMapEditor : Form
    {
        #region Private character

        private readonly string Extension = ".PlateMap";

        /// <summary>
        /// The whole editable document: the cell group, the compound, cell-type and condition
        /// libraries, the regions and the note. It is public so the caller can read the result, and
        /// btnPlateLoad_MouseUp swaps in a different instance.
        /// </summary>
        public PlateMap.MapEditorParam m_Param = null;
        /// <summary>
        /// Set only by the constructor. When true the combo box is hidden, the caller's used-well
        /// mask is kept, New Map keeps the current vessel, a loaded file must have the same vessel
        /// type, and Apply returns DialogResult.OK instead of closing.
        /// </summary>
        private bool m_bExport = false;
        /// <summary>
        /// The caller's used-well mask, stored only in export mode; otherwise it stays null and the
        /// cell group is built without one.
        /// </summary>
        private bool[,] m_bUsed = null; 
        /// <summary>
        /// Starting vessel for the cell group, with WELL96WH already folded into WELL96 by the
        /// constructor.
        /// </summary>
        private Information.VESSELTYPE m_Vessel = Information.VESSELTYPE.WELL96;

        /// <summary>
        /// Set by the creating code; FormPlateMapEditor_FormClosed dereferences it with no null
        /// check, so it must be assigned before the form closes.
        /// </summary>
        public Information.DelegateInfo m_Delegate = null;
        public Message.MessageInfo m_MessageClass = null;

        /// <summary>
        /// Loop flag for SelectedCellAreaDrawThread; the loop keeps running while this is true and
        /// ends on its next pass after it turns false.
        /// </summary>
        private bool m_bSelectedCellAreaDrawThread = false;

        #endregion

        /// <summary>
        /// Builds the controls first, because the cell group is sized from picPlateMap, which only
        /// exists after InitializeComponent. It then chooses export or standalone mode and creates
        /// a fresh MapEditorParam with a map-editor cell group for the chosen vessel.
        /// </summary>
        public FormPlateMapEditor(bool bExport, bool[,] bUsed, Information.VESSELTYPE vessel = Information.VESSELTYPE.WELL96)
        {
            InitializeComponent();

            m_bExport = bExport;
            m_Vessel = vessel;
            // WELL96WH is edited as an ordinary 96-well plate here and in btnPlateLoad_MouseUp, so
            // both paths produce the same vessel type for comparison.
            if (m_Vessel == VESSELTYPE.WELL96WH)
                m_Vessel = VESSELTYPE.WELL96;

            btnApply.Text = (bExport) ? "Apply" : "Close";
            // In export mode the vessel is fixed by the caller, so the combo box is hidden and the
            // used-well mask is passed to the cell group; in standalone mode m_bUsed stays null.
            if (bExport)
            {
                cmbVesselType.Visible = false;
                m_bUsed = bUsed;
            }

            m_Param = new PlateMap.MapEditorParam();
            // The group takes the picture box size so its well geometry fits the control;
            // btnPlateLoad_MouseUp calls InitialControlSize for the same reason after a file
            // replaces the group.
            m_Param.m_PlateCellGroup = new PlateMap.PlateCellGroup(picPlateMap.Size, m_Vessel, m_bUsed, PlateMap.PlateCellGroup.DATATYPE.MAPEDITOR);

            chkKeepSelection.Checked = false;

            m_MessageClass = new Message.MessageInfo(this);
        }

        /// <summary>
        /// Wires the cell group to this form and fills every view. It runs after the constructor,
        /// so m_Param and its group already exist.
        /// </summary>
        private void FormPlateMapEditor_Load(object sender, EventArgs e)
        {
            m_Param.m_PlateCellGroup.DelegateRefreshPlateImage = new PlateMap.PlateCellGroup.RefreshPlateImage(RefreshPlateImage);
            m_Param.m_PlateCellGroup.DelegateShowCellOptions = new PlateMap.PlateCellGroup.ShowCellOptions(ShowCellOptions);

            // The picture box forwards raw mouse input to the group, which handles hit-testing and
            // selection itself. These exact handler pairs must be removed with -= before the group
            // is replaced, or the old group keeps receiving clicks.
            picPlateMap.MouseDown += new MouseEventHandler(m_Param.m_PlateCellGroup.Control_MouseDown);
            picPlateMap.MouseUp += new MouseEventHandler(m_Param.m_PlateCellGroup.Control_MouseUp);
            picPlateMap.MouseMove += new MouseEventHandler(m_Param.m_PlateCellGroup.Control_MouseMove);

            // Draws the plate background, then fills the region, compound, cell-type and condition
            // lists from m_Param's dictionaries.
            RefreshPlateCellImage();
            
            RefreshRegionList();
            RefreshCompoundList();
            RefreshCelltypesList();
            RefreshConditionsList();

            // The note is only copied in when one is present, so a null note leaves the text box
            // as the designer built it.
            if (m_Param.m_Note != null)
                txtNote.Text = m_Param.m_Note;
        }

        /// <summary>
        /// Starts an empty map: rebuilds the cell grid for the chosen vessel and replaces all four
        /// dictionaries, so every library entry, region and well tag is lost.
        /// </summary>
        private void btnNewMap_MouseUp(object sender, MouseEventArgs e)
        {
            VESSELTYPE vessel = VESSELTYPE.WELL96;
            
            // In export mode the vessel cannot change, so the current group's type is reused and
            // the combo box, which is hidden, is ignored.
            if (m_bExport)
            {
                vessel = m_Param.m_PlateCellGroup.VesselType;
            }
            else
            {
                // Nothing happens while the combo box has no selection. Otherwise its index maps
                // in list order, for example index 4 ("96 Well Plate") gives WELL96 and index 5
                // gives WELL384.
                if (cmbVesselType.SelectedIndex == -1) return;

                if (cmbVesselType.SelectedIndex == 0)
                    vessel = VESSELTYPE.WELL6;
                else if (cmbVesselType.SelectedIndex == 1)
                    vessel = VESSELTYPE.WELL12;
                else if (cmbVesselType.SelectedIndex == 2)
                    vessel = VESSELTYPE.WELL24;
                else if (cmbVesselType.SelectedIndex == 3)
                    vessel = VESSELTYPE.WELL48;
                else if (cmbVesselType.SelectedIndex == 4)
                    vessel = VESSELTYPE.WELL96;
                else if (cmbVesselType.SelectedIndex == 5)
                    vessel = VESSELTYPE.WELL384;
            }

            // A standalone map has no caller mask, so any mask left on the group is dropped before
            // the grid is rebuilt; in export mode the caller's mask stays in force.
            if (!m_bExport)
            {
                m_Param.m_PlateCellGroup.m_bUsed = null;
            }

            // Rebuilds the well grid for the vessel at the current control size, then clears any
            // selection.
            m_Param.m_PlateCellGroup.SetVesselType(picPlateMap.Size, vessel);
            m_Param.m_PlateCellGroup.ResetCells();

            // Each dictionary is emptied and replaced with a new one, so references held by
            // earlier code to the old dictionaries no longer track the map.
            m_Param.m_Regions.Clear();
            m_Param.m_Regions = null;
            m_Param.m_Regions = new Dictionary<string, Dictionary<string, PlateCellGroup.Cell>>();

            m_Param.m_Compounds.Clear();
            m_Param.m_Compounds = null;
            m_Param.m_Compounds = new Dictionary<string, PlateCellGroup.CellCondition>();

            m_Param.m_CellTypes.Clear();
            m_Param.m_CellTypes = null;
            m_Param.m_CellTypes = new Dictionary<string, PlateCellGroup.CellCondition>();

            m_Param.m_Conditions.Clear();
            m_Param.m_Conditions = null;
            m_Param.m_Conditions = new Dictionary<string, PlateCellGroup.CellCondition>();
            
            // Redraws the now empty plate and empties all four list views to match the new
            // dictionaries.
            RefreshPlateCellImage();

            RefreshCompoundList();
            RefreshCelltypesList();
            RefreshConditionsList();

            RefreshRegionList();
        }

        /// <summary>
        /// Sets the picture box background to the group's drawing of the well contents. The code
        /// calls this after well tags change.
        /// </summary>
        public void RefreshPlateCellImage()
        {
            picPlateMap.BackgroundImage = m_Param.m_PlateCellGroup.GetBackgroundImage(0, 0);
        }

        /// <summary>
        /// Replaces the foreground image, which the code refreshes after the selection changes. The
        /// old image is disposed first to release its GDI handle, since each call gets a new one
        /// from GetImage.
        /// </summary>
        public void RefreshPlateImage()
        {
            if (picPlateMap.Image != null)
                picPlateMap.Image.Dispose();
            
            picPlateMap.Image = null;
            picPlateMap.Image = m_Param.m_PlateCellGroup.GetImage();
        }

        /// <summary>
        /// Called back by the cell group to edit one well. It finds a selected used cell, gathers
        /// every compound, cell type and condition on that well, and shows them in
        /// FormPlateMapCellEdit. On OK it writes back only each entry's bUsed flag and an optional
        /// custom color, then redraws.
        /// </summary>
        public void ShowCellOptions()
        {
            PlateMap.PlateCellGroup.Cell foundCell = null;
            Point foundPoint = new Point();
            string key = "";
            List<PlateMap.PlateCellGroup.CellCondition> list = new List<PlateMap.PlateCellGroup.CellCondition>();
            PlateCellGroup.CellConditions foundCondi = null;

            // Takes the first used and selected cell in m_Cells enumeration order; with a
            // multi-well selection only that one well is edited. Unused wells never count even if
            // flagged selected.
            foreach (KeyValuePair<string, PlateCellGroup.Cell> entry in m_Param.m_PlateCellGroup.m_Cells)
            {
                PlateCellGroup.Cell cell = entry.Value;

                if (!cell.bUsed)
                    continue;

                if (cell.bSelected)
                {
                    foundCell = cell;
                    break;
                }
            }
            if (foundCell == null)
                return;

            foundPoint = new Point(foundCell.X, foundCell.Y);
            // Builds the well key from row letter and two-digit column: Y = 1 and X = 4 give
            // "B05", Y = 0 and X = 11 give "A12". The same format is used by all the select and
            // add loops.
            key = string.Format("{0}{1:00}", (char)('A' + foundCell.Y), (foundCell.X + 1));

            
            foundCondi = null;
            // A well with no CellConditions entry returns here without opening the dialog and
            // without clearing the selection.
            if (m_Param.m_PlateCellGroup.m_Conditions.ContainsKey(key))
            {
                foundCondi = m_Param.m_PlateCellGroup.m_Conditions[key];
                // The dialog list is the well's compounds, then its cell types, then its
                // conditions, each group added only when non-null and non-empty.
                if (foundCondi.Compounds != null && foundCondi.Compounds.Count > 0)
                {
                    foreach (PlateCellGroup.CellCondition condi in foundCondi.Compounds)
                    {
                        list.Add(condi);
                    }
                }
                if (foundCondi.Cells != null && foundCondi.Cells.Count > 0)
                {
                    foreach (PlateCellGroup.CellCondition condi in foundCondi.Cells)
                    {
                        list.Add(condi);
                    }
                }
                if (foundCondi.Condition != null && foundCondi.Condition.Count > 0)
                {
                    foreach (PlateCellGroup.CellCondition condi in foundCondi.Condition)
                    {
                        list.Add(condi);
                    }
                }
            }
            else
            {
                return;
            }
            

            if (list.Count > 0)
            {
                using (FormPlateMapCellEdit fpmce = new FormPlateMapCellEdit())
                {
                    fpmce.Text = this.Text;
                    // The dialog gets clones, so edits made in it never reach the well if the user
                    // cancels; the originals are updated only in the OK branch.
                    fpmce.m_StatusList = list.Select(i => i.Clone() as PlateCellGroup.CellCondition).ToList();
                    fpmce.StartPosition = FormStartPosition.CenterParent;
                    // The dialog starts from the well's current color as reported by GetCellColor.
                    if (foundCondi != null)
                        fpmce.m_CustomColor = foundCondi.GetCellColor();
                    if (fpmce.ShowDialog(this) == DialogResult.OK)
                    {
                        if (fpmce.m_bCustomColor)
                        {
                            foundCondi.bCustomColor = true;
                            foundCondi.CustomColor = fpmce.m_CustomColor;
                        }
                        // Each returned entry is matched to an original by Description and Name,
                        // searching compounds, then cell types, then conditions, and stops at the
                        // first hit. Only bUsed is copied back, so other edits made in the dialog
                        // are dropped.
                        foreach (PlateCellGroup.CellCondition condi in fpmce.m_StatusList)
                        {
                            bool bFound = false;
                            if (foundCondi.Compounds != null && foundCondi.Compounds.Count > 0)
                            {
                                foreach (PlateCellGroup.CellCondition foundCondiA in foundCondi.Compounds)
                                {
                                    // If two groups hold an entry with the same Description and
                                    // Name, only the first one found, in compound, cell-type,
                                    // condition order, receives the flag.
                                    if (condi.Description.Equals(foundCondiA.Description) && condi.Name.Equals(foundCondiA.Name))
                                    {
                                        foundCondiA.bUsed = condi.bUsed;
                                        bFound = true;
                                        break;
                                    }
                                }
                            }

                            if (bFound)
                                continue;

                            if (foundCondi.Cells != null && foundCondi.Cells.Count > 0)
                            {
                                foreach (PlateCellGroup.CellCondition foundCondiA in foundCondi.Cells)
                                {
                                    if (condi.Description.Equals(foundCondiA.Description) && condi.Name.Equals(foundCondiA.Name))
                                    {
                                        foundCondiA.bUsed = condi.bUsed;
                                        bFound = true;
                                        break;
                                    }
                                }
                            }

                            if (bFound)
                                continue;

                            if (foundCondi.Condition != null && foundCondi.Condition.Count > 0)
                            {
                                foreach (PlateCellGroup.CellCondition foundCondiA in foundCondi.Condition)
                                {
                                    if (condi.Description.Equals(foundCondiA.Description) && condi.Name.Equals(foundCondiA.Name))
                                    {
                                        foundCondiA.bUsed = condi.bUsed;
                                        bFound = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // InitCellGroup makes the group pick up the changed flags before the
                        // background is redrawn.
                        m_Param.m_PlateCellGroup.InitCellGroup();
                        RefreshPlateCellImage();
                    }
                }
            }

            // Reached whether or not the dialog was shown, as long as the well had a conditions
            // entry.
            if (!chkKeepSelection.Checked)
                m_Param.m_PlateCellGroup.ResetCells();
        }

        /// <summary>
        /// Shows a saved region by replacing the group's live cells with clones of the stored
        /// cells, so later selection changes on the plate do not alter the saved region.
        /// </summary>
        private void lstRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstRegion.SelectedItems.Count == 0)
                return;
            string name = lstRegion.SelectedItems[0].Text;
            if (!m_Param.m_Regions.ContainsKey(name))
                return;

            // Clones are needed because m_Cells is changed in place by the mouse handlers and
            // ResetCells; assigning the stored dictionary directly would let them rewrite the
            // region.
            m_Param.m_PlateCellGroup.m_Cells = m_Param.m_Regions[name].ToDictionary(entry => entry.Key, entry => (PlateCellGroup.Cell)entry.Value.Clone());
            RefreshPlateImage();
        }

        /// <summary>
        /// Stores the current selection under the typed name. The name must be non-empty and not
        /// yet used, and at least one cell must be selected; otherwise nothing happens and no
        /// message is shown.
        /// </summary>
        private void btnSaveRegion_MouseUp(object sender, MouseEventArgs e)
        {
            string name = txtRegionName.Text;
            if (name == null || name == "")
                return;
            if (m_Param.m_Regions.ContainsKey(name))
                return;
            if (!m_Param.m_PlateCellGroup.IsSelectdCells())
                return;

            // The whole cell grid is cloned, not just the selected cells, and hover state is
            // cleared so a highlighted well under the mouse is not stored as part of the region.
            Dictionary<string, PlateCellGroup.Cell> temp = m_Param.m_PlateCellGroup.m_Cells.ToDictionary(entry => entry.Key, entry => (PlateCellGroup.Cell)entry.Value.Clone());
            foreach (KeyValuePair<string, PlateCellGroup.Cell> cell in temp)
                cell.Value.bMouseOver = false;
            m_Param.m_Regions.Add(name, temp);

            RefreshRegionList();

            // After saving, the selection is cleared and the name box emptied, ready for the next
            // region.
            m_Param.m_PlateCellGroup.ResetCells();
            txtRegionName.Text = "";
        }

        /// <summary>
        /// Removes the region named by the first selected list row; the list text is the dictionary
        /// key, so the lookup matches exactly.
        /// </summary>
        private void btnDeleteRegion_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstRegion.SelectedItems.Count == 0)
                return;
            string name = lstRegion.SelectedItems[0].Text;
            if (!m_Param.m_Regions.ContainsKey(name))
                return;

            m_Param.m_Regions.Remove(name);
            RefreshRegionList();
        }

        /// <summary>
        /// Rebuilds the list from the region keys in dictionary order; each row holds only the key,
        /// which the handlers use to look entries up again.
        /// </summary>
        private void RefreshRegionList()
        {
            lstRegion.Items.Clear();
            if (m_Param.m_Regions.Count == 0)
                return;

            foreach (KeyValuePair<string, Dictionary<string, PlateCellGroup.Cell>> entry in m_Param.m_Regions)
            {
                ListViewItem item = new ListViewItem(new string[] 
                { 
                    entry.Key
                });
                lstRegion.Items.Add(item);
            }
        }

        #region Compound
        /// <summary>
        /// Adds a library compound from FormPlateMapAdd. The compound tab passes 1, the cell-type
        /// tab 2 and the condition tab 3; false opens the dialog for a new entry.
        /// </summary>
        private void btnCompoundNew_MouseUp(object sender, MouseEventArgs e)
        {
            using (FormPlateMapAdd fpma = new FormPlateMapAdd(1, false))
            {
                fpma.StartPosition = FormStartPosition.CenterParent;
                if (fpma.ShowDialog(this) == DialogResult.OK)
                {
                    PlateCellGroup.CellCondition condition = new PlateCellGroup.CellCondition();
                    condition.Color = fpma.DilutionColor;
                    condition.Name = fpma.DisplayName;
                    condition.Description = fpma.Description;
                    // The library is keyed by Description, so a second compound with an existing
                    // Description is dropped silently and the list is not refreshed.
                    if (!m_Param.m_Compounds.ContainsKey(condition.Description))
                    {
                        m_Param.m_Compounds.Add(condition.Description, condition);
                        RefreshCompoundList();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the selected library compound with the edited values. Wells keep their own
        /// CellCondition objects that refer to the compound by its key string, so existing wells
        /// are not changed here.
        /// </summary>
        private void btnCompoundEdit_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstCompound.SelectedItems.Count == 0)
                return;
            string key = lstCompound.SelectedItems[0].Text;
            if (!m_Param.m_Compounds.ContainsKey(key))
                return;

            using (FormPlateMapAdd fpma = new FormPlateMapAdd(1, true))
            {
                fpma.StartPosition = FormStartPosition.CenterParent;
                fpma.DilutionColor = m_Param.m_Compounds[key].Color;
                fpma.DisplayName = m_Param.m_Compounds[key].Name;
                fpma.Description = m_Param.m_Compounds[key].Description;
                if (fpma.ShowDialog(this) == DialogResult.OK)
                {
                    // Renaming onto another existing key aborts the whole edit and keeps the old
                    // entry unchanged.
                    if (fpma.Description != key && m_Param.m_Compounds.ContainsKey(fpma.Description))
                        return;
                    // The old key is removed before the new object is added, so an unchanged
                    // Description still ends with exactly one entry.
                    m_Param.m_Compounds.Remove(key);
                    PlateCellGroup.CellCondition condition = new PlateCellGroup.CellCondition();
                    condition.Color = fpma.DilutionColor;
                    condition.Name = fpma.DisplayName;
                    condition.Description = fpma.Description;
                    if (!m_Param.m_Compounds.ContainsKey(condition.Description))
                    {
                        m_Param.m_Compounds.Add(condition.Description, condition);
                        RefreshCompoundList();
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the library entry; wells that already carry this compound keep their tags.
        /// </summary>
        private void btnCompoundDelete_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstCompound.SelectedItems.Count == 0)
                return;
            string key = lstCompound.SelectedItems[0].Text;
            if (!m_Param.m_Compounds.ContainsKey(key))
                return;
            m_Param.m_Compounds.Remove(key);
            RefreshCompoundList();
        }

        /// <summary>
        /// Rebuilds the compound list from the library keys, which are the Descriptions.
        /// </summary>
        private void RefreshCompoundList()
        {
            lstCompound.Items.Clear();
            if (m_Param.m_Compounds.Count == 0)
                return;

            foreach (KeyValuePair<string, PlateCellGroup.CellCondition> entry in m_Param.m_Compounds)
            {
                ListViewItem item = new ListViewItem(new string[] 
                { 
                    entry.Key
                });
                lstCompound.Items.Add(item);
            }
        }

        /// <summary>
        /// Applies the selected library compound to the selected wells through FormPlateMapApply,
        /// which can give each well its own label and color. Each affected well gets or refreshes
        /// one compound entry named after the library key.
        /// </summary>
        private void btnCompoundAdd_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstCompound.SelectedItems.Count == 0)
                return;
            string name = lstCompound.SelectedItems[0].Text;
            if (!m_Param.m_Compounds.ContainsKey(name))
                return;

            int maxRow = 0, maxCol = 0;
            // Stops when GetSelectedCellCount reports false; the out values size the apply dialog.
            if (!m_Param.m_PlateCellGroup.GetSelectedCellCount(out maxRow, out maxCol))
                return;

            // The dialog gets the out values plus one, so maxRow = 7 and maxCol = 11 open it with
            // 8 and 12.
            using (FormPlateMapApply fpma = new FormPlateMapApply(1, maxRow + 1, maxCol + 1))
            {
                Rectangle rect = Rectangle.Empty;
                // IsSquared fills the dialog's m_CellStatus grid straight from the group and
                // reports whether the selection forms a rectangle; the rectangle itself is not
                // used here.
                fpma.bSquared = m_Param.m_PlateCellGroup.IsSquared(out fpma.m_CellStatus, out rect);
                fpma.StartPosition = FormStartPosition.CenterParent;
                fpma.m_Param.m_DilutionColor = m_Param.m_Compounds[name].Color;
                fpma.m_Param.m_DisplayName = m_Param.m_Compounds[name].Name;
                fpma.m_Param.m_Description = m_Param.m_Compounds[name].Description;
                if (fpma.ShowDialog(this) == DialogResult.OK)
                {
                    // Walks the dialog's m_Col by m_Row grid; m_CellStatus is indexed [row,
                    // column], and each entry carries the real well key in m_Key.
                    for (int nx = 0; nx < fpma.m_Param.m_Col; nx++)
                    {
                        for (int ny = 0; ny < fpma.m_Param.m_Row; ny++)
                        {
                            // Null entries and wells the user left unselected in the dialog are
                            // skipped.
                            if (fpma.m_CellStatus[ny, nx] == null || !fpma.m_CellStatus[ny, nx].m_bSelected) { continue; }

                            // Only wells that already have a CellConditions entry are tagged;
                            // others are skipped without notice.
                            if (m_Param.m_PlateCellGroup.m_Conditions.ContainsKey(fpma.m_CellStatus[ny, nx].m_Key))
                            {
                                PlateCellGroup.CellConditions conditions = m_Param.m_PlateCellGroup.m_Conditions[fpma.m_CellStatus[ny, nx].m_Key];
                                PlateCellGroup.CellCondition newCond = null;
                                // An entry with the same Name is taken out and re-added at the
                                // end, so a well never holds two entries for one compound and
                                // repeating Add just updates its label and color.
                                if (conditions.Compounds.Exists(i => (i.Name == name)))
                                {
                                    newCond = conditions.Compounds.Find(i => (i.Name == name));
                                    conditions.Compounds.Remove(newCond);
                                }
                                else
                                    newCond = new PlateCellGroup.CellCondition();

                                if (newCond != null)
                                {
                                    newCond.bUsed = true;
                                    newCond.Name = name;
                                    newCond.Description = fpma.m_CellStatus[ny, nx].m_Label;
                                    newCond.Color = fpma.m_CellStatus[ny, nx].m_Color;
                                    conditions.Compounds.Add(newCond);
                                }
                            }
                        }
                    }

                    // Rebuilds the group from the changed conditions, redraws the background, then
                    // clears the selection unless the keep box is ticked.
                    m_Param.m_PlateCellGroup.InitCellGroup();
                    RefreshPlateCellImage();
                    if (!chkKeepSelection.Checked)
                        m_Param.m_PlateCellGroup.ResetCells();
                }
            }
        }

        /// <summary>
        /// Selects exactly the wells whose compound list has an active (bUsed) entry named after
        /// the chosen library key.
        /// </summary>
        private void btnCompoundSelect_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstCompound.SelectedItems.Count == 0)
                return;
            string name = lstCompound.SelectedItems[0].Text;
            if (!m_Param.m_Compounds.ContainsKey(name))
                return;

            // The selection is cleared first, so the result replaces the old selection instead of
            // adding to it.
            m_Param.m_PlateCellGroup.ResetCells();
            
            for (int ny = 0; ny < m_Param.m_PlateCellGroup.ny; ny++)
            {
                for (int nx = 0; nx < m_Param.m_PlateCellGroup.nx; nx++)
                {
                    // m_Cells is indexed directly with this key below, so it must hold every key
                    // of the ny by nx grid.
                    string key = string.Format("{0}{1:00}", (char)('A' + ny), (nx + 1));

                    if (m_Param.m_PlateCellGroup.m_Conditions.ContainsKey(key))
                    {
                        PlateCellGroup.CellConditions conditions = m_Param.m_PlateCellGroup.m_Conditions[key];
                        if (conditions.Compounds.Exists(i => (i.Name == name)))
                        {
                            PlateCellGroup.CellCondition control1 = conditions.Compounds.Find(i => (i.Name == name));
                            // Entries switched off in ShowCellOptions stay on the well but do not
                            // count as a match.
                            if (control1.bUsed)
                                m_Param.m_PlateCellGroup.m_Cells[key].bSelected = true;
                        }
                    }
                }                    
            }
                        
            RefreshPlateImage();
        }
        #endregion

        #region Celltype
        /// <summary>
        /// Cell-type counterpart of btnCompoundNew_MouseUp, keyed by Description in m_CellTypes;
        /// duplicates are dropped silently.
        /// </summary>
        private void btnCellTypeNew_MouseUp(object sender, MouseEventArgs e)
        {
            using (FormPlateMapAdd fpma = new FormPlateMapAdd(2, false))
            {
                fpma.StartPosition = FormStartPosition.CenterParent;
                if (fpma.ShowDialog(this) == DialogResult.OK)
                {
                    PlateCellGroup.CellCondition condition = new PlateCellGroup.CellCondition();
                    condition.Color = fpma.DilutionColor;
                    condition.Name = fpma.DisplayName;
                    condition.Description = fpma.Description;
                    if (!m_Param.m_CellTypes.ContainsKey(condition.Description))
                    {
                        m_Param.m_CellTypes.Add(condition.Description, condition);
                        RefreshCelltypesList();
                    }
                }
            }
        }

        /// <summary>
        /// Cell-type counterpart of btnCompoundEdit_MouseUp: a rename onto an existing key aborts,
        /// and wells already tagged are not updated.
        /// </summary>
        private void btnCellTypeEdit_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstCellType.SelectedItems.Count == 0)
                return;
            string key = lstCellType.SelectedItems[0].Text;
            if (!m_Param.m_CellTypes.ContainsKey(key))
                return;

            using (FormPlateMapAdd fpma = new FormPlateMapAdd(2, true))
            {
                fpma.StartPosition = FormStartPosition.CenterParent;
                fpma.DilutionColor = m_Param.m_CellTypes[key].Color;
                fpma.DisplayName = m_Param.m_CellTypes[key].Name;
                fpma.Description = m_Param.m_CellTypes[key].Description;
                if (fpma.ShowDialog(this) == DialogResult.OK)
                {
                    if (fpma.Description != key && m_Param.m_CellTypes.ContainsKey(fpma.Description))
                        return;
                    m_Param.m_CellTypes.Remove(key);
                    PlateCellGroup.CellCondition condition = new PlateCellGroup.CellCondition();
                    condition.Color = fpma.DilutionColor;
                    condition.Name = fpma.DisplayName;
                    condition.Description = fpma.Description;
                    if (!m_Param.m_CellTypes.ContainsKey(condition.Description))
                    {
                        m_Param.m_CellTypes.Add(condition.Description, condition);
                        RefreshCelltypesList();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the library entry only; tagged wells keep their cell-type entries.
        /// </summary>
        private void btnCellTypeDelete_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstCellType.SelectedItems.Count == 0)
                return;
            string key = lstCellType.SelectedItems[0].Text;
            if (!m_Param.m_CellTypes.ContainsKey(key))
                return;
            m_Param.m_CellTypes.Remove(key);
            RefreshCelltypesList();
        }

        /// <summary>
        /// Rebuilds the cell-type list from the m_CellTypes keys.
        /// </summary>
        private void RefreshCelltypesList()
        {
            lstCellType.Items.Clear();
            if (m_Param.m_CellTypes.Count == 0)
                return;

            foreach (KeyValuePair<string, PlateCellGroup.CellCondition> entry in m_Param.m_CellTypes)
            {
                ListViewItem item = new ListViewItem(new string[] 
                { 
                    entry.Key
                });
                lstCellType.Items.Add(item);
            }
        }

        /// <summary>
        /// Cell-type counterpart of btnCompoundAdd_MouseUp, writing into each well's Cells list
        /// with per-well label and color from FormPlateMapApply.
        /// </summary>
        private void btnCellTypeAdd_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstCellType.SelectedItems.Count == 0)
                return;
            string name = lstCellType.SelectedItems[0].Text;
            if (!m_Param.m_CellTypes.ContainsKey(name))
                return;

            int maxRow = 0, maxCol = 0;
            if (!m_Param.m_PlateCellGroup.GetSelectedCellCount(out maxRow, out maxCol))
                return;

            using (FormPlateMapApply fpma = new FormPlateMapApply(2, maxRow + 1, maxCol + 1))
            {
                Rectangle rect = Rectangle.Empty;
                fpma.bSquared = m_Param.m_PlateCellGroup.IsSquared(out fpma.m_CellStatus, out rect);
                fpma.StartPosition = FormStartPosition.CenterParent;
                fpma.m_Param.m_DilutionColor = m_Param.m_CellTypes[name].Color;
                fpma.m_Param.m_DisplayName = m_Param.m_CellTypes[name].Name;
                fpma.m_Param.m_Description = m_Param.m_CellTypes[name].Description;
                if (fpma.ShowDialog(this) == DialogResult.OK)
                {
                    for (int nx = 0; nx < fpma.m_Param.m_Col; nx++)
                    {
                        for (int ny = 0; ny < fpma.m_Param.m_Row; ny++)
                        {
                            if (fpma.m_CellStatus[ny, nx] == null || !fpma.m_CellStatus[ny, nx].m_bSelected) { continue; }

                            if (m_Param.m_PlateCellGroup.m_Conditions.ContainsKey(fpma.m_CellStatus[ny, nx].m_Key))
                            {
                                PlateCellGroup.CellConditions conditions = m_Param.m_PlateCellGroup.m_Conditions[fpma.m_CellStatus[ny, nx].m_Key];

                                PlateCellGroup.CellCondition newCond = null;
                                // An existing entry with the same Name is removed and re-added,
                                // keeping one entry per cell type per well.
                                if (conditions.Cells.Exists(i => (i.Name == name)))
                                {
                                    newCond = conditions.Cells.Find(i => (i.Name == name));
                                    conditions.Cells.Remove(newCond);
                                }
                                else
                                    newCond = new PlateCellGroup.CellCondition();

                                if (newCond != null)
                                {
                                    newCond.bUsed = true;
                                    newCond.Name = name;
                                    newCond.Description = fpma.m_CellStatus[ny, nx].m_Label;
                                    newCond.Color = fpma.m_CellStatus[ny, nx].m_Color;
                                    conditions.Cells.Add(newCond);
                                }
                            }
                        }
                    }

                    m_Param.m_PlateCellGroup.InitCellGroup();
                    RefreshPlateCellImage();
                    if (!chkKeepSelection.Checked)
                        m_Param.m_PlateCellGroup.ResetCells();
                }
            }
        }

        /// <summary>
        /// Replaces the selection with every well holding an active cell-type entry named after the
        /// chosen key.
        /// </summary>
        private void btnCellTypeSelect_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstCellType.SelectedItems.Count == 0)
                return;
            string name = lstCellType.SelectedItems[0].Text;
            if (!m_Param.m_CellTypes.ContainsKey(name))
                return;

            m_Param.m_PlateCellGroup.ResetCells();
            
            for (int ny = 0; ny < m_Param.m_PlateCellGroup.ny; ny++)
            {
                for (int nx = 0; nx < m_Param.m_PlateCellGroup.nx; nx++)
                {
                    string key = string.Format("{0}{1:00}", (char)('A' + ny), (nx + 1));

                    if (m_Param.m_PlateCellGroup.m_Conditions.ContainsKey(key))
                    {
                        PlateCellGroup.CellConditions conditions = m_Param.m_PlateCellGroup.m_Conditions[key];
                        if (conditions.Cells.Exists(i => (i.Name == name)))
                        {
                            PlateCellGroup.CellCondition control1 = conditions.Cells.Find(i => (i.Name == name));
                            if (control1.bUsed)
                                m_Param.m_PlateCellGroup.m_Cells[key].bSelected = true;
                        }
                    }
                }                    
            }
                        
            RefreshPlateImage();
        }
        #endregion

        #region Condition
        /// <summary>
        /// Condition counterpart of btnCompoundNew_MouseUp, stored in m_Conditions keyed by
        /// Description.
        /// </summary>
        private void btnConditionNew_MouseUp(object sender, MouseEventArgs e)
        {
            using (FormPlateMapAdd fpma = new FormPlateMapAdd(3, false))
            {
                fpma.StartPosition = FormStartPosition.CenterParent;
                if (fpma.ShowDialog(this) == DialogResult.OK)
                {
                    PlateCellGroup.CellCondition condition = new PlateCellGroup.CellCondition();
                    condition.Color = fpma.DilutionColor;
                    condition.Name = fpma.DisplayName;
                    condition.Description = fpma.Description;
                    if (!m_Param.m_Conditions.ContainsKey(condition.Description))
                    {
                        m_Param.m_Conditions.Add(condition.Description, condition);
                        RefreshConditionsList();
                    }
                }
            }
        }

        /// <summary>
        /// Condition counterpart of btnCompoundEdit_MouseUp; a rename onto an existing key aborts
        /// without change.
        /// </summary>
        private void btnConditionEdit_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstConditions.SelectedItems.Count == 0)
                return;
            string key = lstConditions.SelectedItems[0].Text;
            if (!m_Param.m_Conditions.ContainsKey(key))
                return;

            using (FormPlateMapAdd fpma = new FormPlateMapAdd(3, true))
            {
                fpma.StartPosition = FormStartPosition.CenterParent;
                fpma.DilutionColor = m_Param.m_Conditions[key].Color;
                fpma.DisplayName = m_Param.m_Conditions[key].Name;
                fpma.Description = m_Param.m_Conditions[key].Description;
                if (fpma.ShowDialog(this) == DialogResult.OK)
                {
                    if (fpma.Description != key && m_Param.m_Conditions.ContainsKey(fpma.Description))
                        return;
                    m_Param.m_Conditions.Remove(key);
                    PlateCellGroup.CellCondition condition = new PlateCellGroup.CellCondition();
                    condition.Color = fpma.DilutionColor;
                    condition.Name = fpma.DisplayName;
                    condition.Description = fpma.Description;
                    if (!m_Param.m_Conditions.ContainsKey(condition.Description))
                    {
                        m_Param.m_Conditions.Add(condition.Description, condition);
                        RefreshConditionsList();
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the library entry; wells keep their condition entries.
        /// </summary>
        private void btnConditionDelete_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstConditions.SelectedItems.Count == 0)
                return;
            string key = lstConditions.SelectedItems[0].Text;
            if (!m_Param.m_Conditions.ContainsKey(key))
                return;
            m_Param.m_Conditions.Remove(key);
            RefreshConditionsList();
        }

        /// <summary>
        /// Rebuilds the condition list from the m_Conditions keys.
        /// </summary>
        private void RefreshConditionsList()
        {
            lstConditions.Items.Clear();
            if (m_Param.m_Conditions.Count == 0)
                return;

            foreach (KeyValuePair<string, PlateCellGroup.CellCondition> entry in m_Param.m_Conditions)
            {
                ListViewItem item = new ListViewItem(new string[] 
                { 
                    entry.Key
                });
                lstConditions.Items.Add(item);
            }
        }

        /// <summary>
        /// Unlike compounds and cell types, conditions are added without the apply dialog: every
        /// selected well gets the same Description and Color from the library entry.
        /// </summary>
        private void btnConditionAdd_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstConditions.SelectedItems.Count == 0)
                return;
            string name = lstConditions.SelectedItems[0].Text;
            if (!m_Param.m_Conditions.ContainsKey(name))
                return;

            for (int ny = 0; ny < m_Param.m_PlateCellGroup.ny; ny++)
            {
                for (int nx = 0; nx < m_Param.m_PlateCellGroup.nx; nx++)
                {
                    string key = string.Format("{0}{1:00}", (char)('A' + ny), (nx + 1));

                    // Reads the selection straight from m_Cells for each grid key, so m_Cells must
                    // contain every key of the ny by nx grid.
                    if (!m_Param.m_PlateCellGroup.m_Cells[key].bSelected) { continue; } 

                    if (m_Param.m_PlateCellGroup.m_Conditions.ContainsKey(key))
                    {
                        PlateCellGroup.CellConditions conditions = m_Param.m_PlateCellGroup.m_Conditions[key];

                        PlateCellGroup.CellCondition newCond = null;
                        if (conditions.Condition.Exists(i => (i.Name == name)))
                        {
                            newCond = conditions.Condition.Find(i => (i.Name == name));
                            conditions.Condition.Remove(newCond);
                        }
                        else
                            newCond = new PlateCellGroup.CellCondition();

                        if (newCond != null)
                        {
                            newCond.bUsed = true;
                            newCond.Name = name;
                            // Description and Color come from the library entry, so all selected
                            // wells receive identical values.
                            newCond.Description = m_Param.m_Conditions[name].Description;
                            newCond.Color = m_Param.m_Conditions[name].Color;
                            conditions.Condition.Add(newCond);
                        }
                    }
                }
            }

            // Rebuilds and redraws, then clears the selection unless the keep box is ticked.
            m_Param.m_PlateCellGroup.InitCellGroup();
            RefreshPlateCellImage();
            if (!chkKeepSelection.Checked)
                m_Param.m_PlateCellGroup.ResetCells();
        }

        /// <summary>
        /// Replaces the selection with every well holding an active condition entry named after the
        /// chosen key.
        /// </summary>
        private void btnConditionSelect_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstConditions.SelectedItems.Count == 0)
                return;
            string name = lstConditions.SelectedItems[0].Text;
            if (!m_Param.m_Conditions.ContainsKey(name))
                return;

            m_Param.m_PlateCellGroup.ResetCells();

            for (int ny = 0; ny < m_Param.m_PlateCellGroup.ny; ny++)
            {
                for (int nx = 0; nx < m_Param.m_PlateCellGroup.nx; nx++)
                {
                    string key = string.Format("{0}{1:00}", (char)('A' + ny), (nx + 1));

                    if (m_Param.m_PlateCellGroup.m_Conditions.ContainsKey(key))
                    {
                        PlateCellGroup.CellConditions conditions = m_Param.m_PlateCellGroup.m_Conditions[key];
                        if (conditions.Condition.Exists(i => (i.Name == name)))
                        {
                            PlateCellGroup.CellCondition control1 = conditions.Condition.Find(i => (i.Name == name));
                            if (control1.bUsed)
                            {
                                m_Param.m_PlateCellGroup.m_Cells[key].bSelected = true;
                            }
                        }
                    }
                }
            }

            RefreshPlateImage();
        }
        #endregion

        /// <summary>
        /// Saves the plate drawing to an image file, with the format chosen from the extension the
        /// user typed.
        /// </summary>
        private void btnExportAsImage_MouseUp(object sender, MouseEventArgs e)
        {
            // The selection is cleared and the foreground redrawn before saving.
            m_Param.m_PlateCellGroup.ResetCells();
            RefreshPlateImage();

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.DefaultExt = "jpg";
                dlg.Filter = "Jpeg (*.jpg)|*.jpg|Tiff (*.tiff)|*.tiff|Bitmap (*.bmp)|*.bmp|Png (*.png)|*.png";
                dlg.FilterIndex = 0;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    IMAGEFORMAT imgFormat = IMAGEFORMAT.JPEG;
                    // Takes everything from the last dot, case-sensitive; any extension other than
                    // the four listed, such as ".JPG", falls back to JPEG.
                    string temp = dlg.FileName.Substring(dlg.FileName.LastIndexOf("."));
                    switch (temp)
                    {
                        case ".jpg":
                            imgFormat = IMAGEFORMAT.JPEG;
                            break;
                        case ".tiff":
                            imgFormat = IMAGEFORMAT.TIFF;
                            break;
                        case ".bmp":
                            imgFormat = IMAGEFORMAT.BMP;
                            break;
                        case ".png":
                            imgFormat = IMAGEFORMAT.PNG;
                            break;
                    }

                    // The bitmap matches the picture box size and takes its resolution from the
                    // control's Graphics.
                    using (Bitmap bitmap = new Bitmap(picPlateMap.Size.Width, picPlateMap.Size.Height, picPlateMap.CreateGraphics()))
                    {
                        using (Graphics graphics = Graphics.FromImage(bitmap))
                        {
                            // Only the background image, the well contents, is drawn into the
                            // bitmap; the foreground selection layer is not included.
                            graphics.DrawImage(picPlateMap.BackgroundImage, new Point(0, 0));

                            BitmapHandler.Handler.VaryQualityLevel(bitmap, imgFormat, dlg.FileName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears every selection and redraws the selection layer only, since the background does
        /// not change.
        /// </summary>
        private void btnDeselectAll_MouseUp(object sender, MouseEventArgs e)
        {
            m_Param.m_PlateCellGroup.ResetCells();
            RefreshPlateImage();
        }

        /// <summary>
        /// Writes the whole m_Param graph, including libraries, regions, well tags and note, to a
        /// file with BinaryFormatter; FileMode.Create overwrites an existing file.
        /// </summary>
        private void btnPlateSave_MouseUp(object sender, MouseEventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.DefaultExt = "StageMap";
                dlg.Filter = "StageMap (*.StageMap)|*.StageMap";
                dlg.FilterIndex = 0;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The note lives in the text box while editing, so it is copied into m_Param
                    // just before serializing.
                    m_Param.m_Note = txtNote.Text;
                    using (Stream stream = File.Open(dlg.FileName, FileMode.Create))
                    {
                        BinaryFormatter binary = new BinaryFormatter();
                        // Simple assembly style stores assembly names without full version data,
                        // so a file can still be read after the assemblies are rebuilt.
                        binary.AssemblyFormat = FormatterAssemblyStyle.Simple;
                        binary.Serialize(stream, m_Param);
                        stream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Reads a map file into a temporary object and, only if that works and the vessel rule
        /// allows it, swaps it in as m_Param and rewires the group.
        /// </summary>
        private void btnPlateLoad_MouseUp(object sender, MouseEventArgs e)
        {
            PlateMap.MapEditorParam temp = null;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.DefaultExt = "StageMap";
                dlg.Filter = "StageMap (*.StageMap)|*.StageMap";
                dlg.FilterIndex = 0;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    using (Stream stream = File.Open(dlg.FileName, FileMode.Open))
                    {
                        BinaryFormatter binary = new BinaryFormatter();
                        binary.AssemblyFormat = FormatterAssemblyStyle.Simple;
                        // The binder decides which types may be created while reading the file;
                        // see PlateMapBinder.Admits.
                        binary.Binder = new PlateMapBinder();

                        stream.Position = 0;
                        try
                        {
                            // A SerializationException is only written to the console and leaves
                            // temp null, so the current map stays unchanged; other exceptions are
                            // not caught here.
                            temp = (PlateMap.MapEditorParam)binary.Deserialize(stream);
                        }
                        catch (SerializationException ex)
                        {
                            Console.WriteLine("Failed to deserialize. Reason: " + ex.Message);
                        }
                        finally
                        {
                            stream.Close();
                        }
                        // Maps WELL96WH to WELL96 the same way the constructor does, so the vessel
                        // comparison below treats them as one type.
                        if (temp != null && temp.m_PlateCellGroup.VesselType == VESSELTYPE.WELL96WH)
                        {
                            temp.m_PlateCellGroup.VesselType = VESSELTYPE.WELL96;
                        }
                    }
                }

            }

            if (temp != null)
            {
                // In export mode the caller's vessel is fixed, so a file for another vessel is
                // refused with an alert and nothing changes.
                if (m_bExport && m_Param.m_PlateCellGroup.VesselType != temp.m_PlateCellGroup.VesselType)
                {
                    m_MessageClass.ShowAlertMessage("The selected file's vessle type is different from the current vessel type and can not be applied.", false, true, false);
                    return;
                }

                // Detaches the old group before replacing it; the -= calls remove the handlers
                // added earlier because delegates with the same target and method compare equal.
                m_Param.m_PlateCellGroup.DelegateRefreshPlateImage = null;
                m_Param.m_PlateCellGroup.DelegateShowCellOptions = null;

                picPlateMap.MouseDown -= new MouseEventHandler(m_Param.m_PlateCellGroup.Control_MouseDown);
                picPlateMap.MouseUp -= new MouseEventHandler(m_Param.m_PlateCellGroup.Control_MouseUp);
                picPlateMap.MouseMove -= new MouseEventHandler(m_Param.m_PlateCellGroup.Control_MouseMove);

                // Export mode carries the caller's used-well mask over to the loaded group;
                // standalone mode instead moves the combo box to the file's vessel, using the same
                // index order as btnNewMap_MouseUp.
                bool[,] used = null;
                if (m_bExport)
                {
                    used = m_Param.m_PlateCellGroup.m_bUsed;
                }
                else
                {
                    if (temp.m_PlateCellGroup.VesselType == VESSELTYPE.WELL6)
                        cmbVesselType.SelectedIndex = 0;
                    else if (temp.m_PlateCellGroup.VesselType == VESSELTYPE.WELL12)
                        cmbVesselType.SelectedIndex = 1;
                    else if (temp.m_PlateCellGroup.VesselType == VESSELTYPE.WELL24)
                        cmbVesselType.SelectedIndex = 2;
                    else if (temp.m_PlateCellGroup.VesselType == VESSELTYPE.WELL48)
                        cmbVesselType.SelectedIndex = 3;
                    else if (temp.m_PlateCellGroup.VesselType == VESSELTYPE.WELL96)
                        cmbVesselType.SelectedIndex = 4;
                    else if (temp.m_PlateCellGroup.VesselType == VESSELTYPE.WELL384)
                        cmbVesselType.SelectedIndex = 5;
                }


                // From here m_Param is the loaded object; the mask is applied before
                // InitialControlSize fits its geometry to the current picture box.
                m_Param = temp;
                if (m_bExport)
                    m_Param.m_PlateCellGroup.ApplyCellsUsed(used);
                // The stored size may differ from the current control, so the well layout is
                // recomputed for picPlateMap before drawing.
                m_Param.m_PlateCellGroup.InitialControlSize(picPlateMap.Size);
                m_Param.m_PlateCellGroup.DelegateRefreshPlateImage = new PlateMap.PlateCellGroup.RefreshPlateImage(RefreshPlateImage);
                m_Param.m_PlateCellGroup.DelegateShowCellOptions = new PlateMap.PlateCellGroup.ShowCellOptions(ShowCellOptions);
                txtNote.Text = m_Param.m_Note;

                picPlateMap.MouseDown += new MouseEventHandler(m_Param.m_PlateCellGroup.Control_MouseDown);
                picPlateMap.MouseUp += new MouseEventHandler(m_Param.m_PlateCellGroup.Control_MouseUp);
                picPlateMap.MouseMove += new MouseEventHandler(m_Param.m_PlateCellGroup.Control_MouseMove);

                
                // Rebuilds the group from the loaded conditions, then redraws the plate and
                // refills all four lists and the note from the new m_Param.
                m_Param.m_PlateCellGroup.InitCellGroup();
                
                RefreshPlateCellImage();
                RefreshCompoundList();
                RefreshCelltypesList();
                RefreshConditionsList();
                RefreshRegionList();
            }
        }

        /// <summary>
        /// Type filter for plate map files, handed to BinaryFormatter during load.
        /// </summary>
        private sealed class PlateMapBinder : Method.TypeRestrictingBinder
        {
            public PlateMapBinder() : base("plate map file")
            {
            }

            /// <summary>
            /// Admits every type from the assemblies that define MapEditorParam, VESSELTYPE and
            /// Color. From the core library it admits only primitives, enums, string, decimal,
            /// DateTime and types in System.Collections.Generic, which covers the Dictionary and
            /// List instances in the file; every other type returns false.
            /// </summary>
            protected override bool Admits(Type type)
            {
                if (type.Assembly == typeof(PlateMap.MapEditorParam).Assembly || type.Assembly == typeof(VESSELTYPE).Assembly || type.Assembly == typeof(Color).Assembly)
                    return true;
                // Core-library generic collections are admitted by namespace alone, whatever their
                // element types; their element types are checked separately against these same
                // rules.
                if (type.Assembly == typeof(object).Assembly)
                    return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type.Namespace == "System.Collections.Generic";
                return false;
            }
        }

        /// <summary>
        /// In export mode setting DialogResult closes the dialog and returns OK to the caller with
        /// m_Param filled in; standalone mode just closes the window.
        /// </summary>
        private void btnApply_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bExport)
                DialogResult = DialogResult.OK;
            else
                Close();
        }

        /// <summary>
        /// Loops while m_bSelectedCellAreaDrawThread is true, waking every 100 ms to advance the
        /// group's Offset and redraw the selection layer when a used cell is selected.
        /// </summary>
        private void SelectedCellAreaDrawThread(object param)
        {
            while (m_bSelectedCellAreaDrawThread)
            {
                Thread.Sleep(100);
                if (m_Param != null && m_Param.m_PlateCellGroup != null)
                {
                    // Offset grows by OffsetDelta each pass and wraps to 0 once it goes above
                    // 1000.
                    m_Param.m_PlateCellGroup.Offset += m_Param.m_PlateCellGroup.OffsetDelta;
                    if (m_Param.m_PlateCellGroup.Offset > 1000)
                        m_Param.m_PlateCellGroup.Offset = 0;
                    // No redraw happens while a mouse button is down, and none when no used cell
                    // is selected, so the timer does no drawing work on an idle plate.
                    if (!m_Param.m_PlateCellGroup.m_bMouseDown)
                    {
                        bool bFound = false;
                        foreach (KeyValuePair<string, PlateCellGroup.Cell> entry in m_Param.m_PlateCellGroup.m_Cells)
                        {
                            PlateCellGroup.Cell cell = entry.Value;

                            if (!cell.bUsed)
                                continue;

                            if (cell.bSelected)
                            {
                                bFound = true;
                                break;
                            }
                        }
                        if (bFound)
                            RefreshPlateImage();
                    }
                }
            }  
        }

        #region Closing

        /// <summary>
        /// Tells the owner the window is gone by calling m_Delegate.FormClosed with this form, when
        /// that callback is set.
        /// </summary>
        private void FormPlateMapEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_Delegate.FormClosed != null)
                m_Delegate.FormClosed(this);
        }

        #endregion

        /// <summary>
        /// Removes all compounds, cell types and conditions from every selected used well and
        /// resets its custom color and group index; the library entries stay. Does nothing when no
        /// cell is selected.
        /// </summary>
        private void btnCancelOption_MouseUp(object sender, MouseEventArgs e)
        {
            if (!m_Param.m_PlateCellGroup.IsSelectdCells())
                return;

            foreach (KeyValuePair<string, PlateCellGroup.Cell> entry in m_Param.m_PlateCellGroup.m_Cells)
            {
                PlateCellGroup.Cell cell = entry.Value;

                if (!cell.bUsed)
                    continue;

                if (cell.bSelected)
                {
                    Point foundPoint = new Point(cell.X, cell.Y);
                    string key = string.Format("{0}{1:00}", (char)('A' + cell.Y), (cell.X + 1));
                    
                    List<PlateMap.PlateCellGroup.CellCondition> list = new List<PlateMap.PlateCellGroup.CellCondition>();
                    PlateCellGroup.CellConditions foundCondi = null;
                    // Selected wells without a CellConditions entry are skipped; lists are emptied
                    // in place, not replaced.
                    if (m_Param.m_PlateCellGroup.m_Conditions.ContainsKey(key))
                    {
                        foundCondi = m_Param.m_PlateCellGroup.m_Conditions[key];
                        if (foundCondi.Compounds != null && foundCondi.Compounds.Count > 0)
                            foundCondi.Compounds.Clear();
                        if (foundCondi.Cells != null && foundCondi.Cells.Count > 0)
                            foundCondi.Cells.Clear();
                        if (foundCondi.Condition != null && foundCondi.Condition.Count > 0)
                            foundCondi.Condition.Clear();

                        // A GroupIndex of -1 and bCustomColor false return the well to its
                        // untagged state before InitCellGroup recomputes the groups.
                        foundCondi.bCustomColor = false;
                        foundCondi.GroupIndex = -1;
                    }
                }
            }

            // Rebuilds and redraws, then clears the selection unless the keep box is ticked.
            m_Param.m_PlateCellGroup.InitCellGroup();
            RefreshPlateCellImage();
            if (!chkKeepSelection.Checked)
                m_Param.m_PlateCellGroup.ResetCells();
        }

        /// <summary>
        /// Re-applies the current vessel type and control size through SetVesselType, the same call
        /// New Map makes, but leaves the library dictionaries, regions and note alone, then redraws
        /// the background.
        /// </summary>
        private void btnCancelClear_MouseUp(object sender, MouseEventArgs e)
        {
            m_Param.m_PlateCellGroup.SetVesselType(picPlateMap.Size, m_Param.m_PlateCellGroup.VesselType);
            RefreshPlateCellImage();
        }
    }
}

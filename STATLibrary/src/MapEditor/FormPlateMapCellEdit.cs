/*
 * A fixed-size modal dialog that shows a list of conditions as check boxes plus a colour button.
 * The caller fills m_StatusList and m_CustomColor before showing it, and Load builds the list and
 * the button colour from them. Each tick is written straight into the matching entry of
 * m_StatusList as it happens, before OK or Cancel is pressed. A confirmed colour pick updates
 * m_CustomColor and raises m_bCustomColor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor
{
    /// <summary>
    /// The dialog that edits one well group of a plate map: which of its compounds, cell types
    /// and conditions are in use (m_StatusList, clones the caller copies back on OK) and the
    /// group's own colour (m_bCustomColor is set once the colour was chosen here).
    /// </summary>
    public class FormPlateMapCellEdit : Form
    {
        /// <summary>
        /// This must be set before the form loads; if it is null, the list stays empty. Its order
        /// is the list box's order, which the ItemCheck handler relies on to map e.Index back to an
        /// entry.
        /// </summary>
        public List<PlateMap.PlateCellGroup.CellCondition> m_StatusList = null;
        /// <summary>
        /// Preset by the caller and painted onto the colour button at load.
        /// </summary>
        public Color m_CustomColor = Color.White;
        /// <summary>
        /// Set only by a confirmed colour pick and never cleared here, so it tells whether
        /// m_CustomColor was chosen in this dialog.
        /// </summary>
        public bool m_bCustomColor = false;

        private CheckedListBox lstStatus;
        private Button btnColor;

        public FormPlateMapCellEdit()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 260);

            // CheckOnClick toggles a box on the first click, instead of needing one click to
            // select the item and another to check it.
            lstStatus = new CheckedListBox() { Name = "lstStatus", Location = new Point(12, 12), Size = new Size(296, 180), CheckOnClick = true };
            lstStatus.ItemCheck += new ItemCheckEventHandler(lstStatus_ItemCheck);
            Controls.Add(new Label() { Text = "Color", Location = new Point(12, 205), AutoSize = true });
            btnColor = new Button() { Name = "btnColor", Location = new Point(60, 200), Size = new Size(60, 24), FlatStyle = FlatStyle.Flat };
            btnColor.Click += new EventHandler(btnColor_Click);
            Button btnOK = new Button() { Name = "btnOK", Text = "OK", Location = new Point(152, 226), Size = new Size(75, 26), DialogResult = DialogResult.OK };
            Button btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", Location = new Point(233, 226), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new System.Windows.Forms.Control[] { lstStatus, btnColor, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += new EventHandler(FormPlateMapCellEdit_Load);
        }

        private void FormPlateMapCellEdit_Load(object sender, EventArgs e)
        {
            btnColor.BackColor = m_CustomColor;
            lstStatus.Items.Clear();
            if (m_StatusList == null) return;
            // Each item reads "Description (Name)"; for example, Description "A" with Name "x"
            // shows "A (x)". The box starts checked when bUsed is true.
            foreach (PlateMap.PlateCellGroup.CellCondition condi in m_StatusList)
                lstStatus.Items.Add(condi.Description + " (" + condi.Name + ")", condi.bUsed);
        }

        /// <summary>
        /// ItemCheck fires before the box changes, so the new state is taken from e.NewValue rather
        /// than from the list box.
        /// </summary>
        private void lstStatus_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Indices past the end of m_StatusList are ignored.
            if (m_StatusList != null && e.Index < m_StatusList.Count)
                m_StatusList[e.Index].bUsed = e.NewValue == CheckState.Checked;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog() { Color = m_CustomColor, FullOpen = true })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    m_CustomColor = dlg.Color;
                    // The flag is raised only when the picker returns OK; a cancelled picker
                    // leaves both fields untouched.
                    m_bCustomColor = true;
                    btnColor.BackColor = m_CustomColor;
                }
            }
        }
    }
}

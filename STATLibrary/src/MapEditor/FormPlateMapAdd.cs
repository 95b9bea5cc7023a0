/*
 * A fixed-size modal dialog that collects a name, a description and a colour. The caller presets
 * the values through three properties and reads them back afterwards. Those properties read and
 * write the controls directly, so the form keeps no copy of its own. OK and Cancel close the
 * dialog through their DialogResult, so ShowDialog reports which one was pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor
{
    /// <summary>
    /// The dialog in which FormPlateMapEditor defines or edits a compound (type 1), a cell type
    /// (type 2) or a condition (type 3): display name, description (the entry's key) and colour.
    /// </summary>
    public class FormPlateMapAdd : Form
    {
        /// <summary>
        /// Index 0 is an empty placeholder so that nType 1 to 3 index the array directly. Any other
        /// nType falls back to "Item" in the constructor.
        /// </summary>
        private static readonly string[] TypeNames = { "", "Compound", "Cell Type", "Condition" };

        private TextBox txtDisplayName;
        private TextBox txtDescription;
        private Button btnColor;
        private Button btnOK;
        private Button btnCancel;

        public FormPlateMapAdd(int nType, bool bEdit)
        {
            // For example, nType 2 with bEdit true gives the caption "Edit Cell Type", while nType
            // 0 or 4 with bEdit false gives "New Item".
            string type = (nType >= 1 && nType <= 3) ? TypeNames[nType] : "Item";
            Text = (bEdit ? "Edit " : "New ") + type;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 150);

            Controls.Add(new Label() { Text = "Name", Location = new Point(12, 15), AutoSize = true });
            txtDisplayName = new TextBox() { Name = "txtDisplayName", Location = new Point(100, 12), Width = 208 };
            Controls.Add(new Label() { Text = "Description", Location = new Point(12, 45), AutoSize = true });
            txtDescription = new TextBox() { Name = "txtDescription", Location = new Point(100, 42), Width = 208 };
            Controls.Add(new Label() { Text = "Color", Location = new Point(12, 77), AutoSize = true });
            // The button starts white, and its BackColor is the stored colour itself, which
            // DilutionColor reads and writes.
            btnColor = new Button() { Name = "btnColor", Location = new Point(100, 72), Size = new Size(60, 24), BackColor = Color.White, FlatStyle = FlatStyle.Flat };
            btnColor.Click += new EventHandler(btnColor_Click);
            // Because the buttons carry a DialogResult, pressing one closes the modal dialog and
            // makes ShowDialog return OK or Cancel without any click handler.
            btnOK = new Button() { Name = "btnOK", Text = "OK", Location = new Point(152, 112), Size = new Size(75, 26), DialogResult = DialogResult.OK };
            btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", Location = new Point(233, 112), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new System.Windows.Forms.Control[] { txtDisplayName, txtDescription, btnColor, btnOK, btnCancel });
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Values set before ShowDialog appear in the fields, and values read afterwards are
        /// whatever the user left in them, whichever button closed the dialog.
        /// </summary>
        public Color DilutionColor
        {
            get { return btnColor.BackColor; }
            set { btnColor.BackColor = value; }
        }

        public string DisplayName
        {
            get { return txtDisplayName.Text; }
            set { txtDisplayName.Text = value; }
        }

        public string Description
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value; }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // The picker opens on the current colour with custom colours expanded; if it is
            // cancelled, the colour stays as it was.
            using (ColorDialog dlg = new ColorDialog() { Color = DilutionColor, FullOpen = true })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    DilutionColor = dlg.Color;
            }
        }
    }
}

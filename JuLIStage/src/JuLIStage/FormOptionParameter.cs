/*
 * Lets the user pick one protocol file from a folder and hands its full path back to the owner.
 * The constructor fills the list from the folder, and OK, or a double-click on an item, turns the
 * chosen name back into a path and closes the dialog with OK. Nothing is chosen unless the dialog
 * ends with OK.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// Lists the protocols saved under OPTIONPARAM (one .XML per protocol, with the run's
    /// positions beside it in an .osl file) and returns the chosen file in m_selectPath.
    /// </summary>
    public class FormOptionParameter : Form
    {
        /// <summary>
        /// Stays null unless OK is pressed with an item selected, so callers should read it only
        /// after DialogResult.OK.
        /// </summary>
        public string m_selectPath = null;
        private readonly string m_Path;
        private Global.DELEGATE m_Delegate;

        public FormOptionParameter(Form owner, string path, Global.DELEGATE _delegate)
        {
            InitializeComponent();
            Owner = owner;
            m_Path = path;
            m_Delegate = _delegate;
            // Keeps the designer text "Protocol" when there is no caption delegate or it returns
            // null.
            lblTitle.Text = m_Delegate.GetCaption?.Invoke(ClassLanguagePack.KEY.CAPTION_PROJECT_PROTOCOL) ?? lblTitle.Text;
            // A missing folder just leaves the list empty. Names are listed without extension and
            // sorted, which is why OK adds ".XML" back.
            if (Directory.Exists(path))
                ProtocolList.Items.AddRange(Directory.GetFiles(path, "*.XML").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray());
        }

        private void btnOK_MouseUp(object sender, MouseEventArgs e)
        {
            if (ProtocolList.SelectedIndex < 0)
            {
                // With nothing selected the dialog stays open and shows an alert.
                m_Delegate.ShowAlertMessage?.Invoke(m_Delegate.GetCaption?.Invoke(ClassLanguagePack.KEY.DETAIL_PARAMETER_LOAD_ERROR01), false, true, false);
                return;
            }
            // Rebuilds the full path from the folder and the bare name, e.g. "A" becomes
            // path\A.XML.
            m_selectPath = Path.Combine(m_Path, ProtocolList.SelectedItem + ".XML");
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void ProtocolList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on an item goes through the same path as OK; a double-click on empty
            // space does nothing.
            if (ProtocolList.SelectedIndex >= 0) btnOK_MouseUp(btnOK, e);
        }

        private Label lblTitle;
        private ListBox ProtocolList;
        private ControlButton btnOK;
        private ControlButton btnCancel;

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.ProtocolList = new ListBox();
            this.btnOK = new ControlButton();
            this.btnCancel = new ControlButton();
            this.SuspendLayout();
            this.lblTitle.Location = new System.Drawing.Point(16, 12);
            this.lblTitle.Size = new System.Drawing.Size(400, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Protocol";
            this.ProtocolList.Location = new System.Drawing.Point(16, 40);
            this.ProtocolList.Size = new System.Drawing.Size(400, 300);
            this.ProtocolList.Name = "ProtocolList";
            this.ProtocolList.MouseDoubleClick += new MouseEventHandler(this.ProtocolList_MouseDoubleClick);
            this.btnOK.Location = new System.Drawing.Point(156, 350);
            this.btnOK.Size = new System.Drawing.Size(126, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.MouseUp += new MouseEventHandler(this.btnOK_MouseUp);
            this.btnCancel.Location = new System.Drawing.Point(290, 350);
            this.btnCancel.Size = new System.Drawing.Size(126, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.MouseUp += new MouseEventHandler(this.btnCancel_MouseUp);
            this.ClientSize = new System.Drawing.Size(432, 404);
            this.Controls.AddRange(new Control[] { this.lblTitle, this.ProtocolList, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormOptionParameter";
            this.Text = "FormOptionParameter";
            this.ResumeLayout(false);
        }
    }
}

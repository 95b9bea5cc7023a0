/*
 * Modal password check. The constructor stores the password and callbacks and swaps in translated
 * label texts. OK, or Enter in the text box, then compares the entry and either closes with
 * DialogResult.OK or clears the box and raises an alert for another try.
 */
using System;
using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// Asks for the admin password before the admin panel or an admin job opens. OK closes with
    /// DialogResult.OK only when the typed text equals the password handed in; a password that
    /// holds no value lets nothing pass.
    /// </summary>
    public class FormAdminPassword : Form
    {
        private Global.DELEGATE m_Delegate;
        private readonly string m_Password;

        /// <summary>
        /// Setting Owner gives the CenterParent start position a form to centre on.
        /// </summary>
        public FormAdminPassword(Form owner, Global.DELEGATE _delegate, string password)
        {
            InitializeComponent();
            Owner = owner;
            m_Delegate = _delegate;
            m_Password = password;
            // If GetCaption is null, or returns null, the designer text is kept.
            lblPassword.Text = m_Delegate.GetCaption?.Invoke(ClassLanguagePack.KEY.DETAIL_ADMIN_PASSWORD) ?? lblPassword.Text;
            chkShowCharacter.Text = m_Delegate.GetCaption?.Invoke(ClassLanguagePack.KEY.CAPTION_ADMINSETTING_SHOWCHARACTER) ?? chkShowCharacter.Text;
        }

        private void btnOK_MouseUp(object sender, MouseEventArgs e)
        {
            // The comparison is exact and case-sensitive.
            if (!string.IsNullOrEmpty(m_Password) && txtPassword.Text == m_Password)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // A wrong entry keeps the dialog open, and the label text is reused as the alert
            // message.
            txtPassword.Text = "";
            m_Delegate.ShowAlertMessage?.Invoke(lblPassword.Text, false, true, false);
        }

        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Handled stops the Enter key from reaching the text box. Passing null works
                // because the OK handler never reads its mouse arguments.
                e.Handled = true;
                btnOK_MouseUp(btnOK, null);
            }
        }

        private void chkShowCharacter_CheckedChanged(object sender, EventArgs e)
        {
            // '\0' turns masking off, so the typed text is shown as is.
            txtPassword.PasswordChar = chkShowCharacter.Checked ? '\0' : '*';
        }

        private Label lblPassword;
        private TextBox txtPassword;
        private CheckBox chkShowCharacter;
        private ControlButton btnOK;
        private ControlButton btnCancel;

        /// <summary>
        /// OK and Cancel respond only to MouseUp, and Enter in the text box reaches OK through
        /// txtPassword_KeyPress.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.chkShowCharacter = new CheckBox();
            this.btnOK = new ControlButton();
            this.btnCancel = new ControlButton();
            this.SuspendLayout();
            this.lblPassword.Location = new System.Drawing.Point(20, 20);
            this.lblPassword.Size = new System.Drawing.Size(320, 24);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            this.txtPassword.Location = new System.Drawing.Point(20, 50);
            this.txtPassword.Size = new System.Drawing.Size(320, 24);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.KeyPress += new KeyPressEventHandler(this.txtPassword_KeyPress);
            this.chkShowCharacter.Location = new System.Drawing.Point(20, 80);
            this.chkShowCharacter.Size = new System.Drawing.Size(320, 24);
            this.chkShowCharacter.Name = "chkShowCharacter";
            this.chkShowCharacter.Text = "Show characters";
            this.chkShowCharacter.CheckedChanged += new EventHandler(this.chkShowCharacter_CheckedChanged);
            this.btnOK.Location = new System.Drawing.Point(100, 116);
            this.btnOK.Size = new System.Drawing.Size(116, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.MouseUp += new MouseEventHandler(this.btnOK_MouseUp);
            this.btnCancel.Location = new System.Drawing.Point(224, 116);
            this.btnCancel.Size = new System.Drawing.Size(116, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.MouseUp += new MouseEventHandler(this.btnCancel_MouseUp);
            this.ClientSize = new System.Drawing.Size(360, 168);
            this.Controls.AddRange(new Control[] { this.lblPassword, this.txtPassword, this.chkShowCharacter, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormAdminPassword";
            this.Text = "Admin";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

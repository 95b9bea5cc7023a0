using System;
using System.Drawing;
using System.Windows.Forms;
using STATLibrary.Control;

namespace STATLibrary.Message
{
    /// <summary>
    /// A borderless message box in the look of FormProgressMessage: the message with OK and/or
    /// Cancel. OK closes with DialogResult.OK, Cancel with DialogResult.Cancel; m_bShow is true
    /// while it is open.
    /// </summary>
    public class FormAlertMessage : Form
    {
        public bool m_bShow = false;
        private readonly Label txtMessage = new Label();
        private readonly ControlButton btnOK = new ControlButton();
        private readonly ControlButton btnCancel = new ControlButton();

        public FormAlertMessage(string message, bool bStep, bool bOK, bool bCancel)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(681, 321);
            BackColor = Color.FromArgb(234, 234, 234);

            txtMessage.SetBounds(40, 40, 601, 180);
            txtMessage.Font = new Font("Segoe UI", 20f);
            txtMessage.TextAlign = ContentAlignment.MiddleCenter;
            txtMessage.Text = message;

            foreach (ControlButton button in new[] { btnOK, btnCancel })
            {
                button.Size = new Size(191, 59);
                button.InitColorButton(ControlButton.ButtonType.Normal, 1, 0);
            }
            btnOK.Text = "OK";
            btnCancel.Text = "Cancel";
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            // With one button it sits centred; with both, Cancel goes left of OK.
            btnOK.Location = new Point(bCancel ? 372 : 245, 236);
            btnCancel.Location = new Point(bOK ? 118 : 245, 236);
            btnOK.Visible = bOK;
            btnCancel.Visible = bCancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            Controls.AddRange(new System.Windows.Forms.Control[] { txtMessage, btnOK, btnCancel });
            Load += (s, e) => m_bShow = true;
            FormClosed += (s, e) => m_bShow = false;
        }
    }
}

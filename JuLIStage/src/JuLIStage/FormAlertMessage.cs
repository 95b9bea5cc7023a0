/*
 * Shows a borderless, always-on-top message box with up to two buttons and returns the user's
 * choice through DialogResult. The constructors resize and restyle the designer controls, copy the
 * message into a read-only text box, and decide which buttons show and where. The extended
 * constructor then shrinks fonts until the text fits. OK and Cancel clicks, Return and Escape all
 * end the dialog by setting DialogResult. These paths, together with Load and FormClosed, keep the
 * public m_bShow flag in step with whether the form is on screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace JuLIStage
{
    public partial class FormAlertMessage : Form
    {
		#region Members
        /// <summary>
        /// Holds the text shown, as passed to the message constructor; the owner-only constructor
        /// leaves it null.
        /// </summary>
        public string m_Message;
        public int m_nTotalStep;
        public int m_nTotalIndex;
        public int m_nStep;
        public int m_nIndex;
        /// <summary>
        /// Records which buttons the caller asked for; these flags also gate the Return and Escape
        /// shortcuts in FormAlertMessage_KeyDown.
        /// </summary>
        private bool m_bOK;
        private bool m_bCancel;
        private bool m_bStep;
        /// <summary>
        /// True from Load until a button, a shortcut or closing the form ends the dialog.
        /// </summary>
        public bool m_bShow;

        #endregion
        #region Constructors
        [DllImport("user32.dll")]
        static extern bool HideCaret(IntPtr hWnd);

        /// <summary>
        /// Sets only the owner and keeps the designer layout, so the message is empty and both
        /// buttons stay visible.
        /// </summary>
        public FormAlertMessage(Form owner)
        {
            InitializeComponent();
            Owner = owner;
        }

        public FormAlertMessage( Form owner, string _message, bool bStep, bool bOK, bool bCancel,string strOK ="OK", string strCancel = "Cancel")
        {
            InitializeComponent();
            
            Owner = owner;
            
            // The background bitmap is scaled to this size (681 by 321), so the size has to be set
            // before the bitmap is built.
            this.Size = new Size(681, 321);
            this.BackgroundImage = new Bitmap((Image)JuLIStageRecoder.Properties.Resources.popup_bg, this.Size);

            this.txtMessage.BackColor = Color.FromArgb(0, 0, 0);
            this.txtMessage.BorderStyle = BorderStyle.None;
            this.txtMessage.ForeColor = Color.FromArgb(255, 255, 255);
            this.txtMessage.Location = new Point(35, 40);
            this.txtMessage.Size = new Size(611, 180);
            this.txtMessage.TextAlign = HorizontalAlignment.Left;
            this.txtMessage.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));

            this.btnCancel.Size = new Size(191, 59);
            this.btnOK.Size = this.btnCancel.Size;

            this.m_Message = _message;
            this.txtMessage.Text = _message;
            this.m_bOK = bOK;
            this.m_bCancel = bCancel;
            this.m_bStep = bStep;

            // With OK shown, Cancel sits to its left at x 193; without OK, Cancel takes OK's slot
            // at x 447, so a lone button stays in the same place.
            if (m_bOK == true)
            {
                this.btnCancel.Location = new Point(193, 229);
            }
            else
            {
                this.btnCancel.Location = new Point(447, 229);
            }
            
            this.btnCancel.Text = strCancel;
            // Buttons the caller did not request are hidden rather than removed, so their click
            // handlers stay wired but cannot be reached with the mouse.
            this.btnCancel.Visible = this.m_bCancel;
            this.btnOK.Text = strOK;
            this.btnOK.Location = new Point(447, 229);
            this.btnOK.Visible = this.m_bOK;

            this.btnOK.InitColorButton(ControlButton.ButtonType.HighLight);
            this.btnCancel.InitColorButton(ControlButton.ButtonType.HighLight);

        }

        /// <summary>
        /// The main program's form (MESSAGECLASS): the flags shrink the message and button fonts
        /// until their text fits. This form has no Abort button, so bAbort and strAbort show
        /// nothing.
        /// </summary>
        public FormAlertMessage(Form owner, string _message, bool bStep, bool bOK, bool bCancel, bool bAbort, bool bResizeMessageFont, bool bResizeButtonFont, string strOK, string strCancel, string strAbort)
            : this(owner, _message, bStep, bOK, bCancel, strOK, strCancel)
        {
            // Each pass measures the message wrapped to the box width and drops the font by one
            // point while the text is taller than the box. From the 20-point start, the 8-point
            // floor stops the loop after at most 12 steps; text that fits at 18 points goes 20,
            // 19, 18 and stops.
            if (bResizeMessageFont)
            {
                while (this.txtMessage.Font.Size > 8F && TextRenderer.MeasureText(_message, this.txtMessage.Font, new Size(this.txtMessage.Width, int.MaxValue), TextFormatFlags.WordBreak).Height > this.txtMessage.Height)
                    this.txtMessage.Font = new Font(this.txtMessage.Font.FontFamily, this.txtMessage.Font.Size - 1F, this.txtMessage.Font.Style);
            }
            if (bResizeButtonFont)
            {
                foreach (ControlButton button in new[] { this.btnOK, this.btnCancel })
                {
                    // Button captions use the same one-point step, measured on a single line
                    // against the 191-pixel button width. If the font is still the designer's
                    // 22.75 points, the floor check lets 8.75 drop once more, so the smallest
                    // result is 7.75.
                    while (button.Font.Size > 8F && TextRenderer.MeasureText(button.Text, button.Font).Width > button.Width)
                        button.Font = new Font(button.Font.FontFamily, button.Font.Size - 1F, button.Font.Style);
                }
            }
        }

        #endregion

        #region Event Function

        private void JuLIMessage_Load(object sender, EventArgs e)
        {
            this.m_bShow = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.m_bShow = false;
            // Setting DialogResult on a form shown with ShowDialog closes it and returns this
            // value to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.m_bShow = false;
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            // Each tick turns the timer off, so it fires at most once each time it is enabled.
            this.CheckTimer.Enabled = false;
        }

        private void JuLIMessage_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.m_bShow = false;
        }

        private void FormAlertMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape counts as Cancel and Return counts as OK, but only when the matching button
            // was requested.
            if (this.m_bCancel == true && e.KeyCode == Keys.Escape)
            {
                m_bShow = false;
                DialogResult = DialogResult.Cancel;
            }

            else if (m_bOK == true && e.KeyCode == Keys.Return)
            {
                m_bShow = false;
                DialogResult = DialogResult.OK;
            }

        }
    }
}

/*
 * Shows a borderless, always-on-top progress popup whose message and "Step/Progress" line come
 * from public fields that other code writes. When step display is on, Load starts a background
 * thread that every 500 ms marshals DelegateProgressStep onto the UI thread, which copies
 * m_Message and the counters into the labels and reveals Cancel once work has begun. Cancel, by
 * button or Escape, only sets m_bCancel and shows a waiting text; the form stays open, and closing
 * it then reports DialogResult.Cancel. OK, by button or Return, stops polling and returns
 * DialogResult.OK, and the mouse handlers let the user drag the form.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public class FormProgressMessage : Form
    {
        /// <summary>
        /// When true, the step line adds a clamped "Progress sub/total" part; only the six-argument
        /// constructor can turn it off.
        /// </summary>
        private bool m_bSubStep = true;
        /// <summary>
        /// Text for txtMessage; the poller or RefreshMessage copies it to the label only when it
        /// differs, so callers change the message by assigning this field.
        /// </summary>
        public string m_Message;

        private Thread m_CheckProgressThread;
        /// <summary>
        /// Loop flag for the polling thread; OK, Return or closing clears it, and while it is false
        /// DelegateProgressStep leaves the step label unchanged.
        /// </summary>
        private bool m_bCheckProgress;
        public Form m_main;
        private bool m_bStep = false;
        /// <summary>
        /// True from Load until OK, Return or FormClosing.
        /// </summary>
        public bool m_bShow = false;
        /// <summary>
        /// Set by Cancel or Escape and reset in Load; once set, Cancel stays hidden and closing
        /// yields DialogResult.Cancel.
        /// </summary>
        public bool m_bCancel = false;
        /// <summary>
        /// Whether Cancel may be revealed again once work counts as started.
        /// </summary>
        public bool m_bVisibleCancel = false;
        private bool m_bProcessKeyEventCheck = false;

        /// <summary>
        /// Progress counters read by DelegateProgressStep; the constructors zero them, and a main
        /// index of 1 or more, or a main step of -1, counts as started for showing Cancel.
        /// </summary>
        public long m_ProgessMessageSubStep;
        public long m_ProgessMessageSubIndex;
        public long m_ProgessMessageMainStep;
        public long m_ProgessMessageMainIndex;
        /// <summary>
        /// Set on MouseDown and cleared on MouseUp; MouseMove drags the form only while it is true.
        /// </summary>
        private bool m_bMouseDown = false;
        private Point m_OldMousePoint;
        private Point m_NewMousePoint;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer CheckTimer;
        private PictureBox picLoading;
        private ControlButton btnCancel;
        private ControlButton btnOK;
        private Label txtStep;
        private Label txtMessage;

        [DllImport("user32.dll")]
        static extern bool HideCaret(IntPtr hWnd);
        /// <summary>
        /// This overload shows Cancel and the step label only as requested, and it keeps sub-step
        /// display on. A lone Cancel takes the OK slot at x=372.
        /// </summary>
        public FormProgressMessage(string _message, bool bStep, bool bOK, bool bCancel, bool bProcessKeyEventCheck)
        {
           InitializeComponent();

            // Replaces the designer's 436x223 client size, and the background bitmap is scaled to
            // the new 681x321 size.
            this.Size = new Size(681, 321);
            this.BackgroundImage = new Bitmap(JuLIStageRecoder.Properties.Resources.popup_bg, this.Size);
           
            m_Message = _message;
            m_bStep = bStep;
            this.txtStep.Visible = m_bStep;

            m_bVisibleCancel = bCancel;
            m_bProcessKeyEventCheck = bProcessKeyEventCheck;

            this.picLoading.Location = new Point(305, 32);

            this.txtMessage.BackColor = Color.FromArgb(0, 0, 0);
            this.txtMessage.BorderStyle = BorderStyle.None;
            this.txtMessage.ForeColor = Color.FromArgb(255, 255, 255);
            this.txtMessage.Location = new Point(35, 115);
            this.txtMessage.Size = new Size(611, 100);
            this.txtMessage.Font = new Font("Microsoft Sans Serif", 20, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.txtStep.BackColor = Color.FromArgb(0, 0, 0);
            this.txtStep.BorderStyle = BorderStyle.None;
            this.txtStep.ForeColor = Color.FromArgb(255, 255, 255);
            this.txtStep.Location = new Point(35, 190);
            this.txtStep.Size = new Size(611, 100);
            this.txtStep.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            txtMessage.Text = _message;

            btnCancel.Size = new Size(191, 59);
            btnOK.Size = btnCancel.Size;

            // With both buttons, Cancel moves left to x=118 beside OK on row y=236; with only OK,
            // Cancel keeps its designer position but is hidden below.
            if (bCancel == true && bOK == false) {
            btnCancel.Location = new Point(372, 236);

            } else if (bCancel == true) {
                if (bOK == true)
              btnCancel.Location = new Point(118, 236);
            }
            btnOK.Location = new Point(372, 236);

            btnCancel.Visible = bCancel;
            btnOK.Visible = bOK;

            m_ProgessMessageSubStep = 0;
            m_ProgessMessageSubIndex = 0;
            m_ProgessMessageMainStep = 0;
            m_ProgessMessageMainIndex = 0;


            btnOK.InitColorButton(ControlButton.ButtonType.HighLight, 1, 0);
            btnCancel.InitColorButton(ControlButton.ButtonType.HighLight, 1, 0);
        }

        /// <summary>
        /// Same layout as the five-argument overload except that the caller chooses the sub-step
        /// part, and a lone Cancel sits at x=250, near the centre ((681-191)/2 = 245), rather than
        /// in the OK slot.
        /// </summary>
        public FormProgressMessage(string _message, bool bStep, bool bsubStep, bool bOK, bool bCancel, bool bProcessKeyEventCheck)
        {
            InitializeComponent();

            this.Size = new Size(681, 321);
            this.BackgroundImage = new Bitmap(JuLIStageRecoder.Properties.Resources.popup_bg, this.Size);

            m_Message = _message;
            m_bStep = bStep;
            m_bSubStep = bsubStep;

            m_bVisibleCancel = bCancel;
            m_bProcessKeyEventCheck = bProcessKeyEventCheck;

            this.picLoading.Location = new Point(305, 32);

            this.txtMessage.BackColor = Color.FromArgb(0, 0, 0);
            this.txtMessage.BorderStyle = BorderStyle.None;
            this.txtMessage.ForeColor = Color.FromArgb(255,255,255);
            this.txtMessage.Location = new Point(35, 115);
            this.txtMessage.Size = new Size(611, 100);
            this.txtMessage.Font = new Font("Microsoft Sans Serif", 20, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.txtStep.BackColor = Color.FromArgb(0, 0, 0);
            this.txtStep.BorderStyle = BorderStyle.None;
            this.txtStep.ForeColor = Color.FromArgb(255, 255, 255);
            this.txtStep.Location = new Point(35, 190);
            this.txtStep.Size = new Size(611, 100);
            this.txtStep.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            txtMessage.Text = _message;

            btnCancel.Size = new Size(191, 59);
            btnOK.Size = btnCancel.Size;

            if (bCancel == true && bOK == false)
            {
                btnCancel.Location = new Point(250, 236);

            }
            else if (bCancel == true)
            {
                if (bOK == true)
                    btnCancel.Location = new Point(118, 236);
            }

            btnOK.Location = new Point(372, 236);

            btnCancel.Visible = bCancel;
            if (bCancel == false)
            {
                if (bOK == true)
                    btnCancel.Visible = false;
            }
        
            btnOK.Visible = bOK;

            m_ProgessMessageSubStep = 0;
            m_ProgessMessageSubIndex = 0;
            m_ProgessMessageMainStep = 0;
            m_ProgessMessageMainIndex = 0;
          
            this.txtStep.Visible = m_bStep;
        }

      

        private void JuLIMessage_Load(object sender, EventArgs e)
        {
            m_bShow = true;
            m_bCancel = false;
           
            // With step display on, a fresh background thread does the polling, so it ends when
            // the process does.
            if (m_bStep)
            {
                m_CheckProgressThread = null;

                m_CheckProgressThread = new Thread(CheckProgress);
                m_CheckProgressThread.IsBackground = true;

                m_bCheckProgress = true;
                m_CheckProgressThread.Start();
            }
            else
            {
                // Without a polling thread, the start-of-work check for Cancel runs only once
                // here, using whatever counters were set before the form was shown.
                if (m_bVisibleCancel == true)
                {
                    if (m_ProgessMessageMainIndex >= 1 || m_ProgessMessageMainStep == -1)
                    {
                        if (btnCancel.Visible == false && m_bCancel == false)
                        {
                            btnCancel.Visible = true;
                        }
                    }
                }
            }
        }


   
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_bShow = false;
            m_bCheckProgress = false;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A second click after cancelling does nothing.
            if (m_bCancel == true) return;


            // The form is not closed here; m_bCancel is public for other code to read, and
            // FormClosing turns it into DialogResult.Cancel.
            m_bCancel = true;

            txtStep.Visible = false;
            btnCancel.Visible = false;
            txtMessage.Text = "Waiting for the end of the last operation. Please wait...";
        }

        private delegate void ProgressStep();
        /// <summary>
        /// Runs on the UI thread, called through Invoke from CheckProgress.
        /// </summary>
        void DelegateProgressStep()
        {
            try
            {
                string msg = null;

                 // Indexes are clamped to their totals: main index 5 of 3 and sub index 120 of 100
                 // give "Step 3/3  Progress 100/100".
                 if (m_bSubStep == true)
                {
                    msg = string.Format("Step {0}/{1}  Progress {2}/{3}", (m_ProgessMessageMainIndex > m_ProgessMessageMainStep ? m_ProgessMessageMainStep : m_ProgessMessageMainIndex), m_ProgessMessageMainStep, (m_ProgessMessageSubIndex > m_ProgessMessageSubStep ? m_ProgessMessageSubStep : m_ProgessMessageSubIndex), m_ProgessMessageSubStep);
                }
                else
                {
                    // No clamping here, so main index 5 of 3 shows "Step 5/3".
                    msg = string.Format("Step {0}/{1}", m_ProgessMessageMainIndex, m_ProgessMessageMainStep);
                }
                try
                {
                    // Comparing before assigning avoids redrawing the labels every 500 ms when
                    // nothing changed.
                    if (false == txtMessage.Text.Equals(m_Message))
                    {
                        txtMessage.Text = m_Message;
                    }
                    if (m_bCheckProgress == true)
                    {
                        if (false == txtStep.Text.Equals(msg))
                        {
                            txtStep.Text = msg;
                        }
                    }
                }
                catch { }

                if (m_bVisibleCancel == true)
                {
                    if (m_ProgessMessageMainIndex >= 1 || m_ProgessMessageMainStep == -1)
                    {
                        if (btnCancel.Visible == false && m_bCancel == false)
                        {
                            btnCancel.Visible = true;
                        }
                    }
                }

                // Keeps Cancel hidden after cancellation even if it was made visible elsewhere.
                if (m_bCancel == true)
                {
                    if (btnCancel.Visible == true)
                    {
                        btnCancel.Visible = false;
                    }
                }
            }

            catch { } 
        }

        public  void RefreshMessage()
        {
            // Invoke blocks the calling thread until the UI thread has run the update.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { RefreshMessage(); }));
                return;
            }


            if (false == txtMessage.Text.Equals(m_Message))
            {
                txtMessage.Text = m_Message;
            }
            
        }

        /// <summary>
        /// The object parameter lets this serve as a ParameterizedThreadStart; Start() with no
        /// argument passes null.
        /// </summary>
        private void CheckProgress(object _object)
        {
            while (m_bCheckProgress)
            {
                if (this == null)
                    return;


                if (this.InvokeRequired)
                {
                  try
                  {
                      // Invoke waits for the label update before the loop sleeps; if the form is
                      // disposed or has no handle, Invoke throws and the thread ends.
                      this.Invoke(new ProgressStep(DelegateProgressStep));
                  }
                  catch (ObjectDisposedException) { return; }
                  catch (InvalidOperationException) { return; }
                }
                else
                {
                    DelegateProgressStep();
                }
                // Sets the 500 ms refresh rate; a cleared flag is only seen after this sleep.
                Thread.Sleep(500);
            }

        }

        private void JuLIProgressMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Clearing the flag ends the polling loop at its next check.
                m_bCheckProgress = false;
                Thread.Sleep(50);
                txtStep.Dispose();
            }
            catch { }
            finally
            {
                // Runs even if disposal throws, so m_bShow is always cleared and a pending cancel
                // becomes DialogResult.Cancel.
                m_bShow = false;
                if (m_bCancel == true)
                    DialogResult = DialogResult.Cancel;
            }
        }

        private void FormProgressMessage2_MouseDown(object sender, MouseEventArgs e)
        {
            // Both points start at the press position, which stays the grab offset inside the
            // form.
            m_OldMousePoint = new Point(e.Location.X, e.Location.Y);
            m_NewMousePoint = new Point(e.Location.X, e.Location.Y);
            
            m_bMouseDown = true;
        }

        private void FormProgressMessage2_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMouseDown == false) return;


            m_NewMousePoint = new Point(e.Location.X, e.Location.Y);

            // MouseEventArgs positions are relative to the form, so moving it keeps the grab point
            // under the cursor: pressed at (100,50) and moved to (110,45) gives movedPoint
            // (-10,5), shifting the form 10 right and 5 up.
            Point movedPoint = new Point(m_OldMousePoint.X - m_NewMousePoint.X, m_OldMousePoint.Y - m_NewMousePoint.Y);
            this.Location = new Point(this.Location.X - movedPoint.X, this.Location.Y - movedPoint.Y);
        }

        private void FormProgressMessage2_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMouseDown = false;
            
        }

        private void FormProgressMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape mirrors btnCancel_Click and Return mirrors btnOK_Click, each only while its
            // button is visible; Escape is checked first.
            if (btnCancel.Visible == true && e.KeyCode == Keys.Escape)
            {
                if (m_bCancel == true) return;
                m_bCancel = true;

                this.txtStep.Visible = false;
                this.btnCancel.Visible = false;
                this.txtMessage.Text = "Waiting for the end of the last operation. Please wait...";
            } else if (btnOK.Visible == true && e.KeyCode == Keys.Return) {
                m_bShow = false;
                m_bCheckProgress = false;
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the constructors later override its size, positions and fonts. The form
        /// has no border and shows a NoMove2D cursor, and the mouse handlers supply the dragging.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CheckTimer = new System.Windows.Forms.Timer(this.components);
            this.btnCancel = new JuLIStage.ControlButton();
            this.btnOK = new JuLIStage.ControlButton();
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.txtStep = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.SuspendLayout();
            // CheckTimer
            this.CheckTimer.Interval = 10;
            // btnCancel
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(52)))), ((int)(((byte)(82)))));
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.75F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnCancel.Location = new System.Drawing.Point(233, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(191, 59);
            this.btnCancel.SubTag = null;
            this.btnCancel.TabIndex = 8;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnOK
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(52)))), ((int)(((byte)(82)))));
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 22.75F);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnOK.Location = new System.Drawing.Point(37, 152);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(191, 59);
            this.btnOK.SubTag = null;
            this.btnOK.TabIndex = 7;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // picLoading
            this.picLoading.BackColor = System.Drawing.Color.Black;
            this.picLoading.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.picLoading.Image = global::JuLIStageRecoder.Properties.Resources.loading_21;
            this.picLoading.Location = new System.Drawing.Point(160, 12);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(68, 61);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLoading.TabIndex = 4;
            this.picLoading.TabStop = false;
            // txtStep
            this.txtStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.txtStep.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtStep.Location = new System.Drawing.Point(16, 136);
            this.txtStep.Name = "txtStep";
            this.txtStep.Size = new System.Drawing.Size(388, 21);
            this.txtStep.TabIndex = 6;
            this.txtStep.Text = "123456789";
            this.txtStep.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // txtMessage
            this.txtMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.txtMessage.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtMessage.Location = new System.Drawing.Point(16, 109);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(388, 21);
            this.txtMessage.TabIndex = 5;
            this.txtMessage.Text = "123456789";
            this.txtMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // FormProgressMessage
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.ClientSize = new System.Drawing.Size(436, 223);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtStep);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.picLoading);
            this.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormProgressMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JuLIMessage";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JuLIProgressMessage_FormClosing);
            this.Load += new System.EventHandler(this.JuLIMessage_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormProgressMessage_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormProgressMessage2_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormProgressMessage2_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormProgressMessage2_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

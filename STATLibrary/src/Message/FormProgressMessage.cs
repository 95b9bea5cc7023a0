/*
 * Shows a borderless, top-most dialog with a message and, when stepping is on, a percentage bar
 * and label, driven by a caller that writes the public progress fields and m_Message. On Load with
 * stepping, a background thread runs CheckProgress, which every 500 ms runs DelegateProgressStep
 * on the UI thread; that pass recomputes the percentage, redraws the bar, syncs the message and
 * shows or hides Cancel. Cancel and Escape only set m_bCancel and change the text; nothing here
 * closes the form on cancel. FormClosing clears m_bCheckProgress and turns a pending cancel into
 * DialogResult.Cancel, while OK or Enter set DialogResult.OK.
 */
using STATLibrary.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace STATLibrary.Message
{
    /// <summary>
    /// This is a borderless, top-most dialog that shows a message with an optional percentage bar
    /// fed through the public progress fields.
    /// </summary>
    public class FormProgressMessage : Form
    {        
        /// <summary>
        /// This takes no parameters, so the worker thread can call the UI refresh through it
        /// without passing any arguments.
        /// </summary>
        private delegate void ProgressStep();
        public Form m_main = null;
        public string m_Message = null;
        /// <summary>
        /// The constructor points this at DelegateProgressStep, and CheckProgress calls it from the
        /// worker thread.
        /// </summary>
        private ProgressStep m_ProgresStep = null;
        /// <summary>
        /// This thread is created only in Load and only when m_bStep is true.
        /// </summary>
        private System.Threading.Thread m_CheckProgressThread = null;
        /// <summary>
        /// This is the refresh loop's condition, read on the worker thread. Load sets it, and OK,
        /// Enter and FormClosing clear it.
        /// </summary>
        private bool m_bCheckProgress = false;
        /// <summary>
        /// When false, no worker thread starts and the bar and step label stay hidden.
        /// </summary>
        private bool m_bStep = false;
        /// <summary>
        /// This selects the percentage formula: with sub-steps the total is MainStep × SubStep,
        /// without them it is MainStep alone.
        /// </summary>
        private bool m_bSubStep = true;
        public bool m_bShow = false;
        /// <summary>
        /// This is set by the Cancel button or Escape and reset on Load. FormClosing reads it to
        /// report DialogResult.Cancel.
        /// </summary>
        public bool m_bCancel = false;
        /// <summary>
        /// Cancel is only allowed here; it actually appears once MainIndex reaches 1 or MainStep is
        /// -1.
        /// </summary>
        public bool m_bVisibleCancel = false;
        private bool m_bProcessKeyEventCheck = false;

        /// <summary>
        /// These four counters are written by the caller and read on each refresh. In the sub-step
        /// formula MainIndex counts from 1, because MainIndex minus 1 is taken as the number of
        /// finished main steps.
        /// </summary>
        public long m_ProgessMessageSubStep = 0;
        public long m_ProgessMessageSubIndex = 0;
        public long m_ProgessMessageMainStep = 0;
        public long m_ProgessMessageMainIndex = 0;

        private Point m_OldMousePoint;
        private Point m_NewMousePoint;
        /// <summary>
        /// This stays empty until Load sets it. It sizes both the bitmap and the bar scale, so the
        /// first refresh must not run before Load.
        /// </summary>
        private Size ProgressSize = Size.Empty;
        private bool m_bMouseDown = false;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool HideCaret(IntPtr hWnd);

        /// <summary>
        /// bStep enables the bar and the worker thread, and bsubStep picks the formula. bOK and
        /// bCancel decide which buttons are shown and where Cancel is placed.
        /// </summary>
        public FormProgressMessage(string _message, bool bStep, bool bsubStep, bool bOK, bool bCancel, bool bProcessKeyEventCheck)
        {
            // This must run first, since the lines below configure controls that it creates.
            InitializeComponent();
            this.Size = new System.Drawing.Size(681, 321);
            m_Message = _message;
            m_bStep = bStep;
            m_bSubStep = bsubStep;
            m_bVisibleCancel = bCancel;
            m_bProcessKeyEventCheck = bProcessKeyEventCheck;
            m_ProgresStep = new ProgressStep(DelegateProgressStep);

            txtMessage.BackColor = Color.FromArgb(234, 234, 234);
            txtMessage.BorderStyle = BorderStyle.None;
            txtMessage.ForeColor = Color.FromArgb(0, 0, 0);
            txtMessage.Font = new Font("Segoe UI", 20f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            
            txtStep.BackColor = Color.FromArgb(234, 234, 234);
            txtStep.BorderStyle = BorderStyle.None;
            txtStep.ForeColor = Color.FromArgb(0, 0, 0);
            txtStep.Font = new Font("Segoe UI", 16f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtStep.TextAlign = ContentAlignment.MiddleLeft;

            txtMessage.Text = _message;
            
            this.btnCancel.Size = new Size(191, 59);
            this.btnOK.Size = this.btnCancel.Size;

            // With only Cancel, it sits centred. With both buttons, Cancel goes left of OK.
            if(bCancel && !bOK)
                this.btnCancel.Location = new Point(250, 236);
            else if(bCancel & bOK)
                this.btnCancel.Location = new Point(118, 236);

            this.btnOK.Location = new Point(372, 236);
            
            this.btnCancel.Visible = bCancel;
            if (bCancel == false && bOK == true)
                this.btnCancel.Visible = false;
            this.btnOK.Visible = bOK;

            // The counters start at zero, so the Cancel rule in Load holds the button back unless
            // the caller has changed them before showing the form.
            m_ProgessMessageSubStep = 0;
            m_ProgessMessageSubIndex = 0;
            m_ProgessMessageMainStep = 0;
            m_ProgessMessageMainIndex = 0;

            txtStep.Visible = m_bStep;
        }

        private void JuLIMessage_Load(object sender, EventArgs e)
        {
            m_bShow = true;
            m_bCancel = false;
            if (m_bStep == true)
            {
                m_CheckProgressThread = null;
                // As a background thread it does not keep the process alive if the form's thread
                // ends while the loop is still running.
                m_CheckProgressThread = new System.Threading.Thread(CheckProgress);
                m_CheckProgressThread.IsBackground = true;
                // The flag is set before Start, so the loop's first check already passes.
                m_bCheckProgress = true;
                m_CheckProgressThread.Start();
            }
            else
            {
                // Without stepping there is no refresh loop, so this is the only point where
                // Cancel visibility is decided.
                this.picProgress.Visible = false;
                txtStep.Visible = false;
                // Cancel appears only if it was requested, the first main step has started (or
                // MainStep is -1), and no cancel is pending.
                if (m_bVisibleCancel == true && ((m_ProgessMessageMainIndex >= 1) || (m_ProgessMessageMainStep == -1)) && this.btnCancel.Visible == false && m_bCancel == false)
                {
                    this.btnCancel.Visible = true;
                }
            }

            // This matches the picProgress size. The loop's first draw goes through Invoke, which
            // waits until this Load handler returns, so it sees this size.
            ProgressSize = new Size(445, 26);
        }

        /// <summary>
        /// Clearing m_bCheckProgress stops the loop. Setting DialogResult closes a form shown with
        /// ShowDialog, and FormClosing keeps OK because m_bCancel is still false.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_bShow = false;
            m_bCheckProgress = false;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancelling does not close the dialog. It sets m_bCancel, and repeated clicks are
        /// ignored.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Once a cancel is pending, further clicks change nothing.
            if (m_bCancel)
                return;

            m_bCancel = true;
            this.txtStep.Visible = false;
            this.btnCancel.Visible = false;
            this.txtMessage.Text = "Waiting for the end of last operation. Please wait...";
        }

        //Progress step UI update
        private void DelegateProgressStep()
        {
            // Invoke is synchronous, so the background loop waits for each redraw before it
            // sleeps.
            if (this.InvokeRequired)
            {
                try
                {
                    // On the worker thread, the call re-enters this method on the UI thread. If
                    // the form is being disposed or has lost its handle, the exceptions end this
                    // pass quietly.
                    this.Invoke(new MethodInvoker(delegate { DelegateProgressStep(); }));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }

            try
            {
                string text = null;

                // This pairs with ResumeLayout(false) at the end of the pass, so the several
                // property changes here do not each trigger a layout.
                this.SuspendLayout();

                if (m_bCheckProgress == true)
                {
                    double current = 0;
                    double next = 0;
                    if (m_bSubStep == true)
                    {
                        // With sub-steps, the total is MainStep × SubStep and the done count is
                        // the finished main steps times SubStep plus SubIndex. For example,
                        // MainStep 4, SubStep 10, MainIndex 2 and SubIndex 5 give 15 of 40, shown
                        // as 37.5%.
                        current = m_ProgessMessageMainStep * m_ProgessMessageSubStep;
                        // For example, MainIndex 1 with SubIndex 3 gives 0 × SubStep + 3, which is
                        // 3 done.
                        next = (m_ProgessMessageMainIndex - 1) * m_ProgessMessageSubStep + m_ProgessMessageSubIndex;
                    }
                    else
                    {
                        // Without sub-steps, MainStep is used as the total and MainIndex as the
                        // done count.
                        current = m_ProgessMessageMainStep;
                        next = m_ProgessMessageMainIndex;
                    }

                    // This is double division, so a zero total does not throw here.
                    double widthstep = ProgressSize.Width / current;

                    // The done count is clamped to at least 0 and below the total, so the bar
                    // never reads 100%. A total of 40 with a done count of 45 becomes 39.9, shown
                    // as "99.8%".
                    if (next < 0)
                        next = 0;

                    if (current < next)
                    {
                        next = current - 0.1;
                    }
                    // This uses one decimal place, so 15 of 40 shows as "37.5%".
                    text = String.Format("{0:0.0}%", ((next / current) * 100.0));

                    // The colour fades from red at 0% to green near 100%. At 50% this gives r 128
                    // and g 127.
                    int r = 255 - (int)(255 * ((double)next / (double)current));
                    int g = (int)((double)(255) * ((double)next / (double)current));
                    int b = 0;

                    // These clamps keep every component within 0 to 255, the range Color.FromArgb
                    // accepts.
                    if (r < 0) r = 0; if (r > 255) r = 255;
                    if (g < 0) g = 0; if (g > 255) g = 255;
                    if (b < 0) b = 0; if (b > 255) b = 255;

                    // The bar is drawn into a temporary bitmap, and a clone is assigned because
                    // the using block disposes the original.
                    using (Bitmap cvImage = new Bitmap(this.ProgressSize.Width, this.ProgressSize.Height))
                    {
                        using (Graphics g1 = Graphics.FromImage(cvImage))
                        {
                            using (SolidBrush sb = new SolidBrush(Color.FromArgb(r, g, b)))
                            {
                                // The filled width is next / current × 445, so 15 of 40 fills
                                // about 166.9 of the 445 pixels.
                                g1.FillRectangle(sb, new System.Drawing.RectangleF(0, 0, (float)(widthstep * next), ProgressSize.Height));
                            }
                        }

                        // The previous background image is disposed before it is replaced, so each
                        // half-second redraw does not keep the old bitmap alive.
                        if (this.picProgress.BackgroundImage != null)
                            this.picProgress.BackgroundImage.Dispose();
                        this.picProgress.BackgroundImage = null;
                        this.picProgress.BackgroundImage = cvImage.Clone() as Image;
                    }
                }

                // Callers can change m_Message from any thread, and the next pass copies it in, at
                // most about 500 ms later.
                if (!this.txtMessage.Text.Equals(m_Message))
                    this.txtMessage.Text = m_Message;
                // text is null whenever progress checking is off, so the step label is left alone
                // then.
                if (m_bCheckProgress == true && !this.txtStep.Text.Equals(text))
                {
                    // Update repaints the label immediately instead of waiting for the message
                    // queue.
                    this.txtStep.Text = text;
                    this.txtStep.Update();
                }

                // The same rule as in Load, re-checked every refresh. A pending cancel keeps the
                // button hidden.
                if (m_bVisibleCancel == true && ((m_ProgessMessageMainIndex >= 1) || (m_ProgessMessageMainStep == -1)) && this.btnCancel.Visible == false && m_bCancel == false)
                {
                    this.btnCancel.Visible = true;
                }
                else if (m_bCancel == true && this.btnCancel.Visible == true)
                {
                    this.btnCancel.Visible = false;
                }

                this.ResumeLayout(false);
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// This can be called from any thread after changing m_Message.
        /// </summary>
        public void RefreshMessage()
        {
            // Invoke is synchronous, so the caller returns only after the label has been updated.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { RefreshMessage(); }));
                return;
            }

            if (!this.txtMessage.Text.Equals(m_Message))
                this.txtMessage.Text = m_Message;
        }

        /// <summary>
        /// The object parameter makes this match ParameterizedThreadStart. Because Start is called
        /// without an argument, it receives null and ignores it.
        /// </summary>
        private void CheckProgress(Object _object)
        {
            while (m_bCheckProgress == true)
            {
                if (this == null)
                    return;

                if (this.InvokeRequired)
                {
                    // The delegate targets DelegateProgressStep, which marshals itself onto the UI
                    // thread.
                    m_ProgresStep?.Invoke();                    
                }
                else
                    DelegateProgressStep();
                // The bar and text refresh every 500 ms while m_bCheckProgress stays true.
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// This runs for every close, whether from OK, Enter or the caller closing the form.
        /// </summary>
        private void JuLIProgressMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                {
                    // Clearing the flag ends the refresh loop at its next check.
                    m_bCheckProgress = false;
                    System.Threading.Thread.Sleep(50);
                }
            }
            catch { }
            finally
            {
                m_bShow = false;
                // Cancel is reported only after the user cancelled. Otherwise the DialogResult
                // already set, such as OK, is kept.
                if (m_bCancel == true)
                    DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// panel1 fills the client area inside the 2-pixel padding, so these form-level handlers
        /// receive mouse events only on that thin border. The press point is kept in form client
        /// coordinates.
        /// </summary>
        private void FormProgressMessage2_MouseDown(object sender, MouseEventArgs e)
        {
            m_OldMousePoint = e.Location;
            m_NewMousePoint = e.Location;
            m_bMouseDown = true;
        }

        private void FormProgressMessage2_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging happens only between MouseDown and MouseUp.
            if (m_bMouseDown == false)
                return;

            m_NewMousePoint = e.Location;
            // The form moves by the cursor's offset from the press point. Because e.Location is
            // relative to the moved form, the press point stays under the cursor.
            this.Location = new Point(this.Location.X - (m_OldMousePoint.X - m_NewMousePoint.X), this.Location.Y - (m_OldMousePoint.Y - m_NewMousePoint.Y));
        }

        private void FormProgressMessage2_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse ends the drag, and later moves are ignored.
            m_bMouseDown = false;
        }

        /// <summary>
        /// Escape and Enter act only while their button is visible, mirroring the button handlers.
        /// </summary>
        private void FormProgressMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // This mirrors btnCancel_Click: the same guard, the same hidden controls and the same
            // waiting text.
            if (this.btnCancel.Visible == true && e.KeyCode == Keys.Escape)
            {
                if (m_bCancel)
                    return;

                m_bCancel = true;
                this.txtStep.Visible = false;
                this.btnCancel.Visible = false;
                this.txtMessage.Text = "Waiting for the end of last operation. Please wait...";
            }
            else if (this.btnOK.Visible == true && e.KeyCode == Keys.Return)
            {
                // This matches btnOK_Click, so Enter and the OK button close the dialog in the
                // same way.
                m_bShow = false;
                m_bCheckProgress = false;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// components holds CheckTimer, and child controls are disposed by base.Dispose through the
        /// Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Timer CheckTimer;
        private System.Windows.Forms.PictureBox picLoading;
        private System.Windows.Forms.Label txtMessage;
        private System.Windows.Forms.Label txtStep;
        private Control.ControlButton btnCancel;
        private Control.ControlButton btnOK;
        /// <summary>
        /// Its BackgroundImage starts as the progress resource and is replaced by a new bitmap on
        /// each refresh.
        /// </summary>
        private System.Windows.Forms.PictureBox picProgress;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.IContainer components = null;
        #region Windows Form Designer generated code

        /// <summary>
        /// This builds all the controls inside panel1 and wires the Load, FormClosing, key and
        /// mouse events that the handlers above rely on. The constructor then overrides fonts,
        /// texts and button positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CheckTimer = new System.Windows.Forms.Timer(this.components);
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.txtStep = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.Label();
            this.picProgress = new System.Windows.Forms.PictureBox();
            this.btnCancel = new Control.ControlButton();
            this.btnOK = new Control.ControlButton();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CheckTimer
            // 
            this.CheckTimer.Interval = 10;
            // 
            // picLoading
            // 
            this.picLoading.BackColor = System.Drawing.Color.Black;
            this.picLoading.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.picLoading.Image = global::STATLibrary.Properties.Resources.loading1;
            this.picLoading.Location = new System.Drawing.Point(58, 86);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(64, 64);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLoading.TabIndex = 4;
            this.picLoading.TabStop = false;
            // 
            // txtStep
            // 
            this.txtStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtStep.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtStep.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStep.ForeColor = System.Drawing.Color.Black;
            this.txtStep.Location = new System.Drawing.Point(529, 184);
            this.txtStep.Name = "txtStep";
            this.txtStep.Size = new System.Drawing.Size(105, 36);
            this.txtStep.TabIndex = 6;
            this.txtStep.Text = "00.00%";
            this.txtStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.txtMessage.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtMessage.Location = new System.Drawing.Point(128, 57);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(499, 123);
            this.txtMessage.TabIndex = 5;
            this.txtMessage.Text = "123456789";
            this.txtMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picProgress
            // 
            this.picProgress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.picProgress.BackgroundImage = global::STATLibrary.Properties.Resources.progress;
            this.picProgress.Image = global::STATLibrary.Properties.Resources.progress;
            this.picProgress.Location = new System.Drawing.Point(75, 191);
            this.picProgress.Name = "picProgress";
            this.picProgress.Size = new System.Drawing.Size(445, 26);
            this.picProgress.TabIndex = 9;
            this.picProgress.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 22.75F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(467, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(191, 59);
            this.btnCancel.SubTag = null;
            this.btnCancel.TabIndex = 8;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Segoe UI", 22.75F);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(271, 246);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(191, 59);
            this.btnOK.SubTag = null;
            this.btnOK.TabIndex = 7;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.picProgress);
            this.panel1.Controls.Add(this.txtMessage);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.picLoading);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.txtStep);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(677, 317);
            this.panel1.TabIndex = 10;
            // 
            // FormProgressMessage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.ClientSize = new System.Drawing.Size(681, 321);
            this.Controls.Add(this.panel1);
            this.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormProgressMessage";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MuviCyte Message";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JuLIProgressMessage_FormClosing);
            this.Load += new System.EventHandler(this.JuLIMessage_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormProgressMessage_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormProgressMessage2_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormProgressMessage2_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormProgressMessage2_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * Shows a borderless, always-on-top progress dialog whose text, optional percentage bar and
 * Cancel/OK buttons are driven by public fields that nothing in this class sets besides a reset
 * and a clamp. When step display is enabled, the Load handler starts a background thread that
 * every 500 ms marshals a redraw onto the UI thread. The redraw turns the main/sub step counters
 * into a percentage, paints a red-to-green bar bitmap and syncs the message label. Cancel or
 * Escape only raises m_bCancel and changes the text; the form keeps running until closed, when the
 * thread's flag is cleared and the cancel state becomes DialogResult.Cancel.
 */
using JuLIStage.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public class FormProgressMessage : Form
    {
        public string m_Message;
        private Thread m_CheckProgressThread;
        private bool m_bCheckProgress;
        public Form m_main;
        private bool m_bStep;
        public bool m_bShow;
        public bool m_bCancel;
        public bool m_bVisibleCancel;
        private bool m_bProcessKeyEventCheck;
        /// <summary>
        /// Sub and main step totals and current indices; they are public and are read on each
        /// redraw tick, so they can be set from outside while the dialog is open.
        /// </summary>
        public long m_ProgessMessageSubStep;
        public long m_ProgessMessageSubIndex;
        public long m_ProgessMessageMainStep;
        public long m_ProgessMessageMainIndex;
        private bool m_bMouseDown;
        private Point m_OldMousePoint;
        private Point m_NewMousePoint;
        private IContainer components;
        private System.Windows.Forms.Timer CheckTimer;
        private PictureBox picLoading;
        private Label txtMessage;
        private Label txtStep;
        private ControlButton btnCancel;
        private ControlButton btnOK;
        private PictureBox picProgress;
        private Panel panel1;
        private bool m_bSubStep = true;
        /// <summary>
        /// Size of the bar bitmap; it stays empty until Load assigns it.
        /// </summary>
        private Size ProgressSize = Size.Empty;

        [DllImport("user32.dll", EntryPoint = "HideCaret")]
        private static extern bool HideCaret(IntPtr hWnd);

        /// <summary>
        /// bStep enables the percentage thread, bsubStep selects nested main/sub counting, and
        /// bOK/bCancel choose which buttons appear; bProcessKeyEventCheck is only stored.
        /// </summary>
        public FormProgressMessage(string _message, bool bStep, bool bsubStep, bool bOK, bool bCancel, bool bProcessKeyEventCheck)
        {
            InitializeComponent();
            Size = new Size(681, 321);
            ClassFunctions.ChangeButtonStyle(this);
            picProgress.BackgroundImage = Resources.progress;
            picProgress.Image = Resources.progress;
            m_Message = _message;
            m_bStep = bStep;
            m_bSubStep = bsubStep;
            m_bVisibleCancel = bCancel;
            m_bProcessKeyEventCheck = bProcessKeyEventCheck;
            txtMessage.BorderStyle = BorderStyle.None;
            txtMessage.Font = new Font("Segoe UI", 20f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtStep.BorderStyle = BorderStyle.None;
            txtStep.Font = new Font("Segoe UI", 16f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtStep.TextAlign = ContentAlignment.MiddleLeft;
            txtMessage.Text = _message;
            btnCancel.Size = new Size(191, 59);
            btnOK.Size = btnCancel.Size;
            // Button layout: Cancel alone is placed at x=250, Cancel with OK at x=118 beside OK at
            // x=372, and OK alone keeps x=372 with Cancel hidden.
            if (bCancel && !bOK)
            {
                btnCancel.Location = new Point(250, 236);
            }
            else if (bCancel & bOK)
            {
                btnCancel.Location = new Point(118, 236);
            }
            btnOK.Location = new Point(372, 236);
            btnCancel.Visible = bCancel;
            if (!bCancel & bOK)
            {
                btnCancel.Visible = false;
            }
            btnOK.Visible = bOK;
            // Counters start at zero, so with MainStep 0 the cancel rule in the redraw does not
            // show Cancel until MainIndex reaches 1 or MainStep is set to -1.
            m_ProgessMessageSubStep = 0L;
            m_ProgessMessageSubIndex = 0L;
            m_ProgessMessageMainStep = 0L;
            m_ProgessMessageMainIndex = 0L;
            txtStep.Visible = m_bStep;
        }

        private void JuLIMessage_Load(object sender, EventArgs e)
        {
            m_bShow = true;
            m_bCancel = false;
            // Only step mode starts the polling thread; otherwise the bar and percentage are
            // hidden and the Cancel check runs once here instead of on each tick.
            if (m_bStep)
            {
                m_CheckProgressThread = null;
                m_CheckProgressThread = new Thread(new ParameterizedThreadStart(CheckProgress));
                // As a background thread it cannot keep the process alive after the UI exits.
                m_CheckProgressThread.IsBackground = true;
                m_bCheckProgress = true;
                m_CheckProgressThread.Start();
            }
            else
            {
                picProgress.Visible = false;
                txtStep.Visible = false;
                if (m_bVisibleCancel && (m_ProgessMessageMainIndex >= 1L || m_ProgessMessageMainStep == -1L) && !btnCancel.Visible && !m_bCancel)
                {
                    btnCancel.Visible = true;
                }
            }
            // The bar bitmap is 445 by 26, the size the designer gives picProgress.
            ProgressSize = new Size(0x1bd, 0x1a);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Clearing m_bCheckProgress ends the polling loop after its current sleep.
            m_bShow = false;
            m_bCheckProgress = false;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Guard makes repeated clicks a no-op; the button hides itself, and the redraw keeps
            // it hidden while m_bCancel is set.
            if (!m_bCancel)
            {
                m_bCancel = true;
                txtStep.Visible = false;
                btnCancel.Visible = false;
                txtMessage.Text = "Waiting for the end of last operation. Please wait...";
            }
        }

        /// <summary>
        /// Runs on the UI thread, invoked by CheckProgress; the whole body sits in a try so a
        /// redraw that throws is skipped rather than stopping the loop.
        /// </summary>
        private void DelegateProgressStep()
        {
            try
            {
                string percentText = null;
                SuspendLayout();
                if (m_bCheckProgress)
                {
                    double total = 0.0;
                    double current = 0.0;
                    // Sub-step mode treats each main step as SubStep units: with MainStep 4,
                    // SubStep 10, MainIndex 2 and SubIndex 3, total is 40 and current is 10 + 3 =
                    // 13, which is 32.5%.
                    if (m_bSubStep)
                    {
                        total = m_ProgessMessageMainStep * m_ProgessMessageSubStep;
                        current = (m_ProgessMessageMainIndex - 1L) * m_ProgessMessageSubStep;
                        // Clamping SubIndex to SubStep keeps one main step from spilling into the
                        // next; the clamped value is written back to the public field.
                        if (m_ProgessMessageSubStep < m_ProgessMessageSubIndex)
                        {
                            m_ProgessMessageSubIndex = m_ProgessMessageSubStep;
                        }
                        current += m_ProgessMessageSubIndex;
                    }
                    else
                    {
                        total = m_ProgessMessageMainStep;
                        current = m_ProgessMessageMainIndex;
                    }
                    // Pixels per unit; for the example above 445 / 40 = 11.125, giving a fill 13 ×
                    // 11.125 ≈ 144.6 pixels wide.
                    double scale = ProgressSize.Width / total;
                    if (current < 0.0)
                    {
                        current = 0.0;
                    }
                    // Overshoot is held just under the total, so total 10 and current 12 give 9.9,
                    // shown as 99.0%.
                    if (total < current)
                    {
                        current = total - 0.1;
                    }
                    percentText = string.Format("{0:0.0}%", (current / total) * 100.0);
                    // Red falls as green rises with progress; at 32.5% green is (int)82.875 = 82
                    // and red is 255 - 82 = 173, and the clamps keep both within 0–255.
                    int red = 0xff - ((int)(255.0 * (current / total)));
                    int green = (int)(255.0 * (current / total));
                    int blue = 0;
                    if (0 > red)
                    {
                        red = 0;
                    }
                    if (0xff < red)
                    {
                        red = 0xff;
                    }
                    if (0 > green)
                    {
                        green = 0;
                    }
                    if (0xff < green)
                    {
                        green = 0xff;
                    }
                    if (0 > blue)
                    {
                        blue = 0;
                    }
                    if (0xff < blue)
                    {
                        blue = 0xff;
                    }
                    using (Bitmap bitmap = new Bitmap(ProgressSize.Width, ProgressSize.Height))
                    {
                        using (Graphics graphics = Graphics.FromImage(bitmap))
                        {
                            using (SolidBrush brush = new SolidBrush(Color.FromArgb(red, green, blue)))
                            {
                                graphics.FillRectangle(brush, new RectangleF(0f, 0f, (float)(scale * current), (float)ProgressSize.Height));
                            }
                        }
                        // The previous bar image is disposed before being replaced so each tick
                        // does not leave a bitmap behind; a clone is assigned because the using
                        // block disposes the original.
                        if (picProgress.BackgroundImage != null)
                        {
                            picProgress.BackgroundImage.Dispose();
                        }
                        picProgress.BackgroundImage = null;
                        picProgress.BackgroundImage = bitmap.Clone() as Bitmap;
                    }
                }
                if (!txtMessage.Text.Equals(m_Message))
                {
                    txtMessage.Text = m_Message;
                }
                if (m_bCheckProgress && !txtStep.Text.Equals(percentText))
                {
                    txtStep.Text = percentText;
                }
                // Cancel appears once work has begun (MainIndex at least 1) or MainStep is -1, and
                // only if the caller asked for it and the user has not cancelled yet.
                if (m_bVisibleCancel && (m_ProgessMessageMainIndex >= 1L || m_ProgessMessageMainStep == -1L) && !btnCancel.Visible && !m_bCancel)
                {
                    btnCancel.Visible = true;
                }
                else if (m_bCancel && btnCancel.Visible)
                {
                    btnCancel.Visible = false;
                }
                ResumeLayout(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Can be called from any thread; off the UI thread it re-invokes itself through Invoke so
        /// the label is touched only on the UI thread.
        /// </summary>
        public void RefreshMessage()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    RefreshMessage();
                }));
            }
            else
            {
                if (!txtMessage.Text.Equals(m_Message))
                {
                    txtMessage.Text = m_Message;
                }
            }
        }

        /// <summary>
        /// Loop body for the background thread; each pass redraws through Invoke, then sleeps 500
        /// ms, and it exits once m_bCheckProgress is false when the flag is next checked.
        /// </summary>
        private void CheckProgress(object _object)
        {
            while (m_bCheckProgress)
            {
                if (this == null)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    try
                    {
                        Invoke(new ProgressStep(DelegateProgressStep));
                    }
                    catch (InvalidOperationException)
                    {
                        // The form was closed or disposed between the flag check and the call.
                        return;
                    }
                }
                else
                {
                    DelegateProgressStep();
                }
                Thread.Sleep(500);
            }
        }

        private void JuLIProgressMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Clearing the flag and pausing 50 ms gives the polling thread a chance to see it
                // before the form goes away.
                m_bCheckProgress = false;
                Thread.Sleep(50);
            }
            catch
            {
            }
            finally
            {
                m_bShow = false;
                // Closing after a cancel request reports Cancel regardless of how the close was
                // triggered.
                if (m_bCancel)
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void FormProgressMessage2_MouseDown(object sender, MouseEventArgs e)
        {
            // The press point is kept in client coordinates; since the form moves with the cursor,
            // the offset from this point is the distance to move.
            m_OldMousePoint = e.Location;
            m_NewMousePoint = e.Location;
            m_bMouseDown = true;
        }

        private void FormProgressMessage2_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bMouseDown)
            {
                m_NewMousePoint = e.Location;
                // Shifts the form by the cursor's offset from the press point, e.g. press at
                // (10,10) and move to (15,12) moves the form 5 right and 2 down.
                Location = new Point(Location.X - (m_OldMousePoint.X - m_NewMousePoint.X), Location.Y - (m_OldMousePoint.Y - m_NewMousePoint.Y));
            }
        }

        private void FormProgressMessage2_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMouseDown = false;
        }

        private void FormProgressMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape mirrors the Cancel button only while it is visible; otherwise Enter mirrors
            // OK only while OK is visible.
            if (btnCancel.Visible && (e.KeyCode == Keys.Escape))
            {
                if (!m_bCancel)
                {
                    m_bCancel = true;
                    txtStep.Visible = false;
                    btnCancel.Visible = false;
                    txtMessage.Text = "Waiting for the end of last operation. Please wait...";
                }
            }
            else
            {
                if ((btnOK.Visible && (e.KeyCode == Keys.Return)))
                {
                    m_bShow = false;
                    m_bCheckProgress = false;
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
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
        /// Button locations set here are overridden by the constructor, which also resets the form
        /// size and the label fonts.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            CheckTimer = new System.Windows.Forms.Timer(components);
            picLoading = new System.Windows.Forms.PictureBox();
            txtStep = new System.Windows.Forms.Label();
            txtMessage = new System.Windows.Forms.Label();
            picProgress = new System.Windows.Forms.PictureBox();
            btnCancel = new ControlButton();
            btnOK = new ControlButton();
            panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(picLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picProgress)).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // CheckTimer
            CheckTimer.Interval = 10;
            // picLoading
            picLoading.BackColor = System.Drawing.Color.Transparent;
            picLoading.Cursor = System.Windows.Forms.Cursors.Arrow;
            picLoading.Image = global::JuLIStage.Properties.Resources.loading2;
            picLoading.Location = new System.Drawing.Point(61, 84);
            picLoading.Name = "picLoading";
            picLoading.Size = new System.Drawing.Size(64, 64);
            picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            picLoading.TabIndex = 4;
            picLoading.TabStop = false;
            // txtStep
            txtStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            txtStep.Cursor = System.Windows.Forms.Cursors.Arrow;
            txtStep.Font = new System.Drawing.Font("Segoe UI", 16F);
            txtStep.ForeColor = System.Drawing.Color.Black;
            txtStep.Location = new System.Drawing.Point(532, 182);
            txtStep.Name = "txtStep";
            txtStep.Size = new System.Drawing.Size(105, 36);
            txtStep.TabIndex = 6;
            txtStep.Tag = "L3";
            txtStep.Text = "00.00%";
            txtStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // txtMessage
            txtMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            txtMessage.Cursor = System.Windows.Forms.Cursors.Arrow;
            txtMessage.Location = new System.Drawing.Point(131, 55);
            txtMessage.Name = "txtMessage";
            txtMessage.Size = new System.Drawing.Size(499, 123);
            txtMessage.TabIndex = 5;
            txtMessage.Tag = "L3";
            txtMessage.Text = "123456789";
            txtMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // picProgress
            picProgress.BackColor = System.Drawing.Color.White;
            picProgress.BackgroundImage = global::JuLIStage.Properties.Resources.progress;
            picProgress.Image = global::JuLIStage.Properties.Resources.progress;
            picProgress.Location = new System.Drawing.Point(78, 189);
            picProgress.Name = "picProgress";
            picProgress.Size = new System.Drawing.Size(445, 26);
            picProgress.TabIndex = 9;
            picProgress.TabStop = false;
            // btnCancel
            btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(161)))), ((int)(((byte)(222)))));
            btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Segoe UI", 22.75F);
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(470, 244);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(191, 59);
            btnCancel.SubTag = null;
            btnCancel.TabIndex = 8;
            btnCancel.TabStop = false;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // btnOK
            btnOK.BackColor = System.Drawing.Color.Transparent;
            btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            btnOK.FlatAppearance.BorderSize = 0;
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOK.Font = new System.Drawing.Font("Segoe UI", 22.75F);
            btnOK.ForeColor = System.Drawing.Color.White;
            btnOK.Location = new System.Drawing.Point(274, 244);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(191, 59);
            btnOK.SubTag = null;
            btnOK.TabIndex = 7;
            btnOK.TabStop = false;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = false;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // panel1
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(picProgress);
            panel1.Controls.Add(picLoading);
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(txtMessage);
            panel1.Controls.Add(btnOK);
            panel1.Controls.Add(txtStep);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(1, 1);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(679, 319);
            panel1.TabIndex = 10;
            panel1.Tag = "P2";
            // FormProgressMessage
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.ClientSize = new System.Drawing.Size(681, 321);
            this.Controls.Add(panel1);
            this.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormProgressMessage";
            this.Padding = new System.Windows.Forms.Padding(1);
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
            ((System.ComponentModel.ISupportInitialize)(picLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picProgress)).EndInit();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Parameterless delegate type used to marshal DelegateProgressStep through Invoke.
        /// </summary>
        private delegate void ProgressStep();
    }
}

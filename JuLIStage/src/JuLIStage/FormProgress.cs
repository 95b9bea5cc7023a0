using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace JuLIStage
{
    public partial class FormProgress : Form
    {
        public bool m_bShow = false;
        // thread 관련....
        private Thread m_CheckProgressThread = null;
        public bool m_bCheckProgress = false;
        public bool m_bClose = false;

        private delegate void DelegateGetCursorPosition();

        public FormProgress(Form owner)
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            this.Owner = owner;

            // The matching key makes the background transparent so only the spinner shows; it
            // replaces the designer's 234 grey, so change both together.
            BackColor = Color.FromArgb(106, 109, 116);
            this.TransparencyKey = BackColor;
        }

        #region Form Event
        private void FormProgress_Load(object sender, EventArgs e)
        {
            // Starts with a 1x1 client area (its transparent colour) with the picture hidden; the first poll
            // while visible shows it and grows the form to 85x81. Not 0x0, nor a 1x1 Size: Mono's X11 counts
            // a border here, and a window with no client area can't be painted double-buffered.
            ClientSize = new System.Drawing.Size(1, 1);
            this.Refresh();
            picProgerss.Visible = false;
            // setting ProcessBar.....
            m_bShow = true;

            // thread
            m_CheckProgressThread = null;
            m_CheckProgressThread = new Thread(new ParameterizedThreadStart(CheckProgress));
            // Background thread, so it never keeps the process alive on exit.
            m_CheckProgressThread.IsBackground = true;

            m_bCheckProgress = true;
            m_CheckProgressThread.Start();
        }

        /// <summary>
        /// Polls every 100 ms, moving the form to the cursor until m_bCheckProgress is cleared.
        /// Disposes only if m_bClose is set; an exception ends the thread before that step.
        /// </summary>
        private void CheckProgress(object _object)
        {
            m_bCheckProgress = true;

            while (m_bCheckProgress)
            {
                try
                {
                    if (this == null)
                        return;
                    if (this != null)
                        if (m_bCheckProgress)
                            if (Visible)
                                GetCursorPosition();  
                }
                catch
                {
                    return;
                }
                Thread.Sleep(100);
            }
            Thread.Sleep(150);

            // Only while the window still exists (Mono's InvokeRequired stays true for a form whose
            // window is already gone, and Invoke then throws on this thread, also when the window
            // goes between the check and the call).
            try
            {
                if (InvokeRequired && IsHandleCreated)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        // Closed before it is disposed: Mono leaves the owner disabled when a modal dialog is only disposed.
                        if (m_bClose)
                        {
                            this.Close();
                            this.Dispose();
                        }
                    });

                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void GetCursorPosition()
        {
            try
            {
                if (m_bCheckProgress && InvokeRequired)
                {
                    if (this.IsHandleCreated)
                        this.Invoke(new DelegateGetCursorPosition(GetCursorPositionFucn));
                }
                else
                {
                    // Also reached when the flag is cleared; GetCursorPositionFucn rechecks it and
                    // does nothing.
                    GetCursorPositionFucn();
                }
            }
            catch (ObjectDisposedException)
            { // 중지때 FormMain_FormClosed시 Invoke했는데 시기에 따라 Handle 생성돼서 오류가 나기도함

            }
        }

        private void GetCursorPositionFucn()
        {
            try
            {
                if (m_bCheckProgress)
                {
                    if (!picProgerss.Visible)
                    {
                        picProgerss.Visible = true;
                        picProgerss.Refresh();
                        // When reached through Invoke this runs on the UI thread, blocking it for
                        // 150 ms.
                        Thread.Sleep(150);
                        this.Refresh();
                        Size = new System.Drawing.Size(85, 81);
                        this.Refresh();
                    }

                    Location = ClassFunctions.GetCursorPosition();
                }
            }
            catch { }
        }

        // Under Mono's X11 the background paint of this small transparent window can fail while it grows; the
        // failure would end the modal loop with an exception and leave the main window disabled.
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try { base.OnPaintBackground(e); }
            catch (Exception) { }
        }

        private void FormProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_bCheckProgress = false;
            Thread.Sleep(50);
        }
        #endregion
    }
}

/*
 * Shows a small spinner window that follows the mouse cursor. Load shrinks the form to nothing and
 * starts a background thread that polls every 100 ms. Each poll is marshalled to the UI thread. On
 * the first pass it reveals the spinner and grows the form to 85 by 81, and on every pass it moves
 * the form to ClassFunctions.GetCursorPosition. Closing clears m_bCheckProgress, which ends the
 * polling loop; the thread then disposes the form if m_bClose is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


namespace JuLIStage
{
    public partial class FormProgress : Form
    {
        #region Members        
        public bool m_bShow;

        private Thread m_CheckProgressThread;
        public bool m_bCheckProgress;

        /// <summary>
        /// When this is true after polling stops, the worker thread disposes the form.
        /// </summary>
        public bool m_bClose;
        #endregion

        #region Constructors
		
        public FormProgress(Form owner)
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            Owner = owner;
            BackColor = Color.FromArgb(106, 109, 116);
            // Pixels in the background colour become transparent, so only the spinner image is
            // visible.
            TransparencyKey = BackColor;

        }
        #endregion
        #region Method
        private void FormProgress_Load(object sender, EventArgs e)
        {
            // Starting at zero size with the image hidden keeps anything from showing until the
            // first poll sizes the form.
            Size = new Size(0, 0);        
            Refresh();
            this.picProgerss.Visible = false;
            m_bShow = true;

            m_CheckProgressThread = null;
            m_CheckProgressThread = new Thread(CheckProgress);
            // As a background thread, it does not keep the process alive if the form is never
            // closed.
            m_CheckProgressThread.IsBackground = true;
            m_bCheckProgress = true;
            m_CheckProgressThread.Start();

        }

        private void CheckProgress(object _object)
        {
            m_bCheckProgress = true;
            while (m_bCheckProgress)
            {
                try
                {
                    if (this == null)
                        return;

                    if ((this != null) && (m_bCheckProgress) && (this.Visible))
                    {
                        GetCursorPosition();
                    }
                }
                catch
                {
                    return;
                }

                Thread.Sleep(100);
            }

            Thread.Sleep(150);

            try
            {
                // Dispose runs through Invoke on the UI thread; exceptions from a form that is
                // already disposed or has no handle are swallowed.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        if (this.m_bClose == true)
                        {
                            this.Dispose();
                        }
                    }));

                }
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (System.InvalidOperationException)
            {
            }
        }

        private delegate void DelegateGetCursorPosition();
        private void GetCursorPosition()
        {
            try
            {
                // From the worker thread, the move is marshalled with Invoke and skipped until the
                // window handle exists; on the UI thread it runs directly.
                if (m_bCheckProgress && this.InvokeRequired)
                {
                    if (this.IsHandleCreated)
                        this.Invoke(new DelegateGetCursorPosition(GetCursorPositionFucn));
                }
                else
                {
                    GetCursorPositionFucn();
                }
            }
            catch (System.ObjectDisposedException)
            {
            }
        }

        private void GetCursorPositionFucn()
        {
            try
            {
                if (m_bCheckProgress)
                {
                    if (this.picProgerss.Visible == false)
                    {
                        this.picProgerss.Visible = true;
                        this.picProgerss.Refresh();

                        // This wait runs on the UI thread and holds off the resize for 150 ms
                        // after the image first paints.
                        Thread.Sleep(150);

                        this.Refresh();
                        Size = new Size(85, 81);
                        Refresh();
                    }
                    this.Location = ClassFunctions.GetCursorPosition();
                }
            }
            catch
            {
            }
        }

        private void FormProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_bCheckProgress = false;

            // The short wait gives the polling thread a moment to see the cleared flag before the
            // form finishes closing.
            Thread.Sleep(50);
        }

        #endregion
    }
}

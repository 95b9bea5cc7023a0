/*
 * A picture box that works as an image-only toggle button, with bitmaps at index 0 (normal), 1
 * (over) and 2 (disabled). The lock flag picks the resting image: mouse down shows the opposite
 * image, and mouse up or click restores the resting one. Every change assigns a fresh clone of the
 * chosen bitmap to BackgroundImage, so the stored bitmaps themselves are never shown. The images
 * are not scaled to the control's size.
 */
using System.Drawing.Imaging;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace JuLIStage
{
    public class ControlButton2 : PictureBox
    {
        public object SubTag { get; set; }

        /// <summary>
        /// Every image method returns early unless the entries at index 0 and 1 are non-null.
        /// </summary>
        public Bitmap[] m_Image = new Bitmap[3];

        public bool m_bLock;
        public bool m_bDown;

        private const int normal = 0;
        private const int over = 1;
        private const int disable = 2;

        private System.ComponentModel.IContainer components;

        public ControlButton2()
        {
            InitializeComponent();
            m_bLock = false;
            m_bDown = false;

            MouseDown += new MouseEventHandler(Mouse_Down);
            MouseUp += new MouseEventHandler(Mouse_Up);
            Click += new EventHandler(Mouse_Click);
        }

        #region button image 처리 function

        /// <summary>
        /// Stores the caller's array by reference and shows a clone of its first image; the lock
        /// state is left unchanged.
        /// </summary>
        public void InitImageButton(Bitmap[] Images)
        {
            if (m_Image == null)
            {
                m_Image = new Bitmap[Images.Length];

            }
            m_Image = Images;
            BackgroundImage = (Bitmap)m_Image[normal].Clone();
        }

        /// <summary>
        /// Array.Clone copies only the array, so this button shares the Bitmap objects with the
        /// caller; the lock is reset so the normal image is shown.
        /// </summary>
        public void SetImageButton(Bitmap[] Images)
        {
            m_Image = Images.Clone() as Bitmap[];

            m_bLock = false;
            ImageInvalidate();
        }

        public void ImageInvalidate()
        {
            if (m_Image[0] == null) return;
            if (m_Image[1] == null) return;
            if (m_bLock)
            {
                this.BackgroundImage = (Bitmap)m_Image[over].Clone(); ;
            }
            else
            {
                this.BackgroundImage = (Bitmap)m_Image[normal].Clone();

            }
        }

        /// <summary>
        /// Does nothing when the lock value is unchanged.
        /// </summary>
        public void SetImageLock(bool bLock)
        {
            if (m_Image[0] == null) return;
            if (m_Image[1] == null) return;
            if (m_bLock == bLock) return;
            m_bLock = bLock;
            ImageInvalidate();
        }

        /// <summary>
        /// The argument is assigned to Enabled, so false disables and shows a clone of entry 2,
        /// which must then exist. True restores the resting image for the current lock state.
        /// </summary>
        public void SetImageEnable(bool bDisable)
        {
            if (m_Image[0] == null) return;
            if (m_Image[1] == null) return;
            try
            {
                Enabled = bDisable;
            }
            catch
            { }
            if (!bDisable)
            {
                BackgroundImage = (Bitmap)m_Image[disable].Clone();
            }
            else
            {
                ImageInvalidate();
            }
        }

        #endregion        

        /// <summary>
        /// Pressed feedback: the normal image when locked, the over image otherwise.
        /// </summary>
        private void Mouse_Down(object sender, MouseEventArgs e)
        {
            if (m_Image[0] == null) return;
            if (m_Image[1] == null) return;
            if (m_bLock)
            {
                BackgroundImage = (Bitmap)m_Image[normal].Clone(); ;
            }
            else
            {
                BackgroundImage = (Bitmap)m_Image[over].Clone();
            }
            m_bDown = true;

        }

        private void Mouse_Up(object sender, MouseEventArgs e)
        {

            if (m_Image[0] == null) return;
            if (m_Image[1] == null) return;
            if (m_bLock)
            {
                BackgroundImage = (Bitmap)m_Image[over].Clone(); ;
            }
            else
            {
                BackgroundImage = (Bitmap)m_Image[normal].Clone();
            }
            m_bDown = false;
        }

        private void Mouse_Click(object sender, EventArgs e)
        {
            if (m_Image[0] == null) return;
            if (m_Image[1] == null) return;
            if (m_bLock)
            {
                BackgroundImage = (Bitmap)m_Image[over].Clone(); ;
            }
            else
            {
                BackgroundImage = (Bitmap)m_Image[normal].Clone();
            }
            m_bDown = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}

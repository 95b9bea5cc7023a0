/*
 * Turns a PictureBox into an image button that swaps its background among a normal, an over and a
 * disable bitmap held in m_Image. A caller loads the images with InitImageButton or
 * SetImageButton, then controls the look with SetImageLock and SetImageEnable. Mouse down, up and
 * click handlers show a pressed image. The m_bLock flag makes the button latch: a locked button
 * rests on the over image and shows the normal image while held, the reverse of an unlocked one.
 * The lock, enable, redraw and mouse code does nothing until both the normal and over images are
 * present.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JuLIStage
{
    public partial class ControlButton2 : PictureBox
    {
		#region Members

        /// <summary>
        /// These constants index into m_Image; showing the disabled state needs an entry at index
        /// 2.
        /// </summary>
        private const int normal = 0;
        private const int over = 1;
        private const int disable = 2;

        public object SubTag { get; set; }

        public bool m_bLock;
        public bool m_bDown;

        /// <summary>
        /// Each display assigns a Clone of one of these bitmaps, so BackgroundImage never holds the
        /// array's own bitmap object.
        /// </summary>
        public Bitmap[] m_Image = new Bitmap[3];

        #endregion

        #region Constructors

        public ControlButton2()
        {
            InitializeComponent();

            // Init Values
            m_bLock = false;
            m_bDown = false;

            MouseDown += Mouse_Down;
            MouseUp += Mouse_Up;
            this.Click += Mouse_Click;
        }

        #endregion
        #region Method
        /// <summary>
        /// Keeps the caller's array itself rather than a copy and shows the normal image at once.
        /// Unlike SetImageButton, it leaves m_bLock unchanged. Images must have an entry at index
        /// 0.
        /// </summary>
        public void InitImageButton(Bitmap[] Images)
        {
            if (m_Image == null)
            {
                m_Image = new Bitmap[Images.Length];
            }
            m_Image = Images;
            this.BackgroundImage = m_Image[normal].Clone() as Bitmap;
        }

        public void SetImageButton(Bitmap[] Images)
        {
            // Copies the array but not the bitmaps in it, and clears the lock so the normal image
            // is shown.
            this.m_Image = Images.Clone() as Bitmap[];
            m_bLock = false;
            ImageInvalidate();
        }

        public void ImageInvalidate()
        {
            if (m_Image[normal] == null)
            {
                return;
            }
            
            if (m_Image[over] == null)
            {
                return;
            }

            if (m_bLock)
            {
                BackgroundImage = m_Image[over].Clone() as Bitmap;
            }
            else
            {
                this.BackgroundImage = m_Image[normal].Clone() as Bitmap;
            }
        }

        public void SetImageLock(bool bLock)
        {
            if (m_Image[normal] == null)
            {
                return;
            }

            if (m_Image[over] == null)
            {
                return;
            }

            // Skips the redraw when the lock state is unchanged.
            if (m_bLock == bLock)
            {
                return;
            }

            m_bLock = bLock;
            ImageInvalidate();
        }

        public void SetImageEnable(bool bDisable)
        {
            if (m_Image[normal] == null)
            {
                return;
            }

            if (m_Image[over] == null)
            {
                return;
            }

            // Passing true enables the button and redraws the normal or locked image; passing
            // false disables it and shows the disable image.
            try
            {
                this.Enabled = bDisable; 
            }
            catch
            {
            }
            if (bDisable == false)
            {                
                this.BackgroundImage = m_Image[disable].Clone() as Bitmap;
               
            }
            else
            {
                ImageInvalidate();
            }
        }

        #endregion

        #region Event

        private void Mouse_Down(object sender, MouseEventArgs e)
        {
            if (m_Image[normal] == null)
            {
                return;
            }

            if (m_Image[over] == null)
            {
                return;
            }

            // Pressing shows the opposite of the resting image, so while held a locked button
            // shows normal and an unlocked one shows over.
            if (m_bLock == true)
            {
                this.BackgroundImage = m_Image[normal].Clone() as Bitmap;
            }
            else
            {
                this.BackgroundImage = m_Image[over].Clone() as Bitmap;
            }

            m_bDown =true;
        }

        private void Mouse_Up(object sender, MouseEventArgs e)
        {
            if (m_Image[normal] == null)
            {
                return;
            }

            if (m_Image[over] == null)
            {
                return;
            }

            // Release restores the resting image for the current lock state.
            if (m_bLock == true)
            {
                this.BackgroundImage = m_Image[over].Clone() as Bitmap;
            }
            else
            {
                this.BackgroundImage = m_Image[normal].Clone() as Bitmap;
            }

            m_bDown =false;
        }

        private void Mouse_Click(object sender, EventArgs e)
        {
            if (m_Image[normal] == null)
            {
                return;
            }

            if (m_Image[over] == null)
            {
                return;
            }

            // Click follows MouseUp and repeats its restore, also clearing m_bDown.
            if (m_bLock == true)
            {
                this.BackgroundImage = m_Image[over].Clone() as Bitmap;
            }
            else
            {
                this.BackgroundImage = m_Image[normal].Clone() as Bitmap;
            }

            m_bDown = false;
           
        }

        #endregion
    }
}

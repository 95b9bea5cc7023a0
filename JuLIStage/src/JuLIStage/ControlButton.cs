/*
 * Turns a flat WinForms button into a two-state toggle that shows either bitmaps or color sets,
 * picked by index 0 for the normal state, 1 for the over state and 2 for the disabled state. The
 * lock flag chooses which state the button rests in: pressing the mouse shows the opposite state,
 * and release or click returns to the resting state. Callers pick a mode first, with
 * InitImageButton or one of the InitColorButton overloads, and then drive the button through
 * SetImageLock and SetImageEnable. In color mode a nonzero angle clears Text and draws the
 * remembered string rotated about the centre after every color change.
 */
using System.Drawing.Imaging;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace JuLIStage
{
    public class ControlButton : Button
    {
        #region member
        /// <summary>
        /// PKI2 is an alias with the same value as DRALAREN2 (9), so the two names cannot be told
        /// apart once stored.
        /// </summary>
        public enum ButtonType
        {
            Normal = 0,     //기본형
            Control,        //Control panel 기본형
            HighLight,
            UnHighLight,    
            Bright,
            GFP,
            RFP,
            DAPI,
            DRALAREN1,
            DRALAREN2,
            PKI2 = DRALAREN2
        }

        public object SubTag { get; set; }
        /// <summary>
        /// True when state changes swap scaled bitmaps from m_Image, false when they swap the three
        /// color arrays.
        /// </summary>
        public bool m_bImageMode;

        /// <summary>
        /// Rotation in degrees for the drawn text; 0 leaves the normal Text rendering in place.
        /// </summary>
        private int m_Angle;

        /// <summary>
        /// Each of these arrays is read by the normal, over and disable indices, so a set needs
        /// three entries for every state to be reachable.
        /// </summary>
        public Bitmap[] m_Image = new Bitmap[3];
        public System.Drawing.Color[] m_BgColor = new System.Drawing.Color[3];
        public System.Drawing.Color[] m_TxtColor = new System.Drawing.Color[3];
        public System.Drawing.Color[] m_BolderColor = new System.Drawing.Color[3];
        
        /// <summary>
        /// Toggle state: when set, the over entry is the resting look and the normal entry becomes
        /// the pressed look.
        /// </summary>
        public bool m_bLock;
        /// <summary>
        /// True from MouseDown until MouseUp or Click.
        /// </summary>
        public bool m_bDown;

        private const int normal = 0;
        private const int over = 1;
        private const int disable = 2;
        #endregion
        /// <summary>
        /// Text drawn by GenerateTexture, kept here because GenerateTexture sets Text to empty.
        /// </summary>
        private string m_rmString = "";

        /// <summary>
        /// Bitmap currently shown as BackgroundImage in image mode; SetScaledImage disposes it when
        /// it is replaced.
        /// </summary>
        private Bitmap m_ScaledImage;

        private System.ComponentModel.IContainer components;

        public ControlButton()
        {
            InitializeComponent();
            m_bLock = false;
            m_bDown = false;

            MouseDown += new MouseEventHandler(Mouse_Down);
            MouseUp += new MouseEventHandler(Mouse_Up);
            Click += new EventHandler(Mouse_Click);
            EnabledChanged += new EventHandler(ControlButton_EnabledChanged);
            FlatAppearance.BorderSize = 1;

            this.FlatStyle = FlatStyle.Flat;

            // Default palette: the resting and border colors start equal, so the border blends
            // into the face until another state is shown.
            m_BgColor = new System.Drawing.Color[] { Global.SoftwareInfo.DRALAREN_BLUE2, Global.SoftwareInfo.DRALAREN_BLUE1, Global.SoftwareInfo.DRALAREN_GRAY2 };
            m_TxtColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(255, 255, 255) };
            m_BolderColor = new System.Drawing.Color[] { Global.SoftwareInfo.DRALAREN_BLUE2, Global.SoftwareInfo.DRALAREN_BLUE1, Global.SoftwareInfo.DRALAREN_GRAY2 };
            FlatAppearance.BorderColor = m_BolderColor[0];
            m_bImageMode = false;

            //Set Control
            this.BackColor = m_BgColor[0];
            this.ForeColor = m_TxtColor[0];
            this.FlatAppearance.BorderColor = m_BolderColor[0];

            m_rmString = Text;
        }

        void ControlButton_EnabledChanged(object sender, EventArgs e)
        {
        }

        #region button image 처리 function

        /// <summary>
        /// Switches to image mode and removes the border so the bitmap fills the face. The array is
        /// stored by reference and must hold at least the normal and over bitmaps; the first image
        /// is shown as a clone.
        /// </summary>
        public void InitImageButton(Bitmap[] Images, System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            m_bImageMode = true;
            this.BackColor = backColor;
            this.ForeColor = foreColor;
            this.FlatAppearance.BorderSize = 0;
            if (m_Image[normal] != null) m_Image[normal].Dispose();
            m_Image[normal] = null;
            if( m_Image[over] != null) m_Image[over].Dispose();
            m_Image[over] = null;
            if( m_Image[disable] != null) m_Image[disable].Dispose();
            m_Image[disable] = null;
            m_Image = null;
            if (m_Image == null)
            {
                m_Image = new Bitmap[Images.Length];

            }
            m_Image = Images;
            this.BackgroundImage = (Bitmap)m_Image[normal].Clone();
        }

        /// <summary>
        /// Keeps the current colors and only changes border width and angle. Text is copied only
        /// when non-empty, because after GenerateTexture has run Text is empty, and a second call
        /// would otherwise wipe the stored string.
        /// </summary>
        public void InitColorButton(int nBolderSize, int nAngle)
        {
            m_bImageMode = false;
            FlatAppearance.BorderSize = nBolderSize;
            m_Angle = nAngle;
            if (Text != "") m_rmString = Text;
        }

        /// <summary>
        /// Stores the caller's arrays themselves (arrays are reference types), so later edits to
        /// them change this button. The rotated text is drawn immediately only when the angle is
        /// nonzero.
        /// </summary>
        public void InitColorButton(System.Drawing.Color[] bgColors, System.Drawing.Color[] txtColors, System.Drawing.Color[] BolderColors, int nBolderSize, int nAngle, string text = "")
        {
            m_bImageMode = false;
            FlatAppearance.BorderSize = nBolderSize;
            m_BgColor = bgColors;
            m_TxtColor = txtColors;
            m_BolderColor = BolderColors;
            this.BackColor = m_BgColor[normal];
            this.ForeColor = m_TxtColor[normal];
            this.FlatAppearance.BorderColor = m_BolderColor[normal];


            m_Angle = nAngle;
            m_rmString = text;
            
            if (m_Angle != 0)
            {
                GenerateTexture();
            }
        }

        /// <summary>
        /// Restores the default palette from the constructor and applies its resting colors; border
        /// width is the only other setting applied.
        /// </summary>
        public void InitColorButton(ButtonType type, int nBolderSize = 1, int nAngle = 0)
        {
            m_bImageMode = false;
            FlatAppearance.BorderSize = nBolderSize;


            m_BgColor = new System.Drawing.Color[] { Global.SoftwareInfo.DRALAREN_BLUE2, Global.SoftwareInfo.DRALAREN_BLUE1, Global.SoftwareInfo.DRALAREN_GRAY2 };
            m_TxtColor = new System.Drawing.Color[] { System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(255, 255, 255) };
            m_BolderColor = new System.Drawing.Color[] { Global.SoftwareInfo.DRALAREN_BLUE2, Global.SoftwareInfo.DRALAREN_BLUE1, Global.SoftwareInfo.DRALAREN_GRAY2 };
            //Set Control
            this.BackColor = m_BgColor[0];
            this.ForeColor = m_TxtColor[0];
            this.FlatAppearance.BorderColor = m_BolderColor[0];
            
        }
        /// <summary>
        /// Shorthand for a one-pixel border, no rotation and empty stored text.
        /// </summary>
        public void InitColorButton(System.Drawing.Color[] bgColors, System.Drawing.Color[] txtColors, System.Drawing.Color[] BolderColors)
        {
            InitColorButton(bgColors, txtColors, BolderColors, 1, 0, "");
        }


        /// <summary>
        /// Reapplies the resting look for the current lock state. In image mode it stops unless
        /// both the normal and over bitmaps exist, and each bitmap is rescaled to the current Size,
        /// so calling it after a resize refits the image.
        /// </summary>
        public void ImageInvalidate()
        {


            if (m_bImageMode)
            {
                if (m_Image[0] == null) return;
                if (m_Image[1] == null) return;
            }
            if (m_bLock)
            {
                if (m_bImageMode)
                {
                    SetScaledImage(new Bitmap((System.Drawing.Image)m_Image[over], Size));
                }
                else
                {
                    this.BackColor = m_BgColor[over];
                    this.ForeColor = m_TxtColor[over];
                    this.FlatAppearance.BorderColor = m_BolderColor[over];
                }
            }
            else
            {
                if (m_bImageMode)
                {
                    SetScaledImage(new Bitmap((System.Drawing.Image)m_Image[normal], Size));
                }
                else
                {
                    this.BackColor = m_BgColor[normal];
                    this.ForeColor = m_TxtColor[normal];
                    this.FlatAppearance.BorderColor = m_BolderColor[normal];
                }
            }

            // Changing colors makes the button repaint over the rotated text, so the text is drawn
            // again.
            if (!m_bImageMode && m_Angle != 0)
            {
                GenerateTexture();
            }


        }

        /// <summary>
        /// Ignored while the button is disabled, so a disabled button keeps its disabled look;
        /// setting the same lock value again does nothing.
        /// </summary>
        public void SetImageLock(bool bLock)
        {
            if (!Enabled) return;
            if (m_bImageMode)
            {
                if (m_Image[0] == null) return;
                if (m_Image[1] == null) return;
            }
            if (m_bLock == bLock) return;
            m_bLock = bLock;
            ImageInvalidate();
        }
        /// <summary>
        /// Unlike the single-argument overload, this sets Enabled first and then updates the lock
        /// even if the button is now disabled.
        /// </summary>
        public void SetImageLock(bool bLock, bool bEnable)
        {
            Enabled = bEnable;

            if (m_bImageMode)
            {
                if (m_Image[0] == null) return;
                if (m_Image[1] == null) return;
            }
            if (m_bLock == bLock) return;
            m_bLock = bLock;
            ImageInvalidate();
        }

        /// <summary>
        /// The argument is assigned to Enabled, so true enables. On false it shows the disable
        /// entry; in image mode it skips the image swap when the array has no third bitmap. On true
        /// it falls back to the lock-dependent resting look.
        /// </summary>
        public void SetImageEnable(bool bDisable)
        {
            if (m_bImageMode)
            {
                if (m_Image[0] == null) return;
                if (m_Image[1] == null) return;
            }

            try
            {
                Enabled = bDisable;
            }
            catch
            { }
            if (!bDisable)
            {
                if (m_bImageMode)
                {
                    if (m_Image.Length > disable && m_Image[disable] != null)
                        SetScaledImage(new Bitmap((System.Drawing.Image)m_Image[disable], Size));
                }
                else
                {
                    this.BackColor = m_BgColor[disable];
                    this.ForeColor = m_TxtColor[disable];
                    this.FlatAppearance.BorderColor = m_BolderColor[disable];
                }

                // Update paints the pending invalidation first; drawing the text before that paint
                // would let the paint erase it straight away.
                if (m_Angle != 0)
                {
                    Update();
                    GenerateTexture();
                }
            }
            else
            {
                ImageInvalidate();
            }
            Update();
        }

        #endregion        

        /// <summary>
        /// Shows the opposite of the resting state as pressed feedback: an unlocked button shows
        /// over, a locked one shows normal.
        /// </summary>
        private void Mouse_Down(object sender, MouseEventArgs e)
        {
            if (m_bImageMode)
            {
                if (m_Image[0] == null) return;
                if (m_Image[1] == null) return;

                if (m_bLock)
                {
                    SetScaledImage(new Bitmap((System.Drawing.Image)m_Image[normal], Size));
                }
                else
                {
                    SetScaledImage(new Bitmap((System.Drawing.Image)m_Image[over], Size));
                }
            }
            else
            {
                if (m_bLock)
                {
                    this.BackColor = m_BgColor[normal];
                    this.ForeColor = m_TxtColor[normal];
                    this.FlatAppearance.BorderColor = m_BolderColor[normal];
                }
                else
                {
                    this.BackColor = m_BgColor[over];
                    this.ForeColor = m_TxtColor[over];
                    this.FlatAppearance.BorderColor = m_BolderColor[over];
                }

                if (m_Angle != 0)
                {
                    GenerateTexture();
                }

            }
            m_bDown = true;

        }

        /// <summary>
        /// Returns to the resting look for the lock state; the lock itself is not toggled here.
        /// </summary>
        private void Mouse_Up(object sender, MouseEventArgs e)
        {
            if (m_bImageMode)
            {
                if (m_Image[0] == null) return;
                if (m_Image[1] == null) return;

                if (m_bLock)
                {
                    SetScaledImage(new Bitmap((System.Drawing.Image)m_Image[over], Size));
                }
                else
                {
                    SetScaledImage(new Bitmap((System.Drawing.Image)m_Image[normal], Size));
                }
            }
            else
            {

                if (m_bLock)
                {
                    this.BackColor = m_BgColor[over];
                    this.ForeColor = m_TxtColor[over];
                    this.FlatAppearance.BorderColor = m_BolderColor[over];
                }
                else
                {
                    this.BackColor = m_BgColor[normal];
                    this.ForeColor = m_TxtColor[normal];
                    this.FlatAppearance.BorderColor = m_BolderColor[normal];
                }

                if (m_Angle != 0)
                {
                    GenerateTexture();
                }

            }
            m_bDown = false;
        }

        /// <summary>
        /// Repeats the MouseUp look so the button rests correctly after a click.
        /// </summary>
        private void Mouse_Click(object sender, EventArgs e)
        {
            if (m_bImageMode)
            {
                if (m_Image[0] == null) return;
                if (m_Image[1] == null) return;
                if (m_bLock)
                {
                    SetScaledImage(new Bitmap((System.Drawing.Image)m_Image[over], Size));
                }
                else
                {
                    SetScaledImage(new Bitmap((System.Drawing.Image)m_Image[normal], Size));
                }
            }
            else
            {
                if (m_bLock)
                {
                    this.BackColor = m_BgColor[over];
                    this.ForeColor = m_TxtColor[over];
                    this.FlatAppearance.BorderColor = m_BolderColor[over];
                }
                else
                {
                    this.BackColor = m_BgColor[normal];
                    this.ForeColor = m_TxtColor[normal];
                    this.FlatAppearance.BorderColor = m_BolderColor[normal];
                }
                if (m_Angle != 0)
                {
                    GenerateTexture();
                }
            }
            m_bDown = false;
        }

        /// <summary>
        /// Draws m_rmString rotated about the control's centre, straight onto the screen through
        /// CreateGraphics, so any later repaint erases it; this is why every color change calls it
        /// again. For a 100x40 button and text measuring 60.7x16, x=50 and y=20, and the text
        /// starts at (50-30, 20-8) = (20, 12) before rotation. The cast is applied before the
        /// division, so (int)60.7 / 2 = 30.
        /// </summary>
        private void GenerateTexture()
        {
            Text = "";

            int x = (this.Size.Width) / 2;
            int y = (this.Size.Height) / 2;

            using (Graphics g = this.CreateGraphics())
            {
                SizeF sz = g.MeasureString(m_rmString, Font);

                g.TranslateTransform(x, y);
                g.RotateTransform(m_Angle);
                g.TranslateTransform(-x, -y);

                using (SolidBrush sb = new SolidBrush(ForeColor))
                {
                    g.DrawString(m_rmString, Font, sb, x - (int)sz.Width / 2, y - (int)sz.Height / 2);
                }
            }
        }

        /// <summary>
        /// The old bitmap is disposed only after BackgroundImage points to the new one, so the
        /// control never paints a disposed image. The check against the same instance keeps the new
        /// bitmap from being disposed.
        /// </summary>
        private void SetScaledImage(Bitmap scaled)
        {
            Bitmap old = m_ScaledImage;
            m_ScaledImage = scaled;
            this.BackgroundImage = scaled;
            if (old != null && old != scaled) old.Dispose();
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

/*
 * Extends the WinForms Button with three looks (normal, over, disable) that it applies either as
 * colors or, in image mode, as a background bitmap scaled to the button's size. m_bImageMode is
 * set by InitImageButton and cleared by the InitColorButton overloads, and it picks which of the
 * two paths every handler takes. Mouse down shows the opposite of the resting look. Mouse up,
 * click, ImageInvalidate and SetImageLock restore the resting look, which is the over slot while
 * m_bLock is set and the normal slot otherwise. A nonzero m_Angle clears Text and paints the saved
 * caption, rotated, straight onto the control after each color change.
 */
#region Reference

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Information;
#endregion

namespace STATLibrary.Control
{
    /// <summary>
    /// This control should be used for change to Button Control in normal state.
    /// </summary>
    public class ControlButton : Button
    {
       
        
        public enum ButtonType
        {
            Normal,
            Control,
            HighLight,
            UnHighLight,
            Bright,
            GFP,
            RFP,
            DAPI,
            DRALAREN1,
            DRALAREN2,
            PKI2,
        }
        #region Variables

        #region PUBLIC

        public object SubTag { get; set; }

        /// <summary>
        /// When true, the resting look is the over slot, so the button appears held down;
        /// SetImageLock changes it.
        /// </summary>
        public bool m_bLock;
        /// <summary>
        /// Set true on mouse down and false on mouse up or click.
        /// </summary>
        public bool m_bDown;

        /// <summary>
        /// Slots follow the normal, over and disable constants; image mode needs non-null slots 0
        /// and 1 and uses slot 2 only if it exists.
        /// </summary>
        public Bitmap[] m_Image = new Bitmap[3];
        /// <summary>
        /// Each palette is indexed by the same three constants, so arrays passed to InitColorButton
        /// need at least three entries; SetImageEnable(false) reads index 2.
        /// </summary>
        public Color[] m_BgColor = new Color[3];
        public Color[] m_TxtColor = new Color[3];
        public Color[] m_BolderColor = new Color[3];
        public bool m_bImageMode = false;
        #endregion

        #region PRIVATE
        /// <summary>
        /// Slot indexes shared by m_Image and the three color arrays.
        /// </summary>
        private const int normal = 0;
        private const int over = 1;
        private const int disable = 2;

        /// <summary>
        /// Rotation in degrees for GenerateTexture; 0 leaves the normal Button caption rendering in
        /// place.
        /// </summary>
        int m_Angle = 0;
        /// <summary>
        /// Copy of the caption that GenerateTexture draws, kept because GenerateTexture empties
        /// Text.
        /// </summary>
        string m_rmString = "";
        /// <summary>
        /// Bitmap currently shown as BackgroundImage in image mode; SetScaledImage disposes it when
        /// it is replaced.
        /// </summary>
        Bitmap m_ScaledImage;
        #endregion

        #endregion


        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        public ControlButton()
        {
            InitializeComponent();

            // Add any constructor code after InitializeComponent call
            
            m_bLock = false;
            m_bDown = false;

            // Down shows the pressed look; up and click each restore the resting look for the
            // current lock state.
            this.MouseDown += new MouseEventHandler(Mouse_Down);
            this.MouseUp += new MouseEventHandler(Mouse_Up);
            this.Click +=new EventHandler(Mouse_Click);

            this.FlatAppearance.BorderSize = 1;
            // Flat style makes the FlatAppearance border size and color set below take effect.
            this.FlatStyle = FlatStyle.Flat;

            // Default palette with index 0 normal, 1 over and 2 disable;
            // InitColorButton(ButtonType, ...) reapplies the same values.
            m_BgColor = new Color[]{    SoftwareInfo.DRALAREN_BLUE2, 
                                        SoftwareInfo.DRALAREN_BLUE1, 
                                        SoftwareInfo.DRALAREN_GRAY2};

            m_TxtColor = new Color[]{   Color.FromArgb(255, 255, 255), 
                                        Color.FromArgb(255, 255, 255),
                                        Color.FromArgb(255, 255, 255)};

            m_BolderColor = new Color[]{  SoftwareInfo.DRALAREN_BLUE2, 
                                          SoftwareInfo.DRALAREN_BLUE1,
                                          SoftwareInfo.DRALAREN_GRAY2};
            this.FlatAppearance.BorderColor = m_BolderColor[normal];

            m_bImageMode = false;

            // Applies the normal slot at once so the button shows its resting look before any
            // event.
            BackColor = m_BgColor[normal];
            ForeColor = m_TxtColor[normal];
            FlatAppearance.BorderColor = m_BolderColor[normal];

            m_rmString = Text;
        }

        /// <summary>
        /// Switches to image mode. The control keeps a reference to Images, not a copy, and the
        /// mouse handlers need entries 0 and 1, with an optional entry 2 for the disabled look. The
        /// border is set to zero so only the bitmap frames the button.
        /// </summary>
        public void InitImageButton(Bitmap[] Images, Color backColor, Color foreColor)
        {
            m_bImageMode = true;
            BackColor = backColor;
            ForeColor = foreColor;
            FlatAppearance.BorderSize = 0;
            
            // Disposes up to three previously held bitmaps before the array is replaced.
            if (m_Image[0] != null) m_Image[0].Dispose();
            m_Image[0] = null;
            if (m_Image[1] != null) m_Image[1].Dispose();
            m_Image[1] = null;
            if (m_Image[2] != null) m_Image[2].Dispose();
            m_Image[2] = null;
            m_Image = null;
            

            if (m_Image == null) m_Image = new Bitmap[Images.Length];
            m_Image = Images;
            // Shows a clone of slot 0 at its own size until the first event or ImageInvalidate
            // swaps in a scaled copy.
            BackgroundImage = (Bitmap)m_Image[0].Clone();

        }
        /// <summary>
        /// Keeps the current palettes and changes only the border width and the angle. Text is
        /// captured only when non-empty, so a caption already cleared by GenerateTexture keeps its
        /// stored copy.
        /// </summary>
        public void InitColorButton(int nBolderSize, int nAngle)
        {
            m_bImageMode = false;
            FlatAppearance.BorderSize = nBolderSize;
            m_Angle = nAngle;
            if (Text != "") m_rmString = Text;
        }
        /// <summary>
        /// Replaces all three palettes by reference and applies the normal slot. text becomes the
        /// rotated caption, and a nonzero angle paints it right away.
        /// </summary>
        public void InitColorButton(Color[] bgColors, Color[] txtColors, Color[] BolderColors, int nBolderSize, int nAngle, string text = "")
        {
            m_bImageMode = false;
            FlatAppearance.BorderSize = nBolderSize;

            m_BgColor = bgColors;
            m_TxtColor = txtColors;
            m_BolderColor = BolderColors;

            BackColor = m_BgColor[normal];
            ForeColor = m_TxtColor[normal];
            FlatAppearance.BorderColor = m_BolderColor[normal];
            m_Angle = nAngle;
            m_rmString = text;

            if (m_Angle != 0)
                GenerateTexture();
        }
        /// <summary>
        /// Restores the constructor's default palette, sets the border width and applies the normal
        /// slot.
        /// </summary>
        public void InitColorButton(ButtonType type, int nBolderSize, int nAngle = 0)
        {
            m_bImageMode = false;
            FlatAppearance.BorderSize = nBolderSize;

            m_BgColor = new Color[]{    SoftwareInfo.DRALAREN_BLUE2, 
                                        SoftwareInfo.DRALAREN_BLUE1, 
                                        SoftwareInfo.DRALAREN_GRAY2};

            m_TxtColor = new Color[]{   Color.FromArgb(255, 255, 255), 
                                        Color.FromArgb(255, 255, 255),
                                        Color.FromArgb(255, 255, 255)};

            m_BolderColor = new Color[]{  SoftwareInfo.DRALAREN_BLUE2, 
                                          SoftwareInfo.DRALAREN_BLUE1,
                                          SoftwareInfo.DRALAREN_GRAY2};
            BackColor = m_BgColor[normal];
            ForeColor = m_TxtColor[normal];
            FlatAppearance.BorderColor = m_BolderColor[normal];
        }

        /// <summary>
        /// Shorthand for a one-pixel border, no rotation and an empty rotated caption.
        /// </summary>
        public void InitColorButton(Color[] bgColors, Color[] txtColors, Color[] BolderColors)
        {
            InitColorButton(bgColors, txtColors, BolderColors, 1, 0, "");
        }

        /// <summary>
        /// Reapplies the resting look: the over slot when locked and the normal slot otherwise. In
        /// image mode it does nothing until slots 0 and 1 are filled.
        /// </summary>
        public void ImageInvalidate()
        {
            if (m_bImageMode)
            {
                if (m_Image[normal] == null) return;
                if (m_Image[over] == null) return;

                // Creates a new bitmap scaled to the button's size on each call; the previous
                // one is disposed.
                if (m_bLock) SetScaledImage(new Bitmap(m_Image[over], Size));
                else SetScaledImage(new Bitmap(m_Image[normal], Size));
            }
            else
            {
                if (m_bLock)
                {
                    BackColor = m_BgColor[over];
                    ForeColor = m_TxtColor[over];
                    FlatAppearance.BorderColor = m_BolderColor[over];
                }
                else
                {
                    BackColor = m_BgColor[normal];
                    ForeColor = m_TxtColor[normal];
                    FlatAppearance.BorderColor = m_BolderColor[normal];
                }

                if (m_Angle != 0) GenerateTexture();
            }
        }
        /// <summary>
        /// Changes the lock and redraws only when the value differs; in image mode the call is
        /// ignored while slot 0 or slot 1 is empty.
        /// </summary>
        public void SetImageLock(bool bLock)
        {
            if (m_bImageMode)
            {
                if (m_Image[normal] == null) return;
                if (m_Image[over] == null) return;
            }

            if (m_bLock == bLock) return;
            m_bLock = bLock;
            ImageInvalidate();
        }

        /// <summary>
        /// bDisable goes straight into Enabled. Passing true enables the button and restores the
        /// resting look through ImageInvalidate, while false disables it and shows the disable
        /// slot.
        /// </summary>
        public void SetImageEnable(bool bDisable)
        {
            if (m_bImageMode)
            {
                if (m_Image[normal] == null) return;
                if (m_Image[over] == null) return;
            }

            // If setting Enabled fails, only a debug marker is written and the look is still
            // updated.
            try
            {
                Enabled = bDisable;
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("@2-00");
            }

            if (bDisable == false)
            {
                // Uses m_Image[disable] only when that slot exists and holds an image.
                if (m_bImageMode)
                {
                    // With a two-entry array or an empty slot 2, the previous bitmap stays on
                    // screen.
                    if (m_Image.Length > disable && m_Image[disable] != null)
                        SetScaledImage(new Bitmap(m_Image[disable], Size));
                }
                else
                {
                    BackColor = m_BgColor[disable];
                    ForeColor = m_TxtColor[disable];
                    FlatAppearance.BorderColor = m_BolderColor[disable];
                }

                if (m_Angle != 0)
                {
                    // Update finishes the pending repaint for the new colors first, so the rotated
                    // caption is painted on top of it instead of being erased by it.
                    Update();
                    GenerateTexture();
                }
            }
            else ImageInvalidate();
        }



        #region MOUSE EVENT

        /// <summary>
        /// Shows the opposite of the resting look: an unlocked button takes the over slot and a
        /// locked one the normal slot, so a press is visible in both states.
        /// </summary>
        private void Mouse_Down(object sender, MouseEventArgs e)
        {
            if (m_bImageMode)
            {
                if (m_Image[normal] == null) return;
                if (m_Image[over] == null) return;

                if (m_bLock) SetScaledImage(new Bitmap(m_Image[normal], Size));
                else SetScaledImage(new Bitmap(m_Image[over], Size));
            }
            else
            {
                if (m_bLock)
                {
                    BackColor = m_BgColor[normal];
                    ForeColor = m_TxtColor[normal];
                    FlatAppearance.BorderColor = m_BolderColor[normal];
                }
                else
                {
                    BackColor = m_BgColor[over];
                    ForeColor = m_TxtColor[over];
                    FlatAppearance.BorderColor = m_BolderColor[over];
                }

                if (m_Angle != 0) GenerateTexture();
            }
            m_bDown = true;
        }
        /// <summary>
        /// Returns to the resting look for the current lock state and clears m_bDown.
        /// </summary>
        private void Mouse_Up(object sender, MouseEventArgs e)
        {
            if (m_bImageMode)
            {
                if (m_Image[normal] == null) return;
                if (m_Image[over] == null) return;

                if (m_bLock) SetScaledImage(new Bitmap(m_Image[over], Size));
                else SetScaledImage(new Bitmap(m_Image[normal], Size));
            }
            else
            {
                if (m_bLock)
                {
                    BackColor = m_BgColor[over];
                    ForeColor = m_TxtColor[over];
                    FlatAppearance.BorderColor = m_BolderColor[over];
                }
                else
                {
                    BackColor = m_BgColor[normal];
                    ForeColor = m_TxtColor[normal];
                    FlatAppearance.BorderColor = m_BolderColor[normal];
                }

                if (m_Angle != 0) GenerateTexture();
            }
            m_bDown = false;
        }
        /// <summary>
        /// Repeats the mouse-up restore after Click, which also fires when the button is activated
        /// from the keyboard.
        /// </summary>
        private void Mouse_Click(object sender, EventArgs e)
        {
            if (m_bImageMode)
            {
                if (m_Image[normal] == null) return;
                if (m_Image[over] == null) return;

                if (m_bLock) SetScaledImage(new Bitmap(m_Image[over], Size));
                else SetScaledImage(new Bitmap(m_Image[normal], Size));
            }
            else
            {
                if (m_bLock)
                {
                    BackColor = m_BgColor[over];
                    ForeColor = m_TxtColor[over];
                    FlatAppearance.BorderColor = m_BolderColor[over];
                }
                else
                {
                    BackColor = m_BgColor[normal];
                    ForeColor = m_TxtColor[normal];
                    FlatAppearance.BorderColor = m_BolderColor[normal];
                }
                if (m_Angle != 0) GenerateTexture();
            }
            m_bDown = false;
        }
        #endregion MOUSE EVENT

        /// <summary>
        /// Draws m_rmString centered and rotated by m_Angle degrees around the control's middle.
        /// The transform translates to the center, rotates, then translates back, so the text
        /// position is worked out as if the text were unrotated. Example: a 100x40 button and a
        /// string measuring 60x14 give a center of (50,20) and a draw origin of (20,13) before
        /// rotation. The drawing goes to the screen through CreateGraphics, so it lasts only until
        /// the next repaint; that is why every color change calls this again.
        /// </summary>
        private void GenerateTexture()
        {
            // Clears the built-in caption so the Button does not paint it, unrotated, under the
            // custom text.
            Text = "";
            int x_right_position = Size.Width / 2;
            int y_right_position = Size.Height / 2;

            using (Graphics screen = CreateGraphics())
            {
                SizeF sizef = screen.MeasureString(m_rmString, this.Font);

                screen.TranslateTransform(x_right_position, y_right_position);
                screen.RotateTransform(m_Angle);
                screen.TranslateTransform(-x_right_position, -y_right_position);

                using (SolidBrush sbr = new SolidBrush(ForeColor))
                {
                    screen.DrawString(m_rmString, this.Font, sbr, (int)(x_right_position - (int)sizef.Width / 2), (int)y_right_position - (int)sizef.Height / 2);
                }
            }
        }

        /// <summary>
        /// Installs a new scaled bitmap and disposes the one it replaces, but skips disposal when
        /// the same instance is passed again.
        /// </summary>
        private void SetScaledImage(Bitmap scaled)
        {
            Bitmap old = m_ScaledImage;
            m_ScaledImage = scaled;
            BackgroundImage = scaled;
            if (old != null && old != scaled) old.Dispose();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}

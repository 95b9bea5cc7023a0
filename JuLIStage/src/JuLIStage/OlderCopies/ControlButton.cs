/*
 * Draws a flat Windows Forms button in one of two modes. In image mode, bitmaps for the normal,
 * over and disabled looks become the background; in color mode, three-entry arrays give the
 * background, text and border colors for those same three states. m_bLock latches the button in
 * its over look: mouse down shows the opposite look, and mouse up or click restores the latched
 * one. ImageInvalidate reapplies the latched look after lock or enable changes. When an angle is
 * set, the base text is cleared and m_rmString is drawn rotated about the center, both at once and
 * on each OnPaint, while scaled bitmaps pass through SetScaledImage, which disposes the one it
 * replaces.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JuLIStage
{
    public class ControlButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Indices into the image and color arrays: 0 is the normal look, 1 the over look and 2 the
        /// disabled look.
        /// </summary>
        private const int normal = 0;
        private const int over = 1;
        private const int disable = 2;
        /// <summary>
        /// Held by reference, since InitImageButton swaps in the caller's own array.
        /// </summary>
        public Bitmap[] m_Image = new Bitmap[3];
        public Color[] m_BgColor = new Color[3];
        public Color[] m_TxtColor = new Color[3];
        /// <summary>
        /// Border colors per state, with the same indexing as the other arrays.
        /// </summary>
        public Color[] m_BolderColor = new Color[3];

        /// <summary>
        /// The latched state: when set, the resting look is the over look at index 1.
        /// </summary>
        public bool m_bLock;
        /// <summary>
        /// Set on mouse down and cleared on mouse up or click.
        /// </summary>
        public bool m_bDown;
        public bool m_bImageMode;
        /// <summary>
        /// Rotation of the drawn text in degrees; 0 leaves the text to the base button.
        /// </summary>
        int m_Angle;
        /// <summary>
        /// Text that is drawn rotated when m_Angle is not 0.
        /// </summary>
        string m_rmString = "";
        /// <summary>
        /// The scaled bitmap currently shown as the background, kept so the next one can dispose
        /// it.
        /// </summary>
        Bitmap m_ScaledImage;

        public ControlButton()
        {
            InitializeComponent();
            //Initialize
            m_bLock = false;
            m_bDown = false;
            MouseDown += new MouseEventHandler(Mouse_Down);
            MouseUp += new MouseEventHandler(Mouse_Up);
            this.Click += new EventHandler(Mouse_Click);

            FlatAppearance.BorderSize = 1;
            FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            // Same palette as ButtonType.Normal.
            m_BgColor[0] = Color.FromArgb(25, 52, 82);
            m_BgColor[1] = Color.FromArgb(96, 127, 171);
            m_BgColor[2] = Color.FromArgb(48, 48, 48);

            m_TxtColor[0] = Color.FromArgb(210, 210, 210);
            m_TxtColor[1] = Color.FromArgb(210, 210, 210);
            m_TxtColor[2] = Color.FromArgb(35, 35, 35);

            m_BolderColor[0] = Color.FromArgb(16, 38, 62);
            m_BolderColor[1] = Color.FromArgb(16, 38, 62);
            m_BolderColor[2] = Color.FromArgb(45, 45, 45);

            FlatAppearance.BorderColor = m_BolderColor[0];
            m_bImageMode = false;

            BackColor = m_BgColor[0];
            ForeColor = m_TxtColor[0];
            FlatAppearance.BorderColor = m_BolderColor[0];
            // Captures whatever Text holds at construction as the rotated text.
            m_rmString = Text;
        }

        public void InitImageButton(Bitmap[] Images, System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            m_bImageMode = true;

            // Color Initial
            base.BackColor = backColor;
            base.ForeColor = foreColor;
            FlatAppearance.BorderSize = 0;

            // 기존 이미지 제거
            if(m_Image[0] != null)
                m_Image[0].Dispose();
            if (m_Image[1] != null)
                m_Image[1].Dispose();
            // The old array may hold only two images, so the disabled slot is checked against the
            // array length.
            if (m_Image.Length > disable && m_Image[2] != null)
                m_Image[2].Dispose();
            m_Image = null;

            if (m_Image == null)
                m_Image = new Bitmap[Images.Length];

            // Keeps the caller's array itself rather than a copy, and its bitmaps are disposed on
            // the next call.
            m_Image = Images;
            // The background starts as a clone of the normal image rather than a scaled one, so
            // m_ScaledImage does not track it.
            this.BackgroundImage = (Bitmap)(m_Image[normal].Clone());
        }

        public void InitColorButton(int nBolderSize, int nAngle)
        {
            // Keeps the current palettes and applies nothing until the next state change.
            // m_rmString takes Text only when Text is not empty.
            m_bImageMode = false;
            FlatAppearance.BorderSize = nBolderSize;
            m_Angle = nAngle;
            if (Text != "") m_rmString = Text;
        }

        public void InitColorButton(Color[] bgColors, Color[] txtColors, Color[] BolderColors, int nBolderSize, int nAngle, string text = "")
        {
            m_bImageMode = false;
            FlatAppearance.BorderSize = nBolderSize;
            // The arrays are kept by reference and need three entries each, because index 2 is
            // used for the disabled look.
            m_BgColor = bgColors;
            m_TxtColor = txtColors;
            m_BolderColor = BolderColors;
            BackColor = m_BgColor[0];
            ForeColor = m_TxtColor[0];
            FlatAppearance.BorderColor = m_BolderColor[0];
            m_Angle = nAngle;
            
            // Replaces the rotated text even with the empty default, so leaving out the text
            // argument clears it.
            m_rmString = text;

            // A nonzero angle draws the rotated text at once and clears Text.
            if (m_Angle != 0)
            {
                GenerateTexture();
            }
        }

        public void InitColorButton(ButtonType type, int nBolderSize, int nAngle)
        {
            m_bImageMode = false;
            FlatAppearance.BorderSize = nBolderSize;

            // Each type fills fresh three-state palettes, while an unlisted value leaves the
            // current ones in place. The angle and the rotated text are not changed.
            if (type == ButtonType.Normal)
            {
                m_BgColor = new Color[3] { Color.FromArgb( 25,  52,  82), Color.FromArgb( 96, 127, 171), Color.FromArgb( 48,  48,  48) };
                m_TxtColor = new Color[3] { Color.FromArgb(210, 210, 210), Color.FromArgb(210, 210, 210), Color.FromArgb( 35,  35,  35) };
                m_BolderColor = new Color[3] { Color.FromArgb( 16,  38,  62), Color.FromArgb( 16,  38,  62), Color.FromArgb( 45,  45,  45) };
            }
            else if (type == ButtonType.Control)
            {
                m_BgColor = new Color[3] { Color.FromArgb( 69,  69,  69), Color.FromArgb( 96, 127, 171), Color.FromArgb( 48,  48,  48) };
                m_TxtColor = new Color[3] { Color.FromArgb(210, 210, 210), Color.FromArgb(210, 210, 210), Color.FromArgb( 35,  35,  35) };
                m_BolderColor = new Color[3] { Color.FromArgb( 29,  29,  29), Color.FromArgb( 16,  38,  62), Color.FromArgb( 45,  45,  45) };
            }
            else if (type == ButtonType.HighLight)
            {
                m_BgColor = new Color[3] { Color.FromArgb(155, 155, 155), Color.FromArgb( 84,  84,  84), Color.FromArgb( 75,  75,  75) };
                m_TxtColor = new Color[3] { Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), Color.FromArgb( 35,  35,  35) };
                m_BolderColor = new Color[3] { Color.FromArgb( 65,  65,  65), Color.FromArgb(255, 255, 255), Color.FromArgb( 45,  45,  45) };
            }
            else if (type == ButtonType.UnHighLight)
            {
                m_BgColor = new Color[3] { Color.FromArgb( 75,  75,  75), Color.FromArgb(204, 204, 204), Color.FromArgb( 75,  75,  75) };
                m_TxtColor = new Color[3] { Color.FromArgb(150, 150, 150), Color.FromArgb( 45,  45,  45), Color.FromArgb( 45,  45,  45) };
                m_BolderColor = new Color[3] { Color.FromArgb( 16,  38,  62), Color.FromArgb( 16,  38,  62), Color.FromArgb( 45,  45,  45) };
            }
            else if (type == ButtonType.Bright)
            {
                m_BgColor = new Color[3] { Color.FromArgb( 25,  52,  82), Color.FromArgb(200, 204, 207), Color.FromArgb( 76,  77,  81) };
                m_TxtColor = new Color[3] { Color.FromArgb(200, 200, 200), Color.FromArgb( 43,  44,  46), Color.FromArgb( 44,  45,  47) };
                m_BolderColor = new Color[3] { Color.FromArgb( 16,  38,  62), Color.FromArgb( 16,  38,  62), Color.FromArgb( 43,  44,  46) };
            }
            else if (type == ButtonType.GFP)
            {
                m_BgColor = new Color[3] { Color.FromArgb( 25,  52,  82), Color.FromArgb(  9, 209,  51), Color.FromArgb( 76,  77,  81) };
                m_TxtColor = new Color[3] { Color.FromArgb(200, 200, 200), Color.FromArgb( 43,  44,  46), Color.FromArgb( 44,  45,  47) };
                m_BolderColor = new Color[3] { Color.FromArgb( 16,  38,  62), Color.FromArgb( 16,  38,  62), Color.FromArgb( 43,  44,  46) };
            }
            else if (type == ButtonType.RFP)
            {
                m_BgColor = new Color[3] { Color.FromArgb( 25,  52,  82), Color.FromArgb(215,   1,  27), Color.FromArgb( 76,  77,  81) };
                m_TxtColor = new Color[3] { Color.FromArgb(200, 200, 200), Color.FromArgb(255, 255, 255), Color.FromArgb( 44,  45,  47) };
                m_BolderColor = new Color[3] { Color.FromArgb( 16,  38,  62), Color.FromArgb( 16,  38,  62), Color.FromArgb( 43,  44,  46) };
            }
            else if (type == ButtonType.DAPI)
            {
                m_BgColor = new Color[3] { Color.FromArgb( 25,  52,  82), Color.FromArgb( 19,  44, 171), Color.FromArgb( 76,  77,  81) };
                m_TxtColor = new Color[3] { Color.FromArgb(200, 200, 200), Color.FromArgb(255, 255, 255), Color.FromArgb( 44,  45,  47) };
                m_BolderColor = new Color[3] { Color.FromArgb( 16,  38,  62), Color.FromArgb( 16,  38,  62), Color.FromArgb( 43,  44,  46) };
            }

            // Shows the normal state of the chosen palette at once.
            BackColor = m_BgColor[0];
            ForeColor = m_TxtColor[0];
            FlatAppearance.BorderColor = m_BolderColor[0];
        }

        public void InitColorButton(Color[] bgColors, Color[] txtColors, Color[] BolderColors)
        {
            // Uses border 1, no rotation and empty rotated text.
            InitColorButton(bgColors, txtColors, BolderColors, 1, 0, "");
        }

        #region ImageButtonMethod
        public void ImageInvalidate()
        {
            // Image mode does nothing unless both the normal and the over images exist. Each call
            // scales a new bitmap to the current Size.
            if (m_bImageMode == true)
            {
                if (m_Image[normal] == null)
                    return;

                if (m_Image[over] == null)
                    return;

                if (m_bLock == true)
                {
                    SetScaledImage(new Bitmap(m_Image[over], Size));
                }
                else
                {
                    SetScaledImage(new Bitmap(m_Image[normal], Size));
                }
            }
            else
            {
                // Color mode uses index 1 when locked and index 0 when not.
                if (m_bLock == true)
                {
                    BackColor = m_BgColor[1];
                    ForeColor = m_TxtColor[1];
                    FlatAppearance.BorderColor = m_BolderColor[1];
                }
                else
                {
                    BackColor = m_BgColor[0];
                    ForeColor = m_TxtColor[0];
                    FlatAppearance.BorderColor = m_BolderColor[0];
                }

                // Redraws the rotated text in the new ForeColor.
                if (m_Angle != 0)
                {
                    GenerateTexture();
                }
            }
        }

        public void SetImageLock(bool bLock)
        {
            // Ignored while disabled, so a disabled button keeps its disabled look.
            if (Enabled == false)
                return;

            if (m_bImageMode == true)
            {
                if (m_Image[normal] == null)
                    return;

                if (m_Image[over] == null)
                    return;
            }

            // No repaint happens when the lock state is unchanged.
            if (m_bLock == bLock)
                return;
            else
            {
                m_bLock = bLock;
            }
            ImageInvalidate();
        }

        public void SetImageLock(bool bLock, bool bEnable)
        {
            // Unlike the one-argument overload, this sets Enabled first and applies the lock even
            // when the button is being disabled.
            Enabled = bEnable;

            if (m_bImageMode == true)
            {
                if (m_Image[normal] == null)
                    return;

                if (m_Image[over] == null)
                    return;
            }

            if (m_bLock == bLock)
                return;
            else
            {
                m_bLock = bLock;
            }
            ImageInvalidate();
        }

        public void SetImageEnable(bool bDisable)
        {
            if (m_bImageMode == true)
            {
                if (m_Image[normal] == null)
                    return;

                if (m_Image[over] == null)
                    return;
            }

            try
            {
                // The argument is assigned to Enabled, so true enables the button and false
                // disables it. Any exception from the setter is ignored.
                Enabled = bDisable;
            }
            catch { }

            // Disabling shows the index-2 look, while enabling goes back through ImageInvalidate
            // to the look of the current lock state.
            if (bDisable == false)
            {
                if (m_bImageMode == true)
                {
                    // Without a third image, the current background stays.
                    if (m_Image.Length > disable && m_Image[disable] != null)
                        SetScaledImage(new Bitmap(m_Image[disable], Size));
                }
                else
                {
                    BackColor = m_BgColor[2];
                    ForeColor = m_TxtColor[2];
                    FlatAppearance.BorderColor = m_BolderColor[2];
                }

                // Redraws the rotated text in the disabled text color.
                if (m_Angle != 0)
                {
                    GenerateTexture();
                }
            }
            else
                ImageInvalidate();
        }
        #endregion

        #region Mouse Event
        private void Mouse_Down(object sender, MouseEventArgs e)
        {
            if (m_bImageMode == true)
            {
                if (m_Image[normal] == null)
                    return;

                if (m_Image[over] == null)
                    return;

                // Pressing shows the opposite of the latched look: a locked button shows normal,
                // and an unlocked one shows over.
                if (m_bLock)
                {
                    SetScaledImage(new Bitmap(m_Image[normal], Size));
                }
                else
                {
                    SetScaledImage(new Bitmap(m_Image[over], Size));
                }
            }
            else
            {
                if (m_bLock)
                {
                    BackColor = m_BgColor[0];
                    ForeColor = m_TxtColor[0];
                    FlatAppearance.BorderColor = m_BolderColor[0];
                }
                else
                {
                    BackColor = m_BgColor[1];
                    ForeColor = m_TxtColor[1];
                    FlatAppearance.BorderColor = m_BolderColor[1];
                }

                if (m_Angle != 0)
                {
                    GenerateTexture();
                }
            }
            m_bDown = true;
        }

        private void Mouse_Up(object sender, MouseEventArgs e)
        {
            if (m_bImageMode == true)
            {
                if (m_Image[normal] == null)
                    return;

                if (m_Image[over] == null)
                    return;

                if (m_bLock)
                {
                    SetScaledImage(new Bitmap(m_Image[over], Size));
                }
                else
                {
                    SetScaledImage(new Bitmap(m_Image[normal], Size));
                }
            }
            else
            {
                if (m_bLock)
                {
                    BackColor = m_BgColor[1];
                    ForeColor = m_TxtColor[1];
                    FlatAppearance.BorderColor = m_BolderColor[1];
                }
                else
                {
                    BackColor = m_BgColor[0];
                    ForeColor = m_TxtColor[0];
                    FlatAppearance.BorderColor = m_BolderColor[0];
                }

                if (m_Angle != 0)
                {
                    GenerateTexture();
                }
            }
            // Release restores the look of the current lock state.
            m_bDown = false;
        }

        /// <summary>
        /// Repeats the mouse-up restore. Keyboard activation raises Click without any mouse events,
        /// so the look is restored in that case too.
        /// </summary>
        private void Mouse_Click(object sender, EventArgs e)
        {
            if (m_bImageMode == true)
            {
                if (m_Image[normal] == null)
                    return;

                if (m_Image[over] == null)
                    return;

                if (m_bLock)
                {
                    SetScaledImage(new Bitmap(m_Image[over], Size));
                }
                else
                {
                    SetScaledImage(new Bitmap(m_Image[normal], Size));
                }
            }
            else
            {
                if (m_bLock)
                {
                    BackColor = m_BgColor[1];
                    ForeColor = m_TxtColor[1];
                    FlatAppearance.BorderColor = m_BolderColor[1];
                }
                else
                {
                    BackColor = m_BgColor[0];
                    ForeColor = m_TxtColor[0];
                    FlatAppearance.BorderColor = m_BolderColor[0];
                }

                if (m_Angle != 0)
                {
                    GenerateTexture();
                }
            }

            m_bDown = false;
        }
        #endregion

        #region Generate Button Texture
        private void GenerateTexture()
        {
            // Clears Text so the base button paints no upright copy. The rotated text is drawn
            // straight onto the control and lasts until the next paint, where OnPaint draws it
            // again.
            Text = "";

            // Center of the control; for example, a size of 80 by 30 gives (40, 15).
            int cX = this.Size.Width / 2;
            int cY = this.Size.Height / 2;
            Graphics g = CreateGraphics();
            try
            {
                DrawRotatedText(g, cX, cY);
            }
            finally
            {
                if (g != null)
                    g.Dispose();
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // Drawn after the base paint so that the rotated text sits on top.
            if (m_Angle != 0)
                DrawRotatedText(pevent.Graphics, this.Size.Width / 2, this.Size.Height / 2);
        }

        private void DrawRotatedText(Graphics g, int cX, int cY)
        {
            // The state is saved and restored so that the rotation does not carry into later
            // drawing on the same Graphics.
            GraphicsState state = g.Save();
            SizeF mSF = g.MeasureString(m_rmString, Font);

            // Translating, rotating and translating back turns the drawing about the center
            // instead of the top-left corner.
            g.TranslateTransform(cX, cY);
            g.RotateTransform(m_Angle);
            g.TranslateTransform(-cX, -cY);

            using (SolidBrush MyText = new SolidBrush(this.ForeColor))
            {
                // Width and height are cut to whole pixels before halving. For example, a measured
                // size of 51.7 by 14.2 at center (40, 15) draws from (15, 8).
                g.DrawString(m_rmString, Font, MyText, cX - (int)mSF.Width / 2, cY - (int)mSF.Height / 2);
            }
            g.Restore(state);
        }
        #endregion

        #region Dispose, Initial, Variable
        /// <summary>
        /// Takes ownership of scaled. The previous bitmap is disposed only after the background
        /// points to the new one, and not when the same bitmap is set again.
        /// </summary>
        private void SetScaledImage(Bitmap scaled)
        {
            Bitmap old = m_ScaledImage;
            m_ScaledImage = scaled;
            BackgroundImage = scaled;
            if (old != null && old != scaled) old.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here.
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

        /// <summary>
        /// Palette choices for the InitColorButton overload that takes a type.
        /// </summary>
        public enum ButtonType { Normal, Control, HighLight, UnHighLight, Bright, GFP, RFP, DAPI };

        /// <summary>
        /// A free slot for caller data, alongside Tag.
        /// </summary>
        public object SubTag
        {
            get;
            set;
        }

        private System.ComponentModel.IContainer components = null;
        #endregion
        #endregion
    }
}

/*
 * Wraps one ControlButton placed on a PictureBox and remembers per-channel folder and image paths
 * for it. Clicking the button, or selecting it with refresh, calls the supplied
 * DelegateMouseDownEvent with the button's text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JuLIStage
{
    public class ZSTACKMATRIX
    {
        ControlButton m_Button = null;

        public bool m_bSelected = false;

        public Rectangle m_Location = Rectangle.Empty;



        /// <summary>
        /// Called with m_Text and a bool: true from a click, or bThread when called from
        /// SelectImage.
        /// </summary>
        public DelegateMouseDownEvent m_DelegateMouseDownEvent = null;

        public string m_Label;

        public string[] m_FolderPath;
        public string[] m_ImagePath;

        public int m_ImageIndex = -1;

        public string m_Text = "";


    

        public ZSTACKMATRIX(PictureBox main, string Text, Point location, Size size, DelegateMouseDownEvent DelegateMouseDownEvent)
        {
            this.m_FolderPath = new string[4];
            this.m_ImagePath = new string[4];

            this.m_Button = new ControlButton();
            this.m_Button.Text = Text;
            this.m_Text = Text;

            this.m_Location = new Rectangle(location, size);

            this.m_Button.Location = this.m_Location.Location;
            this.m_Button.Size = this.m_Location.Size;
            this.m_Button.Cursor = Cursors.Hand;
            this.m_Button.FlatStyle = FlatStyle.Flat;


            // The font size is 23% of the button height, capped at 10: height 30 gives 6.9, and
            // height 60 gives 13.8, which is cut to 10.
            float fSize = (float)size.Height * 0.23f;
            if (fSize > 10.0f)
                fSize = 10;
            this.m_Button.Font = new Font("Segoe UI", fSize);

            this.m_Button.TextAlign = ContentAlignment.MiddleCenter;
            this.m_Button.SubTag = null;
            this.m_Button.TabStop = false;
            this.m_Button.UseVisualStyleBackColor = false;
            this.m_Button.MouseDown += picView_MouseDown;
            this.m_Button.InitColorButton(ControlButton.ButtonType.PKI2, 1, 0);

            this.m_DelegateMouseDownEvent = DelegateMouseDownEvent;

            main.Controls.Add(this.m_Button);
        }

        private void picView_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_DelegateMouseDownEvent(this.m_Text, true);
        }



        public void InsertImage(string FolderPath, string ImagePath, int ImageIndex, Size ImageSize, Global.CHANNEL channel)
        {
            // The channel value indexes four-slot arrays, so it must be 0 to 3. The image index is
            // shared by all channels and is overwritten on each call.
            this.m_FolderPath[(int)channel]= FolderPath;
            this.m_ImagePath[(int)channel] = ImagePath;
            this.m_ImageIndex = ImageIndex;
        }


        public void SelectImage(bool bSelected, bool bRefresh = false, bool bThread = true)
        {

            this.m_bSelected = bSelected;
            this.m_Button.SetImageLock(bSelected);


            // The delegate fires only when both bSelected and bRefresh are true, so deselecting
            // never triggers it.
            if (bSelected & bRefresh)
            {
                this.m_DelegateMouseDownEvent(this.m_Text, bThread);
            }

        }
    }
}

/*
 * Wraps one clickable button placed on a picture box as a z-stack cell, holding up to four image
 * paths, one per channel. Clicking the button, or selecting it with refresh, invokes the owner's
 * delegate with the cell's text. SelectImage also locks or unlocks the button's appearance.
 */
using System.Windows.Forms;
using System.Drawing;

namespace JuLIStage
{
     public class C_ZSTACKMATRIX
     {
          ControlButton m_Button = null;
          public bool m_bSelected = false;
          public DelegateMouseDownEvent m_DelegateMouseDownEvent = null;
          public Rectangle m_Location = System.Drawing.Rectangle.Empty;
          public int m_ImageIndex = -1;
          public string m_Text = "";
          public string m_Label;
          
          public string[] m_ImagePath = null;
          
          /// <summary>
          /// The button is added to main's controls here, so creating the object already puts it on
          /// screen. The delegate must not be null, because clicks invoke it without a check.
          /// </summary>
          public C_ZSTACKMATRIX(PictureBox main, string Text, Point location, Size size, DelegateMouseDownEvent DelegateMouseDownEvent)
          {
               m_ImagePath = new string[4];

               m_Button = new ControlButton();
               m_Button.Text = Text;
               m_Text = Text;
               m_Location = new Rectangle(location, size);
               m_Button.Location = m_Location.Location;
               m_Button.Size = m_Location.Size;

               m_Button.InitColorButton(ControlButton.ButtonType.Control, 2, 0);
               m_Button.Cursor = System.Windows.Forms.Cursors.Hand;
               m_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               m_Button.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
               m_Button.SubTag = null;
               m_Button.TabStop = false;
               m_Button.UseVisualStyleBackColor = false;
               m_Button.MouseDown += new MouseEventHandler(picView_MouseDown);
               m_DelegateMouseDownEvent = DelegateMouseDownEvent;

               main.Controls.Add(m_Button);
          }

          private void picView_MouseDown(object sender, MouseEventArgs e)
          {
               // A mouse click always passes true as the second argument, while SelectImage lets
               // its caller choose that value.
               m_DelegateMouseDownEvent.Invoke(m_Text, true);
          }
          /// <summary>
          /// The path goes into the slot given by the channel value, which must be 0 to 3.
          /// ImageIndex is one value for all channels, so the last call sets it.
          /// </summary>
          public void InsertImage(string path, int ImageIndex, Size ImageSize, Global.CHANNEL channel)
          {
               m_ImagePath[(int)channel] = path;
               m_ImageIndex = ImageIndex;
          }
          /// <summary>
          /// Deselecting only updates the flag and the button lock. The delegate fires only when
          /// selecting with bRefresh true, passing bThread through.
          /// </summary>
          public void SelectImage(bool bSelected, bool bRefresh = false, bool bThread = true)
          {
               m_bSelected = bSelected;
               m_Button.SetImageLock(bSelected);
               if (bSelected)
               {
                    if (bRefresh)
                         m_DelegateMouseDownEvent.Invoke(m_Text, bThread);
               }
          }
     }
}

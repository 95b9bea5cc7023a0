/*
 * A user control that shows the chosen entry as its own background image and uses a button to open
 * and close a drop-down list drawn as one picture box of stacked entries. Clicking the button
 * locks it and shows the popup below the control, or above it for two tag values. While the
 * pointer moves over the list, the entry under it is highlighted by swapping the picture box's
 * background. Releasing the pointer stores that entry's index in m_nValue and shows its selected
 * image; releasing or leaving the list closes the popup and unlocks the button. m_DropImages and
 * m_SelectedImages are indexed by the same entry number.
 */
namespace JuLIStage
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ControlComboBox : UserControl
    {
        private System.Drawing.Bitmap[] m_DropImages;
        private PictureBox m_DropItem = new PictureBox();
        private System.Drawing.Bitmap[] m_SelectedImages;
        private ControlButton m_Button;
        /// <summary>
        /// Index of the current entry; it is -1 until a value is set or picked.
        /// </summary>
        public int m_nValue = -1;
        private ControlComboBox.PopupWindow m_popupWnd;
        public object m_main;
        /// <summary>
        /// Height in pixels of one list entry; dividing the pointer's Y by it gives the entry
        /// index.
        /// </summary>
        private float m_Interval;
        private bool m_bDropItem_MouseMove;
        private IContainer components;

        public ControlComboBox()
        {
            this.InitializeComponent();
        }

        public void CaculationLocate()
        {
        }

        private void m_Button_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unlike the mouse handler, this does no range check, so nValue must be a valid index into
        /// m_SelectedImages.
        /// </summary>
        public void SetValueImage(int nValue)
        {
            this.m_nValue = nValue;
            base.BackgroundImage = this.m_SelectedImages[this.m_nValue];
        }

        public void SetContorlEnable(bool nEnable)
        {
            this.m_Button.SetImageEnable(nEnable);
        }

        /// <summary>
        /// Leaving the list cancels it without changing the selection.
        /// </summary>
        private void m_DropItem_MouseLeave(object sender, EventArgs e)
        {
            if (this.m_popupWnd.Visible)
            {
                this.m_popupWnd.Hide();
            }
            this.m_Button.SetImageLock(false);
        }

        private void m_DropItem_MouseUp(object sender, MouseEventArgs e)
        {
            // With m_Interval 20, a Y of 45 gives 2.25, which truncates to entry 2. A Y just above
            // the top, such as -5, truncates toward zero and maps to entry 0.
            int index = (int) (((float) e.Location.Y) / this.m_Interval);
            if ((index >= 0) && (index < this.m_SelectedImages.Length))
            {
                base.BackgroundImage = this.m_SelectedImages[index];
                this.m_nValue = index;
            }
            // The popup closes and the button unlocks whether or not an entry was hit.
            if (this.m_popupWnd.Visible)
            {
                this.m_popupWnd.Hide();
            }
            this.m_Button.SetImageLock(false);
        }

        private void m_DropItem_MouseMove(object sender, MouseEventArgs e)
        {
            // Marks that the pointer has moved over the list since the popup was last opened.
            this.m_bDropItem_MouseMove = true;
            int index = (int) (((float) e.Location.Y) / this.m_Interval);
            // Positions outside the entries keep the previous highlight.
            if ((index >= 0) && (index < this.m_DropImages.Length))
            {
                this.m_DropItem.BackgroundImage = this.m_DropImages[index];
            }
        }

        private void m_Button_MouseUp(object sender, MouseEventArgs e)
        {
            // The button's lock state is also the popup's open state, so a second click closes the
            // list.
            if (this.m_Button.m_bLock)
            {
                this.m_Button.SetImageLock(false);
                this.m_popupWnd.Hide();
            }
            else
            {
                this.m_Button.SetImageLock(true);
                Rectangle bounds = base.Bounds;
                // Bounds are relative to the parent, and Show takes a screen position.
                bounds = base.Parent.RectangleToScreen(bounds);
                Point point = new Point(2 + bounds.Left, bounds.Bottom - 1);
                if ((((Global.COMBOBOXTAG) base.Tag) == Global.COMBOBOXTAG.OPTIONAFINTERVAL) || (((Global.COMBOBOXTAG) base.Tag) == Global.COMBOBOXTAG.OPTIONAFALLINTERVAL))
                {
                    // With Top 300 and a popup height of 120, the popup starts at Y 181,
                    // overlapping the control's top edge by one pixel.
                    point = new Point(1 + bounds.Left, (bounds.Top - this.m_popupWnd.Height) + 1);
                }
                else
                {
                    point = new Point(2 + bounds.Left, bounds.Bottom - 1);
                }
                this.m_popupWnd.Show(point);
                this.m_bDropItem_MouseMove = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.Name = "ControlComboBox";
            base.Size = new Size(150, 34);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// A drop-down that hosts a single picture box as its only item.
        /// </summary>
        public class PopupWindow : ToolStripDropDown
        {
            private PictureBox m_Content;

            public PopupWindow(PictureBox content)
            {
                this.AutoSize = false;
                this.DoubleBuffered = true;
                this.ResizeRedraw = true;
                this.m_Content = content;
                ToolStripControlHost item = new ToolStripControlHost(content);
                // With no padding or margins, the content sits flush at the drop-down's origin.
                base.Padding = base.Margin = item.Padding = item.Margin = Padding.Empty;
                // This reads the content's original minimum before the next line replaces it with
                // the current size.
                this.MinimumSize = content.MinimumSize;
                content.MinimumSize = content.Size;
                this.MaximumSize = new Size(content.Size.Width + 1, content.Size.Height + 1);
                content.MaximumSize = new Size(content.Size.Width + 1, content.Size.Height + 1);
                // Content of 100x80 gives a popup of 101x81.
                this.Size = new Size(content.Size.Width + 1, content.Size.Height + 1);
                content.Location = Point.Empty;
                base.Items.Add(item);
            }

            protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
            {
            }

            private void PopupWindow_MouseMove(object sender, MouseEventArgs e)
            {
            }

            private void PopupWindow_MouseUp(object sender, MouseEventArgs e)
            {
            }
        }
    }
}

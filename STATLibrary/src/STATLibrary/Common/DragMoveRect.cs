/*
 * Keeps a rectangle over a control and lets the mouse drag it or, when sizable, stretch it from a
 * 16-pixel square on its lower right corner. SetPictureBox hooks the control's paint and mouse
 * events and DisablePictureBox unhooks them. A press chooses resize or move, each move applies the
 * change since the last point and repaints, and a release ends the drag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace STATLibrary.Draw
{
    /// <summary>
    /// The crop area of the analysis window: a rectangle drawn over a picture box that the mouse
    /// moves (and, when allowed, resizes from its lower right corner). m_AreaRectangle is in the
    /// picture box's coordinates.
    /// </summary>
    public class DragMoveRect
    {
        public Rectangle m_AreaRectangle;
        private readonly bool m_bSizable;
        private System.Windows.Forms.Control m_ViewControl = null;
        /// <summary>
        /// Each move adds only the change since this point, then stores the new point.
        /// </summary>
        private Point m_OldPoint;
        private bool m_bMove = false;
        private bool m_bSize = false;

        public DragMoveRect(Rectangle area, bool bSizable)
        {
            m_AreaRectangle = area;
            m_bSizable = bSizable;
        }

        public void SetPictureBox(System.Windows.Forms.Control control)
        {
            m_ViewControl = control;
            m_ViewControl.Paint += Control_Paint;
            m_ViewControl.MouseDown += Control_MouseDown;
            m_ViewControl.MouseMove += Control_MouseMove;
            m_ViewControl.MouseUp += Control_MouseUp;
            m_ViewControl.Invalidate();
        }

        public void DisablePictureBox()
        {
            // A second call, or one made before SetPictureBox, does nothing.
            if (m_ViewControl == null) return;
            m_ViewControl.Paint -= Control_Paint;
            m_ViewControl.MouseDown -= Control_MouseDown;
            m_ViewControl.MouseMove -= Control_MouseMove;
            m_ViewControl.MouseUp -= Control_MouseUp;
            m_ViewControl.Invalidate();
            m_ViewControl = null;
        }

        private Rectangle SizeGrip
        {
            // The grip reaches 8 pixels past the corner each way: an area of (10,10,100,50) gives
            // (102,52,16,16).
            get { return new Rectangle(m_AreaRectangle.Right - 8, m_AreaRectangle.Bottom - 8, 16, 16); }
        }

        private void Control_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.Yellow, 2f))
                e.Graphics.DrawRectangle(pen, m_AreaRectangle);
            if (m_bSizable) e.Graphics.FillRectangle(Brushes.Yellow, SizeGrip);
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            // The grip is tested first, so a press that falls inside both the grip and the
            // rectangle resizes. A press outside both clears both flags, and moves are then
            // ignored.
            m_bSize = m_bSizable && SizeGrip.Contains(e.Location);
            m_bMove = !m_bSize && m_AreaRectangle.Contains(e.Location);
            m_OldPoint = e.Location;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_bMove && !m_bSize) return;
            int dx = e.X - m_OldPoint.X, dy = e.Y - m_OldPoint.Y;
            if (m_bMove)
            {
                // Clamps the rectangle inside the control: with width 640, area width 100, X 530
                // and dx 30, Min(540,560) gives 540.
                m_AreaRectangle.X = System.Math.Max(0, System.Math.Min(m_ViewControl.Width - m_AreaRectangle.Width, m_AreaRectangle.X + dx));
                m_AreaRectangle.Y = System.Math.Max(0, System.Math.Min(m_ViewControl.Height - m_AreaRectangle.Height, m_AreaRectangle.Y + dy));
            }
            else
            {
                // Keeps the size between 16 and the room left to the control's edge: X 500, Width
                // 100 and dx 80 on width 640 give Min(140,180), so 140.
                m_AreaRectangle.Width = System.Math.Max(16, System.Math.Min(m_ViewControl.Width - m_AreaRectangle.X, m_AreaRectangle.Width + dx));
                m_AreaRectangle.Height = System.Math.Max(16, System.Math.Min(m_ViewControl.Height - m_AreaRectangle.Y, m_AreaRectangle.Height + dy));
            }
            m_OldPoint = e.Location;
            m_ViewControl.Invalidate();
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMove = m_bSize = false;
        }
    }
}

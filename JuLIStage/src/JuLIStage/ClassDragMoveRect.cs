/*
 * Lets the user drag and resize a rectangle drawn over a WinForms control. SetPictureBox hooks the
 * control's mouse and paint events: mouse down records which of eight handles, or the body, was
 * hit, and mouse move applies the pointer movement since the previous event to m_AreaRectangle
 * according to that handle, then clamps the result to the control and invalidates it. Paint calls
 * Draw, which fills the area and draws corner quarter-pies and edge bars. m_mouseIsClick,
 * m_mouseMove, m_nodeSelected and m_OldPoint carry the drag state between these handlers;
 * DisablePictureBox unhooks them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JuLIStage
{
    public class ClassDragMoveRect
    {
        Control m_ViewControl;
        public Rectangle m_AreaRectangle;
        public bool m_allowDeformingDuringMovement;
        private bool m_mouseIsClick;
        private bool m_mouseMove;
        private Point m_OldPoint;

        //숫자는 표시되는 Box 크기

        int m_SizeNodeRect1 = 25;
        /// <summary>
        /// Edge handles are 2 by 30 bars (upright on left and right, lying on top and bottom);
        /// corner handles are m_SizeNodeRect1 squares.
        /// </summary>
        int m_SizeNodeRect2 = 2;
        int m_SizeNodeRect3 = 30;

        /// <summary>
        /// GetNodeSelectable returns the first value in this order whose handle contains the point,
        /// so overlaps resolve by this order; None maps to an empty rectangle and is never hit.
        /// </summary>
        enum PosSizableRect
        {
            UpMiddle, LeftMiddle, LeftBottom, LeftUp, RightUp, RightMiddle, RightBottom, BottomMiddle, None
        }

        int m_angle = 30;

        PosSizableRect m_nodeSelected = PosSizableRect.None;
        /// <summary>
        /// Alpha 0-255 applied to m_BackColor for the fill; 80 leaves the content underneath
        /// visible.
        /// </summary>
        public int m_bgAlpha = 80;

        /// <summary>
        /// Setting Color.Transparent switches Draw to an unfilled thick dark-red outline.
        /// </summary>
        public Color m_BackColor = Color.FromArgb(255, 255, 204);

        public ClassDragMoveRect(Rectangle r)
        {
            this.m_AreaRectangle = r;
            this.m_mouseIsClick = false;            
        }
        public void Draw(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            // Color equality also compares known-colour identity, so only Color.Transparent
            // itself, not any zero-alpha colour, selects the outline branch.
            if (m_BackColor != Color.Transparent)
            {
                using (SolidBrush b = new SolidBrush(Color.FromArgb(m_bgAlpha, m_BackColor)))
                {
                    g.FillRectangle(b, m_AreaRectangle);
                }
                g.DrawRectangle(new Pen(Color.Black, 0.5F), m_AreaRectangle);
            }
            else
                g.DrawRectangle(new Pen(Color.DarkRed, 2.5F), m_AreaRectangle);

            // Each corner handle is a 90-degree pie of the square centered on that corner; angles
            // run clockwise from the x axis, so each start angle picks the quarter lying inside
            // the rectangle, e.g. 0-90 is lower-right for the top-left corner.
            float startAngle = -1, sweepAngle = -1;

            using (SolidBrush b = new SolidBrush(Color.FromArgb(255, 255, 255)))
            {
                foreach (PosSizableRect pr in Enum.GetValues(typeof(PosSizableRect)))
                {
                    if (pr == PosSizableRect.LeftUp)
                    {
                        startAngle = 0;
                        sweepAngle = 90;
                        g.FillPie(b, GetRect(pr), startAngle, sweepAngle);
                    }
                    else if (pr == PosSizableRect.RightUp)
                    {
                        startAngle = 90;
                        sweepAngle = 90;
                        g.FillPie(b, GetRect(pr), startAngle, sweepAngle);
                    }
                    else if (pr == PosSizableRect.LeftBottom)
                    {
                        startAngle = 270;
                        sweepAngle = 90;
                        g.FillPie(b, GetRect(pr), startAngle, sweepAngle);
                    }
                    else if (pr == PosSizableRect.RightBottom)
                    {
                        startAngle = 180;
                        sweepAngle = 90;
                        g.FillPie(b, GetRect(pr), startAngle, sweepAngle);
                    }
                    else
                    {
                        g.FillRectangle(b, GetRect(pr));
                    }
                }
            }
        }

        /// <summary>
        /// Each call adds another set of handlers, so call it once per control or after
        /// DisablePictureBox.
        /// </summary>
        public void SetPictureBox(Control p)
        {
            this.m_ViewControl = p;

            this.m_ViewControl.MouseDown += new MouseEventHandler(ViewControl_MouseDown);
            this.m_ViewControl.MouseUp += new MouseEventHandler(ViewControl_MouseUp);
            this.m_ViewControl.MouseMove += new MouseEventHandler(ViewControl_MouseMove);
            this.m_ViewControl.Paint += new PaintEventHandler(ViewControl_Paint);
        }

        public void DisablePictureBox()
        {
            if (this.m_ViewControl != null)
            {
                // Removal with new delegates works because delegates with the same target and
                // method compare equal.
                this.m_ViewControl.MouseDown -= new MouseEventHandler(ViewControl_MouseDown);
                this.m_ViewControl.MouseUp -= new MouseEventHandler(ViewControl_MouseUp);
                this.m_ViewControl.MouseMove -= new MouseEventHandler(ViewControl_MouseMove);
                this.m_ViewControl.Paint -= new PaintEventHandler(ViewControl_Paint);
            }
        }

        void ViewControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Drawing errors are written to the console instead of leaving the Paint event.
                Draw(e.Graphics);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }

        private void ViewControl_MouseDown(object sender, MouseEventArgs e)
        {
            m_mouseIsClick = true;
            m_nodeSelected = PosSizableRect.None;
            // The handle hit test runs first; corner handles reach outside the rectangle, so a
            // handle can be chosen even when the body test below fails.
            m_nodeSelected = GetNodeSelectable(e.Location);

            if (m_AreaRectangle.Contains(new Point(e.X, e.Y)))
            {
                m_mouseMove = true;
            }
            m_OldPoint = e.Location;
        }
        void ViewControl_MouseUp(object sender, MouseEventArgs e)
        {
            m_mouseIsClick = false;
            m_mouseMove = false;
        }

        void ViewControl_MouseMove(object sender, MouseEventArgs e)
        {
            ChangeCursor(e.Location);

            // The cursor follows the pointer even with no button down; nothing else changes until
            // a press.
            if (!m_mouseIsClick)
                return;
            // Snapshot used to undo the whole step if it shrinks the rectangle too far.
            Rectangle rTemp = this.m_AreaRectangle;

            switch (m_nodeSelected)
            {
                case PosSizableRect.LeftUp:
                    // Moving a left or top edge shifts the origin and shrinks the size by the same
                    // delta, keeping the opposite edge fixed, e.g. X 100, width 200 and dx 10 give
                    // X 110, width 190, right edge still 300.
                    this.m_AreaRectangle.X += e.X - m_OldPoint.X;
                    this.m_AreaRectangle.Width -= e.X - m_OldPoint.X;

                    this.m_AreaRectangle.Y += e.Y - m_OldPoint.Y;
                    this.m_AreaRectangle.Height -= e.Y - m_OldPoint.Y;
                    break;
                case PosSizableRect.LeftMiddle:
                    this.m_AreaRectangle.X += e.X - m_OldPoint.X;
                    this.m_AreaRectangle.Width -= e.X - m_OldPoint.X;
                    break;
                case PosSizableRect.LeftBottom:
                    this.m_AreaRectangle.Width -= e.X - m_OldPoint.X;
                    this.m_AreaRectangle.X += e.X - m_OldPoint.X;

                    this.m_AreaRectangle.Height += e.Y - m_OldPoint.Y;
                    break;
                case PosSizableRect.BottomMiddle:
                    this.m_AreaRectangle.Height += e.Y - m_OldPoint.Y;
                    break;
                case PosSizableRect.RightUp:
                    this.m_AreaRectangle.Width += e.X - m_OldPoint.X;
                    this.m_AreaRectangle.Y += e.Y - m_OldPoint.Y;
                    this.m_AreaRectangle.Height -= e.Y - m_OldPoint.Y;
                    break;
                case PosSizableRect.RightBottom:
                    this.m_AreaRectangle.Width += e.X - m_OldPoint.X;
                    this.m_AreaRectangle.Height += e.Y - m_OldPoint.Y;
                    break;
                case PosSizableRect.RightMiddle:
                    this.m_AreaRectangle.Width += e.X - m_OldPoint.X;
                    break;
                case PosSizableRect.UpMiddle:
                    this.m_AreaRectangle.Y += e.Y - m_OldPoint.Y;
                    this.m_AreaRectangle.Height -= e.Y - m_OldPoint.Y;
                    break;
                default:
                    // With no handle selected the whole rectangle moves, but only when the press
                    // began inside it.
                    if (this.m_mouseMove)
                    {
                        this.m_AreaRectangle.X = this.m_AreaRectangle.X + (e.X - m_OldPoint.X);
                        this.m_AreaRectangle.Y = this.m_AreaRectangle.Y + (e.Y - m_OldPoint.Y);
                    }
                    break;
            }

            // Updated on every move, so each delta is incremental.
            m_OldPoint = e.Location;

            // Any step leaving a side under 5 pixels is undone entirely, e.g. width 6 dragged by
            // -3 reverts to 6.
            if (this.m_AreaRectangle.Width < 5 || this.m_AreaRectangle.Height < 5)
                this.m_AreaRectangle = rTemp;

            TestIfRectInsideArea();

            m_ViewControl.Invalidate();
        }
        /// <summary>
        /// Pins the left and top edges at 0 without changing the size, and cuts the size so the
        /// rectangle ends one pixel inside the control, e.g. control width 400, X 350, width 80
        /// gives width 49. Unless m_allowDeformingDuringMovement is set, hitting the right or
        /// bottom edge ends the drag until the next press.
        /// </summary>
        void TestIfRectInsideArea()
        {
            if (this.m_AreaRectangle.X < 0) this.m_AreaRectangle.X = 0;
            if (this.m_AreaRectangle.Y < 0) this.m_AreaRectangle.Y = 0;
            if (this.m_AreaRectangle.Width <= 0) this.m_AreaRectangle.Width = 1;
            if (this.m_AreaRectangle.Height <= 0) this.m_AreaRectangle.Height = 1;

            if (this.m_AreaRectangle.X + this.m_AreaRectangle.Width > m_ViewControl.Width)
            {
                this.m_AreaRectangle.Width = m_ViewControl.Width - this.m_AreaRectangle.X - 1;
                if (!m_allowDeformingDuringMovement) m_mouseIsClick = false;
            }
            if (this.m_AreaRectangle.Y + this.m_AreaRectangle.Height > m_ViewControl.Height)
            {
                this.m_AreaRectangle.Height = m_ViewControl.Height - this.m_AreaRectangle.Y - 1;
                if (!m_allowDeformingDuringMovement) m_mouseIsClick = false;
            }
        }

        private Rectangle CreateRectSizableNode(int x, int y, int nWidth, int nHeight)
        {
            // Centers a node on (x, y) with integer halves, e.g. width 25 spans x-12 to x+13.
            return new Rectangle(x - nWidth / 2, y - nHeight / 2, nWidth, nHeight);
        }

        Rectangle GetRect(PosSizableRect p)
        {
            switch (p)
            {
                case PosSizableRect.LeftUp:
                    return CreateRectSizableNode(this.m_AreaRectangle.X, this.m_AreaRectangle.Y, m_SizeNodeRect1, m_SizeNodeRect1);
                case PosSizableRect.LeftMiddle:
                    // The shifts place each 2-pixel edge bar just inside the rectangle: the left
                    // bar starts at X, the right one at X+Width-2.
                    Rectangle rectTemp = CreateRectSizableNode(this.m_AreaRectangle.X, this.m_AreaRectangle.Y + this.m_AreaRectangle.Height / 2, m_SizeNodeRect2, m_SizeNodeRect3);
                    rectTemp.X += rectTemp.Width / 2;
                    return rectTemp;
                case PosSizableRect.LeftBottom:
                    return CreateRectSizableNode(this.m_AreaRectangle.X, this.m_AreaRectangle.Y + this.m_AreaRectangle.Height, m_SizeNodeRect1, m_SizeNodeRect1);
                case PosSizableRect.BottomMiddle:
                    rectTemp = CreateRectSizableNode(this.m_AreaRectangle.X + this.m_AreaRectangle.Width / 2, this.m_AreaRectangle.Y + this.m_AreaRectangle.Height, m_SizeNodeRect3, m_SizeNodeRect2);
                    rectTemp.Y -= rectTemp.Height / 2;
                    return rectTemp;
                case PosSizableRect.RightUp:
                    return CreateRectSizableNode(this.m_AreaRectangle.X + this.m_AreaRectangle.Width, this.m_AreaRectangle.Y, m_SizeNodeRect1, m_SizeNodeRect1);
                case PosSizableRect.RightBottom:
                    return CreateRectSizableNode(this.m_AreaRectangle.X + this.m_AreaRectangle.Width, this.m_AreaRectangle.Y + this.m_AreaRectangle.Height, m_SizeNodeRect1, m_SizeNodeRect1);
                case PosSizableRect.RightMiddle:
                    rectTemp = CreateRectSizableNode(this.m_AreaRectangle.X + this.m_AreaRectangle.Width, this.m_AreaRectangle.Y + this.m_AreaRectangle.Height / 2, m_SizeNodeRect2, m_SizeNodeRect3);
                    rectTemp.X -= rectTemp.Width / 2;
                    return rectTemp;
                case PosSizableRect.UpMiddle:
                    rectTemp = CreateRectSizableNode(this.m_AreaRectangle.X + this.m_AreaRectangle.Width / 2, this.m_AreaRectangle.Y, m_SizeNodeRect3, m_SizeNodeRect2);
                    rectTemp.Y += rectTemp.Height / 2;
                    return rectTemp;
                default:
                    return new Rectangle();
            }
        }
        PosSizableRect GetNodeSelectable(Point p)
        {
            foreach (PosSizableRect pr in Enum.GetValues(typeof(PosSizableRect)))
            {
                if (GetRect(pr).Contains(p))
                    return pr;
            }
            return PosSizableRect.None;
        }
        void ChangeCursor(Point p)
        {
            // Resize cursors follow the handle direction; corners use the diagonal cursors.
            m_ViewControl.Cursor = GetCursor(GetNodeSelectable(p));
        }

        Cursor GetCursor(PosSizableRect p)
        {
            switch (p)
            {
                case PosSizableRect.LeftUp:
                    return Cursors.SizeNWSE;
                case PosSizableRect.LeftMiddle:
                    return Cursors.SizeWE;
                case PosSizableRect.LeftBottom:
                    return Cursors.SizeNESW;
                case PosSizableRect.BottomMiddle:
                    return Cursors.SizeNS;
                case PosSizableRect.RightUp:
                    return Cursors.SizeNESW;
                case PosSizableRect.RightBottom:
                    return Cursors.SizeNWSE;
                case PosSizableRect.RightMiddle:
                    return Cursors.SizeWE;
                case PosSizableRect.UpMiddle:
                    return Cursors.SizeNS;
                default:
                    return Cursors.Default;
            }
        }

    }
}

/*
 * Implements a scrollbar-like slider as a UserControl: a PictureBox thumb (mover) slides along a
 * track between two ControlButtons, vertically or horizontally, and optionally reversed. Value and
 * pixel position are linked by gab, the pixels per value unit, and by margin_top, the offset where
 * the value range starts; CalcLocation sets the range, margins and gab from the current size and
 * must run after sizing before the slider is used. The buttons step the value by 1 and repeat
 * every 100 ms while held. Dragging the mover or clicking the track converts a point to a value
 * through CalcValue, which returns int.MinValue or int.MaxValue when out of range so callers clamp
 * to the range; most changes end by calling LocationChangeEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace STATLibrary.Control
{
    public partial class ControlDataSlider : UserControl
    {
        public object SubTag
        {
            get;
            set;
        }

        public object m_parent = null;

        private double max_value;                   // Max value
        private double min_value;                   // Min value
        private double value;                       // Current value

        private int period;                         // 단위 계산값
        /// <summary>
        /// Recomputed by CalcLocation; a 400-pixel-high vertical slider over 0..100 gets 3.32.
        /// </summary>
        private double gab;                         // per vlaue gab

        /// <summary>
        /// Pixel offset along the track where the value range starts (Y when vertical, X when
        /// horizontal); CalcLocation sets it to the top button height plus 2.
        /// </summary>
        private int margin_top;                     
        /// <summary>
        /// CalcValue uses Size minus margin_bottom as the far-end limit: a mover center beyond it
        /// maps past the range.
        /// </summary>
        private int margin_bottom;                  // top, bottom margin; include button heigh/width

        /// <summary>
        /// Fixed cross-axis coordinate of the mover: X when vertical, Y when horizontal.
        /// </summary>
        private int m_x;                            // Hor. screen point

        /// <summary>
        /// Pointer position inside the mover at drag start, in mover coordinates; each move shifts
        /// the mover by the pointer's offset from it.
        /// </summary>
        private Point old_point;
        /// <summary>
        /// Set only during a mover drag; Slider_MouseMove ignores track moves while it is set.
        /// </summary>
        public bool bMouseDown = false;             // mouse down flag

        private PictureBox mover = null;             // mover

        private string tiltle = null;

        /// <summary>
        /// Horizontal layout reuses margin_top and margin_bottom as the left and right margins.
        /// </summary>
        private bool bVertical;                     // Orientation. True: Vertical

        /// <summary>
        /// When true, the start of the track maps to max_value instead of min_value, and the top
        /// button raises the value.
        /// </summary>
        private bool bReverse;

        private ControlButton topBox = null;        // up button
        private ControlButton bottomBox = null;        // down button

        /// <summary>
        /// Auto-repeat timers for held buttons; each tick disables its timer, steps, and re-enables
        /// it only if the step stayed in range.
        /// </summary>
        private Timer topTimer = null;              // timer
        private Timer bottomTimer = null;           // timer

        /// <summary>
        /// True while a button or the mover is pressed; cleared on mouse up or leave.
        /// </summary>
        public bool m_bButtonDown = false;          // Up/Down Button pushed

        public delegate void ASyncMoveToValue(double value);

        // Constructor
        public ControlDataSlider()
        {
            InitializeComponent();

            // Flashing 방지 코드 추가
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            bVertical = true;
            bReverse = false;

            bMouseDown = false;

            // A 100 ms interval gives about ten steps a second while a button is held.
            topTimer = new Timer();
            topTimer.Interval = 100;
            topTimer.Tick += new EventHandler(TopTimer_Tick);

            bottomTimer = new Timer();
            bottomTimer.Interval = 100;
            bottomTimer.Tick += new EventHandler(BottomTimer_Tick);

            period = 0;

            // 이미지 관련
            BackgroundImage = STATLibrary.Properties.Resources.scroll_스크롤막대;

            // 버튼 추가
            topBox = new ControlButton();
            topBox.Size = new Size(25, 17);
            topBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            topBox.Text = "▲";
            topBox.UseCompatibleTextRendering = false;
            this.Controls.Add(topBox);
            mover = new PictureBox();
            mover.Size = new Size(21, 31);
            mover.BackgroundImage = STATLibrary.Properties.Resources.scroll_상자;

            this.Controls.Add(mover);
            // These margins and gab use construction-time sizes and a range not yet set;
            // CalcLocation recomputes all of them, so it must be called before values are shown.
            margin_top = 0;
            topBox.Location = new Point(0, margin_top);
            margin_top += topBox.Size.Height;
            margin_top += mover.Size.Height / 2;

            bottomBox = new ControlButton();
            bottomBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            bottomBox.Size = new Size(25, 17);
            bottomBox.UseCompatibleTextRendering = false;
            bottomBox.Font = topBox.Font;
            bottomBox.Text = "▼";
            this.Controls.Add(bottomBox);
            margin_bottom = 0;
            // Fixed Y position; CalcLocation moves the bottom button to the control's actual
            // bottom edge.
            bottomBox.Location = new Point(0, 396);
            margin_bottom += bottomBox.Size.Height;
            margin_bottom += mover.Size.Height;


            int only_bar_height = 
                this.Size.Height - ( margin_top + margin_bottom  + (mover.Size.Height / 2));

            // Calcutation for one value height
            gab = only_bar_height / (max_value - min_value);

            m_x = 2;

            // Track handlers get mouse events on the control's own surface, mover handlers get
            // those on the thumb, in coordinates relative to the mover.
            MouseDown += Slider_MouseDown;
            mover.MouseMove += Mover_MouseMove;
            mover.MouseDown += Mover_MouseDown;
            MouseMove += Slider_MouseMove;
            MouseLeave += Slider_MouseLeave;
            mover.MouseUp += Mover_MouseUp;
            mover.MouseLeave += Mover_MouseLeave;
            topBox.MouseDown += TopBox_MouseDown;
            topBox.MouseUp += TopBox_MouseUp;
            bottomBox.MouseDown += BottomBox_MouseDown;
            bottomBox.MouseUp += BottomBox_MouseUp;
        }

        public bool SliderVertical
        {
            set
            {
                bVertical = value;
            }
            get
            {
                return bVertical;
            }
        }

        public bool SliderReverse
        {
            set
            {
                bReverse = value;
            }
            get
            {
                return bReverse;
            }
        }

        /// <summary>
        /// For a vertical control 400 high with 17-high buttons and a 31-high mover: margin_top =
        /// 17 + 2 = 19, margin_bottom = 17 + 15 + 2 = 34, bar height = 400 - (19 + 34 + 15) = 332,
        /// and range 0..100 gives gab 3.32. Call again after each resize or range change, since the
        /// MaxValue and MinValue setters leave gab unchanged.
        /// </summary>
        public void CalcLocation(double value, double min, double max, int period)
        {
            max_value = max;   // Max value
            min_value = min;   // Min value

            this.value = value;
            this.period = period;

            margin_top = 0;
            topBox.Location = new Point(0, margin_top);
            margin_top += topBox.Size.Height;
            margin_top +=2;

            margin_bottom = 0;
            // The bottom button is pinned by the control's height and the top button's X, in
            // either orientation.
            bottomBox.Location = new Point(topBox.Location.X, this.Size.Height - bottomBox.Size.Height);
            margin_bottom += bottomBox.Size.Height;
            margin_bottom += mover.Size.Height / 2;
            margin_bottom += 2;

            // Bar length along the active axis; dividing this int by the double range below yields
            // a fractional gab.
            int only_bar_height =
                (bVertical ? this.Size.Height : this.Size.Width) - (margin_top + margin_bottom + ((bVertical ? mover.Size.Height : mover.Size.Width) / 2));

            // Calcutation for one value height
            gab = only_bar_height / (max_value - min_value);

            m_x = 2;

            // Places the mover for the stored value and repaints.
            MoveToValue(this.value);
        }

        /// <summary>
        /// Steps toward the track start: value - 1, or value + 1 when reversed; a step past the
        /// range returns without pressing or starting the timer, e.g. value 0 with min 0 gives -1
        /// &lt; 0, so nothing happens.
        /// </summary>
        private void TopBox_MouseDown(object sender, MouseEventArgs e)
        {
            double _value = value;

            if (bReverse)
            {
                if ((_value = _value + 1) > max_value)
                    return;
            }
            else
            {
                if ((_value = _value - 1) < min_value)
                    return;
            }

            m_bButtonDown = true;
            
            value = _value;

            MoveToValue(value);

            // Disabling and then enabling restarts the countdown, so the first repeat comes a full
            // 100 ms after the press.
            if (topTimer.Enabled)
                topTimer.Enabled = false;

            topTimer.Enabled = true;
        }

        /// <summary>
        /// Hides the mover and switches the button images; the value and event handlers are left as
        /// they are.
        /// </summary>
        public void SliderDisable(bool bDisable)
        {
            topBox.SetImageEnable(!bDisable);
            mover.Visible = !bDisable;
            bottomBox.SetImageEnable(!bDisable);
        }

        /// <summary>
        /// Release stops auto-repeat and reports the final position.
        /// </summary>
        private void TopBox_MouseUp(object sender, MouseEventArgs e)
        {
            m_bButtonDown = false;
            LocationChangeEvent();
            if (topTimer.Enabled)
                topTimer.Enabled = false;
        }

        private void TopTimer_Tick(object sender, EventArgs e)
        {
            // Disabled first so that a step hitting the range limit leaves the timer off and the
            // repeat stops there.
            topTimer.Enabled = false;

            double _value = value;

            if (bReverse)
            {
                if ((_value = _value + 1) > max_value)
                    return;
            }
            else
            {
                if ((_value = _value - 1) < min_value)
                    return;
            }
            value = _value;
            MoveToValue(value);

            LocationChangeEvent();

            topTimer.Enabled = true;
        }

        /// <summary>
        /// Mirrors the top button: value + 1, or value - 1 when reversed.
        /// </summary>
        private void BottomBox_MouseDown(object sender, MouseEventArgs e)
        {
            double _value = value;

            if (bReverse)
            {
                if ((_value = _value - 1) < min_value)
                    return;
            }
            else
            {
                if ((_value = _value + 1) > max_value)
                    return;
            }

            m_bButtonDown = true;
            
            value = _value;

            MoveToValue(value);

            if (bottomTimer.Enabled)
                bottomTimer.Enabled = false;
            bottomTimer.Enabled = true;

            LocationChangeEvent();
        }

        private void BottomBox_MouseUp(object sender, MouseEventArgs e)
        {
            m_bButtonDown = false;
            LocationChangeEvent();
            if (bottomTimer.Enabled)
                bottomTimer.Enabled = false;
        }

        private void BottomTimer_Tick(object sender, EventArgs e)
        {
            bottomTimer.Enabled = false;

            double _value = value;

            if (bReverse)
            {
                if ((_value = _value - 1) < min_value)
                    return;
            }
            else
            {
                if ((_value = _value + 1) > max_value)
                    return;
            }
            value = _value;
            MoveToValue(value);

            LocationChangeEvent();

            bottomTimer.Enabled = true;
        }

        /// <summary>
        /// On release the mover snaps from its raw dragged pixel position to the exact position of
        /// the rounded value.
        /// </summary>
        private void Mover_MouseUp(object sender, MouseEventArgs e)
        {
            m_bButtonDown = false;
            bMouseDown = false;
            mover.Location = CalcPoint(this.value);

            LocationChangeEvent();
        }

        /// <summary>
        /// Leaving the thumb ends any drag the same way as a release.
        /// </summary>
        private void Mover_MouseLeave(object sender, EventArgs e)
        {
            m_bButtonDown = false;
            bMouseDown = false;
            mover.Location = CalcPoint(this.value);

            LocationChangeEvent();
        }

        // Mouse dawn on mover
        private void Mover_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the grab point so Mover_MouseMove can shift the mover by relative pointer
            // movement.
            m_bButtonDown = true;
            bMouseDown = true;
            old_point = e.Location;
        }

        /// <summary>
        /// A drag continues only while the pointer stays within the mover's extent on the cross
        /// axis (X when vertical, Y when horizontal); straying outside ends the drag and snaps the
        /// mover back.
        /// </summary>
        private void Mover_MouseMove(object sender, MouseEventArgs e)
        {
            if (false == bMouseDown)
                return;

            if(e.Location.X >= 0 && e.Location.X <= mover.Width && bVertical)
            {

            }

            // Slider moved to correct position
            else if(e.Location.Y >= 0 && e.Location.Y <= mover.Height && !bVertical)
            {

            }

            // Out of range
            else
            {
                bMouseDown = false;
                mover.Location = CalcPoint(this.value);
                LocationChangeEvent();
                return;
            }

            // New position is the current position plus the pointer's offset from the grab point,
            // e.g. mover Y 185, grabbed at 12, pointer now at 20 gives 193.
            Point _point;
            if (bVertical)
                _point = new Point(m_x, mover.Location.Y + e.Location.Y - old_point.Y);
            else
                _point = new Point(mover.Location.X + e.Location.X - old_point.X, m_x);

            int val;
            val = CalcValue(_point);

            // Past either end the value is clamped and the drag ends, so the mover stops at the
            // limit instead of following the pointer.
            if (val == int.MinValue)
            {
                bMouseDown = false;
                this.value = min_value;
                mover.Location = CalcPoint(this.value);

                LocationChangeEvent();
            }
            else if (val == int.MaxValue)
            {
                bMouseDown = false;
                this.value = max_value;
                mover.Location = CalcPoint(this.value);

                LocationChangeEvent();
            }
            else
            {
                // Within range the value becomes the rounded integer, while the mover stays at the
                // raw pixel point until Mover_MouseUp snaps it.
                this.value = val;
                mover.Location = _point;
                LocationChangeEvent();
            }
        }

        // Mouse down in slider rectangle
        private void Slider_MouseDown(object sender, MouseEventArgs e)
        {
            // A track click centers the mover on the pointer by subtracting half its size: click Y
            // 200 with a 31-high mover gives point Y 185, value 50 at gab 3.32 and margin_top 19,
            // and the mover lands at CalcPoint(50) = 185.
            Point _point;
            if (bVertical)
                _point = new Point(m_x, e.Location.Y - mover.Size.Height / 2);
            else
                _point = new Point(e.Location.X - mover.Size.Width / 2, m_x);

            int val;
            val = CalcValue(_point);

            if (val == int.MinValue)
            {
                bMouseDown = false;
                this.value = min_value;
                mover.Location = CalcPoint(this.value);
                LocationChangeEvent();
            }
            else if (val == int.MaxValue)
            {
                bMouseDown = false;
                this.value = max_value;
                mover.Location = CalcPoint(this.value);
                LocationChangeEvent();
            }
            else
            {
                this.value = val;
                mover.Location = CalcPoint(this.value);
                LocationChangeEvent();
            }
        }

        // Mouse move in slider rectangle
        private void Slider_MouseMove(object sender, MouseEventArgs e)
        {
            // Ignored during a drag, so only the mover's handler moves the thumb then.
            if (bMouseDown)
                return;

            Point _point;
            if (bVertical)
                _point = new Point(m_x, e.Location.Y - mover.Size.Height / 2);
            else
                _point = new Point(e.Location.X - mover.Size.Width / 2, m_x);

            int val;
            val = CalcValue(_point);

            if (val == int.MinValue)
                val = (int)min_value;
            else if (val == int.MaxValue)
                val = (int)max_value;
        }

        private void Slider_MouseLeave(object sender, EventArgs e)
        {
            // see mover_mouseleave

        }

        

        /// <summary>
        /// Positions without clamping, so a value outside min..max puts the mover off the track.
        /// Reversed example: max 100, value 25, gab 3.32, margin_top 19 gives Y 19 + (int)249 =
        /// 268. Refresh repaints before the value is stored.
        /// </summary>
        public void MoveToValue(double _value)
        {
            if (bVertical)
            {
                if(bReverse)
                    mover.Location = new Point(m_x, margin_top + (int)(gab * (max_value - _value)));
                else
                    mover.Location = new Point(m_x, margin_top + (int)(gab * (_value - min_value)));
            }
            else
            {
                if (bReverse)
                    mover.Location = new Point(margin_top + (int)(gab * (max_value - _value)), m_x);
                else
                    mover.Location = new Point(margin_top + (int)(gab * (_value - min_value)), m_x);
            }

            this.Refresh();
            value = _value;
        }

        /// <summary>
        /// Same positioning from the stored value, without a Refresh.
        /// </summary>
        public void MoveToValue()
        {
            if (bVertical)
            {
                if (bReverse)
                    mover.Location = new Point(m_x, margin_top + (int)(gab * (max_value - value)));
                else
                    mover.Location = new Point(m_x, margin_top + (int)(gab * (value - min_value)));
            }
            else
            {
                if (bReverse)
                    mover.Location = new Point(margin_top + (int)(gab * (max_value - value)), m_x);
                else
                    mover.Location = new Point(margin_top + (int)(gab * (value - min_value)), m_x);
            }
        }

        /// <summary>
        /// Maps a mover top-left point back to a value, rounding to the nearest unit by adding 0.5
        /// before truncation. Example: gab 3.32, Y 185, margin_top 19 gives 166 / 3.32 + 0.5 =
        /// 50.5, so 50. Vertical: past the end that maps to max returns int.MaxValue, past the
        /// other int.MinValue. Horizontal: past the left returns int.MinValue, past the right
        /// int.MaxValue (the other way round when reversed).
        /// </summary>
        private int CalcValue(Point _point)
        {
            int val = -1;

            if (bVertical)
            {
                // The far-end test uses the mover's center: height 400 and margin_bottom 34 give a
                // limit of 366, so point Y 352 (center 367) lies past the end; the near-end test
                // uses the mover's top edge against margin_top.
                if (this.Size.Height - margin_bottom < _point.Y + mover.Size.Height / 2)
                {
                    return bReverse ? int.MinValue : int.MaxValue;
                }
                else if (margin_top > _point.Y)
                    return bReverse ? int.MaxValue : int.MinValue;

                // Reversed counts down from max_value: offset 166 at gab 3.32 rounds to 50, so max
                // 100 gives 50; the (int)min_value cast drops any fraction of the minimum before
                // it is added.
                if (bReverse)
                    val = (int)(max_value - (int)(((_point.Y - margin_top) / gab) + 0.5));
                else
                    val = (int)(((_point.Y - margin_top) / gab) + 0.5) + (int)min_value;
            }
            else
            {
                // Horizontal checks the near end first, then uses the vertical formulas with X in
                // place of Y.
                if (margin_top > _point.X)
                    return bReverse ? int.MaxValue : int.MinValue;
                else if (this.Size.Width - margin_bottom < _point.X + mover.Size.Width / 2)
                    return bReverse ? int.MinValue : int.MaxValue;

                if (bReverse)
                    val = (int)(max_value - (int)(((_point.X - margin_top) / gab) + 0.5));
                else
                    val = (int)(((_point.X - margin_top) / gab) + 0.5) + (int)min_value;
            }

            return val;
        }

        /// <summary>
        /// Same mapping as MoveToValue but it only returns the point, letting handlers snap the
        /// mover without moving it first.
        /// </summary>
        private Point CalcPoint(double value)
        {
            Point _point;
            if (bVertical)
            {
                if (bReverse)
                    _point = new Point(m_x, margin_top + (int)((max_value - value) * gab));
                else
                    _point = new Point(m_x, margin_top + (int)(gab * (value - min_value)));
            }
            else
            {
                if (bReverse)
                    _point = new Point(margin_top + (int)(gab * (max_value - value)), m_x);
                else
                    _point = new Point(margin_top + (int)(gab * (value - min_value)), m_x);
            }

            return _point;
        }

        private void ValueChangeEvent()
        {
        }

        private void LocationChangeEvent()
        {
        }

        /// <summary>
        /// The setter clamps to max first and then to min, so if min exceeds max the value ends at
        /// min; e.g. max 100 and a set of 120 stores 100. It does not move the mover, so
        /// MoveToValue() is needed to show it.
        /// </summary>
        public double Value
        {
            set
            {
                this.value = value;

                if (this.value > max_value)
                    this.value = max_value;
                if (this.value < min_value)
                    this.value = min_value;
            }
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Lowering the maximum clamps the current value; gab keeps the old range until
        /// CalcLocation runs again.
        /// </summary>
        public double MaxValue
        {
            set
            {
                max_value = value;
                if (this.value > max_value)
                    this.value = max_value;
            }
            get
            {
                return max_value;
            }
        }

        /// <summary>
        /// Raising the minimum clamps the current value; gab keeps the old range until CalcLocation
        /// runs again.
        /// </summary>
        public double MinValue
        {
            set
            {
                min_value = value;
                if (this.value < min_value)
                    this.value = min_value;
            }
            get
            {
                return min_value;
            }
        }

        public string Title
        {
            set
            {
                tiltle = value;
            }
            get
            {
                return tiltle;
            }
        }



    }
}

/*
 * Draws a horizontal slider made of a left (◀) and a right (▶) ControlButton, a PictureBox track
 * (bgImage) and a narrow PictureBox thumb (mover), and reports integer values through the
 * callbacks on m_Delegate. CalcLocation sets the range and sizes and derives the pixel margins and
 * gab (pixels per unit). From these, CalcPoint and MoveToValue turn a value into a thumb position,
 * and CalcValue turns an x position back into a value. A press on the track jumps to a value,
 * dragging the thumb reports SliderMoveIndexChanged, and a release or an arrow click reports
 * SliderSelectIndexChanged. Thumb moves repaint the filled gauge into the track image through
 * DrawGauge, and bSkip turns off most mouse handling.
 */
using Information;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace STATLibrary.Control
{
    public class ControlSlider : UserControl
    {
        /// <summary>
        /// The range, the current value, and the layout numbers derived from them are kept in step
        /// by CalcLocation; the MinValue and MaxValue setters only clamp value and leave gab
        /// unchanged.
        /// </summary>
        double max_value;
        double min_value;
        double value;
        int period;
        /// <summary>
        /// Pixels per value unit along the track, so a value v has its thumb centre at margin_top +
        /// gab * (v - min_value).
        /// </summary>
        double gab;
        /// <summary>
        /// Distance in pixels from the left edge to the thumb centre at min_value; margin_bottom is
        /// the same distance from the right edge to max_value.
        /// </summary>
        int margin_top;
        int margin_bottom;
        /// <summary>
        /// Fixed vertical coordinate given to every thumb Point; it is set to 0 and never changed.
        /// </summary>
        int m_x;

        /// <summary>
        /// Mouse position inside the thumb at the moment of the press, used to turn later mouse
        /// moves into a thumb offset.
        /// </summary>
        Point old_point;

        bool bVertical = false;

        public bool bMouseDown = false;
        public bool bMouseClick = false;

        private PictureBox mover = null;
        private PictureBox bgImage = null;

        ControlButton down = null;
        ControlButton up = null;

        public Color bgColor = Color.Black;
        public Color valueColor = Color.Red;
        public Color moverColor = Color.White;
        public Color moverClickColor = Color.Red;

        ToolTip toolTip;
        /// <summary>
        /// Optional format string passed to int.ToString for the hover tooltip; when null the plain
        /// number is shown.
        /// </summary>
        public string m_tooltipFormat = null;
        /// <summary>
        /// When true, the tooltip shows the value minus one.
        /// </summary>
        public bool m_bTooltipFileindex = false;

        public object SubTag { get; set; }

        Size m_Size = new Size(1, 1);
        Size m_MoverSize = new Size(1, 1);
        Size m_ButtonSize = new Size(1, 1);
        /// <summary>
        /// Holds the value-change callbacks; the handlers dereference it and cast Tag and SubTag to
        /// int, so it must be assigned and both tags must hold boxed ints before the user
        /// interacts.
        /// </summary>
        public DelegateInfo m_Delegate = null;

        bool m_bSkip = false;
        bool m_bDrawGauge = false;

        private IContainer components = null;

        /// <summary>
        /// Builds the child controls from the default size, but the range is still zero here, so
        /// gab is only meaningful after CalcLocation supplies min and max.
        /// </summary>
        public ControlSlider()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            toolTip = new ToolTip(components);

            // While bVertical is true, positions are read along X and CalcPoint clamps the thumb
            // inside the control width.
            bVertical = true;
            bMouseDown = false;
            m_Size = this.Size;
            m_MoverSize = new Size(m_Size.Height - 10, m_Size.Height - 10);
            m_ButtonSize = new Size(34, m_Size.Height);
            this.BackColor = bgColor;

            down = new ControlButton();
            down.InitColorButton(ControlButton.ButtonType.DRALAREN2, 1, 0);
            down.Tag = "down";
            down.MouseUp += Button_MouseUp;
            down.Size = m_ButtonSize;
            down.Text = "◀";
            down.TextAlign = ContentAlignment.MiddleCenter;
            down.Font = new Font("Segoe UI", 7.25f);

            up = new ControlButton();
            up.InitColorButton(ControlButton.ButtonType.DRALAREN2, 1, 0);
            up.Tag = "up";
            up.MouseUp += Button_MouseUp;
            up.Size = m_ButtonSize;
            up.Text = "▶";
            up.TextAlign = ContentAlignment.MiddleCenter;
            up.Font = new Font("Segoe UI", 7.25f);

            this.Controls.Add(up);
            this.Controls.Add(down);

            up.Location = new Point(m_Size.Width - m_ButtonSize.Width, 0);
            down.Location = new Point(0, 0);

            bgImage = new PictureBox();
            bgImage.BackColor = bgColor;
            bgImage.Size = new Size(m_Size.Width - m_ButtonSize.Width * 2, m_Size.Height);

            period = 0;

            mover = new PictureBox();
            mover.Size = m_MoverSize;
            mover.BackColor = Color.Gray;
            // Controls added earlier sit on top, so the buttons and then the thumb are drawn over
            // the track.
            this.Controls.Add(mover);
            this.Controls.Add(bgImage);

            margin_top = m_ButtonSize.Width;
            margin_top += m_MoverSize.Width / 2;

            margin_bottom = m_ButtonSize.Width;
            margin_bottom += m_MoverSize.Width;

            int w = m_Size.Width - (margin_top + margin_bottom + m_MoverSize.Width / 2);

            gab = w / (max_value - min_value);
            m_x = 0;

            // Track events handle click-to-jump and the tooltip; thumb events handle dragging.
            bgImage.MouseDown += Slider_MouseDown;
            bgImage.MouseMove += Slider_MouseMove;
            bgImage.MouseUp += Slider_MouseUp;
            bgImage.MouseLeave += Slider_MouseLeave;

            mover.MouseMove += mover_MouseMove;
            mover.MouseDown += mover_MouseDown;
            mover.MouseUp += mover_MouseUp;
            mover.MouseLeave += mover_MouseLeave;

            // Each resize re-runs CalcLocation so the margins and gab follow the new width.
            SizeChanged += ControlSlider_SizeChanged;
        }

        /// <summary>
        /// Arrow buttons step the value by exactly 1 and ignore a step that would leave [min_value,
        /// max_value]; they do not check bSkip.
        /// </summary>
        private void Button_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender.Equals(down) == true)
            {
                double _value = value - 1;
                if (min_value <= _value)
                {
                    MoveToValue(_value);
                    // A successful step is reported as a selection, not as a move.
                    m_Delegate.SliderSelectIndexChanged?.Invoke((int)Tag, (int)SubTag, (int)value);
                }
            }
            else if (sender.Equals(up) == true)
            {
                double _value = value + 1;
                if (max_value >= _value)
                {
                    MoveToValue(_value);
                    m_Delegate.SliderSelectIndexChanged?.Invoke((int)Tag, (int)SubTag, (int)value);
                }
            }
        }

        private void ControlSlider_SizeChanged(object sender, EventArgs e)
        {
            m_Size = this.Size;
            // A zero width or height would give a meaningless layout, so the relayout is skipped
            // until the control has a real size.
            if (m_Size.Width == 0 || m_Size.Height == 0) return;
            // The current value and range are truncated to int here, so fractional values do not
            // survive a resize.
            CalcLocation((int)value, (int)min_value, (int)max_value, 1, false);
        }

        public bool SliderVertical
        {
            get
            {
                return bVertical;
            }
            set
            {
                this.bVertical = value;
            }
        }

        /// <summary>
        /// 슬라이드 사용
        /// </summary>
        public bool bEnable
        {
            get
            {
                return this.Enabled;
            }
            // Enabling or disabling spreads to the thumb, the track and both buttons, switches
            // between the normal and the grey colours, and repaints the gauge.
            set
            {
                mover.Enabled = value;
                bgImage.Enabled = value;
                up.SetImageEnable(value);
                down.SetImageEnable(value);
                if (value == true)
                {
                    mover.BackColor = moverColor;
                    bgImage.BackColor = bgColor;
                }
                else
                {
                    mover.BackColor = Color.FromArgb(255, 255, 255);
                    bgImage.BackColor = SoftwareInfo.DRALAREN_GRAY2;
                }
                this.Enabled = value;
                DrawGauge();
            }
        }

        /// <summary>
        /// 슬라이드 건너뛰기
        /// </summary>
        public bool bSkip
        {
            get
            {
                return m_bSkip;
            }
            // When skip is on, the thumb and gauge turn green on a white track and the drag, press
            // and hover handlers return early.
            set
            {
                m_bSkip = value;
                if (m_bSkip == true)
                {
                    mover.BackColor = Color.Green;
                    bgImage.BackColor = Color.White;
                    valueColor = Color.Green;
                }
                else
                {
                    mover.BackColor = moverColor;
                    bgImage.BackColor = bgColor;
                    valueColor = Color.Red;
                }
                DrawGauge();
            }
        }

        /// <summary>
        /// Sets the range and value and lays out every child from the current size: buttons are 34
        /// px wide, the thumb is 10 px. Example: width 300 gives margin_top = margin_bottom = 35 +
        /// 5 = 40 and w = 220, so the range 0..10 gives gab = 22. The period argument is stored but
        /// not used by the shown layout.
        /// </summary>
        public void CalcLocation(int _value, int min, int max, int period, bool bShowMover)
        {
            m_Size = this.Size;
            m_MoverSize = new Size(10, m_Size.Height);
            m_ButtonSize = new Size(34, m_Size.Height);
            bgImage.Size = m_Size;
            mover.Size = m_MoverSize;
            up.Size = m_ButtonSize;
            down.Size = m_ButtonSize;

            up.Location = new Point(m_Size.Width - m_ButtonSize.Width, 0);
            down.Location = new Point(0, 0);
            bgImage.BackColor = bgColor;
            mover.BackColor = moverColor;

            max_value = max;
            min_value = min;
            value = _value;
            this.period = period;

            // 상단 버튼 위치
            up.Location = new Point(m_Size.Width - m_ButtonSize.Width, 0);
            down.Location = new Point(0, 0);

            margin_top = m_ButtonSize.Width + 1;
            margin_top += m_MoverSize.Width / 2;

            margin_bottom = m_ButtonSize.Width + 1;
            margin_bottom += m_MoverSize.Width / 2;

            int w = m_Size.Width - (margin_top + margin_bottom);

            gab = w / (max_value - min_value);
            // An empty range would divide by zero, so the whole width counts as one step.
            if (max_value == min_value) gab = w;

            m_x = 0;
            MoveToValue(value);

            // Reapplies the enabled or disabled colours and redraws; this replaces the colours set
            // by bSkip.
            bEnable = this.Enabled;
        }

        private void mover_MouseLeave(object sender, EventArgs e)
        {
            bMouseDown = false;
        }

        /// <summary>
        /// Ending a drag snaps the thumb from its raw pixel position to the exact spot for the
        /// integer value and reports the selection.
        /// </summary>
        private void mover_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bSkip == true) return;
            bMouseDown = false;
            mover.Location = CalcPoint(value);

            m_Delegate.SliderSelectIndexChanged?.Invoke((int)Tag, (int)SubTag, (int)value);
            DrawGauge();
        }

        private void mover_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_bSkip == true) return;
            bMouseDown = true;
            bMouseClick = true;
            // e.Location is relative to the thumb, so this is the grab offset inside it.
            old_point = e.Location;
        }

        /// <summary>
        /// Dragging moves the thumb by the mouse offset from the grab point and reads the value at
        /// the thumb centre. If the thumb's left edge passes the left button, or its right edge
        /// passes the right button, the drag ends and the thumb snaps back to the last value.
        /// </summary>
        private void mover_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bSkip == true) return;
            if (bMouseDown == false) return;
            if (bVertical == true)
            {
                if (mover.Location.X < m_ButtonSize.Width - 1)
                {
                    bMouseDown = false;
                    mover.Location = CalcPoint(value);
                    DrawGauge();
                    return;
                }
                else if (mover.Location.X + m_MoverSize.Width > m_Size.Width - m_ButtonSize.Width + 1)
                {
                    bMouseDown = false;
                    mover.Location = CalcPoint(value);
                    DrawGauge();
                    return;
                }
            }
            // The candidate position plus half the thumb width is the thumb centre, which is the
            // point the value mapping uses.
            Point _pt = new Point(mover.Location.X + e.Location.X - old_point.X, m_x);
            _pt.X = _pt.X + m_MoverSize.Width / 2;
            int _val = CalcValue(_pt);
            // A result of -1 below min_value counts as out of range and cancels the drag.
            if (_val == -1 && min_value > _val)
            {
                bMouseDown = false;
                mover.Location = CalcPoint(value);
                DrawGauge();
            }
            else
            {
                value = _val;
                // While dragging, the thumb follows the mouse pixel for pixel; it is snapped to
                // the value grid only on release.
                mover.Location = new Point(mover.Location.X + e.Location.X - old_point.X, m_x);
                DrawGauge();
                m_Delegate.SliderMoveIndexChanged?.Invoke((int)Tag, (int)SubTag, (int)value);
            }
        }

        /// <summary>
        /// Hover tooltip only; it is skipped while a button is held so it does not compete with
        /// dragging.
        /// </summary>
        private void Slider_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bSkip == true) return;
            if (bMouseDown == true) return;
            Point _pt;
            if (bVertical == false) _pt = new Point(m_x, e.Location.Y);
            else _pt = new Point(e.Location.X, m_x);
            int _value = CalcValue(_pt);
            // Values outside the range are shown as the nearest bound.
            if (_value == -1 && min_value > _value) _value = (int)min_value;
            else if (_value == -2) _value = (int)max_value;
            if (m_bTooltipFileindex == true) _value--;
            String _str = _value.ToString();
            if (m_tooltipFormat != null) _str = _value.ToString(m_tooltipFormat);

            // SetToolTip is called only when the text changes, which avoids resetting the tooltip
            // on every mouse move.
            if (toolTip.GetToolTip(bgImage).Equals(_str) == false)
                toolTip.SetToolTip(bgImage, _str);
        }

        private void Slider_MouseLeave(object sender, EventArgs e)
        {
            if (m_bSkip == true) return;
            bMouseDown = false;
        }

        /// <summary>
        /// Always clears the pressed state, even in skip mode.
        /// </summary>
        private void Slider_MouseUp(object sender, MouseEventArgs e)
        {
            bMouseDown = false;
        }

        /// <summary>
        /// A click on the track jumps straight to the value under the cursor, reports it as a
        /// selection, and leaves bMouseDown set.
        /// </summary>
        private void Slider_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_bSkip == true) return;
            bMouseDown = true;
            bMouseClick = true;

            Point _pt = new Point(e.Location.X, m_x);
            int _value = CalcValue(_pt);
            if (_value == -1)
            {
                bMouseDown = false;
            }
            else
            {
                value = _value;
                mover.Location = CalcPoint(value);
                DrawGauge();
                m_Delegate.SliderSelectIndexChanged?.Invoke((int)Tag, (int)SubTag, (int)value);
                bMouseDown = true;
            }
        }

        /// <summary>
        /// Can be called from any thread; off the UI thread it re-enters itself through Invoke. The
        /// value is not clamped here, and DrawGauge draws nothing when it is out of range.
        /// </summary>
        public void MoveToValue(double value)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    MoveToValue(value);
                }));
            }
            else
            {
                // With the example layout (margin_top 40, gab 22, thumb 10), value 3 gives x = 40
                // + 66 - 5 = 101, so the thumb centre lands at 106.
                Point _pt = new Point(margin_top + (int)(gab * (value - min_value)) - m_MoverSize.Width / 2, m_x);
                mover.Location = _pt;
                this.value = value;
                DrawGauge();
                this.Refresh();
            }
        }

        /// <summary>
        /// Repositions the thumb for the value it already holds, without the thread check or
        /// Refresh of the overload.
        /// </summary>
        public void MoveToValue()
        {
            Point _pt = new Point(margin_top + (int)(gab * (value - min_value)) - m_MoverSize.Width / 2, m_x);
            mover.Location = _pt;
            DrawGauge();
        }

        /// <summary>
        /// Inverse of CalcPoint for an x position. Left of margin_top gives min_value and right of
        /// width - margin_bottom gives max_value; otherwise the value is rounded to the nearest
        /// step. Example: x = 95 with margin_top 40 and gab 22 gives (int)(55 / 22 + 0.5) = 3.
        /// </summary>
        private int CalcValue(Point point)
        {
            int _value = -1;
            if (margin_top > point.X) return (int)min_value;
            else if (m_Size.Width - margin_bottom < point.X) return (int)max_value;
            else
            {
                _value = (int)((point.X - margin_top) / gab + 0.5) + (int)min_value;
                return _value;
            }
        }

        /// <summary>
        /// Same mapping as MoveToValue, except the cast covers the subtraction of half the thumb
        /// width and, when bVertical is true, the result is clamped so the thumb stays inside the
        /// control.
        /// </summary>
        private Point CalcPoint(double value)
        {
            Point point = new Point(margin_top + (int)(gab * (value - min_value) - m_MoverSize.Width / 2), m_x);

            if (bVertical == true)
            {
                if (point.X < 0) point.X = 0;
                if (point.X > m_Size.Width - m_MoverSize.Width) point.X = m_Size.Width - m_MoverSize.Width;
            }

            return point;
        }

        /// <summary>
        /// Renders the gauge into a new bitmap that becomes the track image. It draws nothing when
        /// value is outside the range or the fill would have negative width.
        /// </summary>
        private void DrawGauge()
        {
            if (value > max_value || value < min_value) return;
            Point _start = new Point(0, 0);
            Point _end = new Point(mover.Location.X + mover.Width / 2, m_Size.Height);
            // While bVertical is false the fill spans the full width and stops at the thumb's
            // vertical centre.
            if (bVertical == false) _end = new Point(m_Size.Width, mover.Location.Y + mover.Height / 2);

            if (this.Enabled == false)
            {
                // A disabled slider fills the whole track in grey instead of showing the value.
                _end = new Point(m_Size.Width, m_Size.Height);
            }

            Size _size = new Size(_end.X - _start.X, _end.Y - _start.Y);
            if (_size.Width < 0) return;
            m_bDrawGauge = true;
            Rectangle _rect = new Rectangle(_start, _size);

            try
            {
                using (Bitmap _bmp = new Bitmap(m_Size.Width, m_Size.Height))
                {
                    using (Graphics _g = Graphics.FromImage(_bmp))
                    {
                        using (Brush _brush = new SolidBrush((this.Enabled) ? valueColor : SoftwareInfo.DRALAREN_GRAY2))
                        {
                            _g.FillRectangle(_brush, _rect);
                        }

                        // The pen is Height - 10 wide and centred on the outline, so for a 30 px
                        // control it paints y 0–10 and 20–30 grey and leaves a 10 px band where
                        // the fill shows.
                        using (Pen _pen = new Pen(SoftwareInfo.DRALAREN_GRAY1, m_Size.Height - 10))
                        {
                            _g.DrawRectangle(_pen, new Rectangle(m_ButtonSize.Width, 0, m_Size.Width - m_ButtonSize.Width * 2, m_Size.Height));
                        }
                    }

                    // The previous image is disposed before it is replaced, so repeated redraws do
                    // not keep old bitmaps.
                    if (bgImage.Image != null)
                    {
                        bgImage.Image.Dispose();
                        bgImage.Image = null;
                    }
                    // A clone is assigned because _bmp is disposed when the using block ends.
                    bgImage.Image = _bmp.Clone() as Bitmap;
                }
            }
            catch
            { }
            finally
            {
                m_bDrawGauge = false;
            }
            m_bDrawGauge = false;
        }

        // 멤버 값 읽기 & 쓰기
        public double Value
        {
            get
            {
                return value;
            }
            // Clamps into [min_value, max_value] but does not move the thumb or redraw; call
            // MoveToValue to show the new value.
            set
            {
                this.value = value;
                if (this.value > max_value) this.value = max_value;
                if (this.value < min_value) this.value = min_value;
            }
        }

        public double MaxValue
        {
            get
            {
                return max_value;
            }
            set
            {
                max_value = value;
                if (this.value > max_value) this.value = max_value;
            }
        }
        public double MinValue
        {
            get
            {
                return min_value;
            }
            set
            {
                min_value = value;
                if (this.value < min_value) this.value = min_value;
            }
        }
        public Point point { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}

/*
 * Implements a draggable slider as a PictureBox with a 30-pixel round mover child that slides
 * along a vertical or horizontal track. calcLocation stores the range and current value and
 * derives the margins, the pixels-per-unit factor gab and the fixed cross-axis coordinate m_x.
 * CalcValue and CalcPoint use that shared layout state to convert between track positions and
 * values. Pressing the track jumps the mover, dragging the mover updates the value continuously,
 * and releasing it snaps the mover to the rounded value; these paths report through the public
 * delegate fields, with the control's Tag cast to Global.SLIDERTAG as the identifier. Hovering
 * over the track reports a preview value without moving anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// In vertical mode the top of the track is max_value and the bottom is min_value; in
    /// horizontal mode the left end is min_value.
    /// </summary>
    public class ControlSettingSlider : PictureBox
    {
        int SubTag = -1;
        /// <summary>
        /// Invoked on mouse-up after a click or drag, and also during drags for every Tag other
        /// than MAINFOCUS.
        /// </summary>
        public DelegtaeSliderPositionMove m_SliderPositionMoveUP = null;
        /// <summary>
        /// Invoked during drags only when Tag is MAINFOCUS.
        /// </summary>
        public DelegtaeSliderPositionMove m_SliderPositionMove = null;
        /// <summary>
        /// Invoked when the track itself is pressed; presses on the mover go to the mover's own
        /// handlers instead.
        /// </summary>
        public DelegtaeSliderPositionMove m_SliderPositionClick = null;
        /// <summary>
        /// Receives hover previews with bVisible true and the value text, and a hide request when
        /// the mouse leaves.
        /// </summary>
        public DelegtaeSliderIndexInfoVisible m_SliderIndexInfoVisible = null;

        private double max_value, min_value;             // 가능한 최대값과 최소값
        private double value;                            // 현재 값
        private int period;

        /// <summary>
        /// Pixels per value unit; value v sits at margin_top + gab * (max_value - v) vertically or
        /// margin_top + gab * (v - min_value) horizontally.
        /// </summary>
        private double gab;                         // Gauge와 값의 차이
        /// <summary>
        /// In horizontal mode margin_top and margin_bottom act as the left and right margins along
        /// X.
        /// </summary>
        private int margin_top = 0;                // 조정하는 값이 없을 때 표현되는 Gutter의 상단 바깥 여백 
        private int margin_bottom = 0;                 // 조정하는 값이 없을 때 표현되는 Gutter의 하단 바깥 여백  
        /// <summary>
        /// Fixed mover coordinate across the sliding axis: its X in vertical mode, its Y in
        /// horizontal mode.
        /// </summary>
        private int m_x;

        /// <summary>
        /// Pointer position inside the mover at mouse-down; drag deltas are measured from it.
        /// </summary>
        private Point m_oldPoint;
        /// <summary>
        /// Mover location at mouse-down, compared on mouse-up to tell a click from a drag.
        /// </summary>
        private Point m_oldMoverPoint1;
        private Point m_oldMoverPoint2;
        /// <summary>
        /// Set only between a mover press and its release or cancellation; while set, track hover
        /// previews are suppressed.
        /// </summary>
        public bool bMouseDown;
        private PictureBox mover;
        private bool bVertical;
        public Color m_guageColor;
        private bool m_bDrawGauge;
        private System.ComponentModel.IContainer components;
        public ControlSettingSlider()
        {
            InitializeComponent();
            bVertical = true;
            m_guageColor = Color.FromArgb(24, 52, 89);
            bMouseDown = false;
            period = 0;
            // 뷰에서 슬라이더 모드로 전환되어 표현되는 무버 생성
            mover = new PictureBox();
            // All margin and centring arithmetic below depends on this 30x30 size.
            mover.Size = new Size(30, 30);
            mover.BackgroundImage = new Bitmap(global::JuLIStage.Properties.Resources.data_confluence_원, mover.Size);
            this.Controls.Add(mover); // 가이드

            // 무버의 사이즈, 전체 가이드의 크기, 현재 기본값에 의거하여 가이드 표현
            if (bVertical == true)
            {
                // bVertical was just set true, so only this branch runs here, and the range is
                // still at zero; a usable layout exists only after calcLocation runs with the real
                // range and the final control size.
                margin_top = 0;
                margin_top += mover.Size.Height / 2;
                margin_bottom = 0;
                margin_bottom += mover.Size.Height;
                int height = this.Size.Height - (margin_top + margin_bottom + mover.Size.Height / 2);
                gab = height / (double)(max_value - min_value);

                m_x = (int)(this.Size.Width / 2.0 - mover.Size.Width / 2.0);
            }
            else
            {
                margin_top = 0;
                margin_top += mover.Size.Width / 2;
                margin_bottom = 0;
                margin_bottom += mover.Size.Width;
                int width = this.Size.Width - (margin_top + margin_bottom + mover.Size.Width / 2);
                gab = width / (double)(max_value - min_value);

                m_x = 11;
            }

            // 가이드 이벤트 처리
            this.MouseDown += new MouseEventHandler(Slider_MouseDown);
            this.MouseMove += new MouseEventHandler(Slider_MouseMove);
            this.MouseLeave += new EventHandler(Slider_MouseLeave);

            // 무버 이벤트 처리
            mover.MouseMove += new MouseEventHandler(mover_MouseMove);
            mover.MouseDown += new MouseEventHandler(mover_MouseDown);
            mover.MouseUp += new MouseEventHandler(mover_MouseUp);
        }
        /// <summary>
        /// Setting this does not recompute margins, gab or m_x, while CalcValue and CalcPoint read
        /// bVertical directly, so calcLocation must follow a change.
        /// </summary>
        public bool SliderVertical
        {
            get { return bVertical; }
            set { bVertical = value; }
        }
        /// <summary>
        /// Must be called once the control has its final size; moveToValue then places the mover,
        /// leaving it where it was if _value is outside [_min, _max].
        /// </summary>
        public void calcLocation(int _value, int _min, int _max, int _period)
        {
            max_value = _max;
            min_value = _min;
            value = _value;
            period = _period;

            // 무버의 사이즈, 전체 가이드의 크기, 현재 기본값에 의거하여 가이드 표현
            if (bVertical == true)
            {
                margin_top = 0;
                margin_top += mover.Size.Height / 2;
                margin_bottom = 0;
                margin_bottom += mover.Size.Height;
                // Example: Height 300 gives margin_top 15, margin_bottom 30 and a span of 300 -
                // (15 + 30 + 15) = 240 pixels; for range 0..120 gab is 2, so value 120 sits at Y
                // 15 and value 0 at Y 255.
                double height = this.Size.Height - (margin_top + margin_bottom + mover.Size.Height / 2);

                gab = height / (double)(max_value - min_value);

                // Centres the mover horizontally on the track.
                m_x = (int)((double)this.Size.Width / 2.0 - mover.Size.Width / 2.0);
            }
            else
            {
                // Example: Width 256 gives margin_top 13, margin_bottom 13 + 15 = 28 and a span of
                // 256 - (13 + 28 + 15) = 200; for range 0..100 gab is 2, putting min_value at X 13
                // and max_value at X 213.
                margin_top = 13;
                margin_top = (int)(margin_top);
                margin_bottom = 13;
                margin_bottom += mover.Size.Width / 2;
                int width = this.Size.Width - (margin_top + margin_bottom + mover.Size.Width / 2);
                gab = width / (max_value - min_value);
                // Centres the mover vertically on the track.
                m_x = (int)(this.Size.Height / 2f - mover.Size.Height / 2f);
            }

            moveToValue(value);
        }
        private void mover_MouseUp(object sender, MouseEventArgs e)
        {
            bMouseDown = false;

            // 이동이 없이 마우스 업이 발생하면 클릭으로 간주하고. 클릭한 위치로 이동
            if (m_oldMoverPoint1 == mover.Location)
            {
                if (bVertical == true)
                {
                    // The subtraction collapses the stored offset to half the mover size, so
                    // newPoint centres the mover under the release point: releasing at Y 25 inside
                    // a mover at Y 100 gives 100 + (25 - 15) = 110.
                    m_oldPoint = new Point(m_oldPoint.X, m_oldPoint.Y - (m_oldPoint.Y - mover.Size.Height / 2));
                }
                else
                {
                    m_oldPoint = new Point(m_oldPoint.X - (m_oldPoint.X - mover.Size.Width / 2), m_oldPoint.Y);
                }
                Point newPoint;
                if (bVertical == true)
                {
                    newPoint = new Point(m_x, mover.Location.Y + (e.Location.Y - m_oldPoint.Y));
                }
                else
                {
                    newPoint = new Point(mover.Location.X + (e.Location.X - m_oldPoint.X), m_x);
                }

                // Points beyond either end clamp to the range limits; otherwise the rounded value
                // is kept and the mover snaps to that value's exact position.
                int newValue = CalcValue(newPoint);
                if (newValue == int.MinValue || newValue == int.MaxValue)
                {
                    if (newValue == int.MinValue)
                    {
                        value = (int)min_value;
                    }
                    else if (newValue == int.MaxValue)
                    {
                        value = (int)max_value;
                    }
                }
                else
                {
                    value = newValue;
                }

                mover.Location = CalcPoint(value);
                if (m_SliderPositionMoveUP != null)
                {
                    m_SliderPositionMoveUP((Global.SLIDERTAG)this.Tag, null, value);
                }
            }
            else
            {
                // After a drag, value already holds the rounded value from the last move; snapping
                // to CalcPoint(value) removes the sub-unit pixel offset left by free dragging.
                bMouseDown = false;
                mover.Location = CalcPoint(value);
                DrawGauge();
                if (m_SliderPositionMoveUP != null)
                {
                    m_SliderPositionMoveUP((Global.SLIDERTAG)this.Tag, null, value);
                }
            }
        }
        private void mover_MouseDown(object sender, MouseEventArgs e)
        {
            bMouseDown = true;
            m_oldPoint = e.Location;                // 처음 클릭한 위치 저장
            m_oldMoverPoint1 = m_oldMoverPoint2 = mover.Location;
        }

        private void DrawGauge()
        {
        }
        private void mover_MouseMove(object sender, MouseEventArgs e)
        {
            // 마우스 다운 상태가 아니면 처리하지 않음
            if (bMouseDown == false) return;

            // 슬라이더 범위 벋어나면 무시
            if ((e.Location.X < 0 || e.Location.X > mover.Width) || bVertical == false)
            {
                // Together with the outer test this cancels the drag only when the pointer leaves
                // the mover across the sliding axis: vertically an X outside the mover's width,
                // horizontally a Y outside its height; movement along the axis past the mover is
                // allowed.
                if ((e.Location.Y < 0 || e.Location.Y > mover.Height) || bVertical == true)
                {
                    bMouseDown = false;
                    mover.Location = CalcPoint(value);          // 이동 무시
                    DrawGauge();
                    return;
                }
            }



            // e.Location is relative to the mover, which moves with each step, so adding the delta
            // from the grab point to the current location keeps the grab offset fixed.
            Point newPoint;
            if (bVertical == true)
            {
                newPoint = new Point(m_x, mover.Location.Y + (e.Location.Y - m_oldPoint.Y));
            }
            else
            {
                newPoint = new Point(mover.Location.X + (e.Location.X - m_oldPoint.X), m_x);
            }
            int newValue = CalcValue(newPoint);
            // Dragging past either end clamps value to that limit, ends the drag and snaps the
            // mover there.
            if (newValue == int.MinValue || newValue == int.MaxValue)
            {
                if (newValue == int.MinValue)
                {
                    value = (int)min_value;
                }
                else if (newValue == int.MaxValue)
                {
                    value = (int)max_value;
                }

                bMouseDown = false;
                mover.Location = CalcPoint(value);          // 이동 무시
                DrawGauge();
            }
            else
            {
                value = newValue;
                // The mover follows the raw pixel position; the rounded value snaps in only on
                // mouse-up.
                mover.Location = newPoint;                  // 이동 
                DrawGauge();
                this.Refresh();
                // Non-MAINFOCUS sliders report every drag step through the mouse-up delegate;
                // MAINFOCUS uses the separate move delegate.
                if ((Global.SLIDERTAG)this.Tag != Global.SLIDERTAG.MAINFOCUS)
                {
                    if (m_SliderPositionMoveUP != null)
                    {
                        m_SliderPositionMoveUP((Global.SLIDERTAG)this.Tag, null, value);
                    }
                }
                else
                {
                    if (m_SliderPositionMove != null)
                    {
                        m_SliderPositionMove((Global.SLIDERTAG)this.Tag, null, value);
                    }
                }
            }
        }

        // 슬라이더에 마우스 이동
        private void Slider_MouseMove(object sender, MouseEventArgs e)
        {
            // No preview while the mover is being dragged.
            if (bMouseDown == true) return;

            // 슬라이더의 현재 마우스 위치에 있는 값 표시
            Point point;
            if (bVertical == true)
            {
                // Shifting by half the mover turns the pointer into the mover's top-left corner as
                // if centred on it, which is what CalcValue expects.
                point = new Point(m_x, e.Location.Y - (mover.Size.Height / 2));
            }
            else
            {
                point = new Point(e.Location.X - (mover.Size.Width / 2), m_x);
            }
            int movevalue = CalcValue(point);
            if (movevalue == int.MinValue)
            {
                movevalue = (int)min_value;
            }
            else if (movevalue == int.MaxValue)
            {
                movevalue = (int)max_value;
            }

            // The preview value is computed first, but nothing is reported without a Tag.
            if (this.Tag == null)
                return;

            // 노출 슬라이더에서는 5를 곱해준다.
            if ((Global.SLIDERTAG)this.Tag == Global.SLIDERTAG.MAINEXPOSURE)
            {
                // Only the reported text is scaled; value itself is unchanged.
                movevalue *= 5;
            }
            if (m_SliderIndexInfoVisible != null)
            {
                m_SliderIndexInfoVisible(this, (Global.SLIDERTAG)this.Tag, null, e.Location, movevalue.ToString(), true);
            }
        }

        // 슬라이더에 마우스 Leave
        private void Slider_MouseLeave(object sender, System.EventArgs e)
        {
            if (this.Tag == null)
                return;

            // 슬라이더의 현재 마우스 위치에 있는 값 표시
            if (m_SliderIndexInfoVisible != null)
            {
                // Point.Empty and null text accompany bVisible false so the receiver can hide the
                // preview.
                m_SliderIndexInfoVisible(this, (Global.SLIDERTAG)this.Tag, null, Point.Empty, null, false);
            }
        }
        // 슬라이더에 마우스 다운
        private void Slider_MouseDown(object sender, MouseEventArgs e)
        {
            // Unlike a drag, a track press sets value straight to the rounded value under the
            // pointer, clamping beyond either end, and snaps the mover to it.
            Point point;
            if (bVertical == true)
            {
                point = new Point(m_x, e.Location.Y - (mover.Size.Height / 2));
            }
            else
            {
                point = new Point(e.Location.X - (mover.Size.Width / 2), m_x);
            }

            int newValue = CalcValue(point);

            if (newValue == int.MinValue)
            {
                newValue = (int)min_value;
            }
            else if (newValue == int.MaxValue)
            {
                newValue = (int)max_value;
            }

            value = newValue;
            mover.Location = CalcPoint(value);          // 이동 
            DrawGauge();
            if (m_SliderPositionClick != null)
            {
                m_SliderPositionClick((Global.SLIDERTAG)this.Tag, null, value);
            }
        }
        /// <summary>
        /// Leaves value and the mover untouched and returns false when _value is out of range;
        /// otherwise positions with the same formula as CalcPoint, stores _value without rounding
        /// and repaints.
        /// </summary>
        public Boolean moveToValue(Double _value)
        {
            // 값의 범위가 벋어나면 움직일 수 없다.
            if (_value < this.MinValue || _value > this.MaxValue)
            {
                return false;
            }
            Point moveLocation;
            if (bVertical == true)
            {
                moveLocation = new Point(m_x, margin_top + (int)(gab * (max_value - _value)));
            }
            else
            {
                moveLocation = new Point(margin_top + (int)(gab * (_value - min_value)), m_x);
            }
            mover.Location = moveLocation;
            DrawGauge();
            value = _value;
            this.Refresh();
            return true;
        }
        /// <summary>
        /// Re-places the mover from the stored value with no range check and no repaint; the Value
        /// and range setters do not move the mover, so this follows them.
        /// </summary>
        public void moveToValue()
        {
            Point moveLocation;
            if (bVertical == true)
            {
                moveLocation = new Point(m_x, margin_top + (int)(gab * (max_value - value)));
            }
            else
            {
                moveLocation = new Point(margin_top + (int)(gab * (value - min_value)), m_x);
            }
            mover.Location = moveLocation;
            DrawGauge();
        }
        public delegate void DelegtaeSliderIndexInfoVisible(System.Windows.Forms.Control control, object tag, object subtag, Point point, string value, bool bVisible);
        public delegate void DelegtaeSliderPositionMove(object tag, object subtag, double value);
        /// <summary>
        /// 포지션의 y좌표와 슬라이더의 값 계산
        /// </summary>
        /// <param name="_point">포지션 좌표</param>
        /// <returns>return int.MinValue, int.MaxValue  예외상황..
        ///                      그 외    정상적인 값</returns>
        private int CalcValue(Point _point)
        {
            int value = -1;
            if (bVertical == true)
            {
                // 예외처리
                if (this.Size.Height - margin_bottom < _point.Y + mover.Size.Height / 2)
                {
                    return int.MinValue;
                }
                if (margin_top > _point.Y)
                {
                    return int.MaxValue;
                }

                // Adding 0.5 before truncating rounds non-negative offsets to nearest: with
                // margin_top 15, gab 2 and max 120, Y 100 gives 85 / 2 + 0.5 = 43, so value 77.
                value = (int)(max_value - (int)(((_point.Y) - margin_top) / gab + 0.5));

            }
            else
            {
                if (margin_top > _point.X)
                {
                    return int.MinValue;
                }
                if (this.Size.Width - margin_bottom < _point.X + mover.Size.Width / 2)
                {
                    return int.MaxValue;
                }
                // Example with margin_top 13, gab 2 and min 0: X 100 gives 87 / 2 + 0.5 = 44.0, so
                // value 44.
                value = (int)(((_point.X) - margin_top) / gab + 0.5) + (int)min_value;

            }
            return value;
        }
        /// <summary>
        /// 슬라이더의 값에 대해 슬라이더 위치에서의 Y좌표값 리턴
        /// </summary>
        private Point CalcPoint(double _value)
        {
            Point point;
            if (bVertical == true)
            {
                point = new Point(m_x, (int)margin_top + (int)((max_value - _value) * gab));
            }
            else
            {
                point = new Point((int)margin_top + (int)(gab * (_value - min_value)), m_x);
            }
            return point;
        }

        /// <summary>
        /// Clamps to the current range but leaves the mover where it is.
        /// </summary>
        public double Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                if (this.value > max_value)
                {
                    this.value = max_value;
                }
                if (this.value < min_value)
                {
                    this.value = min_value;
                }
            }
        }
        /// <summary>
        /// Changing the range does not recompute gab, so positions stay based on the old range
        /// until calcLocation runs again.
        /// </summary>
        public double MaxValue
        {
            get { return this.max_value; }
            set
            {
                max_value = value;
                // 변경된 값으로 기존 설정된 값의 범위를 넘어가면 값을 조정한다.
                if (this.value > max_value)
                {
                    this.value = max_value;
                }
            }
        }
        public double MinValue
        {
            get { return min_value; }
            set
            {
                min_value = value;

                // 변경된 값으로 기존 설정된 값의 범위를 넘어가면 값을 조정한다.
                if (this.value < min_value)
                {
                    this.value = min_value;
                }
            }
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base PictureBox
        /// cleanup.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
        }
    }
}

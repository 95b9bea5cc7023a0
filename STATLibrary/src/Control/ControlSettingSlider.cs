/*
 * A value slider that moves a round mover picture box along a vertical or horizontal track and
 * turns pixel positions into whole values. calcLocation must run first: it stores the range,
 * recomputes the margins, the pixels-per-unit scale gab and the fixed cross-axis coordinate m_x,
 * and then places the mover. CalcPoint maps a value to a pixel position and CalcValue maps it
 * back, returning -1 or -2 when the point is past the minimum or maximum end. Mouse handlers on
 * the track and on the mover update value through these two methods and report it through the
 * public delegates, using Tag as the slider's SLIDERTAG.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace STATLibrary.Control
{
    /// <summary>
    /// 설정용 슬라이더
    /// </summary>
    public class ControlSettingSlider : System.Windows.Forms.PictureBox
    {
        /// <summary>
        /// Hover callback: receives the control, its tag, the mouse location, the value as text,
        /// and whether the info should be shown or hidden.
        /// </summary>
        public delegate void DelegtaeSliderIndexInfoVisible(System.Windows.Forms.Control control, object tag, object subtag, Point point, string value, bool bVisible);
        public delegate void DelegtaeSliderPositionMove(object tag, object subtag, double value);

        private double max_value = 0;
        private double min_value = 0;
        private double value = 0;
        private int period;

        /// <summary>
        /// Pixels per value unit along the track, set in the constructor and in calcLocation;
        /// CalcPoint multiplies by it and CalcValue divides by it.
        /// </summary>
        private double gab;

        /// <summary>
        /// margin_top is the pixel offset of the track's start and margin_bottom is the space kept
        /// at the far end; in horizontal mode they apply to the left and right ends.
        /// </summary>
        private int margin_top;		// 상단 여백
        private int margin_bottom;		// 하단 여백

        /// <summary>
        /// Fixed coordinate of the mover on the axis across the track, X when vertical and Y when
        /// horizontal.
        /// </summary>
        private int m_x;
        /// <summary>
        /// Pointer location inside the mover at mouse down; drag steps are measured from it.
        /// </summary>
        private Point m_oldPoint;
        /// <summary>
        /// Mover position at mouse down, compared on mouse up to tell a click from a drag.
        /// </summary>
        private Point m_oldMoverPoint;

        private bool bVertical;

        public DelegtaeSliderPositionMove m_SliderPositionMoveUP = null; // 슬라이드 포지션이 마우스업됐을때 발생되는 delegate.
        public DelegtaeSliderPositionMove m_SliderPositionMove = null; // 슬라이드 포지션이 변경됐을때 발생되는 delegate.
        public DelegtaeSliderIndexInfoVisible m_SliderIndexInfoVisible = null; // 슬라이드에 Hover 이벤트발생시 발생되는 delegate.

        public object m_parent = null; // 슬라이더의 부모객체.

        public Color m_guageColor; // 색상
        public bool bMouseDown = false; // 마우스 눌림 체크

        private PictureBox mover = null; // 움직이는 객체.
        private int SubTag = -1; // 서브태그

        private bool m_bDrawGauge = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 생성자.
        /// </summary>
        public ControlSettingSlider()
        {
            InitializeComponent();

            // Orientation is fixed to vertical here, so the vertical branch below always runs in
            // the constructor; a later SliderVertical change takes effect at the next
            // calcLocation.
            bVertical = true;

            m_guageColor = Color.FromArgb(24, 52, 89);
            
            bMouseDown = false;
            
            period = 0;

            mover = new PictureBox();
            mover.Size = new System.Drawing.Size(24, 24);
            mover.BackgroundImage = new Bitmap(STATLibrary.Properties.Resources.원__29x30, mover.Size);

            Controls.Add(mover);

            if (bVertical)
            {
                margin_top = 0;
                margin_top += mover.Size.Height / 2;    // 최상단 이동객체의 반?

                margin_bottom = 0;
                margin_bottom += mover.Size.Height; // 내눈에는 최하단 이동객체가 짤리는 느낌이 들었다.

                gab = (Size.Height - (margin_top + margin_bottom + mover.Size.Height / 2)) / (max_value - min_value);
                m_x = (int)((Size.Width / 2d) - (mover.Size.Width / 2d)); // 전체 Width의 중앙
            }
            else
            {
                margin_top = 0;
                margin_top += mover.Size.Width / 2; // 최상단 이동객체의 반

                margin_bottom = 0;
                margin_bottom += mover.Size.Width; // 내눈에는 최하단 이동객체가 짤리는 느낌이 들었다.

                gab = (Size.Width - (margin_top + margin_bottom + mover.Size.Width / 2)) / (max_value - min_value);
                m_x = (int)(11); // 전체 Height의 중앙
            }

            MouseDown += new MouseEventHandler(Slider_MouseDown);
            MouseMove += new MouseEventHandler(Slider_MouseMove);
            MouseLeave += new EventHandler(Slider_MouseLeave);
            mover.MouseMove += new MouseEventHandler(mover_MouseMove);
            mover.MouseDown += new MouseEventHandler(mover_MouseDown);
            mover.MouseUp += new MouseEventHandler(mover_MouseUp);
        }

        /// <summary>
        /// 수직/수평 설정
        /// </summary>
        public bool SliderVertical
        {
            // Setting this only stores the flag; margins, gab and m_x are not rebuilt until
            // calcLocation runs.
            get { return bVertical; }
            set { bVertical = value; }
        }

        /// <summary>
        /// 갭 계산
        /// </summary>
        /// <param name="_value"></param>
        /// <param name="_min"></param>
        /// <param name="_max"></param>
        /// <param name="_period"></param>
        public void calcLocation(int _value, int _min, int _max,int _period)
        {
            // Tag is unboxed as a SLIDERTAG without a null check, so Tag must be set before this
            // call; these tags get a different mover image.
            if((Information.SLIDERTAG)Tag == Information.SLIDERTAG.DATABRIGHTBIRGHTNESS ||
                (Information.SLIDERTAG)Tag == Information.SLIDERTAG.DATABRIGHTCONTRAST ||
                (Information.SLIDERTAG)Tag == Information.SLIDERTAG.DATAGFPBIRGHTNESS   || 
                (Information.SLIDERTAG)Tag == Information.SLIDERTAG.DATAGFPCONTRAST ||
                (Information.SLIDERTAG)Tag == Information.SLIDERTAG.DATARFPBIRGHTNESS ||
                (Information.SLIDERTAG)Tag == Information.SLIDERTAG.DATARFPCONTRAST ||
                (Information.SLIDERTAG)Tag == Information.SLIDERTAG.DATADAPIBIRGHTNESS ||
                (Information.SLIDERTAG)Tag == Information.SLIDERTAG.DATADAPICONTRAST ||
                (Information.SLIDERTAG)Tag == Information.SLIDERTAG.DATASENSITIVITY ||
                (Information.SLIDERTAG)Tag == Information.SLIDERTAG.DATABACKGROUNDLEVEL)
            {
                mover.BackgroundImage = new Bitmap(STATLibrary.Properties.Resources.data_confluence_원, mover.Size);
            }

            // The range is stored straight into the fields, so the MinValue and MaxValue setters'
            // clamping of value is not applied here.
            max_value = _max;
            min_value = _min;
            value = _value;
            period = _period;

            if (bVertical)
            {
                margin_top = 0;
                margin_top += mover.Size.Height / 2;    // 최상단 이동객체의 반?

                margin_bottom = 0;
                margin_bottom += mover.Size.Height; // 내눈에는 최하단 이동객체가 짤리는 느낌이 들었다.

                // Usable track length divided by the range. Example: height 200 with a 24-pixel
                // mover gives margins 12 and 24, so gab = (200 - 48) / (100 - 0) = 1.52 for a
                // 0..100 range.
                gab = (Size.Height - (margin_top + margin_bottom + mover.Size.Height / 2)) / (max_value - min_value);
                m_x = (int)((Size.Width / 2d) - (mover.Size.Width / 2d)); // 전체 Width의 중앙
            }
            else
            {
                // Horizontal margins are fixed: 13 at the start and 13 plus half the mover width
                // at the end. Example: width 250 and mover 24 give gab = (250 - (13 + 25 + 12)) /
                // 100 = 2.
                margin_top = 13; // 최상단 이동객체의 반
                margin_top = margin_top;

                margin_bottom = 13; // 내눈에는 최하단 이동객체가 짤리는 느낌이 들었다.
                margin_bottom += mover.Size.Width / 2;
                
                gab = (Size.Width - (margin_top + margin_bottom + mover.Size.Width / 2)) / (max_value - min_value);
                m_x = (int)((Size.Height / 2d) - (mover.Size.Height / 2d)); // 전체 Height의 중앙
            }
            // Places the mover for the new value; if the value lies outside the new range the call
            // returns false and the mover is not moved.
            moveToValue(value);
        }

        /// <summary>
        /// 마우스다운 해제 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mover_MouseUp(object sender, MouseEventArgs e)
        {
            bMouseDown = false;

            // An unchanged mover position means the mover was clicked, not dragged, so the value
            // is taken from the click point.
            if (m_oldMoverPoint == mover.Location)
            {
                // This sets the old Y to half the mover height, so the step below shifts the mover
                // by the click's distance from the mover's centre.
                if (bVertical) m_oldPoint = new Point(m_oldPoint.X, m_oldPoint.Y - (m_oldPoint.Y - mover.Size.Height / 2));                
                else m_oldPoint = new Point(m_oldPoint.X - (m_oldPoint.X - mover.Size.Width / 2), m_oldPoint.Y);

                Point currPoint;
                if (bVertical) currPoint = new Point(m_x, mover.Location.Y + (e.Location.Y - m_oldPoint.Y));
                else currPoint = new Point(mover.Location.X + (e.Location.X - m_oldPoint.X), m_x);

                int calcvalue = CalcValue(currPoint);
                // -1 and -2 are CalcValue's markers for beyond the minimum and beyond the maximum
                // ends.
                if (calcvalue == -1 || calcvalue == -2)
                {
                    if (calcvalue == -1) value = (int)min_value;
                    else if (calcvalue == -2) value = (int)max_value;
                }
                else
                    value = calcvalue;

                mover.Location = CalcPoint((int)value);

                if (m_SliderPositionMoveUP != null) m_SliderPositionMoveUP((Information.SLIDERTAG)Tag, null, value);
            }
            else
            {
                bMouseDown = false;
                // After a drag the mover snaps to the rounded value's exact pixel, since drag
                // moves placed it at the raw pointer offset.
                mover.Location = CalcPoint(value);
                DrawGauge();

                if (m_SliderPositionMoveUP != null) m_SliderPositionMoveUP((Information.SLIDERTAG)Tag, null, value);
            }
        }


        /// <summary>
        /// 마우스다운 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mover_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a drag; mover_MouseMove ignores moves until this flag is set.
            bMouseDown = true;

            m_oldPoint = e.Location;
            m_oldMoverPoint = mover.Location;            
        }

        private void DrawGauge()
        {
        }

        /// <summary>
        /// 무버에서의 마우스 무브 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mover_MouseMove(object sender, MouseEventArgs e)
        {
            // e.Location is relative to the mover, not to the track.
            if (!bMouseDown)
                return;            

            Point v;

            if ((0 <= e.Location.X) && (e.Location.X < (Width)))
            {
                if (0 <= e.Location.Y && e.Location.Y < (Height))
                {
                    // The pointer must stay across the mover's width when vertical, or its height
                    // when horizontal; otherwise the drag ends and the mover snaps back to the
                    // current value.
                    if ((0 <= e.Location.X) && (e.Location.X <= mover.Width) && (bVertical == true))
                    {
                    }
                    else if ((0 <= e.Location.Y) && (e.Location.Y <= mover.Height) && (bVertical == false))
                    {
                    }
                    else
                    {
                        bMouseDown = false;
                        mover.Location = CalcPoint(value);
                        DrawGauge();
                        return;
                    }

                    // New mover position is the old one moved by the pointer's step since mouse
                    // down; the cross-axis stays at m_x.
                    if (bVertical) v = new Point(m_x, mover.Location.Y + (e.Location.Y - m_oldPoint.Y));
                    else v = new Point(mover.Location.X + (e.Location.X - m_oldPoint.X), m_x);

                    int calcvalue = CalcValue(v);
                    if (calcvalue == -1 || calcvalue == -2)
                    {
                        if (calcvalue == -1) value = (int)min_value;
                        else if (calcvalue == -2) value = (int)max_value;

                        // Reaching either end stops the drag and pins the mover to that end value.
                        bMouseDown = false;
                        mover.Location = CalcPoint((int)value);
                        DrawGauge();
                    }
                    else
                    {
                        value = calcvalue;

                        // The mover follows the raw pixel position while value holds the rounded
                        // result; mouse up snaps them together.
                        mover.Location = v;
                        DrawGauge();

                        Refresh();

                        // Every drag step reports the value through the mouse-up delegate, except
                        // for the MAINFOCUS slider, which reports only on release.
                        if ((Information.SLIDERTAG)Tag != Information.SLIDERTAG.MAINFOCUS)
                            if (m_SliderPositionMoveUP != null) m_SliderPositionMoveUP((Information.SLIDERTAG)Tag, null, value);
                    }
                }
            }
        }

        /// <summary>
        /// 이 객체에서 마우스 무브 이벤트.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Slider_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover info is only shown while no drag is running.
            if (bMouseDown) return;

            Point p;
            // Half the mover size is subtracted so the pointer is treated as the mover's centre,
            // matching CalcValue's checks.
            if (bVertical) p = new Point(m_x, (e.Location.Y - (mover.Size.Height / 2)));
            else p = new Point((e.Location.X - (mover.Size.Width / 2)), m_x);
            int v = CalcValue(p);
            if (v == -1) v = (int)min_value;
            else if (v == -2) v = (int)max_value;

            if (Tag == null) return;

            // For MAINEXPOSURE the shown number is five times the slider value. Example: slider
            // value 4 is shown as "20".
            if ((Information.SLIDERTAG)Tag == Information.SLIDERTAG.MAINEXPOSURE)
                v *= 5;

            if (m_SliderIndexInfoVisible != null)
                m_SliderIndexInfoVisible(this, (Information.SLIDERTAG)Tag, null, e.Location, v.ToString(), true);
        }

        /// <summary>
        /// 마우스 리브 이벤트.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Slider_MouseLeave(object sender, EventArgs e)
        {
            // Sends hide=false with an empty point and null text so the listener can hide its
            // info.
            if (Tag == null) return;

            Point p1 = new Point();
            string str = null;

            if (m_SliderIndexInfoVisible != null)
                m_SliderIndexInfoVisible(this, (Information.SLIDERTAG)Tag, null, p1, str, false);
        }

        /// <summary>
        /// 마우스 다운 이벤트.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Slider_MouseDown(object sender, MouseEventArgs e)
        {
            Point p;
            // Clicking the track jumps the mover so its centre sits under the pointer, clamped to
            // the range.
            if (bVertical) p = new Point(m_x, e.Location.Y - (mover.Size.Height / 2));
            else p = new Point(e.Location.X - (mover.Size.Width / 2), m_x);
            int v = CalcValue(p);
            if (v == -1) v = (int)min_value;
            else if (v == -2) v = (int)max_value;

            value = v;

            mover.Location = CalcPoint((int)value);
            DrawGauge();

            // Tag is unboxed here only when a listener is set; the value is passed truncated to a
            // whole number.
            if (m_SliderPositionMove != null) 
                m_SliderPositionMove((Information.SLIDERTAG)Tag, null, (int)value);
        }

        /// <summary>
        /// 지정 값으로 이동
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        public bool moveToValue(double _value)
        {
            // Out-of-range values are rejected with false, leaving value and the mover unchanged.
            if (_value < MinValue || _value > MaxValue)
                return false;

            Point v;
            // Vertical tracks put the maximum at the top: the pixel offset grows as the value
            // falls below max_value.
            if (bVertical) v = new Point(m_x, margin_top + (int)(gab * (max_value - _value)));
            else v = new Point(margin_top + (int)(gab * (_value - min_value)), m_x);

            mover.Location = v;
            DrawGauge();

            value = _value;
            return true;
        }
        /// <summary>
        /// 지정 값으로 이동
        /// </summary>
        public void moveToValue()
        {
            Point v;

            // Same mapping as above but with the stored value and no range check.
            if (bVertical) v = new Point(m_x, margin_top + (int)(gab * (max_value - this.value)));
            else v = new Point(margin_top + (int)(gab * (this.value - min_value)), m_x);

            mover.Location = v;
            DrawGauge();
        }

        /// <summary>
        /// Converts a mover position to a whole value, rounding to the nearest step with +0.5.
        /// Example (vertical, 0..100, gab 1.52, margin_top 12): Y = 88 gives (76 / 1.52) + 0.5 =
        /// 50.5, so 100 - 50 = 50.
        /// </summary>
        private int CalcValue(Point _point)
        {
            int calcValue = -1;
            if (bVertical)
            {
                // Vertical: below the last usable pixel returns -1 (minimum end) and above
                // margin_top returns -2 (maximum end). Example: height 200, margin_bottom 24,
                // mover 24 gives -1 for any Y over 164.
                if (Size.Height - margin_bottom < _point.Y + (mover.Size.Height / 2)) return -1;
                else if (margin_top > _point.Y) return -2;
                calcValue = (int)(max_value - (int)((_point.Y - margin_top) / gab + 0.5f));
            }
            else
            {
                // Horizontal is the reverse: left of margin_top is the minimum end and past the
                // right limit is the maximum end.
                if (margin_top > _point.X) return -1;
                else if (Size.Width - margin_bottom < _point.X + (mover.Size.Width / 2)) return -2;
                calcValue = (int)((_point.X - margin_top) / gab + 0.5f) + (int)min_value;
            }

            return calcValue;
        }

        /// <summary>
        /// Inverse of CalcValue; the pixel offset is truncated, not rounded.
        /// </summary>
        private Point CalcPoint(double _value)
        {
            Point v;
            if (bVertical) v = new Point(m_x, margin_top + (int)((max_value - _value) * gab));
            else v = new Point(margin_top + (int)(gab * (_value - min_value)), m_x);

            return v;
        }

        /// <summary>
        /// 값
        /// </summary>
        public double Value
        {
            get { return value; }
            // Clamps to the current range but does not move the mover; call moveToValue()
            // afterwards to show the new value.
            set 
            {
                this.value = value;
                if (this.value > max_value) this.value = max_value;
                if (this.value < min_value) this.value = min_value;                
            }
        }

        /// <summary>
        /// 최대 값
        /// </summary>
        public double MaxValue
        {
            get { return max_value; }
            // Lowering the maximum clamps value, but gab and the mover are not updated until
            // calcLocation runs.
            set { max_value = value;
            
                    if (this.value > max_value) this.value = max_value;
            }
        }

        /// <summary>
        /// 최소 값
        /// </summary>
        public double MinValue
        {
            get { return min_value; }
            set { min_value = value;

                    // Raising the minimum clamps value the same way, again without recomputing gab
                    // or moving the mover.
                    if (this.value < min_value) this.value = min_value;
            }
        }

        /// <summary>
        /// Only the designer container is disposed here; the mover is a child control in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        
    }
}

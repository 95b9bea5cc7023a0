/*
 * Implements a horizontal one-thumb slider from two PictureBoxes: bgImage is the clickable track
 * and mover is the small thumb that marks value between min_value and max_value. CalcLocation must
 * run once the control has its final size, because it derives the end margins and gab (pixels per
 * unit) from the width and then places the mover. CalcValue and CalcPoint convert between pixel X
 * and value using those fields. Clicking the track or dragging the mover changes value and, for
 * two Tag/SubTag combinations, reports it to m_Delegate. During a drag the mover follows raw
 * pixels, and MouseUp snaps it to the point of the chosen value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace STATLibrary.Control
{
    public partial class ControlMovieSlider : UserControl
    {
        /// <summary>
        /// Bounds and current position of the slider. The Value, MinValue and MaxValue setters
        /// clamp value into range, but CalcLocation and MoveToValue store what they are given.
        /// </summary>
        private double max_value;
        private double min_value;
        private double value;

        private int period;

        /// <summary>
        /// gab is pixels per value unit. margin_top and margin_bottom are the pixel insets at the
        /// left and right ends of the track where no value maps. CalcLocation derives all three
        /// from the control width.
        /// </summary>
        private double gab;
        private int margin_top;
        private int margin_bottom;

        /// <summary>
        /// True while the mover is being dragged. It also makes Slider_MouseMove ignore the track
        /// during a drag.
        /// </summary>
        public bool bMouseDown = false;
        /// <summary>
        /// m_x is used as the Y coordinate of every mover position and stays 0 here.
        /// </summary>
        private int m_x;
        /// <summary>
        /// Pointer position inside the mover when the drag began, so each move shifts the mover by
        /// the pointer's offset from it.
        /// </summary>
        private Point old_point;
        
        public delegate void ASyncMoveToValue(double _value);

        private PictureBox mover = null;
        private PictureBox bgImage = null;


        public object SubTag { get; set; }
        
        private bool bVertical;

        public ControlMovieSlider()
        {
            InitializeComponent();
            bVertical = true;

            bMouseDown = false;

            bgImage = new PictureBox();
            bgImage.Size = this.Size;
            period = 0;

            mover = new PictureBox();
            mover.Size = new System.Drawing.Size(19, 13);
            mover.BackgroundImage = global::STATLibrary.Properties.Resources.data_player_화면_바_사각형;

            // The mover is added before bgImage so it sits in front of the track.
            this.Controls.Add(mover);
            this.Controls.Add(bgImage);

            margin_top = 0;
            margin_top += mover.Size.Width / 2;

            margin_bottom = 0;
            margin_bottom += mover.Size.Width;

            // This is a provisional layout only, since max_value and min_value are still zero
            // here. CalcLocation sets the real scale.
            int _max = this.Size.Width - (margin_top + margin_bottom + mover.Size.Width / 2);
            gab = _max / (max_value - min_value);
            m_x = 0;

            bgImage.MouseDown += new MouseEventHandler(Slider_MouseDown);
            bgImage.MouseMove += new MouseEventHandler(Slider_MouseMove);
            bgImage.MouseLeave += new EventHandler(Slider_MouseLeave);

            mover.MouseMove += new MouseEventHandler(mover_MouseMove);
            mover.MouseDown += new MouseEventHandler(mover_MouseDown);
            mover.MouseUp += new MouseEventHandler(mover_MouseUp);

            
        }

        public bool SliderVertical
        {
            get
            {
                return bVertical;
            }
            set
            {
                bVertical = value;
            }
        }

        /// <summary>
        /// Sets range and value, then rebuilds the scale from the current width. For example, width
        /// 200 with a 19-pixel mover gives margins of 6 + 9 = 15 each and 170 usable pixels; min 1
        /// and max 101 then give gab 1.7 pixels per unit.
        /// </summary>
        public void CalcLocation(int _value, int min, int max, int period, bool bTransperate)
        {
            bgImage.Size = this.Size;
            if (bgImage.Image != null)
                bgImage.Image.Dispose();
            bgImage.Image = null;

            if (mover.Image != null)
                mover.Image.Dispose();
            mover.Image = null;

            max_value = max;
            min_value = min;
            value = _value;

            this.period = period;

            margin_top = 6;
            margin_top += mover.Size.Width / 2;

            margin_bottom = 6;
            margin_bottom += mover.Size.Width / 2;

            // _max is an int, but the division is done in double because max_value is a double, so
            // gab keeps its fraction.
            int _max = this.Size.Width - (margin_top + margin_bottom);
            gab = _max / (max_value - min_value);
            m_x = 0;

            MoveToValue(value);
        }
        
        //==============MouseEventHandler

        private void mover_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag and snaps the mover from its raw pixel position to the exact point of
            // the value last accepted.
            bMouseDown = false;
            mover.Location = CalcPoint(value);

            // Tag and SubTag must hold the boxed enum values before any mouse event, because these
            // casts unbox them. In DATA mode an active slide show is moved; otherwise the image
            // list selection changes.
            if ((Information.VIEWMODE)Tag == Information.VIEWMODE.DATA && 
                (Information.DATATAG)SubTag == Information.DATATAG.MOVIESLIDER)
            {
                if (m_Delegate.SlideShowStatus())
                {
                    // Delegates receive value minus one, so a slider value of 1 becomes index 0.
                    m_Delegate.SlideShowChange((int)value - 1,true);
                }
                else
                {
                    m_Delegate.SliderImageListSelectIndex?.Invoke((int)value - 1);
                }
            }
            else if ((Information.VIEWMODE)Tag == Information.VIEWMODE.DATACONFLUENCE &&
                (Information.DATATAG)SubTag == Information.DATATAG.IMAGE)
            {
                m_Delegate.SliderImageListSelectIndex?.Invoke((int)value - 1);                
            }
        }

        private void mover_MouseDown(object sender, MouseEventArgs e)
        {
            bMouseDown = true;
            old_point = e.Location;
        }

        private void mover_MouseMove(object sender, MouseEventArgs e)
        {
            if (bMouseDown == false)
                return;

            // The drag continues only while the pointer's Y stays within the mover's height; both
            // orientations pass through the empty branches. Leaving that band cancels the drag and
            // snaps the mover back.
            if (bVertical && (e.Location.Y >= 0 && e.Location.Y <= mover.Height))
            {

            }
            else if (!bVertical && (e.Location.Y >= 0 && e.Location.Y <= mover.Height))
            {

            }
            else
            {
                bMouseDown = false;
                mover.Location = CalcPoint(value);
                return;
            }
            
            // New left edge equals the current left edge plus how far the pointer moved from where
            // it grabbed the mover. Half the mover width is then added so the value is read at its
            // center.
            Point point = new Point(mover.Location.X + e.Location.X - old_point.X, m_x);

            point.X = point.X + (mover.Size.Width / 2);
            int _value = CalcValue(point);
            // CalcValue returns -1 past either margin, which cancels the drag and returns the
            // mover to the current value.
            if(_value == -1)
            {
                bMouseDown = false;
                mover.Location = CalcPoint(value);
            }
            else
            {
                value = _value;
                // The mover follows the pointer pixel by pixel rather than snapping; mover_MouseUp
                // snaps it.
                mover.Location = new Point(mover.Location.X + e.Location.X - old_point.X, m_x);

                if ((Information.VIEWMODE)Tag == Information.VIEWMODE.DATA &&
                    (Information.DATATAG)SubTag == Information.DATATAG.MOVIESLIDER)
                {
                    if (m_Delegate.SlideShowStatus())
                    {
                        m_Delegate.SlideShowChange((int)value - 1, true);
                    }
                    else
                    {
                        m_Delegate.SliderImageListSelectIndex?.Invoke((int)value - 1);
                    }
                }
                else if ((Information.VIEWMODE)Tag == Information.VIEWMODE.DATACONFLUENCE &&
                   (Information.DATATAG)SubTag == Information.DATATAG.IMAGE)
                {
                    m_Delegate.SliderImageListSelectIndex?.Invoke((int)value - 1);
                }
            }
        }

        private void Slider_MouseMove(object sender, MouseEventArgs e)
        {
            if (bMouseDown == true)
                return;

            Point point;
            
            if (bVertical)
                point = new Point(m_x, e.Location.Y - (mover.Size.Height / 2));
            else
                point = new Point(e.Location.X - (mover.Size.Width / 2),m_x);


            int _value = CalcValue(point);
            if(_value == -1)
            {
                _value = (int)min_value;
            }
            else if( _value == -2)
            {
                _value = (int)max_value;
            }
            
            if ((Information.VIEWMODE)Tag == Information.VIEWMODE.DATA &&
                (Information.DATATAG)SubTag == Information.DATATAG.MOVIESLIDER)
            {
            }
        }

        private void Slider_MouseLeave(object sender, EventArgs e)
        {
            if ((Information.VIEWMODE)Tag == Information.VIEWMODE.DATA &&
                (Information.DATATAG)SubTag == Information.DATATAG.MOVIESLIDER)
            {
            }
        }

        private void Slider_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on the track jumps straight to the value under the pointer, read at the
            // click X with no half-width offset. Clicks in either end margin give -1 and are
            // ignored.
            Point point = new Point(e.Location.X, m_x);

            int _value = CalcValue(point);

            if (_value == -1)
                return;

            value = _value;
            mover.Location = CalcPoint(value);

            if ((Information.VIEWMODE)Tag == Information.VIEWMODE.DATA &&
                (Information.DATATAG)SubTag == Information.DATATAG.MOVIESLIDER)
            {
                if (m_Delegate.SlideShowStatus())
                {
                    m_Delegate.SlideShowChange((int)value - 1, true);
                }
                else
                {
                    m_Delegate.SliderImageListSelectIndex?.Invoke((int)value - 1);
                }
            }
            else if ((Information.VIEWMODE)Tag == Information.VIEWMODE.DATACONFLUENCE &&
                   (Information.DATATAG)SubTag == Information.DATATAG.IMAGE)
            {
                m_Delegate.SliderImageListSelectIndex?.Invoke((int)value - 1);
            }
        }

        //==============MouseEventHandler
        public void MoveToValue(double value)
        {
            // Uses the same mapping as CalcPoint but also stores the value unclamped. With
            // margin_top 15, gab 1.7, min 1 and a 19-pixel mover, value 51 gives 15 + 85 - 9 = 91,
            // which centers the mover on X 100.
            Point point = new Point(margin_top + (int)(gab * (value - min_value)) - (mover.Size.Width / 2), m_x);
            mover.Location = point;
            this.value = value;

        }

        /// <summary>
        /// Repositions the mover for the stored value without changing it.
        /// </summary>
        public void MoveToValue()
        {
            Point point = new Point(margin_top + (int) (gab*(value - min_value))- (mover.Size.Width/2), m_x);
            mover.Location = point;
        }
        //마우스 포인트의 데이터 인덱스를 찾음.
        private int CalcValue(Point point)
        {
            int _value = -1;
            
            // Points left of margin_top or right of width minus margin_bottom both yield -1.
            if (margin_top > point.X)
                return _value;
            else if (this.Size.Width - margin_bottom < point.X)
                return _value;

            // Inverse of CalcPoint, rounded to the nearest unit. With margin_top 15, gab 1.7 and
            // min 1, X 100 gives 85 / 1.7 + 0.5 = 50.5, which truncates to 50, plus 1 = 51.
            _value = (int)(((double)(point.X - margin_top) / gab) + 0.5) + (int)min_value;

            return _value;
        }

       

        //value데이터를 마우스 Location정보로 변경.
        private Point CalcPoint(double value)
        {
            // Returns the mover's top-left point so that its horizontal center sits on the value.
            Point point = new Point(margin_top + (int)(gab * (value - min_value)) - (mover.Size.Width / 2), m_x);
            return point;
        }
        
        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                // Only the stored value is clamped; the mover stays put until MoveToValue is
                // called.
                this.value = value;

                if (this.value > max_value)
                    this.value = max_value;

                if (this.value < min_value)
                    this.value = min_value;
            }
        }

        public double MaxValue
        {
            get { return max_value; }
            set { 
                // Changing a bound clamps value but does not recompute gab; CalcLocation does
                // that.
                max_value = value;
                
                if (this.value > max_value)
                    this.value = max_value;
            }
        }

        public double MinValue
        {
            get { return min_value; }
            set 
            { 
                min_value = value;
                if (this.value < min_value)
                    this.value = min_value;
            }
        }

        public Point point
        {
            get;
            set;
        }

        /// <summary>
        /// Must be set before mouse events in the two notifying modes, since SlideShowStatus and
        /// SlideShowChange are called on it directly.
        /// </summary>
        public Information.DelegateInfo m_Delegate = null;
    }
}

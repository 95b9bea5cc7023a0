/*
 * Implements a range slider on a PictureBox: two ControlButton thumbs, mover1 and mover2, mark
 * value1 and value2 between min_value and max_value on a horizontal track. CalcLocation sets range
 * and values and derives the pixel scale from the control width, so it must follow sizing;
 * calcValue and calcPoint convert between pixels and values with that scale. Dragging a thumb
 * keeps value1 below value2, and clicking the track moves the nearer thumb. Both paths redraw gray
 * bars outside the selected range through RedrawImage and report to m_DelegateInfo when TAG holds
 * one of four SearchResultIndex values. moveToValue marshals itself onto the UI thread when called
 * from another thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace STATLibrary.Control
{
    public partial class ControlMovieSlider2 : PictureBox
    {
        /// <summary>
        /// value1 and value2 are the lower and upper ends of the range, shown by mover1 and mover2.
        /// </summary>
        private double max_value;
        private double min_value;
        private double value1;
        private double value2;

        private int period;

        /// <summary>
        /// gab is pixels per value unit. The margins are the pixel insets at each end of the track,
        /// and CalcLocation sets all of them from the control width.
        /// </summary>
        private double gab;
        private int margin_top;
        private int margin_bottom;

        public bool bMouseDown = false;
        /// <summary>
        /// m_x is the Y coordinate of both movers and becomes 2 after CalcLocation.
        /// </summary>
        private int m_x;
        /// <summary>
        /// Backing field of TAG. It selects which delegate notifications fire and the pen width in
        /// RedrawImage.
        /// </summary>
        private int tag;

        public delegate void ASyncMoveToValue(double _value1, double _value2);
        /// <summary>
        /// Holds dg_moveToValue from the constructor, so invoking it repositions both movers.
        /// </summary>
        public ASyncMoveToValue d_moveToValue = null;

        private ControlButton mover1 = null;
        private ControlButton mover2 = null;
        private Point old_point;

        public object m_parent = null;
        private bool bVertical;

        public ControlMovieSlider2()
        {
            InitializeComponent();
            bVertical = true;

            bMouseDown = false;

            d_moveToValue += new ASyncMoveToValue(dg_moveToValue);

            this.BackgroundImage = global::STATLibrary.Properties.Resources.movie_area;
            period = 0;

            mover1 = new ControlButton();
            mover1.Size = new Size(10, 13);
            mover1.InitColorButton(ControlButton.ButtonType.DRALAREN2, 1);
            this.Controls.Add(mover1);

            mover2 = new ControlButton();
            mover2.Size = new Size(10, 13);
            mover2.InitColorButton(ControlButton.ButtonType.DRALAREN2, 1);
            this.Controls.Add(mover2);

            margin_top = 0;
            margin_top += mover1.Size.Width / 2;
            
            margin_bottom = 0;
            margin_bottom += mover1.Size.Width;

            // This is a provisional scale only, since the range is still zero here. CalcLocation
            // sets the real one.
            int _max = this.Size.Width - (margin_top + margin_bottom + mover1.Size.Width / 2);
            gab = _max / (max_value - min_value);
            m_x = 0;

            mover1.MouseMove += new MouseEventHandler(mover_MouseMove);
            mover1.MouseDown += new MouseEventHandler(mover_MouseDown);
            mover1.MouseUp += new MouseEventHandler(mover_MouseUp);

            // 301 and 302 tell the shared handlers which mover raised the event; the handlers also
            // accept 303 and 304 for the same movers.
            mover1.Tag = 301;

            mover2.MouseMove += new MouseEventHandler(mover_MouseMove);
            mover2.MouseDown += new MouseEventHandler(mover_MouseDown);
            mover2.MouseUp += new MouseEventHandler(mover_MouseUp);

            mover2.Tag = 302;

            // Clicks on the track itself go to Slider_MouseDown.
            this.MouseDown += new MouseEventHandler(Slider_MouseDown);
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
        /// Example: width 220 with 10-pixel movers gives margins of 5 + 5 = 10 each and 200 usable
        /// pixels. Min 0 and max 100 then give gab 2 pixels per unit.
        /// </summary>
        public void CalcLocation(int _value1,int _value2, int _min, int _max, int _period,int tag)
        {
            max_value = _max;
            min_value = _min;
            value1 = _value1;
            value2 = _value2;

            period = _period;            

            margin_top = 5;
            margin_top += mover1.Size.Width / 2;

            margin_bottom = 5;
            margin_bottom += mover1.Size.Width / 2;
            
            int _width = this.Size.Width - (margin_top + margin_bottom);
            gab = _width / (max_value - min_value);
            m_x = 2;


            moveToValue(value1, value2);
        }

        private void mover_MouseUp(object sender, MouseEventArgs e)
        {            
            // Ends the drag and snaps the released mover from its raw pixel position to the point
            // of its stored value.
            bMouseDown = false;

            if((int)((ControlButton)sender).Tag == 301 || (int)((ControlButton)sender).Tag == 303)
                this.mover1.Location = calcPoint(this.value1);
            else if((int)((ControlButton)sender).Tag == 302 || (int)((ControlButton)sender).Tag == 304)
                this.mover2.Location = calcPoint(this.value2);



            // Only the four listed TAG values notify. The value sent is value1 when mover1 (301)
            // was released, otherwise value2.
            if(tag == (int)Information.SearchResultIndex.PK || tag ==(int)Information.SearchResultIndex.HI)
            {
                m_DelegateInfo.SliderMovePosition?.Invoke((int)((ControlButton)sender).Tag == 301? this.value1: this.value2, tag);
            }
            else if(tag == (int)Information.SearchResultIndex.TIME_START || tag == (int)Information.SearchResultIndex.TIME_PLAYER)
            {
                m_DelegateInfo.SliderMovePosition?.Invoke((int)((ControlButton)sender).Tag == 301? this.value1: this.value2, tag);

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


            // Candidate left edge of the dragged mover equals its current left edge plus the
            // pointer's offset from where it was grabbed. Half the width is then added so the
            // value is read at its center.
            Point point = new Point(mover1.Location.X + e.Location.X - old_point.X, m_x);
            if((int)((ControlButton)sender).Tag == 302 || (int)((ControlButton)sender).Tag == 304 )
                point = new Point(mover2.Location.X + e.Location.X - old_point.X, m_x);

            point.X = point.X + (mover1.Size.Width / 2);
            // calcValue returns -1 left of the track and -2 right of it.
            int _value = calcValue(point);

            if ((int)((ControlButton)sender).Tag == 301 || (int)((ControlButton)sender).Tag == 303)
            {
                // Touching or crossing value2 stops the drag and puts value1 ten units below
                // value2.
                if (_value >= value2)
                {
                    
                    bMouseDown = false;

                    value1 = value2 - 10;
                    mover1.Location = calcPoint(value1);
                      
                    this.RedrawImage();

                    return;
                }
                else if (_value == -1)
                {
                    // Past the left end, value1 pins to min_value.
                    bMouseDown = false;
                    
                    value1 = min_value;
                    mover1.Location = calcPoint(value1);          
                
                    this.RedrawImage();
                    return;
                }
                else if (_value == -2)
                {
                    // Past the right end, mover1 just snaps back to its current value1.
                    bMouseDown = false;
                    mover1.Location = calcPoint(value1);

                    this.RedrawImage();
                    return;
                }

                // The gap test uses value1 before this move. With value1 38 and value2 50, a move
                // to 45 is accepted; the next move then sees a gap of 5 and sets value1 to 40.
                if((value2-value1) < 10)
                    value1 = value2 - 10;
                else
                    value1 = _value;
                // The mover follows the pointer by raw pixels; mover_MouseUp snaps it to the
                // value.
                mover1.Location = new Point(mover1.Location.X + e.Location.X - old_point.X, m_x);
            }
            else if ((int)((ControlButton)sender).Tag == 302 || (int)((ControlButton)sender).Tag == 304)
            {
                // Mirrors the mover1 rules: past the right end value2 pins to max_value, touching
                // value1 puts value2 ten above it, and past the left end the mover snaps back.
                if (_value == -2)
                {
                    bMouseDown = false;
                    
                    value2 = max_value;
                    mover2.Location = calcPoint(value2);

                    this.RedrawImage();

                    return;
                }
                else if (_value <= value1)
                {
                    bMouseDown = false;
                    
                    value2 = value1 + 10; 
                    mover2.Location = calcPoint(value2);
                    
                    this.RedrawImage();
                    return;
                }
                else if (_value == -1)
                {
                    bMouseDown = false;
                    mover2.Location = calcPoint(value2);      

                    this.RedrawImage();
                    return;
                }

                if((value2-value1) < 10)
                    value2 = value1 + 10;
                else
                    value2 = _value;

                mover2.Location = new Point(mover2.Location.X + e.Location.X - old_point.X, m_x);
            }
           
            // Bars are rebuilt and the control repainted on each accepted move. SliderMoveStart
            // then reports the value during the drag, while SliderMovePosition reports it on
            // release.
            this.RedrawImage();

            this.Refresh();
                        
            if(this.tag == (int)Information.SearchResultIndex.PK || this.tag == (int)Information.SearchResultIndex.HI)
            {
                m_DelegateInfo.SliderMoveStart?.Invoke((int)((ControlButton)sender).Tag == 301 ? this.value1 : this.value2, this.tag);
            }else if(this.tag == (int)Information.SearchResultIndex.TIME_START || this.tag == (int)Information.SearchResultIndex.TIME_PLAYER)
            {
                m_DelegateInfo.SliderMoveStart?.Invoke((int)((ControlButton)sender).Tag == 301 ? this.value1 : this.value2, this.tag);
            }
        }

        private void Slider_MouseDown(object sender, MouseEventArgs e)
        {
            Point point = new Point(e.Location.X, m_x);
            
            int _value = calcValue(point);

            if (_value == -1 || _value == -2)
                return;

            // A click moves whichever mover is nearer to the clicked value, and ties go to mover1.
            // With value1 20 and value2 60, a click at 40 gives distances 20 and 20 and moves
            // mover1. Clicks past either end are ignored, and no minimum gap is applied here.
            int v1 = Math.Abs((int)value1 - _value);
            int v2 = Math.Abs((int)value2 - _value);
            
            if(v1 <=v2)
            {
                value1 = _value;
                mover1.Location = calcPoint(value1);

                    if (this.tag == (int)Information.SearchResultIndex.PK || this.tag == (int)Information.SearchResultIndex.HI)
                        m_DelegateInfo.SliderMovePosition?.Invoke(value1, this.tag);
                    else if (this.tag == (int)Information.SearchResultIndex.TIME_START || this.tag == (int)Information.SearchResultIndex.TIME_PLAYER)
                        m_DelegateInfo.SliderMovePosition?.Invoke(value1, this.tag);
            }
            else
            {
                value2 = _value;
                mover2.Location = calcPoint(value2);

                if(this.tag == (int)Information.SearchResultIndex.PK || this.tag == (int)Information.SearchResultIndex.HI)
                    m_DelegateInfo.SliderMovePosition?.Invoke(value2, this.tag);
                else if(this.tag == (int)Information.SearchResultIndex.TIME_START || this.tag == (int)Information.SearchResultIndex.TIME_PLAYER)
                    m_DelegateInfo.SliderMovePosition?.Invoke(value2, this.tag);
            }

            
            this.RedrawImage();

            this.Refresh();
        }

        public void dg_moveToValue(double _value1, double _value2)
        {
            moveToValue(_value1, _value2);
        }

        public void moveToValue(double _value1, double _value2)
        {
            // Off the UI thread, the call re-enters itself through Invoke and returns, so the
            // positioning below runs on the control's thread.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate() { moveToValue(_value1, _value2); });
                return;
            }

            // Each mover's left edge is placed so its center sits on its value, using that mover's
            // own width.
            Point point = new Point(margin_top + (int)(gab * (_value1 - min_value)) - (mover1.Size.Width / 2), m_x);
            mover1.Location = point;
            
            point = new Point(margin_top + (int)(gab * (_value2 - min_value)) - (mover2.Size.Width / 2), m_x);
            mover2.Location = point;

            this.value1 = _value1;
            this.value2 = _value2;

            this.RedrawImage();

            if (this.InvokeRequired)
                this.Invoke((MethodInvoker)delegate() { this.Refresh(); });
            else
                this.Refresh();
        }

        /// <summary>
        /// Repositions both movers from the stored values and redraws; use it after setting VALUE1
        /// or VALUE2, which move nothing themselves.
        /// </summary>
        public void moveToValue()
        {
            Point point = new Point(margin_top + (int)(gab * (value1 - min_value)) - (mover1.Size.Width / 2), m_x);
            mover1.Location = point;
            
            point = new Point(margin_top + (int)(gab * (value2 - min_value)) - (mover2.Size.Width / 2), m_x);
            mover2.Location = point;

            this.RedrawImage();

            if (this.InvokeRequired)
                this.Invoke((MethodInvoker)delegate() { this.Refresh(); });
            else
                this.Refresh();
        }

        private int calcValue(Point _point)
        {
            int _value = -1;
            
            // Returns -1 left of margin_top and -2 right of width minus margin_bottom, so callers
            // can tell which end was passed.
            if (margin_top > _point.X)
                return - 1;
            else if (this.Size.Width - margin_bottom < _point.X)
                return - 2;

            // Rounds to the nearest unit. With margin_top 10, gab 2 and min 0, X 110 gives 100 / 2
            // + 0.5 = 50.5, which truncates to 50.
            _value = (int)(((double)(_point.X - margin_top) / gab) +0.5)+ (int)min_value;

            return _value;
        }
        
        private Point calcPoint(double _value)
        {
            // Inverse of calcValue: value 50 gives 10 + 100 - 5 = 105, the left edge that centers
            // a 10-pixel mover on X 110.
            Point point = new Point(margin_top + (int)(gab * (_value - min_value))-(mover1.Size.Width/2), m_x);
            return point;
        }

        private void RedrawImage()
        {
            
            // Nothing is drawn, and the old image is kept, unless value1 lies below value2.
            if(this.VALUE1 >= this.VALUE2)
                return;

            using(Bitmap _bitmap = new Bitmap(this.Width,this.Height))
            {
                using(Graphics _graphics = Graphics.FromImage(_bitmap))
                {
                    // Pen width is 4 when TAG is 40 and 5 otherwise.
                    using (Pen pen = new Pen(Information.SoftwareInfo.DRALAREN_GRAY2, (this.tag == 40)?4:5))
                    {
                        // Bars run at the movers' vertical center. The first goes from near the
                        // left end of the track to mover1's center, the second from near the right
                        // end to mover2's center, leaving the selected range undrawn.
                        Point pt1 = new Point(margin_top, m_x + mover1.Size.Height / 2);
                        pt1.X = pt1.X + mover1.Size.Width / 2;

                        Point pt2 = calcPoint(VALUE1);
                        pt2.X = pt2.X + mover1.Size.Width / 2;
                        pt2.Y = pt1.Y;

                        _graphics.DrawLine(pen, pt1, pt2);


                        pt1 = new Point(_bitmap.Width - margin_bottom - mover1.Size.Width / 2, m_x + mover1.Size.Height / 2);
                        pt2 = calcPoint(VALUE2);
                        pt2.X = pt2.X + mover1.Size.Width / 2;
                        pt2.Y = pt1.Y;

                        _graphics.DrawLine(pen, pt1, pt2);
                    }
                }


                // The previous image is disposed before it is replaced. A clone is assigned
                // because the using block disposes _bitmap.
                if(this.Image != null)
                    this.Image.Dispose();
                this.Image = null;
                this.Image = _bitmap.Clone() as Bitmap;
            }
        }
        
        /// <summary>
        /// Setting VALUE1 or VALUE2 stores the value only; call moveToValue() to move the mover and
        /// redraw.
        /// </summary>
        public double VALUE1
        {
            get
            {
                return value1;
            }
            set
            {
                (this.value1) = value;                
            }
        }

        public double VALUE2
        {
            get
            {
                return value2;
            }
            set
            {
                (this.value2) = value;
            }
        }

        public double MinValue
        {
            get { return min_value; }
            // Changing a bound does not recompute gab; CalcLocation does that.
            set { min_value = value; }
        }

        public double MaxValue
        {
            get { return max_value; }
            set { max_value = value; }
        }

        public int TAG
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Must be non-null whenever TAG holds one of the four notifying values. SliderMovePosition
        /// and SliderMoveStart are invoked with ?., so either may be left unset.
        /// </summary>
        public Information.DelegateInfo m_DelegateInfo =null;
    }
}

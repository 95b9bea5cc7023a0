/*
 * Maps a preview rectangle drawn on a navigator view of a tiled mosaic onto the tiles it covers.
 * The constructor fits one navigator cell per tile into a single tile's pixel size, centres the
 * grid, converts the rectangle to mosaic coordinates and finds the tile index range.
 * GetIntersectArea then gives per-tile source and destination rectangles, and bStitchRendering
 * tests that range against a size limit.
 */
using System.Drawing;

namespace Information
{
    public class StitchOption
    {
        public Size ImageSize = Size.Empty;
        public Size StitchImageSize = Size.Empty;
        public Size MaxImageSize = Size.Empty;

        public int naviWidth = 0;
        public int naviHeight = 0;

        public int dumpWidth = 0;
        public int dumpHeight = 0;

        public int gabX = 0;
        public int gabY = 0;

        public int nRangeX=0;
        public int nRangeY=0;

        public double rateX=0;
        public double rateY=0;

        public int nSX;
        public int nSY;
        public int nEX;
        public int nEY;

        public RectangleF PreviewArea = RectangleF.Empty;
        public Rectangle PreviewInfo = Rectangle.Empty;

        public RectangleF IntersectArea = RectangleF.Empty;
        public RectangleF dstArea = RectangleF.Empty;

        public double sX = 0;
        public double sY = 0;

        /// <summary>
        /// ImageSize, _nRangeX and _nRangeY must be positive, because the integer divisions below
        /// use them.
        /// </summary>
        public StitchOption(Size _ImageSize, int _nRangeX , int _nRangeY, int _x,int _y,int _width , int _height )
        {
            this.ImageSize = _ImageSize;
            this.nRangeX = _nRangeX;
            this.nRangeY = _nRangeY;

            this.StitchImageSize = new Size(this.nRangeX * this.ImageSize.Width, this.nRangeY * this.ImageSize.Height);

            this.MaxImageSize = this.ImageSize;

            // Trace for an 800x800 tile in a 2x2 grid: these lines give 1600 each, the first else
            // branch sets both cells to 400, leftovers and gaps are 0, and rateX = 1600/800 = 2.
            this.naviWidth = this.MaxImageSize.Height * this.nRangeY * this.MaxImageSize.Width / this.MaxImageSize.Height;
            this.naviHeight = this.MaxImageSize.Width * this.nRangeX * this.MaxImageSize.Height / this.MaxImageSize.Width;

            if (this.MaxImageSize.Width * this.nRangeX > this.naviWidth)
            {
                this.naviWidth = this.MaxImageSize.Width / this.nRangeX;
                this.naviHeight = this.MaxImageSize.Height * this.naviWidth / this.MaxImageSize.Width;
            }
            else
            {
                this.naviHeight = this.MaxImageSize.Height / this.nRangeY;
                this.naviWidth = this.MaxImageSize.Width * this.naviHeight / this.MaxImageSize.Height;
            }

            this.dumpWidth = this.MaxImageSize.Width - this.nRangeX * this.naviWidth;
            this.dumpHeight = this.MaxImageSize.Height - this.nRangeY * this.naviHeight;

            // Recomputes the other side from the chosen one using the tile's aspect ratio, so
            // cells keep the tile's shape.
            if (this.dumpWidth > this.dumpHeight || !(this.naviWidth > this.naviHeight))
            {
                this.naviWidth = (this.MaxImageSize.Width - this.dumpWidth) / this.nRangeX;
                this.naviHeight = this.MaxImageSize.Height * this.naviWidth / this.MaxImageSize.Width;
            }
            else
            {
                this.naviHeight = (this.MaxImageSize.Height - this.dumpHeight) / this.nRangeY;
                this.naviWidth = this.MaxImageSize.Width * this.naviHeight / this.MaxImageSize.Height;
            }

            if (this.naviWidth % 4 != 0) this.naviWidth -= this.naviWidth % 4;
            if (this.naviHeight % 4 != 0) this.naviHeight -= this.naviHeight % 4;

            this.gabX = (this.MaxImageSize.Width - this.naviWidth * nRangeX) / 2;
            this.gabY = (this.MaxImageSize.Height - this.naviHeight * nRangeY) / 2;

            if (this.gabX < 0) this.gabX = 0;
            if (this.gabY < 0) this.gabY = 0;

            // Mosaic pixels per navigator pixel; with the trace values, the gap-shifted preview
            // (100,100,200,200) becomes (200,200,400,400).
            this.rateX = (double)StitchImageSize.Width / (naviWidth * nRangeX);
            this.rateY = (double)StitchImageSize.Height / (naviHeight * nRangeY);

            PreviewInfo = new Rectangle(_x, _y, _width, _height);

            PreviewArea = new RectangleF((float)((_x - gabX) * rateX), (float)((_y - gabY) * rateY), (float)(_width * rateX), (float)(_height * rateY));

            // Truncation gives the first and last tile columns and rows touched, which are 0 for
            // all four in the trace.
            nSX = (int)(PreviewArea.X / ImageSize.Width);
            nSY = (int)(PreviewArea.Y / ImageSize.Height);
            nEX = (int)((PreviewArea.X + PreviewArea.Width) / ImageSize.Width);
            nEY = (int)((PreviewArea.Y + PreviewArea.Height) / ImageSize.Height);

            // rateX and rateY are reused here with a new meaning, preview size over output size
            // (400/800 = 0.5); sX and sY, 400 each in the trace, are the preview origin in output
            // pixels.
            rateX = PreviewArea.Width / MaxImageSize.Width;
            rateY = PreviewArea.Height / MaxImageSize.Height;

            sX = PreviewArea.X / rateX;
            sY = PreviewArea.Y / rateY;
        }

        /// <summary>
        /// Uses the index span, not the inclusive tile count: spans of 9 by 8 give 72 and return
        /// true, while 9 by 9 give 81 and return false.
        /// </summary>
        public bool bStitchRendering()
        {
            if ((nEX - nSX) * (nEY - nSY) > 1 && (nEX - nSX) * (nEY - nSY) > 72) return false;
            else return true;
        }

        public bool GetIntersectArea(int nx, int ny)
        {
            RectangleF currArea = new RectangleF(nx * ImageSize.Width, ny * ImageSize.Height, ImageSize.Width, ImageSize.Height);
            IntersectArea = RectangleF.Intersect(currArea, PreviewArea);

            // A tile whose edge only touches the preview gets a zero-width or zero-height
            // rectangle, which differs from Empty unless it sits at the origin, so such a tile
            // still returns true.
            if (IntersectArea == RectangleF.Empty) return false;
            else
            {
                // For tile (0,0) in the trace, dstArea is (0,0,802,802) and IntersectArea becomes
                // (200,200,400,400) relative to the tile; the added 2 pixels make neighbouring
                // destinations overlap.
                dstArea = new RectangleF((float)((IntersectArea.X) / rateX - sX), (float)((IntersectArea.Y) / rateY - sY), (float)((IntersectArea.Width) / rateX + 2), (float)((IntersectArea.Height) / rateY + 2));

                IntersectArea.X = IntersectArea.X - currArea.X;
                IntersectArea.Y = IntersectArea.Y - currArea.Y;

                return true;
            }
        }
    }
}

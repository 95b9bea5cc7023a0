/*
 * Measures the mean non-zero value under a disk around each detected cell centre and averages
 * those means. The constructor builds a disk filter of side diameter+1, and getAverage runs
 * CellAverageIntensity for each centre. That method maps quarter-grid centres onto a buffer four
 * times wider and writes 255 into every pixel it counts.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Algorithm.Gating
{
    public class AverageIntensityOfCells
    {
        /// <summary>
        /// Refers to the caller's array, so the 255 writes in CellAverageIntensity show up there as
        /// well.
        /// </summary>
        private byte[] _BlackBuffer;
        private List<Point> _cellPointList;
        private int _diameter;
        private int _radius;
        private Size _smallsize;
        private byte[,] filter;
        private int _filterLength = 0;

        public AverageIntensityOfCells(ref byte[] BlackBuffer, List<Point> cellPoiuntList, int diameter, Size smallsize)
        {
            _BlackBuffer = BlackBuffer;
            _cellPointList = cellPoiuntList;
            _diameter = diameter;
            _radius = diameter / 2;
            _smallsize = smallsize;
            filter = makeFilter();

            for (int y = 0; y < filter.GetLength(1); y++)
            {
                for (int x = 0; x < filter.GetLength(1); x++)
                {
                    if (filter[x, y] == 1)
                        _filterLength++;
                }
            }
        }

        /// <summary>
        /// Integer mean of the per-cell means, e.g. 100 and 121 give 110. A zero sum, including an
        /// empty centre list, returns -1.
        /// </summary>
        public int getAverage()
        {
            int sum = 0;
            foreach (Point center in _cellPointList)
            {
                int value = CellAverageIntensity(center);
                sum += value;
            }
            if (sum != 0)
                return sum / _cellPointList.Count;
            else
                return -1;
        }
        
        private int CellAverageIntensity(Point point)
        {
            int sum = 0;
            // Centres are scaled by 4 and shifted by the radius to the disk's top-left corner,
            // e.g. centre (10, 20) with radius 5 starts at (35, 75). A cell whose corner falls on
            // row or column 0 or before is skipped and returns 0.
            int startPointX = point.X * 4 - _radius;
            int startPointY = point.Y * 4 - _radius;
            
            int count = 0;
            int value = 0;
            if ((startPointX > 0) && (startPointY > 0))
            {
                for (int y = 0; y < filter.GetLength(1); y++)
                {
                    for (int x = 0; x < filter.GetLength(1); x++)
                    {
                        // Rows are four times the small grid width; columns past the right edge are skipped.
                        int width = _smallsize.Width * 4;
                        int index = (startPointY + y) * width + (startPointX + x);
                        if ((startPointX + x) < width && index < _BlackBuffer.Length)
                        {
                            // The disk is symmetric across its diagonal, so reading filter[y, x]
                            // here matches the filter[x, y] writes in makeFilter. Only non-zero
                            // pixels inside the disk count, and each counted pixel is set to 255,
                            // so a later overlapping cell reads 255 there.
                            value = _BlackBuffer[index] * (int)filter[y, x];
                            sum += value;
                            if (value > 0)
                            {
                                _BlackBuffer[index] = 255;
                                count = count + 1;
                            }
                        }
                    }
                }
            }

            // Dividing by 1 when nothing counted makes the result 0.
            return (sum / (count != 0 ? count : 1));
        }
        
        /// <summary>
        /// Marks cells within radius of (radius, radius); for diameter 4 the 5-by-5 grid gets 13
        /// ones. With an odd diameter the last row and column stay zero, because the centre sits at
        /// diameter/2.
        /// </summary>
        private byte[,] makeFilter()
        {
            byte[,] filter = new byte[_diameter + 1, _diameter + 1];

            int midX = _radius;
            int midY = _radius;

            for (int y = 0; y < filter.GetLength(1); y++)
            {
                for (int x = 0; x < filter.GetLength(1); x++)
                {
                    int xyDistanceSquare = (midX - x) * (midX - x) + (midY - y) * (midY - y);

                    if (xyDistanceSquare <= (_radius * _radius))
                    {
                        filter[x, y] = 1;
                    }
                }
            }

            return filter;
        }
    }

}

/*
 * Counts round cells in the RFP images of the selected plate point. A caller builds CellCounting
 * from a component info, sets the diameter with SetDimeter, then calls run. GetFiles loads each
 * image in the point's RFP folder, halves it, asks CONFLUENCE for a region mask, shrinks that mask
 * by two and hands it to Detect. Detect scans the mask for disks that are mostly white and erases
 * each disk it accepts. GetAverageIntensity passes detected centres to AverageIntensityOfCells,
 * and ProcessPercent reports progress as files are handled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using BitmapHandler;
using Algorithm.Confluence;
using Algorithm.Intensity;
using Algorithm.Gating;

namespace Algorithm.Count
{
    public class CellCounting
    {
        private Draw.ComponentInfo _drawComponentInfo;
        private string _path;
        private int _diameter;
        private int _move;
        /// <summary>
        /// Number of files whose confluence step succeeded; it is never reset, so a second run
        /// continues from the earlier total.
        /// </summary>
        private int Count = 0;
        private Size bigsize;
        private Size normalsize;
        private Size smallsize;
        /// <summary>
        /// Step between the half-size mask and the quarter-size grid; Detect receives it too.
        /// </summary>
        private int multiple = 2;
        public float ProcessPercent { get; private set; }
        public byte[] thresholdBuffer = null;
        public byte[] BlackBuffer = null;
        public byte[] Bigbuffer = null;
        public byte[] buffer = null;
        CellCountInfo cellCountInfo = new CellCountInfo();

        public CellCounting(Draw.ComponentInfo drawComponentInfo)
        {
            _drawComponentInfo = null;
            _drawComponentInfo = drawComponentInfo.Clone() as Draw.ComponentInfo;
            _path = _drawComponentInfo.projectManager.getProjectPath();
        }

        /// <summary>
        /// The diameter also becomes the starting step Detect uses along each row.
        /// </summary>
        public void SetDimeter(int diameter)
        {
            _diameter = diameter;
            _move = diameter;
        }

        public void run()
        {
            GetFiles();
        }

        private void GetFiles()
        {
            // -1 means no point is selected, and nothing is processed.
            int index = _drawComponentInfo.SelectedPointIndex();
            if (index == -1) return;

            // Folder layout is project root, well name, then POINT with the move index padded to
            // five digits, e.g. move index 7 gives POINT 00007.
            string path = _path + "\\" + _drawComponentInfo.GetCurrentSeletedWellString() + "\\POINT " + _drawComponentInfo.projectManager.PlatePointList[index].MoveIndex.ToString("00000");

            DirectoryInfo info = new DirectoryInfo(path + Information.SYSTEMPATH.GetChannelDirectory(Information.CHANNEL.RFP));

            foreach (FileInfo channelFile in info.GetFiles())
            {
                using (Bitmap Bitmap = new Bitmap(channelFile.FullName))
                {
                    // The bitmap is disposed when this block ends, so the pixels and sizes needed
                    // later are copied out first.
                    Handler.GetBitmapBuffer(Bitmap, out Bigbuffer);

                    bigsize = Bitmap.Size;

                    // Half and quarter sizes use integer division, e.g. a 1002-pixel width gives
                    // 501 and 250.
                    normalsize.Width = bigsize.Width / 2;
                    normalsize.Height = bigsize.Height / 2;

                    smallsize.Width = bigsize.Width / 4;
                    smallsize.Height = bigsize.Height / 4;

                    Handler.GetResizeImage(Bigbuffer, bigsize, out buffer, normalsize, false);
                }

                CONFLUENCE confluence = new CONFLUENCE();
                // Only images for which GetConfluence returns true go on to detection and count
                // toward progress.
                if (confluence.GetConfluence(buffer,normalsize,2,9,true))
                {
                    int BlackBufferSIze = smallsize.Width*smallsize.Height;
                    BlackBuffer = new byte[BlackBufferSIze];

                    // Takes every second pixel of the half-size region mask in both directions.
                    // The bound checks drop the extra column or row when the half size is odd:
                    // with width 501 and small width 250, X = 500 maps to 250 and is skipped.
                    for (int Y = 0; Y < normalsize.Height; Y++)
                    {
                        for (int X = 0; X < normalsize.Width; X++)
                            if (X % multiple == 0 && Y % multiple == 0 && X / multiple < smallsize.Width && Y / multiple < smallsize.Height)
                                BlackBuffer[(Y / multiple) * smallsize.Width + (X / multiple)] = confluence.m_RegionMask[Y * normalsize.Width+ X];
                    }

                    

                    List<Point> cellPointList = Detect(ref BlackBuffer, _diameter, _move, smallsize, multiple);

                    this.Count++;
                    // Progress is the share of the folder's files counted so far, e.g. 3 of 4
                    // gives 75; the folder is listed again here to get the total.
                    ProcessPercent = (float)(this.Count) / (float)info.GetFiles().Length * 100;
                }
            }
        }

        /// <summary>
        /// Finds cell centres in a 0/255 mask by testing a disk of radius diameter/2 around each
        /// white pixel it visits. A disk is accepted when at least 80% of its in-bounds pixels are
        /// 255, and it is then zeroed in the caller's array so overlapping disks are not found
        /// again. For diameter 10 the disk spans X-5 to X+4 and Y-5 to Y+4 with squared distance at
        /// most 25, 79 pixels away from edges, so 64 white pixels are needed (63/79 is just under
        /// 0.8).
        /// </summary>
        public static List<Point> Detect(ref byte[] BlackBuffer, int diameter, int move, Size smallsize, int multiple)
        {
            int radius = (int)(diameter / 2);

            double totalcount = 0;
            double GetCount = 0;

            List<Point> CenterPoints = new List<Point>();

            for (int Y = 0; Y < smallsize.Height; Y++)
            {
                // The step adapts: after an accepted disk it jumps a full diameter, otherwise half
                // a diameter. The first step of each row uses whatever move the previous row left,
                // starting from the value passed in.
                for (int X =0; X < smallsize.Width ; X+=move)
                {
                    byte value = BlackBuffer[smallsize.Width * Y + X];
                    GetCount = 0;
                    totalcount = 0;
                    if (value == 255)
                    {
                        // Row and column 0 are excluded by the strict > 0 tests and the upper
                        // bounds are exclusive, so the disk is clipped at the image edges and
                        // reaches one pixel less on the right and bottom.
                        for (int sx = X - (int)radius; sx < X + radius; sx++)
                        {
                            if ((sx > 0) && (sx < smallsize.Width))
                            {
                                for (int sy = Y - (int)radius; sy < Y + radius; sy++)
                                {
                                    if ((sy < smallsize.Height) && (sy > 0))
                                    {
                                        if (((sx - X) * (sx - X) + (sy - Y) * (sy - Y) <= (radius * radius)))
                                        {
                                            totalcount++;
                                            byte pixcelvalue = BlackBuffer[smallsize.Width * sy + sx];
                                            if (pixcelvalue == 255)
                                            {
                                                GetCount++;
                                            }

                                        }
                                    }
                                }
                            }
                        }

                        // If no white pixel was counted, move keeps its previous value.
                        if ((GetCount != 0) && (totalcount != 0))
                        {
                            if ((GetCount / totalcount) >= 0.8)
                            {
                                for (int sx = X - (int)radius; sx < X + radius; sx++)
                                {
                                    if ((sx > 0) && (sx < smallsize.Width))
                                    {
                                        for (int sy = Y - (int)radius; sy < Y + radius; sy++)
                                        {
                                            if ((sy < smallsize.Height) && (sy > 0))
                                            {
                                                if (((sx - X) * (sx - X) + (sy - Y) * (sy - Y) <= (radius * radius)))
                                                {
                                                    BlackBuffer[smallsize.Width *sy+sx] = 0;
                                                }
                                            }
                                        }
                                    }
                                }
                                CenterPoints.Add(new Point(X , Y ));
                                move = diameter;
                            }
                            else {
                                move = radius;
                            }
                        }
                    }
                    else
                    {
                        move = radius;
                    }
                }
            }
            return CenterPoints;
        }
        /// <summary>
        /// Averages the per-cell results of AverageIntensityOfCells for the given centres; that
        /// class also writes into the buffer passed here.
        /// </summary>
        public static int GetAverageIntensity(ref byte[] BlackBuffer, List<Point> cellPointList, int diameter, int move, Size smallsize)
        {
            AverageIntensityOfCells average = new AverageIntensityOfCells(ref BlackBuffer, cellPointList,diameter, smallsize);
            return average.getAverage();
        }
    }
}

/*
 * Finds bright local maxima in one colour channel of an image, can split them into watershed
 * regions, and holds the parameter and result containers used around that analysis. A caller sizes
 * an instance with SetImageSize, sets per-channel options in m_AnalysisParam, then calls
 * GetFindMaximaProcess with a three-byte-per-pixel image. That method prepares a single-channel
 * working image in m_Image and runs GetFindMaxima, which filters into m_ProcessImage, sets a
 * threshold and runs GetSortedMaxPoints and AnalyzeAndMarkMaxima. When segmentation is on,
 * GetSegmented and a second maxima pass over the watershed output follow. The fields m_Image,
 * m_ProcessImage, m_MarkImage, m_maxPoints, m_Threshold and the global minimum and maximum pass
 * data between these steps, so they only agree when the steps run in that order. The static
 * helpers at the end do histogram stretching and equalization, a rolling-ball background estimate
 * and the watershed fill on plain byte and float arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

using System.Runtime.InteropServices;

using OpenCvSharp;

using BitmapHandler;
using Information;

namespace Algorithm.Count
{
    /// <summary>
    /// Works at a reduced working size: the source size divided by m_nDivide, then cut down to a
    /// multiple of 4. One instance can serve several runs, because GetFindMaximaProcess drops the
    /// buffers and results of the previous run before it starts.
    /// </summary>
    public class ClassFindMaxima : IDisposable
    {
        /// <summary>
        /// One detected maximum, or one pixel entry in another maximum's history.
        /// AnalyzeAndMarkMaxima fills Position2, nSize, Value and, when m_bIndex is set,
        /// PositionHis. The two-argument constructor instead sets Position and Value and turns
        /// bRange on.
        /// </summary>
        [Serializable()]
        public class ClassMaximaInfo : IDisposable
        {
            public double Position = -1;
            /// <summary>
            /// In a result entry this is the chosen maximum pixel in working coordinates, not
            /// multiplied by m_nDivide. In a history entry it is already scaled to source
            /// coordinates.
            /// </summary>
            public Point Position2 = Point.Empty;
            /// <summary>
            /// Gets one group of entries per pixel of the maximum area, in source coordinates. With
            /// m_nDivide 2 each area pixel adds 1 + 2*2 = 5 entries: the scaled corner, then every
            /// pixel of its 2x2 block, so the corner appears twice.
            /// </summary>
            public Queue<ClassMaximaInfo> PositionHis = new Queue<ClassMaximaInfo>();
            /// <summary>
            /// The largest m_Image value found inside the area. It is not taken from the filtered
            /// m_ProcessImage that the maxima were searched in.
            /// </summary>
            public int Value = 0;
            /// <summary>
            /// Number of pixels that the flood fill in AnalyzeAndMarkMaxima listed for the area,
            /// counted at working resolution.
            /// </summary>
            public int nSize = 0;
            public double umSize = 0;
            public int nIndex = -1;
            public bool bRange = false;
            public ClassMaximaInfo()
            {

            }
            public ClassMaximaInfo(double point, int value)
            {
                this.Position = point;
                this.Value = value;
                this.bRange = true;
            }
            /// <summary>
            /// Sets PositionHis to null after clearing it. Clone copes with that by giving the copy
            /// a null history as well.
            /// </summary>
            public void Dispose()
            {
                if (this.PositionHis != null)
                {
                    this.PositionHis.Clear();
                    this.PositionHis = null;
                }
            }
            /// <summary>
            /// Makes a deep copy: each history entry is cloned in turn and null entries stay null.
            /// The copy is returned as Object, so callers must cast it back.
            /// </summary>
            public Object Clone()
            {
                ClassMaximaInfo o = new ClassMaximaInfo();
                o.Position = this.Position;
                o.Position2 = this.Position2;
                o.Value = this.Value;
                o.nSize = this.nSize;
                o.umSize = this.umSize;
                o.nIndex = this.nIndex;
                o.bRange = this.bRange;
                if (this.PositionHis == null)
                    o.PositionHis = null;
                else
                {
                    o.PositionHis = new Queue<ClassMaximaInfo>();
                    foreach (ClassMaximaInfo item in this.PositionHis)
                        o.PositionHis.Enqueue(item == null ? null : (ClassMaximaInfo)item.Clone());
                }
                return o;
            }
        }

        [Serializable()]
        public class ClassWoundResult2 : ClassWoundResult
        {
            public ClassAnalysisParam m_Params;
            public int m_Range;
            public int m_Base;
            /// <summary>
            /// The base constructor has already run InitValues. Calling it again here replaces
            /// those dictionaries with fresh empty ones before the two defaults are set.
            /// </summary>
            public ClassWoundResult2()
            {
                this.InitValues();
                this.m_Range = 9;
                this.m_Base = 2;
            }
        }

        /// <summary>
        /// Collects wound measurements across cycles and channels. It is filled one cycle and one
        /// channel at a time through AddValue.
        /// </summary>
        [Serializable()]
        public class ClassWoundResult : IDisposable
        {
            /// <summary>
            /// Nested as data type, then item key, then cycle, then a four-slot array indexed by
            /// channel number.
            /// </summary>
            public Dictionary<int, Dictionary<int, Dictionary<int, double[]>>> m_DataValues = null;
            /// <summary>
            /// For each data type, the item keys seen so far, in the order they first arrived, with
            /// no repeats.
            /// </summary>
            public Dictionary<int, List<int>> m_DataTypes = null;
            public int WellIndex = -1;
            public int PointIndex = -1;

          
            public ClassWoundResult()
            {
                this.InitValues();
            }


            /// <summary>
            /// Registers the six wound data types. AddValue reads m_DataValues by indexer without a
            /// check, so every type it receives must be one of these six.
            /// </summary>
            public void InitValues()
            {
                this.m_DataValues = new Dictionary<int, Dictionary<int, Dictionary<int, double[]>>>();
                this.m_DataTypes = new Dictionary<int, List<int>>();

                this.m_DataValues.Add(MapEditor.PlateMap.CELL_CONFLUENCE, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.CELL_CONFLUENCE, new List<int>());
                this.m_DataValues.Add(MapEditor.PlateMap.WOUND_CONFLUENCE, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.WOUND_CONFLUENCE, new List<int>());
                this.m_DataValues.Add(MapEditor.PlateMap.WOUND_AREA, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.WOUND_AREA, new List<int>());
                this.m_DataValues.Add(MapEditor.PlateMap.SPEED_CLOSURE, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.SPEED_CLOSURE, new List<int>());
                this.m_DataValues.Add(MapEditor.PlateMap.RELATIVE_DENSITY, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.RELATIVE_DENSITY, new List<int>());
                this.m_DataValues.Add(MapEditor.PlateMap.WOUND_WIDTH, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.WOUND_WIDTH, new List<int>());
               
            }

            /// <summary>
            /// Copies only element nchannel of each incoming array into the slot for ncycle, and
            /// creates the inner dictionary and array when missing. Example: ncycle 3, nchannel 1
            /// and {WOUND_AREA: {7: [a, b, c, d]}} store b at m_DataValues[WOUND_AREA][7][3][1];
            /// the other three slots keep their earlier values, or 0 in a new array. nchannel must
            /// be 0 to 3 and each source array must be longer than nchannel. The result is always
            /// true.
            /// </summary>
            public bool AddValue(int ncycle, int nchannel, Dictionary<int, Dictionary<int, double[]>> values)
            {
                foreach (KeyValuePair<int, Dictionary<int, double[]>> value2 in values)
                {
                    if (!this.m_DataTypes.ContainsKey(value2.Key))
                        this.m_DataTypes.Add(value2.Key, new List<int>());

                    Dictionary<int, Dictionary<int, double[]>> value3 = this.m_DataValues[value2.Key];
                    foreach (KeyValuePair<int, double[]> value4 in value2.Value)
                    {
                        if (!this.m_DataTypes[value2.Key].Contains(value4.Key))
                            this.m_DataTypes[value2.Key].Add(value4.Key);
                        if (!value3.ContainsKey(value4.Key))
                            value3.Add(value4.Key, new Dictionary<int, double[]>());

                        if (!value3[value4.Key].ContainsKey(ncycle))
                            value3[value4.Key].Add(ncycle, new double[4]);

                        // Handles an entry that exists but holds null, so the element write below
                        // does not fail.
                        if (value3[value4.Key][ncycle] == null)
                            value3[value4.Key][ncycle] = new double[4];

                        value3[value4.Key][ncycle][nchannel] = value4.Value[nchannel];   
                    }
                }
                return true;
            }

            /// <summary>
            /// Only m_DataValues is emptied; m_DataTypes keeps its key lists.
            /// </summary>
            public void Dispose()
            {
                this.m_DataValues.Clear();
            }
        }

        /// <summary>
        /// Has the same nested layout and merge rules as ClassWoundResult, but for spheroid
        /// measures, plus per-well user settings carried alongside the values.
        /// </summary>
        [Serializable()]
        public class ClassSpheroidResult2 : IDisposable
        {
            public Dictionary<int, Dictionary<int, Dictionary<int, double[]>>> m_DataValues = null;
            public Dictionary<int, List<int>> m_DataTypes = null;

            public int WellIndex = -1;
            public int PointIndex = -1;

            public double user_circularity = 0.25; //0.0f ~ 1.0f
            public int user_level = 1;          //0 - 2  : HIGH LOW LOWLOW
            public int user_erosonlevel = 1;    //0 - 2  : HIGH LOW LOWLOW
            public int user_shrinklevel = 1;    //0 - 10 : HIGH LOW LOWLOW
            public int user_contrastlevel = 1;	//0 - 4  : HIGH LOW LOWLOW
            public int user_smoothlevel = 1;	//0 - 2  : HIGH LOW LOWLOW

            public ClassSpheroidResult2()
            {
                this.InitValues();
            }

            /// <summary>
            /// Registers the six spheroid data types. As in the wound result, AddValue needs every
            /// incoming type to be one of these.
            /// </summary>
            public void InitValues()
            {
                this.m_DataValues = new Dictionary<int, Dictionary<int, Dictionary<int, double[]>>>();
                this.m_DataTypes = new Dictionary<int, List<int>>();

                this.m_DataValues.Add(MapEditor.PlateMap.DIAMETER, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.DIAMETER, new List<int>());
                this.m_DataValues.Add(MapEditor.PlateMap.INTENSITY, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.INTENSITY, new List<int>());
                this.m_DataValues.Add(MapEditor.PlateMap.AREA, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.AREA, new List<int>());
                this.m_DataValues.Add(MapEditor.PlateMap.VOLUME, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.VOLUME, new List<int>());
                this.m_DataValues.Add(MapEditor.PlateMap.CIRCULARITY, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.CIRCULARITY, new List<int>());
                this.m_DataValues.Add(MapEditor.PlateMap.PERIMETER, new Dictionary<int, Dictionary<int, double[]>>());
                this.m_DataTypes.Add(MapEditor.PlateMap.PERIMETER, new List<int>());

            }

            /// <summary>
            /// Works like ClassWoundResult.AddValue: element nchannel of each source array goes
            /// into the four-slot array for that item and cycle, and other channels stay as they
            /// were.
            /// </summary>
            public bool AddValue(int ncycle, int nchannel, Dictionary<int, Dictionary<int, double[]>> values)
            {
                foreach (KeyValuePair<int, Dictionary<int, double[]>> value2 in values)
                {
                    if (!this.m_DataTypes.ContainsKey(value2.Key))
                        this.m_DataTypes.Add(value2.Key, new List<int>());

                    Dictionary<int, Dictionary<int, double[]>> value3 = this.m_DataValues[value2.Key];
                    foreach (KeyValuePair<int, double[]> value4 in value2.Value)
                    {
                        if (!this.m_DataTypes[value2.Key].Contains(value4.Key))
                            this.m_DataTypes[value2.Key].Add(value4.Key);
                        if (!value3.ContainsKey(value4.Key))
                            value3.Add(value4.Key, new Dictionary<int, double[]>());

                        if (!value3[value4.Key].ContainsKey(ncycle))
                            value3[value4.Key].Add(ncycle, new double[4]);

                        if (value3[value4.Key][ncycle] == null)
                            value3[value4.Key][ncycle] = new double[4];

                        value3[value4.Key][ncycle][nchannel] = value4.Value[nchannel];      
                    }
                }
                return true;
            }

            public void Dispose()
            {
                this.m_DataValues.Clear();
            }
        }
        /// <summary>
        /// Uses an older, flatter layout: data type, then channel, then a list whose position
        /// stands for the cycle.
        /// </summary>
        [Serializable()]
        public class ClassSpheroidResult : IDisposable
        {
            /// <summary>
            /// Each type holds four lists, one per channel. A list is created only when the first
            /// value for that channel arrives.
            /// </summary>
            public Dictionary<int, List<double>[]> m_Values = null;
            public int WellIndex = -1;
            public int PointIndex = -1;

            public double user_circularity = 0.25; //0.0f ~ 1.0f
            public int user_level = 1;          //0 - 2  : HIGH LOW LOWLOW
            public int user_erosonlevel = 1;    //0 - 2  : HIGH LOW LOWLOW
            public int user_shrinklevel = 1;    //0 - 10 : HIGH LOW LOWLOW
            public int user_contrastlevel = 1;	//0 - 4  : HIGH LOW LOWLOW

            public ClassSpheroidResult()
            {
                this.InitValues();
            }

            public void InitValues()
            {
                this.m_Values = new Dictionary<int, List<double>[]>();
                this.m_Values.Add(MapEditor.PlateMap.DIAMETER, new List<double>[4]);
                this.m_Values.Add(MapEditor.PlateMap.INTENSITY, new List<double>[4]);
                this.m_Values.Add(MapEditor.PlateMap.AREA, new List<double>[4]);
                this.m_Values.Add(MapEditor.PlateMap.VOLUME, new List<double>[4]);
                this.m_Values.Add(MapEditor.PlateMap.CIRCULARITY, new List<double>[4]);
                this.m_Values.Add(MapEditor.PlateMap.PERIMETER, new List<double>[4]);
            }


            /// <summary>
            /// Overwrites position ncycle if the list is already that long, otherwise appends. A
            /// cycle that skips ahead therefore lands at the end: with Count 2 and ncycle 5 the
            /// value goes to position 2. Each value is cast to int first, so 3.7 is stored as 3.
            /// </summary>
            public bool AddValue(int ncycle, int nchannel, Dictionary<int, double> values)
            {
                foreach (KeyValuePair<int, double> value in values)
                {
                    if(this.m_Values[value.Key][nchannel] == null)
                        this.m_Values[value.Key][nchannel] = new List<double>();

                    if (this.m_Values[value.Key][nchannel].Count > ncycle)
                        this.m_Values[value.Key][nchannel][ncycle] = (int)value.Value;
                    else
                        this.m_Values[value.Key][nchannel].Add((int)value.Value);

                }
                return true;
            }

            public void Dispose()
            {
                this.m_Values.Clear();
            }
        }

        /// <summary>
        /// Analysis settings and results. Nearly every array has four slots indexed by
        /// (int)CHANNEL, so one instance serves all channels.
        /// </summary>
        [Serializable()]
        public class ClassAnalysisParam : IDisposable
        {
            public int[] m_nGatinglevel = new int[4];
            public int[] m_nMin = new int[4];
            public int[] m_nMax = new int[4];
            public int[] m_nGraphMax = new int[4]; 
            public int[] m_nDistance = new int[4];
            /// <summary>
            /// Per-channel height band for AnalyzeAndMarkMaxima: a neighbour joins a maximum's area
            /// when it is at least maximum minus this value.
            /// </summary>
            public int[] m_nTolerance = new int[4];
            public double[] m_nTotalCellmmArea = new double[4]; 
            public double[] m_nTotalCellArea = new double[4]; 
            public double[] m_nTotalCellmmCount = new double[4];
            public double[] m_nTotalCellCount = new double[4]; 
            public double[] m_nTotalCellConfluence = new double[4]; 
            public Dictionary<int, Dictionary<int, double[]>> m_Values = null;
            /// <summary>
            /// Disposes and empties every result and history list but keeps the arrays themselves.
            /// GetFindMaximaProcess calls this before each run.
            /// </summary>
            public void Clear()
            {
                for (int i = 0; i < 4; i++)
                {
                    if (this.m_AnalysisRes[i] != null)
                    {
                        for (int j = 0; j < this.m_AnalysisRes[i].Count; j++)
                            this.m_AnalysisRes[i][j].Dispose();
                        this.m_AnalysisRes[i].Clear();
                    }
                    if (this.m_AnalysisHis[i] != null)
                    {
                        for (int j = 0; j < this.m_AnalysisHis[i].Count; j++)
                            this.m_AnalysisHis[i][j].Dispose();
                        this.m_AnalysisHis[i].Clear();
                    }
                }
            }

            public bool[] m_bInvert = new bool[4];
            public bool[] m_bInfo = new bool[4];
            public bool m_bNew = false;
            /// <summary>
            /// When true, AnalyzeAndMarkMaxima fills PositionHis with every pixel of each accepted
            /// area.
            /// </summary>
            public bool m_bIndex = false;
            /// <summary>
            /// Per channel. In GetFindMaxima this picks automatic cut levels, turns in-band pixels
            /// into 255 and needs at least 1000 such pixels.
            /// </summary>
            public bool[] m_bConfluenceAnalysis = new bool[4];
            public bool m_bSaveHistory = false;
            public bool[] m_bResult = new bool[4];
            public bool[] m_bDPhase = new bool[4]; //defocus
            public bool[] m_bSegmentProcess = new bool[4]; //segmentation
            /// <summary>
            /// Read only for channels other than BRIGHT, where it turns on the tile and region
            /// masking at the start of GetFindMaximaProcess.
            /// </summary>
            public bool[] m_bUseConfluence = new bool[4]; //대상 영역 한정
            public bool[] m_bEqualize = new bool[4]; //Equalize 
            public bool[] m_bStrechHisto = new bool[4];
            public bool[] m_bStrechHistoAuto = new bool[4];
            /// <summary>
            /// When true, GetFindMaxima skips the narrow-range rejection and zeroes pixels above
            /// the upper cut instead of clamping them.
            /// </summary>
            public bool[] m_bStrechMaxZero = new bool[4];
            public bool[] m_bSizeMaxZero = new bool[4];
            /// <summary>
            /// In GetFindMaxima the Min value serves as the lower cut-off and the Max value as the
            /// upper one, in the manual stretch mode.
            /// </summary>
            public int[] m_nStrechHistoMin = new int[4];
            public int[] m_nStrechHistoMax = new int[4];
            public bool[] m_bEdge = new bool[4];
            public bool[] m_bRemoveBG = new bool[4];
            public bool[] m_bSmooth = new bool[4];
            /// <summary>
            /// Mask at source resolution. The confluence path keeps only pixels whose value is
            /// exactly 1, while GetBrightCount keeps every nonzero pixel.
            /// </summary>
            public byte[] m_Region = null;
            public bool[] m_bChannel = new bool[4];
            

            /// <summary>
            /// Downscale factor from source to working size. It must be at least 1, since the size
            /// setters divide by it.
            /// </summary>
            public int m_nDivide = 1;
            /// <summary>
            /// One result list per channel. It is replaced on each run, so its contents belong to
            /// the last run for that channel.
            /// </summary>
            public List<ClassMaximaInfo>[] m_AnalysisRes = new List<ClassMaximaInfo>[4];
            public List<ClassMaximaInfo>[] m_AnalysisHis = new List<ClassMaximaInfo>[4];

            public ClassAnalysisParam()
            {

            }
            /// <summary>
            /// Nulls every array, including m_AnalysisRes. Clear indexes m_AnalysisRes, so calling
            /// Clear after Dispose throws a NullReferenceException.
            /// </summary>
            public void Dispose()
            {

                this.m_nGatinglevel = null; 
                this.m_nMin = null;
                this.m_nMax = null;
                this.m_nDistance = null;
                this.m_nTolerance = null;
                this.m_nTotalCellmmArea = null;
                this.m_nTotalCellArea = null;
                this.m_nTotalCellmmCount = null;
                this.m_nTotalCellCount = null;
                this.m_nTotalCellConfluence = null;
                this.m_bInvert = null;
                this.m_bInfo = null;
                this.m_bResult = null;
                this.m_bDPhase = null;
                this.m_bSegmentProcess = null;
                this.m_bUseConfluence = null;
                this.m_bEqualize = null;
                this.m_bStrechHisto = null;
                this.m_bStrechHistoAuto = null;
                this.m_bStrechMaxZero = null;
                this.m_bSizeMaxZero = null;
                this.m_nStrechHistoMin = null;
                this.m_nStrechHistoMax = null;
                this.m_bEdge = null;
                this.m_bRemoveBG = null;
                this.m_bSmooth = null;
                this.m_Region = null;
                this.m_bChannel = null;

                for (int i = 0; i < 4; i++)
                {
                    if (this.m_AnalysisRes[i] != null)
                    {
                        for (int j = 0; j < this.m_AnalysisRes[i].Count; j++)
                            this.m_AnalysisRes[i][j].Dispose();
                        this.m_AnalysisRes[i].Clear();
                        this.m_AnalysisRes[i] = null;
                    }
                    if (this.m_AnalysisHis[i] != null)
                    {
                        for (int j = 0; j < this.m_AnalysisHis[i].Count; j++)
                            this.m_AnalysisHis[i][j].Dispose();
                        this.m_AnalysisHis[i].Clear();
                        this.m_AnalysisHis[i] = null;
                    }
                }
                this.m_AnalysisRes = null;
                this.m_AnalysisHis = null;
            }
        }

        /// <summary>
        /// Precomputed height profile of a ball for background estimation. data holds width*width
        /// heights and shrinkFactor sets how far the image is reduced before rolling.
        /// </summary>
        private class RollingBall
        {
            public float[] data;
            public int width;
            public int shrinkFactor;
            /// <summary>
            /// Larger radii roll over a more reduced image and trim more of the ball's rim.
            /// Example: radius 50 or 80 gives shrinkFactor 4 with a 32 percent trim, and radius 150
            /// gives 8 with 40.
            /// </summary>
            public RollingBall(double radius)
            {
                int arcTrimPer;
                if (radius <= 10)
                {
                    shrinkFactor = 1;
                    arcTrimPer = 24;
                }
                else if (radius <= 30)
                {
                    shrinkFactor = 2;
                    arcTrimPer = 24;
                }
                else if (radius <= 100)
                {
                    shrinkFactor = 4;
                    arcTrimPer = 32;
                }
                else
                {
                    shrinkFactor = 8;
                    arcTrimPer = 40;
                }
                buildRollingBall(radius, arcTrimPer);
            }
            /// <summary>
            /// Builds the heights from the ball size in shrunk pixels. Example for radius 80:
            /// ballsize 80/4 = 20, rsquare 400, xtrim (int)(32*20)/100 = 6, halfWidth round(20 - 6)
            /// = 14, width 29. The centre height is sqrt(400) = 20 and the corner offset (14,14)
            /// gives sqrt(400 - 196 - 196), about 2.83.
            /// </summary>
            public void buildRollingBall(double ballradius, int arcTrimPer)
            {
                shrinkFactor = this.shrinkFactor;
                double rsquare;     //rolling ball radius squared, in units of pixels of the image to be processed (shrunk)
                int xtrim, ytrim;    //how far the rolling ball: sticks out above the image (see Sternberg)
                int xval, yval;
                double ballsize = ballradius / this.shrinkFactor; //the Sternberg "radius" (I call it ball size) of the rolling ball in the image being processed (=1/2 my "shrinkfactor")
                // Keeps the ball at least one pixel wide when the radius is smaller than the
                // shrink factor.
                if (ballsize < 1) ballsize = 1;
                rsquare = ballsize * ballsize;
                // The cast applies to the product before the division by 100. For radius 50,
                // (int)(32*12.5)/100 = 4, and Math.Round(8.5) uses banker's rounding, so halfWidth
                // is 8 and width is 17.
                xtrim = (int)(arcTrimPer * ballsize) / 100;
                int halfWidth = (int)System.Math.Round(ballsize - xtrim);
                this.width = 2 * halfWidth + 1;
                this.data = new float[this.width * this.width];
                for (int y = 0, offset = 0; y < this.width; y++)
                    for (int x = 0; x < this.width; x++, offset++)
                    {
                        xval = x - halfWidth;
                        yval = y - halfWidth;
                        double temp = rsquare - xval * xval - yval * yval;
                        // Offsets outside the sphere get height 0 instead of an imaginary root, so
                        // the corners of the square footprint still take part.
                        data[offset] = temp > 0.0 ? (float)System.Math.Sqrt(temp) : 0f;
                    }
            }

        }

        public static float SQRT2 = (float)1.4142135;
        /// <summary>
        /// Directions run clockwise from up: 0 up, 1 up-right, 2 right, 3 down-right, 4 down, 5
        /// down-left, 6 left, 7 up-left. MakeDirectionOffsets and IsWithin use the same numbering.
        /// </summary>
        public static int[] DIR_X_OFFSET = new int[] { 0, 1, 1, 1, 0, -1, -1, -1 };  //The x-direction offsets of the eight neighbors, starting in the -y direction (clockwise)
        public static int[] DIR_Y_OFFSET = new int[] { -1, -1, 0, 1, 1, 1, 0, -1 };  //The y-direction offsets of the eight neighbors, starting in the -y direction (clockwise)
        /// <summary>
        /// Bit flags in m_MarkImage and in the watershed type array. MAXIMUM shares value 1 with
        /// CELL and is only used in GetSortedMaxPoints' scratch array; the other flags each take a
        /// separate bit so they can be combined.
        /// </summary>
        public static byte CELL = (byte)1;
        public static byte MAXIMUM = (byte)1;
        /// <summary>
        /// LISTED marks pixels in the flood list being built and is removed again afterwards.
        /// PROCESSED marks pixels already claimed by an earlier, higher maximum.
        /// </summary>
        public static byte LISTED = (byte)2;
        public static byte PROCESSED = (byte)4;
        /// <summary>
        /// MAX_AREA marks the pixels of an accepted maximum, EQUAL those equal to its peak, and
        /// MAX_POINT the one pixel chosen to represent it. ELIMINATED is set by CleanupMaxima.
        /// </summary>
        public static byte MAX_AREA = (byte)8;
        public static byte EQUAL = (byte)16;
        public static byte MAX_POINT = (byte)32;
        public static byte ELIMINATED = (byte)64;

        //for tile-finding maxima 
        public int intEncodeXMask, intEncodeYMask, intEncodeShift;
        /// <summary>
        /// Index offsets to the eight neighbours at the current working width. They are valid only
        /// while the width stays the same, so both size setters rebuild them.
        /// </summary>
        public int[] m_dirOffset;
        public ClassAnalysisParam m_AnalysisParam = new ClassAnalysisParam();
        public CHANNEL m_Channel;
        public Size m_ImageSize = Size.Empty;
        public Size m_SourceImageSize = Size.Empty;
        /// <summary>
        /// Lowest and highest m_ProcessImage values, set in GetFindMaxima. GetSortedMaxPoints and
        /// Make8bit rely on them.
        /// </summary>
        public byte m_globalMin = 255;
        public byte m_globalMax = 0;
        /// <summary>
        /// Single-channel working image. It is first allocated at three bytes per pixel; the
        /// full-resolution path replaces it with a width*height array, while the divided path keeps
        /// the large array and uses only its first width*height bytes.
        /// </summary>
        public Byte[] m_Image = null;
        /// <summary>
        /// Per-pixel combination of the flag bits above, rebuilt by each maxima pass.
        /// </summary>
        public Byte[] m_MarkImage = null;
        /// <summary>
        /// Filtered image that the maxima are searched in. After segmentation it holds the
        /// watershed result, where regions are 255 and everything else is 0.
        /// </summary>
        public Byte[] m_ProcessImage = null;
        /// <summary>
        /// One-pixel outlines of the segmented regions, produced only on the segmentation path.
        /// </summary>
        public Byte[] m_SegmentedImage = null;
        /// <summary>
        /// Candidates packed by GetSortedMaxPoints: scaled height in the upper 32 bits and pixel
        /// index in the lower 32. The list is sorted ascending, so the highest candidate is last.
        /// </summary>
        public List<ulong> m_maxPoints = new List<ulong>();
        public double m_Threshold = 0d;
        /// <summary>
        /// Allowed excess over a maximum's height. With a byte range of 255 it is 1.1*255/2e9,
        /// about 1.4e-7, far below one grey level.
        /// </summary>
        private float m_MaxSortingError = 0f;
        public String m_ProjectPath = null;

        //export error
        public bool m_bExeption = false;

        /// <summary>
        /// Any type other than Attached_Cell_Counting makes the segmentation path turn m_MarkImage
        /// into a 0/255 mask of maximum areas.
        /// </summary>
        private Information.AnalysisType m_analysisType = AnalysisType.Attached_Cell_Counting;
        private bool ContrastEnhancerfixedScale = false;

        public ClassFindMaxima(Size ImageSize, int nDivide, AnalysisType analysisType = AnalysisType.Attached_Cell_Counting)
        {
            this.SetImageSize(ImageSize, nDivide, analysisType);            
        }

        /// <summary>
        /// Disposes the parameters and drops all buffers; the instance cannot run again afterwards.
        /// </summary>
        public void Dispose()
        {
            if (this.m_AnalysisParam != null)
                this.m_AnalysisParam.Dispose();

            this.m_Image = null;
            this.m_MarkImage = null;
            this.m_ProcessImage = null;
            this.m_SegmentedImage = null;
            if (this.m_maxPoints != null)
            {
                this.m_maxPoints.Clear();
                this.m_maxPoints = null;
            }
        }

        /// <summary>
        /// Recomputes the working size from the stored source size, keeping the analysis type.
        /// Example: 1390x1038 with divide 2 gives 695x519, cut to 692x516.
        /// </summary>
        public void SetImageDivide(int nDivide)
        {

            this.m_AnalysisParam.m_nDivide = nDivide;
            this.m_ImageSize = new Size(this.m_SourceImageSize.Width / this.m_AnalysisParam.m_nDivide, this.m_SourceImageSize.Height / this.m_AnalysisParam.m_nDivide);
            // With a width divisible by 4, an 8-bit single-channel IplImage has no row padding.
            // ImageSize then equals width*height, so the flat Marshal.Copy calls below line up row
            // by row.
            if(this.m_ImageSize.Width % 4 != 0)
                this.m_ImageSize.Width = this.m_ImageSize.Width - (this.m_ImageSize.Width % 4);
            if (this.m_ImageSize.Height % 4 != 0)
                this.m_ImageSize.Height = this.m_ImageSize.Height - (this.m_ImageSize.Height % 4);
            this.m_dirOffset = MakeDirectionOffsets(this.m_ImageSize.Width, this.m_ImageSize.Height);
        }
        
        /// <summary>
        /// Keeps the current divide and analysis type and only changes the source size.
        /// </summary>
        public void SetImageSize(Size ImageSize)
        {
            this.SetImageSize(ImageSize, this.m_AnalysisParam.m_nDivide, this.m_analysisType);
        }
        /* image size, int nDivide, bool with graph data and color*/
        public void SetImageSize(Size ImageSize, int nDivide, AnalysisType analysisType = AnalysisType.Attached_Cell_Counting)
        {
            // The divide must be stored first, because the size computation below reads it back
            // from m_AnalysisParam.
            this.m_AnalysisParam.m_nDivide = nDivide;
            this.m_SourceImageSize = ImageSize;
            this.m_ImageSize = new Size(this.m_SourceImageSize.Width / this.m_AnalysisParam.m_nDivide, this.m_SourceImageSize.Height / this.m_AnalysisParam.m_nDivide);
            if (this.m_ImageSize.Width % 4 != 0)
                this.m_ImageSize.Width = this.m_ImageSize.Width - (this.m_ImageSize.Width % 4);
            if (this.m_ImageSize.Height % 4 != 0)
                this.m_ImageSize.Height = this.m_ImageSize.Height - (this.m_ImageSize.Height % 4);
            this.m_dirOffset = MakeDirectionOffsets(this.m_ImageSize.Width, this.m_ImageSize.Height);

            this.m_analysisType = analysisType;
        }

        /// <summary>
        /// Runs a full analysis on an interleaved three-bytes-per-pixel image at working size times
        /// m_nDivide. For segmentation the return value is whether any regions were found;
        /// otherwise it is GetFindMaxima's result. Null input returns false before anything
        /// changes.
        /// </summary>
        public bool GetFindMaximaProcess(Byte[] Image, CHANNEL channel)
        {
            if (Image == null)
                return false;

            DateTime dtStart = DateTime.Now;

            // Drops the previous run's buffers and results first, so stale data cannot mix into
            // this run even when a step below returns early.
            this.m_Image = null;
            this.m_MarkImage = null;
            this.m_ProcessImage = null;
            this.m_SegmentedImage = null;

            if (this.m_maxPoints != null)
                this.m_maxPoints.Clear();
            this.m_maxPoints = null;
            this.m_AnalysisParam.Clear();

            bool bRes = false;
            this.m_Image = null;
            this.m_Image = new Byte[m_ImageSize.Width * 3 * m_ImageSize.Height];
            this.m_Channel = channel;

            // Pre-masking for a fluorescence channel at full resolution. The background is
            // removed, each of 16x16 tiles is thresholded on its own, weak tiles are blanked, and
            // pixels outside m_Region are cleared. The masked image then replaces the input for
            // the steps below.
            if (this.m_Channel != CHANNEL.BRIGHT && this.m_AnalysisParam.m_bUseConfluence[(int)this.m_Channel] == true)
            {
                Size lSize = new Size(this.m_ImageSize.Width * this.m_AnalysisParam.m_nDivide, this.m_ImageSize.Height * this.m_AnalysisParam.m_nDivide);
                Byte[] temp = Image;
                Handler.GetChannelSplit(ref temp, lSize, this.m_Channel);

                int width = lSize.Width;
                int height = lSize.Height;

                // Estimates and subtracts the background with a radius of 80; among the trailing
                // flags, only doPresmooth changes how that background is computed.
                RollingBallBackground(ref temp, width, height, 80d, false, false, true, true, false);
               
                // Tile sizes are rounded down. Example: width 1000 gives 62-pixel tiles, so the
                // last 8 columns are never copied into a block and keep their values through the
                // tile pass.
                int nMCol = 16;
                int nMRow = 16;
                int nMWidth = width / nMCol;
                int nMHeight = height / nMRow;
                byte lMaxValue = 0;
                byte lMinValue = 255;
                double[] lHisto = null;
                Byte[] lblock = new byte[nMWidth * nMHeight];
                for (int r = 0; r < nMRow; r++)
                {
                    for (int c = 0; c < nMCol; c++)
                    {
                        for (int hei = 0; hei < nMHeight; hei++)
                            Array.Copy(temp, (r * nMHeight + hei) * width + (c * nMWidth), lblock, hei * nMWidth, nMWidth);

                        // Each tile gets its own triangle threshold from its own histogram, so dim
                        // and bright parts of the field are cut at different levels.
                        Handler.GetHisto(lblock, nMWidth, nMHeight, out lHisto);
                        int nThreshold = Handler.Triangle(lHisto);
                        
                        byte lTempMax = 0;
                        byte lTempMin = 255;
                        int nSizeTH = 0;
                        for (int i = 0; i < (nMWidth * nMHeight); i++)
                        {
                            if(lblock[i] > lTempMax)
                                lTempMax = lblock[i];
                            else if(lblock[i] < lTempMin)
                                lTempMin = lblock[i];

                            // Pixels below the tile threshold become 0, and those at or above it
                            // are counted for the size test below.
                            if (lblock[i] < nThreshold)
                                lblock[i] = 0;
                            else
                                nSizeTH++;
                        }
                      
                        if (lMaxValue < lTempMax)
                            lMaxValue = lTempMax;
                        else if (lMinValue > lTempMin)
                            lMinValue = lTempMin;


                        // A whole tile is blanked when its brightest original pixel is 50 or less,
                        // or when fewer than 300 pixels reached the threshold. Example: a tile
                        // peaking at 48 is dropped however many pixels passed.
                        if (lTempMax <= 50 || nSizeTH < 300)
                        {
                            for (int i = 0; i < (nMWidth * nMHeight); i++)
                                lblock[i] = 0;
                 
                        }
                      
                        //다시 적용
                        for (int hei = 0; hei < nMHeight; hei++)
                            Array.Copy(lblock, hei * nMWidth, temp, (r * nMHeight + hei) * width + (c * nMWidth), nMWidth);
                    }
                }

                // m_Region must hold at least one full-resolution frame; only pixels whose mask
                // value is exactly 1 survive.
                for (int h = 0; h < lSize.Height; h++)
                {
                    for (int w = 0; w < lSize.Width; w++)
                    {
                        int lIdx = h * lSize.Width + w;
                        if (this.m_AnalysisParam.m_Region[lIdx] != 1)
                            temp[lIdx] = 0;
                    }
                }
                Handler.SetChannelSplit(ref temp, lSize, this.m_Channel);
                Image = temp;

                
            }
            // Without downscaling, the channel is denoised with a 3x3 Gaussian followed by a
            // median filter. The median is 9 wide for the bright channel and 3 for the others.
            if (this.m_AnalysisParam.m_nDivide == 1)
            {
                Array.Copy(Image, this.m_Image, m_ImageSize.Width * 3 * m_ImageSize.Height);
                Handler.GetChannelSplit(ref this.m_Image, this.m_ImageSize, this.m_Channel);
                
                //remove noise
                byte[] deNoised  = new byte[m_ImageSize.Width * m_ImageSize.Height];
                Array.Copy(this.m_Image, deNoised, m_ImageSize.Width * m_ImageSize.Height);
                if (this.m_Channel == CHANNEL.BRIGHT)
                {
                    IplImage img = new IplImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1);
                    // Marshal.Copy moves the bytes between the managed array and OpenCV's
                    // unmanaged buffer. Both must hold img.ImageSize bytes, which equals
                    // width*height thanks to the multiple-of-4 width.
                    Marshal.Copy(deNoised, 0, img.ImageData, img.ImageSize);
                    Cv.Smooth(img, img, SmoothType.Gaussian, 3);
                    Cv.Smooth(img, img, SmoothType.Median, 9);              
                    Marshal.Copy(img.ImageData, deNoised, 0, img.ImageSize);
                    img.Dispose();
                }
                else
                {
                    IplImage img = new IplImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1);
                    Marshal.Copy(deNoised, 0, img.ImageData, img.ImageSize);
                    Cv.Smooth(img, img, SmoothType.Gaussian, 3);
                    Cv.Smooth(img, img, SmoothType.Median, 3);                  
                    Marshal.Copy(img.ImageData, deNoised, 0, img.ImageSize);
                    img.Dispose();
                }
                this.m_Image = deNoised;
            }
            else
            {
                // With downscaling, the channel is split at full size and reduced with bicubic
                // interpolation. This branch applies no extra denoising.
                byte[] temp = new byte[m_ImageSize.Width*m_AnalysisParam.m_nDivide * 3 * m_ImageSize.Height*m_AnalysisParam.m_nDivide];
                Array.Copy(Image, temp, m_ImageSize.Width*m_AnalysisParam.m_nDivide * 3 * m_ImageSize.Height*m_AnalysisParam.m_nDivide);
                int nWidth = m_ImageSize.Width*m_AnalysisParam.m_nDivide;
                int nHeight = m_ImageSize.Height*m_AnalysisParam.m_nDivide;
                Handler.GetChannelSplit(ref temp, new Size(nWidth, nHeight), this.m_Channel);

                IplImage image = new IplImage(new CvSize(nWidth, nHeight), BitDepth.U8, 1);
                Marshal.Copy(temp, 0, image.ImageData, image.ImageSize);
                IplImage resize = new IplImage(new CvSize(m_ImageSize.Width, m_ImageSize.Height), BitDepth.U8, 1);
                Cv.Resize(image, resize, Interpolation.Cubic);
                Marshal.Copy(resize.ImageData, this.m_Image, 0, resize.ImageSize);
                resize.Dispose();
                image.Dispose();
                temp = null;
            }
            // The bright channel is first turned into a binary foreground image by GetBrightCount.
            // Other channels pass straight to maxima finding.
            if (this.m_Channel == CHANNEL.BRIGHT)
            {                
                if (this.GetBrightCount())
                {
                    Handler.SetChannelSplit(ref this.m_ProcessImage, this.m_ImageSize, this.m_Channel);
                    // GetFindMaxima only tests its argument for null and reads its data from
                    // m_Image, which GetBrightCount has just rewritten.
                    bRes = this.GetFindMaxima(this.m_ProcessImage);
                }
                else
                    bRes = false;
            }
            else
            {                               
                bRes = this.GetFindMaxima(this.m_Image);
            }
            // Runs the watershed on the first pass's output and then searches for maxima again in
            // the 0/255 result. Each 8-connected 255 region then becomes one entry as long as the
            // tolerance is below 255. The first pass's results are replaced.
            if (this.m_AnalysisParam.m_bSegmentProcess[(int)m_Channel])
            {
                this.m_ProcessImage = this.GetSegmented();
                if (this.m_ProcessImage == null)
                    return false;
                this.m_AnalysisParam.m_AnalysisRes[(int)m_Channel] = new List<ClassMaximaInfo>();
                
                m_maxPoints = this.GetSortedMaxPoints();
                m_MarkImage = new Byte[m_ImageSize.Width * m_ImageSize.Height];
                this.m_AnalysisParam.m_AnalysisRes[(int)m_Channel] = this.AnalyzeAndMarkMaxima();
                m_SegmentedImage = new Byte[m_ImageSize.Width * m_ImageSize.Height];

                // Other analysis types need only a binary mask: pixels inside a maximum area
                // become 255 and all others 0.
                if(this.m_analysisType != AnalysisType.Attached_Cell_Counting)
                {
                    for (int i = 0; i < this.m_MarkImage.Length; i++)
                    {
                        if ((this.m_MarkImage[i] & MAX_AREA) != 0)
                            this.m_MarkImage[i] = byte.MaxValue;
                        else
                            this.m_MarkImage[i] = byte.MinValue;
                    }
                }
                // Eroding with a 3x3 cross and subtracting leaves 255 only on region pixels that
                // have a 4-neighbour outside the region. Region interiors become 0, because
                // OpenCV's 8-bit subtraction saturates at 0.
                using (IplImage iSegmentImg = new IplImage(new CvSize(this.m_ImageSize.Width, this.m_ImageSize.Height), BitDepth.U8, 1))
                using (IplImage iErodeImg = new IplImage(new CvSize(this.m_ImageSize.Width, this.m_ImageSize.Height), BitDepth.U8, 1))
                {
                    Marshal.Copy(m_ProcessImage, 0, iSegmentImg.ImageData, iSegmentImg.ImageSize);
                    Cv.Erode(iSegmentImg, iErodeImg, Cv.CreateStructuringElementEx(3, 3, 1, 1, ElementShape.Cross));
                    
                    IplImage iDrawImg = iSegmentImg - iErodeImg;
                    Marshal.Copy(iDrawImg.ImageData, m_SegmentedImage, 0, iDrawImg.ImageSize);
                    Cv.ReleaseImage(iDrawImg);
                }

                // Output buffers are scaled back to working size times m_nDivide so that they line
                // up with the caller's image.
                if (this.m_AnalysisParam.m_nDivide != 1)
                    ApplyDivideImageProcess();

                DateTime ldtEnd = DateTime.Now;
                TimeSpan span = ldtEnd.Subtract(dtStart);
                return this.m_AnalysisParam.m_AnalysisRes[(int)m_Channel].Count > 0;
            }
            else
            {
                if (this.m_AnalysisParam.m_nDivide != 1)
                    ApplyDivideImageProcess();
                return bRes;
            }
        }

        /// <summary>
        /// Enlarges m_ProcessImage, and m_MarkImage and m_SegmentedImage when present, by m_nDivide
        /// with Cv.Resize. Each array is replaced by a new one at width*divide by height*divide.
        /// m_ProcessImage must already exist, since it is used without a null check.
        /// </summary>
        private void ApplyDivideImageProcess()
        {
            using (IplImage img3 = new IplImage(new CvSize(this.m_ImageSize.Width, this.m_ImageSize.Height), BitDepth.U8, 1))
            {
                Marshal.Copy(this.m_ProcessImage, 0, img3.ImageData, img3.ImageSize);
                using (IplImage resizeimg = new IplImage(new CvSize(this.m_ImageSize.Width * this.m_AnalysisParam.m_nDivide, this.m_ImageSize.Height * this.m_AnalysisParam.m_nDivide), BitDepth.U8, 1))
                {
                    Cv.Resize(img3, resizeimg);
                    this.m_ProcessImage = new Byte[m_ImageSize.Width * this.m_AnalysisParam.m_nDivide * this.m_ImageSize.Height * this.m_AnalysisParam.m_nDivide];
                    Marshal.Copy(resizeimg.ImageData, this.m_ProcessImage, 0, resizeimg.ImageSize);
                }
            }

            if (this.m_MarkImage != null)
            using (IplImage img4 = new IplImage(new CvSize(this.m_ImageSize.Width, this.m_ImageSize.Height), BitDepth.U8, 1))
            {
                Marshal.Copy(this.m_MarkImage, 0, img4.ImageData, img4.ImageSize);
                using (IplImage resizeimg2 = new IplImage(new CvSize(this.m_ImageSize.Width * this.m_AnalysisParam.m_nDivide, this.m_ImageSize.Height * this.m_AnalysisParam.m_nDivide), BitDepth.U8, 1))
                {
                    Cv.Resize(img4, resizeimg2);
                    this.m_MarkImage = new Byte[m_ImageSize.Width * this.m_AnalysisParam.m_nDivide * this.m_ImageSize.Height * this.m_AnalysisParam.m_nDivide];
                    Marshal.Copy(resizeimg2.ImageData, this.m_MarkImage, 0, resizeimg2.ImageSize);
                }
            }

            if (this.m_SegmentedImage != null)
            using (IplImage img5 = new IplImage(new CvSize(this.m_ImageSize.Width, this.m_ImageSize.Height), BitDepth.U8, 1))
            {
                Marshal.Copy(this.m_SegmentedImage, 0, img5.ImageData, img5.ImageSize);
                using (IplImage resizeimg3 = new IplImage(new CvSize(this.m_ImageSize.Width * this.m_AnalysisParam.m_nDivide, this.m_ImageSize.Height * this.m_AnalysisParam.m_nDivide), BitDepth.U8, 1))
                {
                    Cv.Resize(img5, resizeimg3);
                    this.m_SegmentedImage = new Byte[m_ImageSize.Width * this.m_AnalysisParam.m_nDivide * this.m_ImageSize.Height * this.m_AnalysisParam.m_nDivide];
                    Marshal.Copy(resizeimg3.ImageData, this.m_SegmentedImage, 0, resizeimg3.ImageSize);
                }
            }

        }

        /// <summary>
        /// Builds a binary foreground image for the bright channel in m_Image and always returns
        /// true. The channel is phase-processed, edge-reduced, masked, inverted, equalized and then
        /// Otsu-thresholded to 0 or 255.
        /// </summary>
        public bool GetBrightCount()
        {
            this.m_ProcessImage = new Byte[m_ImageSize.Width * m_ImageSize.Height];
            Array.Copy(this.m_Image, this.m_ProcessImage, m_ImageSize.Width * m_ImageSize.Height);
            using (IplImage img = new IplImage(new CvSize(this.m_ImageSize.Width, this.m_ImageSize.Height), BitDepth.U8, 1))
            {
                Handler.GetDPhase8ImageDraw(ref this.m_ProcessImage, this.m_ImageSize, 50, CHANNEL.BRIGHT);
                Marshal.Copy(this.m_ProcessImage, 0, img.ImageData, img.ImageSize);
                using (IplImage edgeImage = Handler.RobertsEdgeDetection(img))
                {
                    // Subtracting the Roberts edge response darkens edges; the 8-bit subtraction
                    // stops at 0 rather than wrapping.
                    IplImage drawImage = img - edgeImage;         
                    Marshal.Copy(drawImage.ImageData, this.m_ProcessImage, 0, drawImage.ImageSize);
                    Cv.ReleaseImage(drawImage);
                    Marshal.Copy(this.m_ProcessImage, 0, img.ImageData, img.ImageSize);
                }
                Marshal.Copy(img.ImageData, this.m_ProcessImage, 0, img.ImageSize);
            }
            Byte[] mask = new byte[m_ImageSize.Width * m_ImageSize.Height];
            if (this.m_AnalysisParam.m_nDivide == 1)
            {
                Array.Copy(this.m_AnalysisParam.m_Region, mask, m_ImageSize.Width * m_ImageSize.Height);
            }
            else
            {
                // The full-size region is shrunk with Cv.Resize, which can leave values other than
                // 0 and 1 along borders. The test below therefore only asks whether the mask is
                // zero.
                using (IplImage maskimg3 = new IplImage(new CvSize(this.m_ImageSize.Width*this.m_AnalysisParam.m_nDivide, this.m_ImageSize.Height*this.m_AnalysisParam.m_nDivide), BitDepth.U8, 1))
                using (IplImage maskimg2 = new IplImage(new CvSize(this.m_ImageSize.Width, this.m_ImageSize.Height), BitDepth.U8, 1))
                {
                    Marshal.Copy(this.m_AnalysisParam.m_Region, 0, maskimg3.ImageData, maskimg3.ImageSize);
                    Cv.Resize(maskimg3, maskimg2);
                    Marshal.Copy(maskimg2.ImageData, mask, 0, maskimg2.ImageSize);
                }
            }

            for (int h = 0; h < m_ImageSize.Height; h++)
            {
                for (int w = 0; w < m_ImageSize.Width; w++)
                {
                    int lIdx = h * m_ImageSize.Width + w;
                    if (mask[lIdx] == 0)
                        this.m_Image[lIdx] = 0;
                    else if (h == 0 || h == (m_ImageSize.Height - 1) || w == 0 || w == (m_ImageSize.Width - 1))
                        this.m_Image[lIdx] = 0;
                    else
                    {
                        // Inverts the processed value, so dark structures in the bright channel
                        // become high values for the maxima search.
                        this.m_Image[lIdx] = (byte)(byte.MaxValue - this.m_ProcessImage[lIdx]);
                        mask[lIdx] = byte.MaxValue;
                    }
                        
                }
            }

            Equalize(ref this.m_Image, m_ImageSize.Width, m_ImageSize.Height,0);
            using (IplImage changeImage = new IplImage(new CvSize(this.m_ImageSize.Width, this.m_ImageSize.Height), BitDepth.U8, 1))
            {
                Marshal.Copy(mask, 0, changeImage.ImageData, changeImage.ImageSize);
                Marshal.Copy(this.m_Image, 0, changeImage.ImageData, changeImage.ImageSize);
                // Otsu picks the cut itself; the 0 passed as threshold is ignored, and every pixel
                // ends up as 0 or 255.
                Cv.Threshold(changeImage, changeImage, 0d, 255d, ThresholdType.Otsu);
                Marshal.Copy(changeImage.ImageData, this.m_Image, 0, changeImage.ImageSize);
            }
            mask = null;
            return true;
        }

       
        /// <summary>
        /// Labels 8-connected 255 pixels by flood fill from every interior pixel in scan order.
        /// Stack.First() returns the top element, so it matches the Pop that follows. The seed
        /// pixel always takes the new label, even when it is background or already labelled.
        /// nNumber is a byte starting at 100, so after 155 increments it wraps from 255 to 0 and
        /// labels repeat.
        /// </summary>
        private void Labeling(byte[] InputImage,out Byte[] resultImage, int nWidth, int nHeight)
        {
            resultImage = new Byte[nWidth * nHeight];

            Stack<Point> s = new Stack<Point>();
            byte nNumber = 100;
            for (Int32 h = 1; h < nHeight - 1; h++)
            {
                for (Int32 w = 1; w < nWidth - 1; w++)
                {
                    nNumber++;
                    s.Push(new Point(w, h));
                    while (s.Count > 0)
                    {
                        Int32 currentY = s.First().Y;
                        Int32 currentX = s.First().X;
                        s.Pop();
                        resultImage[nWidth * currentY + currentX] = nNumber;

                        for (Int32 i = currentY - 1; i <= currentY + 1; i++)
                        {
                            if (i >= 0 && i < nHeight)
                            {
                                for (Int32 j = currentX - 1; j <= currentX + 1; j++)
                                {
                                    if (j >= 0 && j < nWidth)
                                    {
                                        if (InputImage[nWidth * i + j] == byte.MaxValue && resultImage[nWidth * i + j] == 0)
                                        {
                                            s.Push(new Point(j, i));
                                            resultImage[nWidth * i + j] = nNumber;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        

        /*Image input processing*/
        public bool GetFindMaxima(Byte[] Image)
        {
            if (Image == null)
                return false;
            

            // nMax serves as the lower cut and nMin as the upper cut throughout this method.
            // Example: nMax 40 and nMin 200 keep the band 41 to 200.
            double nMax = byte.MaxValue;
            double nMin = 0;
            this.m_ProcessImage = new Byte[m_ImageSize.Width * m_ImageSize.Height];
            Array.Copy(this.m_Image, this.m_ProcessImage, m_ImageSize.Width * m_ImageSize.Height);
            double[] histo = null;
            if (this.m_AnalysisParam.m_bStrechHisto[(int)this.m_Channel])
            {
                // Automatic cuts: the lower one is the triangle threshold, lowered to the
                // intermodes threshold when that is smaller and positive, and the upper one is
                // 255.
                if (this.m_AnalysisParam.m_bConfluenceAnalysis[(int)this.m_Channel])
                {
                    Handler.GetHisto(this.m_ProcessImage, this.m_ImageSize.Width, this.m_ImageSize.Height, out histo);

                    nMax = Handler.Triangle(histo);
                    int nMaxOtsu = Handler.Otsu(histo);
                    int nMaxInter = Handler.Intermodes(histo);
                    histo = null;
                    if ( nMax > nMaxInter && nMaxInter > 0)
                        nMax = nMaxInter;
                    
                    nMin = byte.MaxValue;
                }
                else
                {
                    nMax = this.m_AnalysisParam.m_nStrechHistoMin[(int)this.m_Channel];
                    nMin = this.m_AnalysisParam.m_nStrechHistoMax[(int)this.m_Channel];
                    // In automatic mode the manual lower cut is raised to the triangle threshold
                    // whenever that threshold is higher.
                    if (this.m_AnalysisParam.m_bStrechHistoAuto[(int)this.m_Channel])
                    {
                        Handler.GetHisto(this.m_ProcessImage, this.m_ImageSize.Width, this.m_ImageSize.Height, out histo);
                        
                        double npre_Nmin = Handler.Triangle(histo);
                        if(nMax < npre_Nmin)
                            nMax = npre_Nmin;
                    }
                }
            }
            else
            {
                using (IplImage img = new IplImage(new CvSize(this.m_ImageSize.Width, this.m_ImageSize.Height), BitDepth.U8, 1))
                {
                    Marshal.Copy(this.m_ProcessImage, 0, img.ImageData, img.ImageSize);
                    // MinMaxLoc's second out value, the image maximum, lands in nMin as the upper
                    // cut. The first out value is then overwritten with the triangle threshold.
                    img.MinMaxLoc(out nMax, out nMin);
                    
                }
                Handler.GetHisto(this.m_ProcessImage, this.m_ImageSize.Width, this.m_ImageSize.Height, out histo);

                nMax = Handler.Triangle(histo);
            }

            // Rejects images whose band is narrower than 40 grey levels. Example: triangle 120 and
            // maximum 150 give 30, so the method returns false before any result list is created.
            if(!this.m_AnalysisParam.m_bStrechMaxZero[(int)this.m_Channel] && Math.Abs(nMin - nMax) < 40)
                return false;

            this.m_AnalysisParam.m_AnalysisRes[(int)this.m_Channel] = new List<ClassMaximaInfo>();
            int nCells = 0;
            if (this.m_AnalysisParam.m_bStrechHisto[(int)this.m_Channel])
            {
                // The stretch loop zeroes pixels at or below the lower cut. Pixels above the upper
                // cut are zeroed or clamped to it. In-band pixels become 255 and are counted in
                // confluence mode, and are left unchanged otherwise.
                float fScale = 255f / (float)(nMin - nMax);
                for (int h = 0; h < m_ImageSize.Height; h++)
                {
                    for (int w = 0; w < m_ImageSize.Width; w++)
                    {

                        int nIdx = ClassFindMaxima.CoordsToIndex(w, h, this.m_ImageSize.Width);
                        if (this.m_ProcessImage[nIdx] - nMax > 0)
                        {
                            if (this.m_ProcessImage[nIdx] > nMin)
                            {
                                if (this.m_AnalysisParam.m_bStrechMaxZero[(int)this.m_Channel])
                                    this.m_ProcessImage[nIdx] = 0;
                                else
                                    this.m_ProcessImage[nIdx] = (byte)nMin;
                            }
                            else
                            {
                                if (this.m_AnalysisParam.m_bConfluenceAnalysis[(int)this.m_Channel])
                                {
                                    this.m_ProcessImage[nIdx] = byte.MaxValue;
                                    nCells++;
                                }
                            }
                        }
                        else
                             this.m_ProcessImage[nIdx] = 0;
                    }
                }

            }
            // Confluence analysis needs at least 1000 in-band pixels. nCells is only counted
            // inside the stretch loop, so confluence without stretching always returns false here.
            if (this.m_AnalysisParam.m_bConfluenceAnalysis[(int)this.m_Channel] && nCells < 1000)
            {
                return false;
            }

            
            if (this.m_AnalysisParam.m_bRemoveBG[(int)this.m_Channel])
                RollingBallBackground(ref this.m_ProcessImage, m_ImageSize.Width, m_ImageSize.Height, 50d, true, false, true, true, false);
            if (this.m_AnalysisParam.m_bEqualize[(int)this.m_Channel])
                Equalize(ref this.m_ProcessImage, m_ImageSize.Width, m_ImageSize.Height);
            if (this.m_AnalysisParam.m_bDPhase[(int)this.m_Channel])
                Handler.GetDPhase8ImageDraw(ref this.m_ProcessImage, this.m_ImageSize, this.m_AnalysisParam.m_nDivide == 1 ? 7 : 10, this.m_Channel);

            using (IplImage img2 = new IplImage(new CvSize(this.m_ImageSize.Width, this.m_ImageSize.Height), BitDepth.U8, 1))
            {
                Marshal.Copy(this.m_ProcessImage, 0, img2.ImageData, img2.ImageSize);
                if(this.m_AnalysisParam.m_bEdge[(int)this.m_Channel])
                {
                    using (IplImage edgeImage = Handler.RobertsEdgeDetection(img2))
                    {
                        // Subtracts twice the Roberts edge response. OpenCV's 8-bit addition and
                        // subtraction saturate, so strong edges drop to 0 instead of wrapping.
                        IplImage drawImage = img2 - (edgeImage + edgeImage);
                        Marshal.Copy(drawImage.ImageData, this.m_ProcessImage, 0, drawImage.ImageSize);
                        Cv.ReleaseImage(drawImage);
                        Marshal.Copy(this.m_ProcessImage, 0, img2.ImageData, img2.ImageSize);
                    }
                }
                if(this.m_AnalysisParam.m_bSmooth[(int)m_Channel])
                {
                    // Gaussian kernel sizes: 15 for bright, 21 for other channels after phase
                    // processing and 19 otherwise. A 9-wide median follows in every case.
                    if (this.m_Channel == CHANNEL.BRIGHT)
                        Cv.Smooth(img2, img2, SmoothType.Gaussian, 15);
                    else
                        Cv.Smooth(img2, img2, SmoothType.Gaussian, this.m_AnalysisParam.m_bDPhase[(int)this.m_Channel] ? 21 : 19);
                    Cv.Smooth(img2, img2, SmoothType.Median, 9);

                }
                // The filtered image is copied out before the in-place Otsu call, so
                // m_ProcessImage keeps its grey levels. The Otsu value is then replaced by the
                // triangle threshold below.
                Marshal.Copy(img2.ImageData, this.m_ProcessImage, 0, img2.ImageSize);
                this.m_Threshold = CvInvoke.cvThreshold(img2.CvPtr, img2.CvPtr, 0d, 255d, ThresholdType.Otsu);
            }
            
            Handler.GetHisto(this.m_ProcessImage, this.m_ImageSize.Width, this.m_ImageSize.Height,out histo);
            this.m_Threshold = Handler.Triangle(histo);
            //FindMaxima
            m_globalMin = byte.MaxValue;
            m_globalMax = 0;
            for (int h = 0; h < m_ImageSize.Height; h++)
            {
                for (int w = 0; w < m_ImageSize.Width; w++)
                {
                    int lIdx = ClassFindMaxima.CoordsToIndex(w, h, this.m_ImageSize.Width);
                    if (m_globalMin > this.m_ProcessImage[lIdx])
                        m_globalMin = this.m_ProcessImage[lIdx];
                    if (m_globalMax < this.m_ProcessImage[lIdx])
                        m_globalMax = this.m_ProcessImage[lIdx];

                }
            }

            // Lowers the threshold by a millionth of the range: a range of 255 takes off 0.000255.
            // The result is clamped at 0.
            this.m_Threshold = this.m_Threshold - ((m_globalMax - m_globalMin) * 0.000001);
            if (this.m_Threshold < 0)
                this.m_Threshold = 0;



            // The candidates are collected before m_MaxSortingError and the new m_MarkImage are
            // set. AnalyzeAndMarkMaxima, which runs next, needs all three.
            m_maxPoints = this.GetSortedMaxPoints();
            m_MaxSortingError = 1.1f * ((m_globalMax - m_globalMin) / 2000000000.0f);
            this.m_MarkImage = new Byte[m_ImageSize.Width * m_ImageSize.Height];
            this.m_AnalysisParam.m_AnalysisRes[(int)this.m_Channel] = this.AnalyzeAndMarkMaxima();
            return this.m_AnalysisParam.m_AnalysisRes[(int)this.m_Channel].Count > 0;
        }

        /// <summary>
        /// Marks every pixel at or above m_Threshold that is not at the global minimum and has no
        /// strictly brighter 8-neighbour, so every pixel of a flat top counts. It then packs each
        /// one with its scaled height and sorts them ascending.
        /// </summary>
        public List<ulong> GetSortedMaxPoints()
        {           
            int nCount = 0;
            Byte[] tempTypes = new byte[this.m_ImageSize.Width * this.m_ImageSize.Height];


            float fBestCandi;
            List<ulong> ConfidentLocNoThreshold;
            for (int y = 0; y < this.m_ImageSize.Height; y++)
            {
                int x = 0;
                int nPointIdx = x + y * this.m_ImageSize.Width;
                while (x < this.m_ImageSize.Width)
                {
                    float currPoint = this.m_ProcessImage[ClassFindMaxima.CoordsToIndex(x, y, this.m_ImageSize.Width)];
                    if (currPoint == m_globalMin || currPoint < this.m_Threshold)
                    { }
                    else
                    {
                        bool bIsMaxima = true;


                        // Interior pixels skip the per-direction bounds test; border pixels check
                        // each neighbour with IsWithin.
                        bool benclosed = y != 0 && y != (this.m_ImageSize.Height-1) && x != 0 && x != (this.m_ImageSize.Width-1);
                        for (int d = 0; d < 8; d++)
                        {
                            if ((!benclosed) && (!IsWithin(this.m_ImageSize.Width, this.m_ImageSize.Height, x, y, d)))
                                continue;

                            float nearbyPoint = this.m_ProcessImage[ClassFindMaxima.CoordsToIndex(x + ClassFindMaxima.DIR_X_OFFSET[d], y + ClassFindMaxima.DIR_Y_OFFSET[d], this.m_ImageSize.Width)];
                            if (nearbyPoint > currPoint)
                            {
                                bIsMaxima = false;
                                break;
                            }
                        }
                        if (bIsMaxima)
                        {
                            tempTypes[nPointIdx] = MAXIMUM;
                            nCount++;
                        }
                    }
                    x++;
                    nPointIdx++;
                }
            }


            // The scale maps the data range onto 0 to 2e9, which stays below 2^32 and fits in the
            // upper half of the key. When max equals min, every pixel equals the minimum, so no
            // candidate exists and the infinite scale is never used.
            fBestCandi = (float)(2000000000d / (m_globalMax - m_globalMin));
            ConfidentLocNoThreshold = new List<ulong>();
            for (int y = 0; y < this.m_ImageSize.Height; y++)
            {
                int x = 0;
                int tablePos = x + y * this.m_ImageSize.Width;
                for (; x < this.m_ImageSize.Width; ++x, ++tablePos)
                {
                    if (tempTypes[tablePos] == MAXIMUM)
                    {
                        float value = this.m_ProcessImage[ClassFindMaxima.CoordsToIndex(x, y, this.m_ImageSize.Width)];
                        // Example: min 10, max 210 and value 110 give 100 * 1e7 = 1e9. Equal
                        // heights sort by pixel index, because the index fills the lower 32 bits.
                        ulong nCandi = (ulong)((value - this.m_globalMin) * fBestCandi);
                        nCandi = (nCandi << 32) | (uint)tablePos;
                        ConfidentLocNoThreshold.Add(nCandi);
                    }


                }
            }
            ConfidentLocNoThreshold.Sort();
            tempTypes = null;
            return ConfidentLocNoThreshold;

        }
      
        /// <summary>
        /// Takes candidates from highest to lowest and flood-fills each one's area of pixels within
        /// tolerance of its peak. The area is accepted unless it meets a higher pixel or an earlier
        /// area. Every flooded pixel is marked PROCESSED, so lower candidates inside it are
        /// skipped. Only accepted areas produce a result entry.
        /// </summary>
        public List<ClassMaximaInfo> AnalyzeAndMarkMaxima()
        {
            int nMaxPoints = m_maxPoints.Count;           
            int[] listData = new int[this.m_ImageSize.Width * this.m_ImageSize.Height];          
            List<ClassMaximaInfo> AnalysisRes = new List<ClassMaximaInfo>();
            for (int fMaxCount = nMaxPoints - 1; fMaxCount >= 0; fMaxCount--)
            {
                int nMaxOffset = (int)(m_maxPoints[fMaxCount] & 0xffffffff);
                // Skips a candidate already swallowed by a higher maximum's area, whether that
                // area was accepted or not.
                if ((m_MarkImage[nMaxOffset] & PROCESSED) != 0)
                    continue;

                int currWidth = nMaxOffset % this.m_ImageSize.Width;
                int currHeight = nMaxOffset / this.m_ImageSize.Width;
                byte maxValue = this.m_ProcessImage[ClassFindMaxima.CoordsToIndex(currWidth, currHeight, this.m_ImageSize.Width)];
                Boolean isEdgeMaxima = false;
                // Repeats when a brighter neighbour is found in the area: the flags of that
                // attempt are cleared and the fill restarts from the new peak.
                do
                {
                    listData[0] = nMaxOffset;
                    m_MarkImage[nMaxOffset] |= (byte)(EQUAL | LISTED);
                    int nListCount = 1;
                    int loadOffset = 0;
                    bool isEdge = !(currWidth != 0 && currWidth != (this.m_ImageSize.Width - 1) && currHeight != 0) || currHeight == (this.m_ImageSize.Height - 1);
                    isEdgeMaxima = false;
                    bool bResValidEdge = true;                   
                    double currExactX = currWidth;
                    double currExactY = currHeight;
                    // Counts the start pixel, because its coordinates already seed currExactX and
                    // currExactY.
                    int equalCandiCount = 1; //number of candidate maxima being equal withint tolerance

                    bool bWaterShed = false;

                    // Breadth-first fill: listData doubles as the queue, with nListCount as its
                    // tail and loadOffset as its head.
                    do
                    {
                        int loadOffsetHeight = listData[loadOffset];
                        int loadWidth = loadOffsetHeight % this.m_ImageSize.Width;
                        int loadHeight = loadOffsetHeight / this.m_ImageSize.Width;
                        bool isLoadInside = (loadHeight != 0 && loadHeight != (this.m_ImageSize.Height - 1) && loadWidth != 0 && loadWidth != (this.m_ImageSize.Width - 1));
                        for (int direction = 0; direction < 8; direction++)
                        {
                            int offSet = loadOffsetHeight + m_dirOffset[direction];
                            if ((!isLoadInside) && (!IsWithin(this.m_ImageSize.Width, this.m_ImageSize.Height, loadWidth, loadHeight, direction)))
                                continue;

                            // LISTED stops a pixel from joining twice within one fill.
                            if ((m_MarkImage[offSet] & LISTED) != 0)
                                continue;
                            
                            // Touching an earlier maximum's area invalidates this one. The break
                            // only leaves the direction loop, so the fill still goes on and its
                            // pixels are still claimed.
                            if ((m_MarkImage[offSet] & PROCESSED) != 0)
                            {                               
                                bResValidEdge = false;
                                break;
                            }

                            int neighborWidth = loadWidth + DIR_X_OFFSET[direction];
                            int neighborHeight = loadHeight + DIR_Y_OFFSET[direction];
                            byte neighborValue = this.m_ProcessImage[ClassFindMaxima.CoordsToIndex(neighborWidth, neighborHeight, this.m_ImageSize.Width)];
                            // A neighbour above the peak by more than m_MaxSortingError also
                            // invalidates the area.
                            if (neighborValue > maxValue + m_MaxSortingError)
                            {                              
                                bResValidEdge = false;
                                break;
                            }
                        
                            // Example: peak 200 and tolerance 10 let neighbours from 190 to 200
                            // join; a 189 neighbour stops the fill in that direction.
                            if (neighborValue >= (maxValue - this.m_AnalysisParam.m_nTolerance[(int)this.m_Channel]))
                            {
                                if (neighborValue > maxValue)
                                {                                    
                                    isEdgeMaxima = true;
                                    nMaxOffset = offSet;
                                    maxValue = neighborValue;
                                    currWidth = neighborWidth;
                                    currHeight = neighborHeight;
                                }
                                listData[nListCount++] = offSet;
                                m_MarkImage[offSet] |= LISTED;
                                if (!(neighborWidth != 0 && neighborWidth != (this.m_ImageSize.Width - 1) && neighborHeight != 0) || neighborHeight == (this.m_ImageSize.Height - 1))
                                    isEdge = true;
                                // Pixels equal to the peak are added into the centroid used to
                                // choose the representative point.
                                if (neighborValue == maxValue)
                                {
                                    m_MarkImage[offSet] |= EQUAL;
                                    currExactX += neighborWidth;
                                    currExactY += neighborHeight;
                                    equalCandiCount += 1;                                   
                                }
                                
                            }
                        }
                        if (bWaterShed)
                        {
                            break;
                        }
                        loadOffset++;
                    } while (loadOffset < nListCount);
                    if (isEdgeMaxima)
                    {
                        // Clears all flags of the listed pixels. None of them were PROCESSED
                        // before, since a PROCESSED neighbour is never listed.
                        loadOffset = 0;
                        for (; loadOffset < nListCount; loadOffset++)
                            m_MarkImage[listData[loadOffset]] = 0;
                    }
                    else
                    {
                        // An accepted area keeps EQUAL on its peak pixels and drops only LISTED;
                        // an invalid area loses both.
                        int cleanMask = ~(bResValidEdge ? LISTED : (LISTED | EQUAL));
                        currExactX /= equalCandiCount;
                        currExactY /= equalCandiCount;                       
                        // Starting value for the smallest squared distance to the centroid, larger
                        // than any distance in the image.
                        double nCompareDis = 100000000000000000000.0; //huge

                        int candiMaxInx = 0;
                        double currSumDir = 0;
                        double currMaxValue = 0;
                        ClassMaximaInfo mClassMaximaInfo = new ClassMaximaInfo();
                        loadOffset = 0;
                        for (; loadOffset < nListCount; loadOffset++)
                        {
                            int equalOffsetHeight = listData[loadOffset];
                            int equalWidth = equalOffsetHeight % this.m_ImageSize.Width;
                            int equalHeight = equalOffsetHeight / this.m_ImageSize.Width;
                            m_MarkImage[equalOffsetHeight] = (byte)(m_MarkImage[equalOffsetHeight] & cleanMask);
                            m_MarkImage[equalOffsetHeight] |= PROCESSED;
                            if (bResValidEdge)
                            {
                                m_MarkImage[equalOffsetHeight] |= MAX_AREA;
                                if (this.m_AnalysisParam.m_bIndex)
                                {
                                    // Each history entry holds a source-coordinate point. With
                                    // m_nDivide above 1 the scaled corner is followed by all
                                    // pixels of its block.
                                    ClassMaximaInfo tempsub = new ClassMaximaInfo();
                                    tempsub.Position2 = new Point(equalWidth * this.m_AnalysisParam.m_nDivide, equalHeight * this.m_AnalysisParam.m_nDivide);
                                    mClassMaximaInfo.PositionHis.Enqueue(tempsub);     
                                    if (this.m_AnalysisParam.m_nDivide != 1)
                                    {
                                        for (int h = 0; h < this.m_AnalysisParam.m_nDivide; h++)
                                        {
                                            for (int w = 0; w < this.m_AnalysisParam.m_nDivide; w++)
                                            {
                                                ClassMaximaInfo tempsub2 = new ClassMaximaInfo();
                                                tempsub2.Position2 = new Point((equalWidth * this.m_AnalysisParam.m_nDivide) + w, (equalHeight * this.m_AnalysisParam.m_nDivide) + h);
                                                mClassMaximaInfo.PositionHis.Enqueue(tempsub2);     
                                            }
                                        }
                                    }
                                }
                                // Picks the peak pixel closest to the centroid of the peak pixels.
                                // Example: peaks at (10,5), (11,5) and (12,5) have centroid
                                // (11,5), so (11,5) is chosen.
                                if ((m_MarkImage[equalOffsetHeight] & EQUAL) != 0)
                                {
                                    double nDir = (currExactX - equalWidth) * (currExactX - equalWidth) + (currExactY - equalHeight) * (currExactY - equalHeight);
                                    if (nDir < nCompareDis)
                                    {
                                        nCompareDis = nDir;
                                        candiMaxInx = loadOffset;
                                    }
                                }


                                // Value comes from m_Image, the prepared channel, and not from the
                                // filtered image the search ran on.
                                currSumDir += m_Image[equalOffsetHeight];
                                if (currMaxValue < m_Image[equalOffsetHeight])
                                    currMaxValue = m_Image[equalOffsetHeight];
                            }
                        }
                        if (bResValidEdge)
                        {
                            int nCandi = listData[candiMaxInx];
                            m_MarkImage[nCandi] |= MAX_POINT;
                            int nCurrWidth = nCandi % this.m_ImageSize.Width;
                            int nCurrHeight = nCandi / this.m_ImageSize.Width;
                            mClassMaximaInfo.Position2 = new Point(nCurrWidth, nCurrHeight);
                            mClassMaximaInfo.nSize = nListCount;
                            mClassMaximaInfo.Value = (int)currMaxValue;
                            AnalysisRes.Add(mClassMaximaInfo);
                        }



                    }

                } while (isEdgeMaxima);


            }
            return AnalysisRes;
        }
    
        /// <summary>
        /// Needs a previous GetFindMaxima run, which provides m_ProcessImage, m_MarkImage,
        /// m_maxPoints and the global range. It builds an 8-bit level image, flattens rejected
        /// maxima, fills the watershed and keeps only the filled 255 pixels. It returns null when
        /// either buffer is missing.
        /// </summary>
        public Byte[] GetSegmented()
        {
            if (this.m_Threshold < 0)
                this.m_Threshold = 1;

            if (this.m_ProcessImage == null || this.m_MarkImage == null)
                return null;
            else
            {
                 Byte[] pixels = Make8bit(this.m_ProcessImage, this.m_MarkImage, this.m_ImageSize.Width, this.m_ImageSize.Height,this.m_globalMin,this.m_globalMax,this.m_Threshold);

                CleanupMaxima(ref pixels, ref this.m_MarkImage, ref this.m_maxPoints, this.m_ImageSize.Width, this.m_ImageSize.Height, m_dirOffset);
                if(WatershedSegment(ref pixels, this.m_ImageSize.Width, this.m_ImageSize.Height,this.m_dirOffset, this.intEncodeShift, this.intEncodeXMask, this.intEncodeYMask )!= true)
                    return null;
                WatershedPostProcess(ref pixels, this.m_ImageSize.Width, this.m_ImageSize.Height, this.m_Threshold); 

                return pixels;
            }
        }

        #region Fiji-FindMaxima methods
        //The x and y directions of the 8     
        //  3  4  5
        //  2     6
        //  1  0  7

        private int[] MakeDirectionOffsets(int width, int height)
        {
            // Finds the smallest power of two w, at least 2, that is not below the width, and uses
            // its bit count to pack x and y into one int. Example: width 692 gives w 1024, shift
            // 10 and XMask 1023. height shifted left by the shift must stay below 2^31.
            int n = 0;
            int w = 1;
            do
            {
                n++;
                w *= 2;
            } while (w < width);
            this.intEncodeXMask = w - 1;
            this.intEncodeYMask = ~this.intEncodeXMask;
            this.intEncodeShift = n;
            // Offsets follow the clockwise direction order of DIR_X_OFFSET and DIR_Y_OFFSET,
            // starting straight up.
            int offset0 = -width;
            int offset1 = -width + 1;
            int offset2 = 1;
            int offset3 = width + 1;
            int offset4 = width;
            int offset5 = width - 1;
            int offset6 = -1;
            int offset7 = -width - 1;
            return new int[] { offset0, offset1, offset2, offset3, offset4, offset5, offset6, offset7 };
        }

        /// <summary>
        /// Tells whether the neighbour in the given direction lies inside the image. Interior
        /// pixels never need this check.
        /// </summary>
        private static bool IsWithin(int width, int height, int x, int y, int direction)
        {
            int lastColumn = width - 1;
            int lastRow = height - 1;
            switch (direction)
            {
                case 0: return y > 0;
                case 1: return x < lastColumn && y > 0;
                case 2: return x < lastColumn;
                case 3: return x < lastColumn && y < lastRow;
                case 4: return y < lastRow;
                case 5: return x > 0 && y < lastRow;
                case 6: return x > 0;
                case 7: return x > 0 && y > 0;
                default: return false;
            }
        } // isWithin

        /// <summary>
        /// Row-major index; stride must be the row width in pixels.
        /// </summary>
        public static int CoordsToIndex(int x, int y, int stride)
        {
            return stride * y + x;
        }

        /// <summary>
        /// Maps the data into watershed levels: maximum areas become 255 and pixels below threshold
        /// become 0. The rest go to 1 plus the rounded scaled value, capped halfway between
        /// threshold and globalMax. Example: threshold 100 and globalMax 200 give globmin about
        /// 99.80 and scale 2.53; 120 maps to 52, 150 maps to 128, which is then capped to 150, and
        /// 100 maps to 1.
        /// </summary>
        private static byte[] Make8bit(byte[] Image, byte[] types, int width, int height,float globalMin,float globalMax, double threshold)
        {
            //make an 8-bit image from a mask, in which each maximum has a value equal to the (thresholded) data pixel value there
            //the level of peaks might get thresholded (half way between their data pixel level and the background.
            double globmax = threshold;
            double globmin = globmax - ((globalMax - globmax) * 0.001975284584980237);
            double datascale = (double)(byte.MaxValue - 2.0) / ((double)globalMax - globmax);
            byte[] pixelsOut = new byte[width * height];

            for (int y = 0, s = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x, ++s)
                {
                    float currPoint = Image[ClassFindMaxima.CoordsToIndex(x, y, width)];
                    if ((types[s] & MAX_AREA) != 0)      //maximum areas are set to 255
                        pixelsOut[s] = 255;
                    else
                    {
                        if (currPoint < threshold)       //non maxima below threshold are set to 0
                            pixelsOut[s] = 0;                  
                        else
                        {
                            long nOut = 1 + (long)(Math.Round((currPoint - globmin) * datascale));
                            if (nOut < 1)
                                pixelsOut[s] = 1;
                            else
                            {
                                pixelsOut[s] = (byte)(nOut & 0xff);
                                if (pixelsOut[s] > threshold)
                                    pixelsOut[s] = (byte)(threshold + ((double)(globalMax - threshold) / 2));
                            }
                        }
                    }
                }//for x
            }//for y        

            return pixelsOut;
        }

        /// <summary>
        /// For each candidate not already in an accepted area or eliminated, lowers a level from
        /// its height and grows the set of connected pixels at or above that level. Growth stops at
        /// the first level where the set touches a maximum area, or an eliminated pixel at that
        /// level. The pixels gathered before that level are set to it and marked ELIMINATED.
        /// </summary>
        private static void CleanupMaxima(ref Byte[] pixels, ref Byte[] types, ref List<ulong> maxPoints, int width, int height, int[] dirOffset)
        {
            int nMaxPoints = maxPoints.Count;
            int[] listData = new int[width * height];
            for (int inxMax = nMaxPoints - 1; inxMax >= 0; inxMax--)
            {
                int nMaxOffset = (int)(maxPoints[inxMax] & 0xffffffff);
                if ((types[nMaxOffset] & (MAX_AREA | ELIMINATED)) != 0) //already processed
                    continue;

                int pixMax = pixels[nMaxOffset] & 0xff;   //current watershed barrier
                // The loop lowers level before using it, so the first pass runs at the candidate's
                // own height.
                int level = pixMax + 1;                 // start one higher
                listData[0] = nMaxOffset;
                types[nMaxOffset] |= LISTED;
                int nListCount = 1;
                int nListStart = 1;
                int loopPos = 0;
                bool finalLoop = false;
                while (!finalLoop && level > 0)
                {
                    // Example: a candidate at 80 ringed by 75s that reach a maximum area finds
                    // nothing from 80 down to 76. At 75 the ring joins, and a ring pixel meets the
                    // area, ending the search. Only the candidate, listed before level 75, is set
                    // to 75.
                    level--;
                    nListStart = nListCount;
                    loopPos = 0;
                    do
                    {
                        int candPixel = listData[loopPos];  //take out the current candidate               
                        int x = candPixel % width;
                        int y = candPixel / width;
                        bool isInside = (y != 0 && y != (height - 1) && x != 0 && x != (width - 1));
                        for (int d = 0; d < 8; d++)
                        {
                            int offset = candPixel + dirOffset[d];
                            if ((!isInside) && (!IsWithin(width, height, x, y, d)))
                                continue;

                            if ((types[offset] & LISTED) != 0) //not counted yet
                                continue;

                            // Reaching an accepted area, or an eliminated pixel no lower than the
                            // current level, ends the search.
                            if (((types[offset] & MAX_AREA) != 0) || (((types[offset] & ELIMINATED) != 0) && (pixels[offset] & 0xff) >= level))
                            {
                                finalLoop = true;
                                break;
                            }
                            if ((pixels[offset] & 0xff) >= level && ((types[offset] & ELIMINATED) == 0))
                            {
                                listData[nListCount] = offset;
                                nListCount++;
                                types[offset] |= LISTED;
                            }
                        }
                        if (finalLoop)
                            break;

                        loopPos++;                        
                    } while (loopPos < nListCount);
                }
                loopPos = 0;
                // LISTED must be cleared from every gathered pixel, including those of the final
                // level, before the next candidate uses the flags.
                for (; loopPos < nListCount; loopPos++)
                    types[listData[loopPos]] = (byte)(types[listData[loopPos]] & ~LISTED);
                loopPos = 0;
                for (; loopPos < nListStart; loopPos++)
                {
                    int co = listData[loopPos];
                    pixels[co] = (byte)level;
                    types[co] |= ELIMINATED;
                }
            } //for (maxCount = ...(all maxima)
        } // CleanupMaxima

        /// <summary>
        /// Grows the 255 basins downward through the levels 254 to 1. Pixels are first
        /// bucket-sorted by level; each level is then filled in directional passes that add a point
        /// only when the fate table allows it for its current 255-neighbours. Points left over move
        /// down to the next non-empty level. It always returns true.
        /// </summary>
        private static bool WatershedSegment(ref Byte[] pixels, int width, int height, int[] dirOffset, int intEncodeShift, int intEncodeXMask, int intEncodeYMask)
        {
            
           int[] histogram = ClassFindMaxima.GetHistogram(pixels, width, height);            
           int nPoints = width * height - histogram[0] - histogram[255];           
            int[] pointOrder = new int[nPoints];
            int maxpix = 0;
            int maxlevel = 0;
            int xyCoordSum = 0;
            int[] levelStart = new int[256];
            // Counting sort: levelStart[v] is where level v begins in pointOrder. Example: three
            // pixels at level 1 and five at level 2 put level 2 at offset 3.
            for (int i = 1; i < 255; ++i)
            {
                levelStart[i] = xyCoordSum; //cumulative sum of histogram
                xyCoordSum += histogram[i];
                if (histogram[i] > 0)
                    maxpix = i;
                if (histogram[i] > maxlevel)
                    maxlevel = histogram[i];
            }
            int[] levelFillOffset = new int[maxpix + 1];
            for (int y = 0, offset = 0; y < height; y++)
                for (int x = 0; x < width; x++, offset++)
                {
                    int v = pixels[offset] & 255;
                    if (v > 0 && v < 255)
                    {
                        xyCoordSum = levelStart[v] + levelFillOffset[v];
                        // Coordinates are packed as x plus y shifted by intEncodeShift, matching
                        // the masks from MakeDirectionOffsets.
                        pointOrder[xyCoordSum] = x | (y << intEncodeShift);
                        levelFillOffset[v]++;
                    }
                }

            // Scratch list for the points that ProcessLevel sets in one pass.
            int[] newBasinList = new int[System.Math.Min(maxlevel, (width * height + 2) / 3)];

            int[] flag = ClassFindMaxima.MakeFateTable();
            // Order in which the eight direction passes are tried; each pass index picks one bit
            // of the fate table.
            int[] xOrder = { 7, 3, 1, 5, 0, 4, 2, 6 };
            for (int level = maxpix; level >= 1; --level)
            {
                int nPointsInLevel = levelFillOffset[level];
                int pass = 0;
                while (nPointsInLevel > 0 && pass < 8) //several passes may be needed for all points to find a nbh
                {
                    int keptInLevel = 0; //number of points kept at this level
                    int doPass = 0;
                    int temp;
                    // A productive pass resets the counter, so the level is only given up after at
                    // least eight consecutive passes that set no point.
                    do
                    {
                        temp = ClassFindMaxima.ProcessLevel(xOrder[doPass % 8], ref pixels, width, height, flag, levelStart[level], nPointsInLevel, pointOrder, newBasinList, intEncodeShift, intEncodeXMask, intEncodeYMask);
                        nPointsInLevel -= temp;
                        keptInLevel += temp;
                        if (temp > 0)
                            pass = 0;
                        ++doPass;
                    } while (nPointsInLevel > 0 && pass++ < 8);
                }
                // Leftover points keep their order and are appended to the next lower non-empty
                // level, or to level 1. A point is carried down only if it lies on the border or
                // touches a 0 pixel; other leftovers drop out here.
                if (nPointsInLevel > 0 && level > 1) //put remaining points to lower levels, keep order
                {
                    int newLevel = level;
                    do
                    {
                        newLevel--;
                    } while (newLevel > 1 && levelFillOffset[newLevel] == 0); //search nonempty levels
                    if (newLevel > 0)
                    {
                        // Writes start at the end of the lower level's points, which is at or
                        // before the read position in this level's slot. They never advance faster
                        // than the reads, so compacting in place is safe.
                        int levelEnd = levelStart[newLevel] + levelFillOffset[newLevel];

                        for (int i = 0, offset = levelStart[level]; i < nPointsInLevel; i++, offset++)
                        {
                            int co = pointOrder[offset];
                            int x = co & intEncodeXMask;
                            int y = (co & intEncodeYMask) >> intEncodeShift;
                            int loadOffset = x + y * width;
                            bool isInside = (y != 0 && y != (height - 1) && x != 0 && x != (width - 1));
                            bool keepPoint = false;
                            if (!isInside)
                                keepPoint = true;
                            else
                            {
                                for (int d = 0; d < 8; d++)
                                {
                                    if (IsWithin(width, height, x, y, d) && pixels[loadOffset + dirOffset[d]] == 0)
                                    {
                                        keepPoint = true;
                                        break;
                                    }
                                } // for all neighbor directions
                            }
                            if (keepPoint)
                            {
                                pointOrder[levelEnd] = co;
                                levelEnd++;
                            }

                        }//for all kept points
                        levelFillOffset[newLevel] = levelEnd - levelStart[newLevel];
                    } // if lower level found
                } // if points remain
            } // for all levels
            return true;
        }//WatershedSegment

        /// <summary>
        /// Turns everything except filled basins into 0, so only 255 regions remain.
        /// </summary>
        private static void WatershedPostProcess(ref Byte[] pixels, int width, int height, double Threshold)
        {
            int nPixels = width * height;
            for (int i = 0; i < nPixels; i++)
                if ((pixels[i] & 255) < 255)
                    pixels[i] = 0;
        }//WatershedPostProcess
        
        /// <summary>
        /// For each pattern of filled 8-neighbours, says in which direction passes a point may be
        /// filled. An entry is 0 when filling would merge separate basins. Example: only the upper
        /// neighbour filled gives 16, so pass 4 sets it. Upper and lower filled gives 0, so the
        /// point stays as a dividing line.
        /// </summary>
        private static int[] MakeFateTable()
        {
            //lookup table for maxfinding and segmentation.         
            int[] table = new int[256];
            bool[] nbh8 = new bool[8]; //8 neighbors
            for (int i = 0; i < 256; i++)
            {
                int code = i;
                //bit 7 6 5 4 3 2 1 0 represent neighbors 128 64 32 16 8 4 2 1
                //true if neighbor in byte code is >0
                for (int nn = 0, nn2 = 1; nn < 8; nn++)
                {
                    // Bit n of the code stands for the neighbour in direction n, the same order
                    // ProcessLevel uses when it builds the code.
                    nbh8[nn] = ((code & nn2) == nn2);
                    nn2 += nn2;
                }
                //bit 0..7 set if neighbor = 0 (for maxima analysis)
                for (int nn = 0, nn2 = 1; nn < 8; nn++)
                {
                    // Pass nn may set the point when the neighbour opposite direction nn is
                    // filled.
                    if (nbh8[(nn + 4) % 8])
                        table[i] |= nn2;
                    nn2 = nn2 + nn2;
                }

                //Fulfill requirements as in these examples (X = dontcare):
                //EXAMPLE 1:           EXAMPLE 2:                   EXAMPLE 3:    
                //0 1 0                0 1 0                        1 1 0
                //0 -> 1 0 1           0 -> 1 X 1                   1 -> 1 1 X   
                //0 1 0                0 1 1                        X 0 0        
                for (int nn = 0; nn < 8; nn += 2)
                    if (nbh8[nn])
                    {
                        // A filled edge neighbour also counts its two diagonal companions as
                        // filled before the ring is checked.
                        nbh8[(nn + 1) % 8] = true;   //cast a blocking ray to both sides
                        nbh8[(nn + 7) % 8] = true;   //which requires at least 1 empty pixel
                    }
                int xor_nbr = 0;
                // Counts changes between filled and empty around the ring; two changes mean one
                // connected arc of filled neighbours.
                for (int nn = 0, nn2 = 1; nn < 8; nn++)
                {
                    if (nbh8[nn] != nbh8[(nn + 1) % 8])
                        xor_nbr++;
                }
                // Four or more changes mean at least two separate arcs, so the point is never
                // filled.
                if (xor_nbr >= 4)   //multiple threads
                    table[i] = 0;
            }//for i         
            return table;
        }//MakeFateTable

        /// <summary>
        /// Checks every remaining point of one level against the fate table for one pass. Points
        /// that may be filled are collected and set to 255 only after the scan, so they do not
        /// affect other points in the same pass. The rest are moved to the front of the level's
        /// slot in their original order. The return value is the number set, and the caller shrinks
        /// the level count by it.
        /// </summary>
        private static int ProcessLevel(int pass, ref Byte[] pixels, int width, int height, int[] fateTable, int levelStart, int levelNPoints,
                                    int[] coordinates, int[] setPointList, int intEncodeShift, int intEncodeXMask, int intEncodeYMask)
        {
            //try to condense with a few next levels. return number of points in this level detected and condensed
            int widthTemp = width - 1;
            int heightTemp = height - 1;
            int nPointsSet = 0;
            int nPointsCopied = 0;
            for (int i = 0, co = levelStart; i < levelNPoints; i++, co++)
            {
                int templCoords = coordinates[co];
                int x = templCoords & intEncodeXMask;
                int y = (templCoords & intEncodeYMask) >> intEncodeShift;
                int loadOffset = x + y * width;
                int nbhFlag = 0;
                // Each bit is toggled at most once, so the XOR works as OR here. The bounds tests
                // keep border points from reading outside the image.
                if (y > 0 && (pixels[loadOffset - width] & 255) == 255)
                    nbhFlag ^= 1;
                if (x < widthTemp && y > 0 && (pixels[loadOffset - width + 1] & 255) == 255)
                    nbhFlag ^= 2;
                if (x < widthTemp && (pixels[loadOffset + 1] & 255) == 255)
                    nbhFlag ^= 4;
                if (x < widthTemp && y < heightTemp && (pixels[loadOffset + width + 1] & 255) == 255)
                    nbhFlag ^= 8;
                if (y < heightTemp && (pixels[loadOffset + width] & 255) == 255)
                    nbhFlag ^= 16;
                if (x > 0 && y < heightTemp && (pixels[loadOffset + width - 1] & 255) == 255)
                    nbhFlag ^= 32;
                if (x > 0 && (pixels[loadOffset - 1] & 255) == 255)
                    nbhFlag ^= 64;
                if (x > 0 && y > 0 && (pixels[loadOffset - width - 1] & 255) == 255)
                    nbhFlag ^= 128;
                int passWay = 1 << pass;
                if ((fateTable[nbhFlag] & (passWay)) == (passWay))
                {
                    setPointList[nPointsSet++] = loadOffset;
                }
                else
                    coordinates[levelStart + nPointsCopied++] = templCoords;
            }
            for (int i = 0; i < nPointsSet; i++)
                pixels[setPointList[i]] = 255;
            return nPointsSet;
        }

        /// <summary>
        /// Counts pixels per grey level over width*height; the array must hold at least that many
        /// bytes.
        /// </summary>
        private static int[] GetHistogram(byte[] pixels, int width, int height)
        {
            int[] histogram = new int[256];
            int offset;
            int y = 0;
            for (; y < height; y++)
            {
                offset = y * width;
                for (int x = 0; x < width; x++)
                {
                    int pixel = pixels[offset++] & 255;
                    histogram[pixel]++;
                }
            }

            return histogram;
        } // GetHistogram
        #endregion

        #region My StretchImage

        private static double defaultSaturated = 0.35;
        /// <summary>
        /// Clamps saturated to the range 0 to 100. Because equalize is fixed to false, this always
        /// stretches and normalizes.
        /// </summary>
        public static void ContrastEnhancer(ref Byte[] Image, int width, int height, double saturated)
        {
            bool normalize = true;
            bool equalize = false;


            if (saturated < 0)
                saturated = 0;
            if (saturated > 100)
                saturated = 100;

            if (equalize)
                Equalize(ref Image, width, height);
            else
                StretchHistogram(ref Image, width, height, saturated, normalize);
        }

      
        /// <summary>
        /// Remaps the image through a square-root weighted cumulative histogram and returns the new
        /// value of level th. Example: 4 pixels at 0 and 9 at 100 give weights 2 and 3, a total of
        /// 2 + 2*3 = 8 and a scale of 255/8. Level 100 becomes round(5 * 31.875) = 159, and levels
        /// 1 to 99 become 64.
        /// </summary>
        private static int Equalize(ref Byte[] Image, int width, int height, byte th = 0)
        //return histogram
        {
            int[] histogram = GetHistogram(Image, width, height);
            int max = byte.MaxValue;
            int hmax = byte.MaxValue;

            //Calculate a look-up table for modified (blocked) equalization.
            double wValue = GetWeightedValue(histogram, 0);
            for (int i = 1; i < max; i++)
                wValue += 2.0 * GetWeightedValue(histogram, i);
            wValue += GetWeightedValue(histogram, max);
            double scale = hmax / wValue;
            int[] modifiedHist = new int[hmax + 1];
            modifiedHist[0] = 0; // ensure our special 0 -> 0 mapping

            // Each level adds half its weight before and half after its own entry, so a level maps
            // to the middle of its share of the scale.
            wValue = GetWeightedValue(histogram, 0);  // y = 0
            for (int i = 1; i < max; i++)  // omit first and last
            {
                double h = GetWeightedValue(histogram, i);
                wValue += h;
                modifiedHist[i] = (int)Math.Round(wValue * scale);
                wValue += h;
            }

            // Levels 0 and 255 always map to themselves.
            modifiedHist[max] = max;

            // apply
            ApplyTable(ref Image, width, height, modifiedHist);
            return modifiedHist[th];
        }

        /// <summary>
        /// Finds cut levels that ignore saturated percent of the pixels, split between the dark and
        /// bright ends, and then stretches linearly between them. Nothing changes when the upper
        /// cut is not above the lower one.
        /// </summary>
        public static void StretchHistogram(ref Byte[] Image, int width, int height, double saturated, bool bNormalize)
        {
            double pixelCount = 0;
            int[] stats = GetStatistics(Image, width, height, out pixelCount);

            int[] limits = GetMinAndMax(Image, width, height, saturated, pixelCount);
            int nmin = limits[0];
            int nmax = limits[1];
            double h_max = 1;
            if (nmax > nmin)
            {
                double min = nmin * h_max;
                double max = nmax * h_max;

                if (bNormalize)
                    Normalize(ref Image, width, height, min, max);
            }
        }

        /// <summary>
        /// Returns the lowest and highest occupied grey levels and reports the pixel count. For an
        /// empty histogram the search ends with 255 as the lowest and 0 as the highest.
        /// </summary>
        public static int[] GetStatistics(Byte[] Image, int width,int height, out double pixelCount)
        {
            int[] histogram = GetHistogram(Image, width, height);

            int minValue = 0;
            int maxValue = 255;

            double sum = 0.0;
            double sum2 = 0.0;
            long slowPixels = 0;
            int maxCount2 = 0, mode = 0;
            for (int i = minValue; i <= maxValue; i++)
            { // find modal bin value
                int count = histogram[i];
                slowPixels += count;
                sum += i * (double)(count);
                double fi = i;
                sum2 += fi * fi * count;
                if (count > maxCount2)
                {
                    maxCount2 = count;
                    mode = i;
                }

            }

            double calibrationTableMultiplier = 1.0;
            double inverseLut = 1.0;
            pixelCount = (int)slowPixels;
            double area = slowPixels * calibrationTableMultiplier * inverseLut;
            double mean = sum / slowPixels;
            double dmode = mode;
            double stdDev = 0.0;
            if (slowPixels > 0)
            {
                double variance = ((double)slowPixels * sum2 - sum * sum) / slowPixels;
                if (variance > 0.0)
                    stdDev = Math.Sqrt(variance / ((double)slowPixels - 1.0));
                else
                    stdDev = 0.0;
            }
            else
                stdDev = 0.0;


            //calculate min and max
           
                double min = 0.0;
                while (histogram[minValue] == 0 && minValue < maxValue) minValue++;
                double max = 255.0;
                while (histogram[maxValue] == 0 && maxValue > 0) maxValue--;
  

            return new int[2] { minValue, maxValue };
            

        }

        /// <summary>
        /// Builds a lookup table that sends min and below to 0, max and above to 255, and
        /// everything between linearly, truncated. Example: min 20 and max 220 map 120 to
        /// (100/200)*255 = 127.
        /// </summary>
        private static void Normalize(ref Byte[] Image, int width, int height, double min, double max)
        {
            int minValue = 0;
            int maxValue = byte.MaxValue;
            int size = 256;
            int[] lut = new int[size];
            for (int i = 0; i < size; i++)
            {
                if (i <= min)
                    lut[i] = 0;
                else if (i >= max)
                    lut[i] = maxValue;
                else
                    lut[i] = (int)(((double)(i - min) / (max - min)) * maxValue);
            }
            ApplyTable(ref Image, width, height, lut);
        }//public void NormalizeInt()
        #endregion
        #region Invogglify with standalone methods
        /// <summary>
        /// Counts of 0 and 1 pass through unchanged; larger counts are replaced by their square
        /// root, which damps dominant levels in Equalize.
        /// </summary>
        private static double GetWeightedValue(int[] histogram, int i)        
        { //called by equalize
            bool unweighted = false;

            int count = histogram[i];
            if (count < 2 || unweighted)
                return count;

            return Math.Sqrt((double)count);
        }

        /// <summary>
        /// Maps every pixel through lut; lut needs 256 entries, and each entry is cast to byte when
        /// it is stored.
        /// </summary>
        private static void ApplyTable(ref Byte[] Image, int width, int height, int[] lut)
        {
            int offset, offset2;

            for (int y = 0; y < height; y++)
            {
                offset = y * width;
                offset2 = offset + width;
                int i = offset2;
                while (--i >= offset)
                {
                    Image[i] = (byte)lut[Image[i] & 0xff];
                }
            }
        }//public void ApplyTable static

        /// <summary>
        /// Walks up from level 0 until more than nBins pixels are passed, then walks down from 255
        /// the same way. Example: 10000 pixels with saturated 0.35 give nBins = 10000*0.35/200 =
        /// 17. With saturated 0 the result is the first and last occupied level.
        /// </summary>
        private static int[] GetMinAndMax(Byte[] Image, int width, int height, double saturated, double pixelCount)
        {
            int offset;
            int[] histogram = ClassFindMaxima.GetHistogram(Image, width, height);
            int nBins;

            int hmin; int nmax;
            if (saturated > 0.0) //ignore pixels in the dark part of the image being equal to a saturated level
                nBins = (int)(pixelCount * saturated / 200.0);
            else
                nBins = 0;            

            int threshold = -1;
            bool notFound = false;
            offset = 0;

            int hmax = histogram.Length - 1;
            do
            {
                threshold++;
                offset += histogram[threshold];
                notFound = offset <= nBins;
            } while (notFound && threshold < hmax);


            hmin = threshold;

            threshold = histogram.Length;
            offset = 0;

            do
            {
                threshold--;
                offset += histogram[threshold];
                notFound = offset <= nBins;
            } while (notFound && threshold > 0);

            nmax = threshold;
            return new int[] { hmin, nmax };
        }
        #endregion

        #region rolling ball algo with standalone methods

        /// <summary>
        /// Type codes for filter3: SUBBG_MAXIMUM takes the local maximum and MEAN averages.
        /// </summary>
        static int SUBBG_MAXIMUM = 0;
        static int MEAN = 1;
        static int X_DIRECTION = 0;
        static int Y_DIRECTION = 1;
        static int DIAGONAL_1A = 2;
        static int DIAGONAL_1B = 3;
        static int DIAGONAL_2A = 4;
        static int DIAGONAL_2B = 5;


        /// <summary>
        /// Subtracts an estimated background from pixels in place. The result is rounded by adding
        /// 0.5 and clamped to 0 to 255. Example: pixel 120 over background 100.3 gives 20.2, stored
        /// as 20.
        /// </summary>
        public static void RollingBallBackground(ref byte[] pixels, int width, int height, double radius, bool createBackground, bool lightBackground, bool useParaboloid, bool doPresmooth, bool correctCorners)
        {           
            ClassFindMaxima.RollingBall ball = new RollingBall(radius);
            bool invertedLut = false;
            // The background is computed on a float copy, so the original pixels are still there
            // for the subtraction below.
            float[] data = new float[pixels.Length];
            for (int i = 0; i < data.Length; i++) data[i] = (float)(pixels[i] & 255);
            rollingBallFloatBackground(ref data, width, height, (float)radius, invertedLut, doPresmooth, ball);
            float offset = invertedLut ? 255.5f : .5f;

            for (int i = 0; i < data.Length; i++)
            {
                float nPixel = (float)(pixels[i] & 255) - data[i] + offset;
                if (nPixel < 0) nPixel = 0;
                if (nPixel > 255) nPixel = 255;
                pixels[i] = (byte)nPixel;
            }
        }
        /// <summary>
        /// Computes the background in pixels. It can presmooth with a 3x3 mean, shrinks the image
        /// by taking block minima, rolls the ball, and interpolates back up. Without shrinking,
        /// rollBall writes straight into pixels.
        /// </summary>
        private static void rollingBallFloatBackground(ref float[] pixels, int width, int height, float radius, bool invert, bool doPresmooth, RollingBall ball)
        {
            bool shrink = ball.shrinkFactor > 1;
            
            if (invert)
            {
                for (int i = 0; i < pixels.Length; i++)
                    pixels[i] = -pixels[i];
            }
            if (doPresmooth)
                filter3x3(ref pixels, width, height, MEAN);
            double[] lMinMax = getMinMax(pixels);
            int shrinkWidth = width;
            int shrinkHeight = height;
            float[] shrinkPixels = shrink ? shrinkImage(pixels, width, height, ball.shrinkFactor, out shrinkWidth, out shrinkHeight) : pixels;
            rollBall(ball, ref shrinkPixels, shrinkWidth, shrinkHeight);
            if (shrink)
            {
                enlargeImage(ref shrinkPixels, shrinkWidth, shrinkHeight, ref pixels, width, height, ball.shrinkFactor);
            }

            if (invert)
            {
                for (int i = 0; i < pixels.Length; i++)
                    pixels[i] = -pixels[i];
            }
        }
        /// <summary>
        /// Shrinks by taking the minimum of each shrinkFactor block; the size rounds up, so edge
        /// blocks may be partial. Example: width 1390 with factor 4 gives 348 columns, and the last
        /// block covers only x 1388 and 1389.
        /// </summary>
        private static float[] shrinkImage(float[] pixels, int width, int height, int shrinkFactor, out int sWidth, out int sHeight)
        {
            sWidth = ((width + shrinkFactor - 1) / shrinkFactor);
            sHeight = ((height + shrinkFactor - 1) / shrinkFactor);
            float[] small = new float[sWidth * sHeight];
            float min, value;
            for (int ySmall = 0; ySmall < sHeight; ySmall++)
            {
                for (int xSmall = 0; xSmall < sWidth; xSmall++)
                {
                    min = float.MaxValue;
                    for (int j = 0, y = shrinkFactor * ySmall; j < shrinkFactor && y < height; j++, y++)
                    {
                        for (int i = 0, x = shrinkFactor * xSmall; i < shrinkFactor && x < width; i++, x++)
                        {
                            value = pixels[x + y * width];
                            if (value < min) min = value;
                        }
                    }
                    small[xSmall + ySmall * sWidth] = min;
                }
            }
            return small;
        }
        /// <summary>
        /// Bilinear enlargement into pixels. Two interpolated rows are kept and swapped as y
        /// crosses into the next shrunk row. The shrunk image needs at least two rows and two
        /// columns, because index iSmall + 1 is read.
        /// </summary>
        private static void enlargeImage(ref float[] sPixels, int smallWidth, int smallHeight, ref float[] pixels, int width, int height, int shrinkFactor)
        {
            int[] xSmallIndices = new int[width];
            float[] xWeights = new float[width];
            makeInterpolationArrays(ref xSmallIndices, ref xWeights, width, smallWidth, shrinkFactor);
            int[] ySmallIndices = new int[height];
            float[] yWeights = new float[height];
            makeInterpolationArrays(ref ySmallIndices, ref yWeights, height, smallHeight, shrinkFactor);
            float[] firstRow = new float[width];
            float[] secondRow = new float[width];
            for (int x = 0; x < width; x++)
                secondRow[x] = sPixels[xSmallIndices[x]] * xWeights[x] + sPixels[xSmallIndices[x] + 1] * (1f - xWeights[x]);
            int previousYSmall = -1;
            for (int y = 0; y < height; y++)
            {
                // The shrunk row index rises by at most one per output row, so one swap and one
                // new row keep firstRow and secondRow on consecutive shrunk rows.
                if (previousYSmall < ySmallIndices[y])
                {
                    float[] swap = firstRow;
                    firstRow = secondRow;
                    secondRow = swap;
                    previousYSmall++;
                    int sPixelBase = (ySmallIndices[y] + 1) * smallWidth;
                    for (int x = 0; x < width; ++x)
                        secondRow[x] = sPixels[sPixelBase + xSmallIndices[x]] * xWeights[x] + sPixels[sPixelBase + xSmallIndices[x] + 1] * (1f - xWeights[x]);
                }
                float yWeight = yWeights[y];
                for (int x = 0, p = y * width; x < width; x++, p++)
                    pixels[p] = firstRow[x] * yWeight + secondRow[x] * (1f - yWeight);
            }
        }

       
        /// <summary>
        /// For each ball position, including positions hanging off the edges by the radius, finds
        /// the highest the ball can sit below all cached data under its footprint. Background
        /// pixels under the footprint are then raised to that surface. The cache keeps the last
        /// ballWidth rows of original data as a ring, since pixels is overwritten with the
        /// background as rows enter.
        /// </summary>
        private static void rollBall(RollingBall ball, ref float[] pixels, int width, int height)
        {
            float[] data = ball.data;
            int ballWidth = ball.width;
            int radius = ballWidth / 2;
            float[] cache = new float[width * ballWidth];
            for (int y = -radius; y < height + radius; y++)
            {
                int nextLineInCache = (y + radius) % ballWidth;
                int yPlus1 = y + radius;
                if (yPlus1 < height)
                {
                    // A row enters the cache before its pixels are reset to float.MinValue, so
                    // each background value starts at the lowest float and can only rise.
                    Array.Copy(pixels, yPlus1 * width, cache, nextLineInCache * width, width);  //fill one line into the cache
                    for (int p = yPlus1 * width, i = 0; i < width; i++, p++)
                        pixels[p] = float.MinValue;
                }
                   
                int yBall = y - radius;
                if (yBall < 0) yBall = 0;
                int yBallStart = yBall - y + radius;
                int yBallEnd = y + radius;
                if (yBallEnd >= height) yBallEnd = height - 1;
                for (int x = -radius; x < width + radius; x++)
                {
                    float zBall = float.MaxValue;
                    int xBall = x - radius;
                    if (xBall < 0) xBall = 0;
                    int xBallStart = xBall - x + radius;
                    int xBallEnd = x + radius;
                    if (xBallEnd >= width) xBallEnd = width - 1;
                    for (int yp = yBall, ySphere = yBallStart; yp <= yBallEnd; yp++, ySphere++)
                    {
                        // Row yp sits in ring slot yp % ballWidth. Rows read here are within the
                        // radius of y, so they have not yet been overwritten in the ring.
                        int cachePointer = yp % ballWidth * width + xBall;
                        for (int xp = xBall, xSphere = xBallStart; xp <= xBallEnd; xp++, xSphere++, cachePointer++)
                        {
                            float z = cache[cachePointer] - data[xSphere + ySphere * ballWidth];
                            if (zBall > z)
                                zBall = z;
                        }
                    }
                    for (int yp = yBall, yps = yBallStart; yp <= yBallEnd; yp++, yps++)
                    {
                        int p = xBall + yp * width;
                        int ps = xBallStart + yps * ballWidth;
                        for (int xp = xBall, xps = xBallStart; xp <= xBallEnd; xp++, xps++, p++, ps++)
                        {
                            float z = zBall + data[ps];
                            if (pixels[p] < z)
                                pixels[p] = z;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For each full-size position, stores the lower shrunk sample index and the weight of that
        /// sample; the upper one gets 1 minus it. Example with factor 4: position 2 gives index 0
        /// and weight 0.875, and position 0 gives weight 1.375, extrapolating before the first
        /// sample centre. The index is clamped to smallLength - 2.
        /// </summary>
        private static void makeInterpolationArrays(ref int[] smallIndices, ref float[] weights, int length, int smallLength, int shrinkFactor)
        {
            for (int i = 0; i < length; i++)
            {
                int iSmall = (i - shrinkFactor / 2) / shrinkFactor;
                if (iSmall >= smallLength - 1)
                    iSmall = smallLength - 2;
                smallIndices[i] = iSmall;

                float distance = ((i + .5f) / shrinkFactor - (iSmall + .5f));
                weights[i] = 1f - distance;
            }
        }
        /// <summary>
        /// Applies filter3 to every row and then every column, giving a separable 3x3 filter. The
        /// return value averages filter3's sums over the image and is 0 for MEAN.
        /// </summary>
        private static double filter3x3(ref float[] pixels, int width, int height, int type)
        {
            double overImage = 0.0;
            for (int y = 0; y < height; y++)
                overImage += filter3(pixels, width, y * width, 1, type);
            for (int x = 0; x < width; x++)
                overImage += filter3(pixels, height, x, width, type);

            return overImage / width / height;
        }

        /// <summary>
        /// Returns {min, max}; an empty array returns {double.MaxValue, double.MinValue}.
        /// </summary>
        public static double[] getMinMax(float[] pixels)
        {
            double min = double.MaxValue;
            double max = double.MinValue;
            double value;
            double[] minMax;
            for (int i = 0; i < pixels.Length; i++)
            {
                value = pixels[i];
                if (value < min) min = value;
                if (value > max) max = value;
            }
            minMax = new double[2];
            minMax[0] = min;
            minMax[1] = max;
            return minMax;
        }

        #region edgedetection

        /// <summary>
        /// Runs a 3-point filter in place along one line with stride inc. preInPixel keeps the
        /// unfiltered value so results do not feed into later points, and the end points reuse
        /// themselves as the missing neighbour. A type equal to SUBBG_MAXIMUM takes the maximum and
        /// returns the summed rise; any other type averages. Example of averaging: 0, 3, 6 becomes
        /// 1, 3, 5.
        /// </summary>
        private static double filter3(float[] pixels, int length, int pixel0, int inc, int type)
        {
            double sum1 = 0.0;
            float inPixel = pixels[pixel0];
            float preInPixel = inPixel;
            float outValue, currPixelValue = 0;
            int i = 0;
            int currPixelIdx = pixel0;

            for (; i < length; i++, currPixelIdx += inc)
            {
                outValue = preInPixel;
                preInPixel = inPixel;
                // For the last point nothing follows, so inPixel keeps its previous value and the
                // end point reuses itself.
                if (i < length - 1) inPixel = pixels[currPixelIdx + inc];
                if (type == SUBBG_MAXIMUM)
                {
                    currPixelValue = outValue > inPixel ? outValue : inPixel;
                    if (preInPixel > currPixelValue) currPixelValue = preInPixel;
                    sum1 += currPixelValue - preInPixel;
                    pixels[currPixelIdx] = currPixelValue;
                }
                else pixels[currPixelIdx] = (outValue + preInPixel + inPixel) * 0.33333334f;
            }
            return sum1;
        }



        #endregion edgedetection

        #endregion
    }

}

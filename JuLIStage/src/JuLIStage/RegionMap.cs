/*
 * Holds the data classes the stage program passes around: a cursor over channel-processing
 * parameters, parameter bags for image saving and motor profiles, scan map and tile geometry, a
 * template image, per-magnification view sizes, and a table of vessel layouts. Every serializable
 * class except EXPOSURERANGE offers Clone, which writes the object to memory with BinaryFormatter
 * and reads it back to get a deep copy. MAPINFO.SetSelectArea turns camera resolution and scan
 * range into a tile size, margins and a centered selection rectangle. PATHINFO and FOLDERLISTINFO
 * keep lists of indexed names that are searched linearly, and PATHINFO can join entries 0..m into
 * a backslash path. State lives in instance fields, except for the static offsets in
 * MAGNIFICATIONDISTANCE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO; //for file read write
using System.Runtime.Serialization.Formatters.Binary;

namespace JuLIStage
{
    /// <summary>
    /// Sequential cursor over a list of channel parameters. Use hands out items in list order, bUse
    /// reports whether any remain, and Clear resets both the list and the cursor so the object can
    /// be reused.
    /// </summary>
    public class ALLIMAGESAVEPROCESSPARAM
    {
        public List<TIMELAPSECHPARAM> m_ProcessValue;
        /// <summary>
        /// Next position Use will read. The constructor replaces the -1 initializer with 0, so a
        /// constructed object starts at the first item.
        /// </summary>
        public int m_nIndex = -1;

        public ALLIMAGESAVEPROCESSPARAM()
        {
            m_nIndex = 0;
            m_ProcessValue = new List<TIMELAPSECHPARAM>();
        }

        /// <summary>
        /// Returns the item at the cursor and then advances it by one, with res 0. When the list is
        /// empty or used up, it returns null with res 1. Example: with three items, successive
        /// calls return items 0, 1 and 2, then null with res 1.
        /// </summary>
        public TIMELAPSECHPARAM Use(out int res)
        {
            res = 0;
            if (bUse() == false)
            {
                res = 1;
                return null;
            }

            return m_ProcessValue[m_nIndex++];
        }

        /// <summary>
        /// Removes the first equal item if it is present. The cursor is not adjusted, so removing
        /// an item before it shifts the later items down one place under the cursor.
        /// </summary>
        public void Remove(TIMELAPSECHPARAM param)
        {
            if (m_ProcessValue.Contains(param) == true)
            {
                m_ProcessValue.Remove(param);
            }
        }
        
        /// <summary>
        /// True only when the list is non-null, non-empty and the cursor is below Count. Use relies
        /// on this check to avoid indexing past the end.
        /// </summary>
        public bool bUse()
        {
            if (m_ProcessValue == null || m_ProcessValue.Count == 0)
            {
                return false;
            }

            if (m_ProcessValue.Count <= m_nIndex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recreates the list if it is null, so later calls can assume it exists. Then it empties
        /// the list and rewinds the cursor to 0.
        /// </summary>
        public void Clear()
        {
            if (m_ProcessValue == null)
            {
                m_ProcessValue = new List<TIMELAPSECHPARAM>();
            }

            m_ProcessValue.Clear();

            m_nIndex = 0;
        }
    }

    /// <summary>
    /// Carrier bundling an output path, its scan save settings and the raw image bytes. No values
    /// are set or checked here.
    /// </summary>
    public class TIMESTITCHIMAGESAVEPARAM
    {
        public string Imagepath;
        public TIMELAPSESCANIMAGESAVEPARAM TimelapseScanImageSaveParam;
        public byte[] buffer;
        

        public TIMESTITCHIMAGESAVEPARAM()
        {


        }
    }
    /// <summary>
    /// Carrier for one time-lapse save. nCycle and nPointIndex stay -1, and the arrays stay null,
    /// until the caller assigns them.
    /// </summary>
    public class TIMELAPSEIMAGESAVEPARAM
    {
        public int nCycle = -1;
        public int nPointIndex = -1;
        public byte[][] snapImages;
        public string[] xmlpaths;
        public CONFLUENCEVALUEPARAM confluenceValueParam;
        public bool FindPositionPath;
        public bool[] bChannel;
        public TIMELAPSEIMAGESAVEPARAM()
        {


        }
    }

    public class TIMELAPSEIMAGESAVETHREADFORZSTACKPARAM
    {
        public byte[] snapImages;
        public Global.CHANNEL nchannel;
        public bool bPseudo;
        public string path;
        public TIMELAPSEIMAGESAVETHREADFORZSTACKPARAM()
        {


        }
    }

    
    /// <summary>
    /// Both constructors set bAllImageSave to false and m_nTry to 0. Only the three-argument form
    /// takes m_bChannelSplit; the two-argument form leaves it false. AllParam stays null until it
    /// is assigned.
    /// </summary>
    public class IMAGEAFTERPROCESSVALUEPARAM
    {
        public TIMELAPSECHPARAM AllParam;
        public bool bAllImageSave;
        public string ImagePath;
        public Global.CHANNEL Channel;
        public bool m_bChannelSplit;
        public int m_nTry;
        
        public IMAGEAFTERPROCESSVALUEPARAM(string imagepath,Global.CHANNEL channel)
        {
            ImagePath = imagepath;
            Channel = channel;
            m_bChannelSplit = false;
            bAllImageSave = false;
            m_nTry = 0;
        }

        public IMAGEAFTERPROCESSVALUEPARAM(string imagepath, Global.CHANNEL channel, bool bChannelSplit)
        {
            ImagePath = imagepath;
            Channel = channel;
            m_bChannelSplit = bChannelSplit;
            bAllImageSave = false;
            m_nTry = 0;
        }
    }

    /// <summary>
    /// These are public static fields without readonly, so an assignment anywhere changes the value
    /// every caller in the process sees.
    /// </summary>
    public static class MAGNIFICATIONDISTANCE
    {
        public static System.Drawing.Point M20X = new System.Drawing.Point(0, 0);
        public static System.Drawing.Point M10X = new System.Drawing.Point(-122,-63);
        public static System.Drawing.Point M04X = new System.Drawing.Point(-505, -139);
    }

    

    public class IMAGEMATCHPARAM
    {
        public int CompareSize = 80;
        public int CompareInterval = 5;
        public int SampleRate = 30;
    }
    public class MOTORPROFILEPARAM
    {
        public byte Speed = 50;
        public Int16 Accelate = 400;
        public Int16 Reduction = 400;

        public MOTORPROFILEPARAM(byte Speed = 50, Int16 Accelate = 400, Int16 Reduction = 400)
        {

        }
    }
    public class MOTORPROFILE
    {
        public MOTORPROFILEPARAM XAxisMultiParam = new MOTORPROFILEPARAM(50, 400, 400);
        public MOTORPROFILEPARAM YAxisMultiParam = new MOTORPROFILEPARAM(50, 400, 400);
        public MOTORPROFILEPARAM ZAxisMultiParam = new MOTORPROFILEPARAM(5, 400, 400);

        public MOTORPROFILEPARAM XAxisSingleParam = new MOTORPROFILEPARAM(50, 400, 400);
        public MOTORPROFILEPARAM YAxisSingleParam = new MOTORPROFILEPARAM(50, 400, 400);
        public MOTORPROFILEPARAM ZAxisSingleParam = new MOTORPROFILEPARAM(5, 400, 400);

        public MOTORPROFILE()
        {
        }
    }



    

    /// <summary>
    /// Scan map state: load points, camera and tile sizes, overlap, the selection rectangle derived
    /// by SetSelectArea, and per-channel map images. SetSelectArea reads CameraResolution,
    /// ScanRangeX/Y and nOverlapSize, so those must be set before it runs.
    /// </summary>
    [Serializable]
    public class MAPINFO
    {
        public Global.VESSELTYPE VesselType = Global.VESSELTYPE.WELL6;
        public Global.MAGNIFICATION Magnification;
        public VIEWRESOLUTIONBYMAGNIFICATION MagnificationInfo;

        public int ScanRangeX = 0;
        public int ScanRangeY = 0;
        public int WellDistance = 0;
        public int Divide = 0;
        public string WellIndex;
        /// <summary>
        /// One flag per channel slot. MapImage below also has 4 slots.
        /// </summary>
        public bool[] Channel = new bool[4] { false, false, false, false };

        public PLATEPOINT MapLoadPoint = new PLATEPOINT();
        public Point StageLoadPoint = new Point(0, 0);

        public Size CameraResolution = new Size(0,0);
        public Size ViewResolution = new Size(0,0);
        public SizeF nOverlapSize = SizeF.Empty;
        public SizeF nSubOverlapSize = SizeF.Empty;
        public SizeF DumpSize = SizeF.Empty;
        public Size MapResolution = new Size(0,0);
        public SizeF SubMapResolution = new SizeF(0,0);
        public RectangleF SelectedArea;

        public List<PLATEPOINT> CompletePoint = new List<PLATEPOINT>();
        public byte[][] MapImage = new byte[4][];

        public bool bMakeMapThread, bMakeMap;
        


        

        /// <summary>
        /// Stores the result of mapLoadPoint.Clone() cast to PLATEPOINT; the cast gives null if
        /// Clone returns another type. It also copies the stage point and well spacing, and takes
        /// WellIndex from the point's WellString. WellDistance is used as an integer divisor, so a
        /// value of 0 throws DivideByZeroException.
        /// </summary>
        public void SetLoadPoint(VESSELINFO vesselInfo,PLATEPOINT mapLoadPoint, Point stageLoadPoint, int wellDistance)
        {
            MapLoadPoint = mapLoadPoint.Clone() as PLATEPOINT;
            StageLoadPoint = stageLoadPoint;
            WellDistance = wellDistance;
            
            WellIndex = mapLoadPoint.WellString;
            Point displacement = new Point(Math.Abs(StageLoadPoint.X - MapLoadPoint.X), Math.Abs(StageLoadPoint.Y - MapLoadPoint.Y));
            int nX = displacement.X / WellDistance;
            int nY = displacement.Y / WellDistance;
            
           
        }
        /// <summary>
        /// Derives the tile size, margins and centered selection. The initial nPointSizeY equals
        /// ScanRangeY * Width, so the test reduces to ScanRangeX &gt;= ScanRangeY. With at least as
        /// many columns as rows, the tile width is Width / ScanRangeX; otherwise the tile height is
        /// Height / ScanRangeY. The other side keeps the camera aspect ratio. Despite their names,
        /// nPointSizeY holds the tile width and nPointSizeX holds the tile height.
        /// </summary>
        public void SetSelectArea()
        {
            double nPointSizeY = (double)CameraResolution.Height * ScanRangeY * CameraResolution.Width / CameraResolution.Height;
            double nPointSizeX = (double)CameraResolution.Width * ScanRangeX * CameraResolution.Height / CameraResolution.Width;
            if (CameraResolution.Width * ScanRangeX >= nPointSizeY)
            {
                nPointSizeY = (double)CameraResolution.Width / ScanRangeX;
                nPointSizeX = CameraResolution.Height * nPointSizeY / CameraResolution.Width;
            }
            else
            {
                nPointSizeX = (double)CameraResolution.Height / ScanRangeY;
                nPointSizeY = CameraResolution.Width * nPointSizeX / CameraResolution.Height;
            }

            DumpSize.Width  = (float)(CameraResolution.Width - ScanRangeX * nPointSizeY);
            DumpSize.Height = (float)(CameraResolution.Height - ScanRangeY * nPointSizeX);
            if (DumpSize.Width < 0) DumpSize.Width = 0;
            if (DumpSize.Height < 0) DumpSize.Height = 0;

            // Each tile side is rounded up to a multiple of 4, so 250 becomes 252.
            // SubMapResolution takes the rounded values.
            if (nPointSizeY % 4 != 0) nPointSizeY += 4 - (nPointSizeY % 4);
            if (nPointSizeX % 4 != 0) nPointSizeX += 4 - (nPointSizeX % 4);

            SubMapResolution.Width = (float)nPointSizeY;
            SubMapResolution.Height = (float)nPointSizeX;

            // Overlap is scaled from camera pixels to tile pixels by the ratio of the tile side to
            // the camera side.
            nSubOverlapSize.Width = (float)(SubMapResolution.Width * nOverlapSize.Width / CameraResolution.Width);
            nSubOverlapSize.Height = (float)(SubMapResolution.Height * nOverlapSize.Height / CameraResolution.Height);

            // Worked case: a 1000x800 camera with ScanRangeX 5 and ScanRangeY 2 gives a 200x160
            // tile. DumpSize is (0, 240), half the unused width and height. SelectedArea is at
            // (400, 320) with size 200x160, centered in the map.
            MapResolution = CameraResolution;
            DumpSize.Width = (float)(MapResolution.Width - (ScanRangeX * nPointSizeY)) / 2.0F;
            DumpSize.Height = (float)(MapResolution.Height - (ScanRangeY * nPointSizeX)) / 2.0f;

            SelectedArea = new RectangleF((MapResolution.Width - SubMapResolution.Width) / 2.0F, (MapResolution.Height - SubMapResolution.Height) / 2.0F,
                SubMapResolution.Width, SubMapResolution.Height);
        }

        /// <summary>
        /// Makes a deep copy by serializing this object into a memory stream and reading it back.
        /// Every object reachable from the fields must be serializable, or Serialize throws
        /// SerializationException. Callers must cast the returned object.
        /// </summary>
        public object Clone()
        {
            object a = null;
            BinaryFormatter b = new BinaryFormatter();
            using (Stream c = new MemoryStream())
            {
                b.Serialize(c, this);
                c.Seek(0, SeekOrigin.Begin);
                a = b.Deserialize(c);
                c.Close();
            }
            return a;
        }
    }

    /// <summary>
    /// Holds an 8-bit single-channel image. ImageSize must be set before SetImage or GetImage,
    /// because both size their buffers and loops from it.
    /// </summary>
    [Serializable]
    public class IMAGEINFO
    {
        public string ImagePath;
        public Size ImageSize;
        public byte[] Image;

        /// <summary>
        /// Reads a packed buffer of 3 bytes per pixel with no row padding, and keeps only the
        /// middle byte of each pixel. Example: a 2x1 image with bytes 10,20,30,40,50,60 stores 20
        /// and 50. The buffer must hold at least Width*3*Height bytes.
        /// </summary>
        public void SetImage(byte[] buffer)
        {
            Image = new byte[ImageSize.Width * ImageSize.Height];
            int buffer_width = ImageSize.Width * 3;

            for (int h = 0; h < ImageSize.Height; h++)
            {
                for (int w = 0; w < ImageSize.Width; w++)
                {
                    Image[h * ImageSize.Width + w] = buffer[h * buffer_width + w * 3 + 1];
                }
            }
        }

        /// <summary>
        /// Reverses SetImage's layout by writing each stored byte into all three bytes of its
        /// pixel, so 20 becomes 20,20,20. A round trip therefore yields equal channels.
        /// </summary>
        public byte[] GetImage()
        {
            byte[] buffer = new byte[ImageSize.Width * 3 * ImageSize.Height];
            int buffer_width = ImageSize.Width * 3;

            for (int h = 0; h < ImageSize.Height; h++)
            {
                for (int w = 0; w < ImageSize.Width; w++)
                {
                    buffer[h * buffer_width + w * 3] = Image[h * ImageSize.Width + w];
                    buffer[h * buffer_width + w * 3 + 1] = Image[h * ImageSize.Width + w];
                    buffer[h * buffer_width + w * 3 + 2] = Image[h * ImageSize.Width + w];
                }
            }
            return buffer;
        }

        /// <summary>
        /// Same round-trip copy as MAPINFO.Clone. The Image array in the copy is a new array, not
        /// shared with this object.
        /// </summary>
        public object Clone()
        {
            object a = null;
            BinaryFormatter b = new BinaryFormatter();
            using (Stream c = new MemoryStream())
            {
                b.Serialize(c, this);
                c.Seek(0, SeekOrigin.Begin);
                a = b.Deserialize(c);
                c.Close();
            }
            return a;
        }
    }

    /// <summary>
    /// Holds a template bitmap along with its search point, search size and canvas size. The point
    /// and sizes are plain stored values.
    /// </summary>
    [Serializable]
    public class TEMPLE
    {
        #region private Data
        private System.Drawing.Bitmap m_Image;
        private System.Drawing.PointF m_SearchPoint = System.Drawing.Point.Empty;
        private System.Drawing.SizeF m_SearchSize = new System.Drawing.Size(0, 0);
        private System.Drawing.SizeF m_CanvasSize = new System.Drawing.Size(0, 0);
        #endregion

        public TEMPLE()
        {
        }

        #region public Data
        public System.Drawing.Bitmap TempleImage
        {
            get { return m_Image; }
            // Disposes the previous bitmap, then stores a clone of value, so this object owns its
            // own copy. The getter returns that internal bitmap itself, so disposing it from
            // outside leaves this object holding a disposed image. A null value throws after the
            // old image has already been disposed.
            set
            {
                if(m_Image != null ) m_Image.Dispose();
                m_Image = null;
                m_Image = value.Clone() as Bitmap;
            }
        }
        public System.Drawing.PointF SearchPoint
        {
            get { return m_SearchPoint; }
            set { m_SearchPoint = value; }
        }

        public System.Drawing.SizeF SearchSize
        {
            get { return m_SearchSize; }
            set { m_SearchSize = value; }
        }

        public System.Drawing.SizeF CanvasSize
        {
            get { return m_CanvasSize; }
            set { m_CanvasSize = value; }
        }
        #endregion

        /// <summary>
        /// Same round-trip copy as MAPINFO.Clone. Bitmap is serializable, so the template image is
        /// carried into the copy.
        /// </summary>
        public object Clone()
        {
            object a = null;
            BinaryFormatter b = new BinaryFormatter();
            using (Stream c = new MemoryStream())
            {
                b.Serialize(c, this);
                c.Seek(0, SeekOrigin.Begin);
                a = b.Deserialize(c);
                c.Close();
            }
            return a;
        }
    }

    /// <summary>
    /// Picks a view resolution from three per-magnification sizes. Changing Magnification, or
    /// calling ResetViewResolution after editing a Scale property, recomputes ViewResolution.
    /// </summary>
    [Serializable]
    public class VIEWRESOLUTIONBYMAGNIFICATION
    {
        private Global.MAGNIFICATION m_Magnification;
        private Size m_ScaleX04;
        private Size m_ScaleX10;
        private Size m_ScaleX20;
        /// <summary>
        /// The constructor's reset always replaces this initial size.
        /// </summary>
        private Size m_ViewResolution = new Size(4289, 3272);
        private Global.CAMERATYPEMODE m_CameraType = Global.CAMERATYPEMODE.H674;
        

        public VIEWRESOLUTIONBYMAGNIFICATION(Global.CAMERATYPEMODE cameratype, System.Drawing.Size ScaleX04, System.Drawing.Size ScaleX10, System.Drawing.Size ScaleX20)
        {
            m_CameraType = cameratype;
            m_ScaleX04 = ScaleX04;
            m_ScaleX10 = ScaleX10;
            m_ScaleX20 = ScaleX20;
            // Reassigning the current value runs the setter, so ResetViewResolution fills in
            // ViewResolution. m_Magnification still holds its default of zero here, which selects
            // ScaleX04.
            Magnification = m_Magnification;
        }

        public Global.MAGNIFICATION Magnification
        {
            get { return m_Magnification; }
            set
            {
                m_Magnification = value;
                ResetViewResolution();
            }
        }

        /// <summary>
        /// A magnification whose byte value is zero selects ScaleX04, and X10 and X20 select their
        /// own sizes. Any other value leaves the previous ViewResolution unchanged. Setting a Scale
        /// property on its own does not refresh ViewResolution.
        /// </summary>
        public void ResetViewResolution()
        {
            if ((byte)m_Magnification == (byte)0) m_ViewResolution = new Size(m_ScaleX04.Width, m_ScaleX04.Height);
            else if (m_Magnification == Global.MAGNIFICATION.X10) m_ViewResolution = new Size(m_ScaleX10.Width, m_ScaleX10.Height);
            else if (m_Magnification == Global.MAGNIFICATION.X20) m_ViewResolution = new Size(m_ScaleX20.Width, m_ScaleX20.Height);
        }

        public Size ViewResolution
        {
            get { return m_ViewResolution; }
        }

        public Size ScaleX04
        {
            get { return m_ScaleX04; }
            set { m_ScaleX04 = value; }
        }
        public Size ScaleX10
        {
            get { return m_ScaleX10; }
            set { m_ScaleX10 = value; }
        }
        public Size ScaleX20
        {
            get { return m_ScaleX20; }
            set { m_ScaleX20 = value; }
        }

        /// <summary>
        /// Same round-trip copy as MAPINFO.Clone; the using block disposes the stream.
        /// </summary>
        public object Clone()
        {
            object a = null;
            BinaryFormatter b = new BinaryFormatter();
            using (Stream c = new MemoryStream())
            {
                b.Serialize(c, this);
                c.Seek(0, SeekOrigin.Begin);
                a = b.Deserialize(c);
            }
            return a;
        }
    }

    [Serializable]
    public class EXPOSURERANGE
    {
        public float m_MinValue = 0;
        public float m_MaxValue = 0;
        public float m_StepValue = 0;
    }
    public class GAINRANGE
    {
        public float m_fMinValue = 0;
        public float m_fMaxValue = 0;
        public float m_fStepValue = 0;
        public int m_MinValue = 0;
        public int m_MaxValue = 0;
        public int m_StepValue = 0;
    }

    /// <summary>
    /// Ordered list of named path segments, each keyed by an integer index and searched linearly.
    /// </summary>
    public class PATHINFO
    {
        //default는 index가 0
        public List<PATH> m_List = new List<PATH>();

        public PATHINFO()
        {
            Clear();
        }

        public void Clear()
        {
            m_List.Clear();
        }

        public void Add(string name, int index)
        {
            m_List.Add(new PATH(name, index));
        }

        /// <summary>
        /// Returns the list position of the first entry with this index, or -1 if there is none. If
        /// indexes are duplicated, later entries are never found.
        /// </summary>
        public int Find(int index)
        {
            for (int n = 0; n < m_List.Count; n++)
            {
                if (m_List[n].m_Index == index) return n;
            }
            return -1;
        }

        /// <summary>
        /// Same linear search, matching the name exactly and case-sensitively.
        /// </summary>
        public int Find(string name)
        {
            for (int n = 0; n < m_List.Count; n++)
            {
                if (m_List[n].m_Name == name) return n;
            }
            return -1;
        }

        /// <summary>
        /// Joins the names whose indexes run from 0 to m with backslashes, looking each one up with
        /// Find, so list order does not matter. Example: entries root/0, b/2 and a/1 with m = 2
        /// give root\a\b. If any index in 0..m is missing, Find returns -1 and the indexer throws
        /// ArgumentOutOfRangeException. If m is below 1, only the index-0 name is returned.
        /// </summary>
        public string WritePath(int m)
        {
            string path;

            path = m_List[Find((int)0)].m_Name;
            string sep = "\\";
            for (int i = 1; i <= m; ++i)
            {
                path += sep + m_List[Find((int)i)].m_Name;
            }
            return path;
        }

        public class PATH
        {
            public string m_Name;
            public int m_Index;

            public PATH(string name, int index)
            {
                m_Name = name;
                m_Index = index;
            }
        }



    }

    /// <summary>
    /// Built-in table of vessel geometries, one PLATE per vessel type, looked up by type.
    /// </summary>
    [Serializable]
    public class PLATEINFO
    {
        public string Vender;

        public List<PLATE> Plate = new List<PLATE>();
        
        public PLATEINFO()
        {
            Plate.Clear();
            Vender = "costar";
            // PLATE arguments run offset, SpacingX, SpacingY, then UpRadiusX, RadiusX, UpRadiusY,
            // RadiusY. So the 6-well row has up radii of 35520 and radii of 34800 on both axes.
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL6, new Point(50327, 46307), 78240, 78240, 35520, 34800, 35520, 34800));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL12, new Point(49880, 33580), 52020, 52020, 22550, 22110, 22550, 22110));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL24, new Point(35040, 27680), 38600, 38600, 16120, 15620, 16120, 15620));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL48, new Point(36320, 20160), 26160, 26160, 12000, 10620, 12000, 10620));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL96, new Point(28600, 22400), 18000, 18000, 6500, 6300, 6500, 6300));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL384, new Point(23746, 17768), 9000, 9000, 3500, 2750, 3500, 2750));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL96WH, new Point(28600, 22400), 18000, 18000, 7000, 6800, 7000, 6800));
            int nRadius;
            nRadius = 7590;
            // Round vessels derive every value from nRadius. For SLIDER, 7590 gives offset (21740,
            // 17590), spacing 15180, and all four radii set to 7590.
            Plate.Add(new PLATE(Global.VESSELTYPE.SLIDER, new Point(nRadius + 12000 + 2150, nRadius + 10000), nRadius*2, nRadius*2, nRadius, nRadius, nRadius, nRadius));
            nRadius = 3795;
            // For DISH100, 3795 * 20 is 75900, so the offset works out to (54250, 10000).
            Plate.Add(new PLATE(Global.VESSELTYPE.DISH100, new Point(116000 - nRadius * 20 + 12000 + 2150, 75900 - nRadius * 20 + 10000), nRadius  * 2, nRadius *2, nRadius , nRadius , nRadius , nRadius ));
            nRadius = 3795;
            Plate.Add(new PLATE(Global.VESSELTYPE.DISH60, new Point(116000 - nRadius * 2 * 15 + 12000 + 2150, 75900 - nRadius * 13 + 10000), nRadius  * 2, nRadius * 2, nRadius , nRadius , nRadius , nRadius ));
            nRadius = 3795;
            Plate.Add(new PLATE(Global.VESSELTYPE.DISH35, new Point(116000 - nRadius * 2 * 13 + 12000 + 2150, 75900 - nRadius * 9 + 10000), nRadius  * 2, nRadius * 2, nRadius , nRadius , nRadius , nRadius ));
            nRadius = 3600;
            Plate.Add(new PLATE(Global.VESSELTYPE.FLASK25, new Point(116000 - nRadius * 15 + 12000, 75900 - nRadius * 7 + 10000), nRadius *2, nRadius *2, nRadius , nRadius , nRadius , nRadius ));
            nRadius = 3600;
            Plate.Add(new PLATE(Global.VESSELTYPE.FLASK75, new Point(116000 - nRadius * 15 + 12000, 75900 - nRadius * 7 + 10000), nRadius  * 2, nRadius  * 2, nRadius , nRadius , nRadius , nRadius ));
            nRadius = 3500;
            Plate.Add(new PLATE(Global.VESSELTYPE.GLASS, new Point(116000 - nRadius * 22 + 12000, 75900 - nRadius * 20 + 10000), nRadius * 2, nRadius * 2, nRadius , nRadius , nRadius , nRadius ));
            nRadius = 3500;
            Plate.Add(new PLATE(Global.VESSELTYPE.CCHIP, new Point(116000 - nRadius * 22 + 12000, 75900 - nRadius * 20 + 10000), nRadius * 2, nRadius * 2, nRadius , nRadius , nRadius , nRadius ));
            Plate.Add(new PLATE(Global.VESSELTYPE.FLUIDIGM, new Point(125128, 56443), 5624, 1227, 610, 610, 437, 437));
            Plate.Add(new PLATE(Global.VESSELTYPE.FLUIDIGM_HT, new Point(98846, 55069), 2930, 1490, 610, 610, 437, 437));
            // NONE reuses the 6-well numbers, so a lookup for NONE returns the same geometry as
            // WELL6.
            Plate.Add(new PLATE(Global.VESSELTYPE.NONE, new Point(50327, 46307), 78240, 78240, 35520, 34800, 35520, 34800));
        }

        /// <summary>
        /// Returns the first entry whose type matches, or null if none does. The entry is the
        /// table's own object, so changing it alters this table; PLATE.Clone gives an independent
        /// copy.
        /// </summary>
        public PLATE GetPlateInfoByPlateType(Global.VESSELTYPE type )
        {
            foreach( PLATE p in Plate)
            {
                if( p.VesselType == type )
                {
                    return p;
                }
            }

            return null;
        }

        /// <summary>
        /// Same round-trip copy as MAPINFO.Clone. The nested PLATE class is also serializable, so
        /// the whole list is copied.
        /// </summary>
        public object Clone()
        {
            object a = null;
            BinaryFormatter b = new BinaryFormatter();
            using (Stream c = new MemoryStream())
            {
                b.Serialize(c, this);
                c.Seek(0, SeekOrigin.Begin);
                a = b.Deserialize(c);
                c.Close();
            }
            return a;
        }

        [Serializable]
        public class PLATE
        {
            public Global.VESSELTYPE VesselType = Global.VESSELTYPE.WELL6;
            public Point m_OffSet = new Point(0, 0);
            public double m_SpacingX, m_SpacingY;
            public int m_RadiusX, m_UpRadiusX, m_RadiusY, m_UpRadiusY;

            public PLATE(Global.VESSELTYPE type, Point offset, double SpacingX, double SpacingY , int UpRadiusX , int RadiusX, int UpRadiusY, int RadiusY)
            {
                VesselType = type;
                m_OffSet = offset;
                m_SpacingX = SpacingX;
                m_SpacingY = SpacingY;
                m_UpRadiusX = UpRadiusX;
                m_RadiusX = RadiusX;
                m_UpRadiusY = UpRadiusY;
                m_RadiusY = RadiusY;
            }

            /// <summary>
            /// Copies a single entry the same way, so it can be edited without touching the table.
            /// </summary>
            public object Clone()
            {
                object a = null;
                BinaryFormatter b = new BinaryFormatter();
                using (Stream c = new MemoryStream())
                {
                    b.Serialize(c, this);
                    c.Seek(0, SeekOrigin.Begin);
                    a = b.Deserialize(c);
                    c.Close();
                }
                return a;
            }
        }
    }

    /// <summary>
    /// List of folder or file entries with selection flags, searched linearly by index or name like
    /// PATHINFO. It has no Add method, so entries go into m_List directly.
    /// </summary>
    public class FOLDERLISTINFO
    {
        public List<PATH> m_List = new List<PATH>();

        /// <summary>
        /// DIRECTORY is an alias with the same value 0 as DIRECTOTY, so the two names compare
        /// equal. FILE is 1 and STRING is 2.
        /// </summary>
        public enum FILETYPE { DIRECTOTY = 0, FILE, STRING, DIRECTORY = DIRECTOTY }

        public FOLDERLISTINFO()
        {
            Clear();
        }

        public void Clear()
        {
            m_List.Clear();
        }

        /// <summary>
        /// Same first-match searches as PATHINFO.Find.
        /// </summary>
        public int Find(int index)
        {
            for (int n = 0; n < m_List.Count; n++)
            {
                if (m_List[n].m_Index == index) return n;
            }
            return -1;
        }

        public int Find(string name)
        {
            for (int n = 0; n < m_List.Count; n++)
            {
                if (m_List[n].m_Name == name) return n;
            }
            return -1;
        }

        public class PATH
        {
            public string m_FullPath;
            public string m_Name;
            public int m_Index;
            /// <summary>
            /// The constructor does not set this, so each new entry starts as false.
            /// </summary>
            public bool m_bSelected;
            public FILETYPE m_Type;

            public PATH(string path, string name, int index, FILETYPE type)
            {
                m_FullPath = path;
                m_Name = name;
                m_Index = index;
                m_Type = type;
            }
        }
    }
}

/*
 * Describes one map scan of a vessel: camera and map resolutions, scan grid size, overlap,
 * per-channel image buffers and the points already done. SetLoadPoint records where the scan
 * starts. SetSelectArea derives the tile size, the leftover margin and a centered selection
 * rectangle from CameraResolution, ScanRangeX/Y and nOverlapSize, so those must be set first.
 * Clone gives a deep copy through binary serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.IO;
namespace JuLIStage
{
    [Serializable]
    public class C_MAPINFO
    {
        public Global.VESSELTYPE VesselType = Global.VESSELTYPE.WELL6;
        public Global.MAGNIFICATION Magnification;
        public C_VIEWRESOLUTIONBYMAGNIFICATION MagnificationInfo;
        public Size CameraResolution = new Size(0, 0); //카메라 최대 해상도
        public Size ViewResolution = new Size(0, 0);   //Sub map 이미지의 해상도 
        /// <summary>
        /// One flag per channel. MapImage below likewise holds one buffer per channel, and each
        /// stays null until assigned.
        /// </summary>
        public bool[] Channel = new bool[4] {false,false, false, false};
        public int ScanRangeX;
        public int ScanRangeY;
        public int WellDistance;
        public C_PLATEPOINT MapLoadPoint = new C_PLATEPOINT();
        public Point StageLoadPoint = new Point(0, 0); //스캔 시작 포인트
        public Size nOverlapSize = Size.Empty;        //Map Image 오버랩 사이즈
        public Size nSubOverlapSize = Size.Empty;     //SubMap Image 오버랩 사이즈
        public Size DumpSize = Size.Empty;            //덤핑 사이즈
        public Size MapResolution = new Size(0, 0);    //Map Image 이미지의 해상도 
        public Size SubMapResolution = new Size(0, 0);              //각각의 채널의 서브맵 이미지 해상도
        public byte[][] MapImage = new byte[4][];         //이미지 최대 데이터
        public List<C_PLATEPOINT> CompletePoint = new List<C_PLATEPOINT>();
        public int Divide;                           //나누기 갯수
        public string WellIndex;
        public Rectangle SelectedArea = new Rectangle();

        public bool bMakeMapThread;
        public bool bMakeMap;

        /// <summary>
        /// Copies the given plate point so that later changes by the caller do not reach
        /// MapLoadPoint, and takes WellIndex from its well label. wellDistance must be nonzero,
        /// since it divides the start-point offsets.
        /// </summary>
        public void SetLoadPoint(C_VESSELINFO vesselInfo, C_PLATEPOINT mapLoadPoint, Point stageLoadPoint, int wellDistance)
        {
            MapLoadPoint = mapLoadPoint.Clone() as C_PLATEPOINT;
            StageLoadPoint = stageLoadPoint;
            WellDistance = wellDistance;
            WellIndex = mapLoadPoint.WellString;

            Point p = new Point(Math.Abs(StageLoadPoint.X - MapLoadPoint.X), Math.Abs(StageLoadPoint.Y - MapLoadPoint.Y));
            int wellCount = p.X / WellDistance;
            int wellCount2 = p.Y / WellDistance;
        }

        /// <summary>
        /// The first two lines reduce to Width*ScanRangeY and Height*ScanRangeX, so for positive
        /// sizes the test is ScanRangeX &gt; ScanRangeY. The axis with more tiles divides its
        /// camera dimension, and the other tile side follows by aspect ratio. Example: a 4000x3000
        /// camera with a 4x3 range gives 1000x750 tiles. Scan ranges and camera sizes must be
        /// nonzero.
        /// </summary>
        public void SetSelectArea()
        {
            int nX = (CameraResolution.Height * ScanRangeY * CameraResolution.Width) / CameraResolution.Height;
            int nY = (CameraResolution.Width * ScanRangeX * CameraResolution.Height) / CameraResolution.Width;

            if ((CameraResolution.Width * ScanRangeX) > nX)
            {
                nX = CameraResolution.Width / ScanRangeX;
                nY = CameraResolution.Height * nX / CameraResolution.Width;
            }
            else
            {
                nY = (CameraResolution.Height) / ScanRangeY;
                nX = CameraResolution.Width * nY / CameraResolution.Height;
            }

            DumpSize.Width = CameraResolution.Width - (ScanRangeX * (nX));
            DumpSize.Height = CameraResolution.Height - (ScanRangeY * (nY));
                

            // Rounds each tile side down to a multiple of 4; in the example, 750 becomes 748.
            if (nX % 4 != 0)
            {
                nX = nX - (nX % 4);
            }
            if (nY % 4 != 0)
            {
                nY = nY - (nY % 4);
            }

            SubMapResolution.Width = nX;
            SubMapResolution.Height = nY;
            nSubOverlapSize.Width = SubMapResolution.Width * nOverlapSize.Width / CameraResolution.Width ;
            nSubOverlapSize.Height = SubMapResolution.Height * nOverlapSize.Height / CameraResolution.Height;

            MapResolution = CameraResolution;
            // The margin is recomputed from the trimmed tile sizes and halved per side. In the
            // example, the height margin is (3000 - 3*748)/2 = 378 and the width margin is 0.
            // SelectedArea becomes (1500, 1126, 1000, 748), one tile centered in the frame.
            DumpSize.Width = (MapResolution.Width - (ScanRangeX * nX)) / 2;
            DumpSize.Height = (MapResolution.Height - (ScanRangeY * nY)) / 2;
            SelectedArea = new Rectangle((MapResolution.Width - SubMapResolution.Width) / 2, (MapResolution.Height - SubMapResolution.Height) / 2,
                                         SubMapResolution.Width, SubMapResolution.Height);
        }

        public object Clone()
        {
            object obj = null;
            BinaryFormatter b = new BinaryFormatter();
            using (Stream objectStream = new MemoryStream())
            {
                b.Serialize(objectStream, this);
                objectStream.Seek(0, SeekOrigin.Begin);
                obj = b.Deserialize(objectStream);
                objectStream.Close();
            }
            return obj;
        }
    }
}

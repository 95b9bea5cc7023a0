/*
 * Computes a vessel layout from its type and a stage position: grid size, real circle radii and
 * spacing, and the scaled sizes for a whole-plate drawing and a single-well drawing. Both geometry
 * constructors look up PlateInfo.Plate for the type, subtract a fixed offset from the stage point,
 * add the plate's own offset, and pass everything to SetWellInfo, which sets every derived field
 * in one pass. The property setters store a single value and recompute nothing else, so values set
 * afterwards can stop agreeing with each other. Clone deep-copies through binary serialization.
 */
using System;
using System.Drawing;

using Information;

namespace Vessel
{
    /// <summary>
    /// Desciption:
    /// - 배경 이미지를 구성하기 위해 사용되는 클래스와 함수를 설명합니다.
    /// </summary>    
    [Serializable()]
    public class VesselInfo
    {
        /// <summary>
        /// Number of columns and rows in the grid, chosen by vessel type in SetWellInfo.
        /// </summary>
        private int m_nx;
        private int m_ny;

        private RectangleF m_DrawPlateArea;
        private RectangleF m_DrawWellArea;

        //실제 웰 간 간격
        private double m_DistanceX = 0.0; 
        private double m_DistanceY = 0.0;

        //로딩점의 중심 좌표
        private Point m_Center = new Point(0, 0);

        //로딩점의 Z축 좌표
        private int m_ZPoint = 0;

        //로딩점의 반지름 좌표 
        private int m_RadiusX = 0;
        private int m_UpRadiusX = 0;
        private int m_RadiusY = 0;
        private int m_UpRadiusY = 0;

        //촬영 공간 간격
        private double m_SpaceX = 0.0;
        private double m_SpaceY = 0.0;

        //로딩점 생성에 기준이 되는 촬영점
        private Point m_LoadPoint = new Point(0, 0);

        private VESSELTYPE m_VesselType = VESSELTYPE.WELL6;

        //로딩점 정보를 기록하기 위한 인덱스
        private int m_nPointIndex = 0;

        //디스플레이에 그려지는 플레이트 배경
        private double m_DrawHorizonDistance = 0.0;
        private double m_DrawVerticalDistance = 0.0;

        private double m_DrawPlateRadiusX = 0.0;
        private double m_DrawPlateRadiusY = 0.0;

        private double m_DrawPlateHorizonSpace = 0.0;
        private double m_DrawPlateVerticalSpace = 0.0;

        /// <summary>
        /// Margins that centre the drawn plate inside the plate view. These are the only public
        /// fields; the other drawing values are reached through properties.
        /// </summary>
        public double m_DrawPlateSpaceX = 0.0;
        public double m_DrawPlateSpaceY = 0.0;

        //디스플레이에 그려지는 웰 배경
        private double m_DrawWellRadiusX = 0.0;
        private double m_DrawWellRadiusY = 0.0;

        private double m_DrawWellHorizonSpace = 0.0;
        private double m_DrawWellVerticalSpace = 0.0;

        /// <summary>
        /// Plate-view pixels per stage unit, one value per axis; most vessel types force both to
        /// the smaller of the two.
        /// </summary>
        private double m_DrawPlateScaleX = 0.0;
        private double m_DrawPlateScaleY = 0.0;

        /// <summary>
        /// Well-view scales; unlike the plate scales these are never equalised.
        /// </summary>
        private double m_DrawWellHorizonScale = 0.0;
        private double m_DrawWellVerticalScale = 0.0;

        /// <summary>
        /// 웰 정보 초기값
        /// </summary>
        public VesselInfo()
        {
            // Only a few fields are reset here; the type stays WELL6 and every drawing value stays
            // 0.
            m_DistanceX = 0.0;
            m_Center = new Point(0, 0);
            m_ZPoint = 0;
            m_nx = 0;
            m_ny = 0;
        }

        public VesselInfo(PlateInfo PlateInfo, Point initPoint, VESSELTYPE dishType, Point PlateStartPoint, RectangleF PlateView, Point PlateWellPoint, RectangleF WellView)
        {
            this.m_VesselType = dishType;
            // Example: initPoint (50000, 40000) gives a startPoint of (38000, 30000), and the
            // plate offset from PlateInfo is added to that in the SetWellInfo call.
            Point offsetPoint = new Point(12000, 10000);
            Point startPoint = new Point(initPoint.X - offsetPoint.X, initPoint.Y - offsetPoint.Y);
            PlateInfo.Plate plateInfo = PlateInfo.GetPlateInfoByPlateType(dishType);
            SetWellInfo(plateInfo.m_RadiusX, plateInfo.m_UpRadiusX, plateInfo.m_RadiusY, plateInfo.m_UpRadiusY, plateInfo.m_SpacingX, plateInfo.m_SpacingY, startPoint.X + plateInfo.m_OffSet.X, startPoint.Y + plateInfo.m_OffSet.Y, -1, PlateStartPoint, PlateView, PlateWellPoint, WellView);
        }

        /// <summary>
        /// 플레이트 정보 생성
        /// </summary>
        /// <param name="PlateInfo"></param>
        /// <param name="initPoint">마지막 스테이지 위치</param>
        /// <param name="dishType"></param>
        /// <param name="zposition"></param>
        /// <param name="PlateStartPoint"></param>
        /// <param name="PlateView"></param>
        /// <param name="PlateWellPoint"></param>
        /// <param name="WellView"></param>

        public VesselInfo(PlateInfo PlateInfo, Point initPoint, VESSELTYPE dishType, int zposition, Point PlateStartPoint, RectangleF PlateView, Point PlateWellPoint, RectangleF WellView)
        {
            this.m_VesselType = dishType;
            Point offsetPoint = new Point(12000, 10000);
            Point startPoint = new Point(initPoint.X - offsetPoint.X, initPoint.Y - offsetPoint.Y);
            PlateInfo.Plate plateInfo = PlateInfo.GetPlateInfoByPlateType(dishType);
            // Same as the other constructor except that zposition is passed on; the other one
            // passes -1.
            SetWellInfo(plateInfo.m_RadiusX, plateInfo.m_UpRadiusX, plateInfo.m_RadiusY, plateInfo.m_UpRadiusY, plateInfo.m_SpacingX, plateInfo.m_SpacingY, startPoint.X + plateInfo.m_OffSet.X, startPoint.Y + plateInfo.m_OffSet.Y, zposition, PlateStartPoint, PlateView, PlateWellPoint, WellView);
        }

        /// <summary>
        /// 웰 정보 생성
        /// </summary>
        /// <param name="radiusX">아래쪽 원의 X 반지름</param>
        /// <param name="upradiusX">위쪽 원의 X 반지름</param>
        /// <param name="radiusY">아래쪽 원의 Y 반지름</param>
        /// <param name="upradiusY">위쪽 원의 Y 반지름</param>
        /// <param name="distanceX">원과 원의 실제 거리(X)</param>
        /// <param name="distanceY">원과 원의 실제 거리(Y)</param>        
        /// <param name="xposition">x축 좌표 스테이지 원점</param>
        /// <param name="yposition">y축 좌표 스테이지 원점</param>
        /// <param name="zposition">z축 좌표 스테이지 원점</param>
        private void SetWellInfo(int radiusX, int upradiusX, int radiusY, int upradiusY, double distanceX, double distanceY, int xposition, int yposition, int zposition,
            Point PlateStartPoint, RectangleF PlateView, Point PlateWellPoint, RectangleF WellView)
        {                         
            m_DistanceX = distanceX;
            m_DistanceY = distanceY;

            // Sets the column and row counts; NONE gets the WELL6 grid, and a type not listed
            // leaves both counts at 0.
            if (m_VesselType == Information.VESSELTYPE.NONE)
            { m_nx = 3; m_ny = 2; }
            else if (m_VesselType == VESSELTYPE.WELL6)
            { m_nx = 3; m_ny = 2; }
            else if (m_VesselType == VESSELTYPE.WELL12)
            { m_nx = 4; m_ny = 3; }
            else if (m_VesselType == VESSELTYPE.WELL24)
            { m_nx = 6; m_ny = 4; }
            else if (m_VesselType == VESSELTYPE.WELL48)
            { m_nx = 8; m_ny = 6; }
            else if (m_VesselType == VESSELTYPE.WELL96)
            { m_nx = 12; m_ny = 8; }
            else if (m_VesselType == VESSELTYPE.WELL384)
            { m_nx = 24; m_ny = 16; }
            else if (m_VesselType == VESSELTYPE.WELL96WH)
            { m_nx = 12; m_ny = 8; }
            else if (m_VesselType == VESSELTYPE.DISH100)
            { m_nx = 20; m_ny = 20; }
            else if (m_VesselType == VESSELTYPE.DISH60)
            { m_nx = 30; m_ny = 13; }
            else if (m_VesselType == VESSELTYPE.DISH35)
            { m_nx = 26; m_ny = 9; }
            else if (m_VesselType == VESSELTYPE.FLASK25)
            { m_nx = 15; m_ny = 7; }
            else if (m_VesselType == VESSELTYPE.FLASK75)
            { m_nx = 15; m_ny = 7; }
            else if (m_VesselType == VESSELTYPE.SLIDER)
            { m_nx = 16; m_ny = 10; }
            else if (m_VesselType == VESSELTYPE.GLASS)
            { m_nx = 22; m_ny = 20; }
            else if (m_VesselType == VESSELTYPE.CCHIP)
            { m_nx = 22; m_ny = 20; }
            else if (m_VesselType == VESSELTYPE.FLUIDIGM)
            { m_nx = 2; m_ny = 48; }
            else if (m_VesselType == VESSELTYPE.FLUIDIGM_HT)
            { m_nx = 20; m_ny = 40; }


            m_Center = new Point(xposition, yposition);
            m_ZPoint = zposition;
            
            m_RadiusX = radiusX;
            m_UpRadiusX = upradiusX;
            
            m_RadiusY = radiusY;
            m_UpRadiusY = upradiusY;
            
            // Example: up radius 1000 and distance 3000 give a space of 1000.
            m_SpaceX = m_DistanceX-(m_UpRadiusX * 2);
            m_SpaceY = m_DistanceY-(m_UpRadiusY * 2);

            // The load point is the top-left corner of the box around the first upper circle,
            // centred at m_Center.
            m_LoadPoint = new Point(m_Center.X - m_UpRadiusX, m_Center.Y - m_UpRadiusY);

            // Total span of the grid in stage units. For WELL6 (3 by 2) with up radii 1000 and
            // space 1000: Width = 2000*3 + 1000*2 = 8000 and Height = 2000*2 + 1000*1 = 5000.
            int Width = (int)((m_UpRadiusX * 2 * m_nx) + (m_SpaceX * (m_nx - 1)));
            int Height = (int)((m_UpRadiusY * 2 * m_ny) + (m_SpaceY * (m_ny - 1)));

            double viewWidth = PlateView.Width;
            double viewHeight = PlateView.Height;

            // Continuing the example with a 400 by 300 view: scaleX = 400/8000 = 0.05 and scaleY =
            // 300/5000 = 0.06.
            m_DrawPlateScaleX = viewWidth / Width;
            m_DrawPlateScaleY = viewHeight / Height;

            // SLIDER, FLUIDIGM, GLASS, CCHIP and FLUIDIGM_HT keep separate scales, so their
            // drawing stretches to fill the view and both margins come out 0. All other types take
            // the smaller scale on both axes, which keeps circles round; in the example both
            // become 0.05.
            if (m_VesselType == VESSELTYPE.SLIDER || m_VesselType == VESSELTYPE.FLUIDIGM)
            { }
            else if (m_VesselType == VESSELTYPE.GLASS || m_VesselType == VESSELTYPE.CCHIP || m_VesselType == VESSELTYPE.FLUIDIGM_HT)
            { }
            else
            {
                if (m_DrawPlateScaleX < m_DrawPlateScaleY)
                    m_DrawPlateScaleY = m_DrawPlateScaleX;
                else
                    m_DrawPlateScaleX = m_DrawPlateScaleY;
            }

            m_DrawPlateRadiusX = m_UpRadiusX * m_DrawPlateScaleX;
            m_DrawPlateRadiusY = m_UpRadiusY * m_DrawPlateScaleY;

            // Leftover space split evenly on both sides: (400 - 8000*0.05)/2 = 0 and (300 -
            // 5000*0.05)/2 = 25, so the plate is centred vertically.
            m_DrawPlateSpaceX = (PlateView.Width - (Width * m_DrawPlateScaleX)) / 2;
            m_DrawPlateSpaceY = (PlateView.Height - (Height * m_DrawPlateScaleY)) / 2;

            // The plate rectangle starts at the view origin plus those margins, with the scaled
            // width and height.
            m_DrawPlateArea = new RectangleF((float)(PlateView.X + m_DrawPlateSpaceX), (float)(PlateView.Y + m_DrawPlateSpaceY), (float)(Width * m_DrawPlateScaleX), (float)(Height * m_DrawPlateScaleY));

            m_DrawHorizonDistance = m_DistanceX * m_DrawPlateScaleX;
            m_DrawVerticalDistance = m_DistanceY * m_DrawPlateScaleY;

            m_DrawPlateHorizonSpace = m_SpaceX * m_DrawPlateScaleX;
            m_DrawPlateVerticalSpace = m_SpaceY * m_DrawPlateScaleY;

            // The inset between WellView and PlateWellPoint is removed from both sides, and what
            // remains is divided by the lower circle's diameter. Example: WellView X 20, Width 200
            // and PlateWellPoint X 10 give 180; with RadiusX 900 the scale is 180/1800 = 0.1.
            m_DrawWellHorizonScale = (WellView.Width - ((WellView.X - PlateWellPoint.X) * 2)) / (m_RadiusX * 2);
            m_DrawWellVerticalScale = (WellView.Height - ((WellView.Y - PlateWellPoint.Y) * 2)) / (m_RadiusY * 2);

            // Example: 900 * 0.1 = 90, so the drawn lower circle exactly fills the inset width.
            m_DrawWellRadiusX = m_RadiusX * m_DrawWellHorizonScale;
            m_DrawWellRadiusY = m_RadiusY * m_DrawWellVerticalScale;

            // Because the radius was scaled to fill the inset span, this margin comes out 0 apart
            // from rounding.
            m_DrawWellHorizonSpace = (WellView.Width - ((WellView.X - PlateWellPoint.X) * 2) - (m_DrawWellRadiusX * 2)) / 2;
            m_DrawWellVerticalSpace = (WellView.Height - ((WellView.Y - PlateWellPoint.Y) * 2) - (m_DrawWellRadiusY * 2)) / 2;

            // The well rectangle keeps WellView's origin, and its size is the view minus the inset
            // and margin on both sides; in the example the width is 180.
            m_DrawWellArea = new RectangleF(WellView.X, WellView.Y, (float)(WellView.Width - ((WellView.X - PlateWellPoint.X + m_DrawWellHorizonSpace) * 2)), (float)(WellView.Height - ((WellView.Y - PlateWellPoint.Y + m_DrawWellVerticalSpace) * 2)));                
        }

        /// <summary>
        /// 웰 간 거리
        /// </summary>
        public double DistanceX
        {
            get { return m_DistanceX; }
            set { m_DistanceX = value; }
        }

        public double DistanceY
        {
            get { return m_DistanceY; }
            set { m_DistanceY = value; }
        }

        /// <summary>
        /// 원의 중심 좌표
        /// </summary>
        public Point Center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }
        
        public int ZPoint
        {
            get { return m_ZPoint; }
            set { m_ZPoint = value; }
        }

        /// <summary>
        /// 스테이지 이동을 위해 사용되는 원의 위치
        /// </summary>
        public Point LoadPoint
        {
            get { return m_LoadPoint; }
            set { m_LoadPoint = value; }
        }

        /// <summary>
        /// 아래쪽 원 X 반지름
        /// </summary>
        public int RadiusX
        {
            get { return m_RadiusX; }
            set { m_RadiusX = value; }
        }
        
        public int UpRadiusX
        {
            get { return m_UpRadiusX; }
            set { m_UpRadiusX = value; }
        }

        /// <summary>
        /// 아래쪽 원 Y 반지름
        /// </summary>
        public int RadiusY
        {
            get { return m_RadiusY; }
            set { m_RadiusY = value; }
        }

        public int UpRadiusY
        {
            get { return m_UpRadiusY; }
            set { m_UpRadiusY = value; }
        }

        /// <summary>
        /// 원과 원 사이의 간격 X
        /// </summary>
        public double Space
        {
            get { return m_SpaceX; }
            set { m_SpaceX = value; }
        }

        public RectangleF DrawPlateArea
        {
            get { return m_DrawPlateArea; }
            set { m_DrawPlateArea = value; }
        }

        public double DrawHorizonDistance
        {
            get { return m_DrawHorizonDistance; }
            set { m_DrawHorizonDistance = value; }
        }

        public double DrawVerticalDistance
        {
            get { return m_DrawVerticalDistance; }
            set { m_DrawVerticalDistance = value; }
        }

        public double DrawPlateRadiusX
        {
            get { return m_DrawPlateRadiusX; }
            set { m_DrawPlateRadiusX = value; }
        }

        public double DrawPlateRadiusY
        {
            get { return m_DrawPlateRadiusY; }
            set { m_DrawPlateRadiusY = value; }
        }

        public double DrawPlateHorizonSpace
        {
            get { return m_DrawPlateHorizonSpace; }
            set { m_DrawPlateHorizonSpace = value; }
        }

        public double DrawPlateVerticalSpace
        {
            get { return m_DrawPlateVerticalSpace; }
            set { m_DrawPlateVerticalSpace = value; }
        }

        public double DrawPlateScaleX
        {
            get { return m_DrawPlateScaleX; }
            set { m_DrawPlateScaleX = value; }
        }

        public double DrawPlateScaleY
        {
            get { return m_DrawPlateScaleY; }
            set { m_DrawPlateScaleY = value; }
        }

        public RectangleF DrawWellArea
        {
            get { return m_DrawWellArea; }
            set { m_DrawWellArea = value; }
        }

        public double DrawWellRadiusX
        {
            get { return m_DrawWellRadiusX; }
            set { m_DrawWellRadiusX = value; }
        }

        public double DrawWellRadiusY
        {
            get { return m_DrawWellRadiusY; }
            set { m_DrawWellRadiusY = value; }
        }

        public double DrawWellHorizonSpace
        {
            get { return m_DrawWellHorizonSpace; }
            set { m_DrawWellHorizonSpace = value; }
        }

        public double DrawWellVerticalSpace
        {
            get { return m_DrawWellVerticalSpace; }
            set { m_DrawWellVerticalSpace = value; }
        }

        public double DrawWellHorizonScale
        {
            get { return m_DrawWellHorizonScale; }
            set { m_DrawWellHorizonScale = value; }
        }

        public double DrawWellVerticalScale
        {
            get { return m_DrawWellVerticalScale; }
            set { m_DrawWellVerticalScale = value; }
        }

        public int nX
        {
            get { return m_nx; }
            set { m_nx = value; }
        }

        public int nY
        {
            get { return m_ny; }
            set { m_ny = value; }
        }

        public VESSELTYPE VesselType
        {
            get { return m_VesselType; }
            set { m_VesselType = value; }
        }

        public int PointIndex
        {
            get { return m_nPointIndex; }
            set { m_nPointIndex = value; }
        }

        /// <summary>
        /// Same serialize-and-read-back deep copy as ProjectInfo.Clone; the result is a separate
        /// object that callers cast back to VesselInfo.
        /// </summary>
        public object Clone()
        {
            object clonedData = null;

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (System.IO.Stream stream = new System.IO.MemoryStream())
            {
                formatter.Serialize(stream, this);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                clonedData = formatter.Deserialize(stream);
                stream.Close();
            }

            return clonedData;
        }

    }
}

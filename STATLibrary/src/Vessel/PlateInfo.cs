/*
 * Holds the microscope's built-in table of vessel geometries and the scan points placed inside a
 * well. PlateInfo fills PlateList with one Plate per vessel type when it is constructed, and
 * GetPlateInfoByPlateType returns the entry for a type. PlateInfo.Point is one stage position. Its
 * constructors compare the position with a VesselInfo to derive a well number, a letter-and-digit
 * well label and an offset from the first well. WELLPOINTINFO keeps two parallel lists of these
 * points, one in well coordinates and one in drawn mouse coordinates, linked by a shared 1-based
 * MoveIndex. VIEWRESOLUTIONBYMAGNIFICATION picks the view size that matches the current
 * magnification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Vessel
{
    /// <summary>
    /// 현재 m_SpacingX, m_SpacingY만 참조하여 사용함.(2012.03.13)
    /// </summary>
    [Serializable()]
    public class PlateInfo
    {
        /// <summary>
        /// Vendor label for the whole table. It is set once in the constructor and is not read by
        /// anything else in this file.
        /// </summary>
        public string Vender = null;
        /// <summary>
        /// One Plate per VESSELTYPE. GetPlateInfoByPlateType returns the first match, so if a type
        /// were added twice, only its earlier entry would be found.
        /// </summary>
        public List<PlateInfo.Plate> PlateList = new List<PlateInfo.Plate>();

        // Ctor.
        public PlateInfo()
        {
            // The field initializer has just created this list, so after Clear the hard-coded
            // table below is its only content.
            this.PlateList.Clear();

            this.Vender = "costar";
            // Arguments after the offset go in the Plate constructor's order: SpacingX, SpacingY,
            // UpRadiusX, RadiusX, UpRadiusY, RadiusY. That order differs from the order in which
            // the fields are declared, so check it before editing any row.
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.WELL6, new System.Drawing.Point(50327, 46307), 78240, 78240, 0035520, 0034800, 0035520, 0034800));   // $0.7 free, 93mm
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.WELL12, new System.Drawing.Point(49880, 33580), 52020, 52020, 0022550, 0022110, 0022550, 0022110));   // $0.5 free, 60mm
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.WELL24, new System.Drawing.Point(35040, 27680), 038600, 038600, 0016120, 0015620, 0016120, 0015620));   // $0.3 free, 48mm
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.WELL48, new System.Drawing.Point(36320, 20160), 026160, 026160, 0012000, 0010620, 0012000, 0010620));   // $0.3 free, 48mm
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.WELL96, new System.Drawing.Point(28600, 22400), 018000, 018000, 0006500, 0006300, 0006500, 0006300));   // $0.5 free
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.WELL384, new System.Drawing.Point(23746, 17768), 009000, 009000, 0003500, 0002750, 0003500, 0002750));   // $0.5 free. spot diamater=50mm
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.WELL96WH, new System.Drawing.Point(28600, 22400), 018000, 018000, 0007000, 0006800, 0007000, 0006800));   // $0.5 free. spot diamater=50mm
            // DISHSCALE is one variable that is reassigned before each single-area vessel. For
            // those vessels, spacing is twice the value and all four radii equal it.
            int DISHSCALE = (7590);    // movement coordinate radius(2012.03.12)
            // With DISHSCALE = 7590, the offset is (7590 + 12000 + 2150, 7590 + 10000) = (21740,
            // 17590) and both spacings are 15180.
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.SLIDER, new System.Drawing.Point(DISHSCALE + 12000 + 2150, DISHSCALE + 10000), DISHSCALE * 2, DISHSCALE * 2, DISHSCALE, DISHSCALE, DISHSCALE, DISHSCALE)); // $0.4 free. D=78.5mm
            DISHSCALE = (3795);    // movement coordinate radius(2012.03.12)
            // With DISHSCALE = 3795, the offset is (116000 - 75900 + 14150, 75900 - 75900 + 10000)
            // = (54250, 10000) and both spacings are 7590.
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.DISH100, new System.Drawing.Point(116000 - DISHSCALE * 20 + 12000 + 2150, 75900 - DISHSCALE * 20 + 10000), DISHSCALE * 2, DISHSCALE * 2, DISHSCALE, DISHSCALE, DISHSCALE, DISHSCALE)); // $0.4 free. D=78.5mm
            DISHSCALE = (3795);    // movement coordinate radius(2012.03.12)
            // The same 3795 gives X = 116000 - 113850 + 14150 = 16300 and Y = 75900 - 49335 +
            // 10000 = 36565.
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.DISH60, new System.Drawing.Point(116000 - DISHSCALE * 2 * 15 + 12000 + 2150, 75900 - DISHSCALE * 13 + 10000), DISHSCALE * 2, DISHSCALE * 2, DISHSCALE, DISHSCALE, DISHSCALE, DISHSCALE)); // $0.2 free. D=58.5mm
            DISHSCALE = (3795);    // movement coordinate radius(2012.03.12)
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.DISH35, new System.Drawing.Point(116000 - DISHSCALE * 2 * 13 + 12000 + 2150, 75900 - DISHSCALE * 9 + 10000), DISHSCALE * 2, DISHSCALE * 2, DISHSCALE, DISHSCALE, DISHSCALE, DISHSCALE)); // $0.3 free. D=33.9mm
            DISHSCALE = (3600);    // movement coordinate radius(2012.03.12)
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.FLASK25, new System.Drawing.Point(116000 - DISHSCALE * 15 + 12000, 75900 - DISHSCALE * 7 + 10000), DISHSCALE * 2, DISHSCALE * 2, DISHSCALE, DISHSCALE, DISHSCALE, DISHSCALE));    // $0.7 free 25cm^2. flat area=17.5 x 8.8cm^2
            DISHSCALE = (3600);    // movement coordinate radius(2012.03.12)
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.FLASK75, new System.Drawing.Point(116000 - DISHSCALE * 15 + 12000, 75900 - DISHSCALE * 7 + 10000), DISHSCALE * 2, DISHSCALE * 2, DISHSCALE, DISHSCALE, DISHSCALE, DISHSCALE));
            DISHSCALE = (3500);    // movement coordinate radius(2012.03.12)
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.GLASS, new System.Drawing.Point(116000 - DISHSCALE * 22 + 12000, 75900 - DISHSCALE * 20 + 10000), DISHSCALE * 2, DISHSCALE * 2, DISHSCALE, DISHSCALE, DISHSCALE, DISHSCALE));   // glass plat
            DISHSCALE = (3500);    // movement coordinate radius(2012.03.12)
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.CCHIP, new System.Drawing.Point(116000 - DISHSCALE * 22 + 12000, 75900 - DISHSCALE * 20 + 10000), DISHSCALE * 2, DISHSCALE * 2, DISHSCALE, DISHSCALE, DISHSCALE, DISHSCALE));   // cell chip
            // The right shift halves each value, so 1220 >> 1 = 610 and 874 >> 1 = 437. Here the
            // two spacings are unequal, 5624 and 1227, unlike the square grids above.
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.FLUIDIGM, new System.Drawing.Point(125128, 56443), 5624, 1227, 1220 >> 1, 1220 >> 1, 874 >> 1, 874 >> 1));   // PN 100-7584 415    FLE Length=56.24 width=12.27, H/S/P=1.22/0.874/1.235  # 96 in x-axis(DC:96=10(min)/1000(max))  12/05/06
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.FLUIDIGM_HT, new System.Drawing.Point(98846, 55069), 2930, 1490, 1220 >> 1, 1220 >> 1, 874 >> 1, 874 >> 1));    // PN 100-7605 420    FLEheatable Length=29.3 cm width=14.9 cm, H/S/P=1.22/0.874/1.235  # 96 in x-axis(DC:96=10(min)/1000(max))  12/05/06
            // The NONE entry reuses exactly the offset, spacing and radii of the WELL6 row.
            this.PlateList.Add(new PlateInfo.Plate(Information.VESSELTYPE.NONE, new System.Drawing.Point(50327, 46307), 78240, 78240, 0035520, 0034800, 0035520, 0034800));
        }

        /// <summary>
        /// One vessel's geometry: stage offset, spacing between wells on each axis, and a pair of
        /// radii (Up and plain) on each axis. Fields are public and can be changed after
        /// construction.
        /// </summary>
        [Serializable()]
        public class Plate
        {
            public Information.VESSELTYPE VesselType = Information.VESSELTYPE.WELL6;
            public System.Drawing.Point m_OffSet = new System.Drawing.Point(0, 0);
            public double m_SpacingX = 0;
            public double m_SpacingY = 0;
            public int m_RadiusX = 0;
            public int m_UpRadiusX = 0;
            public int m_RadiusY = 0;
            public int m_UpRadiusY = 0;

            /// <summary>
            /// Each parameter is copied straight into its field with no checks, so negative or zero
            /// spacings are stored as given.
            /// </summary>
            public Plate(Information.VESSELTYPE type, System.Drawing.Point offset, double SpacingX, double SpacingY, int UpRadiusX, int RadiusX, int UpRadiusY, int RadiusY)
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
            /// Makes a deep copy by writing this object to an in-memory binary stream and reading
            /// it back. Every object reachable from it must be serializable, or Serialize throws.
            /// </summary>
            public object Clone()
            {
                object result = null;

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
                    = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (System.IO.Stream ms = new System.IO.MemoryStream())
                {
                    formatter.Serialize(ms, this);
                    // Serialize leaves the stream position at the end, so it must be moved back to
                    // the start before Deserialize can read the data.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    result = formatter.Deserialize(ms);
                    ms.Close();
                }

                return result;
            }
        }

        /// <summary>
        /// One scan position. It carries stage X/Y/Z, per-channel focus and camera settings,
        /// selection and move flags, and the well identity that its constructors derive from a
        /// VesselInfo.
        /// </summary>
        [Serializable()]
        public class Point
        {
            #region 멤버변수

            private int m_X;                                                        // POINT X
            private int m_Y;                                                        // POINT Y
            private int m_Z;                                                        // POINT Z


            /// <summary>
            /// 개별 채널이 아닌 모든 채널에 대한 AF 옵셋을 정해줌.
            /// </summary>
            public int[] m_ChannelFocus = new int[4];

            /// <summary>
            /// The four entries match the four channel slots filled by the constructors' loops.
            /// Each starts with -1 for all three values.
            /// </summary>
            public Information.CAMERASETVALUE[] m_CameraSetValue = new Information.CAMERASETVALUE[4];   // CAMERASETVALUE
            public bool m_bUseCameraSetValue = false;

            /// <summary>
            /// The 1-based position of this point within WELLPOINTINFO's lists. DeletePoint
            /// renumbers it, and EditPoint uses it as a list position.
            /// </summary>
            private int m_MoveIndex = 0;
            private int m_WellIndex = 0;
            /// <summary>
            /// Offsets from the first well, measured in whole well spacings. They are set only by
            /// the non-default constructors and are read-only afterwards.
            /// </summary>
            private double m_DistanceX;                                             // POINT 간의 간격X
            private double m_DistanceY;                                             // POINT 간의 간격Y

            /// <summary>
            /// Written as a side effect of GetRow and GetColumn, which run only when a constructor
            /// derives the well itself. Otherwise it stays 0 unless set through the property.
            /// </summary>
            private int m_Row;                                                      // WELLPOINT Row
            private int m_Column;                                                   // WELLPOINT Column
            private string m_WellString = null;

            private bool m_bSelected = false;
            private bool m_bContain = false;

            private bool m_bMove = false;

            private bool m_bManualFocus = false;                                    // 수동 포커스 플래그
            public int m_nAFoffset = 0;                                             // 자동 포커스 옵셋

            private bool m_bConfluenceComplete = false;                             // Confluence Complete Check

            public Information.IMAGECOUNTINFO m_ImageCount = null;                  // 각 well 별 Image 개수 정보. Flow 3.0 Viewer용
            /// <summary>
            /// Holds -1 per channel after construction, meaning no count has been recorded yet.
            /// </summary>
            public int[] ImageCount = new int[4];                                       // Image 개수 정보
            public List<DateTime> ImageCaputeCompleteTime = new List<DateTime>();   // Capture Complete Time

            public string m_Name = null;                                            // 이미지 파일명

            #endregion 멤버변수

            #region 생성자

            /// <summary>
            /// 생성자
            /// </summary>
            public Point()
            {
                m_X = 0;
                m_Y = 0;
                m_Z = 0;

                // All four channels get -1 focus, meaning no focus value has been set. The other
                // constructors use z instead.
                for (int i = 0; i < 4; i++)
                {
                    m_ChannelFocus[i] = -1;
                    m_CameraSetValue[i] = new Information.CAMERASETVALUE(-1, -1, -1);
                    ImageCount[i] = -1;
                }

                this.ImageCaputeCompleteTime.Clear();
                m_bSelected = false;
                m_bMove = false;
            }

            /// <summary>
            /// 생성자
            /// </summary>
            public Point(int x, int y, int z, int index, VesselInfo vesselinfo, int wellIndex = -1, string wellstring = null)
            {
                // Derives well identity from (x, y) only when no explicit wellIndex (less than 0)
                // and no wellstring (null) are given. Otherwise the caller's values are stored
                // unchanged. Both paths then compute DistanceX and DistanceY from WellIndex.
                m_X = x;
                m_Y = y;
                m_Z = z;
                m_MoveIndex = index;

                for (int i = 0; i < 4; i++)
                {
                    m_ChannelFocus[i] = z;
                    m_CameraSetValue[i] = new Information.CAMERASETVALUE(-1, -1, -1);
                    ImageCount[i] = -1;
                }

                this.ImageCaputeCompleteTime.Clear();
                m_bSelected = false;

                if (wellIndex < 0 && wellstring == null)
                {
                    // The X-based count returned by GetRow is held as nCol and the Y-based count
                    // from GetColumn as nRow. Every naming branch below uses them that way.
                    int nCol = GetRow(vesselinfo);
                    int nRow = GetColumn(vesselinfo);

                    if (vesselinfo.VesselType == Information.VESSELTYPE.FLUIDIGM ||
                        vesselinfo.VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                    {
                        // The chip types number wells column by column. For example, with nY = 8,
                        // nCol = 2 and nRow = 3, the index is 3 + 1 + 16 = 20 and the label is
                        // "P20".
                        m_WellIndex = nRow + 1 + nCol * vesselinfo.nY;
                        m_WellString = string.Format("P{0:00}", nRow + 1 + nCol * vesselinfo.nY);
                    }
                    else if (vesselinfo.VesselType == Information.VESSELTYPE.DISH60)
                    {
                        // DISH60 labels: for nCol = 18 and nRow = 0, the label is 'A' plus (18 - 4
                        // + 1) = "A15". For nCol 13 to 16 the index is -1 and the label is empty.
                        // For nCol 12 or less, the label uses nCol + 1.
                        if (nCol > 16)
                        {
                            m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                            m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol - 4 + 1);
                        }
                        else if (nCol > 12)
                        {
                            m_WellIndex = -1;
                            m_WellString = "";
                        }
                        else
                        {
                            m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                            m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol + 1);
                        }
                    }
                    else if (vesselinfo.VesselType == Information.VESSELTYPE.DISH35)
                    {
                        // DISH35 uses a gap of 8 instead of 4. nCol = 20 gives column 13; nCol 9
                        // to 16 gives index -1 and an empty label; nCol 8 or less keeps nCol + 1.
                        if (nCol > 16)
                        {
                            m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                            m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol - 8 + 1);
                        }
                        else if (nCol > 8)
                        {
                            m_WellIndex = -1;
                            m_WellString = "";
                        }
                        else
                        {
                            m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                            m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol + 1);
                        }
                    }
                    else if (vesselinfo.VesselType == Information.VESSELTYPE.GLASS ||
                        vesselinfo.VesselType == Information.VESSELTYPE.CCHIP)
                    {
                        // This branch splits on rows, not columns. For nRow = 12, the letter is 65
                        // + 8 = 'I'. For nRow 8 to 11, the index computed here is overwritten with
                        // -1 and the label is empty.
                        m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                        if (nRow > 11)
                        {
                            m_WellString = (char)(65 + (nRow - 4)) + string.Format("{0:00}", nCol + 1);
                        }
                        else if (nRow > 7)
                        {
                            m_WellIndex = -1;
                            m_WellString = "";
                        }
                        else
                        {
                            m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol + 1);
                        }
                    }
                    else
                    {
                        // Row-major numbering with a letter per row. For example, nX = 12, nRow =
                        // 1 and nCol = 2 give index 12 + 2 + 1 = 15 and the label "B03".
                        m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                        m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol + 1);
                    }
                }
                else
                {
                    m_WellIndex = wellIndex;
                    m_WellString = wellstring;
                }

                // The first factor works out to (WellIndex - 1) mod nX and the second to
                // (WellIndex - 1) / nX. For example, nX = 12 and WellIndex = 14 give 1 column and
                // 1 row of spacing. WellIndex = -1 gives -2 columns and 0 rows, because integer
                // division truncates toward zero.
                m_DistanceX = (float)(vesselinfo.DistanceX * (WellIndex - ((WellIndex - 1) / vesselinfo.nX) * vesselinfo.nX - 1));
                m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) / vesselinfo.nX));
                // The chip types number wells column-major, so the axes swap. For example, with nY
                // = 8, WellIndex 10 gives column 9 / 8 = 1 and row 9 % 8 = 1.
                if (vesselinfo.VesselType == Information.VESSELTYPE.FLUIDIGM ||
                    vesselinfo.VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                {
                    m_DistanceX = (float)(vesselinfo.DistanceX * ((WellIndex - 1) / vesselinfo.nY));
                    m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) % vesselinfo.nY));
                }

                m_bMove = false;
            }

            /// <summary>
            /// 생성자
            /// </summary>
            public Point(int x, int y, int z, int index, bool bselected, VesselInfo vesselinfo, int wellIndex, string wellstring)
            {
                // Same steps as the constructor above, but the selection flag comes from the
                // caller and wellIndex and wellstring are required.
                m_X = x;
                m_Y = y;
                m_Z = z;
                m_MoveIndex = index;

                for (int i = 0; i < 4; i++)
                {
                    m_ChannelFocus[i] = z;
                    m_CameraSetValue[i] = new Information.CAMERASETVALUE(-1, -1, -1);
                    ImageCount[i] = -1;
                }
                this.ImageCaputeCompleteTime.Clear();
                m_bSelected = bselected;

                if (wellIndex < 0 && wellstring == null)
                {
                    int nCol = GetRow(vesselinfo);
                    int nRow = GetColumn(vesselinfo);

                    // This overload has no separate GLASS or CCHIP branch, so those types get the
                    // default row-major labelling here.
                    if (vesselinfo.VesselType == Information.VESSELTYPE.FLUIDIGM ||
                        vesselinfo.VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                    {
                        m_WellIndex = nRow + 1 + nCol * vesselinfo.nY;
                        m_WellString = string.Format("P{0:00}", nRow + 1 + nCol * vesselinfo.nY);
                    }
                    else if (vesselinfo.VesselType == Information.VESSELTYPE.DISH60)
                    {
                        if (nCol > 16)
                        {
                            m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                            m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol - 4 + 1);
                        }
                        else if (nCol > 12)
                        {
                            m_WellIndex = -1;
                            m_WellString = "";
                        }
                        else
                        {
                            m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                            m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol + 1);
                        }
                    }
                    else if (vesselinfo.VesselType == Information.VESSELTYPE.DISH35)
                    {
                        if (nCol > 16)
                        {
                            m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                            m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol - 8 + 1);
                        }
                        else if (nCol > 8)
                        {
                            m_WellIndex = -1;
                            m_WellString = "";
                        }
                        else
                        {
                            m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                            m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol + 1);
                        }
                    }
                    else
                    {
                        // Types not handled above use plain row-major numbering. Glass and chip
                        // points built through this constructor come here too.
                        m_WellIndex = vesselinfo.nX * nRow + nCol + 1;
                        m_WellString = (char)(65 + nRow) + string.Format("{0:00}", nCol + 1);
                    }
                }
                else
                {
                    m_WellIndex = wellIndex;
                    m_WellString = wellstring;
                }

                // Uses the same offset formula as the other constructor. It depends on WellIndex,
                // which was set just above.
                m_DistanceX = (float)(vesselinfo.DistanceX * (WellIndex - ((WellIndex - 1) / vesselinfo.nX) * vesselinfo.nX - 1));
                m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) / vesselinfo.nX));
                if (vesselinfo.VesselType == Information.VESSELTYPE.FLUIDIGM ||
                    vesselinfo.VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                {
                    m_DistanceX = (float)(vesselinfo.DistanceX * ((WellIndex - 1) / vesselinfo.nY));
                    m_DistanceY = (float)(vesselinfo.DistanceY * ((WellIndex - 1) % vesselinfo.nY));
                }
                m_bMove = false;
            }
            #endregion 생성자

            /// <summary>
            /// Counts whole X spacings between the vessel's load point and this point, ignoring the
            /// sign, and stores the count in m_Row. For example, a load X of 1000, m_X of 19000 and
            /// DistanceX of 9000 give 2.
            /// </summary>
            private int GetRow(VesselInfo dishinfo)
            {
                m_Row = (int)(Math.Abs(dishinfo.LoadPoint.X - this.m_X) / dishinfo.DistanceX);
                return m_Row;
            }

            /// <summary>
            /// The Y counterpart of GetRow. It stores its truncated spacing count in m_Column.
            /// </summary>
            private int GetColumn(VesselInfo dishinfo)
            {
                m_Column = (int)(Math.Abs(dishinfo.LoadPoint.Y - this.m_Y) / dishinfo.DistanceY);
                return m_Column;
            }

            /// <summary>
            /// Whole well spacings in X, computed by the constructor. This is 0 for a point built
            /// with the default constructor.
            /// </summary>
            public double DistanceX
            {
                get
                {
                    return m_DistanceX;
                }
            }

            public double DistanceY
            {
                get
                {
                    return m_DistanceY;
                }
            }

            public int Row
            {
                get { return m_Row; }
                set { m_Row = value; }
            }

            public int Column
            {
                get { return m_Column; }
                set { m_Column = value; }
            }

            public int X
            { get { return m_X; } set { m_X = value; } }

            /// <summary>
            /// Magnitude only, for use where the stage coordinate's sign is not wanted.
            /// </summary>
            public int AbsX
            {
                get { return Math.Abs(m_X); }
            }

            public int Y
            { get { return m_Y; } set { m_Y = value; } }

            public int AbsY
            {
                get { return Math.Abs(m_Y); }
            }

            public int Z
            { get { return m_Z; } set { m_Z = value; } }

            public int AbsZ
            {
                get { return Math.Abs(m_Z); }
            }


            /// <summary>
            /// A plain setter with no checks. Keep it in step with the point's position in
            /// WELLPOINTINFO's lists.
            /// </summary>
            public int MoveIndex
            {
                get { return m_MoveIndex; }
                set { m_MoveIndex = value; }
            }

            public int WellIndex
            {
                get { return m_WellIndex; }
                set { m_WellIndex = value; }
            }

            public string WellString
            {
                get
                {
                    return this.m_WellString;
                }
                set
                {
                    this.m_WellString = value;
                }
            }

            public bool bManualFocus
            {
                get { return m_bManualFocus; }
                set { m_bManualFocus = value; }
            }

            public bool bMove
            {
                get { return m_bMove; }
                set { m_bMove = value; }
            }

            public bool bContain
            {
                get { return m_bContain; }
                set { m_bContain = value; }
            }

            public bool bSelected
            {
                get { return m_bSelected; }
                set { m_bSelected = value; }
            }

            public bool bComfluenceComplete
            {
                get { return m_bConfluenceComplete; }
                set { this.m_bConfluenceComplete = value; }
            }

            /// <summary>
            /// Deep copy through a binary round trip, like Plate.Clone. Lists and arrays in the
            /// copy are new instances, not shared with the original.
            /// </summary>
            public object Clone()
            {
                object result = null;

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
                    = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                using (System.IO.Stream ms = new System.IO.MemoryStream())
                {
                    formatter.Serialize(ms, this);
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    result = formatter.Deserialize(ms);
                    ms.Close();
                }

                return result;
            }

            /// <summary>
            /// 각 좌표 정보를 복사
            /// XnP : Start Engine Activation 시점 정보를 복사할 때 사용됨.
            /// </summary>
            /// <param name="srcList"></param>
            /// <returns></returns>
            public static List<Point> COPY(List<Point> srcList)
            {
                // A null list returns null instead of throwing. An empty list returns a new empty
                // list.
                if (srcList == null)
                    return null;

                // Each element is cloned, so changes made to the result do not reach the source
                // points.
                List<Point> result
                    = new List<Point>(srcList.Select(i => i.Clone() as Point));

                //XnP. 복제된 정보에는 기존의 데이터에서 선택된 영역정보가 넘어와선 안됨.
                foreach (Point item in result)
                {
                    item.bSelected = false;
                }
                return result;
            }
        }

        /// <summary>
        /// A linear scan that returns the first Plate whose type matches, or null when none does.
        /// Callers must check for null.
        /// </summary>
        public Plate GetPlateInfoByPlateType(Information.VESSELTYPE type)
        {
            foreach (Plate plate in PlateList)
            {
                if (plate.VesselType == type)
                    return plate;
            }
            return null;
        }

        /// <summary>
        /// Clones the whole table with a binary round trip, including every Plate in PlateList.
        /// </summary>
        public object Clone()
        {
            object result = null;

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
                = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (System.IO.Stream ms = new System.IO.MemoryStream())
            {
                formatter.Serialize(ms, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                result = formatter.Deserialize(ms);
                ms.Close();
            }

            return result;
        }
    }

    /// <summary>
    /// A named, indexed well together with the scan points placed in it.
    /// </summary>
    [Serializable()]
    public class WellInfo
    {
        public List<PlateInfo.Point> POINTS;
        public string Name;
        public int Index;
        int X;
        int Y;
        public WellInfo(string name, int index, List<PlateInfo.Point> Points)
        {
            Name = name;
            Index = index;
            POINTS = Points;
        }
        /// <summary>
        /// Leaves POINTS null, so isUsed reports false until a list with points is assigned.
        /// </summary>
        public WellInfo(string name, int index)
        {
            Name = name;
            Index = index;
            POINTS = null;
        }
        /// <summary>
        /// Returns true only when POINTS is non-null and holds at least one point. Both null and
        /// empty mean unused.
        /// </summary>
        public bool isUsed()
        {
            bool isused = false;
            if (POINTS == null)
                isused = false;
            else
            {
                if (POINTS.Count == 0)
                {
                    isused = false;
                }
                else
                {
                    isused = true;
                }
            }
            return isused;
        }
    }

    /// <summary>
    /// The points placed in one well, kept as two lists that are added to and removed from
    /// together. m_WellPoint uses unscaled well coordinates and m_WellMousePoint uses drawn
    /// coordinates. Entries are matched by MoveIndex, not by list position.
    /// </summary>
    [Serializable()]
    public class WELLPOINTINFO
    {
        //1. 데이터 직렬화는 XML 형태를 유지해야 함으로 Read Only 형태의 프로퍼티 처리는 로드시 장애를 유발하여, Field로 처리
        public List<PlateInfo.Point> m_WellPoint = new List<PlateInfo.Point>();
        public List<PlateInfo.Point> m_WellMousePoint = new List<PlateInfo.Point>();
        /// <summary>
        /// The unqualified Point type used here is not the nested PlateInfo.Point.
        /// </summary>
        public Point m_WellCenter;
        public PointF m_MouseCenter;
        
        public int m_nX;
        public int m_nY;
        public int m_nCenterX = 0;                    // 0 to m_nX-1
        public int m_nCenterY = 0;                    // 0 to m_nY-1 in erect well scan
        public double m_ViewResolutionWidth = 0.0f;
        public double m_ViewResolutionHeight = 0.0f;
        public Point m_WellLoad;
        public Point m_MouseLoad;

        /// <summary>
        /// WellInfo 생성자
        /// </summary>
        /// <param name="ViewResolution"></param>
        /// <param name="dishinfo"></param>
        public WELLPOINTINFO(Size ViewResolution, VesselInfo dishinfo)
        {
            // The stored view size is the camera view scaled by the vessel's drawing scale on each
            // axis.
            m_ViewResolutionWidth = ViewResolution.Width * dishinfo.DrawWellHorizonScale;
            m_ViewResolutionHeight = ViewResolution.Height * dishinfo.DrawWellVerticalScale;

            m_WellLoad = new Point(0, 0);
            // Both axes add RadiusX, so the centre sits one X radius from the origin in both
            // directions.
            m_WellCenter = new Point(m_WellLoad.X + dishinfo.RadiusX, m_WellLoad.Y + dishinfo.RadiusX);

            // The drawn well's top-left corner is the draw area's corner plus the horizontal and
            // vertical spacing. Mouse positions are measured from this point in AddPoint and
            // EditPoint.
            m_MouseLoad = new Point((int)(dishinfo.DrawWellArea.X + dishinfo.DrawWellHorizonSpace),
                (int)(dishinfo.DrawWellArea.Y + dishinfo.DrawWellVerticalSpace));
            
            m_MouseCenter = new Point((int)(m_MouseLoad.X + dishinfo.DrawWellRadiusX), 
                (int)(m_MouseLoad.Y + dishinfo.DrawWellRadiusX));

            // This must run last, because it reads m_WellCenter and m_MouseCenter, which are
            // assigned above.
            InitializeDefaultPoint(dishinfo);
        }
        
        /// <summary>
        /// well 좌표를 초기화하고 default 좌표로 다시 설정
        /// </summary>
        public void InitializeDefaultPoint(VesselInfo dishinfo)
        {
            // Each list is reset to a single selected point at its centre, with MoveIndex 1 in
            // both lists so the two entries stay linked.
            m_WellPoint.Clear();
            m_WellPoint.Add(new PlateInfo.Point(m_WellCenter.X, m_WellCenter.Y, 0, 1, true, dishinfo, -1, null));

            m_WellMousePoint.Clear();
            m_WellMousePoint.Add(new PlateInfo.Point((int)m_MouseCenter.X, (int)m_MouseCenter.Y, 0, 1, true, dishinfo, -1, null));
        }

        /// <summary>
        /// well 좌표를 초기화
        /// </summary>
        public void InitializePoint()
        {
            m_WellPoint.Clear();
            m_WellMousePoint.Clear();
        }

        /// <summary>
        ///  move 모드에서 마우스 좌표 인식 시 좌표 추가
        /// </summary>
        /// <param name="ViewResolution"></param>
        /// <param name="dishinfo"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public int AddPoint(Size ViewResolution, VesselInfo dishinfo, Point point, bool bContain)
        {
            // The new MoveIndex is one past the current mouse-list count. This relies on both
            // lists holding the same number of points.
            int index = m_WellMousePoint.Count + 1;

            PlateInfo.Point pWellMousePoint = new PlateInfo.Point(point.X, point.Y, 0, index, true, dishinfo, -1, null);
            pWellMousePoint.bContain = bContain;
            m_WellMousePoint.Add(pWellMousePoint);

            // Converts the click from drawn coordinates into well coordinates. With point.X = 250,
            // m_MouseLoad.X = 50 and a horizontal scale of 0.5, the well X is 200 / 0.5 = 400.
            Point Load = new Point(point.X - m_MouseLoad.X, point.Y - m_MouseLoad.Y);

            // Each of the two new points goes through the PlateInfo.Point constructor separately,
            // so each derives its own well index and label from its own coordinates.
            PlateInfo.Point pWellPoint = new PlateInfo.Point((int)(Load.X/dishinfo.DrawWellHorizonScale),
                (int)(Load.Y/dishinfo.DrawWellVerticalScale), 0, index, true, dishinfo, -1, null);
            m_WellPoint.Add(pWellPoint);

            // Returns -1 even though both points were added.
            return -1;
        }

        /// <summary>
        ///  move 모드에서 마우스 좌표 인식 시 좌표 추가
        /// </summary>
        /// <param name="ViewResolution"></param>
        /// <param name="dishinfo"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public int AddPoint(Size ViewResolution, VesselInfo dishinfo, Point point)
        {
            // Adds the point with bContain set to false.
            return AddPoint(ViewResolution, dishinfo, point, false);
        }

        /// <summary>
        ///  move 모드에서 마우스 좌표 수정 시 좌표 정보 업그레이드
        /// </summary>
        /// <param name="editpoint"></param>
        /// <param name="ViewResolution"></param>
        /// <param name="dishinfo"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public int EditPoint(PlateInfo.Point editpoint, Size ViewResolution, VesselInfo dishinfo, Point point)
        {
            // Only the drawn point's X and Y change. Its well index, label and distances keep the
            // values computed when it was built.
            editpoint.X = point.X;
            editpoint.Y = point.Y;

            // Looks up the well point by list position MoveIndex - 1, not by searching. This is
            // correct only while m_WellPoint is ordered by MoveIndex starting at 1.
            PlateInfo.Point wellpoint = m_WellPoint[editpoint.MoveIndex-1];

            Point Load = new Point(point.X - m_MouseLoad.X, point.Y - m_MouseLoad.Y);

            // Uses the same conversion from drawn to well coordinates as AddPoint.
            wellpoint.X = (int)(Load.X / dishinfo.DrawWellHorizonScale);
            wellpoint.Y = (int)(Load.Y / dishinfo.DrawWellVerticalScale);

            return 0;
        }

        /// <summary>
        /// move 모드에서 선택된 점 제거
        /// </summary>
        /// <param name="point"></param>
        public int DeletePoint(PlateInfo.Point point)
        {
            // The well point is found by matching MoveIndex. If no well point has that index,
            // nothing is removed and -1 is returned.
            int index = GetWellPointIndexFromMousePointIndex(point.MoveIndex);
            if (index < 0) return -1;

            // The well point is removed by position and the drawn point by reference. If the drawn
            // point is not in its list, Remove does nothing.
            m_WellPoint.RemoveAt(index);                // Point Remove 
            m_WellMousePoint.Remove(point);             // Mouse Point Remove 
            int i = 1;

            // Renumbers from 1 in drawn-list order. Each well point is looked up by its old
            // MoveIndex before the drawn point's index is overwritten. For example, indices 1, 2,
            // 3 with 2 deleted become 1, 2.
            foreach (PlateInfo.Point pnt in m_WellMousePoint)           // Mouse Point 삭제 점 index 변경  
            {
                 index = GetWellPointIndexFromMousePointIndex(pnt.MoveIndex);           //  Mouse Point 현재 Point index 구하기  
                 pnt.MoveIndex = i;                             // Mouse Point 삭제 점 index 변경  
                 // Returning here leaves the points already visited with their new numbers and the
                 // rest with their old ones.
                 if (index < 0) return -1;           // Point index 지정되지 않음 
                 m_WellPoint[index].MoveIndex = i;              // Well Point Mouse index 변경  
                 i++;
            }
            // 1 means the point was removed and all remaining points were renumbered.
            return 1;
        }

        /// <summary>
        /// move 모드에서 point 지정 시 기존 선택된 point clear
        /// </summary>
        public void SetSelectedClear(bool bCenterSelect)
        {
            // Deselects every point in both lists, then reselects one point.
            foreach (PlateInfo.Point pnt in m_WellPoint)
                pnt.bSelected = false;

            foreach (PlateInfo.Point pnt in m_WellMousePoint)
                pnt.bSelected = false;

            // Selects the point at row-major position m_nX * m_nCenterY + m_nCenterX in both
            // lists. For example, m_nX = 3 and centre (1, 1) give 4. The lists must hold more
            // entries than that position, or the indexer throws.
            m_WellPoint[this.m_nX * this.m_nCenterY + this.m_nCenterX].bSelected = true;
            m_WellMousePoint[this.m_nX * this.m_nCenterY + this.m_nCenterX].bSelected = true;
        }

        /// <summary>
        /// 선택된 좌표 개수 세기
        /// </summary>
        /// <returns></returns>
        public int GetSelectedCount()
        {
            // Counts selections in the well list only. The drawn list is not checked.
            int count = 0;
            foreach (PlateInfo.Point pnt in m_WellPoint)
            {
                if (pnt.bSelected) count++;
            }
            return count;
        }

        public int GetWellPointIndexFromMousePointIndex(int nindex)
        {
            // A linear search that returns the list position of the first well point with that
            // MoveIndex, or -1.
            for (int i = 0; i < m_WellPoint.Count; i++)           //  Mouse Point 현재 Point index 구하기
                if (m_WellPoint[i].MoveIndex == nindex)
                    return i;
            return -1;
        }
    }

    /// <summary>
    /// Keeps the view size for three magnifications and exposes the one that matches the current
    /// magnification.
    /// </summary>
    [Serializable()]
    public class VIEWRESOLUTIONBYMAGNIFICATION
    {
        private Size m_ScaleX04;                        // View Resolution X04
        private Size m_ScaleX10;                        // View Resolution X10
        private Size m_ScaleX20;                        // View Resolution X20
        private Information.MAGNIFICATION m_Magnification = Information.MAGNIFICATION.X4; // Magnification
        /// <summary>
        /// This initial size is replaced in the constructor once the scale sizes are known.
        /// </summary>
        private Size m_ViewResolution = new Size(4289, 3272);   // View Size.

        private Information.CAMERATYPEMODE m_CameraType = Information.CAMERATYPEMODE.H674; //CamType


        /// <summary>
        /// Camera Type, X04, X10, X20 Scale Size는 CameraHIS.ini 파일에서 불러와서, 인스턴스 생성함.
        /// </summary>
        /// <param name="cameratype"></param>
        /// <param name="ScaleX04"></param>
        /// <param name="ScaleX10"></param>
        /// <param name="ScaleX20"></param>
        public VIEWRESOLUTIONBYMAGNIFICATION(Information.CAMERATYPEMODE cameratype,
        Size ScaleX04, Size ScaleX10, Size ScaleX20
        )
        {
            m_CameraType = cameratype;
            m_ScaleX04 = ScaleX04;
            m_ScaleX10 = ScaleX10;
            m_ScaleX20 = ScaleX20;
            // Assigning through the property runs ResetViewResolution, so the view size matches
            // the X4 scale. The scale fields must already be set when this line runs.
            this.Magnification = m_Magnification;
        }

        public Information.MAGNIFICATION Magnification
        {
            get { return m_Magnification; }
            set
            {
                m_Magnification = value;
                ResetViewResolution();
            }
        }

        /// <summary>
        /// Magnification에 맞추어 ViewResolution 재지정.
        /// </summary>
        public void ResetViewResolution()
        {
            // A magnification other than these three leaves the previous view size in place.
            if (m_Magnification == Information.MAGNIFICATION.X4)
            {
                m_ViewResolution = new Size(m_ScaleX04.Width, m_ScaleX04.Height);
            }
            else if (m_Magnification == Information.MAGNIFICATION.X10)
            {
                m_ViewResolution = new Size(m_ScaleX10.Width, m_ScaleX10.Height);
            }
            else if (m_Magnification == Information.MAGNIFICATION.X20)
            {
                m_ViewResolution = new Size(m_ScaleX20.Width, m_ScaleX20.Height);
            }
        }

        /// <summary>
        /// 현재 Magnification 에서의 View size
        /// </summary>
        public Size ViewResolution
        {
            // Setting ScaleX04, ScaleX10 or ScaleX20 does not update this value until
            // Magnification is set again or ResetViewResolution is called.
            get { return m_ViewResolution; }
        }

        /// <summary>
        /// Magnification 4 Resolution
        /// </summary>
        public Size ScaleX04
        {
            get { return m_ScaleX04; }
            set { m_ScaleX04 = value; }
        }

        /// <summary>
        /// Magnification 10 Resolution
        /// </summary>
        public Size ScaleX10
        {
            get { return m_ScaleX10; }
            set { m_ScaleX10 = value; }
        }

        /// <summary>
        /// Magnification 20 Resolution
        /// </summary>
        public Size ScaleX20
        {
            get { return m_ScaleX20; }
            set { m_ScaleX20 = value; }
        }

        /// <summary>
        /// Deep copy by binary round trip. The using block disposes the stream without an explicit
        /// Close.
        /// </summary>
        public object Clone()
        {
            object result = null;

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
                = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (System.IO.Stream ms = new System.IO.MemoryStream())
            {
                formatter.Serialize(ms, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                // The stream was rewound to the start just above, so this reads back the full
                // copy.
                result = formatter.Deserialize(ms);
            }

            return result;
        }
    }
}

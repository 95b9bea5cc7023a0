/*
 * Builds a fixed table of vessel geometry, one PLATE per vessel type, each holding an offset
 * point, X and Y spacing and two radius pairs. It returns the entry for a type on request. The
 * constructor fills the table, GetPlateInfoByPlateType reads it, and Clone deep-copies the whole
 * table through binary serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Drawing;

namespace JuLIStage
{
    [Serializable]
    public class C_PLATEINFO
    {
        #region Property
        /// <summary>
        /// The constructor sets this to a fixed default string, and nothing else in this class
        /// reads it.
        /// </summary>
        public string Vender;
        #endregion

        [Serializable]
        public class PLATE
        {
            public double m_SpacingX;
            public double m_SpacingY;
            public int m_RadiusX;
            public int m_UpRadiusX;
            public int m_RadiusY;
            public int m_UpRadiusY;
            public Global.VESSELTYPE VesselType = Global.VESSELTYPE.WELL6;
            public Point m_OffSet = new Point( 0, 0 );

            /// <summary>
            /// Argument order is spacing X, spacing Y, then the upper radius before the radius for
            /// each axis, which differs from the field order. Swapping them silently stores the
            /// wrong values.
            /// </summary>
            public PLATE(Global.VESSELTYPE type, Point offset, double SpacingX, double SpacingY, int UpRadiusX, int RadiusX, int UpRadiusY, int RadiusY)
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

        public List<PLATE> Plate = new List<PLATE>();

        /// <summary>
        /// Each vessel type, NONE included, is added once, so a lookup finds a single entry. NONE
        /// repeats the WELL6 values, FLASK25 and FLASK75 share values, and so do GLASS and CCHIP.
        /// </summary>
        public C_PLATEINFO()
        {
            Plate.Clear();
            
            Vender = "costar";

            Plate.Add(new PLATE(Global.VESSELTYPE.WELL6, new Point(50327, 46307), 78240.0, 78240.0, 35520, 34800, 35520, 34800));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL12, new Point(49880, 33580), 52020.0, 52020.0, 22550, 22110, 22550, 22110));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL24, new Point(35040, 27680), 38600.0, 38600.0, 16120, 15620, 16120, 15620));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL48, new Point(36320, 20160), 26160.0, 26160.0, 12000, 10620, 12000, 10620));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL96, new Point(28600, 22400), 18000.0, 18000.0, 6500, 6300, 6500, 6300));
            Plate.Add(new PLATE(Global.VESSELTYPE.WELL384, new Point(23746, 17768), 9000.0, 9000.0, 3500, 2750, 3500, 2750));
            //slider
            int nSpacing = 7590;
            // Spacing is twice nSpacing and every radius equals nSpacing. The offset works out to
            // (7590 + 14150, 7590 + 10000) = (21740, 17590).
            Plate.Add(new PLATE(Global.VESSELTYPE.SLIDER, new Point(nSpacing + 12000 + 2150, nSpacing + 10000), nSpacing * 2, nSpacing * 2, nSpacing, nSpacing, nSpacing, nSpacing));
            //dish100
            nSpacing = 3795;
            // The offset counts back 20 spacings from 116000 and 75900: X = 116000 - 75900 + 14150
            // = 54250 and Y = 75900 - 75900 + 10000 = 10000.
            Plate.Add(new PLATE(Global.VESSELTYPE.DISH100, new Point(116000 - (nSpacing * 20) + 12000 + 2150, (75900 - (nSpacing * 20)) + 10000), nSpacing * 2, nSpacing * 2, nSpacing, nSpacing, nSpacing, nSpacing));
            //dish60
            nSpacing = 3795;
            // Same pattern with 30 and 13 spacings: X = 116000 - 113850 + 14150 = 16300 and Y =
            // 75900 - 49335 + 10000 = 36565.
            Plate.Add(new PLATE(Global.VESSELTYPE.DISH60, new Point(116000 - (nSpacing * 2 * 15) + 12000 + 2150, (75900 - (nSpacing * 13)) + 10000), nSpacing * 2, nSpacing * 2, nSpacing, nSpacing, nSpacing, nSpacing));
            //dish35
            nSpacing = 3795;
            Plate.Add(new PLATE(Global.VESSELTYPE.DISH35, new Point(116000 - (nSpacing * 2 * 13) + 12000 + 2150, (75900 - (nSpacing * 9)) + 10000), nSpacing * 2, nSpacing * 2, nSpacing, nSpacing, nSpacing, nSpacing));
            //flask25
            nSpacing = 3600;
            // Flask offsets leave out the extra 2150 added for the slider and dishes: X = 116000 -
            // 54000 + 12000 = 74000 and Y = 75900 - 25200 + 10000 = 60700.
            Plate.Add(new PLATE(Global.VESSELTYPE.FLASK25, new Point(116000 - (nSpacing * 15) + 12000, (75900 - (nSpacing * 7)) + 10000), nSpacing * 2, nSpacing * 2, nSpacing, nSpacing, nSpacing, nSpacing));
            //flask75
            nSpacing = 3600;
            Plate.Add(new PLATE(Global.VESSELTYPE.FLASK75, new Point(116000 - (nSpacing * 15) + 12000, (75900 - (nSpacing * 7)) + 10000), nSpacing * 2, nSpacing * 2, nSpacing, nSpacing, nSpacing, nSpacing));
            //glass
            nSpacing = 3500;
            Plate.Add(new PLATE(Global.VESSELTYPE.GLASS, new Point(116000 - (nSpacing * 22) + 12000, (75900 - (nSpacing * 20)) + 10000), nSpacing * 2, nSpacing * 2, nSpacing, nSpacing, nSpacing, nSpacing));
            //cchip
            nSpacing = 3500;
            Plate.Add(new PLATE(Global.VESSELTYPE.CCHIP, new Point(116000 - (nSpacing * 22) + 12000, (75900 - (nSpacing * 20)) + 10000), nSpacing * 2, nSpacing * 2, nSpacing, nSpacing, nSpacing, nSpacing));
            Plate.Add(new PLATE(Global.VESSELTYPE.FLUIDIGM, new Point(125128, 56443), 5624.0, 1227.0, 610, 610, 437, 437));
            Plate.Add(new PLATE(Global.VESSELTYPE.FLUIDIGM_HT, new Point(98846, 55069), 2930.0, 1490.0, 610, 610, 437, 437));
            Plate.Add(new PLATE(Global.VESSELTYPE.NONE, new Point(50327, 46307), 78240.0, 78240.0, 35520, 34800, 35520, 34800));
        }

        /// <summary>
        /// Returns the first entry whose VesselType matches, or null for a type not in the table,
        /// so callers must check for null.
        /// </summary>
        public PLATE GetPlateInfoByPlateType( Global.VESSELTYPE type )
        {
            foreach( PLATE plate in Plate )
            {
                if( plate.VesselType == type )
                {
                    return plate;
                }
            }
            return null;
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

using System;
using System.Collections.Generic;

namespace Algorithm.Intensity
{
    /// <summary>
    /// The wells of a plate in well-index order, named as the plate points name them: row letter
    /// and 2-digit column ("A01", "B12"), or "P01", "P02", ... for Fluidigm chips. nRow is the
    /// number of wells in one lettered row (VesselInfo.nX), nCol the number of rows (nY).
    /// </summary>
    [Serializable]
    public class Plate
    {
        private readonly Information.VESSELTYPE _vesselType;
        private readonly int _nRow;
        public List<Well> Wells { get; private set; }

        public Plate(Information.VESSELTYPE vesselType, int nRow, int nCol)
        {
            _vesselType = vesselType;
            _nRow = nRow;
            Wells = new List<Well>();
            for (int index = 0; index < nRow * nCol; index++)
                Wells.Add(new Well(GetWellStringIndex(index), index, null));
        }

        public int WellCount
        {
            get { return Wells.Count; }
        }

        public string GetWellStringIndex(int index)
        {
            if (_vesselType == Information.VESSELTYPE.FLUIDIGM || _vesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                return string.Format("P{0:00}", index + 1);
            return (char)('A' + index / _nRow) + string.Format("{0:00}", index % _nRow + 1);
        }
    }

    /// <summary>One well: its name, its 0-based index on the plate and the project points in it.</summary>
    [Serializable]
    public class Well
    {
        public string Name { get; private set; }
        public int Index { get; private set; }
        public List<Vessel.PlateInfo.Point> POINTS { get; private set; }

        public Well(string name, int index, List<Vessel.PlateInfo.Point> points)
        {
            Name = name;
            Index = index;
            POINTS = points;
        }

        /// <summary>A well is used when the project imaged at least one point in it.</summary>
        public bool isUsed()
        {
            return POINTS != null && POINTS.Count > 0;
        }
    }

    /// <summary>Builds the wells of a plate from the project loaded in a ComponentInfo.</summary>
    public class WellPlateComponentConveter
    {
        private readonly Draw.ComponentInfo _drawComponentInfo;

        public WellPlateComponentConveter(Draw.ComponentInfo drawComponentInfo)
        {
            _drawComponentInfo = drawComponentInfo;
        }

        /// <summary>The well with the project's points whose WellString is the well's name, in
        /// project order.</summary>
        public Well GetWell(Information.VESSELTYPE vesselType, string wellName, int index)
        {
            List<Vessel.PlateInfo.Point> points = _drawComponentInfo.projectManager.PlatePointList.FindAll(point => point.WellString == wellName);
            return new Well(wellName, index, points);
        }
    }
}

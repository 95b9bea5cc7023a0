/*
 * Computes minimum, mean and maximum pixel intensity for every exported channel, well, point and
 * cycle of a plate project and stores them in a serializable tree. IntensityOfProject holds one
 * IntensityOfWellPlate per channel, each plate one IntensityOfWell slot per well, each well one
 * IntensityOfCycleImage per point, and that list one IntensityOfSingleImage per cycle.
 * IntensityCalculator.Run walks channels, wells, points and cycles in that order, loading each
 * image through the component info and reducing its channel buffer to three bytes. The public
 * StateMonitor carries progress counters and a stop flag that every loop checks.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

namespace Algorithm.Intensity
{
    public class IntensityCalculator
    {
        /// <summary>
        /// Clone of the caller's component info; project paths, point lists, vessel layout and
        /// images all come from it.
        /// </summary>
        private Draw.ComponentInfo _drawComponentInfo;
        /// <summary>
        /// Progress and control shared with the caller. Monitor is a struct, so a caller must set
        /// fields through this field directly; changing a local copy has no effect here.
        /// </summary>
        public Monitor StateMonitor;
        public struct Monitor
        {
            /// <summary>
            /// 1-based progress counters for channel, well, point and cycle; points holds the
            /// current well's point count.
            /// </summary>
            public int channel;
            public int well;
            public int point;
            public int points;
            public int cycle;
            /// <summary>
            /// Checked in every loop down to the per-pixel scans; setting it ends work early and
            /// makes Run return null.
            /// </summary>
            public bool bstop;
            /// <summary>
            /// When set, images are loaded at one eighth of the project resolution.
            /// </summary>
            public bool quickmode;
            /// <summary>
            /// Indexed by channel 0 to 3; Run reads all four entries, so this must be assigned with
            /// at least four before Run.
            /// </summary>
            public bool[] bExportChannel;
            /// <summary>
            /// Only points with bSelected set mark their wells for export; this must be assigned
            /// before Run.
            /// </summary>
            public List<Vessel.PlateInfo.Point> ExportPointInfo;
        }
        /// <summary>
        /// Starts in full-resolution mode; bExportChannel and ExportPointInfo stay unset until the
        /// caller fills them.
        /// </summary>
        public IntensityCalculator(Draw.ComponentInfo drawComponentInfo)
        {
            _drawComponentInfo = null;
            _drawComponentInfo = drawComponentInfo.Clone() as Draw.ComponentInfo;
            this.StateMonitor = new Monitor();
            this.StateMonitor.quickmode = false;
        }
        /// <summary>
        /// Joins project root, well name, POINT with the five-digit move index, the channel folder
        /// and the file name of entry index in that channel's image list; returns null when no
        /// point is selected.
        /// </summary>
        private string GetImagePath(Information.FolderListInfo[] imageList, Information.CHANNEL channel, int index)
        {
            string path = _drawComponentInfo.projectManager.getProjectPath();
            string wellstring = _drawComponentInfo.GetCurrentSeletedWellString();
            int pointIndex = _drawComponentInfo.SelectedPointIndex(); if (pointIndex == -1) return null;
            path = path + string.Format("\\{0}", wellstring) + "\\POINT " + _drawComponentInfo.projectManager.PlatePointList[pointIndex].MoveIndex.ToString("00000");

            string channelString = path + Information.SYSTEMPATH.GetChannelDirectory(channel);

            string filepath = channelString;
            filepath = filepath + "\\" + imageList[(int)channel].m_List[index].m_Name;

            return filepath;
        }
        /// <summary>
        /// Fills one plate for each channel that is both requested in bExportChannel and saved in
        /// the project. The plate slot is passed by ref, so a plate created downstream lands in the
        /// project array. A stop sets the caller's reference to null through the ref parameter and
        /// returns null, even if some channels finished.
        /// </summary>
        public IntensityOfProject Run(ref IntensityOfProject intensityOfProject)
        {
            Information.VESSELTYPE vesselType = _drawComponentInfo.projectManager.ProjectInfo.m_VesselType;
            this.StateMonitor.bstop = false;
            // An existing project is reused, so channels not processed this time keep earlier
            // results.
            if (intensityOfProject == null) intensityOfProject = new IntensityOfProject();
            StateMonitor.channel = 1;
            for (int channelIndex = 0; channelIndex < 4; channelIndex++)
            {
                if (!StateMonitor.bExportChannel[channelIndex]) continue;
                if (_drawComponentInfo.projectManager.ProjectInfo.m_bChannelSave[channelIndex])
                {
                    GetIntneisyOfWellPlate(ref intensityOfProject.IntensityOfWellPlates[channelIndex], vesselType, (Information.CHANNEL)channelIndex);
                }
                if (StateMonitor.bstop)
                    break;
                // Channels skipped by bExportChannel do not advance this counter.
                StateMonitor.channel++;
            }
            if (StateMonitor.bstop)
                intensityOfProject = null;
            return intensityOfProject;
        }
        /// <summary>
        /// Reuses the plate or creates one sized from the vessel layout, then processes only wells
        /// that own a selected export point. Results reach the caller through the ref parameter;
        /// the return value is the same plate.
        /// </summary>
        private IntensityOfWellPlate GetIntneisyOfWellPlate(ref IntensityOfWellPlate wellPlate, Information.VESSELTYPE vesselType, Information.CHANNEL channel)
        {
            int nRow = _drawComponentInfo.m_VesselInfo.nX;
            int nCol = _drawComponentInfo.m_VesselInfo.nY;
            Plate plate = new Plate(vesselType, nRow, nCol);
            if (wellPlate == null) wellPlate = new IntensityOfWellPlate(plate);
            
            StateMonitor.well = 1;
            bool[] exportWells = new bool[plate.WellCount];
            // Point well indexes are 1-based: WellIndex 3 marks exportWells[2], and values outside
            // 1..WellCount are ignored.
            foreach (Vessel.PlateInfo.Point point in StateMonitor.ExportPointInfo)
            {
                if (!point.bSelected) continue;
                if ((point.WellIndex>0)&&(point.WellIndex <= exportWells.Length))
                {
                    exportWells[point.WellIndex - 1] = true;
                }
            }
            for (int index = 0; index < plate.WellCount; index++)
            {
                WellPlateComponentConveter converter = new WellPlateComponentConveter(_drawComponentInfo);
                string wellIndex = plate.GetWellStringIndex(index);
                // The converter and well name are produced for every well, but wells without a
                // selected point stop here.
                if (!exportWells[index]) continue;
                Well well = converter.GetWell(vesselType, wellIndex, index);
                StateMonitor.cycle=1;
                IntensityOfWell intensityOfWell = null;
                // An unused well stores null, which also replaces any earlier result for that
                // well.
                if (well.isUsed())
                    intensityOfWell = GetIntensityWellImage(channel, well);
                wellPlate.SetIntensityWell(wellIndex, intensityOfWell);
                if (StateMonitor.bstop)
                    break;
                StateMonitor.well++;
            }
            return wellPlate;
        }
        /// <summary>
        /// Returns null for a well with no point list; otherwise one cycle list per point in point
        /// order, cut short on stop.
        /// </summary>
        private IntensityOfWell GetIntensityWellImage(Information.CHANNEL channel, Well well)
        {
            IntensityOfWell intensityOfWell = null;
            if (well.POINTS != null)
            {
                intensityOfWell = new IntensityOfWell(well);
                StateMonitor.point = 1;
                StateMonitor.points = well.POINTS.Count;
                for (int point = 0; point < well.POINTS.Count; point++)
                {
                    // The point's move index names its folder (POINT 00002 for move index 2).
                    IntensityOfCycleImage intensityOfCycleImage = GetIntensityCycleImage(channel, well.Name, well.POINTS[point].MoveIndex);
                    // The list is created at the first point, so a well with zero points keeps
                    // PointsIntensity null and reports no data.
                    if (intensityOfWell.PointsIntensity == null) intensityOfWell.PointsIntensity = new List<IntensityOfCycleImage>();
                    intensityOfWell.PointsIntensity.Add(intensityOfCycleImage);
                    if (StateMonitor.bstop)
                        break;
                    StateMonitor.point++;
                }
            }
            return intensityOfWell;
        }
        /// <summary>
        /// Loads the image of each project cycle and keeps its min, mean and max. A cycle whose
        /// split buffer comes back null adds no entry, so a point's list can be shorter than the
        /// cycle count, which the IntensityOfWell averages check for.
        /// </summary>
        private IntensityOfCycleImage GetIntensityCycleImage(Information.CHANNEL channel, string well, int point)
        {
            IntensityOfCycleImage intensityImages = new IntensityOfCycleImage();
            int CycleCount = _drawComponentInfo.projectManager.ProjectInfo.m_Cycle;
            StateMonitor.cycle = 1;
            for (int cycleIndex = 0; cycleIndex < CycleCount; cycleIndex++)
            {
                // Quick mode asks for the image with factor 8 and divides the size to match, e.g.
                // 2048x1536 becomes 256x192.
                byte[] imageBuffer = _drawComponentInfo.GetImage(channel, well, point, cycleIndex, StateMonitor.quickmode?8:1);
                System.Drawing.Size imagesize = _drawComponentInfo.projectManager.ProjectInfo.m_ImageResolution;
                if (StateMonitor.quickmode)
                {
                    imagesize.Width = _drawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width / 8;
                    imagesize.Height = _drawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height / 8;
                }
                BitmapHandler.Handler.GetChannelSplit(ref imageBuffer, imagesize, channel, false);
                if (imageBuffer != null)
                {
                    IntensityOfSingleImage intensityOfSingleImage = GetCalcIntensityAsSingleImage(imageBuffer);
                    intensityImages.Add(intensityOfSingleImage);
                }
                imageBuffer = null;
                if (StateMonitor.bstop)
                    break;
                StateMonitor.cycle++;
            }
            return intensityImages;
        }
        /// <summary>
        /// Scans the buffer three times; every result fits in a byte because the pixels are bytes.
        /// </summary>
        private IntensityOfSingleImage GetCalcIntensityAsSingleImage(byte[] imageBuffer)
        {
            byte min = GetMinIntensisy(imageBuffer);
            byte mean = GetAverageIntensisy(imageBuffer);
            byte max = GetMaxIntensisy(imageBuffer);
            IntensityOfSingleImage singleImageIntensity = new IntensityOfSingleImage(min, mean, max);
            return singleImageIntensity;
        }
        /// <summary>
        /// An empty buffer returns 255; on stop the result is the minimum of the pixels read so
        /// far.
        /// </summary>
        private byte GetMinIntensisy(byte[] imageBuffer)
        {
            byte result = 255;
            for (int pixelIndex = 0; pixelIndex < imageBuffer.Length; pixelIndex++)
            {
                if (result > imageBuffer[pixelIndex]) result = imageBuffer[pixelIndex];
                if (StateMonitor.bstop)
                    break;
            }
            return result;
        }
        /// <summary>
        /// An empty buffer returns 0; on stop the result is the maximum of the pixels read so far.
        /// </summary>
        private byte GetMaxIntensisy(byte[] imageBuffer)
        {
            byte result = 0;
            for (int pixelIndex = 0; pixelIndex < imageBuffer.Length; pixelIndex++)
            {
                if (result < imageBuffer[pixelIndex]) result = imageBuffer[pixelIndex];
                if (StateMonitor.bstop)
                    break;
            }
            return result;
        }
        /// <summary>
        /// Integer mean, truncated: pixels 10, 20 and 31 give 61 / 3 = 20. The buffer must be
        /// non-empty because count is the divisor, and on stop the mean covers only the pixels
        /// read.
        /// </summary>
        private byte GetAverageIntensisy(byte[] imageBuffer)
        {
            int sum = 0;
            int count = 0;
            for (int pixelIndex = 0; pixelIndex < imageBuffer.Length; pixelIndex++)
            {
                sum += imageBuffer[pixelIndex];
                count++;
                if (StateMonitor.bstop)
                    break;
            }
            byte result = (byte)(sum/count);
            if (result > 255) result = 255;
            else if (result < 0) result = 0;
            return result;
        }
    }
    /// <summary>
    /// Results for one point, one entry per cycle that produced an image. Min, Max and Average
    /// combine across cycles, and the array methods return the per-cycle values as doubles.
    /// </summary>
    [Serializable]
    public class IntensityOfCycleImage : List<IntensityOfSingleImage>, Intensity
    {
        public int Min
        {
            get
            {
                return GetMin();
            }
        }
        public int Max
        {
            get
            {
                return GetMax();
            }
        }
        public int Average
        {
            get
            {
                return GetAverage();
            }
        }
        /// <summary>
        /// Starts at int.MaxValue when there are entries and returns 0 for an empty list.
        /// </summary>
        public int GetMin()
        {
            int result = (this.Count > 0) ? int.MaxValue : 0;
            foreach(IntensityOfSingleImage item in this)
            {
                if (result > item.Min)
                {
                    result = item.Min;
                }
            }
            return result;
        }
        /// <summary>
        /// Starts at 0, which is also the result for an empty list.
        /// </summary>
        public int GetMax()
        {
            int result = 0;
            foreach (IntensityOfSingleImage item in this)
            {
                if (result < item.Max)
                {
                    result = item.Max;
                }
            }
            return result;
        }
        /// <summary>
        /// Integer mean of the per-cycle averages; the list must be non-empty because Count is the
        /// divisor.
        /// </summary>
        public int GetAverage()
        {
            int total = 0;
            foreach (IntensityOfSingleImage item in this)
            {
                total += item.Average;
            }
            int result = total / this.Count;
            return result;
        }
        /// <summary>
        /// Element i holds cycle entry i, so indexes follow the cycles that produced images, not
        /// the project's cycle numbers.
        /// </summary>
        public double[] GetMinArray()
        {
            double[] table = new double[this.Count];
            for(int index =0;index<this.Count;index++){
                table[index] = this[index].Min;
            }
            return table;
        }
        public double[] GetMaxArray()
        {
            double[] table = new double[this.Count];
            for (int index = 0; index < this.Count; index++)
            {
                table[index] = this[index].Max;
            }
            return table;
        }
        public double[] GetAverageArray()
        {
            double[] table = new double[this.Count];
            for (int index = 0; index < this.Count; index++)
            {
                table[index] = this[index].Average;
            }
            return table;
        }
    }

    /// <summary>
    /// Holds four plate results indexed by the integer value of Information.CHANNEL; a null slot
    /// means that channel has no result.
    /// </summary>
    [Serializable]
    public class IntensityOfProject
    {
        public IntensityOfWellPlate[] IntensityOfWellPlates = new IntensityOfWellPlate[4];
        public bool isExist(Information.CHANNEL channel)
        {
            bool result;
            if (IntensityOfWellPlates[(int)channel] != null)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// True when at least one plate from BRIGHT through DAPI, in enum order, is present.
        /// </summary>
        public bool isValid()
        {
            bool result=false;
            if (IntensityOfWellPlates != null)
            {
                for (int channel = (int)Information.CHANNEL.BRIGHT; channel <= (int)Information.CHANNEL.DAPI; channel++)
                {
                    if (isExist((Information.CHANNEL)channel))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Named accessors for the slots of IntensityOfWellPlates, each one addressed by its
        /// CHANNEL value.
        /// </summary>
        public IntensityOfWellPlate BRIGHT
        {
            get
            {
                return IntensityOfWellPlates[(int)Information.CHANNEL.BRIGHT];
            }
            set
            {
                IntensityOfWellPlates[(int)Information.CHANNEL.BRIGHT] = value;
            }
        }
        public IntensityOfWellPlate RFP
        {
            get
            {
                return IntensityOfWellPlates[(int)Information.CHANNEL.RFP];
            }
            set
            {
                IntensityOfWellPlates[(int)Information.CHANNEL.RFP] = value;
            }
        }
        public IntensityOfWellPlate GFP
        {
            get
            {
                return IntensityOfWellPlates[(int)Information.CHANNEL.GFP];
            }
            set
            {
                IntensityOfWellPlates[(int)Information.CHANNEL.GFP] = value;
            }
        }
        public IntensityOfWellPlate DAPI
        {
            get
            {
                return IntensityOfWellPlates[(int)Information.CHANNEL.DAPI];
            }
            set
            {
                IntensityOfWellPlates[(int)Information.CHANNEL.DAPI] = value;
            }
        }
        /// <summary>
        /// Deep copy through a BinaryFormatter round trip in memory; every object reachable from
        /// the project must be serializable or Serialize throws. The result is typed object and
        /// needs a cast.
        /// </summary>
        public object Clone()
        {
            object target = null;
            BinaryFormatter bif = new BinaryFormatter();
            using (Stream stream = new MemoryStream())
            {
                bif.Serialize(stream, this);
                stream.Seek(0, SeekOrigin.Begin);
                target = bif.Deserialize(stream);
                stream.Close();
            }
            return target;
        }
    }
    [Serializable]
    public class IntensityOfSingleImage : Intensity
    {
        /// <summary>
        /// Stores the values as given; the calculator passes byte results, so they stay within 0 to
        /// 255.
        /// </summary>
        public IntensityOfSingleImage(int min, int average, int max)
        {
            this.Min = min;
            this.Average = average;
            this.Max = max;
        }
        public int Min { get; set; }
        public int Max { get; set; }
        public int Average { get; set; }
        public int GetMin()
        {
            return this.Min;
        }
        public int GetMax()
        {
            return this.Max;
        }
        public int GetAverage()
        {
            return this.Average;
        }
    }
    /// <summary>
    /// Intensity results for one well, one IntensityOfCycleImage per point; PointsIntensity stays
    /// null until the calculator adds the first point.
    /// </summary>
    [Serializable]
    public class IntensityOfWell
    {
        private Well _well;
        public List<IntensityOfCycleImage> PointsIntensity { get; set; }
        public IntensityOfWell(Well well)
        {
            _well = well;
            this.PointsIntensity = null;
        }
        /// <summary>
        /// True when PointsIntensity is set and holds at least one point.
        /// </summary>
        public bool IsExitsData()
        {
            bool result = false;
            if (PointsIntensity != null)
            {
                if (PointsIntensity.Count > 0)
                    result = true;
            }
            return result;
        }
        /// <summary>
        /// True only when there is at least one point and no point entry is null.
        /// </summary>
        public bool IsValid()
        {
            bool result = false;
            if (IsExitsData())
            {
                foreach(IntensityOfCycleImage pointIntensity in PointsIntensity)
                {
                    if (pointIntensity == null) { result = false; break; }
                    else result = true;
                }
            }
            return result;
        }
        public string WellName
        {
            get
            {
                return _well.Name;
            }
        }
        public int WellIndex
        {
            get
            {
                return _well.Index;
            }
        }
        /// <summary>
        /// Mean of the chosen cycle's minimum over all points. A point without that cycle adds
        /// nothing but still counts in the divisor: minima 10 and 20 plus one short point give 30 /
        /// 3 = 10. PointsIntensity must be non-null, and an empty list gives 0 / 0, which is NaN.
        /// </summary>
        public double GetMinPointsItensity(int indexOfCycle)
        {
            double result = 0.0;
            int pointCount = PointsIntensity.Count;
            double totalIntensity = 0;
            for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                if (PointsIntensity[pointIndex].Count <= indexOfCycle) continue;
                totalIntensity += PointsIntensity[pointIndex][indexOfCycle].Min;
            }
            result = totalIntensity / (double)pointCount;
            return result;
        }
        /// <summary>
        /// Same averaging as GetMinPointsItensity, using each point's Max.
        /// </summary>
        public double GetMaxPointsItensity(int indexOfCycle)
        {
            double result = 0.0;
            int pointCount = PointsIntensity.Count;
            double totalIntensity = 0;
            for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                if (PointsIntensity[pointIndex].Count <= indexOfCycle) continue;
                totalIntensity += PointsIntensity[pointIndex][indexOfCycle].Max;
            }
            result = totalIntensity / (double)pointCount;
            return result;
        }
        /// <summary>
        /// Same averaging as GetMinPointsItensity, using each point's Average.
        /// </summary>
        public double GetAveragePointsItensity(int indexOfCycle)
        {
            double result = 0.0;
            int pointCount = PointsIntensity.Count;
            double totalIntensity = 0;
            for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                if (PointsIntensity[pointIndex].Count <= indexOfCycle) continue;
                totalIntensity += PointsIntensity[pointIndex][indexOfCycle].Average;
            }
            result = totalIntensity / (double)pointCount;
            return result;
        }
        /// <summary>
        /// Per-cycle form of GetMinPointsItensity. The cycle count comes from the first point, so
        /// that point must exist, and cycles past its length in other points are not reported.
        /// </summary>
        public double[] GetMinArrayPointsIntensity()
        {
            int pointCount = PointsIntensity.Count;
            int cycleCount = PointsIntensity[0].Count;
            double[] result = new double[cycleCount];
            for (int cycleIndex = 0; cycleIndex < cycleCount; cycleIndex++)
            {
                double totalIntensity = 0;
                for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
                {
                    if (PointsIntensity[pointIndex].Count <= cycleIndex) continue;
                    totalIntensity += PointsIntensity[pointIndex][cycleIndex].Min;
                }
                result[cycleIndex] = totalIntensity / (double)pointCount;
            }
            return result;
        }
        /// <summary>
        /// Same as GetMinArrayPointsIntensity, using each point's Max.
        /// </summary>
        public double[] GetMaxArrayPointsIntensity()
        {
            int pointCount = PointsIntensity.Count;
            int cycleCount = PointsIntensity[0].Count;
            double[] result = new double[cycleCount];
            for (int cycleIndex = 0; cycleIndex < cycleCount; cycleIndex++)
            {
                double totalIntensity = 0;
                for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
                {
                    if (PointsIntensity[pointIndex].Count <= cycleIndex) continue;
                    totalIntensity += PointsIntensity[pointIndex][cycleIndex].Max;
                }
                result[cycleIndex] = totalIntensity / (double)pointCount;
            }
            return result;
        }
        /// <summary>
        /// Same as GetMinArrayPointsIntensity, using each point's Average.
        /// </summary>
        public double[] GetAverageArrayPointsIntensity()
        {
            int pointCount = PointsIntensity.Count;
            int cycleCount = PointsIntensity[0].Count;
            double[] result = new double[cycleCount];
            for (int cycleIndex = 0; cycleIndex < cycleCount; cycleIndex++)
            {
                double totalIntensity = 0;
                for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
                {
                    if (PointsIntensity[pointIndex].Count <= cycleIndex) continue;
                    totalIntensity += PointsIntensity[pointIndex][cycleIndex].Average;
                }
                result[cycleIndex] = totalIntensity / (double)pointCount;
            }
            return result;
        }
    }
    /// <summary>
    /// One slot per plate well, addressed by the well's position in plate.Wells and filled by well
    /// name; slots start null and stay null for wells never set.
    /// </summary>
    [Serializable]
    public class IntensityOfWellPlate
    {
        private Plate plate;
        public List<IntensityOfWell> IntensityOfWells { get; set; }
        public string GetWellName(int index)
        {
            return plate.GetWellStringIndex(index);
        }
        /// <summary>
        /// True when any well slot holds a valid IntensityOfWell.
        /// </summary>
        public bool isValid()
        {
            bool result = false;
            for (int index = 0; index < IntensityOfWells.Count; index++)
            {
                if (IntensityOfWells[index] != null)
                    if (IntensityOfWells[index].IsValid())
                    {
                        result = true;
                    }
            }
            return result;
        }
        public IntensityOfWellPlate(Plate plate)
        {
            this.plate = plate;
            InitWellPlate();
        }

        /// <summary>
        /// Returns null both for a name not on the plate and for a well that has no result.
        /// </summary>
        public IntensityOfWell Find(string wellName)
        {
            int index = FindIndex(wellName);
            if (index < 0) return null;
            return IntensityOfWells[index];
        }

        private int FindIndex(string wellName)
        {
            int index = plate.Wells.FindIndex(well => well.Name == wellName);
            return index;
        }

        /// <summary>
        /// Names not found on the plate are ignored; passing null clears the slot.
        /// </summary>
        public void SetIntensityWell(string wellName, IntensityOfWell intensityWell)
        {
            int index = FindIndex(wellName);
            if (index < 0) return;
            IntensityOfWells[index] = intensityWell;
        }
        
        /// <summary>
        /// Fills the list with WellCount nulls so indexes from FindIndex have a slot to read or
        /// write.
        /// </summary>
        private void InitWellPlate()
        {
            IntensityOfWells = new List<IntensityOfWell>();
            IntensityOfWells.Clear();
            for (int index = 0; index < plate.WellCount; index++)
            {
                IntensityOfWells.Add(null);
            }
        }
    }


}

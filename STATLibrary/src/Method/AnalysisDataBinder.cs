using System;
using System.Linq;

namespace Method
{
    /// <summary>
    /// Restricts what a project analysis file (FileSerialize's AnalysisData.osl, FormConfluence's
    /// result files) may rebuild to the types those files hold: the result classes listed here,
    /// System.Drawing.Point, and from the core library primitives, string, DateTime and the
    /// System.Collections.Generic collections of these. Any other type named in the file throws a
    /// SerializationException, which the loaders catch as a failed load.
    /// </summary>
    public class AnalysisDataBinder : TypeRestrictingBinder
    {
        private static readonly Type[] AnalysisTypes =
        {
            typeof(Algorithm.Confluence.ConfluenceValue), typeof(Algorithm.Confluence.CountValue),
            typeof(Algorithm.Count.ClassFindMaxima.ClassWoundResult), typeof(Algorithm.Count.ClassFindMaxima.ClassWoundResult2),
            typeof(Algorithm.Count.ClassFindMaxima.ClassSpheroidResult), typeof(Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2),
            typeof(Algorithm.Count.ClassFindMaxima.ClassAnalysisParam), typeof(Algorithm.Count.ClassFindMaxima.ClassMaximaInfo),
            typeof(Algorithm.Intensity.IntensityOfProject), typeof(Algorithm.Intensity.IntensityOfWellPlate), typeof(Algorithm.Intensity.IntensityOfWell),
            typeof(Algorithm.Intensity.IntensityOfCycleImage), typeof(Algorithm.Intensity.IntensityOfSingleImage),
            typeof(Algorithm.Intensity.Plate), typeof(Algorithm.Intensity.Well), typeof(Vessel.PlateInfo.Point),
            typeof(Information.CAMERASETVALUE), typeof(Information.IMAGECOUNTINFO), typeof(Information.VESSELTYPE),
            typeof(System.Drawing.Point)
        };

        public AnalysisDataBinder() : base("analysis file")
        {
        }

        protected override bool Admits(Type type)
        {
            if (type.Assembly == typeof(object).Assembly)
                return type.IsPrimitive || type == typeof(string) || type == typeof(DateTime) || type.Namespace == "System.Collections.Generic";
            return AnalysisTypes.Contains(type);
        }
    }
}

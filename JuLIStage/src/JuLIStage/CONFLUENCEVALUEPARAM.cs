/*
 * Carries the inputs for one confluence job: well, point, image paths, channel flags, move index
 * and image parameters.
 */
namespace JuLIStage
{
    public class CONFLUENCEVALUEPARAM
    {
        public int  WellIndex;
        public int nPointIndex;
        public  string[] ImagePath;
        public bool[] Channel;
        public int nMoveIndex;
        public TIMELAPSECHPARAM ImageParam;
        public bool bParam;
      
    }
}

/*
 * Tracks one timelapse image: completion and record flags, plus four image paths and four position
 * paths.
 */
namespace JuLIStage
{
    public class TIMELAPSEIMAGEINFO
    {
        public bool bComplete = false;
        public bool bRecord = false;
        public string[] ImagePath = new string[4];
        public string[] ImagePositionPath = new string[4];
    }
}

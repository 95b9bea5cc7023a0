namespace JuLIStage
{
    /// <summary>
    /// The movie a time-lapse is encoded to (TIMELAPSERECORDENCODETHREADPARAM.m_Codec): an .AVI
    /// (Xvid) or an .MPEG file.
    /// </summary>
    public class MOVIE
    {
        public enum Codec
        {
            Xvid = 0,
            MPEG
        }
    }
}

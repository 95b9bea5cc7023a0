namespace Information
{
    /// <summary>
    /// Settings of the time-lapse movie files.
    /// </summary>
    public class MovieInfo
    {
        /// <summary>The video codec a time-lapse movie is encoded with.</summary>
        public enum Codec
        {
            Xvid = 0,
            MPEG,
        }
    }
}

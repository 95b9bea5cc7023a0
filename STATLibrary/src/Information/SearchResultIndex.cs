namespace Information
{
    /// <summary>
    /// What a ControlMovieSlider2 range stands for (its tag): a peak (PK) or high (HI) range of
    /// values, or a time range (start, player position). The slider reports moves for these only.
    /// </summary>
    public enum SearchResultIndex : int
    {
        PK = 0,
        HI,
        TIME_START,
        TIME_PLAYER,
    }
}

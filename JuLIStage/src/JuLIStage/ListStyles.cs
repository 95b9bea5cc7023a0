namespace JuLIStage
{
    #region ListStyle enum

    /// <summary>
    ///  The possible styles of listview.
    /// </summary>
    public enum ListStyles
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0, 
        /// <summary>
        /// Flat style.
        /// </summary>
        SuperFlat = 1,
        /// <summary>
        /// XP style.
        /// </summary>
        XP = 2
    }

    #endregion
}

namespace JuLIStage
{
    #region GridLineStyles enum

    /// <summary>
    ///  The possible styles of grid lines.
    /// </summary>
    public enum GridLineStyles
    {
        /// <summary>
        ///  No grid lines are drawn.
        /// </summary>
        gridNone = 0,
        /// <summary>
        ///  Dashed grid lines.
        /// </summary>
        gridDashed = 1,
        /// <summary>
        ///  Solid grid lines.
        /// </summary>
        gridSolid = 2
    }

    #endregion
}

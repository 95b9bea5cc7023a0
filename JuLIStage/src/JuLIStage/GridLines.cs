namespace JuLIStage
{
    #region GridLines enum

    /// <summary>
    ///  The possible directions of grid lines.
    /// </summary>
    public enum GridLines
    {
        /// <summary>
        ///  Horozontal and vertical grid lines are drawn.
        /// </summary>
        gridBoth = 0,
        /// <summary>
        ///  Only vertical grid lines are drawn.
        /// </summary>
        gridVertical = 1,
        /// <summary>
        ///  Only horozontal grid lines are drawn.
        /// </summary>
        gridHorizontal = 2
    }

    #endregion
}

namespace JuLIStage
{
    #region GridTypes enum

    /// <summary>
    ///  The possible styles of grids to show.
    /// </summary>
    public enum GridTypes
    {
        /// <summary>
        ///  Grid lines are drawn equal width of column.
        /// </summary>
        gridNormal = 0,
        /// <summary>
        ///  Grid lines are drawn from left top to end height of listview.
        /// </summary>
        gridOnExists = 1
    }

    #endregion
}

namespace JuLIStage
{
    #region SortType enum

    /// <summary>
    ///  The possible sort types of listview items.
    /// </summary>
    public enum SortTypes
    {
        /// <summary>
        ///  No sorting
        /// </summary>
        None = 0,
        /// <summary>
        /// Insert sort type.
        /// </summary>
        InsertionSort = 1,
        /// <summary>
        /// Merge sort type.
        /// </summary>
        MergeSort = 2,
        /// <summary>
        /// Quick sort type.
        /// </summary>
        QuickSort = 3
    }

    #endregion
}

namespace JuLIStage
{
    /// <summary>
    ///  The possible states of the ListView.
    /// </summary>
    public enum ListStates
    {
        /// <summary>
        ///  None switch
        /// </summary>
        stateNone,
        /// <summary>
        ///  The listview is going to select an item.
        /// </summary>
        stateSelecting,
        /// <summary>
        ///  The listview is going to select a column.
        /// </summary>
        stateColumnSelect,
        /// <summary>
        ///  The listview is going to resize a column header.
        /// </summary>
        stateColumnResizing
    }
}

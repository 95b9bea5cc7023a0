namespace JuLIStage
{
    /// <summary>
    ///  The various regions in the ListView to capture the mouse's current region.
    /// </summary>
    public enum ListRegion
    {
        /// <summary>
        ///  The mouse is in the client region of ListView.
        /// </summary>
        client = 1,
        /// <summary>
        ///  The mouse is in the region of all column headers.
        /// </summary>	
        header = 0,
        /// <summary>
        ///  The mouse is outside the client region.
        /// </summary>	
        nonclient = 2
    }
}

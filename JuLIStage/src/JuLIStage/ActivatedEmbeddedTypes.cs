namespace JuLIStage
{
    #region ActivatedEmbeddedTypes enum
	/// <summary>
	/// ActivatedEmbeddedTypes.  Indicates which, if either, type of embedded edit is active.
	/// </summary>
	public enum ActivatedEmbeddedTypes
	{
		/// <summary>
		/// None. -> Obviously, neither type is active
		/// </summary>
        None = 0, // No embedded editing is active				
        /// <summary>
        /// UserType
        /// </summary>		
        UserType = 1, 
        /// <summary>
        /// TextBox
        /// </summary>		
        TextBox = 2, 
        /// <summary>
        /// ComboBox
        /// </summary>		
        ComboBox = 3,
        /// <summary>
        /// DateTimePicker
        /// </summary>		
        DateTimePicker = 4 
	}

    #endregion
}

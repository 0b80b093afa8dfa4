namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// Valid levels of Noah Ultra App login
    /// </summary>
	public enum NCAppAccessLevel
    {
        /// <summary>
        /// N/A
        /// </summary>
        Full,
        /// <summary>
        /// N/A
        /// </summary>
        Limited,
        /// <summary>
        /// N/A
        /// </summary>
        None
    }
}

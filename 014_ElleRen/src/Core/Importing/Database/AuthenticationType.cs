namespace ElleRen.Core.Importing.Database
{
    /// <summary>
    /// Types of user access authentication to the database engine.
    /// </summary>
    public enum AuthenticationType
    {        
        /// <summary>
        /// The explicit numbers keep stored or serialized settings mapped to the same login mode.
        /// </summary>
        Windows = 0,
        SqlServer = 1
    }
}

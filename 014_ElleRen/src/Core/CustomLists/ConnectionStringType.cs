namespace ElleRen.Core.CustomLists
{
    /// <summary>
    /// Unknown is zero, the value used when the type cannot be determined.
    /// </summary>
    public enum ConnectionStringType
    {
        Unknown = 0,
        MsSql = 1,
        MySql = 2,
        OleDb = 3,
        Odbc = 4
    }
}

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
        Odbc = 4,
        // a connection string the user writes whole
        Custom = 5,

        // The names the database dialogs give to the kinds above
        ODBC = Odbc,
        String = Custom,
        ConnectionString = Custom,
        CustomConnectionType = Custom
    }
}

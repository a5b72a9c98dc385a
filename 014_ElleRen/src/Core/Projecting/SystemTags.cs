namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Names of the tagged values that the program itself sets on elements, such as the table
    /// that an imported entity stands for.
    /// </summary>
    public static class SystemTags
    {
        public const string TableName = "TableName";
        public const string TableSchema = "TableSchema";
        public const string TableReference = "TableReference";
        public const string ColumnName = "ColumnName";
        public const string IndexName = "IndexName";
        public const string Description = "Description";
        public const string TypeSize = "TypeSize";
        public const string ConnectionString = "ConnectionString";
        public const string DbRepositoryConnectionString = "DbRepositoryConnectionString";
        public const string DbRepositoryConnectionStringType = "DbRepositoryConnectionStringType";
        public const string SystemFolder = "SystemFolder";
    }
}

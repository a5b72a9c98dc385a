using System.Collections.Generic;
using ElleRen.Core.CustomLists;

namespace ElleRen.Core.Importing.Data
{
    /// <summary>
    /// A database reached through a connection string: lists its tables and reads their
    /// definitions and data. Each kind of server has its own subclass.
    /// </summary>
    public abstract class Database
    {
        private string name;

        public ConnectionString ConnectionString { get; }

        public abstract ConnectionStringType ConnectionStringType { get; }

        /// <summary>
        /// The database's name, asked of the server once.
        /// </summary>
        public string Name => name ??= GetDatabaseName();

        protected Database(ConnectionString connectionString)
        {
            ConnectionString = connectionString;
        }

        protected abstract string GetDatabaseName();

        public abstract List<TableReference> LoadTables();

        public abstract DatabaseTable GetTable(TableReference table);

        /// <summary>
        /// The first row holds the column names; then at most limit rows (0: all).
        /// </summary>
        public abstract List<List<string>> GetDataFromTable(string schema, string name, int limit);
    }
}

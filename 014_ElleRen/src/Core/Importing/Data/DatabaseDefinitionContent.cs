using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.CustomLists;

namespace ElleRen.Core.Importing.Data
{
    /// <summary>
    /// The tables of one database, read for importing into a project or deploying from it.
    /// </summary>
    public class DatabaseDefinition
    {
        public string Name { get; set; }

        public ConnectionString ConnectionString { get; set; }

        public ConnectionStringType ConnectionStringType { get; set; }

        public List<DatabaseTable> Tables { get; set; } = new List<DatabaseTable>();

        /// <summary>
        /// Tables that the project holds but the database no longer has.
        /// </summary>
        public List<DatabaseTable> MissingTables { get; set; } = new List<DatabaseTable>();

        /// <summary>
        /// Reads the definitions of all tables of the database.
        /// </summary>
        public static DatabaseDefinition CreateDatabaseDefinition(Database database)
        {
            return new DatabaseDefinition
            {
                Name = database.Name,
                ConnectionString = database.ConnectionString,
                ConnectionStringType = database.ConnectionStringType,
                Tables = database.LoadTables().Select(database.GetTable).ToList()
            };
        }
    }
}

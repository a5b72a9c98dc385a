/*
 * Pairs a Database with a list of TableReference values as one result object; the constructor sets
 * both fields, and the properties only expose them without reassigning.
 */
using System.Collections.Generic;
using ElleRen.Core.Importing.Data;

namespace ElleRen.Sidebars.Databases
{
    public class DatabaseLoadingResult
    {
        private Database database;

        private List<TableReference> tables;

        public Database Database
        {
            get { return database; }
        }

        public List<TableReference> Tables { get { return tables; } }

        public DatabaseLoadingResult(Database database, List<TableReference> tables)
        {
            this.database = database;
            this.tables = tables;
        }
    }
}

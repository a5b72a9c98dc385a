/*
 * Holds a Database together with its list of TableReference entries, both set once in the
 * constructor and exposed through get-only properties; the list is returned as the same instance,
 * so callers share it.
 */
using System.Collections.Generic;
using ElleRen.Core.Importing.Data;

namespace ElleRen.Sidebars.Databases
{
    public class DatabaseLoadingResult
    {
        Database database;
        public Database Database
        {
            get { return database; }
        }        
        
        List<TableReference> tables;
        public List<TableReference> Tables
        {
            get { return tables; }
        }

        public DatabaseLoadingResult(Database database, List<TableReference> tables)
        {
            this.database = database;
            this.tables = tables;
        }
    }
}

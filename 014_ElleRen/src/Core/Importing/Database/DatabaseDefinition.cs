/*
 * Plain holder for an imported database: its connection string, a name that is null until set, and
 * its tables in a list that starts empty and can be replaced through the setter.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Importing.Database
{
    public class DatabaseDefinition
    {
        private string connectionString;
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        private string name = null;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
	
        private List<DatabaseTable> tables = new List<DatabaseTable>();

        public List<DatabaseTable> Tables
        {
            get { return tables; }
            set { tables = value; }
        }    
    }
}

/*
 * Plain holder for one imported table: schema and name as strings, plus column and related-table
 * lists that start empty, so callers can Add to them without creating a list; the setters can swap
 * in other lists.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Importing.Database
{
    public class DatabaseTable
    {
        private string schema;
        public string Schema
        {
            get { return schema; }
            set { schema = value; }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private List<TableColumn> columns = new List<TableColumn>();
        public List<TableColumn> Columns 
        {
            get { return columns; }
            set { columns = value; }
        }

        private List<RelatedTable> relatedTables = new List<RelatedTable>();

        public List<RelatedTable> RelatedTables
        {
            get { return relatedTables; }
            set { relatedTables = value; }
        }   
    }
}

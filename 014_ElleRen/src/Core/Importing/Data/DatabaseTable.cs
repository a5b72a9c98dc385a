using System.Collections.Generic;

namespace ElleRen.Core.Importing.Data
{
    /// <summary>
    /// The definition of a table or view as read from a database.
    /// </summary>
    public class DatabaseTable
    {
        public string Name { get; set; }

        public string Schema { get; set; }

        public string Description { get; set; }

        public bool IsView { get; set; }

        public PrimaryKey PrimaryKey { get; set; }

        public List<TableColumn> Columns { get; set; } = new List<TableColumn>();

        public List<TableIndex> Indexes { get; set; } = new List<TableIndex>();

        /// <summary>
        /// The tables whose foreign keys refer to this one.
        /// </summary>
        public List<RelatedTable> RelatedTables { get; set; } = new List<RelatedTable>();

        public override string ToString()
        {
            return string.IsNullOrEmpty(Schema) ? Name : Schema + "." + Name;
        }
    }
}

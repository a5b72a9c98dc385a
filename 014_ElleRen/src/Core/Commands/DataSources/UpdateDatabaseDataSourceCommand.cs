/*
 * Replaces a database data source's connection, query and table as one undoable step.
 * SpecificExecute stores the current three values and then applies the new ones through
 * SpecificRedo, and SpecificUndo writes the stored ones back.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.CustomLists;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Core.Commands.DataSources
{
    /// <summary>
    /// Sets the connection, and the query or the table (the other one null), of a database data source;
    /// undo puts back the values read when the command ran.
    /// </summary>
    public class UpdateDatabaseDataSourceCommand : ChangeTrackedCommand, IDataSourceTreeCommand
    {
        private readonly DatabaseDataSource item;
        private readonly ConnectionString newConnectionString;
        private ConnectionString oldConnectionString;
        private readonly string newQuery;
        private string oldQuery;
        private readonly string newTable;
        private string oldTable;

        public DatabaseDataSource Item
        {
            get { return item; }
        }

        public UpdateDatabaseDataSourceCommand(DatabaseDataSource item, ConnectionString connectionString, string query, string table)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newConnectionString = connectionString;
            newQuery = query;
            // All three values are stored as given, nulls included; the command itself does not
            // check that only one of query and table is set.
            newTable = table;
        }

        protected override void SpecificExecute()
        {
            // Only references are kept here; the command makes no copy of the connection string
            // object.
            oldConnectionString = item.ConnectionString;
            oldQuery = item.Query;
            oldTable = item.Table;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.ConnectionString = oldConnectionString;
            item.Query = oldQuery;
            item.Table = oldTable;
        }

        protected override void SpecificRedo()
        {
            item.ConnectionString = newConnectionString;
            item.Query = newQuery;
            // Query and table are each assigned, so a new table with a null query clears any query
            // the source had.
            item.Table = newTable;
        }
    }
}

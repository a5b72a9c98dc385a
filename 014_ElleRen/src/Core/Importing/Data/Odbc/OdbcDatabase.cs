/*
 * Imports table structure and sample rows through a generic ODBC driver, relying on the driver's
 * metadata collections and result-set schema rather than on catalog queries. LoadTables splits the
 * Tables collection into tables and views, GetTable builds columns from a schema-only query plus
 * the Indexes collection, and GetDataFromTable returns a preview grid of strings. Every public
 * method opens and disposes its own connection, so calls share no state.
 */
using ElleRen.Core.CustomLists;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;


namespace ElleRen.Core.Importing.Data.Odbc
{
    public class OdbcDatabase : Database
    {
        public OdbcDatabase(ConnectionString connectionString) : base(connectionString)
        {
        }

        public override ConnectionStringType ConnectionStringType => ConnectionStringType.Odbc;

        protected override string GetDatabaseName()
        {
            using (var conn = new OdbcConnection(ConnectionString.GetConnectionStringWithPassword()))
            {
                conn.Open();
                return conn.Database;
            }
        }

        /// <summary>
        /// Only rows typed "TABLE" or "VIEW" are kept, with views as ViewReference so that GetTable
        /// can mark them; other types, such as system tables, are dropped. Calling Equals on the
        /// literal returns false for a DBNull type instead of throwing.
        /// </summary>
        public override List<TableReference> LoadTables()
        {
            var ret = new List<TableReference>();
            using (var conn = new OdbcConnection(ConnectionString.GetConnectionStringWithPassword()))
            {
                conn.Open();
                var schema = conn.GetSchema(OdbcMetaDataCollectionNames.Tables);
                foreach (DataRow row in schema.Rows)
                {
                    if ("TABLE".Equals(row["TABLE_TYPE"]))
                        ret.Add(new TableReference(this, row["TABLE_SCHEM"].ToString(), row["TABLE_NAME"].ToString()));

                    if ("VIEW".Equals(row["TABLE_TYPE"]))
                        ret.Add(new ViewReference(this, row["TABLE_SCHEM"].ToString(), row["TABLE_NAME"].ToString()));
                }
            }
            return ret;
        }

        /// <summary>
        /// Exceptions are shown in a message box, and the table is returned with whatever columns
        /// were read. Primary key flags combine the schema table's IsKey with the index lookup.
        /// </summary>
        public override DatabaseTable GetTable(TableReference table)
        {
            DatabaseTable datatable = new DatabaseTable();
            datatable.Name = table.Name;
            datatable.Schema = table.Schema;
            datatable.IsView = table is ViewReference;
            try
            {
                using (var conn = new OdbcConnection(ConnectionString.GetConnectionStringWithPassword()))
                {
                    conn.Open();
                    DataTable schema;
                    using (OdbcCommand odbcCommand = new OdbcCommand("SELECT TOP 1 * FROM " + table.ToString(), conn))
                    {
                        // SchemaOnly asks the driver for column metadata without fetching rows.
                        // The reader is closed before the index lookup because that lookup uses
                        // the same connection.
                        var rd = odbcCommand.ExecuteReader(CommandBehavior.SchemaOnly);
                        schema = rd.GetSchemaTable();
                        rd.Close();
                    }

                    // Get primary key information separately
                    var primaryKeys = new HashSet<string>();
                    try
                    {
                        primaryKeys = new HashSet<string>(GetPrimaryKeys(conn, table));
                    }
                    catch
                    {
                        // If we can't get primary keys, continue with just the IsKey info from schema table
                    }

                    foreach (DataRow row in schema.Rows)
                    {
                        // DataType in a schema table holds a CLR type, so the type name reads like
                        // System.Int32 rather than the database's own type name.
                        TableColumn col = new TableColumn(row["ColumnName"].ToString(), row["DataType"].ToString());
                        col.IsNullable = (bool)row["AllowDbNull"];
                        if (row["ColumnSize"] != DBNull.Value)
                            col.Size = ((int)row["ColumnSize"]).ToString();
                        // A column counts as primary key if the driver flags it IsKey or the index
                        // lookup lists it.
                        col.IsPrimaryKey = (bool)row["IsKey"] || primaryKeys.Contains(col.Name);
                        col.IsAutoIncrement = (bool)row["IsAutoIncrement"];
                        datatable.Columns.Add(col);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return datatable;
        }

        /// <summary>
        /// No relation lookup is made here, and the list is always empty.
        /// </summary>
        private List<RelatedTable> GetRelatedTable(OdbcConnection conn, TableReference table)
        {
            var relatedTables = new List<RelatedTable>();

            return relatedTables;
        }

        /// <summary>
        /// Every row of the Indexes collection for this table name, in any catalog or schema, adds
        /// its column, so a column may appear more than once. GetTable collapses the repeats with a
        /// HashSet.
        /// </summary>
        public List<string> GetPrimaryKeys(OdbcConnection connection, TableReference table)
        {
            String[] restrictions = { null, null, table.Name }; // Table Name
            var primaryKeys = new List<string>();
            // Get info from connection
            var indexes = connection.GetSchema(OdbcMetaDataCollectionNames.Indexes, restrictions);
            foreach (DataRow index in indexes.Rows)
            {
                primaryKeys.Add(index["COLUMN_NAME"].ToString());
            }
            return primaryKeys;
        }

        /// <summary>
        /// Builds the same grid as the MySQL version: header names first, then up to limit rows,
        /// with 0 meaning all rows.
        /// </summary>
        public override List<List<string>> GetDataFromTable(string schema, string name, int limit)
        {
            var ret = new List<List<string>>();

            using (var conn = new OdbcConnection(ConnectionString.GetConnectionStringWithPassword()))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    // Closing brackets are doubled so that a name like a]b stays inside the quotes
                    // as [a]]b].
                    var quotedSchema = schema?.Replace("]", "]]");
                    var quotedName = name?.Replace("]", "]]");
                    cmd.CommandText = $"SELECT * FROM [{quotedSchema}].[{quotedName}]";
                    using var rd = cmd.ExecuteReader();
                    {
                        var line = new List<string>();

                        for (int i = 0; i < rd.FieldCount; i++)
                            line.Add(rd.GetName(i));

                        ret.Add(line);

                        for (int i = 0; ((limit == 0 || i < limit) && rd.Read()); i++)
                        {
                            line = new List<string>();
                            for (int j = 0; j < rd.FieldCount; j++)
                                line.Add(rd.GetFieldValue<Object>(j).ToString());
                            ret.Add(line);
                        }
                    }
                }
            }
            return ret;
        }
    }
}

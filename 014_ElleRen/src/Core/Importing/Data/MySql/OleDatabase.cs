/*
 * Reads table lists, column metadata and sample rows from a database reached through an OLE DB
 * connection string, as the OLE DB form of the shared Database base. Each public call opens its
 * own connection from the password-bearing connection string and disposes it before returning, so
 * the calls share no connection state. LoadTables yields references that GetTable turns into
 * column descriptions. GetDataFromTable fetches rows by schema and name as lists of strings, with
 * a header row first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using ElleRen.Core.CustomLists;

namespace ElleRen.Core.Importing.Data.MySql
{
    public class OleDatabase : Database
    {
        public OleDatabase(ConnectionString connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// Marks this implementation as the OLE DB kind of connection string.
        /// </summary>
        public override ConnectionStringType ConnectionStringType => ConnectionStringType.OleDb;

        /// <summary>
        /// Opens a connection only to read the catalog name that the provider reports once
        /// connected.
        /// </summary>
        protected override string GetDatabaseName()
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString.GetConnectionStringWithPassword()))
            {
                conn.Open();
                return conn.Database;
            }
        }

        public override List<TableReference> LoadTables()
        {
            List<TableReference> tables = new List<TableReference>();

            using (OleDbConnection conn = new OleDbConnection(ConnectionString.GetConnectionStringWithPassword()))
            {
                conn.Open();

                // The four restrictions are catalog, schema, table name and table type. Only the
                // type is fixed, so every base table the connection can see is listed.
                DataTable schema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                foreach (DataRow row in schema.Rows)
                {
                    tables.Add(new TableReference(this, row["TABLE_SCHEMA"].ToString(), row["TABLE_NAME"].ToString()));
                }

                // Views are listed in a second pass. If the provider rejects the view query, the
                // tables found so far are still returned.
                try
                {
                    schema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "VIEW" });
                    foreach (DataRow row in schema.Rows)
                    {
                        tables.Add(new ViewReference(this, row["TABLE_SCHEMA"].ToString(), row["TABLE_NAME"].ToString()));
                    }
                }
                catch (Exception) { }
            }

            return tables;
        }

        public override DatabaseTable GetTable(TableReference table)
        {
            DatabaseTable databaseTable = new DatabaseTable();
            databaseTable.Name = table.Name;
            databaseTable.Schema = table.Schema;
            // Name, schema and the view flag are set before any query, so they are present even
            // when the metadata read fails.
            databaseTable.IsView = table is ViewReference;

            try
            {
                using (OleDbConnection conn = new OleDbConnection(ConnectionString.GetConnectionStringWithPassword()))
                {
                    conn.Open();

                    OleDbCommand cmd = new OleDbCommand(table.ToString(), conn);
                    cmd.CommandType = CommandType.TableDirect;

                    // SchemaOnly asks for column metadata without fetching rows. The reader is
                    // closed as soon as its schema table has been taken.
                    OleDbDataReader sr = cmd.ExecuteReader(CommandBehavior.SchemaOnly);
                    DataTable dt = sr.GetSchemaTable();
                    sr.Close();

                    DataColumnCollection columns = dt.Columns;
                    foreach (DataRow row in dt.Rows)
                    {
                        TableColumn column = new TableColumn(row["ColumnName"].ToString(), row["DataType"].ToString());
                        column.IsNullable = (bool)row["AllowDbNull"];
                        // ColumnSize can be DBNull, and in that case Size is left unset.
                        if (row["ColumnSize"] != DBNull.Value)
                        {
                            column.Size = ((int)row["ColumnSize"]).ToString();
                        }
                        column.IsPrimaryKey = (bool)row["IsKey"];
                        databaseTable.Columns.Add(column);
                    }

                    HashSet<string> primaryKeys = new HashSet<string>(GetPrimaryKeys(conn, table));
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user in a message box, and the partly filled table
                // is still returned, so callers get no exception.
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return databaseTable;
        }

        private List<RelatedTable> GetRelatedTable(OleDbConnection conn, TableReference table)
        {
            List<RelatedTable> relatedTables = new List<RelatedTable>();
            return relatedTables;
        }

        public List<string> GetPrimaryKeys(OleDbConnection connection, TableReference table)
        {
            // The restrictions are catalog, schema and table name. The schema is left open, so
            // matching is by table name alone.
            string[] restrictionValues = new string[] { null, null, table.Name };
            List<string> primaryKeys = new List<string>();
            foreach (DataRow row in connection.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, restrictionValues).Rows)
            {
                primaryKeys.Add(row["COLUMN_NAME"].ToString());
            }
            return primaryKeys;
        }

        public override List<List<string>> GetDataFromTable(string schema, string name, int limit)
        {
            List<List<string>> table = new List<List<string>>();

            using (OleDbConnection conn = new OleDbConnection(ConnectionString.GetConnectionStringWithPassword()))
            {
                conn.Open();

                using (OleDbCommand cmd = conn.CreateCommand())
                {

                    cmd.CommandText = string.Format("SELECT * FROM [{0}].[{1}]", EscapeIdentifier(schema), EscapeIdentifier(name));
                    using (OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.Default))
                    {

                        // The first list holds the column names, so the result has one more entry
                        // than the number of rows added.
                        List<string> headers = new List<string>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            headers.Add(reader.GetName(i));
                        }
                        table.Add(headers);

                        int count;
                        // A limit of zero reads every row. Read runs before the limit check: with
                        // limit 2, rows 0 and 1 are added, a third row is read, then count 2 fails
                        // the check and the loop ends without adding it.
                        for (count = 0; reader.Read() && (limit == 0 || count < limit); count++)
                        {
                            List<string> row = new List<string>();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                row.Add(reader.GetFieldValue<object>(i).ToString());
                            }
                            
                            table.Add(row);
                        }
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// Doubles each closing bracket so the name stays inside the bracket quoting used in the
        /// query, so a]b becomes a]]b. A null name is replaced by an empty one.
        /// </summary>
        private static string EscapeIdentifier(string identifier)
        {
            return (identifier ?? string.Empty).Replace("]", "]]");
        }
    }
}

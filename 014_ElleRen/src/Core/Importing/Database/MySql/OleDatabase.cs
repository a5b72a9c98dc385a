/*
 * Reads database structure through OLE DB: LoadTables lists the base tables as schema and name
 * pairs, and GetTable turns one of those references into a DatabaseTable whose columns come from
 * the schema of a table-direct query. LoadTables and GetTable each open their own connection from
 * ConnectionString and close it when their using block ends, so they need no call order.
 * GetPrimaryKeys instead works on an open connection supplied by its caller.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;

namespace ElleRen.Core.Importing.Database.MySql
{
    public class OleDatabase : Database
    {
        public OleDatabase(string connectionString)
            : base(connectionString)
        {
        }

        public override List<TableReference> LoadTables()
        {
            List<TableReference> tables = new List<TableReference>();

            using (OleDbConnection vConnection = new OleDbConnection(ConnectionString))
            {
                vConnection.Open();

                // The restrictions are catalog, schema, table name and table type; only the type
                // is set, so views and system tables are left out.
                DataTable vTable = vConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                foreach (DataRow row in vTable.Rows)
                {
                    tables.Add(new TableReference(row["TABLE_SCHEMA"].ToString(), row["TABLE_NAME"].ToString()));
                }
            }

            return tables;
        }

        public override DatabaseTable GetTable(TableReference table)
        {
            DatabaseTable newTable = new DatabaseTable();
            newTable.Name = table.Name;
            newTable.Schema = table.Schema;

            try
            {
                using (OleDbConnection vConnection = new OleDbConnection(ConnectionString))
                {
                    vConnection.Open();

                    // TableDirect with SchemaOnly returns column metadata without reading any
                    // rows.
                    OleDbCommand vCommand = new OleDbCommand(table.GetSafeName(), vConnection);
                    vCommand.CommandType = CommandType.TableDirect;

                    OleDbDataReader vReader = vCommand.ExecuteReader(CommandBehavior.SchemaOnly);
                    DataTable vSchemaTable = vReader.GetSchemaTable();

                    // The reader is closed before walking the schema table, whose rows each
                    // describe one column.
                    vReader.Close();

                    DataColumnCollection columns = vSchemaTable.Columns;

                    foreach (DataRow vRow in vSchemaTable.Rows)
                    {
                        TableColumn vColumn = new TableColumn(vRow["ColumnName"].ToString(), vRow["DataType"].ToString());
                        vColumn.IsNullable = (bool)vRow["AllowDbNull"];

                        // ColumnSize can be DBNull; then Size keeps its default.
                        if (vRow["ColumnSize"] != DBNull.Value)
                        {
                            vColumn.Size = ((int)vRow["ColumnSize"]).ToString();
                        }

                        vColumn.IsPrimaryKey = (bool)vRow["IsKey"];

                        newTable.Columns.Add(vColumn);
                    }

                    HashSet<string> primaryList = new HashSet<string>(GetPrimaryKeys(vConnection, table));
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown in an error dialog and swallowed, so callers get the table
                // with whatever columns were read before the error, possibly none.
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return newTable;
        }

        private List<RelatedTable> GetRelatedTable(OleDbConnection conn, TableReference table)
        {
            List<RelatedTable> relatedTables = new List<RelatedTable>();

            return relatedTables;
        }

        public List<string> GetPrimaryKeys(OleDbConnection connection, TableReference table)
        {
            // Only the table name is restricted; catalog and schema stay null, so primary keys of
            // same-named tables in other schemas are returned too.
            string[] restrictionValues = new string[] { null, null, table.Name };

            List<string> primaryKeys = new List<string>();

            DataTable primaryKeyTable = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, restrictionValues);

            foreach (DataRow field in primaryKeyTable.Rows)
            {
                primaryKeys.Add(field["COLUMN_NAME"].ToString());
            }

            return primaryKeys;
        }
    }
}

/*
 * Reads SQL Server metadata for importing: it lists table names and describes one table's columns.
 * GetTable opens one connection, first collects primary key column names through GetPrimaryKeys on
 * that same open connection, then runs a SELECT with KeyInfo only to read the result schema and
 * marks each column whose name is a key. LoadTables and GetTable show any exception in a message
 * box and return what they built so far, while GetPrimaryKeys lets exceptions reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
namespace ElleRen.Importing.Database.MsSql
{
    public class Database
    {
        private string connectionString;

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }
        public Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public List<string> LoadTables()
        {
            List<string> lst = new List<string>();
            try
            {
                using (SqlConnection Connection = new SqlConnection(this.connectionString))
                {
                    Connection.Open();
                    // Only TABLE_NAME is read, so the schema is dropped: two tables with the same
                    // name in different schemas appear twice, and views are not filtered out.
                    string query = "SELECT TABLE_SCHEMA,TABLE_NAME, OBJECTPROPERTY(object_id(TABLE_NAME), N'IsUserTable') AS type FROM INFORMATION_SCHEMA.TABLES ";
                    SqlCommand Command = new SqlCommand(query, Connection);
                    // CloseConnection closes the connection when the reader is disposed, ahead of
                    // the outer using.
                    using (SqlDataReader Reader = Command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                    {
                        while (Reader.Read())
                        {
                            lst.Add(Reader["TABLE_NAME"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a failure the list still holds the names read before it.
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return lst;
        }
        public DatabaseTable GetTable(string tableName)
        {
            DatabaseTable dbt = new DatabaseTable();
            dbt.Name = tableName;
            try
            {
                using (SqlConnection Connection = new SqlConnection(ConnectionString))
                {
                    Connection.Open();
                    HashSet<string> primaryKeys = new HashSet<string>(GetPrimaryKeys(Connection, tableName));
                    // Doubling ] keeps the name inside one bracketed identifier, so a]b becomes
                    // [a]]b]; a null name becomes [].
                    string query = "SELECT * FROM [" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
                    SqlCommand Command = new SqlCommand(query, Connection);
                    // GetSchemaTable gives one row per column without reading any data rows.
                    using (SqlDataReader Reader = Command.ExecuteReader(System.Data.CommandBehavior.KeyInfo))
                    {
                        System.Data.DataTable schemaTable = Reader.GetSchemaTable();
                        TableColumn tableColumn;
                        foreach (System.Data.DataRow column in schemaTable.Rows)
                        {
                            tableColumn = new TableColumn(column["ColumnName"].ToString(), column["DataTypeName"].ToString());
                            // The set uses the default string comparison, so a key name must match
                            // the column name exactly, including case.
                            if (primaryKeys.Contains(tableColumn.Name))
                            {
                                tableColumn.IsPrimaryKey = true;
                            }
                            tableColumn.Size = (int)column["ColumnSize"];
                            tableColumn.IsNullable = (bool)column["AllowDBNull"];

                            dbt.Columns.Add(tableColumn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part way leaves dbt holding only the columns added before it.
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return dbt;
        }
        public List<string> GetPrimaryKeys(SqlConnection connection, string tableName)
        {
            List<string> lstPrimaryKeys = new List<string>();

            // The connection must already be open; GetTable opens it before calling.
            SqlCommand myCommand = new SqlCommand("sp_pkeys", connection);
            myCommand.CommandType = System.Data.CommandType.StoredProcedure;

            myCommand.Parameters.Add("@table_name", System.Data.SqlDbType.NVarChar).Value = tableName;

            using (SqlDataReader dr = myCommand.ExecuteReader())
            {
                while (dr.Read())
                {
                    // Column 3 of the sp_pkeys result is COLUMN_NAME.
                    lstPrimaryKeys.Add(dr[3].ToString());
                }
                return lstPrimaryKeys;
            }
        }
    }
}

/*
 * Reads a MySQL database's catalog from information_schema and turns it into the importer's model.
 * LoadTables lists the tables of the connection's default schema, GetTable builds one
 * DatabaseTable with its columns, key flags and the tables that refer to it, and GetDataFromTable
 * returns a preview grid of rows as strings. Every public method opens its own connection from
 * ConnectionString.GetConnectionStringWithPassword and disposes it before returning, so calls
 * share no connection state. Within GetTable, the two relation helpers run on the same open
 * connection before the column reader is opened, since a MySQL connection serves one open reader
 * at a time.
 */
using ElleRen.Core.CustomLists;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ElleRen.Core.Importing.Data.MySql
{
    public class MySqlDatabase : Database
    {
        public MySqlDatabase(ConnectionString connectionString) : base(connectionString)
        {
        }

        public override ConnectionStringType ConnectionStringType => ConnectionStringType.MySql;

        /// <summary>
        /// Lists only tables whose schema equals the connection's default database (conn.Database).
        /// Every row, base table or view alike, becomes a plain TableReference.
        /// </summary>
        public override List<TableReference> LoadTables()
        {
            var ret = new List<TableReference>();
            using (MySqlConnection conn = new MySqlConnection(ConnectionString.GetConnectionStringWithPassword()))
            {
                conn.Open();
                using (MySqlCommand cmd = new MySqlCommand("SELECT TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE FROM information_schema.tables WHERE table_schema = @schema ", conn))
                {
                    cmd.Parameters.AddWithValue("@schema", conn.Database);
                    // CloseConnection closes the connection when the reader is disposed, so the
                    // outer using then disposes an already closed connection.
                    using (MySqlDataReader rd = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                    {
                        while (rd.Read())
                        {
                            ret.Add(new TableReference(this, rd["TABLE_SCHEMA"].ToString(), rd["TABLE_NAME"].ToString()));
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Fills a DatabaseTable over one connection. Any exception is shown in a message box, and
        /// the partly filled table is still returned. For example, the columns stay empty when the
        /// foreign key lookup throws, because GetForeignKeyColumns has no catch of its own while
        /// RelatedTables was already set.
        /// </summary>
        public override DatabaseTable GetTable(TableReference table)
        {
            DatabaseTable datatable = new DatabaseTable();
            datatable.Name = table.Name;
            datatable.Schema = table.Schema;

            try
            {
                using (MySqlConnection conn = new MySqlConnection(ConnectionString.GetConnectionStringWithPassword()))
                {
                    conn.Open();

                    // Both lookups run here, before the column reader below is opened, because the
                    // connection cannot run another command while that reader is open.
                    var relatedTables = GetRelatedTable(conn, table);
                    datatable.RelatedTables = relatedTables;
                    var foreignKeyColumns = GetForeignKeyColumns(conn, table);

                    using (MySqlCommand cmd = new MySqlCommand("SELECT TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, COLUMN_DEFAULT, IS_NULLABLE, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, COLUMN_KEY, EXTRA, COLUMN_COMMENT "
                        + " FROM information_schema.columns "
                        + " WHERE table_name = @name "
                        + " AND table_schema = @schema", conn))
                    {
                        cmd.Parameters.AddWithValue("@name", table.Name);
                        cmd.Parameters.AddWithValue("@schema", table.Schema);
                        using (MySqlDataReader rd = cmd.ExecuteReader())
                        {
                            while (rd.Read())
                            {
                                TableColumn column = new TableColumn(rd["COLUMN_NAME"].ToString(), rd["DATA_TYPE"].ToString());
                                column.Description = rd["COLUMN_COMMENT"].ToString();
                                column.DefaultValue = rd["COLUMN_DEFAULT"].ToString();
                                // IS_NULLABLE holds "YES" or "NO", and only an exact "YES" counts
                                // as nullable.
                                column.IsNullable = rd["IS_NULLABLE"].ToString() == "YES";

                                // CHARACTER_MAXIMUM_LENGTH is NULL for non-character types such as
                                // int, which leaves Size unset; for a varchar(255) column it
                                // becomes "255".
                                if (rd["CHARACTER_MAXIMUM_LENGTH"] != DBNull.Value)
                                    column.Size = Convert.ToInt64(rd["CHARACTER_MAXIMUM_LENGTH"]).ToString();

                                column.IsPrimaryKey = rd["COLUMN_KEY"].ToString() == "PRI";
                                // COLUMN_KEY tells no foreign key (a key column of a composite primary key is "PRI"),
                                // so the table's foreign key columns are read from its constraints.
                                column.IsForeignKey = foreignKeyColumns.Contains(column.Name);
                                datatable.Columns.Add(column);
                            }
                        }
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
        /// Finds the tables that refer to this one. Each KEY_COLUMN_USAGE row is one column of a
        /// foreign key, in another table or this one, whose target is table.Name, and only
        /// referencing tables in table.Schema are kept. A two-column key yields two RelatedTable
        /// entries that share one ConstraintName, each pairing the referenced column here with the
        /// referencing column there. Errors are shown and the list gathered so far is returned, so
        /// GetTable carries on.
        /// </summary>
        private List<RelatedTable> GetRelatedTable(MySqlConnection conn, TableReference table)
        {
            var relatedTables = new List<RelatedTable>();
            try
            {
                using (MySqlCommand cmd = new MySqlCommand(
                        "SELECT CONSTRAINT_NAME, TABLE_NAME, TABLE_SCHEMA, COLUMN_NAME, REFERENCED_TABLE_NAME, REFERENCED_COLUMN_NAME "
                        + "FROM information_schema.KEY_COLUMN_USAGE "
                        + "WHERE TABLE_NAME IS NOT NULL AND table_schema = @schema AND REFERENCED_TABLE_NAME = @name ;", conn))
                {
                    cmd.Parameters.AddWithValue("@schema", table.Schema);
                    cmd.Parameters.AddWithValue("@name", table.Name);
                    using (MySqlDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            relatedTables.Add(new RelatedTable(rd["TABLE_NAME"].ToString(),
                                rd["TABLE_SCHEMA"].ToString(),
                                new RelationColumnPair(rd["REFERENCED_COLUMN_NAME"].ToString(), rd["COLUMN_NAME"].ToString())) { ConstraintName = rd["CONSTRAINT_NAME"].ToString() });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return relatedTables;
        }

        /// <summary>The names of the table's columns that refer to another table.</summary>
        private HashSet<string> GetForeignKeyColumns(MySqlConnection conn, TableReference table)
        {
            var columns = new HashSet<string>();
            using (MySqlCommand cmd = new MySqlCommand(
                    "SELECT COLUMN_NAME FROM information_schema.KEY_COLUMN_USAGE "
                    + "WHERE REFERENCED_TABLE_NAME IS NOT NULL AND table_schema = @schema AND TABLE_NAME = @name ;", conn))
            {
                cmd.Parameters.AddWithValue("@schema", table.Schema);
                cmd.Parameters.AddWithValue("@name", table.Name);
                using (MySqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                        columns.Add(rd["COLUMN_NAME"].ToString());
                }
            }
            return columns;
        }

        public List<string> GetPrimaryKeys(MySqlConnection connection, TableReference table)
        {
            // Primary keys are detected from COLUMN_KEY in information_schema.columns
            return new List<string>();
        }

        /// <summary>
        /// Opens a connection only to read its default database name, which is whatever the
        /// connection string selects.
        /// </summary>
        protected override string GetDatabaseName()
        {
            using (var conn = new MySqlConnection(ConnectionString.GetConnectionStringWithPassword()))
            {
                conn.Open();
                return conn.Database;
            }
        }

        /// <summary>
        /// Returns a grid whose first list holds the column names and each later list one row, with
        /// every value turned into a string. A limit of 0 reads all rows; otherwise at most limit
        /// rows are read, so limit 2 over 5 rows gives 3 lists.
        /// </summary>
        public override List<List<string>> GetDataFromTable(string schema, string name, int limit)
        {
            var ret = new List<List<string>>();

            using (var conn = new MySqlConnection(ConnectionString.GetConnectionStringWithPassword()))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    // Backticks inside names are doubled so the identifier stays quoted; for
                    // example, a`b becomes `a``b`.
                    var quotedSchema = schema?.Replace("`", "``");
                    var quotedName = name?.Replace("`", "``");
                    cmd.CommandText = $"SELECT * FROM `{quotedSchema}`.`{quotedName}`";
                    using var rd = cmd.ExecuteReader();
                    {
                        var line = new List<string>();

                        for (int i = 0; i < rd.FieldCount; i++)
                            line.Add(rd.GetName(i));

                        ret.Add(line);

                        // The limit test comes before rd.Read(), so no extra row is consumed once
                        // the limit is reached.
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

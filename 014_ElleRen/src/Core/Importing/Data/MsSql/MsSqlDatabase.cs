/*
 * Reads a SQL Server database's catalogue through the INFORMATION_SCHEMA views. Each public call
 * opens its own connection with the connection string that includes the password and disposes it
 * before returning. LoadTables lists tables and views as references; GetTable turns one reference
 * into a DatabaseTable with three queries on one connection: key constraints, then columns, which
 * need those keys, then other tables' foreign keys pointing here. GetDataFromTable reads rows as
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ElleRen.Core.CustomLists;

namespace ElleRen.Core.Importing.Data.MsSql
{
    /// <summary>
    /// A SQL Server database, read through its INFORMATION_SCHEMA views.
    /// </summary>
    public class MsSqlDatabase : Database
    {
        public MsSqlDatabase(ConnectionString connectionString) : base(connectionString)
        {
        }

        public override ConnectionStringType ConnectionStringType => ConnectionStringType.MsSql;

        private SqlConnection Open()
        {
            // The caller owns the opened connection and must dispose it; every caller here wraps
            // it in using.
            var conn = new SqlConnection(ConnectionString.GetConnectionStringWithPassword());
            conn.Open();
            return conn;
        }

        protected override string GetDatabaseName()
        {
            // The connection's current database, as the connection string or the login's default
            // sets it.
            using (SqlConnection conn = Open())
                return conn.Database;
        }

        public override List<TableReference> LoadTables()
        {
            var tables = new List<TableReference>();
            using (SqlConnection conn = Open())
            using (var cmd = new SqlCommand("SELECT TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE FROM INFORMATION_SCHEMA.TABLES", conn))
            using (SqlDataReader rd = cmd.ExecuteReader())
            {
                while (rd.Read())
                {
                    string schema = rd["TABLE_SCHEMA"].ToString(), name = rd["TABLE_NAME"].ToString();
                    // Only a TABLE_TYPE of exactly "VIEW" gives a ViewReference; any other type
                    // gives a TableReference.
                    tables.Add(rd["TABLE_TYPE"].ToString() == "VIEW" ? new ViewReference(this, schema, name) : new TableReference(this, schema, name));
                }
            }
            return tables;
        }

        public override DatabaseTable GetTable(TableReference table)
        {
            var datatable = new DatabaseTable { Name = table.Name, Schema = table.Schema, IsView = table is ViewReference };
            using (SqlConnection conn = Open())
            {
                // Keyed by "column|constraint type", so a column that is both in the primary key
                // and in a foreign key holds two entries, e.g. "Id|PRIMARY KEY" and "Id|FOREIGN
                // KEY".
                var keys = new Dictionary<string, string>();
                using (var cmd = new SqlCommand("SELECT k.COLUMN_NAME, c.CONSTRAINT_TYPE, c.CONSTRAINT_NAME FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE k"
                    + " JOIN INFORMATION_SCHEMA.TABLE_CONSTRAINTS c ON c.CONSTRAINT_NAME = k.CONSTRAINT_NAME AND c.TABLE_SCHEMA = k.TABLE_SCHEMA"
                    + " WHERE k.TABLE_SCHEMA = @schema AND k.TABLE_NAME = @name ORDER BY k.ORDINAL_POSITION", conn))
                {
                    cmd.Parameters.AddWithValue("@schema", table.Schema);
                    cmd.Parameters.AddWithValue("@name", table.Name);
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            string column = rd["COLUMN_NAME"].ToString(), type = rd["CONSTRAINT_TYPE"].ToString();
                            keys[column + "|" + type] = type;
                            if (type == "PRIMARY KEY")
                            {
                                // The PrimaryKey is made on the first primary-key row and gets its
                                // columns in ORDINAL_POSITION order; a table without one keeps
                                // PrimaryKey null.
                                datatable.PrimaryKey ??= new PrimaryKey { Name = rd["CONSTRAINT_NAME"].ToString() };
                                datatable.PrimaryKey.Columns.Add(column);
                            }
                        }
                    }
                }

                using (var cmd = new SqlCommand("SELECT COLUMN_NAME, DATA_TYPE, IS_NULLABLE, CHARACTER_MAXIMUM_LENGTH, COLUMN_DEFAULT"
                    + " FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = @schema AND TABLE_NAME = @name ORDER BY ORDINAL_POSITION", conn))
                {
                    cmd.Parameters.AddWithValue("@schema", table.Schema);
                    cmd.Parameters.AddWithValue("@name", table.Name);
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            var column = new TableColumn(rd["COLUMN_NAME"].ToString(), rd["DATA_TYPE"].ToString())
                            {
                                IsNullable = rd["IS_NULLABLE"].ToString() == "YES",
                                DefaultValue = rd["COLUMN_DEFAULT"] == DBNull.Value ? null : rd["COLUMN_DEFAULT"].ToString()
                            };
                            // The length is null for types without characters, leaving Size unset;
                            // -1 marks a max type, so nvarchar(max) gives "max".
                            if (rd["CHARACTER_MAXIMUM_LENGTH"] != DBNull.Value)
                                column.Size = Convert.ToInt64(rd["CHARACTER_MAXIMUM_LENGTH"]) == -1 ? "max" : rd["CHARACTER_MAXIMUM_LENGTH"].ToString();
                            // Looks up the keys read by the first query, which therefore has to
                            // run before this one.
                            column.IsPrimaryKey = keys.ContainsKey(column.Name + "|PRIMARY KEY");
                            column.IsForeignKey = keys.ContainsKey(column.Name + "|FOREIGN KEY");
                            datatable.Columns.Add(column);
                        }
                    }
                }

                // the tables whose foreign keys refer to this one
                using (var cmd = new SqlCommand("SELECT fk.TABLE_SCHEMA, fk.TABLE_NAME, fk.CONSTRAINT_NAME, fk.COLUMN_NAME, pk.COLUMN_NAME AS REFERENCED_COLUMN_NAME"
                    + " FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS r"
                    + " JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE fk ON fk.CONSTRAINT_NAME = r.CONSTRAINT_NAME AND fk.CONSTRAINT_SCHEMA = r.CONSTRAINT_SCHEMA"
                    + " JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE pk ON pk.CONSTRAINT_NAME = r.UNIQUE_CONSTRAINT_NAME AND pk.CONSTRAINT_SCHEMA = r.UNIQUE_CONSTRAINT_SCHEMA AND pk.ORDINAL_POSITION = fk.ORDINAL_POSITION"
                    + " WHERE pk.TABLE_SCHEMA = @schema AND pk.TABLE_NAME = @name", conn))
                {
                    cmd.Parameters.AddWithValue("@schema", table.Schema);
                    cmd.Parameters.AddWithValue("@name", table.Name);
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            // Each referencing column is paired with the referenced key column of
                            // the same ordinal position, so a two-column foreign key gives two
                            // RelatedTable entries sharing one constraint name.
                            datatable.RelatedTables.Add(new RelatedTable(rd["TABLE_NAME"].ToString(), rd["TABLE_SCHEMA"].ToString(),
                                new RelationColumnPair(rd["REFERENCED_COLUMN_NAME"].ToString(), rd["COLUMN_NAME"].ToString())) { ConstraintName = rd["CONSTRAINT_NAME"].ToString() });
                        }
                    }
                }
            }
            return datatable;
        }

        public override List<List<string>> GetDataFromTable(string schema, string name, int limit)
        {
            var ret = new List<List<string>>();
            using (SqlConnection conn = Open())
            using (var cmd = new SqlCommand("SELECT " + (limit > 0 ? "TOP (@limit) " : "") + "* FROM " + Quote(schema) + "." + Quote(name), conn))
            {
                // The parameter is added for every limit, but the query only names it when limit
                // is above 0; 0 reads all rows.
                cmd.Parameters.AddWithValue("@limit", limit);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    // The header row comes from the reader's field names, so even an empty table
                    // returns one row.
                    var line = new List<string>();
                    for (int i = 0; i < rd.FieldCount; i++)
                        line.Add(rd.GetName(i));
                    ret.Add(line);
                    while (rd.Read())
                    {
                        line = new List<string>();
                        for (int i = 0; i < rd.FieldCount; i++)
                            line.Add(rd.GetValue(i).ToString());
                        ret.Add(line);
                    }
                }
            }
            return ret;
        }

        private static string Quote(string identifier)
        {
            // Brackets the name and doubles any closing bracket inside it, so a]b becomes [a]]b];
            // null becomes [].
            return "[" + (identifier ?? "").Replace("]", "]]") + "]";
        }
    }
}

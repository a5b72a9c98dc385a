/*
 * Reads table definitions from a MySQL server's information_schema for import. LoadTables lists
 * the tables and views of the connection's default database, with no filter on TABLE_TYPE.
 * GetTable takes one such reference and opens its own connection. It gathers the tables whose
 * foreign keys point at that table, plus every column with its type, nullability, size, default,
 * comment and key flags. Failures in GetTable are shown in an error dialog, and the partly filled
 * table is returned.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElleRen.Core.Importing.Database.MySql
{
	public class MySqlDatabase : Database
	{
		public MySqlDatabase(string connectionString)
			: base(connectionString)
		{
		}

		public override List<TableReference> LoadTables()
		{
			List<TableReference> tableList = new List<TableReference>();
			using (MySqlConnection cnn = new MySqlConnection(ConnectionString))
			{
				cnn.Open();

				string sqlCommand = "SELECT TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE FROM information_schema.tables WHERE table_schema = @schema ";
				MySqlCommand command = new MySqlCommand(sqlCommand, cnn);
				// A null default database name is sent as an empty string.
				command.Parameters.AddWithValue("@schema", cnn.Database ?? string.Empty);
				using (MySqlDataReader rdr = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
				{
					while (rdr.Read())
					{
						tableList.Add(new TableReference(rdr["TABLE_SCHEMA"].ToString(), rdr["TABLE_NAME"].ToString()));
					}
				}
			}
			return tableList;
		}

		public override DatabaseTable GetTable(TableReference table)
		{
			DatabaseTable databaseTable = new DatabaseTable();
			databaseTable.Name = table.Name;
			databaseTable.Schema = table.Schema;

			try
			{
				using (MySqlConnection cnn = new MySqlConnection(ConnectionString))
				{
					cnn.Open();

					// Runs before the column query, and its reader is disposed inside the call,
					// since a MySqlConnection allows only one open reader at a time.
					List<RelatedTable> list = GetRelatedTable(cnn, table);
					databaseTable.RelatedTables = list;

					HashSet<string> primaryKeyNames = new HashSet<string>(GetPrimaryKeys(cnn, table));

					string sql = "SELECT TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, COLUMN_DEFAULT, IS_NULLABLE, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, COLUMN_KEY, EXTRA, COLUMN_COMMENT " +
						" FROM information_schema.columns " +
						" WHERE table_name = @tableName " +
						" AND table_schema = @schema";
					MySqlCommand cmd = new MySqlCommand(sql, cnn);
					cmd.Parameters.AddWithValue("@tableName", table.Name ?? string.Empty);
					cmd.Parameters.AddWithValue("@schema", table.Schema ?? string.Empty);

					using (MySqlDataReader rdr = cmd.ExecuteReader())
					{
						while (rdr.Read())
						{
							TableColumn databaseColumn = new TableColumn(rdr["COLUMN_NAME"].ToString(), rdr["DATA_TYPE"].ToString());
							databaseColumn.Description = rdr["COLUMN_COMMENT"].ToString();
							// DBNull.ToString() gives an empty string, so a column without a
							// default or comment gets "" rather than null.
							databaseColumn.DefaultValue = rdr["COLUMN_DEFAULT"].ToString();
							databaseColumn.IsNullable = rdr["IS_NULLABLE"].ToString() == "YES";
							// Non-character columns report NULL here and keep a null Size; a
							// length such as 255 becomes the string "255".
							if (rdr["CHARACTER_MAXIMUM_LENGTH"] != DBNull.Value)
							{
								databaseColumn.Size = rdr.GetInt32("CHARACTER_MAXIMUM_LENGTH").ToString();
							}
							// Key flags come from the COLUMN_KEY text: PRI sets IsPrimaryKey and
							// MUL sets IsForeignKey, and any other value leaves both false.
							databaseColumn.IsPrimaryKey = rdr["COLUMN_KEY"].ToString() == "PRI";
							databaseColumn.IsForeignKey = rdr["COLUMN_KEY"].ToString() == "MUL";

							databaseTable.Columns.Add(databaseColumn);

						}
					}
				}
			}
			catch (Exception ex)
			{
				// A failure while opening the connection or reading columns is shown in a dialog,
				// and the table is returned with whatever was filled in so far.
				MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return databaseTable;
		}

		/// <summary>
		/// Each foreign-key column in the same schema that references this table becomes one
		/// RelatedTable holding the referencing table and the column pair, so a two-column key
		/// yields two entries. The caller's connection stays open.
		/// </summary>
		private List<RelatedTable> GetRelatedTable(MySqlConnection conn, TableReference table)
		{
			List<RelatedTable> relatedTables = new List<RelatedTable>();
			try
			{
				string sqlCommand = "SELECT CONSTRAINT_NAME, TABLE_NAME, COLUMN_NAME, REFERENCED_TABLE_NAME, REFERENCED_COLUMN_NAME " +
					" FROM information_schema.KEY_COLUMN_USAGE " +
					" WHERE TABLE_NAME IS NOT NULL " +
					" AND table_schema = @schema " +
					" AND REFERENCED_TABLE_NAME = @tableName ;"
					;
				MySqlCommand command = new MySqlCommand(sqlCommand, conn);
				command.Parameters.AddWithValue("@schema", table.Schema ?? string.Empty);
				command.Parameters.AddWithValue("@tableName", table.Name ?? string.Empty);
				using (MySqlDataReader rdr = command.ExecuteReader())
				{
					while (rdr.Read())
					{
						relatedTables.Add(new RelatedTable(rdr["TABLE_NAME"].ToString(), new RelationColumnPair(rdr["COLUMN_NAME"].ToString(), rdr["REFERENCED_COLUMN_NAME"].ToString())));
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return relatedTables;
		}

		public List<string> GetPrimaryKeys(MySqlConnection connection, TableReference table)
		{
			List<string> primaryKeys = new List<string>();
			return primaryKeys;
		}


	}
}

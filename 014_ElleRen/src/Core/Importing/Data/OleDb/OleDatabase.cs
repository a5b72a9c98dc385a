/*
 * Reads structure and sample data through OLE DB: table and view lists, column metadata,
 * primary-key column names and row contents. Every method opens its own connection from the
 * connection string, with the password included, and closes it before returning, so calls share no
 * connection state.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;
using ElleRen.Core.CustomLists;
using ElleRen.Core.Importing.Data;

namespace ElleRen.Core.Importing.Data.OleDb
{
	public class OleDatabase : Database
	{
		public OleDatabase(ConnectionString connectionString)
			: base(connectionString)
		{
		}

		public override ElleRen.Core.CustomLists.ConnectionStringType ConnectionStringType
		{
			get { return ElleRen.Core.CustomLists.ConnectionStringType.OleDb; }
		}

		protected override string GetDatabaseName()
		{
			using (OleDbConnection connection = new OleDbConnection(ConnectionString.GetConnectionStringWithPassword()))
			{
				connection.Open();
				return connection.Database;
			}
		}

		public override List<TableReference> LoadTables()
		{
			List<TableReference> tables = new List<TableReference>();
			using (OleDbConnection conn = new OleDbConnection(ConnectionString.GetConnectionStringWithPassword()))
			{
				conn.Open();
				// The restriction array filters on catalog, schema, table name and table type;
				// only the type is set, so it returns every base table.
				System.Data.DataTable objSchema = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
				foreach (System.Data.DataRow tableRow in objSchema.Rows)
				{
					tables.Add(new TableReference(this, tableRow["TABLE_SCHEMA"].ToString(), tableRow["TABLE_NAME"].ToString()));
				}
				// If the provider fails while listing views, the error is ignored and only the
				// tables are returned.
				try
				{
					System.Data.DataTable viewSchema = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "VIEW" });
					foreach (System.Data.DataRow tableRow in viewSchema.Rows)
					{
						tables.Add(new ViewReference(this, tableRow["TABLE_SCHEMA"].ToString(), tableRow["TABLE_NAME"].ToString()));
					}
				}
				catch (Exception) { }

				return tables;
			}
		}

		public override DatabaseTable GetTable(TableReference table)
		{
			DatabaseTable tableInfo = new DatabaseTable();
			tableInfo.Name = table.Name;
			tableInfo.Schema = table.Schema;
			tableInfo.IsView = (table is ViewReference);

			try
			{
				using (OleDbConnection conn = new OleDbConnection(ConnectionString.GetConnectionStringWithPassword()))
				{
					conn.Open();
					// With TableDirect the command text is the table name itself, and with
					// SchemaOnly the reader returns column metadata without reading any rows.
					OleDbCommand command = new OleDbCommand(table.ToString(), conn);
					command.CommandType = CommandType.TableDirect;
					OleDbDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly);
					DataTable schema = reader.GetSchemaTable();
					reader.Close();

					foreach (DataRow field in schema.Rows)
					{
						// DataType holds a .NET type, so the stored type name looks like
						// "System.Int32" rather than a database type name.
						TableColumn column = new TableColumn(field["ColumnName"].ToString(), field["DataType"].ToString());
						column.IsNullable = (bool)field["AllowDbNull"];
						// ColumnSize can be DBNull; in that case Size stays null.
						if (field["ColumnSize"] != System.DBNull.Value)
						{
							column.Size = ((int)field["ColumnSize"]).ToString();
						}
						column.IsPrimaryKey = (bool)field["IsKey"];

						tableInfo.Columns.Add(column);
					}

					HashSet<string> primaryKeys = new HashSet<string>(this.GetPrimaryKeys(conn, table));
				}

			}
			catch (Exception ex)
			{
				// Any error is shown in a message box, and the table is still returned with
				// whatever columns were read before the failure.
				MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return tableInfo;
		}

		private List<RelatedTable> GetRelatedTable(OleDbConnection conn, TableReference table)
		{
			List<RelatedTable> list = new List<RelatedTable>();

			return list;
		}

		public List<string> GetPrimaryKeys(OleDbConnection connection, TableReference table)
		{
			// Restrictions are catalog, schema and table name; only the name is set, so tables
			// with the same name in different schemas all match.
			object[] restrictions = { null, null, table.Name };
			List<string> retval = new List<string>();
			foreach (DataRow row in connection.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, restrictions).Rows)
			{
				retval.Add(row["COLUMN_NAME"].ToString());
			}
			return retval;
		}

		private static string QuoteIdentifier(string identifier)
		{
			// Doubles each closing bracket and wraps the result, so "a]b" becomes "[a]]b]" and
			// null becomes "[]".
			return "[" + (identifier ?? "").Replace("]", "]]") + "]";
		}

		/// <summary>
		/// Returns one list of column names followed by one list per row, with each value as text;
		/// a DBNull value becomes an empty string.
		/// </summary>
		public override List<List<string>> GetDataFromTable(string schema, string name, int limit)
		{
			List<List<string>> retval = new List<List<string>>();
			using (OleDbConnection connection = new OleDbConnection(this.ConnectionString.GetConnectionStringWithPassword()))
			{
				connection.Open();
				using (OleDbCommand command = connection.CreateCommand())
				{
					string safeName = QuoteIdentifier(name);
					if (!string.IsNullOrEmpty(schema))
					{
						safeName = QuoteIdentifier(schema) + "." + safeName;
					}
					command.CommandText = "SELECT * FROM " + safeName;
					using (OleDbDataReader reader = command.ExecuteReader(CommandBehavior.Default))
					{
						List<string> fieldNames = new List<string>();
						for (int i = 0; i < reader.FieldCount; i++)
						{
							fieldNames.Add(reader.GetName(i));
						}
						retval.Add(fieldNames);

						// A limit of 0 reads every row. Otherwise at most limit rows are added;
						// Read is called before the limit check, so it advances one row past the
						// last one kept.
						for (int t = 0; reader.Read() && (limit == 0 || t < limit); t++)
						{
							List<string> values = new List<string>();
							for (int i = 0; i < reader.FieldCount; i++)
							{
								values.Add(reader.GetFieldValue<object>(i).ToString());
							}

							retval.Add(values);
						}
					}
				}
			}
			return retval;
		}
	}
}

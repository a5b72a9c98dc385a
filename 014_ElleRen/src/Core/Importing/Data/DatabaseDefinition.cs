/*
 * Plain data types that describe imported database structure: primary keys, foreign-key links with
 * their column pairs, columns, indexes, and references to tables and views. A loader fills these
 * in, and DataModelCreator turns them into diagram elements. TableReference also names a table
 * inside one database connection, and can format, compare and read it.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Data.OleDb;
using ElleRen.Core.CustomLists;

namespace ElleRen.Core.Importing.Data
{
	public class PrimaryKey
	{
		public string Name { get; set; }

		private List<string> columns = new List<string>();
		public List<string> Columns { get { return columns; } set { columns = value; } }
		
		public PrimaryKey()
		{
		}

		/// <summary>
		/// Stores the given list itself, not a copy, so later changes to the caller's list show up
		/// here.
		/// </summary>
		public PrimaryKey(string name, List<string> columns)
		{
			this.Name = name;
			this.columns = columns;
		}
	}

	/// <summary>
	/// A foreign-key link to the owning table from the table named by SchemaName and TableName,
	/// which holds the key; Pairs lists the matched column names.
	/// </summary>
	public class RelatedTable
	{
		private string schemaName;
		public string SchemaName { get { return schemaName; } set { schemaName = value; } }

		private string tableName;
		public string TableName { get { return tableName; } set { tableName = value; } }

		private string constraintName;
		public string ConstraintName { get { return constraintName; } set { constraintName = value; } }

		private List<RelationColumnPair> pairs = new List<RelationColumnPair>();
		/// <summary>
		/// The property has no setter, but the list it returns can be changed, and loaders add
		/// pairs through it.
		/// </summary>
		public List<RelationColumnPair> Pairs { get { return pairs; } }
				
		/// <summary>
		/// Sets the constraint name and starts with an empty pair list. The other two constructors
		/// fill in pairs but leave ConstraintName null.
		/// </summary>
		public RelatedTable(string tableName, string schemaName, string constraintName)
		{
			this.tableName = tableName;
			this.schemaName = schemaName;
			this.constraintName = constraintName;
		}

		public RelatedTable(string name, string schemaName, List<RelationColumnPair> pairs)
		{
			this.tableName = name;
			this.schemaName = schemaName;
			// Copies the given pairs into a new list, so later changes to the caller's list do not
			// affect this relation.
			this.pairs = new List<RelationColumnPair>(pairs);
		}

		public RelatedTable(string name, string schemaName, RelationColumnPair pair)
		{
			this.tableName = name;
			this.schemaName = schemaName;
			this.pairs = new List<RelationColumnPair>();
			this.pairs.Add(pair);
		}
	}

	public class RelationColumnPair
	{
		private int ordinal;
		public int Ordinal { get { return ordinal; } set { ordinal = value; } }

		private string foreignKey;
		public string ForeignKey { get { return foreignKey; } set { foreignKey = value; } }

		private string primaryKey;
		public string PrimaryKey { get { return primaryKey; } set { primaryKey = value; } }

		/// <summary>
		/// The primary-key column name comes first, then the foreign-key column name; swapping them
		/// would reverse the column match in CreateErdRelationship.
		/// </summary>
		public RelationColumnPair(string primaryKey, string foreignKey)
		{
			this.primaryKey = primaryKey;
			this.foreignKey = foreignKey;
		}

		public RelationColumnPair(string primaryKey, string foreignKey, int ordinal)
		{
			this.primaryKey = primaryKey;
			this.foreignKey = foreignKey;
			this.ordinal = ordinal;
		}
	}

	public class TableColumn
	{
		public string Name { get; set; }
		public string Type { get; set; }
		public bool IsNullable { get; set; }
		/// <summary>
		/// Kept as text; DataModelCreator treats "" or "0" as no size.
		/// </summary>
		public string Size { get; set; }//For varchar, etc using size 
		public string IdentitySeed { get; set; }
		public string IdentityIncrement { get; set; }
		public string Collation { get; set; }
		public string Description { get; set; }
		public string DefaultValue { get; set; }
		public bool IsPrimaryKey { get; set; }
		public bool IsForeignKey { get; set; }
		public bool IsIdentity { get; set; }
		public bool IsAutoIncrement { get; set; }

		public TableColumn(string name, string type)
		{
			this.Name = name;
			this.Type = type;
		}

		public TableColumn(string name, string type, bool isNullable, string size)
		{
			this.Name = name;
			this.Type = type;
			this.IsNullable = isNullable;
			this.Size = size;
		}
	}

	public class TableIndex
	{
		public string Name { get; set; }
		public bool IsUnique { get; set; }
		public int IndexId { get; set; }
		public List<TableIndexColumn> Columns { get; set; } = new List<TableIndexColumn>();
		public TableIndex() { }
	}

	public class TableIndexColumn
	{
		public TableColumn Column { get; set; }
		public bool IsDescending { get; set; }
		public bool IsIncludedColumn { get; set; }

		public TableIndexColumn()
		{ }
	}

	public class TableReference
	{
		public Database Database { get; set; }
		public string Schema { get; set; }
		public string Name { get; set; }

		public TableReference(Database database, string schema, string name)
		{
			this.Database = database;
			this.Name = name;
			this.Schema = schema;
		}

		/// <summary>
		/// Leaves out the schema when it is null or empty, so a table "Orders" in schema "dbo"
		/// gives "dbo.Orders", and without a schema it gives just "Orders".
		/// </summary>
		public override string ToString()
		{
			if (Schema == null || Schema == "")
			{
				return this.Name;
			}
			else
			{
				return this.Schema + "." + this.Name;
			}
		}

		/// <summary>
		/// Wraps each part in square brackets, for example "[dbo].[Orders]". Brackets already
		/// inside a name are not escaped.
		/// </summary>
		public string GetSafeName()
		{
			if (Schema == null || Schema == "")
			{
				return "[" + this.Name + "]";
			}
			else
			{
				return "[" + this.Schema + "].[" + this.Name + "]";
			}
		}

		/// <summary>
		/// Two references are equal only if they have the same runtime type, connection string,
		/// name and schema. A TableReference and a ViewReference with the same name are therefore
		/// never equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			TableReference other = (TableReference)obj;
			if ((Database.ConnectionString != other.Database.ConnectionString))
			{
				return false;	
			}

			if (this.Name != other.Name)
			{
				return false;
			}

			if (this.Schema != other.Schema)
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			// The three hash codes are added as long values so the sum cannot overflow, then
			// reduced modulo int.MaxValue to fit an int. A negative sum gives a negative result.
			return (int)(((long)this.Name.GetHashCode() + (long)this.Schema.GetHashCode() + this.Database.ConnectionString.GetHashCode()) % int.MaxValue);
		}

		/// <summary>
		/// Passes the schema and name to the owning database, which decides how to read the rows.
		/// </summary>
		public List<List<string>> GetDataFromTable(int limit)
		{
			return this.Database.GetDataFromTable(Schema, Name, limit);
		}
	}

	public class ViewReference : TableReference
	{
		public ViewReference(Database database, string schema, string name) : base(database, schema, name)
		{ }
	}
}

/*
 * Holds the description of one imported database column: its name, type text, size text,
 * nullability, default, comment, and key and identity flags, all settable after construction.
 */
using System;

namespace ElleRen.Core.Importing.Database
{
	public class TableColumn
	{
		private string name;
		public string Name { get => name; set => name = value; }
		private string type;
		public string Type { get => type; set => type = value; }
		private bool isNullable;
		public bool IsNullable { get => isNullable; set => isNullable = value; }
		private string size;
		/// <summary>
		/// Kept as text; the MySQL reader stores a character length such as "255" here.
		/// </summary>
		public string Size { get => size; set => size = value; }
		private string description;
		public string Description { get => description; set => description = value; }
		private string defaultValue;
		public string DefaultValue { get => defaultValue; set => defaultValue = value; }
		private bool isPrimaryKey;
		public bool IsPrimaryKey { get => isPrimaryKey; set => isPrimaryKey = value; }
		private bool isForeignKey;
		public bool IsForeignKey { get => isForeignKey; set => isForeignKey = value; }
		private bool isIdentity;
		public bool IsIdentity
		{
			get => isIdentity;
			set => isIdentity = value;
		}

		private bool isAutoIncrement;
		public bool IsAutoIncrement
		{
			get => isAutoIncrement;
			set => isAutoIncrement = value;
		}

		/// <summary>
		/// Leaves IsNullable and every flag false and Size null; the MySQL reader fills in the rest
		/// through the setters.
		/// </summary>
		public TableColumn(string name, string type)
		{
			this.name = name;
			this.type = type;
		}
		public TableColumn(string name, string type, bool isNullable, string size)
		{
			this.name = name;
			this.type = type;
			this.isNullable = isNullable;
			this.size = size;
		}
	}
}

using System;
using System.Collections.Generic;

using ElleRen.Core.CustomLists;
using ElleRen.Core.Importing.Data;
using System.Linq;
using System.Text;

namespace ElleRen.Dialogs.Importing.Databases
{
	/// <summary>
	/// Class representing a database server, either password or trusted.
	/// </summary>
	public class DatabaseServer
	{
		private String name;
		private ConnectionString connectionString;
		private AuthenticationType authenticationType;
		private String userName;
		private String password;

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public String Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		/// <value>The connection string.</value>
		public ConnectionString ConnectionString
		{
			get
			{
				return this.connectionString;
			}
			set
			{
				this.connectionString = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the authentication.
		/// </summary>
		/// <value>The type of the authentication.</value>
		public AuthenticationType AuthenticationType
		{
			get
			{
				return this.authenticationType;
			}
			set
			{
				this.authenticationType = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		/// <value>The name of the user.</value>
		public String UserName
		{
			get
			{
				return this.userName;
			}
			set
			{
				this.userName = value;
			}
		}
		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password.</value>
		public String Password
		{
			get
			{
				return this.password;
			}
			set
			{
				this.password = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DatabaseServer"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="connectionString">The connection string.</param>
		public DatabaseServer(String name, ConnectionString connectionString)
		{
			this.name = name;
			this.connectionString = connectionString;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DatabaseServer"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="authenticationType">Type of the authentication.</param>
		/// <param name="userName">Name of the user.</param>
		/// <param name="password">The password.</param>
		public DatabaseServer(String name, AuthenticationType authenticationType, String userName, String password)
		{
			this.name = name;
			this.authenticationType = authenticationType;
			this.userName = userName;
			this.password = password;
		}

		/// <summary>
		/// Gets the database names.
		/// </summary>
		/// <returns></returns>
		public List<String> GetDatabaseNames()
		{
			// A stored connection string wins over one built from name and credentials, but only
			// when its full text is non-empty.
			if (connectionString != null && !string.IsNullOrEmpty(connectionString.FullString))
				return ServerHelper.GetDatabaseNames(connectionString.GetConnectionStringWithPassword()).OrderBy(x => x).ToList();
			else
				return ServerHelper.GetDatabaseNames(this.GetConnectionString().GetConnectionStringWithPassword()).OrderBy(x => x).ToList();
		}

		/// <summary>
		/// Gets the connection string.
		/// </summary>
		/// <param name="databaseName">Name of the database.</param>
		/// <returns></returns>
		public ConnectionString GetConnectionString(String databaseName = null, Boolean trustServerCertificates = false)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("Data Source=");
			sb.Append(QuoteValue(name));
			sb.Append("; ");
			
			// Initial Catalog is left out for a null or empty name, so the login's default
			// database is used.
			if (!string.IsNullOrEmpty(databaseName))
			{
				sb.Append("Initial Catalog=");
				sb.Append(QuoteValue(databaseName));
				sb.Append("; ");
			}

			// Any type other than Windows falls through to user and password, so both are written
			// even when null, giving empty values.
			if (this.authenticationType == AuthenticationType.Windows)
			{
				sb.Append("Integrated Security=True;");
			}
			else
			{
				sb.Append("User Id=");
				sb.Append(QuoteValue(userName));
				sb.Append("; ");

				sb.Append("Password=");
				sb.Append(QuoteValue(password));
				sb.Append("; ");
			}

			if (trustServerCertificates)
			{
				sb.Append("TrustServerCertificate=True;");
            }

            // The type comes from the stored connection string when there is one, else the plain
            // string kind.
            return new ConnectionString(this.ConnectionString?.Type ?? ConnectionStringType.String, "", sb.ToString(), true);
		}

		/// <summary>
		/// Values holding a semicolon, a quote or outer whitespace are wrapped in double quotes
		/// with inner double quotes doubled, so the parser reads them as one value; for example
		/// my;pw becomes "my;pw" and a"b;c becomes "a""b;c".
		/// </summary>
		private static String QuoteValue(String value)
		{
			// Null or empty values pass through unchanged, leaving an empty entry such as
			// Password=;.
			if (string.IsNullOrEmpty(value))
				return value;
			if (value.IndexOfAny(new[] { ';', '\'', '"' }) < 0 && value.Trim() == value)
				return value;
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}
	}
}

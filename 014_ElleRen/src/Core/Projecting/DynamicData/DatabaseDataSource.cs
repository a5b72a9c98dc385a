/*
 * Reads records from a database through ADO.NET. CreateConnection picks the provider from the
 * connection string's type. Read opens a connection, runs Query (or, when Query is blank, selects
 * every row of Table) and hands the reader to a delegate before everything is disposed. GetColumns
 * takes the result's field names, and GetItems pages through rows on the client, turning each
 * value into text. Save writes the connection details as attributes and the query as a child
 * element, and LoadConcrete rebuilds the connection string from them.
 */
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.CustomLists;
using GarreTix.Common.Utils;
using MySql.Data.MySqlClient;

namespace ElleRen.Core.Projecting.DynamicData
{
    /// <summary>
    /// Reads the records of a database: the rows of the query, or of the whole table where there
    /// is no query; the columns are the result's columns.
    /// </summary>
    [Serializable]
    public class DatabaseDataSource : DataSource
    {
        public const string Type = "database";

        private ConnectionString connectionString;
        private string query;
        private string table;

        public DatabaseDataSource(Project project) : base(project)
        {
        }

        public override string DataSourceType => Type;

        public override string TypeName => "Database";

        public ConnectionString ConnectionString
        {
            get { return connectionString; }
            // The static Equals also compares null values, so setting null over null does nothing.
            set { if (!Equals(connectionString, value) && !IsLocked()) { connectionString = value; OnPropertyChanged(value); } }
        }

        public string Query
        {
            get { return query; }
            set { if (query != value && !IsLocked()) { query = value; OnPropertyChanged(value); } }
        }

        /// <summary>The table read where there is no query, a name safe to write into SQL.</summary>
        public string Table
        {
            get { return table; }
            set { if (table != value && !IsLocked()) { table = value; OnPropertyChanged(value); } }
        }

        private DbConnection CreateConnection()
        {
            // The provider gets the string with the password included.
            string text = connectionString.GetConnectionStringWithPassword();
            switch (connectionString.Type)
            {
                case ConnectionStringType.MsSql: return new SqlConnection(text);
                case ConnectionStringType.MySql: return new MySqlConnection(text);
                case ConnectionStringType.OleDb: return new OleDbConnection(text);
                case ConnectionStringType.Odbc: return new OdbcConnection(text);
                // A type outside these four throws NotSupportedException, from GetColumns and
                // GetItems alike.
                default: throw new NotSupportedException("No database connection of type " + connectionString.Type);
            }
        }

        /// <summary>Runs the query (or reads the table) and hands the open reader on.</summary>
        private T Read<T>(Func<DbDataReader, T> read)
        {
            using (DbConnection connection = CreateConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                // A query that is only whitespace counts as none, and the whole table is read
                // instead.
                command.CommandText = string.IsNullOrWhiteSpace(query) ? "SELECT * FROM " + table : query;
                connection.Open();
                // The delegate must finish its reading inside Read, because the reader, command
                // and connection are disposed when it returns.
                using (DbDataReader reader = command.ExecuteReader())
                    return read(reader);
            }
        }

        public override List<string> GetColumns()
        {
            // Without a connection string nothing is queried, and the list is empty.
            if (connectionString == null) return new List<string>();
            return Read(reader => Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList());
        }

        public override List<DataSourceItem> GetItems(int skip = 0, int take = 10)
        {
            if (connectionString == null) return new List<DataSourceItem>();
            return Read(reader =>
            {
                var items = new List<DataSourceItem>();
                // Skipped rows are still fetched; the loop stops once take items are collected or
                // the rows run out. With skip 2 and take 3, rows 2 to 4 are returned after reading
                // five rows; with take 0, none are read.
                for (int row = 0; items.Count < take && reader.Read(); row++)
                {
                    if (row < skip) continue;
                    // Convert.ToString turns each field into text, giving an empty string for a
                    // database null.
                    items.Add(new DataSourceItem(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i))).ToArray()));
                }
                return items;
            });
        }

        protected override void SaveInternal(XmlTextWriter xw)
        {
            if (connectionString != null)
            {
                xw.WriteAttributeString("connection-type", connectionString.Type.ToString());
                xw.WriteAttributeString("connection-name", connectionString.Name);
                xw.WriteAttributeString("connection", connectionString.FullString);
                // The password is written only when the connection string is set to keep it.
                if (connectionString.SavePassword) xw.WriteAttributeString("password", connectionString.Password);
            }
            xw.WriteAttributeString("table", table);
            // A null query writes no element, and loading then leaves Query null.
            if (query != null) xw.WriteElementString("query", query);
        }

        public override void LoadConcrete(XElement elem)
        {
            string connection = XmlUtils.GetValue(elem.Attribute("connection")!);
            if (connection != null)
            {
                // A missing or unknown type leaves the enum's default after TryParse fails.
                Enum.TryParse(XmlUtils.GetValue(elem.Attribute("connection-type")!), out ConnectionStringType type);
                string password = XmlUtils.GetValue(elem.Attribute("password")!);
                // The saved-password flag is true exactly when a password attribute was present,
                // so saving again writes the password back.
                connectionString = new ConnectionString(type, XmlUtils.GetValue(elem.Attribute("connection-name")!), connection, password != null) { Password = password };
            }
            table = XmlUtils.GetValue(elem.Attribute("table")!);
            query = XmlUtils.GetValue(elem.Element("query"));
        }
    }
}

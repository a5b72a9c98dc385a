using System.Data.Common;

namespace ElleRen.Core.CustomLists
{
    /// <summary>
    /// A named connection string of a data source. The password may be kept apart from the text
    /// (Password), so that FullString can be shown and stored without it.
    /// </summary>
    public class ConnectionString
    {
        public ConnectionStringType Type { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The connection string as the user wrote it.
        /// </summary>
        public string FullString { get; set; }

        /// <summary>
        /// Whether the password may be stored with the connection string.
        /// </summary>
        public bool SavePassword { get; set; }

        /// <summary>
        /// The password entered apart from FullString; null when FullString holds it.
        /// </summary>
        public string Password { get; set; }

        public ConnectionString(ConnectionStringType type, string name, string fullString, bool savePassword)
        {
            Type = type;
            Name = name;
            FullString = fullString;
            SavePassword = savePassword;
        }

        /// <summary>
        /// FullString with Password put in, for opening a connection.
        /// </summary>
        public string GetConnectionStringWithPassword()
        {
            if (string.IsNullOrEmpty(Password))
                return FullString;
            var builder = new DbConnectionStringBuilder { ConnectionString = FullString };
            builder["Password"] = Password;
            return builder.ConnectionString;
        }

        public override bool Equals(object obj)
        {
            return obj is ConnectionString other && other.Type == Type && other.FullString == FullString;
        }

        public override int GetHashCode()
        {
            return (FullString ?? "").GetHashCode();
        }

        public override string ToString()
        {
            return FullString;
        }
    }
}

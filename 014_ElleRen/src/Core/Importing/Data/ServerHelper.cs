using System.Collections.Generic;
using System.Data.SqlClient;

namespace ElleRen.Core.Importing.Data
{
    /// <summary>
    /// Questions to a SQL Server as a whole.
    /// </summary>
    public static class ServerHelper
    {
        /// <summary>
        /// The names of the server's databases.
        /// </summary>
        public static List<string> GetDatabaseNames(string connectionString)
        {
            var names = new List<string>();
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                using (var cmd = new SqlCommand("SELECT name FROM sys.databases", conn))
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                        names.Add(rd.GetString(0));
                }
            }
            return names;
        }
    }
}

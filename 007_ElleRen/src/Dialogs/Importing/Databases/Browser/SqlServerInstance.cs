/*
 * Holds one SQL Server instance found on the network, identified by its server and instance name.
 */
namespace ElleRen.Dialogs.Importing.Databases.Browser
{
    public class SqlServerInstance
    {
        public string ServerName { get; set; }

        public string InstanceName { get; set; }

        public string Version { get; set; }

        public bool IsClustered { get; set; }

        public int TcpPort { get; set; }

        public string NamedPipe { get; set; }

        /// <summary>
        /// Example: HOST and SQL1 give HOST\SQL1.
        /// </summary>
        public string FullName => ServerName + "\\" + InstanceName;
    }
}

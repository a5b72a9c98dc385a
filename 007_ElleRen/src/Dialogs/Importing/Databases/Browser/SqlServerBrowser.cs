/*
 * Finds SQL Server instances on the local network by broadcasting a fixed datagram from each local
 * IPv4 address and collecting UDP replies for a fixed wait. ScanServers sends the probes and then
 * sleeps. Meanwhile, ResponseCallback runs on receive callbacks and parses each reply with
 * ParseInstancesString into the shared serverInstances dictionary. GetServerInstances runs a scan,
 * which is skipped when the previous attempt began less than 15 seconds earlier, and then returns
 * whatever the dictionary holds.
 */
namespace ElleRen.Dialogs.Importing.Databases.Browser
{
    // SQL Server Browser protocol reference: https://msdn.microsoft.com/en-us/library/cc219763.aspx
    // User Datagram Protocol (UDP): https://msdn.microsoft.com/en-us/library/cc219703.aspx

    using System.Collections.Concurrent;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System;
    using System.Threading;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a class which enables the detection of available SQL Server instances.
    /// </summary>
    public class SqlServerBrowser
    {
        /// <summary>
        /// Gets the server instances.
        /// </summary>
        /// <returns>The SQL Server instances. <see cref="SqlServerInstance"/></returns>
        public IEnumerable<SqlServerInstance> GetServerInstances()
        {
            ScanServers();
            return serverInstances.Values;
        }

        private void ScanServers()
        {
            // Locking the dictionary lets only one scan run at a time, and other callers block
            // until it ends.
            lock (serverInstances)
            {
                // Example: a call made 10 seconds after the last attempt began returns at once, so
                // the earlier results stay in place.
                if (DateTime.Now - lastScanAttemptTime < cacheValidTimeSpan)
                {
                    return;
                }

                // The time is recorded and the results cleared before any network work, so a scan
                // that throws still counts as an attempt for the 15-second window.
                lastScanAttemptTime = DateTime.Now;
                serverInstances.Clear();

                try
                {
                    // Only IPv4 addresses are used, because the probe goes to the IPv4 broadcast
                    // address.
                    var localAddresses =
                        Dns.GetHostEntry(Dns.GetHostName()).AddressList.Where(
                            ip => ip.AddressFamily == AddressFamily.InterNetwork);

                    foreach (var localAddress in localAddresses)
                    {
                        var listenSocket = new UdpClient { ExclusiveAddressUse = false };

                        listenSocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                        // Port 0 lets the system pick a free port on this address, and that port
                        // number is read back below for the sending socket.
                        listenSocket.Client.Bind(new IPEndPoint(localAddress, 0));
                        // Receiving is armed before the probe goes out, so even an immediate reply
                        // lands in ResponseCallback.
                        listenSocket.BeginReceive(ResponseCallback, listenSocket);

                        listenSockets.Add(listenSocket);

                        // The sending socket binds to the same address and port as the listener,
                        // which ReuseAddress allows, so replies sent back to the probe's source
                        // port reach the listening socket.
                        using (var socket = new UdpClient { ExclusiveAddressUse = false })
                        {
                            socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                            socket.Client.Bind(new IPEndPoint(localAddress, ((IPEndPoint)listenSocket.Client.LocalEndPoint).Port));

                            var datagram = new byte[] { 0x02, 0, 0 };
                            socket.Send(datagram, datagram.Length, new IPEndPoint(IPAddress.Broadcast, SqlBrowserPort));
                        }
                    }

                    // Replies are gathered only during this fixed 20-second wait, and the thread
                    // holding the lock is blocked for all of it.
                    Thread.Sleep(responseTimeout);

                    foreach (var listenSocket in listenSockets)
                    {
                        // Closing ends the pending receive, and the callback catches the resulting
                        // ObjectDisposedException.
                        listenSocket.Close();
                        listenSocket.Dispose();
                    }

                    listenSockets.Clear();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        private void ResponseCallback(IAsyncResult asyncResult)
        {
            try
            {
                // The state is the listening socket passed to BeginReceive, either by ScanServers
                // or by this callback itself.
                UdpClient listenSocket = asyncResult.AsyncState as UdpClient;

                var localEp = listenSocket.Client.LocalEndPoint as IPEndPoint;

                // EndReceive overwrites localEp with the sender's endpoint, and that value is not
                // used afterwards.
                var buffer = listenSocket.EndReceive(asyncResult, ref localEp);

                // continue listening for responses
                listenSocket.BeginReceive(ResponseCallback, listenSocket);

                // Receiving is re-armed before this check, so an empty datagram is skipped without
                // ending the listening.
                if (buffer.Length == 0)
                {
                    return;
                }

                var serverInstancesString = Encoding.UTF8.GetString(buffer);

                foreach (var instance in ParseInstancesString(serverInstancesString))
                {
                    // TryAdd keeps the first instance seen for each server and instance pair, so
                    // the same instance reported again is dropped.
                    serverInstances.TryAdd(instance.FullName, instance);
                }
            }
            catch (NullReferenceException) { }
            catch (ObjectDisposedException) { }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replies that do not end in ";;" yield nothing. Example:
        /// "ServerName;HOST;InstanceName;SQL1;IsClustered;No;Version;15.0;;" loses its final ";;"
        /// and splits on ";" into eight fields, giving server HOST, instance SQL1, not clustered
        /// (only "Yes" counts) and version 15.0.
        /// </summary>
        private static IEnumerable<SqlServerInstance> ParseInstancesString(string serverInstances)
        {
            if (!serverInstances.EndsWith(";;"))
            {
                yield break;
            }

            var firstRecord = serverInstances.IndexOf(ServerName);
            // Text before the first "ServerName" is dropped along with the closing two characters,
            // and records are then separated by ";;".
            serverInstances = serverInstances.Substring(firstRecord, serverInstances.Length - 2 - firstRecord);

            foreach (var instance in serverInstances.Split(new[] { ";;" }, StringSplitOptions.None))
            {
                var instanceData = instance.Split(new[] { ";" }, StringSplitOptions.None);
                yield return (new SqlServerInstance
                {
                    ServerName = instanceData[1],
                    InstanceName = instanceData[3],
                    IsClustered = instanceData[5].Equals("Yes"),
                    Version = instanceData[7]
                });
            }
        }

        /// <summary>
        /// Keyed by FullName. It is written from receive callbacks while ScanServers sleeps, hence
        /// the concurrent dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<string, SqlServerInstance> serverInstances = new ConcurrentDictionary<string, SqlServerInstance>();
        /// <summary>
        /// MinValue makes the first call always scan.
        /// </summary>
        private DateTime lastScanAttemptTime = DateTime.MinValue;
        private readonly TimeSpan cacheValidTimeSpan = TimeSpan.FromSeconds(15);
        private readonly TimeSpan responseTimeout = TimeSpan.FromSeconds(20);
        /// <summary>
        /// Holds the listening sockets of the running scan until they are closed after the wait.
        /// </summary>
        private readonly List<UdpClient> listenSockets = new List<UdpClient>();
        private const string ServerName = "ServerName";
        private readonly int SqlBrowserPort = 1434;
    }
}

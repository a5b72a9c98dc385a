/*
 * Sends one UDP broadcast to a given port and collects every reply, decoded as UTF-8 text, until a
 * timeout. The constructor binds the socket and starts the cancellation clock, so the timeout runs
 * from construction rather than from GetResponse. GetResponse runs a receive loop on a task, sends
 * the message, and then waits for the loop to end.
 */
namespace ElleRen.Dialogs.Importing.Databases.Browser
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// An UDP message helper class.
    /// </summary>
    internal class UdpMessage : IDisposable
    {
        /// <summary>
        /// Socket error code for a timed-out receive, and the only socket error tolerated inside
        /// the loop.
        /// </summary>
        private const int SocketTimeoutExceptionCode = 10060;
        private UdpClient udpClient;
        private int port;
        private byte[] messageBytes;
        private readonly TimeSpan timeout;
        private CancellationTokenSource cancellation;

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpMessage"/> class.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <param name="messageBytes">The message bytes.</param>
        /// <param name="timeout">The timeout.</param>
        public UdpMessage(int port, byte[] messageBytes, TimeSpan timeout)
        {
            this.port = port;
            this.messageBytes = messageBytes;
            this.timeout = timeout;

            // Each Receive blocks for at most the timeout, which lets the loop re-check
            // cancellation.
            udpClient = new UdpClient
            {
                Client =
                {
                    ReceiveTimeout = (int) timeout.TotalMilliseconds
                }
            };

            // Port 0 on all addresses lets the system choose the local port that replies come back
            // to.
            udpClient.Client.Bind(new IPEndPoint(IPAddress.Any, 0));
            udpClient.EnableBroadcast = true;
            cancellation = new CancellationTokenSource();
            cancellation.CancelAfter(timeout);
        }

        /// <summary>
        /// Gets the response.
        /// </summary>
        /// <returns>A <see cref="List{T}"/> of <see cref="string"/>.</returns>
        public List<string> GetResponse()
        {
            var responses = new List<string>();

            var receiveTask = new Task(cancelToken =>
            {
                IPEndPoint ip = new IPEndPoint(IPAddress.Any, 0);

                // Example: for an instance created at t=0 with a 2-second timeout, cancellation is
                // set at t=2. A Receive begun just before then can block until about t=4, so a
                // call can last up to about twice the timeout.
                while (!cancellation.IsCancellationRequested)
                {
                    try
                    {
                        byte[] dataBytes = udpClient.Receive(ref ip);
                        string thisResponse = Encoding.UTF8.GetString(dataBytes);
                        responses.Add(thisResponse);
                    }
                    catch (SocketException e)
                    {
                        if (e.ErrorCode != SocketTimeoutExceptionCode)
                        {
                            // Any other socket error ends the task and surfaces from Wait as an
                            // AggregateException.
                            throw;
                        }
                    }
                }
            },
            cancellation.Token);

            receiveTask.Start();
            udpClient.Send(messageBytes, messageBytes.Length, new IPEndPoint(IPAddress.Broadcast, port));

            // Waiting on the task makes every reply added inside it visible before the list is
            // returned.
            receiveTask.Wait();

            return responses;
        }

        /// <summary>
        /// Disposes instances of this class.
        /// </summary>
        public void Dispose()
        {
            udpClient?.Dispose();
            cancellation?.Dispose();
        }
    }
}

using System;
using ElleRen.Core.Client;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The common data of the team server that the client is logged in to; the program reaches the
    /// server's calls through its Client.
    /// </summary>
    public class ClientCommonDataRepository : CommonDataRepository
    {
        public ClientCommonDataRepository(GarreTixClient client)
        {
            Client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public GarreTixClient Client { get; }
    }
}

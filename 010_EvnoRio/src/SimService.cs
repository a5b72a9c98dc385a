using Grpc.Core;
using Microsoft.Extensions.Hosting;
using EvnoRio.Service.Properties;
using EvnoRio.Service.ServiceGRpc;

namespace EvnoRio
{
    /// <summary>
    /// The team server's hosted service: serves GarreTixGrpcService on the address and port from the settings
    /// from the host's start until it stops.
    /// </summary>
    public class SimService : IHostedService
    {
        private Server server;

        public SimService(CommandLineArgs args)
        {
            Args = args;
        }

        public CommandLineArgs Args { get; }

        /// <summary>
        /// The port the server listens on (the bound one when the setting is 0).
        /// </summary>
        public int Port => server.Ports.First().BoundPort;

        public Task StartAsync(CancellationToken cancellationToken)
        {
            // the service loads its settings, repository and licences and makes its folders on the server's start
            _ = GarreTixService.Instance;
            server = new Server
            {
                Services = { GarreTixGrpcService.BindService(new GarreTixGrpcServiceImplementation()) },
                Ports = { new ServerPort(Settings.Default.ServerAddress, Settings.Default.ServerPort, ServerCredentials.Insecure) }
            };
            server.Start();
            Console.WriteLine("EvnoRio listens on " + Settings.Default.ServerAddress + ":" + Port);
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            return server.ShutdownAsync();
        }
    }
}

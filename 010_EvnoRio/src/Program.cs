/*
 * Builds a host running as the EvnoRio Windows service, hosting SimService, and runs it until
 * shutdown.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using EvnoRio;
using System.Threading.Tasks;

public class Program
{
    private static async Task Main(string[] args)
    {
        IHost host = Host.CreateDefaultBuilder(args)
        .UseWindowsService(config =>
        {
            config.ServiceName = "EvnoRio";
        })
        .ConfigureServices(services =>
        {
            // Registered as one shared instance so any service can request the arguments through
            // its constructor.
            services.AddSingleton(new CommandLineArgs(args));
            services.AddHostedService<SimService>();
        })
        .Build();


        await host.RunAsync();
    }
}

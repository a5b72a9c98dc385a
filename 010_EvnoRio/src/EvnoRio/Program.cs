/*
 * Runs as a Windows service by handing control to SimService, and keeps one static WCF host that
 * the other methods share. RestartService closes any current host through ShutDown and then builds
 * a fresh one, while ProcessLine and the Ctrl+C handler map console input onto those same calls.
 * Every failure is written to the console or dropped rather than thrown.
 */
using System;
using EvnoRio.Service;
using System.ServiceModel;
using System.IO;
using System.ServiceProcess;

using File = System.IO.File;

namespace EvnoRio
{
    class Program
    {
        static ServiceHost host = null;

        /// <summary>
        /// The command-line arguments are passed unchanged to the service instance.
        /// </summary>
        static void Main(string[] args)
        {
            ServiceBase.Run(new SimService(args));
        }

        /// <summary>
        /// Prints the help text on every call, then returns false only for "stop" so a caller's
        /// loop can end; unknown commands, "restart", and any caught exception (including a null
        /// line failing in ToLower) return true.
        /// </summary>
        static bool ProcessLine(string line)
        {
            Console.WriteLine("EvnoRio Console");
            Console.WriteLine("Commands:");
            Console.WriteLine("'stop' - stop the service");
            Console.WriteLine("'restart' - restart the service");
            Console.WriteLine();

            try
            {
                switch (line.ToLower())
                {
                    case "stop": 
                        ShutDown();
                        return false;
                    case "restart":
                        RestartService();
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// e.Cancel is left unset, so after ShutDown runs the process still ends as Ctrl+C normally
        /// does.
        /// </summary>
        private static void Console_CancelKeyPress(object sender, ConsoleCancelEventArgs e)
        {
            ShutDown();
        }

        internal static void ShutDown()
        {
            Console.WriteLine("Shutting down...");
            try
            {
                if (host != null)
                {
                    host.Close();
                }
                // The field is cleared only when Close succeeds, so a later ShutDown calls Close
                // again on a host that threw.
                host = null;
                Console.WriteLine("Server was shut down.");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        internal static void RestartService()
        {
            // The old host is closed first because the new one listens on the same net.tcp address
            // and port 8080.
            ShutDown();

            CreateServiceHost();
        }

        private static void CreateServiceHost()
        {
            try
            {
                var hostUri = new Uri("net.tcp://localhost:8080/garretix");

                //creating service host
                host = new ServiceHost(typeof(GarreTixService), hostUri);

                //configuring NetTcpBinding
                NetTcpBinding netTcpBind = new NetTcpBinding();
                netTcpBind.Security.Mode = SecurityMode.None;
                netTcpBind.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;
                netTcpBind.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.None;
                // These limits let one message reach 100,000,000 bytes, with strings and arrays
                // capped at 10,000,000.
                netTcpBind.MaxBufferSize = 100000000;
                netTcpBind.MaxBufferPoolSize = 100000000;
                netTcpBind.MaxReceivedMessageSize = 100000000;
                netTcpBind.ReaderQuotas.MaxDepth = 200;
                netTcpBind.ReaderQuotas.MaxStringContentLength = 10000000;
                netTcpBind.ReaderQuotas.MaxArrayLength = 10000000;
                netTcpBind.ReaderQuotas.MaxBytesPerRead = 10000000;
                netTcpBind.ReaderQuotas.MaxNameTableCharCount = 10000000;
                netTcpBind.ReceiveTimeout = TimeSpan.FromMinutes(10);
                netTcpBind.SendTimeout = TimeSpan.FromMinutes(10);

                host.AddServiceEndpoint(typeof(IGarreTixService), netTcpBind, hostUri);

                //starting service
                host.Open();
            }
            catch (Exception)
            {
                // Any failure while building or opening leaves no host behind, and the exception
                // is swallowed, so callers cannot tell whether the host started.
                if (host != null)
                {
                    try
                    {
                        host.Abort();
                        host.Close();
                        host = null;
                    }
                    catch { }
                }
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading;
using ElleRen;
using ElleRen.Core.Client;
using EvnoRio;
using EvnoRio.Gui.Forms.Users;
using EvnoRio.Service.Properties;
using GarreTix.Controls.FastGrid;
using Xunit;

namespace Tests.Server
{
    /// <summary>The team server started in-process on a free local port, its data in a new folder.</summary>
    public class TeamServerTests : IDisposable
    {
        // the server's data sits under its profile folder, which its first start reads (one server per test run)
        static readonly string profilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly SimService server;

        public TeamServerTests()
        {
            ApplicationPaths.Instance.ProfilePath = profilePath;
            Settings.Default["ServerPort"] = 0;
            server = new SimService(new CommandLineArgs(new string[0]));
            server.StartAsync(CancellationToken.None).Wait();
        }

        GarreTixClient Connect(string login, string password)
        {
            var client = new GarreTixClient(null, login, password, true) { ServiceUrl = "127.0.0.1:" + server.Port };
            client.Open().Wait();
            return client;
        }

        [Fact]
        public void AdministratorLogsInWithTheRightPasswordOnly()
        {
            using (GarreTixClient client = Connect("admin", "SimAdmin123"))
                Assert.True(client.IsLoggedIn);
            using (GarreTixClient client = Connect("admin", "wrong"))
                Assert.False(client.IsLoggedIn);
        }

        [Fact]
        public void UserChangedOnTheServerIsListedByUsersViewAndANewOneNeedsALicence()
        {
            using (GarreTixClient client = Connect("admin", "SimAdmin123"))
            {
                // as UserForm hands it on: the user's fields without the password
                UserDefinition admin = client.GetUsers(false).Single(x => x.Login == "admin");
                client.SetUser(new UserDefinition { Id = admin.Id, Name = admin.Name, Login = admin.Login, Description = "Changed by the console" });
                // a new user needs one of the server's licences, and this server holds none
                client.SetUser(new UserDefinition { Name = "Ann", Login = "ann", PasswordHash = "secret" });
                using (var view = new UsersView { Client = client })
                {
                    view.UpdateView();
                    var rows = view.Controls.OfType<FastGrid>().Single().Data.Rows.Select(x => x.Tag).OfType<UserDefinition>().ToList();
                    Assert.Equal("Changed by the console", Assert.Single(rows).Description);
                }
            }
        }

        public void Dispose() => server.StopAsync(CancellationToken.None).Wait();
    }
}

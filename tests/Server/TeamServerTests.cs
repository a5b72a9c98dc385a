using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Client.Gui.Helpers;
using ElleRen.Core;
using ElleRen.Core.Client;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Utils;
using GarreTix.Controls.Login;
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

        [Fact]
        public void ProgramsClientAsksAgainWhenTheServerRefusesItsSavedLogin()
        {
            // the program's settings point at this server, with a saved login that the server refuses
            ElleRen.Properties.Settings.Default.ServerAddress = "127.0.0.1:" + server.Port;
            ElleRen.Properties.Settings.Default.ServerLogin = "admin";
            ElleRen.Properties.Settings.Default.ServerPassword = CryptoUtils.EncryptString("wrong");
            int prompts = 0;
            // the login dialog that the client builder shows again is cancelled
            using (new System.Threading.Timer(_ => Application.OpenForms.OfType<LoginForm>().ToList().ForEach(form =>
                form.BeginInvoke(new Action(() => { prompts++; form.DialogResult = DialogResult.Cancel; }))), null, 300, 300))
                Assert.Null(System.Threading.Tasks.Task.Run(() => ClientBuilder.GetClient(null, true, false)).Result);
            Assert.True(prompts > 0);
        }

        [Fact]
        public void ProjectSavedToTheServerIsReplacedByItsNextSaveAndOpenedAgain()
        {
            using (GarreTixClient client = Connect("admin", "SimAdmin123"))
            {
                client.AddSolution("Team", "");
                var project = new Project("Shop");
                var folder = new Folder(project) { Name = "Orders" };
                project.AddFolder(folder);
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".simp");
                // as the main window saves to a path that the repository browser gave: a new project, then the same one again
                new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(file);
                string id = client.UploadProject("Team", "Shop.simp", null, File.ReadAllBytes(file)).Result;
                folder.Name = "Invoices";
                new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(file);
                Assert.Equal(id, client.UploadProject("Team", "Shop.simp", id, File.ReadAllBytes(file)).Result);

                ListedProject listed = Assert.Single(client.ListProjects("Team", "*.simp"));
                client.OpenProject(listed.Id).Wait();
                File.WriteAllBytes(file, client.ProjectData);
                Assert.Equal("Invoices", Assert.Single(new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, file)).Load().Folders).Name);
                File.Delete(file);
            }
        }

        public void Dispose() => server.StopAsync(CancellationToken.None).Wait();
    }
}

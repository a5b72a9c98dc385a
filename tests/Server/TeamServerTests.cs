/*
 * Runs the team server's gRPC service in-process and drives it both through raw gRPC clients and
 * through the client library, the server console's views and the program's main window. Each test
 * starts the server on a port the system chooses, with the profile path moved to a temporary
 * folder. Dispose shuts the extra channels down, stops the server and gives back the profile and
 * any licences added. Licensed installs a main licence and user keys in the shared licence
 * repository, AddUser turns keys into users, and UserSession and OtherSession open sessions whose
 * token travels in call metadata. Modal dialogs are answered by timers that find the open forms,
 * fill their controls and close them; other waits pump the message loop in bounded polling loops.
 */
using System;
using System.Collections.Generic;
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
using EvnoRio.Gui.Forms.Licenses;
using EvnoRio.Gui.Forms.Users;
using EvnoRio.Service.FloatingLicenses;
using ElleRen.Core.Licensing;
using EvnoRio.Service.Properties;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.FastGrid;
using EvnoRio.Gui;
using EvnoRio.Gui.Forms.Locks;
using EvnoRio.Gui.Forms.Logs;
using EvnoRio.Gui.Forms.Messages;
using EvnoRio.Gui.Forms.Repository;
using ServerRepository = EvnoRio.Repository.ServerRepository;
using ActionType = ElleRen.Core.GarreTixServiceReference.ActionType;
using SolutionDefinition = ElleRen.Core.GarreTixServiceReference.SolutionDefinition;
using Grpc.Core;
using Xunit;

namespace Tests.Server
{
    /// <summary>The team server started in-process on a free local port, its data in a new folder.</summary>
    public class TeamServerTests : IDisposable
    {
        // the server's data sits under its profile folder, which its first start reads (one server per test run)
        static readonly string profilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Clients connect to its Port, which is read only after StartAsync, because the configured
        /// port is 0.
        /// </summary>
        readonly SimService server;
        // the program's profile, which the tests that follow use again
        readonly string previousProfilePath;

        /// <summary>
        /// Swaps the profile path before the service is built, so its first start reads and writes
        /// data in the temporary folder. The start is waited on synchronously, so every test finds
        /// the server already listening.
        /// </summary>
        public TeamServerTests()
        {
            previousProfilePath = ApplicationPaths.Instance.ProfilePath;
            ApplicationPaths.Instance.ProfilePath = profilePath;
            // Port 0 lets the system pick any free port, so the tests never depend on a fixed port
            // being available.
            Settings.Default["ServerPort"] = 0;
            server = new SimService(new CommandLineArgs(new string[0]));
            server.StartAsync(CancellationToken.None).Wait();
        }

        /// <summary>
        /// Opens a client-library session with the given login and password on the loopback port
        /// and waits for Open to finish. A refused password does not throw here; it leaves
        /// IsLoggedIn false, which the administrator login test relies on.
        /// </summary>
        GarreTixClient Connect(string login, string password)
        {
            var client = new GarreTixClient(null, login, password, true) { ServiceUrl = "127.0.0.1:" + server.Port };
            client.Open().Wait();
            return client;
        }

        [Fact]
        public void AdministratorLogsInWithTheRightPasswordOnly()
        {
            // The using blocks dispose each client, ending its session before the next connects.
            using (GarreTixClient client = Connect("admin", "SimAdmin123"))
                Assert.True(client.IsLoggedIn);
            using (GarreTixClient client = Connect("admin", "wrong"))
                Assert.False(client.IsLoggedIn);
        }

        /// <summary>
        /// Walks the control tree depth first, listing each child before its own descendants; the
        /// control passed in is not included. Lets the tests reach controls that the forms don't
        /// expose, by type or by Name.
        /// </summary>
        static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));

        /// <summary>
        /// Takes the one FastGrid under the view and returns the Tag of each row that is a T, in
        /// row order. Single throws if the view holds no grid or more than one. Rows whose tags are
        /// of other types are dropped.
        /// </summary>
        static List<T> Rows<T>(Control view) => All(view).OfType<FastGrid>().Single().Data.Rows.Select(x => x.Tag).OfType<T>().ToList();

        /// <summary>
        /// Index of the first grid row whose Tag matches, or -1 when none does (List.FindIndex);
        /// callers set it as the grid's current row.
        /// </summary>
        static int RowOf(Control view, Func<object, bool> match) => All(view).OfType<FastGrid>().Single().Data.Rows.ToList().FindIndex(x => match(x.Tag));

        /// <summary>A second session of the administrator, as another client of the server holds it.</summary>
        (GarreTixGrpcService.GarreTixGrpcServiceClient, Metadata) OtherSession()
        {
            // Logs in over a new channel straight through the gRPC API, without the client
            // library. The password is sent in PasswordHash as is, and the ResponseData returned
            // is the session token.
            var service = new GarreTixGrpcService.GarreTixGrpcServiceClient(Channel());
            string token = service.Login(new LoginRequest { Login = "admin", PasswordHash = "SimAdmin123", AllowAdmin = true }).ResponseData;
            // Every later call of this session must carry the token as the "token" metadata entry.
            return (service, new Metadata { { "token", token } });
        }

        // the other sessions' channels, shut down with the server (Grpc.Core waits for open channels when the host ends)
        readonly List<Channel> channels = new List<Channel>();

        Channel Channel()
        {
            channels.Add(new Channel("127.0.0.1:" + server.Port, ChannelCredentials.Insecure));
            return channels.Last();
        }

        /// <summary>
        /// Builds the bytes of a newly constructed project by writing it, with images embedded, to
        /// a uniquely named temporary .simp file and reading the file back.
        /// </summary>
        static byte[] ProjectFile(string name)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".simp");
            new SimXmlWriter(new Project(name), ImageSaveType.EmbedImage).Save(file);
            return File.ReadAllBytes(file);
        }

        [Fact]
        public void ServerConsoleLogsInToTheServerItIsStartedWithAndShowsUsersLicencesAndRepository()
        {
            // The solution is added first so the Repository tab has a known row to look for.
            using (GarreTixClient client = Connect("admin", "SimAdmin123"))
                client.AddSolution("Console", "");
            // Maps each tab page's text to the tags of that tab's grid rows; the timer fills it
            // while the console runs.
            var rows = new Dictionary<string, List<object>>();
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // The console's entry point runs its own message loop, so the test acts from a
            // WinForms timer on that loop. Each tick scans the open forms, answers the login
            // dialog and, once the console shows, reads every tab and closes the console, which
            // lets the entry point return.
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(form =>
            {
                if (form is LoginForm login)
                {
                    // The password box is the one TextBox with UseSystemPasswordChar set. Setting
                    // DialogResult on a modal dialog closes it with that result.
                    login.Controls.OfType<TextBox>().Single(x => x.UseSystemPasswordChar).Text = "SimAdmin123";
                    login.DialogResult = DialogResult.OK;
                }
                else if (form is ServerConsoleForm console)
                {
                    // each view is refreshed when its tab is shown
                    var tabs = console.Controls.OfType<TabControl>().Single();
                    foreach (TabPage page in tabs.TabPages)
                    {
                        tabs.SelectedTab = page;
                        rows[page.Text] = Rows<object>(page);
                    }
                    console.Close();
                }
            });
            timer.Start();
            // EvnoRio.Gui.exe's start, with the arguments that ServerConsoleAction hands it from the program's server settings
            typeof(ServerConsoleForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "srvadr=127.0.0.1:" + server.Port, "srvdns=", "srvspn=", "srvupn=", "srvcto=10", "srvdcs=65536" } });

            // Keys are tab page texts, so a tab with another title makes the lookup throw
            // KeyNotFoundException.
            Assert.Contains(rows["Users"].OfType<UserDefinition>(), x => x.Login == "admin");
            // the server holds no licence file: the first commit has none
            Assert.Empty(rows["Licenses"]);
            Assert.Contains(rows["Repository"].OfType<SolutionDefinition>(), x => x.Name == "Console");
        }

        [Fact]
        public void UserEditedInUsersViewIsChangedOnTheServerAndANewOneNeedsALicence()
        {
            using (GarreTixClient client = Connect("admin", "SimAdmin123"))
            using (var view = new UsersView { Client = client })
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // UpdateView fills the grid from the server before a row is chosen.
                view.UpdateView();
                // Makes the administrator's row current, so the edit button opens that user's
                // form.
                All(view).OfType<FastGrid>().Single().CurrentRowIndex = RowOf(view, x => (x as UserDefinition)?.Login == "admin");
                // in the user's form the administrator changes the description and grants a right
                timer.Tick += (s, e) => Application.OpenForms.OfType<UserForm>().ToList().ForEach(form =>
                {
                    All(form).Single(x => x.Name == "descriptionTextBox").Text = "Changed by the console";
                    // The right is found as the list item whose Tag equals the enum value, then
                    // checked.
                    All(form).OfType<EnhancedListBox>().Single().Items.Single(x => Equals(x.Tag, ActionType.SendMessage)).IsChecked = true;
                    ((Button)form.AcceptButton).PerformClick();
                });
                timer.Start();
                // The click opens the user form modally and returns only after a timer tick has
                // filled and accepted it, so the assertions below see the saved result.
                view.Controls.OfType<ToolStrip>().Single().Items["editUserToolStripButton"].PerformClick();

                // Read back from the server rather than from the view, so this checks what was
                // stored. AllowedActions holds the rights as ints, hence the cast.
                UserDefinition admin = client.GetUsers(false).Single(x => x.Login == "admin");
                Assert.Equal("Changed by the console", admin.Description);
                Assert.Contains((int)ActionType.SendMessage, admin.AllowedActions);
                Assert.Equal("Changed by the console", Rows<UserDefinition>(view).Single(x => x.Login == "admin").Description);
                // a new user needs one of the server's licences, and this server holds none
                Assert.False(client.SetUser(new UserDefinition { Name = "Ann", Login = "ann", PasswordHash = "secret" }));
            }
        }

        [Fact]
        public void LockTakenInAProjectIsListedByLocksViewUntilItIsReleased()
        {
            using (GarreTixClient client = Connect("admin", "SimAdmin123"))
            {
                // Uploading with a null project id creates a new project and returns its id.
                // Opening it makes it one of this client's open projects, which the locks view
                // queries.
                client.AddSolution("Locks", "");
                string id = client.UploadProject("Locks", "Plan.simp", null, ProjectFile("Plan")).Result;
                client.OpenProject(id).Wait();
                using var view = new LocksView { Client = client };
                List<ElleRen.Core.Client.LockDefinition> Listed()
                {
                    // the view asks the server for each open project's locks, and fills its rows as the answers come
                    view.UpdateView();
                    // Pumps messages for about one second (20 × 50 ms) so the asynchronous answers
                    // can fill the grid before the rows are read.
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(50); }
                    return Rows<ElleRen.Core.Client.LockDefinition>(view);
                }
                // another session locks an element while it edits it
                var (other, token) = OtherSession();
                // ResponseData is 1 when the single element id is locked for this session.
                Assert.Equal(1, other.LockModelElements(new LockModelElementsRequest { ProjectId = id, ElementIds = { "element" } }, token).ResponseData);
                Assert.Equal("element", Assert.Single(Listed()).ObjectId);
                // as the lock panel's release button does
                System.Threading.Tasks.Task.Run(() => client.ReleaseLocks(new[] { "element" })).Wait();
                Assert.Empty(Listed());
            }
        }

        [Fact]
        public void LogViewShowsTheServersLogAndMessagesViewTheMessagesSent()
        {
            using (GarreTixClient client = Connect("admin", "SimAdmin123"))
            using (var log = new LogView { Client = client })
            using (var messages = new MessagesView { Client = client })
            {
                var (other, token) = OtherSession();
                // Sent from a second administrator session to this client's user id, with an empty
                // project id.
                other.SendMessage(new SendMessageRequest { Text = "Hello", ProjectId = "", UserId = client.UserId }, token);
                log.UpdateView();
                messages.UpdateView();
                // The server's log records the message as an entry of the Message type carrying
                // its text.
                Assert.Contains(Rows<LogItemDefinition>(log), x => x.Type == (int)EvnoRio.Model.LogItemType.Message && x.Text == "Hello");
                // the other tests' users send messages on the same server
                Assert.Equal(1, Rows<UserMessageInfo>(messages).Single(x => x.UserId == client.UserId).MessageCount);
            }
        }

        [Fact]
        public void RepositoryBrowserOpensASolutionAndHandsOnTheProjectChosenInIt()
        {
            using (GarreTixClient client = Connect("admin", "SimAdmin123"))
            {
                client.AddSolution("Browse", "");
                string id = client.UploadProject("Browse", "Plan.simp", null, ProjectFile("Plan")).Result;
                // as OpenServerProjectAction opens it
                using (var form = new RepositoryBrowserForm(client) { Filter = "Projects|*.simp", AllowOpenOffline = true, AllowLockFile = true })
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // the user opens the solution, then picks the project in it and confirms
                    timer.Tick += (s, e) =>
                    {
                        FastGrid grid = All(form).OfType<FastGrid>().Single();
                        // One predicate matches both the solution row at the root and the project
                        // row inside it, so the same tick handler works at either level.
                        grid.CurrentRowIndex = RowOf(form, x => (x as SolutionDefinition)?.Name == "Browse" || (x as ListedProject)?.Id == id);
                        // what a double click on the row does
                        if (!All(form).OfType<RepositoryBrowserControl>().Single().OpenSelectedFolder())
                            ((Button)form.AcceptButton).PerformClick();
                    };
                    timer.Start();
                    // ShowDialog runs the dialog's own loop, in which the timer ticks; it returns
                    // once the accept button closes the form.
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    // The ?. makes an empty selection fail the equality instead of throwing.
                    Assert.Equal(id, form.SelectedProject?.Id);
                }
            }
        }

        [Fact]
        public void RepositoryBrowserSavesUnderTheNameTypedInTheSolutionOpened()
        {
            using (GarreTixClient client = Connect("admin", "SimAdmin123"))
            {
                client.AddSolution("Saving", "");
                // as SaveToServerRepositoryAction opens it
                using (var form = new RepositoryBrowserForm(client, RepositoryBrowserMode.Save) { Filter = "Projects|*.simp" })
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // the user opens the solution, then types the project's name and confirms
                    timer.Tick += (s, e) =>
                    {
                        // An empty CurrentPath means the browser is still at the root, where the
                        // solutions are listed.
                        if (form.CurrentPath == "")
                        {
                            All(form).OfType<FastGrid>().Single().CurrentRowIndex = RowOf(form, x => (x as SolutionDefinition)?.Name == "Saving");
                            // If the solution doesn't open, closing the form makes ShowDialog
                            // return Cancel, so the test fails instead of waiting on the dialog.
                            if (!All(form).OfType<RepositoryBrowserControl>().Single().OpenSelectedFolder())
                                form.Close();
                            // Returns so the name is typed only on a later tick, after the folder
                            // has opened.
                            return;
                        }
                        All(form).Single(x => x.Name == "fileNameTextBox").Text = "Shop";
                        ((Button)form.AcceptButton).PerformClick();
                    };
                    timer.Start();
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    Assert.Equal(PathKind.ServerRepository, form.SelectedPath.Kind);
                    // The path joins the opened solution with the typed name, and .simp is added
                    // to the name.
                    Assert.Equal("Saving/Shop.simp", form.SelectedPath.NormalizedPath);
                }
            }
        }

        [Fact]
        public void ProgramsClientAsksAgainWhenTheServerRefusesItsSavedLogin()
        {
            // the program's settings point at this server, with a saved login that the server refuses
            Action restoreSettings = UseServerSettings("admin", "wrong");
            int prompts = 0;
            // the login dialog that the client builder shows again is cancelled
            using (new System.Threading.Timer(_ => Application.OpenForms.OfType<LoginForm>().ToList().ForEach(form =>
                form.BeginInvoke(new Action(() => { prompts++; form.DialogResult = DialogResult.Cancel; }))), null, 300, 300))
                Assert.Null(System.Threading.Tasks.Task.Run(() => ClientBuilder.GetClient(null, true, false)).Result);
            restoreSettings();
            // A count above zero shows that the builder asked again after the server refused the
            // saved login.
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
                // A null id makes a new project on the server, and its id is returned.
                string id = client.UploadProject("Team", "Shop.simp", null, File.ReadAllBytes(file)).Result;
                // Renaming the folder makes the second save differ from the first, so the folder
                // name read after reopening shows which save was kept.
                folder.Name = "Invoices";
                new SimXmlWriter(project, ImageSaveType.EmbedImage).Save(file);
                // Passing the existing id replaces that project and returns the same id.
                Assert.Equal(id, client.UploadProject("Team", "Shop.simp", id, File.ReadAllBytes(file)).Result);

                // A single listed project shows the second save did not add another one.
                ListedProject listed = Assert.Single(client.ListProjects("Team", "*.simp"));
                client.OpenProject(listed.Id).Wait();
                // ProjectData holds the opened project's bytes, written back to the temporary file
                // so the reader can load them.
                File.WriteAllBytes(file, client.ProjectData);
                Assert.Equal("Invoices", Assert.Single(new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, file)).Load().Folders).Name);
                File.Delete(file);
            }
        }

        /// <summary>
        /// Names of the user licences that Licensed added; Dispose removes these from the shared
        /// licence repository.
        /// </summary>
        readonly List<string> licenceFiles = new List<string>();

        /// <summary>
        /// Behind the server's licence check: the state that loading its key files leaves (no key file is made), a main
        /// licence and a user licence file valid today with the keys given; undone when the test ends.
        /// </summary>
        string[] Licensed(int keys = 1)
        {
            // A unique name per call keeps the licences and keys of different calls and tests
            // apart in the shared repository. Each key is the upper-cased name, a dash and the
            // key's index, so two keys end in -0 and -1.
            string name = "Users" + Guid.NewGuid().ToString("N");
            // Valid from today for one year, with LicenseCount equal to the number of keys made.
            var file = new LicenseFile { Name = "Team", FromDate = DateTime.Today, ToDate = DateTime.Today.AddYears(1), LicenseCount = keys };
            for (int i = 0; i < keys; i++)
                file.Details.Add(new LicenseFileKey { LicenseKey = name.ToUpper() + "-" + i, LicenseType = LicenseType.Professional, Owner = file });
            // A main licence valid from today; Dispose sets it back to null.
            ServerLicenseRepository.Default.ServerMainLicense = new LicenseFile { Name = "Team", FromDate = DateTime.Today, ToDate = DateTime.Today.AddYears(1) };
            ServerLicenseRepository.Default.AddLicense(name + ".key", file);
            // Only the name is recorded. It is what Dispose removes and what the licences view
            // lists as FileName.
            licenceFiles.Add(name);
            return file.Details.Select(x => x.LicenseKey).ToArray();
        }

        /// <summary>A user of the licence key, added by the administrator.</summary>
        static string AddUser(GarreTixClient admin, string key, string password)
        {
            // An eight-character random suffix keeps logins unique among the users that the tests
            // add to the same server.
            string login = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The password goes into PasswordHash as given, and the user is bound to the licence
            // key.
            var user = new UserDefinition { Name = login, Login = login, PasswordHash = password, LicenseId = key };
            // Rights these tests need: sending messages, listing solutions and listing users.
            user.AllowedActions.Add((int)ActionType.SendMessage);
            user.AllowedActions.Add((int)ActionType.ListSolutions);
            user.AllowedActions.Add((int)ActionType.ListUsers);
            // SetUser returns false when the server refuses the user, as it does for a new user
            // when the server holds no licence.
            Assert.True(admin.SetUser(user));
            return login;
        }

        /// <summary>A session of the user, as another running program holds it.</summary>
        (GarreTixGrpcService.GarreTixGrpcServiceClient, Metadata) UserSession(string login, string password)
        {
            var service = new GarreTixGrpcService.GarreTixGrpcServiceClient(Channel());
            // AllowAdmin false logs in as an ordinary user. The token returned must not be empty,
            // or the test fails here.
            string token = service.Login(new LoginRequest { Login = login, PasswordHash = password, AllowAdmin = false }).ResponseData;
            Assert.NotEmpty(token);
            return (service, new Metadata { { "token", token } });
        }

        [Fact]
        public void UserAddedWithTheServersLicenceInUsersViewLogsInAndTheLicencesViewListsTheLicence()
        {
            string key = Licensed().Single();
            string login = "ann" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
            using (var view = new UsersView { Client = admin })
            using (var licences = new LicensesView { Client = admin })
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // in the new user's form the administrator picks the free licence and types the name, login and password
                timer.Tick += (s, e) => Application.OpenForms.OfType<UserForm>().ToList().ForEach(form =>
                {
                    // Stopped at the first tick that finds the form, so the form is filled only
                    // once.
                    timer.Stop();
                    ((GarreTix.Controls.ThemedControls.ThemedComboBox)All(form).Single(x => x.Name == "licenseComboBox")).SelectedValue = key;
                    All(form).Single(x => x.Name == "usernameTextBox").Text = "Ann";
                    All(form).Single(x => x.Name == "loginTextBox").Text = login;
                    ((CheckBox)All(form).Single(x => x.Name == "changePasswordCheckBox")).Checked = true;
                    All(form).Single(x => x.Name == "passwordTextBox").Text = "secret";
                    ((Button)form.AcceptButton).PerformClick();
                });
                timer.Start();
                // The click opens the new user's form modally; a timer tick fills and accepts it
                // before the click returns.
                view.Controls.OfType<ToolStrip>().Single().Items["addUserToolStripButton"].PerformClick();

                Assert.Contains(Rows<UserDefinition>(view), x => x.Login == login && x.LicenseId == key);
                licences.UpdateView();
                // The licences view lists the licence under the name Licensed recorded.
                Assert.Contains(Rows<LicenseFileInfo>(licences), x => x.FileName == licenceFiles.Single());
            }
            // the program's client logs in as that user, not as an administrator
            using (var client = new GarreTixClient(null, login, "secret", false) { ServiceUrl = "127.0.0.1:" + server.Port })
            {
                System.Threading.Tasks.Task.Run(() => client.Open()).Wait();
                Assert.True(client.IsLoggedIn);
            }
        }

        [Fact]
        public void ProgramsClientAsksOnceWhenTheUsersPasswordIsWrongAndLogsInWithTheOneTyped()
        {
            string key = Licensed().Single();
            string login;
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
                login = AddUser(admin, key, "secret");
            // the login the dialog takes is saved in the program's settings: they are given back afterwards
            Action restoreSettings = UseServerSettings(login, "wrong");
            try
            {
                int prompts = 0;
                string shownLogin = null;
                // the login dialog shows once, with the user's login; the right password is typed in it (a second one is cancelled)
                using var timer = new System.Windows.Forms.Timer { Interval = 200 };
                // Only visible dialogs that have no result yet are handled, so a dialog already
                // answered is not counted a second time.
                timer.Tick += (s, e) => Application.OpenForms.OfType<LoginForm>().Where(x => x.Visible && x.DialogResult == DialogResult.None).ToList().ForEach(form =>
                {
                    prompts++;
                    // Records the login that the dialog was filled with when it showed.
                    shownLogin = form.UserName;
                    form.Controls.OfType<TextBox>().Single(x => x.UseSystemPasswordChar).Text = "secret";
                    // Only the first prompt is accepted. Any later prompt is cancelled, so a
                    // repeated prompt fails the count instead of prompting on.
                    form.DialogResult = prompts == 1 ? DialogResult.OK : DialogResult.Cancel;
                });
                timer.Start();
                // as the program's server actions build it, on the main window's thread
                var context = SynchronizationContext.Current;
                // With a WinForms synchronization context installed, GetClient's continuations
                // return to this thread and run inside the DoEvents loop below.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                var building = ClientBuilder.GetClient(null, true, false);
                // Waits at most about six seconds (300 × 20 ms), pumping messages so that the
                // timer and the continuations can run.
                for (int i = 0; i < 300 && !building.IsCompleted; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                // The previous context is put back before the assertions, whether or not the
                // client finished.
                SynchronizationContext.SetSynchronizationContext(context);
                Assert.True(building.IsCompleted);
                using (GarreTixClient client = building.Result)
                {
                    Assert.Equal(1, prompts);
                    Assert.Equal(login, shownLogin);
                    Assert.True(client.IsLoggedIn);
                }
            }
            finally
            {
                restoreSettings();
            }
        }

        /// <summary>
        /// Points the program's server settings at the in-process server with the given login; the returned action
        /// gives the former settings back.
        /// </summary>
        private Action UseServerSettings(string login, string password)
        {
            var settings = ElleRen.Properties.Settings.Default;
            // The three values are captured before any change, so the returned action can put them
            // back.
            string address = settings.ServerAddress, savedLogin = settings.ServerLogin, savedPassword = settings.ServerPassword;
            settings.ServerAddress = "127.0.0.1:" + server.Port;
            settings.ServerLogin = login;
            // The password is stored encrypted, the form in which the settings keep it.
            settings.ServerPassword = CryptoUtils.EncryptString(password);
            return () =>
            {
                settings.ServerAddress = address;
                settings.ServerLogin = savedLogin;
                settings.ServerPassword = savedPassword;
                // Save persists the restored values, so the settings file ends as it was.
                settings.Save();
            };
        }

        [Fact]
        public void ElementLockedByOneUserIsRefusedToAnotherUntilItIsReleased()
        {
            string[] keys = Licensed(2);
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
            {
                // Two keys make room for two users, one key each.
                string ann = AddUser(admin, keys[0], "secret"), bob = AddUser(admin, keys[1], "secret");
                admin.AddSolution("Shared", "");
                string id = admin.UploadProject("Shared", "Plan.simp", null, ProjectFile("Plan")).Result;
                // The administrator opens the project before the users lock elements in it.
                admin.OpenProject(id).Wait();
                var (first, firstToken) = UserSession(ann, "secret");
                var (second, secondToken) = UserSession(bob, "secret");
                var element = new LockModelElementsRequest { ProjectId = id, ElementIds = { "element" } };

                Assert.Equal(1, first.LockModelElements(element, firstToken).ResponseData);
                // While the first user holds the lock, the second user's request locks nothing and
                // returns 0.
                Assert.Equal(0, second.LockModelElements(element, secondToken).ResponseData);
                // The unlock's result is not checked; the relock that follows is the check.
                first.UnlockModelElements(new UnlockModelElementsRequest { ProjectId = id, ElementIds = { "element" } }, firstToken);
                Assert.Equal(1, second.LockModelElements(element, secondToken).ResponseData);
            }
        }

        [Fact]
        public void ProjectLockedByOneUserIsRefusedToAnotherAsLocked()
        {
            string[] keys = Licensed(2);
            string marta, jonas, id;
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
            {
                marta = AddUser(admin, keys[0], "secret");
                jonas = AddUser(admin, keys[1], "secret");
                admin.AddSolution("Survey", "");
                id = admin.UploadProject("Survey", "Lake Survey.simp", null, ProjectFile("Lake Survey")).Result;
            }
            using (GarreTixClient first = Connect(jonas, "secret"))
            using (GarreTixClient second = Connect(marta, "secret"))
            {
                // The task's result is true when the project lock is granted.
                Assert.True(first.LockProject(id).Result);
                // the program's callers look for the typed refusal, to say that the project is locked
                var refusal = Assert.Throws<AggregateException>(() => second.LockProject(id).Wait());
                // the refusal names the user who holds the lock, then, with the project open, the user who holds it open
                Assert.Equal(first.UserId, Assert.IsType<ElleRen.Core.Client.Exceptions.ProjectIsLockedException>(refusal.InnerException).UserId);
                first.OpenProject(id).Wait();
                refusal = Assert.Throws<AggregateException>(() => second.LockProject(id).Wait());
                Assert.Equal(first.UserId, ((ElleRen.Core.Client.Exceptions.ProjectIsLockedException)refusal.InnerException).UserId);
            }
        }

        [Fact]
        public void MessageSentByOneUserShowsInTheOthersCooperationSidebar()
        {
            string[] keys = Licensed(2);
            string ann, bob;
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
            {
                ann = AddUser(admin, keys[0], "secret");
                bob = AddUser(admin, keys[1], "secret");
            }
            // Called before a MainForm is constructed, as the main window tests do.
            Tests.Program.MainWindowTests.StartBehindTheChecks();
            using (var mainForm = new MainForm())
            using (var client = new GarreTixClient(mainForm, bob, "secret", false) { ServiceUrl = "127.0.0.1:" + server.Port })
            {
                mainForm.Show();
                // the main window's client listens for the messages sent to its user
                System.Threading.Tasks.Task.Run(() => client.Open()).Wait();
                var (other, token) = UserSession(ann, "secret");
                // Waits half a second before sending, so the client's subscription is in place
                // when the message goes out.
                Thread.Sleep(500);
                other.SendMessage(new SendMessageRequest { Text = "Hello", ProjectId = "", UserId = client.UserId }, token);
                // The sidebar is a private field of MainForm, read by reflection. The message may
                // show in any ListBox under it.
                var sidebar = (Control)typeof(MainForm).GetField("cooperationSidebar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(mainForm);
                var messages = All(sidebar).OfType<ListBox>();
                // Polls for up to about five seconds (50 × 100 ms), pumping messages so that
                // updates from the feed reach the list boxes.
                for (int i = 0; i < 50 && !messages.Any(x => x.Items.Cast<object>().Any(m => m.ToString().Contains("Hello"))); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                Assert.Contains(messages, x => x.Items.Cast<object>().Any(m => m.ToString().Contains("Hello")));
            }
        }

        /// <summary>Two licensed users, each with a session and its feed of the messages sent to it, as their programs hold them.</summary>
        (GarreTixGrpcService.GarreTixGrpcServiceClient service, Metadata token, string id, AsyncServerStreamingCall<MessageSentUpdate> messages)[] TwoListeningUsers()
        {
            // Two keys, one for each user.
            string[] keys = Licensed(2);
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
                return keys.Select(key => AddUser(admin, key, "secret")).Select(login =>
                {
                    var (service, token) = UserSession(login, "secret");
                    // GetUserId turns a login into the id that messages and feeds address.
                    string id = service.GetUserId(new GetUserIdRequest { Login = login }, token).ResponseData;
                    // The feed is opened at once, before any test sends a message; the caller owns
                    // it and must dispose it.
                    return (service, token, id, service.MessageSent(new SubscribeRequest { UserId = id }, token));
                }).ToArray();
        }

        /// <summary>The text of the next message in the feed; null when none comes within five seconds.</summary>
        static string Next(AsyncServerStreamingCall<MessageSentUpdate> messages)
        {
            // MoveNext is started once and waited for up to 5000 ms. A timeout and a stream that
            // has ended (false) both give null.
            var next = messages.ResponseStream.MoveNext();
            return next.Wait(5000) && next.Result ? messages.ResponseStream.Current.Message.Text : null;
        }

        [Fact]
        public void MessageReachesItsRecipientOnly()
        {
            var users = TwoListeningUsers();
            var (marta, jonas) = (users[0], users[1]);
            try
            {
                // Gives both feeds time to register on the server before the first message.
                Thread.Sleep(500);
                marta.service.SendMessage(new SendMessageRequest { Text = "Lake Survey is saved", ProjectId = "", UserId = jonas.id }, marta.token);
                Assert.Equal("Lake Survey is saved", Next(jonas.messages));
                jonas.service.SendMessage(new SendMessageRequest { Text = "Thanks", ProjectId = "", UserId = marta.id }, jonas.token);
                // marta's own message to jonas did not come back to her
                Assert.Equal("Thanks", Next(marta.messages));
            }
            finally
            {
                // the feeds end, so that the server can stop
                users.ToList().ForEach(x => x.messages.Dispose());
            }
        }

        [Fact]
        public void MessagesSentAtTheSameMomentAllArrive()
        {
            var users = TwoListeningUsers();
            var (marta, jonas) = (users[0], users[1]);
            try
            {
                Thread.Sleep(500);
                // Both sends start before either is awaited, and are then waited on together, so
                // the server handles them at the same time.
                System.Threading.Tasks.Task.WaitAll(Enumerable.Range(0, 2).Select(i =>
                    marta.service.SendMessageAsync(new SendMessageRequest { Text = "Part " + i, ProjectId = "", UserId = jonas.id }, marta.token).ResponseAsync).ToArray());
                // Arrival order is not fixed, so the texts are sorted before comparing. A message
                // that never arrives shows up as null and breaks the equality.
                Assert.Equal(new[] { "Part 0", "Part 1" }, new[] { Next(jonas.messages), Next(jonas.messages) }.OrderBy(x => x));
            }
            finally
            {
                users.ToList().ForEach(x => x.messages.Dispose());
            }
        }

        [Fact]
        public void LoginNoticesAtTheSameMomentAllArrive()
        {
            // Three keys: one user listens and the other two log in.
            string[] keys = Licensed(3);
            string[] logins;
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
                logins = keys.Select(key => AddUser(admin, key, "secret")).ToArray();
            var (service, token) = UserSession(logins[0], "secret");
            string id = service.GetUserId(new GetUserIdRequest { Login = logins[0] }, token).ResponseData;
            // The first user's feed of login changes, opened before the others log in.
            using (var notices = service.UserLoggedStatusChanged(new SubscribeRequest { UserId = id }, token))
            {
                Thread.Sleep(500);
                // The two other logins run on pool threads at the same time.
                System.Threading.Tasks.Task.WaitAll(logins.Skip(1).Select(login => System.Threading.Tasks.Task.Run(() => UserSession(login, "secret"))).ToArray());
                var heard = new HashSet<string>();
                // Reads notices until every other login is heard, the stream ends or five seconds
                // pass with none. Notices about other users are collected as well.
                for (var next = notices.ResponseStream.MoveNext(); !logins.Skip(1).All(heard.Contains) && next.Wait(5000) && next.Result; next = notices.ResponseStream.MoveNext())
                    heard.Add(notices.ResponseStream.Current.User.Login);
                // Subset takes the superset first, so every expected login must be among those
                // heard.
                Assert.Subset(heard, new HashSet<string>(logins.Skip(1)));
            }
        }

        [Fact]
        public void LockNoticesAtTheSameMomentAllArrive()
        {
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
            {
                admin.AddSolution("Notices", "");
                string id = admin.UploadProject("Notices", "Plan.simp", null, ProjectFile("Plan")).Result;
                admin.OpenProject(id).Wait();
                var (service, token) = OtherSession();
                // The feed is for the administrator's user id, opened through the second
                // administrator session.
                using (var notices = service.ObjectLockChanged(new SubscribeRequest { UserId = admin.UserId }, token))
                {
                    Thread.Sleep(500);
                    string[] elements = Enumerable.Range(0, 5).Select(i => "element" + i).ToArray();
                    // Five lock requests, one element each, run at the same time.
                    System.Threading.Tasks.Task.WaitAll(elements.Select(x =>
                        service.LockModelElementsAsync(new LockModelElementsRequest { ProjectId = id, ElementIds = { x } }, token).ResponseAsync).ToArray());
                    var heard = new HashSet<string>();
                    for (var next = notices.ResponseStream.MoveNext(); !elements.All(heard.Contains) && next.Wait(5000) && next.Result; next = notices.ResponseStream.MoveNext())
                        heard.UnionWith(notices.ResponseStream.Current.Ids.Select(x => x.ObjectId));
                    // Every locked element id must be among those heard.
                    Assert.Subset(heard, new HashSet<string>(elements));
                }
            }
        }

        [Fact]
        public void WindowHearsAnotherUserLogInAndOut()
        {
            string[] keys = Licensed(2);
            string marta, jonas;
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
            {
                marta = AddUser(admin, keys[0], "secret");
                jonas = AddUser(admin, keys[1], "secret");
            }
            Tests.Program.MainWindowTests.StartBehindTheChecks();
            using (var mainForm = new MainForm())
            using (var client = new GarreTixClient(mainForm, jonas, "secret", false) { ServiceUrl = "127.0.0.1:" + server.Port })
            {
                mainForm.Show();
                System.Threading.Tasks.Task.Run(() => client.Open()).Wait();
                // jonas's session, as saving to the server leaves it in his window
                mainForm.ApplicationProcessor.Client = client;
                // The sidebar is a private field read by reflection; its Users tab holds a single
                // ListBox.
                var sidebar = (Control)typeof(MainForm).GetField("cooperationSidebar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(mainForm);
                ListBox users = All(sidebar).OfType<TabPage>().Single(x => x.Name == "Users").Controls.OfType<ListBox>().Single();
                // the Users tab is filled again as each notice comes
                bool Listed(Action step)
                {
                    // The list is cleared first, so a login found afterwards was listed again
                    // after this step.
                    users.Items.Clear();
                    step();
                    // Polls for up to about five seconds (50 × 100 ms), stopping as soon as the
                    // other user's login is listed.
                    for (int i = 0; i < 50 && !users.Items.Contains(marta); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    return users.Items.Contains(marta);
                }
                Thread.Sleep(500);
                (GarreTixGrpcService.GarreTixGrpcServiceClient service, Metadata token) other = default;
                // Opening the other user's session must bring that login into the list.
                Assert.True(Listed(() => other = UserSession(marta, "secret")));
                // Closing that session must also fill the list again with the login in it.
                Assert.True(Listed(() => other.service.CloseSession(new CloseSessionRequest(), other.token)));
            }
        }

        [Fact]
        public void ProgramSavesAProjectToTheServerAndOpensItAgainAsALicensedUser()
        {
            string key = Licensed().Single();
            // A unique solution name, so this test's solution is the one the browser finds.
            string login, solution = "Work" + Guid.NewGuid().ToString("N");
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
            {
                login = AddUser(admin, key, "secret");
                admin.AddSolution(solution, "");
            }
            Tests.Program.MainWindowTests.StartBehindTheChecks();
            Action restoreSettings = UseServerSettings(login, "secret");
            var context = SynchronizationContext.Current;
            MainForm mainForm = null;
            GarreTixClient saving = null;
            try
            {
                // behind the program's licence request at its start: the server connection that a licensed start leaves
                ApplicationProfile.Default.ServerCommonDataRepository = new ClientCommonDataRepository(System.Threading.Tasks.Task.Run(() => ClientBuilder.GetClient(null, true, false)).Result);
                // The main window is built and used with a WinForms synchronization context, so
                // its asynchronous actions resume on this thread while Until pumps messages.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                mainForm = new MainForm();
                mainForm.Show();
                // A new project is created first, so the window has one to save.
                mainForm.ApplicationProcessor.Execute(ElleRen.RibbonDefinition.UIActionCatalog.NewProject.Command);
                // One named folder to check after the project is opened again.
                mainForm.Project.AddFolder(new Folder(mainForm.Project) { Name = "Orders" });
                // in the repository browser the user opens the solution, then types the name or picks the project
                using var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) => Application.OpenForms.OfType<RepositoryBrowserForm>().ToList().ForEach(form =>
                {
                    if (form.CurrentPath == "")
                    {
                        All(form).OfType<FastGrid>().Single().CurrentRowIndex = RowOf(form, x => (x as SolutionDefinition)?.Name == solution);
                        All(form).OfType<RepositoryBrowserControl>().Single().OpenSelectedFolder();
                    }
                    else if (form.Mode == RepositoryBrowserMode.Save)
                    {
                        All(form).Single(x => x.Name == "fileNameTextBox").Text = "Shop";
                        ((Button)form.AcceptButton).PerformClick();
                    }
                    else
                    {
                        All(form).OfType<FastGrid>().Single().CurrentRowIndex = RowOf(form, x => x is ListedProject);
                        ((Button)form.AcceptButton).PerformClick();
                    }
                });
                timer.Start();
                // Pumps messages for up to about 30 seconds (1500 × 20 ms) until done holds, then
                // returns its final value.
                bool Until(Func<bool> done)
                {
                    for (int i = 0; i < 1500 && !done(); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    return done();
                }

                // The save action shows the browser, which the timer answers. The project's
                // filename becoming a server repository path marks the save as done.
                mainForm.ApplicationProcessor.Execute(ElleRen.Actions.DialogCommandCatalog.SaveToServerRepository);
                Assert.True(Until(() => mainForm.Project.Filename?.Kind == PathKind.ServerRepository));
                // The client that the save left in the application processor; the finally block
                // disposes it.
                saving = mainForm.ApplicationProcessor.Client;
                // Kept so the wait below can tell when a different project object replaces it.
                Project saved = mainForm.Project;
                mainForm.ApplicationProcessor.Execute(ElleRen.Actions.DialogCommandCatalog.OpenServerProject);
                // the project opens in the main window, which holds nothing yet
                Assert.True(Until(() => mainForm.Project != saved));
                // The same uid shows that the saved project was read back rather than a new one
                // created.
                Assert.Equal(saved.Uid, mainForm.Project.Uid);
                Assert.Equal("Orders", Assert.Single(mainForm.Project.Folders).Name);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                // the program's clients end their sessions, so that the server can stop
                foreach (var client in new[] { ApplicationProfile.Default.ServerCommonDataRepository?.Client, saving ?? mainForm?.ApplicationProcessor.Client, mainForm?.SimClient })
                    client?.Dispose();
                mainForm?.Dispose();
                // Cleared so that later tests start without a server data repository.
                ApplicationProfile.Default.ServerCommonDataRepository = null;
                restoreSettings();
            }
        }

        [Fact]
        public void EachWindowThatHoldsAServerProjectGetsItsUsersMessagesOnce()
        {
            string[] keys = Licensed(2);
            string marta, jonas, solution = "Lake" + Guid.NewGuid().ToString("N");
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
            {
                marta = AddUser(admin, keys[0], "secret");
                jonas = AddUser(admin, keys[1], "secret");
                admin.AddSolution(solution, "");
            }
            ListedProject[] listed;
            using (GarreTixClient saving = Connect(jonas, "secret"))
            {
                foreach (string name in new[] { "Lake Survey", "Marsh Survey", "River Survey" })
                    saving.UploadProject(solution, name + ".simp", null, ProjectFile(name)).Wait();
                // Sorted by name, so the indexes below match the names checked.
                listed = saving.ListProjects(solution, "*.simp").OrderBy(x => x.Name).ToArray();
            }
            Tests.Program.MainWindowTests.StartBehindTheChecks();
            Action restoreSettings = UseServerSettings(jonas, "secret");
            var context = SynchronizationContext.Current;
            // Installed before the window is built, so the project opens below resume on this
            // thread during the DoEvents loops.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var mainForm = new MainForm();
            MainForm other = null;
            try
            {
                mainForm.Show();
                // as the repository browser of OpenServerProjectAction hands the project on
                Project Open(ListedProject project)
                {
                    // Pumps messages for up to about ten seconds (500 × 20 ms) before reading the
                    // opened project.
                    var opening = ProjectHelper.OpenServerProjectAsync(mainForm, project, new GarreTixPath(PathKind.ServerRepository, solution + "/" + project.Name), false, false);
                    for (int i = 0; i < 500 && !opening.IsCompleted; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    return opening.Result;
                }
                // the empty window takes each project in turn; a window that holds a project opens the next in a new window
                Assert.Equal("Lake Survey", Open(listed[0]).Name);
                Assert.Equal("Marsh Survey", Open(listed[1]).Name);
                // Changes the project now shown in the window, through a command, before the third
                // project is opened.
                mainForm.Project.Execute(new ElleRen.Core.Commands.AddModelElementsCommand(mainForm.Project, new List<ElleRen.Core.Projecting.IModelElement> { new ElleRen.Core.DiagramItems.Bpmn.BpmnSignal(mainForm.Project, "Flood") }));
                Assert.Equal("River Survey", Open(listed[2]).Name);
                // Exactly one other main window must exist: the one the third project opened in.
                other = Application.OpenForms.OfType<MainForm>().Single(x => x != mainForm);
                var (sender, token) = UserSession(marta, "secret");
                // Sent to the user id of the first window's client; both windows belong to the
                // same user.
                sender.SendMessage(new SendMessageRequest { Text = "Hello", ProjectId = "", UserId = mainForm.SimClient.UserId }, token);
                ListBox Messages(MainForm window)
                {
                    var sidebar = (Control)typeof(MainForm).GetField("cooperationSidebar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(window);
                    return All(sidebar).OfType<TabPage>().Single(x => x.Name == "Messages").Controls.OfType<ListBox>().Single();
                }
                // Pumps for a fixed three seconds (30 × 100 ms) rather than stopping at the first
                // message, so a copy arriving late is also caught.
                for (int i = 0; i < 30; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                // SingleOrDefault throws if a list holds more than one item, so a message shown
                // twice in a window fails here.
                Assert.Contains("Hello", Messages(mainForm).Items.Cast<object>().SingleOrDefault()?.ToString());
                Assert.Contains("Hello", Messages(other).Items.Cast<object>().SingleOrDefault()?.ToString());
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                // Each window's client is disposed before the window itself; other stays null if
                // the third window was never found.
                foreach (var window in new[] { mainForm, other })
                {
                    window?.SimClient?.Dispose();
                    window?.Dispose();
                }
                restoreSettings();
            }
        }

        /// <summary>
        /// The user logs in twice with the Login action in a window without a project (the first login makes the
        /// server connection), then a server project opens into that window: a message to the user shows once there.
        /// </summary>
        [Fact]
        public void MessageShowsOnceInTheWindowHoweverOftenItsUserLogsIn()
        {
            string solution = "Pond" + Guid.NewGuid().ToString("N");
            string[] users;
            using (GarreTixClient admin = Connect("admin", "SimAdmin123"))
            {
                admin.AddSolution(solution, "");
                users = Licensed(2).Select(key => AddUser(admin, key, "secret")).ToArray();
            }
            string marit = users[0], anneli = users[1];
            ListedProject weir;
            using (GarreTixClient saving = Connect(anneli, "secret"))
            {
                saving.UploadProject(solution, "Weir.simp", null, ProjectFile("Weir")).Wait();
                weir = saving.ListProjects(solution, "*.simp").Single();
            }
            Tests.Program.MainWindowTests.StartBehindTheChecks();
            var settings = ElleRen.Properties.Settings.Default;
            // The licence and mode settings are saved before the test changes them and are put
            // back in the finally block.
            var (clientMode, licenceId, licenceFile, dataMode) = (settings.ClientMode, settings.LicenseID, settings.LicenseFilePath, ApplicationProfile.Default.CommonDataMode);
            // no password is saved, the options name a server mode
            Action restoreSettings = UseServerSettings(anneli, "");
            settings.ClientMode = CommonDataMode.BothPreferServer;
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var mainForm = new MainForm();
            int prompts = 0;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // Each visible login dialog with no result yet is counted, then answered with the
            // password and OK.
            timer.Tick += (s, e) => Application.OpenForms.OfType<LoginForm>().Where(x => x.Visible && x.DialogResult == DialogResult.None).ToList().ForEach(form =>
            {
                prompts++;
                form.Controls.OfType<TextBox>().Single(x => x.UseSystemPasswordChar).Text = "secret";
                form.DialogResult = DialogResult.OK;
            });
            // Pumps messages for up to steps × 20 ms, about ten seconds by default, and returns
            // whether done finally holds.
            bool Until(Func<bool> done, int steps = 500)
            {
                for (int i = 0; i < steps && !done(); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                return done();
            }
            try
            {
                mainForm.Show();
                timer.Start();
                // the connection's login dialog and the action's, then the action's again
                foreach (int asked in new[] { 2, 3 })
                {
                    mainForm.ApplicationProcessor.Execute(ElleRen.Actions.DialogCommandCatalog.LoginToServer);
                    // The first login shows two prompts and the second one more, so the count must
                    // reach 2 and then 3 with no login dialog left open.
                    Assert.True(Until(() => prompts == asked && !Application.OpenForms.OfType<LoginForm>().Any()));
                }
                var opening = ProjectHelper.OpenServerProjectAsync(mainForm, weir, new GarreTixPath(PathKind.ServerRepository, solution + "/" + weir.Name), false, false);
                Assert.True(Until(() => opening.IsCompleted));
                // The project must open into this window rather than a new one.
                Assert.Same(opening.Result, mainForm.Project);
                var (sender, token) = UserSession(marit, "secret");
                sender.SendMessage(new SendMessageRequest { Text = "Millpond level is low", ProjectId = "", UserId = mainForm.SimClient.UserId }, token);
                var sidebar = (Control)typeof(MainForm).GetField("cooperationSidebar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(mainForm);
                var shown = All(sidebar).OfType<TabPage>().Single(x => x.Name == "Messages").Controls.OfType<ListBox>().Single().Items;
                // Waits a fixed three seconds (150 × 20 ms) whatever happens, so a second copy of
                // the message has time to arrive.
                Until(() => false, 150);
                // Single fails if the message shows more than once.
                Assert.Contains("Millpond level is low", Assert.Single(shown).ToString());
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                // The window's client and the connection's client are disposed, and the repository
                // cleared, before the window itself.
                mainForm.SimClient?.Dispose();
                ApplicationProfile.Default.ServerCommonDataRepository?.Client.Dispose();
                ApplicationProfile.Default.ServerCommonDataRepository = null;
                mainForm.Dispose();
                // the connection wrote the user's licence from the server into the profile
                if (settings.LicenseFilePath != licenceFile)
                    File.Delete(settings.LicenseFilePath);
                (settings.ClientMode, settings.LicenseID, settings.LicenseFilePath, ApplicationProfile.Default.CommonDataMode) = (clientMode, licenceId, licenceFile, dataMode);
                restoreSettings();
            }
        }

        [Fact]
        public void ServersStartMakesTheRepositoryFolderWhereANewProfileStoresItsFirstProject()
        {
            // the service's start runs once per test run: here its start step runs again on a new profile, and the
            // shared paths, repository and licences it sets are given back afterwards
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            // Snapshots every non-public instance field of the paths singleton, so that all of
            // them can be written back afterwards.
            var paths = typeof(ApplicationPaths).GetFields(flags).ToDictionary(x => x, x => x.GetValue(ApplicationPaths.Instance));
            // The repositories' data file names and the user licences are saved too, and put back
            // in finally.
            string repositoryFile = ServerRepository.Default.DataFileName, licenceFile = ServerLicenseRepository.Default.DataFileName;
            var licences = ServerLicenseRepository.Default.UserLicenses;
            var mode = ApplicationProfile.Default.CommonDataMode;
            // An empty licence dictionary, so the new start sees no user licences.
            ServerLicenseRepository.Default.UserLicenses = new Dictionary<string, LicenseFile>();
            ApplicationPaths.Instance.ProfilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                // The instance is not kept: only what its construction leaves on disk is checked.
                new GarreTixService();
                Assert.True(Directory.Exists(ApplicationPaths.Instance.ServerRepositoryRootPath));
            }
            finally
            {
                // Writes each saved field back into the paths singleton.
                paths.ToList().ForEach(x => x.Key.SetValue(ApplicationPaths.Instance, x.Value));
                // The repositories' private dataFileName fields are reset by reflection to the
                // values saved above.
                typeof(ServerRepository).GetField("dataFileName", flags).SetValue(ServerRepository.Default, repositoryFile);
                typeof(ServerLicenseRepository).GetField("dataFileName", flags).SetValue(ServerLicenseRepository.Default, licenceFile);
                ServerLicenseRepository.Default.UserLicenses = licences;
                ApplicationProfile.Default.CommonDataMode = mode;
            }
        }

        /// <summary>
        /// Channels are shut down first, because the gRPC host waits for open channels when it
        /// stops; the profile is given back after the server stops. The licence cleanup runs only
        /// when a test called Licensed.
        /// </summary>
        public void Dispose()
        {
            channels.ForEach(x => x.ShutdownAsync().Wait());
            server.StopAsync(CancellationToken.None).Wait();
            ApplicationPaths.Instance.ProfilePath = previousProfilePath;
            if (licenceFiles.Count == 0) return;
            // the server goes back to holding no licence
            ServerLicenseRepository.Default.ServerMainLicense = null;
            // Removes each user licence by the name Licensed recorded.
            licenceFiles.ForEach(x => ServerLicenseRepository.Default.UserLicenses.Remove(x));
        }
    }
}

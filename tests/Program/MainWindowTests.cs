using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.RibbonDefinition;
using GarreTix.Controls.ZoomControl;
using ElleRen.Sidebars.ProjectTree;
using GarreTix.Ribbon.RibbonControl;
using Xunit;

namespace Tests.Program
{
    public class MainWindowTests
    {
        static object Step(string name, params object[] args) =>
            typeof(AppCore).GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);

        internal static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));

        /// <summary>
        /// AppCore.Main's steps before its main window, behind the edition, licence and evaluation
        /// checks; only its modal dialogs (demo, evaluation period) are left out.
        /// </summary>
        internal static void StartBehindTheChecks()
        {
            Step("LoadSettings", false);
            GarreTix.Controls.ApplicationDefaults.ApplicationSettings = ElleRen.Properties.Settings.Default;
            Step("LoadLanguage");
            Step("ChooseEdition");
            // No team server runs for the tests: the floating licence is asked of none (refused at once, not
            // after the connection timeout), then the address stands as the settings hold it.
            string serverAddress = ElleRen.Properties.Settings.Default.ServerAddress;
            ElleRen.Properties.Settings.Default.ServerAddress = "";
            ((Task)Step("ValidateInstanceAsync")).Wait();
            ElleRen.Properties.Settings.Default.ServerAddress = serverAddress;
            Step("InitializeEvaluationDate");
            Step("InitializeApplication", new object[] { null });
            Assert.True((bool)Step("CanSoftwareBeUsed"));
            // the tests' windows stand where an activated licence leaves them: an evaluation copy's window
            // closes itself after three minutes with a message, which would stop a later test
            ElleRen.Core.ApplicationInfo.IsActivated = true;
            // the tests' windows share one host: closing the last of them ends no message loop (Mono's quit would wait
            // in the queue of the first window's thread, where it ends the next dialog)
            AppCore.AllowExit = false;
        }

        [Fact]
        public void MainWindowOpensWithRibbonProjectTreeAndEmptyDiagramArea()
        {
            StartBehindTheChecks();
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                var controls = All(form).ToList();

                Assert.Contains(controls, c => c is RibbonBar && c.Visible);
                Assert.Contains(controls, c => c is ProjectTreeSidebar);
                var diagramArea = controls.Single(c => c.Name == "tabPanel");
                Assert.True(diagramArea.Visible);
                Assert.Empty(form.GetMdiChildren());
            }
        }

        /// <summary>The main windows that other tests left open in this host are gone.</summary>
        static void ForgetOtherWindows()
        {
            foreach (MainForm other in AppCore.OpenForms.ToList())
                other.Dispose();
            AppCore.OpenForms.Clear();
        }

        /// <summary>
        /// The program's message loop (AppCore.Main's in a signed build) ends through AppCore when its last main
        /// window is closed.
        /// </summary>
        [Fact]
        public void ClosingTheLastMainWindowEndsTheMessageLoop()
        {
            StartBehindTheChecks();
            ForgetOtherWindows();
            bool closed = false, stopped = false;
            using var form = new MainForm();
            form.Shown += (s, e) => form.Close();
            form.FormClosed += (s, e) => closed = true;
            // a loop that goes on is stopped after a while
            using var watchdog = new System.Windows.Forms.Timer { Interval = 10000 };
            watchdog.Tick += (s, e) => { stopped = true; AppCore.AllowExit = false; Application.ExitThread(); };
            watchdog.Start();
            AppCore.AllowExit = true;
            form.Show();
            try
            {
                Application.Run();
            }
            finally
            {
                AppCore.AllowExit = false;
            }
            Assert.True(closed);
            Assert.False(stopped);
            Assert.Empty(AppCore.OpenForms);
            // as Main goes on after its loop: every manager's state is saved, the dialogs' sizes in the profile
            Step("SaveSettings");
            Assert.True(File.Exists(Path.Combine(ApplicationPaths.Instance.EnvironmentPath, "DialogSizes.xml")));
        }

        /// <summary>
        /// Exit in one window closes every main window, asking about each changed project: Cancel keeps that
        /// window, and the next Exit, answered No, closes it too.
        /// </summary>
        [Fact]
        public void ExitClosesEveryMainWindowAndCancelKeepsAChangedOne()
        {
            StartBehindTheChecks();
            ForgetOtherWindows();
            string answer = "Cancel";
            int questions = 0;
            using var user = new System.Windows.Forms.Timer { Interval = 200 };
            user.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList().ForEach(x =>
            {
                questions++;
                All(x).OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick();
            });
            user.Start();
            using var glacier = new MainForm();
            glacier.Show();
            glacier.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            glacier.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            using var snowline = new MainForm();
            snowline.Show();

            snowline.ApplicationProcessor.Execute(UIActionCatalog.Exit.Command);
            Application.DoEvents();
            Assert.Equal(1, questions);
            Assert.Same(glacier, Assert.Single(AppCore.OpenForms));
            Assert.True(glacier.Visible);

            answer = "No";
            glacier.ApplicationProcessor.Execute(UIActionCatalog.Exit.Command);
            Application.DoEvents();
            Assert.Empty(AppCore.OpenForms);
        }

        /// <summary>
        /// A project opened from a window that holds one comes in a new window titled by the project and its file.
        /// </summary>
        [Fact]
        public void ProjectOpenedIntoANewWindowIsTitledByIt()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string path = Path.Combine(folder, "avalanche-watch.simp");
            using var first = RibbonCommandTest.NewClassDiagram();
            first.Show();
            new SimXmlWriter(new Project("Avalanche Watch"), ImageSaveType.EmbedImage).Save(path);

            var project = Run(ProjectHelper.OpenProjectAsync(first, new GarreTixPath(PathKind.LocalComputer, path)));
            using var window = AppCore.OpenForms.Single(x => x.Project == project);
            Assert.NotSame(first, window);
            Assert.Equal("Avalanche Watch (avalanche-watch.simp)  - " + ApplicationInfo.AppMainWindowTitle, window.Text);
            window.Project.UnlockFile();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The title marks the project unsaved after each change, a save takes the mark off, and an undo after the
        /// save brings it back.
        /// </summary>
        [Fact]
        public void TitleMarksTheProjectUnsavedAfterEachChangeUntilItIsSaved()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".simp");
            using var form = RibbonCommandTest.NewClassDiagram();
            form.Show();
            form.Project.Name = "Kelp Farm";
            Assert.True(Run(form.SaveAsAsync(new GarreTixPath(PathKind.LocalComputer, path), false)));
            Assert.DoesNotContain(" * ", form.Text);

            form.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            Assert.StartsWith("Kelp Farm * ", form.Text);
            Assert.True(Run(form.SaveAsync()));
            Assert.DoesNotContain(" * ", form.Text);
            form.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
            Assert.StartsWith("Kelp Farm * ", form.Text);
            form.Project.UnlockFile();
            File.Delete(path);
        }

        /// <summary>
        /// A window that saved its project twice (so keeps the file in use) is closed with a change the
        /// user does not save; another window's Save As onto that file writes the whole project.
        /// </summary>
        [Fact]
        public void ClosedWindowReleasesItsProjectFileForAnotherSave()
        {
            StartBehindTheChecks();
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".simp");
            var file = new GarreTixPath(PathKind.LocalComputer, path);
            using (var user = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // the question to save the changed project is answered No; a message such as ProjectNotSaved is
                // closed, the test then sees the failed save
                user.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList().ForEach(x =>
                {
                    var no = All(x).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "No");
                    if (no != null) no.PerformClick(); else x.Close();
                });
                user.Start();
                using (var first = new MainForm())
                {
                    first.Show();
                    first.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
                    Assert.True(Run(first.SaveAsAsync(file, false)));
                    Assert.True(Run(first.SaveAsync()));
                    // the window is closed with a change that the user does not save
                    first.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
                    Assert.True(first.Project.IsChanged);
                    first.Close();
                    Assert.False(first.Visible);
                }
                using (var second = new MainForm())
                {
                    second.Show();
                    second.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
                    second.Project.Name = "Second";
                    Assert.True(Run(second.SaveAsAsync(file, false)));
                    second.Close();
                }
            }
            Assert.Equal("Second", new SimXmlReader(file).Load().Name);
            File.Delete(path);
        }

        /// <summary>
        /// A save onto a file that another project keeps in use fails and leaves that file as it was.
        /// </summary>
        [Fact]
        public void FailedSaveLeavesTheFileWhole()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".simp");
            var holder = new Project("Holder") { Filename = new GarreTixPath(PathKind.LocalComputer, path) };
            new SimXmlWriter(holder, ImageSaveType.EmbedImage).Save(path);
            long length = new FileInfo(path).Length;
            holder.LockFile();

            Assert.ThrowsAny<IOException>(() => new SimXmlWriter(new Project("Other"), ImageSaveType.EmbedImage).Save(path));
            holder.Dispose();
            Assert.Equal(length, new FileInfo(path).Length);
            File.Delete(path);
        }

        /// <summary>The task's result, the window's messages running until it is done.</summary>
        internal static T Run<T>(Task<T> task)
        {
            for (int i = 0; i < 200 && !task.IsCompleted; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return task.Result;
        }
    
        [Fact]
        public void MainWindowOpensWhenPrintingIsGranted()
        {
            StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.Printing });
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.NotNull(typeof(MainForm).GetField("printMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
            }
        }

        [Fact]
        public void ZoomActionsZoomTheDiagramAndTheZoomControlShowsIt()
        {
            using (var form = RibbonCommandTest.NewClassDiagram())
            {
                form.Show();
                var diagram = form.GetMdiChildren().OfType<ElleRen.Forms.EditorForm>().Single().DiagramControl;
                var zoomControl = All(form).OfType<ZoomControl>().Single();

                form.ApplicationProcessor.Execute(UIActionCatalog.ZoomIn.Command);
                Assert.True(diagram.Zoom > 1);
                Assert.Equal(diagram.Zoom, zoomControl.Zoom);

                form.ApplicationProcessor.Execute(UIActionCatalog.Zoom100.Command);
                Assert.Equal(1f, diagram.Zoom);
                Assert.Equal(1f, zoomControl.Zoom);

                zoomControl.Zoom = 2f;
                Assert.Equal(2f, diagram.Zoom);
            }
        }

        /// <summary>
        /// The program's start (its launcher, run to its end as the unsigned build ends) hands on AppCore's
        /// error handlers: a file that is not XML given to a new project from XMI ends in the program's
        /// error report, no new window is left, and the window with its project stays.
        /// </summary>
        [Fact]
        public void StartHandsAJobsErrorToTheProgramsErrorReport()
        {
            var settings = ElleRen.Properties.Settings.Default;
            string serverAddress = settings.ServerAddress;
            var clientMode = settings.ClientMode;
            var edition = ApplicationInfo.Edition;
            settings.ServerAddress = "";
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string file = Path.Combine(folder, "Broken.xmi");
            File.WriteAllText(file, "not XML");
            var reports = new List<string>();
            using var user = new System.Windows.Forms.Timer { Interval = 200 };
            // the start's dialogs (demo, evaluation, messages) are closed, the file dialog is given the file
            user.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    if (form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is OpenFileDialog dialog)
                    {
                        Control Field(string name) => (Control)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                        Field("fileNameComboBox").Text = file;
                        ((Button)Field("openSaveButton")).PerformClick();
                        continue;
                    }
                    if (form is ElleRen.ErrorHandling.ErrorForm)
                        reports.Add(form.Controls.OfType<TextBox>().Single().Text);
                    form.Close();
                }
            };
            user.Start();
            // as behind the checks, the close of the start's window does not end the tests' loops
            AppCore.AllowExit = false;
            try
            {
                ElleRen.Program.Main(new[] { "-client-mode=local" });
                settings.ServerAddress = serverAddress;
                settings.ClientMode = clientMode;
                Assert.Empty(Application.OpenForms.OfType<MainForm>());

                using var mainForm = RibbonCommandTest.NewClassDiagram();
                mainForm.Show();
                ApplicationInfo.Edition = ApplicationEdition.Custom;
                ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.XmiImport });
                // run from a window's event, where Mono hands an error that leaves it on to Application.ThreadException
                using (var window = new Form())
                {
                    window.Load += (s, e) => mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProjectFromXmi.Command);
                    window.Show();
                }

                Assert.Contains("System.Xml.XmlException", Assert.Single(reports));
                Assert.Same(mainForm, Assert.Single(Application.OpenForms.OfType<MainForm>()));
                Assert.NotNull(mainForm.Project);
            }
            finally
            {
                Application.ThreadException -= AppCore.Application_ThreadException;
                AppDomain.CurrentDomain.UnhandledException -= AppCore.CurrentDomain_UnhandledException;
                Application.RemoveMessageFilter(GarreTix.Common.Gui.Scrollable.ScrollMessageFilter.Instance);
                Application.RemoveMessageFilter(GarreTix.Controls.BetterToolbars.MenuMessageFilter.Instance);
                settings.ServerAddress = serverAddress;
                settings.ClientMode = clientMode;
                ApplicationInfo.Edition = edition;
                Directory.Delete(folder, true);
            }
        }
    }
}

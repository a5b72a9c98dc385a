using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition;
using GarreTix.Common.Utils;
using Tests.Program;
using ThirdPartyRepositoryBrowser.Forms;
using Xunit;

namespace Tests.SharePoint
{
    /// <summary>
    /// The program saves its project to SharePoint (the stand-in's folder, named by its settings) and opens it again.
    /// </summary>
    public class SharePointProjectTests
    {
        [Fact]
        public void ProjectSavedToALibraryThroughTheBrowserDialogIsOpenedAgain()
        {
            MainWindowTests.StartBehindTheChecks();
            // the program's folder, where the build puts the plug-in beside ElleRen.exe
            ApplicationPaths.Instance.ExePath = AppDomain.CurrentDomain.BaseDirectory;
            string site = Path.Combine(Path.GetTempPath(), "spp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(site, "Documents"));
            // the SharePoint settings as the options dialog saves them
            var settings = ElleRen.Properties.Settings.Default;
            settings.SharepointDomain = site;
            settings.SharepointUser = "user";
            settings.SharepointPassword = CryptoUtils.EncryptString("secret");
            settings.Save();
            try
            {
                GarreTixPath saved;
                using (var mainForm = new MainForm())
                {
                    mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
                    mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
                    // in the browser dialog the user opens the library, names the project and saves
                    using var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<RepositoryBrowserForm>().FirstOrDefault();
                        if (dialog == null)
                            return;
                        timer.Stop();
                        dialog.CurrentPath = dialog.RepositoryBrowser.GetRootFolders().Single(x => x.Name == "Documents").Path;
                        dialog.Controls.Find("nameTextBox", true)[0].Text = "model";
                        ((Button)dialog.AcceptButton).PerformClick();
                    };
                    timer.Start();
                    new SaveToSharepointAction(new CommandContext(mainForm.ApplicationProcessor)).Perform();
                    // the action uploads once the main window's save, which it awaits, is done
                    for (var wait = Stopwatch.StartNew(); !File.Exists(Path.Combine(site, "Documents", "model.simp")) && wait.ElapsedMilliseconds < 20000;)
                        Application.DoEvents();
                    saved = mainForm.Project.Filename;
                    Assert.Equal(PathKind.Sharepoint, saved.Kind);
                }
                using (var mainForm = new MainForm())
                {
                    Task<Project> opening = ProjectHelper.OpenProjectAsync(mainForm, saved);
                    while (!opening.IsCompleted)
                        Application.DoEvents();
                    Assert.Same(opening.Result, mainForm.Project);
                    Assert.IsType<UmlClassDiagram>(Assert.Single(mainForm.Project.GetAllDiagrams()));
                    Assert.Equal(saved, mainForm.Project.Filename);
                }
            }
            finally
            {
                Directory.Delete(site, true);
            }
        }
    }
}

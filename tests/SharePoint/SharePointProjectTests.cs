using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Dialogs.Settings;
using ElleRen.RibbonDefinition;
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
            // no SharePoint settings yet: the action asks for them in the options dialog
            var settings = ElleRen.Properties.Settings.Default;
            settings.SharepointDomain = settings.SharepointUser = settings.SharepointPassword = "";
            try
            {
                GarreTixPath saved;
                using (var mainForm = new MainForm())
                {
                    mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
                    mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
                    // the user names the site (the stand-in's folder) in the options dialog, then in the
                    // browser dialog opens the library, names the project and saves
                    using var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            if (form is NewOptionsForm options)
                            {
                                options.ApplySettingValues(new Dictionary<string, object> { ["SharepointDomain"] = site, ["SharepointUser"] = "user" });
                                ((Button)options.Controls.Find("okButton", true)[0]).PerformClick();
                            }
                            else if (form is RepositoryBrowserForm dialog)
                            {
                                timer.Stop();
                                dialog.CurrentPath = dialog.RepositoryBrowser.GetRootFolders().Single(x => x.Name == "Documents").Path;
                                dialog.Controls.Find("nameTextBox", true)[0].Text = "model";
                                ((Button)dialog.AcceptButton).PerformClick();
                            }
                        }
                    };
                    timer.Start();
                    RecentProjectManager.Default.ClearHistory();
                    new SaveToSharepointAction(new CommandContext(mainForm.ApplicationProcessor)).Perform();
                    // the action uploads once the main window's save, which it awaits, is done, then lists the project
                    for (var wait = Stopwatch.StartNew(); !(File.Exists(Path.Combine(site, "Documents", "model.simp"))
                        && RecentProjectManager.Default.Items.Any(x => x.FileName.Kind == PathKind.Sharepoint)) && wait.ElapsedMilliseconds < 20000;)
                        Application.DoEvents();
                    saved = mainForm.Project.Filename;
                    Assert.Equal(PathKind.Sharepoint, saved.Kind);
                    // the recent projects gain the project at SharePoint, not its temporary copy
                    Assert.Equal(new[] { saved }, RecentProjectManager.Default.Items.Select(x => x.FileName));
                }
                using (var mainForm = new MainForm())
                {
                    // as the recent projects list opens a project
                    mainForm.ApplicationProcessor.Execute(DialogCommandCatalog.RecentProjects, new CommandArgument(saved));
                    for (var wait = Stopwatch.StartNew(); mainForm.Project == null && wait.ElapsedMilliseconds < 20000;)
                        Application.DoEvents();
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

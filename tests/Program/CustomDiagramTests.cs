using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Diagrams.Custom;
using ElleRen.Core.Projecting.DiagramTemplates;
using ElleRen.Core.ProjectXml;
using ElleRen.Dialogs.CommonFileSaveDialog;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// Diagrams of the user's own kinds and diagram templates, from the main window.
    /// </summary>
    public class CustomDiagramTests
    {
        /// <summary>
        /// A custom diagram added for a saved definition follows that definition, and the project
        /// file keeps which one.
        /// </summary>
        [Fact]
        public void ACustomDiagramFollowsTheDefinitionItWasAddedFor()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var definition = new CustomDiagramDefinition { Name = "Harbour Cranes" };
            definition.Save(Path.Combine(ApplicationPaths.Instance.CustomDiagramsPath, "HarbourCranes.simcd"));
            CustomDiagramManager.Instance.RefreshList();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.ExpectedDevelopment });

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.CustomDiagrams.Command, new CommandArgument(definition.Id));

            var diagram = Assert.IsType<CustomDiagram>(mainForm.ApplicationProcessor.ContextDiagram);
            Assert.Equal("Harbour Cranes", diagram.CustomDiagramDefinition.Name);
            Assert.NotEqual(definition.Id, diagram.Uid);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".simp");
            new SimXmlWriter(mainForm.Project, ImageSaveType.EmbedImage).Save(file);
            var reopened = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, file)).Load().GetAllDiagrams().OfType<CustomDiagram>().Single();
            Assert.Equal(definition.Id, reopened.SubTypeID);
        }

        /// <summary>
        /// A diagram saved as a template is listed by the diagram template library, which the
        /// gallery and the manager show, and opens from there.
        /// </summary>
        [Fact]
        public void ADiagramSavedAsATemplateIsListedAndOpens()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<SimpleSaveDialog>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                dialog.FileName = "Port template";
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.CreateDiagramTemplate.Command);

            var link = Assert.Single(DiagramTemplateLibrary.Default.Templates, x => x.Name == "Port template");
            mainForm.ApplicationProcessor.Execute(ElleRen.Actions.DialogCommandCatalog.OpenDiagramTemplate, new CommandArgument(link.Uid));
            Assert.Contains(mainForm.GetMdiChildren().OfType<ElleRen.Forms.IDiagramControlForm>(), x => x.DiagramControl.Diagram.Template?.Uid == link.Uid);
        }
    }
}

/*
 * Builds a package diagram of the project in the context folder with no dialog, adds it to that
 * folder through a project command, and navigates to it.
 */
namespace ElleRen.Actions.Forms
{
    using System.Windows.Forms;
    using GarreTix;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Commands;
    using ElleRen.Core.Generation.Diagramming;
    using ElleRen.Core.Projecting;

    public class GenerateProjectHierarchyDiagramAction : ApplicationAction
    {
        public GenerateProjectHierarchyDiagramAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var folder = this.Context.Processor.GetOrCreateContextFolder();

            if (folder == null)
            {
                // Without a folder there is no place for the generated diagram, so generation is
                // skipped.
                return;
            }

            // The generator receives the project together with the target folder and returns the
            // finished diagram, which is then added and opened.
            var packageDiagram = new PackageDiagramGenerator(this.Context.Project, folder).Generate();

            this.Context.Project.Execute(new AddDiagramCommand(folder, packageDiagram));

            this.Context.Processor.Navigate(packageDiagram);
        }
    }
}

/*
 * Generates a package diagram for the context folder without any dialog, adds it to the project
 * with AddNewDiagramCommand and opens it.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation.Diagramming;

namespace ElleRen.Actions.Forms
{
    public class GenerateProjectHierarchyDiagramAction : ApplicationAction
    {
        public GenerateProjectHierarchyDiagramAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var selectedFolder = Context.Processor.GetOrCreateContextFolder();
            // When no folder can be found or created, the action stops before anything is
            // generated.
            if (selectedFolder == null)
                return;

            PackageDiagramGenerator generator = new PackageDiagramGenerator(Context.Project, selectedFolder);
            // Generation runs at once on the calling thread, and its result goes straight into the
            // add command.
            var addedDiagram = generator.Generate();

            Context.Project.Execute(new AddNewDiagramCommand(selectedFolder, addedDiagram, false));
            Context.Processor.Navigate(addedDiagram);
        }
    }
}

/*
 * Associates a new diagram with a model element and files it into a project folder. Undo removes
 * the association and the diagram from the project, and redo repeats the execute step.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;
using System.Linq;

namespace ElleRen.Core.Commands
{
    public class AssociateDiagramCommand : BaseCommands.ChangeTrackedCommand, IProjectItemLifeCycleCommand, IDiagramItemLifeCycleCommand, IProjectTreeChangeCommand
    {
        private Project project;
        public Project Project { get { return project; } }
        private Diagram diagram;
        public Diagram Diagram { get { return diagram; } }
        private Diagram newDiagram;
        public Diagram NewDiagram { get { return newDiagram; } }
        private IModelElement element;
        public IModelElement Element { get { return element; } }

        public AssociateDiagramCommand(Project project, Diagram parentDiagram, Diagram newDiagram, IModelElement element)
            : base(element)
        {
            this.project = project;
            this.diagram = parentDiagram;
            this.newDiagram = newDiagram;
            this.element = element;
        }

        /// <summary>
        /// The element must implement IProjectItemWithLinks, or the cast throws before anything
        /// changes.
        /// </summary>
        protected override void SpecificExecute()
        {
            ((Projecting.IProjectItemWithLinks)Element).AddAssociatedDiagram(NewDiagram);

            // Folder fallback order is the new diagram's own folder, then the parent diagram's
            // folder (if any), then the project's first folder.
            var folder = NewDiagram.GetOwningFolder() ?? diagram?.GetOwningFolder() ?? project.Folders.FirstOrDefault();
            // With no folder found, the diagram stays associated but is placed in no folder.
            if (folder == null)
                return;

            folder.AddDiagram(NewDiagram);
        }

        protected override void SpecificUndo()
        {
            ((Projecting.IProjectItemWithLinks)Element).RemoveAssociatedDiagram(NewDiagram);
            // Removal goes through the project, not through the chosen folder.
            project.RemoveDiagram(NewDiagram);
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}

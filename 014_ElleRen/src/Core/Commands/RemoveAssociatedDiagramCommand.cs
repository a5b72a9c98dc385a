/*
 * Detaches a diagram from a model element as an undoable command. Executing removes the diagram
 * from the element's associated diagrams, undoing adds the same diagram instance back, and redoing
 * repeats the removal.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Exceptions;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.CommandCategories;
using GarreTix.Localization;

namespace ElleRen.Core.Commands
{
    public class RemoveAssociatedDiagramCommand : ChangeTrackedCommand, IProjectItemLifeCycleCommand, IProjectTreeChangeCommand
    {
        Project project;
        Diagram associatedDiagram;
        IModelElement element;

        public Project Project
        {
            get { return project; }
        }

        public Diagram AssociatedDiagram
        {
            get { return associatedDiagram; }
        }

        public IModelElement Element
        {
            get { return element; }
        }

        public RemoveAssociatedDiagramCommand(Project project, Diagram associatedDiagram, IModelElement element)
            : base(element)
        {
            this.project = project;
            this.associatedDiagram = associatedDiagram;
            this.element = element;
        }

        /// <summary>
        /// The element must implement IProjectItemWithLinks, or this cast throws
        /// InvalidCastException.
        /// </summary>
        protected override void SpecificExecute()
        {
            ((IProjectItemWithLinks)Element).RemoveAssociatedDiagram (associatedDiagram);
        }

        /// <summary>
        /// The stored diagram reference is re-added, so undo restores the exact object that was
        /// removed.
        /// </summary>
        protected override void SpecificUndo()
        {
            ((IProjectItemWithLinks)Element).AddAssociatedDiagram(associatedDiagram);
        }
        /// <summary>
        /// Redo has no separate logic and simply repeats the removal done on first execution.
        /// </summary>
        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}

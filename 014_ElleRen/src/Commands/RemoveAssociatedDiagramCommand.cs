/*
 * Detaches a diagram from a diagram item's associated diagrams, as an undoable command. Undo
 * re-attaches the same diagram, and Redo detaches it again.
 */
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands.Mementos;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    public class RemoveAssociatedDiagramCommand : Command, IProjectItemLifeCycleCommand
    {
        private Project project;
        private Diagram associatedDiagram;

        public Project Project
        {
            get
            {
                return project;
            }
            set
            {
                project = value;
            }
        }

        public Diagram AssociatedDiagram
        {
            get
            {
                return associatedDiagram;
            }
            set
            {
                associatedDiagram = value;
            }
        }

        /// <summary>
        /// The item becomes Parameter and is cast back to AbstractDiagramItem in both Execute and
        /// Undo.
        /// </summary>
        public RemoveAssociatedDiagramCommand(Project project, Diagram associatedDiagram, AbstractDiagramItem item) : base(item)
        {
            this.project = project;
            this.associatedDiagram = associatedDiagram;
        }

        public override Command Execute()
        {
           ((AbstractDiagramItem) Parameter).RemoveAssociatedDiagram(associatedDiagram);
           return this;
        }

        /// <summary>
        /// Re-adds exactly the diagram held in associatedDiagram, so replacing that property
        /// between Execute and Undo changes what is restored.
        /// </summary>
        public override void Undo()
        {
            ((AbstractDiagramItem) Parameter).AddAssociatedDiagram(associatedDiagram);
        }

        public override void Redo()
        {
            Execute();
        }
    }
}

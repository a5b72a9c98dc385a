/*
 * An undoable command that links a new diagram to a diagram item and adds that diagram to the
 * project under the parent diagram's model. Undo clears the link and deletes the diagram, and redo
 * runs Execute again.
 */
using ElleRen.Commands.CommandCategories;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Exceptions;
using ElleRen.Projecting;
using ElleRen.Projecting.Connections;

namespace ElleRen.Commands
{
    public class AddDiagramCommand : Command, IProjectItemLifeCycleCommand, IDiagramItemLifeCycleCommand
    {
        private Project project;
        private Diagram diagram;
        private Diagram newDiagram;

        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public Diagram NewDiagram
        {
            set { newDiagram = value; }
            get { return newDiagram; }
        }

        /// <summary>
        /// The item goes to the base class as Parameter, and Execute and Undo cast it back to
        /// AbstractDiagramItem.
        /// </summary>
        public AddDiagramCommand(Project project, Diagram parentDiagram, Diagram newDiagram, AbstractDiagramItem item)
            : base(item) 
        {
            this.project = project;
            this.diagram = parentDiagram;
            this.newDiagram = newDiagram;
        }
        
        public override Command Execute()
        {
                ((AbstractDiagramItem)Parameter).AssociatedDiagram = newDiagram;
                // The new diagram is registered under the parent diagram's model, so Diagram must
                // be set before Execute runs.
                project.AddDiagram(diagram.Model, newDiagram);
            
            return this;
        }

        public override void Undo()
        {
            ((AbstractDiagramItem)Parameter).AssociatedDiagram = null;
            project.DeleteDiagram(newDiagram);
        }

        public override void Redo()
        {
            this.Execute();
        }
    }
}


/*
 * Undoable command that attaches a new diagram to a model element. Execute links the diagram to
 * the element held as Parameter and files it in the parent diagram's folder. Undo unlinks it and
 * removes it from the project. Redo runs Execute again, repeating both steps.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    public class AddDiagramCommand : Command, IProjectItemLifeCycleCommand, IDiagramItemLifeCycleCommand
    {

        #region Members
        private Project project;
        private Diagram diagram;
        private Diagram newDiagram;
        #endregion

        #region Properties
        public Project Project
        {
            get { return this.project; }
            set { this.project = value; }
        }

        public Diagram Diagram
        {
            get { return this.diagram; }
            set { this.diagram = value; }
        }

        public Diagram NewDiagram
        {
            get { return newDiagram; }
            set { newDiagram = value; }
        }
        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// Execute and Undo cast the item to IModelElement, so it must implement that interface.
        /// parentDiagram is only used for its Folder.
        /// </summary>
        public AddDiagramCommand(Project project, Diagram parentDiagram, Diagram newDiagram,
            IModelElement item)
            : base(item)
        {
            this.project = project;
            this.diagram = parentDiagram;
            this.newDiagram = newDiagram;
        }
        #endregion

        #region Methods

        public override Command Execute()
        {
            ((IModelElement)Parameter).AddAssociatedDiagram(newDiagram);
            // The new diagram goes into the parent diagram's folder.
            this.diagram.Folder.AddDiagram(newDiagram);
            return this;
        }

        public override void Undo()
        {
            ((IModelElement)Parameter).RemoveAssociatedDiagram(newDiagram);
            // Removal goes through the project as a whole, not through the folder that Execute
            // added the diagram to.
            this.project.RemoveDiagram(newDiagram);
        }

        public override void Redo()
        {
            Execute();
        }

        #endregion
    }
}

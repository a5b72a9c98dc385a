
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Links an existing diagram to an item without adding that diagram to the project.
    /// </summary>
    public class AssignExistingDiagramCommand : Command, IProjectItemLifeCycleCommand, IDiagramItemLifeCycleCommand
    {

        #region Members
        private Project project;
        private Diagram diagram;
        private Diagram assigningDiagram;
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

        public Diagram AssigningDiagram
        {
            get { return assigningDiagram; }
            set { assigningDiagram = value; }
        }
        
        #endregion

        #region Constructors/Destructors

        public AssignExistingDiagramCommand(Project project, Diagram parentDiagram, Diagram assigningDiagram,
            IModelElement item)
            : base(item)
        {
            this.project = project;
            this.diagram = parentDiagram;
            this.assigningDiagram = assigningDiagram;
        }
        #endregion

        #region Methods

        public override Command Execute()
        {
            ((IModelElement)Parameter).AddAssociatedDiagram(this.assigningDiagram);
            return this;
        }

        public override void Undo()
        {
            ((IModelElement)Parameter).RemoveAssociatedDiagram(this.assigningDiagram);
        }

        /// <summary>
        /// Redo runs the add again rather than restoring a saved state.
        /// </summary>
        public override void Redo()
        {
            Execute();
        }

        #endregion
    }
}

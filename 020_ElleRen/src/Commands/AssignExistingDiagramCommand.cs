using ElleRen.Projecting;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    /// <summary>
    /// Represents a command that assigns an external diagram to a diagram item (bidirectionaly).
    /// </summary>
    public class AssignExistingDiagramCommand:Command, IProjectItemLifeCycleCommand, IDiagramItemLifeCycleCommand
    {
        #region Properties

        /// <summary>
        /// The project and the parent diagram are stored but never used by Execute or Undo here.
        /// </summary>
        private Project project;
        //Project to which the diagram is added.
        /// <summary>
        /// Gets or sets a parent project.
        /// </summary>
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        private Diagram diagram;
        // Diagram to which the diagram is added.
        /// <summary>
        /// Gets or sets a parent diagram.
        /// </summary>
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        private Diagram assigningDiagram;
        //The diagram being added.
        /// <summary>
        /// Gets or sets a diagram being assigned.
        /// </summary>
        public Diagram AssigningDiagram
        {
            get { return assigningDiagram; }
            set { assigningDiagram = value; }
        }
        /// <summary>
        /// Creates a new instance of the AssignExistingDiagramCommand class.
        /// </summary>
        /// <param name="project">A project.</param>
        /// <param name="parentDiagram">A parent diagram.</param>
        /// <param name="assigningDiagram">A diagram being assigned.</param>
        /// <param name="item">A diagram item that receives a new associated diagram.</param>
        public AssignExistingDiagramCommand(Project project, Diagram parentDiagram, 
            Diagram assigningDiagram, AbstractDiagramItem item):base(item)
        {
            this.project = project;
            diagram = parentDiagram;
            // The diagram item is passed to the base constructor and read from Parameter.
            this.assigningDiagram = assigningDiagram;
        }
        #endregion

        /// <summary>
        /// Executes a command.
        /// </summary>
        /// <returns>Itself.</returns>
        public override Command Execute()
        {
            ((AbstractDiagramItem)Parameter).AssociatedDiagram = assigningDiagram;
            // Only this one direction of the link is set here; nothing shown updates the assigned
            // diagram.
            return this;
        }
        /// <summary>
        /// Undoes a command.
        /// </summary>
        public override void Undo()
        {
            ((AbstractDiagramItem)Parameter).AssociatedDiagram = null;
        }
        /// <summary>
        /// Redoes a command.
        /// </summary>
        public override void Redo()
        {
            // Redo sets the same assigned diagram again.
            this.Execute();
        }
    }
}

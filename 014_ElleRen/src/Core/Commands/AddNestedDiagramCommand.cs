using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Adds a new diagram nested in a model element (a composite state's submachine, say); undo
    /// takes it out of the project again.
    /// </summary>
    public class AddNestedDiagramCommand : Command, IProjectItemLifeCycleCommand, IProjectTreeChangeCommand
    {
        private readonly Project project;
        private readonly IModelElement parent;

        public Project Project
        {
            get { return project; }
        }

        public Diagram NewDiagram
        {
            get { return (Diagram)Parameter; }
        }

        public AddNestedDiagramCommand(Project project, Diagram newDiagram, IModelElement parent)
            : base(newDiagram)
        {
            this.project = project;
            this.parent = parent;
        }

        public override Command Execute()
        {
            parent.AddNestedDiagrams(new[] { NewDiagram });
            return this;
        }

        public override void Undo()
        {
            parent.NestedDiagrams.Remove(NewDiagram);
            project.RemoveDiagram(NewDiagram);
        }

        public override void Redo()
        {
            Execute();
        }
    }
}

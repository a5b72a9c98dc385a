using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Deletes diagram elements from their diagram, and their model elements from the project
    /// where no other diagram element shows them; a model element shown elsewhere stays. Undo
    /// brings both back.
    /// </summary>
    public class SmartDeleteCommand : StepsCommand, IDiagramItemLifeCycleCommand, IProjectTreeChangeCommand
    {
        private readonly Diagram diagram;

        public Diagram Diagram
        {
            get { return diagram; }
        }

        public List<IConcreteDiagramElement> Items
        {
            get { return (List<IConcreteDiagramElement>)Parameter; }
        }

        public SmartDeleteCommand(IEnumerable<IConcreteDiagramElement> items, Diagram diagram)
            : base(items.Distinct().ToList())
        {
            this.diagram = diagram;
        }

        protected override CombinedCommand BuildSteps()
        {
            Project project = diagram.Project;
            List<IModelElement> unshown = Items.Select(x => x.ModelElement).Where(x => x != null).Distinct()
                .Where(model => !project.FindDiagramElements(x => x.ModelElement == model && !Items.Contains(x)).Any())
                .ToList();
            return new CombinedCommand("SmartDelete",
                new DeleteCommand(Items.Cast<ConcreteDiagramItem>().ToList(), diagram),
                new DeleteFromProjectCommand(unshown, project));
        }
    }
}

/*
 * Adds a fishbone option by creating it, naming it with the project default and registering it. It
 * then links the option to a target edge with a new edge, runs auto-layout around the option and
 * registers that edge. The target edge is either passed in directly or, for an effect, looked up
 * among the effect's relationships.
 */
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Fishbone;
using ElleRen.Core.Projecting;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Commands.ContextCommands;

public class AddFishboneOptionCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
{
    public ConcreteEdge Edge { get; private set; }

    public AddFishboneOptionCommand(ConcreteEdge entity, Diagram diagram, IElementEditor? diagramControl)
        : base(diagram, diagramControl)
    {
        Edge = entity;
    }

    public AddFishboneOptionCommand(IConcreteDiagramElement entity, Diagram diagram, IElementEditor? diagramControl)
        : base(diagram, diagramControl)
    {
        if (entity is ConcreteEdge edge)
        {
            Edge = edge;
        }
        else if (entity is ConcreteEffect effect)
        {
            // For an effect, the target is the first diagram edge among its relationships whose
            // ToItem is the effect itself.
            Edge = effect.Relationships.OfType<ConcreteEdge>().Where(x => x.ToItem == effect).FirstOrDefault()!;
        }
    }

    protected override IConcreteDiagramElement SpecificExecute()
    {
        var option = (ConcreteOption)new Option(Diagram.Project, "").CreateDiagramElement(RectangleF.Empty);
        var name = Diagram.Project.GetDefaultName(option.ModelElement);
        option.Name = name;
        AddCreatedElement(option);
        var edgeModelElement = new Edge(Diagram.Project, "") { FromItem = option.ModelElement, ToItem = Edge.ModelElement };
        var edge = new ConcreteEdge(edgeModelElement) { FromItem = option, ToItem = Edge };
        edge.UpdatePoints(true);

        Diagram.PerformAutoLayout(option);

        AddCreatedElement(edge);
        // The command's result is the new option, not the connecting edge.
        return option;
    }
}

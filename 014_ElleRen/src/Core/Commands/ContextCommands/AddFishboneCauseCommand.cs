/*
 * Adds a fishbone cause to a diagram by creating a cause element under the project's default name.
 * It links the cause to the given edge with a new edge, lays the diagram out around the cause and
 * registers both new elements as created.
 */
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Fishbone;
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.Commands.ContextCommands;

public class AddFishboneCauseCommand(ConcreteEdge entity, Diagram diagram, IElementEditor? diagramControl) : DiagramCreationCommand(diagram, diagramControl), IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
{
    public ConcreteEdge Edge { get; private set; } = entity;

    protected override IConcreteDiagramElement SpecificExecute()
    {
        var cause = (ConcreteCause)new Cause(Diagram.Project, "").CreateDiagramElement(RectangleF.Empty);
        var name = Diagram.Project.GetDefaultName(cause.ModelElement);
        cause.Name = name;
        AddCreatedElement(cause);
        // The model edge and the diagram edge are built side by side, both running from the new
        // cause to the target edge.
        var edgeModelElement = new Edge(Diagram.Project, "") { FromItem = cause.ModelElement, ToItem = Edge.ModelElement };
        var edge = new ConcreteEdge(edgeModelElement) { FromItem = cause, ToItem = Edge };
        edge.UpdatePoints(true);

        Diagram.PerformAutoLayout(cause);

        AddCreatedElement(edge);
        return cause;
    }
}

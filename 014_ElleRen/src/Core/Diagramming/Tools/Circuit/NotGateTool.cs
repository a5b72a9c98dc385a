/*
 * Supplies NOT gate elements: the project names a new NotGate model, which is turned into a
 * ConcreteNotGate, given its default size and returned wrapped in a CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class NotGateTool : EntityTool<ConcreteNotGate>
{
    /// <summary>
    /// The constructor passes canvas, definition and parameters to EntityTool unchanged and adds no
    /// state.
    /// </summary>
    public NotGateTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteNotGate> CreateNewEntity()
    {
        var element =
            new NotGate(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(NotGate), null))
                .CreateTypedDiagramElement(RectangleF.Empty);
        element.SetDefaultSize();

        return new CreationResult<ConcreteNotGate>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteNotGate);
    }

    public override Type GetElementType()
    {
        return typeof(NotGate);
    }
}

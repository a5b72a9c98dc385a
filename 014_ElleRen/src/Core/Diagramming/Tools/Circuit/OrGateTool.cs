/*
 * Creates OR gate elements: an OrGate model named by the project is converted into a
 * ConcreteOrGate, sized to its default and returned in a CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class OrGateTool : EntityTool<ConcreteOrGate>
{
    public OrGateTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteOrGate> CreateNewEntity()
    {
        var element =
            new OrGate(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(OrGate), null))
                .CreateTypedDiagramElement(RectangleF.Empty);
        // SetDefaultSize is applied to the element after it has been built from the empty
        // rectangle and before it leaves the tool.
        element.SetDefaultSize();

        return new CreationResult<ConcreteOrGate>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteOrGate);
    }

    public override Type GetElementType()
    {
        return typeof(OrGate);
    }
}

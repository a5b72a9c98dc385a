/*
 * Creates DFD gate shapes. A DfdGate model element gets the project's default name for its type,
 * and its typed diagram element, built from empty bounds, is given a default size before being
 * returned.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.DataFlow;

namespace ElleRen.Core.Diagramming.Tools.Dfd;

public class GateTool : EntityTool<ConcreteDfdGate>
{
    public GateTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override CreationResult<ConcreteDfdGate> CreateNewEntity()
    {
        ConcreteDfdGate element = new DfdGate(Canvas.Project,
            Canvas.Project.GetDefaultName(typeof(DfdGate), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
        // Sizing follows creation because the element is created from an empty rectangle.
        element.SetDefaultSize();
        return new CreationResult<ConcreteDfdGate>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteDfdGate);
    }

    public override Type GetElementType()
    {
        return typeof(DfdGate);
    }
}

/*
 * Creates DFD process shapes by naming a new DfdProcess with the project's default name, creating
 * its typed diagram element and applying the default size.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.DataFlow;

namespace ElleRen.Core.Diagramming.Tools.Dfd;

public class ProcessTool : EntityTool<ConcreteDfdProcess>
{
    public ProcessTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override CreationResult<ConcreteDfdProcess> CreateNewEntity()
    {
        ConcreteDfdProcess element = new DfdProcess(Canvas.Project,
            Canvas.Project.GetDefaultName(typeof(DfdProcess), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
        element.SetDefaultSize();
        // The result wraps only the element, and GetConcreteElementType and GetElementType report
        // the same two classes used here.
        return new CreationResult<ConcreteDfdProcess>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteDfdProcess);
    }

    public override Type GetElementType()
    {
        return typeof(DfdProcess);
    }
}

/*
 * Creates a SysML done node on the canvas. It builds the model object in the canvas's project with
 * the project's default name for done nodes. It then makes the typed diagram element, starting
 * from empty bounds, and gives it its default size before returning it in a creation result.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2;

public class TerminateTool : EntityTool<ConcreteSysMLDoneNode>
{
    public TerminateTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override CreationResult<ConcreteSysMLDoneNode> CreateNewEntity()
    {
        ConcreteSysMLDoneNode diagramElement = new SysMLDoneNode(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLDoneNode))).CreateTypedDiagramElement(RectangleF.Empty);
        diagramElement.SetDefaultSize();
        return new CreationResult<ConcreteSysMLDoneNode>(diagramElement);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteSysMLTerminateNode);
    }

    public override Type GetElementType()
    {
        // The model type reported here matches the one built in CreateNewEntity.
        return typeof(SysMLDoneNode);
    }
}

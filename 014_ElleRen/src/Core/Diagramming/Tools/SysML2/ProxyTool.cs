/*
 * Adds SysML proxy elements to the canvas. The tool builds a new proxy model object in the
 * canvas's project, named by the project's default-name rule, and turns it into its typed diagram
 * element. It then gives the element its default size and returns it in a creation result.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;

namespace ElleRen.Core.Diagramming.Tools.SysML2;

public class ProxyTool : EntityTool<ConcreteSysMLProxy>
{
    public ProxyTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override CreationResult<ConcreteSysMLProxy> CreateNewEntity()
    {
        // The model object is made first, and the diagram element is derived from it.
        ConcreteSysMLProxy diagramElement = new SysMLProxy(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLProxy))).CreateTypedDiagramElement();
        diagramElement.SetDefaultSize();
        return new CreationResult<ConcreteSysMLProxy>(diagramElement);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteSysMLProxy);
    }

    public override Type GetElementType()
    {
        return typeof(SysMLProxy);
    }
}

/*
 * Adds SysML state definitions to the canvas. A new state definition model object is created in
 * the canvas's project and named by the project's default naming for that type. It becomes a typed
 * diagram element and gets its default size. The getters report the model and diagram types the
 * tool handles.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2;

public class StateDefinitionTool : EntityTool<ConcreteSysMLStateDefinition>
{
    public StateDefinitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override CreationResult<ConcreteSysMLStateDefinition> CreateNewEntity()
    {
        // The element starts with empty bounds, so it gets its size only from the SetDefaultSize
        // call that follows.
        ConcreteSysMLStateDefinition diagramElement = new SysMLStateDefinition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLStateDefinition))).CreateTypedDiagramElement(RectangleF.Empty);
        diagramElement.SetDefaultSize();
        return new CreationResult<ConcreteSysMLStateDefinition>(diagramElement);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteSysMLStateDefinition);
    }

    public override Type GetElementType()
    {
        return typeof(SysMLStateDefinition);
    }
}

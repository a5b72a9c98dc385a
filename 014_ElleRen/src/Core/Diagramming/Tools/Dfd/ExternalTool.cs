/*
 * Creates external-entity shapes for DFD diagrams. It builds a DfdExternal model element under the
 * project's default name and turns it into a default-sized diagram element.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.DataFlow;

namespace ElleRen.Core.Diagramming.Tools.Dfd;

public class ExternalTool : EntityTool<ConcreteDfdExternal>
{
    public ExternalTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override CreationResult<ConcreteDfdExternal> CreateNewEntity()
    {
        ConcreteDfdExternal element = new DfdExternal(Canvas.Project, Canvas.Project.GetDefaultName(typeof(DfdExternal), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
        element.SetDefaultSize();
        return new CreationResult<ConcreteDfdExternal>(element);
    }

    /// <summary>
    /// The concrete diagram type and the model type reported here match the classes created in
    /// CreateNewEntity.
    /// </summary>
    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteDfdExternal);
    }

    public override Type GetElementType()
    {
        return typeof(DfdExternal);
    }
}

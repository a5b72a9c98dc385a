/*
 * Creates DFD data-store shapes. A model element gets the project's default name for data stores,
 * and its typed diagram element is then sized and wrapped in a creation result.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.DataFlow;

namespace ElleRen.Core.Diagramming.Tools.Dfd;

public class DataStoreTool : EntityTool<ConcreteDfdDataStore>
{
    public DataStoreTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    public override CreationResult<ConcreteDfdDataStore> CreateNewEntity()
    {
        ConcreteDfdDataStore element = new DfdDataStore(Canvas.Project,
            Canvas.Project.GetDefaultName(typeof(DfdDataStore), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
        // The element is built from an empty rectangle, so this call gives it its initial size.
        element.SetDefaultSize();
        return new CreationResult<ConcreteDfdDataStore>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteDfdDataStore);
    }

    public override Type GetElementType()
    {
        return typeof(DfdDataStore);
    }
}

/*
 * Lets the canvas create flowchart Data elements. CreateNewEntity builds a Data in the canvas
 * project, using the project's default name for that type, and turns it into a ConcreteData
 * diagram element.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.Flowchart;

public class DataTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : EntityTool<ConcreteData>(canvas, definition, parameters)
{
    #region Overrides of EntityTool<ConcreteData>

    public override CreationResult<ConcreteData> CreateNewEntity()
    {
        ConcreteData newData = new Data(
            Canvas.Project, Canvas.Project.GetDefaultName(typeof(Data)))
            .CreateTypedDiagramElement(RectangleF.Empty);

        // The element was made from RectangleF.Empty, so its size comes only from this call.
        newData.SetDefaultSize();

        return new(newData);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteData);
    }

    public override Type GetElementType()
    {
        return typeof(Data);
    }

    #endregion
}

/*
 * Lets the canvas create flowchart DirectData elements in the same steps as the Data and Decision
 * tools: create the model, wrap it as a ConcreteDirectData, size it and return it in a
 * CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.Flowchart;

public class DirectDataTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : EntityTool<ConcreteDirectData>(canvas, definition, parameters)
{
    #region Overrides of EntityTool<ConcreteDirectData>

    public override CreationResult<ConcreteDirectData> CreateNewEntity()
    {
        ConcreteDirectData newDirectData = new DirectData(
            Canvas.Project, Canvas.Project.GetDefaultName(typeof(DirectData)))
            .CreateTypedDiagramElement(RectangleF.Empty);

        newDirectData.SetDefaultSize();

        return new(newDirectData);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteDirectData);
    }

    /// <summary>
    /// Returns the model type, while GetConcreteElementType returns the diagram element type that
    /// CreateNewEntity hands back.
    /// </summary>
    public override Type GetElementType()
    {
        return typeof(DirectData);
    }

    #endregion
}

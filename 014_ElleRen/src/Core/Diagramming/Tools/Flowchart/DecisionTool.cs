/*
 * Lets the canvas create flowchart Decision elements. The model Decision and its ConcreteDecision
 * diagram element are created together, and the two getters report which type of each kind the
 * tool handles.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.Flowchart;

public class DecisionTool : EntityTool<ConcreteDecision>
{
    #region Constructors

    public DecisionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {
    }

    #endregion

    #region Overrides of EntityTool<ConcreteDecision>

    public override CreationResult<ConcreteDecision> CreateNewEntity()
    {
        // The project supplies the default name for Decision, and the new model object is wrapped
        // at once in its typed diagram element.
        ConcreteDecision newDecision = new Decision(
            Canvas.Project, Canvas.Project.GetDefaultName(typeof(Decision)))
            .CreateTypedDiagramElement(RectangleF.Empty);

        newDecision.SetDefaultSize();

        return new(newDecision);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteDecision);
    }

    public override Type GetElementType()
    {
        return typeof(Decision);
    }

    #endregion
}

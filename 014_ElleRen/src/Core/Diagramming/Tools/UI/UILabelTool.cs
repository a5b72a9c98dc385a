/*
 * Builds labels on the canvas, turning a project-named label model into its concrete diagram
 * element with an empty starting rectangle.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI;
public class UILabelTool : UIObjectTool<ConcreteLabel>
{
    public UILabelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {

    }

    /// <summary>
    /// Both the model and its name come from Canvas.Project.
    /// </summary>
    protected override ConcreteLabel CreateNewUIObject()
    {
        return new UILabel(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UILabel), (Stereotype)""))
            .CreateTypedDiagramElement(RectangleF.Empty);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteLabel);
    }

    /// <summary>
    /// Reports the model type, while GetConcreteElementType reports the element type.
    /// </summary>
    public override Type GetElementType()
    {
        return typeof(UILabel);
    }
}

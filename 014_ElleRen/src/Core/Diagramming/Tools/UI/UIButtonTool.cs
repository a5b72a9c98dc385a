/*
 * Supplies the button tool: it builds a fresh button model with a project-default name and wraps
 * it in its diagram element.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI;
public class UIButtonTool : UIObjectTool<ConcreteButton>
{
    public UIButtonTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {

    }            

    /// <summary>
    /// The element starts from an empty rectangle, at the origin with zero width and height.
    /// </summary>
    protected override ConcreteButton CreateNewUIObject()
    {
        return new UIButton(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UIButton), (Stereotype)"")).CreateTypedDiagramElement(RectangleF.Empty);
    }

    /// <summary>
    /// Matches the type returned by CreateNewUIObject.
    /// </summary>
    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteButton);
    }

    public override Type GetElementType()
    {
        return typeof(UIButton);
    }
}

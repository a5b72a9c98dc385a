/*
 * Lets the canvas place check boxes: each new object is a check box model named by the project,
 * returned as its typed diagram element.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI;
public class UICheckBoxTool : UIObjectTool<ConcreteCheckBox>
{
    public UICheckBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {

    }

    /// <summary>
    /// The name is requested for the UICheckBox type, so it follows that type's naming.
    /// </summary>
    protected override ConcreteCheckBox CreateNewUIObject()
    {
        return new UICheckBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UICheckBox), (Stereotype)""))
            .CreateTypedDiagramElement(RectangleF.Empty);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteCheckBox);
    }

    /// <summary>
    /// Must stay the model type built above.
    /// </summary>
    public override Type GetElementType()
    {
        return typeof(UICheckBox);
    }
}

/*
 * Drives group box creation: a group box model named through the project yields the concrete group
 * box element this tool places.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI;
public class UIGroupBoxTool : UIObjectTool<ConcreteGroupBox>
{
    public UIGroupBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {

    }

    /// <summary>
    /// The default name is looked up for UIGroupBox with an empty stereotype.
    /// </summary>
    protected override ConcreteGroupBox CreateNewUIObject()
    {
        return new UIGroupBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UIGroupBox), (Stereotype)""))
            .CreateTypedDiagramElement(RectangleF.Empty);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteGroupBox);
    }

    /// <summary>
    /// Kept in step with the class constructed in CreateNewUIObject.
    /// </summary>
    public override Type GetElementType()
    {
        return typeof(UIGroupBox);
    }
}

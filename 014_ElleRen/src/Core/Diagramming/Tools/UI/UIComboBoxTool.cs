/*
 * Provides the combo box tool, creating a project-named combo box model and handing back its
 * concrete diagram element, sized from nothing.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI;
public class UIComboBoxTool : UIObjectTool<ConcreteComboBox>
{
    public UIComboBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {

    }

    /// <summary>
    /// The project must already be set on Canvas, since both construction and naming read it.
    /// </summary>
    protected override ConcreteComboBox CreateNewUIObject()
    {
        return new UIComboBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UIComboBox), (Stereotype)""))
            .CreateTypedDiagramElement(RectangleF.Empty);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteComboBox);
    }

    /// <summary>
    /// Must agree with the model class constructed above.
    /// </summary>
    public override Type GetElementType()
    {
        return typeof(UIComboBox);
    }
}

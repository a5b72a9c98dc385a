/*
 * Creates grids for the canvas: a grid model receives a default project name and is turned into
 * its typed diagram element.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.UI;
public class UIGridTool : UIObjectTool<ConcreteGrid>
{
    public UIGridTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
    {

    }

    /// <summary>
    /// RectangleF.Empty gives the new element zero size at the origin.
    /// </summary>
    protected override ConcreteGrid CreateNewUIObject()
    {
        return new UIGrid(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UIGrid), (Stereotype)""))
            .CreateTypedDiagramElement(RectangleF.Empty);
    }

    /// <summary>
    /// Pairs with GetElementType: diagram element type versus model type.
    /// </summary>
    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteGrid);
    }

    public override Type GetElementType()
    {
        return typeof(UIGrid);
    }
}

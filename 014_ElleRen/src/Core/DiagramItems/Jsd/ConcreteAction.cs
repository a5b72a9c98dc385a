using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Jsd;

/// <summary>
/// Box of a JSD structure diagram action: a rectangle with its name, marked in its top right
/// corner with "o" when it is a selection and "*" when it is an iteration.
/// </summary>
[Serializable]
public class ConcreteAction : ConcreteShapedEntity<Action>
{
    protected ConcreteAction()
    {
    }

    public ConcreteAction(Action item) : base(item)
    {
    }

    public ConcreteAction(Action item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 50);
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        base.DrawElement(drawer, param);
        string marker = ModelElement.ActionType switch
        {
            ActionType.Selection => "o",
            ActionType.Iteration => "*",
            _ => null
        };
        if (marker != null)
        {
            RectangleF b = Bounds;
            drawer.DrawString(marker, Style.TextStyle, Rectangle.Round(new RectangleF(b.Right - 14, b.Y + 1, 12, 14)));
        }
    }
}

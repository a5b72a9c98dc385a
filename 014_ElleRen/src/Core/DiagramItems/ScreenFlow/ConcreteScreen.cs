using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

/// <summary>
/// A screen in a screen flow: a box with the screen's name.
/// </summary>
[Serializable]
public class ConcreteScreen : ConcreteShapedEntity<Screen>
{
    protected ConcreteScreen()
    {
    }

    public ConcreteScreen(Screen item) : base(item)
    {
    }

    public ConcreteScreen(Screen item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 160, 120);
    }
}

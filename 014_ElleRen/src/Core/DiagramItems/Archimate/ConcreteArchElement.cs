using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Archimate;

/// <summary>
/// Diagram shape of an ArchiMate element: a box holding the name, with rounded corners for the
/// behaviour elements; elements nest in it as the model element allows. The layer's colours come
/// from the style of the element's stereotype (business, application, technology ...).
/// </summary>
[Serializable]
public abstract class ConcreteArchElement<T> : ConcreteShapedEntity<T> where T : class, IModelElement
{
    protected ConcreteArchElement()
    {
    }

    protected ConcreteArchElement(T item) : base(item)
    {
    }

    protected ConcreteArchElement(T item, RectangleF bounds) : base(item, bounds)
    {
    }

    protected virtual bool IsRounded => false;

    public override bool IsContainer => ModelElement != null && ModelElement.IsContainer;

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 55);
    }

    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return IsRounded ? DrawingUtils.GetRoundRectPath(bounds, 10) : ShapeLibrary.GetRectanglePath(bounds);
    }
}

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Common;

/// <summary>
/// A box-like diagram element drawn as one outline (GetShapePath) with shadow, background and
/// border, with its name in it: the base of the symbol kinds that differ by their outline only.
/// </summary>
[Serializable]
public abstract class ConcreteShapedEntity<T> : ConcreteEntity<T> where T : class, IModelElement
{
    protected ConcreteShapedEntity()
    {
    }

    protected ConcreteShapedEntity(T item) : base(item)
    {
    }

    protected ConcreteShapedEntity(T item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 60);
    }

    /// <summary>
    /// The element's outline within the given bounds; a rectangle unless the kind draws another.
    /// </summary>
    protected virtual GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetRectanglePath(bounds);
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        RectangleF rect = Bounds;
        using GraphicsPath path = GetShapePath(rect);
        drawer.DrawPathShadow(style, path, rect);
        drawer.DrawPathBackground(style, path, rect);
        drawer.DrawPathBorder(style, path, rect);
        DrawName(drawer, param);
    }

    protected override GraphicsPath GetElementOutlinePath()
    {
        return GetShapePath(Bounds);
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }
}

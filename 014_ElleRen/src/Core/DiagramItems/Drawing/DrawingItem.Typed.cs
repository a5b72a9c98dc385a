using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Drawing;

/// <summary>
/// Diagram element of a drawing shape of model type T: the shape's outline (GetGraphicsPath) and
/// the model's text inside it.
/// </summary>
[Serializable]
public abstract class DrawingItem<T> : ConcreteEntity<T>, IConcreteDrawingElement where T : class, IDrawingModelElement
{
    protected DrawingItem()
    {
    }

    protected DrawingItem(T item) : base(item)
    {
    }

    protected DrawingItem(T item, RectangleF bounds) : base(item, bounds)
    {
    }

    public string Text => ModelElement?.Text;

    /// <summary>
    /// The shape's outline; the bounds' rectangle unless the shape draws another.
    /// </summary>
    public virtual GraphicsPath GetGraphicsPath()
    {
        return ShapeLibrary.GetRectanglePath(Bounds);
    }

    public DiagramNavigableField GetTextField()
    {
        return new DiagramNavigableField(this, null, "Text", Text, Rectangle.Round(Bounds), Style.TextStyle.Font) { MultilineText = true };
    }

    /// <summary>
    /// The outline as polygons, one per closed figure of GetGraphicsPath, curves flattened.
    /// </summary>
    public List<List<PointF>> GetPolygons()
    {
        var polygons = new List<List<PointF>>();
        using GraphicsPath path = (GraphicsPath)GetGraphicsPath().Clone();
        path.Flatten();
        using var iterator = new GraphicsPathIterator(path);
        using var figure = new GraphicsPath();
        while (iterator.NextSubpath(figure, out _) > 0)
        {
            polygons.Add(new List<PointF>(figure.PathPoints));
            figure.Reset();
        }
        return polygons;
    }

    protected override GraphicsPath GetElementOutlinePath()
    {
        return GetGraphicsPath();
    }

    /// <summary>
    /// Draws the outline with shadow, background and border, then the text.
    /// </summary>
    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        RectangleF bounds = Bounds;
        using GraphicsPath path = GetGraphicsPath();
        drawer.DrawPathShadow(style, path, bounds);
        drawer.DrawPathBackground(style, path, bounds);
        drawer.DrawPathBorder(style, path, bounds);
        DrawText(drawer);
    }

    /// <summary>
    /// Draws the model's text in the bounds, when it has one.
    /// </summary>
    protected void DrawText(DiagramDrawer drawer)
    {
        if (!string.IsNullOrEmpty(Text))
        {
            drawer.DrawString(Text, Style.TextStyle, Rectangle.Round(Bounds));
        }
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }
}

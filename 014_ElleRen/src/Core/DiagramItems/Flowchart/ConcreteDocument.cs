using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart shape of a Document, drawn as a page with a wavy bottom edge with its name inside.
/// </summary>
[Serializable]
public class ConcreteDocument : ConcreteShapedEntity<Document>
{
    protected ConcreteDocument()
    {
    }

    public ConcreteDocument(Document item) : base(item)
    {
    }

    public ConcreteDocument(Document item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 120, 80);
    }

    /// <summary>
    /// Drawn as a page with a wavy bottom edge.
    /// </summary>
    protected override GraphicsPath GetShapePath(RectangleF bounds)
    {
        return ShapeLibrary.GetDocumentPartShape(bounds);
    }
}

/*
 * Diagram shape of a behavior-tree atomic composition. ConcreteEntity supplies placement and
 * persistence. This class marks the shape as a container, gives a new box its default size, and
 * paints it as shadow, background and border, in that order, so each layer lies over the one
 * before.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

/// <summary>
/// Diagram shape of an AtomicComposition: a bordered box holding the nodes that stack inside it.
/// </summary>
[Serializable]
public class ConcreteAtomicComposition : ConcreteEntity<AtomicComposition>
{
    protected ConcreteAtomicComposition()
    {
    }

    public ConcreteAtomicComposition(AtomicComposition item) : base(item)
    {
    }

    public ConcreteAtomicComposition(AtomicComposition item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override bool IsContainer => true;

    public override RectangleF GetDefaultBounds()
    {
        // A composition placed without given bounds starts at the origin, 180 wide and 100 high.
        return new RectangleF(0, 0, 180, 100);
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        drawer.DrawRectangleShadow(Style, Bounds);
        drawer.DrawRectangleBackground(Style, Bounds);
        drawer.DrawRectangleBorder(Style, Bounds);
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }
}

/*
 * Draws a decision node as a rounded diamond that fills its bounds, painted in layers; its load
 * and save overrides read and write nothing.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Decision node drawn as a rounded diamond that fills Bounds, as the merge node is; it saves no
/// details of its own.
/// </summary>
public class ConcreteSysMLDecisionNode : ConcreteLabeledElement<SysMLDecisionNode>
{
    public ConcreteSysMLDecisionNode()
    {
    }

    public ConcreteSysMLDecisionNode(SysMLDecisionNode item) : base(item)
    {
    }

    public ConcreteSysMLDecisionNode(SysMLDecisionNode item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        // A 40 by 40 square at the origin, so by default the diamond's two diagonals are equal.
        return new RectangleF(0, 0, 40, 40);
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(Style);
        // One path, shaped by the style's rounding, serves the shadow, background and border, so
        // all three outline the same diamond.
        var path = ShapeLibrary.GetRoundedDiamond(Bounds, style.RoundingModifier);
        DrawFieldSelection(drawer, param);
        // Shadow first, then background, then border, so each later layer paints over the earlier
        // ones.
        drawer.DrawPathShadow(style, path, Bounds);
        drawer.DrawPathBackground(style, path, Bounds);
        drawer.DrawPathBorder(style, path, Bounds);
        // The name comes last so the filled diamond does not hide it.
        DrawName(drawer, param);
    }
}

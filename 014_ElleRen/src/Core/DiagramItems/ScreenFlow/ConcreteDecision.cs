/*
 * Draws a diagram entity as a diamond and supplies its default size, layout and border geometry
 * for the shared entity base. The drawing style picks a rounded diamond path or a plain diamond
 * polygon, and either way the shadow, background and border are drawn in that order before the
 * name. Border points for connections are measured on a diamond inside the margin bounds, while
 * the outline path uses the full bounds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Drawing;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

[System.Serializable]
public class ConcreteDecision : ConcreteEntity<Decision>
{
    protected ConcreteDecision() { }

    public ConcreteDecision(Decision item) : base(item) { }

    public ConcreteDecision(Decision item, RectangleF bounds) : base(item, bounds) { }

    public override RectangleF GetDefaultBounds()
    {
        // A new decision is 110 wide and 100 high, anchored at the origin.
        return new RectangleF(0, 0, 110, 100);
    }

    public override void SaveDetails(SimXmlWriter sxw)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        RectangleF bounds = Bounds;

        // A rounding modifier of zero selects the sharp polygon; any other value, negative
        // included, goes through the rounded path.
        if (style.RoundingModifier != 0.0f)
        {
            GraphicsPath gp = ShapeLibrary.GetRoundedDiamond(bounds, style.RoundingModifier);

            // Shadow goes first so the background covers its inner part, and the border is drawn
            // last so the fill cannot hide it.
            drawer.DrawPathShadow(style, gp, bounds);
            drawer.DrawPathBackground(style, gp, bounds);
            drawer.DrawPathBorder(style, gp, bounds);
        }
        else
        {
            PointF[] points = ShapeLibrary.GetDiamondShapePoints(bounds);

            drawer.DrawPolygonShadow(style, points, bounds);
            drawer.DrawPolygonBackground(style, points, bounds);
            drawer.DrawPolygonBorder(style, points, bounds);
        }

        // The name is drawn after the shape so the text sits on top of the filled diamond.
        DrawName(drawer, param);
    }

    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
        return CalculateStandardCenterLayout(drawer);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    protected override Point GetUnrotatedPointOnBorder(double perimeterPosition)
    {
        // Uses the margin bounds rather than Bounds, so connection points lie on the inset
        // diamond.
        return PathUtils.GetPointOnDiamond(GetMarginBounds(), perimeterPosition);
    }

    protected override Point GetUnrotatedPointOnBorder(double perimeterPosition, double absolutePosition)
    {
        return PathUtils.GetPointOnDiamond(GetMarginBounds(), perimeterPosition, absolutePosition);
    }

    protected override GraphicsPath GetElementOutlinePath()
    {
        return ShapeLibrary.GetDiamondShape(Bounds);
    }
}

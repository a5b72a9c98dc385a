/*
 * Draws a SysML parameter as a small square outside its owner's border, with an arrow showing the
 * feature direction. Each constructor sets the outside alignment. ApplyBoundsConstraints holds one
 * dimension at 25 times the cap size, and the side the element sits on decides which dimension
 * that is. DrawElement draws the square, the stereotypes and the tagged values, then the arrow,
 * then the name. The arrow's orientation comes from BorderSide and is flipped for outputs;
 * input-output parameters get a head at each end.
 */
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLParameter : ConcreteBorderNamedElement<SysMLParameter>
{
    #region Constructors

    public ConcreteSysMLParameter()
    {
        BorderElementAlignment = BorderElementAlignment.Outside;
    }

    public ConcreteSysMLParameter(SysMLParameter item)
        : base(item)
    {
        BorderElementAlignment = BorderElementAlignment.Outside;
    }

    public ConcreteSysMLParameter(SysMLParameter item, RectangleF bounds)
        : base(item, bounds)
    {
        BorderElementAlignment = BorderElementAlignment.Outside;
    }

    #endregion

    #region Drawing

    public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 25f, 25f);

    /// <summary>
    /// No details of its own are read, and the base implementation is not called.
    /// </summary>
    public override void LoadItemDetails(SimXmlReader reader, XElement? elem)
    {
    }

    /// <summary>
    /// Likewise nothing is written, which matches the empty loader.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var bounds = Bounds;
        DrawRectangle(drawer, param, bounds, 5, false);

        DrawStereotypes(drawer, param);
        DrawTaggedValues(drawer, param);

        DrawArrow(drawer, param, bounds);

        DrawName(drawer, param);
    }

    /// <summary>
    /// Holds the thickness across the border at 25 times the cap size and lets the length grow to
    /// at least that value. A difference that rounds to zero counts as equal, and this is how a
    /// change of side is caught. With cap size 1, an element of 25 by 60 moved onto the top side
    /// has its width equal to 25 and its height not, so it becomes 60 by 25 instead of being
    /// squashed.
    /// </summary>
    public override void ApplyBoundsConstraints()
    {
        const float defaultWidth = 25f;

        var bounds = Bounds;

        var capSize = Style.CapSize;

        var baseWidth = defaultWidth * capSize;

        if (BorderSide == BorderElementPosition.Top || BorderSide == BorderElementPosition.Bottom)
        {
            if (Math.Abs(Math.Round(bounds.Width - baseWidth)) == 0 &&
                Math.Abs(Math.Round(bounds.Height - baseWidth)) != 0)
                SetBoundsWithoutRecalculation(
                    new RectangleF(bounds.Location, new SizeF(Math.Max(bounds.Height, baseWidth), baseWidth)), true);
            else
                SetBoundsWithoutRecalculation(
                    new RectangleF(bounds.Location, new SizeF(Math.Max(bounds.Width, baseWidth), baseWidth)), true);
        }
        else
        {
            // Mirror case for the left and right sides: an element of 60 by 25 becomes 25 by 60
            // and keeps its length. Otherwise the width is set to the base value and the height is
            // kept at no less than the base.
            if (Math.Abs(Math.Round(bounds.Width - baseWidth)) != 0 &&
                Math.Abs(Math.Round(bounds.Height - baseWidth)) == 0)
                SetBoundsWithoutRecalculation(
                    new RectangleF(bounds.Location, new SizeF(baseWidth, Math.Max(bounds.Width, baseWidth))), true);
            else
                SetBoundsWithoutRecalculation(
                    new RectangleF(bounds.Location, new SizeF(baseWidth, Math.Max(bounds.Height, baseWidth))), true);
        }
    }

    /// <summary>
    /// Draws a shaft between points inset 3 from two opposite edges, plus an arrowhead at p1 whose
    /// barbs start one third of the way along. For a 25 by 25 element at the origin with a
    /// horizontal direction, p1 is (3, 12.5), p2 is (22, 12.5) and the barbs start at (8.33, 6.25)
    /// and (8.33, 18.75).
    /// </summary>
    private void DrawArrow(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
    {
        if (ModelElement.FeatureDirection == SysMLFeatureDirection.Unspecified)
            return;

        var style = param.GetStyle(Style);

        PointF p1, p2, p3, p4, p5, p6;
        var dir = BorderSide;
        // Outputs reverse the side, so the head lands on the opposite end from where an input on
        // the same side would put it.
        if (ModelElement.FeatureDirection == SysMLFeatureDirection.Output)
        {
            if (dir == BorderElementPosition.Left)
                dir = BorderElementPosition.Right;
            else if (dir == BorderElementPosition.Right)
                dir = BorderElementPosition.Left;
            else if (dir == BorderElementPosition.Top)
                dir = BorderElementPosition.Bottom;
            else if (dir == BorderElementPosition.Bottom)
                dir = BorderElementPosition.Top;
        }

        if (dir == BorderElementPosition.Left || dir == BorderElementPosition.Right)
        {
            p1 = new PointF(bounds.X + 3, bounds.Y + bounds.Height / 2);
            p2 = new PointF(bounds.Right - 3, bounds.Y + bounds.Height / 2);
            p3 = new PointF(bounds.X + bounds.Width / 3, bounds.Y + bounds.Height / 4);
            p4 = new PointF(bounds.X + bounds.Width / 3, bounds.Y + (bounds.Height / 4) * 3);
            p5 = new PointF(bounds.X + (bounds.Width / 3) * 2, bounds.Y + bounds.Height / 4);
            p6 = new PointF(bounds.X + (bounds.Width / 3) * 2, bounds.Y + (bounds.Height / 4) * 3);
            // The swaps move the head from the left end to the right end, so an input on the Left
            // side points right.
            if (dir == BorderElementPosition.Left)
            {
                ObjectUtils.Swap(ref p2, ref p1);
                ObjectUtils.Swap(ref p5, ref p3);
                ObjectUtils.Swap(ref p6, ref p4);
            }
        }
        else
        {
            p1 = new PointF(bounds.X + bounds.Width / 2, bounds.Y + 3);
            p2 = new PointF(bounds.X + bounds.Width / 2, bounds.Bottom - 3);
            p3 = new PointF(bounds.X + bounds.Width / 4, bounds.Y + bounds.Height / 3);
            p4 = new PointF(bounds.X + (bounds.Width / 4) * 3, bounds.Y + bounds.Height / 3);
            p5 = new PointF(bounds.X + bounds.Width / 4, bounds.Y + (bounds.Height / 3) * 2);
            p6 = new PointF(bounds.X + (bounds.Width / 4) * 3, bounds.Y + (bounds.Height / 3) * 2);
            // On the Top side the head moves to the bottom end and points down.
            if (dir == BorderElementPosition.Top)
            {
                ObjectUtils.Swap(ref p2, ref p1);
                ObjectUtils.Swap(ref p5, ref p3);
                ObjectUtils.Swap(ref p6, ref p4);
            }
        }

        var pen = style.Border.BorderPen;
        drawer.DrawLine(pen, p1, p2);

        drawer.DrawLine(pen, p3, p1);
        drawer.DrawLine(pen, p4, p1);

        // Input-output adds a second head at p2 using the two-thirds barb points; dir is not
        // flipped in this case.
        if(ModelElement.FeatureDirection == SysMLFeatureDirection.InputOutput)
        {
            drawer.DrawLine(pen, p5, p2);
            drawer.DrawLine(pen, p6, p2);
        }
    }

    #endregion
}

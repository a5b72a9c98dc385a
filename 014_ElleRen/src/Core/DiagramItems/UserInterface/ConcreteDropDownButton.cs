/*
 * Draws a drop-down button as a rounded rectangle with a strip on the right, 20 × CapSize wide,
 * that holds a separator line and a downward triangle. Layout cuts that strip from the name bounds
 * so the caption stays clear of the arrow, and auto size adds the strip's width back onto the base
 * size.
 */
using System;
using System.Drawing;
using System.Xml.Linq;

using SI = global::ElleRen;

using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface;

[Serializable()]
public class ConcreteDropDownButton : ConcreteUIObject
{
    /// <summary>
    /// Width of the arrow strip before it is scaled by the style's CapSize. Drawing, layout and
    /// auto size all use this same scaled value.
    /// </summary>
    const float buttonWidth = 20;

    /// <exclude/> <summary>Protected constructor that requires all objects derived from
    /// ConcreteDiagramElement to have a custom deserialization constructor.
    /// </summary>
    protected ConcreteDropDownButton()
    { }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/Constructor/Standard[@For="ConcreteDropDownButton"]'/>
    public ConcreteDropDownButton(UIDropDownButton obj) : base(obj)
    { }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/Constructor/Bounds[@For="ConcreteDropDownButton"]'/>
    public ConcreteDropDownButton(UIDropDownButton obj, RectangleF bounds) : base(obj, bounds)
    { }

    public override RectangleF GetDefaultBounds()
    {
        // Default size when no bounds are given: 180 wide by 30 high.
        return new RectangleF(0, 0, 180, 30);
    }

    protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var button = (UIDropDownButton)ModelElement;

        RectangleF _bounds = Bounds;
        // Base rounding of 4 plus the style's modifier, clamped so it is never negative and then
        // truncated: a modifier of -1.5 gives 2.5, which becomes 2.
        int _rounding = (int)Math.Max(0, 4f + style.RoundingModifier);

        var path = DrawingUtils.GetRoundRectPath(Bounds, _rounding);

        drawer.DrawPathShadow(style, path, Bounds);

        drawer.DrawPathBackground(style, path, Bounds);

        drawer.DrawPathBorder(style, path, Bounds);

        float width = buttonWidth * style.CapSize;
        // The strip spans the full height at the right edge. Example: bounds (0,0,180,30) with
        // CapSize 1 give (160,0,20,30).
        var buttonBounds = new RectangleF(_bounds.Right - width, _bounds.Y, width, _bounds.Height);
        // The separator is inset from the top and bottom by twice the border width plus 2. With a
        // border of 1 on a 30-high button at Y 0, it runs from y 4 to y 26.
        drawer.DrawLine(style, new PointF(_bounds.Right - width,
            _bounds.Y + style.Border.BorderWidth * 2f + 2.0f),
            new PointF(_bounds.Right - width, _bounds.Bottom - style.Border.BorderWidth * 2f - 2.0f));

        // Draw the button
        PointF[] points = new PointF[]
                          {new PointF(buttonBounds.X + 3, buttonBounds.Y + buttonBounds.Height * 0.375f),
                           new PointF(buttonBounds.Right - 2, buttonBounds.Y + buttonBounds.Height * 0.375f),
                           new PointF(buttonBounds.X + buttonBounds.Width / 2,
                                      buttonBounds.Y + buttonBounds.Height * 0.625f)
                          };

        // The triangle's top edge runs from 3 units inside the left of the strip to 2 units inside
        // its right, at 37.5% of the height. Its tip is centred at 62.5%, so on a 30-high button
        // it lies between y 11.25 and y 18.75.
        drawer.FillPolygon(style.TextStyle.Brush, points);

        // Draw the name
        DrawNameCaption(drawer, param, Name, NameBounds);

        // Draw the grayed state for an interface that is disabled
        if (button.Disabled)
        {
            // Draw the greyed area
            drawer.FillPath(new SolidBrush(Color.FromArgb(128, Color.Gray)), path);
        }
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/CalculateLayoutInternal'/>
    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
        // The base layout runs first, and then NameBounds is overwritten with the padded bounds
        // minus the strip width.
        var lci = base.CalculateLayoutInternal(drawer);

        var style = Style;
        float width = buttonWidth * style.CapSize;

        // Get the drawing area bounds
        RectangleF bounds = DrawingUtils.DeflateRectangle(Bounds, style.Padding, new SizeF());
        bounds.Width -= width;
        NameBounds = bounds;

        return lci;
    }


    /// <include type='class' file='Doc/FileProcessingFunctions.xml' path='Object[@For="Set"]'/>
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/GetAutoSize' />
    public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0,
                                           bool useCurrentSizeAsDefault = false)
    {
        var baseSize = base.GetAutoSize(drawer, includeNested, maxWidth, useCurrentSizeAsDefault);
        // Only the width grows, by the scaled strip width. The height from the base size is kept
        // as it is.
        baseSize.Width += buttonWidth * Style.CapSize;

        return baseSize;
    }
}

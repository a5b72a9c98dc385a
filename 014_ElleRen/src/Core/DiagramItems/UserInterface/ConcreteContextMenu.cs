/*
 * Draws a context menu as a rounded callout whose tail points out of the side chosen on the model,
 * with its items drawn as a horizontal or vertical series of buttons. CalculateLayoutInternal
 * stores the button rectangles in buttonsBounds, and GetHotArea hit-tests points against that
 * stored list, so hot areas follow the latest layout pass and not the latest draw. GetAutoSize
 * estimates a size from the measured item texts, the name and the cap size. Dropping a graphic
 * onto the element builds and runs a SetMultiGraphicIconCommand on the model, using the grip the
 * graphic was dropped over.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

using GarreTix.Common.Drawing;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

using SI = global::ElleRen;

namespace ElleRen.Core.DiagramItems.UserInterface;

[Serializable()]
public class ConcreteContextMenu : ConcreteUIObject
{
    /// <summary>
    /// Button rectangles from the last layout pass in which the menu had items, in the same order
    /// as contextMenu.Items. GetHotArea uses each rectangle's index as its grip index, so this
    /// order must stay the same as the item order.
    /// </summary>
    private List<RectangleF> buttonsBounds = new List<RectangleF>();


    /// <exclude/> <summary>Protected constructor that requires all objects derived from
    /// ConcreteDiagramElement to have a custom deserialization constructor.
    /// </summary>
    protected ConcreteContextMenu()
    { }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/Constructor/Standard[@For="ConcreteContextMenu"]'/>
    public ConcreteContextMenu(UIContextMenu obj) : base(obj)
    { }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/Constructor/Bounds[@For="ConcreteContextMenu"]'/>
    public ConcreteContextMenu(UIContextMenu obj, RectangleF bounds) : base(obj, bounds)
    { }

    public override RectangleF GetDefaultBounds()
    {
        return base.GetDefaultBounds();
    }

    protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var contextMenu = (UIContextMenu)ModelElement;

        RectangleF _bounds = Bounds;

        // The rounding modifier is clamped so it is never negative: a modifier of -3 gives 0 and a
        // modifier of 5 gives 5.
        float _rounding = Math.Max(0, 0 + style.RoundingModifier);

        // The callout tail length scales with the style's cap size; with CapSize 1 the tail
        // reaches 15 units outside the bounds.
        float _capSize = 15 * style.CapSize;

        // Calculate the path of the element in absolute coordinates
        GraphicsPath path;
        // The tail tip sits on the middle of the chosen side, pushed outward by the cap size. Any
        // Side value other than Left, Right or Top falls to the default branch and puts the tail
        // below. Example: bounds (0,0,100,40) with a cap of 15 and Side.Left gives a tip at
        // (-15,20).
        switch (contextMenu.Side)
        {
            case Side.Left:
                path = DrawingUtils.GetRoundRectCalloutPath(_bounds, new PointF(_bounds.X - _capSize, _bounds.Top + _bounds.Height / 2), _rounding, _capSize);
                break;
            case Side.Right:
                path = DrawingUtils.GetRoundRectCalloutPath(_bounds, new PointF(_bounds.Right + _capSize, _bounds.Top + _bounds.Height / 2), _rounding, _capSize);
                break;
            case Side.Top:
                path = DrawingUtils.GetRoundRectCalloutPath(_bounds, new PointF(_bounds.X + _bounds.Width / 2, _bounds.Top - _capSize), _rounding, _capSize);
                break;
            default:
                path = DrawingUtils.GetRoundRectCalloutPath(_bounds, new PointF(_bounds.X + _bounds.Width / 2, _bounds.Bottom + _capSize), _rounding, _capSize);
                break;
        }

        // Shadow, background and border are drawn in that order, so the fill covers the shadow and
        // the border stays visible on top of the fill.
        drawer.DrawPathShadow(style, path, _bounds);

        drawer.DrawPathBackground(style, path, _bounds);

        drawer.DrawPathBorder(style, path, _bounds);

        // Draw the name
        if (IsNameDisplayed)
        {
            DrawNameCaption(drawer, param, Name, NameBounds);
        }

        // The buttons go in the padded area. When the name is shown, that area starts at the
        // bottom of the name and loses the name's height.
        RectangleF bounds = DrawingUtils.DeflateRectangle(_bounds, style.Padding, new SizeF());
        if (IsNameDisplayed)
        {
            bounds.Y = NameBounds.Bottom;
            bounds.Height = bounds.Height - NameBounds.Height;
        }

        // Draw buttons
        if (contextMenu.Items.Count > 0)
        {
            var renderer = new CommonPartRenderer(drawer, param);
            // The alternate style is passed with the main style to the renderer, which gets both
            // to draw the button series.
            var alternateStyle = style.GetAlternateStyle();

            if (contextMenu.Orientation == Orientation.Horizontal)
            {
                renderer.DrawHorizontalButtonSeries(this, contextMenu.Items, style, alternateStyle, bounds);
            }
            else
            {
                renderer.DrawVerticalButtonSeries(this, contextMenu.Items, style, alternateStyle, bounds);
            }
        }

        // Draw the grayed state for an interface that is disabled
        if (contextMenu.Disabled)
        {
            // Draw the greyed area
            drawer.FillPath(new SolidBrush(Color.FromArgb(128, Color.Gray)), path);
        }
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/CalculateLayoutInternal'/>
    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
        // The info from the standard top layout is returned unchanged; this override only adds the
        // button rectangles.
        var lci = CalculateStandardTopLayout(drawer);

        var style = Style;

        // Get the drawing area bounds
        RectangleF bounds = Bounds;
        // The button area starts below the name when it is shown, matching the vertical shift that
        // DrawUIElement applies.
        if (IsNameDisplayed)
        {
            bounds.Y = NameBounds.Bottom;
            bounds.Height = bounds.Height - NameBounds.Height;
        }

        var contextMenu = (UIContextMenu)ModelElement;

        if (contextMenu.Items.Count > 0)
        {
            // The renderer is used here only for its Get...ButtonSeries methods, whose returned
            // rectangles replace buttonsBounds.
            var renderer = new CommonPartRenderer(drawer, new DrawingParameters(false, false, false));
            var alternateStyle = Style.GetAlternateStyle();

            if (contextMenu.Orientation == Orientation.Horizontal)
            {
                buttonsBounds = renderer.GetHorizontalButtonSeries(contextMenu.Items, style, alternateStyle, bounds);
            }
            else
            {
                buttonsBounds = renderer.GetVerticalButtonSeries(contextMenu.Items, style, alternateStyle, bounds);
            }
        }

        return lci;
    }

    /// <include type='class' file='Doc/FileProcessingFunctions.xml' path='Object[@For="Save"]'/>
    public override void SaveDetails(SimXmlWriter sxw)
    {
    }

    /// <include type='class' file='Doc/FileProcessingFunctions.xml' path='Object[@For="Set"]'/>
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    /// <include type='class' file='Doc/FileProcessingFunctions.xml' path='Object[@For="Load"]'/>
    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/GetAutoSize' />
    public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0,
                                           bool useCurrentSizeAsDefault = false)
    {
        var mode = (UIContextMenu)ModelElement;

        var style = Style;
        var buttons = mode.Items;

        // The name row is the name font height plus 2, or 0 when the name is hidden, so a hidden
        // name adds no height.
        int nameTextHeight = IsNameDisplayed ? (style.NameStyle.Font.Height + 2) : 0;

        // Height calculation
        int textHeight;
        float height;
        // Vertical menus stack one row per item. Example: 3 items with font height 13 give a text
        // height of 15; with 4 units of vertical field padding each row is 19, so 3 rows give 57,
        // plus a 15-unit name row gives 72 before the outer padding.
        if (mode.Orientation == Orientation.Vertical)
        {
            textHeight = style.TextStyle.Font.Height + 2;
            int listFieldHeight = textHeight + style.FieldPadding.Vertical;

            height = buttons.Count * listFieldHeight + nameTextHeight;

            // Width calculation
            float width = 0;
            foreach (var item in buttons)
            {
                var stringSize = drawer.MeasureOtherString(style, item, maxWidth, false);
                // The width is the widest item text, rounded up, plus the border width. Items are
                // compared with each other and do not add together.
                width = Math.Max((float)Math.Ceiling(stringSize.Width) + style.Border.BorderWidth, width);
            }

            if (IsNameDisplayed)
            {
                var nameStringSize = drawer.MeasureNameString(style, Name, maxWidth, false);
                width = Math.Max((float)Math.Ceiling(nameStringSize.Width) + style.Border.BorderWidth, width);
            }

            // End width calculation

            float _capSize = 15 * style.CapSize;

            // The cap size is added only to the height, whatever side the tail is on.
            return new RectangleF(Bounds.X, Bounds.Y, width + style.Padding.Horizontal,
                height + style.Padding.Vertical + _capSize);
        }
        else
        {
            // Horizontal menus use a single row of text height plus field padding, plus an extra
            // 20 × CapSize. The 15 × CapSize added at the return comes on top of that.
            textHeight = style.TextStyle.Font.Height + 2;
            height = textHeight + style.FieldPadding.Vertical;
            height += 20 * style.CapSize;

            float width = 0;
            foreach (var item in buttons)
            {
                var stringSize = drawer.MeasureOtherString(style, item, maxWidth, false);
                // Item widths add up here: each item adds its rounded-up text width, the border
                // width and the horizontal field padding.
                width += (float)Math.Ceiling(stringSize.Width) + style.Border.BorderWidth + style.FieldPadding.Horizontal;
            }

            if (IsNameDisplayed)
            {
                var nameStringSize = drawer.MeasureNameString(style, Name, maxWidth, false);

                // The name can only widen the result when it is longer than the whole button row;
                // it never adds to the row's width.
                width = Math.Max((float)Math.Ceiling(nameStringSize.Width) + style.Border.BorderWidth, width);
            }

            float _capSize = 15 * style.CapSize;

            return new RectangleF(Bounds.X, Bounds.Y, width + style.Padding.Horizontal,
                height + style.Padding.Vertical + _capSize);
        }
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/CanBeObjectDroppedToThisElement' />
    public override bool CanBeObjectDroppedToThisElement(object obj,
        ItemGrip overArea = null, string name = null)
    {
        // Any Graphic is accepted. Other objects fall back to the base rules.
        if (obj is SI.Core.CustomGraphics.Graphic)
        {
            return true;
        }
        else
        {
            return base.CanBeObjectDroppedToThisElement(obj, overArea, name);
        }
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/DropObjectToThisElement' />
    public override DropElementResult DropObjectToThisElement(object obj, ItemGrip overArea = null, string name = null)
    {
        var graphic = obj as SI.Core.CustomGraphics.Graphic;

        if (graphic != null)
        {
            // ModelElement is cast to IElementWithMultiIcons, so the model behind this element
            // must implement that interface. The command is executed here and returned inside the
            // result.
            var command = new SetMultiGraphicIconCommand((IElementWithMultiIcons)ModelElement,
                                                         overArea, graphic);

            command.Execute();
            return new DropElementResult(command);
        }
        else
        {
            return base.DropObjectToThisElement(obj, overArea, name);
        }
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/Location/GetFieldAtNormalized' />
    protected override DiagramNavigableField GetFieldAtNormalized(Point location)
    {
        var contextMenu = (UIContextMenu)ModelElement;

        // Outside the name, every point gives the same multi-line "List" field, built from the
        // menu's ListToString text.
        if (NameBounds.Contains(location))
        {
            return GetNameField();
        }

        // Create a bigger list field
        string list = contextMenu.ListToString();
        var listBounds = Bounds;
        // The list field covers the bounds minus the name's height, shifted down by that height.
        listBounds.Y += NameBounds.Height;
        listBounds.Height -= NameBounds.Height;
        return DiagramNavigableField.GetMultiLineTextField(this, null, "List", list,
            Rectangle.Round(listBounds), false);
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/GetHotArea' />
    public override PlacedItemGrip GetHotArea(Point location)
    {
        // Do local checks
        for (int i = 0; i < buttonsBounds.Count; i++)
        {
            // The first rectangle that contains the point wins. Its index i becomes the HotArea
            // grip index and matches the item index.
            var bounds = buttonsBounds[i];

            if (bounds.Contains(location))
            {
                // These button grips are marked not selectable.
                return new PlacedItemGrip(new ItemGrip(GripType.HotArea, i, false) { IsSelectable = false }, bounds);
            }
        }

        // If the point is in no button rectangle, the base hot-area logic decides.
        return base.GetHotArea(location);
    }
}

/*
 * Draws a SysML package node as a header tab above a body, with its header content and
 * compartments laid out to fit. CalculateLayoutInternal sizes the tab and the body from the
 * element bounds. CalculateHeaderLayout stacks stereotypes, name, an alias block and tagged values
 * starting from zero, then shifts them into place with OffsetInnerParts. DrawElement reads the
 * cached bodyBounds, headerBounds and alias rectangles, so a layout must be computed before
 * drawing. The ShowNameInBody flag decides whether the header content is measured against the
 * whole element or against the tab, and it is saved as an attribute of a package element.
 */
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using System.Drawing.Drawing2D;
using System.Text;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

public abstract class ConcreteSysMLPackage<T> : ConcreteSysMLGeneralNode<T> where T : class, IModelElement
{
    #region Properties

    #region Layout

    /// <summary>
    /// Set by the layout pass and read when drawing; a body height of zero makes DrawElement skip
    /// the body outline.
    /// </summary>
    private RectangleF bodyBounds;
    private RectangleF headerBounds;
    private RectangleF uriBounds;
    private RectangleF aliasesBounds;
    private RectangleF aliasHeaderBounds;
    /// <summary>
    /// Heading drawn above the alias list; it is measured with the stereotype string measure.
    /// </summary>
    private const string aliasHeaderText = "«alias»";

    #endregion

    #region Appearance

    /// <summary>
    /// Adds one extra "alias" stereotype field when GetCurrentAlias returns something, building a
    /// new list on every read in that case; otherwise the base list is returned as is.
    /// </summary>
    public override IReadOnlyList<StereotypeField> AppliedStereotypeFields => GetCurrentAlias() is null
                                                        ? base.AppliedStereotypeFields
                                                        : Enumerable.Concat(base.AppliedStereotypeFields,
                                                            [new StereotypeField(this, "alias", null)])
                                                                    .ToList();

    private bool showNameInBody;

    [Comparable]
    [ModelPart]
    public virtual bool ShowNameInBody
    {
        get => showNameInBody;
        set
        {
            // Equal values and locked instances leave the flag, the notifications and the layout
            // untouched.
            if (showNameInBody == value || IsLockedInstance()) return;

            showNameInBody = value;
            OnPropertyChanged(value, nameof(ShowNameInBody));
            // The layout is invalidated because the flag changes which rectangle the header
            // content is measured in.
            InvalidateLayout();
        }
    }

    #endregion

    #endregion

    #region Constructors

    protected ConcreteSysMLPackage()
    {
    }

    public ConcreteSysMLPackage(T item) : base(item)
    {
    }

    public ConcreteSysMLPackage(T item, RectangleF bounds) : base(item, bounds)
    {
    }

    #endregion

    #region Drawing

    public override RectangleF GetDefaultBounds() => new RectangleF(0, 0, 300, 200);

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);

        var bounds = Bounds;

        // A negative rounding modifier is clamped to zero so that no corner radius is negative.
        var roundingRadius = Math.Max(0, style.RoundingModifier);

        // The tab and the body go into one path so they cast a single combined shadow; fill and
        // border are then drawn for each part separately.
        var tabPath = new GraphicsPath();
        var headerPart = DrawingUtils.GetRoundRectPath(headerBounds, roundingRadius, roundingRadius, 0, 0);
        tabPath.AddPath(headerPart, false);
        GraphicsPath? bodyPart = null;
        if (bodyBounds.Height > 0)
        {
            // The body passes a zero first radius while the tab passes zeros for its last two, so
            // the two outlines round different corners.
            bodyPart = DrawingUtils.GetRoundRectPath(bodyBounds, 0, roundingRadius, roundingRadius, roundingRadius);
            tabPath.AddPath(bodyPart, false);
        }
        drawer.DrawPathShadow(style, tabPath, bounds);
        drawer.DrawPathBackground(style, headerPart, headerBounds);
        drawer.DrawPathBorder(style, headerPart, headerBounds);
        if (bodyBounds.Height > 0)
        {
            drawer.DrawPathBackground(style, bodyPart!, bodyBounds);
            drawer.DrawPathBorder(style, bodyPart!, bodyBounds);
        }

        // Simplified rendering draws only the name, placed in the body rectangle rounded to whole
        // pixels. It returns before stereotypes, aliases, fields and clipping are drawn.
        if (param.SimplifiedRendering)
        {
            DrawName(drawer, param, Rectangle.Round(bodyBounds));
            return;
        }

        DrawStereotypes(drawer, param);
        DrawName(drawer, param);
        DrawTaggedValues(drawer, param);
        DrawSysMLAliases(drawer, param);
        DrawSysMLFields(drawer, param, true);

        // Whatever clip ClipRectangle leaves in place is reset right afterwards.
        ClipRectangle(drawer, param, bounds);
        drawer.Graphics.ResetClip();
    }

    protected void DrawSysMLAliases(DiagramDrawer drawer, DrawingParameters param)
    {
        // Aliases are drawn only when GetAliasesText yields text, which can only happen for an
        // element without a container.
        var text = GetAliasesText();
        if (!string.IsNullOrEmpty(text))
        {
            drawer.DrawString(aliasHeaderText, Style.StereotypeTextStyle, aliasHeaderBounds);

            var style = param.GetStyle(Style);
            // Highlighting the name part also highlights the alias list, and the highlight uses
            // the name text style.
            if (drawer.HighlightEnabled && drawer.HighlightElement == this && drawer.HighlightPartType == PartType.Name)
                drawer.DrawTextHighlight(style.NameStyle, text, aliasesBounds, 0);
            drawer.DrawString(text, style.TextStyle, aliasesBounds);
        }
    }

    /// <summary>
    /// Joins the aliases into "name for package" entries separated by commas. For aliases X for P1
    /// and Y with no package, the result is "X for P1, Y for ". Returns an empty string when the
    /// element does not implement IElementWithSysMLAliases, sits inside a container, or has no
    /// aliases.
    /// </summary>
    private string GetAliasesText()
    {
        if (ModelElement is IElementWithSysMLAliases element && Container == null)
        {
            StringBuilder sb = new StringBuilder();
            foreach(var alias in element.Aliases)
            {
                sb.Append(alias.Name);
                sb.Append(" for ");
                sb.Append(alias.Package?.Name);
                sb.Append(", ");
            }
            // Drops the trailing ", " after the last entry; an empty builder is left alone.
            if (sb.Length > 2)
                sb.Remove(sb.Length - 2, 2);
            return sb.ToString();
        }
        else
            return "";
    }

    #endregion

    #region Converting

    #region Layout

    /// <summary>
    /// Places the tab and the body inside Bounds, lays out the header content, then continues with
    /// the compartments. Example with a 300-wide element, an 80-wide name and horizontal padding
    /// 10: headerWidth is 2 + 80 + 10 = 92, raised to the minimum of 150 and capped at 300 - 20 =
    /// 280. The tab is therefore 150 wide, or 160 when the name is not shown in the body.
    /// </summary>
    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
        // The processor is constructed only for the work its constructor does; the instance is
        // discarded.
        if (ModelElement.HasStereotypes)
            _ = new StereotypeProcessor(this);

        var style = Style;
        var bounds = Bounds;

        var innerBounds = style.GetInnerBounds(bounds);

        var nameSize = drawer.MeasureNameString(style, GetDisplayedName(), bodyBounds.Width - 20,
            false);
        // An empty size, so only the name width feeds headerWidth.
        var headerInfoSize = new SizeF();
        var headerWidth = 2 + Math.Max(nameSize.Width, headerInfoSize.Width) + style.Padding.Horizontal;

        bodyBounds = bounds;

        // With the name in the body, the header content is laid out against the whole element
        // rectangle and is centered over the element; otherwise it is laid out against the tab
        // itself.
        if(ShowNameInBody)
        {
            headerBounds = new RectangleF(bounds.Left, bounds.Top,
                Math.Min(Math.Max(150, headerWidth), bodyBounds.Width - 20), style.NameStyle.Font.Height + style.Padding.Vertical);
            _ = CalculateHeaderLayout(drawer, bodyBounds);
            // CalculateHeaderLayout has just overwritten headerBounds.Height with the measured
            // content height, so the body starts right under it.
            bodyBounds.Y = headerBounds.Bottom;
            bodyBounds.Height = bounds.Bottom - bodyBounds.Y;
        } else
        {
            // The tab starts with zero height; its real height is filled in by
            // CalculateHeaderLayout.
            headerBounds = new RectangleF(bounds.Left, bounds.Top,
                Math.Min(Math.Max(150, headerWidth), bodyBounds.Width - 20) + style.Padding.Horizontal, 0);
            _ = CalculateHeaderLayout(drawer, headerBounds);
            bodyBounds.Y = headerBounds.Bottom;
            bodyBounds.Height = bounds.Bottom - bodyBounds.Y;
        }

        var y = headerBounds.Bottom + style.Padding.Top;

        // Compartments are placed from just under the tab, and the final y is reported as the end
        // of the laid-out content.
        CalculateCompartments(drawer, innerBounds, ref y);

        return new LayoutCalculationInfo(y);
    }

    /// <summary>
    /// Lays out the content in the inner area of the given rectangle, sets headerBounds.Height from
    /// the result and returns the content height. Positions are stacked from y = 0 and then moved
    /// down by OffsetInnerParts. This centers them vertically when the area is taller than the
    /// content, and otherwise only shifts them to the inner top.
    /// </summary>
    protected float CalculateHeaderLayout(DiagramDrawer drawer, RectangleF bounds)
    {
        var style = Style;

        var innerBounds = style.GetInnerBounds(bounds);
        var y = 0f;
        CalculateStereotypesLayout(drawer, innerBounds, ref y);
        var nameHeight = drawer.MeasureNameString(style, GetDisplayedName(), innerBounds.Width, false).Height;
        var nameBounds = new RectangleF(innerBounds.Left, y, innerBounds.Width, nameHeight);
        // An empty name still reserves one line in the name font.
        if (nameBounds.Height == 0)
            nameBounds.Height = style.NameStyle.Font.Height;
        NameBounds = nameBounds;
        y += nameBounds.Height;

        string text = GetAliasesText();
        if(!string.IsNullOrWhiteSpace(text))
        {
            var headerHeight = drawer.MeasureStereotypeString(style, aliasHeaderText, innerBounds.Width, false);
            // The width is truncated to a whole number, plus one.
            aliasHeaderBounds = new RectangleF(innerBounds.Left, y, (int)innerBounds.Width + 1, headerHeight.Height);
            y += aliasHeaderBounds.Height;
            var aliasTextHeight = drawer.MeasureOtherString(style, text, innerBounds.Width, false);
            aliasesBounds = new RectangleF(innerBounds.Left, y, (int)innerBounds.Width + 1, aliasTextHeight.Height);
            y += aliasesBounds.Height;
        }

        CalculateTaggedValues(drawer, innerBounds, ref y);

        // Replaces the tab height chosen by the caller with the measured content plus vertical
        // padding and border width.
        headerBounds.Height = y + style.Padding.Vertical + style.Border.BorderWidth;

        afterNameLineY = y + style.Padding.Vertical;

        // Example: an inner area with top 10 and height 100 and a content height of 40 give an
        // offset of (100 - 40) / 2 + 10 = 40.
        var offsetY = Math.Max((innerBounds.Height - y) / 2, 0) + innerBounds.Top;
        OffsetInnerParts(0, offsetY);

        // Stores the layout hash and clears the invalidation flag so that this layout counts as
        // current.
        cachedLayoutHash = GetLayoutHash();
        LayoutInvalidated = false;
        return y;
    }

    protected override void OffsetInnerParts(float offsetX, float offsetY)
    {
        // The alias rectangles move together with the base parts so they stay stacked under the
        // name after centering.
        base.OffsetInnerParts(offsetX, offsetY);

        aliasHeaderBounds.Offset(offsetX, offsetY);
        aliasesBounds.Offset(offsetX, offsetY);

        uriBounds.Offset(offsetX, offsetY);
    }

    #endregion

    #region Saving

    public override void SaveDetails(SimXmlWriter sxw)
    {
        base.SaveDetails(sxw);

        var xw = sxw.Writer;

        // The package element is always written, even when it carries no attribute.
        xw.WriteStartElement("package");

        // The flag is written only when true, so a false value is saved as a package element
        // without the attribute.
        if(ShowNameInBody)
            xw.WriteAttributeString("name-in-body", SimXmlWriter.BooleanToString(ShowNameInBody));

        xw.WriteEndElement();
    }

    #endregion

    #region Loading

    public override void LoadItemDetails(SimXmlReader reader, XElement? elem)
    {
        base.LoadItemDetails(reader, elem);

        // Note: All can be null
        var pkg = elem?.Element("package");
        // A missing package element leaves ShowNameInBody unchanged.
        if (pkg == null) return;

        // The value is assigned through the property, so the lock check, the change notification
        // and the layout invalidation all apply.
        ShowNameInBody = SimXmlReader.GetBoolean(pkg.Attribute("name-in-body"));
    }

    #endregion

    #endregion
}

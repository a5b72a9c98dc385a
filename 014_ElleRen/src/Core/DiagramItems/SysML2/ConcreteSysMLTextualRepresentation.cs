/*
 * Lays out and draws a SysML textual representation node on top of the annotation-node base,
 * adding fixed fields to the base drawing. The layout branches on presentation style. Default and
 * stereotype-icon styles stack stereotypes, name, tagged values, a separator gap, fixed fields and
 * stereotype compartments down the inner bounds, then either fall back to the standard top layout
 * when fields are hidden or keep the remaining area as the body. Other styles use the standard
 * bottom layout and record where the name section starts. Both branches end by storing the layout
 * hash and clearing the invalidation flag.
 */
using GarreTix.Common;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLTextualRepresentation : ConcreteSysMLAnnotationNode<SysMLTextualRepresentation>
{
    /// <summary>
    /// Area below the fields down to the inner bottom; only set when fields are displayed in the
    /// default or icon style.
    /// </summary>
    private RectangleF bodyBounds;
    /// <summary>
    /// Top of the name section in compact styles: the highest field, else the name, else the node's
    /// bottom edge.
    /// </summary>
    private float nameSectionY;

    protected ConcreteSysMLTextualRepresentation()
    {
    }

    public ConcreteSysMLTextualRepresentation(SysMLTextualRepresentation item) : base(item)
    {
    }

    public ConcreteSysMLTextualRepresentation(SysMLTextualRepresentation item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    public override void SaveDetails(SimXmlWriter xw)
    {

    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        base.DrawElement(drawer, param);
        DrawFixedFields(drawer, param);
    }

    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
        var bounds = Bounds;
        var style = Style;
        // innerY is the running vertical cursor; each Calculate step below reads it and moves it
        // down.
        float innerY = 0;
        if (PresentationStyle == PresentationStyle.Default || PresentationStyle == PresentationStyle.StereotypeIcon)
        {
            var innerRect = style.GetInnerBounds(bounds);
            innerY = innerRect.Y;

            CalculateStereotypesLayout(drawer, innerRect, ref innerY);

            var stringSize = drawer.MeasureNameString(style, GetDisplayedName(), innerRect.Width);
            // Width is truncated and widened by one unit, so a 120.6 inner width gives 121.
            NameBounds = new RectangleF(innerRect.Left, innerY, (int)innerRect.Width + 1, stringSize.Height);
            innerY += NameBounds.Height;

            CalculateTaggedValues(drawer, innerRect, ref innerY);

            float borderWidth = style.GetBorderWidth() + style.Padding.Vertical;
            afterNameLineY = innerY + (borderWidth / 2);
            innerY += borderWidth;

            CalculateFixedFieldsLayout(drawer, Bounds, ref innerY);

            if (ModelElement.HasStereotypes)
            {
                var SP = new StereotypeProcessor(this);
                float notUsed = 0;
                // Compartment layout needs a second ref value that this node does not use.
                SP.CalculateCompartmentLayout(drawer, innerRect, ref innerY, ref notUsed);
            }

            if (!AreFieldsDisplayed)
            {
                // Without fields the stacked result is replaced by the standard top layout, and
                // the separator sits 4 units below the name's bottom padding.
                innerY = CalculateStandardTopLayout(drawer, 0, true).LastY;
                afterNameLineY = NameBounds.Bottom + style.Padding.Bottom + 4;
            }
            else
            {
                // Body spans from the cursor to the inner bottom; if the content already passed
                // the bottom, the height is negative.
                bodyBounds = new RectangleF(innerRect.X, innerY, innerRect.Width, innerRect.Bottom - innerY);
            }
        }
        else // compact style
        {
            innerY = CalculateStandardBottomLayout(drawer).LastY;

            if (IsNameDisplayed)
            {
                // Ordering field bounds by Y picks the topmost field, so the name section starts
                // at the first field.
                if (Fields.Any())
                    nameSectionY = Fields.Select(x => x.Bounds).OrderBy(x => x.Y).FirstOrDefault().Y;
                else
                    nameSectionY = NameBounds.Y;
            }
            else
            {
                nameSectionY = bounds.Bottom;
            }
        }

        // Storing the hash and clearing the flag marks this layout as current until the item's
        // layout changes.
        cachedLayoutHash = GetLayoutHash();
        LayoutInvalidated = false;

        return new LayoutCalculationInfo(innerY);
    }
}

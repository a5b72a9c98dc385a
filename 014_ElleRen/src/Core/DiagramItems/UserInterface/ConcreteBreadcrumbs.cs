using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;

using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.ProjectUtilities;

using GarreTix;
using GarreTix.Common.Drawing;
using ElleRen.DiagramControl;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    /// <summary>
    /// Breadcrumb mockup: one segment per item, drawn as arrows, slanted tabs or text separated by
    /// small open arrows.
    /// </summary>
    [Serializable]
    public class ConcreteBreadcrumbs : ConcreteUIObject
    {
        /// <summary>
        /// Per-item rectangles filled by CalculateLayoutInternal; drawing uses only indices present
        /// in both this list and Items.
        /// </summary>
        List<RectangleF> itemBounds = new List<RectangleF>();

        protected ConcreteBreadcrumbs()
        {
        }

        public ConcreteBreadcrumbs(UIBreadcrumbs obj)
            : base(obj)
        {
        }
        public ConcreteBreadcrumbs(UIBreadcrumbs obj, RectangleF bounds)
            : base(obj, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 350, 30);
        }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Get the main style to use and detect the arrow img to use
            var style = param.GetStyle(this.Style);
            var uiElement = (UIBreadcrumbs)ModelElement;

            // Reduce the number of casts by setting a reusable flag
            var drawArrowBorders = !(uiElement.BreadcrumbType == BreadcrumbType.SmallArrow);

            // Deduce where the general area this grouping will draw its text / arrow stack occupies
            var drawRect = Bounds;


            // Build general border information before the text
            if (uiElement.Items.Count == 0 || !drawArrowBorders)
            {
                // With no items or the small arrow style, one shared rectangle is the background;
                // other styles draw each segment shape instead.
                drawer.DrawRectangleShadow(style, drawRect);
                drawer.DrawRectangleBackground(style, drawRect);
                drawer.DrawRectangleBorder(style, drawRect);
            }

            // If there are no items, just draw a simple rectangle as a default breadcrumb diagram prop
            if (uiElement.Items.Count == 0)
            {
                if (uiElement.Disabled)
                {
                    // Draw disabled overlay if disabled
                    drawer.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.Gray)), drawRect);
                }
                // Empty breadcrumbs stop here, leaving only the greyed rectangle as a placeholder.
                return;
            }

            // Main loop for each element
            // Drawn in reverse order to save on accessing boundry checking for custom end caps on the overlapping arrows
            var breadcrumbEndIndex = Math.Min(uiElement.Items.Count, itemBounds.Count) - 1;
            // Runs from last to first so each earlier segment is painted over the overlapping
            // start of the next one.
            for (var i = breadcrumbEndIndex; i >= 0; i--)
            {
                // Aliases
                var itemBound = this.itemBounds[i];
                var curBoundItem = uiElement.Items[i];

                // Calculate where and which image to draw so we can periodically draw text later on (currentBound may alter)
                PointF[] arrow = null;
                var imgBounds = itemBound;
                // Arrow depth in pixels from the style cap size; for example CapSize 0.5 gives 10.
                var drawOffset = (int)(style.CapSize * 20);

                switch (uiElement.BreadcrumbType)
                {
                    case BreadcrumbType.Arrow:

                        // If it's the first breadcrumb, produce a right pointing arrow
                        if (i == 0)
                        {
                            // The first segment has a flat left edge; later ones start with a
                            // notch.
                            arrow = ShapeLibrary.GetArrowHeadRectangleRight(imgBounds, drawOffset);
                        }
                        else
                        {
                            // Minor adjustment for arrows (overlap is determined by different calculation
                            imgBounds.X -= drawOffset;
                            // Later segments extend left by the arrow depth so their notch sits
                            // under the previous segment's point.
                            imgBounds.Width += drawOffset;

                            // Otherwise, a tabbed right arrow is produced
                            arrow = ShapeLibrary.GetRightTabPoints(imgBounds, drawOffset);
                        }
                        break;
                    case BreadcrumbType.Slanted:
                        if (i == 0)
                        {
                            arrow = ShapeLibrary.GetRightTrapezoid1(imgBounds, drawOffset);
                        }
                        else
                        {
                            // Minor adjustment for arrows (overlap is determined by different calculation
                            imgBounds.X -= drawOffset;
                            imgBounds.Width += drawOffset;

                            arrow = ShapeLibrary.GetParallelogram1(imgBounds, drawOffset);
                        }
                        break;
                    case BreadcrumbType.SlantedReversed:
                        if (i == 0)
                        {
                            arrow = ShapeLibrary.GetRightTrapezoid2(imgBounds, drawOffset);
                        }
                        else
                        {
                            // Minor adjustment for arrows (overlap is determined by different calculation
                            imgBounds.X -= drawOffset;
                            imgBounds.Width += drawOffset;

                            arrow = ShapeLibrary.GetParallelogram2(imgBounds, drawOffset);
                        }
                        break;
                    case BreadcrumbType.SmallArrow:

                        // The last item gets no trailing separator arrow.
                        if (i != breadcrumbEndIndex)
                        {
                            var capSize = 10 * style.CapSize;

                            // Small arrow is capSize wide, one capSize in from the segment's right
                            // edge, and two capSizes tall around the vertical centre.
                            imgBounds.X = imgBounds.Right - (capSize * 2);
                            imgBounds.Width = capSize;

                            imgBounds.Y = imgBounds.Y + (imgBounds.Height / 2) - capSize;
                            imgBounds.Height = capSize * 2;

                            arrow = ShapeLibrary.GetOpenRightTrianglePoints(imgBounds);
                        }

                        break;
                    // Any unlisted type leaves arrow null, so only text is drawn for that item.
                    default:
                        break;
                }

                // Ensure we are only drawing this when dealing with an arrow based breadcrumb control
                if (arrow != null)
                {
                    if (drawArrowBorders)
                    {
                        Shapes.DrawSpecificPolygon(drawer, param, style, drawRect, arrow, false);
                    }
                    else
                    {
                        Shapes.DrawSpecificPolyline(drawer, param, style, drawRect, arrow);
                    }
                }

                // Draw text proper
                if (!String.IsNullOrWhiteSpace(curBoundItem))
                {
                    // Deflate it first by the necessary amounts, since the string is always hard centered
                    DrawNameCaption(drawer, param, curBoundItem, DrawingUtils.DeflateRectangle(itemBound, style.Padding));
                }


                // Draw disabled overlay if disabled
                if (arrow != null && uiElement.Disabled)
                {
                    // Overlay covers only the arrow shape; in the small arrow style that is just
                    // the separator, not the text.
                    drawer.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), arrow);
                }

            }
        }

        /// <summary>
        /// Two passes: measure each item, then share the leftover width equally and place items
        /// with FieldPadding between them.
        /// </summary>
        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // Calculate the interior items based on the bounds of this outer container shape
            var uiElement = (UIBreadcrumbs)ModelElement;
            // Rebuilt from scratch each layout, so removed items leave no stale bounds.
            this.itemBounds.Clear();

            // Copy the bounds for convenience
            var drawRect = Bounds;
            var boundStartX = drawRect.X;

            // Calculate the width of each inner / sub item now

            // Easy to look at versus writing out the casting
            var style = this.Style;

            foreach (var text in uiElement.Items)
            {
                // Measure the auto width of the text item
                var size = drawer.MeasureNameString(Style, text, drawRect.Width);

                // Calculate the width ( and current height in one pass )
                var rect = new RectangleF(boundStartX, drawRect.Y, size.Width, drawRect.Height);
                this.itemBounds.Add(rect);

                // Offset the starting x position from the previous item width
                boundStartX += rect.Width;
            }

            var interiorPadding = style.FieldPadding.Horizontal;
            // Leftover = total width minus gaps minus measured text widths, split per item.
            // Example: width 350, three items measuring 150 in all, gap 10 gives (350 - 20 - 150)
            // / 3 = 60 added to each. Can be negative when text overflows.
            var individualWidth = ((drawRect.Width - (((uiElement.Items.Count - 1) * interiorPadding) + (boundStartX - drawRect.X)))) / uiElement.Items.Count;

            boundStartX = drawRect.X;
            // With no items this loop is skipped, so the division by zero above (a float, giving
            // infinity or NaN) is never used.
            for (var i = 0; i < this.itemBounds.Count; i++)
            {
                var bounds = this.itemBounds[i];
                bounds.X = boundStartX;
                bounds.Width += individualWidth;
                this.itemBounds[i] = bounds;

                // Since this is drawing with text arrows, do not incorporate looping back (flow the text offset through)
                boundStartX = bounds.Right + interiorPadding;
            }

            // Returns fresh layout info instead of the base class result.
            return new LayoutCalculationInfo();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // Any point on the shape opens the same field with all breadcrumbs as text.
            return GetDefinitionField();
        }

        public override DiagramNavigableField GetDefaultField()
        {
            return GetDefinitionField();
        }

        private DiagramNavigableField GetDefinitionField()
        {
            var text = ((UIBreadcrumbs)ModelElement).BreadcrumbsToString();

            // Multi-line text field spanning the whole shape, labelled Definition.
            return DiagramNavigableField.GetMultiLineTextField(this, null, "Definition",
                    text, Rectangle.Round(Bounds));
        }

        /// <summary>
        /// Width is the sum of item widths plus 10 each; height is the tallest item. No items gives
        /// a 0 by 0 size.
        /// </summary>
        public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
        {
            // Determine how big the inner elements should be first 
            float outerWidth = 0;
            float outerHeight = 0;

            var elems = ((UIBreadcrumbs)ModelElement).Items;
            foreach (var text in elems)
            {
                // Add a little extra space to compensate for the arrow header string overlapping
                var size = drawer.MeasureNameString(Style, text, 1000);

                // The extra 10 per item leaves room for arrow heads overlapping the text.
                outerWidth += size.Width + 10;
                outerHeight = Math.Max(size.Height, outerHeight);
            }

            // Keep the original location; the size comes from the items
            var bounds = this.Bounds;
            return new RectangleF(bounds.X, bounds.Y,
                outerWidth, outerHeight);
        }
    }
}

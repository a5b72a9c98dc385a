using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems.Concrete
{
    /// <summary>
    /// The layouts that the box-shaped shapes share: the stereotypes, the name and the tagged
    /// values stacked at the top or at the bottom of the shape, the heights they need for auto
    /// size, and the name fitted inside a drawn outline.
    /// </summary>
    public abstract partial class ConcreteEntity
    {
        /// <summary>
        /// Stacks the stereotypes, the name and the tagged values downward from the top of the
        /// element's inner bounds, offset further down by offset. With inlineStereotype the
        /// stereotypes stand side by side on one line above the name. The line under the name
        /// goes below the name's padding; LastY is the bottom of the tagged values.
        /// </summary>
        protected LayoutCalculationInfo CalculateStandardTopLayout(DiagramDrawer drawer, float offset = 0, bool inlineStereotype = false)
        {
            RectangleF inner = GarreTix.Common.Drawing.DrawingUtils.GetInnerBounds(GetVisualArea(), Style.Padding);
            float y = inner.Top + offset;
            if (inlineStereotype)
                CalculateInlineStereotypesLayout(drawer, inner, ref y);
            else
                CalculateStereotypesLayout(drawer, inner, ref y);
            SizeF nameSize = IsNameDisplayed ? drawer.MeasureNameString(Style, GetDisplayedName(), inner.Width, true) : SizeF.Empty;
            NameBounds = new RectangleF(inner.Left, y, inner.Width, nameSize.Height);
            y += nameSize.Height;
            CalculateTaggedValues(drawer, inner, ref y);
            afterNameLineY = y + Style.Padding.Bottom;
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
            return new LayoutCalculationInfo(y);
        }

        /// <summary>
        /// Stacks the stereotypes, the name and the tagged values upward from the bottom of the
        /// area (the element's visual area when none is given), so that the space above them stays
        /// free for a figure or an icon. LastY is the bottom of the area less the padding.
        /// </summary>
        protected LayoutCalculationInfo CalculateStandardBottomLayout(DiagramDrawer drawer, RectangleF? area = null)
        {
            RectangleF inner = GarreTix.Common.Drawing.DrawingUtils.GetInnerBounds(area ?? GetVisualArea(), Style.Padding);
            SizeF nameSize = IsNameDisplayed ? drawer.MeasureNameString(Style, GetDisplayedName(), inner.Width, true) : SizeF.Empty;
            float y = 0;
            CalculateStereotypesLayout(drawer, inner, ref y);
            float stereotypesHeight = y;
            y += nameSize.Height;
            CalculateTaggedValues(drawer, inner, ref y);
            float top = inner.Bottom - y;
            for (int i = 0; i < stereotypesBounds.Count; i++)
                stereotypesBounds[i] = GarreTix.Common.Drawing.DrawingUtils.OffsetRectangle(stereotypesBounds[i], 0, top);
            NameBounds = new RectangleF(inner.Left, top + stereotypesHeight, inner.Width, nameSize.Height);
            for (int i = 0; i < taggedValuesBounds.Count; i++)
                taggedValuesBounds[i] = GarreTix.Common.Drawing.DrawingUtils.OffsetRectangle(taggedValuesBounds[i], 0, top);
            afterNameLineY = NameBounds.Bottom;
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
            return new LayoutCalculationInfo(inner.Bottom);
        }

        /// <summary>
        /// The height that the stereotypes, the name and the tagged values need when stacked in
        /// the area's width, the padding included (the height of the standard layouts' content).
        /// </summary>
        protected float GetHeightOfStandardLayout(DiagramDrawer drawer, RectangleF area)
        {
            RectangleF inner = GarreTix.Common.Drawing.DrawingUtils.GetInnerBounds(area, Style.Padding);
            float width = 0;
            float height = CalculateStereotypesAutoHeight(drawer, inner.Width, ref width) + CalculateTaggedValueAutoHeight(drawer, inner.Width, ref width);
            if (IsNameDisplayed)
                height += drawer.MeasureNameString(Style, GetDisplayedName(), inner.Width, true).Height;
            return height + Style.Padding.Vertical;
        }

        /// <summary>
        /// As CalculateStereotypesLayout; a negative direction stacks them upward from y, the last
        /// one lowest, and moves y above them.
        /// </summary>
        protected void CalculateStereotypesLayout(DiagramDrawer drawer, RectangleF bounds, ref float y, int direction)
        {
            if (direction >= 0)
            {
                CalculateStereotypesLayout(drawer, bounds, ref y);
                return;
            }
            float height = 0;
            CalculateStereotypesLayout(drawer, bounds, ref height);
            y -= height;
            for (int i = 0; i < stereotypesBounds.Count; i++)
                stereotypesBounds[i] = GarreTix.Common.Drawing.DrawingUtils.OffsetRectangle(stereotypesBounds[i], 0, y);
        }

        /// <summary>The shown stereotypes side by side on one line, centred in the bounds; y moves below the line.</summary>
        private void CalculateInlineStereotypesLayout(DiagramDrawer drawer, RectangleF bounds, ref float y)
        {
            stereotypesBounds.Clear();
            if (!AreStereotypesDisplayed || Stereotypes.Count == 0)
                return;
            List<SizeF> sizes = Stereotypes.Select(x => drawer.MeasureStereotypeString(Style, "«" + x?.Name + "»", bounds.Width)).ToList();
            float x0 = bounds.Left + Math.Max(0, (bounds.Width - sizes.Sum(x => x.Width)) / 2);
            foreach (SizeF size in sizes)
            {
                stereotypesBounds.Add(new RectangleF(x0, y, size.Width, size.Height));
                x0 += size.Width;
            }
            y += sizes.Max(x => x.Height);
        }

        /// <summary>
        /// The height that the shown stereotypes need, one a line, wrapped at maxWidth; width grows
        /// to the widest of them.
        /// </summary>
        protected float CalculateStereotypesAutoHeight(DiagramDrawer drawer, float maxWidth, ref float width)
        {
            if (!AreStereotypesDisplayed)
                return 0;
            return GetAutoHeight(Stereotypes.Select(x => drawer.MeasureStereotypeString(Style, "«" + x?.Name + "»", maxWidth)), ref width);
        }

        /// <summary>As CalculateStereotypesAutoHeight, for the shown tagged values.</summary>
        protected float CalculateTaggedValueAutoHeight(DiagramDrawer drawer, float maxWidth, ref float width)
        {
            if (!AreTaggedValuesDisplayed || ModelElement == null)
                return 0;
            return GetAutoHeight(ModelElement.TaggedValues.Select(x => drawer.MeasureTaggedValueString(Style, x.ToString(), maxWidth)), ref width);
        }

        private float GetAutoHeight(IEnumerable<SizeF> sizes, ref float width)
        {
            float height = 0;
            foreach (SizeF size in sizes)
            {
                // The extra 5 keeps the measured text from wrapping once it is placed.
                width = Math.Max(width, (float)Math.Ceiling(size.Width) + 5 + Style.Padding.Horizontal);
                height += (float)Math.Ceiling(size.Height);
            }
            return height;
        }

        /// <summary>
        /// Draws the name inside the outline: in the widest band, at the height of the laid out
        /// name, that lies within the outline, so that the text keeps clear of slanted or curved
        /// sides.
        /// </summary>
        protected void DrawNameInShape(DiagramDrawer drawer, DrawingParameters param, PointF[] outline)
        {
            RectangleF name = NameBounds;
            float left = name.Left, right = name.Right;
            foreach (float y in new[] { name.Top, name.Top + name.Height / 2, name.Bottom })
            {
                List<float> crossings = GetCrossings(outline, y);
                if (crossings.Count < 2)
                    continue;
                left = Math.Max(left, crossings.Min());
                right = Math.Min(right, crossings.Max());
            }
            if (right <= left)
            {
                left = name.Left;
                right = name.Right;
            }
            DrawName(drawer, param, new RectangleF(left, name.Top, right - left, name.Height));
        }

        /// <summary>The name in its laid out bounds in the given font style (an instance's name underlined, say).</summary>
        protected void DrawName(DiagramDrawer drawer, DrawingParameters param, FontStyle fontStyle)
        {
            if (IsNameDisplayed)
                DrawElementText(drawer, param, GetDisplayedName(), fontStyle);
        }

        /// <summary>The x coordinates where the outline's sides cross the horizontal line at y.</summary>
        private static List<float> GetCrossings(PointF[] outline, float y)
        {
            List<float> result = new List<float>();
            for (int i = 0; i < outline.Length; i++)
            {
                PointF a = outline[i], b = outline[(i + 1) % outline.Length];
                if ((a.Y <= y && b.Y >= y || b.Y <= y && a.Y >= y) && a.Y != b.Y)
                    result.Add(a.X + (y - a.Y) * (b.X - a.X) / (b.Y - a.Y));
            }
            return result;
        }
    }
}

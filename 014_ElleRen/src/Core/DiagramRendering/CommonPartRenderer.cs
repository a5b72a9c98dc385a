using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// Draws the parts that several UI mock-up controls share: a series of buttons side by side
    /// (horizontal) or one under another (vertical), each with its caption and, where the model
    /// element has one for the button's index, its icon.
    /// </summary>
    public class CommonPartRenderer
    {
        private readonly DiagramDrawer drawer;
        private readonly DrawingParameters param;

        public CommonPartRenderer(DiagramDrawer drawer, DrawingParameters param)
        {
            this.drawer = drawer;
            this.param = param;
        }

        /// <summary>The buttons side by side from the left of the bounds, each as wide as its caption, all as high as the bounds.</summary>
        public List<RectangleF> GetHorizontalButtonSeries(IList<string> items, ItemStyle style, ItemStyle alternateStyle, RectangleF bounds)
        {
            var result = new List<RectangleF>();
            float x = bounds.X;
            foreach (string item in items)
            {
                SizeF size = drawer.MeasureOtherString(style, item, bounds.Width, false);
                float width = (float)Math.Ceiling(size.Width) + style.Border.BorderWidth + style.FieldPadding.Horizontal;
                result.Add(new RectangleF(x, bounds.Y, width, bounds.Height));
                x += width;
            }
            return result;
        }

        /// <summary>The buttons one under another from the top of the bounds, each as wide as the bounds and one text line high.</summary>
        public List<RectangleF> GetVerticalButtonSeries(IList<string> items, ItemStyle style, ItemStyle alternateStyle, RectangleF bounds)
        {
            var result = new List<RectangleF>();
            float height = style.TextStyle.Font.Height + 2 + style.FieldPadding.Vertical;
            for (int i = 0; i < items.Count; i++)
                result.Add(new RectangleF(bounds.X, bounds.Y + i * height, bounds.Width, height));
            return result;
        }

        public void DrawHorizontalButtonSeries(IConcreteDiagramElement owner, IList<string> items, ItemStyle style, ItemStyle alternateStyle, RectangleF bounds)
        {
            DrawButtons(owner, items, style, alternateStyle, GetHorizontalButtonSeries(items, style, alternateStyle, bounds));
        }

        public void DrawVerticalButtonSeries(IConcreteDiagramElement owner, IList<string> items, ItemStyle style, ItemStyle alternateStyle, RectangleF bounds)
        {
            DrawButtons(owner, items, style, alternateStyle, GetVerticalButtonSeries(items, style, alternateStyle, bounds));
        }

        /// <summary>Each button filled in the alternate style and bordered in the style; its icon, if any, left of the caption.</summary>
        private void DrawButtons(IConcreteDiagramElement owner, IList<string> items, ItemStyle style, ItemStyle alternateStyle, List<RectangleF> buttons)
        {
            var icons = owner?.ModelElement as IElementWithMultiIcons;
            for (int i = 0; i < buttons.Count; i++)
            {
                RectangleF button = buttons[i];
                drawer.DrawRectangleBackground(alternateStyle ?? style, button);
                drawer.DrawRectangleBorder(style, button);
                RectangleF text = GarreTix.Common.Drawing.DrawingUtils.GetInnerBounds(button, style.FieldPadding);
                var icon = icons?.GetIcon(i);
                if (icon != null && owner is ConcreteDiagramElement element)
                {
                    RectangleF iconBounds = new RectangleF(text.X, text.Y, text.Height, text.Height);
                    icon.Draw(drawer, param, iconBounds, element, true);
                    text = RectangleF.FromLTRB(iconBounds.Right + 2, text.Top, text.Right, text.Bottom);
                }
                drawer.DrawString(items[i], style.TextStyle, text);
            }
        }
    }
}

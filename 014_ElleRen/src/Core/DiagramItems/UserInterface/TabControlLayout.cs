using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    /// <summary>
    /// The layout of a tab control: its tabs in a row along the top of the bounds, each as wide as
    /// its caption, and the tab body filling the rest of the bounds below them.
    /// </summary>
    public class TabControlLayout
    {
        public RectangleF ActiveTabBounds { get; private set; }

        public RectangleF TabBodyBounds { get; private set; }

        public List<RectangleF> TabsBounds { get; } = new List<RectangleF>();

        /// <summary>The outline of each tab; the active tab's is left open at the bottom, where it joins the body.</summary>
        public List<GraphicsPath> TabsPaths { get; } = new List<GraphicsPath>();

        /// <summary>The layout in the given bounds; tabRounding is the width of a tab's slanted caps.</summary>
        public static TabControlLayout CalculateLayout(DiagramDrawer drawer, UITabControl tabControl, UITab activeTab, RectangleF bounds, int tabRounding)
        {
            var layout = new TabControlLayout();
            var style = tabControl.ConcreteElements.FirstOrDefault()?.Style ?? tabControl.Style;
            var sizes = tabControl.Tabs.Select(x => drawer.MeasureNameString(style, x.Name, 400, false)).ToList();
            float height = sizes.Count == 0 ? 0 : sizes.Max(x => x.Height) + style.FieldPadding.Vertical + 3;
            float x = bounds.X;
            for (int i = 0; i < sizes.Count; i++)
            {
                var tab = tabControl.Tabs[i];
                var tabBounds = new RectangleF(x, bounds.Y, sizes[i].Width + style.FieldPadding.Horizontal + 2 * tabRounding, height);
                layout.TabsBounds.Add(tabBounds);
                layout.TabsPaths.Add(DrawingUtils.GetTabPath(tabBounds, tabRounding, tab != activeTab));
                if (tab == activeTab)
                    layout.ActiveTabBounds = tabBounds;
                x += tabBounds.Width + style.Margin.Horizontal;
            }
            layout.TabBodyBounds = new RectangleF(bounds.X, bounds.Y + height, bounds.Width, Math.Max(0, bounds.Height - height));
            return layout;
        }
    }
}

/*
 * Base for automatic layouts. ApplyLayout copies the items of a diagram or of a given list into
 * the items field and then calls the subclass's Layout, which moves them. GetLayoutCommand instead
 * wraps the items and this maker in a LayoutCommand without moving anything yet. GetBoundsOfItems
 * gives the rectangle around the current items.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Commands;
using ElleRen.Projecting;
using ElleRen.Core.Commands;

namespace ElleRen.Layouts
{
    public abstract class LayoutMaker
    {
        protected List<ConcreteDiagramItem> items;

        public void ApplyLayout(Diagram diagram)
        {
            items = new List<ConcreteDiagramItem>(diagram.AllItems);
            Layout();
        }

        public Command GetLayoutCommand(Diagram diagram)
        {
            return new LayoutCommand(diagram.AllItems.ToList(), this);
        }

        public Command GetLayoutCommand(List<ConcreteDiagramItem> items)
        {
            return new LayoutCommand(items, this);
        }

        public void ApplyLayout(List<ConcreteDiagramItem> items)
        {
            // Because this is a copy, later additions to or removals from the caller's list do not
            // affect this layout run.
            this.items = new List<ConcreteDiagramItem>(items);
            Layout();
        }

        protected abstract void Layout();

        protected RectangleF GetBoundsOfItems()
        {
            // With no items these starting values are returned unchanged, giving a rectangle from
            // float.MaxValue to float.MinValue with negative size.
            float left = float.MaxValue;
            float top = float.MaxValue;
            float right = float.MinValue;
            float bottom = float.MinValue;

            foreach (ConcreteDiagramItem item in items)
            {
                if (item.Bounds.X < left) left = item.Bounds.X;
                if (item.Bounds.Y < top) top = item.Bounds.Y;
                if (item.Bounds.Right > right) right = item.Bounds.Right;
                if (item.Bounds.Bottom > bottom) bottom = item.Bounds.Bottom;
            }
            return RectangleF.FromLTRB(left, top, right, bottom);
        }
    }
}

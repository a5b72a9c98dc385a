/*
 * A node of the tree map hierarchy: a caption, a weight Value, an optional tag, and a list of
 * children with a back link to the parent. Children are exposed read-only and changed only through
 * Add, Remove, AddRange and Clear, each of which also sets or clears the child's Parent, which the
 * control's GoUp follows. Bounds and Level are written by the control's layout.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GarreTix.Controls.TreeMapControl
{
    public class TreeMapItem
    {
        private List<TreeMapItem> nestedItems = new();
        private string caption;
        private decimal value;
        private object? tag;
        private RectangleF bounds;
        private int level;
        private TreeMapItem? parent;

        public string Caption { get => caption; set => caption = value; }
        public decimal Value { get => value; set => this.value = value; }
        public object? Tag { get => tag; set => tag = value; }
        public RectangleF Bounds { get => bounds; set => bounds = value; }
        public int Level { get => level; set => level = value; }
        public TreeMapItem? Parent { get => parent; set => parent = value; }
        public IReadOnlyList<TreeMapItem> NestedItems
        {
            // AsReadOnly wraps the live list, so callers see later changes but cannot add or
            // remove items through it.
            get => nestedItems.AsReadOnly();
            private set
            {
                nestedItems = value.ToList();
            }
        }


        public TreeMapItem(string caption, decimal value, object? tag = null)
        {
            this.caption = caption;
            this.value = value;
            this.tag = tag;
        }

        /// <summary>
        /// Clears the rectangles of all descendants, depth first, but leaves this item's own Bounds
        /// unchanged; the layout calls it when a parent has no room to show its children.
        /// </summary>
        public void CollapseNested()
        {
            foreach (var item in nestedItems)
            {
                item.bounds = RectangleF.Empty;
                item.CollapseNested();
            }
        }

        public void Add(TreeMapItem item)
        {
            item.parent = this;
            nestedItems.Add(item);
        }

        public void Remove(TreeMapItem item)
        {
            item.parent = null;
            nestedItems.Remove(item);
        }

        public void AddRange(List<TreeMapItem> items)
        {
            foreach (var item in items)
            {
                item.parent = this;
            }
            this.nestedItems.AddRange(items);
        }

        public void Clear()
        {
            foreach (var item in nestedItems)
            {
                item.parent = null;
            }
            this.nestedItems.Clear();
        }
    }
}

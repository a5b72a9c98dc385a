/*
 * Draws a hierarchy of weighted items as a tree map: each item gets a rectangle sized by its
 * Value, nested items are laid out inside their parent below a caption strip, and clicking an item
 * that has children zooms into it. CalculateLayout rebuilds the flat displayedItems list from
 * either the root Items or the current item's children, writing Bounds and Level into each item,
 * and then invalidates so OnPaint draws from that list. Any change to items, size or CurrentItem
 * triggers a new layout unless a BeginUpdate/EndUpdate batch is open. Mouse handlers track the
 * hovered and pressed items by hit testing the same list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Layout;

namespace GarreTix.Controls.TreeMapControl
{
    public class TreeMapControl : UserControl
    {
        private List<TreeMapItem> items = new();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IReadOnlyList<TreeMapItem> Items
        {
            get { return items; }
            private set
            {
                // Copies the given sequence, so later changes to the caller's list do not reach
                // the control.
                items = value.ToList();
                CalculateLayout();
            }
        }

        /// <summary>
        /// Every item placed by the latest layout, sorted deepest level first; both drawing and hit
        /// testing read this list.
        /// </summary>
        private List<TreeMapItem> displayedItems = new();
        private List<Color> fillColors = new();
        private List<Color> borderColors = new();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Color> FillColors
        {
            get { return fillColors; }
            set { fillColors = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Color> BorderColors { get => borderColors; set => borderColors = value; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int LevelPadding { get => levelPadding; set => levelPadding = value; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int BorderWidth { get => borderWidth; set => borderWidth = value; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int RenderingLevel { get => renderingLevel; set => renderingLevel = value; }

        /// <summary>
        /// When set, only this item's children are laid out, filling the whole control; null shows
        /// the root Items.
        /// </summary>
        private TreeMapItem? currentItem = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeMapItem? CurrentItem
        {
            get => currentItem;
            set
            {
                currentItem = value;
                CalculateLayout();
            }
        }

        private int levelPadding = 10;
        private int borderWidth = 1;
        private int renderingLevel = 4;
        private TreeMapItem? hoverItem = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeMapItem? HoverItem { get => hoverItem; set => hoverItem = value; }

        public TreeMapControl()
        {
            InitializeComponent();
        }

        public void CalculateLayout()
        {
            displayedItems.Clear();
            // The one-pixel reduction keeps outlines inside the control, since DrawRectangle
            // covers Width+1 by Height+1 pixels.
            RectangleF bounds = new RectangleF(0, 0, Width - 1, Height - 1);
            if (currentItem == null)
                CalculateLayout(bounds, Items);
            else
                CalculateLayout(bounds, currentItem.NestedItems);

            // OrderByDescending is stable, so items keep their layout order within a level;
            // deepest first lets GetItemAt find the innermost item, while drawing walks the list
            // backwards so children paint over their parents.
            displayedItems = displayedItems.OrderByDescending(x => x.Level).ToList();

            Invalidate();
        }

        /// <summary>
        /// Replaces BorderColors with one darker color per fill color, index for index, so both
        /// palettes line up when drawing picks the same index from each.
        /// </summary>
        public void GenerateDarkerBorderColors(double factor = 0.1)
        {
            borderColors.Clear();
            foreach (Color color in fillColors)
            {
                borderColors.Add(DrawingUtils.DarkerColor(color, factor));
            }
        }

        /// <summary>
        /// The reverse of GenerateDarkerBorderColors: it rebuilds FillColors from BorderColors.
        /// </summary>
        public void GenerateLighterFillColors(double factor = 0.1)
        {
            fillColors.Clear();
            foreach (Color color in borderColors)
            {
                fillColors.Add(color.LighterColor(factor));
            }
        }

        /// <summary>
        /// Recursively splits bounds among values in proportion to their Value, appending every
        /// placed item to displayedItems along with its depth.
        /// </summary>
        private void CalculateLayout(RectangleF bounds, IEnumerable<TreeMapItem> values, int level = 0)
        {
            List<KeyValuePair<TreeMapItem, RectangleF>> treeMapAreas;
            var items = values.Select(x => new KeyValuePair<TreeMapItem, decimal>(x, x.Value)).ToList();

            // Splitting along the longer side keeps the pieces closer to square: a 400x300 area
            // uses the horizontal layout, while a 300x400 or square one uses the vertical.
            if (bounds.Width > bounds.Height)
                treeMapAreas = TreeMapLayout.GetHorizontalTreeMapAreas(bounds, items, 0.5m);
            else
                treeMapAreas = TreeMapLayout.GetVerticalTreeMapAreas(bounds, items, 0.5m);

            foreach (var area in treeMapAreas)
            {
                area.Key.Bounds = area.Value;
                area.Key.Level = level;
                displayedItems.Add(area.Key);

                // Children are laid out only below the depth limit; with the default
                // RenderingLevel of 4, items at levels 0 to 4 get rectangles, but the children of
                // level-4 items are not visited.
                if (level < renderingLevel && area.Key.NestedItems.Count > 0)
                {
                    // The item's rectangle is inflated by the negative LevelPadding, then a strip
                    // two font heights tall is taken off the top for the caption.
                    RectangleF bb = DrawingUtils.InflateRectangle(area.Key.Bounds, -levelPadding);
                    int title = this.Font.Height * 2;
                    bb.Y += title;
                    bb.Height -= title;
                    // With a 13-pixel font the strip is 26 pixels, so children are laid out only
                    // if the remaining area is over 104 pixels both ways; otherwise every
                    // descendant's Bounds is cleared and none enter displayedItems.
                    if (bb.Height > title * 4 && bb.Width > title * 4)
                        CalculateLayout(bb, area.Key.NestedItems, level + 1);
                    else
                        area.Key.CollapseNested();
                }

            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            DrawTreeMap(e.Graphics);

            // The hover outline is drawn after every item so it stays on top: a thin white line
            // under a thicker pen in the hover color, sized from BorderWidth (a width of 1 gives a
            // 4-pixel pen).
            if (HoverItem != null)
            {
                e.Graphics.DrawRectangle(new Pen(Color.White, 1.0f), Rectangle.Round(hoverItem.Bounds));
                e.Graphics.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.HoverBorderColor, borderWidth * 2 + 2), Rectangle.Round(hoverItem.Bounds));
            }
        }

        private void DrawTreeMap(Graphics g)
        {
            DrawTreeMapItems(g, items);
        }

        private void DrawTreeMapItems(Graphics g, List<TreeMapItem> items, int level = 0)
        {
            // Walking from the end paints shallow items first and nested ones over them.
            for (int i = displayedItems.Count - 1; i >= 0; i--)
            {
                var item = displayedItems[i];
                // Rectangles of 10 pixels or less in either dimension are skipped entirely,
                // caption included.
                if (item.Bounds.Width > 10 && item.Bounds.Height > 10)
                {
                    // Colors cycle by list position, so with three fill colors, items 0, 3 and 6
                    // share one; the border uses the same index into its own list.
                    var fillColor = fillColors[i % fillColors.Count];
                    var borderColor = borderColors[i % borderColors.Count];
                    g.FillRectangle(new SolidBrush(fillColor), item.Bounds);
                    g.DrawRectangle(new Pen(borderColor, borderWidth), Rectangle.Round(item.Bounds));
                    // The caption is inset 5 pixels and drawn in a color chosen to contrast with
                    // the fill.
                    g.DrawString(item.Caption, Font, new SolidBrush(DrawingUtils.GetContrastTextColor(fillColor)), new RectangleF(item.Bounds.X + 5, item.Bounds.Y + 5, item.Bounds.Width - 5, item.Bounds.Height - 5));
                }
            }
        }

        /// <summary>
        /// A single flag, not a counter: one EndUpdate ends the batch however many BeginUpdate
        /// calls came before it.
        /// </summary>
        private bool updating = false;

        public void BeginUpdate()
        {
            updating = true;
        }

        public void EndUpdate()
        {
            updating = false;
            // Always lays out once here, which covers every change made while the flag was set.
            CalculateLayout();
        }

        public void AddItem(TreeMapItem item)
        {
            this.items.Add(item);
            if (!updating)
                CalculateLayout();
        }
        public void RemoveItem(TreeMapItem item)
        {
            this.items.Remove(item);
            if (!updating)
                CalculateLayout();
        }

        public void InsertItem(int index, TreeMapItem item)
        {
            this.items.Insert(index, item);
            if (!updating)
                CalculateLayout();
        }
        public void AddItems(List<TreeMapItem> items)
        {
            this.items.AddRange(items);
            if (!updating)
                CalculateLayout();
        }
        public void SetItems(List<TreeMapItem> items)
        {
            this.items.Clear();
            this.items.AddRange(items);
            if (!updating)
                CalculateLayout();
        }
        public void ClearItems()
        {
            this.items.Clear();
            if (!updating)
                CalculateLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Rectangles are derived from Width and Height, so every resize needs a new layout.
            CalculateLayout();
        }

        public void GoUp()
        {
            // Moves up to the parent of the shown item; at the top level Parent is null, which
            // returns to the root Items, and with nothing zoomed in it stays null.
            CurrentItem = CurrentItem?.Parent;
        }

        private TreeMapItem? pressedItem = null;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Remembers what was under the cursor at press time, so OnMouseUp can tell a click
            // from a drag that ends over another item.
            pressedItem = hoverItem;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Repaints the old and new hover regions, grown by 4 pixels so the thick hover
            // outline, which straddles the edge, is fully erased and redrawn.
            if (hoverItem != null)
                Invalidate(Rectangle.Round(DrawingUtils.InflateRectangle(hoverItem.Bounds, 4)));

            hoverItem = GetItemAt(e.Location);
            if (hoverItem != null)
                Invalidate(Rectangle.Round(DrawingUtils.InflateRectangle(hoverItem.Bounds, 4)));
        }

        private TreeMapItem? GetItemAt(Point location)
        {
            // Because displayedItems is ordered deepest first, the first hit is the innermost item
            // at that point.
            foreach (var item in displayedItems)
            {
                if (item.Bounds.Contains(location))
                    return item;
            }
            return null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only a press and release over the same item that has children zooms in; setting
            // CurrentItem runs a new layout.
            if (pressedItem != null && pressedItem == hoverItem && pressedItem.NestedItems.Count > 0)
            {
                CurrentItem = pressedItem;
            }
        }

        #region Designer

        //Required by designer
        private IContainer components;

        //Required by designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // TreeMapControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            DoubleBuffered = true;
            Name = "TreeMapControl";
            Size = new Size(533, 394);
            ResumeLayout(false);
        }
        #endregion
    }
}

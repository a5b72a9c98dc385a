/*
 * Represents a sequence-diagram lifeline: a 60-pixel header box with a dashed vertical line below
 * it, acting as a container for lifeline items such as activation bars. UpdateActivationBars first
 * stretches each bar to cover the messages it exchanges with other lifelines. It then sorts the
 * items by preferred Y and nests bars that start inside another bar, shifting each nesting level
 * 10 pixels to the right. GetXOffsetAt reports how far items at a given height reach from the
 * centre line. Adding the lifeline to a diagram or removing it also adds or removes its items, and
 * Draw paints the header, the line and then each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Visualisation;
using ElleRen.Core;
using System.Xml.Linq;
using System.Xml;
using ElleRen.ProjectXml;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.DiagramItems.Connections;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlLifeline : ConcreteEntity
    {
        public override string TypeName { get { return "lifeline"; } }

        private List<UmlSequenceAction> associatedActions = new List<UmlSequenceAction>(); public List<UmlSequenceAction> AssociatedActions { get { return associatedActions; } }
        private List<IUmlLifelineItem> lifelineItems = new List<IUmlLifelineItem>(); public List<IUmlLifelineItem> LifelineItems { get { return lifelineItems; } }

        /// <summary>
        /// Marks the lifeline as a container, so items such as activation bars can belong to it.
        /// </summary>
        public override bool IsContainer { get { return true; } }

        protected ConcreteUmlLifeline()
            : base()
        {
        }

        public ConcreteUmlLifeline(UmlLifeline lifeline)
            : base(lifeline)
        {
        }

        public ConcreteUmlLifeline(UmlLifeline lifeline, RectangleF bounds)
            : base(lifeline, bounds)
        {
        }

        public void AddAssociatedAction(UmlSequenceAction action)
        {
            associatedActions.Add(action);
        }

        /// <summary>
        /// Position is measured from the lifeline's top. With no items the result is 0. Otherwise
        /// the result is the largest offset among items whose vertical span covers that height,
        /// starting from 0 on the right or -10 on the left. For example, with the centre at 100 and
        /// a bar from 90 to 110, the right side gives 10. On the left, -(100-90) = -10 does not
        /// beat -10, so -10 is returned, and a bar edge at 85 still gives -10.
        /// </summary>
        public float GetXOffsetAt(int position, bool fromRight)
        {
            if (LifelineItems.Count == 0)
            {
                return 0;
            }

            var maxXOffset = 0;
            if (!fromRight)
            {
                maxXOffset = -10;
            }

            // Converts the position to absolute diagram Y, truncated to an int.
            var lifelinePos = (int)(position + Bounds.Y);

            var lifelineCenter = (int)(Bounds.X + Bounds.Width / 2);
            // Each item must be a ConcreteDiagramItem, or the cast in the loop throws.
            foreach (ConcreteDiagramItem lifelineItem in this.LifelineItems)
            {
                if (lifelineItem.Bounds.Y <= lifelinePos &&
                    lifelinePos <= lifelineItem.Bounds.Bottom)
                {
                    int xOffset = 0;
                    if (fromRight)
                    {
                        xOffset = (int)(lifelineItem.Bounds.Right - lifelineCenter);
                    }
                    else
                    {
                        xOffset = -(int)(lifelineCenter - lifelineItem.Bounds.Left);
                    }
                    if (xOffset > maxXOffset)
                    {
                        maxXOffset = xOffset;
                    }
                }
            }

            return maxXOffset;
        }

        public void UpdateActivationBars()
        {
            // Update the activation bars bounds to suite the associated actions
            foreach (var item in lifelineItems)
            {
                if (item is ConcreteUmlActivationBar)
                {
                    var activationBar = (ConcreteUmlActivationBar)item;

                    // Starting from the preferred bounds means the stretching from the previous
                    // call does not build up.
                    activationBar.SetBounds(activationBar.PreferedBounds);

                    var minY = float.MaxValue;
                    var maxY = float.MinValue;
                    if (activationBar.AssociatedActions.Count > 0)
                    {
                        // Only actions whose two ends are on bars in different containers count,
                        // so messages within the same lifeline are ignored. The top becomes the
                        // earliest such action's Y plus 5, and the bottom becomes the latest
                        // action's Bottom.
                        if (activationBar.AssociatedActions.Where(x => x.ToActivationBar != null && x.FromActivationBar != null && x.ToActivationBar.Container != x.FromActivationBar.Container).Any())
                        {
                            minY = activationBar.AssociatedActions.Where(x => x.ToActivationBar != null && x.FromActivationBar != null && x.ToActivationBar.Container != x.FromActivationBar.Container).Min(x => x.Bounds.Y + 5f);
                        }
                        if (activationBar.AssociatedActions.Where(x => x.ToActivationBar != null && x.FromActivationBar != null && x.ToActivationBar.Container != x.FromActivationBar.Container).Any())
                        {
                            maxY = activationBar.AssociatedActions.Where(x => x.ToActivationBar != null && x.FromActivationBar != null && x.ToActivationBar.Container != x.FromActivationBar.Container).Max(x => x.Bounds.Bottom);
                        }
                    }
                    // The top is the smaller of the preferred Y and the action top, but never
                    // above 130. For example, a preferred Y of 200 with an action at Y 150 gives
                    // 155, while an action at Y 100 gives 105 and is clamped to 130. The bar can
                    // only grow downward past its preferred bottom. The width is fixed at 20.
                    var newY = Math.Max(Math.Min(activationBar.PreferedBounds.Y, minY), 130f);
                    var newMaxY = Math.Max(activationBar.PreferedBounds.Bottom, maxY);
                    activationBar.SetBounds(new RectangleF(bounds.X, newY, 20, newMaxY - newY));
                }
            }

            // Sorts by preferred Y so that the top-level scan and the child scans see bars from
            // top to bottom. This requires every item to be a ConcreteDiagramItem.
            lifelineItems = lifelineItems.OrderBy(x => ((ConcreteDiagramItem)x).PreferedBounds.Y).ToList();

            // Picks the top-level bars: each one must start at or below the bottom of the last bar
            // picked. For example, with A at 150 to 300, B at 200 to 250 and C at 320 to 400, A
            // and C are picked, and B is left to be nested under A.
            var lastY = float.MinValue;
            var processList = new List<ConcreteUmlActivationBar>();
            foreach (var item in lifelineItems)
            {
                if (item is ConcreteUmlActivationBar)
                {
                    var activationBar = (ConcreteUmlActivationBar)item;

                    if (activationBar.Bounds.Y >= lastY)
                    {
                        processList.Add(activationBar);
                        lastY = activationBar.Bounds.Bottom;
                    }
                }
            }

            // The shared set ensures that each bar is laid out at most once, even if it qualifies
            // as a child of several bars.
            var processedBoxes = new HashSet<ConcreteUmlActivationBar>();
            foreach (var activationBar in processList)
            {
                UpdateActivationBar(activationBar, 0, processedBoxes);
            }
        }

        /// <summary>
        /// Lays out one bar and, recursively, its children. Recursion stops below level 10 and for
        /// bars already in processedBoxes.
        /// </summary>
        private void UpdateActivationBar(ConcreteUmlActivationBar activationBar, int level, HashSet<ConcreteUmlActivationBar> processedBoxes)
        {
            if (level > 10)
            {
                return;
            }
            if (processedBoxes.Contains(activationBar))
            {
                return;
            }

            processedBoxes.Add(activationBar);

            var childBars = new List<ConcreteUmlActivationBar>();


            // A child is any other bar that starts at or after the previous child's bottom and
            // before this bar's bottom. Chaining maxChildY keeps siblings from overlapping. For
            // example, for A at 150 to 300, B at 200 to 250 is taken, then a bar at 260 to 280 is
            // taken, but a bar at 240 is not.
            var maxChildY = activationBar.Bounds.Y;
            foreach (var item in lifelineItems)
            {
                if (item is ConcreteUmlActivationBar)
                {
                    var child = (ConcreteUmlActivationBar)item;

                    if (child != activationBar)
                    {
                        if (child.Bounds.Y >= maxChildY && child.Bounds.Y < activationBar.Bounds.Bottom)
                        {
                            childBars.Add(child);
                            maxChildY = child.Bounds.Bottom;
                        }
                    }
                }
            }

            // Children are laid out first, so the parent's extent below uses their final bounds.
            foreach (var child in childBars)
            {
                UpdateActivationBar(child, level + 1, processedBoxes);
            }

            var minChildY = float.MaxValue;
            var maxChildBottom = float.MinValue;
            if (childBars.Count > 0)
            {
                minChildY = childBars.Select(x => x.Bounds.Y).Min();
                // The parent reaches 10 pixels past its lowest child's bottom.
                maxChildBottom = childBars.Select(x => x.Bounds.Bottom + 10f).Max();
            }


            var minInputY = float.MaxValue;
            var maxReturnY = float.MinValue;
            if (activationBar.AssociatedActions.Count > 0)
            {
                if (activationBar.AssociatedActions.Where(x => x.ToActivationBar != null && x.FromActivationBar != null && x.ToActivationBar.Container != x.FromActivationBar.Container).Any())
                {
                    minInputY = activationBar.AssociatedActions.Where(x => x.ToActivationBar != null && x.FromActivationBar != null && x.ToActivationBar.Container != x.FromActivationBar.Container).Min(x => x.Bounds.Y + 5f);
                }
                if (activationBar.AssociatedActions.Where(x => x.ToActivationBar != null && x.FromActivationBar != null && x.ToActivationBar.Container != x.FromActivationBar.Container).Any())
                {
                    maxReturnY = activationBar.AssociatedActions.Where(x => x.ToActivationBar != null && x.FromActivationBar != null && x.ToActivationBar.Container != x.FromActivationBar.Container).Max(x => x.Bounds.Bottom);
                }
            }

            var minY = Math.Min(minChildY, minInputY);
            var maxY = Math.Max(maxChildBottom, maxReturnY);

            // The bar only grows beyond its preferred bounds and never shrinks below them. Its top
            // is then clamped so it is never above 130.
            var newY = activationBar.PreferedBounds.Y;
            if (minY < activationBar.PreferedBounds.Y)
            {
                newY = minY;
            }
            newY = Math.Max(newY, 130f);
            var newHeight = activationBar.PreferedBounds.Bottom - newY;
            if (maxY > activationBar.PreferedBounds.Bottom)
            {
                newHeight = maxY - newY;
            }

            // Centres the bar on the lifeline using the bar's current width, then adds 10 per
            // nesting level, with the width fixed at 20. For example, a lifeline at X 100 with
            // width 120 and a bar 20 wide gives 150 at level 0 and 160 at level 1.
            activationBar.SetBounds(new RectangleF(bounds.X + bounds.Width / 2 - activationBar.Bounds.Width / 2 + (level * 10), newY, 20, newHeight));
        }

        /// <summary>
        /// The lifeline's items are removed by Uid along with it, so no activation bars are left
        /// behind in the diagram.
        /// </summary>
        public override void RemoveChildrenFromDiagram(Diagram diagram)
        {
            base.RemoveChildrenFromDiagram(diagram);
            foreach (ConcreteDiagramItem lifelineItem in this.lifelineItems)
            {
                diagram.RemoveItem(lifelineItem.Uid);
            }
        }

        /// <summary>
        /// Items are re-added to the diagram alongside the lifeline, mirroring
        /// RemoveChildrenFromDiagram.
        /// </summary>
        public override void AddChildrenToDiagram(Diagram diagram)
        {
            base.AddChildrenToDiagram(diagram);

            foreach (ConcreteDiagramItem lifelineItem in this.lifelineItems)
            {
                diagram.AddItem(lifelineItem);
            }
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            // The header is always 60 high; the rest of Bounds below it is the dashed line.
            var headerBounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, 60);

            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, headerBounds);
                // Selection also highlights the vertical line, not just the header.
                drawer.DrawLine(drawer.SelectionPen, headerBounds.X + headerBounds.Width / 2, headerBounds.Bottom, headerBounds.X + headerBounds.Width / 2, Bounds.Bottom);
            }
            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, headerBounds);
                drawer.DrawLine(drawer.HoverPen, headerBounds.X + headerBounds.Width / 2, headerBounds.Bottom, headerBounds.X + headerBounds.Width / 2, Bounds.Bottom);
            }

            drawer.DrawRectangleShadow(this, Style, headerBounds);
            drawer.DrawRectangleBackground(Style, headerBounds);
            drawer.DrawRectangleBorder(Style, headerBounds);
            DrawStereotypes(drawer, param);
            DrawName(drawer, param, FontStyle.Underline);

            // Draw line
            var lifelinePen = new Pen(Style.BorderColor, Style.BorderWidth);
            // The dash pattern of 10 on and 10 off is measured in multiples of the pen width.
            lifelinePen.DashStyle = DashStyle.Custom;
            lifelinePen.DashPattern = new float[] { 10, 10 };

            drawer.DrawLine(lifelinePen, headerBounds.X + headerBounds.Width / 2, headerBounds.Bottom, headerBounds.X + headerBounds.Width / 2, Bounds.Bottom);

            // Draw lifeline items
            foreach (var lifelineItem in this.LifelineItems)
            {
                // Each item gets its own hover and selected flags. Casting to object forces a
                // reference comparison rather than any overloaded equality.
                lifelineItem.Draw(drawer, new DrawingParameters((object)param.HoverItem == (object)lifelineItem, (object)param.SelectedItem == (object)lifelineItem));
            }
        }

        /// <summary>
        /// The name and stereotypes are centred within the 60-pixel header rather than over the
        /// whole lifeline height.
        /// </summary>
        private void CalculateLayout(DiagramDrawer drawer)
        {
            var headerBounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, 60);
            CalculateStandardCenterLayout(drawer, headerBounds);
        }

        protected override void SaveDetails(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        protected override void LoadItemDetails(XElement elem)
        {
        }
    }
}

/*
 * Tidies a wireframe of user-interface elements by moving and resizing their bounds. Layout starts
 * from the elements that have no container and recurses depth-first, so each container's children
 * are arranged and the container is grown before its own siblings are arranged. Within each
 * sibling group, toolbars go to the top and the remaining elements are shifted as a block, aligned
 * into columns and rows, then stretched toward the margins. Scroll bars then snap to the element
 * they belong to, and UML comments stack underneath. Every change to Bounds is followed by
 * UpdateNestedItemsLocation so nested items move with their element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts.Specific
{
    public class WireframeLayoutMaker : LayoutMaker
    {
        /// <summary>
        /// The element sequence is copied into a list once; every later lookup of children filters
        /// this list by Container.
        /// </summary>
        public WireframeLayoutMaker(IEnumerable<IConcreteDiagramElement> elements) : base(DiagramItems.LineStyle.Default)
        {
            this.elements = elements.ToList();
        }

        /// <summary>
        /// Public entry point that only runs the protected Layout.
        /// </summary>
        public void DoLayout()
        {
            Layout();
        }

        /// <summary>
        /// Containers are tidied first so their final, possibly grown, sizes are known when the top
        /// level is aligned and stretched.
        /// </summary>
        protected override void Layout()
        {
            var topLevel = elements.Where(e => e.Container == null).ToList();

            foreach (IConcreteDiagramElement container in topLevel.Where(IsContainer))
            {
                BeautifyContainer(container);
            }

            BeautifyElements(topLevel, null);
        }

        /// <summary>
        /// Recurses into child containers before arranging this container's children, so inner
        /// sizes are settled first. A container with no children returns early and keeps its size.
        /// </summary>
        private void BeautifyContainer(IConcreteDiagramElement container)
        {
            var children = elements.Where(e => e.Container == container).ToList();
            if (children.Count == 0)
            {
                return;
            }

            foreach (IConcreteDiagramElement child in children.Where(IsContainer))
            {
                BeautifyContainer(child);
            }

            // The branch is chosen by the runtime class name, so a type with any other name falls
            // through to the general branch.
            string containerType = container.GetType().Name;
            if (containerType == "ConcreteTabControl")
            {
                // Children are grouped by ContainerPage, and each page is arranged on its own
                // within the same nesting area.
                foreach (var pageGroup in children.GroupBy(c => c.ContainerPage).ToList())
                {
                    BeautifyElements(pageGroup.ToList(), container);
                }
            }
            else if (containerType == "ConcreteToolbar")
            {
                LayoutToolbarInternal(container);
            }
            else
            {
                BeautifyElements(children, container);
            }

            // Containers only grow, never shrink, so children plus Padding fit inside the nesting
            // area. Example: children reach Right 195, the area ends at 200, so the extra width is
            // max(0, 195 + 15 - 200) = 10. Toolbars are skipped because their buttons are packed
            // by LayoutToolbarInternal instead.
            if (children.Any() && containerType != "ConcreteToolbar")
            {
                float maxRight = children.Max(c => c.Bounds.Right);
                float maxBottom = children.Max(c => c.Bounds.Bottom);

                RectangleF innerArea = container.GetContainerNestingArea();
                float requiredWidthExtra = Math.Max(0, (maxRight + Padding) - innerArea.Right);
                float requiredHeightExtra = Math.Max(0, (maxBottom + Padding) - innerArea.Bottom);

                if (requiredWidthExtra > 0 || requiredHeightExtra > 0)
                {
                    container.Bounds = new RectangleF(
                        container.Bounds.X,
                        container.Bounds.Y,
                        container.Bounds.Width + requiredWidthExtra,
                        container.Bounds.Height + requiredHeightExtra);
                    container.UpdateNestedItemsLocation();
                }
            }
        }

        /// <summary>
        /// Sorts the items into scroll bars, comments, toolbars and everything else, which is
        /// placed first. With no parent container, the margins come from the current extent of the
        /// others, so the group stays about where it was. Inside a container, the margins are the
        /// nesting area inset by Padding.
        /// </summary>
        private void BeautifyElements(List<IConcreteDiagramElement> items, IConcreteDiagramElement parentContainer)
        {
            if (items.Count == 0)
            {
                return;
            }

            RectangleF? innerArea = parentContainer?.GetContainerNestingArea();

            List<ConcreteScrollBar> scrollbars = items.OfType<ConcreteScrollBar>().ToList();
            List<ConcreteUmlComment> comments = items.OfType<ConcreteUmlComment>().ToList();
            List<IConcreteDiagramElement> toolbars = items.Where(i => i.GetType().Name == "ConcreteToolbar").ToList();
            List<IConcreteDiagramElement> others = items.Except(scrollbars).Except(comments).Except(toolbars).ToList();

            // At the top level, every margin falls back to 0 when there are no other items.
            float leftMargin = innerArea == null ? (others.Any() ? others.Min(i => i.Bounds.Left) : 0) : innerArea.Value.Left + Padding;
            float rightMargin = innerArea == null ? (others.Any() ? others.Max(i => i.Bounds.Right) : 0) : innerArea.Value.Right - Padding;
            float currentTop = innerArea == null ? (others.Any() ? others.Min(i => i.Bounds.Top) : 0) : innerArea.Value.Top + Padding;
            float contentBottom = innerArea == null ? (others.Any() ? others.Max(i => i.Bounds.Bottom) : 0) : innerArea.Value.Bottom - Padding;

            // nextY is where the main block will start. Each toolbar pushes it to just below that
            // toolbar.
            float nextY = currentTop;
            
            foreach (IConcreteDiagramElement toolbar in toolbars)
            {
                // Inside a container, a toolbar spans the full nesting width at its top with no
                // Padding. At the top level it keeps its own position and width.
                float x = innerArea == null ? toolbar.Bounds.X : innerArea.Value.Left;
                float w = innerArea == null ? toolbar.Bounds.Width : innerArea.Value.Width;
                float y = innerArea == null ? toolbar.Bounds.Top : innerArea.Value.Top;
                
                toolbar.Bounds = new RectangleF(x, y, w, toolbar.Bounds.Height);
                toolbar.UpdateNestedItemsLocation();
                LayoutToolbarInternal(toolbar);
                nextY = toolbar.Bounds.Bottom + Padding;
            }

            // The block keeps its internal arrangement and moves so that its top-left corner lands
            // at (leftMargin, nextY). Example: minX 40 with leftMargin 15 gives dx = -25.
            if (others.Any())
            {
                float minX = others.Min(i => i.Bounds.Left);
                float minY = others.Min(i => i.Bounds.Top);
                float dx = leftMargin - minX;
                float dy = nextY - minY;

                foreach (IConcreteDiagramElement item in others)
                {
                    item.Bounds = new RectangleF(item.Bounds.X + dx, item.Bounds.Y + dy, item.Bounds.Width, item.Bounds.Height);
                    item.UpdateNestedItemsLocation();
                }

                // Stretching runs last, because its check for a neighbour on the right or below
                // relies on the positions set by the width unifying and snapping steps.
                UnifyInputWidths(others);
                SnapToColumns(others);
                SnapToRows(others);
                StretchToRightMargin(others, rightMargin);
                StretchToBottomMargin(others, contentBottom);
            }

            // Scroll bars and comments are placed relative to the final bounds of the others and
            // the toolbars.
            var coreItems = others.Concat(toolbars).ToList();
            AttachScrollbars(scrollbars, coreItems);
            PlaceComments(comments, coreItems, leftMargin);
        }

        /// <summary>
        /// Buttons keep their left-to-right order and are packed with 5-unit gaps, starting 5 in
        /// from the toolbar's left edge, each centred vertically. Example: a toolbar at Top 100
        /// with Height 30 has centerY 115, so a 20-high button gets Y 105. The toolbar's own width
        /// is left unchanged.
        /// </summary>
        private void LayoutToolbarInternal(IConcreteDiagramElement toolbar)
        {
            var buttons = elements.Where(e => e.Container == toolbar).OrderBy(e => e.Bounds.X).ToList();
            if (!buttons.Any()) return;

            float nextX = toolbar.Bounds.Left + 5;
            float centerY = toolbar.Bounds.Top + toolbar.Bounds.Height / 2;

            foreach (var button in buttons)
            {
                button.Bounds = new RectangleF(nextX, centerY - button.Bounds.Height / 2, button.Bounds.Width, button.Bounds.Height);
                button.UpdateNestedItemsLocation();
                nextX += button.Bounds.Width + 5;
            }
        }

        /// <summary>
        /// Only inputs whose left edge is within 30 of the rightmost input's left edge are
        /// candidates. One stretches to rightMargin only when no item starts at or beyond its right
        /// edge minus 5 while overlapping it vertically by more than 5. A new width of 10 or less
        /// is ignored.
        /// </summary>
        private void StretchToRightMargin(List<IConcreteDiagramElement> items, float rightMargin)
        {
            var inputs = items.Where(IsFormInput).ToList();
            if (inputs.Any())
            {
                float maxLeft = inputs.Max(i => i.Bounds.Left);
                foreach (var input in inputs.Where(i => i.Bounds.Left >= maxLeft - 30))
                {
                    if (!items.Where(i => i.Bounds.Left >= input.Bounds.Right - 5 && GetVerticalOverlap(input.Bounds, i.Bounds) > 5).ToList().Any())
                    {
                        float newWidth = rightMargin - input.Bounds.X;
                        if (newWidth > 10)
                        {
                            input.Bounds = new RectangleF(input.Bounds.X, input.Bounds.Y, newWidth, input.Bounds.Height);
                            input.UpdateNestedItemsLocation();
                        }
                    }
                }
            }

            // Fill elements use the same rule as inputs, whichever column they are in.
            foreach (var fill in items.Where(IsFillElement))
            {
                if (!items.Where(i => i.Bounds.Left >= fill.Bounds.Right - 5 && GetVerticalOverlap(fill.Bounds, i.Bounds) > 5).ToList().Any())
                {
                   float newWidth = rightMargin - fill.Bounds.X;
                   if (newWidth > 10)
                   {
                       fill.Bounds = new RectangleF(fill.Bounds.X, fill.Bounds.Y, newWidth, fill.Bounds.Height);
                       fill.UpdateNestedItemsLocation();
                   }
                }
            }
        }

        /// <summary>
        /// Same rule as the right-hand stretch, turned vertical: a fill element grows down to
        /// bottomMargin unless an item below overlaps it horizontally by more than 5. The caller
        /// computes bottomMargin before the block shift.
        /// </summary>
        private void StretchToBottomMargin(List<IConcreteDiagramElement> items, float bottomMargin)
        {
            foreach (var fill in items.Where(IsFillElement))
            {
                if (!items.Where(i => i.Bounds.Top >= fill.Bounds.Bottom - 5 && GetHorizontalOverlap(fill.Bounds, i.Bounds) > 5).ToList().Any())
                {
                   float newHeight = bottomMargin - fill.Bounds.Y;
                   if (newHeight > 10)
                   {
                       fill.Bounds = new RectangleF(fill.Bounds.X, fill.Bounds.Y, fill.Bounds.Width, newHeight);
                       fill.UpdateNestedItemsLocation();
                   }
                }
            }
        }

        /// <summary>
        /// Inputs whose left edges fall within 30 (Padding * 2) of each other share the group's
        /// largest right edge, so widths can only grow. Example: lefts 100 and 110 with rights 250
        /// and 300 both end at 300. A lone input is left as it is.
        /// </summary>
        private void UnifyInputWidths(List<IConcreteDiagramElement> items)
        {
            var inputs = items.Where(IsFormInput).ToList();
            if (!inputs.Any()) return;

            foreach (var group in GroupByTolerance(inputs, i => i.Bounds.Left, Padding * 2))
            {
                if (group.Count < 2) continue;
                float maxRight = group.Max(i => i.Bounds.Right);
                foreach (var input in group)
                {
                    float newWidth = maxRight - input.Bounds.X;
                    if (newWidth > 10)
                    {
                        input.Bounds = new RectangleF(input.Bounds.X, input.Bounds.Y, newWidth, input.Bounds.Height);
                        input.UpdateNestedItemsLocation();
                    }
                }
            }
        }

        /// <summary>
        /// Each group of left edges within Padding is set to its average. Example: lefts 100, 108
        /// and 112 become about 106.67. A single item keeps its position.
        /// </summary>
        private void SnapToColumns(List<IConcreteDiagramElement> items)
        {
            foreach (var group in GroupByTolerance(items, i => i.Bounds.Left, Padding))
            {
                float avgX = group.Average(i => i.Bounds.Left);
                foreach (var item in group)
                {
                    item.Bounds = new RectangleF(avgX, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
                    item.UpdateNestedItemsLocation();
                }
            }
        }

        /// <summary>
        /// Vertical centres within Padding are aligned to their average, for example centres 50 and
        /// 60 both become 55. A group is skipped if it has only one item or if any item in it is
        /// taller than 45.
        /// </summary>
        private void SnapToRows(List<IConcreteDiagramElement> items)
        {
            foreach (var group in GroupByTolerance(items, i => i.Bounds.Y + i.Bounds.Height / 2, Padding))
            {
                if (group.Count < 2) continue;
                if (group.Max(i => i.Bounds.Height) > 45) continue;
                float avgCenterY = group.Average(i => i.Bounds.Y + i.Bounds.Height / 2);
                foreach (var item in group)
                {
                    float newY = avgCenterY - item.Bounds.Height / 2;
                    item.Bounds = new RectangleF(item.Bounds.X, newY, item.Bounds.Width, item.Bounds.Height);
                    item.UpdateNestedItemsLocation();
                }
            }
        }

        /// <summary>
        /// A horizontal scroll bar attaches under the core item that overlaps it horizontally by
        /// more than 20 and whose bottom is nearest its top, taking that item's width. A vertical
        /// one does the same on the right side, using height. With no candidate, the bar stays
        /// where it is. On a tie, the earlier item in coreItems wins.
        /// </summary>
        private void AttachScrollbars(List<ConcreteScrollBar> scrollbars, List<IConcreteDiagramElement> coreItems)
        {
            if (coreItems.Count == 0) return;
            foreach (var sb in scrollbars)
            {
                if (sb.IsHorizontal)
                {
                    var best = coreItems.Select(i => new { Item = i, Overlap = GetHorizontalOverlap(sb.Bounds, i.Bounds), DistY = Math.Abs(sb.Bounds.Top - i.Bounds.Bottom) })
                        .Where(x => x.Overlap > 20)
                        .OrderBy(x => x.DistY)
                        .FirstOrDefault()?.Item;

                    if (best != null)
                    {
                        sb.Bounds = new RectangleF(best.Bounds.X, best.Bounds.Bottom, best.Bounds.Width, sb.Bounds.Height);
                        sb.UpdateNestedItemsLocation();
                    }
                }
                else
                {
                    var best = coreItems.Select(i => new { Item = i, Overlap = GetVerticalOverlap(sb.Bounds, i.Bounds), DistX = Math.Abs(sb.Bounds.Left - i.Bounds.Right) })
                        .Where(x => x.Overlap > 20)
                        .OrderBy(x => x.DistX)
                        .FirstOrDefault()?.Item;

                    if (best != null)
                    {
                        sb.Bounds = new RectangleF(best.Bounds.Right, best.Bounds.Y, sb.Bounds.Width, best.Bounds.Height);
                        sb.UpdateNestedItemsLocation();
                    }
                }
            }
        }

        /// <summary>
        /// Comments stack at the left margin, starting 30 below the lowest core item, with a gap of
        /// Padding between them.
        /// </summary>
        private void PlaceComments(List<ConcreteUmlComment> comments, List<IConcreteDiagramElement> coreItems, float leftMargin)
        {
            if (comments.Count == 0 || coreItems.Count == 0) return;
            float yOffset = coreItems.Max(i => i.Bounds.Bottom) + 30;
            foreach (var comment in comments)
            {
                comment.Bounds = new RectangleF(leftMargin, yOffset, comment.Bounds.Width, comment.Bounds.Height);
                comment.UpdateNestedItemsLocation();
                yOffset += comment.Bounds.Height + Padding;
            }
        }

        /// <summary>
        /// Sorts by the selector and starts a new group whenever a value is more than tolerance
        /// from the group's first value. Groups therefore span at most tolerance. Example with
        /// tolerance 15: values 0, 10 and 20 give [0, 10] and [20]. Empty input gives an empty
        /// list.
        /// </summary>
        private List<List<IConcreteDiagramElement>> GroupByTolerance(List<IConcreteDiagramElement> items, Func<IConcreteDiagramElement, float> selector, float tolerance)
        {
            var sorted = items.OrderBy(selector).ToList();
            var groups = new List<List<IConcreteDiagramElement>>();
            if (!sorted.Any()) return groups;
            var current = new List<IConcreteDiagramElement> { sorted[0] };
            groups.Add(current);
            for (int i = 1; i < sorted.Count; i++)
            {
                if (Math.Abs(selector(sorted[i]) - selector(current[0])) <= tolerance)
                {
                    current.Add(sorted[i]);
                }
                else
                {
                    current = new List<IConcreteDiagramElement> { sorted[i] };
                    groups.Add(current);
                }
            }
            return groups;
        }

        /// <summary>
        /// Length of the shared vertical span, 0 when the spans are disjoint or only touch.
        /// Example: 0–20 and 15–40 overlap by 5.
        /// </summary>
        private float GetVerticalOverlap(RectangleF r1, RectangleF r2)
        {
            float top = Math.Max(r1.Top, r2.Top);
            float bottom = Math.Min(r1.Bottom, r2.Bottom);
            return Math.Max(0, bottom - top);
        }

        /// <summary>
        /// Horizontal counterpart of GetVerticalOverlap, using Left and Right.
        /// </summary>
        private float GetHorizontalOverlap(RectangleF r1, RectangleF r2)
        {
            float left = Math.Max(r1.Left, r2.Left);
            float right = Math.Min(r1.Right, r2.Right);
            return Math.Max(0, right - left);
        }

        private bool IsContainer(IConcreteDiagramElement element)
        {
            return element.IsContainer;
        }

        /// <summary>
        /// Inputs are the kinds that get unified widths and can stretch to the right margin.
        /// </summary>
        private bool IsFormInput(IConcreteDiagramElement item)
        {
            return item is ConcreteTextBox || item is ConcreteComboBox || item is ConcreteCheckBox ||
                   item is ConcreteRadioButton || item is ConcreteNumericBox || item is ConcreteNamedBox ||
                   item is ConcreteDropDownButton;
        }

        /// <summary>
        /// Fill elements are the kinds allowed to stretch to both the right and bottom margins.
        /// </summary>
        private bool IsFillElement(IConcreteDiagramElement item)
        {
            return item is ConcreteGrid || item is ConcreteListBox || item is ConcreteCheckedListBox ||
                   item is ConcreteTree || item is ConcreteTabControl || item is ConcreteArea ||
                   item is ConcreteMultiLineTextBox;
        }

        /// <summary>
        /// Used as the inset from a container's edges, the gap after toolbars and between comments,
        /// and the tolerance for snapping to columns and rows (doubled for grouping inputs).
        /// </summary>
        private const float Padding = 15f;
    }
}

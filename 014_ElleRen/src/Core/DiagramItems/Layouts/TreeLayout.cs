/*
 * First builds a parent-to-children map from the elements' relationships, then places each element
 * without a parent as a root, side by side along the area's top. Place recurses depth first: each
 * call sets the positions of the whole subtree under its element and returns the subtree's size,
 * which the caller uses to shift the next sibling or root. The area's size is not used to limit
 * the tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Lays the nested elements out as a tree from top to bottom: an element's children are the
    /// nested elements that its relationships lead to. Levels are LevelOffset apart and siblings
    /// SiblingOffset apart; from level PerpendicularBranchFromLevel on (when above 0) the children
    /// hang one below the other, indented by PerpendicularBranchOffset.
    /// </summary>
    public class TreeLayout : ContainerLayout
    {
        public TreeLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        public int LevelOffset { get; set; } = 30;

        public int SiblingOffset { get; set; } = 10;

        public int PerpendicularBranchFromLevel { get; set; }

        public int PerpendicularBranchOffset { get; set; } = 20;

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
            var children = elements.ToDictionary(x => x, x => new List<IConcreteDiagramElement>());
            var hasParent = new HashSet<IConcreteDiagramElement>();
            foreach (var element in elements)
            {
                foreach (var relation in element.Relationships)
                {
                    // An element gets only one parent: the first element in list order with a
                    // relationship from it to the element; hasParent.Add returns false for any
                    // later one. Self-links and targets outside this container are skipped.
                    if (relation.FromItem == element && relation.ToItem != null && children.ContainsKey(relation.ToItem)
                        && relation.ToItem != element && hasParent.Add(relation.ToItem))
                        children[element].Add(relation.ToItem);
                }
            }

            float x = area.X;
            // Each root starts where the previous root's subtree ended plus SiblingOffset;
            // elements that only have parents in a cycle are never roots and are not moved.
            foreach (var root in elements.Where(e => !hasParent.Contains(e)))
                x += Place(root, children, new PointF(x, area.Y), 0, new HashSet<IConcreteDiagramElement>()).Width + SiblingOffset;
        }

        private bool IsPerpendicular(int level)
        {
            // A value of 0 or less turns perpendicular branches off.
            return PerpendicularBranchFromLevel > 0 && level >= PerpendicularBranchFromLevel;
        }

        /// <summary>Places the subtree with its top left corner at location and returns its size.</summary>
        private SizeF Place(IConcreteDiagramElement element, Dictionary<IConcreteDiagramElement, List<IConcreteDiagramElement>> children,
            PointF location, int level, HashSet<IConcreteDiagramElement> placed)
        {
            // The placed set, fresh for each root, stops an element being placed twice when
            // relationships loop back.
            placed.Add(element);
            SizeF own = element.Bounds.Size;
            var nested = children[element].Where(x => !placed.Contains(x)).ToList();
            if (nested.Count == 0)
            {
                element.Bounds = new RectangleF(location, own);
                return own;
            }

            // The level checked is the children's, so the switch happens at the parent of the
            // first perpendicular level.
            if (IsPerpendicular(level + 1))
            {
                element.Bounds = new RectangleF(location, own);
                // The parent keeps the top left corner; its children follow one below the other,
                // SiblingOffset apart, and the returned height drops the gap after the last one.
                float width = own.Width, y = location.Y + own.Height + SiblingOffset;
                foreach (var child in nested)
                {
                    SizeF size = Place(child, children, new PointF(location.X + PerpendicularBranchOffset, y), level + 1, placed);
                    y += size.Height + SiblingOffset;
                    width = Math.Max(width, PerpendicularBranchOffset + size.Width);
                }
                return new SizeF(width, y - SiblingOffset - location.Y);
            }

            // Otherwise the children sit side by side one LevelOffset below the parent.
            float childX = location.X, childY = location.Y + own.Height + LevelOffset, height = 0;
            foreach (var child in nested)
            {
                SizeF size = Place(child, children, new PointF(childX, childY), level + 1, placed);
                childX += size.Width + SiblingOffset;
                height = Math.Max(height, size.Height);
            }
            float childrenWidth = childX - SiblingOffset - location.X;
            float totalWidth = Math.Max(own.Width, childrenWidth);
            // The parent is centred over its children. Example: parent 60 wide, two child subtrees
            // 50 wide, SiblingOffset 10 give childrenWidth 110 and indent 25; a parent wider than
            // its children gets indent 0, with the children left aligned under it.
            float indent = Math.Max(0, (childrenWidth - own.Width) / 2);
            element.Bounds = new RectangleF(new PointF(location.X + indent, location.Y), own);
            // The height is the parent's own, the level gap and the tallest child subtree.
            return new SizeF(totalWidth, own.Height + LevelOffset + height);
        }
    }
}

/*
 * Arranges mind-map nodes into a tree growing from the first start node, one way or, for
 * LeftRight, to both sides of the root. Layout measures every start and node element, then
 * CalculateLayoutInfo walks the tree bottom-up to find how much room each subtree needs along the
 * growth (primary) axis and across it (secondary axis). A top-down pass then places each node from
 * those cached spans and locks its edges to fixed sides. The size and span caches are shared by
 * all stages and must be filled in that order, since later stages index them directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MindMapping;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Models.Diagram;
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.Layouts
{
    public class MindMapLayoutMaker : LayoutMaker
    {
        /// <summary>
        /// Growth direction; it also decides which size and coordinate the primary/secondary
        /// helpers read for every branch.
        /// </summary>
        public MindMapDirection Direction { get; set; }
        /// <summary>
        /// Gap between neighbouring subtrees across the growth axis.
        /// </summary>
        public float SiblingOffset { get; set; } = 20f;
        /// <summary>
        /// Gap between a parent and its children along the growth axis, added once per level.
        /// </summary>
        public float LevelOffset { get; set; } = 50f;

        /// <summary>
        /// Measured size per start or node element; later stages index it directly, so every node
        /// they reach must already be measured.
        /// </summary>
        private Dictionary<IConcreteDiagramElement, SizeF> _nodeAutoSizeCache = new Dictionary<IConcreteDiagramElement, SizeF>();
        /// <summary>
        /// Span data per node reached from the root; its keys are also the set of nodes Layout
        /// shifts at the end.
        /// </summary>
        private Dictionary<IConcreteDiagramElement, MindMapLayoutInfo> _layoutInfoCache = new Dictionary<IConcreteDiagramElement, MindMapLayoutInfo>();
        /// <summary>
        /// Nodes on the current CalculateLayoutInfo recursion path, so a relationship pointing back
        /// to an ancestor is not followed and cannot recurse forever.
        /// </summary>
        private HashSet<IConcreteDiagramElement> _layoutPath = new HashSet<IConcreteDiagramElement>();

        public MindMapLayoutMaker(LineStyle lineStyle = LineStyle.Default)
            : base(lineStyle)
        {
        }

        protected override void Layout()
        {
            _nodeAutoSizeCache.Clear();
            _layoutInfoCache.Clear();
            _layoutPath.Clear();

            // Only the first start node becomes the root; with none, nothing is moved.
            var startNodes = elements.OfType<ConcreteMindMapStart>().ToList();
            if (!startNodes.Any())
                return;

            var startNode = startNodes.First();
            // Taken before measuring resizes the root, so the left/right split of its children
            // compares against where the root sat before this run.
            float originalStartCenterX = startNode.Bounds.Left + startNode.Bounds.Width / 2f;
            float startingX = 50f;
            float startingY = 50f;

            foreach (var item in elements.Where(e => e is ConcreteMindMapStart || e is ConcreteMindMapNode))
            {
                GetAutoSizeWithCache(item);
            }

            // Bottom-up pass; must run after measuring and before either placement pass.
            CalculateLayoutInfo(startNode);

            if (Direction == MindMapDirection.LeftRight)
            {
                ApplyTwoSidedHorizontalLayout(startNode, new PointF(startingX, startingY), originalStartCenterX);
            }
            else
            {
                ApplyLayoutPositions(startNode, new PointF(startingX, startingY), Direction);
            }

            // The branches are centred on the root, so the map is moved as a whole to keep every node
            // right of and below the starting point, in the diagram; then the edges are put on the
            // node sides they were locked to.
            var placed = _layoutInfoCache.Keys.ToList();
            // The shift only ever adds: a left branch reaching X = -120 gives dx = 50 - (-120) =
            // 170, while a map already right of 50 gives 0. placed is never empty, since it holds
            // the root.
            float dx = Math.Max(0, startingX - placed.Min(node => node.Bounds.Left));
            float dy = Math.Max(0, startingY - placed.Min(node => node.Bounds.Top));
            foreach (var node in placed)
                SetNodeBounds(node, new PointF(node.Bounds.X + dx, node.Bounds.Y + dy), node.Bounds.Size);
            // Distinct keeps an edge listed by more than one placed node from being updated twice.
            foreach (var edge in placed.SelectMany(node => node.Relationships).OfType<ConcreteMindMapEdge>().Distinct())
                edge.UpdatePoints();
        }

        /// <summary>
        /// Places the root at the given corner, then sends each root child left or right by which
        /// side of the root's earlier centre it sat on, keeping Y order within each side; a child
        /// centred exactly on it goes right. Each side is then stacked and centred on the root on
        /// its own.
        /// </summary>
        private void ApplyTwoSidedHorizontalLayout(IConcreteDiagramElement startNode, PointF startTopLeft, float originalStartCenterX)
        {
            var startSize = _nodeAutoSizeCache[startNode];
            SetNodeBounds(startNode, startTopLeft, startSize);

            var startInfo = _layoutInfoCache[startNode];
            var leftIndexes = new List<int>();
            var rightIndexes = new List<int>();

            for (int i = 0; i < startInfo.Children.Count; i++)
            {
                var child = startInfo.Children[i];
                float childCenterX = child.Bounds.Left + child.Bounds.Width / 2f;
                if (childCenterX < originalStartCenterX)
                {
                    leftIndexes.Add(i);
                }
                else
                {
                    rightIndexes.Add(i);
                }
            }

            ApplyRootBranchGroup(startNode, startTopLeft, startInfo, leftIndexes, MindMapDirection.RightLeft);
            ApplyRootBranchGroup(startNode, startTopLeft, startInfo, rightIndexes, MindMapDirection.LeftRight);
        }

        /// <summary>
        /// Stacks one side's root children along Y, centred on the root's vertical middle. Example:
        /// root top 50, height 40, subtree spans 60 and 30, SiblingOffset 20: groupSpan = 110, the
        /// first span starts at 50 + 20 - 55 = 15, the second at 15 + 60 + 20 = 95.
        /// </summary>
        private void ApplyRootBranchGroup(IConcreteDiagramElement startNode, PointF startTopLeft, MindMapLayoutInfo startInfo, List<int> childIndexes, MindMapDirection branchDirection)
        {
            if (childIndexes.Count == 0) return;

            var startSize = _nodeAutoSizeCache[startNode];
            float groupSpan = childIndexes.Sum(i => startInfo.ChildrenInfo[i].SubtreeSecondarySpan) + Math.Max(0, childIndexes.Count - 1) * SiblingOffset;
            float groupSecondaryPos = startTopLeft.Y + startSize.Height / 2f - groupSpan / 2f;

            var childrenList = new List<IConcreteDiagramElement>();

            foreach (int childIndex in childIndexes)
            {
                var child = startInfo.Children[childIndex];
                var childInfo = startInfo.ChildrenInfo[childIndex];
                var childSize = _nodeAutoSizeCache[child];

                // Right of the root by LevelOffset, or left so the child's right edge ends
                // LevelOffset before the root's left edge.
                float primaryPos = branchDirection == MindMapDirection.LeftRight
                    ? startTopLeft.X + startSize.Width + LevelOffset
                    : startTopLeft.X - LevelOffset - childSize.Width;

                // NodeOffsetWithinSpan moves the child inside its own span so it is centred on its
                // children.
                float childSecondaryPos = groupSecondaryPos + childInfo.NodeOffsetWithinSpan;

                ApplyLayoutPositions(child, new PointF(primaryPos, childSecondaryPos), branchDirection);

                groupSecondaryPos += childInfo.SubtreeSecondarySpan + SiblingOffset;
                childrenList.Add(child);
            }

            AdjustEdgePoints(startNode, childrenList, branchDirection);
        }

        /// <summary>
        /// Measures a start or node element and resizes its bounds in place, keeping the top-left
        /// corner; a cached size is reapplied instead of remeasured. Other element types get
        /// SizeF.Empty and no cache entry.
        /// </summary>
        private SizeF GetAutoSizeWithCache(IConcreteDiagramElement item)
        {
            if (_nodeAutoSizeCache.TryGetValue(item, out var cachedSize))
            {
                if (item is ConcreteMindMapStart ms)
                {
                    ms.Bounds = new RectangleF(ms.Bounds.Location, cachedSize);
                }
                if (item is ConcreteMindMapNode mn)
                {
                    mn.Bounds = new RectangleF(mn.Bounds.Location, cachedSize);
                }
                return cachedSize;
            }

            SizeF size = SizeF.Empty;
            if (item is ConcreteMindMapStart startNode)
            {
                size = startNode.GetAutoSize(DiagramDrawer.MeasureDrawer).Size;
                startNode.Bounds = new RectangleF(startNode.Bounds.Location, size);
            }
            else if (item is ConcreteMindMapNode node)
            {
                size = node.GetAutoSize(DiagramDrawer.MeasureDrawer).Size;
                node.Bounds = new RectangleF(node.Bounds.Location, size);
            }

            // An empty measurement is not cached, so the element is measured again on the next
            // call.
            if (!size.IsEmpty)
                _nodeAutoSizeCache[item] = size;

            return size;
        }

        /// <summary>
        /// Children are targets of relationships starting at parent that are still in the diagram
        /// and are start or node elements; duplicates collapse to one, and the current cross-axis
        /// position sets their order, so the existing arrangement is kept.
        /// </summary>
        private List<IConcreteDiagramElement> GetVisibleChildren(IConcreteDiagramElement parent)
        {
            return parent.Relationships
                .Where(r => r.FromItem == parent && r.ToItem != null && elements.Contains(r.ToItem))
                .Select(r => r.ToItem)
                .Where(item => item is ConcreteMindMapNode || item is ConcreteMindMapStart)
                .Distinct()
                .OrderBy(node => GetChildOrderBy(node))
                .Cast<IConcreteDiagramElement>()
                .ToList();
        }

        /// <summary>
        /// The 0 fallback ties every node, and the stable sort then keeps relationship order.
        /// </summary>
        private float GetChildOrderBy(IConcreteDiagramElement node)
        {
            switch (Direction)
            {
                case MindMapDirection.LeftRight:
                case MindMapDirection.RightLeft:
                    return node.Bounds.Y;
                case MindMapDirection.TopBottom:
                case MindMapDirection.BottomTop:
                    return node.Bounds.X;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Memoised per node for this run. Along the growth axis a subtree needs LevelOffset plus
        /// the deepest child's size and subtree; across it, the larger of its own size and its
        /// children's spans with gaps.
        /// </summary>
        private MindMapLayoutInfo CalculateLayoutInfo(IConcreteDiagramElement node)
        {
            if (_layoutInfoCache.TryGetValue(node, out var cachedInfo))
                return cachedInfo;

            var nodeSize = _nodeAutoSizeCache[node];
            // A collapsed start or node is treated as a leaf, so its hidden subtree gets no span
            // and is never placed.
            bool isCollapsed = (node is ConcreteMindMapStart startNode && startNode.IsCollapsed) ||
                               (node is ConcreteMindMapNode mindNode && mindNode.IsCollapsed);

            // Added before children are fetched so any child already on the path is dropped, and
            // removed on return so only the current path is excluded.
            _layoutPath.Add(node);
            var children = isCollapsed
                ? new List<IConcreteDiagramElement>()
                : GetVisibleChildren(node).Where(child => !_layoutPath.Contains(child)).ToList();

            var layoutInfo = new MindMapLayoutInfo();

            // A leaf takes exactly its own cross size and needs no room beyond itself along the
            // growth axis.
            if (!children.Any())
            {
                layoutInfo.SubtreePrimarySpan = 0;
                layoutInfo.SubtreeSecondarySpan = GetSecondaryNodeSize(nodeSize);
                layoutInfo.NodeOffsetWithinSpan = 0;
            }
            else
            {
                float childMaxPrimarySize = 0;
                float childSumSecondarySpans = 0;

                for (int i = 0; i < children.Count; i++)
                {
                    var child = children[i];
                    var childInfo = CalculateLayoutInfo(child);

                    layoutInfo.Children.Add(child);
                    layoutInfo.ChildrenInfo.Add(childInfo);

                    // The deepest child, counting its own size plus its subtree, sets how far this
                    // subtree reaches.
                    childMaxPrimarySize = Math.Max(childMaxPrimarySize, GetPrimaryNodeSize(_nodeAutoSizeCache[child]) + childInfo.SubtreePrimarySpan);
                    childSumSecondarySpans += childInfo.SubtreeSecondarySpan;

                    if (i > 0)
                        childSumSecondarySpans += SiblingOffset;
                }

                layoutInfo.SubtreePrimarySpan = LevelOffset + childMaxPrimarySize;

                float selfSecondarySpan = GetSecondaryNodeSize(nodeSize);
                layoutInfo.SubtreeSecondarySpan = Math.Max(selfSecondarySpan, childSumSecondarySpans);

                // Example (LeftRight, SiblingOffset 20): node height 30 with leaf children of
                // heights 20 and 40 gives a sum of 80, span 80, offset 40 - 15 = 25, lining the
                // node's centre up with its children's block.
                float centerY = childSumSecondarySpans / 2f;
                layoutInfo.NodeOffsetWithinSpan = centerY - (selfSecondarySpan / 2f);

                // A node larger than its children's block sits at the top of its own span, and
                // ApplyLayoutPositions centres the children on it instead.
                if (selfSecondarySpan > childSumSecondarySpans)
                {
                    layoutInfo.NodeOffsetWithinSpan = 0;
                }
            }

            _layoutInfoCache[node] = layoutInfo;
            _layoutPath.Remove(node);
            return layoutInfo;
        }

        /// <summary>
        /// Places node, then stacks its children's subtrees across the growth axis and recurses
        /// into each; CalculateLayoutInfo must already have run for this node.
        /// </summary>
        private void ApplyLayoutPositions(IConcreteDiagramElement node, PointF nodeTopLeft, MindMapDirection layoutDirection)
        {
            var nodeSize = _nodeAutoSizeCache[node];
            var layoutInfo = _layoutInfoCache[node];

            SetNodeBounds(node, nodeTopLeft, nodeSize);

            var children = layoutInfo.Children;
            if (!children.Any())
            {
                AdjustEdgePoints(node, children, layoutDirection);
                return;
            }

            float childrenGroupTopSecondary;
            float childrenGroupTotalSecondarySpan = layoutInfo.ChildrenInfo.Sum(ci => ci.SubtreeSecondarySpan) + Math.Max(0, children.Count - 1) * SiblingOffset;
            float currentSelfSecondarySpan = GetSecondaryNodeSize(nodeSize);

            // Node larger than its children's block: the block is centred on the node.
            if (currentSelfSecondarySpan > childrenGroupTotalSecondarySpan)
            {
                childrenGroupTopSecondary = GetSecondaryAbsPos(nodeTopLeft) + currentSelfSecondarySpan / 2f - childrenGroupTotalSecondarySpan / 2f;
            }
            else
            {
                // Otherwise step back by the node's offset. Continuing the earlier example with
                // the node at Y = 100: the block starts at 75, children at 75 and 75 + 20 + 20 =
                // 115, and both block and node are centred on 115.
                childrenGroupTopSecondary = GetSecondaryAbsPos(nodeTopLeft) - layoutInfo.NodeOffsetWithinSpan;
            }

            float childrenGroupCurrentSecondaryPos = childrenGroupTopSecondary;
            float childNodePrimaryPos = 0;
            for (int i = 0; i < children.Count; i++)
            {
                var child = children[i];
                var childLayoutInfo = layoutInfo.ChildrenInfo[i];
                var childNodeSize = _nodeAutoSizeCache[child];

                switch (layoutDirection)
                {
                    case MindMapDirection.LeftRight:
                        childNodePrimaryPos = nodeTopLeft.X + nodeSize.Width + LevelOffset;
                        break;
                    case MindMapDirection.RightLeft:
                        // Reverse directions put the child's far edge LevelOffset before the
                        // parent's near edge; forward ones start it LevelOffset past the parent's
                        // far edge.
                        childNodePrimaryPos = nodeTopLeft.X - LevelOffset - GetPrimaryNodeSize(childNodeSize);
                        break;
                    case MindMapDirection.TopBottom:
                        childNodePrimaryPos = nodeTopLeft.Y + nodeSize.Height + LevelOffset;
                        break;
                    case MindMapDirection.BottomTop:
                        childNodePrimaryPos = nodeTopLeft.Y - LevelOffset - GetPrimaryNodeSize(childNodeSize);
                        break;
                }

                float childNodeSecondaryPos = childrenGroupCurrentSecondaryPos + childLayoutInfo.NodeOffsetWithinSpan;

                PointF childNodeNewTopLeft = PointF.Empty;
                switch (layoutDirection)
                {
                    case MindMapDirection.LeftRight:
                        childNodeNewTopLeft = new PointF(childNodePrimaryPos, childNodeSecondaryPos);
                        break;
                    case MindMapDirection.RightLeft:
                        childNodeNewTopLeft = new PointF(childNodePrimaryPos, childNodeSecondaryPos);
                        break;
                    case MindMapDirection.TopBottom:
                        childNodeNewTopLeft = new PointF(childNodeSecondaryPos, childNodePrimaryPos);
                        break;
                    case MindMapDirection.BottomTop:
                        childNodeNewTopLeft = new PointF(childNodeSecondaryPos, childNodePrimaryPos);
                        break;
                }

                ApplyLayoutPositions(child, childNodeNewTopLeft, layoutDirection);
                childrenGroupCurrentSecondaryPos += childLayoutInfo.SubtreeSecondarySpan + SiblingOffset;
            }

            AdjustEdgePoints(node, children, layoutDirection);
        }

        /// <summary>
        /// Only start and node elements are repositioned; other types are left as they are.
        /// </summary>
        private static void SetNodeBounds(IConcreteDiagramElement node, PointF topLeft, SizeF size)
        {
            if (node is ConcreteMindMapStart startNode)
            {
                startNode.Bounds = new RectangleF(topLeft, size);
            }
            else if (node is ConcreteMindMapNode mindNode)
            {
                mindNode.Bounds = new RectangleF(topLeft, size);
            }
        }

        /// <summary>
        /// These helpers read Direction, not a branch's own direction; two-sided layouts still work
        /// because both their branch directions are horizontal.
        /// </summary>
        private float GetPrimaryNodeSize(SizeF size)
        {
            switch (Direction)
            {
                case MindMapDirection.LeftRight:
                case MindMapDirection.RightLeft:
                    return size.Width;
                case MindMapDirection.TopBottom:
                case MindMapDirection.BottomTop:
                    return size.Height;
                default:
                    return 0;
            }
        }

        private float GetSecondaryNodeSize(SizeF size)
        {
            switch (Direction)
            {
                case MindMapDirection.LeftRight:
                case MindMapDirection.RightLeft:
                    return size.Height;
                case MindMapDirection.TopBottom:
                case MindMapDirection.BottomTop:
                    return size.Width;
                default:
                    return 0;
            }
        }

        private float GetPrimaryAbsPos(PointF pos)
        {
            switch (Direction)
            {
                case MindMapDirection.LeftRight:
                case MindMapDirection.RightLeft:
                    return pos.X;
                case MindMapDirection.TopBottom:
                case MindMapDirection.BottomTop:
                    return pos.Y;
                default:
                    return 0;
            }
        }

        private float GetSecondaryAbsPos(PointF pos)
        {
            switch (Direction)
            {
                case MindMapDirection.LeftRight:
                case MindMapDirection.RightLeft:
                    return pos.Y;
                case MindMapDirection.TopBottom:
                case MindMapDirection.BottomTop:
                    return pos.X;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Locks each parent-to-child mind-map edge to fixed perimeter positions facing across the
        /// gap, so the edge update at the end of Layout keeps them there. Only the first matching
        /// edge per child changes; children without one are skipped.
        /// </summary>
        private void AdjustEdgePoints(IConcreteDiagramElement parent, List<IConcreteDiagramElement> children, MindMapDirection layoutDirection)
        {
            if (!children.Any() && !(parent is ConcreteMindMapStart))
                return;

            foreach (var child in children)
            {
                var link = parent.Relationships.OfType<ConcreteMindMapEdge>().FirstOrDefault(r => r.FromItem == parent && r.ToItem == child);
                if (link != null)
                {
                    double startPos, endPos;

                    switch (layoutDirection)
                    {
                        case MindMapDirection.LeftRight:
                            startPos = 0.375; // Right side
                            endPos = 0.875;  // Left side
                            break;
                        case MindMapDirection.RightLeft:
                            startPos = 0.875; // Left side
                            endPos = 0.375; // Right side
                            break;
                        case MindMapDirection.TopBottom:
                            startPos = 0.625; // Bottom side
                            endPos = 0.125;  // Top side
                            break;
                        case MindMapDirection.BottomTop:
                            startPos = 0.125; // Top side
                            endPos = 0.625; // Bottom side
                            break;
                        default:
                            startPos = 0.375; endPos = 0.875;
                            break;
                    }

                    link.LockedStartPoint = true;
                    link.LockedEndPoint = true;
                    link.StartPerimeterPosition = startPos;
                    link.EndPerimeterPosition = endPos;
                }
            }
        }
    }
}

using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts
{
    /// <summary>
    /// What the mind map layout measured for one node's subtree: its extent along the branch
    /// direction beyond the node (primary span), its extent across it (secondary span), where the
    /// node sits within the latter, and its children with their own measurements, in order.
    /// </summary>
    public class MindMapLayoutInfo
    {
        public float SubtreePrimarySpan { get; set; }

        public float SubtreeSecondarySpan { get; set; }

        public float NodeOffsetWithinSpan { get; set; }

        public List<IConcreteDiagramElement> Children { get; } = new List<IConcreteDiagramElement>();

        public List<MindMapLayoutInfo> ChildrenInfo { get; } = new List<MindMapLayoutInfo>();
    }
}

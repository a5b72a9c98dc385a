/*
 * Event-argument types for the tree's events. Each carries the node or nodes an event concerns,
 * plus what a handler may read or set: a Cancel flag, an editable label text, the drag data and
 * the drop position. FastTreeSavedState holds the keys of expanded and selected nodes together
 * with a scroll offset.
 */
using System.Collections.Generic;

namespace GarreTix.Controls.FastTree;

public class NodeEventArgs(FastTreeNode node) : EventArgs
{
    public FastTreeNode Node { get; } = node;
    /// <summary>
    /// Item is the node's Tag, and null when Node is null.
    /// </summary>
    public object Item => Node?.Tag;
    /// <summary>
    /// A handler can set Cancel; the args start with it false.
    /// </summary>
    public bool Cancel { get; set; }
}

public class NodeClickEventArgs(FastTreeNode node, MouseButtons button) : NodeEventArgs(node)
{
    public MouseButtons Button { get; } = button;
    public string Text => Node?.Text;
}

public class NodeLabelEditEventArgs(FastTreeNode node, string text) : EventArgs
{
    public FastTreeNode Node { get; } = node;
    /// <summary>
    /// Text has a setter, so a handler can replace the edited label text.
    /// </summary>
    public string Text { get; set; } = text;
    public bool Cancel { get; set; }
}

public class NodeDragEventArgs(FastTreeNode node, IList<FastTreeNode> nodes, bool rightButtonDragging) : EventArgs
{
    public FastTreeNode Node { get; } = node;
    public IList<FastTreeNode> Nodes { get; } = nodes;
    public bool RightButtonDragging { get; } = rightButtonDragging;
}

public class NodesDragEventArgs(IList<FastTreeNode> nodes, FastTreeNode targetNode, DragEventArgs dragEventArgs, bool rightButtonDragging) : EventArgs
{
    public IList<FastTreeNode> Nodes { get; } = nodes;
    public FastTreeNode TargetNode { get; } = targetNode;
    public DragEventArgs DragEventArgs { get; } = dragEventArgs;
    public bool RightButtonDragging { get; } = rightButtonDragging;
}

public class NodeDropEventArgs(FastTreeNode targetNode, DragEventArgs dragEventArgs, CursorNodePosition droppedPosition) : EventArgs
{
    public FastTreeNode TargetNode { get; } = targetNode;
    public DragEventArgs DragEventArgs { get; } = dragEventArgs;
    public CursorNodePosition DroppedPosition { get; } = droppedPosition;
}

/// <summary>Which nodes were expanded and selected, kept by the nodes' tags (or texts).</summary>
public class FastTreeSavedState
{
    /// <summary>
    /// Hash sets, so each key is stored once, compared by the key object's Equals and GetHashCode.
    /// </summary>
    public HashSet<object> ExpandedKeys { get; } = new();
    public HashSet<object> SelectedKeys { get; } = new();
    public int ScrollOffset { get; set; }
}

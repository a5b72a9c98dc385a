using System.Drawing;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// Where a tree node of a mock-up is drawn in the last layout: its row, its expansion box, where
/// the line to its parent starts, and whether it shows collapsed, expanded or as a leaf.
/// </summary>
public class TreeNodeDrawingInfo
{
    public TreeNodeDrawingInfo(UITreeNode node, RectangleF bounds)
    {
        Node = node;
        Bounds = bounds;
    }

    public UITreeNode Node { get; }

    public RectangleF Bounds { get; set; }

    public RectangleF ExpansionBoxBounds { get; set; }

    public float LineStartX { get; set; }

    public TreeNodeStatus Status { get; set; }
}

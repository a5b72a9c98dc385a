namespace GarreTix.Controls.FastTree;

/// <summary>
/// Indicates where in relation to a node the cursor is currently located.
/// </summary>
public enum CursorNodePosition
{
    /// <summary>
    /// The cursor is in the top part of the node, which usually indicates a droppable location before the node.
    /// </summary>
    Before,
    /// <summary>
    /// The cursor is in the bottom part of the node, which usually indicates a droppable location after the node.
    /// </summary>
    After,
    /// <summary>
    /// The cursor is in the middle part of the node, which usually indicates a droppable location inside the node.
    /// </summary>
    Inside
}

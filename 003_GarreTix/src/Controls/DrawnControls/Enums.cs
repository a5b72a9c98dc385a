namespace GarreTix.Controls.DrawnControls;

/// <summary>
/// Direction in which the stack is laid out.
/// </summary>
public enum StackLayoutDirection
{
    /// <summary>
    /// LeftToRight is the first member, so a field left unset defaults to it.
    /// </summary>
    LeftToRight,
    RightToLeft,
    TopToBottom,
    BottomToTop
}

/// <summary>
/// Specifies how a control anchors to the edges of its container.
/// </summary>
public enum ControlAnchors
{
    /// <summary>
    /// Each anchor is a separate bit, so anchors can be OR-ed together. For example, Left | Top
    /// gives 5, and None (0) means no edge.
    /// </summary>
    None   = 0,
    Left   = 1,
    Right  = 2,
    Top    = 4,
    Bottom = 8
}

/// <summary>
/// Specifies how a control docks within its container.
/// </summary>
public enum ControlDock
{
    /// <summary>
    /// None is the first member, so a field left unset defaults to it.
    /// </summary>
    None,
    Left,
    Right,
    Top,
    Bottom,
    Fill
}

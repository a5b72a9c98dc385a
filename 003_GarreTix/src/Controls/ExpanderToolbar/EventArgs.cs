/*
 * Argument types for the toolbar's events, each carrying the buttons or group an event concerns.
 */
using System.ComponentModel;
namespace GarreTix.Controls.ExpanderToolbar;

public class ButtonEventArgs(Button button) : EventArgs
{
    public Button Button { get; } = button;
}

/// <summary>
/// A handler can set Cancel; Group is the clicked button's group, else the clicked title's group,
/// and can be null.
/// </summary>
public class ContextMenuEventArgs(ExpanderGroup group, Button button) : CancelEventArgs
{
    public ExpanderGroup Group { get; } = group;
    public Button Button { get; } = button;
}

public class DragButtonOverButtonEventArgs(Button button, Button targetButton) : CancelEventArgs
{
    public Button Button { get; } = button;
    public Button TargetButton { get; } = targetButton;
}

public class CustomPaintEventArgs(Graphics graphics, Rectangle clipRect, ExpanderGroup group) : PaintEventArgs(graphics, clipRect)
{
    public ExpanderGroup Group { get; } = group;
}

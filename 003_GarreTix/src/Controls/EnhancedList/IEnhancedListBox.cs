using System.Drawing;

namespace GarreTix.Controls.EnhancedList;

/// <summary>
/// DeviceDpi, Font and Tag match members of Control, so a Control subclass already supplies them.
/// </summary>
public interface IEnhancedListBox
{
    int DeviceDpi { get; }
    Font Font { get; }
    Font GroupFont { get; }
    Font ScaledGroupFont { get; }
    bool IsActive { get; }

    /// <summary>
    /// If TRUE, then the widened highlight effect will be rendered on a selected item when the control has focus.
    /// </summary>
    bool RenderActiveSelection { get; }

    /// <summary>
    /// If TRUE, then checkboxes are enabled for each item.
    /// </summary>
    bool ShowCheckBoxes { get; }

    object? Tag { get; set; }
    int ItemHeight { get; }

    /// <summary>
    /// The property name that holds the display string for each item.
    /// </summary>
    string? DisplayMember { get; }

    /// <summary>
    /// The amount of padding between the icon and the text.
    /// </summary>
    int IconPadding { get; }
}

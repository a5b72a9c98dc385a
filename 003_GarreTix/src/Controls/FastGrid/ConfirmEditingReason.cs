/*
 * Reasons a grid cell edit is being confirmed, from navigation, keys, selection or code.
 */
namespace GarreTix.Controls.FastGrid;

public enum ConfirmEditingReason
{
    Uknown,
    Scrolling,
    Enter,
    RemovingRow,
    SelectionStarted,
    SelectionCompleted,
    KeyNavigation,
    Leaving,
    BeginAnotherEditing,
    ArrowKeyPressed,
    TabPressed,
    Undefined,
    Programmatically
}

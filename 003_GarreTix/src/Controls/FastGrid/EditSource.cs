/*
 * Records what started a grid cell edit: clicks, keys, a new row, or code.
 */
namespace GarreTix.Controls.FastGrid;

public enum EditSource
{
    DoubleClick,
    SingleClick,
    KeyNavigation,
    Called,
    NewRow,
    Check,
    DelayedSingleClick,
    KeyPress
}

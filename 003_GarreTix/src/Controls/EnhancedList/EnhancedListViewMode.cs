/*
 * Chooses whether the enhanced list shows its items as list or grid.
 */
namespace GarreTix.Controls.EnhancedList;

public enum EnhancedListViewMode
{
    List,
    Grid
}

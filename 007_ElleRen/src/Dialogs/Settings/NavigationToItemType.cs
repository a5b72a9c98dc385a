/*
 * Whether a single or a double click navigates to an item; values start at 1.
 */
namespace ElleRen.Dialogs.Settings;

public enum NavigationToItemType
{
    SingleClick = 1,
    DoubleClick = 2
}

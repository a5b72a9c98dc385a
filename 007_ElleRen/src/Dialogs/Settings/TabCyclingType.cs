/*
 * Order for cycling through tabs: last opened order or tab order.
 */
namespace ElleRen.Dialogs.Settings;

public enum TabCyclingType
{
    LastOpenOrder,
    TabOrder
}

/*
 * User action group types, with Uknown at zero and the rest numbered one to five.
 */
namespace ElleRen.Dialogs.Settings.UserActions
{
    public enum UserActionGroupType { Uknown = 0, Submenu = 1, ContextTabGroup=2, Tab=3, Group=4, QuickAccessBar=5};
}

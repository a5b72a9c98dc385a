/*
 * Kinds of container a user action group can be; Uknown is the default value 0.
 */
namespace ElleRen.Dialogs.Settings.UserActions;

public enum UserActionGroupType
{
    Uknown,
    Submenu,
    ContextTabGroup,
    Tab,
    Group,
    QuickAccessBar
}

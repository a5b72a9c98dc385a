/*
 * Wrap marker entry; adds no members to UserActionItem.
 */
namespace ElleRen.Dialogs.Settings.UserActions;

public class UserActionWrap : UserActionItem
{
}

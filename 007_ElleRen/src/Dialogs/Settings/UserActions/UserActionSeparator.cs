/*
 * Separator entry; adds no members to UserActionItem.
 */
namespace ElleRen.Dialogs.Settings.UserActions;

public class UserActionSeparator : UserActionItem
{
}

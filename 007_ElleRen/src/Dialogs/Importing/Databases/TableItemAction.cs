/*
 * Create, update and delete, numbered 1 to 3, so the default value 0 matches no member.
 */
namespace ElleRen.Dialogs.Importing.Databases;

public enum TableItemAction
{
    Create = 1,
    Update = 2,
    Delete = 3
}

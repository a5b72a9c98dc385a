/*
 * Table item actions numbered from one: create, update and delete.
 */
namespace ElleRen.Dialogs.Importing.Databases
{
    public enum TableItemAction { Create = 1, Update = 2, Delete = 3}
}

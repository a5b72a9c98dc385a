/*
 * What Enter does while a field is being edited: default, always confirm, or always a new line.
 */
namespace ElleRen.Dialogs.Settings;

public enum FieldEditingEnterAction
{
    Default,
    AlwaysEditingConfirmation,
    AlwaysNewLine
}

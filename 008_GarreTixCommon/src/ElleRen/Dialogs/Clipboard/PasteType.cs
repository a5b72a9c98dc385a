/*
 * Two paste kinds; PasteInstance is zero, so it is the default value.
 */
namespace ElleRen.Dialogs.Clipboard;

public enum PasteType
{
    PasteInstance,
    PasteCopy
}

/*
 * Selects whether ClipboardUtils reconnects pasted items to existing model elements by Uid.
 */
namespace ElleRen.Dialogs.Clipboard
{
    public enum PasteType
    {
        PasteInstance,
        PasteCopy,
    }
}

namespace ElleRen.Dialogs.Clipboard;

/// <summary>
/// Whether pasting reuses the copied instance or creates a new copy.
/// </summary>
public enum PasteType
{
    PasteInstance,
    PasteCopy,
    AsInstanceOfExistingElement = PasteInstance,
    AsInstanceOfOriginal = PasteInstance,
    AsIndependentCopy = PasteCopy,
    Copy = PasteCopy
}

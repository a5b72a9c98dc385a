using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Clipboard
{
    /// <summary>
    /// Chooses between pasting the original element or a new copy.
    /// </summary>
    public enum PasteType
    {
        PasteInstance,
        PasteCopy,
        /// <summary>A new copy that stays where the copied elements were placed.</summary>
        KeepOriginalPosition,

        // The names the options dialogs and the project tree give to the two choices
        AsInstanceOfExistingElement = PasteInstance,
        AsInstanceOfOriginal = PasteInstance,
        AsIndependentCopy = PasteCopy,
        Copy = PasteCopy
    }

}

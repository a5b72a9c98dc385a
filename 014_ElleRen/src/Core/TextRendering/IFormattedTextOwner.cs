/*
 * Exposes formatted text, its owner, and a method to report that the text changed.
 */
namespace ElleRen.Core.TextRendering
{
    public interface IFormattedTextOwner
    {
        FormattedText Text { get; }

        void NotifyTextChanged();

        FormattedText Owner { get; }
    }
}

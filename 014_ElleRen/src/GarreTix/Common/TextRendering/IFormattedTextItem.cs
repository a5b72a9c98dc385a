/*
 * An item whose text is held as formatted text that can be read and written.
 */
namespace GarreTix.Common.TextRendering
{
    public interface IFormattedTextItem
    {
        FormattedText Text { get; set; }
    }
}

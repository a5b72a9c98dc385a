/*
 * Declares a style contract that carries only a settable name.
 */
namespace ElleRen.Core.TextRendering
{
    public interface IFormattedTextStyle
    {
        string Name { get; set; }
    }
}

/*
 * Describes a control that can start a drag for the range between a start index and an end index.
 */
namespace ElleRen.Core.TextRendering
{
    public interface ITextControl
    {
        void DoDragFor(int startIndex, int endIndex);
    }
}

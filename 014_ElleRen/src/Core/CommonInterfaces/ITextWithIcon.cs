/*
 * Pairs a text with an image.
 */
using System.Drawing;

namespace ElleRen.Core.CommonInterfaces
{
    public interface ITextWithIcon
    {
        string Text { get; }

        Image Icon { get; }
    }
}

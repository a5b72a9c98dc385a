/*
 * Contract for items providing text and an optional icon for a given zoom factor.
 */
using System.Drawing;

namespace GarreTix.Common.CommonInterfaces
{
    public interface ITextWithIcon
    {
        Image? GetIcon(float zoom);
        string Text { get; }
    }
}

/*
 * Contract for items exposing an optional icon image.
 */
using System.Drawing;

namespace GarreTix.Common.CommonInterfaces
{
    public interface IIconEnumeration
    {
        Image? Icon { get; }
    }
}

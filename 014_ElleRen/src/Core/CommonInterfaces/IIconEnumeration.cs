/*
 * Exposes an image for an item of an enumeration.
 */
using System.Drawing;

namespace ElleRen.Core.CommonInterfaces
{
    public interface IIconEnumeration
    {
        Image Icon { get; }
    }
}

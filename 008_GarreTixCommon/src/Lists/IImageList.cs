/*
 * An image store keyed by name, plus a default image. Lookups take a name, a size given as a Size,
 * an IconSize or an int, a DPI and an optional fallback image, and may return null.
 */
using GarreTix.Common.Collections;
using System.Drawing;

namespace GarreTix.Common.Lists;

public interface IImageList
{
    void AddImage(Image defaultImage);
    void AddImage(string name, Image image);
    bool ContainsImage(string name);
    Image? GetImage(string name, Size size, int dpi, object? customDefaultImage = null);
    Image? GetImage(string name, IconSize size, int dpi, object? customDefaultImage = null);
    Image? GetImage(string name, int size, int dpi, object? customDefaultImage = null);
}

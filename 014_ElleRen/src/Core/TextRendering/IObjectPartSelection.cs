/*
 * Describes a selected part of an object whose bounds are computed with a given renderer.
 */
using System.Drawing;

namespace ElleRen.Core.TextRendering
{
    public interface IObjectPartSelection
    {
        Rectangle GetBounds(TextRenderer renderer);
    }
}

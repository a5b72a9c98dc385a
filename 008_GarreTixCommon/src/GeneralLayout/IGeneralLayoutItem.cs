/*
 * A layout item with settable bounds and visibility that measures its inner layout for a requested
 * size.
 */
using System.Drawing;

namespace GarreTix.Common.GeneralLayout;

public interface IGeneralLayoutItem
{
    Rectangle Bounds { get; set; }
    bool Visible { get; set; }
    Size CalculateInternalLayout(Size requestedSize);
}

/*
 * Contract for elements with a resizable name: displayed name, name bounds, label, style and
 * layout invalidation.
 */
using System.Drawing;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems;

public interface INameResizable
{
    string GetDisplayedName();

    RectangleF NameBounds { get; }

    ElementLabel NameLabel { get; set; }

    ItemStyle Style { get; }

    void InvalidateLayout();
}

/*
 * Contract for change-trackable elements with one settable icon Graphic.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CustomGraphics;

namespace ElleRen.Core.DiagramItems;

public interface IElementWithIcon : IChangeTrackable
{
    Graphic Icon { get; set; }
}

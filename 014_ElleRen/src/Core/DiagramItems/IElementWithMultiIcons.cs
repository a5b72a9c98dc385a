/*
 * Icons are read and written by index; no count is exposed here.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CustomGraphics;

namespace ElleRen.Core.DiagramItems;

public interface IElementWithMultiIcons : IChangeTrackable
{
    Graphic GetIcon(int index);

    void SetIcon(int index, Graphic icon);
}

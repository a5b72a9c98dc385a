/*
 * Extends index-based icons with add, remove, remove-at, clear and insert, so the number of icons
 * can change.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CustomGraphics;

namespace ElleRen.Core.DiagramItems;

public interface IElementWithVariableIcons : IElementWithMultiIcons, IChangeTrackable
{
    void AddIcon(Graphic newIcon);

    void RemoveIcon(Graphic icon);

    void RemoveIconAt(int index);

    void ClearIcons();

    void InsertIcon(int index, Graphic icon);
}

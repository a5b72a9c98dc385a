/*
 * Starts drags and reads their payload in a way that also works under Mono. There, DoDragDrop
 * stores the dragged object and format in static properties, and the receiving side reads those
 * instead of the event's data object.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace GarreTix.Common.Utils;

public static class DragAndDrop
{
    /// <summary>
    /// This is not cleared after a drop, so on Mono it holds the last dragged object until the next
    /// drag starts.
    /// </summary>
    public static object DraggedObject { get; set; } = null!;

    public static string DraggedObjectFormat { get; set; } = null!;

    public static DragDropEffects DoDragDrop(Control draggedFrom, object obj, DragDropEffects effects)
    {
        if (Framework.IsRunningOnMono())
        {
            DraggedObject = obj;
            DraggedObjectFormat = null!;
        }

        return draggedFrom.DoDragDrop(obj, effects);
    }

    public static T? GetDragDropData<T>(this DragEventArgs e) where T : class
    {
        if (Framework.IsRunningOnMono())
            return DraggedObject as T;

        return (T?)e.Data!.GetData(typeof(T));
    }

    public static bool ContainsDragDropData<T>(this DragEventArgs e) where T : class
    {
        if (Framework.IsRunningOnMono())
        {
            return DraggedObject is T || DraggedObjectFormat == typeof(T).FullName;
        }

        // A DataObject built from a plain object registers it under its type's full name. That
        // name is found for payloads from the first DoDragDrop overload, and from the second one
        // when format equals that name.
        return e.Data!.GetFormats().Contains(typeof(T).FullName);
    }

    public static DragDropEffects DoDragDrop(Control draggedFrom, string format, object draggedObject, DragDropEffects effects)
    {
        if (Framework.IsRunningOnMono())
        {
            DraggedObject = draggedObject;
            DraggedObjectFormat = format;
        }

        DataObject data = new DataObject(format, draggedObject);
        return draggedFrom.DoDragDrop(data, effects);
    }
}

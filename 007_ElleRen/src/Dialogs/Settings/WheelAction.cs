/*
 * Action bound to the mouse wheel: none, zoom, vertical or horizontal scroll.
 */
namespace ElleRen.Dialogs.Settings;

public enum WheelAction
{
    None,
    Zoom,
    VerticalScroll,
    HorizontalScroll
}

/*
 * Kinds of screen frame. General is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.ScreenFlow
{
    public enum ScreenType
    {
        General,
        FullScreen,
        Window,
        Browser,
        Screen,
        Smartphone,
        Tablet
    }
}

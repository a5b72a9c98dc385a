/*
 * How a screen is shown. FullScreen is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.ScreenFlow
{
    public enum NavigationMode
    {
        FullScreen,

        Modal,
    }
}

/*
 * Title button kinds of the dockable panel, with None as the first value.
 */
namespace ElleRen.Controls.DockablePanel
{
    public enum TitleButtonType { None, LeftButton, RightButton, AutoHideButton };
}

/*
 * Title button kinds, with None at zero so the default value means none.
 */
namespace ElleRen.Controls.DockablePanel
{
    public enum TitleButtonType
    {
        None,
        LeftButton,
        RightButton,
        AutoHideButton        
    }
}

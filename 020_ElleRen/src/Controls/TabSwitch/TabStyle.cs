/*
 * The two tab switch styles: tabs or buttons.
 */
namespace ElleRen.Controls.TabSwitch
{
    public enum TabStyle
    {
        Tabs,
        Buttons
    }
}

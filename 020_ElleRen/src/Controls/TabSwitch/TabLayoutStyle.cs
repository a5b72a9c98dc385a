/*
 * Tab layout preferences numbered from one: more tabs on screen, or full names.
 */
namespace ElleRen.Controls.TabSwitch
{
    public enum TabLayoutStyle
    {
        PreferMoreTabsOnScreen = 1,
        PreferFullNames = 2
    }
}

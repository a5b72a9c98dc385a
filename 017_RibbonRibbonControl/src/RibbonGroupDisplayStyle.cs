/*
 * Four group display styles numbered 1 to 4, from Full to OneButton.
 */
namespace Ribbon.RibbonControl
{
    public enum RibbonGroupDisplayStyle
    {
        Full = 1,
        SmallButtons,
        SmallIcons,
        OneButton
    }
}

/*
 * Gallery arrangement, Flow or Stack; Flow starts at 1, so 0 is unnamed.
 */
namespace Ribbon.RibbonControl
{
    public enum RibbonGalleryLayout
    {
        Flow = 1,
        Stack
    }
}

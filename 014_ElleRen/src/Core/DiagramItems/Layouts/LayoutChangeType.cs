/*
 * Reasons a layout changed. Unspecified is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.Layouts
{
    public enum LayoutChangeType
    {
        Unspecified,
        ContainerBoundsChanged,
        ContainerNestedElementBoundsChanged
    }
}

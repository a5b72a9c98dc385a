/*
 * Styling patterns for list items. Default is 0, so it is also the type's default.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum ListItemStyling
    {
        Default,
        Sequence,
        MirroredSequence,
        Alternate
    }
}

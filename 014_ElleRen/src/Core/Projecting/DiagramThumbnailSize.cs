/*
 * Lists the sizes a diagram thumbnail can be made in; Small is the default.
 */
namespace ElleRen.Core.Projecting
{
    public enum DiagramThumbnailSize
    {
        Small,
        Normal,
        Large,
        Wide,
        High
    }
}

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// A folder as a tile of its parent folder's overview: its place, thumbnail size and color there.
    /// </summary>
    public partial class Folder : IOverviewElement
    {
        public int OverviewOrderIndex { get; set; }
        public DiagramThumbnailSize ThumbnailSize { get; set; }
        public System.Drawing.Color Color { get; set; }
    }

    /// <summary>
    /// A diagram as a tile of its folder's overview: its place, thumbnail size and color there.
    /// </summary>
    public abstract partial class Diagram : IOverviewElement
    {
        public int OverviewOrderIndex { get; set; }
        public DiagramThumbnailSize ThumbnailSize { get; set; }
        public System.Drawing.Color Color { get; set; }
    }
}

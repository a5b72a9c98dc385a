/*
 * Item shown in an overview, with its order index, thumbnail size and colour there.
 */
using ElleRen.Core.ChangeTracking;

namespace ElleRen.Core.Projecting;

    public interface IOverviewElement : IIdentifiableProjectItem, IProjectOwned, INamedItem, IIdentifiable
    {
        int OverviewOrderIndex { get; set; }
        DiagramThumbnailSize ThumbnailSize { get; set; }
        System.Drawing.Color Color { get; set; }
    }

/*
 * Carries the gallery and the chosen item for the ribbon's gallery selection event.
 */
namespace GarreTix.Ribbon.RibbonControl;

public class RibbonGalleryEventArgs(RibbonGallery gallery, IRibbonGalleryItem item) : EventArgs
{
    public RibbonGallery Gallery { get; } = gallery;
    public IRibbonGalleryItem Item { get; } = item;
}

/*
 * Supplies lists of RibbonGalleryGroup along with a data version passed by reference.
 */
using System.Collections.Generic;

namespace Ribbon.RibbonControl
{
    public interface IDynamicGalleryItemsProvider
    {
        int CurrentDataVersion { get; }

        List<RibbonGalleryGroup> GetData(ref int dataVersion);
    }
}

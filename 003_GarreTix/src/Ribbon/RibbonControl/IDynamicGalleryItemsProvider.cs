/*
 * Supplies gallery groups on demand; GetData takes the caller's data version by reference and a
 * DPI.
 */
using GarreTix.Common;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarreTix.Ribbon.RibbonControl
{
	public interface IDynamicGalleryItemsProvider
	{
		int CurrentDataVersion { get; }
		List<RibbonGalleryGroup> GetData(ref int dataVersion, int dpi);
		IRibbonGalleryItem GetActiveItem();
	}
}

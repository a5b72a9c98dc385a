/*
 * Supplies the ribbon with one button per UmlFrameType, carrying the frame type as data and
 * checked when the selected element is a frame of that type. GetData rebuilds the cached items
 * when either the data version, derived from UmlFrameType.Types, or the DPI differs from the last
 * build. When neither has changed, the cached items are returned as they are, checked states
 * included.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Common.Utils;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;

namespace ElleRen.RibbonDefinition.DataProviders
{
	/// <summary>
	/// Data provider for frame types
	/// </summary>
	public class UmlFrameTypesDataProvider : DynamicItemsProvider
	{
		/// <summary>
		/// current DPI
		/// </summary>
		int currentDpi;
		
		/// <summary>
		/// Returns the current data version, when dynamic items are used
		/// </summary>
		public override int CurrentDataVersion
		{
			get
			{
				if (Processor==null || Processor.ContextProject==null)
					return 0;
				
				// must be an int
				return unchecked((int)(
					(long)UmlFrameType.Types.GetHashCode()+
					(long)UmlFrameType.Types.Count)%int.MaxValue);
			}
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="processorProvider">Command processor provider</param>
		public UmlFrameTypesDataProvider(IApplicationCommandProcessorProvider processorProvider) : base(processorProvider)
		{
		}
		
		/// <summary>
		/// Returns the frame type items
		/// </summary>
		/// <param name="dataVersion">Data Version</param>
		public override IEnumerable<GarreTix.Common.Gui.DynamicItems.IDataItem> GetData(ref int dataVersion, int dpi)
		{
			if (Processor==null || Processor.ContextProject==null)
			{
				dataVersion = CurrentDataVersion;
				return new List<GarreTix.Common.Gui.DynamicItems.IDataItem>();
			}
			
			// The DPI is stored before rebuilding, so the next call with the same DPI and version
			// reuses the cache.
			if (dataVersion != CurrentDataVersion || dpi != currentDpi)
			{
				currentDpi = dpi;
				ClearCache();
				cache = new List<GarreTix.Common.Gui.DynamicItems.IDataItem>();
				
				ReadOnlyCollection<UmlFrameType> types = UmlFrameType.Types;
				foreach (UmlFrameType type in types)
				{
					// For example, a name "LOOP" becomes the caption "Loop", while the frame type
					// itself is the item's data.
					GarreTix.Common.Gui.DynamicItems.IDataItem item = new GarreTix.Common.Gui.DynamicItems.DataItem(GarreTix.Common.Gui.DynamicItems.DataItemType.ItemButton, StringUtils.CapitalizeFirstLetterAndRestToLower(type.Name), null, null, IsChecked(type), type);
					cache.Add(item);
				}
			}
			
			dataVersion = CurrentDataVersion;
			
			return cache;
		}
		
		bool IsChecked(UmlFrameType type)
		{
			// The null-conditional access makes this false when there is no processor, no
			// selection, or a selected element that is not a frame.
			if (Processor?.ContextSelection?.Element is ConcreteUmlFrame text)
				return text.ModelElement.FrameType == type;
			
			return false;
		}
	}
}

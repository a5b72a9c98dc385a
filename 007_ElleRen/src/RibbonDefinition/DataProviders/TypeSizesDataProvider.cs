/*
 * Supplies the ribbon with type-size buttons; each one carries its size string as data and is
 * checked when that string equals the context field's TypeSize. GetData rebuilds the cached list
 * only when the caller's version differs from CurrentDataVersion, which is derived from the
 * project's type manager. Otherwise it only refreshes the checked states. The list merges a fixed
 * set of common sizes with the ten sizes used most by typed fields on the context diagram.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Common.Utils;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.RibbonDefinition.DataProviders
{
	/// <summary>
	/// Data provider for type sizes
	/// </summary>
	public class TypeSizesDataProvider : DynamicItemsProvider
	{
		/// <summary>
		/// type Icon
		/// </summary>
		ElleRen.Svg.AnyImage typeIcon;
		
		/// <summary>
		/// Returns the current data version, when dynamic items are used
		/// </summary>
		public override int CurrentDataVersion
		{
			get
			{
				// Without a project the version is 0. Otherwise the hash and the type count are
				// added as longs so the sum cannot overflow. For example, hash 2147483000 plus
				// 1000 types gives 2147484000, and taking it modulo int.MaxValue yields 353. A
				// negative hash gives a negative version.
				if (Processor==null || Processor.ContextProject==null)
					return 0;
				
				// must be an int
				return unchecked((int)(
					(long)Processor.ContextProject.TypeManager.GetHashCode()+
					(long)Processor.ContextProject.TypeManager.GetAllTypes(true).Count)%int.MaxValue);
			}
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="processorProvider">Command processor provider</param>
		public TypeSizesDataProvider(IApplicationCommandProcessorProvider processorProvider) : base(processorProvider)
		{
			// Loaded once, then shared by every item.
			typeIcon = ElleRen.Svg.SvgIcon.FromBytes( ElleRen.Resources.Properties.Resources.Type );
		}
		
		/// <summary>
		/// Returns the type size items
		/// </summary>
		/// <param name="dataVersion">Data Version</param>
		public override IEnumerable<GarreTix.Common.Gui.DynamicItems.IDataItem> GetData(ref int dataVersion, int dpi)
		{
			if (Processor==null || Processor.ContextProject==null)
			{
				// The version is written back so the caller stays in step; the cache is left
				// untouched.
				dataVersion = CurrentDataVersion;
				return new List<GarreTix.Common.Gui.DynamicItems.IDataItem>();
			}
			
			if (dataVersion != CurrentDataVersion)
			{
				ClearCache();
				cache = new List<GarreTix.Common.Gui.DynamicItems.IDataItem>();
				
				// Get the top frequent used types
				UmlType contextField = (Processor.ContextSelection.ConcreteFields.FirstOrDefault()?.Field as ITypedField)?.Type;

				var dict = new Dictionary<string, int>();
				foreach (IModelElement element in Processor.ContextDiagram.Elements)
				{
					// Get element concrete typed fields
					var fields = element.GetFields(typeof(ITypedField)).OfType<ITypedField>();

					// Go through all fields and put them in the list
					foreach (ITypedField field in fields)
					{
						// Fields without a TypeSize are skipped.
						if (field.TypeSize != null && (field.Type == contextField || contextField == null))
						{
							if (dict.TryGetValue(field.TypeSize, out int count))
							{
								dict[field.TypeSize] = ++count;
							}
							else
							{
								dict[field.TypeSize] = 1;
							}
						}
					}
				}
				
				// OrderByDescending is stable, so sizes with equal counts keep the dictionary's
				// enumeration order.
				List<string> topFrequent = dict.OrderByDescending(x => x.Value).Take(10).Select(x => x.Key).ToList();
				string[] sizes = new[] { "2", "3", "5", "7", "10", "20", "35", "70", "140", "255", "1000", "4000", "MAX" };
				
				// Union already drops duplicates, so a frequent size such as "10" appears only
				// once.
				sizes = sizes.Union(topFrequent).Distinct().OrderBy(x => x, new GarreTix.Common.Utils.TypedAlphaNumericComparer()).ToArray();
				foreach (string type in sizes)
				{
					// The size string serves as both caption and data; the refresh branch reads it
					// back from Data.
					GarreTix.Common.Gui.DynamicItems.IDataItem item = new GarreTix.Common.Gui.DynamicItems.DataItem(GarreTix.Common.Gui.DynamicItems.DataItemType.ItemButton, type, typeIcon, null, IsChecked(type), type);
					cache.Add(item);
				}
			}
			else
			{
				// With the version unchanged, the items are kept and only their checked state
				// follows the current context field.
				foreach (GarreTix.Common.Gui.DynamicItems.IDataItem item in cache)
				{
					if (item.Data is string type)
					{
						item.IsChecked = IsChecked(type);
					}
				}
			}
			
			dataVersion = CurrentDataVersion;
			
			return cache;
		}
		
		bool IsChecked(string size)
		{
			// Only a typed context field can check an item.
			if (Processor.ContextField is ITypedField text)
				return text.TypeSize == size;
			
			return false;
		}
	}
}

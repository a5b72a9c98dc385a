/*
 * Lists filters for a dynamic ribbon menu: the global filters first, a separator when there are
 * any, then the context project's filters. Each is a button holding the filter as its data.
 * Without a context project the list is empty and the version is zero.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Collections;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Ribbon;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Filters;
using ElleRen.Core.Icons;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Model;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class FiltersDataProvider : DynamicItemsProvider
	{
		private Project Project => Processor?.ContextProject;
		private IList<CustomFilter> ProjectFilters => Project?.Filters.ToList();

		public override int CurrentDataVersion
		{
			get
			{
				if (ProjectFilters == null) return 0;
				// Mixes the global filter count (tripled) with the project filter list's hash
				// code, its count and each filter's hash code in long arithmetic. It then reduces
				// the sum modulo int.MaxValue to fit an int.
				return (int)(((long)(GlobalFilters.Default.Filters.Count * 3) + (long)ProjectFilters.GetHashCode() + ProjectFilters.Count + ProjectFilters.Sum(x => (long)x.GetHashCode())) % int.MaxValue);
			}
		}

		public FiltersDataProvider(IApplicationCommandProcessorProvider processorProvider) : base(processorProvider)
		{

		}


		public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
		{
			if (ProjectFilters == null)
			{
				dataVersion = CurrentDataVersion;
				return new List<IDataItem>();
			}


			if (dataVersion != CurrentDataVersion)
			{
				ClearCache();
				cache = new List<IDataItem>();
				var filters = GlobalFilters.Default.Filters;
				// The separator follows a non-empty global group even when the project has no
				// filters.
				if (filters != null && filters.Count > 0)
				{
					var globalFilters = filters.Select(filter => new DataItem(DataItemType.Button, filter.Name, null, null, false, filter)).ToList();
					cache.AddRange(globalFilters);
					cache.Add(new DataItemSeparator());
				}

				if (ProjectFilters != null && ProjectFilters.Count > 0)
				{
					var projectFilters = ProjectFilters.Select(filter => new DataItem(DataItemType.Button, filter.Name, null, null, false, filter)).ToList();
					cache.AddRange(projectFilters);
				}
			}

			dataVersion = CurrentDataVersion;
			return cache;
		}
	}
}

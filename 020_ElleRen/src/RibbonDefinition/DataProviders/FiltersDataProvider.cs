/*
 * Supplies the filter menu: the global filters first, then a separator, then the filters of the
 * context project, and each item carries its filter object as data. With no context project the
 * menu is empty. The cached list is rebuilt only when the caller's version number differs from
 * CurrentDataVersion, and the current version is passed back through the ref parameter.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Filters;
using ElleRen.Core.Projecting;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class FiltersDataProvider : DynamicItemsProvider
    {
        private Project Project
        {
            get
            {
                if (Processor != null)
                {
                    return Processor.ContextProject;
                }
                return null;
            }
        }

        /// <summary>
        /// Copies the project's filters into a new list on each read; null when there is no context
        /// project.
        /// </summary>
        private IList<CustomFilter> ProjectFilters
        {
            get
            {
                if (Project == null)
                {
                    return null;
                }
                return Project.Filters.ToList();
            }
        }

        public override int CurrentDataVersion
        {
            get
            {
                if (ProjectFilters == null)
                {
                    return 0;
                }
                // Multiplies the global filter count by 3 and adds the project filter list's hash
                // code, its count and the sum of each filter's hash code. ProjectFilters is a
                // fresh list on every read, so its reference-based hash code generally differs
                // from one read to the next.
                return GlobalFilters.Filters.Count * 3
                    + ProjectFilters.GetHashCode() + ProjectFilters.Count + 
                    ProjectFilters.Sum(x => x.GetHashCode());
            }
        }

        public FiltersDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion)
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

                var globalFilters = GlobalFilters.Filters;
                if (globalFilters != null && globalFilters.Count > 0)
                {
                    var filterItems = GlobalFilters.Filters.Select(filter => new DataItem(DataItemType.Normal, filter.Name, null, false, filter)).ToList();

                    cache.AddRange(filterItems);

                    // The separator is added only when at least one global filter is listed, so a
                    // menu with only project filters starts directly with them.
                    cache.Add(new DataItemSeparator());
                }


                if (ProjectFilters != null && ProjectFilters.Count > 0)
                {
                    var filterItems = ProjectFilters.Select(filter => new DataItem(DataItemType.Normal, filter.Name, null, false, filter)).ToList();

                    cache.AddRange(filterItems);
                }
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}

/*
 * Supplies the menu items for the custom diagrams held by the CustomDiagramManager singleton, with
 * one item per definition. GetData rebuilds its cached item list only when the caller's version
 * number differs from CurrentDataVersion. It then passes the current version back through the ref
 * parameter, so a later call with that number reuses the cache.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Properties;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class CustomDiagramsDataProvider : DynamicItemsProvider
    {
        private IList<CustomDiagramDefinition> CustomDiagrams
        {
            get
            {
                return CustomDiagramManager.Instance.CustomDiagrams;
            }
        }

        /// <summary>
        /// Adds the list's hash code, its count and the sum of each definition's hash code; with no
        /// list the version is 0.
        /// </summary>
        public override int CurrentDataVersion
        {
            get
            {
                if (CustomDiagrams == null)
                {
                    return 0;
                }
                return CustomDiagrams.GetHashCode() + CustomDiagrams.Count + 
                    CustomDiagrams.Sum(x => x.GetHashCode());
            }
        }

        public CustomDiagramsDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion)
        {
            if (CustomDiagrams == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }
            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();

                cache = new List<IDataItem>();
                var defaultIcon = Resources.Diagram;

                // Each item carries the definition's Id as its data, and a definition without its
                // own icon shows Resources.Diagram.
                cache.AddRange(CustomDiagrams.Select(x => new DataItem(DataItemType.Normal, x.Name, x.Icon ?? defaultIcon, false, x.Id)));
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}

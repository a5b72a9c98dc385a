/*
 * Lists the custom diagram definitions from CustomDiagramManager as ribbon data items, rebuilt
 * only when the computed data version changes. Rebuilding frees the previous items' images through
 * the base class's ClearCache and then refills the shared cache. Each item carries the diagram's
 * name, its icon or a shared default icon, and its Id.
 */
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CustomDiagramming;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class CustomDiagramsDataProvider : DynamicItemsProvider
    {
        /// <summary>
        /// Default icon used for diagrams that have no icon of their own. It is created once, at
        /// the first rebuild, and kept afterwards.
        /// </summary>
        private System.Drawing.Image defaultIcon;

        private IList<CustomDiagramDefinition> CustomDiagrams => CustomDiagramManager.Instance.CustomDiagrams;

        public override int CurrentDataVersion
        {
            get
            {
                if (CustomDiagrams == null)
                {
                    return 0;
                }

                // The list hash, the count and each definition's hash are summed as long values
                // and reduced modulo int.MaxValue. For example, 100 + 3 + 40 gives 143.
                return (int)(((long)CustomDiagrams.GetHashCode() + (long)CustomDiagrams.Count + CustomDiagrams.Sum(x => (long)x.GetHashCode())) % int.MaxValue);
            }
        }

        public CustomDiagramsDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            // A null diagram list yields an empty list and leaves the cache as it is.
            if (CustomDiagrams == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }

            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();
                cache = new List<IDataItem>();
                if (defaultIcon == null)
                {
                    // The icon is scaled by dpi / 96, so at 144 dpi it is rendered at 1.5 times
                    // its base size.
                    defaultIcon = ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Diagram).GetNormalIcon(dpi / 96f);
                }

                // An item whose Icon is null falls back to defaultIcon, and the diagram's Id is
                // stored as the item's data.
                cache.AddRange(CustomDiagrams.Select((CustomDiagramDefinition x) => new DataItem(DataItemType.Item, x.Name, x.Icon ?? defaultIcon, null, false, x.Id)));
            }

            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}

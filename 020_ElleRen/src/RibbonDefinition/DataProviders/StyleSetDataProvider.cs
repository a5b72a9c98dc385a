/*
 * Lists every style set name known to AllStyleSets and checks the one used by the context project;
 * each item carries its name as data. The cached list is rebuilt only when the caller's version
 * differs from CurrentDataVersion.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DTO;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class StyleSetDataProvider : DynamicItemsProvider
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

        public override int CurrentDataVersion
        {
            get
            {
                // Adds the registry's hash code to its count's hash code, which for an int is the
                // count itself.
                return AllStyleSets.Instance.GetHashCode() + AllStyleSets.Instance.Count.GetHashCode();
            }
        }

        public StyleSetDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion)
        {
            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();

                cache = new List<IDataItem>();
                var styleSetNames = AllStyleSets.Instance.GetStyleSetsNames().ToList();

                string currentStyleSet = null;
                if (Project != null)
                {
                    // Stays null without a project or without a project style set, and then no
                    // item is checked.
                    currentStyleSet = Project.StyleSet == null ? null : Project.StyleSet.Name;
                }

                var cacheGroup = styleSetNames.Select(name => new DataItem(DataItemType.Normal, name, null, currentStyleSet == name, name)).ToList();
                cache.AddRange(cacheGroup);
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}

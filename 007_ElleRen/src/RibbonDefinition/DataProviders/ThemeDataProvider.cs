/*
 * Supplies the theme list for a dynamic ribbon item. Every call rebuilds the cache from the
 * context project's document themes, followed by the global TextStyleSet.StyleSets. Each theme is
 * wrapped in a DataItem whose payload is the theme object itself.
 */
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Common.TextRendering.Objects;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation.DocumentThemes;
using ElleRen.Core.Projecting;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class ThemeDataProvider : DynamicItemsProvider
    {
        public ThemeDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        Project Project {
            get { return Processor?.ContextProject; }
        }

        GarreTix.Common.TextRendering.FormattedText FormattedText {
            get { return Processor.ContextFormattedText; }
        }

        /// <summary>
        /// Fixed at -1, so the version never marks the data as unchanged; GetData ignores
        /// dataVersion and leaves it as passed.
        /// </summary>
        public override int CurrentDataVersion {
            get { return -1; }
        }

        public override System.Collections.Generic.IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            ClearCache();
            cache = new System.Collections.Generic.List<IDataItem>();
            // With no project or no theme list this falls back to an empty list, so only the style
            // sets are returned.
            System.Collections.Generic.List<DocumentTheme> mainThemes = Project?.DocumentThemes?.ToList() ?? new System.Collections.Generic.List<DocumentTheme>();
            string currentTheme = null;
            var baseThemes = mainThemes.Select(theme => new DataItem(DataItemType.Common, theme.Name, null, null, currentTheme == theme.Name, theme)).ToList();
            cache.AddRange(baseThemes);
            var items = TextStyleSet.StyleSets.Select(theme => new DataItem(DataItemType.Common, theme.Name, null, null, currentTheme == theme.Name, theme)).ToList();
            cache.AddRange(items);
            return cache;
        }
    }
}

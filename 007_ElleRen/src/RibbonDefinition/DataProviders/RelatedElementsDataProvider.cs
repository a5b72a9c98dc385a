/*
 * Builds a menu of the elements linked to the selected diagram element by relationships. Each
 * entry names the element at the other end, its localized role and the relationship type, shows
 * the relation's icon, and carries a concrete occurrence of that element, preferably one on the
 * current diagram.
 */
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class RelatedElementsDataProvider : DynamicItemsProvider
    {
        private int currentDpi = 0;

        private int version = 0;
        /// <summary>
        /// Every read returns a higher number, so the comparison in GetData never matches the value
        /// it handed out earlier, and the list is rebuilt on each call.
        /// </summary>
        public override int CurrentDataVersion { get { version++; return version; } }

        private IConcreteDiagramElement Element => Processor == null || Processor.ContextSelection == null ? null : Processor.ContextSelection.Element;

        public RelatedElementsDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            if (dataVersion != CurrentDataVersion || currentDpi != dpi)
            {
                currentDpi = dpi;

                ClearCache();
                
                var localizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Roles");
                // With the fallback pattern, element "Order", role "owner" and type "Association"
                // read "Order (owner in Association)".
                var formatString = localizer.Get("ElementWithRole", false) ?? "{0} ({1} in {2})";

                List<DataItem> relImages = new List<DataItem>();

                if (Element?.ModelElement?.HasRelationships == true)
                {
                    foreach (var rel in Element.ModelElement.Relations)
                    {
                        // Relations missing either end are skipped.
                        if (rel.FromItem != null && rel.ToItem != null)
                        {
                            // When the selection is the relation's source, the target and its role
                            // are used; otherwise the source and the source role.
                            var relDestElement = rel.FromItem == Element.ModelElement ? rel.ToItem : rel.FromItem;

                            var relDestRole = rel.FromItem == Element.ModelElement ? rel.GetToRoleName() : rel.GetFromRoleName();

                            var display = string.Format(formatString, relDestElement?.Name, localizer.Localize(relDestRole), MetaModel.Instance.GetElementTypeById(rel.TypeName)?.Name);

                            var dataItem = new DataItem(DataItemType.MenuItem,
                                                        display,
                                                        null,
                                                        null,
                                                        false,
                                                        null);

                            // Sorting descending on a bool puts occurrences on the selection's
                            // diagram first; otherwise the first occurrence is used, or null if
                            // there is none.
                            var firstOnCurrentDiagram = relDestElement.ConcreteElements.OrderByDescending(x => x.ParentDiagram == Element.ParentDiagram).FirstOrDefault();

                            dataItem.Data = firstOnCurrentDiagram;
                            dataItem.Image = ProjectTreeIcons.ImageList.GetImage(rel.GetIconKey(), GarreTix.Common.Collections.IconSize.Large24, dpi);

                            relImages.Add(dataItem);
                        }
                    }
                }

                cache = new List<IDataItem>();
                cache.AddRange(relImages);
            }

            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}

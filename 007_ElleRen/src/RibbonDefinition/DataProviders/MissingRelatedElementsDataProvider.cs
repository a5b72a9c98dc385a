/*
 * Offers one command item for each relation of the selected element's model element that has both
 * ends set and is not shown among the element's diagram relationships. The label is the relation
 * name, or the metamodel type name when the relation name is blank, followed by " to " and the
 * name of the other end. Each item carries the relation as data and a 16-pixel icon looked up by
 * the relation's type name.
 */
using GarreTix.Common.Collections;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class MissingRelatedElementsDataProvider : DynamicItemsProvider
    {
        private IConcreteDiagramElement Element
        {
            get
            {
                return Processor != null && Processor.ContextSelection != null ? Processor.ContextSelection.Element : null;
            }
        }

        private int version = 0;
        /// <summary>
        /// Every read increments the counter, so two reads never match; GetData therefore rebuilds
        /// on every call, and the value it writes back is already behind the next read.
        /// </summary>
        public override int CurrentDataVersion { get { version++; return version; } }
        public MissingRelatedElementsDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();
                List<DataItem> itemsToShow = new List<DataItem>();
                // A null processor, selection, element or model element, or a model element
                // without relationships, leaves an empty cached list.
                if (Element?.ModelElement?.HasRelationships == true)
                {
                    foreach (IAbstractRelation relation in Element.ModelElement.Relations)
                    {
                        // Only not shown relation
                        if(!Element.Relationships.Any(x => x.ModelElement == relation))
                        {
                            // only real relation (with target and source)

                            if(relation.FromItem != null && relation.ToItem != null)
                            {
                                DataItem item = new DataItem(DataItemType.Command,
                                    ((String.IsNullOrWhiteSpace(relation.Name) ? MetaModel.Instance.GetElementType(relation.GetType(), false, false).Name : relation.Name) + " to " + (relation.FromItem == Element.ModelElement ? relation.ToItem.Name : relation.FromItem.Name)),
                                    null,
                                    null, false);
                                item.Data = relation;// command to reconnect
                                item.Image = ProjectTreeIcons.ImageList.GetImage(relation.GetType().Name, IconSize.Icons16, dpi);
                                itemsToShow.Add(item);
                            }
                        }
                    }
                }
                cache = new List<IDataItem>();
                cache.AddRange(itemsToShow);
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}

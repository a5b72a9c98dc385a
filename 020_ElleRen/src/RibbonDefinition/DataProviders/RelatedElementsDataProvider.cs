/*
 * Lists the model relations of the selected diagram element that are not yet drawn as its
 * relationships. Each item is labelled with the relation's name, or its element type name when the
 * name is blank, then " to " and the name of the element at the other end. Each item carries the
 * relation as data and an icon looked up by the relation's type name.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Lists;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class RelatedElementsDataProvider : DynamicItemsProvider
    {
        private int version;

        private IConcreteDiagramElement Element
        {
            get
            {
                if (Processor != null && Processor.ContextSelection != null)
                {
                    return Processor.ContextSelection.Element;
                }
                return null;
            }
        }

        /// <summary>
        /// Increments the counter on every read, so no two reads return the same value. The version
        /// passed back is therefore never the one compared on the next call, and the list is
        /// rebuilt every time.
        /// </summary>
        public override int CurrentDataVersion
        {
            get
            {
                version++;
                return version;
            }
        }

        public RelatedElementsDataProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion)
        {
            if (dataVersion != CurrentDataVersion)
            {
                ClearCache();

                var gcache = new List<DataItem>();

                foreach (var relation in Element.ModelElement.Relations)
                {
                    // Skips relations already drawn as relationships of the element, and those
                    // missing either end.
                    if (!Element.Relationships.Any(x => x.ModelElement == relation)
                        && relation.FromItem != null
                        && relation.ToItem != null)
                    {
                        var rcache = new DataItem(DataItemType.Normal,
                            ((string.IsNullOrWhiteSpace(relation.Name) ? MetaModel.Instance.GetElementType(relation.GetType()).Name : relation.Name))
                            + " to " + (relation.FromItem == Element.ModelElement ? relation.ToItem.Name : relation.FromItem.Name), null, false);
                        rcache.Data = relation;
                        rcache.Image = ProjectTreeIcons.ImageList.GetImage(relation.GetType().Name);
                        gcache.Add(rcache);
                    }
                }

                cache = new List<IDataItem>();
                cache.AddRange(gcache);
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }
    }
}

/*
 * Lists the diagram elements near the processor's context point as data items. Each item carries
 * the element's text, a thumbnail and its Iid. The list is rebuilt on every GetData call whenever
 * a context point exists, whatever version the caller passes in. The reported version comes from
 * the clock, so it moves on between calls.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class ElementAtPositionProvider : DynamicItemsProvider
    {
        private System.Drawing.Point? ContextPoint
        {
            get
            {
                System.Drawing.Point? point;
                // The result is null when there is no processor, or when the processor itself has
                // no context point.
                if (Processor != null)
                {
                    point = Processor.ContextPoint;
                }
                else
                {
                    System.Drawing.Point? nullable = null;
                    point = nullable;
                }
                return point;
            }
        }

        private IList<IConcreteDiagramElement> Elements
        {
            get
            {
                if (!ContextPoint.HasValue)
                {
                    return null;
                }

                // Finds selectable elements in the context diagram that intersect a square built
                // by GetSquareBounds from the context point and 20.
                return Processor.ContextDiagram.GetAllIntersectingSelectableElements(DrawingUtils.GetSquareBounds(ContextPoint.Value, 20), true);
            }
        }

        /// <summary>
        /// Taken from the hash of the current time's binary form, so the value keeps changing as
        /// the clock advances.
        /// </summary>
        public override int CurrentDataVersion => DateTime.Now.ToBinary().GetHashCode();

        public ElementAtPositionProvider(IApplicationCommandProcessorProvider processorProvider)
            : base(processorProvider)
        {
        }

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            // Without a context point, an empty list is returned and the old cache is kept.
            if (!ContextPoint.HasValue)
            {
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }

            // Old images are freed first, because the cache is replaced on every call that reaches
            // this point.
            ClearCache();
            cache = new List<IDataItem>();
            // Each element becomes a Header item with its ToString text, an 80x80 thumbnail
            // rendered at the given dpi, and its Iid as the item's data.
            List<DataItem> items = Elements.Select<IConcreteDiagramElement, DataItem>((IConcreteDiagramElement element) => new DataItem(DataItemType.Header, element.ToString(), GetLayerImage(element, new System.Drawing.Size(80, 80), dpi), null, false, element.Iid)).ToList();
            cache.AddRange(items);

            dataVersion = CurrentDataVersion;
            return cache;
        }

        private System.Drawing.Image GetLayerImage(IConcreteDiagramElement element, System.Drawing.Size size, int dpi)
        {
            IConcreteDiagramElement obj = element;
            // Returns null for a null element. Otherwise the thumbnail comes from
            // BitmapDiagramExporter.GetThumbnail.
            if (obj != null)
            {
                return BitmapDiagramExporter.GetThumbnail(obj, size, true, dpi);
            }

            return null;
        }
    }
}

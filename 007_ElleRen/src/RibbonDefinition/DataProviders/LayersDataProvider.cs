/*
 * Supplies a diagram's layers as dynamic items. Each item holds the layer name, an 80 by 80
 * thumbnail drawn at the requested dpi, a checked flag and the layer itself as data. The layers
 * are read through the processor's context diagram on every access. CurrentDataVersion folds the
 * layer list, its count, every layer and the current layer into one number. GetData rebuilds the
 * cache only when the caller's version or the dpi differs, and always writes the current version
 * back through the ref argument so an unchanged caller skips the rebuild next time.
 */
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class LayersDataProvider : DynamicItemsProvider
    {
        /// <summary>
        /// Chooses what IsChecked marks: the diagram's current layer, the layer owning the selected
        /// element, or nothing.
        /// </summary>
        public enum SelectionMode
        {
            None,
            ActiveLayer,
            OwningLayerOfSelectedElement,
        }
        private SelectionMode mode;

        public LayersDataProvider(IApplicationCommandProcessorProvider processorProvider, SelectionMode mode)
            : base(processorProvider)
        {
            this.mode = mode;
        }

        private Diagram Diagram
        {
            get
            {
                return Processor == null ? null : Processor.ContextDiagram;
            }
        }

        private IList<DiagramLayer> Layers
        {
            get
            {
                if (Diagram == null) return null; else return Diagram.Layers;
            }
        }

        public override int CurrentDataVersion
        {
            get
            {
                // The hash codes are summed as long so adding many of them cannot overflow before
                // the modulo, and the remainder fits in an int; including the current layer means
                // switching layers changes the version and refreshes the checked flags.
                if (Layers == null) return 0; else return (int)(((long)Layers.GetHashCode() + Layers.Count + Layers.Sum(x => (long)x.GetHashCode()) + (Diagram.CurrentLayer == null ? 0 : Diagram.CurrentLayer.GetHashCode())) % Int32.MaxValue);
            }
        }

        /// <summary>
        /// Dpi of the cached thumbnails; it starts at 0, so the first call with a real dpi rebuilds
        /// even if the versions match.
        /// </summary>
        private int currentDpi = 0;

        public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
        {
            if (Layers == null)
            {
                // With no diagram the version reported is 0 and a new empty list is returned,
                // leaving the cache untouched.
                dataVersion = CurrentDataVersion;
                return new List<IDataItem>();
            }

            // A dpi change forces a rebuild because the thumbnails depend on it even when the
            // layers have not changed.
            if (dataVersion != CurrentDataVersion || dpi != currentDpi)
            {
                currentDpi = dpi;
                ClearCache();
                cache = new List<IDataItem>();
                List<DataItem> layerItems =
                    Layers.Select(layer => new DataItem(DataItemType.Item, layer.Name, GetLayerImage(layer, new System.Drawing.Size(80, 80), dpi), null, IsChecked(layer), layer)).ToList();
                cache.AddRange(layerItems);
            }
            dataVersion = CurrentDataVersion;
            return cache;
        }

        private bool IsChecked(DiagramLayer layer)
        {
            switch(mode)
            {
                case SelectionMode.ActiveLayer:
                    return Diagram.CurrentLayer == layer;
                case SelectionMode.OwningLayerOfSelectedElement:
                    // A missing processor, selection or element gives unchecked instead of an
                    // exception.
                    if (Processor != null && Processor.ContextSelection != null && Processor.ContextSelection.Element != null)
                        return Processor.ContextSelection.Element.Layer == layer;
                    else
                        return false;
                case SelectionMode.None:
                default:
                    return false;
            }
        }

        private System.Drawing.Image GetLayerImage(ElleRen.Core.Projecting.DiagramLayer layer, System.Drawing.Size size, int dpi)
        {
            return BitmapDiagramExporter.GetThumbnail(layer, size, dpi);
        }
    }
}

/*
 * Fills a ribbon drop-down gallery with the context diagram's layers, each shown with an 80x80
 * thumbnail. GetData rebuilds the cache only when the caller's dataVersion differs from
 * CurrentDataVersion. That version sums hash codes of the layer list, its count, each layer and
 * the current layer. The SelectionMode given to the constructor decides which layers appear
 * checked. It can mark the diagram's current layer, the layer of the selected element, or none.
 * With no diagram, GetData returns an empty list and reports version 0.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui.DynamicItems;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class LayersDataProvider : DynamicItemsProvider
	{
		/// <summary>
		/// Chooses the rule IsChecked uses to mark a layer entry as selected.
		/// </summary>
		public enum SelectionMode
		{
			None,
			ActiveLayer,
			OwningLayerOfSelectedElement
		}

		private Diagram Diagram
		{
			get
			{
				if (this.Processor != null)
					return this.Processor.ContextDiagram;
				else
					return null;
			}
		}

		private IList<DiagramLayer> Layers
		{
			get
			{
				if (this.Diagram == null)
					return null;

				return Diagram.Layers;
			}
		}

		public override int CurrentDataVersion
		{
			get
			{
				if (this.Layers == null)
					return 0;

				return this.Layers.GetHashCode() +
					   this.Layers.Count +
					   this.Layers.Sum(x => x.GetHashCode()) +
					   ((this.Diagram.CurrentLayer == null) ? 0 : this.Diagram.CurrentLayer.GetHashCode());
			}
		}

		/// <summary>
		/// Set once in the constructor, and read for every layer on each rebuild.
		/// </summary>
		private SelectionMode mode;

		public LayersDataProvider(IApplicationCommandProcessorProvider processorProvider, SelectionMode mode)
			: base(processorProvider)
		{
			this.mode = mode;
		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion)
		{
			if (Layers == null)
			{
				dataVersion = this.CurrentDataVersion;
				return new List<IDataItem>();
			}
			else
			{
				if (dataVersion != this.CurrentDataVersion)
				{
					this.ClearCache();

					cache = new List<IDataItem>();

					// A thumbnail is rendered for every layer each time the version changes, not
					// just for layers that changed.
					var layers = this.Layers.Select(layer => new DataItem(DataItemType.DropDownGalleryItem, layer.Name, this.GetLayerImage(layer, new System.Drawing.Size(80, 80)), this.IsChecked(layer), layer)).ToList();

					cache.AddRange(layers);
				}

				dataVersion = this.CurrentDataVersion;
				return cache;
			}
		}

		private bool IsChecked(DiagramLayer layer)
		{
			switch (this.mode)
			{
				case SelectionMode.ActiveLayer:
					return this.Diagram.CurrentLayer == layer;
				case SelectionMode.OwningLayerOfSelectedElement:
					// Each link of the selection chain is tested first, so a missing processor,
					// selection or element gives unchecked instead of throwing.
					return this.Processor != null && this.Processor.ContextSelection != null && this.Processor.ContextSelection.Element != null && this.Processor.ContextSelection.Element.Layer == layer;
				case SelectionMode.None:
				// Unknown enum values are treated like None.
				default:
					return false;
			}
		}

		private System.Drawing.Image GetLayerImage(DiagramLayer layer, System.Drawing.Size size)
		{
			return BitmapDiagramExporter.GetThumbnail(layer, size);
		}
	}
}

/*
 * Offers buttons, while an element is dragged within a diagram, to draw model relations that the
 * dragged element's node has but that are not yet shown on it. GetData needs a context point from
 * the command processor, and the first dragged element must belong to the context diagram with the
 * drop not over another element. Otherwise the list comes back empty. Each button holds the
 * relation as its data and shows an icon keyed by the relation's type name. The localized
 * add-transition text is fetched once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Collections;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.DynamicItems;
using GarreTix.Ribbon;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Icons;
using ElleRen.Core.Projecting;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using GarreTix.Localization;
using Color = System.Drawing.Color;


namespace ElleRen.RibbonDefinition.DataProviders
{
	public class ExistingConnectionsProvider : DynamicItemsProvider
	{
		private string addTransitionText;

		private Point? ContextPoint => Processor?.ContextPoint;
		private IList<IConcreteDiagramElement> Elements => ContextPoint == null ? null : Processor.ContextDiagram.GetAllIntersectingSelectableElements((RectangleF)DrawingUtils.GetSquareBounds(ContextPoint.Value, 20), true);

		/// <summary>
		/// Time-based, so reads at different moments differ; GetData rebuilds on every call anyway.
		/// </summary>
		public override int CurrentDataVersion => DateTime.Now.ToBinary().GetHashCode();

		public ExistingConnectionsProvider(IApplicationCommandProcessorProvider processorProvider) : base(processorProvider)
		{
			var localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("DiagramControl", "Menu");
			addTransitionText = localizer.Get("AddTransition", true);
		}

		public override IEnumerable<IDataItem> GetData(ref int dataVersion, int dpi)
		{
			if (ContextPoint == null)
			{
				dataVersion = CurrentDataVersion;
				return new List<IDataItem>();
			}

			ClearCache();
			cache = new List<IDataItem>();
			var draggedElement = Processor.DraggedElements.FirstOrDefault();
			var contextOverElement = Processor.ContextDropOverElement;
			var diagram = Processor.ContextDiagram;
			// Dragging onto another diagram, or dropping over an element, yields no items.
			if (draggedElement.ParentDiagram == diagram)
			{
				if (contextOverElement == null)
				{
					cache.AddRange(BuildExistingConnectionsContextMenu(draggedElement));
				}
			}
			dataVersion = CurrentDataVersion;
			return cache;
		}

		private List<DataItem> BuildExistingConnectionsContextMenu(IConcreteDiagramElement concrete)
		{
			var result = new List<DataItem>();
			var node = concrete.ModelElement;
			foreach (var relation in node.Relations)
			{
				// Skips relations already drawn as a relationship of this concrete element, and
				// relations missing either end.
				if (!concrete.Relationships.Any(x => x.ModelElement == relation)
				    && relation.FromItem != null && relation.ToItem != null)
				{
					// The label names the relation, falling back to its metamodel type name when
					// the name is blank, and then the end opposite the dragged node. E.g. a
					// nameless relation from the node to State2 reads as the add-transition text,
					// the type name, then " to State2".
					var item = (new DataItem(DataItemType.Button, addTransitionText + " " + (String.IsNullOrWhiteSpace(relation.Name) ? MetaModel.Instance.GetElementType(relation.GetType(), false, false).Name : relation.Name) + " to " + ((relation.FromItem == concrete.ModelElement) ? relation.ToItem.Name : relation.FromItem.Name), null, null));
					item.Data = relation;
					item.Image = ProjectTreeIcons.ImageList.GetOriginalImage(relation.GetType().Name);
					result.Add(item);
				}
			}

			return result;
		}
	}
}

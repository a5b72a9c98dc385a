/*
 * Moves a group of elements onto a target layer and records each element's previous layer. Undo
 * sends every element back to its recorded layer. Redo moves them to the target again without
 * calling Execute, so the record is made only once.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands
{
	public class MoveToLayerCommand : GroupCommand<IConcreteDiagramElement>, IDiagramItemLifeCycleCommand
	{
		private Diagram diagram;
		private DiagramLayer newLayer;
		private Dictionary<IConcreteDiagramElement, DiagramLayer> oldLayers = new Dictionary<IConcreteDiagramElement, DiagramLayer>();

		public Diagram Diagram
		{
			set { diagram = value; }
			get { return diagram; }
		}

		public MoveToLayerCommand(IEnumerable<IConcreteDiagramElement> items, Diagram diagram, DiagramLayer newLayer)
			: base(items)
		{
			this.diagram = diagram;
			this.newLayer = newLayer;
		}

		public override Command Execute()
		{
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				// The old layer is recorded before the move, while item.Layer still points at it.
				oldLayers.Add(item, item.Layer);
				item.Layer.MoveToLayer(item, newLayer);
			}
			return this;
		}

		public override void Undo()
		{
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				// The move is asked of the element's current layer, which after Execute is the
				// target layer.
				item.Layer.MoveToLayer(item, oldLayers[item]);
			}
		}

		public override void Redo()
		{
			foreach (IConcreteDiagramElement item in Items.Items)
			{
				item.Layer.MoveToLayer(item, newLayer);
			}
		}
	}
}

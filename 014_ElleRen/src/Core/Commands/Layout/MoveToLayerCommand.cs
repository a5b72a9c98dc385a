/*
 * Moves a group of diagram elements onto one target layer, recording each element's previous layer
 * so undo can send every element back to where it came from.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout;

public class MoveToLayerCommand : GroupCommand<IConcreteDiagramElement>, IDiagramItemLifeCycleCommand
{
	Diagram diagram;
	public Diagram Diagram
	{
		get { return diagram; }
		set { diagram = value; }
	}

	DiagramLayer newLayer;
	/// <summary>
	/// Keyed by element; Execute fills it and Undo reads it.
	/// </summary>
	Dictionary<IConcreteDiagramElement, DiagramLayer> oldLayers = new Dictionary<IConcreteDiagramElement, DiagramLayer>();
	public MoveToLayerCommand(IEnumerable<IConcreteDiagramElement> items, Diagram diagram, DiagramLayer newLayer) : base(items)
	{
		this.diagram = diagram;
		this.newLayer = newLayer;
	}


	public override Command Execute()
	{
		foreach (IConcreteDiagramElement item in base.Items.Items)
		{
			// Dictionary.Add throws on a key already present, so Execute fills this map once; Redo
			// uses its own loop rather than calling Execute.
			oldLayers.Add(item, item.Layer);
			item.Layer.MoveToLayer(item, newLayer);
		}
		return this;
	}

	public override void Undo()
	{
		foreach (IConcreteDiagramElement item in Items.Items)
		{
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

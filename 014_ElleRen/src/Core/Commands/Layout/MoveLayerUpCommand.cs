/*
 * Moves one diagram layer a single place toward the end of the diagram's layer list, keeping its
 * earlier index so undo can put it back there.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout;

public class MoveLayerUpCommand : ChangeTrackedCommand, ILayerCommand
{
	DiagramLayer movedLayer;
	public DiagramLayer MovedLayer
	{
		get { return movedLayer; }
	}
	Diagram diagram;
	public Diagram Diagram
	{
		get { return diagram; }
	}

	public MoveLayerUpCommand(Diagram diagram, DiagramLayer layer) : base(diagram)
	{
		this.diagram = diagram;
		movedLayer = layer;
	}


	int savedIndex = 0;
	protected override void SpecificExecute()
	{
		int newIndex = Diagram.Layers.IndexOf(movedLayer);
		// The index is kept even when the layer is already last and nothing moves, so undo then
		// removes and reinserts it at the same place; index 2 of 5 goes to 3.
		this.savedIndex = newIndex;
		if (newIndex < Diagram.Layers.Count - 1)
		{
			Diagram.RemoveLayer(movedLayer);
			Diagram.InsertLayer(newIndex + 1, movedLayer);
		}
	}

	protected override void SpecificUndo()
	{
		Diagram.RemoveLayer(movedLayer);
		Diagram.InsertLayer(savedIndex, movedLayer);
	}

	protected override void SpecificRedo()
	{
		Execute();
	}
}

/*
 * Moves a layer one position higher in the diagram's layer list and remembers its starting index
 * so Undo can put it back.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class MoveLayerUpCommand : ChangeTrackedCommand, ILayerCommand
	{
		private DiagramLayer movedLayer;
		private Diagram diagram;
		private int savedIndex;

		public DiagramLayer MovedLayer
		{
			get
			{
				return movedLayer;
			}
		}

		public Diagram Diagram
		{
			get
			{
				return diagram;
			}
		}

		public MoveLayerUpCommand(Diagram diagram, DiagramLayer layer)
			: base(diagram)
		{
			this.diagram = diagram;
			movedLayer = layer;
		}

		protected override void SpecificExecute()
		{
			int index = Diagram.Layers.IndexOf(movedLayer);
			savedIndex = index;
			// The last layer stays where it is. With three layers, index 2 is unchanged, while
			// index 0 moves to 1.
			if (index < Diagram.Layers.Count - 1)
			{
				Diagram.RemoveLayer(movedLayer);
				Diagram.InsertLayer(index + 1, movedLayer);
			}
		}

		protected override void SpecificUndo()
		{
			// With [A,B,C] and B moved up to [A,C,B], Undo removes B to get [A,C], then inserts it
			// at 1 to get [A,B,C].
			Diagram.RemoveLayer(movedLayer);
			Diagram.InsertLayer(savedIndex, movedLayer);
		}

		protected override void SpecificRedo()
		{
			Execute();
		}
	}
}

/*
 * Removes a layer from a diagram as a change-tracked command and reinserts it at its former
 * position on Undo.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.Layout;
namespace ElleRen.Core.Commands
{
	public class DeleteLayerCommand : ChangeTrackedCommand, ILayerCommand
	{
		#region Properties

		private int originalLayerIndex;
		public int OriginalLayerIndex
		{
			get { return originalLayerIndex; }
		}

		private DiagramLayer deletedLayer;
		public DiagramLayer DeletedLayer
		{
			get { return deletedLayer; }
		}

		private Diagram diagram;
		public Diagram Diagram
		{
			get { return diagram; }
		}

		#endregion

		#region Constructors

		public DeleteLayerCommand(Diagram diagram, DiagramLayer deletedLayer)
			: base(diagram)
		{
			this.diagram = diagram;
			this.deletedLayer = deletedLayer;
		}

		#endregion

		#region Methods

		protected override void SpecificExecute()
		{
			// The index is read before removal, because IndexOf no longer finds the layer
			// afterwards; Undo reinserts the layer at this index.
			originalLayerIndex = Diagram.Layers.IndexOf(deletedLayer);
			Diagram.RemoveLayer(deletedLayer);
		}

		protected override void SpecificUndo()
		{
			Diagram.InsertLayer(originalLayerIndex, deletedLayer);
		}

		protected override void SpecificRedo()
		{
			// Redo goes through the public Execute path again instead of calling SpecificExecute
			// directly, so the index is recorded again.
			Execute();
		}

		#endregion
	}
}

/*
 * Appends a new layer to the end of a diagram's layer list, naming it from the current layer
 * count. Undo removes that same layer object, and Redo re-inserts it at whatever the end of the
 * list is at that time.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	
	public class AddLayerCommand : ChangeTrackedCommand, ILayerCommand
	{
		private DiagramLayer createdLayer;
		private Diagram diagram;
		
		public DiagramLayer CreatedLayer
		{
			get
			{
				return createdLayer;
			}
		}
		
		public Diagram Diagram
		{
			get
			{
				return diagram;
			}
		}

		public AddLayerCommand(Diagram diagram) : base(diagram)
		{
			this.diagram = diagram;
		}
		
		protected override void SpecificExecute()
		{
			// With two layers already present, the new one is named "Layer 3".
			createdLayer = new DiagramLayer(Diagram, "Layer " + (Diagram.Layers.Count + 1));
			Diagram.InsertLayer(Diagram.Layers.Count, createdLayer);
		}
		
		protected override void SpecificUndo()
		{
			Diagram.RemoveLayer(createdLayer);
		}
		
		protected override void SpecificRedo()
		{
			Diagram.InsertLayer(Diagram.Layers.Count, createdLayer);
		}

	}
}

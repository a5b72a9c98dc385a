/*
 * Switches the diagram's current layer, as a command that swaps the stored layer with the current
 * one each time it runs. Undo and Redo therefore both simply re-run Execute.
 */
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class SetActiveLayerCommand : Command, ILayerCommand
	{
		private DiagramLayer previousActiveLayer;
		public DiagramLayer PreviousActiveLayer
		{
			get { return previousActiveLayer; }
			private set {previousActiveLayer = value; }
		}
		
		private DiagramLayer newActiveLayer;
		public DiagramLayer NewActiveLayer
		{
			get { return newActiveLayer; }
			set {newActiveLayer = value; }
		}
		
		public Diagram Diagram
		{
			get { return ((Diagram)Parameter);}
		}
		
		public SetActiveLayerCommand(Diagram diagram, DiagramLayer layer)
		    : base(diagram)
		{
			NewActiveLayer = layer;
		}
		
		public override Command Execute()
		{
			PreviousActiveLayer = Diagram.CurrentLayer;
			Diagram.CurrentLayer = NewActiveLayer;
            // Storing the replaced layer as the new target makes the next run switch back. With L1
            // current and L2 as the target, Execute activates L2 and stores L1, and a later Undo
            // activates L1 and stores L2 again.
            NewActiveLayer = PreviousActiveLayer;
			return this;
		}

		public override void Undo()
		{
			Execute();
		}
		
		public override void Redo()
		{
			Execute();
		}
        
	}
}

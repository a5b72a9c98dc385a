/*
 * Flips a layer's locked flag. A flip is its own inverse, so Execute, Undo and Redo all perform
 * the same toggle, and two Execute calls in a row leave the flag where it started.
 */
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class SwitchLayerLockCommand : Command, ILayerCommand
	{
		private DiagramLayer layer;

		public DiagramLayer Layer
		{
			get
			{
				return layer;
			}
			private set
			{
				layer = value;
			}
		}
		
		public Diagram Diagram
		{
			get
			{
				return (Diagram)Parameter;
			}
		}
		
		public SwitchLayerLockCommand(Diagram diagram, DiagramLayer layer) : base(diagram)
		{
			this.layer = layer;
		}
		
		public override Command Execute()
		{
			layer.Locked = !layer.Locked;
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

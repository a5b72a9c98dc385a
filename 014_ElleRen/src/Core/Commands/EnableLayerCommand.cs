/*
 * Turns a fixed layer on. Undo turns it off and Redo runs Execute again. The diagram is stored as
 * the base command's parameter and read back through a cast.
 */
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class EnableLayerCommand : Command, ILayerCommand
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
		
		public EnableLayerCommand(Diagram diagram, DiagramLayer layer) : base(diagram)
		{
			this.layer = layer;
		}
		
		public override Command Execute()
		{
			layer.Enabled = true;
			return this;
		}
		
		public override void Undo()
		{
			layer.Enabled = false;
		}
		
		public override void Redo()
		{
			Execute();
		}
	}
}

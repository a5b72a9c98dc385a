/*
 * Makes one diagram layer visible. Undo sets the layer hidden without having recorded its earlier
 * visibility, and Redo runs Execute again.
 */
using ElleRen.Core.Projecting;
using Layout = ElleRen.Core.Commands.Layout;

namespace ElleRen.Core.Commands
{
	public class ShowLayerCommand : Command, Layout.ILayerCommand
	{
		private DiagramLayer layer;
		public DiagramLayer Layer
		{
			get { return layer; }
			private set { layer = value; }
		}

		public Diagram Diagram
		{
			get { return (Diagram)Parameter; }
		}

		public ShowLayerCommand(Diagram diagram, DiagramLayer layer)
			: base(diagram)
		{
			this.layer = layer;
		}

		public override Command Execute()
		{
			layer.Visible = true;
			return this;
		}

		public override void Undo()
		{
			layer.Visible = false;
		}

		public override void Redo()
		{
			Execute();
		}
	}
}

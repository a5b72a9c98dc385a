/*
 * Hides one diagram layer by clearing its Enabled flag; Undo sets the flag back to true, and Redo
 * just runs Execute again.
 */
using ElleRen.Projecting;

namespace ElleRen.Commands
{
	internal class DisableLayerCommand : Command
	{
		private DiagramLayer disabledLayer;
		public DiagramLayer DisabledLayer
		{
			get { return disabledLayer; }
			private set { disabledLayer = value; }
		}

		public Diagram Diagram
		{
			get { return (Diagram)Parameter; }
		}

		public DisableLayerCommand(Diagram diagram, DiagramLayer disabledLayer)
			: base(diagram)
		{
			this.disabledLayer = disabledLayer;
		}

		public override Command Execute()
		{
			disabledLayer.Enabled = false;
            return this;
		}

		public override void Undo()
		{
			disabledLayer.Enabled = true;
		}

		public override void Redo()
		{
			Execute();
		}
	}
}

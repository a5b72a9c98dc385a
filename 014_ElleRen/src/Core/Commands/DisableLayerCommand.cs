/*
 * Turns off a diagram layer by setting its Enabled flag to false. Undo sets the flag back to true,
 * and Redo repeats Execute.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Layout;
namespace ElleRen.Core.Commands
{
	public class DisableLayerCommand : Command, ILayerCommand
	{
		#region Properties

		/// <summary>
		/// The layer whose Enabled flag this command sets. The diagram itself is only exposed
		/// through the Diagram property.
		/// </summary>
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

		#endregion

		#region Constructors

		public DisableLayerCommand(Diagram diagram, DiagramLayer disabledLayer)
			: base(diagram)
		{
			this.disabledLayer = disabledLayer;
		}

		#endregion

		#region Command Members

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

		#endregion
	}
}

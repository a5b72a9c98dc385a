/*
 * Keeps a CRC card and a diagram control so that every GetNewInstance call returns a new
 * AddCollaboratorCommand built from that same card and control.
 */
using ElleRen.Core.DiagramItems.Crc;

namespace ElleRen.Core.Commands.ContextCommands
{
	public class AddCollaboratorCommandPrototype : PrototypeCommand
	{
		private IContextCommandDiagramControl diagramControl;

		public AddCollaboratorCommandPrototype(ConcreteCrcCard item, IContextCommandDiagramControl diagramControl)
			: base(item)
		{
			this.diagramControl = diagramControl;
		}

		public override Command GetNewInstance()
		{
			return new AddCollaboratorCommand((ConcreteCrcCard)Parameter, diagramControl);
		}
	}
}

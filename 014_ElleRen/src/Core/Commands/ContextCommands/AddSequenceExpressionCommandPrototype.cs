/*
 * Keeps a communication message, a reverse flag and a diagram control, and each GetNewInstance
 * call returns a new AddSequenceExpressionCommand with those same three values.
 */
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.ContextCommands
{
	public class AddSequenceExpressionCommandPrototype : PrototypeCommand
	{
		private IContextCommandDiagramControl diagramControl;
		private bool reverse = false;

		public AddSequenceExpressionCommandPrototype(ConcreteUmlCommunicationMessage item, bool reverse, IContextCommandDiagramControl diagramControl)
			: base(item)
		{
			this.reverse = reverse;
			this.diagramControl = diagramControl;
		}

		public override Command GetNewInstance()
		{
			// The reverse flag fixed at construction goes unchanged to every instance.
			return new AddSequenceExpressionCommand((ConcreteUmlCommunicationMessage)Parameter, reverse, diagramControl);
		}
	}
}

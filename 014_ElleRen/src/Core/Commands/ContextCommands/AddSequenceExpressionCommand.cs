using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a message, in the message's direction or against it, to a communication message and
    /// lets the editor start editing it.
    /// </summary>
    public class AddSequenceExpressionCommand : ChangeTrackedCommand
    {
        private readonly ConcreteUmlCommunicationMessage message;
        private readonly bool reverse;
        private readonly IContextCommandDiagramControl diagramControl;
        private UmlSequenceExpression createdExpression;

        public ConcreteUmlCommunicationMessage Message => message;

        public AddSequenceExpressionCommand(ConcreteUmlCommunicationMessage message, bool reverse, IContextCommandDiagramControl diagramControl)
            : base(message.ModelElement)
        {
            this.message = message;
            this.reverse = reverse;
            this.diagramControl = diagramControl;
        }

        protected override void SpecificExecute()
        {
            // The new message is numbered after all the messages on the link: with two, it is "3".
            UmlCommunicationMessage model = message.ModelElement;
            createdExpression = new UmlSequenceExpression(model, (model.SequenceExpressions.Count + 1).ToString(), "message", reverse);
            SpecificRedo();
            int index = model.SequenceExpressions.Count(x => x.IsReverseDirection == reverse) - 1;
            (diagramControl as IElementEditor)?.NotifyNewItemCreated(message, reverse ? "ReverseMessage" : "NormalMessage", index);
        }

        protected override void SpecificUndo()
        {
            message.ModelElement.RemoveSequenceExpression(createdExpression);
            message.InvalidateLayout();
        }

        protected override void SpecificRedo()
        {
            message.ModelElement.AddSequenceExpression(createdExpression);
            message.InvalidateLayout();
        }
    }
}

/*
 * Replaces the sequence expressions of a communication message as one undoable step: execute
 * snapshots the current expressions, clears them and adds the new ones, and undo clears and
 * re-adds the snapshot. Redo runs SpecificExecute again, which re-snapshots the expressions
 * restored by undo.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core;
using System.Collections.Generic;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// A command for changing the sequence expressions on a communication message
    /// </summary>
    public class SetSequenceExpressionsCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private List<UmlSequenceExpression> oldExpressions;
        private List<UmlSequenceExpression> newExpressions;
        private UmlCommunicationMessage message;

        private UmlCommunicationMessage Message
        {
            get { return message; }
        }

        public SetSequenceExpressionsCommand(UmlCommunicationMessage message, List<UmlSequenceExpression> expressions)
            : base(message)
        {
            this.message = message;
            // Copied so that later edits to the caller's list do not change the expressions this
            // command applies; the expression objects are shared.
            newExpressions = new List<UmlSequenceExpression>(expressions);
        }

        protected override void SpecificExecute()
        {
            oldExpressions = new List<UmlSequenceExpression>(Message.SequenceExpressions);
            Message.ClearSequenceExpressions();
            Message.AddSequenceExpressions(newExpressions);
        }

        protected override void SpecificUndo()
        {
            Message.ClearSequenceExpressions();
            Message.AddSequenceExpressions(oldExpressions);
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}

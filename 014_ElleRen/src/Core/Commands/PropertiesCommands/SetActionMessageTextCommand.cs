/*
 * Records a new message text for a sequence action and swaps it in on execute, keeping the
 * replaced text so undo can put it back. The old text is captured only when SpecificExecute runs,
 * so Undo relies on an execute having happened first.
 */
using System;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Controls the undo and redo when you change the Message Text property
    /// of a sequence action
    /// </summary>
    public class SetActionMessageTextCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private UmlSequenceAction action;
        private string oldMessage;
        private string newMessage;

        public UmlSequenceAction Action
        {
            get { return action; }
        }

        public SetActionMessageTextCommand(UmlSequenceAction action, string message)
            : base(action)
        {
            this.action = action;
            newMessage = message;
        }

        protected override void SpecificExecute()
        {
            // The old text is read here, not in the constructor, so undo restores the value
            // current at execute time rather than at construction.
            oldMessage = Action.MessageText;
            Action.MessageText = newMessage;
        }

        protected override void SpecificUndo()
        {
            Action.MessageText = oldMessage;
        }

        protected override void SpecificRedo()
        {
            Execute();
        }
    }
}

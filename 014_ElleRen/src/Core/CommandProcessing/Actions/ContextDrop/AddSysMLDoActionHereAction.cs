/*
 * Builds a command that sets a SysML action as the do action of the element it is dropped on. The
 * action is the one given to the constructor or else the first dragged item's model element. The
 * target's model element must implement ISysMLElementWithActions. If the action or a suitable
 * target is missing, the method returns null and no command is produced.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    /// <summary>
    /// Action to add a SysML DoAction via drag-drop.
    /// </summary>
    public class AddSysMLDoActionHereAction : CommandBuilderAction
    {
        private SysMLAction action;

        public AddSysMLDoActionHereAction(CommandContext context, SysMLAction action = null)
            : base(context)
        {
            this.action = action;
        }

        public override Command BuildCommand()
        {
            var processor = Context.Processor;
            var commands = new List<Command>();
            // A dragged item whose model element is not a SysMLAction gives null here, so the
            // method ends with null.
            var action = this.action ?? processor.DraggedElements.FirstOrDefault()?.ModelElement as SysMLAction;

            if (action != null)
            {
                var dropOver = processor.ContextDropOverElement;
                var elementWithActions = dropOver?.ModelElement as ISysMLElementWithActions;
                if (elementWithActions != null)
                {
                    // Set the action as the DoAction
                    var command = new SetSysMLDoActionCommand(dropOver, elementWithActions, action, processor.Canvas);
                    commands.Add(command);
                    return new CombinedCommand("SetSysMLDoAction", commands);
                }
            }

            return null;
        }
    }
}

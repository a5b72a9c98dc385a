/*
 * Drops the first dragged element onto a field under the cursor or onto the target element,
 * whichever accepts it, and checks the field first.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Diagramming.CommandBuilders;
using ElleRen.Core.Projecting;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class SetRepresentingElementHereAction : CommandBuilderAction
    {
        public SetRepresentingElementHereAction(CommandContext context) :
            base(context)
        {
        }

        public override Command BuildCommand()
        {
            var processor = this.Context.Processor;
            IConcreteDiagramElement element = processor.DraggedElements.FirstOrDefault();
            // The null-conditional chain yields null when any link is missing. Comparing it with
            // true turns that null into false, so the element branch is tried instead.
            if (processor.ContextDropOverField?.ConcreteField?.Field?.CanBeElementDroppedToThisField(element) == true)
            {
                // If the field accepts the element but the element has no model element, the
                // method returns null without trying the target element, because the two branches
                // are exclusive.
                if (element?.ModelElement != null)
                    return new ElleRen.Core.Commands.PropertiesCommands.DropElementToFieldCommand(
                        processor.ContextDropOverField?.ConcreteField?.Field,
                        element);
                           

            }
            else
            if (processor.ContextDropOverElement?.CanBeElementDroppedToThisElement(element, null) == true)
            {
                // The target element is asked with a null second argument, and the command is
                // built only when the dragged element has a model element.
                if (element?.ModelElement != null)
                    return new ElleRen.Core.Commands.PropertiesCommands.DropElementToAnotherElementCommand(
                        processor.ContextDropOverElement,
                        element);

            }
            return null;
        }
    }
}

/*
 * Builds the command for dropping diagram elements onto a target so that the target's model
 * element receives the tagged values gathered from every dragged element.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class CopyTaggedValuesHereAction : CommandBuilderAction
    {
        public CopyTaggedValuesHereAction(CommandContext context) :
            base(context)
        {
        }

        public override GarreTix.Common.Commands.Command BuildCommand()
        {
            var processor = Context.Processor;
            // With no drop target there is nothing to receive the values, so no command is built.
            if (processor.ContextDropOverElement == null)
                return null;

            return new SetTaggedValuesCommand(
                processor.ContextDropOverElement.ModelElement,
                new(GetUniqueTaggedValues(processor.DraggedElements)));
        }

        private IEnumerable<TaggedValue> GetUniqueTaggedValues(IEnumerable<IConcreteDiagramElement> elements)
        {
            List<TaggedValue> taggedValues = new List<TaggedValue>();

            foreach (var element in elements)
            {
                taggedValues.AddRange(
                    element.ModelElement.TaggedValues);
            }

            // Duplicates are removed using TaggedValue's own equality, so two dragged elements
            // carrying equal values give a single entry.
            return taggedValues.Distinct().ToList();
        }
    }
}

/*
 * Builds a command that sets the drop target's stereotypes to the combined set found on all
 * dragged elements. With no drop target it returns null.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{

    public class CopyStereotypesHereAction : CommandBuilderAction
    {
        public CopyStereotypesHereAction(CommandContext context)
            : base(context)
        {

        }

        public override Command BuildCommand()
        {
            var processor = Context.Processor;
            if (processor.ContextDropOverElement != null)
            {
                return new ChangeStereotypesCommand(processor.ContextDropOverElement.ModelElement, this.GetUniqueStereotypes(processor.DraggedElements));
            }
            return null;
        }

        private IList<Stereotype> GetUniqueStereotypes(IEnumerable<IConcreteDiagramElement> elements)
        {
            // Each dragged element is cast to IStereotypable and their stereotypes are flattened.
            // Distinct removes repeats, so a stereotype carried by two dragged items appears once
            // in the list.
            return elements.SelectMany(x => ((DiagramItems.Stereotyping.IStereotypable)x).Stereotypes).Distinct().ToList();
        }

    }
}

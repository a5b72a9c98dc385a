/*
 * Builds a command that copies the first dragged element's style class and style onto the drop
 * target. With no drop target it returns null.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.SysML2;
using System.Linq;

using ElleRen.Core.Projecting;
namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{

    public class CopyStyleHereAction : CommandBuilderAction
    {
        public CopyStyleHereAction(CommandContext context)
            : base(context)
        {

        }

        public override Command BuildCommand()
        {
            var processor = Context.Processor;
            if (processor.ContextDropOverElement != null)
            {
                var sourceModelElement = processor.DraggedElements.FirstOrDefault().ModelElement;
                // The target's model element goes through ElementUtils.BreakGroups, and
                // CombinedCommand.Create builds one SetStyleCommand for each element returned, all
                // under the name SetStyle.
                var dropOverElements = ElementUtils.BreakGroups(processor.ContextDropOverElement.ModelElement);
                return CombinedCommand.Create("SetStyle", x => new SetStyleCommand(x, sourceModelElement.StyleClass, sourceModelElement.Style), dropOverElements);
            }
            return null;
        }
    }
}

/*
 * Builds a command, without executing it, that creates a transition from the processor's last
 * creation-context transition and element, in that element's parent diagram. The generator takes
 * its visibility, line style and auto-path settings from the canvas's common tool settings, and
 * the two trailing arguments are passed as null.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.DiagramControl;

namespace ElleRen.Actions
{
    public class RepeatLastTransitionAction : CommandBuilderAction
    {
        public RepeatLastTransitionAction(CommandContext context)
            : base(context)
        {

        }

        public override Command BuildCommand()
        {
            return new TransitionGenerator(Context.Processor.LastCreationContextElement.ParentDiagram,
                            Context.Processor.Canvas.CommonToolSettings.DefaultElementProjectVisibility,
                            Context.Processor.Canvas.CommonToolSettings.DefaultLineStyle,
                            Context.Processor.Canvas.CommonToolSettings.ConnectorsAutoPath).GetCreateTransitionCommand(
                            Context.Processor.LastCreationContextTransition, Context.Processor.LastCreationContextElement, null, null);
        }
    }
}

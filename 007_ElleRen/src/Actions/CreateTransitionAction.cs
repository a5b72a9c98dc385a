/*
 * Builds the command that creates an allowed transition from the context's diagram element, taking
 * default project visibility, line style and connector auto-pathing from the canvas's common tool
 * settings.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.DiagramControl;

namespace ElleRen.Actions
{
    public class CreateTransitionAction : CommandBuilderAction
    {
        private readonly AllowedTransition transition;

        public CreateTransitionAction(CommandContext context, AllowedTransition transition) : base(context)
        {
            this.transition = transition;
        }

        public override Command BuildCommand()
        {
            ApplicationCommandProcessor processor = Context?.Processor;
            IConcreteDiagramElement concreteElement = Context?.Element;

            // Without an element, a processor or a parent diagram there is nothing to attach the
            // transition to, so null is returned.
            if (concreteElement == null || processor == null || concreteElement.ParentDiagram == null)
                return null;

            ICommonToolSettings commonSettings = processor.Canvas?.CommonToolSettings;
            if (commonSettings == null) return null;

            // These are set on the processor only after every check has passed, so a failed
            // attempt leaves the previous values in place.
            processor.LastCreationContextElement = concreteElement;
            processor.LastCreationContextTransition = transition;

            // The five trailing arguments of the create call are passed as null.
            return new TransitionGenerator(
                concreteElement.ParentDiagram,
                commonSettings.DefaultElementProjectVisibility,
                commonSettings.DefaultLineStyle,
                commonSettings.ConnectorsAutoPath
            ).GetCreateTransitionCommand(transition, concreteElement, null, null, null, null, null);
        }
    }
}

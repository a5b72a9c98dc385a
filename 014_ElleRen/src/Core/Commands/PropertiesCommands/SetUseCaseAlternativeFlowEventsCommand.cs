using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the top-level steps of the extensions (alternative flows) of a use case; undo puts back the
    /// former steps.
    /// </summary>
    public class SetUseCaseAlternativeFlowEventsCommand : UseCaseFlowCommand
    {
        private readonly List<UmlUseCaseFlowEvent> flowEvents;

        public SetUseCaseAlternativeFlowEventsCommand(UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents)
            : base(useCase, UseCaseFlow.Alternative)
        {
            this.flowEvents = new List<UmlUseCaseFlowEvent>(flowEvents);
        }

        protected override void Change()
        {
            SetEvents(flowEvents);
        }
    }
}

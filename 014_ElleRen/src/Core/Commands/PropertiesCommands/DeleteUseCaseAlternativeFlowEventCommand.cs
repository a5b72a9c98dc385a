using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Deletes a step (with its sub-steps) from the extensions (alternative flows) of a use case; undo
    /// puts it back in its place.
    /// </summary>
    public class DeleteUseCaseAlternativeFlowEventCommand : UseCaseFlowCommand
    {
        private readonly UmlUseCaseFlowEvent flowEvent;

        public DeleteUseCaseAlternativeFlowEventCommand(UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent)
            : base(useCase, UseCaseFlow.Alternative)
        {
            this.flowEvent = flowEvent;
        }

        protected override void Change()
        {
            Detach(flowEvent);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Deletes a step (with its sub-steps) from the main flow of a use case; undo puts it back in its
    /// place.
    /// </summary>
    public class DeleteUseCaseFlowEventCommand : UseCaseFlowCommand
    {
        private readonly UmlUseCaseFlowEvent flowEvent;

        public DeleteUseCaseFlowEventCommand(UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent)
            : base(useCase, UseCaseFlow.Main)
        {
            this.flowEvent = flowEvent;
        }

        protected override void Change()
        {
            Detach(flowEvent);
        }
    }
}

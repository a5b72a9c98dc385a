using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Deletes a step (with its sub-steps) from the technology and data variations of a use case; undo
    /// puts it back in its place.
    /// </summary>
    public class DeleteUseCaseTechDataFlowEventCommand : UseCaseFlowCommand
    {
        private readonly UmlUseCaseFlowEvent flowEvent;

        public DeleteUseCaseTechDataFlowEventCommand(UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent)
            : base(useCase, UseCaseFlow.TechAndDataVariations)
        {
            this.flowEvent = flowEvent;
        }

        protected override void Change()
        {
            Detach(flowEvent);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Inserts a step at the index among the top-level steps of the technology and data variations of a
    /// use case; undo takes it out again.
    /// </summary>
    public class InsertUseCaseTechDataFlowEventCommand : UseCaseFlowCommand
    {
        private readonly UmlUseCaseFlowEvent flowEvent;
        private readonly int index;

        public InsertUseCaseTechDataFlowEventCommand(UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent, int index)
            : base(useCase, UseCaseFlow.TechAndDataVariations)
        {
            this.flowEvent = flowEvent;
            this.index = index;
        }

        protected override void Change()
        {
            Attach(null, index, flowEvent);
        }
    }
}

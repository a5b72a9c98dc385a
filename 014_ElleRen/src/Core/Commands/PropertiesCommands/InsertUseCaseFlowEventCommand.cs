using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Inserts a step at the index among the top-level steps of the main flow of a use case; undo takes
    /// it out again.
    /// </summary>
    public class InsertUseCaseFlowEventCommand : UseCaseFlowCommand
    {
        private readonly UmlUseCaseFlowEvent flowEvent;
        private readonly int index;

        public InsertUseCaseFlowEventCommand(UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent, int index)
            : base(useCase, UseCaseFlow.Main)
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

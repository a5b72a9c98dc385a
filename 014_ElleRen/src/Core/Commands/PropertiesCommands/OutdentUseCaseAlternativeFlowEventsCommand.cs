using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Outdents steps of the extensions (alternative flows) of a use case: each sub-step moves out of
    /// its parent to the place after it (a top-level step stays); undo puts back the former nesting.
    /// </summary>
    public class OutdentUseCaseAlternativeFlowEventsCommand : UseCaseFlowCommand
    {
        private readonly List<UmlUseCaseFlowEvent> flowEvents;

        public OutdentUseCaseAlternativeFlowEventsCommand(UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents)
            : base(useCase, UseCaseFlow.Alternative)
        {
            this.flowEvents = new List<UmlUseCaseFlowEvent>(flowEvents);
        }

        protected override void Change()
        {
            foreach (UmlUseCaseFlowEvent flowEvent in Enumerable.Reverse(flowEvents))
            {
                UmlUseCaseFlowEvent parent = flowEvent.Parent;
                if (parent == null)
                    continue;
                UmlUseCaseFlowEvent grandParent = parent.Parent;
                int index = SiblingsOf(parent).ToList().IndexOf(parent) + 1;
                Detach(flowEvent);
                Attach(grandParent, index, flowEvent);
            }
        }
    }
}

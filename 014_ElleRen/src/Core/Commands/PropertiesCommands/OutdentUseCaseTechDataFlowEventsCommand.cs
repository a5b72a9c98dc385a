using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Outdents steps of the technology and data variations of a use case: each sub-step moves out of
    /// its parent to the place after it (a top-level step stays); undo puts back the former nesting.
    /// </summary>
    public class OutdentUseCaseTechDataFlowEventsCommand : UseCaseFlowCommand
    {
        private readonly List<UmlUseCaseFlowEvent> flowEvents;

        public OutdentUseCaseTechDataFlowEventsCommand(UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents)
            : base(useCase, UseCaseFlow.TechAndDataVariations)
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

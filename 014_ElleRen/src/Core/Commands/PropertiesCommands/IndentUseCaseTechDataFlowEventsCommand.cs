using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Indents steps of the technology and data variations of a use case: each becomes the last sub-
    /// step of the step before it (a first step stays); undo puts back the former nesting.
    /// </summary>
    public class IndentUseCaseTechDataFlowEventsCommand : UseCaseFlowCommand
    {
        private readonly List<UmlUseCaseFlowEvent> flowEvents;

        public IndentUseCaseTechDataFlowEventsCommand(UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents)
            : base(useCase, UseCaseFlow.TechAndDataVariations)
        {
            this.flowEvents = new List<UmlUseCaseFlowEvent>(flowEvents);
        }

        protected override void Change()
        {
            foreach (UmlUseCaseFlowEvent flowEvent in flowEvents)
            {
                IReadOnlyList<UmlUseCaseFlowEvent> siblings = SiblingsOf(flowEvent);
                int index = siblings.ToList().IndexOf(flowEvent);
                if (index <= 0)
                    continue;
                UmlUseCaseFlowEvent previous = siblings[index - 1];
                Detach(flowEvent);
                previous.AddSubEvent(flowEvent);
            }
        }
    }
}

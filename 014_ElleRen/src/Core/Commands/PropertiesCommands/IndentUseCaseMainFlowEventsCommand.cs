using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Indents steps of the main flow of a use case: each becomes the last sub-step of the step before
    /// it (a first step stays); undo puts back the former nesting.
    /// </summary>
    public class IndentUseCaseMainFlowEventsCommand : UseCaseFlowCommand
    {
        private readonly List<UmlUseCaseFlowEvent> flowEvents;

        public IndentUseCaseMainFlowEventsCommand(UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents)
            : base(useCase, UseCaseFlow.Main)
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

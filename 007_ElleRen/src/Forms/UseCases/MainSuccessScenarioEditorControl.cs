/*
 * Adapts the shared flow editor to a use case's main success scenario. Each property gives the
 * base class a factory that builds the command for one edit: adding, inserting at an index,
 * deleting, replacing the whole list, renumbering, indenting or outdenting events. GetFlowEvents
 * names UseCase.FlowEvents as the list that is shown.
 */
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using GarreTix.Common.Commands;
using System;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.UmlObjects;


namespace ElleRen.Forms.UseCases
{
    public class MainSuccessScenarioEditorControl : UseCaseFlowEditorControl
    {
        protected override Func<UmlUseCase, UmlUseCaseFlowEvent, Command> AddFlowEventCommandFunc => (UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent) => new AddUseCaseFlowEventCommand(useCase, flowEvent);

        protected override Func<UmlUseCase, UmlUseCaseFlowEvent, int, Command> InsertFlowEventCommandFunc => (UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent, int index) => new InsertUseCaseFlowEventCommand(useCase, flowEvent, index);

        protected override Func<UmlUseCase, UmlUseCaseFlowEvent, Command> DeleteFlowEventCommandFunc => (UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent) => new DeleteUseCaseFlowEventCommand(useCase, flowEvent);

        protected override Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> SetFlowEventsCommandFunc => (UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents) => new SetUseCaseFlowOfEventsCommand(useCase, flowEvents);

        /// <summary>
        /// Renumbering uses the main-flow variant of the ID command, and so do the indent and
        /// outdent factories below.
        /// </summary>
        protected override Func<UmlUseCase, Command> UpdateFlowEventIDsCommandFunc => (UmlUseCase useCase) => new UpdateUseCaseMainFlowEventIDsCommand(useCase);

        protected override Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> IndentFlowEventsCommandFunc => (UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents) => new IndentUseCaseMainFlowEventsCommand(useCase, flowEvents);

        protected override Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> OutdentFlowEventsCommandFunc => (UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents) => new OutdentUseCaseMainFlowEventsCommand(useCase, flowEvents);

        
        /// <summary>
        /// Read from UseCase on each call rather than cached in this control.
        /// </summary>
        protected override IReadOnlyList<UmlUseCaseFlowEvent> GetFlowEvents() => UseCase.FlowEvents;


    }
}

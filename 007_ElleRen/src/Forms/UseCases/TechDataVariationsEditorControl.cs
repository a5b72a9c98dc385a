/*
 * A flow-event editor specialized for a use case's technology and data variations. Each overridden
 * property returns a factory that builds the tech-data variant of a command for one edit
 * operation: add, insert at an index, delete, replace the whole list, renumber the IDs, indent and
 * outdent. GetFlowEvents supplies the list being edited, UseCase.TechAndDataVariations, so the
 * inherited editing logic reads from and writes to that list. Multiple unrelated root events are
 * disallowed for this list.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.UseCases
{
    public class TechDataVariationsEditorControl : UseCaseFlowEditorControl
    {
        protected override Func<UmlUseCase, UmlUseCaseFlowEvent, Command> AddFlowEventCommandFunc
        {
            get { return (useCase, flowEvent) => new AddUseCaseTechDataFlowEventCommand(useCase, flowEvent); }
        }

        protected override Func<UmlUseCase, UmlUseCaseFlowEvent, int, Command> InsertFlowEventCommandFunc
        {
            get { return (useCase, flowEvent, index) => new InsertUseCaseTechDataFlowEventCommand(useCase, flowEvent, index); }
        }

        protected override Func<UmlUseCase, UmlUseCaseFlowEvent, Command> DeleteFlowEventCommandFunc
        {
            get { return (useCase, flowEvent) => new DeleteUseCaseTechDataFlowEventCommand(useCase, flowEvent); }
        }

        protected override Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> SetFlowEventsCommandFunc
        {
            get { return (useCase, flowEvents) => new SetUseCaseTechDataFlowEventsCommand(useCase, flowEvents); }
        }

        protected override Func<UmlUseCase, Command> UpdateFlowEventIDsCommandFunc
        {
            get { return (useCase) => new UpdateUseCaseTechDataFlowEventIDsCommand(useCase); }
        }

        protected override Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> IndentFlowEventsCommandFunc
        {
            get { return (useCase, flowEvents) => new IndentUseCaseTechDataFlowEventsCommand(useCase, flowEvents); }
        }

        protected override Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> OutdentFlowEventsCommandFunc
        {
            get { return (useCase, flowEvents) => new OutdentUseCaseTechDataFlowEventsCommand(useCase, flowEvents); }
        }

        /// <summary>
        /// Returns false, so this list does not allow several unrelated root events.
        /// </summary>
        protected override bool AllowMultipleUnrelatedRootEvents
        {
            get { return false; }
        }

        /// <summary>
        /// Reads from the current UseCase, so UseCase must be set before the events are requested.
        /// </summary>
        protected override IReadOnlyList<UmlUseCaseFlowEvent> GetFlowEvents()
        {
            return UseCase.TechAndDataVariations; 
        }
    }
}

#region Using Directives

using System;
using System.Collections.Generic;

using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

#endregion

namespace ElleRen.Forms.UseCases
{
	/// <summary>
	/// Provides editing of use case alternative flow events.
	/// </summary>
	public class ExtensionsEditorControl : UseCaseFlowEditorControl
	{
		/// <summary>
		/// Instantiates a new ExtensionsEditorControl object.
		/// </summary>
		public ExtensionsEditorControl() : base()
		{
		}
		
		/// <summary>
		/// This function is called when one needs to add a new flow event but doesn't have 
		/// an insertion index.
		/// </summary>
		protected override Func<UmlUseCase, UmlUseCaseFlowEvent, Command> AddFlowEventCommandFunc
		{
			// Each call builds a new command for the given use case and event, so one command
			// object is never reused across undo entries.
			get { return (UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent) => new AddUseCaseAlternativeFlowEventCommand(useCase, flowEvent); }
		}

		/// <summary>
		/// This function is called when one needs to add a flow event at a specific index.
		/// </summary>
		protected override Func<UmlUseCase, UmlUseCaseFlowEvent, int, Command> InsertFlowEventCommandFunc
		{
			// The index is passed through unchanged; any range checking is left to the insert
			// command.
			get { return (UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent, int index) => new InsertUseCaseAlternativeFlowEventCommand(useCase, flowEvent, index); }
		}

		/// <summary>
		/// This function is called when one needs to delete a flow event.
		/// </summary>
		protected override Func<UmlUseCase, UmlUseCaseFlowEvent, Command> DeleteFlowEventCommandFunc
		{
			get { return (UmlUseCase useCase, UmlUseCaseFlowEvent flowEvent) => new DeleteUseCaseAlternativeFlowEventCommand(useCase, flowEvent); }
		}

		/// <summary>
		/// This function is called when one needs to reset the entire list of alternative flow events.
		/// </summary>
		protected override Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> SetFlowEventsCommandFunc
		{
			// The list given here replaces the alternative flow events as a whole, which lets a
			// reorder or bulk edit be undone as one step.
			get { return (UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents) => new SetUseCaseAlternativeFlowEventsCommand(useCase, flowEvents); }
		}

		/// <summary>
		/// This function is called when one needs to update the alternative flow event IDs.
		/// </summary>
		protected override Func<UmlUseCase, Command> UpdateFlowEventIDsCommandFunc
		{
			// Renumbering is its own command, so it can be queued after an add, insert, delete or
			// move and undone with it.
			get { return (UmlUseCase useCase) => new UpdateUseCaseAlternativeFlowEventIDsCommand(useCase); }
		}

		/// <summary>
		/// This function is called when one needs to indent a given alternate flow event.
		/// </summary>
		protected override Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> IndentFlowEventsCommandFunc
		{
			// The whole selection goes into one command, so indenting several events is a single
			// undo step.
			get { return (UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents) => new IndentUseCaseAlternativeFlowEventsCommand(useCase, flowEvents); }
		}

		/// <summary>
		/// This function is called when one needs to outdent a given alternate flow event.
		/// </summary>
		protected override Func<UmlUseCase, List<UmlUseCaseFlowEvent>, Command> OutdentFlowEventsCommandFunc
		{
			get { return (UmlUseCase useCase, List<UmlUseCaseFlowEvent> flowEvents) => new OutdentUseCaseAlternativeFlowEventsCommand(useCase, flowEvents); }
		}
				
		/// <summary>
		/// Returns whether to allow (true) or suppress (false) multiple unrelated root flow events.
		/// </summary>
		protected override bool AllowMultipleUnrelatedRootEvents
		{
			// Alternative flows keep a single root event here; new top-level events must relate to
			// the existing root.
			get { return false; }
		}

		/// <summary>
		/// <inheritdoc />
		/// </summary>
		protected override IReadOnlyList<UmlUseCaseFlowEvent> GetFlowEvents()
		{
			// Every command above acts on this same list, so edits and display stay in step.
			return UseCase.AlternativeFlowEvents;
		}
	}
}

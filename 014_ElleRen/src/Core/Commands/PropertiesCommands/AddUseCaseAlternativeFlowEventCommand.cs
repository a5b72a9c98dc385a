/*
 * Adds one flow event to a use case's alternative flow as an undoable step. Execute and redo call
 * AddAlternativeFlowEvent with the same stored instance, and undo passes that instance to
 * RemoveAlternativeFlowEvent.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class AddUseCaseAlternativeFlowEventCommand : ChangeTrackedCommand
{
    private UmlUseCase? useCase;
    /// <summary>
    /// Held for the command's lifetime so undo removes exactly the object that execute added.
    /// </summary>
    private UmlUseCaseFlowEvent flowEvent;

    public UmlUseCase? UseCase
    {
        get { return useCase; }
    }

    public AddUseCaseAlternativeFlowEventCommand(UmlUseCase? useCase, UmlUseCaseFlowEvent flowEvent)
        : base(useCase)
    {
        this.useCase = useCase;
        this.flowEvent = flowEvent;
    }

    protected override void SpecificExecute()
    {
        UseCase.AddAlternativeFlowEvent(flowEvent);
    }

    protected override void SpecificUndo()
    {
        UseCase.RemoveAlternativeFlowEvent(flowEvent);
    }

    protected override void SpecificRedo()
    {
        UseCase.AddAlternativeFlowEvent(flowEvent);
    }
}

/*
 * Adds one event to a use case's main flow through AddFlowEvent, undoes it with RemoveFlowEvent
 * and redoes it by adding again.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class AddUseCaseFlowEventCommand : ChangeTrackedCommand
{
    private UmlUseCase? useCase;
    private UmlUseCaseFlowEvent flowEvent;

    public UmlUseCase? UseCase
    {
        get { return useCase; }
    }

    /// <summary>
    /// The use case also goes to the base constructor, and the same flow event instance is reused
    /// on every redo.
    /// </summary>
    public AddUseCaseFlowEventCommand(UmlUseCase? useCase, UmlUseCaseFlowEvent flowEvent)
        : base(useCase)
    {
        this.useCase = useCase;
        this.flowEvent = flowEvent;
    }

    protected override void SpecificExecute()
    {
        UseCase.AddFlowEvent(flowEvent);
    }

    protected override void SpecificUndo()
    {
        UseCase.RemoveFlowEvent(flowEvent);
    }

    protected override void SpecificRedo()
    {
        UseCase.AddFlowEvent(flowEvent);
    }
}

/*
 * Adds a flow event to a use case through AddVariationFlowEvent, undoes it with
 * RemoveVariationFlowEvent and redoes it by adding the same instance again.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class AddUseCaseTechDataFlowEventCommand : ChangeTrackedCommand
{
    private UmlUseCase? useCase;
    private UmlUseCaseFlowEvent flowEvent;

    public UmlUseCase? UseCase
    {
        get { return useCase; }
    }

    public AddUseCaseTechDataFlowEventCommand(UmlUseCase? useCase, UmlUseCaseFlowEvent flowEvent)
        : base(useCase)
    {
        this.useCase = useCase;
        this.flowEvent = flowEvent;
    }

    /// <summary>
    /// The event goes into the variation flow collection, not the main or alternative flow.
    /// </summary>
    protected override void SpecificExecute()
    {
        UseCase.AddVariationFlowEvent(flowEvent);
    }

    protected override void SpecificUndo()
    {
        UseCase.RemoveVariationFlowEvent(flowEvent);
    }

    protected override void SpecificRedo()
    {
        UseCase.AddVariationFlowEvent(flowEvent);
    }
}

/*
 * Attaches a requirement element to a use case as a special requirement, with
 * AddSpecialRequirement on execute and redo and RemoveSpecialRequirement on undo.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Requirements;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class AddUseCaseRequirementCommand : ChangeTrackedCommand
{
    private UmlUseCase?          useCase;
    /// <summary>
    /// Kept after execute so that undo and redo refer to the same requirement instance rather than
    /// a new one.
    /// </summary>
    private RequirementElement? addedRequirement;

    public UmlUseCase? UseCase
    {
        get { return useCase; }
    }

    /// <summary>
    /// Both arguments are nullable and are stored without checks.
    /// </summary>
    public AddUseCaseRequirementCommand(UmlUseCase? useCase,
                                         RequirementElement? requirement)
        : base(useCase)
    {
        this.useCase = useCase;
        addedRequirement = requirement;
    }

    protected override void SpecificExecute()
    {
        UseCase.AddSpecialRequirement(addedRequirement);
    }

    protected override void SpecificUndo()
    {
        UseCase.RemoveSpecialRequirement(addedRequirement);
    }

    protected override void SpecificRedo()
    {
        UseCase.AddSpecialRequirement(addedRequirement);
    }
}

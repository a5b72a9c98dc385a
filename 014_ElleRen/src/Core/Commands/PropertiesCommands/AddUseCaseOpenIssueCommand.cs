/*
 * Adds an open issue object to a use case on execute and redo, and removes that same object on
 * undo.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class AddUseCaseOpenIssueCommand : ChangeTrackedCommand
{
    private UmlUseCase? useCase;
    private UmlUseCaseOpenIssue newOpenIssue;

    public UmlUseCase? UseCase
    {
        get { return useCase; }
    }

    /// <summary>
    /// openIssueText receives a UmlUseCaseOpenIssue object, which is stored and reused as is by
    /// every step.
    /// </summary>
    public AddUseCaseOpenIssueCommand(UmlUseCase? useCase, UmlUseCaseOpenIssue openIssueText)
        : base(useCase)
    {
        this.useCase = useCase;
        newOpenIssue = openIssueText;
    }

    protected override void SpecificExecute()
    {
        UseCase.AddOpenIssue(newOpenIssue);
    }

    protected override void SpecificUndo()
    {
        UseCase.RemoveOpenIssue(newOpenIssue);
    }

    protected override void SpecificRedo()
    {
        UseCase.AddOpenIssue(newOpenIssue);
    }
}

namespace ElleRen.Core.Commands.Mementos;

/// <summary>
/// A change made by a command, kept as a memento: restoring it undoes the command, and restoring
/// it once more redoes it. A command that has not run yet is executed when the memento is made.
/// </summary>
[Serializable]
public class CommandMemento : BasicMemento
{
    private readonly GarreTix.Common.Commands.Command command;
    private bool applied;

    public CommandMemento(GarreTix.Common.Commands.Command command, bool alreadyExecuted)
    {
        this.command = command;
        if (!alreadyExecuted)
            command.Execute();
        applied = true;
    }

    public override void RestoreState()
    {
        if (applied)
            command.Undo();
        else
            command.Redo();
        applied = !applied;
    }
}

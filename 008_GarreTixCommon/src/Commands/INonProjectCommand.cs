namespace GarreTix.Common.Commands
{
    /// <summary>
    /// Marks a command that changes something outside the project (a text being edited, say), so it
    /// is run through a local editor rather than the project's command stack.
    /// </summary>
    public interface INonProjectCommand
    {
    }
}

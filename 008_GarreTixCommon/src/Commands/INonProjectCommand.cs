namespace GarreTix.Common.Commands
{
    /// <summary>
    /// Marks a command that works on an editor's own content rather than on the project.
    /// </summary>
    public interface INonProjectCommand
    {
    }
}

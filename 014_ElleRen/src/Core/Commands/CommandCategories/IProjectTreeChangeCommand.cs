namespace ElleRen.Core.Commands.CommandCategories
{
    /// <summary>
    /// A command that changes the items that the project tree shows: one created, removed or
    /// moved.
    /// </summary>
    public interface IProjectTreeChangeCommand : GarreTix.Common.Commands.CommandCategories.IProjectTreeChangeCommand
    {
    }
}

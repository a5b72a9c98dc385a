namespace ElleRen.Core.Commands.CommandCategories
{
    /// <summary>
    /// A command that renames an item.
    /// </summary>
    public interface IRenamingCommand : GarreTix.Common.Commands.CommandCategories.IRenamingCommand
    {
    }
}

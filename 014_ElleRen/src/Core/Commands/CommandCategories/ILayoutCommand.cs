namespace ElleRen.Core.Commands.CommandCategories
{
    /// <summary>
    /// A command that lays out diagram items (aligning, arranging).
    /// </summary>
    public interface ILayoutCommand : GarreTix.Common.Commands.CommandCategories.ILayoutCommand
    {
    }
}

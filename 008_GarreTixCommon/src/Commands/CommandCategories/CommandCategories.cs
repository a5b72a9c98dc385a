namespace GarreTix.Common.Commands.CommandCategories
{
    /// <summary>
    /// A command that changes the items that the project tree shows: one created, removed or moved.
    /// </summary>
    public interface IProjectTreeChangeCommand
    {
    }

    /// <summary>
    /// A command that changes the bounds of diagram items: moving, resizing, aligning or ordering them.
    /// </summary>
    public interface IBoundsCommand
    {
    }

    /// <summary>
    /// A command that lays out diagram items (aligning, arranging); the diagram redraws its layout
    /// after one.
    /// </summary>
    public interface ILayoutCommand
    {
    }

    /// <summary>
    /// A command that renames an item.
    /// </summary>
    public interface IRenamingCommand
    {
    }

    /// <summary>
    /// A command that changes the properties of items (style, documentation, visibility...).
    /// </summary>
    public interface IPropertiesCommand
    {
    }
}

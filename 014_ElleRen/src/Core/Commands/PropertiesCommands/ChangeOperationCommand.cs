using ElleRen.Core.Commands;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// A command type with no members.
    /// </summary>
    class ChangeOperationCommand
    {
    }
}

/*
 * Split directions; Default is zero, so unset values mean Default.
 */
namespace ElleRen.Core.Commands.ContextCommands
{
    public enum SplitType
    {
        Default = 0,
        Horizontal = 1,
        Vertical = 2,
    }
}

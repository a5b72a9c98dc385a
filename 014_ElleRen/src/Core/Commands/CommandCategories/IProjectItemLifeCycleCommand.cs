/*
 * Declares a command category that exposes the project the command works on.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.CommandCategories
{
    public interface IProjectItemLifeCycleCommand
    {
        Project Project { get; }
    }
}

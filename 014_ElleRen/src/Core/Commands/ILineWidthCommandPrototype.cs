/*
 * Creates a command for an integer line width; Execute also returns one.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Core.Commands
{
    public interface ILineWidthCommandPrototype
    {
        Command GetNewInstance(int lineWidth);
        Command Execute();
    }
}

/*
 * Creates a command instance for a given color; Execute also returns a command.
 */
using System.Drawing;
using GarreTix.Common.Commands;

namespace ElleRen.Core.Commands
{
    public interface IColorCommandPrototype
    {
        Command GetNewInstance(Color color);
        Command Execute();
    }
}

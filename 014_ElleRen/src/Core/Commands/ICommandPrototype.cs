/*
 * Creates new command instances; Execute also returns a Command.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Core.Commands
{
    public interface ICommandPrototype
    {
        Command GetNewInstance();
        Command Execute(); 
    }
}

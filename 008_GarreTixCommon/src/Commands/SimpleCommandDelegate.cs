/*
 * Parameterless delegate that may return a Command or null.
 */
namespace GarreTix.Common.Commands
{
    public delegate Command? SimpleCommandDelegate();
}

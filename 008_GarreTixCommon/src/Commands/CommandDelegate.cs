/*
 * Delegate producing a Command from an optional parameter that defaults to default(T).
 */
namespace GarreTix.Common.Commands
{
    public delegate Command CommandDelegate<T>(T parameter = default(T));
}

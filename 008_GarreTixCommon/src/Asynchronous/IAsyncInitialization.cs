/*
 * Exposes a task that represents an object's asynchronous initialization.
 */
namespace GarreTix.Common.Asynchronous
{
    public interface IAsyncInitialization
    {
        Task Initialization { get; }
    }
}

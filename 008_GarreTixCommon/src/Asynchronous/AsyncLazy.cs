/*
 * Defers the value until first awaited or Start is called, then runs the factory once on the
 * thread pool and hands the same task to every awaiter.
 */
using System.Runtime.CompilerServices;

namespace GarreTix.Common.Asynchronous
{
    public sealed class AsyncLazy<T>
    {
        private readonly Lazy<Task<T>> instance;
        public AsyncLazy(Func<T> factory)
        {
            instance = new Lazy<Task<T>>(() => Task.Run(factory));
        }

        public AsyncLazy(Func<Task<T>> factory)
        {
            instance = new Lazy<Task<T>>(() => Task.Run(factory));
        }

        public TaskAwaiter<T> GetAwaiter()
        {
            return instance.Value.GetAwaiter();
        }

        public void Start()
        {
            _ = instance.Value;
        }
    }
}

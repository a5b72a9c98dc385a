/*
 * Keeps one GraphicsPath slot per managed thread id, so each thread reads and replaces only its
 * own path through Current, and Dispose releases every stored path.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing.Drawing2D;
using System.Threading;

namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// Thread-safe cache holding one GraphicsPath instance per thread.
    /// </summary>
    public class GraphicsPathCache : IDisposable
    {
        private ConcurrentDictionary<int, GraphicsPath> pathCache = new ConcurrentDictionary<int, GraphicsPath>();

        public GraphicsPath Current
        {
            get
            {
                int threadId = Thread.CurrentThread.ManagedThreadId;
                // A thread that has not set a path gets null, and its id is stored with a null
                // entry.
                return this.pathCache.GetOrAdd(threadId, _ => null);
            }
            set
            {
                int threadId = Thread.CurrentThread.ManagedThreadId;
                // Overwriting does not dispose the previous path.
                this.pathCache[threadId] = value;
            }
        }

        public void Dispose()
        {
            foreach (var kvp in this.pathCache)
            {
                kvp.Value?.Dispose();
            }
        }
    }
}

using System;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Specifies the concurrency of calls.
    /// </summary>
    [Serializable]
    public enum UmlCallConcurrencyKind
    {
        /// <summary>
        /// Callers must coordinate so that only one call runs at a time.
        /// </summary>
        Sequential,
        Guarded,
        Concurrent
    }
}

using System;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Keeps a field out of synchronization: it is neither sent nor walked for the map.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class NonSynchronizedAttribute : Attribute
    {
    }
}

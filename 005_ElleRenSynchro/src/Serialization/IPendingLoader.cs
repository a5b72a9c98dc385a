/*
 * Declares a deferred load attempt that carries its creation time.
 */
using System;

namespace ElleRen.Synchro.Serialization
{
    public interface IPendingLoader
    {
        bool TryLoad(ObjectDeserializer deserializer);
        DateTime CreationDate { get; }
    }
}

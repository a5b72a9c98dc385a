/*
 * Holds one deferred placement of a deserialized object into a notifying list. TryLoad looks the
 * object up by its unique id in the deserializer's map and returns false until it is found; once
 * found, it puts the object at the stored index without raising list notifications.
 */
using System;
using ElleRen.Synchro.Serialization;

namespace ElleRen.Synchro.Synchronization
{
    /// <summary>
    /// Inserts, or with replace sets, the referenced object in a notifying list without reporting it.
    /// </summary>
    public class NotifyingListPendingLoader : IPendingLoader
    {
        private readonly string uniqueId;
        private readonly int index;
        private readonly INotifyingList list;
        private readonly bool replace;

        public DateTime CreationDate { get; } = DateTime.Now;

        public NotifyingListPendingLoader(string uniqueId, int index, INotifyingList list, bool replace)
        {
            this.uniqueId = uniqueId;
            this.index = index;
            this.list = list;
            this.replace = replace;
        }

        public bool TryLoad(ObjectDeserializer deserializer)
        {
            object value = deserializer.SerializationMap?.Get(uniqueId);
            if (value == null) return false;
            // Insertion clamps the index to Count, so index 5 in a three-item list appends at 3.
            if (replace) list.SetWithoutNotifying(index, value);
            else list.InsertWithoutNotifying(Math.Min(index, list.Count), value);
            return true;
        }
    }
}

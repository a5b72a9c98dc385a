/*
 * Fills a single position of a list with the object that a reference id names, once the
 * deserializer's map holds that object.
 */
using System;
using System.Collections;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Fills one slot of a fixed-size list.
    /// </summary>
    public class ListPendingLoader : IPendingLoader
    {
        private readonly string uniqueId;
        private readonly int index;
        private readonly IList list;

        public DateTime CreationDate { get; } = DateTime.Now;

        public ListPendingLoader(string uniqueId, int index, IList list)
        {
            this.uniqueId = uniqueId;
            this.index = index;
            this.list = list;
        }

        public bool TryLoad(ObjectDeserializer deserializer)
        {
            if (!PendingLoader.TryResolve(deserializer, uniqueId, out object value)) return false;
            // The slot must already exist, because this sets an index rather than appending. The
            // value goes in without conversion.
            list[index] = value;
            return true;
        }
    }
}

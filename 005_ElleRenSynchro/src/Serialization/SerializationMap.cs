using System;
using System.Collections.Concurrent;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// The synchronizable objects of a tree by their unique id, each with the timestamp of the change
    /// that last registered it.
    /// </summary>
    public class SerializationMap
    {
        private readonly ConcurrentDictionary<string, Entry> entries = new ConcurrentDictionary<string, Entry>();

        private class Entry
        {
            public object Item;
            public long Timestamp;
        }

        public void Add(string uniqueId, object item, long timestamp)
        {
            entries[uniqueId] = new Entry { Item = item, Timestamp = timestamp };
        }

        public bool Contains(string uniqueId)
        {
            return uniqueId != null && entries.ContainsKey(uniqueId);
        }

        /// <summary>
        /// True only when the id stands for an object of exactly this type.
        /// </summary>
        public bool Contains(string uniqueId, Type type)
        {
            return uniqueId != null && entries.TryGetValue(uniqueId, out Entry entry) && entry.Item.GetType() == type;
        }

        public object Get(string uniqueId)
        {
            return uniqueId != null && entries.TryGetValue(uniqueId, out Entry entry) ? entry.Item : null;
        }

        /// <summary>
        /// The timestamp of the object's registration; 0 for an unknown id.
        /// </summary>
        public long GetTimestamp(string uniqueId)
        {
            return uniqueId != null && entries.TryGetValue(uniqueId, out Entry entry) ? entry.Timestamp : 0;
        }

        public void Delete(string uniqueId)
        {
            if (uniqueId != null) entries.TryRemove(uniqueId, out _);
        }

        public void PrintMap()
        {
            foreach (var pair in entries)
            {
                Console.WriteLine(pair.Key + " " + pair.Value.Timestamp + " " + pair.Value.Item.GetType().FullName);
            }
        }
    }
}

using System.Linq;

namespace System.Collections.Generic
{
    /// <summary>
    /// Set of the project's notifying dictionaries for a plain dictionary: its content becomes the
    /// given entries (none for null); with notifyOnlyIfNew, equal content is left as it is.
    /// </summary>
    public static class DictionarySetExtensions
    {
        public static void Set<TKey, TValue>(this Dictionary<TKey, TValue> target, IDictionary<TKey, TValue> source, bool notifyOnlyIfNew = false)
        {
            // A snapshot first, as the source may be the target itself.
            KeyValuePair<TKey, TValue>[] entries = source?.ToArray() ?? new KeyValuePair<TKey, TValue>[0];
            if (notifyOnlyIfNew && target.SequenceEqual(entries))
                return;
            target.Clear();
            foreach (KeyValuePair<TKey, TValue> entry in entries)
                target[entry.Key] = entry.Value;
        }
    }
}

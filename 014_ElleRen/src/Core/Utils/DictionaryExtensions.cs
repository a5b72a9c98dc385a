/*
 * Extension forms of TryAdd and GetValueOrDefault. TryAdd adds only a key that is not there yet
 * and reports whether it did. GetValueOrDefault returns the stored value, or the default given by
 * the caller.
 */
namespace System.Collections.Generic
{
    /// <summary>
    /// The dictionary helpers of newer .NET (TryAdd, GetValueOrDefault) that net48 lacks, with
    /// their meaning there.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// A key that is already present keeps its old value, and false is returned.
        /// </summary>
        public static bool TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
                return false;
            dictionary.Add(key, value);
            return true;
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
        {
            return dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
        }

        /// <summary>
        /// For a Dictionary argument, overload resolution picks this more specific overload over
        /// the IReadOnlyDictionary one. Both give the same result.
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
        {
            return dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
        }
    }
}

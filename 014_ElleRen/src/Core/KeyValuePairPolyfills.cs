namespace System.Collections.Generic
{
    /// <summary>
    /// KeyValuePair's Deconstruct, which newer .NET has and net48 lacks; the sources deconstruct
    /// dictionary entries in foreach loops.
    /// </summary>
    internal static class KeyValuePairPolyfills
    {
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}

using System.Collections.Generic;

namespace System.Linq
{
    /// <summary>
    /// Members of newer .NET that the sources call and net48 lacks, written on what net48 has.
    /// </summary>
    internal static class EnumerablePolyfills
    {
        public static T FirstOrDefault<T>(this IEnumerable<T> source, Func<T, bool> predicate, T defaultValue)
        {
            foreach (var item in source)
                if (predicate(item))
                    return item;
            return defaultValue;
        }
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GarreTix.Common.Utils
{
    /// <summary>
    /// Various bits to interact with IReadOnlyList
    /// 
    /// </summary>
    public static class ReadOnlyListExtensions
    {
        /// <summary>
        /// Having these as ReadOnly means we can't use the currently used IndexOf(). This should fix that.
        /// 
        /// </summary>
        public static int IndexOf<T>(this IReadOnlyList<T> list, T item)
        {
            // A ReadOnlyCollection already has its own IndexOf, so it is used directly; any other
            // list falls back to a linear scan.
            if (list is ReadOnlyCollection<T>)
                return (list as ReadOnlyCollection<T>).IndexOf(item);
            for (int i = 0; i < list.Count; i++)
            {
                // A null entry is checked first so that Equals is never called on null; a null
                // item matches only a null entry.
                if (list[i] == null)
                {
                    if (item == null)
                        return i;
                }
                else if (list[i].Equals(item))
                    return i;
            }
            // When there is no match the result is -1, the same as List.IndexOf, so callers can
            // test for "not found" in one way.
            return -1;
        }
    }
}

/*
 * Holds a growable set of items that act as enumeration values, registered through AddNewType, and
 * resolves strings back to items by Text, by Name or by either. Listing methods sort by SortIndex,
 * but every lookup scans in insertion order and returns the first match, so a duplicate Text or
 * Name resolves to the earlier item. Failed lookups fall back to the default item the subclass
 * supplies, except ParseNullableByName, which gives null.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarreTix.Common.Enumerations
{
    public abstract class TypedEnumeration<T> : ITypedEnumeration where T : class, ITypedEnumerationItem
    {
        private List<T> items = new List<T>();

        public abstract T GetDefaultItem();

        public IEnumerable<T> GetItems()
        {
            // OrderBy is deferred, so items added after this call still appear when the result is
            // enumerated, and it is stable, so items with equal SortIndex keep their insertion
            // order.
            return items.OrderBy(x => x.SortIndex);
        }

        public IReadOnlyList<string> GetNames()
        {
            return items.OrderBy(x => x.SortIndex).Select(x => x.Name).ToList().AsReadOnly();
        }

        IReadOnlyList<ITypedEnumerationItem> ITypedEnumeration.GetItems()
        {
            return items.OfType<ITypedEnumerationItem>().OrderBy(x => x.SortIndex).ToList().AsReadOnly();
        }

        public T[] ToArray()
        {
            return GetItems().ToArray();
        }

        /// <summary>
        /// The string comparison is case-sensitive, and when nothing matches an explicit
        /// defaultValue is returned before GetDefaultItem is consulted.
        /// </summary>
        public T Parse(string text, T defaultValue = null)
        {
            foreach (T item in items)
            {
                if (item.Text == text || item.Name == text)
                {
                    return item;
                }
            }
            return defaultValue ?? GetDefaultItem();
        }

        public void AddNewType(T type)
        {
            items.Add(type);
        }

        public T ParseByText(string text)
        {
            foreach (T item in items)
            {
                if (item.Text == text)
                {
                    return item;
                }
            }
            return GetDefaultItem();
        }
        
        public T ParseByName(string name)
        {
            foreach (T item in items)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }
            return GetDefaultItem();
        }
        
        public T ParseNullableByName(string name)
        {
            foreach (T item in items)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }
            return null;
        }
    }
}

using System.Collections.Generic;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// A row of an element or field list: the column names (Keys), the row's cell values in the
    /// same order and the object that the row shows.
    /// </summary>
    public class FilterableRow
    {
        public List<string> Keys { get; set; } = new List<string>();

        public List<object> Values { get; set; } = new List<object>();

        public object AssociatedObject { get; set; }

        /// <summary>
        /// The value in the named column; null when there is none.
        /// </summary>
        public object GetValue(string key)
        {
            int index = Keys.IndexOf(key);
            return index >= 0 && index < Values.Count ? Values[index] : null;
        }
    }
}

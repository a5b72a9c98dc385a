/*
 * Wraps a List<T> so that every public change is reported in two ways. A record goes to the
 * owner's ChangeNotifier, carrying the list's name, the change type, an index and a value, and the
 * Changed event is raised. The record is sent after the list has changed, and BeginUpdate and
 * EndUpdate batch only the event, not the records. The INotifyingList members change the inner
 * list directly and report nothing. The non-generic IList members route through the generic ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ElleRen.Synchro.Synchronization
{
    /// <summary>
    /// List that reports each change through its owner's ChangeNotifier as a list-change record;
    /// the WithoutNotifying members apply remote changes silently.
    /// </summary>
    [Serializable]
    public class NotifyingList<T> : IList<T>, IList, INotifyingList
    {
        /// <summary>
        /// Both owner and name may be null, as after the protected constructor; then no record is
        /// sent and only the Changed event fires.
        /// </summary>
        private IChangeNotifiable owner;
        private string name;
        /// <summary>
        /// Set and SetWithoutNotifying replace this instance instead of clearing it, so a view
        /// taken earlier from AsReadOnly keeps showing the old content.
        /// </summary>
        private List<T> list = new List<T>();

        protected NotifyingList()
        {
        }

        public NotifyingList(IChangeNotifiable owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        public NotifyingList(IChangeNotifiable owner, string name, IEnumerable<T> items)
            : this(owner, name)
        {
            if (items != null) list.AddRange(items);
        }

        /// <summary>
        /// Nesting depth of BeginUpdate calls; changedDuringUpdate remembers whether anything
        /// changed while the depth was above 0.
        /// </summary>
        private int updateLevel;
        private bool changedDuringUpdate;

        /// <summary>
        /// Raised after each change of the list; between BeginUpdate and EndUpdate, once at
        /// EndUpdate when anything changed.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Changed;

        public void BeginUpdate() => updateLevel++;

        public void EndUpdate()
        {
            // Only the outermost EndUpdate raises the event. Begin, Begin, Add, Add, End, End
            // raises Changed once, at the second End, while both Adds still sent their records. An
            // unmatched EndUpdate does nothing.
            if (updateLevel > 0 && --updateLevel == 0 && changedDuringUpdate)
            {
                changedDuringUpdate = false;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Notify(ListChangeType listChangeType, int index, object value)
        {
            owner?.ChangeNotifier?.NotifyListChange(owner, name, listChangeType, index, value);
            if (updateLevel > 0)
            {
                changedDuringUpdate = true;
            }
            else
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public T this[int index]
        {
            get { return list[index]; }
            set
            {
                list[index] = value;
                Notify(ListChangeType.Replace, index, value);
            }
        }

        public int Count => list.Count;

        public bool IsReadOnly => false;

        public void Add(T item)
        {
            list.Add(item);
            // The index is that of the appended item, read after the add.
            Notify(ListChangeType.Add, list.Count - 1, item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            // The items are copied once, so a lazy sequence is enumerated a single time and the
            // record carries exactly what was added. Index -1 means there is no single position.
            T[] added = items.ToArray();
            list.AddRange(added);
            Notify(ListChangeType.AddRange, -1, added);
        }

        public void Insert(int index, T item)
        {
            list.Insert(index, item);
            Notify(ListChangeType.Insert, index, item);
        }

        public bool Remove(T item)
        {
            // Only the first equal item is removed; an absent item returns false and reports
            // nothing.
            int index = list.IndexOf(item);
            if (index < 0) return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            // The item is read before removal so that the record can carry it.
            T item = list[index];
            list.RemoveAt(index);
            Notify(ListChangeType.Remove, index, item);
        }

        public void Clear()
        {
            list.Clear();
            Notify(ListChangeType.Clear, -1, null);
        }

        /// <summary>
        /// Moves the item at fromIndex so that it stands at toIndex; the record carries toIndex as
        /// its value.
        /// </summary>
        public void Move(int fromIndex, int toIndex)
        {
            // The list is changed first, then reported with fromIndex as the index and toIndex as
            // the value.
            MoveWithoutNotifying(fromIndex, toIndex);
            Notify(ListChangeType.Move, fromIndex, toIndex);
        }

        /// <summary>
        /// Replaces the whole content; with notifyOnlyIfNew the same items in the same order report
        /// nothing.
        /// </summary>
        public void Set(IEnumerable<T> items, bool notifyOnlyIfNew = false)
        {
            // A null sequence counts as empty.
            T[] newItems = items?.ToArray() ?? new T[0];
            // SequenceEqual uses the items' default equality, so equal but distinct items in the
            // same order also report nothing.
            if (notifyOnlyIfNew && list.SequenceEqual(newItems)) return;
            // The list gets its own copy, so later changes to the caller's sequence or to the
            // record's array do not alter it.
            list = new List<T>(newItems);
            Notify(ListChangeType.SetList, -1, newItems);
        }

        void INotifyingList.Set(IEnumerable items)
        {
            // A null argument passes on as null and empties the list. An item that is not a T
            // throws InvalidCastException when enumerated.
            Set(items?.Cast<T>());
        }

        public ReadOnlyCollection<T> AsReadOnly() => list.AsReadOnly();

        public bool Contains(T item) => list.Contains(item);

        public int IndexOf(T item) => list.IndexOf(item);

        public void CopyTo(T[] array, int arrayIndex) => list.CopyTo(array, arrayIndex);

        public IEnumerator<T> GetEnumerator() => list.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();

        #region INotifyingList Members
        /// <summary>
        /// No record and no Changed event follow these members. Values are cast to T, so a value of
        /// the wrong type throws.
        /// </summary>
        public void ClearWithoutNotifying() => list.Clear();

        public void AddWithoutNotifying(object value) => list.Add((T)value);

        public void InsertWithoutNotifying(int index, object value) => list.Insert(index, (T)value);

        public void RemoveWithoutNotifying(object value) => list.Remove((T)value);

        public void RemoveAtWithoutNotifying(int index) => list.RemoveAt(index);

        public void SetWithoutNotifying(int index, object value) => list[index] = (T)value;

        public void MoveWithoutNotifying(int fromIndex, int toIndex)
        {
            // toIndex applies to the list after the removal, so moving index 0 to 2 in [a, b, c,
            // d] gives [b, c, a, d].
            T item = list[fromIndex];
            list.RemoveAt(fromIndex);
            list.Insert(toIndex, item);
        }

        /// <summary>
        /// Replaces the list instance, as Set does, but reports nothing.
        /// </summary>
        public void SetWithoutNotifying(IEnumerable items) => list = new List<T>(items.Cast<T>());
        #endregion

        #region IList Members
        object IList.this[int index]
        {
            get { return this[index]; }
            // The value is cast to T and goes through the generic setter, so the change is
            // reported.
            set { this[index] = (T)value; }
        }

        bool IList.IsFixedSize => false;

        bool ICollection.IsSynchronized => false;

        /// <summary>
        /// The list object itself serves as the lock object.
        /// </summary>
        object ICollection.SyncRoot => this;

        int IList.Add(object value)
        {
            Add((T)value);
            // Returns the new item's index, as IList.Add requires.
            return list.Count - 1;
        }

        /// <summary>
        /// A value that is not a T, null included, gives false here and -1 from IndexOf, and
        /// IList.Remove ignores it, instead of throwing.
        /// </summary>
        bool IList.Contains(object value) => value is T item && Contains(item);

        int IList.IndexOf(object value) => value is T item ? IndexOf(item) : -1;

        void IList.Insert(int index, object value) => Insert(index, (T)value);

        void IList.Remove(object value)
        {
            if (value is T item) Remove(item);
        }

        void ICollection.CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
        #endregion
    }
}

/*
 * Wraps a HashSet so that every mutation through the ISet members increments a version. When the
 * owner has a change notifier, each mutation is also reported as a list change with index -1,
 * since a set has no positions. Bulk operations other than ExceptWith compute which elements they
 * actually add or remove and report those as AddRange or RemoveRange. The INotifyingList members
 * let ChangeApplier mutate the set silently; the positional ones throw NotSupportedException.
 */
using ElleRen.Synchro.Serialization;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;


namespace ElleRen.Synchro.Synchronization
{
    [Serializable()]
    public class NotifyingHashSet<T> : ISet<T>, INotifyingList
    {
        #region Public properties
        private IChangeNotifiable owner;
        private string name;
        /// <summary>
        /// Incremented on every mutation, including ones that change nothing, such as adding an
        /// element already present.
        /// </summary>
        private long version = 0;
        public long Version
        {
            get { return version; }
        }
        private System.Collections.Generic.HashSet<T> HashSet
        {
            get { return hashSet; }
        }
        private System.Collections.Generic.HashSet<T> hashSet = new System.Collections.Generic.HashSet<T>();
        #endregion
        #region Constructors
        protected NotifyingHashSet()
        {
        }
        public NotifyingHashSet(IChangeNotifiable owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }
        /// <summary>
        /// The items argument is passed straight to the HashSet constructor, which throws on null.
        /// </summary>
        public NotifyingHashSet(IChangeNotifiable owner, string name, IEnumerable<T> items)
            : this(owner, name)
        {
            hashSet = new HashSet<T>(items);
        }
        #endregion
        #region Implemented Interfaces
        public int Count
        {
            get { return hashSet.Count; }
        }
        public bool IsReadOnly
        {
            get { return ((ICollection<T>)hashSet).IsReadOnly; }
        }
        /// <summary>
        /// The Add notification is sent even when the item was already present and the set did not
        /// change.
        /// </summary>
        public void Add(T item)
        {
            hashSet.Add(item);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyListChange(owner, name, ListChangeType.Add, -1, item);
            }
        }
        public void Clear()
        {
            hashSet.Clear();
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyListChange(owner, name, ListChangeType.Clear, -1, null);
            }
        }

        public bool Contains(T item)
        {
            return hashSet.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            hashSet.CopyTo(array, arrayIndex);
        }
        /// <summary>
        /// Reports RemoveRange with a copy of all of other, including elements that were never in
        /// the set. Removing those on the receiving side has no effect.
        /// </summary>
        public void ExceptWith(IEnumerable<T> other)
        {
            hashSet.ExceptWith(other);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyListChange(owner, name, ListChangeType.RemoveRange, -1, other.ToArray());
            }
        }

        /// <summary>
        /// Collects the elements missing from other before removing any, so the notification lists
        /// exactly the removed ones. Checking membership with the LINQ Contains on other means
        /// other may be searched once per element of the set.
        /// </summary>
        public void IntersectWith(IEnumerable<T> other)
        {
            List<T> removedItems = new List<T>();
            foreach (T item in hashSet)
            {
                if (!other.Contains(item))
                {
                    removedItems.Add(item);
                }
            }
            hashSet.ExceptWith(removedItems);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyListChange(owner, name, ListChangeType.RemoveRange, -1, removedItems);
            }
        }
        public bool IsProperSubsetOf(IEnumerable<T> other)
        {
            return hashSet.IsProperSubsetOf(other);
        }
        public bool IsProperSupersetOf(IEnumerable<T> other)
        {
            return hashSet.IsProperSupersetOf(other);
        }
        public bool IsSubsetOf(IEnumerable<T> other)
        {
            return hashSet.IsSubsetOf(other);
        }
        public bool IsSupersetOf(IEnumerable<T> other)
        {
            return hashSet.IsSupersetOf(other);
        }
        /// <summary>
        /// Forwards to the inner HashSet's own deserialization callback.
        /// </summary>
        public void OnDeserialization(object sender)
        {
            hashSet.OnDeserialization(sender);
        }
        public bool Overlaps(IEnumerable<T> other)
        {
            return hashSet.Overlaps(other);
        }
        public bool Remove(T item)
        {
            var result = hashSet.Remove(item);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyListChange(owner, name, ListChangeType.Remove, -1, item);
            }

            return result;
        }
        public bool SetEquals(IEnumerable<T> other)
        {
            return hashSet.SetEquals(other);
        }
        /// <summary>
        /// Both lists are computed against the set before it changes. For the set {1, 2} and other
        /// {2, 3}, removedItems is [2], addedItems is [3] and the set ends as {1, 3}. AddRange is
        /// reported before RemoveRange, and both are sent even when a list is empty.
        /// </summary>
        public void SymmetricExceptWith(IEnumerable<T> other)
        {
            List<T> removedItems = new List<T>();
            List<T> addedItems = new List<T>();
            foreach (T item in hashSet)
            {
                if (other.Contains(item))
                {
                    removedItems.Add(item);
                }
            }
            foreach (T item in other)
            {
                if (!hashSet.Contains(item))
                {
                    addedItems.Add(item);
                }
            }
            hashSet.ExceptWith(removedItems);
            hashSet.UnionWith(addedItems);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyListChange(owner, name, ListChangeType.AddRange, -1, addedItems);
                owner.ChangeNotifier.NotifyListChange(owner, name, ListChangeType.RemoveRange, -1, removedItems);
            }
        }
        /// <summary>
        /// Only elements not yet present are collected and reported, so AddRange lists the
        /// additions rather than all of other.
        /// </summary>
        public void UnionWith(IEnumerable<T> other)
        {
            List<T> addedItems = new List<T>();
            foreach (T item in other)
            {
                if (!hashSet.Contains(item))
                {
                    addedItems.Add(item);
                }
            }
            hashSet.UnionWith(addedItems);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyListChange(owner, name, ListChangeType.AddRange, -1, addedItems);
            }
        }

        /// <summary>
        /// Explicit ISet&lt;T&gt;.Add that returns whether the item was new; otherwise it behaves
        /// like the public void Add.
        /// </summary>
        bool ISet<T>.Add(T item)
        {
            var result = hashSet.Add(item);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyListChange(owner, name, ListChangeType.Add, -1, item);
            }
            return result;
        }
        public IEnumerator<T> GetEnumerator()
        {
            return hashSet.GetEnumerator();
        }

        #endregion

        #region INotifyingList Members
        public void ClearWithoutNotifying()
        {
            hashSet.Clear();
            version++;
        }
        /// <summary>
        /// Values are cast to T, so an element of another type makes the cast throw.
        /// </summary>
        public void AddWithoutNotifying(object value)
        {
            hashSet.Add((T)value);
            version++;
        }
        /// <summary>
        /// A set has no positions, so the index-based members throw. ChangeApplier's list overload
        /// swallows that exception.
        /// </summary>
        public void InsertWithoutNotifying(int index, object value)
        {
            throw new NotSupportedException();
        }
        public void RemoveWithoutNotifying(object value)
        {
            hashSet.Remove((T)value);
            version++;
        }
        public void RemoveAtWithoutNotifying(int index)
        {
            throw new NotSupportedException();
        }
        public void SetWithoutNotifying(int index, object value)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Replaces the backing set with a new instance built from the elements cast to T, so a
        /// duplicate in items is kept once.
        /// </summary>
        public void SetWithoutNotifying(IEnumerable items)
        {
            hashSet = new HashSet<T>(items.Cast<T>());
            version++;
        }
        /// <summary>
        /// Replaces the contents like SetWithoutNotifying and reports SetList with the caller's
        /// enumerable itself, not with the new set.
        /// </summary>
        public void Set(IEnumerable items)
        {
            hashSet = new HashSet<T>(items.Cast<T>());
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyListChange(owner, name, ListChangeType.SetList, -1, items);
            }
        }
        #endregion

        IEnumerator IEnumerable.GetEnumerator()
        {
            return hashSet.GetEnumerator();
        }


        /// <summary>
        /// Throws like the other positional members, because a set has no order to move within.
        /// </summary>
        public void MoveWithoutNotifying(int fromIndex, int toIndex)
        {
            throw new NotSupportedException();
        }
    }
}

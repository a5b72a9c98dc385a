/*
 * Wraps a ConcurrentDictionary so that every mutation through the IDictionary and ICollection
 * members increments a version counter. When the owner has a change notifier, each such mutation
 * is also reported, with the owner and member name, as a dictionary change of type Insert, Remove,
 * Replace, Clear or SetList. The WithoutNotifying members perform the same kinds of mutation on
 * untyped keys and values and report nothing; ChangeApplier uses them for incoming changes. Reads
 * and enumeration go straight to the inner dictionary.
 */
using ElleRen.Synchro.Serialization;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;


namespace ElleRen.Synchro.Synchronization
{
    [Serializable]
    public class NotifyingDictionary<TKey, TValue> : IDictionary<TKey, TValue>, INotifyingDictionary
    {
        /// <summary>
        /// Incremented on every mutation, whether or not it changed anything.
        /// </summary>
        private int version = 0;
        private IChangeNotifiable owner;
        private string name;
        /// <summary>
        /// Replaced wholesale by the items constructor; the other constructors keep this empty
        /// instance.
        /// </summary>
        private ConcurrentDictionary<TKey, TValue> dictionary = new ConcurrentDictionary<TKey, TValue>();

        protected NotifyingDictionary()
        {
        }
        public NotifyingDictionary(IChangeNotifiable owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }
        /// <summary>
        /// A null items argument leaves the dictionary empty; otherwise the pairs are copied into a
        /// new backing dictionary.
        /// </summary>
        public NotifyingDictionary(IChangeNotifiable owner, string name, IDictionary<TKey, TValue> items)
            : this(owner, name)
        {
            if (items != null)
            {
                dictionary = new ConcurrentDictionary<TKey, TValue>(items);
            }
        }

        #region IDictionary<TKey, TValue> Members
        /// <summary>
        /// TryAdd leaves an existing key's value unchanged, yet the version still moves and an
        /// Insert notification carrying the new value is still sent.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            dictionary.TryAdd(key, value);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyDictionaryChange(owner, name, ListChangeType.Insert, key, value);
            }
        }

        public bool ContainsKey(TKey key)
        {
            return dictionary.ContainsKey(key);
        }

        public ICollection<TKey> Keys
        {
            get { return dictionary.Keys; }
        }

        /// <summary>
        /// The Remove notification is sent even when the key was absent and result is false.
        /// </summary>
        public bool Remove(TKey key)
        {
            TValue value;
            var result = dictionary.TryRemove(key, out value);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyDictionaryChange(owner, name, ListChangeType.Remove, key, null);
            }
            return result;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return dictionary.TryGetValue(key, out value);
        }

        public ICollection<TValue> Values
        {
            get { return dictionary.Values; }
        }

        public TValue this[TKey key]
        {
            get
            {
                return dictionary[key];
            }
            // The indexer both adds and overwrites, and always reports Replace.
            set
            {
                dictionary[key] = value;
                version++;

                if (owner.ChangeNotifier != null)
                {
                    owner.ChangeNotifier.NotifyDictionaryChange(owner, name, ListChangeType.Replace, key, value);
                }
            }
        }
        #endregion

        #region ICollection<KeyValuePair<TKey, TValue>> Members

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            dictionary.TryAdd(item.Key, item.Value);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyDictionaryChange(owner, name, ListChangeType.Insert, item.Key, item.Value);
            }
        }

        public void Clear()
        {
            dictionary.Clear();
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyDictionaryChange(owner, name, ListChangeType.Clear, null, null);
            }
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return dictionary.Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return dictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).IsReadOnly; }
        }

        /// <summary>
        /// Removes only when both key and value match; the Remove notification is sent either way.
        /// </summary>
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            var result = ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).Remove(item);
            version++;

            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyDictionaryChange(owner, name, ListChangeType.Remove, item.Key, item.Value);
            }
            return result;
        }

        #endregion

        #region IEnumerable<KeyValuePair<TKey, TValue>> Members

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return dictionary.GetEnumerator();
        }

        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return dictionary.GetEnumerator();
        }

        #endregion INotifyingDictionary Members
        /// <summary>
        /// Keys and values are cast to TKey and TValue, so an argument of another type makes the
        /// cast throw.
        /// </summary>
        public void AddWithoutNotifying(object key, object value)
        {
            dictionary.TryAdd((TKey)key, (TValue)value);
            version++;
        }
        public bool RemoveWithoutNotifying(object key)
        {
            TValue value;
            var result = dictionary.TryRemove((TKey)key, out value);
            version++;
            return result;
        }
        public void ClearWithoutNotifying()
        {
            dictionary.Clear();
            version++;
        }
        public void SetWithoutNotifying(object key, object value)
        {
            dictionary[(TKey)key] = (TValue)value;
            version++;
        }
        /// <summary>
        /// Replaces all entries from the given dictionary; the parameter shadows the field, so
        /// this.dictionary is the backing store and oldValues is a snapshot of the incoming pairs.
        /// A null argument clears the store, except that with notifyOnlyIfNew an already empty
        /// store is left alone with no notification. With notifyOnlyIfNew and equal counts, the
        /// call returns silently when the store enumerates the same pairs in the same order as the
        /// snapshot.
        /// </summary>
        public void Set(IDictionary<TKey, TValue> dictionary, bool notifyOnlyIfNew=false)
        {
            if (dictionary == null)
            {
                if (notifyOnlyIfNew == false || this.dictionary.Count > 0)
                    Clear();
                return;
            }
            var oldValues = dictionary.ToArray();
            if (notifyOnlyIfNew && this.dictionary.Count == oldValues.Length)
            {
                if (this.dictionary.SequenceEqual(oldValues))
                {
                    return;
                }
            }
            this.dictionary.Clear();
            if (dictionary != null)
            {
                foreach (var item in oldValues)
                {
                    this.dictionary.TryAdd(item.Key, item.Value);
                }
            }
            version++;

            // The notification carries the snapshot array, which ChangeApplier on the receiving
            // side hands to SetWithoutNotifying(IEnumerable).
            if (owner.ChangeNotifier != null)
            {
                owner.ChangeNotifier.NotifyDictionaryChange(owner, name, ListChangeType.SetList, null, oldValues);
            }
        }
        /// <summary>
        /// Clears the store, then TryAdds each pair, so with a repeated key the first pair wins. A
        /// null argument leaves the dictionary empty.
        /// </summary>
        public void SetWithoutNotifying(IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            this.dictionary.Clear();
            if (items != null)
            {
                foreach (var item in items)
                {
                    this.dictionary.TryAdd(item.Key, item.Value);
                }
            }
            version++;
        }
        /// <summary>
        /// Elements that are not KeyValuePair&lt;TKey, TValue&gt; are skipped by OfType rather than
        /// throwing.
        /// </summary>
        public void SetWithoutNotifying(IEnumerable items)
        {
            SetWithoutNotifying(items.OfType<KeyValuePair<TKey, TValue>>());
        }
    }
}

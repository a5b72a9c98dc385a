/*
 * Stores one entry of a notifying dictionary after the objects named by its key id and value id
 * resolve through the deserializer's map. An id that is null keeps the given key or value as it
 * is.
 */
using System;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Adds, or with replace sets, an entry of a notifying dictionary without reporting it, once its
    /// referenced key and value resolve.
    /// </summary>
    public class NotifyingDictionaryPendingLoader : IPendingLoader
    {
        private readonly string keyId;
        private readonly string valueId;
        private readonly object key;
        private readonly object value;
        private readonly INotifyingDictionary dictionary;
        /// <summary>
        /// When true, SetWithoutNotifying is used instead of AddWithoutNotifying, for an entry that
        /// may already exist.
        /// </summary>
        private readonly bool replace;

        public DateTime CreationDate { get; } = DateTime.Now;

        public NotifyingDictionaryPendingLoader(string keyId, string valueId, object key, object value, INotifyingDictionary dictionary, bool replace = false)
        {
            this.keyId = keyId;
            this.valueId = valueId;
            this.key = key;
            this.value = value;
            this.dictionary = dictionary;
            this.replace = replace;
        }

        public bool TryLoad(ObjectDeserializer deserializer)
        {
            // If either side is still unknown, the loader returns false and changes nothing.
            if (!PendingLoader.TryResolve(deserializer, keyId, out object realKey, key)
                || !PendingLoader.TryResolve(deserializer, valueId, out object realValue, value)) return false;
            // The WithoutNotifying calls keep the loaded entry from being reported as a new
            // change.
            if (replace) dictionary.SetWithoutNotifying(realKey, realValue);
            else dictionary.AddWithoutNotifying(realKey, realValue);
            return true;
        }
    }
}

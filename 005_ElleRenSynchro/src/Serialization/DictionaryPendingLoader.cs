/*
 * Stores one entry in a plain dictionary once the deserializer's map can supply the objects named
 * by its key id and value id. A null id means the stored key or value is used as it is.
 */
using System;
using System.Collections;

namespace ElleRen.Synchro.Serialization
{
    /// <summary>
    /// Adds an entry whose key, value or both were references, once both resolve.
    /// </summary>
    public class DictionaryPendingLoader : IPendingLoader
    {
        private readonly string keyId;
        private readonly string valueId;
        private readonly object key;
        private readonly object value;
        private readonly IDictionary dictionary;

        public DateTime CreationDate { get; } = DateTime.Now;

        public DictionaryPendingLoader(string keyId, string valueId, object key, object value, IDictionary dictionary)
        {
            this.keyId = keyId;
            this.valueId = valueId;
            this.key = key;
            this.value = value;
            this.dictionary = dictionary;
        }

        public bool TryLoad(ObjectDeserializer deserializer)
        {
            // Both sides must resolve before anything is stored; otherwise false is returned and
            // the dictionary is left untouched, for example while the value's object has not
            // arrived yet.
            if (!PendingLoader.TryResolve(deserializer, keyId, out object realKey, key)
                || !PendingLoader.TryResolve(deserializer, valueId, out object realValue, value)) return false;
            // The indexer adds the entry, or overwrites one with an equal key.
            dictionary[realKey] = realValue;
            return true;
        }
    }
}
